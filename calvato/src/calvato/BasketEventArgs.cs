/*
 * Basket event data that adds nothing to EventArgs.
 */
using System;

namespace calvato
{
    public class BasketEventArgs : EventArgs
    {
        
    }
}

/*
 * Delegate signatures for resolution, basket-copy and load-status events, plus a flags enum of
 * card types that can be combined bitwise.
 */
using System;

namespace calvato
{

	public delegate void BadResolution(object sender, BadResolutionEventArgs e);

    [Serializable,Flags]
    public enum CardType
    {
        MasterCard =1 ,
        VISA = 2 ,
        Amex = 4 ,
        DinersClub = 8 ,
        enRoute = 0x0010 ,
        Discover = 0x0020 ,
        JCB = 0x0040 ,
        Unknown = 0x0080 ,
        /// <summary>
        /// All is the sum of the seven card bits 1 through 64, which is 127, so it leaves out
        /// Unknown (128).
        /// </summary>
        All = 127
    }

	public delegate void CopyBasketItem(object sender, CopyBasketItemEventArgs e);

	public delegate void LoadStatus(object sender, LoadStatusEventArgs e);
}

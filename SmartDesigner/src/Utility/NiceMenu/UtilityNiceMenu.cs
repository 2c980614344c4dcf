using System;
using System.Windows.Forms;

namespace Utility.NiceMenu
{
	#region Delegates
	// Delegates necessary to make everything work
	public delegate void NiceMenuClickEvent(object sender, EventArgs e);
	#endregion
}

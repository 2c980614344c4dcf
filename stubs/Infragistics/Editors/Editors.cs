// Stand-in for the Infragistics editors, status bar and progress bar (Infragistics is served by
// no registry here): each is the framework control it stands for.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>A text box that raises ValueChanged whenever its text changes.</summary>
	public class UltraTextEditor : TextBox, ISupportInitialize
	{
		public event EventHandler ValueChanged;

		public object Value
		{
			get { return Text; }
			set { Text = value == null ? "" : value.ToString(); }
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	public class UltraCheckEditor : CheckBox
	{
	}
}

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>A status bar docked at the bottom that shows its Text.</summary>
	public class UltraStatusBar : StatusBar
	{
	}
}

namespace Infragistics.Win.UltraWinProgressBar
{
	public class UltraProgressBar : ProgressBar
	{
	}
}

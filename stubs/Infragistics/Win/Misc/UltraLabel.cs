// Stand-in for Infragistics.Win.Misc.UltraLabel (Infragistics is served by no registry here):
// a WinForms Label that takes its colors, image and alignment from an appearance.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	public class UltraLabel : Label
	{
		private AppearanceBase appearance;

		public AppearanceBase Appearance
		{
			get
			{
				if (this.appearance == null)
					this.appearance = new Appearance();
				return this.appearance;
			}
			set
			{
				this.appearance = value;
				if (value == null)
					return;
				if (!value.ForeColor.IsEmpty)
					this.ForeColor = value.ForeColor;
				if (!value.BackColor.IsEmpty)
					this.BackColor = value.BackColor;
				Image image = value.Image as Image;
				if (image != null)
					this.Image = image;
				if (value.TextHAlign == HAlign.Center)
					this.TextAlign = ContentAlignment.TopCenter;
				else if (value.TextHAlign == HAlign.Right)
					this.TextAlign = ContentAlignment.TopRight;
				else if (value.TextHAlign == HAlign.Left)
					this.TextAlign = ContentAlignment.TopLeft;
			}
		}
	}
}

// Stand-in for Infragistics.Win.Misc.UltraButton (Infragistics is served by no registry here):
// a WinForms Button that takes its image and colors from an appearance.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	public class UltraButton : Button
	{
		private AppearanceBase appearance;
		private UIElementButtonStyle buttonStyle = UIElementButtonStyle.Default;
		private Size imageSize = Size.Empty;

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
				this.ApplyAppearance();
			}
		}

		/// <summary>Flat styles draw a flat button, the others a standard one.</summary>
		public UIElementButtonStyle ButtonStyle
		{
			get { return this.buttonStyle; }
			set
			{
				this.buttonStyle = value;
				this.FlatStyle = value == UIElementButtonStyle.Flat || value == UIElementButtonStyle.VisualStudio2005ToolbarButton
					? FlatStyle.Flat : FlatStyle.Standard;
			}
		}

		/// <summary>The size the appearance's image is drawn at; empty keeps its own size.</summary>
		public Size ImageSize
		{
			get { return this.imageSize; }
			set
			{
				this.imageSize = value;
				this.ApplyAppearance();
			}
		}

		private void ApplyAppearance()
		{
			if (this.appearance == null)
				return;
			if (!this.appearance.ForeColor.IsEmpty)
				this.ForeColor = this.appearance.ForeColor;
			if (!this.appearance.BackColor.IsEmpty)
				this.BackColor = this.appearance.BackColor;
			Image image = this.appearance.Image as Image;
			if (image != null && !this.imageSize.IsEmpty && image.Size != this.imageSize)
				image = new Bitmap(image, this.imageSize);
			this.Image = image;
			this.ImageAlign = ContentAlignment.MiddleLeft;
			this.TextImageRelation = image == null ? TextImageRelation.Overlay : TextImageRelation.ImageBeforeText;
		}
	}
}

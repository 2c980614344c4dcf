/*
 * Windows Forms control that shows a fixed top-docked caption above a picture box filling the
 * rest; the constructor builds this layout, and callers set the picture through ThumbImage.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SmartDesigner
{
	public class PageThumb : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label labelDescription;
		private System.Windows.Forms.PictureBox pbThumb;
		/// <summary>
		/// Write-only: the image is handed straight to the picture box.
		/// </summary>
		public System.Drawing.Image ThumbImage
		{
			set
			{
				pbThumb.Image = value;
			}
		}
		private System.ComponentModel.Container components = null;
		public PageThumb()
		{
			InitializeComponent();
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			this.labelDescription = new System.Windows.Forms.Label();
			this.pbThumb = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// labelDescription
			// 
			this.labelDescription.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelDescription.Location = new System.Drawing.Point(2, 2);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Size = new System.Drawing.Size(60, 23);
			this.labelDescription.TabIndex = 0;
			this.labelDescription.Text = "Seite 2+3";
			this.labelDescription.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pbThumb
			// 
			this.pbThumb.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pbThumb.Location = new System.Drawing.Point(2, 25);
			this.pbThumb.Name = "pbThumb";
			this.pbThumb.Size = new System.Drawing.Size(60, 53);
			this.pbThumb.TabIndex = 1;
			this.pbThumb.TabStop = false;
			// 
			// PageThumb
			// 
			this.Controls.Add(this.pbThumb);
			this.Controls.Add(this.labelDescription);
			this.DockPadding.All = 2;
			this.Name = "PageThumb";
			this.Size = new System.Drawing.Size(64, 80);
			this.ResumeLayout(false);

		}
	}
}

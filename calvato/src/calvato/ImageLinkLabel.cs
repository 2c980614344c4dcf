/*
 * A user control that draws an image at its left edge and places a LinkLabel to its right. It
 * forwards a click on the link as LinkClicked and the link's Entfernen menu entry as DropLink.
 * Changing Image or ImageSize triggers a repaint, and a resize moves the link to start one control
 * height from the left edge, leaving a square for the image.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace calvato
{
	/// <summary>
	/// Zusammenfassung für ImageLinkLabel.
	/// </summary>
	public class ImageLinkLabel : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Drawing.Size m_ImageSize;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Drawing.Image m_Image;

		public event System.EventHandler LinkClicked;

		protected virtual void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
		{
			if (this!=null)
			{
				try
				{
					// With no handler attached, LinkClicked is null and this call throws. The
					// empty catch swallows that exception, as it swallows any exception raised by
					// a handler.
					LinkClicked(this,e);
				}
				catch{}
			}
		}

		public System.Drawing.Image Image
		{
			get
			{
				return m_Image;
			}

			set
			{
				m_Image=value;
				Invalidate();
			}
		}
		public System.Drawing.Size ImageSize
		{
			get
			{
				return m_ImageSize;
			}
			set
			{
				m_ImageSize=value;
				Invalidate();
			}
		}
		public string LinkText
		{
			get
			{
				return this.linkLabel1.Text;
			}

			set
			{
				this.linkLabel1.Text=value;
				this.Invalidate();
			}
		}

		public ImageLinkLabel()
		{
			// Dieser Aufruf ist für den Windows Form-Designer erforderlich.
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

		#region Vom Komponenten-Designer generierter Code
		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode muß nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// linkLabel1
			// 
			this.linkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
			this.linkLabel1.ContextMenu = this.contextMenu1;
			this.linkLabel1.Location = new System.Drawing.Point(112, 0);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(100, 24);
			this.linkLabel1.TabIndex = 0;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "linkLabel1";
			this.linkLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItem1});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.Text = "Entfernen";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// ImageLinkLabel
			// 
			this.Controls.Add(this.linkLabel1);
			this.Name = "ImageLinkLabel";
			this.Size = new System.Drawing.Size(240, 24);
			this.Resize += new System.EventHandler(this.ImageLinkLabel_Resize);
			this.Load += new System.EventHandler(this.ImageLinkLabel_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ImageLinkLabel_Paint);
			this.ResumeLayout(false);

		}
		#endregion

		private void ImageLinkLabel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if ((m_Image!=null) && (this.Height>0))
			{
				Graphics g=e.Graphics;
				
				// top centres the image vertically and also serves as its left margin. For
				// example, a 24-high control with a 16x16 image draws it at (4,4).
				int top=(this.Height-m_ImageSize.Height)/2;
			
				// The whole source image is scaled into ImageSize, whatever its own pixel size.
				g.DrawImage(m_Image,new Rectangle(new Point(top,top),m_ImageSize),0,0,m_Image.Width,m_Image.Height,GraphicsUnit.Pixel);
			}
		}

		private void ImageLinkLabel_Resize(object sender, System.EventArgs e)
		{
			this.linkLabel1.Left=this.Height;
			// For a control 240 wide and 24 high, the link starts at 24 and is 211 wide, which
			// leaves 5 pixels at the right.
			this.linkLabel1.Width=this.Width-this.linkLabel1.Left-5;
			Invalidate();
		}

		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			OnLinkClicked(e);
		}

		public event System.EventHandler DropLink;

		protected virtual void OnDropLink(EventArgs e)
		{
			if (this!=null)
			{
				try
				{
					DropLink(this,e);
				}
				catch{}
			}
		}

		private void ImageLinkLabel_Load(object sender, System.EventArgs e)
		{
		
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			this.OnDropLink(new System.EventArgs());
		}

	}
}

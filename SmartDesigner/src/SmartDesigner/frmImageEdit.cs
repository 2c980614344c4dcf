/*
 * Lets the user pick the shown part of an image item, working in the image's own pixels
 * throughout. The constructor derives the largest part and the starting zoom. Dragging on the
 * panel shifts the part, and the zoom bar resizes it round its centre; both results pass through
 * InsideImage before the panel repaints. DisplayScale and DisplayRect map image pixels to panel
 * pixels, both for painting and for turning mouse moves back into image pixels.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SmartDesigner
{
	/// <summary>
	/// Crop dialog for one image item: the whole image is shown with the visible part framed; the
	/// frame is dragged with the mouse and sized with the zoom bar, always in the item's aspect
	/// ratio. VisibleRectOnImage holds the chosen part in original pixels, or the old part when
	/// the dialog was cancelled.
	/// </summary>
	internal class frmImageEdit : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panelImage;
		private System.Windows.Forms.TrackBar trackZoom;
		private System.Windows.Forms.Label labelZoom;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		private ImageItem myItem;
		private Rectangle myOldRect;
		private Rectangle myCropRect;
		private Rectangle myMaxRect;
		private Point ptLast;
		private bool blnDragging = false;

		internal Rectangle VisibleRectOnImage
		{
			get { return this.myCropRect; }
		}

		internal frmImageEdit(ImageItem Item)
		{
			InitializeComponent();
			this.myOldRect = Item.VisibleRectOnImage;
			this.myCropRect = Item.VisibleRectOnImage;
			// The largest part of the image that fills the frame; zoom 100 % shows all of it.
			this.myMaxRect = Item.GetVisibleRect(Item.SizeInMM, Item.OriginalSize);
			// Zoom is the largest width over the current width, e.g. 1000 and 400 give 250 %; it
			// is clamped to the bar's 100 to 1000, and a zero width falls back to 100.
			int iZoom = (this.myCropRect.Width > 0) ? this.myMaxRect.Width * 100 / this.myCropRect.Width : 100;
			this.trackZoom.Value = Math.Max(this.trackZoom.Minimum, Math.Min(this.trackZoom.Maximum, iZoom));
			this.labelZoom.Text = "Zoom: " + this.trackZoom.Value + " %";
			// Set last, so the zoom set above leaves the part as it was.
			this.myItem = Item;
		}

		private void InitializeComponent()
		{
			this.panelImage = new System.Windows.Forms.Panel();
			this.trackZoom = new System.Windows.Forms.TrackBar();
			this.labelZoom = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.trackZoom)).BeginInit();
			this.SuspendLayout();
			// 
			// panelImage
			// 
			this.panelImage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.panelImage.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelImage.Location = new System.Drawing.Point(8, 8);
			this.panelImage.Name = "panelImage";
			this.panelImage.Size = new System.Drawing.Size(464, 336);
			this.panelImage.Cursor = Cursors.SizeAll;
			this.panelImage.Paint += new PaintEventHandler(this.panelImage_Paint);
			this.panelImage.MouseDown += new MouseEventHandler(this.panelImage_MouseDown);
			this.panelImage.MouseMove += new MouseEventHandler(this.panelImage_MouseMove);
			this.panelImage.MouseUp += new MouseEventHandler(this.panelImage_MouseUp);
			this.panelImage.Resize += new EventHandler(this.panelImage_Resize);
			// 
			// trackZoom
			// 
			this.trackZoom.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.trackZoom.Location = new System.Drawing.Point(8, 352);
			this.trackZoom.Minimum = 100;
			this.trackZoom.Maximum = 1000;
			this.trackZoom.SmallChange = 10;
			this.trackZoom.LargeChange = 50;
			this.trackZoom.TickFrequency = 100;
			this.trackZoom.Name = "trackZoom";
			this.trackZoom.Size = new System.Drawing.Size(200, 45);
			this.trackZoom.Value = 100;
			this.trackZoom.ValueChanged += new EventHandler(this.trackZoom_ValueChanged);
			// 
			// labelZoom
			// 
			this.labelZoom.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.labelZoom.Location = new System.Drawing.Point(216, 360);
			this.labelZoom.Name = "labelZoom";
			this.labelZoom.Size = new System.Drawing.Size(96, 20);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnOK.Location = new System.Drawing.Point(312, 360);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.Text = "&OK";
			this.btnOK.DialogResult = DialogResult.OK;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnCancel.Location = new System.Drawing.Point(396, 360);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.Text = "&Abbrechen";
			this.btnCancel.DialogResult = DialogResult.Cancel;
			// 
			// frmImageEdit
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(480, 392);
			this.Controls.Add(this.panelImage);
			this.Controls.Add(this.trackZoom);
			this.Controls.Add(this.labelZoom);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Name = "frmImageEdit";
			this.Text = "Bildausschnitt wählen";
			this.Closed += new EventHandler(this.frmImageEdit_Closed);
			((System.ComponentModel.ISupportInitialize)(this.trackZoom)).EndInit();
			this.ResumeLayout(false);
		}

		//screen pixels per original image pixel, and where the image sits in the panel
		private float DisplayScale()
		{
			// Fits the whole image by the tighter of the two ratios: a 2000 by 1000 image in a 464
			// by 336 panel gives min(0.232, 0.336) = 0.232.
			return Math.Min((float)panelImage.ClientSize.Width / myItem.OriginalSize.Width, (float)panelImage.ClientSize.Height / myItem.OriginalSize.Height);
		}

		private RectangleF DisplayRect(RectangleF RectOnImage)
		{
			float fScale = DisplayScale();
			// The scaled image is centred; in that example it is 464 by 232, so it sits 0 from the
			// left and 52 from the top.
			float fLeft = (panelImage.ClientSize.Width - myItem.OriginalSize.Width * fScale) / 2f;
			float fTop = (panelImage.ClientSize.Height - myItem.OriginalSize.Height * fScale) / 2f;
			return new RectangleF(fLeft + RectOnImage.X * fScale, fTop + RectOnImage.Y * fScale, RectOnImage.Width * fScale, RectOnImage.Height * fScale);
		}

		//keeps the part inside the image
		private Rectangle InsideImage(Rectangle CropRect)
		{
			// The upper bound is the image size less the part size; if the part is larger than the
			// image, Max puts it at 0.
			CropRect.X = Math.Max(0, Math.Min(CropRect.X, (int)myItem.OriginalSize.Width - CropRect.Width));
			CropRect.Y = Math.Max(0, Math.Min(CropRect.Y, (int)myItem.OriginalSize.Height - CropRect.Height));
			return CropRect;
		}

		private void panelImage_Paint(object sender, PaintEventArgs e)
		{
			if (myItem == null || myItem.Image == null) return;
			e.Graphics.InterpolationMode = InterpolationMode.Bilinear;
			RectangleF rectImage = DisplayRect(new RectangleF(PointF.Empty, myItem.OriginalSize));
			RectangleF rectCrop = DisplayRect(myCropRect);
			e.Graphics.DrawImage(myItem.Image, rectImage);
			// The part outside the frame is greyed.
			Region outside = new Region(rectImage);
			outside.Exclude(rectCrop);
			SolidBrush brushShade = new SolidBrush(Color.FromArgb(128, Color.Gray));
			e.Graphics.FillRegion(brushShade, outside);
			e.Graphics.DrawRectangle(Pens.Red, rectCrop.X, rectCrop.Y, rectCrop.Width, rectCrop.Height);
			brushShade.Dispose();
			outside.Dispose();
		}

		private void panelImage_MouseDown(object sender, MouseEventArgs e)
		{
			blnDragging = e.Button == MouseButtons.Left;
			ptLast = new Point(e.X, e.Y);
		}

		private void panelImage_MouseMove(object sender, MouseEventArgs e)
		{
			if (!blnDragging) return;
			float fScale = DisplayScale();
			// Panel pixels become image pixels by dividing by the scale: at 0.232 a 10 pixel drag
			// moves the part by 43 image pixels.
			int dx = (int)Math.Round((e.X - ptLast.X) / fScale);
			int dy = (int)Math.Round((e.Y - ptLast.Y) / fScale);
			// ptLast stays put while the shift rounds to zero, so slow drags add up instead of
			// being lost.
			if (dx == 0 && dy == 0) return;
			ptLast = new Point(e.X, e.Y);
			myCropRect.Offset(dx, dy);
			myCropRect = InsideImage(myCropRect);
			panelImage.Invalidate();
		}

		private void panelImage_MouseUp(object sender, MouseEventArgs e)
		{
			blnDragging = false;
		}

		private void panelImage_Resize(object sender, EventArgs e)
		{
			panelImage.Invalidate();
		}

		private void trackZoom_ValueChanged(object sender, EventArgs e)
		{
			if (myItem == null) return;
			// The part shrinks round its centre; 200 % shows half the width of the largest part.
			Point ptCenter = new Point(myCropRect.X + myCropRect.Width / 2, myCropRect.Y + myCropRect.Height / 2);
			// Both sides come from myMaxRect, so the aspect ratio holds up to rounding: 1000 by
			// 750 at 250 % gives 400 by 300; Max keeps each side at least 1.
			int iWidth = Math.Max(1, myMaxRect.Width * 100 / trackZoom.Value);
			int iHeight = Math.Max(1, myMaxRect.Height * 100 / trackZoom.Value);
			myCropRect = InsideImage(new Rectangle(ptCenter.X - iWidth / 2, ptCenter.Y - iHeight / 2, iWidth, iHeight));
			labelZoom.Text = "Zoom: " + trackZoom.Value + " %";
			panelImage.Invalidate();
		}

		private void frmImageEdit_Closed(object sender, EventArgs e)
		{
			if (this.DialogResult != DialogResult.OK)
			{
				myCropRect = myOldRect;
			}
		}
	}
}

/*
 * Implements an image frame for a layout page and the user control that hosts the page worksheet
 * together with a pager. ImageItem loads an image file and records its full-size dimensions and
 * aspect ratio. It keeps only a downscaled preview bitmap, and it stores the crop in full-size
 * pixels, converting the crop to preview pixels with the preview factor when painting. The crop is
 * derived from the frame size in mm, the fit-in mode and the full-size dimensions, unless the crop
 * was set from outside and the frame's aspect ratio has not changed. Settings move to and from a
 * DataRow, with the template root replaced by a placeholder. LayoutDesigner forwards most calls to
 * the Worksheet, keeps the page count and current page in step between the worksheet and the
 * pager, and fits the worksheet panel into the workspace at the aspect ratio of the visible pages.
 */
using System;
using System.Drawing.Drawing2D;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace SmartDesigner
{
	#region ImageItem.cs
	/// <summary>
	/// Summary description for ImageItem.
	/// </summary>
    internal class ImageItem : SmartDesigner.DesignItem
    {
        /// <summary>
        /// Threshold in pixels per inch, as computed by ImageResolution from the full-size crop;
        /// below it, PaintItem outlines a non-template image in red.
        /// </summary>
        internal const float MIN_DPI = 150;
        /// <summary>
        /// Upper bound for the preview bitmap's longer side in pixels; CustomThumb scales down to
        /// it.
        /// </summary>
        private const int MAX_WIDTH = 600;
        private const int MAX_HEIGHT = 600;
        /// <summary>
        /// Frame size in mm applied by an autosizing load just before AutoSizeFrame; only the 40 mm
        /// height survives, since the width is recomputed from the aspect ratio.
        /// </summary>
        private SizeF StandardSize = new SizeF(60F, 40F);
        /// <summary>
        /// Image dimensions as read from the file, before downscaling, and swapped on quarter
        /// turns; crop rectangles are computed in this space.
        /// </summary>
        private SizeF myOriginalSize;
        /// <summary>
        /// Width divided by height of myOriginalSize, for example 1.5 for a 3000x2000 image.
        /// </summary>
        private float myAspectRatio;
        /// <summary>
        /// Crop in full-size image pixels; VisibleRectOnPreview maps it onto the preview bitmap.
        /// </summary>
        private Rectangle myVisibleRectOnImage;
        private Image myImage;

        private string myFileName = "";
        private bool blnFitIn ;
        /// <summary>
        /// Set whenever the crop is assigned through VisibleRectOnImage (by Edit and LoadSettings);
        /// while it is set, OptimizeView keeps the crop as long as the frame aspect ratio is
        /// unchanged.
        /// </summary>
        bool blnVisibleRectSetByUser = false;
        /// <summary>
        /// Frame aspect ratio recorded at the last recompute in OptimizeView; it is compared with
        /// exact float equality.
        /// </summary>
        float fAspectRatioBeforeResize = 0;
        /// <summary>
        /// Full-size pixels per preview pixel, written by CustomThumb on each load; it is zero
        /// until an image has been loaded.
        /// </summary>
        float fPreviewFactor = 0;
        /// <summary>
        /// Marks images that come from the template directory; these never get the low-resolution
        /// outline.
        /// </summary>
        private bool blnIsTemplate;

        internal override DesignItemType ItemType
        {
            get { return DesignItemType.ImageItem; }
        }
        internal override float AspectRatio
        {
            get
            {
                return this.myAspectRatio;
            }
        }
        internal bool IsTemplate
        {
            get
            {
                return this.blnIsTemplate;
            }
            set
            {
                this.blnIsTemplate = value;
            }
        }
        /// <summary>
        /// Keeps the frame height and derives the width from the image proportions; for example, a
        /// height of 40 mm and a ratio of 1.5 give a 60x40 mm frame.
        /// </summary>
        internal override void AutoSizeFrame()
        {
            this.SizeInMM = new SizeF(this.SizeInMM.Height * this.AspectRatio, this.SizeInMM.Height);
            this.OnRequireRepaint(new EventArgs());
        }
        internal System.Drawing.SizeF OriginalSize
        {
            get { return this.myOriginalSize; }
            set { this.myOriginalSize = value; }
        }
        internal override bool FitIn
        {
            get { return blnFitIn; }
            set
            {
                // The crop is recomputed only when the mode actually changes. The field is written
                // directly, so blnVisibleRectSetByUser keeps whatever value it had.
                if (value != this.blnFitIn)
                {
                    this.blnFitIn = value;
                        this.myVisibleRectOnImage = GetVisibleRect(this.SizeInMM, this.OriginalSize);
                    this.OnRequireRepaint(new EventArgs());
                }
            }
        }
        internal Rectangle VisibleRectOnImage
        {
            get { return this.myVisibleRectOnImage; }
            set
            {
                // Every assignment through this setter counts as a user crop, even when the values
                // come from a settings file.
                this.myVisibleRectOnImage = value;
                blnVisibleRectSetByUser = true;
            }
        }
        internal Rectangle VisibleRectOnPreview
        {
            get
            {
                // Divides each crop value by the preview factor and truncates. For example, the
                // crop (300, 0, 1500, 2000) with factor 5 becomes (60, 0, 300, 400).
                return new Rectangle((int)(myVisibleRectOnImage.X / fPreviewFactor),
                    (int)(myVisibleRectOnImage.Y / fPreviewFactor),
                    (int)(myVisibleRectOnImage.Width / fPreviewFactor),
                    (int)(myVisibleRectOnImage.Height / fPreviewFactor));
            }
        }

        internal override string FileName
        {
            get { return this.myFileName; }
            // Loads without autosizing, so the current SizeInMM is kept and only the crop is
            // recomputed for it.
            set { this.LoadImage(value, false); }
        }
        /// <summary>
        /// Releases the bitmap and clears the name. The original size, aspect ratio and crop keep
        /// their previous values.
        /// </summary>
        internal void DropImage()
        {
            if (this.myImage != null)
            {
                this.myImage.Dispose();
                this.myImage = null;
            }
            this.myFileName = "";
        }
        /// <summary>
        /// Downscales the loaded image so its longer side is at most MAX_WIDTH or MAX_HEIGHT, and
        /// records the scale in fPreviewFactor. Example: a 3000x2000 image gives a factor of 5 and
        /// a 600x400 preview. Images that already fit are copied at full size, with a factor of 1
        /// (libgdiplus cannot turn a drawn image read from a file). The image passed in is disposed.
        /// </summary>
        private Image CustomThumb(Image ImageIn)
        {
            int iWidth;
            int iHeight;
            Image imageOut;
            if (ImageIn.PhysicalDimension.Width > ImageItem.MAX_WIDTH || ImageIn.PhysicalDimension.Height > ImageItem.MAX_HEIGHT)
            {
                // Landscape images scale by width, and all others by height. For example,
                // 2000x3000 gives a factor of 5 and a 400x600 preview, and a square 900x900 image
                // takes this else branch with a factor of 1.5, giving 600x600.
                if (ImageIn.PhysicalDimension.Width > ImageIn.PhysicalDimension.Height)
                {
                    fPreviewFactor = ImageIn.PhysicalDimension.Width / ImageItem.MAX_WIDTH;
                    iWidth = ImageItem.MAX_WIDTH;
                    iHeight = (int)(ImageIn.PhysicalDimension.Height / this.fPreviewFactor);
                }
                else
                {
                    fPreviewFactor = ImageIn.PhysicalDimension.Height / ImageItem.MAX_HEIGHT;
                    iWidth = (int)(ImageIn.PhysicalDimension.Width / fPreviewFactor);
                    iHeight = ImageItem.MAX_HEIGHT;
                }

                // Resamples the source into a new bitmap of the computed size, so the source can
                // be disposed straight after.
                imageOut = new Bitmap(ImageIn, new Size(iWidth, iHeight));
                ImageIn.Dispose();
                return imageOut;
            }
            else
            {
                this.fPreviewFactor = 1;
                // The copy keeps the pixels after the source image, which Image.FromFile keeps
                // bound to its file, is disposed.
                imageOut = new Bitmap(ImageIn);
                ImageIn.Dispose();
                return imageOut;
            }
        }
        /// <summary>
        /// Loads and autosizes the frame to the standard 40 mm height at the image's aspect ratio.
        /// </summary>
        internal void LoadImage(string FileName)
        {
            this.LoadImage(FileName, true);
        }
        /// <summary>
        /// Negative angles get 360 added once, so -90 is handled as 270. Angles other than 90, 180
        /// and 270, including 0, leave the bitmap unrotated.
        /// </summary>
        internal override void RotateItem(int iRotateAngle)
        {
            if (this.Image == null)
            {
                return;
            }
            RotateFlipType eFlip = RotateFlipType.RotateNoneFlipNone;
            if(iRotateAngle<0)
            {
                iRotateAngle+=360;
            }
            switch (iRotateAngle)
            {
                case 90:
                    eFlip = RotateFlipType.Rotate90FlipNone;

                    // A quarter turn swaps width and height and inverts the aspect ratio. The user
                    // crop no longer applies, so it is cleared and recomputed from the swapped size
                    // before the bitmap itself is rotated.
                    this.OriginalSize = new SizeF(this.OriginalSize.Height, this.OriginalSize.Width);
                    this.myAspectRatio = this.GetAspectRatio(this.OriginalSize);
                    this.blnVisibleRectSetByUser = false;
                    this.OptimizeView();
                    break;

                // A half turn keeps width, height, aspect ratio and crop as they are.
                case 180:
                    eFlip = RotateFlipType.Rotate180FlipNone;
                    break;

                case 270:
                    eFlip = RotateFlipType.Rotate270FlipNone;

                    // Same handling as the 90-degree case: swap dimensions, clear the user crop
                    // and recompute the crop.
                    this.OriginalSize = new SizeF(this.OriginalSize.Height, this.OriginalSize.Width);
                    this.myAspectRatio = this.GetAspectRatio(this.OriginalSize);
                    this.blnVisibleRectSetByUser = false;
                    this.OptimizeView();
                    break;
            }

            // Rotates the preview bitmap in place; the preview factor applies to both axes, so it
            // stays valid after a swap.
            this.myImage.RotateFlip(eFlip);
        }
        internal void LoadImage(string FileName, bool DoAutoSize)
        {
            // An empty name drops the current image; the existence check below then decides
            // whether anything is loaded.
            if (FileName.Length == 0)
            {
                this.DropImage();
            }

            FileName = ImageTools.ImageReader.ExistingPath(FileName);
            // Only an existing file replaces the current image; for any other path the item keeps
            // its image, crop and size.
            if (System.IO.File.Exists(FileName) == true)
            {
                this.DropImage();
                this.myFileName = FileName;
                // The true argument asks GDI+ to apply the file's embedded color management data.
                this.myImage = Image.FromFile(FileName, true);
                // The full-size dimensions must be read before CustomThumb, because CustomThumb
                // disposes this image and replaces it with the preview.
                this.myOriginalSize = this.myImage.PhysicalDimension;
                this.myAspectRatio = this.GetAspectRatio(this.myOriginalSize);

                this.myImage = this.CustomThumb(this.myImage);

                if (DoAutoSize == true)
                {
                    this.SizeInMM = this.StandardSize;
                    this.AutoSizeFrame();
                }

                // The crop is recomputed for the current frame on every successful load; the
                // user-crop flag is not reset here.
                this.myVisibleRectOnImage = this.GetVisibleRect(this.SizeInMM, this.myOriginalSize);
            }
        }
        /// <summary>
        /// Casts to float so integer sizes such as 3x2 give 1.5 rather than 1.
        /// </summary>
        private float GetAspectRatio(Size SizeIn)
        {
            return (float)SizeIn.Width / (float)SizeIn.Height;
        }
        private float GetAspectRatio(SizeF SizeIn)
        {
            return SizeIn.Width / SizeIn.Height;
        }
        /// <summary>
        /// Returns a crop centred on the image with the view's aspect ratio. Without FitIn it is
        /// the largest such rectangle inside the image. With FitIn it is the smallest one
        /// containing the image, with a negative offset. For example, for a 60x40 mm view and a
        /// 3000x3000 image, fill gives (0, 500, 3000, 2000) and FitIn gives (-750, 0, 4500, 3000).
        /// </summary>
        internal Rectangle GetVisibleRect(SizeF SizeViewSize, SizeF SizeOriginalSize)
        {
            Rectangle RetRect;
            int OffsetX = 0;
            int OffsetY = 0;
            bool blnInvert = false;

            // A view that is wider than the image selects the branch that keeps the full width and
            // trims the height.
            if (this.GetAspectRatio(SizeViewSize) > this.GetAspectRatio(SizeOriginalSize))
            {
                blnInvert = true;
            }
            // FitIn swaps the branch, so the crop grows past the image on the other axis instead
            // of trimming it.
            if (this.blnFitIn == true)
            {
                blnInvert = !blnInvert;
            }
            if (blnInvert == true)
            {
                // Height = width / view ratio; the offset centres it vertically and is negative
                // when the crop is taller than the image.
                OffsetY = Convert.ToInt32((SizeOriginalSize.Height - SizeOriginalSize.Width / this.GetAspectRatio(SizeViewSize)) / 2);
                RetRect = new Rectangle(0, OffsetY, (int)SizeOriginalSize.Width, Convert.ToInt32(SizeOriginalSize.Width / this.GetAspectRatio(SizeViewSize)));
            }
            else
            {
                // Width = height * view ratio; the offset centres it horizontally and is negative
                // when the crop is wider than the image.
                OffsetX = Convert.ToInt32((SizeOriginalSize.Width - SizeOriginalSize.Height * this.GetAspectRatio(SizeViewSize)) / 2);
                RetRect = new Rectangle(OffsetX, 0, Convert.ToInt32(SizeOriginalSize.Height * this.GetAspectRatio(SizeViewSize)), (int)SizeOriginalSize.Height);
            }
            return RetRect;
        }
        /// <summary>
        /// Abort delegate required by Image.GetThumbnailImage; returning false never aborts.
        /// </summary>
        internal bool ThumbnailCallback()
        {
            return false;
        }
        /// <summary>
        /// Keeps the image's aspect ratio inside the requested box. Portrait images keep the
        /// requested height, and all others keep the width. For example, a 1000x2000 image with a
        /// 200x200 request becomes 100x200.
        /// </summary>
        private Image getThumbnail(string imagePath, int width, int height)
        {
            Image thumb = Image.FromFile(imagePath);

            if (thumb.Width < thumb.Height)
            {
                width = (int)((thumb.Width * (((100f/thumb.Height) * height))) / 100);
            } else 
            {
                height = (int)((thumb.Height * (((100f / thumb.Width) * width))) / 100);
            }
            Image.GetThumbnailImageAbort myCallback = new Image.GetThumbnailImageAbort(this.ThumbnailCallback);
            Image thumbImage = thumb.GetThumbnailImage(width, height, myCallback, IntPtr.Zero);
            thumb.Dispose();

            return thumbImage;
        }
        internal Image Image
        {
            get { return this.myImage;}
            set { this.myImage = value; }
        }
        /// <summary>
        /// Keeps a user crop while the frame's aspect ratio equals the one recorded at the last
        /// recompute. In every other case it recomputes the crop and records the new ratio, so a
        /// later resize that changes the proportions resets the crop.
        /// </summary>
        internal override void OptimizeView()
        {
            if (blnVisibleRectSetByUser == true && this.GetAspectRatio(SizeInMM) == fAspectRatioBeforeResize)
            {
                return;
            }
            myVisibleRectOnImage = this.GetVisibleRect(this.SizeInMM, this.OriginalSize);
        
            fAspectRatioBeforeResize = this.GetAspectRatio(SizeInMM);
          
        }
        /// <summary>
        /// Computes pixels per inch on each axis (25.4 mm per inch) and returns the smaller value.
        /// For example, a 1500x1000 crop in a 60x40 mm frame gives 635, and a 300x200 crop in the
        /// same frame gives 127, which is below MIN_DPI.
        /// </summary>
        private int ImageResolution(SizeF ViewSizeInMM, SizeF ImageSize)
        {
            float fDpi = Math.Min(ImageSize.Width / (ViewSizeInMM.Width / 25.4f), ImageSize.Height / (ViewSizeInMM.Height / 25.4f));
            return Convert.ToInt32(fDpi);
        }
        /// <summary>
        /// Converts the frame from mm to device pixels with MasterZoom. DisplayOffset shifts only
        /// the x position, and it is added in mm before zooming.
        /// </summary>
        internal override void PaintItem(Graphics g, float MasterZoom, bool ShowItemBorder)
        {
            Rectangle ItemRect = new Rectangle(Convert.ToInt32((LocationInMM.X + this.DisplayOffset) * MasterZoom), Convert.ToInt32(LocationInMM.Y * MasterZoom), Convert.ToInt32(SizeInMM.Width * MasterZoom), Convert.ToInt32(SizeInMM.Height * MasterZoom));
            if (Image != null)
            {
                // Draws only the cropped part of the preview, stretched to the frame.
                g.DrawImage(Image, ItemRect, this.VisibleRectOnPreview, GraphicsUnit.Pixel);
                // Resolution is judged from the full-size crop, not from the downscaled preview,
                // so the preview size does not affect the warning.
                if ((this.ImageResolution(this.SizeInMM, new SizeF(this.VisibleRectOnImage.Width, this.VisibleRectOnImage.Height)) < MIN_DPI) && !this.IsTemplate)
                {
                    using (Pen penLowResolution = new Pen(Brushes.Red, 2))
                    {
                        g.DrawRectangle(penLowResolution, ItemRect);
                    }
                }
            }
            else
            {
                // Without an image, a scaled placeholder is drawn; it is disposed right after
                // drawing.
                using (Image placeholderImage = this.getPlaceholderImage(ItemRect))
                {
                    g.DrawImage(placeholderImage, ItemRect);
                }
            }
            // An empty frame always gets the dashed border so it stays visible on the page.
            if (ShowItemBorder || Image == null)
            {
                Pen penItem = new Pen(Color.LightGray, 0.5f);
                penItem.DashStyle = DashStyle.Dash;

                g.DrawRectangle(penItem, ItemRect);
                penItem.Dispose();
            }
        }
        /// <summary>
        /// Loads the row and also replaces the image with the file named in the row.
        /// </summary>
        internal override void LoadSettings(DataRow drSettings, string TemplateRoot)
        {
            this.LoadSettings(drSettings, TemplateRoot, true);
        }
        /// <summary>
        /// Applies a row written by SaveSettings. The image is loaded first, then size and location
        /// are overwritten from the row. The stored crop is applied next, and it is recomputed if
        /// it is empty. FitIn is set last, and its setter recomputes the crop only if the mode
        /// differs from the current one.
        /// </summary>
        internal override void LoadSettings(DataRow drSettings, string TemplateRoot, bool ReplaceContent)
        {
            if (drSettings["FileName"] != null)
            {
                if (ReplaceContent == true && drSettings["FileName"].ToString().Length > 0)
                {
                    // A name that holds the placeholder or starts with the template root marks the
                    // item as a template; nothing here sets the flag back to false.
                    if (drSettings["FileName"].ToString().StartsWith("%TEMPLATE_DIR%")
                        || drSettings["FileName"].ToString().StartsWith(TemplateRoot.ToString()))
                    {
                        this.blnIsTemplate = true;
                    }

                    // The one-argument LoadImage autosizes the frame, but that size is replaced by
                    // the stored one on the next line.
                    this.LoadImage(drSettings["FileName"].ToString().Replace("%TEMPLATE_DIR%", TemplateRoot.ToLower()));
                }
            }
            this.SizeInMM = new SizeF((float)Convert.ToDecimal(drSettings["WidthInMM"].ToString()), (float)Convert.ToDecimal(drSettings["HeightInMM"].ToString()));
            this.LocationInMM = new PointF((float)Convert.ToDecimal(drSettings["XInMM"].ToString()), (float)Convert.ToDecimal(drSettings["YInMM"].ToString()));
            this.RotateAngle = (float)Convert.ToDecimal(drSettings["Rotation"].ToString());
            // Going through the property marks the loaded crop as user-set, so OptimizeView keeps
            // it while the frame proportions stay the same.
            this.VisibleRectOnImage = new Rectangle(Convert.ToInt32(drSettings["VisibleRectOnImageX"].ToString()), Convert.ToInt32(drSettings["VisibleRectOnImageY"].ToString()), Convert.ToInt32(drSettings["VisibleRectOnImageWidth"].ToString()), Convert.ToInt32(drSettings["VisibleRectOnImageHeight"].ToString()));
            if ((this.VisibleRectOnImage.Width == 0) || (this.VisibleRectOnImage.Height == 0))
            {
                // A stored width or height of zero means no crop was saved, so one is derived from
                // the loaded image and the stored frame size.
                this.VisibleRectOnImage = GetVisibleRect(this.SizeInMM, this.myOriginalSize);
            }
            this.FitIn = Convert.ToBoolean(drSettings["FitIn"].ToString());
            // The lock columns are optional; empty values are skipped, and conversion errors are
            // ignored. GodLocked is read only when its text is longer than one character.
            try
            {
                if (drSettings["Locked"].ToString().Length > 0)
                {
                    this.IsLocked = Convert.ToBoolean(drSettings["Locked"].ToString());
                }
                if (drSettings["GodLocked"].ToString().Length > 1)
                {
                    this.IsGodLocked = Convert.ToBoolean(drSettings["GodLocked"].ToString());
                }
            }
            catch
            {
            }
            this.PageNumber = Convert.ToInt32(drSettings["PageNumber"].ToString());
        }
        /// <summary>
        /// Writes the same columns LoadSettings reads. The whole path is lowercased before the
        /// template root is swapped for the placeholder. For example, root d:\Tpl and file
        /// d:\Tpl\A.JPG are stored as %TEMPLATE_DIR%\a.jpg.
        /// </summary>
        internal override DataRow SaveSettings(DataRow drSettings, string TemplateRoot)
        {
            drSettings["DesignItemType"] = "ImageItem";
            drSettings["WidthInMM"] = this.SizeInMM.Width;
            drSettings["HeightInMM"] = this.SizeInMM.Height;
            drSettings["XInMM"] = this.LocationInMM.X;
            drSettings["YInMM"] = this.LocationInMM.Y;
            if (this.FileName != null)
            {
                drSettings["FileName"] = this.FileName.ToLower().Replace(TemplateRoot.ToLower(), "%TEMPLATE_DIR%");
            }
            else
            {
                drSettings["FileName"] = "";
            }
            drSettings["Rotation"] = this.RotateAngle;
            drSettings["VisibleRectOnImageX"] = this.VisibleRectOnImage.X;
            drSettings["VisibleRectOnImageY"] = this.VisibleRectOnImage.Y;
            drSettings["VisibleRectOnImageWidth"] = this.VisibleRectOnImage.Width;
            drSettings["VisibleRectOnImageHeight"] = this.VisibleRectOnImage.Height;
            drSettings["FitIn"] = this.FitIn;
            drSettings["Locked"] = this.IsLocked;
            drSettings["GodLocked"] = this.IsGodLocked;
            drSettings["PageNumber"] = this.PageNumber;
            return drSettings;
        }
        /// <summary>
        /// Clears the image reference and name while keeping frame geometry and crop; PaintItem
        /// then shows the placeholder.
        /// </summary>
        internal override void ClearContent()
        {
            this.Image = null;
            this.myFileName = "";
        }
        /// <summary>
        /// Opens the crop dialog only for a loaded image that is not in fit-in mode. The dialog's
        /// crop is then applied through the setter, marking it as user-set, and a repaint is
        /// requested.
        /// </summary>
        internal override void Edit()
        {
            if (this.Image == null)
            {
                return;
            }
            if (this.FitIn)
            {
                return;
            }

            frmImageEdit ImageEdit = new frmImageEdit(this);
            ImageEdit.ShowDialog();
            this.VisibleRectOnImage = ImageEdit.VisibleRectOnImage;
            this.OnRequireRepaint(new EventArgs());
        }
        /// <summary>
        /// Scales the placeholder resource to fit inside the frame while keeping its proportions,
        /// and centres it. For example, a 200x100 resource in a 100x100 frame gets factor 2 and is
        /// drawn at 100x50 at (0, 25). The caller owns the returned bitmap.
        /// </summary>
        private Image getPlaceholderImage(Rectangle ItemRect)
        {
            float fFactor = 1;
            ResourceManager imageResources = new ResourceManager("SmartDesigner.imageResources", this.GetType().Assembly);
            Image imageBlank = (Image)imageResources.GetObject("bildbox");
            Bitmap bmpInfo = new Bitmap(ItemRect.Width, ItemRect.Height);
            Graphics graphInfo = Graphics.FromImage(bmpInfo);
            if ((float)imageBlank.Height / (float)ItemRect.Height > (float)imageBlank.Width / (float)ItemRect.Width)
            {
                fFactor = (float)imageBlank.Height / (float)ItemRect.Height;
            }
            else
            {
                fFactor = (float)imageBlank.Width / (float)ItemRect.Width;
            }

            graphInfo.DrawImage(imageBlank, (int)((float)ItemRect.Width / 2f - ((float)imageBlank.Width / fFactor) / 2f), (int)((float)ItemRect.Height / 2f - ((float)imageBlank.Height / fFactor) / 2f), (int)((float)imageBlank.Width / fFactor), (int)((float)imageBlank.Height / fFactor));
            graphInfo.Dispose();
            imageBlank.Dispose();

            return bmpInfo;
        }
        /// <summary>
        /// Changes only the stored angle; turning the bitmap itself is done by RotateItem.
        /// </summary>
        internal override void RotateRight()
        {
            this.RotateAngle += 90;
        }
        internal override void RotateLeft()
        {
            this.RotateAngle -= 90;
        }
    }
    #endregion

    #region LayoutDesigner.cs
    /// <summary>
	/// Zusammenfassung für LayoutDesigner.
	/// </summary>
	public class LayoutDesigner : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.License myLicense;

		public event System.EventHandler PageChanged;



		private System.Windows.Forms.Panel panelWorksheet;
		private SmartDesigner.Worksheet worksheet1;
		private System.Windows.Forms.Panel panelShaddow;
		private System.Windows.Forms.Panel panelWorkspace;
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Copy of the template root kept for PackAndGo.
        /// </summary>
        private string sTemplateRootDirectory;
        private ucPages ucPages1;

        private string myFileName = "";
        /// <summary>
        /// Number of pages shown side by side; it multiplies the page width in RecalculateSize and
        /// is set only by LoadProject.
        /// </summary>
        private int iPagesOnScreen = 1;
        private int iMaxPages = 1;
        private int iMinPages = 1;
        /// <summary>
        /// Number of pages AddPages and RemovePages add or remove at once, within MinPages and
        /// MaxPages.
        /// </summary>
        private int iPageAddRemoveStep = 8;

        /// <summary>
        /// Exceptions thrown by subscribers are caught and ignored.
        /// </summary>
        protected virtual void OnPageChanged(EventArgs e)
        {
            try
            {
                if (this.PageChanged != null)
                {
                    this.PageChanged(this, e);
                }
            }
            catch
            {
            }
        }

        public bool HasCover
        {
            get { return this.worksheet1.HasCover; }
        }

        public bool IsCoverReadOnly
        {
            get { return this.worksheet1.IsCoverReadOnly; }
        }

        public int PageAddRemoveStep
        {
            get { return this.iPageAddRemoveStep; }
            set { this.iPageAddRemoveStep = value; }
        }

        public int MaxPages
        {
            get { return this.iMaxPages; }
            set { this.iMaxPages = value; }
        }

        public int MinPages
        {
            get { return this.iMinPages; }
            set { this.iMinPages = value; }
        }

        public bool IsControlSelected
        {
            get { return this.worksheet1.IsControlSelected; }
        }

        public LayoutDesigner()
        {
            InitializeComponent();
            // Sets both the pager and the worksheet to two pages.
            this.Pages = 2;
            Console.WriteLine("SmartDesigner is a product by Example Software");
            Console.WriteLine("and is protected by international law");
            Console.WriteLine("visit http://www.vendor.example for more information");
        }

        public calvato.DesignTypes DesignType
        {
            get { return this.worksheet1.DesignType; }
            // The chained assignment gives the worksheet and the pager the same design type.
            set { this.worksheet1.DesignType = this.ucPages1.DesignType = value; }
        }

        public void UndoChanges()
        {
            this.worksheet1.UndoChanges();
        }

        public void RedoChanges()
        {
            this.worksheet1.RedoChanges();
        }

        public string FileName
        {
            get { return this.myFileName; }
            set { this.myFileName = value; }
        }

        public void DeleteSelected()
        {
            this.worksheet1.DeleteSelected();
        }

        public void DeleteSelectedContent()
        {
            this.worksheet1.DeleteSelectedContent();
        }

        public string TemplateRootDirectory
        {
            get { return this.worksheet1.TemplateRootDirectory; }
            set
            {
                this.worksheet1.TemplateRootDirectory = value;
                this.sTemplateRootDirectory = value;
            }
        }

        public void LoadProject(string LoadFileName)
        {
            this.LoadProject(LoadFileName, false);
        }

        /// <summary>
        /// The worksheet loads first, and its values are then copied into the pager. The page count
        /// is set before the current page, so the restored page number already exists in the pager.
        /// A template load leaves FileName unchanged, so a later SaveProject writes to the previous
        /// project file rather than the template.
        /// </summary>
        public void LoadProject(string LoadFileName, bool IsTemplate)
        {
            this.worksheet1.LoadProject(LoadFileName);
            if (IsTemplate == false)
            {
                this.myFileName = LoadFileName;
            }
            this.DesignType = this.worksheet1.DesignType;
            this.Pages = this.worksheet1.Pages;
            this.ucPages1.HasCover = this.worksheet1.HasCover;
            this.iPagesOnScreen = this.worksheet1.PagesOnScreen;
            // A worksheet with more than one page on screen switches the pager to two-page view,
            // any other to one-page view, before the current page is restored.
            if (this.iPagesOnScreen > 1)
            {
                this.DisplayTwoPages = true;
            }
            else
            {
                this.DisplayTwoPages = false;
            }
            this.CurrentPage = this.worksheet1.CurrentPage;
            this.RecalculateSize();
        }

        /// <summary>
        /// Starts an empty project at the current page size and on page 1; the page count is not
        /// reset here.
        /// </summary>
        public void NewProject()
        {
            this.worksheet1.New(this.CurrentSizeInMM);
            this.myFileName = "";
            this.worksheet1.CurrentPage = 1;
        }

        public void NewProject(string FileName)
        {
            this.NewProject();
            this.myFileName = FileName;
        }

        public void SaveProjectAs(string FileName)
        {
            this.myFileName = FileName;
            this.SaveProject();
        }

        /// <summary>
        /// Throws ArgumentException when no file name has been set; use SaveProjectAs for a new
        /// project.
        /// </summary>
        public void SaveProject()
        {
            if (this.myFileName.Length > 0)
            {
                this.worksheet1.Save(this.myFileName);
            }
            else
            {
                throw new ArgumentException("Kein Dateiname angegeben!", "LayoutDesigner.FileName");
            }
        }

        public void SaveCurrentBackground(DataSet dsTemplate, string TemplateDirectory, string TemplateFileName, bool Stretch, int PageOnScreen)
        {
            this.worksheet1.SaveCurrentBackgroundAsTemplate(dsTemplate, TemplateDirectory, TemplateFileName, Stretch, PageOnScreen);
        }

        public void SaveLayout(DataSet dsTemplate, bool SaveWithContent, string TemplateDirectory, string TemplateName, int PageOnScreen)
        {
            this.worksheet1.SaveLayout(dsTemplate, SaveWithContent, TemplateDirectory, TemplateName, PageOnScreen);
        }

        public int Pages
        {
            get { return this.ucPages1.Pages; }
            // The chained assignment keeps the pager and worksheet page counts equal.
            set { this.ucPages1.Pages = this.worksheet1.Pages = value; }
        }

        public int CurrentPage
        {
            get { return this.ucPages1.CurrentPage; }
            // Only the pager is set; the worksheet is moved to the page by ucPages1_PageChanged
            // when the pager reports the change.
            set { this.ucPages1.CurrentPage = value; }
        }

        public bool DisplayTwoPages
        {
            get { return this.ucPages1.DisplayTwoPages; }
            set { this.ucPages1.DisplayTwoPages = value; }
        }

        public string ArticleNumber
        {
            get { return this.worksheet1.ArticleNumber; }
            set { this.worksheet1.ArticleNumber = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.myLicense != null)
                {
                    this.myLicense.Dispose();
                    this.myLicense = null;
                }
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the workspace with the bordered worksheet panel, a dark shadow panel and the
        /// pager docked at the bottom; RecalculateSize later repositions the worksheet and shadow
        /// panels.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelWorkspace = new System.Windows.Forms.Panel();
            this.panelWorksheet = new System.Windows.Forms.Panel();
            this.worksheet1 = new SmartDesigner.Worksheet();
            this.panelShaddow = new System.Windows.Forms.Panel();
            this.ucPages1 = new ucPages();
            this.panelWorkspace.SuspendLayout();
            this.panelWorksheet.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelWorkspace
            // 
            this.panelWorkspace.BackColor = System.Drawing.SystemColors.Window;
            this.panelWorkspace.Controls.Add(this.panelWorksheet);
            this.panelWorkspace.Controls.Add(this.panelShaddow);
            this.panelWorkspace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelWorkspace.Location = new System.Drawing.Point(0, 0);
            this.panelWorkspace.Name = "panelWorkspace";
            this.panelWorkspace.Size = new System.Drawing.Size(672, 520);
            this.panelWorkspace.TabIndex = 2;
            this.panelWorkspace.Resize += new System.EventHandler(this.panelWorkspace_Resize);
            // 
            // panelWorksheet
            // 
            this.panelWorksheet.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelWorksheet.Controls.Add(this.worksheet1);
            this.panelWorksheet.Location = new System.Drawing.Point(112, 24);
            this.panelWorksheet.Name = "panelWorksheet";
            this.panelWorksheet.Size = new System.Drawing.Size(432, 520);
            this.panelWorksheet.TabIndex = 0;
            // 
            // worksheet1
            // 
            this.worksheet1.AllowDrop = true;
            this.worksheet1.BackColor = System.Drawing.SystemColors.Window;
            this.worksheet1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.worksheet1.Location = new System.Drawing.Point(0, 0);
            this.worksheet1.Name = "worksheet1";
            this.worksheet1.Size = new System.Drawing.Size(430, 518);
            this.worksheet1.TabIndex = 0;
            this.worksheet1.LoadComplete += new System.EventHandler(this.worksheet1_LoadComplete);
            this.worksheet1.PageChanged += new System.EventHandler(this.worksheet1_PageChanged);
            this.worksheet1.LoadBegin += new System.EventHandler(this.worksheet1_LoadBegin);
            // 
            // panelShaddow
            // 
            this.panelShaddow.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelShaddow.Location = new System.Drawing.Point(136, 40);
            this.panelShaddow.Name = "panelShaddow";
            this.panelShaddow.Size = new System.Drawing.Size(432, 520);
            this.panelShaddow.TabIndex = 0;
            // 
            // ucPages1
            // 
            this.ucPages1.AutoScroll = true;
            this.ucPages1.BackColor = System.Drawing.SystemColors.Window;
            this.ucPages1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ucPages1.HasCover = false;
            this.ucPages1.Location = new System.Drawing.Point(0, 520);
            this.ucPages1.Name = "ucPages1";
            this.ucPages1.Size = new System.Drawing.Size(672, 48);
            this.ucPages1.TabIndex = 3;
            this.ucPages1.PageChanged += new System.EventHandler(this.ucPages1_PageChanged);
            // 
            // LayoutDesigner
            // 
            this.Controls.Add(this.panelWorkspace);
            this.Controls.Add(this.ucPages1);
            this.Name = "LayoutDesigner";
            this.Size = new System.Drawing.Size(672, 568);
            this.panelWorkspace.ResumeLayout(false);
            this.panelWorksheet.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Returns width divided by height; RecalculateSize uses it for the combined size of all
        /// visible pages.
        /// </summary>
        public float GetAspectRatio(SizeF RealSizeInMM)
        {
            return RealSizeInMM.Width / RealSizeInMM.Height;
        }

        public SizeF CurrentSizeInMM
        {
            get { return this.worksheet1.SizeInMM; }
            set
            {
                // Changing the page size resizes the on-screen worksheet at once.
                this.worksheet1.SizeInMM = value;
                this.RecalculateSize();
            }
        }

        /// <summary>
        /// Fits the combined width of the visible pages into the workspace with a 20-pixel margin
        /// and centres it, with the shadow 3 pixels down and right. For example, two 210x297 mm
        /// pages (ratio 1.414) in a 672x520 workspace give a 652x461 panel at left 10, top 29.
        /// </summary>
        private void RecalculateSize()
        {
            int iPages = this.iPagesOnScreen;
            SizeF sizeAllPages = new SizeF(this.worksheet1.SizeInMM.Width * iPages, this.worksheet1.SizeInMM.Height);
            // Enforces a minimum control size of 50x50.
            if (this.Width < 50 || this.Height < 50)
            {
                this.Size = new Size(50, 50);
            }
            // A workspace narrower than the pages limits by width; otherwise the height is the
            // limit.
            if ((float)this.panelWorkspace.Width / (float)this.panelWorkspace.Height < this.GetAspectRatio(sizeAllPages))
            {
                this.panelWorksheet.Width = this.panelWorkspace.Width - 20;
                this.panelWorksheet.Height = Convert.ToInt32(this.panelWorksheet.Width / this.GetAspectRatio(sizeAllPages));
            }
            else
            {
                this.panelWorksheet.Height = this.panelWorkspace.Height - 20;
                this.panelWorksheet.Width = Convert.ToInt32(this.panelWorksheet.Height * this.GetAspectRatio(sizeAllPages));
            }
            this.panelWorksheet.Top = (this.panelWorkspace.Height - this.panelWorksheet.Height) / 2;
            this.panelWorksheet.Left = (this.panelWorkspace.Width - this.panelWorksheet.Width) / 2;
            this.panelShaddow.Left = this.panelWorksheet.Left + 3;
            this.panelShaddow.Top = this.panelWorksheet.Top + 3;
            this.panelShaddow.Size = this.panelWorksheet.Size;
            this.panelWorkspace.Refresh();
        }

        private void panelWorkspace_Resize(object sender, EventArgs e)
        {
            this.RecalculateSize();
        }

        private void ucPages1_PageChanged(object sender, EventArgs e)
        {
            // The inequality check stops this handler and worksheet1_PageChanged from reassigning
            // each other's page in a loop; only a real change resizes and raises PageChanged.
            if (this.worksheet1.CurrentPage != this.ucPages1.CurrentPage)
            {
                this.worksheet1.CurrentPage = this.ucPages1.CurrentPage;
                this.RecalculateSize();
                this.OnPageChanged(e);
            }
        }

        public void SetSelectedImageAsBackground(SizeF BackgroundSizeInMM)
        {
            this.worksheet1.SetSelectedImageAsBackground(BackgroundSizeInMM);
        }

        public void AddPictureBox(Point DropPoint)
        {
            // Converts the screen drop point into worksheet client coordinates.
            this.worksheet1.AddPictureBox(this.worksheet1.PointToClient(DropPoint));
        }

        public void AddTextBox(Point DropPoint)
        {
            this.worksheet1.AddTextBox(this.worksheet1.PointToClient(DropPoint));
        }

        public void BringSelectedItemForward()
        {
            this.worksheet1.BringSelectedItemForward();
        }

        public void BringSelectedItemToFront()
        {
            this.worksheet1.BringSelectedItemToFront();
        }

        public void SendSelectedItemToBack()
        {
            this.worksheet1.SendSelectedItemToBack();
        }

        public void SendSelectedItemBack()
        {
            this.worksheet1.SendSelectedItemBack();
        }

        public void LockSelectedItem()
        {
            this.worksheet1.LockSelectedItem();
        }

        public void RotateSelectedItemLeft()
        {
            this.worksheet1.RotateSelectedItemLeft();
        }

        public void RotateSelectedItemRight()
        {
            this.worksheet1.RotateSelectedItemRight();
        }

        public void UnlockSelectedItem()
        {
            this.worksheet1.UnlockSelectedItem();
        }

        public void UnmarkAll()
        {
            this.worksheet1.UnmarkAll();
        }

        public void MarkAll()
        {
            this.worksheet1.MarkAll();
        }

        public void AssignLayout(string FileName)
        {
            // Applies the layout file to the page currently shown in the pager.
            this.worksheet1.AssignTemplate(FileName, this.CurrentPage);
        }

        public bool SelectedFitIn
        {
            get { return this.worksheet1.SelectedFitIn; }
            set { this.worksheet1.SelectedFitIn = value; }
        }

        public bool IsSelectedLocked
        {
            get { return this.worksheet1.IsSelectedLocked; }
        }

        public void SetSelectedItemProps(PointF ItemLocation, SizeF ItemSize, bool ItemFitin)
        {
            this.worksheet1.SetSelectedItemProps(ItemLocation, ItemSize, ItemFitin);
        }

        public RectangleF FormatOfFirstSelected()
        {
            return this.worksheet1.FormatOfFirstSelected();
        }

        public bool IsFirstSelectedFitin()
        {
            return this.worksheet1.IsFirstSelectedFitin();
        }

        public void AutoSizeSelected()
        {
            this.worksheet1.AutoSizeSelected();
        }

        public void AddPages()
        {
            // Adds pages only if the total stays within MaxPages; with 2 pages, step 8 and a
            // maximum of 50, the result is 10, and with a maximum of 8 nothing changes.
            if (this.Pages + this.iPageAddRemoveStep <= this.iMaxPages)
            {
                this.worksheet1.AddPages(this.iPageAddRemoveStep);
                this.Pages += this.iPageAddRemoveStep;
            }
        }

        public void RemovePages()
        {
            // Removes pages only if at least MinPages remain; otherwise nothing changes.
            if (this.Pages - this.iPageAddRemoveStep >= this.iMinPages)
            {
                this.worksheet1.RemovePages(this.iPageAddRemoveStep);
                this.Pages -= this.iPageAddRemoveStep;
            }
        }

        public void EditFirstSelectedItem()
        {
            this.worksheet1.EditFirstSelectedItem();
        }

        public void RotateSelectedContainer()
        {
            this.worksheet1.RotateSelectedContainer();
        }

        public bool WasChanged
        {
            get { return this.worksheet1.WasChanged; }
        }

        public void PackAndGo()
        {
            // The packed output is written next to the project, under its name with "b" appended,
            // for example book.xml to book.xmlb.
            XmlPacker.PackAndGo(this.myFileName, this.myFileName + "b", this.sTemplateRootDirectory);
        }

        private void worksheet1_PageChanged(object sender, EventArgs e)
        {
            // Mirrors worksheet page changes into the pager, but only when the two pages differ.
            if (this.worksheet1.CurrentPage != this.ucPages1.CurrentPage)
            {
                this.ucPages1.CurrentPage = this.worksheet1.CurrentPage;
            }
        }

        private void worksheet1_LoadBegin(object sender, EventArgs e)
        {
            // LoadBegin and LoadComplete bracket a worksheet load with a wait cursor.
            this.Cursor = Cursors.WaitCursor;
        }

        private void worksheet1_LoadComplete(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }
	}
    #endregion LayoutDesigner.cs
}

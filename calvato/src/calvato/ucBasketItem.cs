/*
 * A basket entry control that shows a thumbnail of one image file, a format combo box listing
 * article rows, a quantity box, and buttons to remove or duplicate the entry. The constructor
 * builds the designer controls, then the combo, then selects the article rows. Setting FileName
 * loads the thumbnail through GetPreviewPic, PaintPreviewPic and getThumbnail, and getThumbnail
 * also calls LoadFormats to refill the combo and rate each format's quality. DefaultFormat and
 * ArticleNumber must be set before FileName, because LoadFormats reads them to choose the
 * preselected entry. Changing the format or the quantity raises WasModified.
 */
using System; 
using System.ComponentModel; 
using System.Drawing; 
using System.Data; 
using System.Windows.Forms; 
using Infragistics.Win.UltraWinEditors; 
using System.IO;
using ImageTools;
using System.Diagnostics;

namespace calvato
{
	public class ucBasketItem : System.Windows.Forms.UserControl
	{
		public event CopyBasketItem Duplicate;
		public event System.EventHandler PreviewComplete;
		private string sProductGroup = "";
		public string ProductGroup {
			get {
				return sProductGroup;
			}
			set {
				sProductGroup = value;
			}
		}
		const int SIZE_SMALL = 45;
		const int SIZE_BIG = 65;
		protected virtual void OnPreviewComplete(System.EventArgs e)
		{
			if ( this.PreviewComplete != null ) {
				PreviewComplete(this, e);
			}
		}
		/// <summary>
		/// Draws the thumbnail first and then raises PreviewComplete, so handlers see the refilled
		/// format combo.
		/// </summary>
		public void GetPreviewPic() {
			PaintPreviewPic();
			OnPreviewComplete(new System.EventArgs());
		}
		/// <summary>
		/// The thumbnail is scaled to the picture box size, 54x48 from the designer. Any exception
		/// while loading shows a warning and disposes this control, which removes it from the
		/// basket.
		/// </summary>
		private void PaintPreviewPic() {
			if(System.IO.File.Exists(this.FileName)) {
				int iWidth = this.pictureBoxBasketItem.Width;
				int iHeight = this.pictureBoxBasketItem.Height;
				try {
					this.pictureBoxBasketItem.Image = getThumbnail(this.myFileName, iWidth, iHeight);
				} catch {
					MessageBox.Show("Die Datei " + this.FileName + " konnte nicht geöffnet werden. Möglicherweise ist sie korrupt.\nDieses Bild kann nicht zum Warenkorb hinzugefügt werden!", "Fehler!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					this.Dispose();
				}
			}
		}
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.PictureBox pictureBoxBasketItem;
		private bool isSelected = false;
		private string myFileName;
  
		private System.Windows.Forms.Label labelFileName;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor ultraTextEditorQuantity;
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ImageList imageListQuality;
		/// <summary>
		/// This is the index of the combo item selected by LoadFormats when no ArticleNumber is
		/// set.
		/// </summary>
		private int iDefaultFormat = 0;
		public int DefaultFormat {
			get {
				return iDefaultFormat;
			}
			set {
				iDefaultFormat = value;
			}
		}
		private ComboBoxEx cboFormat;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ToolTip toolTip1;
		private string sArticleNumber = "";
		private System.Data.DataRow[] drArticles;

		public ucBasketItem(DataTable Articles)
		{
			// Dieser Aufruf ist für den Windows Form-Designer erforderlich.
			InitializeComponent();
			// The combo is created here, so FileName may be set before the control is shown.
			LoadFormatCombo();
			// The rows are matched by product group prefix and sorted by productcode. LoadFormats
			// adds one combo item per row in this order, so a combo index is also an index into
			// drArticles.
			this.drArticles = Articles.Select("productgroup like '015-001%'", "productcode");
		}

		/// <summary> 
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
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
  
		protected virtual void OnBadResolution( BadResolutionEventArgs e)
		{
			this.HasBadResolution(this, e);
		}

		#region Vom Komponenten-Designer generierter Code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucBasketItem));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.pictureBoxBasketItem = new System.Windows.Forms.PictureBox();
			this.ultraTextEditorQuantity = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.labelFileName = new System.Windows.Forms.Label();
			this.imageListQuality = new System.Windows.Forms.ImageList(this.components);
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.ultraTextEditorQuantity)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(80, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 16);
			this.label1.TabIndex = 2;
			this.label1.Text = "Format";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(208, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(39, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "Anzahl";
			// 
			// pictureBoxBasketItem
			// 
			this.pictureBoxBasketItem.Location = new System.Drawing.Point(8, 2);
			this.pictureBoxBasketItem.Name = "pictureBoxBasketItem";
			this.pictureBoxBasketItem.Size = new System.Drawing.Size(54, 48);
			this.pictureBoxBasketItem.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBoxBasketItem.TabIndex = 0;
			this.pictureBoxBasketItem.TabStop = false;
			this.pictureBoxBasketItem.Click += new System.EventHandler(this.pictureBoxBasketItem_Click);
			this.pictureBoxBasketItem.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxBasketItem_Paint);
			this.pictureBoxBasketItem.DoubleClick += new System.EventHandler(this.pictureBoxBasketItem_DoubleClick);
			// 
			// ultraTextEditorQuantity
			// 
			this.ultraTextEditorQuantity.Location = new System.Drawing.Point(208, 23);
			this.ultraTextEditorQuantity.MaxLength = 3;
			this.ultraTextEditorQuantity.Name = "ultraTextEditorQuantity";
			this.ultraTextEditorQuantity.Size = new System.Drawing.Size(32, 21);
			this.ultraTextEditorQuantity.TabIndex = 4;
			this.ultraTextEditorQuantity.Text = "1";
			this.ultraTextEditorQuantity.ValueChanged += new System.EventHandler(this.ultraTextEditorQuantity_ValueChanged);
			// 
			// labelFileName
			// 
			this.labelFileName.Location = new System.Drawing.Point(2, 56);
			this.labelFileName.Name = "labelFileName";
			this.labelFileName.Size = new System.Drawing.Size(276, 14);
			this.labelFileName.TabIndex = 5;
			this.labelFileName.Text = "label3";
			// 
			// imageListQuality
			// 
			this.imageListQuality.ImageSize = new System.Drawing.Size(12, 12);
			this.imageListQuality.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListQuality.ImageStream")));
			this.imageListQuality.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// label3
			// 
			this.label3.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label3.Image = ((System.Drawing.Image)(resources.GetObject("label3.Image")));
			this.label3.Location = new System.Drawing.Point(256, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(16, 24);
			this.label3.TabIndex = 6;
			this.label3.Tag = "";
			this.toolTip1.SetToolTip(this.label3, "Entfernen");
			this.label3.Click += new System.EventHandler(this.label3_Click);
			// 
			// label4
			// 
			this.label4.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label4.Image = ((System.Drawing.Image)(resources.GetObject("label4.Image")));
			this.label4.Location = new System.Drawing.Point(240, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(16, 24);
			this.label4.TabIndex = 6;
			this.label4.Tag = "";
			this.toolTip1.SetToolTip(this.label4, "Duplizieren");
			this.label4.Click += new System.EventHandler(this.label4_Click);
			// 
			// toolTip1
			// 
			this.toolTip1.AutoPopDelay = 5000;
			this.toolTip1.InitialDelay = 50;
			this.toolTip1.ReshowDelay = 100;
			// 
			// ucBasketItem
			// 
			this.Controls.Add(this.label3);
			this.Controls.Add(this.labelFileName);
			this.Controls.Add(this.ultraTextEditorQuantity);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.pictureBoxBasketItem);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label4);
			this.DockPadding.All = 2;
			this.Name = "ucBasketItem";
			this.Size = new System.Drawing.Size(280, 76);
			this.Load += new System.EventHandler(this.BasketItem_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ucBasketItem_Paint);
			this.MouseEnter += new System.EventHandler(this.BasketItem_MouseEnter);
			this.MouseLeave += new System.EventHandler(this.BasketItem_MouseLeave);
			((System.ComponentModel.ISupportInitialize)(this.ultraTextEditorQuantity)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void showImage(string FileName) {


		}
		
		private void BasketItem_MouseEnter(object sender, System.EventArgs e)
		{
		}

		private void BasketItem_MouseLeave(object sender, System.EventArgs e)
		{
		}

		public string FileName {
			get {
				return myFileName;
			}
			set {
				// An empty string is ignored and keeps the previous file.
				if (value.Length > 0) {
					if (System.IO.File.Exists(value)) {
						// The field is assigned before GetPreviewPic because PaintPreviewPic reads
						// the file name back through this property.
						this.myFileName = value;
						this.GetPreviewPic();
						this.labelFileName.Text = System.IO.Path.GetFileName(this.myFileName);
					} else {
						DialogResult dResult = MessageBox.Show("Die Datei " + FileName + " wurde nicht gefunden. Bitte stellen Sie sicher, ob die Datei noch existiert.", "Datei wurde nicht gefunden!", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);
						if (dResult == DialogResult.Retry) {
							// Retry runs this setter again with the same path, so the dialog
							// repeats until the file exists or the user cancels.
							FileName = value;
						} else {
							this.Dispose();
						}
					}
				}
			}
		}

		public int Quantity 
		{
			get 
			{
				int iQuantity;
				if (Int32.TryParse(this.ultraTextEditorQuantity.Text, out iQuantity))
				{
					// Text that is not a number counts as 0; MaxLength 3 limits the value to
					// 999.
					return iQuantity;
				} 
				else 
				{
					return 0;
				}
			}
			set 
			{
				this.ultraTextEditorQuantity.Text = value.ToString();
			}
		}

		public string ArticleNumber 
		{
			get 
			{
				return sArticleNumber;
			}
			set 
			{
				sArticleNumber = value.Trim(); 
					
			}
		}
		
		public bool isSelectedItem
		{
			get
			{
				return this.isSelected;
			}
			set
			{
				// A selected item gets a LightSteelBlue background and an unselected one gets
				// White.
				if(value == true) 
				{
					this.BackColor = Color.LightSteelBlue;
				} 
				else 
				{
					this.BackColor = Color.White;
				}
				this.isSelected = value;
			}
		}

		/// <summary>
		/// GetThumbnailImage requires this abort delegate. Returning false means thumbnail creation
		/// is never aborted.
		/// </summary>
		public bool ThumbnailCallback()
		{
			return false;
		}
  
		private System.Drawing.Image getThumbnail(string imagePath, int width, int height)
		{
			System.Drawing.Image fullSizeImg = System.Drawing.Image.FromFile(imagePath);

			// Compute thumbnail size, preserving aspect ratio of original:
			if (fullSizeImg.Width < fullSizeImg.Height) {
				// The image's longer side is scaled to the box and the other side is scaled in
				// proportion. For example, a 2000x3000 portrait in a 54x48 box gives width
				// 2000*(100/3000*48)/100 = 32, so the thumbnail is 32x48. A 3000x2000 landscape
				// gives height 36, so it is 54x36.
				width = (int) (fullSizeImg.Width * (100f / fullSizeImg.Height * height) / 100f);
			} else {
				height = (int) (fullSizeImg.Height * (100f / fullSizeImg.Width * width) / 100f);
			}

			// Create delegate to temporary callback procedure:
			System.Drawing.Image.GetThumbnailImageAbort myCallback = new System.Drawing.Image.GetThumbnailImageAbort(
				ThumbnailCallback);

			// The physical height and width, times 2.54, are passed to LoadFormats as vDPI and
			// hDPI, in that order.
			double im_height = fullSizeImg.PhysicalDimension.Height*2.54 ;
			double im_width = fullSizeImg.PhysicalDimension.Width*2.54 ;

            LoadFormats( im_height, im_width);
			Image thumbNailImg = fullSizeImg.GetThumbnailImage(width, height, myCallback, IntPtr.Zero);
	
			fullSizeImg.Dispose();
			return thumbNailImg;

        }

		/// <summary>
		/// Picks an ImageFormat from the path's extension, ignoring case. An unknown extension
		/// falls back to Gif.
		/// </summary>
		private System.Drawing.Imaging.ImageFormat GetImageFormat(string imgPath)
		{
			imgPath = imgPath.ToLower();
			if(imgPath.EndsWith(".bmp"))
				return System.Drawing.Imaging.ImageFormat.Bmp;
				
			
			if(imgPath.EndsWith(".emf"))
				return System.Drawing.Imaging.ImageFormat.Emf;
			

			if(imgPath.EndsWith(".gif"))
				return System.Drawing.Imaging.ImageFormat.Gif;
			

			if(imgPath.EndsWith(".ico"))
				return System.Drawing.Imaging.ImageFormat.Icon;
			

			if(imgPath.EndsWith(".jpg") || imgPath.EndsWith(".jpeg"))
				return System.Drawing.Imaging.ImageFormat.Jpeg;
			
			
			if(imgPath.EndsWith(".png"))
				return System.Drawing.Imaging.ImageFormat.Png;
			

			if(imgPath.EndsWith(".tif") || imgPath.EndsWith(".tiff"))
				return System.Drawing.Imaging.ImageFormat.Tiff;
			

			if(imgPath.EndsWith(".wmf"))
				return System.Drawing.Imaging.ImageFormat.Wmf;
			
			return System.Drawing.Imaging.ImageFormat.Gif;
		}

		private void pictureBoxBasketItem_DoubleClick(object sender, System.EventArgs e)
		{
			// Opens the file with the program the shell associates with it.
			System.Diagnostics.Process.Start(this.FileName);
		}

		private void BasketItem_Load(object sender, System.EventArgs e)
		{
			// The format combo is created in the constructor, not in InitializeComponent.
		}

		private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}

		/// <summary>
		/// Rates each article's format against the image values. The image's longer side is matched
		/// to the format's longer side, and each value is divided by the format's matching
		/// dimension.
		/// </summary>
		private void LoadFormats( double vDPI, double hDPI)
		{
			int iQuality = 2;
			try {
				cboFormat.Items.Clear();
			} catch {
			}
			
			String[] formatSize;
			double dHeight;
			double dWidth;
			double dDPIhor;
			double dDPIvert;
			int tmpDPI;
			foreach(System.Data.DataRow drArticle in this.drArticles)
			{
				string sFormat = drArticle["format"].ToString();
				// The format text is split at 'x', so the first part is the width and the second
				// part is the height.
				formatSize = sFormat.Split('x');
				dHeight = Convert.ToDouble(formatSize[1]);
				dWidth = Convert.ToDouble(formatSize[0]);
				tmpDPI = 0;
				try {
					// For example, with vDPI 2540 and hDPI 3810, a "15x10" format is landscape and
					// hDPI is the larger value, so dDPIvert = 2540/10 = 254 and dDPIhor = 3810/15
					// = 254. With dpiGood 300 and dpiFair 200, the quality is 1.
					if(dHeight > dWidth) {
						if(vDPI > hDPI) {
							dDPIvert = vDPI/dHeight;
							dDPIhor = hDPI/dWidth;
						} else {
							dDPIvert = hDPI/dHeight;
							dDPIhor = vDPI / dWidth;
						}
						// tmpDPI keeps the ratio along the format's longer side.
						tmpDPI = Convert.ToInt32(dDPIvert);
					} else {
						Convert.ToInt16(dWidth);
						if(vDPI > hDPI) {
							dDPIvert = hDPI/dHeight;
							dDPIhor = vDPI/dWidth;
						} else {
							dDPIvert = vDPI/dHeight;
							dDPIhor = hDPI/dWidth;
						}
						tmpDPI = Convert.ToInt32(dDPIhor);
					}
					// Quality 0 needs both ratios to be at least dpiGood, 1 needs both to be at
					// least dpiFair, and 2 covers everything else. It also picks which quality
					// image the combo item shows.
					if(Convert.ToUInt16(drArticle["dpiGood"]) <= dDPIvert && Convert.ToUInt16(drArticle["dpiGood"]) <= dDPIhor) {
						iQuality  = 0;
					}else if(Convert.ToUInt16(drArticle["dpiFair"]) <= dDPIvert && Convert.ToUInt16(drArticle["dpiFair"]) <= dDPIhor) {
						iQuality  = 1;
					} else {
						iQuality  = 2;
					}
				}
				catch(Exception ex) {
					MessageBox.Show("Fehler " + ex.Message);
				} finally {
					cboFormat.Items.Add(new ComboBoxExItem(drArticle["name"].ToString(), iQuality));
					// The item just added sits at index Count-1, so this matches when that index
					// equals DefaultFormat. Setting SelectedIndex fires
					// cboFormat_SelectedIndexChanged, which fills in sArticleNumber.
					if(this.iDefaultFormat + 1 == cboFormat.Items.Count && this.ArticleNumber.Length < 1) {
						this.cboFormat.SelectedIndex = iDefaultFormat;
						if(iQuality == 2) {
							BadResolutionEventArgs e = new BadResolutionEventArgs();
							e.RequiredResolution = Convert.ToInt32(drArticle["dpiFair"]);
							e.Resolution = tmpDPI;
						}
					}
					// A preset ArticleNumber overrides the default and selects the row with the
					// same productcode.
					if(this.ArticleNumber == drArticle["productcode"].ToString()) {
						this.cboFormat.SelectedIndex = this.cboFormat.Items.Count-1;
					}
				}
			}

		}

		/// <summary>
		/// The combo uses imageListQuality, so the quality index of each item picks its icon.
		/// </summary>
		private void LoadFormatCombo() {
			cboFormat =	new ComboBoxEx();
			cboFormat.SelectedIndexChanged += new System.EventHandler(this.cboFormat_SelectedIndexChanged);
			cboFormat.ImageList = imageListQuality;
			cboFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFormat.Left = 80;
			cboFormat.Top = 24;
			Controls.Add(cboFormat);
		}

		private void pictureBoxBasketItem_Click(object sender, System.EventArgs e)
		{

		}

		private void cboFormat_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The combo index maps straight to drArticles because items are added in the same
			// order as the rows.
			sArticleNumber = drArticles[cboFormat.SelectedIndex]["productcode"].ToString();
            sProductGroup = drArticles[cboFormat.SelectedIndex]["productgroup"].ToString();
			this.WasModified(sender, e);
		}

		public event BadResolution HasBadResolution;
		public event System.EventHandler WasModified;
	
		 
		/// <summary>
		/// The remove icon disposes this control.
		/// </summary>
		private void label3_Click(object sender, System.EventArgs e)
		{
			this.Dispose();
		}

		private void ultraTextEditorQuantity_ValueChanged(object sender, System.EventArgs e)
		{
			this.WasModified(sender, e);
		}

	
		protected virtual void OnDuplicate( CopyBasketItemEventArgs e)
		{
			this.Duplicate(this, e);
		}

		/// <summary>
		/// The duplicate icon copies the current article, file and quantity into the event
		/// arguments and raises Duplicate.
		/// </summary>
		private void label4_Click(object sender, System.EventArgs e)
		{
			CopyBasketItemEventArgs e1 = new CopyBasketItemEventArgs();
			e1.ArticleNumber = this.ArticleNumber;
			e1.FileName = this.FileName;
			e1.Quantity = this.Quantity;
			OnDuplicate(e1);
		}

		private void ucBasketItem_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Draws a separator line across the full width, two pixels above the bottom edge.
			e.Graphics.DrawLine(Pens.CornflowerBlue, new Point(0, this.Height - 2), new Point(this.Width, this.Height - 2));
		}

		private void pictureBoxBasketItem_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{

		}
	}
}

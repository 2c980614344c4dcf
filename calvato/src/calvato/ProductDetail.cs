/*
 * Shows one design file as a clickable tile in a Windows Forms view, with its name, a preview
 * thumbnail and a page caption. Setting FileName reads the file's XML into a DataSet and records
 * the lowest, highest and current page numbers from its Worksheet rows, then shows a first
 * thumbnail. The arrow images step the current page and re-filter the same DataSet, so a new file
 * must be set before navigation means anything. Selecting the tile reveals a small glyph that
 * opens a menu raising AddToBasket or OpenDesigner, and mouse clicks and drags on child controls
 * are handled as if on the tile itself.
 */
namespace calvato
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class ProductDetail : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components = null;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label labelFileName;
		private bool blnSelected=false;
		private string sFileName="";
		private int iLastPage=0;
		private int iFirstPage=0;
		/// <summary>
		/// The page whose thumbnail is meant to be on screen; it stays between iFirstPage and
		/// iLastPage and skips 0.
		/// </summary>
		private int iCurrentPage=0;
		/// <summary>
		/// Holds the whole design file, replaced each time FileName is set; every thumbnail lookup
		/// filters this in-memory copy rather than rereading the file.
		/// </summary>
		private System.Data.DataSet ds=new System.Data.DataSet();
		private TD.SandBar.ToolBar toolBar1;
		private TD.SandBar.DropDownMenuItem dropDownMenu;
		private TD.SandBar.MenuButtonItem menuAddToBasket;
		private TD.SandBar.MenuButtonItem menuButtonItem1;
		private System.Windows.Forms.PictureBox imageContextMenu;
		private System.Windows.Forms.PictureBox pbNavRight;
		private System.Windows.Forms.PictureBox pbNavLeft;
		private System.Windows.Forms.Label lblCurrentPage;

		/// <summary>
		/// Handlers receive this tile as sender, so they can read its FileName.
		/// </summary>
		public event System.EventHandler AddToBasket;
		public event System.EventHandler OpenDesigner;

		public string FileName
		{
			get
			{			
				return sFileName;
			}
			set
			{
				// The field must be set first, because StoreInformation and DisplayThumbnail read
				// sFileName rather than a parameter.
				sFileName=value;
				GetInformation(sFileName);
			}
		}

		/// <summary>
		/// Setting FileName loads the design and shows its first preview; a null or empty name
		/// leaves the tile as it was.
		/// </summary>
		private void GetInformation(string myFileName)
		{
			if(myFileName==null) return;
			if(myFileName=="") return;

			StoreInformation();
			// Rows are sorted by PageNumber, so this shows the first thumbnail above -2, which is
			// the front side (-1) when there is one.
			DisplayThumbnail("PageNumber>-2");

			System.IO.FileInfo fi=new System.IO.FileInfo(myFileName);
			// Name drops the directory, so "designs\card.xml" is shown as "card.xml".
			labelFileName.Text=fi.Name;
		}
		/// <summary>
		/// Pages are numbered -2 for the back, -1 for the front and 1 upward for numbered pages; 0
		/// is never used.
		/// </summary>
		private void StoreInformation()
		{
			// Clear empties the tables first; ReadXml would otherwise add the new file's rows to
			// those of the previous one.
			ds.Clear();
			ds.ReadXml(sFileName);

			//determine pages
			System.Data.DataRow[] rows=ds.Tables["Worksheet"].Select("","PageNumber");
			// A design without worksheet rows keeps the page fields at 0, so both navigation
			// buttons do nothing.
			if(rows.Length>0)
			{
				// The cell is converted through its text form, so any stored type that prints as
				// an integer is accepted.
				iFirstPage=System.Convert.ToInt32(rows[0]["PageNumber"].ToString());
				// The back side sorts first, but browsing starts at the front, matching the
				// initial thumbnail.
				if(iFirstPage==-2)
				{
					iCurrentPage=-1;
				}
				else
				{
					iCurrentPage=iFirstPage;
				}

				// This holds the highest page number, not a count: pages -2, -1, 1, 2 give 2.
				iLastPage=System.Convert.ToInt32(rows[rows.Length-1]["PageNumber"].ToString());
			}
		}

		/// <summary>
		/// If no row matches the filter, the previous image and label stay as they were.
		/// </summary>
		private void DisplayThumbnail(string sSelect)
		{
			// Checks the file again, so a file deleted after loading leaves the current preview in
			// place.
			if(System.IO.File.Exists(this.sFileName)==false) return;
			//determine thumbnail
			System.Data.DataRow[] rows=ds.Tables["Worksheet"].Select("ThumbnailImage>'' and " + sSelect,"PageNumber");
			if(rows.Length>0)
			{
				int iPageNumber=System.Convert.ToInt32(rows[0]["PageNumber"].ToString());

				// The replaced image is disposed first so its GDI resources are released before
				// the new one takes its place.
				if(this.pictureBox1.Image!=null) this.pictureBox1.Image.Dispose();
				this.pictureBox1.Image=ImageTools.ImageReader.GetImage(rows[0]["ThumbnailImage"].ToString());	

				// Each label is in German, the language of the other tile texts.
				if(iPageNumber>0) this.lblCurrentPage.Text="Seite " + iPageNumber.ToString();
				if(iPageNumber==-1) this.lblCurrentPage.Text="Vorderseite";
				if(iPageNumber==-2) this.lblCurrentPage.Text="Rückseite";
			}
		}

		public ProductDetail()
		{
			InitializeComponent();
			// These styles let the control raise Click and DoubleClick itself and take focus,
			// which the forwarding handlers below rely on.
			SetStyle(ControlStyles.StandardClick | ControlStyles.Selectable | ControlStyles.StandardDoubleClick, true);
		}

		~ProductDetail()
		{
			ds.Dispose();
		}

		/// <summary>
		/// No subscriber and any exception thrown by a handler are both swallowed here.
		/// </summary>
		protected virtual void OnAddToBasket(System.EventArgs e)
		{
			try
			{
				AddToBasket(this,e);
			}
			catch{}
		}

		protected virtual void OnOpenDesigner(System.EventArgs e)
		{
			try
			{
				OpenDesigner(this,e);
			}
			catch{}
		}

		/// <summary>
		/// Selection shows the menu glyph and switches the frame style, so the tile looks
		/// highlighted.
		/// </summary>
		public bool IsSelected
		{
			get 
			{
				return blnSelected;
			}
			set
			{
				blnSelected=value;
				if(blnSelected==true) 
				{
					imageContextMenu.Visible=true;
					this.ultraGroupBox1.ViewStyle=Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
				}
				else
				{
					imageContextMenu.Visible=false;
					this.ultraGroupBox1.ViewStyle=Infragistics.Win.Misc.GroupBoxViewStyle.WindowsXP;
				}
			}
		}

		public void Mark()
		{
			IsSelected=true;
		}

		public void Unmark()
		{
			IsSelected=false;
		}

		protected override void Dispose(bool disposing)
		{
			// Contained components are released only on an explicit Dispose, not when called from
			// finalization.
			if(disposing)
			{
				if(components!=null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProductDetail));
			this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
			this.pbNavRight = new System.Windows.Forms.PictureBox();
			this.imageContextMenu = new System.Windows.Forms.PictureBox();
			this.toolBar1 = new TD.SandBar.ToolBar();
			this.dropDownMenu = new TD.SandBar.DropDownMenuItem();
			this.menuAddToBasket = new TD.SandBar.MenuButtonItem();
			this.menuButtonItem1 = new TD.SandBar.MenuButtonItem();
			this.labelFileName = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pbNavLeft = new System.Windows.Forms.PictureBox();
			this.lblCurrentPage = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraGroupBox1
			// 
			appearance2.BorderColor = System.Drawing.Color.Gray;
			this.ultraGroupBox1.Appearance = appearance2;
			this.ultraGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RoundedRectangle3;
			this.ultraGroupBox1.Controls.Add(this.lblCurrentPage);
			this.ultraGroupBox1.Controls.Add(this.pbNavRight);
			this.ultraGroupBox1.Controls.Add(this.imageContextMenu);
			this.ultraGroupBox1.Controls.Add(this.toolBar1);
			this.ultraGroupBox1.Controls.Add(this.labelFileName);
			this.ultraGroupBox1.Controls.Add(this.pictureBox1);
			this.ultraGroupBox1.Controls.Add(this.pbNavLeft);
			this.ultraGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ultraGroupBox1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ultraGroupBox1.Location = new System.Drawing.Point(0, 0);
			this.ultraGroupBox1.Name = "ultraGroupBox1";
			this.ultraGroupBox1.Size = new System.Drawing.Size(150, 176);
			this.ultraGroupBox1.SupportThemes = false;
			this.ultraGroupBox1.TabIndex = 0;
			this.ultraGroupBox1.Click += new System.EventHandler(this.ultraGroupBox1_Click);
			this.ultraGroupBox1.DragLeave += new System.EventHandler(this.ultraGroupBox1_DragLeave);
			this.ultraGroupBox1.DoubleClick += new System.EventHandler(this.ultraGroupBox1_DoubleClick);
			this.ultraGroupBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ultraGroupBox1_MouseMove);
			// 
			// pbNavRight
			// 
			this.pbNavRight.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pbNavRight.Image = ((System.Drawing.Image)(resources.GetObject("pbNavRight.Image")));
			this.pbNavRight.Location = new System.Drawing.Point(130, 152);
			this.pbNavRight.Name = "pbNavRight";
			this.pbNavRight.Size = new System.Drawing.Size(16, 16);
			this.pbNavRight.TabIndex = 4;
			this.pbNavRight.TabStop = false;
			this.pbNavRight.Click += new System.EventHandler(this.pbNavRight_Click);
			// 
			// imageContextMenu
			// 
			this.imageContextMenu.Image = ((System.Drawing.Image)(resources.GetObject("imageContextMenu.Image")));
			this.imageContextMenu.Location = new System.Drawing.Point(136, 0);
			this.imageContextMenu.Name = "imageContextMenu";
			this.imageContextMenu.Size = new System.Drawing.Size(9, 9);
			this.imageContextMenu.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.imageContextMenu.TabIndex = 3;
			this.imageContextMenu.TabStop = false;
			this.imageContextMenu.Visible = false;
			this.imageContextMenu.Click += new System.EventHandler(this.imageContextMenu_Click);
			// 
			// toolBar1
			// 
			this.toolBar1.Dock = System.Windows.Forms.DockStyle.None;
			this.toolBar1.Guid = new System.Guid("0562525a-a046-4cb2-acef-b6f06935e4a8");
			this.toolBar1.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
																			  this.dropDownMenu});
			this.toolBar1.Location = new System.Drawing.Point(8, 64);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.Size = new System.Drawing.Size(117, 21);
			this.toolBar1.TabIndex = 2;
			this.toolBar1.Text = "toolBar1";
			this.toolBar1.Visible = false;
			// 
			// dropDownMenu
			// 
			this.dropDownMenu.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
																				  this.menuAddToBasket,
																				  this.menuButtonItem1});
			this.dropDownMenu.Text = "Menu";
			this.dropDownMenu.BeforePopup += new TD.SandBar.MenuItemBase.BeforePopupEventHandler(this.dropDownMenuItem1_BeforePopup);
			// 
			// menuAddToBasket
			// 
			this.menuAddToBasket.Text = "In den Warenkorb legen";
			this.menuAddToBasket.Activate += new System.EventHandler(this.menuAddToBasket_Activate);
			// 
			// menuButtonItem1
			// 
			this.menuButtonItem1.Image = ((System.Drawing.Image)(resources.GetObject("menuButtonItem1.Image")));
			this.menuButtonItem1.Text = "Im Designer bearbeiten...";
			this.menuButtonItem1.Activate += new System.EventHandler(this.menuButtonItem1_Activate);
			// 
			// labelFileName
			// 
			this.labelFileName.BackColor = System.Drawing.Color.Transparent;
			this.labelFileName.Location = new System.Drawing.Point(8, 8);
			this.labelFileName.Name = "labelFileName";
			this.labelFileName.Size = new System.Drawing.Size(136, 40);
			this.labelFileName.TabIndex = 1;
			this.labelFileName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelFileName.Click += new System.EventHandler(this.labelFileName_Click);
			this.labelFileName.DragLeave += new System.EventHandler(this.labelFileName_DragLeave);
			this.labelFileName.DoubleClick += new System.EventHandler(this.labelFileName_DoubleClick);
			this.labelFileName.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ultraGroupBox1_MouseMove);
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.Location = new System.Drawing.Point(30, 50);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(90, 90);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
			this.pictureBox1.DragLeave += new System.EventHandler(this.pictureBox1_DragLeave);
			this.pictureBox1.DoubleClick += new System.EventHandler(this.pictureBox1_DoubleClick);
			this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ultraGroupBox1_MouseMove);
			// 
			// pbNavLeft
			// 
			this.pbNavLeft.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pbNavLeft.Image = ((System.Drawing.Image)(resources.GetObject("pbNavLeft.Image")));
			this.pbNavLeft.Location = new System.Drawing.Point(4, 152);
			this.pbNavLeft.Name = "pbNavLeft";
			this.pbNavLeft.Size = new System.Drawing.Size(16, 16);
			this.pbNavLeft.TabIndex = 4;
			this.pbNavLeft.TabStop = false;
			this.pbNavLeft.Click += new System.EventHandler(this.pbNavLeft_Click);
			// 
			// lblCurrentPage
			// 
			this.lblCurrentPage.Location = new System.Drawing.Point(30, 150);
			this.lblCurrentPage.Name = "lblCurrentPage";
			this.lblCurrentPage.Size = new System.Drawing.Size(90, 20);
			this.lblCurrentPage.TabIndex = 5;
			this.lblCurrentPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ProductDetail
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.ultraGroupBox1);
			this.Name = "ProductDetail";
			this.Size = new System.Drawing.Size(150, 176);
			this.DragLeave += new System.EventHandler(this.ProductDetail_DragLeave);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void dropDownMenuItem1_BeforePopup(object sender, TD.SandBar.MenuPopupEventArgs e)
		{
		
		}

		private void imageContextMenu_Click(object sender, System.EventArgs e)
		{
			// Adding 9, the glyph's width, opens the menu at the glyph's right edge.
			this.dropDownMenu.ShowIndependent(PointToScreen(new System.Drawing.Point(this.imageContextMenu.Left+9,this.imageContextMenu.Top)));
		}

		/// <summary>
		/// Clicks on child controls are forwarded, so the whole tile reacts as one control.
		/// </summary>
		private void pictureBox1_Click(object sender, System.EventArgs e)
		{
			this.OnClick(e);
		}

		private void labelFileName_Click(object sender, System.EventArgs e)
		{
			this.OnClick(e);
		}

		private void ultraGroupBox1_Click(object sender, System.EventArgs e)
		{
			this.OnClick(e);
		}

		private void menuAddToBasket_Activate(object sender, System.EventArgs e)
		{
			// The menu entry carries no data of its own; subscribers identify the design through
			// the sender.
			OnAddToBasket(new EventArgs());
		}

		private void menuButtonItem1_Activate(object sender, System.EventArgs e)
		{
			OnOpenDesigner(new EventArgs());
		}

		private void pictureBox1_DoubleClick(object sender, System.EventArgs e)
		{
			this.OnDoubleClick(e);
		}

		private void ultraGroupBox1_DoubleClick(object sender, System.EventArgs e)
		{
			this.OnDoubleClick(e);
		}

		private void labelFileName_DoubleClick(object sender, System.EventArgs e)
		{
			this.OnDoubleClick(e);
		}

		private void labelFileName_DragLeave(object sender, System.EventArgs e)
		{
			this.OnDragLeave(e);
		}

		private void pictureBox1_DragLeave(object sender, System.EventArgs e)
		{
			this.OnDragLeave(e);
		}

		private void ultraGroupBox1_DragLeave(object sender, System.EventArgs e)
		{
			this.OnDragLeave(e);
		}

		/// <summary>
		/// Leaving the tile during a drag starts a new drag offering the file as a link.
		/// </summary>
		private void ProductDetail_DragLeave(object sender, System.EventArgs e)
		{
			// The FileDrop format takes an array of paths, here holding the single design file.
			string[] docs = new string[] {FileName};
			DataObject data = new DataObject(DataFormats.FileDrop, docs);
			this.DoDragDrop(data,DragDropEffects.Link);
		}

		/// <summary>
		/// Dragging with the left button offers the design file to other applications as a file
		/// drop.
		/// </summary>
		private void ultraGroupBox1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Any mouse move with the left button down starts a drag; DoDragDrop does not return
			// until that drag ends.
			if(e.Button==MouseButtons.Left)
			{
				string[] docs = new string[] {FileName};
				DataObject data = new DataObject(DataFormats.FileDrop, docs);
				this.DoDragDrop(data,DragDropEffects.Scroll | DragDropEffects.Copy | DragDropEffects.Move);
			}
		}

		private void pbNavRight_Click(object sender, System.EventArgs e)
		{
			GetNextPreviewImage();
		}

		private void pbNavLeft_Click(object sender, System.EventArgs e)
		{
			GetPreviousPreviewImage();
		}

		/// <summary>
		/// Page 0 is skipped: from -1 the next page is 1.
		/// </summary>
		private void GetNextPreviewImage()
		{
			// With pages -2, -1, 1, 2 and current -1, clicks move to 1, then 2, then do nothing.
			if(iCurrentPage<iLastPage)
			{
				iCurrentPage++;
				if(iCurrentPage==0) 
				{
					iCurrentPage++;
				}
				DisplayCurrentPage();
			}
		}

		private void GetPreviousPreviewImage()
		{
			// The lower bound is the first stored page, so the back side (-2) is reachable only
			// when it exists.
			if(iCurrentPage>iFirstPage)
			{
				// From 1 the step lands on 0 and is pushed to -1; from -1 it reaches -2 only when
				// iFirstPage is -2.
				iCurrentPage--;
				if(iCurrentPage==0) 
				{
					iCurrentPage--;
				}
				DisplayCurrentPage();
			}
		}

		private void DisplayCurrentPage()
		{
			// The counter has already moved when this runs, so a page without a thumbnail changes
			// iCurrentPage while the picture and caption stay unchanged.
			DisplayThumbnail("PageNumber=" + iCurrentPage.ToString());
		}
	}
}

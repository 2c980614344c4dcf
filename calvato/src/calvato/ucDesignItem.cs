/*
 * Shows one saved design project as a basket entry. LoadItem reads the project XML into a DataSet,
 * takes a thumbnail from its Worksheet table, looks up the article name in the given price list,
 * and fills the page count, file name and quantity. The Quantity and ArticleNumber setters and the
 * quantity editor all raise WasModified through OnWasModified, which swallows handler errors. Both
 * the remove icon and a failed load dispose the control, so its container must cope with the item
 * disappearing. Call LoadItem after construction; until then FileName is empty and Pages is 0.
 */
using System; 
using System.ComponentModel; 
using System.Drawing; 
using System.Data; 
using System.Windows.Forms; 
using Infragistics.Win.UltraWinEditors; 
using Infragistics.Win.Misc; 
using System.IO;
using System.Drawing.Imaging;
using ImageTools;

namespace calvato
{
	/// <summary>
	/// Basket entry for a saved design project, read from its XML file: thumbnail, article name,
	/// page count and quantity.
	/// </summary>
	public class ucDesignItem : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label label3;
		internal event System.EventHandler WasModified;
		private System.Windows.Forms.Label labelFileName;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor ultraTextEditorQuantity;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.PictureBox pictureBoxBasketItem;
		private Infragistics.Win.Misc.UltraLabel labelDesignType;
		private Infragistics.Win.Misc.UltraLabel labelPages;
		
		private string sArticleNumber = "";
		internal int Pages {
			get {
				return this.iPages;
			}
		}
		private string sFileName = "";
		/// <summary>
		/// LoadItem replaces this with the caller's price list; the default set starts with no
		/// tables.
		/// </summary>
		private System.Data.DataSet m_dsPriceList = new DataSet("PriceList");
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private int iPages = 0;

		/// <summary>
		/// ucDesignItem-konstruktor
		/// </summary>
		public ucDesignItem()
		{
			// Required for Windows Form Designer support.
			InitializeComponent();
		}
		internal string FileName {
			get {
				return this.sFileName;
			}
		}
		protected internal void OnWasModified(System.EventArgs e) 
		{
			if(this != null) {
				try {
					// Handler exceptions, including a missing handler, are swallowed so loading
					// and editing go on.
					WasModified(this, e);
				} catch {}
			}

		}
		internal int Quantity 
		{
			get 
			{
				UInt16 iQuantity;
				if (UInt16.TryParse(this.ultraTextEditorQuantity.Text, out iQuantity))
				{
					// Returns at most 9999 given MaxLength 4; non-numeric text counts as 0.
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
				OnWasModified(new System.EventArgs());
			}
		}

		internal string ArticleNumber 
		{
			get 
			{
				return sArticleNumber;
			}
			set 
			{
				// Leading and trailing spaces are dropped. Setting the number does not update the
				// type label, which only LoadItem fills.
				sArticleNumber = value.Trim(); 
				OnWasModified(new System.EventArgs());	
			}
		}
		
		/// <summary>
		/// A missing file or one without a Worksheet table disposes the control and returns without
		/// raising WasModified.
		/// </summary>
		internal void LoadItem(string FileName, int Quantity, DataSet dsPriceList) {
			// The price list is stored before the file checks, so it is kept even when the load
			// fails and the control is disposed.
			this.m_dsPriceList = dsPriceList;
			if(!File.Exists(FileName)) {
				this.Dispose();
				return;
			}
			DataSet dsFile = new DataSet("Project");
			// ReadXml infers the tables from the XML, so Worksheet and Project exist only if the
			// file contains such elements.
			dsFile.ReadXml(FileName);
			if(!dsFile.Tables.Contains("Worksheet")) {
				this.Dispose();
				return;
			}
			DataRow[] drWorksheets;
			if(dsFile.Tables["Worksheet"].Columns.Contains("ThumbnailImage")) {
				// The first worksheet with a thumbnail by page number is shown; pages numbered -2
				// or below are skipped.
				drWorksheets = dsFile.Tables["Worksheet"].Select("ThumbnailImage>'' and PageNumber>-2", "PageNumber");
				if(drWorksheets.Length >0) {
					this.pictureBoxBasketItem.Image = ImageReader.GetImage(drWorksheets[0]["ThumbnailImage"].ToString());
				}
			}
			// Expects a Project table with at least one row holding ArticleNumber and Pages;
			// otherwise this throws.
			sArticleNumber = dsFile.Tables["Project"].Rows[0]["ArticleNumber"].ToString();
			// Single quotes are doubled so the product code is a valid DataTable filter literal.
			DataRow[] drArticle = m_dsPriceList.Tables["articles"].Select("productcode='"+sArticleNumber.Replace("'", "''")+"'");
			if(drArticle.Length > 0) {
				// An unknown article code leaves the type label empty.
				this.labelDesignType.Text = drArticle[0]["name"].ToString();
			}
			// Pages must be an integer string. Any other value throws FormatException here, after
			// the type label has already been set.
			iPages = Convert.ToInt32(dsFile.Tables["Project"].Rows[0]["Pages"].ToString());
			FileInfo fiProject = new FileInfo(FileName);
			this.sFileName = FileName;
			labelFileName.Text = fiProject.Name;
			this.labelPages.Text = this.iPages.ToString() + " Seiten";
			// This goes through the Quantity setter, which raises WasModified itself, so a
			// successful load notifies listeners at least twice.
			this.Quantity = Quantity;
			// Raised once all fields are set so listeners read a complete item.
			this.OnWasModified(new System.EventArgs());
		}

		/// <summary> 
		/// Clean up any resources being used.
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

		#region Component Designer generated code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucDesignItem));
			this.label3 = new System.Windows.Forms.Label();
			this.labelFileName = new System.Windows.Forms.Label();
			this.ultraTextEditorQuantity = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.label2 = new System.Windows.Forms.Label();
			this.pictureBoxBasketItem = new System.Windows.Forms.PictureBox();
			this.labelDesignType = new Infragistics.Win.Misc.UltraLabel();
			this.labelPages = new Infragistics.Win.Misc.UltraLabel();
			((System.ComponentModel.ISupportInitialize)(this.ultraTextEditorQuantity)).BeginInit();
			this.SuspendLayout();
			// 
			// label3
			// 
			this.label3.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label3.Image = ((System.Drawing.Image)(resources.GetObject("label3.Image")));
			this.label3.Location = new System.Drawing.Point(256, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(16, 24);
			this.label3.TabIndex = 11;
			this.label3.Tag = "";
			this.label3.Click += new System.EventHandler(this.label3_Click);
			// 
			// labelFileName
			// 
			this.labelFileName.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.labelFileName.Location = new System.Drawing.Point(8, 82);
			this.labelFileName.Name = "labelFileName";
			this.labelFileName.Size = new System.Drawing.Size(264, 14);
			this.labelFileName.TabIndex = 10;
			this.labelFileName.Text = "label3";
			// 
			// ultraTextEditorQuantity
			// 
			this.ultraTextEditorQuantity.Location = new System.Drawing.Point(208, 23);
			this.ultraTextEditorQuantity.MaxLength = 4;
			this.ultraTextEditorQuantity.Name = "ultraTextEditorQuantity";
			this.ultraTextEditorQuantity.Size = new System.Drawing.Size(32, 21);
			this.ultraTextEditorQuantity.TabIndex = 9;
			this.ultraTextEditorQuantity.Text = "1";
			this.ultraTextEditorQuantity.ValueChanged += new System.EventHandler(this.ultraTextEditorQuantity_ValueChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(208, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(39, 16);
			this.label2.TabIndex = 8;
			this.label2.Text = "Anzahl";
			// 
			// pictureBoxBasketItem
			// 
			this.pictureBoxBasketItem.Location = new System.Drawing.Point(8, 1);
			this.pictureBoxBasketItem.Name = "pictureBoxBasketItem";
			this.pictureBoxBasketItem.Size = new System.Drawing.Size(72, 72);
			this.pictureBoxBasketItem.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxBasketItem.TabIndex = 7;
			this.pictureBoxBasketItem.TabStop = false;
			// 
			// labelDesignType
			// 
			this.labelDesignType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelDesignType.Location = new System.Drawing.Point(88, 8);
			this.labelDesignType.Name = "labelDesignType";
			this.labelDesignType.Size = new System.Drawing.Size(112, 32);
			this.labelDesignType.TabIndex = 12;
			// 
			// labelPages
			// 
			this.labelPages.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelPages.Location = new System.Drawing.Point(88, 48);
			this.labelPages.Name = "labelPages";
			this.labelPages.Size = new System.Drawing.Size(112, 16);
			this.labelPages.TabIndex = 12;
			// 
			// ucDesignItem
			// 
			this.Controls.Add(this.labelDesignType);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.labelFileName);
			this.Controls.Add(this.ultraTextEditorQuantity);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.pictureBoxBasketItem);
			this.Controls.Add(this.labelPages);
			this.Name = "ucDesignItem";
			this.Size = new System.Drawing.Size(280, 104);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ucDesignItem_Paint);
			((System.ComponentModel.ISupportInitialize)(this.ultraTextEditorQuantity)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void label3_Click(object sender, System.EventArgs e)
		{
			// Removal is done only by disposing the control; no separate event is raised.
			this.Dispose();
		}

		private void ultraTextEditorQuantity_ValueChanged(object sender, System.EventArgs e)
		{
			// Each change of the quantity text notifies listeners, which can then read Quantity
			// again.
			this.OnWasModified(new System.EventArgs());
		}

		private void ucDesignItem_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Draws a separator across the full width, two pixels above the bottom edge.
			e.Graphics.DrawLine(Pens.CornflowerBlue, new Point(0, this.Height - 2), new Point(this.Width, this.Height - 2));
		}
	}
}

/*
 * Builds the main window's three columns and joins the catalogue, the project folders, the
 * designer and the basket. The side panel holds one label per price list article and one per
 * folder in the user settings; a click fills the middle column with the product view or that
 * folder's designs. Designs open in formDesigner windows, and both a designer's add request and a
 * design's add button pass a file name to the basket. File menu commands and basket events cover
 * saving, photos, the order dialog and the price summary.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace calvato
{
	/// <summary>
	/// Main window: the product catalogue and the own-project folders on the left, the basket
	/// filling the rest. Products and projects open in the designer, whose designs go into the
	/// basket; the basket's order buttons open the order dialog.
	/// </summary>
	public class formCalvato : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuFile;
		private System.Windows.Forms.MenuItem menuNew;
		private System.Windows.Forms.MenuItem menuOpen;
		private System.Windows.Forms.MenuItem menuSave;
		private System.Windows.Forms.MenuItem menuSaveAs;
		private System.Windows.Forms.MenuItem menuAddPhotos;
		private System.Windows.Forms.MenuItem menuClose;
		private System.Windows.Forms.FlowLayoutPanel panelSide;
		private System.Windows.Forms.Panel panelView;
		private System.Windows.Forms.FlowLayoutPanel panelProjects;
		private ProductInformation productInformation1;
		private ucBasket ucBasket1;
		/// <summary>
		/// Loaded from UserSettingsFile; its CustomFolders rows become the folder labels' Tags, so
		/// dropping a label can remove its row and write the file back.
		/// </summary>
		private DataSet dsUserSettings = new DataSet();

		/// <summary>
		/// Templates shipped beside the program: produkte (one .ndw per article number), layout,
		/// hintergrund and umschlag (one folder per category holding .ndt files).
		/// </summary>
		internal static string TemplateRoot
		{
			get
			{
				return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "templates");
			}
		}

		private static string UserSettingsFile
		{
			get
			{
				return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\calvato\usersettings.xml";
			}
		}

		/// <summary>
		/// The catalogue loads before the custom folders so its header comes first in the top-down
		/// side panel; the title handler is called directly so the window has a name at once.
		/// </summary>
		public formCalvato()
		{
			InitializeComponent();
			LoadCatalogue();
			LoadCustomFolders();
			ucBasket1_FileNameChanged(this, EventArgs.Empty);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// The Left-docked panels are added after the Fill-docked basket; WinForms docks the last
		/// added control first, so the side panel lands at the far left, the view beside it, and
		/// the basket takes the rest. The view panel stacks the project list and the product view,
		/// both hidden until ShowInView picks one.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuFile = new System.Windows.Forms.MenuItem();
			this.menuNew = new System.Windows.Forms.MenuItem();
			this.menuOpen = new System.Windows.Forms.MenuItem();
			this.menuSave = new System.Windows.Forms.MenuItem();
			this.menuSaveAs = new System.Windows.Forms.MenuItem();
			this.menuAddPhotos = new System.Windows.Forms.MenuItem();
			this.menuClose = new System.Windows.Forms.MenuItem();
			this.panelSide = new System.Windows.Forms.FlowLayoutPanel();
			this.panelView = new System.Windows.Forms.Panel();
			this.panelProjects = new System.Windows.Forms.FlowLayoutPanel();
			this.productInformation1 = new ProductInformation();
			this.ucBasket1 = new ucBasket();
			this.panelView.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuFile});
			this.menuFile.Text = "&Datei";
			this.menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuNew,
																					 this.menuOpen,
																					 this.menuSave,
																					 this.menuSaveAs,
																					 new System.Windows.Forms.MenuItem("-"),
																					 this.menuAddPhotos,
																					 new System.Windows.Forms.MenuItem("-"),
																					 this.menuClose});
			this.menuNew.Text = "&Neuer Warenkorb";
			this.menuNew.Click += new System.EventHandler(this.menuNew_Click);
			this.menuOpen.Text = "Warenkorb &öffnen...";
			this.menuOpen.Click += new System.EventHandler(this.menuOpen_Click);
			this.menuSave.Text = "Warenkorb &speichern";
			this.menuSave.Click += new System.EventHandler(this.menuSave_Click);
			this.menuSaveAs.Text = "Warenkorb speichern &unter...";
			this.menuSaveAs.Click += new System.EventHandler(this.menuSaveAs_Click);
			this.menuAddPhotos.Text = "&Fotos hinzufügen...";
			this.menuAddPhotos.Click += new System.EventHandler(this.menuAddPhotos_Click);
			this.menuClose.Text = "&Beenden";
			this.menuClose.Click += new System.EventHandler(this.menuClose_Click);
			// 
			// panelSide
			// 
			this.panelSide.AutoScroll = true;
			this.panelSide.BackColor = System.Drawing.SystemColors.Window;
			this.panelSide.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelSide.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.panelSide.Name = "panelSide";
			this.panelSide.Width = 250;
			this.panelSide.WrapContents = false;
			// 
			// panelView
			// 
			this.panelView.AutoScroll = true;
			this.panelView.BackColor = System.Drawing.Color.White;
			this.panelView.Controls.Add(this.panelProjects);
			this.panelView.Controls.Add(this.productInformation1);
			this.panelView.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelView.Name = "panelView";
			this.panelView.Width = 440;
			// 
			// panelProjects
			// 
			this.panelProjects.AutoScroll = true;
			this.panelProjects.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelProjects.Name = "panelProjects";
			this.panelProjects.Visible = false;
			// 
			// productInformation1
			// 
			this.productInformation1.Location = new System.Drawing.Point(0, 0);
			this.productInformation1.Name = "productInformation1";
			this.productInformation1.Visible = false;
			this.productInformation1.CreateProduct += new System.EventHandler(this.productInformation1_CreateProduct);
			// 
			// ucBasket1
			// 
			this.ucBasket1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ucBasket1.Name = "ucBasket1";
			this.ucBasket1.OrderClicked += new System.EventHandler(this.ucBasket1_OrderClicked);
			this.ucBasket1.BurnCDClicked += new System.EventHandler(this.ucBasket1_BurnCDClicked);
			this.ucBasket1.OrderSummaryClicked += new System.EventHandler(this.ucBasket1_OrderSummaryClicked);
			this.ucBasket1.FileNameChanged += new System.EventHandler(this.ucBasket1_FileNameChanged);
			// 
			// formCalvato
			// 
			this.ClientSize = new System.Drawing.Size(1100, 650);
			this.Controls.Add(this.ucBasket1);
			this.Controls.Add(this.panelView);
			this.Controls.Add(this.panelSide);
			this.Menu = this.mainMenu;
			this.Name = "formCalvato";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.formCalvato_Closing);
			this.panelView.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Catalogue and own folders
		/// <summary>
		/// Without an articles table only the header is shown. Each row becomes its label's Tag,
		/// from which productLabel_LinkClicked reads name, description, page minimum and the prices
		/// table.
		/// </summary>
		private void LoadCatalogue()
		{
			AddHeader("Produkte");
			DataSet prizelist = new ioData().GetPrizeList(false);
			if (!prizelist.Tables.Contains("articles")) return;
			foreach (DataRow article in prizelist.Tables["articles"].Rows)
			{
				ProductLabel label = new ProductLabel();
				label.LinkText = article["name"].ToString();
				label.ArticleNumber = article["productcode"].ToString();
				label.ArticleGroup = article["productgroup"].ToString();
				label.Tag = article;
				label.Width = 230;
				label.LinkClicked += new EventHandler(productLabel_LinkClicked);
				panelSide.Controls.Add(label);
			}
		}

		private void LoadCustomFolders()
		{
			AddHeader("Eigene Projekte");
			// ReadXml merges into the form's data set; with no file, or no CustomFolders table,
			// only the header is shown.
			if (File.Exists(UserSettingsFile)) dsUserSettings.ReadXml(UserSettingsFile);
			if (!dsUserSettings.Tables.Contains("CustomFolders")) return;
			foreach (DataRow folder in dsUserSettings.Tables["CustomFolders"].Rows)
			{
				DirectoryLabel label = new DirectoryLabel();
				label.Directory = folder["folderName"].ToString();
				label.ProductGroup = folder["productgroup"].ToString();
				label.LinkText = new DirectoryInfo(label.Directory).Name;
				label.Tag = folder;
				label.Width = 230;
				label.LinkClicked += new EventHandler(directoryLabel_LinkClicked);
				label.DropLink += new EventHandler(directoryLabel_DropLink);
				panelSide.Controls.Add(label);
			}
		}

		private void AddHeader(string text)
		{
			Label header = new Label();
			header.Font = new Font(this.Font, FontStyle.Bold);
			header.Text = text;
			header.Height = 28;
			header.TextAlign = ContentAlignment.BottomLeft;
			panelSide.Controls.Add(header);
		}

		private void ShowInView(Control view)
		{
			// Both views share panelView; only the one passed is shown, and any other control
			// hides both.
			productInformation1.Visible = view == productInformation1;
			panelProjects.Visible = view == panelProjects;
		}

		private void productLabel_LinkClicked(object sender, EventArgs e)
		{
			ProductLabel label = (ProductLabel)sender;
			DataRow article = (DataRow)label.Tag;
			productInformation1.ArticleName = article["name"].ToString();
			productInformation1.Description = article["description"].ToString();
			productInformation1.FileName = Path.Combine(Path.Combine(TemplateRoot, "produkte"), label.ArticleNumber + ".ndw");
			// Designs are priced by CustomCalculator (first copy with its fixed part, each further
			// copy without); prints by the price list's tier for one piece.
			DataTable prices = article.Table.DataSet.Tables["prices"];
			// Prices are asked for the article's minimum page count and one copy.
			int pages = Convert.ToInt32(article["PageMin"].ToString());
			double price = CustomCalculator.CalculateOrder(label.ArticleNumber, pages, 1, prices, true);
			double priceFDK = CustomCalculator.CalculateOrder(label.ArticleNumber, pages, 1, prices, false);
			// When the calculator yields 0, both shown prices come from the price list for one
			// piece.
			if (price == 0) price = priceFDK = new ioData().GetPrizeFromPrizeList(label.ArticleNumber, 0, 1);
			// Formatted with the current culture, so 12.5 shows as € 12,50 under German settings.
			productInformation1.Price = String.Format("€ {0:F2}", price);
			productInformation1.ProductPriceFDK = String.Format("€ {0:F2}", priceFDK);
			ShowInView(productInformation1);
		}

		private void productInformation1_CreateProduct(object sender, EventArgs e)
		{
			OpenDesigner(productInformation1.FileName, true);
		}

		private void directoryLabel_LinkClicked(object sender, EventArgs e)
		{
			DirectoryLabel label = (DirectoryLabel)sender;
			// Only .ndw files directly inside the folder are listed; a folder that no longer
			// exists leaves an empty list, which is still shown.
			panelProjects.Controls.Clear();
			if (System.IO.Directory.Exists(label.Directory))
			{
				foreach (string file in System.IO.Directory.GetFiles(label.Directory, "*.ndw"))
				{
					ProductDetail detail = new ProductDetail();
					detail.FileName = file;
					detail.Click += new EventHandler(productDetail_Click);
					detail.DoubleClick += new EventHandler(productDetail_OpenDesigner);
					detail.OpenDesigner += new EventHandler(productDetail_OpenDesigner);
					detail.AddToBasket += new EventHandler(productDetail_AddToBasket);
					panelProjects.Controls.Add(detail);
				}
			}
			ShowInView(panelProjects);
		}

		/// <summary>
		/// "Entfernen" drops the folder from the user's settings; the folder itself stays.
		/// </summary>
		private void directoryLabel_DropLink(object sender, EventArgs e)
		{
			DirectoryLabel label = (DirectoryLabel)sender;
			// The Tag is the row itself, so Remove needs no lookup; then the label leaves the
			// panel and is disposed.
			dsUserSettings.Tables["CustomFolders"].Rows.Remove((DataRow)label.Tag);
			dsUserSettings.WriteXml(UserSettingsFile);
			panelSide.Controls.Remove(label);
			label.Dispose();
		}

		private void productDetail_Click(object sender, EventArgs e)
		{
			foreach (ProductDetail detail in panelProjects.Controls)
			{
				// Only the clicked design stays selected; the cast holds because this panel only
				// receives ProductDetail controls.
				detail.IsSelected = detail == sender;
			}
		}

		private void productDetail_OpenDesigner(object sender, EventArgs e)
		{
			OpenDesigner(((ProductDetail)sender).FileName, false);
		}

		private void productDetail_AddToBasket(object sender, EventArgs e)
		{
			ucBasket1.AddDesignItem(((ProductDetail)sender).FileName);
		}
		#endregion

		#region Designer
		/// <summary>
		/// Opens the designer on a design or, for a new product, on its template, with the design
		/// type the file names.
		/// </summary>
		internal formDesigner OpenDesigner(string fileName, bool isTemplate)
		{
			formDesigner designer = new formDesigner();
			designer.TemplateLayout = LoadTemplates("layout");
			designer.TemplateBackground = LoadTemplates("hintergrund");
			designer.TemplateCover = LoadTemplates("umschlag");
			designer.AddToBasket += new EventHandler(designer_AddToBasket);
			DataSet project = new DataSet();
			// The file is read here only for DesignType from the first Project row, which the
			// designer gets before LoadProject; a file without that table or row throws.
			project.ReadXml(fileName);
			designer.DesignType = (DesignTypes)Convert.ToInt32(project.Tables["Project"].Rows[0]["DesignType"]);
			designer.LoadProject(fileName, isTemplate);
			designer.Show();
			return designer;
		}

		/// <summary>
		/// Builds a designer template catalogue from one subfolder per category of .ndt files,
		/// each naming its preview image beside it.
		/// </summary>
		internal static DataSet LoadTemplates(string folder)
		{
			// Starts from the empty catalogue schema, so a missing folder yields an empty but
			// usable data set.
			DataSet ds = cTemplateData.getTemplateData();
			if (!System.IO.Directory.Exists(Path.Combine(TemplateRoot, folder))) return ds;
			foreach (string directory in System.IO.Directory.GetDirectories(Path.Combine(TemplateRoot, folder)))
			{
				DataRow category = ds.Tables["Category"].NewRow();
				category["CategoryName"] = Path.GetFileName(directory);
				category["CategoryDirectory"] = directory;
				ds.Tables["Category"].Rows.Add(category);
				foreach (string file in System.IO.Directory.GetFiles(directory, "*.ndt"))
				{
					DataSet template = new DataSet();
					template.ReadXml(file);
					// Only the first description row of each template is used; Key keeps the
					// template's full path, the preview is resolved inside the category folder,
					// and Category links the row by name.
					DataRow description = template.Tables["TemplateDescription"].Rows[0];
					DataRow row = ds.Tables["TemplateDescription"].NewRow();
					row["Key"] = file;
					row["Text"] = description["Text"];
					row["PreviewImage"] = Path.Combine(directory, description["PreviewImage"].ToString());
					row["Category"] = category["CategoryName"];
					row["WidthInMM"] = description["WidthInMM"];
					row["HeightInMM"] = description["HeightInMM"];
					ds.Tables["TemplateDescription"].Rows.Add(row);
				}
			}
			return ds;
		}

		private void designer_AddToBasket(object sender, EventArgs e)
		{
			// An unchanged template has no file yet, so there is nothing to put into the basket.
			if (!File.Exists(((formDesigner)sender).FileName)) return;
			ucBasket1.AddDesignItem(((formDesigner)sender).FileName);
			this.Activate();
		}
		#endregion

		#region Basket
		private void menuNew_Click(object sender, EventArgs e)
		{
			ucBasket1.Clear();
		}

		private void menuOpen_Click(object sender, EventArgs e)
		{
			ucBasket1.LoadOrderList();
		}

		private void menuSave_Click(object sender, EventArgs e)
		{
			ucBasket1.Save();
		}

		private void menuSaveAs_Click(object sender, EventArgs e)
		{
			ucBasket1.SaveAs();
		}

		private void menuAddPhotos_Click(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = "Fotos (*.jpg;*.tif)|*.jpg;*.tif";
			dialog.Multiselect = true;
			// Cancel adds nothing; otherwise each chosen file goes to the basket in the order the
			// dialog returns.
			if (dialog.ShowDialog(this) != DialogResult.OK) return;
			foreach (string file in dialog.FileNames)
			{
				ucBasket1.AddItem(file);
			}
		}

		private void menuClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void ucBasket1_FileNameChanged(object sender, EventArgs e)
		{
			// A basket without a file name is titled Unbenannt.ned.
			this.Text = "calvato - " + (ucBasket1.FileName.Length > 0 ? Path.GetFileName(ucBasket1.FileName) : "Unbenannt.ned");
		}

		private void ucBasket1_OrderClicked(object sender, EventArgs e)
		{
			ShowOrderDialog(false);
		}

		private void ucBasket1_BurnCDClicked(object sender, EventArgs e)
		{
			ShowOrderDialog(true);
		}

		private void ShowOrderDialog(bool burnCD)
		{
			// The basket's data set is built afresh for each dialog; the flag is the only
			// difference between the two buttons.
			new formOrderDialog(ucBasket1.GetDataSetFromBasket(), burnCD).ShowDialog(this);
			// The dialog's cancel button disposes it; under Mono that leaves its owner disabled.
			this.Enabled = true;
		}

		/// <summary>
		/// Shows the basket's lines with their prices from the price list (designs carry their
		/// own), gross with the 20 % tax the summary names.
		/// </summary>
		private void ucBasket1_OrderSummaryClicked(object sender, EventArgs e)
		{
			ioData myData = new ioData();
			ucOrderSummary summary = new ucOrderSummary();
			foreach (DataRow line in ucBasket1.GetDataSetFromBasket().Tables["ORDERSUMMARY"].Rows)
			{
				int quantity = Convert.ToInt32(line["lsQty"]);
				double price = Convert.ToDouble(line["lsPrice"]);
				// A line price of 0 is replaced by the list's unit price at this quantity times
				// the quantity: 3 at 0.50 gives 1.50 gross.
				if (price == 0) price = myData.GetPrizeFromPrizeList(line["lsArticleNr"].ToString(), 0, quantity) * quantity;
				// Net is gross divided by 1.2, so 1.50 gross shows 1.25 net.
				summary.AddItem(quantity, myData.GetArticleNameFromPrizeList(line["lsArticleNr"].ToString()), price / 1.2, price);
			}
			Button ok = new Button();
			ok.DialogResult = DialogResult.OK;
			ok.Dock = DockStyle.Bottom;
			ok.Text = "OK";
			Form summaryForm = new Form();
			summaryForm.Text = "Preisübersicht";
			summaryForm.ClientSize = new Size(summary.Width, summary.Height + ok.Height);
			summaryForm.Controls.Add(summary);
			summaryForm.Controls.Add(ok);
			// OK is both accept and cancel button, so Enter and Esc close the window; it is
			// disposed once ShowDialog returns.
			summaryForm.AcceptButton = summaryForm.CancelButton = ok;
			summaryForm.ShowDialog(this);
			summaryForm.Dispose();
		}

		/// <summary>
		/// An unsaved basket is offered for saving; Cancel keeps the window open.
		/// </summary>
		private void formCalvato_Closing(object sender, CancelEventArgs e)
		{
			e.Cancel = ucBasket1.Clear() == DialogResult.Cancel;
		}
		#endregion
	}
}

/*
 * A product detail panel with a 140-pixel square picture, a group box holding the name, the
 * description and two red price labels, and a large button below. The host fills it through the
 * internal string properties, which write straight into the labels, and subscribes to
 * CreateProduct. Clicking the button raises that event. The control never loads or reads product
 * data itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace calvato
{
	// shows picture, name, description and prices of a product and starts the designer
	public class ProductInformation : UserControl
	{
		/// <summary>
		/// Backing delegate for CreateProduct; it stays null until a handler is added, which
		/// OnCreateProduct checks before invoking it.
		/// </summary>
		private EventHandler createProductHandler;
		private PictureBox pictureBox1;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
		private Infragistics.Win.Misc.UltraLabel lblPrice;
		private Infragistics.Win.Misc.UltraLabel lblProductName;
		private Infragistics.Win.Misc.UltraLabel ultraLabel4;
		private Infragistics.Win.Misc.UltraLabel labelPriceFDK;
		private Infragistics.Win.Misc.UltraLabel lblProductDescription;
		private Infragistics.Win.Misc.UltraButton ultraButton1;

		public event EventHandler CreateProduct
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { createProductHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { createProductHandler -= value; }
		}

		protected virtual void OnCreateProduct(EventArgs e)
		{
			if (createProductHandler != null)
			{
				try
				{
					// Exceptions thrown by any subscriber are caught and dropped, so a failing
					// handler never reaches the button's click processing.
					createProductHandler(this, e);
				}
				catch
				{
				}
			}
		}

		internal string FileName
		{
			get { return sFileName; }
			set { sFileName = value; }
		}

		internal string Price
		{
			get { return lblPrice.Text; }
			set { lblPrice.Text = value; }
		}

		internal string Description
		{
			get { return lblProductDescription.Text; }
			set { lblProductDescription.Text = value; }
		}

		internal string ArticleName
		{
			get { return lblProductName.Text; }
			set { lblProductName.Text = value; }
		}

		internal string ProductPriceFDK
		{
			get { return labelPriceFDK.Text; }
			set { labelPriceFDK.Text = value; }
		}

		internal string ProductPicture
		{
			get { return sProductPicture; }
			set
			{
				// A path that does not exist is ignored, and both the stored path and the shown
				// image stay unchanged.
				if (File.Exists(value))
				{
					sProductPicture = value;
					// The previous image is disposed before it is replaced, because Image.FromFile
					// keeps its file open for as long as the image lives.
					if (pictureBox1.Image != null) pictureBox1.Image.Dispose();
					pictureBox1.Image = Image.FromFile(sProductPicture);
				}
			}
		}

		private string sFileName = "";
		private string sProductPicture = "";
		private Container components = null;

		public ProductInformation()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProductInformation));
			this.pictureBox1 = new PictureBox();
			this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
			this.lblProductName = new Infragistics.Win.Misc.UltraLabel();
			this.lblPrice = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
			this.labelPriceFDK = new Infragistics.Win.Misc.UltraLabel();
			this.lblProductDescription = new Infragistics.Win.Misc.UltraLabel();
			this.ultraButton1 = new Infragistics.Win.Misc.UltraButton();
			((ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = AnchorStyles.Top;
			this.pictureBox1.Location = new Point(8, 16);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new Size(140, 140);
			this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// ultraGroupBox1
			// 
			this.ultraGroupBox1.Anchor = AnchorStyles.Top;
			this.ultraGroupBox1.Controls.Add(this.lblProductName);
			this.ultraGroupBox1.Controls.Add(this.lblPrice);
			this.ultraGroupBox1.Controls.Add(this.ultraLabel3);
			this.ultraGroupBox1.Controls.Add(this.ultraLabel2);
			this.ultraGroupBox1.Controls.Add(this.ultraLabel1);
			this.ultraGroupBox1.Controls.Add(this.ultraLabel4);
			this.ultraGroupBox1.Controls.Add(this.labelPriceFDK);
			this.ultraGroupBox1.Controls.Add(this.lblProductDescription);
			this.ultraGroupBox1.Location = new Point(152, 8);
			this.ultraGroupBox1.Name = "ultraGroupBox1";
			this.ultraGroupBox1.Size = new Size(264, 360);
			this.ultraGroupBox1.SupportThemes = false;
			this.ultraGroupBox1.TabIndex = 1;
			this.ultraGroupBox1.Text = "Produkt-Informationen";
			// 
			// lblProductName
			// 
			this.lblProductName.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.lblProductName.Location = new Point(104, 32);
			this.lblProductName.Name = "lblProductName";
			this.lblProductName.Size = new Size(152, 32);
			this.lblProductName.TabIndex = 5;
			// 
			// lblPrice
			// 
			appearance1.ForeColor = Color.Red;
			this.lblPrice.Appearance = appearance1;
			this.lblPrice.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblPrice.Location = new Point(104, 296);
			this.lblPrice.Name = "lblPrice";
			this.lblPrice.Size = new Size(152, 23);
			this.lblPrice.TabIndex = 4;
			// 
			// ultraLabel3
			// 
			this.ultraLabel3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.ultraLabel3.Location = new Point(8, 296);
			this.ultraLabel3.Name = "ultraLabel3";
			this.ultraLabel3.Size = new Size(88, 23);
			this.ultraLabel3.TabIndex = 2;
			this.ultraLabel3.Text = "Preis";
			// 
			// ultraLabel2
			// 
			this.ultraLabel2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.ultraLabel2.Location = new Point(8, 72);
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.Size = new Size(128, 23);
			this.ultraLabel2.TabIndex = 1;
			this.ultraLabel2.Text = "Produkt-Beschreibung";
			// 
			// ultraLabel1
			// 
			this.ultraLabel1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.ultraLabel1.Location = new Point(8, 32);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new Size(88, 23);
			this.ultraLabel1.TabIndex = 0;
			this.ultraLabel1.Text = "Produktname";
			// 
			// ultraLabel4
			// 
			this.ultraLabel4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.ultraLabel4.Location = new Point(8, 328);
			this.ultraLabel4.Name = "ultraLabel4";
			this.ultraLabel4.Size = new Size(88, 24);
			this.ultraLabel4.TabIndex = 2;
			this.ultraLabel4.Text = "jedes weitere idente Exemplar";
			// 
			// labelPriceFDK
			// 
			appearance2.ForeColor = Color.Red;
			this.labelPriceFDK.Appearance = appearance2;
			this.labelPriceFDK.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.labelPriceFDK.Location = new Point(104, 328);
			this.labelPriceFDK.Name = "labelPriceFDK";
			this.labelPriceFDK.Size = new Size(152, 23);
			this.labelPriceFDK.TabIndex = 4;
			// 
			// lblProductDescription
			// 
			this.lblProductDescription.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.lblProductDescription.Location = new Point(8, 96);
			this.lblProductDescription.Name = "lblProductDescription";
			this.lblProductDescription.Size = new Size(248, 192);
			this.lblProductDescription.TabIndex = 5;
			// 
			// ultraButton1
			// 
			this.ultraButton1.Anchor = AnchorStyles.Top;
			appearance3.Image = resources.GetObject("appearance3.Image");
			this.ultraButton1.Appearance = appearance3;
			this.ultraButton1.ButtonStyle = (Infragistics.Win.UIElementButtonStyle)16;
			this.ultraButton1.Font = new Font("Arial", 13F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.ultraButton1.ImageSize = new Size(48, 48);
			this.ultraButton1.Location = new Point(152, 376);
			this.ultraButton1.Name = "ultraButton1";
			this.ultraButton1.Size = new Size(264, 56);
			this.ultraButton1.TabIndex = 2;
			this.ultraButton1.Text = "Jetzt gestalten";
			this.ultraButton1.Click += new EventHandler(this.ultraButton1_Click);
			// 
			// ProductInformation
			// 
			this.BackColor = Color.White;
			this.Controls.Add(this.ultraButton1);
			this.Controls.Add(this.ultraGroupBox1);
			this.Controls.Add(this.pictureBox1);
			this.Name = "ProductInformation";
			this.Size = new Size(424, 448);
			((ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void ultraButton1_Click(object sender, EventArgs e)
		{
			OnCreateProduct(new EventArgs());
		}
	}
}

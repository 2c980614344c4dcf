/*
 * Defines a page-properties dialog on top of frmToolDialogTemplate, with text fields for article
 * number, width and height in millimetres, and page count. The internal properties convert between
 * those fields and typed values, and Commit and Abort both just close the form.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;



namespace calvato
{
	public class ifrmSetPageProperties : frmToolDialogTemplate
	{
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor textWidthInMM;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor textHeightInMM;
		private Infragistics.Win.Misc.UltraLabel ultraLabel4;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor textArticleNumber;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor textPages;
		private Infragistics.Win.Misc.UltraLabel ultraLabel5;
		private System.Windows.Forms.ComboBox comboBox1;
		internal float WidthInMM
		{
			// float.Parse reads the text in the current culture and throws on empty or non-numeric
			// input; the setter formats with the same culture, so a value set here reads back
			// unchanged.
			get {return float.Parse(textWidthInMM.Text);}
			set {textWidthInMM.Text = value.ToString();}
		}
		internal float HeightInMM
		{
			get {return float.Parse(textHeightInMM.Text);}
			set {textHeightInMM.Text = value.ToString();}
		}
		internal string ArticleNumber
		{
			get {return textArticleNumber.Text;}
			set {textArticleNumber.Text = value;}
		}
		internal int Pages
		{
			// int.Parse throws on empty text or on a non-integer such as 2.5.
			get {return int.Parse(textPages.Text);}
			set {textPages.Text = value.ToString();}
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public ifrmSetPageProperties()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Contained components are disposed only on an explicit Dispose call, not on the
			// finalizer path.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.textArticleNumber = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.textWidthInMM = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
			this.textHeightInMM = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.textPages = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textArticleNumber)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textWidthInMM)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textHeightInMM)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textPages)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraGroupBox1
			// 
			this.ultraGroupBox1.Controls.Add(this.ultraLabel2);
			this.ultraGroupBox1.Controls.Add(this.textArticleNumber);
			this.ultraGroupBox1.Controls.Add(this.textWidthInMM);
			this.ultraGroupBox1.Controls.Add(this.ultraLabel3);
			this.ultraGroupBox1.Controls.Add(this.textHeightInMM);
			this.ultraGroupBox1.Controls.Add(this.ultraLabel4);
			this.ultraGroupBox1.Controls.Add(this.textPages);
			this.ultraGroupBox1.Controls.Add(this.ultraLabel5);
			this.ultraGroupBox1.Location = new System.Drawing.Point(8, 0);
			this.ultraGroupBox1.Name = "ultraGroupBox1";
			this.ultraGroupBox1.Size = new System.Drawing.Size(288, 128);
			this.ultraGroupBox1.SupportThemes = false;
			this.ultraGroupBox1.TabIndex = 4;
			this.ultraGroupBox1.Text = "Seiteneigenschaften";
			// 
			// ultraLabel2
			// 
			this.ultraLabel2.Location = new System.Drawing.Point(16, 32);
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.Size = new System.Drawing.Size(120, 23);
			this.ultraLabel2.TabIndex = 1;
			this.ultraLabel2.Text = "Artikelnummer";
			// 
			// textArticleNumber
			// 
			this.textArticleNumber.Location = new System.Drawing.Point(152, 32);
			this.textArticleNumber.Name = "textArticleNumber";
			this.textArticleNumber.Size = new System.Drawing.Size(128, 21);
			this.textArticleNumber.TabIndex = 1;
			// 
			// textWidthInMM
			// 
			this.textWidthInMM.Location = new System.Drawing.Point(88, 64);
			this.textWidthInMM.Name = "textWidthInMM";
			this.textWidthInMM.Size = new System.Drawing.Size(48, 21);
			this.textWidthInMM.TabIndex = 1;
			// 
			// ultraLabel3
			// 
			this.ultraLabel3.Location = new System.Drawing.Point(16, 64);
			this.ultraLabel3.Name = "ultraLabel3";
			this.ultraLabel3.Size = new System.Drawing.Size(64, 24);
			this.ultraLabel3.TabIndex = 0;
			this.ultraLabel3.Text = "Breite (mm)";
			// 
			// textHeightInMM
			// 
			this.textHeightInMM.Location = new System.Drawing.Point(88, 96);
			this.textHeightInMM.Name = "textHeightInMM";
			this.textHeightInMM.Size = new System.Drawing.Size(48, 21);
			this.textHeightInMM.TabIndex = 1;
			// 
			// ultraLabel4
			// 
			this.ultraLabel4.Location = new System.Drawing.Point(16, 96);
			this.ultraLabel4.Name = "ultraLabel4";
			this.ultraLabel4.Size = new System.Drawing.Size(64, 23);
			this.ultraLabel4.TabIndex = 1;
			this.ultraLabel4.Text = "Höhe (mm)";
			// 
			// comboBox1
			// 
			this.comboBox1.Location = new System.Drawing.Point(0, 0);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.TabIndex = 0;
			// 
			// textPages
			// 
			this.textPages.Location = new System.Drawing.Point(208, 64);
			this.textPages.Name = "textPages";
			this.textPages.Size = new System.Drawing.Size(72, 21);
			this.textPages.TabIndex = 1;
			// 
			// ultraLabel5
			// 
			this.ultraLabel5.Location = new System.Drawing.Point(152, 64);
			this.ultraLabel5.Name = "ultraLabel5";
			this.ultraLabel5.Size = new System.Drawing.Size(48, 24);
			this.ultraLabel5.TabIndex = 0;
			this.ultraLabel5.Text = "Seiten";
			// 
			// ifrmSetPageProperties
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(306, 168);
			this.Controls.Add(this.ultraGroupBox1);
			this.Name = "ifrmSetPageProperties";
			this.Text = "Einstellungen";
			this.Controls.SetChildIndex(this.ultraGroupBox1, 0);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.textArticleNumber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textWidthInMM)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textHeightInMM)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textPages)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		internal override void Abort()
		{
			this.Close();
		}

		/// <summary>
		/// Like Abort, this only closes the form; the entered values are neither read nor checked
		/// here.
		/// </summary>
		internal override void Commit()
		{
			this.Close();
		}
	}
}

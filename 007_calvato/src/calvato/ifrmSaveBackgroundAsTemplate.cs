using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace calvato
{
	/// <summary>
	/// Dialog for saving the page background as a template: name, category (its folder is
	/// TemplateDirectory) and whether the template fits every page format.
	/// </summary>
	public class ifrmSaveBackgroundAsTemplate : frmToolDialogTemplate
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox textTemplateName;
		private System.Windows.Forms.ComboBox comboCategory;
		private System.Windows.Forms.CheckBox checkFormatIndependent;
		private ArrayList m_CategoryDirectories = new ArrayList();

		/// <summary>
		/// Fills the category choice from table Category (CategoryName, CategoryDirectory); a name
		/// repeated in the table is offered once. The first category is preselected.
		/// </summary>
		internal DataSet Category
		{
			set
			{
				comboCategory.Items.Clear();
				m_CategoryDirectories.Clear();
				if (value == null || !value.Tables.Contains("Category")) return;
				foreach (DataRow row in value.Tables["Category"].Select("", "CategoryName"))
				{
					if (comboCategory.Items.Contains(row["CategoryName"].ToString())) continue;
					comboCategory.Items.Add(row["CategoryName"].ToString());
					m_CategoryDirectories.Add(row["CategoryDirectory"].ToString());
				}
				if (comboCategory.Items.Count > 0) comboCategory.SelectedIndex = 0;
			}
		}

		internal string TemplateName
		{
			get {return textTemplateName.Text;}
		}

		internal string TemplateDirectory
		{
			get {return comboCategory.SelectedIndex < 0 ? "" : (string)m_CategoryDirectories[comboCategory.SelectedIndex];}
		}

		internal bool IsFormatIndependent
		{
			get {return checkFormatIndependent.Checked;}
		}

		public ifrmSaveBackgroundAsTemplate()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.textTemplateName = new System.Windows.Forms.TextBox();
			this.comboCategory = new System.Windows.Forms.ComboBox();
			this.checkFormatIndependent = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.Label labelName = new System.Windows.Forms.Label();
			System.Windows.Forms.Label labelCategory = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			this.groupBox1.Controls.Add(labelName);
			this.groupBox1.Controls.Add(this.textTemplateName);
			this.groupBox1.Controls.Add(labelCategory);
			this.groupBox1.Controls.Add(this.comboCategory);
			this.groupBox1.Controls.Add(this.checkFormatIndependent);
			this.groupBox1.Location = new System.Drawing.Point(8, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(288, 128);
			this.groupBox1.Text = "Hintergrund als Vorlage speichern";
			labelName.Location = new System.Drawing.Point(16, 31);
			labelName.Size = new System.Drawing.Size(80, 20);
			labelName.Text = "Name";
			this.textTemplateName.Location = new System.Drawing.Point(104, 28);
			this.textTemplateName.Name = "textTemplateName";
			this.textTemplateName.Size = new System.Drawing.Size(168, 21);
			labelCategory.Location = new System.Drawing.Point(16, 63);
			labelCategory.Size = new System.Drawing.Size(80, 20);
			labelCategory.Text = "Kategorie";
			this.comboCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboCategory.Location = new System.Drawing.Point(104, 60);
			this.comboCategory.Name = "comboCategory";
			this.comboCategory.Size = new System.Drawing.Size(168, 21);
			this.checkFormatIndependent.Location = new System.Drawing.Point(16, 94);
			this.checkFormatIndependent.Name = "checkFormatIndependent";
			this.checkFormatIndependent.Size = new System.Drawing.Size(256, 24);
			this.checkFormatIndependent.Text = "Für alle Formate verwenden";
			this.ClientSize = new System.Drawing.Size(306, 168);
			this.Controls.Add(this.groupBox1);
			this.Name = "ifrmSaveBackgroundAsTemplate";
			this.Text = "Hintergrund als Vorlage speichern";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}

/*
 * Base for the save-as-template dialogs: a derived class passes the caption and option label to
 * the protected constructor and exposes OptionChecked under its own name. The Category setter
 * fills comboCategory and m_CategoryDirectories in step, which lets TemplateDirectory index the
 * list with the combo's SelectedIndex.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace calvato
{
	/// <summary>
	/// Dialog for saving a template: name, category (its folder is TemplateDirectory) and one
	/// option that the dialogs built on it name.
	/// </summary>
	public class ifrmSaveAsTemplate : frmToolDialogTemplate
	{
		private System.Windows.Forms.GroupBox groupBox1;
		protected System.Windows.Forms.TextBox textTemplateName;
		private System.Windows.Forms.ComboBox comboCategory;
		private System.Windows.Forms.CheckBox checkOption;
		/// <summary>
		/// Entry i is the directory of combo item i; the two are only cleared and filled together.
		/// </summary>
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
				// An empty filter with sort "CategoryName" returns all rows ordered by name; a
				// name found twice keeps the directory of whichever of its rows comes first.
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
			// An empty string when nothing is selected, as after a null DataSet or one without a
			// Category table.
			get {return comboCategory.SelectedIndex < 0 ? "" : (string)m_CategoryDirectories[comboCategory.SelectedIndex];}
		}

		protected bool OptionChecked
		{
			get {return checkOption.Checked;}
		}

		protected ifrmSaveAsTemplate(string title, string optionText)
		{
			InitializeComponent(title, optionText);
		}

		private void InitializeComponent(string title, string optionText)
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.textTemplateName = new System.Windows.Forms.TextBox();
			this.comboCategory = new System.Windows.Forms.ComboBox();
			this.checkOption = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.Label labelName = new System.Windows.Forms.Label();
			System.Windows.Forms.Label labelCategory = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			this.groupBox1.Controls.Add(labelName);
			this.groupBox1.Controls.Add(this.textTemplateName);
			this.groupBox1.Controls.Add(labelCategory);
			this.groupBox1.Controls.Add(this.comboCategory);
			this.groupBox1.Controls.Add(this.checkOption);
			this.groupBox1.Location = new System.Drawing.Point(8, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(288, 128);
			this.groupBox1.Text = title;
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
			this.checkOption.Location = new System.Drawing.Point(16, 94);
			this.checkOption.Name = "checkOption";
			this.checkOption.Size = new System.Drawing.Size(256, 24);
			this.checkOption.Text = optionText;
			this.ClientSize = new System.Drawing.Size(306, 168);
			this.Controls.Add(this.groupBox1);
			this.Text = title;
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}

/*
 * The properties both fill the fields and read them back: each float property writes with ToString
 * and reads with float.Parse in the current culture, so a value round-trips while the culture
 * stays the same. AddField places each caption and its box at a given origin inside groupBox1.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace calvato
{
	/// <summary>
	/// Dialog for position, size (in mm) and fit-in of the selected item. Values are parsed with
	/// the current culture on every read, like the page properties dialog.
	/// </summary>
	public class ifrmSetItemProperties : frmToolDialogTemplate
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox textXInMM;
		private System.Windows.Forms.TextBox textYInMM;
		private System.Windows.Forms.TextBox textWidthInMM;
		private System.Windows.Forms.TextBox textHeightInMM;
		private System.Windows.Forms.CheckBox checkFitIn;

		internal float XInMM
		{
			// Throws FormatException on empty or non-numeric text; 12.5 shown under a German
			// culture as "12,5" parses back to 12.5.
			get {return float.Parse(textXInMM.Text);}
			set {textXInMM.Text = value.ToString();}
		}
		internal float YInMM
		{
			get {return float.Parse(textYInMM.Text);}
			set {textYInMM.Text = value.ToString();}
		}
		internal float WidthInMM
		{
			get {return float.Parse(textWidthInMM.Text);}
			set {textWidthInMM.Text = value.ToString();}
		}
		internal float HeightInMM
		{
			get {return float.Parse(textHeightInMM.Text);}
			set {textHeightInMM.Text = value.ToString();}
		}
		internal bool FitIn
		{
			get {return checkFitIn.Checked;}
			set {checkFitIn.Checked = value;}
		}

		public ifrmSetItemProperties()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.textXInMM = new System.Windows.Forms.TextBox();
			this.textYInMM = new System.Windows.Forms.TextBox();
			this.textWidthInMM = new System.Windows.Forms.TextBox();
			this.textHeightInMM = new System.Windows.Forms.TextBox();
			this.checkFitIn = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			this.groupBox1.Location = new System.Drawing.Point(8, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(288, 128);
			this.groupBox1.Text = "Platzhalter";
			AddField("X (mm)", this.textXInMM, 16, 28);
			AddField("Y (mm)", this.textYInMM, 152, 28);
			AddField("Breite (mm)", this.textWidthInMM, 16, 60);
			AddField("Höhe (mm)", this.textHeightInMM, 152, 60);
			this.checkFitIn.Location = new System.Drawing.Point(16, 94);
			this.checkFitIn.Name = "checkFitIn";
			this.checkFitIn.Size = new System.Drawing.Size(200, 24);
			this.checkFitIn.Text = "Inhalt einpassen";
			this.groupBox1.Controls.Add(this.checkFitIn);
			this.ClientSize = new System.Drawing.Size(306, 168);
			this.Controls.Add(this.groupBox1);
			this.Name = "ifrmSetItemProperties";
			this.Text = "Einstellungen";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The label sits 3 px below y and the 48 px box 72 px right of x: AddField(..., 152, 28)
		/// gives a label at (152,31) and a box at (224,28) ending at 272, inside the 288 px group.
		/// </summary>
		private void AddField(string caption, System.Windows.Forms.TextBox box, int x, int y)
		{
			System.Windows.Forms.Label label = new System.Windows.Forms.Label();
			label.Location = new System.Drawing.Point(x, y + 3);
			label.Size = new System.Drawing.Size(72, 20);
			label.Text = caption;
			box.Location = new System.Drawing.Point(x + 72, y);
			box.Size = new System.Drawing.Size(48, 21);
			this.groupBox1.Controls.Add(label);
			this.groupBox1.Controls.Add(box);
		}
	}
}

/*
 * The caller reads StretchImage and SizeInMM once the dialog closes; both radio buttons sit in
 * groupBox1, so checking one unchecks the other, and stretch starts checked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace calvato
{
	/// <summary>
	/// Dialog asking how the selected image becomes the page background: stretched over the whole
	/// page, or with a width and height in mm.
	/// </summary>
	public class ifrmImageAsBackground : frmToolDialogTemplate
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton radioStretch;
		private System.Windows.Forms.RadioButton radioSize;
		private System.Windows.Forms.TextBox textWidthInMM;
		private System.Windows.Forms.TextBox textHeightInMM;

		internal bool StretchImage
		{
			get {return radioStretch.Checked;}
		}

		/// <summary>
		/// Parsed with the current culture on every read.
		/// </summary>
		internal SizeF SizeInMM
		{
			// Throws FormatException when either box is empty or non-numeric, whichever radio
			// button is checked; under a comma-decimal culture "12,5" reads as 12.5.
			get {return new SizeF(float.Parse(textWidthInMM.Text), float.Parse(textHeightInMM.Text));}
		}

		public ifrmImageAsBackground()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radioStretch = new System.Windows.Forms.RadioButton();
			this.radioSize = new System.Windows.Forms.RadioButton();
			this.textWidthInMM = new System.Windows.Forms.TextBox();
			this.textHeightInMM = new System.Windows.Forms.TextBox();
			System.Windows.Forms.Label labelX = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			this.groupBox1.Controls.Add(this.radioStretch);
			this.groupBox1.Controls.Add(this.radioSize);
			this.groupBox1.Controls.Add(this.textWidthInMM);
			this.groupBox1.Controls.Add(labelX);
			this.groupBox1.Controls.Add(this.textHeightInMM);
			this.groupBox1.Location = new System.Drawing.Point(8, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(288, 128);
			this.groupBox1.Text = "Bild als Hintergrund";
			this.radioStretch.Checked = true;
			this.radioStretch.Location = new System.Drawing.Point(16, 28);
			this.radioStretch.Name = "radioStretch";
			this.radioStretch.Size = new System.Drawing.Size(260, 24);
			this.radioStretch.Text = "Auf die ganze Seite strecken";
			this.radioSize.Location = new System.Drawing.Point(16, 60);
			this.radioSize.Name = "radioSize";
			this.radioSize.Size = new System.Drawing.Size(260, 24);
			this.radioSize.Text = "Größe in mm (Breite x Höhe):";
			this.textWidthInMM.Location = new System.Drawing.Point(36, 92);
			this.textWidthInMM.Name = "textWidthInMM";
			this.textWidthInMM.Size = new System.Drawing.Size(56, 21);
			this.textWidthInMM.Text = "50";
			labelX.Location = new System.Drawing.Point(98, 95);
			labelX.Size = new System.Drawing.Size(14, 20);
			labelX.Text = "x";
			this.textHeightInMM.Location = new System.Drawing.Point(116, 92);
			this.textHeightInMM.Name = "textHeightInMM";
			this.textHeightInMM.Size = new System.Drawing.Size(56, 21);
			this.textHeightInMM.Text = "20";
			this.ClientSize = new System.Drawing.Size(306, 168);
			this.Controls.Add(this.groupBox1);
			this.Name = "ifrmImageAsBackground";
			this.Text = "Bild als Hintergrund verwenden";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}

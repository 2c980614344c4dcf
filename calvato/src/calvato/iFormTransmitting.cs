/*
 * Holds no logic of its own: every public property reads and writes a label's Text, the picture
 * box image or the form caption directly, so values set after the form is shown appear at once.
 * The OK button starts hidden; once ShowOKButton reveals it, its DialogResult of OK closes a
 * modally shown dialog with that result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace calvato
{
	/// <summary>
	/// Message dialog of the transfer: a white header with heading, sub-heading and image, the
	/// message text below it, and an OK button that appears only after ShowOKButton.
	/// </summary>
	public class iFormTransmitting : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panelHeader;
		private System.Windows.Forms.Label lblHeader;
		private System.Windows.Forms.Label lblDisplayTextHeader;
		private System.Windows.Forms.PictureBox pictureHeader;
		private System.Windows.Forms.Label lblDisplayText;
		private System.Windows.Forms.Button btnOK;

		public iFormTransmitting()
		{
			InitializeComponent();
		}

		public string Header
		{
			get {return lblHeader.Text;}
			set {lblHeader.Text = value;}
		}

		public string DisplayTextHeader
		{
			get {return lblDisplayTextHeader.Text;}
			set {lblDisplayTextHeader.Text = value;}
		}

		/// <summary>
		/// Zoom scales the image into the 48x48 box while keeping its aspect ratio.
		/// </summary>
		public Image HeaderImage
		{
			get {return pictureHeader.Image;}
			set {pictureHeader.Image = value;}
		}

		public string Title
		{
			get {return this.Text;}
			set {this.Text = value;}
		}

		public string DisplayText
		{
			get {return lblDisplayText.Text;}
			set {lblDisplayText.Text = value;}
		}

		public void ShowOKButton()
		{
			btnOK.Visible = true;
		}

		private void InitializeComponent()
		{
			this.panelHeader = new System.Windows.Forms.Panel();
			this.lblHeader = new System.Windows.Forms.Label();
			this.lblDisplayTextHeader = new System.Windows.Forms.Label();
			this.pictureHeader = new System.Windows.Forms.PictureBox();
			this.lblDisplayText = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.panelHeader.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelHeader
			// 
			this.panelHeader.BackColor = System.Drawing.Color.White;
			this.panelHeader.Controls.Add(this.pictureHeader);
			this.panelHeader.Controls.Add(this.lblHeader);
			this.panelHeader.Controls.Add(this.lblDisplayTextHeader);
			this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelHeader.Name = "panelHeader";
			this.panelHeader.Size = new System.Drawing.Size(400, 64);
			// 
			// lblHeader
			// 
			this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblHeader.Location = new System.Drawing.Point(12, 10);
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new System.Drawing.Size(316, 18);
			// 
			// lblDisplayTextHeader
			// 
			this.lblDisplayTextHeader.Location = new System.Drawing.Point(24, 32);
			this.lblDisplayTextHeader.Name = "lblDisplayTextHeader";
			this.lblDisplayTextHeader.Size = new System.Drawing.Size(304, 24);
			// 
			// pictureHeader
			// 
			this.pictureHeader.Location = new System.Drawing.Point(336, 8);
			this.pictureHeader.Name = "pictureHeader";
			this.pictureHeader.Size = new System.Drawing.Size(48, 48);
			this.pictureHeader.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			// 
			// lblDisplayText
			// 
			this.lblDisplayText.Location = new System.Drawing.Point(12, 76);
			this.lblDisplayText.Name = "lblDisplayText";
			this.lblDisplayText.Size = new System.Drawing.Size(376, 96);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(313, 180);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.Text = "OK";
			this.btnOK.Visible = false;
			// 
			// iFormTransmitting
			// 
			this.AcceptButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(400, 215);
			this.Controls.Add(this.lblDisplayText);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.panelHeader);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "iFormTransmitting";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.panelHeader.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}

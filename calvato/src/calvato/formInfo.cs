/*
 * Shows an about dialog filled from the data.branding values and the program version; clicking the
 * homepage link opens the branding URL.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace calvato
{
	/// <summary>
	/// About box: the company logo, names, address and contact data from data.branding, and the
	/// program version.
	/// </summary>
	public class formInfo : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureLogo;
		private System.Windows.Forms.Label labelInfo;
		private System.Windows.Forms.LinkLabel linkHomepage;
		private System.Windows.Forms.Button btnOK;

		public formInfo()
		{
			// This must run before the assignments below, because it creates the controls they
			// set.
			InitializeComponent();
			this.pictureLogo.Image = data.branding.firmLogo;
			// Country and ZIP are joined with a hyphen, so "AT" and "1010" become "AT-1010".
			this.labelInfo.Text = "calvato " + Application.ProductVersion + "\n\n"
				+ data.branding.firmLongName + " (" + data.branding.firmShortName + ")\n"
				+ data.branding.firmAddressStreet + "\n"
				+ data.branding.firmAddressCountry + "-" + data.branding.firmAddressZip + " " + data.branding.firmAddressCity + "\n\n"
				+ "Tel.: " + data.branding.firmTel + "\n"
				+ "Fax: " + data.branding.firmFax + "\n"
				+ "E-Mail: " + data.branding.firmEmail;
			this.linkHomepage.Text = data.branding.firmHomepageUrl;
		}

		private void InitializeComponent()
		{
			this.pictureLogo = new System.Windows.Forms.PictureBox();
			this.labelInfo = new System.Windows.Forms.Label();
			this.linkHomepage = new System.Windows.Forms.LinkLabel();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// pictureLogo
			// 
			this.pictureLogo.Location = new System.Drawing.Point(12, 12);
			this.pictureLogo.Name = "pictureLogo";
			this.pictureLogo.Size = new System.Drawing.Size(336, 64);
			this.pictureLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			// 
			// labelInfo
			// 
			this.labelInfo.Location = new System.Drawing.Point(12, 84);
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.Size = new System.Drawing.Size(336, 136);
			// 
			// linkHomepage
			// 
			this.linkHomepage.Location = new System.Drawing.Point(12, 222);
			this.linkHomepage.Name = "linkHomepage";
			this.linkHomepage.Size = new System.Drawing.Size(250, 20);
			this.linkHomepage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkHomepage_LinkClicked);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(273, 248);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.Text = "OK";
			// 
			// formInfo
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(360, 283);
			this.Controls.Add(this.pictureLogo);
			this.Controls.Add(this.labelInfo);
			this.Controls.Add(this.linkHomepage);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "formInfo";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Info über calvato";
			this.ResumeLayout(false);
		}

		private void linkHomepage_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// Any failure to open the URL is ignored, so the click then does nothing.
				System.Diagnostics.Process.Start(data.branding.firmHomepageUrl);
			}
			catch {}
		}
	}
}

/*
 * Gives each tool dialog a shared OK/Cancel bar: a click records the outcome in m_Value, then
 * calls the virtual Commit or Abort, whose base versions only close the form. Enter and Esc reach
 * the same click handlers through AcceptButton and CancelButton.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace calvato
{
	/// <summary>
	/// Base of the small tool dialogs: an OK/Cancel bar at the bottom. OK sets Value to
	/// DialogResult.OK and calls Commit, Cancel sets Value to DialogResult.Cancel and calls Abort.
	/// Closing the window any other way leaves Value at Cancel.
	/// </summary>
	public class frmToolDialogTemplate : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panelButtons;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private DialogResult m_Value = DialogResult.Cancel;

		public frmToolDialogTemplate()
		{
			InitializeComponent();
		}

		internal DialogResult Value
		{
			get {return m_Value;}
		}

		private void InitializeComponent()
		{
			this.panelButtons = new System.Windows.Forms.Panel();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.panelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.btnOK);
			this.panelButtons.Controls.Add(this.btnCancel);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(306, 36);
			this.panelButtons.TabIndex = 100;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnOK.Location = new System.Drawing.Point(140, 6);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnCancel.Location = new System.Drawing.Point(221, 6);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Abbrechen";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// frmToolDialogTemplate
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(306, 168);
			this.Controls.Add(this.panelButtons);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmToolDialogTemplate";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.panelButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Set before Commit runs, so an override that keeps the form open still leaves Value
			// at OK.
			m_Value = DialogResult.OK;
			Commit();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			m_Value = DialogResult.Cancel;
			Abort();
		}

		internal virtual void Commit()
		{
			this.Close();
		}

		internal virtual void Abort()
		{
			this.Close();
		}
	}
}

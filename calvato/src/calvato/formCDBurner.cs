/*
 * Burns a caller's list of uploaded files, plus one order file, onto a CD and shows the drive, the
 * medium and the burn progress in a two-tab dialog. The constructor keeps the DataSet and the
 * order file path. Load sets up the shared Burner and a volume monitor, fills the drive list,
 * packs .ndw files into temp files and sums the required size. Choosing a drive or inserting or
 * removing a volume calls FillInfos, which starts Timer1 for a delayed medium query. The Burn
 * button calls BurnCD. The burner's progress, finalize and done events then update the burn tab,
 * and on success Timer2 ejects the disc if autoEject is set.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using FoxBurnerNet;
using ImageTools;


namespace calvato
{
	public class formCDBurner : System.Windows.Forms.Form
	{
		/// <summary>
		/// The one burner shared by every handler; both BurnCD and cboDrives_SelectedIndexChanged
		/// set its Device from the first character of the selected combo entry.
		/// </summary>
		private Burner m_Burner = new Burner();
		private Panel panel1 = new Panel();
		private Infragistics.Win.Misc.UltraGroupBox gBoxInfo;
		private Infragistics.Win.UltraWinProgressBar.UltraProgressBar pbComplete;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox4;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label lblMBTotal;
		private Infragistics.Win.Misc.UltraButton btnBurn;
		private Infragistics.Win.Misc.UltraButton btnEject;
		private System.Windows.Forms.ComboBox cboDrives;
		private System.Windows.Forms.Label lblStatus;
		/// <summary>
		/// Path of the order file, burned last under the fixed name order.xml.
		/// </summary>
		private string sOrderFile;
		/// <summary>
		/// The caller's DataSet, not a copy; Load rewrites FullPath in its "Upload" rows for packed
		/// files, so those changes are visible to the caller too.
		/// </summary>
		private System.Data.DataSet dsFiles;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lblAddress;
		private Infragistics.Win.Misc.UltraButton btnClose;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkAutoEject;
		/// <summary>
		/// Mirrors chkAutoEject and starts true, matching the designer's Checked = true;
		/// Timer2_Tick reads it.
		/// </summary>
		private bool autoEject = true;
		public string bootimage;
		public int nSession;
		/// <summary>
		/// Created in Load; both the insert and the removal callbacks just call FillInfos.
		/// </summary>
		private DeviceMonitor.DeviceVolumeMonitor mCDWatch;
		private Timer Timer1;
		private Label lblFree;
		private Label lblMBRequired;
		private Label label6;
		private Label lblInfo;
		private Timer Timer2;
		private IContainer components;

		/// <summary>
		/// BurningFiles needs an "Upload" table whose rows have FullPath and UploadFileName
		/// columns; Load and BurnCD both read it.
		/// </summary>
		public formCDBurner(DataSet BurningFiles, string OrderFile)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			dsFiles = BurningFiles;
			sOrderFile = OrderFile;
		}

		protected override void Dispose( bool disposing )
		{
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
		/// The burn tab page and btnClose start disabled; btnBurn_Click enables the tab and
		/// BurnDone enables Close. Both timers join components, so Dispose releases them.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(formCDBurner));
			this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.btnBurn = new Infragistics.Win.Misc.UltraButton();
			this.gBoxInfo = new Infragistics.Win.Misc.UltraGroupBox();
			this.cboDrives = new System.Windows.Forms.ComboBox();
			this.btnEject = new Infragistics.Win.Misc.UltraButton();
			this.ultraGroupBox4 = new Infragistics.Win.Misc.UltraGroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.lblMBTotal = new System.Windows.Forms.Label();
			this.lblFree = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.lblMBRequired = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.lblInfo = new System.Windows.Forms.Label();
			this.chkAutoEject = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.btnClose = new Infragistics.Win.Misc.UltraButton();
			this.lblAddress = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.pbComplete = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
			this.lblStatus = new System.Windows.Forms.Label();
			this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.panel1 = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.Timer1 = new System.Windows.Forms.Timer(this.components);
			this.Timer2 = new System.Windows.Forms.Timer(this.components);
			this.ultraTabPageControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gBoxInfo)).BeginInit();
			this.gBoxInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).BeginInit();
			this.ultraGroupBox4.SuspendLayout();
			this.ultraTabPageControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
			this.ultraTabControl1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraTabPageControl1
			// 
			this.ultraTabPageControl1.Controls.Add(this.btnBurn);
			this.ultraTabPageControl1.Controls.Add(this.gBoxInfo);
			this.ultraTabPageControl1.Controls.Add(this.btnEject);
			this.ultraTabPageControl1.Controls.Add(this.ultraGroupBox4);
			this.ultraTabPageControl1.Controls.Add(this.chkAutoEject);
			this.ultraTabPageControl1.Location = new System.Drawing.Point(1, 20);
			this.ultraTabPageControl1.Name = "ultraTabPageControl1";
			this.ultraTabPageControl1.Size = new System.Drawing.Size(366, 227);
			// 
			// btnBurn
			// 
			this.btnBurn.Location = new System.Drawing.Point(256, 192);
			this.btnBurn.Name = "btnBurn";
			this.btnBurn.Size = new System.Drawing.Size(96, 23);
			this.btnBurn.TabIndex = 16;
			this.btnBurn.Text = "CD Brennen";
			this.btnBurn.Click += new System.EventHandler(this.btnBurn_Click);
			// 
			// gBoxInfo
			// 
			this.gBoxInfo.Controls.Add(this.cboDrives);
			this.gBoxInfo.Location = new System.Drawing.Point(8, 0);
			this.gBoxInfo.Name = "gBoxInfo";
			this.gBoxInfo.Size = new System.Drawing.Size(352, 64);
			this.gBoxInfo.SupportThemes = false;
			this.gBoxInfo.TabIndex = 15;
			this.gBoxInfo.Text = "Geräte-Auswahl";
			// 
			// cboDrives
			// 
			this.cboDrives.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDrives.Location = new System.Drawing.Point(8, 24);
			this.cboDrives.Name = "cboDrives";
			this.cboDrives.Size = new System.Drawing.Size(328, 21);
			this.cboDrives.TabIndex = 0;
			this.cboDrives.SelectedIndexChanged += new System.EventHandler(this.cboDrives_SelectedIndexChanged);
			// 
			// btnEject
			// 
			this.btnEject.Location = new System.Drawing.Point(152, 192);
			this.btnEject.Name = "btnEject";
			this.btnEject.Size = new System.Drawing.Size(96, 23);
			this.btnEject.TabIndex = 16;
			this.btnEject.Text = "CD auswerfen";
			this.btnEject.Click += new System.EventHandler(this.btnEject_Click);
			// 
			// ultraGroupBox4
			// 
			this.ultraGroupBox4.Controls.Add(this.label2);
			this.ultraGroupBox4.Controls.Add(this.lblMBTotal);
			this.ultraGroupBox4.Controls.Add(this.lblFree);
			this.ultraGroupBox4.Controls.Add(this.label8);
			this.ultraGroupBox4.Controls.Add(this.lblMBRequired);
			this.ultraGroupBox4.Controls.Add(this.label6);
			this.ultraGroupBox4.Controls.Add(this.lblInfo);
			this.ultraGroupBox4.Location = new System.Drawing.Point(8, 72);
			this.ultraGroupBox4.Name = "ultraGroupBox4";
			this.ultraGroupBox4.Size = new System.Drawing.Size(352, 80);
			this.ultraGroupBox4.SupportThemes = false;
			this.ultraGroupBox4.TabIndex = 1;
			this.ultraGroupBox4.Text = "Medien-Information";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 23);
			this.label2.TabIndex = 2;
			this.label2.Text = "Kapazität";
			// 
			// lblMBTotal
			// 
			this.lblMBTotal.Location = new System.Drawing.Point(88, 24);
			this.lblMBTotal.Name = "lblMBTotal";
			this.lblMBTotal.Size = new System.Drawing.Size(80, 23);
			this.lblMBTotal.TabIndex = 2;
			// 
			// lblFree
			// 
			this.lblFree.Location = new System.Drawing.Point(88, 48);
			this.lblFree.Name = "lblFree";
			this.lblFree.Size = new System.Drawing.Size(80, 23);
			this.lblFree.TabIndex = 2;
			this.lblFree.Click += new System.EventHandler(this.lblMBRequired_Click);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 48);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(64, 23);
			this.label8.TabIndex = 2;
			this.label8.Text = "Noch frei";
			this.label8.Click += new System.EventHandler(this.label8_Click);
			// 
			// lblMBRequired
			// 
			this.lblMBRequired.Location = new System.Drawing.Point(256, 48);
			this.lblMBRequired.Name = "lblMBRequired";
			this.lblMBRequired.Size = new System.Drawing.Size(56, 23);
			this.lblMBRequired.TabIndex = 2;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(184, 48);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(64, 23);
			this.label6.TabIndex = 2;
			this.label6.Text = "Erforderlich";
			// 
			// lblInfo
			// 
			this.lblInfo.Location = new System.Drawing.Point(184, 24);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(144, 23);
			this.lblInfo.TabIndex = 2;
			// 
			// chkAutoEject
			// 
			this.chkAutoEject.Checked = true;
			this.chkAutoEject.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkAutoEject.Location = new System.Drawing.Point(16, 152);
			this.chkAutoEject.Name = "chkAutoEject";
			this.chkAutoEject.Size = new System.Drawing.Size(168, 24);
			this.chkAutoEject.TabIndex = 0;
			this.chkAutoEject.Text = "CD automatisch auswerfen";
			this.chkAutoEject.CheckedChanged += new System.EventHandler(this.chkAutoEject_CheckedChanged);
			// 
			// ultraTabPageControl2
			// 
			this.ultraTabPageControl2.Controls.Add(this.btnClose);
			this.ultraTabPageControl2.Controls.Add(this.lblAddress);
			this.ultraTabPageControl2.Controls.Add(this.label3);
			this.ultraTabPageControl2.Controls.Add(this.pbComplete);
			this.ultraTabPageControl2.Controls.Add(this.lblStatus);
			this.ultraTabPageControl2.Enabled = false;
			this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl2.Name = "ultraTabPageControl2";
			this.ultraTabPageControl2.Size = new System.Drawing.Size(366, 227);
			// 
			// btnClose
			// 
			this.btnClose.Enabled = false;
			this.btnClose.Location = new System.Drawing.Point(256, 192);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(88, 23);
			this.btnClose.TabIndex = 23;
			this.btnClose.Text = "&Schließen";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// lblAddress
			// 
			this.lblAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAddress.Location = new System.Drawing.Point(40, 40);
			this.lblAddress.Name = "lblAddress";
			this.lblAddress.Size = new System.Drawing.Size(288, 88);
			this.lblAddress.TabIndex = 22;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.SystemColors.Window;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(8, 16);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(296, 23);
			this.label3.TabIndex = 21;
			this.label3.Text = "Schicken Sie Ihren Datenträger sicher verpackt an:";
			// 
			// pbComplete
			// 
			this.pbComplete.Location = new System.Drawing.Point(8, 144);
			this.pbComplete.Name = "pbComplete";
			this.pbComplete.Size = new System.Drawing.Size(352, 23);
			this.pbComplete.TabIndex = 20;
			this.pbComplete.Text = "[Formatted]";
			// 
			// lblStatus
			// 
			this.lblStatus.Location = new System.Drawing.Point(56, 176);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(256, 24);
			this.lblStatus.TabIndex = 18;
			this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ultraTabControl1
			// 
			this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl2);
			this.ultraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ultraTabControl1.Location = new System.Drawing.Point(0, 32);
			this.ultraTabControl1.Name = "ultraTabControl1";
			this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.ultraTabControl1.Size = new System.Drawing.Size(368, 248);
			this.ultraTabControl1.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
			this.ultraTabControl1.TabButtonStyle = Infragistics.Win.UIElementButtonStyle.VisualStudio2005ToolbarButton;
			this.ultraTabControl1.TabIndex = 0;
			ultraTab1.Key = "settings";
			ultraTab1.TabPage = this.ultraTabPageControl1;
			ultraTab1.Text = "Einstellungen";
			ultraTab2.Key = "burn";
			ultraTab2.TabPage = this.ultraTabPageControl2;
			ultraTab2.Text = "CD Brennen";
			this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
			// 
			// ultraTabSharedControlsPage1
			// 
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(366, 227);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(1)), ((System.Byte)(32)));
			this.panel1.Controls.Add(this.pictureBox1);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(368, 32);
			this.panel1.TabIndex = 1;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(8, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(16, 16);
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.label1.Location = new System.Drawing.Point(48, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(328, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Bitte Einstellungen prüfen, leere CD einlegen und Brennen!";
			// 
			// Timer1
			// 
			this.Timer1.Interval = 1800;
			this.Timer1.Tick += new System.EventHandler(this.Timer1_Tick);
			// 
			// Timer2
			// 
			this.Timer2.Interval = 2000;
			this.Timer2.Tick += new System.EventHandler(this.Timer2_Tick);
			// 
			// formCDBurner
			// 
			this.AcceptButton = this.btnBurn;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(368, 280);
			this.Controls.Add(this.ultraTabControl1);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "formCDBurner";
			this.Text = "calvato - CD Brennen";
			this.Load += new System.EventHandler(this.formCDBurner_Load);
			this.ultraTabPageControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gBoxInfo)).EndInit();
			this.gBoxInfo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).EndInit();
			this.ultraGroupBox4.ResumeLayout(false);
			this.ultraTabPageControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
			this.ultraTabControl1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Also runs on Enter, since btnBurn is the form's AcceptButton.
		/// </summary>
		private void btnBurn_Click(object sender, System.EventArgs e)
		{
			// The burn tab is enabled before it is selected and the settings tab is disabled, so
			// the drive cannot change while burning.
			this.ultraTabControl1.Tabs[1].Enabled = true;
			this.ultraTabControl1.Tabs[1].Selected = true;
			this.ultraTabControl1.Tabs[0].Enabled  = false;
			BurnCD();
		}


        /// <summary>
        /// Builds the disc layout from the current Upload rows, then starts burning; results come
        /// back only through the events Load registered.
        /// </summary>
        private void BurnCD()
		{
            System.Data.DataTable dtFiles = dsFiles.Tables["Upload"];

			string sDevice = " ";
			if (this.cboDrives.Items.Count > 0 && this.cboDrives.SelectedIndex >= 0)
				sDevice = (string)this.cboDrives.Items[this.cboDrives.SelectedIndex];

			// The first character of the selected entry is used as the drive letter. The
			// single-space default keeps Substring from throwing when nothing is selected.
			m_Burner.Device              = sDevice.Substring(0,1);
            
			m_Burner.OptionJoliet        = true;
			// Ejection is not left to the burner; Timer2 does it after BurnDone when auto-eject is
			// checked.
			m_Burner.OptionEjectAfterBurn= false;
            m_Burner.OptionFinalize = true;
            m_Burner.OptionVerifyAfterBurn = false;

			// Clears anything added by an earlier attempt, so a retry after a failed burn does not
			// add the same files twice.
			m_Burner.ClearAll();

			string sOrderFolder = "order";
            // The folder is created at the root; after the append the target is "\order\", so a
            // row with UploadFileName a.jpg lands at \order\a.jpg.
            m_Burner.CreateDir(sOrderFolder, "\\");
			sOrderFolder += "\\";

			foreach (System.Data.DataRow drow in dtFiles.Rows)
			{				
				System.IO.FileInfo fi = new System.IO.FileInfo(drow["FullPath"].ToString());
				// Each upload goes into the order folder under its UploadFileName, not its name on
				// disk.
				m_Burner.AddFile(fi.FullName, "\\" + sOrderFolder, drow["UploadFileName"].ToString() , false, 0);
			}

            // The order file is always added last, as order.xml next to the uploads.
            m_Burner.AddFile(sOrderFile, "\\" + sOrderFolder, "order.xml", false, 0);
			// Called once the file list is complete, and before Burn.
			m_Burner.Prepare();  
			// A retry after a failed burn shows its progress again.
			this.blnComplete = false;
			m_Burner.Burn();
		}

		/// <summary>
		/// Runs in order: SDK init, volume monitor, burner events, project and label, drive list,
		/// then packing and sizing. The events must be attached before any burn starts.
		/// </summary>
		private void formCDBurner_Load(object sender, System.EventArgs e)
		{
			m_Burner.InitSDKKeycode("FOXBURNER-SDK-KEYCODE");
			// The monitor needs the window handle, which exists by the time Load runs.
			mCDWatch = new DeviceMonitor.DeviceVolumeMonitor(this.Handle);
			mCDWatch.NotifyDeviceInsert(new DeviceMonitor.DeviceVolumeMonitor.DeviceVolumeAction(VolumeInserted));
			mCDWatch.NotifyDeviceRemoval(new DeviceMonitor.DeviceVolumeMonitor.DeviceVolumeAction(VolumeRemoved));

			// Setup Burner
			m_Burner.FinalizeEvent += new FoxBurnerNet.Burner.FinalizeEventHandler(m_Burner_FinalizeEvent);
			m_Burner.ProcessEvent  += new FoxBurnerNet.Burner.ProcessEventHandler(m_Burner_ProcessEvent);
			m_Burner.BurnDoneEvent += new FoxBurnerNet.Burner.BurnDoneEventHandler(m_Burner_BurnDoneEvent);
			m_Burner.CreateProject(2);
			m_Burner.OptionVolumeLabel = "calvato Bestellung";
			nSession	      = 0;
			bootimage = "";

			// fill device list
			for (short i=0; i < m_Burner.GetDevicesNo(true); i++)
			{
				this.cboDrives.Items.Add(m_Burner.GetDevicesDevice(i));
			}
			if (this.cboDrives.Items.Count > 0)
			{
				// Setting the index from -1 to 0 raises SelectedIndexChanged, which sets the
				// device and queues the first medium query.
				this.cboDrives.SelectedIndex = 0;
			}
			else
			{
				MessageBox.Show("Es konnte kein kompatibler CD Brenner gefunden werden!", "CD Brenner nicht gefunden!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				// With no writer, the method returns early: .ndw files stay unpacked and the
				// required size stays blank.
				return;
			}
            
            // The same table BurnCD reads, so paths rewritten here are the ones burned.
            System.Data.DataTable dtFiles = dsFiles.Tables["Upload"];

            // Shown on the burn tab below label3's instruction.
            this.lblAddress.Text = "Beispiel Druck GmbH\nAbteilung Fotoservice\nMusterstraße 1\nA0000 Musterstadt";

            int fileNo = 0;
            long totalFileSize = 0;

            foreach(System.Data.DataRow fRow in dtFiles.Rows)
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(fRow["FullPath"].ToString());

                if (fi.Name.EndsWith(".ndw"))
                {
                    fRow.BeginEdit();
                    // Writes the packed temp file's path back into the caller's DataSet row.
                    // BurnCD then burns the packed file, and the size below is measured on it. The
                    // extension check is case-sensitive.
                    fRow["FullPath"] = PackAndGo(fRow["FullPath"].ToString());
                    fRow.EndEdit();
                }

                fi = new System.IO.FileInfo(fRow["FullPath"].ToString());//refresh file size infos
                
                // Measured after any packing, so the total reflects the bytes actually burned.
                totalFileSize += fi.Length;

                fileNo++;
            }

            // Integer division truncates. For example, 5,500,000 bytes gives 5500000 / 1024 =
            // 5371, then 5371 / 1024 = 5, so it shows "5MB".
            this.lblMBRequired.Text = Convert.ToString(totalFileSize / 1024 / 1024) + "MB";
		}


		private void VolumeInserted(int Amask)
		{
			FillInfos();
		}

		private void VolumeRemoved(int aMask)
		{
			FillInfos();
		}

		private void FillInfos()
		{
			this.Cursor = Cursors.WaitCursor;
			// The medium query runs on Timer1's tick (1800 ms later), and the wait cursor stays
			// until then.
			this.Timer1.Enabled = true;
		}

		/// <summary>
		/// Returns whatever PackNDW returns as the new path. The output name is a fresh temp file
		/// name with ".ndwb" appended, so the empty file GetTempFileName creates is left in place.
		/// </summary>
		private string PackAndGo(string FullPath)
		{
			return ImageToXmlPacker.PackNDW(FullPath, System.IO.Path.GetTempFileName() + ".ndwb");
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
			this.Dispose();
		}

		/// <summary>
		/// Ejects whichever drive m_Burner.Device last named, i.e. the current combo selection.
		/// </summary>
		private void btnEject_Click(object sender, System.EventArgs e)
		{
			m_Burner.EjectDevice();
		}

		private void chkAutoEject_CheckedChanged(object sender, System.EventArgs e)
		{
			autoEject = chkAutoEject.Checked;
		}

        private bool blnComplete = false;

		/// <summary>
		/// Makes the status label visible again after a successful earlier burn hid it.
		/// </summary>
		private void m_Burner_FinalizeEvent(object sender, System.EventArgs e)
		{
			this.lblStatus.Text = "CD wird abgeschlossen";
			this.lblStatus.Visible = true;
		}

		/// <summary>
		/// The range is reset to 0–100 on every event. The int cast drops any fraction, so a value
		/// such as 99.9 shows as 99 and does not set blnComplete.
		/// </summary>
		private void m_Burner_ProcessEvent(object sender, FoxBurnerNet.ProcessEventArgs e)
		{
            // Once 100 % has been seen, later progress events no longer overwrite the status set
            // by the finalize event.
            if (this.blnComplete)
                return;

            this.lblStatus.Text = "Schreibe Daten";
            pbComplete.Minimum = 0;
            pbComplete.Maximum = 100;
            if ((int)e.Percent == 100)
                this.blnComplete = true;
            pbComplete.Value = (int)e.Percent;
		}

		/// <summary>
		/// On success the session and device are closed, and Timer2 is started so any eject happens
		/// 2000 ms after the message box is dismissed. On failure the burn tab stays enabled and
		/// blnComplete is reset by the next BurnCD.
		/// </summary>
		private void m_Burner_BurnDoneEvent(object sender, FoxBurnerNet.BurnDoneEventArgs e)
		{
            this.lblStatus.Text = "Brennen abgeschlossen";

            // An empty Error string means the burn succeeded.
            if (e.Error.Length == 0)
            {
                this.btnClose.Enabled = true;
                MessageBox.Show("Das Schreiben der CD ist erfolgreich abgeschlossen.\n", "Schreiben erfolgreich beendet!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                this.lblStatus.Visible = false;
                this.btnClose.BringToFront();
                m_Burner.CloseSession();
                m_Burner.CloseDevice();
                this.Timer2.Enabled = true;
            }
            else
            {
                MessageBox.Show("Beim Brennen sind Fehler aufgetreten! Bitte versuchen Sie es erneut!", "Fehler beim Brennen!");
                // On failure the settings tab comes back so the user can change the disc or drive
                // and burn again.
                this.ultraTabControl1.Tabs[0].Enabled  = true;
                this.ultraTabControl1.Tabs[0].Selected = true;
            }
        }

		/// <summary>
		/// A missing selection falls back to a single space, so Device becomes " ".
		/// </summary>
		private void cboDrives_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string sDevice = " ";
			if (cboDrives.Items.Count > 0 && cboDrives.SelectedIndex >= 0)
				sDevice = (string)cboDrives.Items[cboDrives.SelectedIndex];

			m_Burner.Device = sDevice.Substring(0,1);
			FillInfos();
		}

		/// <summary>
		/// Sizes come in bytes and are shown in MB rounded to two decimals; for example,
		/// 734,003,200 bytes gives 734003200 / 1048576 = 700 MB. Any status other than 0, 1 or 2
		/// leaves the labels from the previous query unchanged.
		/// </summary>
		private void Timer1_Tick(object sender, System.EventArgs e)
		{
			// Turning the timer off on its first tick makes each FillInfos call a single delayed
			// query.
			this.Timer1.Enabled = false;
			
			string sMediaInfo = "";
			int intMedia =m_Burner.GetMediumInfoStatus();

			switch (intMedia)
			{
				case 0 :
					this.lblMBTotal.Text = System.Math.Round(m_Burner.GetMediumInfoSize() / 1024d / 1024d, 2) + " MB";
					// A blank disc is reported as entirely free, so its free space equals its
					// capacity.
					this.lblFree.Text    = System.Math.Round(m_Burner.GetMediumInfoSize() / 1024d / 1024d, 2) + " MB";
					this.lblInfo.Text = "(Leere CD)";
					break;
				case 1 :
					this.lblMBTotal.Text = System.Math.Round(m_Burner.GetMediumInfoSize() / 1024d / 1024d, 2) + " MB";
					this.lblInfo.Text    = System.Math.Round(m_Burner.GetMediumInfoUsedSize() / 1024d / 1024d, 2) + " MB belegt";
					this.lblFree.Text    = System.Math.Round(m_Burner.GetMediumInfoFreeSize() / 1024d / 1024d, 2) + " MB";
					break;
				case 2 :
					this.lblMBTotal.Text = System.Math.Round(m_Burner.GetMediumInfoSize() / 1024d / 1024d, 2) + " MB";
					this.lblFree.Text = "---";
					this.lblInfo.Text = "Abgeschlossene CD";
					break;
			}

			// The type is read after the switch, whatever status was returned.
			sMediaInfo = m_Burner.GetMediumInfoType();
			// No medium overrides whatever the switch wrote into lblInfo.
			if (sMediaInfo == "BS_NDEF")
			{
				this.lblInfo.Text = "Keine CD eingelegt!";
			}
			this.Cursor = Cursors.Default;
		}

		private void lblMBRequired_Click(object sender, System.EventArgs e)
		{
		
		}
		private void label8_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Started only from the success path of BurnDone; autoEject is read at tick time.
		/// </summary>
		private void Timer2_Tick(object sender, System.EventArgs e)
		{
			// Like Timer1, the timer is turned off on its first tick, so the disc is ejected once.
			this.Timer2.Enabled = false;
			if (this.autoEject)
			{
				m_Burner.EjectDevice();
			}
		}		
	}
}

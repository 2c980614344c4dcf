/*
 * Keeps a hidden form with a tray icon and opens a single formCalvato window from it. The
 * constructor opens that window at once unless the first command-line argument is /communicator.
 * The tray menu's start item, a double-click on the icon and the start button all go through
 * StartCalvato. When the window is disposed, the reference is cleared, the shell popup is shown
 * and the application exits.
 */
namespace calvato {
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabControl;
using SmartDesigner;
using Infragistics.Win.UltraWinExplorerBar;

public class formCommunicator : System.Windows.Forms.Form
{
	private System.Windows.Forms.Label label2;
	private Infragistics.Win.Misc.UltraLabel ultraLabel1;
	private Infragistics.Win.Misc.UltraButton btnClose;
	private Infragistics.Win.Misc.UltraButton btnInfo;
	private System.Windows.Forms.ContextMenu mnuCommunicator;
	private System.Windows.Forms.MenuItem menuItem1;
	private System.Windows.Forms.MenuItem menuItem3;
    private System.ComponentModel.IContainer components;
	private System.Windows.Forms.MenuItem mnuInfo;
	private Infragistics.Win.Misc.UltraButton btnStartCalvato;
	/// <summary>
	/// Null until StartCalvato creates the window, and set back to null by oCalvato_Disposed.
	/// </summary>
	private formCalvato oCalvato;
	private System.Windows.Forms.NotifyIcon notifyCommunicator;
	private SkySoftware.ShellObjects.ShellPopupNotification shellPN;
	private string[] sArgs;

	public formCommunicator()
	{
		//
		// Required for Win Form Designer support
		//
		InitializeComponent();

		// Index 0 holds the program path, so the switch is read from index 1.
		sArgs=System.Environment.GetCommandLineArgs();

		this.Hide();

		if (sArgs.Length>1)
		{
			// The comparison lowercases the argument first, so /COMMUNICATOR also leaves only the
			// tray icon running.
			if (sArgs[1].ToLower()=="/communicator")
			{
				return;
			}
		}
		this.StartCalvato();
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			if(components != null)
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
		this.components = new System.ComponentModel.Container();
		System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(formCommunicator));
		this.label2 = new System.Windows.Forms.Label();
		this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
		this.btnClose = new Infragistics.Win.Misc.UltraButton();
		this.btnInfo = new Infragistics.Win.Misc.UltraButton();
		this.mnuCommunicator = new System.Windows.Forms.ContextMenu();
		this.menuItem1 = new System.Windows.Forms.MenuItem();
		this.mnuInfo = new System.Windows.Forms.MenuItem();
		this.menuItem3 = new System.Windows.Forms.MenuItem();
		this.btnStartCalvato = new Infragistics.Win.Misc.UltraButton();
		this.notifyCommunicator = new System.Windows.Forms.NotifyIcon(this.components);
		this.shellPN = new SkySoftware.ShellObjects.ShellPopupNotification(this.components);
		this.SuspendLayout();
		// 
		// label2
		// 
		this.label2.Image = ((System.Drawing.Image)(resources.GetObject("label2.Image")));
		this.label2.Location = new System.Drawing.Point(8, 16);
		this.label2.Name = "label2";
		this.label2.Size = new System.Drawing.Size(48, 48);
		this.label2.TabIndex = 1;
		// 
		// ultraLabel1
		// 
		this.ultraLabel1.Location = new System.Drawing.Point(72, 24);
		this.ultraLabel1.Name = "ultraLabel1";
		this.ultraLabel1.Size = new System.Drawing.Size(232, 96);
		this.ultraLabel1.TabIndex = 2;
		this.ultraLabel1.Text = "Der calvato communicator hilft Ihnen beim Bestellprozess mit calvato. \r\n\r\n" +
            "Dieses Programm wird automatisch beendet, wenn alle mit calvato bestellten A" +
            "uftr\x00E4ge abgeschlossen sind.";
		// 
		// btnClose
		// 
		this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.btnClose.Location = new System.Drawing.Point(232, 168);
		this.btnClose.Name = "btnClose";
		this.btnClose.TabIndex = 3;
		this.btnClose.Text = "&Schliessen";
		this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
		// 
		// btnInfo
		// 
		this.btnInfo.Location = new System.Drawing.Point(16, 168);
		this.btnInfo.Name = "btnInfo";
		this.btnInfo.TabIndex = 3;
		this.btnInfo.Text = "&Info";
		this.btnInfo.Click += new System.EventHandler(this.btnInfo_Click);
		// 
		// mnuCommunicator
		// 
		this.mnuCommunicator.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItem1,
																						 this.mnuInfo,
																						 this.menuItem3});
		// 
		// menuItem1
		// 
		this.menuItem1.DefaultItem = true;
		this.menuItem1.Index = 0;
		this.menuItem1.Text = "&calvato starten";
		this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
		// 
		// mnuInfo
		// 
		this.mnuInfo.Index = 1;
		this.mnuInfo.Text = "&Info";
		this.mnuInfo.Click += new System.EventHandler(this.menuItem2_Click);
		// 
		// menuItem3
		// 
		this.menuItem3.Index = 2;
		this.menuItem3.Text = "&Beenden";
		this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
		// 
		// btnStartCalvato
		// 
		this.btnStartCalvato.Location = new System.Drawing.Point(96, 168);
		this.btnStartCalvato.Name = "btnStartCalvato";
		this.btnStartCalvato.Size = new System.Drawing.Size(128, 23);
		this.btnStartCalvato.TabIndex = 3;
		this.btnStartCalvato.Text = "&calvato starten";
		this.btnStartCalvato.Click += new System.EventHandler(this.btnStartCalvato_Click);
		// 
		// notifyCommunicator
		// 
		this.notifyCommunicator.ContextMenu = this.mnuCommunicator;
		this.notifyCommunicator.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyCommunicator.Icon")));
		this.notifyCommunicator.Text = "calvato communicator";
		this.notifyCommunicator.Visible = true;
		this.notifyCommunicator.MouseDown += new System.Windows.Forms.MouseEventHandler(this.notifyCommunicator_MouseDown);
		this.notifyCommunicator.DoubleClick += new System.EventHandler(this.notifyCommunicator_DoubleClick);
		// 
		// shellPN
		// 
		this.shellPN.LogoImage = ((System.Drawing.Bitmap)(resources.GetObject("shellPN.LogoImage")));
		this.shellPN.ShowOptionsButton = true;
		this.shellPN.TextString = "calvato communicator wird noch ausge\x00FChrt. Dieses Programm unterst\x00FCtzt " +
            "Sie beim Bestellprozess.";
		this.shellPN.OptionsButtonClick += new SkySoftware.ShellObjects.ShellPopupEventHandler(this.shellPopupNotification_OptionsButtonClick);
		this.shellPN.MouseDown += new SkySoftware.ShellObjects.ShellPopupMouseEventHandler(this.shellPopupNotification_MouseDown);
		// 
		// formCommunicator
		// 
		this.AcceptButton = this.btnStartCalvato;
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.BackColor = System.Drawing.SystemColors.Window;
		this.CancelButton = this.btnClose;
		this.ClientSize = new System.Drawing.Size(318, 204);
		this.ControlBox = false;
		this.Controls.Add(this.btnClose);
		this.Controls.Add(this.ultraLabel1);
		this.Controls.Add(this.label2);
		this.Controls.Add(this.btnInfo);
		this.Controls.Add(this.btnStartCalvato);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		this.Name = "formCommunicator";
		this.Opacity = 0;
		this.ShowInTaskbar = false;
		this.Text = "calvato communicator";
		this.SizeChanged += new System.EventHandler(this.formCommunicator_SizeChanged);
		this.Load += new System.EventHandler(this.formCommunicator_Load);
		this.ResumeLayout(false);

	}
	#endregion

	


	private void btnClose_Click(object sender, System.EventArgs e)
	{
		this.Hide();
	}

	private void formCommunicator_Load(object sender, System.EventArgs e)
	{
		// Load hides the form again, so it stays out of view until the Info menu item shows it.
		this.Hide();
	}

	private void calvato_Click(object sender, System.EventArgs e)
	{
	}

	private void menuItem3_Click(object sender, System.EventArgs e)
	{
		this.Dispose();
	}

	private void menuItem2_Click(object sender, System.EventArgs e)
	{
	
		// InitializeComponent set Opacity to 0, so it is raised here before Show.
		this.Opacity=100;
		this.Show();
		this.Activate();
	}

	private void menuItem1_Click(object sender, System.EventArgs e)
	{
		this.StartCalvato();
	}

	private void notifyCommunicator_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
	{
		
	}

	private void notifyCommunicator_DoubleClick(object sender, System.EventArgs e)
	{
		this.StartCalvato();	
	}

	private void StartCalvato()
	{
		if (oCalvato==null)
		{
			oCalvato=new formCalvato();
			// Without this handler the reference would outlive the window and the application
			// would not exit.
			oCalvato.Disposed+=new EventHandler(oCalvato_Disposed);
			oCalvato.Show();
		}
		else
		{
			// A later call never creates a second window and only activates the existing one.
			oCalvato.Activate();
		}
	}
    private void btnInfo_Click(object sender, System.EventArgs e)
    {
        var oForm = new formInfo();
        oForm.ShowDialog();
        // ShowDialog does not dispose the form when it closes, so it is disposed here.
        oForm.Dispose();
    }

	private void btnStartCalvato_Click(object sender, System.EventArgs e)
	{
		this.StartCalvato();	
	}

	private void formCommunicator_SizeChanged(object sender, System.EventArgs e)
	{

	}

	private void oCalvato_Disposed(object sender, System.EventArgs e)
	{
		oCalvato=null;
		this.shellPN.ShowPopup();
		System.Windows.Forms.Application.Exit();
	}

	private void shellPopupNotification_OptionsButtonClick(object sender, SkySoftware.ShellObjects.ShellPopupEventArgs e)
	{
	
	}

	private void shellPopupNotification_MouseDown(object sender, SkySoftware.ShellObjects.ShellPopupMouseEventArgs e)
	{
	
	}

}
}

/*
 * Shows a folder tree above a list of image files and passes the list's selection changes on as
 * this control's own SelectionChange event. The constructor builds the child controls, subscribes
 * to fileView1.AfterSelectionChange, and only then runs SetInitialDir. Directory and SelectedCount
 * are both read straight from fileView1. The list shows only files matching the pattern set in
 * InitializeComponent: jpg, jpeg, png and any extension starting with tif.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace calvato
{
	/// <summary>
	/// Folder tree with a file list of images below it.
	/// </summary>
	public class ucFileFolderBrowser : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Holds the subscribers of SelectionChange. The add and remove accessors are marked
		/// Synchronized, so they lock on this instance and concurrent subscribe or unsubscribe
		/// calls cannot lose an update.
		/// </summary>
		private System.EventHandler selectionChangeHandler;

		/// <summary>
		/// Occurs when user changes selection. Use to update a preview.
		/// </summary>
		/// 
		///<exclude/>
		public event System.EventHandler SelectionChange
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				selectionChangeHandler += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove 
			{
				selectionChangeHandler -= value;
			}
		}
		private TD.Eyefinder.HeaderControl hCFotobookOpen;
		private SkySoftware.FileViewControl.FileView fileView1;
		private TD.Eyefinder.HeaderControl hcFotoBookNew;
		private SkySoftware.FolderViewControl.FolderView folderView2;
		private System.Windows.Forms.Splitter splitter1;
		
		/// <summary>
		/// The count of selected items in the fileView
		/// </summary>
		public int SelectedCount
		{
			get
			{
				return fileView1.SelectedCount;
			}
		}

		/// <summary>
		/// Raises the SelectionChange event.
		/// </summary>
		protected virtual void OnSelectionChange(System.EventArgs e)
		{
			// With no subscribers nothing is called. Any exception from a subscriber is caught and
			// dropped, so it never reaches the file view's event; subscribers after the throwing
			// one in the list are not run.
			if (selectionChangeHandler != null)
			{
				try
				{
					selectionChangeHandler(this, e);
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Designer
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Ctor
		/// </summary>
		public ucFileFolderBrowser()
		{
			InitializeComponent();
			fileView1.AfterSelectionChange += new SkySoftware.FileViewControl.AfterSelectionChangeEventHandler(fileView1_AfterSelectionChange);
			SetInitialDir();
		}

		/// <summary>
		/// The folder currently shown in the file view.
		/// </summary>
		public string Directory
		{
			get
			{
				return fileView1.CurrentFolder;
			}	

		}

		/// <summary>
		/// Set the initial folder shown in the file view.
		/// </summary>
		private void SetInitialDir()
		{
			try
			{
				string startupFolder;
				// Chooses the first folder that exists: My Pictures, then My Documents, then the
				// process's current directory. For example, if the My Pictures path does not
				// exist, My Documents is used. If any step throws, CurrentFolder is left
				// unchanged.
				if (System.IO.Directory.Exists(System.Environment.GetFolderPath(Environment.SpecialFolder.MyPictures)) == true)
				{
					startupFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
				}
				else if (System.IO.Directory.Exists(System.Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments)) == true)
				{
					startupFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
				}
				else
				{
					startupFolder = System.Environment.CurrentDirectory;
				}
				fileView1.CurrentFolder = startupFolder;
			}
			catch
			{
			}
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucFileFolderBrowser));
			this.hCFotobookOpen = new TD.Eyefinder.HeaderControl();
			this.fileView1 = new SkySoftware.FileViewControl.FileView();
			this.hcFotoBookNew = new TD.Eyefinder.HeaderControl();
			this.folderView2 = new SkySoftware.FolderViewControl.FolderView();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.hCFotobookOpen.SuspendLayout();
			this.hcFotoBookNew.SuspendLayout();
			this.SuspendLayout();
			// 
			// hCFotobookOpen
			// 
			this.hCFotobookOpen.BackColor = System.Drawing.SystemColors.HighlightText;
			this.hCFotobookOpen.Controls.Add(this.fileView1);
			this.hCFotobookOpen.Dock = System.Windows.Forms.DockStyle.Fill;
			this.hCFotobookOpen.HeaderFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.hCFotobookOpen.HeaderStyle = TD.Eyefinder.HeaderStyle.Simple;
			this.hCFotobookOpen.Location = new System.Drawing.Point(0, 152);
			this.hCFotobookOpen.Name = "hCFotobookOpen";
			this.hCFotobookOpen.Size = new System.Drawing.Size(512, 352);
			this.hCFotobookOpen.TabIndex = 4;
			this.hCFotobookOpen.Text = "Bilder";
			this.hCFotobookOpen.Click += new System.EventHandler(this.hCFotobookOpen_Click);
			// 
			// fileView1
			// 
			this.fileView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fileView1.FilePattern = "*.jpg;*.tif*;*.jpeg;*.png";
			this.fileView1.Location = new System.Drawing.Point(0, 18);
			this.fileView1.Name = "fileView1";
			this.fileView1.ShowContextMenus = false;
			this.fileView1.Size = new System.Drawing.Size(512, 334);
			this.fileView1.StartingPIDL = ((SkySoftware.FileViewControl.PIDL)(resources.GetObject("fileView1.StartingPIDL")));
			this.fileView1.TabIndex = 0;
			this.fileView1.Text = "fileView1";
			this.fileView1.ViewStyle = SkySoftware.FileViewControl.ViewStyles.List;
			// 
			// hcFotoBookNew
			// 
			this.hcFotoBookNew.BackColor = System.Drawing.SystemColors.HighlightText;
			this.hcFotoBookNew.Controls.Add(this.folderView2);
			this.hcFotoBookNew.Dock = System.Windows.Forms.DockStyle.Top;
			this.hcFotoBookNew.HeaderFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.hcFotoBookNew.HeaderStyle = TD.Eyefinder.HeaderStyle.Simple;
			this.hcFotoBookNew.Location = new System.Drawing.Point(0, 0);
			this.hcFotoBookNew.Name = "hcFotoBookNew";
			this.hcFotoBookNew.Size = new System.Drawing.Size(512, 152);
			this.hcFotoBookNew.TabIndex = 3;
			this.hcFotoBookNew.Text = "Ordner";
			// 
			// folderView2
			// 
			this.folderView2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.folderView2.FileView = this.fileView1;
			this.folderView2.Location = new System.Drawing.Point(0, 18);
			this.folderView2.Name = "folderView2";
			this.folderView2.Size = new System.Drawing.Size(512, 134);
			this.folderView2.TabIndex = 0;
			this.folderView2.Text = "folderView2";
			this.folderView2.AfterSelect += new SkySoftware.FolderViewControl.AfterSelectHandler(this.folderView2_AfterSelect);
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter1.Location = new System.Drawing.Point(0, 152);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(512, 3);
			this.splitter1.TabIndex = 5;
			this.splitter1.TabStop = false;
			// 
			// ucFileFolderBrowser
			// 
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.hCFotobookOpen);
			this.Controls.Add(this.hcFotoBookNew);
			this.Name = "ucFileFolderBrowser";
			this.Size = new System.Drawing.Size(512, 504);
			this.hCFotobookOpen.ResumeLayout(false);
			this.hcFotoBookNew.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void hCFotobookOpen_Click(object sender, System.EventArgs e)
		{
		
		}

		private void folderView2_AfterSelect(object sender, SkySoftware.FolderViewControl.FolderViewEventArgs e)
		{

		}

		private void fileView1_AfterSelectionChange(object sender, SkySoftware.FileViewControl.FileViewEventArgs e)
		{
			// Every file selection change becomes a new, empty EventArgs, so subscribers get no
			// data from the FileViewEventArgs.
			this.OnSelectionChange(new System.EventArgs());
		}
	}
}

/*
 * Hosts a page-layout designer control in a window with menus, toolbars, task panes that list
 * layout, background and cover templates, and a folder browser whose selection count appears in
 * the status bar. Every toolbar and menu click goes to ultraToolbarsManager1_ToolClick, which
 * turns the tool key into a number through a lookup table and calls a small wrapper that mostly
 * forwards to layoutDesigner1. The three template DataSets are set from outside, and the template
 * panes are rebuilt from them on LoadProject, on each page change and after a new template is
 * saved, filtered by the page size in millimetres. Shared state includes isCover, which tracks
 * whether the cover pane is active, blnPreparingMenu, which blocks clicks while the edit menu is
 * being prepared, and two mouse points, one used for dragging and one for placing new boxes.
 * Saving writes .ndw project files, and online ordering raises AddToBasket only once no unsaved
 * changes are left.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using SkySoftware.ShellObjects;
using System.Threading;
using System.Drawing.Imaging;
using Infragistics.Win.UltraWinToolbars;
using FoxBurnerNet;

namespace calvato
{
	/// <summary>
	/// The designer window: it owns layoutDesigner1, builds the template panes and turns menu
	/// commands into designer calls.
	/// </summary>
	public class formDesigner : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ImageList imageList;
		#region Add to basket Event 

		/// <summary>
		/// Backing delegate for AddToBasket; the add and remove accessors combine and remove
		/// handlers on it explicitly.
		/// </summary>
		EventHandler AddToBasketEvent;
		internal event EventHandler AddToBasket 
		{
			add 
			{
				AddToBasketEvent = (EventHandler)Delegate.Combine(AddToBasketEvent, value);
			}
			remove 
			{
				AddToBasketEvent = (EventHandler)Delegate.Remove(AddToBasketEvent, value);
			}
		}
		/// <summary>
		/// Raises AddToBasket with this form as sender; any exception thrown by a handler is
		/// swallowed here, so OrderOnline never sees it.
		/// </summary>
		internal virtual void OnAddToBasket(EventArgs e) 
		{
			if (this != null) 
			{
				try 
				{
					if (AddToBasketEvent !=null) AddToBasketEvent(this,e);
				}
				catch {}
			}
		}


		#endregion

		#region EventArgs
		#endregion

		#region Designer variables
		/// <summary>
		/// Copy of the value last passed to layoutDesigner1 through DesignType.
		/// </summary>
		private DesignTypes m_DesignType;
		#endregion 

		#region Template variables
		/// <summary>
		/// Template sources read by ReloadTemplates: each needs a "Category" table with
		/// CategoryName and a "TemplateDescription" table with Category, Key, Text, PreviewImage,
		/// WidthInMM and HeightInMM columns.
		/// </summary>
		System.Data.DataSet dsLayout;
		System.Data.DataSet dsBackground;
		System.Data.DataSet dsCover;
		#endregion

		#region Control variables
		/// <summary>
		/// Last known checked state of the "Inhalt einpassen" tool, written by ToggleFitIn and
		/// PrepareFitInCheckState.
		/// </summary>
		bool blnCurrentCheckState = false;
		/// <summary>
		/// Set in the constructor to the "templates" folder under the application's startup path
		/// and handed to the designer.
		/// </summary>
		string TEMPLATE_ROOT="";
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
		private System.Windows.Forms.Panel formDesigner_Fill_Panel;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _formDesigner_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _formDesigner_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _formDesigner_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _formDesigner_Toolbars_Dock_Area_Bottom;
		private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar exBarLayout;
		private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar exBarBackground;
		private ucFileFolderBrowser ucFileFolderBrowser1;
		private Infragistics.Win.UltraWinStatusBar.UltraStatusBar ultraStatusBar1;
		private SmartDesigner.LayoutDesigner layoutDesigner1;
		private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar exBarCover;
		/// <summary>
		/// True while the cover pane is the active one, that is after PopulateToolbarTemplates saw
		/// a negative CurrentPage; it makes the pane switch happen only when moving between cover
		/// and inner pages.
		/// </summary>
		private bool isCover = false;
		private System.Windows.Forms.ToolTip m_ToolTip;
		#endregion

		#region Properties
		/// <summary>
		/// Setting these template properties does not refresh any pane; the new data shows at the
		/// next ReloadTemplate call, for example in LoadProject.
		/// </summary>
		public System.Data.DataSet TemplateLayout 
		{
			get 
			{
				return dsLayout;
			}
			set 
			{
				dsLayout = value;
			}
		}
		public System.Data.DataSet TemplateBackground 
		{
			get 
			{
				return dsBackground;
			}
			set 
			{
				dsBackground = value;
			}
		}
		public System.Data.DataSet TemplateCover 
		{
			get 
			{
				return dsCover;
			}
			set 
			{
				dsCover = value;
			}
		}

		/// <summary>
		/// Read straight from layoutDesigner1; Save(bool) turns a null value into an empty string,
		/// and an empty value means the project has never been saved.
		/// </summary>
		internal string  FileName
		{
			get 
			{
				return layoutDesigner1.FileName;
			}
		}


		#endregion


		#region Reload methods

		/// <summary>
		/// The third argument of each ReloadTemplates call is the key of the task-pane tool whose
		/// visibility follows the result.
		/// </summary>
		private void ReloadTemplateLayout () 
		{
			ReloadTemplates( exBarLayout, dsLayout, "Layout");
		}

		private void ReloadTemplateBackground () 
		{
			ReloadTemplates( exBarBackground, dsBackground, "Hintergrund");
		}

		private void ReloadTemplateCover () 
		{
			ReloadTemplates( exBarCover, dsCover, "Umschlag");
		}

		/// <summary>
		/// Rebuilds one explorer bar from a template DataSet: categories are walked in name order,
		/// and for each one the rows whose size matches the current page exactly, or that are 0 by
		/// 0 and so format independent, become items in a group named after the category. Example:
		/// on a 210 by 297 mm page a row of 210/297 and a row of 0/0 are listed, and a row of
		/// 148/210 is not.
		/// </summary>
		private void ReloadTemplates(Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar myBar, System.Data.DataSet ds, string ToolBarKey) 
		{
			// Counts items over all groups; it decides whether the pane tool is shown.
			int ItemCount = 0;
			
			string OldCategoryName = "";
			try 
			{
				// Cleared first so that repeated reloads do not stack duplicate groups.
				myBar.Groups.Clear();
				// An empty filter selects every row; sorting by CategoryName puts duplicate names
				// next to each other, and the OldCategoryName check below relies on that to handle
				// each name once.
				DataRow[] rowCategories = ds.Tables["Category"].Select("","CategoryName");
				foreach (DataRow rowCategory in rowCategories) 
				{
					if ( OldCategoryName != rowCategory["CategoryName"].ToString()) 
					{
						OldCategoryName = rowCategory["CategoryName"].ToString();
						// Single quotes in the category name are doubled so the DataTable
						// expression stays valid; "like" without a wildcard matches the whole
						// name.
						string strFilter = "Category like '" + rowCategory["CategoryName"].ToString().Replace("'", "''") + "' and ((WidthInMM=" + layoutDesigner1.CurrentSizeInMM.Width + " and HeightInMM=" + layoutDesigner1.CurrentSizeInMM.Height + ")  or (WidthInMM=0 and HeightInMM=0))";
						DataRow[] TemplateDescriptionRows = ds.Tables["TemplateDescription"].Select(strFilter, "Text");
						// A group is created only when the category has at least one matching
						// template, so empty categories never appear.
						if (TemplateDescriptionRows.Length >0) 
						{
							Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup myGroup = myBar.Groups.Add(rowCategory["CategoryName"].ToString(), rowCategory["CategoryName"].ToString());
							foreach (DataRow rowTemplateDescriptionRow in TemplateDescriptionRows) 
							{
								Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem myItem = null;
								try 
								{
									// The item key comes from the Key column, and the drag
									// handlers later pass that key as a file path in a FileDrop,
									// so Key has to name something the designer can open.
									myItem = myGroup.Items.Add(rowTemplateDescriptionRow["Key"].ToString(), rowTemplateDescriptionRow["Text"].ToString());
								}
								catch (Exception eeee) 
								{
									Console.WriteLine (eeee.Message);
								}
								// The preview comes from the file path in PreviewImage; if loading
								// it throws, the outer catch ends the whole rebuild and the rest
								// of the items stay unlisted.
								myItem.Settings.AppearancesLarge.Appearance.Image= Image.FromFile(rowTemplateDescriptionRow["PreviewImage"].ToString());
								ItemCount++;
							}
						}
					}
				}
			}
			catch (Exception ee) 
			{
				// Errors are only written to the console; the bar keeps whatever was built before
				// the failure.
				Console.WriteLine (ee.Message);
			}

			// With no matching template, for example for an unusual page size, the task-pane tool
			// is hidden instead of showing an empty pane.
			if (ItemCount==0) 
			{
				ultraToolbarsManager1.Tools[ToolBarKey].SharedProps.Visible = false;
			}
			else 
			{
				ultraToolbarsManager1.Tools[ToolBarKey].SharedProps.Visible = true;
				// With two or more groups the first one is collapsed; a single group is left as it
				// is.
				if (myBar.Groups.Count > 1) 
				{
					myBar.Groups[0].Expanded = false;
				}
			}

		}

		#endregion


		private void SetInitialDir () 
		{
			try 
			{
				if(Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures)))
				{
					Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
				}
				else if (Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments))) 
				{
					Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
				}
				else 
				{
					Environment.CurrentDirectory.ToString();
				}
			}
			catch 
			{
			}
		}


		/// <summary>
		/// InitializeComponent has to run first because it creates the panel, browser, explorer
		/// bars and toolbar manager that the following lines use; layoutDesigner1 itself is created
		/// here, fills the panel and gets the template root before any handlers are attached.
		/// </summary>
		public formDesigner()
		{
			InitializeComponent();
			this.layoutDesigner1 = new SmartDesigner.LayoutDesigner();
			this.layoutDesigner1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layoutDesigner1.Name = "layoutDesigner1";
			this.formDesigner_Fill_Panel.Controls.Add(this.layoutDesigner1);
			TEMPLATE_ROOT = Path.Combine(Application.StartupPath, "templates");
			this.layoutDesigner1.TemplateRootDirectory = TEMPLATE_ROOT;
			this.layoutDesigner1.PageChanged += new System.EventHandler(this.layoutDesigner1_PageChanged);
			this.ucFileFolderBrowser1.SelectionChange += new System.EventHandler(this.ucFileFolderBrowser1_SelectionChange);
			this.exBarBackground.ItemDragging += new Infragistics.Win.UltraWinExplorerBar.CancelableItemEventHandler(this.exBarBackground_ItemDragging);
			this.exBarLayout.ItemDragging += new Infragistics.Win.UltraWinExplorerBar.CancelableItemEventHandler(this.exBarLayout_ItemDragging);
			this.exBarCover.ItemDragging += new Infragistics.Win.UltraWinExplorerBar.CancelableItemEventHandler(this.exBarCover_ItemDragging);
			this.exBarBackground.MouseDown += new System.Windows.Forms.MouseEventHandler(this.exBar_MouseDown);
			this.exBarLayout.MouseDown += new System.Windows.Forms.MouseEventHandler(this.exBar_MouseDown);
			this.exBarCover.MouseDown += new System.Windows.Forms.MouseEventHandler(this.exBar_MouseDown);
			// This is a second BeforeToolDropdown handler; the one attached in InitializeComponent
			// prepares the edit menu, and this one records the mouse position for new boxes.
			this.ultraToolbarsManager1.BeforeToolDropdown += new Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventHandler(this.formDesigner_BeforeToolDropdown);
			// Right-clicking the designer opens the "Bearbeiten" popup, so the context menu and
			// the main edit menu share one tool key and one preparation step.
			this.ultraToolbarsManager1.SetContextMenuUltra(this.layoutDesigner1, "Bearbeiten");
		}

		/// <summary>
		/// Records where the mouse went down inside an explorer bar; the drag handlers pass this
		/// point to ItemFromPoint to find the dragged item.
		/// </summary>
		private void exBar_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			lastMouseDown = new Point(e.X, e.Y);
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// If there are unsaved changes, the user is asked before closing. On Cancel, or when
			// the save dialog is cancelled, the form stays open.
			if (layoutDesigner1.WasChanged) 
			{
				// The prompt names the current file, or "Unbenannt.ndw" when the project has no
				// file yet.
				string strFileName = "";
				if (FileName.Length > 0) 
				{
					strFileName = FileName;
				}
				else 
				{
					strFileName = "Unbenannt.ndw";
				}
				DialogResult myResult = MessageBox.Show("Die Datei " + strFileName + " wurde nicht gespeichert. Wollen Sie vor dem Schließen Speichern?","Datei " + strFileName + " Speichern?",MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question );
				switch(myResult) 
				{
					case DialogResult.Cancel:
						e.Cancel = true;
						return;
					case DialogResult.Yes:
						// Save may open the save dialog for an unnamed project, and cancelling
						// that dialog keeps the window open.
						if (!Save()) 
						{
							e.Cancel = true;
							return;
						}
						break;
				}
			}
			base.OnClosing(e);
		}

		/// <summary>
		/// components owns the image list and the toolbar manager, both created with
		/// this.components, so disposing it frees them as well.
		/// </summary>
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
		/// The tool keys created here are the strings that ToolClick, PrepareLockStateMenu,
		/// SetContextMenuEnabledState and the other lookups use; a key renamed here has to be
		/// renamed there too, or the indexers will fail.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(formDesigner));
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("menuBarMain");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool PopupMenu_Datei = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Datei");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool PopupMenu_Bearbeiten = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Bearbeiten");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool PopupMenu_Ansicht = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Ansicht");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool PopupMenu_ProfiMode = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ProfiMode");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool PopupMenu_Hilfe = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("?");
			Infragistics.Win.UltraWinToolbars.UltraTaskPaneToolbar ultraTaskPaneToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraTaskPaneToolbar("Navigation");
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.TaskPaneTool TasPane_Layout = new Infragistics.Win.UltraWinToolbars.TaskPaneTool("Layout");
			Infragistics.Win.UltraWinToolbars.TaskPaneTool TasPane_Hintergrund = new Infragistics.Win.UltraWinToolbars.TaskPaneTool("Hintergrund");
			Infragistics.Win.UltraWinToolbars.TaskPaneTool TasPane_Umschlag = new Infragistics.Win.UltraWinToolbars.TaskPaneTool("Umschlag");
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar3 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Standard");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_Speichern = new Infragistics.Win.UltraWinToolbars.ButtonTool("Speichern");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_OnlineBestellen = new Infragistics.Win.UltraWinToolbars.ButtonTool("Online bestellen");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_PackAndGo = new Infragistics.Win.UltraWinToolbars.ButtonTool("Pack and go");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_AddPages = new Infragistics.Win.UltraWinToolbars.ButtonTool("Seiten hinzufügen");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_RemovePages = new Infragistics.Win.UltraWinToolbars.ButtonTool("Seiten entfernen");
			Infragistics.Win.UltraWinToolbars.UltraTaskPaneToolbar ultraTaskPaneToolbar2 = new Infragistics.Win.UltraWinToolbars.UltraTaskPaneToolbar("FolderBrowser");
			Infragistics.Win.UltraWinToolbars.TaskPaneTool TastPane_FolderBrowser = new Infragistics.Win.UltraWinToolbars.TaskPaneTool("FolderBrowser");
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar2 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Toolbox");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool_AddPicture = new Infragistics.Win.UltraWinToolbars.ButtonTool("Neue Bildbox");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_AddText = new Infragistics.Win.UltraWinToolbars.ButtonTool("Neue Textbox");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_DeletePlaceholder = new Infragistics.Win.UltraWinToolbars.ButtonTool("Platzhalter löschen");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool PopupMenu_EditTools = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Bearbeiten");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_Undo = new Infragistics.Win.UltraWinToolbars.ButtonTool("Rückgängig");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_Redo = new Infragistics.Win.UltraWinToolbars.ButtonTool("Wiederherstellen");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_MarkAll = new Infragistics.Win.UltraWinToolbars.ButtonTool("Alles markieren");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_Unmark = new Infragistics.Win.UltraWinToolbars.ButtonTool("Markierung aufheben");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool PopupButTool_RotateCont = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("InhaltDrehen");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_EditCont = new Infragistics.Win.UltraWinToolbars.ButtonTool("Inhalt bearbeiten...");
			Infragistics.Win.UltraWinToolbars.StateButtonTool ButTool_FitIn = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Inhalt einpassen","");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_DeleteContent = new Infragistics.Win.UltraWinToolbars.ButtonTool("Inhalt löschen");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_AddPictureBox = new Infragistics.Win.UltraWinToolbars.ButtonTool("Neue Bildbox");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_AddTextBox = new Infragistics.Win.UltraWinToolbars.ButtonTool("Neue Textbox");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool PopupButTool_RotateContainer = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Platzhalter drehen...");
			Infragistics.Win.UltraWinToolbars.StateButtonTool ButTool_Autofit = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Platzhalter anpassen","");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_DeletePlaceholderContext = new Infragistics.Win.UltraWinToolbars.ButtonTool("Platzhalter löschen");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool PopupButTool_Order = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Reihenfolge...");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_UnlockMenu = new Infragistics.Win.UltraWinToolbars.ButtonTool("Objekt freigeben");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_Lock = new Infragistics.Win.UltraWinToolbars.ButtonTool("Objekt sperren");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_UseImageAsBGPopup = new Infragistics.Win.UltraWinToolbars.ButtonTool("Bild als Hintergrund verwenden");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_SaveBGImg = new Infragistics.Win.UltraWinToolbars.ButtonTool("Hintergrund als Vorlage speichern");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_SaveLayout = new Infragistics.Win.UltraWinToolbars.ButtonTool("Layout als Vorlage speichern");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_Properties = new Infragistics.Win.UltraWinToolbars.ButtonTool("Eigenschaften bearbeiten");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_PageProps = new Infragistics.Win.UltraWinToolbars.ButtonTool("Seiteneigenschaften");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool PopupButTool_View = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Ansicht");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool_Preview = new Infragistics.Win.UltraWinToolbars.ButtonTool("Vorschau");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_Delete = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
			Infragistics.Win.UltraWinToolbars.TaskPaneTool TasPane_LayoutVorlage = new Infragistics.Win.UltraWinToolbars.TaskPaneTool("Layout");
			Infragistics.Win.UltraWinToolbars.TaskPaneTool TasPane_HintergrundBild = new Infragistics.Win.UltraWinToolbars.TaskPaneTool("Hintergrund");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_PreviewPopUp = new Infragistics.Win.UltraWinToolbars.ButtonTool("Vorschau");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_UndoCont = new Infragistics.Win.UltraWinToolbars.ButtonTool("Rückgängig");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_RedoCont = new Infragistics.Win.UltraWinToolbars.ButtonTool("Wiederherstellen");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_MarkAllCont = new Infragistics.Win.UltraWinToolbars.ButtonTool("Alles markieren");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_UnmarkCont = new Infragistics.Win.UltraWinToolbars.ButtonTool("Markierung aufheben");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool ButTool_RotateContCont = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("InhaltDrehen");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_RotateRight = new Infragistics.Win.UltraWinToolbars.ButtonTool("Im Uhrzeigersinn drehen");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_RotateLeft = new Infragistics.Win.UltraWinToolbars.ButtonTool("Gegen den Uhrzeigersinn drehen");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool_AddTextBoxCont = new Infragistics.Win.UltraWinToolbars.ButtonTool("Neue Textbox");
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.PopupMenuTool PopupButTool_RotateContainerCont = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Platzhalter drehen...");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_RotateRightContainer = new Infragistics.Win.UltraWinToolbars.ButtonTool("Platzhalter im Uhrzeigersinn drehen");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_RotateLeftContainer = new Infragistics.Win.UltraWinToolbars.ButtonTool("Platzhalter gegen den Uhrzeigersinn drehen");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_DeleteContainerCont = new Infragistics.Win.UltraWinToolbars.ButtonTool("Platzhalter löschen");
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.PopupMenuTool ButTool_OrderCont = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Reihenfolge...");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_ToFront = new Infragistics.Win.UltraWinToolbars.ButtonTool("In den Vordergrund");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_ToBack = new Infragistics.Win.UltraWinToolbars.ButtonTool("In den Hintergrund");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_Forward = new Infragistics.Win.UltraWinToolbars.ButtonTool("Eine Ebene nach vorne");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_Back = new Infragistics.Win.UltraWinToolbars.ButtonTool("Eine Ebene nach hinten");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_LockCont = new Infragistics.Win.UltraWinToolbars.ButtonTool("Objekt sperren");
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool_DeleteContent1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Inhalt löschen");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool_AddPictureBoxPopUp = new Infragistics.Win.UltraWinToolbars.ButtonTool("Neue Bildbox");
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_RotateRightContPop = new Infragistics.Win.UltraWinToolbars.ButtonTool("Im Uhrzeigersinn drehen");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_RotateLeftContPopUp = new Infragistics.Win.UltraWinToolbars.ButtonTool("Gegen den Uhrzeigersinn drehen");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_EditContentPopUp = new Infragistics.Win.UltraWinToolbars.ButtonTool("Inhalt bearbeiten...");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_RotateRightContainerPop = new Infragistics.Win.UltraWinToolbars.ButtonTool("Platzhalter im Uhrzeigersinn drehen");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_RotateLeftContainerPopUp = new Infragistics.Win.UltraWinToolbars.ButtonTool("Platzhalter gegen den Uhrzeigersinn drehen");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_ToFrontPopUp = new Infragistics.Win.UltraWinToolbars.ButtonTool("In den Vordergrund");
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_ToBackPopUp = new Infragistics.Win.UltraWinToolbars.ButtonTool("In den Hintergrund");
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_ForwardPopUp = new Infragistics.Win.UltraWinToolbars.ButtonTool("Eine Ebene nach vorne");
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_BackPopUp = new Infragistics.Win.UltraWinToolbars.ButtonTool("Eine Ebene nach hinten");
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.PopupMenuTool PopupMenu_File = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Datei");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool_File_Save = new Infragistics.Win.UltraWinToolbars.ButtonTool("Speichern");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool_File_SaveAs = new Infragistics.Win.UltraWinToolbars.ButtonTool("Speichern unter...");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool_File_SaveAndClose = new Infragistics.Win.UltraWinToolbars.ButtonTool("Speichern und Schließen");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool_File_Order = new Infragistics.Win.UltraWinToolbars.ButtonTool("Online bestellen");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool_File_Cancel = new Infragistics.Win.UltraWinToolbars.ButtonTool("Schliessen");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_Save = new Infragistics.Win.UltraWinToolbars.ButtonTool("Speichern");
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_SaveAs = new Infragistics.Win.UltraWinToolbars.ButtonTool("Speichern unter...");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_UseImageAsBG = new Infragistics.Win.UltraWinToolbars.ButtonTool("Bild als Hintergrund verwenden");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool PopupButTool_SaveTemplate = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Vorlage");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_SaveBGasTemplate1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Hintergrund als Vorlage speichern");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_SaveBGasTemplate = new Infragistics.Win.UltraWinToolbars.ButtonTool("Hintergrund als Vorlage speichern");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_SaveLayoutasTemplate = new Infragistics.Win.UltraWinToolbars.ButtonTool("Layout als Vorlage speichern");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_SaveLayoutWithContentas = new Infragistics.Win.UltraWinToolbars.ButtonTool("Layout mit Bildern als Vorlage speichern");
			Infragistics.Win.UltraWinToolbars.StateButtonTool ButTool_AutofitPopUp = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Platzhalter anpassen","");
			Infragistics.Win.UltraWinToolbars.StateButtonTool ButTool_FitInPopUp = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Inhalt einpassen","");
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.PopupMenuTool PopupMenu_ProfiMode1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ProfiMode");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool_Proficode = new Infragistics.Win.UltraWinToolbars.ButtonTool("Enable Profi Functions");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool_ProfiMode = new Infragistics.Win.UltraWinToolbars.ButtonTool("Enable Profi Functions");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_Unlock = new Infragistics.Win.UltraWinToolbars.ButtonTool("Objekt freigeben");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_Properties1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Eigenschaften bearbeiten");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_PageProperties = new Infragistics.Win.UltraWinToolbars.ButtonTool("Seiteneigenschaften");
			Infragistics.Win.UltraWinToolbars.TaskPaneTool TastPane_FolderBrowser1 = new Infragistics.Win.UltraWinToolbars.TaskPaneTool("FolderBrowser");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool_Basket = new Infragistics.Win.UltraWinToolbars.ButtonTool("Online bestellen");
			Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool_File_SaveClose = new Infragistics.Win.UltraWinToolbars.ButtonTool("Speichern und Schließen");
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool_SaveCloseAndOrderOnline = new Infragistics.Win.UltraWinToolbars.ButtonTool("Schließen und online bestellen");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool_SaveCloseCancel = new Infragistics.Win.UltraWinToolbars.ButtonTool("Schliessen");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_PackAndGo1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Pack and go");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_AddPageCont = new Infragistics.Win.UltraWinToolbars.ButtonTool("Seiten hinzufügen");
			Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_RemovePageCont = new Infragistics.Win.UltraWinToolbars.ButtonTool("Seiten entfernen");
			Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.PopupMenuTool PopupButTool_Help = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("?");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_InfoOnline2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("calvato Demo Online");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_Info = new Infragistics.Win.UltraWinToolbars.ButtonTool("Info");
			Infragistics.Win.UltraWinToolbars.TaskPaneTool TasPane_Cover = new Infragistics.Win.UltraWinToolbars.TaskPaneTool("Umschlag");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_InfoOnline = new Infragistics.Win.UltraWinToolbars.ButtonTool("calvato Demo Online");
			Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool ButTool_Help_Info = new Infragistics.Win.UltraWinToolbars.ButtonTool("Info");
			this.exBarLayout = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar();
			this.exBarBackground = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar();
			this.ucFileFolderBrowser1 = new ucFileFolderBrowser();
			this.exBarCover = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this.formDesigner_Fill_Panel = new System.Windows.Forms.Panel();
			this._formDesigner_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._formDesigner_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._formDesigner_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._formDesigner_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.ultraStatusBar1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
			((System.ComponentModel.ISupportInitialize)(this.exBarLayout)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.exBarBackground)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.exBarCover)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
			this.formDesigner_Fill_Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// exBarLayout
			// 
			this.exBarLayout.GroupSettings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.Flat;
			this.exBarLayout.ImageSizeLarge = new System.Drawing.Size(64, 64);
			this.exBarLayout.ImageSizeSmall = new System.Drawing.Size(32, 32);
			this.exBarLayout.ItemSettings.AllowDragCopy = Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.All;
			this.exBarLayout.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
			this.exBarLayout.Location = new System.Drawing.Point(608, 144);
			this.exBarLayout.Name = "exBarLayout";
			this.exBarLayout.ShowDefaultContextMenu = false;
			this.exBarLayout.Style = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarStyle.Outlook;
			this.exBarLayout.TabIndex = 34;
			this.exBarLayout.ViewStyle = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarViewStyle.Outlook;
			this.exBarLayout.ItemDoubleClick += new Infragistics.Win.UltraWinExplorerBar.ItemDoubleClickEventHandler(this.exBarLayout_ItemDoubleClick);
			this.exBarLayout.ItemClick += new Infragistics.Win.UltraWinExplorerBar.ItemClickEventHandler(this.exBarLayout_ItemClick);
			// 
			// exBarBackground
			// 
			this.exBarBackground.GroupSettings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.Flat;
			this.exBarBackground.ImageSizeLarge = new System.Drawing.Size(64, 64);
			this.exBarBackground.ImageSizeSmall = new System.Drawing.Size(32, 32);
			this.exBarBackground.ItemSettings.AllowDragCopy = Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.All;
			this.exBarBackground.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
			this.exBarBackground.Location = new System.Drawing.Point(616, 280);
			this.exBarBackground.Name = "exBarBackground";
			this.exBarBackground.ShowDefaultContextMenu = false;
			this.exBarBackground.Style = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarStyle.Outlook;
			this.exBarBackground.TabIndex = 35;
			this.exBarBackground.ViewStyle = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarViewStyle.Outlook;
			this.exBarBackground.ItemDoubleClick += new Infragistics.Win.UltraWinExplorerBar.ItemDoubleClickEventHandler(this.exBarBackground_ItemDoubleClick);
			this.exBarBackground.ItemClick += new Infragistics.Win.UltraWinExplorerBar.ItemClickEventHandler(this.exBarBackground_ItemClick);
			// 
			// ucFileFolderBrowser1
			// 
			this.ucFileFolderBrowser1.Location = new System.Drawing.Point(8, 112);
			this.ucFileFolderBrowser1.Name = "ucFileFolderBrowser1";
			this.ucFileFolderBrowser1.Size = new System.Drawing.Size(184, 368);
			this.ucFileFolderBrowser1.TabIndex = 40;
			// 
			// exBarCover
			// 
			this.exBarCover.GroupSettings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.Flat;
			this.exBarCover.ImageSizeLarge = new System.Drawing.Size(64, 64);
			this.exBarCover.ImageSizeSmall = new System.Drawing.Size(32, 32);
			this.exBarCover.ItemSettings.AllowDragCopy = Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.All;
			this.exBarCover.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
			this.exBarCover.Location = new System.Drawing.Point(648, 112);
			this.exBarCover.Name = "exBarCover";
			this.exBarCover.ShowDefaultContextMenu = false;
			this.exBarCover.Style = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarStyle.Outlook;
			this.exBarCover.TabIndex = 46;
			this.exBarCover.ViewStyle = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarViewStyle.Outlook;
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(320, 472);
			this.button1.Name = "button1";
			this.button1.TabIndex = 28;
			this.button1.Text = "button1";
			this.button1.Visible = false;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(232, 472);
			this.button2.Name = "button2";
			this.button2.TabIndex = 33;
			this.button2.Text = "button2";
			this.button2.Visible = false;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// ultraToolbarsManager1
			// 
			this.ultraToolbarsManager1.AlwaysShowFullMenus = true;
			this.ultraToolbarsManager1.DesignerFlags = 1;
			this.ultraToolbarsManager1.DockWithinContainer = this;
			this.ultraToolbarsManager1.ImageListSmall = this.imageList;
			this.ultraToolbarsManager1.MenuAnimationStyle = Infragistics.Win.UltraWinToolbars.MenuAnimationStyle.Fade;
			this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
			this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
			ultraToolbar1.DockedColumn = 0;
			ultraToolbar1.DockedRow = 0;
			ultraToolbar1.FloatingSize = new System.Drawing.Size(169, 41);
			ultraToolbar1.IsMainMenuBar = true;
			ultraToolbar1.Text = "Hauptmenü";
			PopupMenu_Ansicht.InstanceProps.Visible = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																							  PopupMenu_Datei,
																							  PopupMenu_Bearbeiten,
																							  PopupMenu_Ansicht,
																							  PopupMenu_ProfiMode,
																							  PopupMenu_Hilfe});
			ultraTaskPaneToolbar1.DockedColumn = 0;
			ultraTaskPaneToolbar1.DockedContentExtent = 205;
			ultraTaskPaneToolbar1.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			ultraTaskPaneToolbar1.DockedRow = 0;
			ultraTaskPaneToolbar1.HomeTaskPaneToolKey = "Layout";
			ultraTaskPaneToolbar1.NavigationButtonStyle = Infragistics.Win.UltraWinToolbars.NavigationButtonStyle.ImageAndRestrictedText;
			appearance7.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
			ultraTaskPaneToolbar1.NavigationMenuSettings.ToolAppearance = appearance7;
			ultraTaskPaneToolbar1.SelectedTaskPaneToolKey = "Hintergrund";
			ultraTaskPaneToolbar1.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			ultraTaskPaneToolbar1.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
			ultraTaskPaneToolbar1.ShowHomeButton = Infragistics.Win.DefaultableBoolean.False;
			ultraTaskPaneToolbar1.Text = "Vorlagen und Hintergründe";
			ultraTaskPaneToolbar1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																									  TasPane_Layout,
																									  TasPane_Hintergrund,
																									  TasPane_Umschlag});
			ultraToolbar3.DockedColumn = 0;
			ultraToolbar3.DockedRow = 1;
			ultraToolbar3.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar3.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar3.Settings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
			ultraToolbar3.Text = "Standard";
			ButTool_AddPages.InstanceProps.IsFirstInGroup = true;
			ultraToolbar3.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																							  ButTool_Speichern,
																							  ButTool_OnlineBestellen,
																							  ButTool_PackAndGo,
																							  ButTool_AddPages,
																							  ButTool_RemovePages});
			ultraTaskPaneToolbar2.DockedColumn = 0;
			ultraTaskPaneToolbar2.DockedContentExtent = 212;
			ultraTaskPaneToolbar2.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			ultraTaskPaneToolbar2.DockedRow = 0;
			ultraTaskPaneToolbar2.HomeTaskPaneToolKey = "FolderBrowser";
			ultraTaskPaneToolbar2.SelectedTaskPaneToolKey = "FolderBrowser";
			ultraTaskPaneToolbar2.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			ultraTaskPaneToolbar2.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
			ultraTaskPaneToolbar2.Text = "FolderBrowser";
			ultraTaskPaneToolbar2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																									  TastPane_FolderBrowser});
			ultraToolbar2.DockedColumn = 0;
			ultraToolbar2.DockedRow = 2;
			ultraToolbar2.FloatingSize = new System.Drawing.Size(420, 24);
			ultraToolbar2.Text = "Toolbox";
			ultraToolbar2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																							  ButtonTool_AddPicture,
																							  ButTool_AddText,
																							  ButTool_DeletePlaceholder});
			this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
																												 ultraToolbar1,
																												 ultraTaskPaneToolbar1,
																												 ultraToolbar3,
																												 ultraTaskPaneToolbar2,
																												 ultraToolbar2});
			PopupMenu_EditTools.SharedProps.Caption = "&Bearbeiten";
			PopupMenu_EditTools.SharedProps.MergeOrder = 90;
			ButTool_MarkAll.InstanceProps.IsFirstInGroup = true;
			PopupButTool_RotateCont.InstanceProps.IsFirstInGroup = true;
			ButTool_FitIn.Checked = true;
			ButTool_AddPictureBox.InstanceProps.IsFirstInGroup = true;
			PopupButTool_RotateContainer.InstanceProps.IsFirstInGroup = true;
			PopupButTool_Order.InstanceProps.IsFirstInGroup = true;
			ButTool_UnlockMenu.InstanceProps.IsFirstInGroup = true;
			ButTool_UseImageAsBGPopup.InstanceProps.IsFirstInGroup = true;
			PopupMenu_EditTools.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																										ButTool_Undo,
																										ButTool_Redo,
																										ButTool_MarkAll,
																										ButTool_Unmark,
																										PopupButTool_RotateCont,
																										ButTool_EditCont,
																										ButTool_FitIn,
																										ButTool_DeleteContent,
																										ButTool_AddPictureBox,
																										ButTool_AddTextBox,
																										PopupButTool_RotateContainer,
																										ButTool_Autofit,
																										ButTool_DeletePlaceholderContext,
																										PopupButTool_Order,
																										ButTool_UnlockMenu,
																										ButTool_Lock,
																										ButTool_UseImageAsBGPopup,
																										ButTool_SaveBGImg,
																										ButTool_SaveLayout,
																										ButTool_Properties,
																										ButTool_PageProps});
			PopupButTool_View.InstanceProps.Visible = Infragistics.Win.DefaultableBoolean.False;
			PopupButTool_View.SharedProps.Caption = "&Ansicht";
			PopupButTool_View.SharedProps.MergeOrder = 110;
			PopupButTool_View.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																									   ButtonTool_Preview});
			ButTool_Delete.SharedProps.Caption = "Löschen";
			TasPane_LayoutVorlage.Control = exBarLayout;
			TasPane_LayoutVorlage.SharedProps.Caption = "Layout";
			TasPane_LayoutVorlage.SharedProps.MergeOrder = 1;
			TasPane_LayoutVorlage.SharedProps.MergeType = Infragistics.Win.UltraWinToolbars.MenuMergeType.Replace;
			TasPane_LayoutVorlage.SharedProps.ShowInCustomizer = false;
			TasPane_HintergrundBild.Control = exBarBackground;
			TasPane_HintergrundBild.SharedProps.Caption = "Hintergrund";
			TasPane_HintergrundBild.SharedProps.MergeOrder = 2;
			TasPane_HintergrundBild.SharedProps.MergeType = Infragistics.Win.UltraWinToolbars.MenuMergeType.Replace;
			TasPane_HintergrundBild.SharedProps.ShowInCustomizer = false;
			ButTool_PreviewPopUp.SharedProps.Caption = "Vorschau";
			ButTool_UndoCont.SharedProps.Caption = "Rückgängig";
			ButTool_UndoCont.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
			ButTool_RedoCont.SharedProps.Caption = "Wiederherstellen";
			ButTool_RedoCont.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftZ;
			ButTool_MarkAllCont.SharedProps.Caption = "Alles markieren";
			ButTool_MarkAllCont.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
			ButTool_UnmarkCont.SharedProps.Caption = "Markierung aufheben";
			ButTool_UnmarkCont.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlD;
			ButTool_RotateContCont.SharedProps.Caption = "Inhalt drehen...";
			ButTool_RotateContCont.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																									   ButTool_RotateRight,
																									   ButTool_RotateLeft});
			appearance9.Image = 12;
			ButtonTool_AddTextBoxCont.SharedProps.AppearancesSmall.Appearance = appearance9;
			ButtonTool_AddTextBoxCont.SharedProps.Caption = "Neue Textbox";
			ButtonTool_AddTextBoxCont.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
			ButtonTool_AddTextBoxCont.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftT;
			PopupButTool_RotateContainerCont.SharedProps.Caption = "Platzhalter drehen...";
			PopupButTool_RotateContainerCont.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																												 ButTool_RotateRightContainer,
																												 ButTool_RotateLeftContainer});
			appearance8.Image = 10;
			ButTool_DeleteContainerCont.SharedProps.AppearancesSmall.Appearance = appearance8;
			ButTool_DeleteContainerCont.SharedProps.Caption = "Platzhalter löschen";
			ButTool_DeleteContainerCont.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
			ButTool_DeleteContainerCont.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlDel;
			ButTool_OrderCont.SharedProps.Caption = "Reihenfolge...";
			ButTool_OrderCont.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																								  ButTool_ToFront,
																								  ButTool_ToBack,
																								  ButTool_Forward,
																								  ButTool_Back});
			appearance10.Image = 13;
			ButTool_LockCont.SharedProps.AppearancesSmall.Appearance = appearance10;
			ButTool_LockCont.SharedProps.Caption = "Objekt sperren";
			ButtonTool_DeleteContent1.SharedProps.Caption = "Inhalt löschen";
			ButtonTool_DeleteContent1.SharedProps.Shortcut = System.Windows.Forms.Shortcut.Del;
			appearance4.Image = 11;
			ButtonTool_AddPictureBoxPopUp.SharedProps.AppearancesSmall.Appearance = appearance4;
			ButtonTool_AddPictureBoxPopUp.SharedProps.Caption = "Neue Bildbox";
			ButtonTool_AddPictureBoxPopUp.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
			ButtonTool_AddPictureBoxPopUp.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftB;
			ButTool_RotateRightContPop.SharedProps.Caption = "Im Uhrzeigersinn drehen";
			ButTool_RotateLeftContPopUp.SharedProps.Caption = "Gegen den Uhrzeigersinn drehen";
			ButTool_EditContentPopUp.SharedProps.Caption = "Inhalt bearbeiten...";
			ButTool_RotateRightContainerPop.SharedProps.Caption = "Im Uhrzeigersinn drehen";
			ButTool_RotateLeftContainerPopUp.SharedProps.Caption = "Gegen den Uhrzeigersinn drehen";
			appearance1.Image = 17;
			ButTool_ToFrontPopUp.SharedProps.AppearancesSmall.Appearance = appearance1;
			ButTool_ToFrontPopUp.SharedProps.Caption = "In den Vordergrund";
			appearance2.Image = 19;
			ButTool_ToBackPopUp.SharedProps.AppearancesSmall.Appearance = appearance2;
			ButTool_ToBackPopUp.SharedProps.Caption = "In den Hintergrund";
			appearance5.Image = 16;
			ButTool_ForwardPopUp.SharedProps.AppearancesSmall.Appearance = appearance5;
			ButTool_ForwardPopUp.SharedProps.Caption = "Eine Ebene nach vorne";
			appearance6.Image = 18;
			ButTool_BackPopUp.SharedProps.AppearancesSmall.Appearance = appearance6;
			ButTool_BackPopUp.SharedProps.Caption = "Eine Ebene nach hinten";
			PopupMenu_File.SharedProps.Caption = "&Datei";
			ButtonTool_File_Save.InstanceProps.IsFirstInGroup = true;
			ButtonTool_File_SaveAndClose.InstanceProps.IsFirstInGroup = true;
			ButtonTool_File_Order.InstanceProps.IsFirstInGroup = true;
			ButtonTool_File_Cancel.InstanceProps.IsFirstInGroup = true;
			PopupMenu_File.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																									ButtonTool_File_Save,
																									ButtonTool_File_SaveAs,
																									ButtonTool_File_SaveAndClose,
																									ButtonTool_File_Order,
																									ButtonTool_File_Cancel});
			appearance3.Image = 3;
			ButTool_Save.SharedProps.AppearancesSmall.Appearance = appearance3;
			ButTool_Save.SharedProps.Caption = "&Speichern";
			ButTool_Save.SharedProps.MergeOrder = 7;
			ButTool_Save.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			ButTool_SaveAs.SharedProps.Caption = "Speichern unter...";
			ButTool_SaveAs.SharedProps.MergeOrder = 8;
			ButTool_UseImageAsBG.SharedProps.Caption = "Bild als Hintergrund verwenden";
			PopupButTool_SaveTemplate.SharedProps.Caption = "Vorlage";
			PopupButTool_SaveTemplate.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																										  ButTool_SaveBGasTemplate1});
			ButTool_SaveBGasTemplate.SharedProps.Caption = "Hintergrund als Vorlage speichern";
			ButTool_SaveLayoutasTemplate.SharedProps.Caption = "Layout als Vorlage speichern";
			ButTool_SaveLayoutWithContentas.SharedProps.Caption = "Layout mit Inhalt als Vorlage speichern";
			ButTool_AutofitPopUp.SharedProps.Caption = "Platzhalter anpassen";
			ButTool_FitInPopUp.Checked = true;
			appearance11.Image = ((System.Drawing.Image)(resources.GetObject("appearance11.Image")));
			ButTool_FitInPopUp.SharedProps.AppearancesSmall.PressedAppearance = appearance11;
			ButTool_FitInPopUp.SharedProps.Caption = "Inhalt einpassen";
			ButTool_FitInPopUp.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
			PopupMenu_ProfiMode1.InstanceProps.Visible = Infragistics.Win.DefaultableBoolean.False;
			PopupMenu_ProfiMode1.SharedProps.Caption = "ProfiMode";
			PopupMenu_ProfiMode1.SharedProps.Visible = false;
			PopupMenu_ProfiMode1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																										  ButtonTool_Proficode});
			ButtonTool_ProfiMode.SharedProps.Caption = "Enable Profi Mode";
			ButtonTool_ProfiMode.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftF12;
			ButTool_Unlock.SharedProps.Caption = "Objekt freigeben";
			ButTool_Properties1.SharedProps.Caption = "Platzhalter-Eigenschaften...";
			ButTool_Properties1.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftE;
			ButTool_PageProperties.SharedProps.Caption = "Seiteneigenschaften";
			TastPane_FolderBrowser1.Control = this.ucFileFolderBrowser1;
			TastPane_FolderBrowser1.SharedProps.Caption = "Bilder";
			TastPane_FolderBrowser1.SharedProps.ShowInCustomizer = false;
			appearance27.Image = 24;
			ButtonTool_Basket.SharedProps.AppearancesSmall.Appearance = appearance27;
			ButtonTool_Basket.SharedProps.Caption = "In den Warenkorb";
			appearance17.Image = 21;
			ButtonTool_File_SaveClose.SharedProps.AppearancesSmall.Appearance = appearance17;
			ButtonTool_File_SaveClose.SharedProps.Caption = "Speichern und Schließen";
			ButtonTool_SaveCloseAndOrderOnline.SharedProps.Caption = "Schließen und online bestellen";
			ButtonTool_SaveCloseCancel.SharedProps.Caption = "Schließen";
			ButTool_PackAndGo1.SharedProps.Caption = "Pack and go";
			ButTool_PackAndGo1.SharedProps.Visible = false;
			appearance36.Image = 22;
			ButTool_AddPageCont.SharedProps.AppearancesSmall.Appearance = appearance36;
			ButTool_AddPageCont.SharedProps.Caption = "Seiten hinzufügen";
			appearance25.Image = 23;
			ButTool_RemovePageCont.SharedProps.AppearancesSmall.Appearance = appearance25;
			ButTool_RemovePageCont.SharedProps.Caption = "Seiten entfernen";
			PopupButTool_Help.SharedProps.Caption = "&?";
			ButTool_Info.InstanceProps.IsFirstInGroup = true;
			PopupButTool_Help.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																								  ButTool_InfoOnline2,
																								  ButTool_Info});
			TasPane_Cover.Control = exBarCover;
			TasPane_Cover.SharedProps.Caption = "Umschlag";
			TasPane_Cover.SharedProps.ShowInCustomizer = false;
			appearance34.Image = 9;
			ButTool_InfoOnline.SharedProps.AppearancesSmall.Appearance = appearance34;
			ButTool_InfoOnline.SharedProps.Caption = "calvato Demo Online";
			ButTool_Help_Info.SharedProps.Caption = "Inf&o";
			this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																										  PopupMenu_EditTools,
																										  PopupButTool_View,
																										  ButTool_Delete,
																										  TasPane_LayoutVorlage,
																										  TasPane_HintergrundBild,
																										  ButTool_PreviewPopUp,
																										  ButTool_UndoCont,
																										  ButTool_RedoCont,
																										  ButTool_MarkAllCont,
																										  ButTool_UnmarkCont,
																										  ButTool_RotateContCont,
																										  ButtonTool_AddTextBoxCont,
																										  PopupButTool_RotateContainerCont,
																										  ButTool_DeleteContainerCont,
																										  ButTool_OrderCont,
																										  ButTool_LockCont,
																										  ButtonTool_DeleteContent1,
																										  ButtonTool_AddPictureBoxPopUp,
																										  ButTool_RotateRightContPop,
																										  ButTool_RotateLeftContPopUp,
																										  ButTool_EditContentPopUp,
																										  ButTool_RotateRightContainerPop,
																										  ButTool_RotateLeftContainerPopUp,
																										  ButTool_ToFrontPopUp,
																										  ButTool_ToBackPopUp,
																										  ButTool_ForwardPopUp,
																										  ButTool_BackPopUp,
																										  PopupMenu_File,
																										  ButTool_Save,
																										  ButTool_SaveAs,
																										  ButTool_UseImageAsBG,
																										  PopupButTool_SaveTemplate,
																										  ButTool_SaveBGasTemplate,
																										  ButTool_SaveLayoutasTemplate,
																										  ButTool_SaveLayoutWithContentas,
																										  ButTool_AutofitPopUp,
																										  ButTool_FitInPopUp,
																										  PopupMenu_ProfiMode1,
																										  ButtonTool_ProfiMode,
																										  ButTool_Unlock,
																										  ButTool_Properties1,
																										  ButTool_PageProperties,
																										  TastPane_FolderBrowser1,
																										  ButtonTool_Basket,
																										  ButtonTool_File_SaveClose,
																										  ButtonTool_SaveCloseAndOrderOnline,
																										  ButtonTool_SaveCloseCancel,
																										  ButTool_PackAndGo1,
																										  ButTool_AddPageCont,
																										  ButTool_RemovePageCont,
																										  PopupButTool_Help,
																										  TasPane_Cover,
																										  ButTool_InfoOnline,
																										  ButTool_Help_Info});
			this.ultraToolbarsManager1.BeforeTaskPaneToolSelected += new Infragistics.Win.UltraWinToolbars.BeforeTaskPaneToolSelectedEventHandler(this.ultraToolbarsManager1_BeforeTaskPaneToolSelected);
			this.ultraToolbarsManager1.BeforeToolDropdown += new Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventHandler(this.ultraToolbarsManager1_BeforeToolDropdown);
			this.ultraToolbarsManager1.AfterTaskPaneToolSelected += new Infragistics.Win.UltraWinToolbars.TaskPaneToolbarEventHandler(this.ultraToolbarsManager1_AfterTaskPaneToolSelected);
			this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
			// 
			// formDesigner_Fill_Panel
			// 
			this.formDesigner_Fill_Panel.Controls.Add(this.button2);
			this.formDesigner_Fill_Panel.Controls.Add(this.button1);
			this.formDesigner_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
			this.formDesigner_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.formDesigner_Fill_Panel.Location = new System.Drawing.Point(217, 77);
			this.formDesigner_Fill_Panel.Name = "formDesigner_Fill_Panel";
			this.formDesigner_Fill_Panel.Size = new System.Drawing.Size(465, 474);
			this.formDesigner_Fill_Panel.TabIndex = 0;
			this.formDesigner_Fill_Panel.Paint += new System.Windows.Forms.PaintEventHandler(this.formDesigner_Fill_Panel_Paint);
			// 
			// _formDesigner_Toolbars_Dock_Area_Left
			// 
			this._formDesigner_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._formDesigner_Toolbars_Dock_Area_Left.BackColor = Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._formDesigner_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._formDesigner_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._formDesigner_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 77);
			this._formDesigner_Toolbars_Dock_Area_Left.Name = "_formDesigner_Toolbars_Dock_Area_Left";
			this._formDesigner_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(217, 474);
			this._formDesigner_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// _formDesigner_Toolbars_Dock_Area_Right
			// 
			this._formDesigner_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._formDesigner_Toolbars_Dock_Area_Right.BackColor = Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._formDesigner_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._formDesigner_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._formDesigner_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(682, 77);
			this._formDesigner_Toolbars_Dock_Area_Right.Name = "_formDesigner_Toolbars_Dock_Area_Right";
			this._formDesigner_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(210, 474);
			this._formDesigner_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// _formDesigner_Toolbars_Dock_Area_Top
			// 
			this._formDesigner_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._formDesigner_Toolbars_Dock_Area_Top.BackColor = Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._formDesigner_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._formDesigner_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._formDesigner_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._formDesigner_Toolbars_Dock_Area_Top.Name = "_formDesigner_Toolbars_Dock_Area_Top";
			this._formDesigner_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(892, 77);
			this._formDesigner_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// _formDesigner_Toolbars_Dock_Area_Bottom
			// 
			this._formDesigner_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._formDesigner_Toolbars_Dock_Area_Bottom.BackColor = Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._formDesigner_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._formDesigner_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._formDesigner_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 551);
			this._formDesigner_Toolbars_Dock_Area_Bottom.Name = "_formDesigner_Toolbars_Dock_Area_Bottom";
			this._formDesigner_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(892, 0);
			this._formDesigner_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// ultraStatusBar1
			// 
			this.ultraStatusBar1.Location = new System.Drawing.Point(0, 551);
			this.ultraStatusBar1.Name = "ultraStatusBar1";
			this.ultraStatusBar1.Size = new System.Drawing.Size(892, 23);
			this.ultraStatusBar1.TabIndex = 45;
			// 
			// formDesigner
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(892, 574);
			this.Controls.Add(this.exBarCover);
			this.Controls.Add(this.ucFileFolderBrowser1);
			this.Controls.Add(this.formDesigner_Fill_Panel);
			this.Controls.Add(this.exBarLayout);
			this.Controls.Add(this.exBarBackground);
			this.Controls.Add(this._formDesigner_Toolbars_Dock_Area_Left);
			this.Controls.Add(this._formDesigner_Toolbars_Dock_Area_Right);
			this.Controls.Add(this._formDesigner_Toolbars_Dock_Area_Top);
			this.Controls.Add(this._formDesigner_Toolbars_Dock_Area_Bottom);
			this.Controls.Add(this.ultraStatusBar1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new Size(600, 400);
			this.Name = "formDesigner";
			this.Text = "calvato 2006";
			this.Load += new System.EventHandler(this.formDesigner_Load);
			((System.ComponentModel.ISupportInitialize)(this.exBarLayout)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.exBarBackground)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.exBarCover)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
			this.formDesigner_Fill_Panel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Toolmanager
		/// <summary>
		/// Maps tool keys to case numbers for ToolClick; it is filled on the first click and kept
		/// for the life of the form.
		/// </summary>
		Hashtable hashTableTools;
		private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			if (hashTableTools == null) 
			{
				// Several tool instances share a key, for example the toolbar, menu and shortcut
				// "Speichern" tools, so all of them reach the same case.
				hashTableTools = new Hashtable(74);
				hashTableTools.Add("Speichern",0);
				hashTableTools.Add("Speichern unter...",1);
				hashTableTools.Add("Neue Bildbox",2);
				hashTableTools.Add("Neue Textbox",3);
				hashTableTools.Add("Platzhalter löschen",4);
				hashTableTools.Add("Inhalt löschen",5);
				hashTableTools.Add("Rückgängig",6);
				hashTableTools.Add("Wiederherstellen",7);
				hashTableTools.Add("Bild als Hintergrund verwenden",8);
				hashTableTools.Add("Hintergrund als Vorlage speichern",9);
				hashTableTools.Add("Inhalt einpassen",10);
				hashTableTools.Add("Enable Profi Functions",11);
				hashTableTools.Add("In den Vordergrund",12);
				hashTableTools.Add("In den Hintergrund",13);
				hashTableTools.Add("Eine Ebene nach vorne",14);
				hashTableTools.Add("Eine Ebene nach hinten",15);
				hashTableTools.Add("Objekt sperren",16);
				hashTableTools.Add("Objekt freigeben",17);
				hashTableTools.Add("Layout als Vorlage speichern",18);
				hashTableTools.Add("Eigenschaften bearbeiten",19);
				hashTableTools.Add("Seiteneigenschaften",20);
				hashTableTools.Add("Platzhalter anpassen",21);
				hashTableTools.Add("Schliessen",22);
				hashTableTools.Add("Alles markieren",23);
				hashTableTools.Add("Markierung aufheben",24);
				hashTableTools.Add("Online bestellen",25);
				hashTableTools.Add("Speichern und Schließen",26);
				hashTableTools.Add("Inhalt bearbeiten...",27);
				hashTableTools.Add("Platzhalter im Uhrzeigersinn drehen",28);
				hashTableTools.Add("Platzhalter gegen den Uhrzeigersinn drehen",29);
				hashTableTools.Add("Im Uhrzeigersinn drehen",30);
				hashTableTools.Add("Gegen den Uhrzeigersinn drehen",31);
				hashTableTools.Add("Pack and go",32);
				hashTableTools.Add("Seiten hinzufügen",33);
				hashTableTools.Add("Seiten entfernen",34);
				hashTableTools.Add("calvato Demo Online",35);
				hashTableTools.Add("Info",36);
			}
			// While PrepareFitInCheckState sets the Checked value of the fit-in tool, any click
			// raised by that change returns here, so the content is not refitted.
			if (blnPreparingMenu) return;
			string strKey = e.Tool.Key;
			if (strKey == null) return;
			// Keys not in the table, such as popup menus and task panes, give null from the
			// Hashtable and are ignored.
			object enumTemp = hashTableTools[strKey];
			if (enumTemp ==null) return;
			switch((int)enumTemp) 
			{
				case 0:
					Save();
					break;
				case 1:
					SaveAs();
					break;
				case 2:
					// m_ContextMenuMouseDown holds the screen position from Control.MousePosition
					// at the moment a dropdown opened, so a box added from the context menu is
					// placed relative to where the menu was opened.
					layoutDesigner1.AddPictureBox(this.m_ContextMenuMouseDown);
					break;
				case 3:
					layoutDesigner1.AddTextBox(this.m_ContextMenuMouseDown);
					break;
				case 4:
					DeleteSelected();
					break;
				case 5:
					DeleteSelectedContent();
					break;
				case 6:
					UndoChanges();
					break;
				case 7: 
					RedoChanges();
					break;
				case 8:
					SetSelectedImageAsBackground();
					break;
				case 9:
					SaveBackgroundAsTemplate();
					// SaveBackgroundAsTemplate has just reloaded dsBackground from disk, so this
					// rebuild lists the new template.
					ReloadTemplateBackground();
					break;
				case 10:
					// ToggleFitIn compares the tool's Checked value with the designer and changes
					// the designer only when the two differ.
					ToggleFitIn();
					break;
				case 11: 
					ToggleProfiMode();
					break;
				case 12:
					BringSelectedItemToFront();
					break;
				case 13:
					SendSelectedItemToBack();
					break;
				case 14:
					BringSelectedItemForward();
					break;
				case 15:
					SendSelectedItemBack();
					break;
				case 16:
					LockSelectedItem();
					break;
				case 17:
					UnlockSelectedItem();
					break;
				case 18: 
					SaveLayoutAsTemplate();
					ReloadTemplateLayout();
					break;
				case 19: 
					EditItemProps();
					break;
				case 20:
					EditPageProps();
					break;
				case 21:
					AutoSizeSelected();
					break;
				case 22: 
					// Close still goes through OnClosing, so unsaved changes are asked about
					// first.
					this.Close();
					break;
				case 23:
					layoutDesigner1.MarkAll();
					break;
				case 24:
					layoutDesigner1.UnmarkAll();
					break;
				case 25:
					OrderOnline();
					break;
				case 26: 
					// The result of Save is not checked; if layoutDesigner1 still reports changes,
					// OnClosing asks once more.
					Save();
					this.Close();
					break;
				case 27: 
					layoutDesigner1.EditFirstSelectedItem();
					break;
				case 28:
					// Both container rotations first call RotateSelectedContainer and then rotate
					// the content; the direction comes only from the second call.
					layoutDesigner1.RotateSelectedContainer();
					layoutDesigner1.RotateSelectedItemRight();
					break;
				case 29:
					layoutDesigner1.RotateSelectedContainer();
					layoutDesigner1.RotateSelectedItemLeft();
					break;
				case 30: 
					layoutDesigner1.RotateSelectedItemRight();
					break;
				case 31:
					layoutDesigner1.RotateSelectedItemLeft();
					break;
				case 32:
					// Packs the file under its current name, which is empty for a project that has
					// never been saved.
					ImageTools.ImageToXmlPacker.PackNDW(FileName);
					break;
				case 33: 
					AddPages();
					break;
				case 34: 
					RemovePages();
					break;
				case 35:
					// Passing an address to Process.Start hands it to the shell's default handler,
					// normally the web browser.
					System.Diagnostics.Process.Start("http://www.demo-portal.example/demo");
					break;
				case 36: 
					formInfo myInfo = new formInfo();
					myInfo.ShowDialog();
					break;
			}

		}
			#endregion



		#region Seiten hinzufuegen / entfernen
		private void RemovePages () 
		{
			// The prompt shows PageAddRemoveStep, since layoutDesigner1.RemovePages removes that
			// many pages from the end.
			DialogResult myResult = MessageBox.Show("Wollen Sie die letzten " + layoutDesigner1.PageAddRemoveStep.ToString() + " Seiten wirklich unwiederbringbar löschen?","Seiten löschen?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (myResult == DialogResult.Yes) 
			{
				layoutDesigner1.RemovePages();
				// After a removal there is room to add pages again, so the add tool is always
				// enabled again.
				ultraToolbarsManager1.Tools["Seiten hinzufügen"].SharedProps.Enabled = true;
				// Disabled only when Pages equals MinPages exactly; example: minimum 24, step 4,
				// 28 pages becomes 24, so removing is switched off.
				if (layoutDesigner1.Pages == layoutDesigner1.MinPages) 
				{
					ultraToolbarsManager1.Tools["Seiten entfernen"].SharedProps.Enabled = false;
				}
			}
		}

		private void AddPages () 
		{
			layoutDesigner1.AddPages();
			ultraToolbarsManager1.Tools["Seiten entfernen"].SharedProps.Enabled = true;
			// The mirror of RemovePages; example: maximum 48, step 4, 44 pages becomes 48 and
			// adding is switched off.
			if (layoutDesigner1.Pages == layoutDesigner1.MaxPages) 
			{
				ultraToolbarsManager1.Tools["Seiten hinzufügen"].SharedProps.Enabled = false;
			}
		}
		#endregion
	
		#region Online Order
		/// <summary>
		/// Raises AddToBasket only when the project has no unsaved changes, or after a save that
		/// succeeded; answering No or cancelling the save dialog stops the order.
		/// </summary>
		private void OrderOnline()
		{
			// Wir müssen hier abfragen, ob die Datei gespeichert wurde
			if (layoutDesigner1.WasChanged) 
			{
				DialogResult myResult = MessageBox.Show("Diese Datei muss vor der Bestellung gespeichert werden.\n\nWollen Sie nun speichern?","Speichern?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (myResult == DialogResult.No) 
				{
					return;
				}
				if (!Save()) 
				{
					return;
				}
			}
			// Handlers receive this form as sender and empty arguments.
			OnAddToBasket (new EventArgs());
		}
		#endregion 

		#region Autofit
		private void AutoSizeSelected () 
		{
			layoutDesigner1.AutoSizeSelected();
		}


		#endregion


		#region Page Properties

		/// <summary>
		/// The dialog is filled from the designer, and its values are applied only when its Value
		/// property reports OK; the page size is set before the page count.
		/// </summary>
		private void EditPageProps()
		{
			ifrmSetPageProperties dlgProps = new ifrmSetPageProperties();
			dlgProps.WidthInMM = layoutDesigner1.CurrentSizeInMM.Width;
			dlgProps.HeightInMM  = layoutDesigner1.CurrentSizeInMM.Height;
			dlgProps.Pages = layoutDesigner1.Pages;
			dlgProps.ArticleNumber = layoutDesigner1.ArticleNumber;
			dlgProps.ShowDialog();
			if (dlgProps.Value == DialogResult.OK) 
			{
				layoutDesigner1.CurrentSizeInMM =  new SizeF(dlgProps.WidthInMM, dlgProps.HeightInMM);
				layoutDesigner1.Pages = dlgProps.Pages;
				layoutDesigner1.ArticleNumber = dlgProps.ArticleNumber;
			}
		}
		#endregion


		/// <summary>
		/// Reads the position and size in millimetres and the fit-in flag of the first selected
		/// item only, and applies the edited values through SetSelectedItemProps.
		/// </summary>
		private void EditItemProps()
		{
			ifrmSetItemProperties dlgProps = new ifrmSetItemProperties();
			RectangleF myRect = layoutDesigner1.FormatOfFirstSelected();
			dlgProps.WidthInMM = myRect.Width;
			dlgProps.HeightInMM  = myRect.Height;
			dlgProps.XInMM = myRect.X;
			dlgProps.YInMM = myRect.Y;
			dlgProps.FitIn = layoutDesigner1.IsFirstSelectedFitin();
			dlgProps.ShowDialog();
			if (dlgProps.Value == DialogResult.OK) 
			{
				layoutDesigner1.SetSelectedItemProps(new PointF(dlgProps.XInMM, dlgProps.YInMM), new SizeF(dlgProps.WidthInMM, dlgProps.HeightInMM), dlgProps.FitIn);
			}
		}


		#region Lock/Unlock Selected Items
		private void LockSelectedItem () 
		{
			layoutDesigner1.LockSelectedItem();
		}

		private void UnlockSelectedItem () 
		{
			layoutDesigner1.UnlockSelectedItem();
		}
		#endregion

		#region Profi Mode
		/// <summary>
		/// Each call flips the visibility of the same four tools, so a second call restores them;
		/// it is reached through the "Enable Profi Functions" key, which has a Ctrl+Shift+F12
		/// shortcut.
		/// </summary>
		private void ToggleProfiMode()
		{
			ultraToolbarsManager1.Tools["Bild als Hintergrund verwenden"].SharedProps.Visible = !ultraToolbarsManager1.Tools["Bild als Hintergrund verwenden"].SharedProps.Visible;
			ultraToolbarsManager1.Tools["Hintergrund als Vorlage speichern"].SharedProps.Visible = !ultraToolbarsManager1.Tools["Hintergrund als Vorlage speichern"].SharedProps.Visible;
			ultraToolbarsManager1.Tools["Layout als Vorlage speichern"].SharedProps.Visible = !ultraToolbarsManager1.Tools["Layout als Vorlage speichern"].SharedProps.Visible;
			ultraToolbarsManager1.Tools["Seiteneigenschaften"].SharedProps.Visible = !ultraToolbarsManager1.Tools["Seiteneigenschaften"].SharedProps.Visible;
		}
		#endregion

		#region Layer methods 
		private void SendSelectedItemBack () 
		{
			layoutDesigner1.SendSelectedItemBack();
		}
		private void SendSelectedItemToBack () 
		{
			layoutDesigner1.SendSelectedItemToBack();
		}
		private void BringSelectedItemForward () 
		{
			layoutDesigner1.BringSelectedItemForward();
		}
		/// <summary>
		/// Keeps the tool and the designer in step: when the designer has fit-in on and the tool is
		/// unchecked, false differs from true, so the designer is switched off and the cached state
		/// becomes false.
		/// </summary>
		private void ToggleFitIn () 
		{
			blnCurrentCheckState = ((Infragistics.Win.UltraWinToolbars.StateButtonTool)ultraToolbarsManager1.Tools["Inhalt einpassen"]).Checked;
			if ( blnCurrentCheckState != layoutDesigner1.SelectedFitIn) 
			{
				layoutDesigner1.SelectedFitIn = !layoutDesigner1.SelectedFitIn;
				blnCurrentCheckState = layoutDesigner1.SelectedFitIn;
			}
		}

		private void BringSelectedItemToFront () 
		{
			layoutDesigner1.BringSelectedItemToFront();
		}
		#endregion

		#region Background methods 

		/// <summary>
		/// With StretchImage the background gets the full page size; otherwise it gets the size in
		/// millimetres entered in the dialog, and nothing changes unless the dialog's Value is OK.
		/// </summary>
		private void SetSelectedImageAsBackground() 
		{
			SizeF mySize = new SizeF(50,20);
			ifrmImageAsBackground dlgImageAsBackground = new ifrmImageAsBackground();
			dlgImageAsBackground.ShowDialog();
			if (dlgImageAsBackground.Value == DialogResult.OK) 
			{
				if (dlgImageAsBackground.StretchImage) 
				{
					mySize = layoutDesigner1.CurrentSizeInMM;
				}
				else 
				{
					mySize = dlgImageAsBackground.SizeInMM;
				}
				layoutDesigner1.SetSelectedImageAsBackground(mySize);
			}
		}

		private void SaveBackgroundAsTemplate () 
		{
			ifrmSaveBackgroundAsTemplate myDialog = new ifrmSaveBackgroundAsTemplate();
			myDialog.Category = dsBackground;
			myDialog.ShowDialog();
			if (myDialog.Value == DialogResult.OK) 
			{
				// A fresh template-description DataSet with one row; the template name is both its
				// key and its caption.
				DataSet newTemplateData = cTemplateData.getTemplateData();
				DataRow newDataRow = newTemplateData.Tables["TemplateDescription"].NewRow();
				newDataRow["Key"] = myDialog.TemplateName;
				newDataRow["Text"] = myDialog.TemplateName;
				if (myDialog.IsFormatIndependent) 
				{
					// A 0 by 0 size marks the template as format independent, which the
					// ReloadTemplates filter lists for every page size.
					newDataRow["WidthInMM"] = 0f;
					newDataRow["HeightInMM"] = 0f;
				}
				else 
				{
					newDataRow["WidthInMM"] = layoutDesigner1.CurrentSizeInMM.Width;
					newDataRow["HeightInMM"] = layoutDesigner1.CurrentSizeInMM.Height;
				}
				newTemplateData.Tables["TemplateDescription"].Rows.Add(newDataRow);
				layoutDesigner1.SaveCurrentBackground(newTemplateData, myDialog.TemplateDirectory, myDialog.TemplateName, myDialog.IsFormatIndependent, 0);
				// Reloads the background templates from disk; the ToolClick case then rebuilds the
				// pane from this new DataSet.
				dsBackground = formCalvato.LoadTemplates("hintergrund");
			}
		}
		#endregion
	
		#region Layout Methods 
		private void SaveLayoutAsTemplate () 
		{
			ifrmSaveLayoutAsTemplate myDialog = new ifrmSaveLayoutAsTemplate();
			myDialog.Category = dsLayout;
			myDialog.ShowDialog();
			if (myDialog.Value == DialogResult.OK) 
			{
				DataSet newTemplateData = cTemplateData.getTemplateData();
				DataRow newDataRow = newTemplateData.Tables["TemplateDescription"].NewRow();
				newDataRow["Key"] = myDialog.TemplateName;
				newDataRow["Text"] = myDialog.TemplateName;
				// Layout templates always record the current page size, so they are listed only
				// for pages of exactly that size.
				newDataRow["WidthInMM"] = layoutDesigner1.CurrentSizeInMM.Width;
				newDataRow["HeightInMM"] = layoutDesigner1.CurrentSizeInMM.Height;
				newTemplateData.Tables["TemplateDescription"].Rows.Add(newDataRow);
				// SaveContent from the dialog decides whether the placed content is stored with
				// the layout.
				layoutDesigner1.SaveLayout( newTemplateData , myDialog.SaveContent, myDialog.TemplateDirectory, myDialog.TemplateName, 0);
				dsLayout = formCalvato.LoadTemplates("layout");
			}
		}
		#endregion

		#region Control methods 
		private void UndoChanges() 
		{
			layoutDesigner1.UndoChanges();
		}

		private void RedoChanges () 
		{
			layoutDesigner1.RedoChanges();
		}
		private void DeleteSelected() 
		{
			layoutDesigner1.DeleteSelected();
		}

		private void DeleteSelectedContent () 
		{
			layoutDesigner1.DeleteSelectedContent();
		}
		#endregion

		#region Open/Save


		/// <summary>
		/// Order matters: the file is loaded first, which sets the page size and article number;
		/// the price list then sets the page limits; the template panes are rebuilt for that size;
		/// the page buttons are enabled to suit; and PopulateToolbarTemplates switches to the cover
		/// pane if the current page is the cover.
		/// </summary>
		internal void LoadProject (string FileName, bool IsTemplate) 
		{		
			layoutDesigner1.LoadProject( FileName, IsTemplate);
			if (!IsTemplate) 
			{
				FileInfo myFileInfo = new FileInfo(FileName);
				this.Text = "calvato 2006 - " + myFileInfo.Name;
			}
			else 
			{
				// A template is opened as a new, unnamed project, so the title shows the default
				// name.
				this.Text = "calvato 2006 - Unbenannt.ndw";
			}
			ioData myData = new ioData();
			DataSet prizelist = myData.GetPrizeList(false);
			// The article number has its quotes doubled for the select expression, and a null
			// number is searched as an empty code; when no article matches, the page limits keep
			// their earlier values.
			DataRow[] filteredRows = prizelist.Tables["Articles"].Select("productcode = '"  + (layoutDesigner1.ArticleNumber == null ? "" : layoutDesigner1.ArticleNumber.Replace("'", "''")) + "'");
			if (filteredRows.Length > 0) 
			{
				// The limits are parsed from their text form, so a value that is not numeric
				// throws out of LoadProject.
				layoutDesigner1.MinPages = System.Convert.ToInt32(filteredRows[0]["PageMin"].ToString());
				layoutDesigner1.MaxPages = System.Convert.ToInt32(filteredRows[0]["PageMax"].ToString());
				layoutDesigner1.PageAddRemoveStep = System.Convert.ToInt32(filteredRows[0]["PageInt"].ToString());
			}
			ReloadTemplateBackground();
			ReloadTemplateLayout();
			if (!layoutDesigner1.HasCover) 
			{
				ultraToolbarsManager1.Tools["Umschlag"].SharedProps.Visible = false;
			}
			// A step of 0 disables both page tools; example: minimum 24 and 24 pages disables
			// removing only.
			if (layoutDesigner1.PageAddRemoveStep == 0 || layoutDesigner1.MinPages >= layoutDesigner1.Pages) 
			{
				ultraToolbarsManager1.Tools["Seiten entfernen"].SharedProps.Enabled = false;
			}
			if (layoutDesigner1.PageAddRemoveStep == 0 || layoutDesigner1.MaxPages <= layoutDesigner1.Pages) 
			{
				ultraToolbarsManager1.Tools["Seiten hinzufügen"].SharedProps.Enabled = false;
			}
			PopulateToolbarTemplates();
		}
		internal void LoadProject (string FileName) 
		{
			LoadProject(FileName, false);
		}

		internal bool Save() 
		{
			return Save(false);
		}

		internal bool SaveAs () 
		{
			return Save(true);
		}

		/// <summary>
		/// The dialog appears for Save As or when the project has no file name yet; it returns
		/// false when the dialog is cancelled or gives no name, and true after SaveProject has been
		/// called.
		/// </summary>
		internal bool Save(bool ShowSaveAsDialog) 
		{
			if (layoutDesigner1.FileName==null) 
			{
				layoutDesigner1.FileName = "";
			}
			if ((layoutDesigner1.FileName.Length <=0) || (ShowSaveAsDialog)) 
			{
				SaveFileDialog myDialog = new SaveFileDialog();
				// Starts in the folder from AppSettings.calvatoFiles and offers "unbenannt.ndw" as
				// the default name.
				myDialog.InitialDirectory = AppSettings.calvatoFiles;
				myDialog.Filter = "calvato Projekte (*.ndw)|*.ndw";
				myDialog.FileName = "unbenannt.ndw";
				DialogResult myResult = myDialog.ShowDialog();
				if (myResult == DialogResult.Cancel) 
				{
					return false;
				}
				if (myDialog.FileName.Length <=0) 
				{
					return false;
				}
				layoutDesigner1.FileName = myDialog.FileName;
				FileInfo myFileInfo = new FileInfo(layoutDesigner1.FileName);
				// The window title follows the newly chosen file name.
				this.Text = "calvato 2006 - " + myFileInfo.Name;
			}
			layoutDesigner1.SaveProject();
			return true;

		}
		#endregion

		#region Template Events 
		private void exBarLayout_ItemClick(object sender, Infragistics.Win.UltraWinExplorerBar.ItemEventArgs e)
		{
		}

        private void exBarBackground_ItemClick(object sender, Infragistics.Win.UltraWinExplorerBar.ItemEventArgs e)
        {
        }

		private void exBarBackground_ItemDoubleClick(object sender, Infragistics.Win.UltraWinExplorerBar.ItemEventArgs e)
		{
			// Templates are applied by dragging, so double-clicking only shows a hint.
			System.Windows.Forms.MessageBox.Show("Hintergrund mit der Maus auf die gewünschte Seite ziehen!", "Auf gewünschte Seite ziehen", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
		}

		private void ultraToolbarsManager1_BeforeToolDropdown(object sender, Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventArgs e)
		{
			// The main-menu and context edit menus share the "Bearbeiten" key, so both are
			// prepared here just before they open.
			switch (e.Tool.Key.ToString()) 
			{
				case "Bearbeiten":
					PrepareEditMenu();
					break;
			}
		}

		/// <summary>
		/// Without a selection all item commands are disabled and both lock entries hidden; with a
		/// selection everything is enabled first, and then the fit-in and lock steps narrow it
		/// down, so this order has to stay.
		/// </summary>
		private void PrepareEditMenu () 
		{
			if (!layoutDesigner1.IsControlSelected) 
			{
				SetContextMenuEnabledState(false);
			}
			else 
			{
				SetContextMenuEnabledState(true);
				PrepareFitInCheckState();
				PrepareLockStateMenu();
			}
		}

		/// <summary>
		/// A locked item shows "Objekt freigeben" instead of "Objekt sperren" and blocks deleting,
		/// fitting, reordering and resizing; rotating the content, editing it and the order submenu
		/// stay as SetContextMenuEnabledState left them.
		/// </summary>
		private void PrepareLockStateMenu () 
		{
			bool lockState = layoutDesigner1.IsSelectedLocked;
			ultraToolbarsManager1.Tools["Objekt sperren"].SharedProps.Visible = !lockState;
			ultraToolbarsManager1.Tools["Objekt freigeben"].SharedProps.Visible = lockState;
			ultraToolbarsManager1.Tools["Platzhalter löschen"].SharedProps.Enabled = !lockState;
			ultraToolbarsManager1.Tools["Inhalt löschen"].SharedProps.Enabled = !lockState;
			ultraToolbarsManager1.Tools["Inhalt einpassen"].SharedProps.Enabled = !lockState;
			ultraToolbarsManager1.Tools["In den Vordergrund"].SharedProps.Enabled = !lockState;
			ultraToolbarsManager1.Tools["In den Hintergrund"].SharedProps.Enabled = !lockState;
			ultraToolbarsManager1.Tools["Eine Ebene nach vorne"].SharedProps.Enabled = !lockState;
			ultraToolbarsManager1.Tools["Eine Ebene nach hinten"].SharedProps.Enabled = !lockState;
			ultraToolbarsManager1.Tools["Platzhalter drehen..."].SharedProps.Enabled = !lockState;
			ultraToolbarsManager1.Tools["Platzhalter anpassen"].SharedProps.Enabled = !lockState;
		}

		private void SetContextMenuEnabledState( bool blnEnable) 
		{
			// When disabling, both lock entries are hidden, not only greyed out.
			ultraToolbarsManager1.Tools["Objekt sperren"].SharedProps.Visible = blnEnable;
			ultraToolbarsManager1.Tools["Objekt freigeben"].SharedProps.Visible = blnEnable;
			ultraToolbarsManager1.Tools["Platzhalter löschen"].SharedProps.Enabled = blnEnable;
			ultraToolbarsManager1.Tools["Inhalt löschen"].SharedProps.Enabled = blnEnable;
			ultraToolbarsManager1.Tools["Inhalt einpassen"].SharedProps.Enabled = blnEnable;
			ultraToolbarsManager1.Tools["In den Vordergrund"].SharedProps.Enabled = blnEnable;
			ultraToolbarsManager1.Tools["In den Hintergrund"].SharedProps.Enabled = blnEnable;
			ultraToolbarsManager1.Tools["Eine Ebene nach vorne"].SharedProps.Enabled = blnEnable;
			ultraToolbarsManager1.Tools["Eine Ebene nach hinten"].SharedProps.Enabled = blnEnable;
			ultraToolbarsManager1.Tools["Platzhalter drehen..."].SharedProps.Enabled = blnEnable;
			ultraToolbarsManager1.Tools["Platzhalter anpassen"].SharedProps.Enabled = blnEnable;
			ultraToolbarsManager1.Tools["InhaltDrehen"].SharedProps.Enabled = blnEnable;
			ultraToolbarsManager1.Tools["Inhalt bearbeiten..."].SharedProps.Enabled = blnEnable;
			ultraToolbarsManager1.Tools["Reihenfolge..."].SharedProps.Enabled = blnEnable;
		}

		private void PrepareFitInCheckState () 
		{
			// Dieses flag verhindert, dass der Inhalt
			// umgescaliert wird, während das Context-Menu
			// noch aktiv ist
			blnPreparingMenu = true;
			bool isFitIn = layoutDesigner1.SelectedFitIn;
			// The cached state is updated as well, so the next ToggleFitIn compares against the
			// designer's real value.
			blnCurrentCheckState = isFitIn;
			((Infragistics.Win.UltraWinToolbars.StateButtonTool) ultraToolbarsManager1.Tools["Inhalt einpassen"]).Checked = isFitIn;
			blnPreparingMenu = false;
		}

		/// <summary>
		/// Set only inside PrepareFitInCheckState and checked in ToolClick.
		/// </summary>
		bool blnPreparingMenu = false;
		private void ultraToolbarsManager1_BeforeToolActivate(object sender, Infragistics.Win.UltraWinToolbars.CancelableToolEventArgs e)
		{
		}

		private void ultraToolbarsManager1_AfterToolActivate(object sender, Infragistics.Win.UltraWinToolbars.ToolEventArgs e)
		{
		}
		#endregion

		private void button1_Click(object sender, System.EventArgs e)
		{
			layoutDesigner1.PackAndGo();
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			ImageTools.ImageToXmlPacker.PackNDW(this.layoutDesigner1.FileName);
		}

		private void formDesigner_Load(object sender, System.EventArgs e)
		{
		}

		#region Designer Type 
		/// <summary>
		/// The setter passes the value to layoutDesigner1 and stores the same value; the getter
		/// returns the stored copy.
		/// </summary>
		public DesignTypes DesignType 
		{
			get 
			{
				return m_DesignType;
			}
			set 
			{
				m_DesignType = layoutDesigner1.DesignType = value;
			}

		}
		#endregion

		#region Drag and drop methods
		private void exBarBackground_ItemDragging(object sender, Infragistics.Win.UltraWinExplorerBar.CancelableItemEventArgs e)
		{
			// The item is found from the point recorded in exBar_MouseDown, and its key is wrapped
			// in a FileDrop array so the drop target receives it like a dragged file, as a copy
			// only.
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem myItem = exBarBackground.ItemFromPoint(lastMouseDown);
			string[] fileNames = {myItem.Key};
			DataObject dragData = new DataObject(DataFormats.FileDrop, fileNames);
			exBarBackground.DoDragDrop(dragData, DragDropEffects.Copy);
		}

		private void exBarLayout_ItemDragging(object sender, Infragistics.Win.UltraWinExplorerBar.CancelableItemEventArgs e)
		{
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem myItem = exBarLayout.ItemFromPoint(lastMouseDown);
			string[] fileNames = {myItem.Key};
			DataObject dragData = new DataObject(DataFormats.FileDrop, fileNames);
			exBarLayout.DoDragDrop(dragData, DragDropEffects.Copy);
		}
		#endregion

		#region Messagehandling
		/// <summary>
		/// Screen position taken when any toolbar dropdown last opened; new boxes are placed there.
		/// </summary>
		Point m_ContextMenuMouseDown;
		/// <summary>
		/// Mouse-down point in the explorer bar's own coordinates, written by exBar_MouseDown.
		/// </summary>
		Point lastMouseDown;

        #endregion

		/// <summary>
		/// A negative CurrentPage means the cover. Moving onto the cover disables the layout and
		/// background panes, selects the cover pane and rebuilds it; moving back does the reverse.
		/// Moving between two inner pages changes nothing, because isCover already matches.
		/// </summary>
		private void PopulateToolbarTemplates () 
		{
			if ((layoutDesigner1.CurrentPage < 0) && (!isCover)) 
			{
				ultraToolbarsManager1.Tools["Hintergrund"].SharedProps.Enabled = false;
				ultraToolbarsManager1.Tools["Layout"].SharedProps.Enabled = false;
				ultraToolbarsManager1.Tools["Umschlag"].SharedProps.Enabled = true;
				((Infragistics.Win.UltraWinToolbars.UltraTaskPaneToolbar)ultraToolbarsManager1.Toolbars["Navigation"]).SelectedTaskPaneToolKey = "Umschlag";
				ReloadTemplateCover();
				isCover = true;
            }
            else if (isCover && (layoutDesigner1.CurrentPage >= 0))
            {
                try
                {
                    ultraToolbarsManager1.Tools["Layout"].SharedProps.Enabled = true;
                    ultraToolbarsManager1.Tools["Hintergrund"].SharedProps.Enabled = true;
                    ultraToolbarsManager1.Tools["Umschlag"].SharedProps.Enabled = false;
                    // If selecting the Layout pane throws, the Hintergrund pane is selected
                    // instead.
                    try
                    {
                        ((Infragistics.Win.UltraWinToolbars.UltraTaskPaneToolbar)ultraToolbarsManager1.Toolbars["Navigation"]).SelectedTaskPaneToolKey = "Layout";
                    }
                    catch
                    {
                        ((Infragistics.Win.UltraWinToolbars.UltraTaskPaneToolbar)ultraToolbarsManager1.Toolbars["Navigation"]).SelectedTaskPaneToolKey = "Hintergrund";
                    }
                    ReloadTemplateBackground();
                    ReloadTemplateLayout();
                    // isCover is cleared only after the panes were rebuilt without error; after a
                    // failure it stays true, so the next page change tries again.
                    isCover = false;
                }
                catch
                {
                }
            }
		}

		private void layoutDesigner1_PageChanged(object sender, System.EventArgs e)
		{
			// Every page change in the designer may move between cover and inner pages, so the
			// panes are checked again.
			PopulateToolbarTemplates();
		}

		private void exBarCover_ItemDragging(object sender, Infragistics.Win.UltraWinExplorerBar.CancelableItemEventArgs e)
		{
			// Works like the other drag handlers, but any error, for example no item under the
			// recorded point, is dropped.
			try 
			{
				Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem myItem = exBarCover.ItemFromPoint(lastMouseDown);
				string[] fileNames = {myItem.Key};
				DataObject dragData = new DataObject(DataFormats.FileDrop, fileNames);
				exBarCover.DoDragDrop(dragData, DragDropEffects.Copy);
			}
			catch{}
		}

		private void formDesigner_Fill_Panel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}

		private void ucFileFolderBrowser1_SelectionChange(object sender, System.EventArgs e)
		{
			// Shows how many items are selected in the folder browser, for example "3 Objekt(e)
			// ausgewählt".
			this.ultraStatusBar1.Text = ucFileFolderBrowser1.SelectedCount + " Objekt(e) ausgewählt";
		}

		private void formDesigner_BeforeToolDropdown(object sender, Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventArgs e)
		{
			// Runs for every dropdown, not only the edit menu, so the point always comes from the
			// most recent dropdown.
			this.m_ContextMenuMouseDown = System.Windows.Forms.Control.MousePosition;
		}

		private void ultraToolbarsManager1_AfterTaskPaneToolSelected(object sender, Infragistics.Win.UltraWinToolbars.TaskPaneToolbarEventArgs e)
		{
			Console.WriteLine("taskpane tool selected");
		}

		private void ultraToolbarsManager1_BeforeTaskPaneToolSelected(object sender, Infragistics.Win.UltraWinToolbars.BeforeTaskPaneToolSelectedEventArgs e)
		{
			Console.WriteLine("before taskpane tool selected");
		}

		private void exBarLayout_ItemDoubleClick(object sender, Infragistics.Win.UltraWinExplorerBar.ItemEventArgs e)
		{
            System.Windows.Forms.MessageBox.Show("Layout mit der Maus auf die gewünschte Seite ziehen!", "Auf gewünschte Seite ziehen", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
		}
	}
}

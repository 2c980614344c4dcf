/*
 * Implements a WinForms design surface that shows one or more pages side by side and holds image
 * and text design items in an ordered list whose order is the paint order. RefreshAll rebuilds an
 * off-screen buffer bitmap from the page backgrounds, the items and the page dividers; painting
 * copies that buffer to the control and draws the selection handles on top. Project state lives in
 * a DataSet with Project, Worksheet and DesignItem tables. LoadPage turns the rows of the visible
 * pages into item objects. SavePage writes the live items, thumbnails and backgrounds back into
 * those rows and pushes an undo snapshot of the DesignItem table. Page switches go through
 * CurrentPage, which saves the old pages before loading the new ones; dropped .ndt templates
 * replace a page's layout while keeping the user's images and text.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Runtime.Remoting;
using System.Collections;

using ImageTools;
using calvato;

namespace SmartDesigner
{
	//worksheet user control
	internal partial class Worksheet : UserControl
	{
		private MenuItem mnuBringToFront;
		private MenuItem mnuSendToBack;
		private MenuItem mnuBringForward;
		private MenuItem mnuSendBack;
		private MenuItem menuItem1;
		
		#region private Members
		//general and constants
		private const string BRIGHT_DARK_REPLACE = "dbrpl";
		/// <summary>
		/// Markers just before a file name's last dot, as in name.bt.png and name.dk.png;
		/// BrightDarkReplace swaps one for the other on files whose name starts with
		/// BRIGHT_DARK_REPLACE.
		/// </summary>
		private const string BRIGHT_EXTENSION = "bt.";
		private const string DARK_EXTENSION = "dk.";
		/// <summary>
		/// Both resolutions appear only in the text built by GetImageInfo; no code here checks an
		/// image against them.
		/// </summary>
		private const float MIN_DPI = 150.0F;
		private const float OPT_DPI = 300.0F;
		/// <summary>
		/// SaveUndo drops the oldest snapshot once the list holds more than this many DesignItem
		/// tables.
		/// </summary>
		private const int MAX_UNDO_STEPS = 20;
		/// <summary>
		/// Size of every thumbnail made here: PageThumbnail, the per-page ThumbnailImage column in
		/// SavePage, and the template previews.
		/// </summary>
		private const int THUMB_WIDTH = 90;
		private const int THUMB_HEIGHT = 90;
		private const float SNAP_GRID_MM = 2F;
	
		//instance vars
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ContextMenu contextMenuDesignItem;
		/// <summary>
		/// Size in millimetres given to new text and picture boxes; the drop placement also uses
		/// its width and height as a pixel margin in InBounds.
		/// </summary>
		private SizeF StandardSize;
		/// <summary>
		/// Size of the normal pages; the SizeInMM setter writes here when the current page is not
		/// negative, and SaveProject stores it as WidthInMM and HeightInMM.
		/// </summary>
		private SizeF WorksheetSize;
		/// <summary>
		/// Pixels per millimetre, set by CalculateMasterZoom; e.g. an 800 px wide control showing
		/// two 200 mm pages gives 800 / 200 / 2 = 2.
		/// </summary>
		private float MasterZoom;
		private DesignItem myMarker;
		private Point pointOldLocation;
		/// <summary>
		/// Last key code from KeyDown, including keys forwarded from items, reset to 0 by KeyUp.
		/// </summary>
		private Keys markerKeyPressed;
		private bool blnBeginAction = false;
		/// <summary>
		/// Graphics on the buffer bitmap; RefreshAll and RedrawItem create it again from the
		/// current m_BufferBitmap before drawing.
		/// </summary>
		private Graphics m_BufferGraphics;
		/// <summary>
		/// Off-screen image of all visible pages at control size, without selection handles;
		/// SavePage cuts page thumbnails from it and LoadPage may replace it with a stored page
		/// image.
		/// </summary>
		private Bitmap m_BufferBitmap;
		/// <summary>
		/// MouseUp does nothing unless this is set, and clears it when it finishes.
		/// </summary>
		private bool blnMouseActionDone;
		//selection stuff
		private MenuItem menuItem7;
		private MenuItem menuItem8;
		private MenuItem menuItem9;
		private MenuItem menuItem10;
		/// <summary>
		/// Passed to PaintMarkerLines as the reference rectangle when the drag outline is erased on
		/// MouseUp.
		/// </summary>
		private Rectangle m_SelectionRectangle_Save;
		/// <summary>
		/// Size of one page currently shown, cover or normal page; MasterZoom and page placement
		/// are computed from its width.
		/// </summary>
		private SizeF mySizeInMM;
		private MenuItem mnuFitIn;
		private MenuItem menuItem11;
		private MenuItem menuItem12;
		/// <summary>
		/// Mouse position used by the double-click hit test.
		/// </summary>
		private Point ptMouse;
		
		private System.Windows.Forms.ToolTip toolTip1;
		
		//data classes for design and normal mode
		private System.Data.DataSet m_dsProject;
		/// <summary>
		/// One row per item with PageNumber and ZOrderOnPage; undo and redo swap this whole table
		/// for a stored copy.
		/// </summary>
		private System.Data.DataTable m_dtDesignItem;
		private System.Data.DataTable m_dtProject;
		/// <summary>
		/// One row per page, holding its background path and size and its thumbnail.
		/// </summary>
		private System.Data.DataTable m_dtWorksheet;
		/// <summary>
		/// First page shown on screen. Negative values stand for the cover (LoadProject uses -2);
		/// SavePage writes no rows for page 0 or pages above iPages.
		/// </summary>
		private int iCurrentPage;
		private int iPages;
	
		//design-type
		private DesignTypes m_DesignType;
		private string m_ArticleNumber;
	
		/// <summary>
		/// Cover size; the SizeInMM setter writes here while the current page is negative.
		/// </summary>
		private SizeF m_CoverSizeInMM;
		private bool m_HasCover;
	
		//undo/redo
		private ArrayList m_colDtUndoDesignItem = new ArrayList();
		/// <summary>
		/// Live items of the visible pages in back-to-front order: index 0 is painted first, and
		/// TestAll searches from the end so the topmost item wins.
		/// </summary>
		private ArrayList m_DesignItemObjects = new ArrayList();
		/// <summary>
		/// Set by every SavePage that is not read-only and cleared by Save.
		/// </summary>
		private bool blnChanged;
		/// <summary>
		/// True while LoadUndoBuffer reloads a page, so ClearWorksheet keeps the undo history and
		/// SavePage writes nothing.
		/// </summary>
		private bool IsUndoing;
		/// <summary>
		/// One-based position of the current snapshot in m_colDtUndoDesignItem; SaveUndo sets it to
		/// Count.
		/// </summary>
		private int iUndoStep;
	
		//worksheet background
		private Image[] m_BackgroundImage;
		private bool blnShowItemBorder;
		/// <summary>
		/// Resolved background path per on-screen slot; PagesOnScreen sizes it together with
		/// m_BackgroundImage.
		/// </summary>
		private string[] m_sBackgroundImage;
		/// <summary>
		/// One size shared by all slots: the last SetBackground call sets it, and SavePage writes
		/// it into every saved page row.
		/// </summary>
		private SizeF WorksheetBackgroundSizeInMM;
		/// <summary>
		/// Stands in for %TEMPLATE_DIR% in background paths, lower-cased on load; SavePage turns it
		/// back into the placeholder.
		/// </summary>
		private string sTemplateRootDirectory;
		/// <summary>
		/// When set, copies from the buffer to the screen are skipped, so the buffer can be
		/// rendered without being shown.
		/// </summary>
		private bool blnBufferOnlyToBitmap;
		private int iPagesOnScreen;
		private bool blnReadOnly;
		private bool blnCoverReadOnly;
		#endregion
		
		#region Events
		/// <summary>
		/// Each On... method below invokes its event inside an empty catch, so a missing subscriber
		/// (null delegate) or a throwing handler is ignored.
		/// </summary>
		internal event System.EventHandler TextDoubleClicked;
		protected virtual void OnTextDoubleClicked(EventArgs e)
		{
			if( this != null)
				try {TextDoubleClicked(this, e);}catch{};
		}
		internal event System.EventHandler PictureDoubleClicked;
		protected virtual void OnPictureDoubleClicked(EventArgs e)
		{
			if( this != null) 
				try {PictureDoubleClicked(this ,e);}catch{};
		}
		public event System.EventHandler LoadBegin;
		protected virtual void OnLoadBegin(EventArgs e)
		{
			if( this != null) 
				try {LoadBegin(this ,e);}catch{};
		}
		public event System.EventHandler LoadComplete;
		protected virtual void OnLoadComplete(EventArgs e)
		{
			if( this != null) 
				try {LoadComplete(this ,e);}catch{};
		}
		public event System.EventHandler PageChanged;
		internal virtual void OnPageChanged(EventArgs e) 
		{
			if( this != null) 
				try {PageChanged(this ,e);}catch{};
		}
		#endregion
		
		#region public Params
		internal bool IsCoverReadOnly
		{
			get {return blnCoverReadOnly;}
			set {blnCoverReadOnly = value;}
		}
		internal bool IsReadOnly
		{
			get {return blnReadOnly;}
			set {blnReadOnly = value;}
		}
		internal bool BufferOnlyToBitmap
		{
			get {return blnBufferOnlyToBitmap;}
			set {blnBufferOnlyToBitmap = value; }
		}
		/// <summary>
		/// Builds a new 90x90 thumbnail of the whole buffer, aspect ratio kept, each time it is
		/// read.
		/// </summary>
		internal Image PageThumbnail
		{
			get{ return Thumbnail(m_BufferBitmap,new Size(THUMB_WIDTH, THUMB_HEIGHT),false);}
		}
		internal int PagesOnScreen
		{
			get {return iPagesOnScreen;}
			// Setting the count reallocates both background arrays, dropping every loaded
			// background; LoadProject sets it before SizeInMM so repainting sees arrays of the
			// right length.
			set {iPagesOnScreen = value; m_BackgroundImage = new Image[iPagesOnScreen]; m_sBackgroundImage = new string[iPagesOnScreen];}
		}
		internal bool HasCover
		{
			get{ return m_HasCover;}
			set {m_HasCover = value;}
		}
		internal SizeF CoverSizeInMM
		{
			get {return m_CoverSizeInMM;}
			set {m_CoverSizeInMM = value;}
		}
		internal bool WasChanged
		{
			get {return blnChanged;}
			set {blnChanged = value;}
		}
		internal bool ShowItemBorder
		{
			get{return blnShowItemBorder;}
			set { blnShowItemBorder = value;}
		}
		internal string TemplateRootDirectory
		{
			get {return sTemplateRootDirectory;}
			set {sTemplateRootDirectory = value;}
		}
		internal string ArticleNumber
		{
			get {return m_ArticleNumber;}
			set {m_ArticleNumber = value;}
		}
		internal DesignTypes DesignType
		{
			get{return m_DesignType;}
			set {m_DesignType = value;}
		}
		internal int Pages
		{
			get {return iPages;}
			set {iPages = value;}
		}
		//set/get worksheet background
		internal string[] WorksheetBackground
		{
			// Returns the live array, so callers see later SetBackground changes.
			get{return m_sBackgroundImage;}
		}
	
		internal void SetBackground(string sBackgroundImage, SizeF BackgroundSizeInMM, int PageOnScreen)
		{
			// Overload that repaints after the background is set.
			SetBackground(sBackgroundImage, BackgroundSizeInMM, true, PageOnScreen);
		}
	
		/// <summary>
		/// Loads the image into slot PageOnScreen and tiles it when the given background is smaller
		/// than the page. E.g. a 100 mm wide background on a 210 mm page gives fBitmapStretchX 2.1
		/// and iBitmapStretchX 3: the bitmap is 2.1 image widths wide and three tiles are drawn,
		/// the last one clipped.
		/// </summary>
		internal void SetBackground(string sBackgroundImage, SizeF BackgroundSizeInMM, bool ScreenRefresh, int PageOnScreen)
		{
			m_sBackgroundImage[PageOnScreen] = sBackgroundImage;
			// The placeholder is resolved here, and SavePage replaces the lower-cased root with it
			// again, so stored paths stay relative to the template root.
			if (m_sBackgroundImage[PageOnScreen] != null && m_sBackgroundImage[PageOnScreen].StartsWith("%TEMPLATE_DIR%"))
				m_sBackgroundImage[PageOnScreen] = m_sBackgroundImage[PageOnScreen].Replace("%TEMPLATE_DIR%",sTemplateRootDirectory.ToLower());
			WorksheetBackgroundSizeInMM = BackgroundSizeInMM;
		
			// A null path clears the slot; a file that does not exist also clears it, and then no
			// repaint happens even when ScreenRefresh is set.
			if (sBackgroundImage != null) 
			{
				if (!File.Exists(ImageReader.ExistingPath(m_sBackgroundImage[PageOnScreen])))
				{
					m_BackgroundImage[PageOnScreen] = null;
					return;
				}
			
				Image m_Image = Image.FromFile(ImageReader.ExistingPath(m_sBackgroundImage[PageOnScreen]));
				
				int iBitmapStretchX = 1;
				int iBitmapStretchY = 1;
				float fBitmapStretchX = 1.0F;
				float fBitmapStretchY = 1.0F;

				// The factors stay 1 in each direction where the background is at least as large
				// as the page.
				if (BackgroundSizeInMM.Width < SizeInMM.Width)
				{
					fBitmapStretchX = SizeInMM.Width / BackgroundSizeInMM.Width;
					iBitmapStretchX = (int) Math.Ceiling(fBitmapStretchX);
				}
				if (BackgroundSizeInMM.Height < SizeInMM.Height)
				{
					fBitmapStretchY = SizeInMM.Height / BackgroundSizeInMM.Height;
					iBitmapStretchY = (int) Math.Ceiling(fBitmapStretchY);
				}

				// The bitmap size uses the fractional factor, so the last row or column of tiles
				// is cut off.
				Bitmap m_Bitmap = new Bitmap((int)(m_Image.Width*fBitmapStretchX), (int)(m_Image.Height*fBitmapStretchY));
				Graphics tGr = Graphics.FromImage(m_Bitmap);

				for (int i=0; i<iBitmapStretchX;i++)
					for (int j=0; j<iBitmapStretchY;j++)
						tGr.DrawImage(m_Image, new Rectangle(m_Image.Width*i, m_Image.Height*j, m_Image.Width, m_Image.Height));
				tGr.Dispose();
				
				m_BackgroundImage[PageOnScreen] = m_Bitmap;

				// AssignTemplate passes false here and repaints once after it has also replaced
				// the items.
				if (ScreenRefresh)
				{
					RefreshAll();
				}
			} 
			else 
			{
				m_BackgroundImage[PageOnScreen] = null;
			}
		}
	
		/// <summary>
		/// Clears slots 0 to PagesOnScreen-1 without repainting; LoadPage calls it before loading
		/// the new pages' backgrounds.
		/// </summary>
		internal void ClearBackground()
		{
			for (int i=0; i<PagesOnScreen; i++)
			{
				m_BackgroundImage[i] = null;
				m_sBackgroundImage[i] = null;
			}
		}
		#endregion
	
		#region private Params
		internal DataTable dtDesignItem
		{
			get	{return m_dtDesignItem;}
			set {m_dtDesignItem = value;}
		}
		/// <summary>
		/// The setter repaints but does not change MasterZoom; CurrentPage calls
		/// CalculateMasterZoom after setting it.
		/// </summary>
		internal SizeF SizeInMM
		{
			get{return mySizeInMM;}
			set	
			{
				mySizeInMM = value;
				// The size set on the cover is the cover's, on a page the pages' size saved with the project.
				if (iCurrentPage < 0) m_CoverSizeInMM = value; else WorksheetSize = value;
				Invalidate();
				RefreshAll();
			}
		}
	
		private int GetDesignItemCount()
		{
			return m_DesignItemObjects.Count;
		}
	
		/// <summary>
		/// Setting a different page first saves the pages on screen with an undo step; in every
		/// case it then switches to cover or page size, recomputes the zoom and reloads, so setting
		/// the same value still reloads.
		/// </summary>
		internal int CurrentPage
		{
			get{return iCurrentPage;}
			set
			{
				if (iCurrentPage != value)
					SavePage(true);
				iCurrentPage = value;
				if ( iCurrentPage < 0 ) 
				{
					this.SizeInMM = CoverSizeInMM;
					this.CalculateMasterZoom();
				} 
				else 
				{
					this.SizeInMM = WorksheetSize;
					this.CalculateMasterZoom();
				}
				LoadPage(iCurrentPage);
			}
		}
		internal void BringSelectedItemToFront()
		{
			// On a read-only cover (negative current page) this method and most selection methods
			// below return without effect.
			if (iCurrentPage<0 && blnCoverReadOnly)
				return;
			// markedIndices holds the indices of marked items in ascending order; j counts them.
			int[] markedIndices = new int[m_DesignItemObjects.Count];
			int j=0;
			for(int i=0; i<m_DesignItemObjects.Count; i++)
			{
				if (((DesignItem)m_DesignItemObjects[i]).IsMarked == true)
				{
					markedIndices[j] = i;
					j++;
				}
			}
			if (j == 0)
				return;
			// Each marked item is appended then removed from its old index; earlier indices are
			// not shifted because the appended copy lies after them, but later recorded indices
			// move down by one per item already removed, so i is taken off.
			for (int i=0; i<j; i++)
			{
				// Example: in A B* C D* (starred items marked), the first pass gives A C D B and
				// the second A C B D, so both move to the top in their old order.
				m_DesignItemObjects.Add(m_DesignItemObjects[markedIndices[i] - i]);
				m_DesignItemObjects.RemoveAt(markedIndices[i] - i);
			}
			if (j>0)
			{
				RefreshAll();
				SavePage();
			}
		}
	
		/// <summary>
		/// Moves marked items to the bottom of the paint order, keeping their order: A B* C D*
		/// becomes B D A C. It then repaints and saves.
		/// </summary>
		internal void SendSelectedItemToBack()
		{
			if (iCurrentPage<0 && blnCoverReadOnly)
				return;
			int[] markedIndices = new int[m_DesignItemObjects.Count];
			int j=0;
			for(int i=0; i<m_DesignItemObjects.Count; i++)
			{
				if (((DesignItem)m_DesignItemObjects[i]).IsMarked == true)
				{
					markedIndices[j] = i;
					j++;
				}
			}
			if (j == 0)
				return;
			// Walks backward; each item already moved to 0 shifts the still unprocessed lower
			// indices up by one, so j-1-i is added.
			for(int i=j-1; i>=0; i--)
			{
				// Trace for A B* C D* (indices 1 and 3, j 2): i=1 inserts D and removes index 4,
				// giving D A B C; i=0 inserts B and removes index 3, giving B D A C.
				m_DesignItemObjects.Insert(0,m_DesignItemObjects[markedIndices[i]+j-1-i]);
				m_DesignItemObjects.RemoveAt(markedIndices[i]+j-i);
			}
			if (j>0)
			{
				RefreshAll();
				SavePage();
			}
		}
	
		/// <summary>
		/// Moves each marked item one place up, e.g. A* B C* D becomes B A D C; it repaints and
		/// saves.
		/// </summary>
		internal void BringSelectedItemForward()
		{
			if (iCurrentPage<0 && blnCoverReadOnly)
				return;
			int[] markedIndices = new int[m_DesignItemObjects.Count];
			int j=0;
			for(int i = 0; i < m_DesignItemObjects.Count; i++)
			{
				if (((DesignItem)m_DesignItemObjects[i]).IsMarked == true)
				{
					markedIndices[j] = i;
					j++;
				}
			}
			if (j == 0)
				return;
			// If the topmost marked item already ends the list, no item moves at all.
			if (markedIndices[j-1] == m_DesignItemObjects.Count - 1)
				return;
			// Walks from the top so an item moved up does not pass over a marked item below it.
			for(int i = j-1; i >= 0; i--)
			{
				// Inserting at index+2 puts the copy just past the next item; removing the
				// original at its old index then closes the gap.
				m_DesignItemObjects.Insert(markedIndices[i] + 2,m_DesignItemObjects[markedIndices[i]]);
				m_DesignItemObjects.RemoveAt(markedIndices[i]);
			}
			if (j>0)
			{
				RefreshAll();
				SavePage();
			}
		}
	
	
		/// <summary>
		/// Moves each marked item one place down, e.g. A B* C D* becomes B A D C; it repaints and
		/// saves.
		/// </summary>
		internal void SendSelectedItemBack()
		{
			if (iCurrentPage<0 && blnCoverReadOnly)
				return;
			int[] markedIndices = new int[m_DesignItemObjects.Count];
			int j=0;
			for(int i = 0; i < m_DesignItemObjects.Count; i++)
			{
				if (((DesignItem)m_DesignItemObjects[i]).IsMarked == true)
				{
					markedIndices[j] = i;
					j++;
				}
			}
			if (j == 0)
				return;
			// Stops when the first marked index is 0; other marked items are then left in place
			// too.
			if (markedIndices[0] == 0)
				return;
			// Walks from the bottom so an item moved down does not pass over a marked item above it.
			for(int i = 0; i < j; i++)
			{
				// Inserting at index-1 shifts the original up by one, which is why it is removed
				// at index+1.
				m_DesignItemObjects.Insert(markedIndices[i]-1,m_DesignItemObjects[markedIndices[i]]);
				m_DesignItemObjects.RemoveAt(markedIndices[i]+1);
			}
			if (j>0)
			{
				RefreshAll();
				SavePage();
			}
		}
	
		/// <summary>
		/// Lowest-indexed marked item, i.e. the one painted first; null when none is marked.
		/// </summary>
		internal DesignItem FindFirstSelected()
		{
			if (iCurrentPage<0 && blnCoverReadOnly)
				return null;
			foreach(DesignItem item in m_DesignItemObjects)
			{
				if(item.IsMarked) return item;
			}
			return null;
		}
	
		/// <summary>
		/// Uses the first marked item's file as the background of the slot given by its page
		/// number, e.g. page 3 with two pages on screen uses slot 1; any exception is ignored.
		/// </summary>
		internal void SetSelectedImageAsBackground(SizeF ImageSizeInMM)
		{
			if (iCurrentPage<0 && blnCoverReadOnly)
				return;
			DesignItem item = FindFirstSelected();
			if (item != null)
				try{SetBackground(item.FileName, ImageSizeInMM, Math.Abs(item.PageNumber % PagesOnScreen));} catch {}
		}
	
		/// <summary>
		/// Locking and unlocking neither repaint nor save.
		/// </summary>
		internal void LockSelectedItem()
		{
			if (iCurrentPage<0 && blnCoverReadOnly)
				return;
			foreach(DesignItem item in m_DesignItemObjects)
			{
				if(item.IsMarked)
					item.Lock();
			}
		}
	
		internal void UnlockSelectedItem()
		{
			if (iCurrentPage<0 && blnCoverReadOnly)
				return;
			foreach(DesignItem item in m_DesignItemObjects)
			{
				if(item.IsMarked)
					item.Unlock();
			}
		}
	
		/// <summary>
		/// Rotates the content of every marked item and repaints once; the page is not saved here.
		/// </summary>
		internal void RotateSelectedItemRight()
		{
			if (iCurrentPage<0 && blnCoverReadOnly)
				return;
			bool blnRefresh = false;
			foreach(DesignItem item in m_DesignItemObjects)
			{
				if(item.IsMarked)
				{
					item.RotateRight();
					blnRefresh = true;
				}
			}
			if (blnRefresh == true)
				RefreshAll();
		}
	
		internal void RotateSelectedItemLeft()
		{
			if (iCurrentPage<0 && blnCoverReadOnly)
				return;
			bool blnRefresh = false;
			foreach(DesignItem item in m_DesignItemObjects)
			{
				if(item.IsMarked)
				{
					item.RotateLeft();
					blnRefresh = true;
				}
			}
			if (blnRefresh == true)
				RefreshAll();
		}
		#endregion
		
		#region protetced:IDisposable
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
		#endregion
		
		#region private Worksheet
		/// <summary>
		/// Builds the item context menu and attaches the control's key, mouse, paint, resize and
		/// drag handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.contextMenuDesignItem = new System.Windows.Forms.ContextMenu();
			this.mnuFitIn = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.mnuBringToFront = new System.Windows.Forms.MenuItem();
			this.mnuSendToBack = new System.Windows.Forms.MenuItem();
			this.mnuBringForward = new System.Windows.Forms.MenuItem();
			this.mnuSendBack = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			// 
			// contextMenuDesignItem
			// 
			this.contextMenuDesignItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								  this.mnuFitIn,
																								  this.menuItem11,
																								  this.menuItem9,
																								  this.menuItem12,
																								  this.menuItem10,
																								  this.menuItem1});
			// 
			// mnuFitIn
			// 
			this.mnuFitIn.Index = 0;
			this.mnuFitIn.Text = "Inhalt einpassen";
			// 
			// menuItem11
			// 
			this.menuItem11.Index = 1;
			this.menuItem11.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.menuItem8,
																					   this.menuItem7});
			this.menuItem11.Text = "Inhalt drehen";
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 0;
			this.menuItem8.Text = "04Im Uhrzeigersinn drehen";
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 1;
			this.menuItem7.Text = "05Gegen den Uhrzeigersinn drehen";
			// 
			// menuItem9
			// 
			this.menuItem9.Index = 2;
			this.menuItem9.Text = "-";
			// 
			// menuItem12
			// 
			this.menuItem12.Index = 3;
			this.menuItem12.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.mnuBringToFront,
																					   this.mnuSendToBack,
																					   this.mnuBringForward,
																					   this.mnuSendBack});
			this.menuItem12.Text = "Reihenfolge";
			// 
			// mnuBringToFront
			// 
			this.mnuBringToFront.Index = 0;
			this.mnuBringToFront.Text = "00In den Vordergrund";
			// 
			// mnuSendToBack
			// 
			this.mnuSendToBack.Index = 1;
			this.mnuSendToBack.Text = "01In den Hintergrund";
			// 
			// mnuBringForward
			// 
			this.mnuBringForward.Index = 2;
			this.mnuBringForward.Text = "02Eine Ebene nach vorne";
			// 
			// mnuSendBack
			// 
			this.mnuSendBack.Index = 3;
			this.mnuSendBack.Text = "03Eine Ebene nach hinten";
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 4;
			this.menuItem10.Text = "-";
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 5;
			this.menuItem1.Text = "Objekt sperren";
			// 
			// Worksheet
			// 
			this.AllowDrop = true;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Name = "Worksheet";
			this.Size = new System.Drawing.Size(640, 568);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Worksheet_KeyPress);
			this.Resize += new System.EventHandler(this.Worksheet_Resize);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.Worksheet_DragEnter);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Worksheet_MouseUp);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Worksheet_Paint);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Worksheet_KeyUp);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.Worksheet_DragDrop);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Worksheet_KeyDown);
			this.DoubleClick += new System.EventHandler(this.Worksheet_DoubleClick);
			this.DragOver += new System.Windows.Forms.DragEventHandler(this.Worksheet_DragOver);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Worksheet_MouseMove);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Worksheet_MouseDown);

		}

		
		#endregion
		
		// private Methods
		//mark all items
		internal void UnmarkAll()
		{
			// Unmark is called only on marked items, and MarkAll calls Mark only on unmarked ones.
			foreach(DesignItem item in m_DesignItemObjects)
			{
				if(item.IsMarked)
				{
					item.Unmark();
				}
			}
		}
		internal void MarkAll()
		{
			foreach(DesignItem item in m_DesignItemObjects)
			{
				if(!item.IsMarked)
				{
					item.Mark();
				}
			}
		}
		
		//test hit in item
		private DesignItem TestAll(int X, int Y)
		{
			// First pass, from the top down: a marked item under the point whose Action is neither
			// Move nor None (the resize actions set by HitTestMarker), so a handle drag keeps its
			// item even where another item lies above it.
			DesignItem item;
			for (int i = m_DesignItemObjects.Count; i>0; i--)
			{
				item = (DesignItem)m_DesignItemObjects[i - 1];
				// Item rectangle in client pixels: X is shifted by the item's DisplayOffset before
				// zooming, as when its handles are drawn.
				if(HitTest(new Rectangle(Convert.ToInt32((item.LocationInMM.X  + item.DisplayOffset) * MasterZoom), Convert.ToInt32(item.LocationInMM.Y  * MasterZoom), Convert.ToInt32(item.SizeInMM.Width * MasterZoom), Convert.ToInt32(item.SizeInMM.Height* MasterZoom)), new Point(X,Y), (float)0.0) && item.IsMarked && item.Action != ActionMode.Move && item.Action != ActionMode.None)
				{
					return item;
				}
			}
			// Second pass: the topmost item of any state under the point.
			for (int i = m_DesignItemObjects.Count; i>0; i--)
			{
				item = (DesignItem)m_DesignItemObjects[i - 1];
				if(HitTest(new Rectangle(Convert.ToInt32((item.LocationInMM.X + item.DisplayOffset) * MasterZoom), Convert.ToInt32(item.LocationInMM.Y  * MasterZoom), Convert.ToInt32(item.SizeInMM.Width * MasterZoom), Convert.ToInt32(item.SizeInMM.Height* MasterZoom)), new Point(X,Y), (float)0.0))
				{
					return item;
				}
			}
			return null;
		}
	
		/// <summary>
		/// Tests the point against the rectangle with GraphicsPath.IsVisible; an exception counts
		/// as a miss.
		/// </summary>
		internal bool HitTest(Rectangle rect, Point pt, float RotateAngle)
		{
			GraphicsPath  ItemPath = new GraphicsPath();
			ItemPath.AddRectangle(rect);
			try 
			{
				ItemPath.SetMarkers();
				return ItemPath.IsVisible(pt);
			}
			catch 
			{
				return false;
			}
		}
	
		private void Worksheet_DragEnter(object sender, DragEventArgs e)
		{
		}

		/// <summary>
		/// Puts the file into the first image item that has no file and is not god-locked,
		/// resetting its rotation; returns false when no empty slot is left, and the caller then
		/// drops the file.
		/// </summary>
		private bool FillTemplate(string FileName)
		{
			foreach(DesignItem item in m_DesignItemObjects)
			{
				if(item.ItemType == DesignItemType.ImageItem && item.FileName == "" && !item.IsGodLocked)
				{
					item.RotateAngle = 0;
					((ImageItem)item).LoadImage(FileName, false);
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// A template file applies to the page under the cursor; several files fill empty image
		/// slots; a single file replaces the image under the cursor or becomes a new item; the text
		/// data "PictureBox" or "TextBox" adds an empty box.
		/// </summary>
		private void Worksheet_DragDrop(object sender, DragEventArgs e)
		{
			Point curPos = PointToClient(new Point(e.X,e.Y));
			// Drops are refused left of the first column's edge when page 0 is first on screen,
			// and right of it when the last page is first; e.g. 800 px with two pages refuses x
			// below 400 on page 0.
			if (((iCurrentPage == 0) && (curPos.X < Width/PagesOnScreen))||((iCurrentPage==Pages)&&(curPos.X > Width/PagesOnScreen))) return;
			if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
			{	
				string[] FileList = (string[]) e.Data.GetData(DataFormats.FileDrop);
				if (FileList.Length <= 0) return;
				// Templates are handled before the read-only checks below; AssignTemplate applies
				// its own.
				if (FileList[0].ToLower().EndsWith(".ndt"))
				{
					Point EndPoint = this.PointToClient(new Point(e.X, e.Y));
					// Page under the cursor; e.g. width 800, two pages on screen and x 500 give
					// floor(500 / 400) = 1, so CurrentPage + 1.
					int DropPage = this.CurrentPage + (int)System.Math.Floor(EndPoint.X/((double)Width/(double)PagesOnScreen));
					AssignTemplate(FileList[0].ToLower(),DropPage);
					// AssignTemplate saves before it applies the template; this saves the applied
					// layout as a further undo step.
					SavePage(true);
					RefreshAll();
					return;
				}
				if (blnReadOnly) return;
				if (( iCurrentPage < 0 ) && blnCoverReadOnly) return;
					
				// Only .jpg, .png, .jpeg, .tif and .tiff files are used, each filling the next
				// empty image slot; this path repaints but does not save.
				if(FileList.Length > 1)
				{
					for (int i = 0; i < FileList.Length; i++)
					{
						if (FileList[i].ToLower().EndsWith(".jpg") || FileList[i].ToLower().EndsWith(".png") || FileList[i].ToLower().EndsWith(".jpeg") || 
							FileList[i].ToLower().EndsWith(".tif") || FileList[i].ToLower().EndsWith(".tiff"))
							FillTemplate(FileList[i]);
					}
					RefreshAll();
				}
				else
				{
					Point curPos1 = PointToClient(new Point(e.X,e.Y));
					DesignItem FoundItem = TestAll(curPos1.X,curPos1.Y);
					if (FoundItem != null)
					{
						// The class name is compared, so only items whose runtime type is named
						// ImageItem take the file; god-locked ones are skipped.
						if(FoundItem.GetType().Name == "ImageItem" && !FoundItem.IsGodLocked)
						{
							//clear the current image!!!
							FoundItem.RotateAngle = 0;
							((ImageItem)FoundItem).LoadImage(FileList[0], false);
							RefreshAll();
							SavePage();
						}
					}
					else
					{
						//no hit in design item found, direct call
						Point curPos2 = PointToClient(new Point(e.X,e.Y));
					
						// Positions beyond the control's width or height wrap back by modulo.
						if (curPos2.X > Width ) curPos2 = new Point(Convert.ToInt32(curPos2.X % (Width)), curPos2.Y);
						if (curPos2.Y > Height ) curPos2 = new Point(curPos2.X, Convert.ToInt32(curPos2.Y % (Height)));

						LoadImage(FileList[0], curPos2);
					}
					
				}
			}
				
			else if ((string)e.Data.GetData(DataFormats.Text) == "PictureBox")
			{
				// An empty picture box centred on the drop point.
				AddPictureBox( PointToClient(new Point(e.X, e.Y)));
			}
			else if ((string)e.Data.GetData(DataFormats.Text) == "TextBox")
			{
				AddTextBox(PointToClient(new Point(e.X, e.Y)));
			}
		}

		/// <summary>
		/// Clamps Pos1 to at most Pos2 - Offset and sets no lower bound; e.g. (790, 800, 40) gives
		/// 760.
		/// </summary>
		private int InBounds(int Pos1, int Pos2, int Offset)
		{
			if (Pos1 > Pos2 - Offset)
			{
				Pos1 = Pos2 - Offset;
			}
			return Pos1;
		}

		/// <summary>
		/// Places a standard-size text box centred on the drop point, moves it onto a following
		/// page when it lies past the first page's width, adds it on top, and returns it (null on a
		/// read-only cover).
		/// </summary>
		internal TextItem AddTextBox(Point DropPoint)
		{
			if (( iCurrentPage < 0 ) && blnCoverReadOnly) return null;
			TextItem NewTextBox = new TextItem();
			// Example: zoom 2, standard size 40x30, drop at (500, 100), width 800: X is 500 / 2 -
			// 20 = 230 mm and Y is 100 / 2 - 15 = 35 mm.
			NewTextBox.LocationInMM = new PointF(InBounds(DropPoint.X, Width, (int)StandardSize.Width) / MasterZoom - StandardSize.Width / 2,InBounds(DropPoint.Y, Height, (int)StandardSize.Height) / MasterZoom - StandardSize.Height / 2);
			NewTextBox.SizeInMM = StandardSize;
			if (NewTextBox.LocationInMM.X > SizeInMM.Width)
			{
				// With a 200 mm page, 230 / 200 truncates to 1, so the box goes on CurrentPage + 1
				// at X = 230 - 200 = 30 mm.
				NewTextBox.PageNumber = CurrentPage + (Math.Abs((int)(NewTextBox.LocationInMM.X / SizeInMM.Width)));
				NewTextBox.LocationInMM = new PointF(NewTextBox.LocationInMM.X - SizeInMM.Width * ((int)(NewTextBox.LocationInMM.X / SizeInMM.Width)), NewTextBox.LocationInMM.Y);
			}
			else
			{
				NewTextBox.PageNumber = CurrentPage;
			}
			// The box gets the on-screen page count and page width, as items built by LoadItem do.
			NewTextBox.PagesOnScreen = this.PagesOnScreen;
			NewTextBox.OffsetValue = SizeInMM.Width;
			AddDesignItem(NewTextBox);
			// Draws the new box into the buffer and copies the buffer to the screen.
			RedrawItem(NewTextBox, true);
			return NewTextBox;
		}
		//picturebox with image selector
		internal void AddPictureBox(Point DropPoint)
		{
			if (( iCurrentPage < 0 ) && blnCoverReadOnly) return;
			ImageItem NewPictureBox = new ImageItem();
			NewPictureBox.RequireRepaint+=new System.EventHandler(this.designItem_RequireRepaint);
			// Same placement and page choice as AddTextBox; nothing is returned.
			NewPictureBox.LocationInMM = new PointF(InBounds(DropPoint.X, Width, (int)StandardSize.Width) / MasterZoom - StandardSize.Width / 2,InBounds(DropPoint.Y, Height, (int)StandardSize.Height) / MasterZoom - StandardSize.Height / 2);
			NewPictureBox.SizeInMM = StandardSize;
			if (NewPictureBox.LocationInMM.X > SizeInMM.Width)
			{
				NewPictureBox.PageNumber = CurrentPage + (Math.Abs((int)(NewPictureBox.LocationInMM.X / SizeInMM.Width)));
				NewPictureBox.LocationInMM = new PointF(NewPictureBox.LocationInMM.X - SizeInMM.Width * ((int)(NewPictureBox.LocationInMM.X / SizeInMM.Width)), NewPictureBox.LocationInMM.Y);
			}
			else
			{
				NewPictureBox.PageNumber = CurrentPage;
			}
			NewPictureBox.PagesOnScreen = this.PagesOnScreen;
			NewPictureBox.OffsetValue = SizeInMM.Width;
			
			AddDesignItem(NewPictureBox);
			RedrawItem(NewPictureBox, true);
		}
	
		/// <summary>
		/// Creates an image item from a file at a client point and adds it on top of the paint
		/// order.
		/// </summary>
		internal void LoadImage(string FileName, Point Location)
		{
			ImageItem NewPictureBox = new ImageItem();
			NewPictureBox.RequireRepaint+=new System.EventHandler(this.designItem_RequireRepaint);
			NewPictureBox.LoadImage(FileName);
			// Half the standard size is subtracted before dividing by the zoom, with no clamp;
			// e.g. point (405, 5), width 40, height 30 and zoom 2 give (192.5, -5) mm.
			NewPictureBox.LocationInMM = new PointF((Location.X - StandardSize.Width/2)/MasterZoom, (Location.Y - StandardSize.Height/2)/MasterZoom);
			NewPictureBox.PagesOnScreen = this.PagesOnScreen;
			NewPictureBox.OffsetValue = SizeInMM.Width;
			if (NewPictureBox.LocationInMM.X > SizeInMM.Width)
			{
				NewPictureBox.PageNumber = CurrentPage + (Math.Abs((int)(NewPictureBox.LocationInMM.X / SizeInMM.Width)));
				NewPictureBox.LocationInMM = new PointF(NewPictureBox.LocationInMM.X - SizeInMM.Width * ((int)(NewPictureBox.LocationInMM.X / SizeInMM.Width)), NewPictureBox.LocationInMM.Y);
			}
			else
			{
				// A point in the first page's width while page 0 is first on screen adds nothing.
				if (CurrentPage == 0) return;
				NewPictureBox.PageNumber = CurrentPage;
			}
			NewPictureBox.RotateAngle = 0;
			AddDesignItem(NewPictureBox);
			RedrawItem(NewPictureBox, true);
		}

		/// <summary>
		/// Item key presses reach the worksheet's KeyDown handler, and repaint requests from an
		/// item trigger a full RefreshAll.
		/// </summary>
		private void AddDesignItemEventHandler(DesignItem myItem)
		{
			//Add Event-Handler for this item.
			myItem.Marked += new EventHandler(this.myItem_Marked);
			myItem.Unmarked += new EventHandler(this.myItem_Unmarked);
			myItem.Locked += new EventHandler(this.myItem_Locked);
			myItem.Unlocked += new EventHandler(this.myItem_Unlocked);
			myItem.KeyDown += new KeyEventHandler(this.Worksheet_KeyDown);
			myItem.RequireRepaint += new System.EventHandler(this.designItem_RequireRepaint);
		}

		/// <summary>
		/// Swaps width and height about the item's centre; e.g. at (10, 20) with 40x20: centre (30,
		/// 30), new size 20x40, new location (20, 10). It repaints but does not save.
		/// </summary>
		private void RotateContainer(DesignItem myItem)
		{
			float PosX, PosY;
			PosX = myItem.LocationInMM.X + myItem.SizeInMM.Width/2;
			PosY = myItem.LocationInMM.Y + myItem.SizeInMM.Height/2;
			myItem.SizeInMM = new SizeF(myItem.SizeInMM.Height, myItem.SizeInMM.Width);
			myItem.LocationInMM = new PointF(PosX - myItem.SizeInMM.Width/2, PosY - myItem.SizeInMM.Height/2);
			RefreshAll();
		}

		internal void RotateSelectedContainer()
		{
			if (( iCurrentPage < 0 ) && blnCoverReadOnly) return;
			foreach(DesignItem myItem in m_DesignItemObjects)
			{
				if(myItem.IsMarked)
				{
					RotateContainer(myItem);
				}
			}
		}
		
		/// <summary>
		/// Items more than 10 mm beyond the left or top edge are reset to the origin; the item is
		/// appended at the top of the paint order and the page is saved with an undo step.
		/// </summary>
		private void AddDesignItem(DesignItem myItem)
		{
			//check if item is offset...
			if (myItem.LocationInMM.X + myItem.DisplayOffset < -10.0 || myItem.LocationInMM.Y < -10.0)
				myItem.LocationInMM = new PointF(0.0F, 0.0F);
			AddDesignItemEventHandler(myItem);
			m_DesignItemObjects.Add(myItem);
			myItem.BringToFront();
			SavePage();
		}

		/// <summary>
		/// Paints every item into the buffer in list order, so later items cover earlier ones, then
		/// copies RefreshRect of the buffer to the screen.
		/// </summary>
		internal void RedrawAllItems(Rectangle RefreshRect)
		{
			foreach(DesignItem item in m_DesignItemObjects)
			{
				RedrawItem(item, false);
			}
			using (Graphics g = CreateGraphics())
				BufferRegionToScreen(g, RefreshRect);
		}
	
		/// <summary>
		/// Composes buffer and handles in a temporary bitmap, so handles never enter the buffer and
		/// never reach page thumbnails, then draws it to g unless BufferOnlyToBitmap is set.
		/// </summary>
		private void BufferToScreen(Graphics g)
		{
			using (Bitmap tBitmap = new Bitmap(Width, Height, g))
			using (Graphics tGr = Graphics.FromImage(tBitmap))
			{
				// Creates an empty buffer when painting comes before the first RefreshAll.
				if (m_BufferBitmap == null)
					m_BufferBitmap = new Bitmap(Width, Height,g);
				tGr.SmoothingMode = SmoothingMode.AntiAlias;
				tGr.DrawImage(m_BufferBitmap, new Rectangle(0,0, Width, Height),0,0,m_BufferBitmap.Width, m_BufferBitmap.Height, GraphicsUnit.Pixel);
				ReloadMarkers(tGr);
				if (blnBufferOnlyToBitmap == false)
					g.DrawImage(tBitmap, 0, 0);
			}
		}
	
		/// <summary>
		/// Returns the live buffer itself; the next RefreshAll replaces it with a new bitmap.
		/// </summary>
		internal Image ImageFromBuffer()
		{
			return m_BufferBitmap;
		}
	
		private void BufferRegionToScreen(Graphics g, Rectangle BufferRegion)
		{
			if (m_BufferBitmap == null)
				m_BufferBitmap = new Bitmap(Width, Height,g);
			g.SmoothingMode = SmoothingMode.AntiAlias;
			if (blnBufferOnlyToBitmap == false)
				g.DrawImage(m_BufferBitmap, BufferRegion, BufferRegion, GraphicsUnit.Pixel);
		}
	
		/// <summary>
		/// Paints one item into the current buffer through a new Graphics; with FlushBuffer the
		/// buffer and handles are also copied to the screen.
		/// </summary>
		private void RedrawItem(DesignItem myItem, bool FlushBuffer)
		{
			m_BufferGraphics = Graphics.FromImage(m_BufferBitmap);
			m_BufferGraphics.SmoothingMode = SmoothingMode.HighQuality;
			m_BufferGraphics.InterpolationMode = InterpolationMode.Bicubic;
			myItem.PaintItem(m_BufferGraphics, MasterZoom, blnShowItemBorder);
			if (FlushBuffer)
				using (Graphics g = this.CreateGraphics())
					BufferToScreen(g);
		}

		private void DrawMarker(System.Drawing.PointF LocationInMM, System.Drawing.SizeF SizeInMM, float RotateAngle)
		{
			// Draws on a new Graphics of the control, outside the buffer.
			DrawMarker(LocationInMM, SizeInMM, 0, this.CreateGraphics());
		}
		/// <summary>
		/// Draws the eight 5-pixel handles from MarkerPoints around the item's pixel rectangle,
		/// plus a dashed light-gray outline.
		/// </summary>
		private void DrawMarker(System.Drawing.PointF LocationInMM, System.Drawing.SizeF SizeInMM, float RotateAngle, Graphics g)
		{
			Rectangle ClientRect = new Rectangle(Convert.ToInt32(LocationInMM.X * MasterZoom), Convert.ToInt32(LocationInMM.Y * MasterZoom), Convert.ToInt32(SizeInMM.Width * MasterZoom), Convert.ToInt32(SizeInMM.Height * MasterZoom));
			Point[] TempPoints = MarkerPoints(ClientRect, new Size(5, 5));
			Pen ppw = new Pen(Brushes.White, (float)0.5);
			for (int i = 0; i<8;i++)
			{
				g.FillRectangle(Brushes.Black, TempPoints[i].X, TempPoints[i].Y, 5,5);
				g.DrawRectangle(ppw, TempPoints[i].X, TempPoints[i].Y, 5,5);
			}
			
			Pen tPen = new Pen(Brushes.LightGray, (float)0.5);
			tPen.DashStyle = DashStyle.Dash;
			g.DrawRectangle(tPen, ClientRect);
		}

		/// <summary>
		/// Ignores e.Graphics and paints through a new Graphics from CreateGraphics.
		/// </summary>
		private void Worksheet_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			using (Graphics g = this.CreateGraphics())
				BufferToScreen(g);
		}
		
		private void myItem_Marked(object sender, EventArgs e)
		{
			DesignItem myItem = (DesignItem)sender;
			// Marker holds the item rectangle in screen coordinates; MouseUp converts it back with
			// PointToClient to find the new location and size.
			myItem.Marker = new Rectangle(PointToScreen(new Point(Convert.ToInt32((myItem.LocationInMM.X + myItem.DisplayOffset) * MasterZoom), Convert.ToInt32(myItem.LocationInMM.Y * MasterZoom))), new System.Drawing.Size(Convert.ToInt32(myItem.SizeInMM.Width * MasterZoom), Convert.ToInt32(myItem.SizeInMM.Height * MasterZoom)));
			DrawMarker(new PointF(myItem.LocationInMM.X + myItem.DisplayOffset, myItem.LocationInMM.Y), myItem.SizeInMM, 0);
		}
		
		private void myItem_Unmarked(object sender, EventArgs e)
		{
			DesignItem myItem = (DesignItem)sender;
			// Restores the buffer over the item plus a 5 px margin, which removes the handles
			// drawn outside the buffer.
			Rectangle RefreshRect = new Rectangle((int)((myItem.LocationInMM.X  + myItem.DisplayOffset)* MasterZoom) - 5, (int)(myItem.LocationInMM.Y  * MasterZoom) - 5, (int)(myItem.SizeInMM.Width * MasterZoom) + 10, (int)(myItem.SizeInMM.Height * MasterZoom) + 10);
			BufferRegionToScreen( CreateGraphics(),RefreshRect);
		}
	
		private void myItem_Locked(object sender, EventArgs e)
		{
		}
		
		private void myItem_Unlocked(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Draws the outline with ControlPaint reversible lines in screen coordinates, so drawing
		/// the same outline again erases it.
		/// </summary>
		private void PaintMarkerLines(Rectangle Rect, float Degrees, Rectangle OriginalRect)
		{
			cRotate cr = new cRotate();
			
			Point[] TempPoints = cr.RotatePoints(Rect, Degrees, OriginalRect);
			
			ControlPaint.DrawReversibleLine(TempPoints[0], TempPoints[1], Color.DarkGray);
			ControlPaint.DrawReversibleLine(TempPoints[1], TempPoints[2], Color.DarkGray);
			ControlPaint.DrawReversibleLine(TempPoints[2], TempPoints[3], Color.DarkGray);
			ControlPaint.DrawReversibleLine(TempPoints[3], TempPoints[0], Color.DarkGray);
		}

		/// <summary>
		/// Gives each of the eight handle points a 10x10 hit box centred on it; a hit sets the
		/// matching resize cursor and action, and where boxes overlap on small items the later
		/// handle wins.
		/// </summary>
		private void HitTestMarker(Rectangle ClientRect, Point HitPoint, float RotateAngle, DesignItem myItem)
		{
			cRotate myRotate = new cRotate();
			
			Point[] TempPoints = myRotate.RotatePoints(ClientRect, 0, ClientRect);
			for (int i = 0; i<8;i++)
			{
				if (HitTest(new Rectangle(TempPoints[i].X - 5, TempPoints[i].Y - 5, 10, 10), HitPoint, 0))
				{
					switch(i)
					{
						case 0:
							this.Cursor = Cursors.SizeNESW;
							myItem.Action = ActionMode.ResizeRightTop;
							break;
						case 1:
							this.Cursor = Cursors.SizeNWSE;
							myItem.Action = ActionMode.ResizeLeftTop;
							break;
						case 2:
							this.Cursor = Cursors.SizeNESW;
							myItem.Action = ActionMode.ResizeLeftBottom;
							break;
						case 3:
							this.Cursor = Cursors.SizeNWSE;
							myItem.Action = ActionMode.ResizeRightBottom;
							break;
						case 4:
							this.Cursor = Cursors.SizeNS;
							myItem.Action = ActionMode.ResizeCenterTop;
							break;
						case 5:
							this.Cursor = Cursors.SizeWE;
							myItem.Action = ActionMode.ResizeLeftMiddle;
							break;
						case 6:
							this.Cursor = Cursors.SizeNS;
							myItem.Action = ActionMode.ResizeCenterBottom;
							break;
						case 7:
							this.Cursor = Cursors.SizeWE;
							myItem.Action = ActionMode.ResizeRightMiddle;
							break;
					}
				}
			}
		}

		/// <summary>
		/// A hit inside sets Move, after which a handle hit can overwrite it with a resize action,
		/// since handles sit on the edges; the return value reflects only the body hit.
		/// </summary>
		private bool HitTestImage(Rectangle ClientRect, Point HitPoint, Matrix ItemMatrix, DesignItem myItem)
		{
			bool bRetVal = HitTest(ClientRect, HitPoint, 0);
			if (bRetVal)
			{
				this.Cursor = Cursors.SizeAll;
				myItem.Action = ActionMode.Move;
			}
			HitTestMarker(ClientRect, HitPoint,0, myItem);
			return bRetVal;
		}

		/// <summary>
		/// Builds the German info text with the pixel size, current dpi and the two dpi constants;
		/// if computing it throws, only the recommended resolution is returned.
		/// </summary>
		private string GetImageInfo(Image m_Image, SizeF ViewSizeInMM, SizeF OriginalSize, Rectangle VisibleRectOnImage)
		{
			string RetVal;
			try
			{
				int DPI_Resolution = ImageResolution(ViewSizeInMM, new SizeF(VisibleRectOnImage.Width, VisibleRectOnImage.Height));
				RetVal = "Bildinformation\n\nBildgröße: " + OriginalSize.Width + "x" + OriginalSize.Height +
					" pixel\n\nAktuelle Auflösung:" + DPI_Resolution.ToString() + 
					" dpi\nEmpfohlene Auflösung: " + OPT_DPI + " dpi\nErforderliche Auflösung: " + MIN_DPI + " dpi";
			}
			catch
			{
				RetVal = "Empfohlene Auflösung: " + OPT_DPI + " dpi";
			}
			return RetVal;
		}
		/// <summary>
		/// Effective dpi is the smaller of pixels per inch across and down; e.g. 2480x1748 px in
		/// 210x148 mm gives about 300 both ways, so 300.
		/// </summary>
		private int ImageResolution(SizeF ViewSizeInMM, SizeF ImageSize)
		{
			float Resolution = System.Math.Min((ImageSize.Width / (ViewSizeInMM.Width / 25.4F)),(ImageSize.Height / (ViewSizeInMM.Height / 25.4F)));
			return Convert.ToInt32(Resolution);
		}
	

		/// <summary>
		/// Walks from the end so removals do not shift items not yet visited; locked and god-locked
		/// items stay. The page is saved even when nothing was removed.
		/// </summary>
		internal void DeleteSelected()
		{
			if (( iCurrentPage < 0 ) && blnCoverReadOnly) return;
			toolTip1.RemoveAll();
			bool blnRefresh = false;
			for(int i = m_DesignItemObjects.Count; i > 0; i--)
			{
				if(((DesignItem)m_DesignItemObjects[i-1]).IsMarked && !((DesignItem)m_DesignItemObjects[i-1]).IsLocked && !((DesignItem)m_DesignItemObjects[i-1]).IsGodLocked)
				{
					m_DesignItemObjects.RemoveAt(i-1);
					blnRefresh = true;
				}
			}
			SavePage();
			if (blnRefresh == true) RefreshAll();
		}
	
		/// <summary>
		/// Clears the content of marked items, including user-locked ones; only god-locked items
		/// are skipped.
		/// </summary>
		internal void DeleteSelectedContent()
		{
			if (( iCurrentPage < 0 ) && blnCoverReadOnly) return;
			toolTip1.RemoveAll();
			bool blnRefresh = false;
			foreach(DesignItem item in m_DesignItemObjects)
			{
				if(item.IsMarked && !item.IsGodLocked)
				{
					item.ClearContent();
					blnRefresh = true;
				}
			}
			SavePage();
			if (blnRefresh == true) RefreshAll();
		}
		//object overwrites, handles key
		private void Worksheet_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			markerKeyPressed = 0;
		}

		/// <summary>
		/// Ends a drag or resize: each marked item with an action takes its location and size from
		/// its Marker, rounded to whole millimetres, the reversible outline is erased, and the
		/// pages are saved once at the end.
		/// </summary>
		private void Worksheet_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			bool blnMoved = false;
			if (! blnMouseActionDone) return;
			foreach(DesignItem item in m_DesignItemObjects)
			{
				if(item.IsMarked)
				{
					if(item.Action != ActionMode.None)
					{
						blnBeginAction = false;
						// Example: Marker at client x 245, zoom 2 and DisplayOffset 0 give
						// Math.Round(122.5) = 122 mm, since Math.Round rounds halves to even.
						item.LocationInMM = new PointF((float)Math.Round((double)PointToClient(item.Marker.Location).X/(double)MasterZoom) - item.DisplayOffset,(float)Math.Round((double)PointToClient(item.Marker.Location).Y/(double)MasterZoom));
				
						// The size in millimetres is rewritten only when the pixel size of the
						// Marker differs from the item's stored Size.
						if(item.Size != item.Marker.Size)
						{
							item.Size = item.Marker.Size;
							item.SizeInMM = new SizeF((float)Math.Round((double)item.Marker.Width/(double)MasterZoom),(float)Math.Round((double)item.Marker.Height/(double)MasterZoom));
						}
						PaintMarkerLines(item.Marker, 0, m_SelectionRectangle_Save);
						item.Action = ActionMode.None;
						RefreshAll();
						blnMoved = true;
					}
				}
			}
			if(blnMoved) SavePage(true);
			blnMouseActionDone = false;
			ReloadMarkers();
		}
	
		private void ReloadMarkers(Graphics g)
		{
			foreach(DesignItem item in m_DesignItemObjects)
			{
				if(item.IsMarked)
				{
					DrawMarker(new PointF(item.LocationInMM.X + item.DisplayOffset, item.LocationInMM.Y), item.SizeInMM, 0, g);
				}
			}
		}
		/// <summary>
		/// Draws the handles straight onto the control.
		/// </summary>
		private void ReloadMarkers()
		{
			ReloadMarkers(this.CreateGraphics());
		}
	
		//total repaint run
		private void RefreshAll()
		{
			// Rebuilds the buffer from scratch with a white fill, each slot's background in its
			// column, all items, then dividers and gray fills; nothing happens while the control
			// has no area.
			if (Width > 0 && Height > 0) 
			{
				m_BufferBitmap = new Bitmap(Width,Height,m_BufferGraphics);
				m_BufferGraphics = Graphics.FromImage(m_BufferBitmap);
		
				m_BufferGraphics.FillRectangle(Brushes.White, 0, 0, Width, Height);
				for (int i=0; i<PagesOnScreen; i++)
				{
					if (m_BackgroundImage[i] != null) 
					{
						// Each background is stretched over one column, Width / PagesOnScreen wide
						// and full height; e.g. width 800 with two slots puts slot 1 at x 400, 400
						// wide.
						m_BufferGraphics.DrawImage(m_BackgroundImage[i], new Rectangle((int)(i*((float) Width / (float) PagesOnScreen)), 0,Width / PagesOnScreen, m_BufferBitmap.Height), 0, 0, m_BackgroundImage[i].Width-1, m_BackgroundImage[i].Height -1, GraphicsUnit.Pixel);
					}
				}
				//refresh all
				RedrawAllItems(new Rectangle(0,0,Width, Height));
				if (PagesOnScreen > 1)
					for (int i=1; i<PagesOnScreen; i++)
					{
						// Divider lines are drawn only when not on the cover.
						if (CurrentPage >=0)
							m_BufferGraphics.DrawLine(Pens.LightGray, new Point(Width / PagesOnScreen * i, 0), new Point(Width / PagesOnScreen * i, Height));
						// Grays the column of page 0 when it is on screen; e.g. CurrentPage 0 and
						// i 1 fill column 0.
						if (CurrentPage + i == 1)
							m_BufferGraphics.FillRectangle(Brushes.LightGray,Width / PagesOnScreen * (i-1),0, Width / PagesOnScreen * i, Height);
						// Grays columns past the last page; e.g. Pages 5 and CurrentPage 5 give i
						// 1 and column 1.
						if (CurrentPage + i > Pages)
							m_BufferGraphics.FillRectangle(Brushes.LightGray,Width / PagesOnScreen * i,0, Width / PagesOnScreen * i+1, Height);
					}
				ReloadMarkers();
				// Invalidate lets Paint copy the finished buffer, with handles, to the screen.
				Invalidate();
			}
		}

		private void CalculateMasterZoom()
		{
			// A zero page width makes this float division give infinity rather than throw.
			MasterZoom = this.Width  / mySizeInMM.Width / PagesOnScreen;
		}

		private void Worksheet_Resize(object sender, System.EventArgs e)
		{
			CalculateMasterZoom();
			RefreshAll();
		}

		private void Worksheet_DoubleClick(object sender, System.EventArgs e)
		{
			// Uses ptMouse for the hit test; PictureDoubleClicked is raised for any item type
			// before the item is edited and the page saved.
			DesignItem FoundItem = TestAll(ptMouse.X, ptMouse.Y);
			if (FoundItem == null) return;
			OnPictureDoubleClicked(new EventArgs());
			FoundItem.Edit();
			SavePage();
		}
	
		private void Worksheet_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{

		}

		private void designItem_RequireRepaint(object sender, System.EventArgs e)
		{
			RefreshAll();
		}
	
		//---------------------Start of Project Methods -------------------------
	
		internal void New(float WorksheetWidth, float WorksheetHeight)
		{
			// Overload taking width and height in millimetres.
			this.New(new SizeF(WorksheetWidth, WorksheetHeight));
		}
	
		/// <summary>
		/// Drops all live items; outside undo it also restarts the undo history with a snapshot of
		/// the current DesignItem table, and LoadPage calls it, so each page load outside undo
		/// begins a fresh history.
		/// </summary>
		private void ClearWorksheet()
		{
			m_DesignItemObjects.Clear();
			if (!IsUndoing)
			{
				m_colDtUndoDesignItem = new ArrayList();
				SaveUndo();
			}
		}

		internal void New(System.Drawing.SizeF newSize)
		{
			// ClearWorksheet runs before the new tables exist, so the undo list is reset again
			// below to hold one snapshot of the new, empty DesignItem table.
			ClearWorksheet();
			dataItems myDataItems = new dataItems();
			m_dtDesignItem = myDataItems.GetDesignItemDataSchema();
			m_dtProject = myDataItems.GetProjectDataSchema();
			m_dtWorksheet = myDataItems.GetWorksheetDataSchema();
			m_dsProject = new DataSet();
			m_dsProject.Tables.AddRange(new DataTable[] {m_dtProject, m_dtWorksheet, m_dtDesignItem});
			SizeInMM = newSize;
			m_colDtUndoDesignItem = new ArrayList();
			SaveUndo();
			RefreshAll();
		}
	
		/// <summary>
		/// Reads the whole DataSet with its schema, restores the settings from the first Project
		/// row, adds columns missing from older files, and opens the cover or the page group
		/// holding the current page.
		/// </summary>
		internal void LoadProject (string FileName)
		{
			m_dsProject = new DataSet();
			StreamReader sr = new StreamReader(FileName);
			m_dsProject.ReadXml(sr, XmlReadMode.ReadSchema);
			sr.Close();
			m_dtProject = m_dsProject.Tables["Project"];
			DataRow[] rows;
			// The filter 1=1 selects every row; only the first is used.
			rows = m_dtProject.Select("1=1");

			PagesOnScreen = System.Convert.ToInt32(rows[0]["PagesOnScreen"].ToString());

			// NDD-Files are in mm!
			SizeInMM = new SizeF(Convert.ToSingle(Convert.ToDecimal(rows[0]["WidthInMM"].ToString())), 
				Convert.ToSingle(Convert.ToDecimal(rows[0]["HeightInMM"].ToString())));
			Pages = System.Convert.ToInt32(rows[0]["Pages"].ToString());
			ArticleNumber = rows[0]["ArticleNumber"].ToString();
			m_DesignType = (DesignTypes)System.Convert.ToInt32(rows[0]["DesignType"].ToString());
			m_HasCover = System.Convert.ToBoolean(rows[0]["HasCover"].ToString());
			m_CoverSizeInMM = new SizeF(Convert.ToSingle(Convert.ToDecimal(rows[0]["CoverWidthInMM"].ToString())),
				Convert.ToSingle(Convert.ToDecimal(rows[0]["CoverHeightInMM"].ToString())));
			// CoverReadOnly is optional; without the column the cover can be edited.
			if (m_dtProject.Columns.Contains("CoverReadOnly"))
				blnCoverReadOnly = System.Convert.ToBoolean(rows[0]["CoverReadOnly"].ToString());
			else
				blnCoverReadOnly = false;
			// Set explicitly because the SizeInMM setter writes into the cover size instead while
			// the current page is negative.
			WorksheetSize = SizeInMM;
			m_dtDesignItem = m_dsProject.Tables["DesignItem"];
			m_dtWorksheet = m_dsProject.Tables["Worksheet"];
			//Insert columns if vb-reader loads old files
			if (!m_dtDesignItem.Columns.Contains("Locked"))
				m_dtDesignItem.Columns.Add("Locked", System.Type.GetType("System.Boolean"));
			if (!m_dtDesignItem.Columns.Contains("GodLocked"))
				m_dtDesignItem.Columns.Add("GodLocked", System.Type.GetType("System.Boolean"));
			//if the file is the template file, lock "localy" locked items
			if (FileName.StartsWith(TemplateRootDirectory))
				GodLockAllLocked();
			if (!m_dtDesignItem.Columns.Contains("DisplayOffset"))
				m_dtDesignItem.Columns.Add("DisplayOffset", System.Type.GetType("System.Decimal"));
			// With a cover, loading opens page -2 at cover size; otherwise the current page is
			// rounded down to a multiple of PagesOnScreen, e.g. 5 with two on screen becomes 4.
			if (HasCover)
			{
				iCurrentPage = -2;
				SizeInMM = m_CoverSizeInMM;
			}
			else
			{
				iCurrentPage -= Math.Abs(iCurrentPage % PagesOnScreen);
			}
			LoadPage(iCurrentPage);
			RefreshAll();
		}

		private void GodLockAllLocked()
		{
			// Locked may be stored as 1 or as the string True, so both are matched.
			DataRow[] myRows = m_dtDesignItem.Select("Locked=1 or Locked='True'");
			foreach(DataRow myRow in myRows)
			{
				myRow.BeginEdit();
				myRow["GodLocked"] = true;
				myRow.EndEdit();
			}
			m_dtDesignItem.AcceptChanges();
		}
	
		//data methods
		//n page are loaded!!!
		private void LoadPage(int RequestPageNumber)
		{
			// Raises LoadBegin, empties items and backgrounds, then loads each visible page's
			// background and items, the items in ZOrderOnPage order so the list order matches the
			// saved stacking.
			OnLoadBegin(new EventArgs());
			ClearWorksheet();
			ClearBackground();
			
			for(int i = RequestPageNumber; i < RequestPageNumber + PagesOnScreen; i++)
			{
				//loadbackground
				GetBackgroundImageFromWorksheet(i);

				//FIND FIRST WORKSHEET FOR SEARCHED PAGE...
				DataRow[] rows = m_dtWorksheet.Select("PageNumber=" + i);
				// When the page row has a PageImage that ImageReader can read, it becomes the
				// buffer and the method returns at once, skipping the remaining pages, RefreshAll
				// and the PageChanged and LoadComplete events.
				if (rows.Length > 0)
				{
					if (m_dtWorksheet.Columns.Contains("PageImage"))
					{
						if (rows[0]["PageImage"].ToString().Length > 0)
						{
							try
							{
								m_BufferBitmap = ImageReader.GetBitmap(rows[0]["PageImage"].ToString());
								Invalidate();
								return;
							}
							catch (System.Exception ex)
							{
								Console.WriteLine(ex.Message);
							}
						}
					}
					else m_dtWorksheet.Columns.Add("PageImage", System.Type.GetType("System.String"));
					// if no imagepreview is avaible, use designitems to generate this...
					if (!m_dtWorksheet.Columns.Contains("ThumbnailImage")) m_dtWorksheet.Columns.Add("ThumbnailImage");
				}
				//Create bitmap from sorted design item list...
				DataRow[] ItemRows = m_dtDesignItem.Select("PageNumber=" + i,"ZOrderOnPage");
				foreach (DataRow ItemRow in ItemRows)
				{
					LoadItem(ItemRow);
				}
			}
			RefreshAll();
			
			OnPageChanged(new EventArgs());
			OnLoadComplete(new EventArgs());
		}

		/// <summary>
		/// Only ImageItem and TextItem rows produce items; other types are skipped. Items are
		/// appended without saving, unlike AddDesignItem.
		/// </summary>
		private void LoadItem(DataRow m_ItemRow)
		{
			switch( m_ItemRow["DesignItemType"].ToString())
			{
				case "ImageItem":
					ImageItem NewImageItem = new ImageItem();
					NewImageItem.PagesOnScreen = this.PagesOnScreen;
					NewImageItem.OffsetValue = SizeInMM.Width;
					NewImageItem.LoadSettings(m_ItemRow, sTemplateRootDirectory);
					m_DesignItemObjects.Add(NewImageItem);
					AddDesignItemEventHandler(NewImageItem);
					break;
				case "TextItem":
					TextItem NewTextItem = new TextItem();
					NewTextItem.PagesOnScreen = this.PagesOnScreen;
					NewTextItem.OffsetValue = SizeInMM.Width;
					NewTextItem.LoadSettings(m_ItemRow, sTemplateRootDirectory);
					m_DesignItemObjects.Add(NewTextItem);
					AddDesignItemEventHandler(NewTextItem);
					break;
			}
		}

		//background image method
		private void GetBackgroundImageFromWorksheet(int PageNumber)
		{
			string myBackground;
			SizeF myBackgroundInMM;
			// Page N's background goes to slot |N mod PagesOnScreen|; e.g. pages 4 and 5 with two
			// on screen use slots 0 and 1. An empty path leaves the slot as ClearBackground left
			// it.
			DataRow[] myRows = m_dtWorksheet.Select("PageNumber=" + PageNumber);
			if (myRows.Length > 0)
			{
				myBackground = myRows[0]["BackgroundImage"].ToString();
				if (myBackground.Length > 0)
				{
					myBackgroundInMM = new SizeF(Convert.ToSingle(Convert.ToDecimal(myRows[0]["BackgroundImageWidthInMM"])),
												 Convert.ToSingle(Convert.ToDecimal(myRows[0]["BackgroundImageHeightInMM"])));
					SetBackground(myBackground, myBackgroundInMM, Math.Abs(PageNumber % PagesOnScreen));
				}
			}
		}

		/// <summary>
		/// Writes live items and project fields into the tables, then the DataSet as XML with its
		/// schema, and clears the changed flag.
		/// </summary>
		internal void Save(string FileName)
		{
			SavePage();
			SaveProject();
			m_dsProject.AcceptChanges();
			StreamWriter sw = new StreamWriter(FileName);
			m_dsProject.WriteXml(sw, XmlWriteMode.WriteSchema);
			sw.Close();
			blnChanged = false;
		}
	
		/// <summary>
		/// Updates the first Project row; it stores WorksheetSize rather than SizeInMM, so viewing
		/// the cover does not replace the page size.
		/// </summary>
		private void SaveProject()
		{
			DataRow[] rows;
			rows = m_dtProject.Select("1=1");
			rows[0].BeginEdit();
			rows[0]["Pages"] = this.iPages;
			rows[0]["WidthInMM"] = this.WorksheetSize.Width;
			rows[0]["HeightInMM"] = this.WorksheetSize.Height;
			rows[0]["PagesOnScreen"] = this.PagesOnScreen;
			rows[0]["DesignType"] = this.DesignType;
			rows[0]["ArticleNumber"] = this.ArticleNumber;
			rows[0]["HasCover"] = m_HasCover;
			rows[0]["CoverWidthInMM"] = m_CoverSizeInMM.Width;
			rows[0]["CoverHeightInMM"] = m_CoverSizeInMM.Height;
			rows[0].EndEdit();
			m_dtProject.AcceptChanges();
		}

		internal void UndoChanges()
		{
			LoadUndoBuffer(-1);
		}
		internal void RedoChanges()
		{
			LoadUndoBuffer(1);
		}

		/// <summary>
		/// Moves iUndoStep by iStep within 1 to Count and puts a copy of that snapshot into the
		/// DataSet as the DesignItem table, then reloads; e.g. with three snapshots at step 3, undo
		/// loads index 1, then index 0, and a third undo would reach 0 and is ignored.
		/// </summary>
		private void LoadUndoBuffer(int iStep)
		{
			if (m_colDtUndoDesignItem.Count > 0)
			{
				IsUndoing = true;
				if (iUndoStep + iStep > 0 && iUndoStep + iStep <= m_colDtUndoDesignItem.Count)
				{
					iUndoStep += iStep;
					m_dsProject.Tables.Remove(m_dtDesignItem);
					m_dtDesignItem = ((DataTable)(m_colDtUndoDesignItem[iUndoStep - 1])).Copy();
					m_dtDesignItem.AcceptChanges();
					m_dsProject.Tables.Add(m_dtDesignItem);
					m_dsProject.AcceptChanges();
					LoadPage(iCurrentPage);
				}
				IsUndoing = false;
			}
		}
		/// <summary>
		/// For each visible page from the current page that is not 0 and not above Pages, rebuilds
		/// its Worksheet row and replaces its DesignItem rows with the live items of that page;
		/// negative cover pages pass this test and are saved too.
		/// </summary>
		internal void SavePage(bool bSaveUndo)
		{
			if (blnReadOnly) return;
			// PageChanged is raised and the changed flag set even when no row is written.
			OnPageChanged(new EventArgs());
			blnChanged = true;
			for(int i=iCurrentPage;i<iCurrentPage+iPagesOnScreen;i++)
			{
				// During undo this returns before any write, so neither AcceptChanges nor SaveUndo
				// run.
				if (IsUndoing) return;
				if (i != 0 && i<= Pages)
				{
					DeleteDtWorksheet(i);
					DataRow tRow = m_dtWorksheet.NewRow();
					tRow["PageNumber"] = i;
					Image tImg = this.m_BufferBitmap;
					// The thumbnail is cut from the page's column of the buffer (which holds no
					// handles), framed in gray, shrunk to 90x90 and stored as ImageWriter's
					// encoding.
					Image tBmp = new Bitmap(Width/PagesOnScreen, Height);
					Graphics tGr = Graphics.FromImage(tBmp);
					tGr.SmoothingMode = SmoothingMode.AntiAlias;
					tGr.InterpolationMode = InterpolationMode.Bicubic;
					// Column |i mod PagesOnScreen|; e.g. page 3 with two on screen and an 800 px
					// buffer starts at x 400.
					tGr.DrawImage(tImg,0,0,new Rectangle((tImg.Width/PagesOnScreen) * Math.Abs(i % PagesOnScreen),0,tImg.Width/PagesOnScreen, tImg.Height), GraphicsUnit.Pixel);
					tGr.DrawRectangle(Pens.Gray, 0, 0, tBmp.Width-2, tBmp.Height-2);
					tRow["ThumbnailImage"] = ImageWriter.WriteImage(Thumbnail(tBmp, new Size(THUMB_WIDTH,THUMB_HEIGHT), false), 50L);

					if (WorksheetBackground[Math.Abs(i % PagesOnScreen)] != null)
					{
						// The root is matched in lower case, as SetBackground inserted it, and
						// turned back into %TEMPLATE_DIR%.
						tRow["BackgroundImage"] = WorksheetBackground[Math.Abs(i % PagesOnScreen)].Replace(sTemplateRootDirectory.ToLower(),"%TEMPLATE_DIR%");
					}
					else
					{
						tRow["BackgroundImage"] = "";
					}
					tRow["BackgroundImageWidthInMM"] = WorksheetBackgroundSizeInMM.Width;
					tRow["BackgroundImageHeightInMM"] = WorksheetBackgroundSizeInMM.Height;
					m_dtWorksheet.Rows.Add(tRow);
					DeleteDtItems(i);
					int j = 0;
					//iterate through temp design items
					foreach(DesignItem item in m_DesignItemObjects)
					{
						if(item.PageNumber == i)
						{
							DataRow dtRow = m_dtDesignItem.NewRow();
							dtRow = item.SaveSettings(dtRow, sTemplateRootDirectory);
							// ZOrderOnPage counts only this page's items in list order, so it
							// restores the stacking on load.
							dtRow["ZOrderOnPage"] = j;
							dtRow["PageNumber"] = i;
							dtRow["Locked"] = item.IsLocked;
							m_dtDesignItem.Rows.Add(dtRow);
							j++;
							dtRow.AcceptChanges();
							m_dtDesignItem.AcceptChanges();
							m_dsProject.AcceptChanges();
						}
					}
				}
			}
			m_dtDesignItem.AcceptChanges();
			m_dtWorksheet.AcceptChanges();
			if (bSaveUndo)
				SaveUndo();
		}

		internal void SavePage()
		{
			SavePage(true);
		}

		/// <summary>
		/// Drops redo snapshots after iUndoStep, appends a copy of the DesignItem table, removes
		/// the oldest past MAX_UNDO_STEPS and points at the new last entry; e.g. five snapshots at
		/// step 3 lose entries 4 and 5, and the new one becomes step 4.
		/// </summary>
		private void SaveUndo()
		{
			if (iUndoStep < m_colDtUndoDesignItem.Count)
				m_colDtUndoDesignItem.RemoveRange(iUndoStep, m_colDtUndoDesignItem.Count - iUndoStep);
			DataTable tUndoTable = m_dtDesignItem.Copy();
			m_colDtUndoDesignItem.Add(tUndoTable);
			if (m_colDtUndoDesignItem.Count > MAX_UNDO_STEPS)
				m_colDtUndoDesignItem.RemoveAt(0);
			iUndoStep = m_colDtUndoDesignItem.Count;
		}
	
		private void DeleteDtWorksheet(int PageNumber)
		{
			DataRow[] tRows = m_dtWorksheet.Select("PageNumber=" + PageNumber);
			foreach (DataRow r in tRows)
			{
				m_dtWorksheet.Rows.Remove(r);
			}
			m_dtWorksheet.AcceptChanges();
		}

		private void DeleteDtItems(int PageNumber)
		{
			DataRow[] tRows = m_dtDesignItem.Select("PageNumber=" + PageNumber);
			foreach (DataRow r in tRows)
			{
				m_dtDesignItem.Rows.Remove(r);
			}
			m_dtDesignItem.AcceptChanges();
		}

		/// <summary>
		/// Applies a template file to DropPage: sets its background from the Background table,
		/// then, unless read-only, replaces the page's items with the Layout rows, fills empty
		/// image slots with the user's images and text items with the page's earlier text, and adds
		/// what is left over.
		/// </summary>
		internal void AssignTemplate(string FileName, int DropPage)
		{
			this.Cursor = Cursors.WaitCursor;
			// Directory part with its trailing separator, e.g. templates/a.ndt gives templates/;
			// file names inside the template are prefixed with it.
			string RelativeDir = FileName.Substring(0,FileName.LastIndexOfAny(new char[] {'\\', '/'})+1);
			DataSet m_dsTemplate = new DataSet();
			// Copy of the DesignItem table taken before this method's own SavePage; the text to
			// carry over is read from it.
			DataTable oldItems = m_dtDesignItem.Copy();
			m_dsTemplate.ReadXml(ImageReader.ExistingPath(FileName));
			SavePage(true);
			//Create BackgroundImage
			if (m_dsTemplate.Tables.Contains("Background"))
			{
				if (m_dsTemplate.Tables["Background"].Rows.Count > 0)
				{
					DataRow m_dr = m_dsTemplate.Tables["Background"].Rows[0];
					// When the first Background row has no image, the second row is used.
					if (m_dr["Image"].ToString().Length == 0 && m_dsTemplate.Tables["Background"].Rows.Count > 1)
						m_dr = m_dsTemplate.Tables["Background"].Rows[1];
					SetBackground(RelativeDir + m_dr["Image"], new SizeF(Convert.ToSingle(Convert.ToDecimal(m_dr["WidthInMM"].ToString())), Convert.ToSingle(Convert.ToDecimal(m_dr["HeightInMM"].ToString()))), false, Math.Abs(DropPage % PagesOnScreen));
					// A nonzero dark value turns files marked dk. into their bt. variants, and
					// zero does the reverse.
					if (m_dsTemplate.Tables["Background"].Columns.Contains("dark"))
						BrightDarkReplace(Convert.ToInt32(m_dr["dark"].ToString()));
				}
			}
			// On a read-only cover only the background is applied.
			if (( iCurrentPage < 0 ) && blnCoverReadOnly)
			{
				RefreshAll();
				return;
			}
			this.Cursor = Cursors.Default;
			if (blnReadOnly) return;
				

			//Create DesignItems
			this.Cursor = Cursors.WaitCursor;
			if (m_dsTemplate.Tables.Contains("Layout"))
			{
				int UserPosition = 0;
				int ImagePosition = 0;
				int TextPosition = 0;
				int i, j;
				// Collects the user's images on DropPage: files outside the template root on items
				// that are not god-locked; ImagePosition counts them.
				string[] tFileArray = new string[m_DesignItemObjects.Count];
				foreach(DesignItem item in m_DesignItemObjects)
				{
					if(item.FileName.Length > 0 && item.PageNumber == DropPage && !item.FileName.StartsWith(sTemplateRootDirectory) && !item.IsGodLocked)
					{
						tFileArray[ImagePosition] = item.FileName;
						ImagePosition++;
					}
				}
				//Remove old designitems
				for(i = m_DesignItemObjects.Count - 1; i >= 0; i--)
				{
					DesignItem item = (DesignItem)m_DesignItemObjects[i];
					if(item.PageNumber == DropPage)
					{
						m_DesignItemObjects.RemoveAt(i);
					}
				}
				//Add new designitems
				DataRow[] tRows = m_dsTemplate.Tables["Layout"].Select("", "ZOrderOnPage");
				// Text rows of the drop page with non-empty text, in z-order, give their text to
				// the template's text items in turn.
				DataRow[] tUserRows = oldItems.Select("PageNumber=" + DropPage + " and (DesignItemType='TextItem' and TextContent>'')", "ZOrderOnPage");
				for(i=0; i<tRows.Length;i++)
				{
					switch(tRows[i]["DesignItemType"].ToString())
					{
						case "ImageItem":
							tRows[i].BeginEdit();
							if (UserPosition < ImagePosition && tRows[i]["FileName"].ToString().Length <= 0)
							{
								//Use old item 
								tRows[i]["FileName"] = tFileArray[UserPosition];
								UserPosition++;
							}
							else if (tRows[i]["FileName"].ToString().Length > 0)
							{
								//add Path to coverimage
								tRows[i]["FileName"] = RelativeDir + tRows[i]["FileName"].ToString();
							}
							tRows[i]["PageNumber"] = DropPage;
							tRows[i].EndEdit();
							LoadItem(tRows[i]);
							break;
						case "TextItem":
							tRows[i].BeginEdit();
							if (TextPosition < tUserRows.Length)
							{
								tRows[i]["TextContent"] = tUserRows[TextPosition]["TextContent"].ToString();
								TextPosition++;
							}
							tRows[i]["PageNumber"] = DropPage;
							tRows[i].EndEdit();
							LoadItem(tRows[i]);
							break;
					}
				}
				//Load rest of old content
				for (j=UserPosition; j<ImagePosition; j++)
				{
					// LoadImage centres a standard box on the point and takes the page from its
					// column, so the point lies half a box into the drop page's column.
					LoadImage(tFileArray[j], new Point(5 + (DropPage - CurrentPage) * (Width / PagesOnScreen + (int)StandardSize.Width / 2), 5));
				}
				// Text rows left over are loaded as they were, with their old position and size.
				for (j=TextPosition; j<tUserRows.Length; j++)
				{
					LoadItem(tUserRows[j]);
				}
			}
			// Nothing is saved here; the drop handler saves afterwards.
			RefreshAll();
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Considers only items whose file name starts with the prefix, and swaps only when the
		/// other variant exists on disk; e.g. a prefixed sky.dk.png becomes sky.bt.png. It repaints
		/// if any file changed.
		/// </summary>
		private void BrightDarkReplace(int iIsDark)
		{
			bool blnReplaced = false;
			bool blnIsDark = System.Convert.ToBoolean(iIsDark);
			foreach (DesignItem item in m_DesignItemObjects)
			{
				if (item.FileName != null && item.FileName.Length > 0)
				{
					FileInfo fInfo = new FileInfo(item.FileName);
					if (fInfo.Name.StartsWith(BRIGHT_DARK_REPLACE))
					{
						if (blnIsDark)
						{
							if (item.FileName.Substring(0,item.FileName.LastIndexOf(".")+1).EndsWith(DARK_EXTENSION) && System.IO.File.Exists(item.FileName.Replace(DARK_EXTENSION, BRIGHT_EXTENSION)))
							{
								item.FileName = item.FileName.Replace(DARK_EXTENSION, BRIGHT_EXTENSION);
								blnReplaced = true;
							}
						}
						else
						{
							if (item.FileName.Substring(0,item.FileName.LastIndexOf(".")+1).EndsWith(BRIGHT_EXTENSION) && System.IO.File.Exists(item.FileName.Replace(BRIGHT_EXTENSION, DARK_EXTENSION)))
							{
								item.FileName = item.FileName.Replace(BRIGHT_EXTENSION, DARK_EXTENSION);
								blnReplaced = true;
							}
						}
					}
				}
			}
			if (blnReplaced)
				RefreshAll();
		}

		/// <summary>
		/// Writes a thumbnail of the slot's background and a PNG copy of its source file into
		/// TemplateDirectory, adds a Background row pointing at them, and writes the template XML
		/// without schema.
		/// </summary>
		internal void SaveCurrentBackgroundAsTemplate(System.Data.DataSet dsTemplate, string TemplateDirectory, string TemplateFileName, bool Stretch, int PageOnScreen)
		{
			dsTemplate.Tables["TemplateDescription"].Rows[0]["PreviewImage"] = TemplateFileName + ".thumb";
			//create thumbnail from worksheet background
			Thumbnail(m_BackgroundImage[PageOnScreen], new Size(THUMB_WIDTH, THUMB_HEIGHT), Stretch, Path.Combine(TemplateDirectory, TemplateFileName + ".thumb"));
			DataRow m_BackgroundRow = dsTemplate.Tables["Background"].NewRow();
				m_BackgroundRow["Image"] = TemplateFileName + "background.png";
			// The PNG is made from the source file, not from the tiled bitmap.
			Image anImage = Image.FromFile(ImageReader.ExistingPath(m_sBackgroundImage[PageOnScreen]));
			anImage.Save(Path.Combine(TemplateDirectory, TemplateFileName + "background.png"), ImageFormat.Png); 
			m_BackgroundRow["WidthInMM"] = WorksheetBackgroundSizeInMM.Width;
			m_BackgroundRow["HeightInMM"] = WorksheetBackgroundSizeInMM.Height; 
			dsTemplate.Tables["Background"].Rows.Add(m_BackgroundRow);
			dsTemplate.WriteXml(TemplateDirectory + "\\" + TemplateFileName + ".ndt");
		}

//--------------------------

		private Image Thumbnail(Image SourceImage, Size ThumbSize, bool Stretch)
		{
			// Fits the source into ThumbSize, centred, keeping its aspect unless Stretch; e.g.
			// 800x400 into 90x90 has ratio 2 above 1, so it is drawn 90x45 at (0, 23).
			float myX = ThumbSize.Width;
			float myY = ThumbSize.Height;
			Bitmap ThumbImage = new Bitmap(ThumbSize.Width,ThumbSize.Height);
			Graphics ThumbGraphics = Graphics.FromImage(ThumbImage);
			if (!Stretch)
			{
				if (((float)SourceImage.Width/(float)SourceImage.Height) > ((float)ThumbSize.Width/(float)ThumbSize.Height))
					myY = myY / ((float)SourceImage.Width/(float)SourceImage.Height);
				else
					myX = myX / ((float)SourceImage.Height/(float)SourceImage.Width);
			}
			ThumbGraphics.DrawImage(SourceImage, new Rectangle(ThumbSize.Width/2 - ((int)myX/2), ThumbSize.Height/2 - ((int)myY/2), (int)myX, (int)myY), 0,0,SourceImage.Width,SourceImage.Height, GraphicsUnit.Pixel);

			return ThumbImage;
		}
		/// <summary>
		/// An IO error while saving is shown in a message box, and the thumbnail is still returned.
		/// </summary>
		private Image Thumbnail(Image SourceImage, Size ThumbSize, bool Stretch, string SaveFileName)
		{
			Image RetVal = Thumbnail(SourceImage, ThumbSize, Stretch);
			try
			{
				RetVal.Save(SaveFileName, ImageFormat.Png);
			}
			catch (System.IO.IOException ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
			return RetVal;
		}

		/// <summary>
		/// Reads true when any marked item has FitIn; setting applies to every marked item and
		/// repaints without saving.
		/// </summary>
		internal bool SelectedFitIn
		{
			get
			{
				if (( iCurrentPage < 0 ) && blnCoverReadOnly) return false;
				bool blnFitIn = false;
				if(m_DesignItemObjects.Count > 0)
				{
					foreach(DesignItem item in m_DesignItemObjects)
					{
						if (item.IsMarked)
						{
							if (item.FitIn) blnFitIn = true;
						}
					}
				}
				return blnFitIn;
			}
			set
			{
				if (( iCurrentPage < 0 ) && blnCoverReadOnly) return;
				bool blnRefresh = false;
				if(m_DesignItemObjects.Count > 0)
				{
					foreach(DesignItem item in m_DesignItemObjects)
					{
						if (item.IsMarked)
						{
							item.FitIn = value;
							blnRefresh = true;
						}
					}
				}
				if (blnRefresh)
					RefreshAll();
			}
		}

		internal bool IsControlSelected
		{
			get
			{
				if (( iCurrentPage < 0 ) && blnCoverReadOnly) return false;
				if (this.GetFirstSelectedItem() == null) return false;
				return true;
			}
		}
	
		internal bool IsSelectedLocked
		{
			get
			{
				// A read-only cover reports its selection as locked.
				if (( iCurrentPage < 0 ) && blnCoverReadOnly) return true;
				bool blnLocked = false;
				if(m_DesignItemObjects.Count > 0)
				{
					foreach(DesignItem item in m_DesignItemObjects)
					{
						if (item.IsMarked)
						{
							if (item.IsLocked) blnLocked = true;
						}
					}
				}
				return blnLocked;
			}
		}
	
		/// <summary>
		/// Saves the current page as a template: its background if present, a thumbnail of the page
		/// column, and a Layout table copied from the first visible page's rows. With content,
		/// image files are copied beside the template; without, file names and text are cleared.
		/// </summary>
		internal void SaveLayout(System.Data.DataSet dsTemplate, bool SaveWithContent, string TemplateDirectory, string TemplateName, int PageOnScreen)
		{
			// Saves without an undo step, so the rows copied below match the live items.
			SavePage(false);
			//template stuff
			if (m_BackgroundImage[PageOnScreen] != null)
			{
				SaveCurrentBackgroundAsTemplate(dsTemplate, TemplateDirectory, TemplateName, false, PageOnScreen);
				// Reads the file just written back into dsTemplate.
				dsTemplate.ReadXml(TemplateDirectory + "\\" + TemplateName + ".ndt");
			}
			//Save Thumbnail from current page
			dsTemplate.Tables["TemplateDescription"].Rows[0]["PreviewImage"] = TemplateName + ".thumb";
			Image tImg = this.m_BufferBitmap;
			Image tBmp = new Bitmap(Width/PagesOnScreen, Height);
			Graphics tGr = Graphics.FromImage(tBmp);
			tGr.SmoothingMode = SmoothingMode.AntiAlias;
			tGr.InterpolationMode = InterpolationMode.Bicubic;
			tGr.DrawImage(tImg,0,0,new Rectangle((tImg.Width/PagesOnScreen) * Math.Abs(PageOnScreen % PagesOnScreen),0,tImg.Width/PagesOnScreen, tImg.Height), GraphicsUnit.Pixel);
			tGr.DrawRectangle(Pens.Gray, 0, 0, tBmp.Width-2, tBmp.Height-2);
			Thumbnail(tBmp, new Size(THUMB_WIDTH,THUMB_HEIGHT), false, Path.Combine(TemplateDirectory, TemplateName + ".thumb"));

			DataTable LayoutTable = m_dtDesignItem.Clone();
			LayoutTable.TableName = "Layout";
			// Only rows of iCurrentPage, the first page on screen, go into the layout.
			DataRow[] tRows = m_dtDesignItem.Select("PageNumber = "+ iCurrentPage,"ZOrderOnPage");
			foreach (DataRow r in tRows)
			{
				DataRow d = LayoutTable.NewRow();
				d.ItemArray = r.ItemArray;
				if (SaveWithContent)
				{
					//Copy file to template-directory and cut the filename
					if (System.IO.File.Exists(ImageReader.ExistingPath(r["FileName"].ToString())))
					{
						// The copy keeps the extension, e.g. photo.jpg at z-order 2 for template T
						// becomes T_2.jpg.
						int iOffset = r["FileName"].ToString().LastIndexOf(".");
						int iLength = r["FileName"].ToString().Length - iOffset;
						string aFileName = TemplateName + "_" + r["ZOrderOnPage"].ToString() + r["FileName"].ToString().Substring(iOffset, iLength); 
                        // File.Copy without overwrite throws when a file of that name already
                        // exists.
                        System.IO.File.Copy(ImageReader.ExistingPath(r["FileName"].ToString()), TemplateDirectory + "\\" + aFileName);
						d["FileName"] = aFileName;
					}
				}
				else
				{
					d["FileName"] = null;
					d["TextContent"] = null;
				}
				LayoutTable.Rows.Add(d);
			}
			dsTemplate.Tables.Add(LayoutTable);
			dsTemplate.WriteXml(TemplateDirectory + "\\" + TemplateName + ".ndt", XmlWriteMode.WriteSchema);

		}

		/// <summary>
		/// Gives every marked item the same location, size and FitIn, then repaints and saves with
		/// an undo step.
		/// </summary>
		internal void SetSelectedItemProps(PointF ItemLocation, SizeF ItemSize, bool ItemFitin)
		{
			if (( iCurrentPage < 0 ) && blnCoverReadOnly) return;
			foreach(DesignItem item in m_DesignItemObjects)
			{
				if (item.IsMarked)
				{
					item.LocationInMM = ItemLocation;
					item.SizeInMM = ItemSize;
					item.FitIn = ItemFitin;
				}
			}
			RefreshAll();
			SavePage(true);
		}
	
		/// <summary>
		/// Returns an empty rectangle when nothing is selected.
		/// </summary>
		internal RectangleF FormatOfFirstSelected()
		{
			DesignItem FirstItem = GetFirstSelectedItem();
			if (FirstItem != null)
				return new RectangleF(FirstItem.LocationInMM, FirstItem.SizeInMM);
			else
				return new RectangleF(0,0,0,0);
		}
		/// <summary>
		/// Lowest-indexed marked item, or null when none is marked or the cover is read-only.
		/// </summary>
		internal DesignItem GetFirstSelectedItem()
		{
			if (( iCurrentPage < 0 ) && blnCoverReadOnly) return null;
			foreach(DesignItem item in m_DesignItemObjects)
			{
				if (item.IsMarked)
				{
					return item;
				}
			}
			return null;
		}
	
		internal bool IsFirstSelectedFitin()
		{
			if (( iCurrentPage < 0 ) && blnCoverReadOnly) return false;
			DesignItem FirstItem = GetFirstSelectedItem();
			if (FirstItem != null)
				return FirstItem.FitIn;
			else
				return false;
		}

		/// <summary>
		/// Each marked item sizes its frame to its content; the page is not saved.
		/// </summary>
		internal void AutoSizeSelected()
		{
			if (( iCurrentPage < 0 ) && blnCoverReadOnly) return;
			bool blnRefresh = false;
			foreach(DesignItem item in m_DesignItemObjects)
			{
				if (item.IsMarked)
				{
					item.AutoSizeFrame();
					blnRefresh = true;
				}
			}
			if (blnRefresh) RefreshAll();
		}
	
		/// <summary>
		/// Edits the first marked item without saving, unlike a double-click.
		/// </summary>
		internal void EditFirstSelectedItem()
		{
			if (( iCurrentPage < 0 ) && blnCoverReadOnly) return;
			DesignItem FirstItem = GetFirstSelectedItem();
			if (FirstItem != null)
				FirstItem.Edit();
		}
	
		//keyevents forward
		private void Worksheet_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			markerKeyPressed = e.KeyCode;
		}
		
		//page methods

		internal void AddPages(int PageCount)
		{
			bool blnRefreshNeeded = false;
			if (CurrentPage == Pages)
				blnRefreshNeeded = true;
			iPages = iPages + PageCount;
			SaveProject();
			for(int i = 0; i < PageCount; i++)
			{
				DataRow d = m_dtWorksheet.NewRow();
				d["PageNumber"] = iPages - i;
				m_dtWorksheet.Rows.Add(d);
			}
			if (blnRefreshNeeded)
				LoadPage(CurrentPage);
		}

		/// <summary>
		/// Lowers the count before saving, so pages above the new count are not written, then
		/// removes their item and worksheet rows and moves back when the current page no longer
		/// exists.
		/// </summary>
		internal void RemovePages(int PageCount)
		{
			iPages = iPages - PageCount;
			SavePage(true);
			SaveProject();
			DataRow[] rows;
			rows = m_dtDesignItem.Select("PageNumber>" + iPages);
			foreach (DataRow r in rows)
				m_dtDesignItem.Rows.Remove(r);
			m_dtDesignItem.AcceptChanges();
			rows = m_dtWorksheet.Select("PageNumber>" + iPages );
			foreach (DataRow r in rows)
				m_dtWorksheet.Rows.Remove(r);
			m_dtWorksheet.AcceptChanges();
			if (CurrentPage > Pages)
			{
				// The setter saves and reloads; PageChanged is then raised once more.
				CurrentPage = Pages;
				this.OnPageChanged(new EventArgs());
			}
			else
			{
				LoadPage(iCurrentPage);
			}
			this.Invalidate();
		}

		/// <summary>
		/// Uses the same refused zones as DragDrop; otherwise the first file's extension sets the
		/// effect: Move for .jpg, .png and .tif, Copy for .ndt and .ndtbg, and Copy for the text
		/// data TextBox or PictureBox.
		/// </summary>
		private void Worksheet_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			Point curPos = PointToClient(new Point(e.X,e.Y));
			if (((iCurrentPage == 0) && (curPos.X < Width/PagesOnScreen))||((iCurrentPage==Pages)&&(curPos.X > Width/PagesOnScreen)))
			{
				e.Effect = DragDropEffects.None;
				return;
			}
			if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
			{	
				string[] FileList = (string[]) e.Data.GetData(DataFormats.FileDrop);
				if (FileList[0].ToLower().EndsWith(".jpg"))
					e.Effect = DragDropEffects.Move;
				if (FileList[0].ToLower().EndsWith(".png"))
					e.Effect = DragDropEffects.Move;
				if (FileList[0].ToLower().EndsWith(".tif"))
					e.Effect = DragDropEffects.Move;
				if (FileList[0].ToLower().EndsWith(".ndt"))
					e.Effect = DragDropEffects.Copy;
				if (FileList[0].ToLower().EndsWith(".ndtbg"))
				{
					e.Effect = DragDropEffects.Copy;
					return;
				}
			}
			else if(e.Data.GetDataPresent(DataFormats.Text,true))
			{
				string dragData = (string)e.Data.GetData(DataFormats.Text);
				if (dragData == "TextBox" || dragData == "PictureBox") 
					e.Effect = DragDropEffects.Copy; 
			}
		}

	}
}

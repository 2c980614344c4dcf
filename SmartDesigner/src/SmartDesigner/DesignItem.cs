using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace SmartDesigner
{
	internal class DesignItem : Control
	{

		#region Fields Definition

		internal DesignItemType m_DesignItemType = DesignItemType.Unknown;

		private bool blnGodLocked = false;

		private SizeF mySizeInMM;

		private PointF myLocationInMM;

		private Pen myBorderPen = new Pen(Brushes.LightGray, 0.5f);

		private Matrix myMatrix = new Matrix();

		private float myAspectRatio = 1.0f;

		private bool blnMarked;

		private bool blnLocked;

		private bool blnShowBorder = false;

		private ActionMode myAction = ActionMode.None;

		private Rectangle myMarker = new Rectangle();

		private float fRotateAngle;

		private Bitmap myMarkedRangeBitmap;

		private Guid myID;

		private int iPagesOnScreen = 1;

		private float fOffsetValue;

		private int iPageNumber;

		#endregion

		#region Events Definition
		internal event EventHandler Locked;

		internal event EventHandler Unlocked;

		internal event EventHandler Marked;

		internal event EventHandler Unmarked;

		internal event EventHandler RequireRepaint;
		#endregion

		internal virtual DesignItemType ItemType
		{
			get { return m_DesignItemType; }
		}

		public int PagesOnScreen
		{
			set { iPagesOnScreen = value; }
			get { return iPagesOnScreen; }
		}

		public float OffsetValue
		{
			set { fOffsetValue = value; }
			get { return fOffsetValue; }
		}

		public float DisplayOffset
		{
			get
			{
				// Pages cycle through the on-screen slots: with 2 pages on screen and an offset of
				// 100, page 3 gives (3 % 2) * 100 = 100 and page 4 gives 0. PagesOnScreen must not
				// be zero, or the modulo throws DivideByZeroException.
				return Math.Abs(iPageNumber % iPagesOnScreen) * fOffsetValue;
			}
		}

		public int PageNumber
		{
			set { iPageNumber = value; }
			get { return iPageNumber; }
		}

		#region  Constuctor and Destructor
		internal DesignItem()
		{
			// Each new item gets a fresh ID. LoadSettings or the ID setter may replace it later.
			myID = Guid.NewGuid();
		}
		#endregion

		#region Internal Properties

		/// <summary>
		/// get or set the unique id of this item.
		/// </summary>
		internal Guid ID
		{
			set { myID = value; }
			get { return myID; }
		}

		/// <summary>
		/// top left corner of single selection marker.
		/// </summary>
		internal Rectangle Marker
		{
			set { myMarker = value; }
			get { return myMarker; }
		}

		/// <summary>
		/// get or set marked range boidmap
		/// </summary>
		internal Bitmap MarkedRangeBitmap
		{
			set { myMarkedRangeBitmap = value; }
			get { return myMarkedRangeBitmap; }
		}

		protected virtual void OnLocked(EventArgs e)
		{
			if (this != null)
			{
				try
				{
					// Raising the event with no subscribers throws NullReferenceException, which
					// the empty catch swallows. Exceptions thrown by handlers are swallowed the
					// same way, and any later handlers are skipped.
					Locked(this, e);
				}
				catch { }
			}
		}

		/// <summary>
		/// get or set roatation angle
		/// </summary>
		internal float RotateAngle
		{
			set
			{
				// The subclass is rotated by the whole-degree difference before the stored angle
				// changes, so the fractional parts of both angles are dropped. For example, going
				// from 10.7 to 30.2 rotates by 30 - 10 = 20.
				RotateItem(((int)value) - ((int)fRotateAngle));
				fRotateAngle = value;
				// The stored angle is normalised into [0, 360). For example, 370 becomes 10 and
				// -450 becomes -90, which then becomes 270. The delta passed to RotateItem uses
				// the new value before this normalisation.
				if (fRotateAngle >= 360 || fRotateAngle <= -360)
				{
					fRotateAngle %= 360;
				}
				if (fRotateAngle < 0)
				{
					fRotateAngle += 360;
				}
			}
			get
			{
				return fRotateAngle;
			}
		}


		/// <summary>
		/// get or set current mouse drag action mode
		/// </summary>
		internal ActionMode Action
		{
			set { myAction = value; }
			get { return myAction; }
		}

		/// <summary>
		/// Gets the width/height aspect ratio.
		/// </summary>
		internal virtual float AspectRatio
		{
			get
			{

				return myAspectRatio;
			}
		}
		#endregion

		/// <summary>
		/// Resize this item to fit view after rotation.
		/// </summary>
		internal virtual void AutoSizeFrame()
		{

		}

		protected virtual void OnUnlocked(EventArgs e)
		{
			if (this != null)
			{
				try
				{
					Unlocked(this, e);
				}
				catch { }
			}
		}

		protected virtual void OnMarked(EventArgs e)
		{
			if (this != null)
			{
				try
				{
					Marked(this, e);
				}
				catch { }
			}
		}

		protected virtual void OnUnmarked(EventArgs e)
		{
			if (this != null)
			{
				try
				{
					Unmarked(this, e);
				}
				catch { }
			}
		}

		#region Public Properties
		/// <summary>
		/// Gets or sets the size of item in mm.
		/// </summary>
		internal SizeF SizeInMM
		{
			set
			{
				mySizeInMM = value;
				// A zero height gives an aspect ratio of Infinity or NaN rather than an exception,
				// because this is float division.
				myAspectRatio = value.Width / value.Height;
				// Subclasses rely on this call to rearrange their content each time the size
				// changes.
				OptimizeView();
			}
			get
			{
				return mySizeInMM;
			}
		}

		internal PointF LocationInMM
		{
			set { myLocationInMM = value; }
			get { return myLocationInMM; }
		}
		internal bool IsMarked
		{
			get
			{
				return blnMarked;
			}
		}

		internal Matrix ItemMatrix
		{
			set
			{
				myMatrix = value;
			}
			get
			{
				return myMatrix;
			}
		}

		internal bool IsLocked
		{
			// Setting IsLocked directly raises no event and ignores the god lock, unlike Lock and
			// Unlock.
			set { blnLocked = value; }
			get
			{
				return blnLocked;
			}
		}

		/// <summary>
		/// is this item GOD locked.
		/// GOD locked item cannot be unlocked.
		/// </summary>
		internal bool IsGodLocked
		{
			// Setting this does not lock the item by itself. It only makes Unlock do nothing.
			set { blnGodLocked = value; }
			get { return blnGodLocked; }
		}

		internal bool ShowBorder
		{
			set { blnShowBorder = value; }
			get { return blnShowBorder; }
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Lock this design item, so it cannot be moved or destroyed.
		/// </summary>
		internal void Lock()
		{

			// Lock always raises Locked, even when the item is already locked. Mark and Unmark
			// likewise raise their events on every call.
			blnLocked = true;

			this.OnLocked(new EventArgs());
		}

		/// <summary>
		/// Unlock this design item.
		/// </summary>
		internal void Unlock()
		{
			// A god-locked item stays locked, and no Unlocked event is raised for it.
			if (!IsGodLocked)
			{
				blnLocked = false;
				this.OnUnlocked(new EventArgs());
			}

		}

		/// <summary>
		/// Mark this design item.
		/// </summary>
		internal void Mark()
		{
			blnMarked = true;
			this.OnMarked(new EventArgs());

		}
		/// <summary>
		/// Unmark this design item.
		/// </summary>
		internal void Unmark()
		{
			blnMarked = false;
			this.OnUnmarked(new EventArgs());
		}

		/// <summary>
		/// Optimize display of the content. This method should be use primary
		/// after SizeInMM is set.
		/// </summary>
		internal virtual void OptimizeView()
		{

		}
		internal virtual void ClearContent()
		{

		}

		internal virtual void Edit() { }
		
		internal virtual void PaintItem(Graphics g, float MasterZoom, bool ShowItemBorder)
		{
		
		}

		internal virtual void RotateRight() { }
		
		internal virtual void RotateLeft() { }

		/// <summary>
		/// Load design item settings from datarow.
		/// </summary>
		/// <param name="drSettings"></param>
		internal virtual void LoadSettings(DataRow drSettings, string TemplateRoot) { }

		internal virtual void RotateItem(int iRotateAngle) { }

		internal virtual void LoadSettings(DataRow drSettings, string TemplateRoot, bool ReplaceContent) { }
		
		/// <summary>
		/// By default the row is returned unchanged.
		/// </summary>
		internal virtual DataRow SaveSettings(DataRow drSettings, string TemplateRoot) { return drSettings; }

		internal virtual bool FitIn { get { return false; } set { } }

		internal virtual string FileName { get { return ""; } set { } }
		#endregion


		protected virtual void OnRequireRepaint(EventArgs e)
		{
			if (this != null)
			{
				try
				{
					// Unlike the other raisers, this one writes the exception message to the
					// console instead of discarding it silently.
					RequireRepaint(this, e);
				}
				catch (Exception eExc)
				{
					Console.WriteLine(eExc.Message);
				}
			}
		}
	}
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace SmartDesigner
{
	//worksheet user control: constructor and mouse handling
	internal partial class Worksheet
	{
		private const int MIN_MARKER_PIXEL = 5;

		internal Worksheet()
		{
			// A4 upright until a project sets its own size; items get StandardSize when added.
			mySizeInMM = new SizeF(210F, 297F);
			WorksheetSize = mySizeInMM;
			m_CoverSizeInMM = mySizeInMM;
			StandardSize = new SizeF(60F, 40F);
			PagesOnScreen = 1;
			// Page 0 does not exist; a project opens on page 1 (or the spread 0/1).
			iCurrentPage = 1;
			m_dtDesignItem = new dataItems().GetDesignItemDataSchema();
			// The paint buffer must exist before the first resize repaints into it.
			m_BufferBitmap = new Bitmap(640, 568);
			m_BufferGraphics = Graphics.FromImage(m_BufferBitmap);
			InitializeComponent();
			CalculateMasterZoom();
		}

		//returns the top left corners of the 8 marker handles, in the order HitTestMarker reads them
		private Point[] MarkerPoints(Rectangle ClientRect, Size MarkerSize)
		{
			Point[] TempPoints = new cRotate().RotatePoints(ClientRect, 0, ClientRect);
			for (int i = 0; i < TempPoints.Length; i++)
				TempPoints[i].Offset(-MarkerSize.Width / 2, -MarkerSize.Height / 2);
			return TempPoints;
		}

		private Rectangle ItemClientRect(DesignItem item)
		{
			return new Rectangle(Convert.ToInt32((item.LocationInMM.X + item.DisplayOffset) * MasterZoom), Convert.ToInt32(item.LocationInMM.Y * MasterZoom), Convert.ToInt32(item.SizeInMM.Width * MasterZoom), Convert.ToInt32(item.SizeInMM.Height * MasterZoom));
		}

		private bool CanMove(DesignItem item)
		{
			return item.IsMarked && !item.IsLocked && !item.IsGodLocked;
		}

		private void Worksheet_MouseDown(object sender, MouseEventArgs e)
		{
			ptMouse = new Point(e.X, e.Y);
			blnMouseActionDone = false;
			blnBeginAction = false;
			myMarker = null;
			if (blnReadOnly || (iCurrentPage < 0 && blnCoverReadOnly)) return;
			this.Focus();
			DesignItem FoundItem = TestAll(e.X, e.Y);
			bool blnAddToSelection = markerKeyPressed == Keys.ControlKey || markerKeyPressed == Keys.ShiftKey;
			if (FoundItem == null)
			{
				if (!blnAddToSelection) UnmarkAll();
				return;
			}
			if (blnAddToSelection)
			{
				// Ctrl or Shift toggles the item in the selection and starts no action.
				if (FoundItem.IsMarked) FoundItem.Unmark(); else FoundItem.Mark();
				return;
			}
			if (!FoundItem.IsMarked)
			{
				UnmarkAll();
				FoundItem.Mark();
			}
			if (e.Button != MouseButtons.Left || !CanMove(FoundItem)) return;

			// The action comes from where the item was hit: a handle resizes the item alone, the
			// inside moves every marked item that is not locked.
			FoundItem.Action = ActionMode.None;
			HitTestImage(ItemClientRect(FoundItem), ptMouse, FoundItem.ItemMatrix, FoundItem);
			foreach (DesignItem item in m_DesignItemObjects)
			{
				if (item != FoundItem)
					item.Action = (FoundItem.Action == ActionMode.Move && CanMove(item)) ? ActionMode.Move : ActionMode.None;
				if (item.Action != ActionMode.None)
				{
					item.Marker = new Rectangle(PointToScreen(ItemClientRect(item).Location), ItemClientRect(item).Size);
					item.Size = item.Marker.Size;
				}
			}
			myMarker = FoundItem;
			m_SelectionRectangle_Save = FoundItem.Marker;
			pointOldLocation = PointToScreen(ptMouse);
			blnBeginAction = true;
		}

		private void Worksheet_MouseMove(object sender, MouseEventArgs e)
		{
			ptMouse = new Point(e.X, e.Y);
			if (blnBeginAction && e.Button == MouseButtons.Left)
			{
				Point ptScreen = PointToScreen(ptMouse);
				int dx = ptScreen.X - pointOldLocation.X;
				int dy = ptScreen.Y - pointOldLocation.Y;
				if (dx == 0 && dy == 0) return;
				pointOldLocation = ptScreen;
				foreach (DesignItem item in m_DesignItemObjects)
				{
					if (!item.IsMarked || item.Action == ActionMode.None) continue;
					// The frame is drawn reversibly: drawing it again at the old place wipes it.
					if (blnMouseActionDone)
						PaintMarkerLines(item.Marker, 0, m_SelectionRectangle_Save);
					item.Marker = MoveMarker(item.Marker, item.Action, dx, dy);
					PaintMarkerLines(item.Marker, 0, m_SelectionRectangle_Save);
				}
				blnMouseActionDone = true;
				return;
			}
			if (e.Button != MouseButtons.None) return;

			//hover: the cursor shows what a press would do on the marked items
			this.Cursor = Cursors.Default;
			bool blnHit = false;
			for (int i = m_DesignItemObjects.Count - 1; i >= 0; i--)
			{
				DesignItem item = (DesignItem)m_DesignItemObjects[i];
				item.Action = ActionMode.None;
				if (CanMove(item) && !blnHit)
				{
					HitTestImage(ItemClientRect(item), ptMouse, item.ItemMatrix, item);
					blnHit = item.Action != ActionMode.None;
				}
			}
			DesignItem FoundItem = TestAll(e.X, e.Y);
			string sInfo = null;
			if (FoundItem != null && FoundItem.ItemType == DesignItemType.ImageItem && ((ImageItem)FoundItem).Image != null)
			{
				ImageItem myImage = (ImageItem)FoundItem;
				sInfo = GetImageInfo(myImage.Image, myImage.SizeInMM, myImage.OriginalSize, myImage.VisibleRectOnImage);
			}
			if (toolTip1.GetToolTip(this) != (sInfo == null ? "" : sInfo))
				toolTip1.SetToolTip(this, sInfo);
		}

		//moves the edges the action names by the mouse offset, keeping a few pixels of size
		private Rectangle MoveMarker(Rectangle Marker, ActionMode Action, int dx, int dy)
		{
			int iLeft = Marker.Left, iTop = Marker.Top, iRight = Marker.Right, iBottom = Marker.Bottom;
			switch (Action)
			{
				case ActionMode.Move:
					Marker.Offset(dx, dy);
					return Marker;
				case ActionMode.ResizeLeftTop: iLeft += dx; iTop += dy; break;
				case ActionMode.ResizeLeftMiddle: iLeft += dx; break;
				case ActionMode.ResizeLeftBottom: iLeft += dx; iBottom += dy; break;
				case ActionMode.ResizeCenterTop: iTop += dy; break;
				case ActionMode.ResizeCenterBottom: iBottom += dy; break;
				case ActionMode.ResizeRightTop: iRight += dx; iTop += dy; break;
				case ActionMode.ResizeRightMiddle: iRight += dx; break;
				case ActionMode.ResizeRightBottom: iRight += dx; iBottom += dy; break;
			}
			if (iRight - iLeft < MIN_MARKER_PIXEL)
			{
				if (iLeft != Marker.Left) iLeft = iRight - MIN_MARKER_PIXEL; else iRight = iLeft + MIN_MARKER_PIXEL;
			}
			if (iBottom - iTop < MIN_MARKER_PIXEL)
			{
				if (iTop != Marker.Top) iTop = iBottom - MIN_MARKER_PIXEL; else iBottom = iTop + MIN_MARKER_PIXEL;
			}
			return Rectangle.FromLTRB(iLeft, iTop, iRight, iBottom);
		}
	}
}

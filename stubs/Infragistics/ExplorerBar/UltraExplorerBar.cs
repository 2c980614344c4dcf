// Stand-in for the Infragistics explorer bar (Infragistics is served by no registry here): a
// scrolling list of groups, each a header that expands or collapses and a flow of items shown with
// their large image and text. Clicks, double clicks and drags on an item raise the item events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Draws each group as a header strip and, when the group is expanded, its items below it in a
	/// centered grid. The cell size comes from ImageSizeLarge and the font, and a scroll bar
	/// appears when the content is taller than the control. Layout is recomputed on every paint and
	/// hit test, and adding, clearing or expanding calls Changed to refresh the scroll bar and
	/// repaint. A left press on a header toggles that group. A press and release on the same item
	/// raises ItemClick unless ItemDragging was raised first, and ItemDragging fires once, after
	/// the mouse leaves the drag size, unless AllowDragCopy is None.
	/// </summary>
	public enum GroupStyle { Default, Flat, LargeImages, SmallImages, ControlContainer }

	public enum ItemDragStyle { None, WithinGroup, All }

	public enum UltraExplorerBarStyle { Default, ExplorerBar, Listbar, OutlookNavigationPane, Outlook }

	public enum UltraExplorerBarViewStyle { Default, Office2000, Office2003, XP, Outlook }

	public class UltraExplorerBar : Control, ISupportInitialize
	{
		private const int HeaderHeight = 24;
		private readonly GroupsCollection groups;
		private readonly GroupSettings groupSettings = new GroupSettings();
		private readonly ItemSettings itemSettings = new ItemSettings();
		private Size imageSizeLarge = new Size(32, 32);
		private readonly VScrollBar scrollBar = new VScrollBar();
		private UltraExplorerBarItem pressedItem;
		private Point pressedAt;
		private bool dragRaised;

		public event ItemClickEventHandler ItemClick;
		public event ItemDoubleClickEventHandler ItemDoubleClick;
		public event CancelableItemEventHandler ItemDragging;

		public UltraExplorerBar()
		{
			groups = new GroupsCollection(this);
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
			BackColor = SystemColors.Window;
			scrollBar.Dock = DockStyle.Right;
			scrollBar.Visible = false;
			scrollBar.ValueChanged += delegate { Invalidate(); };
			Controls.Add(scrollBar);
		}

		public GroupsCollection Groups
		{
			get { return groups; }
		}

		public GroupSettings GroupSettings
		{
			get { return groupSettings; }
		}

		public ItemSettings ItemSettings
		{
			get { return itemSettings; }
		}

		public Size ImageSizeLarge
		{
			get { return imageSizeLarge; }
			set { imageSizeLarge = value; Changed(); }
		}

		public Size ImageSizeSmall { get; set; }

		public bool ShowDefaultContextMenu { get; set; }

		/// <summary>
		/// Style and ViewStyle are only stored and change no drawing in this stub, unlike the
		/// library, where they switch the control's look.
		/// </summary>
		public UltraExplorerBarStyle Style { get; set; }

		public UltraExplorerBarViewStyle ViewStyle { get; set; }

		/// <summary>The item under a point of the client area, or null.</summary>
		public UltraExplorerBarItem ItemFromPoint(Point point)
		{
			foreach (LaidOut entry in LayOut())
			{
				if (entry.Item != null && entry.Bounds.Contains(point)) return entry.Item;
			}
			return null;
		}

		private UltraExplorerBarGroup GroupHeaderFromPoint(Point point)
		{
			foreach (LaidOut entry in LayOut())
			{
				if (entry.Item == null && entry.Bounds.Contains(point)) return entry.Group;
			}
			return null;
		}

		internal void Changed()
		{
			UpdateScrollBar();
			Invalidate();
		}

		private int ContentWidth
		{
			get { return ClientSize.Width - (scrollBar.Visible ? scrollBar.Width : 0); }
		}

		private Size CellSize
		{
			get { return new Size(Math.Max(imageSizeLarge.Width + 16, 48), imageSizeLarge.Height + 2 * Font.Height + 12); }
		}

		/// <summary>Places group headers and items in client coordinates (scrolled).</summary>
		private List<LaidOut> LayOut()
		{
			List<LaidOut> result = new List<LaidOut>();
			int y = -(scrollBar.Visible ? scrollBar.Value : 0);
			int width = Math.Max(ContentWidth, 1);
			Size cell = CellSize;
			int perRow = Math.Max(1, width / cell.Width);
			foreach (UltraExplorerBarGroup group in groups)
			{
				result.Add(new LaidOut(group, null, new Rectangle(0, y, width, HeaderHeight)));
				y += HeaderHeight + 2;
				if (!group.Expanded) continue;
				int column = 0;
				foreach (UltraExplorerBarItem item in group.Items)
				{
					result.Add(new LaidOut(group, item, new Rectangle(column * cell.Width + (width - perRow * cell.Width) / 2, y, cell.Width, cell.Height)));
					if (++column == perRow)
					{
						column = 0;
						y += cell.Height;
					}
				}
				if (column != 0) y += cell.Height;
				y += 4;
			}
			return result;
		}

		private int ContentHeight()
		{
			int height = 0;
			Size cell = CellSize;
			int perRow = Math.Max(1, Math.Max(ClientSize.Width - scrollBar.Width, 1) / cell.Width);
			foreach (UltraExplorerBarGroup group in groups)
			{
				height += HeaderHeight + 2;
				if (group.Expanded) height += (group.Items.Count + perRow - 1) / perRow * cell.Height + 4;
			}
			return height;
		}

		private void UpdateScrollBar()
		{
			int height = ContentHeight();
			bool needed = height > ClientSize.Height && ClientSize.Height > 0;
			scrollBar.Visible = needed;
			if (!needed) return;
			scrollBar.Minimum = 0;
			scrollBar.LargeChange = Math.Max(1, ClientSize.Height);
			scrollBar.SmallChange = Math.Max(1, CellSize.Height / 2);
			scrollBar.Maximum = height;
			if (scrollBar.Value > height - scrollBar.LargeChange) scrollBar.Value = Math.Max(0, height - scrollBar.LargeChange);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			UpdateScrollBar();
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			if (!scrollBar.Visible) return;
			int value = scrollBar.Value - e.Delta / 120 * scrollBar.SmallChange;
			scrollBar.Value = Math.Max(0, Math.Min(value, scrollBar.Maximum - scrollBar.LargeChange + 1));
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			g.Clear(BackColor);
			foreach (LaidOut entry in LayOut())
			{
				Rectangle r = entry.Bounds;
				if (!r.IntersectsWith(e.ClipRectangle)) continue;
				if (entry.Item == null)
				{
					g.FillRectangle(SystemBrushes.Control, r);
					g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
					string sign = entry.Group.Expanded ? "\u25BC " : "\u25BA ";
					TextRenderer.DrawText(g, sign + (entry.Group.Text ?? ""), Font, new Rectangle(r.X + 4, r.Y, r.Width - 8, r.Height), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
					continue;
				}
				Rectangle imageRect = new Rectangle(r.X + (r.Width - imageSizeLarge.Width) / 2, r.Y + 4, imageSizeLarge.Width, imageSizeLarge.Height);
				Image image = entry.Item.Image;
				if (image != null)
				{
					float scale = Math.Min((float)imageRect.Width / image.Width, (float)imageRect.Height / image.Height);
					int w = Math.Max(1, (int)(image.Width * scale));
					int h = Math.Max(1, (int)(image.Height * scale));
					g.DrawImage(image, imageRect.X + (imageRect.Width - w) / 2, imageRect.Y + (imageRect.Height - h) / 2, w, h);
				}
				if (entry.Item == pressedItem) g.DrawRectangle(SystemPens.Highlight, r.X + 1, r.Y + 1, r.Width - 3, r.Height - 3);
				Rectangle textRect = new Rectangle(r.X + 2, imageRect.Bottom + 2, r.Width - 4, r.Bottom - imageRect.Bottom - 4);
				TextRenderer.DrawText(g, entry.Item.Text ?? "", Font, textRect, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			pressedAt = e.Location;
			dragRaised = false;
			pressedItem = ItemFromPoint(e.Location);
			if (pressedItem == null && e.Button == MouseButtons.Left)
			{
				UltraExplorerBarGroup group = GroupHeaderFromPoint(e.Location);
				if (group != null) group.Expanded = !group.Expanded;
			}
			Invalidate();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (pressedItem == null || dragRaised || e.Button != MouseButtons.Left || itemSettings.AllowDragCopy == ItemDragStyle.None) return;
			Size drag = SystemInformation.DragSize;
			if (Math.Abs(e.X - pressedAt.X) < drag.Width && Math.Abs(e.Y - pressedAt.Y) < drag.Height) return;
			dragRaised = true;
			if (ItemDragging != null) ItemDragging(this, new CancelableItemEventArgs(pressedItem));
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			UltraExplorerBarItem item = ItemFromPoint(e.Location);
			if (e.Button == MouseButtons.Left && !dragRaised && item != null && item == pressedItem && ItemClick != null)
				ItemClick(this, new ItemEventArgs(item));
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			UltraExplorerBarItem item = ItemFromPoint(PointToClient(Control.MousePosition));
			if (item != null && ItemDoubleClick != null) ItemDoubleClick(this, new ItemEventArgs(item));
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			Changed();
		}

		private struct LaidOut
		{
			public readonly UltraExplorerBarGroup Group;
			public readonly UltraExplorerBarItem Item;
			public readonly Rectangle Bounds;

			public LaidOut(UltraExplorerBarGroup group, UltraExplorerBarItem item, Rectangle bounds)
			{
				Group = group;
				Item = item;
				Bounds = bounds;
			}
		}
	}

	public class GroupSettings
	{
		public GroupStyle Style { get; set; }
	}

	public class ItemSettings
	{
		public ItemSettings()
		{
			AllowDragCopy = ItemDragStyle.None;
		}

		/// <summary>None: dragging an item raises no ItemDragging.</summary>
		public ItemDragStyle AllowDragCopy { get; set; }

		public DefaultableBoolean AllowEdit { get; set; }
	}

	public class UltraExplorerBarGroup
	{
		private readonly ItemsCollection items;
		private bool expanded = true;
		internal UltraExplorerBar Bar;

		internal UltraExplorerBarGroup(string key, string text)
		{
			Key = key;
			Text = text;
			items = new ItemsCollection(this);
		}

		public string Key { get; private set; }

		public string Text { get; set; }

		public ItemsCollection Items
		{
			get { return items; }
		}

		public bool Expanded
		{
			get { return expanded; }
			set
			{
				expanded = value;
				if (Bar != null) Bar.Changed();
			}
		}
	}

	public class UltraExplorerBarItem
	{
		private readonly ItemInstanceSettings settings = new ItemInstanceSettings();

		internal UltraExplorerBarItem(string key, string text)
		{
			Key = key;
			Text = text;
		}

		public string Key { get; private set; }

		public string Text { get; set; }

		public UltraExplorerBarGroup Group { get; internal set; }

		public ItemInstanceSettings Settings
		{
			get { return settings; }
		}

		internal Image Image
		{
			get
			{
				AppearanceBase appearance = settings.AppearancesLarge.AppearanceIfSet;
				return appearance == null ? null : appearance.Image as Image;
			}
		}
	}

	public class ItemInstanceSettings
	{
		private readonly AppearancesLarge appearancesLarge = new AppearancesLarge();

		public AppearancesLarge AppearancesLarge
		{
			get { return appearancesLarge; }
		}
	}

	public class AppearancesLarge
	{
		private AppearanceBase appearance;

		public AppearanceBase Appearance
		{
			get
			{
				if (appearance == null) appearance = new Infragistics.Win.Appearance();
				return appearance;
			}
			set { appearance = value; }
		}

		internal AppearanceBase AppearanceIfSet
		{
			get { return appearance; }
		}
	}

	public class GroupsCollection : IEnumerable
	{
		private readonly List<UltraExplorerBarGroup> list = new List<UltraExplorerBarGroup>();
		private readonly UltraExplorerBar bar;

		internal GroupsCollection(UltraExplorerBar bar)
		{
			this.bar = bar;
		}

		public UltraExplorerBarGroup Add(string key, string text)
		{
			UltraExplorerBarGroup group = new UltraExplorerBarGroup(key, text);
			group.Bar = bar;
			list.Add(group);
			bar.Changed();
			return group;
		}

		public void Clear()
		{
			foreach (UltraExplorerBarGroup group in list) group.Bar = null;
			list.Clear();
			bar.Changed();
		}

		public int Count
		{
			get { return list.Count; }
		}

		public UltraExplorerBarGroup this[int index]
		{
			get { return list[index]; }
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
	}

	public class ItemsCollection : IEnumerable
	{
		private readonly List<UltraExplorerBarItem> list = new List<UltraExplorerBarItem>();
		private readonly UltraExplorerBarGroup group;

		internal ItemsCollection(UltraExplorerBarGroup group)
		{
			this.group = group;
		}

		/// <summary>Adds an item; a key already used in the bar throws.</summary>
		public UltraExplorerBarItem Add(string key, string text)
		{
			if (group.Bar != null)
			{
				foreach (UltraExplorerBarGroup other in group.Bar.Groups)
				{
					foreach (UltraExplorerBarItem existing in other.Items)
					{
						if (existing.Key == key) throw new ArgumentException("An item with the key '" + key + "' already exists.");
					}
				}
			}
			UltraExplorerBarItem item = new UltraExplorerBarItem(key, text);
			item.Group = group;
			list.Add(item);
			if (group.Bar != null) group.Bar.Changed();
			return item;
		}

		public int Count
		{
			get { return list.Count; }
		}

		public UltraExplorerBarItem this[int index]
		{
			get { return list[index]; }
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
	}

	public class ItemEventArgs : EventArgs
	{
		private readonly UltraExplorerBarItem item;

		public ItemEventArgs(UltraExplorerBarItem item)
		{
			this.item = item;
		}

		public UltraExplorerBarItem Item
		{
			get { return item; }
		}
	}

	public class CancelableItemEventArgs : CancelEventArgs
	{
		private readonly UltraExplorerBarItem item;

		public CancelableItemEventArgs(UltraExplorerBarItem item)
		{
			this.item = item;
		}

		public UltraExplorerBarItem Item
		{
			get { return item; }
		}
	}

	public delegate void ItemClickEventHandler(object sender, ItemEventArgs e);

	public delegate void ItemDoubleClickEventHandler(object sender, ItemEventArgs e);

	public delegate void CancelableItemEventHandler(object sender, CancelableItemEventArgs e);
}

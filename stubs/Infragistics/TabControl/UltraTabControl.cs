// Stand-in for the Infragistics tab control (Infragistics is served by no registry here): a row
// of tab headers over the page of the selected tab; the Wizard style shows no headers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// Lays every tab page over one area below a row of headers and shows only the selected tab's
	/// page; the Wizard style drops the headers and their clicks. Each selection goes through
	/// Select, which raises a cancelable SelectedTabChanging and then SelectedTabChanged. Between
	/// BeginInit and EndInit, added tabs don't select the first visible tab; EndInit does that, as
	/// does creating the control.
	/// </summary>
	public enum UltraTabControlStyle { Default, Flat, Office2003, VisualStudio2005, Wizard }

	public class UltraTabControl : Control, ISupportInitialize
	{
		private const int HeaderHeight = 22;
		private readonly UltraTabsCollection tabs;
		private UltraTab selectedTab;
		private UltraTabControlStyle style;
		private bool initializing;

		public event SelectedTabChangingEventHandler SelectedTabChanging;
		public event SelectedTabChangedEventHandler SelectedTabChanged;

		public UltraTabControl()
		{
			tabs = new UltraTabsCollection(this);
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
		}

		public UltraTabsCollection Tabs
		{
			get { return tabs; }
		}

		public UltraTabSharedControlsPage SharedControlsPage { get; set; }

		public UltraTabControlStyle Style
		{
			get { return style; }
			set { style = value; LayoutPages(); Invalidate(); }
		}

		public UIElementButtonStyle TabButtonStyle { get; set; }

		public UltraTab SelectedTab
		{
			get { return selectedTab; }
			set { if (value != null) Select(value); }
		}

		private bool ShowsHeaders
		{
			get { return style != UltraTabControlStyle.Wizard; }
		}

		private Rectangle PageArea
		{
			get
			{
				Rectangle area = ClientRectangle;
				if (ShowsHeaders)
				{
					area.Y += HeaderHeight;
					area.Height -= HeaderHeight;
				}
				area.Inflate(-1, -1);
				return area;
			}
		}

		/// <summary>Makes the tab the selected one: SelectedTabChanging (may cancel), show its page, SelectedTabChanged.</summary>
		internal void Select(UltraTab tab)
		{
			if (tab == selectedTab) return;
			SelectedTabChangingEventArgs changing = new SelectedTabChangingEventArgs(tab);
			if (SelectedTabChanging != null) SelectedTabChanging(this, changing);
			if (changing.Cancel) return;
			UltraTab previous = selectedTab;
			selectedTab = tab;
			LayoutPages();
			Invalidate();
			if (SelectedTabChanged != null) SelectedTabChanged(this, new SelectedTabChangedEventArgs(previous, tab));
		}

		internal void TabsChanged()
		{
			if (!initializing && selectedTab == null) SelectFirst();
			LayoutPages();
			Invalidate();
		}

		private void SelectFirst()
		{
			foreach (UltraTab tab in tabs)
			{
				if (tab.Visible)
				{
					Select(tab);
					return;
				}
			}
		}

		private void LayoutPages()
		{
			Rectangle area = PageArea;
			foreach (UltraTab tab in tabs)
			{
				if (tab.TabPage == null) continue;
				tab.TabPage.Bounds = area;
				tab.TabPage.Visible = tab == selectedTab;
			}
			if (SharedControlsPage != null)
			{
				SharedControlsPage.Bounds = area;
				SharedControlsPage.Visible = SharedControlsPage.Controls.Count > 0;
				SharedControlsPage.SendToBack();
			}
		}

		private List<KeyValuePair<UltraTab, Rectangle>> HeaderRects(Graphics g)
		{
			List<KeyValuePair<UltraTab, Rectangle>> rects = new List<KeyValuePair<UltraTab, Rectangle>>();
			int x = 2;
			foreach (UltraTab tab in tabs)
			{
				if (!tab.Visible) continue;
				int width = (int)g.MeasureString(tab.Text ?? "", Font).Width + 16;
				rects.Add(new KeyValuePair<UltraTab, Rectangle>(tab, new Rectangle(x, 2, width, HeaderHeight - 2)));
				x += width;
			}
			return rects;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			e.Graphics.Clear(BackColor);
			Rectangle page = PageArea;
			page.Inflate(1, 1);
			e.Graphics.DrawRectangle(SystemPens.ControlDark, page.X, page.Y, page.Width - 1, page.Height - 1);
			if (!ShowsHeaders) return;
			foreach (KeyValuePair<UltraTab, Rectangle> pair in HeaderRects(e.Graphics))
			{
				Rectangle r = pair.Value;
				if (pair.Key == selectedTab) e.Graphics.FillRectangle(SystemBrushes.Window, r);
				e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height);
				Color color = pair.Key.Enabled ? ForeColor : SystemColors.GrayText;
				TextRenderer.DrawText(e.Graphics, pair.Key.Text ?? "", Font, r, color, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (!ShowsHeaders || e.Button != MouseButtons.Left) return;
			using (Graphics g = CreateGraphics())
			{
				foreach (KeyValuePair<UltraTab, Rectangle> pair in HeaderRects(g))
				{
					if (pair.Value.Contains(e.Location) && pair.Key.Enabled)
					{
						Select(pair.Key);
						return;
					}
				}
			}
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			LayoutPages();
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			if (selectedTab == null) SelectFirst();
		}

		public void BeginInit()
		{
			initializing = true;
		}

		public void EndInit()
		{
			initializing = false;
			if (selectedTab == null) SelectFirst();
			LayoutPages();
		}
	}

	public class UltraTab
	{
		private UltraTabPageControl tabPage;
		private bool enabled = true;
		private bool visible = true;
		internal UltraTabControl Control;

		public string Key { get; set; }

		public string Text { get; set; }

		public UltraTabPageControl TabPage
		{
			get { return tabPage; }
			set
			{
				tabPage = value;
				if (value != null) value.Tab = this;
			}
		}

		/// <summary>A disabled tab can't be picked and its page takes no input.</summary>
		public bool Enabled
		{
			get { return enabled; }
			set
			{
				enabled = value;
				if (tabPage != null) tabPage.Enabled = value;
				if (Control != null) Control.Invalidate();
			}
		}

		public bool Visible
		{
			get { return visible; }
			set
			{
				visible = value;
				if (Control != null) Control.Invalidate();
			}
		}

		public bool Selected
		{
			get { return Control != null && Control.SelectedTab == this; }
			set
			{
				if (value && Control != null) Control.Select(this);
			}
		}

		public int Index
		{
			get { return Control == null ? -1 : Control.Tabs.IndexOf(this); }
		}
	}

	public class UltraTabsCollection : IEnumerable
	{
		private readonly List<UltraTab> list = new List<UltraTab>();
		private readonly UltraTabControl control;

		internal UltraTabsCollection(UltraTabControl control)
		{
			this.control = control;
		}

		public UltraTab this[int index]
		{
			get { return list[index]; }
		}

		public UltraTab this[string key]
		{
			get
			{
				foreach (UltraTab tab in list)
				{
					if (tab.Key == key) return tab;
				}
				throw new KeyNotFoundException("No tab with the key '" + key + "'.");
			}
		}

		public int Count
		{
			get { return list.Count; }
		}

		public UltraTab Add(UltraTab tab)
		{
			AddRange(new UltraTab[] { tab });
			return tab;
		}

		public void AddRange(UltraTab[] tabs)
		{
			foreach (UltraTab tab in tabs)
			{
				tab.Control = control;
				list.Add(tab);
			}
			control.TabsChanged();
		}

		public int IndexOf(UltraTab tab)
		{
			return list.IndexOf(tab);
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
	}

	/// <summary>The page of one tab; the tab control shows it while its tab is selected.</summary>
	public class UltraTabPageControl : Panel
	{
		internal UltraTab Tab;
	}

	/// <summary>Holds controls shown on every page.</summary>
	public class UltraTabSharedControlsPage : Panel
	{
	}

	public class SelectedTabChangedEventArgs : EventArgs
	{
		private readonly UltraTab previousSelectedTab;
		private readonly UltraTab tab;

		public SelectedTabChangedEventArgs(UltraTab previousSelectedTab, UltraTab tab)
		{
			this.previousSelectedTab = previousSelectedTab;
			this.tab = tab;
		}

		public UltraTab PreviousSelectedTab
		{
			get { return previousSelectedTab; }
		}

		public UltraTab Tab
		{
			get { return tab; }
		}
	}

	public class SelectedTabChangingEventArgs : CancelEventArgs
	{
		private readonly UltraTab tab;

		public SelectedTabChangingEventArgs(UltraTab tab)
		{
			this.tab = tab;
		}

		public UltraTab Tab
		{
			get { return tab; }
		}
	}

	public delegate void SelectedTabChangedEventHandler(object sender, SelectedTabChangedEventArgs e);

	public delegate void SelectedTabChangingEventHandler(object sender, SelectedTabChangingEventArgs e);
}

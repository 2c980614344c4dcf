// Stand-in for the Infragistics toolbars, their settings and the events of the toolbars manager
// (Infragistics is served by no registry here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	public enum DockedPosition { Top, Bottom, Left, Right, Floating }

	public enum ToolbarStyle { Default, Office2000, OfficeXP, Office2003, VisualStudio2005 }

	public enum MenuAnimationStyle { None, Random, Unfold, Slide, Fade }

	public enum NavigationButtonStyle { Default, ImageOnly, ImageAndText, ImageAndRestrictedText }

	public class UltraToolbar
	{
		private readonly string key;
		private readonly ToolsCollection tools;
		private readonly ToolbarSettings settings = new ToolbarSettings();
		internal UltraToolbarsManager Manager;

		public UltraToolbar(string key)
		{
			this.key = key;
			tools = new ToolsCollection(this);
		}

		public string Key
		{
			get { return key; }
		}

		public string Text { get; set; }

		public ToolsCollection Tools
		{
			get { return tools; }
		}

		public ToolbarSettings Settings
		{
			get { return settings; }
		}

		public bool IsMainMenuBar { get; set; }

		public DockedPosition DockedPosition { get; set; }

		public int DockedColumn { get; set; }

		public int DockedRow { get; set; }

		public Size FloatingSize { get; set; }

		public Point FloatingLocation { get; set; }
	}

	public class ToolbarSettings
	{
		public DefaultableBoolean AllowCustomize { get; set; }

		public DefaultableBoolean AllowHiding { get; set; }

		public ToolDisplayStyle ToolDisplayStyle { get; set; }
	}

	/// <summary>A toolbar that shows the control of one of its task pane tools at a time.</summary>
	public class UltraTaskPaneToolbar : UltraToolbar
	{
		private string selectedKey;
		private readonly NavigationMenuSettings navigationMenuSettings = new NavigationMenuSettings();
		internal TaskPaneHost Host;

		public UltraTaskPaneToolbar(string key) : base(key)
		{
			DockedContentExtent = 200;
		}

		public int DockedContentExtent { get; set; }

		public string HomeTaskPaneToolKey { get; set; }

		public NavigationButtonStyle NavigationButtonStyle { get; set; }

		public NavigationMenuSettings NavigationMenuSettings
		{
			get { return navigationMenuSettings; }
		}

		/// <summary>
		/// Only stored in this stub: the host built for the toolbar has no home button, though an
		/// Infragistics task pane toolbar can show one.
		/// </summary>
		public DefaultableBoolean ShowHomeButton { get; set; }

		/// <summary>
		/// Selects the pane of that key. Once the toolbar is shown, a key of no visible task pane
		/// tool of this toolbar throws.
		/// </summary>
		public string SelectedTaskPaneToolKey
		{
			get { return selectedKey; }
			set
			{
				if (Host == null)
				{
					selectedKey = value;
					return;
				}
				TaskPaneTool tool = FindPane(value);
				if (tool == null || !tool.SharedProps.Visible)
					throw new ArgumentException("No visible task pane tool with the key '" + value + "'.");
				Select(tool);
			}
		}

		internal TaskPaneTool SelectedTool
		{
			get { return FindPane(selectedKey); }
		}

		internal TaskPaneTool FindPane(string key)
		{
			foreach (ToolBase tool in Tools)
			{
				TaskPaneTool pane = tool as TaskPaneTool;
				if (pane != null && pane.Key == key) return pane;
			}
			return null;
		}

		/// <summary>Raises BeforeTaskPaneToolSelected (which may cancel), shows the pane, raises AfterTaskPaneToolSelected.</summary>
		internal void Select(TaskPaneTool tool)
		{
			if (tool.Key == selectedKey)
			{
				if (Host != null) Host.ShowSelected();
				return;
			}
			if (Manager != null && !Manager.RaiseBeforeTaskPaneToolSelected(this, tool)) return;
			selectedKey = tool.Key;
			if (Host != null) Host.ShowSelected();
			if (Manager != null) Manager.RaiseAfterTaskPaneToolSelected(this);
		}

		/// <summary>Keeps a visible pane selected when the selected one is hidden.</summary>
		internal void EnsureVisibleSelection()
		{
			TaskPaneTool selected = SelectedTool;
			if (selected != null && selected.SharedProps.Visible) return;
			foreach (ToolBase tool in Tools)
			{
				TaskPaneTool pane = tool as TaskPaneTool;
				if (pane != null && pane.SharedProps.Visible)
				{
					Select(pane);
					return;
				}
			}
		}
	}

	public class NavigationMenuSettings
	{
		public AppearanceBase ToolAppearance { get; set; }
	}

	public class ToolbarsCollection : IEnumerable
	{
		private readonly List<UltraToolbar> list = new List<UltraToolbar>();
		private readonly UltraToolbarsManager manager;

		internal ToolbarsCollection(UltraToolbarsManager manager)
		{
			this.manager = manager;
		}

		public UltraToolbar this[string key]
		{
			get
			{
				foreach (UltraToolbar toolbar in list)
				{
					if (toolbar.Key == key) return toolbar;
				}
				throw new KeyNotFoundException("No toolbar with the key '" + key + "'.");
			}
		}

		public UltraToolbar this[int index]
		{
			get { return list[index]; }
		}

		public int Count
		{
			get { return list.Count; }
		}

		public UltraToolbar Add(UltraToolbar toolbar)
		{
			AddRange(new UltraToolbar[] { toolbar });
			return toolbar;
		}

		public void AddRange(UltraToolbar[] toolbars)
		{
			foreach (UltraToolbar toolbar in toolbars)
			{
				toolbar.Manager = manager;
				list.Add(toolbar);
			}
			manager.StructureChanged();
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
	}

	public class ToolEventArgs : EventArgs
	{
		private readonly ToolBase tool;

		public ToolEventArgs(ToolBase tool)
		{
			this.tool = tool;
		}

		public ToolBase Tool
		{
			get { return tool; }
		}
	}

	public class ToolClickEventArgs : ToolEventArgs
	{
		public ToolClickEventArgs(ToolBase tool) : base(tool)
		{
		}
	}

	public class CancelableToolEventArgs : CancelEventArgs
	{
		private readonly ToolBase tool;

		public CancelableToolEventArgs(ToolBase tool)
		{
			this.tool = tool;
		}

		public ToolBase Tool
		{
			get { return tool; }
		}
	}

	public class BeforeToolDropdownEventArgs : CancelableToolEventArgs
	{
		public BeforeToolDropdownEventArgs(ToolBase tool) : base(tool)
		{
		}
	}

	public class TaskPaneToolbarEventArgs : EventArgs
	{
		private readonly UltraTaskPaneToolbar toolbar;

		public TaskPaneToolbarEventArgs(UltraTaskPaneToolbar toolbar)
		{
			this.toolbar = toolbar;
		}

		public UltraTaskPaneToolbar Toolbar
		{
			get { return toolbar; }
		}
	}

	public class BeforeTaskPaneToolSelectedEventArgs : CancelEventArgs
	{
		private readonly UltraTaskPaneToolbar toolbar;
		private readonly TaskPaneTool tool;

		public BeforeTaskPaneToolSelectedEventArgs(UltraTaskPaneToolbar toolbar, TaskPaneTool tool)
		{
			this.toolbar = toolbar;
			this.tool = tool;
		}

		public UltraTaskPaneToolbar Toolbar
		{
			get { return toolbar; }
		}

		public TaskPaneTool Tool
		{
			get { return tool; }
		}
	}

	public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

	public delegate void ToolEventHandler(object sender, ToolEventArgs e);

	public delegate void BeforeToolDropdownEventHandler(object sender, BeforeToolDropdownEventArgs e);

	public delegate void TaskPaneToolbarEventHandler(object sender, TaskPaneToolbarEventArgs e);

	public delegate void BeforeTaskPaneToolSelectedEventHandler(object sender, BeforeTaskPaneToolSelectedEventArgs e);
}

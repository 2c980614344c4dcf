// Stand-in for the Infragistics toolbars manager and its dock areas (Infragistics is served by no
// registry here). From the tool and toolbar definitions it builds plain MenuStrip/ToolStrip items
// and task pane panels in the dock areas of the container it is given, shows popup menu tools as
// context menus of controls, and raises its events when those are used.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	public class UltraToolbarsManager : Component, ISupportInitialize
	{
		private readonly RootToolsCollection tools;
		private readonly ToolbarsCollection toolbars;
		private readonly OptionSetCollection optionSets = new OptionSetCollection();
		private readonly List<UltraToolbarsDockArea> dockAreas = new List<UltraToolbarsDockArea>();
		private readonly List<ToolItemBinding> bindings = new List<ToolItemBinding>();
		private readonly List<TaskPaneHost> hosts = new List<TaskPaneHost>();
		private readonly Dictionary<Control, string> contextMenus = new Dictionary<Control, string>();
		private ContainerControl dockWithinContainer;
		private Form hookedForm;
		private bool initializing;
		private bool applying;
		internal bool Built;

		public event ToolClickEventHandler ToolClick;
		public event ToolEventHandler ToolValueChanged;
		public event BeforeToolDropdownEventHandler BeforeToolDropdown;
		public event BeforeTaskPaneToolSelectedEventHandler BeforeTaskPaneToolSelected;
		public event TaskPaneToolbarEventHandler AfterTaskPaneToolSelected;

		public UltraToolbarsManager()
		{
			tools = new RootToolsCollection(this);
			toolbars = new ToolbarsCollection(this);
		}

		public UltraToolbarsManager(IContainer container) : this()
		{
			if (container != null) container.Add(this);
		}

		public RootToolsCollection Tools
		{
			get { return tools; }
		}

		public ToolbarsCollection Toolbars
		{
			get { return toolbars; }
		}

		public OptionSetCollection OptionSets
		{
			get { return optionSets; }
		}

		/// <summary>The form (or container) whose dock areas show the toolbars.</summary>
		public ContainerControl DockWithinContainer
		{
			get { return dockWithinContainer; }
			set
			{
				dockWithinContainer = value;
				StructureChanged();
			}
		}

		/// <summary>Images that an appearance names by index.</summary>
		public ImageList ImageListSmall { get; set; }

		/// <summary>
		/// Only stored in this stub, which always shows every menu item, while Infragistics can
		/// hide rarely used menu items unless this is set.
		/// </summary>
		public bool AlwaysShowFullMenus { get; set; }

		public int DesignerFlags { get; set; }

		/// <summary>
		/// Only stored in this stub: its menus open as plain ToolStrip drop-downs with no
		/// Infragistics animation.
		/// </summary>
		public MenuAnimationStyle MenuAnimationStyle { get; set; }

		public int ShowFullMenusDelay { get; set; }

		/// <summary>
		/// Only stored in this stub: the strips it builds take the default Windows Forms look,
		/// while Infragistics draws its toolbars in the chosen style.
		/// </summary>
		public ToolbarStyle Style { get; set; }

		/// <summary>
		/// Makes the popup menu tool of the key the control's context menu: on right-click it shows at
		/// the mouse, after BeforeToolDropdown as a menu drop-down raises it.
		/// </summary>
		public void SetContextMenuUltra(Control control, string popupMenuToolKey)
		{
			contextMenus[control] = popupMenuToolKey;
			ContextMenuStrip menu = new ContextMenuStrip();
			menu.Opening += delegate(object sender, CancelEventArgs e)
			{
				ToolBase tool = tools.Find(contextMenus[control]);
				e.Cancel = tool == null || !RaiseBeforeToolDropdown(tool);
			};
			control.ContextMenuStrip = menu;
			FillContextMenu(control);
		}

		private void FillContextMenu(Control control)
		{
			control.ContextMenuStrip.Items.Clear();
			PopupMenuTool popup = tools.Find(contextMenus[control]) as PopupMenuTool;
			if (popup == null) return;
			foreach (ToolBase child in popup.Tools)
			{
				AddItem(control.ContextMenuStrip.Items, child, false, null, 1);
			}
		}

		public void BeginInit()
		{
			initializing = true;
		}

		public void EndInit()
		{
			initializing = false;
			Build();
		}

		internal void RegisterDockArea(UltraToolbarsDockArea area)
		{
			if (!dockAreas.Contains(area)) dockAreas.Add(area);
			StructureChanged();
		}

		internal void StructureChanged()
		{
			if (Built && !initializing) Build();
		}

		/// <summary>(Re)builds the strips and task panes of every toolbar in the dock areas.</summary>
		internal void Build()
		{
			if (dockWithinContainer == null && dockAreas.Count == 0) return;
			Built = true;
			bindings.Clear();
			foreach (TaskPaneHost host in hosts) host.Detach();
			hosts.Clear();
			foreach (UltraToolbarsDockArea area in dockAreas) area.ClearToolbars();

			foreach (DockedPosition position in new DockedPosition[] { DockedPosition.Top, DockedPosition.Bottom, DockedPosition.Left, DockedPosition.Right })
			{
				List<UltraToolbar> placed = new List<UltraToolbar>();
				foreach (UltraToolbar toolbar in toolbars)
				{
					// In this stub a floating toolbar is docked at the top and FloatingLocation
					// and FloatingSize are not used, while Infragistics shows it in its own
					// floating window.
					DockedPosition at = toolbar.DockedPosition == DockedPosition.Floating ? DockedPosition.Top : toolbar.DockedPosition;
					if (at == position) placed.Add(toolbar);
				}
				if (placed.Count == 0) continue;
				UltraToolbarsDockArea area = FindOrCreateArea(position);
				if (area == null) continue;
				// A docked control added later docks further out, so the last row goes in first.
				placed.Sort(delegate(UltraToolbar a, UltraToolbar b)
				{
					int c = b.DockedRow.CompareTo(a.DockedRow);
					return c != 0 ? c : b.DockedColumn.CompareTo(a.DockedColumn);
				});
				foreach (UltraToolbar toolbar in placed)
				{
					UltraTaskPaneToolbar taskPane = toolbar as UltraTaskPaneToolbar;
					Control shown;
					if (taskPane != null)
					{
						TaskPaneHost host = new TaskPaneHost(taskPane);
						hosts.Add(host);
						shown = host;
					}
					else
					{
						shown = BuildStrip(toolbar, position);
					}
					shown.Dock = area.Dock;
					area.Controls.Add(shown);
				}
			}
			foreach (UltraToolbarsDockArea area in dockAreas) area.FitToContent();
			foreach (TaskPaneHost host in hosts) host.Attach();
			foreach (Control control in contextMenus.Keys) FillContextMenu(control);
			HookShortcuts();
		}

		private UltraToolbarsDockArea FindOrCreateArea(DockedPosition position)
		{
			foreach (UltraToolbarsDockArea area in dockAreas)
			{
				if (area.DockedPosition == position) return area;
			}
			if (dockWithinContainer == null) return null;
			UltraToolbarsDockArea created = new UltraToolbarsDockArea();
			created.DockedPosition = position;
			dockAreas.Add(created);
			created.SetManager(this);
			dockWithinContainer.Controls.Add(created);
			return created;
		}

		private ToolStrip BuildStrip(UltraToolbar toolbar, DockedPosition position)
		{
			ToolStrip strip = toolbar.IsMainMenuBar ? new MenuStrip() : new ToolStrip();
			strip.Text = toolbar.Text;
			if (position == DockedPosition.Left || position == DockedPosition.Right)
				strip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
			if (toolbar.IsMainMenuBar) strip.GripStyle = ToolStripGripStyle.Hidden;
			foreach (ToolBase tool in toolbar.Tools)
			{
				AddItem(strip.Items, tool, !toolbar.IsMainMenuBar, toolbar.Settings, 0);
			}
			Form form = dockWithinContainer as Form;
			if (toolbar.IsMainMenuBar && form != null) form.MainMenuStrip = (MenuStrip)strip;
			return strip;
		}

		private void AddItem(ToolStripItemCollection items, ToolBase tool, bool onToolbar, ToolbarSettings settings, int depth)
		{
			ToolBase root = tool.Root;
			if (root is TaskPaneTool) return;
			ToolStripItem item;
			if (root is PopupMenuTool)
			{
				ToolStripDropDownItem dropDown = onToolbar ? (ToolStripDropDownItem)new ToolStripDropDownButton() : new ToolStripMenuItem();
				if (depth < 8)
				{
					foreach (ToolBase child in ((PopupMenuTool)root).Tools)
					{
						AddItem(dropDown.DropDownItems, child, false, null, depth + 1);
					}
				}
				dropDown.DropDownOpening += delegate { RaiseBeforeToolDropdown(tool); };
				item = dropDown;
			}
			else if (root is ComboBoxTool)
			{
				item = BuildCombo((ComboBoxTool)tool);
			}
			else
			{
				item = onToolbar ? (ToolStripItem)new ToolStripButton() : new ToolStripMenuItem();
				item.Click += delegate
				{
					if (tool.SharedProps.Enabled) tool.PerformClick();
				};
			}
			ToolStripSeparator separator = null;
			if (tool.InstanceProps.IsFirstInGroup && items.Count > 0)
			{
				separator = new ToolStripSeparator();
				items.Add(separator);
			}
			items.Add(item);
			ToolItemBinding binding = new ToolItemBinding(tool, item, separator, onToolbar, settings);
			bindings.Add(binding);
			Apply(binding);
		}

		private ToolStripComboBox BuildCombo(ComboBoxTool tool)
		{
			ToolStripComboBox box = new ToolStripComboBox();
			box.DropDownStyle = tool.DropDownStyle == DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
			if (tool.MaxLength > 0) box.MaxLength = tool.MaxLength;
			if (tool.AutoComplete)
			{
				box.AutoCompleteMode = AutoCompleteMode.Append;
				box.AutoCompleteSource = AutoCompleteSource.ListItems;
			}
			FillCombo(box, tool);
			box.DropDown += delegate { FillCombo(box, tool); };
			box.SelectedIndexChanged += delegate
			{
				if (!applying && box.SelectedItem != null) tool.SetTextFromUser(box.SelectedItem.ToString());
			};
			box.KeyDown += delegate(object sender, KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Enter) tool.SetTextFromUser(box.Text);
			};
			box.Leave += delegate { if (!applying) tool.SetTextFromUser(box.Text); };
			return box;
		}

		private void FillCombo(ToolStripComboBox box, ComboBoxTool tool)
		{
			ValueListItemsCollection items = tool.ValueList.ValueListItems;
			if (box.Items.Count == items.Count) return;
			bool was = applying;
			applying = true;
			try
			{
				string text = tool.Text;
				box.Items.Clear();
				foreach (ValueListItem item in items) box.Items.Add(item.ToString());
				if (tool.ValueList.MaxDropDownItems > 0) box.MaxDropDownItems = tool.ValueList.MaxDropDownItems;
				box.Text = text;
			}
			finally
			{
				applying = was;
			}
		}

		/// <summary>Shows the shared and instance settings of a tool on one of its items.</summary>
		private void Apply(ToolItemBinding binding)
		{
			bool was = applying;
			applying = true;
			try
			{
				ToolBase tool = binding.Tool;
				ToolBase root = tool.Root;
				SharedProps props = tool.SharedProps;
				bool visible = props.Visible && tool.InstanceProps.Visible != DefaultableBoolean.False;
				ToolStripItem item = binding.Item;
				item.Available = visible;
				if (binding.Separator != null) binding.Separator.Available = visible;
				item.Enabled = props.Enabled;
				string caption = props.Caption ?? tool.Key;
				item.ToolTipText = caption.Replace("&", "");

				ToolStripComboBox box = item as ToolStripComboBox;
				if (box != null)
				{
					FillCombo(box, (ComboBoxTool)tool);
					string text = ((ComboBoxTool)tool).Text;
					if (box.Text != text) box.Text = text;
					return;
				}

				item.Text = caption;
				Image image = ResolveImage(props);
				PopupColorPickerTool picker = root as PopupColorPickerTool;
				if (picker != null)
				{
					if (binding.Swatch != null) binding.Swatch.Dispose();
					binding.Swatch = new Bitmap(16, 16);
					using (Graphics g = Graphics.FromImage(binding.Swatch))
					{
						using (SolidBrush brush = new SolidBrush(picker.SelectedColor)) g.FillRectangle(brush, 0, 0, 16, 16);
						g.DrawRectangle(Pens.Gray, 0, 0, 15, 15);
					}
					image = binding.Swatch;
				}
				item.Image = image;
				if (binding.OnToolbar)
				{
					bool withText = props.DisplayStyle == ToolDisplayStyle.ImageAndText
						|| (props.DisplayStyle == ToolDisplayStyle.Default && binding.Settings != null && binding.Settings.ToolDisplayStyle == ToolDisplayStyle.ImageAndText);
					if (image == null) item.DisplayStyle = ToolStripItemDisplayStyle.Text;
					else item.DisplayStyle = withText ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;
				}

				StateButtonTool state = root as StateButtonTool;
				ToolStripButton button = item as ToolStripButton;
				ToolStripMenuItem menuItem = item as ToolStripMenuItem;
				if (state != null && button != null) button.Checked = state.Checked;
				if (menuItem != null)
				{
					if (state != null) menuItem.Checked = state.Checked;
					if (props.Shortcut != Shortcut.None)
					{
						menuItem.ShortcutKeyDisplayString = new KeysConverter().ConvertToString((Keys)props.Shortcut);
						menuItem.ShowShortcutKeys = true;
					}
				}
			}
			finally
			{
				applying = was;
			}
		}

		private Image ResolveImage(SharedProps props)
		{
			AppearanceBase appearance = props.AppearancesSmall.AppearanceIfSet;
			if (appearance == null || appearance.Image == null) return null;
			Image image = appearance.Image as Image;
			if (image != null) return image;
			if (appearance.Image is int)
			{
				int index = (int)appearance.Image;
				if (ImageListSmall != null && index >= 0 && index < ImageListSmall.Images.Count) return ImageListSmall.Images[index];
			}
			return null;
		}

		/// <summary>Shows a changed tool at once on every item built from a tool of its key.</summary>
		internal void RefreshTool(ToolBase root)
		{
			if (!Built) return;
			foreach (ToolItemBinding binding in bindings.ToArray())
			{
				if (binding.Tool.Root == root) Apply(binding);
			}
			if (root is TaskPaneTool)
			{
				foreach (TaskPaneHost host in hosts.ToArray()) host.RefreshPanes();
			}
		}

		private void HookShortcuts()
		{
			Form form = dockWithinContainer as Form;
			if (form == null && dockWithinContainer != null) form = dockWithinContainer.FindForm();
			if (form == null || form == hookedForm) return;
			if (hookedForm != null) hookedForm.KeyDown -= OnFormKeyDown;
			hookedForm = form;
			form.KeyPreview = true;
			form.KeyDown += OnFormKeyDown;
		}

		/// <summary>A key that is the shortcut of an enabled, visible tool runs that tool.</summary>
		private void OnFormKeyDown(object sender, KeyEventArgs e)
		{
			Shortcut shortcut = (Shortcut)(int)e.KeyData;
			if (shortcut == Shortcut.None) return;
			foreach (ToolBase tool in tools)
			{
				SharedProps props = tool.SharedProps;
				if (props.Shortcut != shortcut) continue;
				if (!props.Enabled || !props.Visible) return;
				e.Handled = true;
				e.SuppressKeyPress = true;
				tool.PerformClick();
				return;
			}
		}

		internal void RaiseToolClick(ToolBase tool)
		{
			if (ToolClick != null) ToolClick(this, new ToolClickEventArgs(tool));
		}

		internal void RaiseToolValueChanged(ToolBase tool)
		{
			if (ToolValueChanged != null) ToolValueChanged(this, new ToolEventArgs(tool));
		}

		internal bool RaiseBeforeToolDropdown(ToolBase tool)
		{
			BeforeToolDropdownEventArgs e = new BeforeToolDropdownEventArgs(tool);
			if (BeforeToolDropdown != null) BeforeToolDropdown(this, e);
			return !e.Cancel;
		}

		internal bool RaiseBeforeTaskPaneToolSelected(UltraTaskPaneToolbar toolbar, TaskPaneTool tool)
		{
			BeforeTaskPaneToolSelectedEventArgs e = new BeforeTaskPaneToolSelectedEventArgs(toolbar, tool);
			if (BeforeTaskPaneToolSelected != null) BeforeTaskPaneToolSelected(this, e);
			return !e.Cancel;
		}

		internal void RaiseAfterTaskPaneToolSelected(UltraTaskPaneToolbar toolbar)
		{
			if (AfterTaskPaneToolSelected != null) AfterTaskPaneToolSelected(this, new TaskPaneToolbarEventArgs(toolbar));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && hookedForm != null)
			{
				hookedForm.KeyDown -= OnFormKeyDown;
				hookedForm = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>One strip item built from one tool (a tool on a toolbar or in a menu).</summary>
		private class ToolItemBinding
		{
			public readonly ToolBase Tool;
			public readonly ToolStripItem Item;
			public readonly ToolStripSeparator Separator;
			public readonly bool OnToolbar;
			public readonly ToolbarSettings Settings;
			public Bitmap Swatch;

			public ToolItemBinding(ToolBase tool, ToolStripItem item, ToolStripSeparator separator, bool onToolbar, ToolbarSettings settings)
			{
				Tool = tool;
				Item = item;
				Separator = separator;
				OnToolbar = onToolbar;
				Settings = settings;
			}
		}
	}

	/// <summary>The strip along one edge of the form that holds the toolbars docked there.</summary>
	public class UltraToolbarsDockArea : Panel
	{
		private DockedPosition dockedPosition;
		private UltraToolbarsManager toolbarsManager;

		public UltraToolbarsDockArea()
		{
			DockedPosition = DockedPosition.Top;
		}

		public DockedPosition DockedPosition
		{
			get { return dockedPosition; }
			set
			{
				dockedPosition = value;
				switch (value)
				{
					case DockedPosition.Bottom: Dock = DockStyle.Bottom; break;
					case DockedPosition.Left: Dock = DockStyle.Left; break;
					case DockedPosition.Right: Dock = DockStyle.Right; break;
					default: Dock = DockStyle.Top; break;
				}
			}
		}

		public UltraToolbarsManager ToolbarsManager
		{
			get { return toolbarsManager; }
			set
			{
				toolbarsManager = value;
				if (value != null) value.RegisterDockArea(this);
			}
		}

		internal void SetManager(UltraToolbarsManager manager)
		{
			toolbarsManager = manager;
		}

		internal void ClearToolbars()
		{
			Control[] shown = new Control[Controls.Count];
			Controls.CopyTo(shown, 0);
			Controls.Clear();
			foreach (Control control in shown) control.Dispose();
		}

		/// <summary>Sizes the area to the toolbars in it; an empty area takes no room.</summary>
		internal void FitToContent()
		{
			int extent = 0;
			foreach (Control control in Controls)
			{
				if (Dock == DockStyle.Left || Dock == DockStyle.Right) extent += control.Width;
				else extent += control is ToolStrip ? control.PreferredSize.Height : control.Height;
			}
			if (Dock == DockStyle.Left || Dock == DockStyle.Right) Width = extent;
			else Height = extent;
			Visible = Controls.Count > 0;
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			if (toolbarsManager != null && !toolbarsManager.Built) toolbarsManager.Build();
		}
	}

	/// <summary>Shows a task pane toolbar: a header naming the pane with a menu of the panes, and the selected pane's control.</summary>
	internal class TaskPaneHost : Panel
	{
		private readonly UltraTaskPaneToolbar toolbar;
		private readonly ToolStrip header = new ToolStrip();
		private readonly ToolStripDropDownButton navigation = new ToolStripDropDownButton();
		private readonly Panel content = new Panel();

		public TaskPaneHost(UltraTaskPaneToolbar toolbar)
		{
			this.toolbar = toolbar;
			Width = toolbar.DockedContentExtent;
			header.GripStyle = ToolStripGripStyle.Hidden;
			header.Dock = DockStyle.Top;
			header.Items.Add(navigation);
			content.Dock = DockStyle.Fill;
			Controls.Add(content);
			Controls.Add(header);
		}

		/// <summary>Takes the pane controls in and shows the selected one.</summary>
		internal void Attach()
		{
			foreach (ToolBase tool in toolbar.Tools)
			{
				TaskPaneTool pane = tool as TaskPaneTool;
				if (pane == null || pane.Control == null) continue;
				Control control = pane.Control;
				if (control.Parent != null) control.Parent.Controls.Remove(control);
				control.Dock = DockStyle.Fill;
				control.Visible = false;
				content.Controls.Add(control);
			}
			toolbar.Host = this;
			RefreshPanes();
		}

		/// <summary>Gives the pane controls back before the host goes away.</summary>
		internal void Detach()
		{
			content.Controls.Clear();
			toolbar.Host = null;
		}

		internal void RefreshPanes()
		{
			toolbar.EnsureVisibleSelection();
			ShowSelected();
		}

		internal void ShowSelected()
		{
			TaskPaneTool selected = toolbar.SelectedTool;
			navigation.DropDownItems.Clear();
			foreach (ToolBase tool in toolbar.Tools)
			{
				TaskPaneTool pane = tool as TaskPaneTool;
				if (pane == null) continue;
				bool isSelected = selected != null && pane.Key == selected.Key;
				if (pane.Control != null) pane.Control.Visible = isSelected;
				if (!pane.SharedProps.Visible) continue;
				ToolStripMenuItem item = new ToolStripMenuItem(Caption(pane));
				item.Enabled = pane.SharedProps.Enabled;
				item.Checked = isSelected;
				TaskPaneTool target = pane;
				item.Click += delegate { toolbar.Select(target); };
				navigation.DropDownItems.Add(item);
			}
			navigation.Text = selected != null ? Caption(selected) : (toolbar.Text ?? toolbar.Key);
		}

		private static string Caption(TaskPaneTool pane)
		{
			return pane.SharedProps.Caption ?? pane.Key;
		}
	}
}

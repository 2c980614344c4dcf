// Stand-in for the Infragistics toolbars tools (Infragistics is served by no registry here).
// A tool is known by its key. The tool in the manager's Tools collection is the root; tools of the
// same key placed on toolbars and in menus are copies that read the root's SharedProps and state,
// so a change to one shows on every copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	public enum ToolDisplayStyle { Default, ImageOnlyOnToolbars, TextOnlyAlways, TextOnlyInMenus, ImageAndText }

	public enum MenuMergeType { Default, MergeItems, Replace, Remove, Add }

	public abstract class ToolBase
	{
		private readonly string key;
		private readonly SharedProps sharedProps;
		private readonly InstanceProps instanceProps;
		internal ToolsCollection Owner;

		protected ToolBase(string key)
		{
			this.key = key;
			sharedProps = new SharedProps(this);
			instanceProps = new InstanceProps(this);
		}

		public string Key
		{
			get { return key; }
		}

		public SharedProps SharedProps
		{
			get { return Root.sharedProps; }
		}

		public InstanceProps InstanceProps
		{
			get { return instanceProps; }
		}

		internal UltraToolbarsManager Manager
		{
			get { return Owner == null ? null : Owner.Manager; }
		}

		/// <summary>The tool of this key in the manager's Tools, or this tool when there is none.</summary>
		internal ToolBase Root
		{
			get
			{
				UltraToolbarsManager manager = Manager;
				if (manager == null) return this;
				ToolBase root = manager.Tools.Find(key);
				return root != null && root.GetType() == GetType() ? root : this;
			}
		}

		internal void Refresh()
		{
			UltraToolbarsManager manager = Manager;
			if (manager != null) manager.RefreshTool(Root);
		}

		/// <summary>Runs the tool as a click on it does.</summary>
		internal virtual void PerformClick()
		{
			UltraToolbarsManager manager = Manager;
			if (manager != null) manager.RaiseToolClick(this);
		}
	}

	public class ButtonTool : ToolBase
	{
		public ButtonTool(string key) : base(key)
		{
		}
	}

	public class StateButtonTool : ButtonTool
	{
		private bool isChecked;
		private string optionSetKey;

		public StateButtonTool(string key, string optionSetKey) : base(key)
		{
			this.optionSetKey = optionSetKey;
		}

		public string OptionSetKey
		{
			get { return ((StateButtonTool)Root).optionSetKey; }
			set { optionSetKey = value; }
		}

		/// <summary>A change of state raises ToolClick, also when made by code.</summary>
		public bool Checked
		{
			get { return ((StateButtonTool)Root).isChecked; }
			set { SetChecked(value); }
		}

		private void SetChecked(bool value)
		{
			StateButtonTool root = (StateButtonTool)Root;
			if (root.isChecked == value) return;
			root.isChecked = value;
			UltraToolbarsManager manager = Manager;
			if (manager != null && value && !string.IsNullOrEmpty(root.optionSetKey))
			{
				foreach (ToolBase tool in manager.Tools)
				{
					StateButtonTool other = tool as StateButtonTool;
					if (other != null && other != root && other.isChecked && other.optionSetKey == root.optionSetKey)
					{
						other.isChecked = false;
						manager.RefreshTool(other);
					}
				}
			}
			Refresh();
			if (manager != null) manager.RaiseToolClick(this);
		}

		internal override void PerformClick()
		{
			StateButtonTool root = (StateButtonTool)Root;
			UltraToolbarsManager manager = Manager;
			if (root.isChecked && manager != null && !string.IsNullOrEmpty(root.optionSetKey))
			{
				OptionSet set = manager.OptionSets.Find(root.optionSetKey);
				if (set != null && !set.AllowAllUp)
				{
					manager.RaiseToolClick(this);
					return;
				}
			}
			SetChecked(!root.isChecked);
		}
	}

	public class PopupMenuTool : ToolBase
	{
		private readonly ToolsCollection tools;

		public PopupMenuTool(string key) : base(key)
		{
			tools = new ToolsCollection(this);
		}

		/// <summary>The tools of the menu; a copy shows the tools of its root.</summary>
		public ToolsCollection Tools
		{
			get { return ((PopupMenuTool)Root).tools; }
		}

		internal override void PerformClick()
		{
		}
	}

	public class ComboBoxTool : ToolBase
	{
		private string text = "";
		private ValueList valueList;

		public ComboBoxTool(string key) : base(key)
		{
		}

		private ComboBoxTool RootCombo
		{
			get { return (ComboBoxTool)Root; }
		}

		public string Text
		{
			get { return RootCombo.text; }
			set
			{
				RootCombo.text = value ?? "";
				Refresh();
			}
		}

		public ValueList ValueList
		{
			get
			{
				ComboBoxTool root = RootCombo;
				if (root.valueList == null) root.valueList = new ValueList();
				return root.valueList;
			}
			set
			{
				RootCombo.valueList = value;
				Refresh();
			}
		}

		public DropDownStyle DropDownStyle { get; set; }

		public int MaxLength { get; set; }

		public bool AutoComplete { get; set; }

		/// <summary>A value typed or picked by the user: stored on the root, ToolValueChanged raised.</summary>
		internal void SetTextFromUser(string value)
		{
			if (RootCombo.text == value) return;
			RootCombo.text = value;
			Refresh();
			UltraToolbarsManager manager = Manager;
			if (manager != null) manager.RaiseToolValueChanged(this);
		}

		internal override void PerformClick()
		{
		}
	}

	public class PopupColorPickerTool : ToolBase
	{
		private Color selectedColor = Color.Black;

		public PopupColorPickerTool(string key) : base(key)
		{
		}

		public Color SelectedColor
		{
			get { return ((PopupColorPickerTool)Root).selectedColor; }
			set
			{
				((PopupColorPickerTool)Root).selectedColor = value;
				Refresh();
			}
		}

		/// <summary>A click lets the user pick a colour; a new colour raises ToolValueChanged.</summary>
		internal override void PerformClick()
		{
			// This stub asks for the colour with the standard Windows Forms ColorDialog, while
			// Infragistics drops down its own colour palette from the tool.
			using (ColorDialog dialog = new ColorDialog())
			{
				dialog.Color = SelectedColor;
				if (dialog.ShowDialog() != DialogResult.OK) return;
				SelectedColor = dialog.Color;
			}
			UltraToolbarsManager manager = Manager;
			if (manager != null) manager.RaiseToolValueChanged(this);
		}
	}

	public class TaskPaneTool : ToolBase
	{
		private Control control;

		public TaskPaneTool(string key) : base(key)
		{
		}

		/// <summary>The control the task pane shows while this tool is selected.</summary>
		public Control Control
		{
			get { return ((TaskPaneTool)Root).control; }
			set
			{
				control = value;
				Refresh();
			}
		}

		internal override void PerformClick()
		{
		}
	}

	public class SharedProps
	{
		private readonly ToolBase tool;
		private bool visible = true;
		private bool enabled = true;
		private string caption;
		private Shortcut shortcut;
		private ToolDisplayStyle displayStyle;
		private readonly AppearancesSmall appearancesSmall;

		internal SharedProps(ToolBase tool)
		{
			this.tool = tool;
			appearancesSmall = new AppearancesSmall(this);
		}

		public bool Visible
		{
			get { return visible; }
			set { visible = value; Changed(); }
		}

		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; Changed(); }
		}

		public string Caption
		{
			get { return caption; }
			set { caption = value; Changed(); }
		}

		public Shortcut Shortcut
		{
			get { return shortcut; }
			set { shortcut = value; Changed(); }
		}

		public ToolDisplayStyle DisplayStyle
		{
			get { return displayStyle; }
			set { displayStyle = value; Changed(); }
		}

		public AppearancesSmall AppearancesSmall
		{
			get { return appearancesSmall; }
		}

		/// <summary>
		/// MergeOrder and MergeType are only stored in this stub and no MDI menu merging takes
		/// place, while Infragistics uses them to merge a child form's tools into the parent's
		/// menus.
		/// </summary>
		public int MergeOrder { get; set; }

		public MenuMergeType MergeType { get; set; }

		/// <summary>
		/// This stub has no runtime customizer, so ShowInCustomizer and Category have no effect
		/// here.
		/// </summary>
		public bool ShowInCustomizer { get; set; }

		public string Category { get; set; }

		internal void Changed()
		{
			UltraToolbarsManager manager = tool.Manager;
			if (manager != null) manager.RefreshTool(tool);
		}
	}

	public class AppearancesSmall
	{
		private readonly SharedProps owner;
		private AppearanceBase appearance;
		private AppearanceBase pressedAppearance;

		internal AppearancesSmall(SharedProps owner)
		{
			this.owner = owner;
		}

		public AppearanceBase Appearance
		{
			get
			{
				if (appearance == null) appearance = new Infragistics.Win.Appearance();
				return appearance;
			}
			set { appearance = value; owner.Changed(); }
		}

		public AppearanceBase PressedAppearance
		{
			get
			{
				if (pressedAppearance == null) pressedAppearance = new Infragistics.Win.Appearance();
				return pressedAppearance;
			}
			set { pressedAppearance = value; owner.Changed(); }
		}

		internal AppearanceBase AppearanceIfSet
		{
			get { return appearance; }
		}
	}

	/// <summary>Settings of one copy of a tool (not shared with the other copies).</summary>
	public class InstanceProps
	{
		private readonly ToolBase tool;
		private DefaultableBoolean visible;
		private bool isFirstInGroup;

		internal InstanceProps(ToolBase tool)
		{
			this.tool = tool;
		}

		public DefaultableBoolean Visible
		{
			get { return visible; }
			set { visible = value; tool.Refresh(); }
		}

		public bool IsFirstInGroup
		{
			get { return isFirstInGroup; }
			set { isFirstInGroup = value; tool.Refresh(); }
		}
	}

	public class ToolsCollection : IEnumerable
	{
		private readonly List<ToolBase> list = new List<ToolBase>();
		private readonly object owner;

		internal ToolsCollection(object owner)
		{
			this.owner = owner;
		}

		internal UltraToolbarsManager Manager
		{
			get
			{
				UltraToolbarsManager manager = owner as UltraToolbarsManager;
				if (manager != null) return manager;
				UltraToolbar toolbar = owner as UltraToolbar;
				if (toolbar != null) return toolbar.Manager;
				ToolBase tool = owner as ToolBase;
				return tool != null ? tool.Manager : null;
			}
		}

		public ToolBase this[string key]
		{
			get
			{
				ToolBase tool = Find(key);
				if (tool == null) throw new KeyNotFoundException("No tool with the key '" + key + "'.");
				return tool;
			}
		}

		public ToolBase this[int index]
		{
			get { return list[index]; }
		}

		public int Count
		{
			get { return list.Count; }
		}

		public ToolBase Add(ToolBase tool)
		{
			tool.Owner = this;
			list.Add(tool);
			Changed();
			return tool;
		}

		public void AddRange(ToolBase[] tools)
		{
			foreach (ToolBase tool in tools)
			{
				tool.Owner = this;
				list.Add(tool);
			}
			Changed();
		}

		internal ToolBase Find(string key)
		{
			foreach (ToolBase tool in list)
			{
				if (tool.Key == key) return tool;
			}
			return null;
		}

		private void Changed()
		{
			UltraToolbarsManager manager = Manager;
			if (manager != null) manager.StructureChanged();
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
	}

	/// <summary>The manager's own tools: the root of every key.</summary>
	public class RootToolsCollection : ToolsCollection
	{
		internal RootToolsCollection(UltraToolbarsManager manager) : base(manager)
		{
		}
	}

	public class OptionSet
	{
		private readonly string key;

		public OptionSet(string key)
		{
			this.key = key;
			AllowAllUp = true;
		}

		public string Key
		{
			get { return key; }
		}

		/// <summary>False: the checked tool of the set stays checked when clicked again.</summary>
		public bool AllowAllUp { get; set; }
	}

	public class OptionSetCollection
	{
		private readonly List<OptionSet> list = new List<OptionSet>();

		public OptionSet Add(OptionSet optionSet)
		{
			list.Add(optionSet);
			return optionSet;
		}

		internal OptionSet Find(string key)
		{
			foreach (OptionSet set in list)
			{
				if (set.Key == key) return set;
			}
			return null;
		}
	}
}

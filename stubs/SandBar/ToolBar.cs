// Stand-in for TD.SandBar (served by no registry here): a toolbar with buttons and drop-down menus,
// built on ToolStrip. Each item shows its text and image and raises Activate when clicked.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TD.SandBar
{
    /// <summary>A toolbar; its items are added through Items.</summary>
    public class ToolBar : ToolStrip
    {
        private readonly ToolbarItemBaseCollection items;

        public ToolBar()
        {
            items = new ToolbarItemBaseCollection(base.Items);
        }

        /// <summary>Identifies the toolbar (kept, not otherwise used).</summary>
        public Guid Guid { get; set; }

        public new ToolbarItemBaseCollection Items
        {
            get { return items; }
        }
    }

    /// <summary>The items of a toolbar or a menu.</summary>
    public class ToolbarItemBaseCollection
    {
        private readonly ToolStripItemCollection target;

        internal ToolbarItemBaseCollection(ToolStripItemCollection target)
        {
            this.target = target;
        }

        public void AddRange(ToolbarItemBase[] items)
        {
            foreach (ToolbarItemBase item in items)
            {
                item.owner = target;
                if (item.BeginGroup)
                    target.Add(item.separator);
                target.Add(item.stripItem);
            }
        }
    }

    /// <summary>An item of a toolbar or menu: text, image, and a separator before it when it begins a group.</summary>
    public abstract class ToolbarItemBase : Component
    {
        internal readonly ToolStripItem stripItem;
        internal readonly ToolStripSeparator separator = new ToolStripSeparator();
        internal ToolStripItemCollection owner;
        private bool beginGroup;

        protected ToolbarItemBase(ToolStripItem stripItem)
        {
            this.stripItem = stripItem;
            stripItem.Click += delegate { OnActivate(EventArgs.Empty); };
        }

        public string Text
        {
            get { return stripItem.Text; }
            set { stripItem.Text = value; }
        }

        public Image Image
        {
            get { return stripItem.Image; }
            set { stripItem.Image = value; }
        }

        public bool BeginGroup
        {
            get { return beginGroup; }
            set
            {
                if (value == beginGroup)
                    return;
                beginGroup = value;
                if (owner == null)
                    return;
                if (value)
                    owner.Insert(owner.IndexOf(stripItem), separator);
                else
                    owner.Remove(separator);
            }
        }

        public event EventHandler Activate;

        protected virtual void OnActivate(EventArgs e)
        {
            if (Activate != null)
                Activate(this, e);
        }
    }

    /// <summary>A push button on a toolbar.</summary>
    public class ButtonItem : ToolbarItemBase
    {
        public ButtonItem() : base(new ToolStripButton())
        {
        }
    }

    public class MenuPopupEventArgs : EventArgs
    {
    }

    /// <summary>An item that can hold a menu of further items; BeforePopup is raised before that menu opens.</summary>
    public abstract class MenuItemBase : ToolbarItemBase
    {
        public delegate void BeforePopupEventHandler(object sender, MenuPopupEventArgs e);

        private readonly ToolbarItemBaseCollection items;

        protected MenuItemBase(ToolStripDropDownItem stripItem) : base(stripItem)
        {
            items = new ToolbarItemBaseCollection(stripItem.DropDownItems);
            stripItem.DropDown.Opening += delegate { OnBeforePopup(new MenuPopupEventArgs()); };
        }

        public ToolbarItemBaseCollection Items
        {
            get { return items; }
        }

        public event BeforePopupEventHandler BeforePopup;

        protected virtual void OnBeforePopup(MenuPopupEventArgs e)
        {
            if (BeforePopup != null)
                BeforePopup(this, e);
        }
    }

    /// <summary>An entry of a menu.</summary>
    public class MenuButtonItem : MenuItemBase
    {
        public MenuButtonItem() : base(new ToolStripMenuItem())
        {
        }
    }

    /// <summary>A toolbar button that opens a menu.</summary>
    public class DropDownMenuItem : MenuItemBase
    {
        public DropDownMenuItem() : base(new ToolStripDropDownButton())
        {
        }

        /// <summary>Opens the menu at a screen point, whether or not the toolbar is shown.</summary>
        public void ShowIndependent(Point screenLocation)
        {
            ((ToolStripDropDownItem)stripItem).DropDown.Show(screenLocation);
        }
    }
}

// Stand-in for SkySoftware.FileViewControl.FileView (served by no registry here): a list of the files
// of one folder of the real file system that match a pattern, with multiple selection; the selected
// files can be dragged out as a file drop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SkySoftware.FileViewControl
{
    public enum ViewStyles
    {
        List
    }

    /// <summary>A stored starting location: a folder path.</summary>
    [Serializable]
    public class PIDL
    {
        public PIDL(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }
    }

    public class FileViewEventArgs : EventArgs
    {
    }

    public delegate void AfterSelectionChangeEventHandler(object sender, FileViewEventArgs e);

    public class FileView : ListView
    {
        private string currentFolder;
        private string filePattern = "*";
        private Regex patternMatch = ToRegex("*");
        private PIDL startingPIDL;
        private ViewStyles viewStyle;
        private ListViewItem[] selectionAtPress;

        public FileView()
        {
            View = View.List;
            HideSelection = false;
        }

        /// <summary>Raised whenever the set of selected files changes.</summary>
        public event AfterSelectionChangeEventHandler AfterSelectionChange;

        public int SelectedCount
        {
            get { return SelectedItems.Count; }
        }

        /// <summary>The folder whose files are listed; setting it lists that folder.</summary>
        public string CurrentFolder
        {
            get { return currentFolder; }
            set
            {
                if (!Directory.Exists(value))
                    throw new DirectoryNotFoundException(value);
                currentFolder = value;
                Reload();
            }
        }

        /// <summary>File name patterns separated by ';' (e.g. "*.jpg;*.png"), matched ignoring case.</summary>
        public string FilePattern
        {
            get { return filePattern; }
            set
            {
                filePattern = value;
                patternMatch = ToRegex(value);
                if (currentFolder != null)
                    Reload();
            }
        }

        /// <summary>Kept for the callers; this list has no context menus of its own.</summary>
        public bool ShowContextMenus { get; set; }

        /// <summary>The folder to start in; without one (null) the user's pictures folder is shown.</summary>
        public PIDL StartingPIDL
        {
            get { return startingPIDL; }
            set
            {
                startingPIDL = value;
                string folder = value != null ? value.Path : Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
                if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                    folder = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                CurrentFolder = folder;
            }
        }

        public ViewStyles ViewStyle
        {
            get { return viewStyle; }
            set
            {
                viewStyle = value;
                View = View.List;
            }
        }

        private static Regex ToRegex(string pattern)
        {
            List<string> parts = new List<string>();
            foreach (string part in (pattern ?? "*").Split(';'))
            {
                if (part.Trim().Length > 0)
                    parts.Add(Regex.Escape(part.Trim()).Replace(@"\*", ".*").Replace(@"\?", "."));
            }
            return new Regex("^(" + string.Join("|", parts.ToArray()) + ")$", RegexOptions.IgnoreCase);
        }

        private void Reload()
        {
            BeginUpdate();
            try
            {
                Items.Clear();
                string[] files;
                try
                {
                    files = Directory.GetFiles(currentFolder);
                }
                catch (UnauthorizedAccessException)
                {
                    files = new string[0];
                }
                Array.Sort(files, StringComparer.CurrentCultureIgnoreCase);
                foreach (string file in files)
                {
                    string name = Path.GetFileName(file);
                    if (patternMatch.IsMatch(name))
                    {
                        ListViewItem item = new ListViewItem(name);
                        item.Tag = file;
                        Items.Add(item);
                    }
                }
            }
            finally
            {
                EndUpdate();
            }
            OnAfterSelectionChange(new FileViewEventArgs());
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            OnAfterSelectionChange(new FileViewEventArgs());
        }

        protected virtual void OnAfterSelectionChange(FileViewEventArgs e)
        {
            if (AfterSelectionChange != null)
                AfterSelectionChange(this, e);
        }

        /// <summary>
        /// A plain press on a selected file keeps the selection for a drag, as the shell's list
        /// does (Mono's list leaves only the pressed file selected).
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            ListViewItem pressed = GetItemAt(e.X, e.Y);
            selectionAtPress = null;
            if (e.Button == MouseButtons.Left && ModifierKeys == Keys.None && pressed != null && pressed.Selected)
            {
                selectionAtPress = new ListViewItem[SelectedItems.Count];
                SelectedItems.CopyTo(selectionAtPress, 0);
            }
            base.OnMouseDown(e);
        }

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            if (selectionAtPress != null)
            {
                foreach (ListViewItem item in selectionAtPress)
                    item.Selected = true;
            }
            List<string> paths = new List<string>();
            foreach (ListViewItem item in SelectedItems)
                paths.Add((string)item.Tag);
            if (paths.Count > 0)
                DoDragDrop(new DataObject(DataFormats.FileDrop, paths.ToArray()), DragDropEffects.Copy | DragDropEffects.Move);
        }
    }
}

// Stand-in for SkySoftware.FolderViewControl.FolderView (served by no registry here): a tree of the
// folders of the real file system (the user's home and the file system root), read as nodes are
// expanded; selecting a folder lists it in the linked FileView.
using System;
using System.IO;
using System.Windows.Forms;

namespace SkySoftware.FolderViewControl
{
    public class FolderViewEventArgs : EventArgs
    {
    }

    public delegate void AfterSelectHandler(object sender, FolderViewEventArgs e);

    public class FolderView : TreeView
    {
        public FolderView()
        {
            HideSelection = false;
            string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            if (Directory.Exists(home))
                Nodes.Add(CreateNode(home));
            string root = Path.GetPathRoot(Path.GetFullPath(string.IsNullOrEmpty(home) ? "." : home));
            Nodes.Add(CreateNode(root));
        }

        /// <summary>The file list that shows the selected folder.</summary>
        public SkySoftware.FileViewControl.FileView FileView { get; set; }

        /// <summary>Raised after a folder was selected (and listed in FileView).</summary>
        public new event AfterSelectHandler AfterSelect;

        private static TreeNode CreateNode(string path)
        {
            string name = Path.GetFileName(path.TrimEnd(Path.DirectorySeparatorChar));
            TreeNode node = new TreeNode(name.Length > 0 ? name : path);
            node.Tag = path;
            node.Nodes.Add(new TreeNode());
            return node;
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            base.OnBeforeExpand(e);
            TreeNode node = e.Node;
            if (node.Nodes.Count != 1 || node.Nodes[0].Tag != null)
                return;
            node.Nodes.Clear();
            string[] folders;
            try
            {
                folders = Directory.GetDirectories((string)node.Tag);
            }
            catch (Exception ex) when (ex is UnauthorizedAccessException || ex is IOException)
            {
                return;
            }
            Array.Sort(folders, StringComparer.CurrentCultureIgnoreCase);
            foreach (string folder in folders)
            {
                if ((new DirectoryInfo(folder).Attributes & FileAttributes.Hidden) == 0)
                    node.Nodes.Add(CreateNode(folder));
            }
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            if (FileView != null && e.Node.Tag != null)
                FileView.CurrentFolder = (string)e.Node.Tag;
            if (AfterSelect != null)
                AfterSelect(this, new FolderViewEventArgs());
        }
    }
}

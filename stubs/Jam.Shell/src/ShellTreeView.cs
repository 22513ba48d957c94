// Stand-in for the third-party shell browser controls (Jam.Shell): a folder tree built on Windows
// Forms' TreeView over the file system. Folders are read when a node is expanded.
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Jam.Shell
{
    public class ShellTreeNode : TreeNode
    {
        private string _path;

        public ShellTreeNode(string path, ShellFolder specialFolder)
            : base(ShellNameSpace.TextOf(specialFolder, path))
        {
            _path = path;
            SpecialFolder = specialFolder;
            AbsoluteItemIdList = new ItemIdList(path, specialFolder);
        }

        /// <summary>The folder on disk; empty for a virtual folder.</summary>
        public new string FullPath { get { return _path ?? ""; } }

        public ShellFolder SpecialFolder { get; }

        public ItemIdList AbsoluteItemIdList { get; private set; }

        internal bool Filled { get; set; }

        /// <summary>Whether the folder holds folders (read from disk when not yet filled).</summary>
        public bool HasChildren
        {
            get { return Filled ? Nodes.Count > 0 : ShellNameSpace.Folders(SpecialFolder, _path).Count > 0; }
        }

        /// <summary>Reads the node's folders again; with expand the node is opened.</summary>
        public void Refresh(bool expand)
        {
            Filled = false;
            Fill();
            if (expand) { Expand(); }
        }

        public void CreateFolder(string name)
        {
            Directory.CreateDirectory(System.IO.Path.Combine(FullPath, name));
        }

        public void Rename(string newName)
        {
            string target = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(FullPath.TrimEnd('\\', '/')), newName);
            Directory.Move(FullPath, target);
            _path = target;
            AbsoluteItemIdList = new ItemIdList(target, SpecialFolder);
            Text = newName;
        }

        internal void Fill()
        {
            if (Filled) { return; }
            Filled = true;
            Nodes.Clear();
            var tree = TreeView as ShellTreeView;
            foreach (string folder in ShellNameSpace.Folders(SpecialFolder, _path))
            {
                var node = new ShellTreeNode(folder, ShellFolder.FileSystemFolder);
                if (tree == null || tree.CanAddNode(node))
                {
                    if (ShellNameSpace.Folders(ShellFolder.FileSystemFolder, folder).Count > 0)
                    {
                        node.Nodes.Add(new TreeNode());
                    }
                    Nodes.Add(node);
                }
            }
        }
    }

    public class ShellTreeView : TreeView, ISupportInitialize
    {
        private ShellFolder _rootedAt;
        private bool _initializing;
        private ShellControlConnector _connector;

        public event EventHandler<AddTreeNodeEventArgs> AddTreeNode;
        public event EventHandler<InvokeCommandEventArgs> BeforeInvokeCommandOnSelected;
        public event EventHandler<UpdateFolderEventArgs> FolderUpdated;

        public bool AllowDrag { get; set; }
        public bool ShellContextMenu { get; set; }
        public bool ShowContextMenu { get; set; }
        public bool FileSystemOnly { get; set; }
        public bool NoFillOnStartup { get; set; }
        public System.Drawing.Color ShowColorCompressed { get; set; }
        public System.Drawing.Color ShowColorEncrypted { get; set; }
        public int ChangeDelay { get; set; }
        public ShellFolder SpecialFolder { get; set; }
        public string RootedAtFileSystemFolder { get; set; }
        [Browsable(false)]
        public MultipleRoots MultipleRoots { get; set; }

        /// <summary>The folder the tree starts at; setting it reads the tree again.</summary>
        public ShellFolder RootedAt
        {
            get { return _rootedAt; }
            set
            {
                _rootedAt = value;
                if (!_initializing) { FullRefresh(); }
            }
        }

        public ShellControlConnector ShellControlConnector
        {
            get { return _connector; }
            set
            {
                _connector?.DeregisterShellControl(this);
                _connector = value;
                _connector?.RegisterShellControl(this);
            }
        }

        public ShellTreeNode RootNode
        {
            get { return Nodes.Count > 0 ? Nodes[0] as ShellTreeNode : null; }
        }

        public new ShellTreeNode SelectedNode
        {
            get { return base.SelectedNode as ShellTreeNode; }
            set { base.SelectedNode = value; }
        }

        /// <summary>The selected folder; setting it opens the tree down to that folder, or clears the selection when it is not in the tree.</summary>
        public string SelectedPath
        {
            get { return SelectedNode?.FullPath ?? ""; }
            set
            {
                base.SelectedNode = FindNode(value);
            }
        }

        /// <summary>Settings made between BeginInit and EndInit read the tree once, at EndInit, unless NoFillOnStartup is set.</summary>
        public void BeginInit()
        {
            _initializing = true;
        }

        public void EndInit()
        {
            _initializing = false;
            if (!NoFillOnStartup) { FullRefresh(); }
        }

        public void ClearRoots()
        {
            Nodes.Clear();
        }

        /// <summary>Reads the whole tree again and keeps the selected folder where it still exists, else selects the root.</summary>
        public void FullRefresh()
        {
            string selected = SelectedNode?.FullPath;
            BeginUpdate();
            try
            {
                Nodes.Clear();
                if (_rootedAt == ShellFolder.None || _rootedAt == ShellFolder.AllFolders)
                {
                    return;
                }
                var root = new ShellTreeNode(ShellNameSpace.PathOf(_rootedAt, RootedAtFileSystemFolder), _rootedAt);
                Nodes.Add(root);
                root.Fill();
                root.Expand();
            }
            finally
            {
                EndUpdate();
            }
            if (!string.IsNullOrEmpty(selected)) { SelectedPath = selected; }
            // As the real control does, a tree with no folder selected selects its root.
            if (SelectedNode == null) { SelectedNode = RootNode; }
            FolderUpdated?.Invoke(this, new UpdateFolderEventArgs(RootNode));
        }

        /// <summary>Reads the selected folder's subfolders again.</summary>
        public void SmartRefresh()
        {
            var node = SelectedNode ?? RootNode;
            if (node == null) { return; }
            node.Refresh(node.IsExpanded);
            FolderUpdated?.Invoke(this, new UpdateFolderEventArgs(node));
        }

        /// <summary>Selects the subfolder of the selected folder with that name, when there is one.</summary>
        public void SelectSubFolder(string name)
        {
            var node = SelectedNode ?? RootNode;
            if (node == null) { return; }
            node.Fill();
            var child = node.Nodes.OfType<ShellTreeNode>().FirstOrDefault(x => string.Compare(x.Text, name, true) == 0);
            if (child != null)
            {
                node.Expand();
                base.SelectedNode = child;
            }
        }

        /// <summary>Runs a command on the selected folder; "delete" removes it from disk.</summary>
        public void InvokeCommandOnSelected(ShellCommand command)
        {
            var node = SelectedNode;
            if (node == null) { return; }
            var e = new InvokeCommandEventArgs(command);
            BeforeInvokeCommandOnSelected?.Invoke(this, e);
            if (e.InvocationProcessed) { return; }
            if (string.Compare(command, "delete", true) == 0 && Directory.Exists(node.FullPath))
            {
                Directory.Delete(node.FullPath, true);
                node.Remove();
            }
        }

        internal bool CanAddNode(ShellTreeNode node)
        {
            var e = new AddTreeNodeEventArgs(node);
            AddTreeNode?.Invoke(this, e);
            return e.CanAdd;
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            (e.Node as ShellTreeNode)?.Fill();
            base.OnBeforeExpand(e);
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            _connector?.FolderSelected(this, e.Node as ShellTreeNode);
        }

        private ShellTreeNode FindNode(string path)
        {
            if (string.IsNullOrWhiteSpace(path) || RootNode == null) { return null; }
            string target = Normalize(path);
            ShellTreeNode node = RootNode;
            while (node != null)
            {
                if (node.FullPath.Length > 0 && string.Compare(Normalize(node.FullPath), target, true) == 0) { return node; }
                node.Fill();
                node = node.Nodes.OfType<ShellTreeNode>().FirstOrDefault(x => x.FullPath.Length > 0 && IsUnder(target, Normalize(x.FullPath)));
                if (node != null && node.Parent != null) { node.Parent.Expand(); }
            }
            return null;
        }

        private static string Normalize(string path)
        {
            string p = path.Trim();
            return p.Length > 1 ? p.TrimEnd('\\', '/') : p;
        }

        private static bool IsUnder(string path, string folder)
        {
            if (string.Compare(path, folder, true) == 0) { return true; }
            string prefix = folder.EndsWith("\\") || folder.EndsWith("/") ? folder : folder + System.IO.Path.DirectorySeparatorChar;
            return path.StartsWith(prefix, StringComparison.CurrentCultureIgnoreCase) || path.StartsWith(folder + "\\", StringComparison.CurrentCultureIgnoreCase);
        }
    }
}

// Stand-in for the third-party shell browser controls (Jam.Shell): a file list built on Windows
// Forms' ListView over the file system, showing one folder's subfolders and filtered files.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Jam.Shell
{
    public class ShellListItem : ListViewItem
    {
        public ShellListItem(string path, bool isFolder, ShellFolder specialFolder = ShellFolder.FileSystemFolder)
            : base(ShellNameSpace.TextOf(specialFolder, path))
        {
            FullPath = path;
            IsFolder = isFolder;
            AbsoluteItemIdList = new ItemIdList(path, specialFolder);
        }

        public string FullPath { get; private set; }

        public bool IsFolder { get; }

        public ItemIdList AbsoluteItemIdList { get; private set; }

        /// <summary>Renames the file or folder on disk and in the list.</summary>
        public void Rename(string newName)
        {
            string target = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(FullPath.TrimEnd('\\', '/')), newName);
            if (IsFolder) { Directory.Move(FullPath, target); }
            else { File.Move(FullPath, target); }
            FullPath = target;
            AbsoluteItemIdList = new ItemIdList(target, AbsoluteItemIdList.SpecialFolder);
            Text = newName;
        }
    }

    /// <summary>Paths handed to a list to select; CheckIfExists asks for paths on disk, which every item of the list is.</summary>
    public class PathCollection : List<string>
    {
        public bool CheckIfExists { get; set; }
    }

    /// <summary>The selected items of a ShellListView, read as ShellListItems.</summary>
    public class ShellSelectedItems : ListView.SelectedListViewItemCollection
    {
        internal ShellSelectedItems(ListView owner) : base(owner) { }

        public new ShellListItem this[int index] { get { return (ShellListItem)base[index]; } }
    }

    /// <summary>The selected file names of a ShellListView; adding paths selects them.</summary>
    public class SelectedFiles
    {
        private readonly ShellListView _owner;

        internal SelectedFiles(ShellListView owner) { _owner = owner; }

        /// <summary>The files selected in the list: a name that is not in the folder is not selected.</summary>
        public int Count
        {
            get { return _owner.SelectedItems.Cast<ShellListItem>().Count(x => !x.IsFolder); }
        }

        /// <summary>Selects the items of those paths; a path may be written with either separator.</summary>
        public void Add(PathCollection paths)
        {
            foreach (string path in paths)
            {
                var item = _owner.Items.Cast<ShellListItem>().FirstOrDefault(x => string.Compare(Normalize(x.FullPath), Normalize(path), true) == 0);
                if (item != null) { item.Selected = true; }
            }
        }

        private static string Normalize(string path)
        {
            return path.Replace('\\', System.IO.Path.DirectorySeparatorChar).Replace('/', System.IO.Path.DirectorySeparatorChar);
        }
    }

    public class ShellListView : ListView, System.ComponentModel.ISupportInitialize
    {
        private bool _initializing;
        private string _path = "";
        private ShellFolder _specialFolder;
        private string _filter = "";
        private ShellControlConnector _connector;

        public ShellListView()
        {
            View = View.Details;
            FullRowSelect = true;
            HideSelection = false;
            SelectedFiles = new SelectedFiles(this);
        }

        public event EventHandler<AddItemEventArgs> AddItem;
        public event EventHandler<InvokeCommandEventArgs> BeforeInvokeCommandOnSelected;
        public event EventHandler<BeforeShellCommandEventArgs> BeforeShellCommand;

        public bool AllowDrag { get; set; }
        public bool ShellContextMenu { get; set; }
        public bool ShowContextMenu { get; set; }
        public bool ShowInfoToolTips { get; set; }
        public bool FileSystemOnly { get; set; }
        public bool IsDropTarget { get; set; }
        public bool NoFillOnStartup { get; set; }
        public Color ShowColorCompressed { get; set; }
        public Color ShowColorEncrypted { get; set; }
        public bool UseSystemFont { get; set; }
        public int AutoSizeColumn { get; set; }
        public Color ThumbnailBorderColor { get; set; }
        public Size ThumbnailSize { get; set; }

        public SelectedFiles SelectedFiles { get; }

        public new ShellSelectedItems SelectedItems { get { return new ShellSelectedItems(this); } }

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

        /// <summary>The folder shown; setting it lists that folder.</summary>
        public string Path
        {
            get { return _path; }
            set { Navigate(value ?? "", ShellFolder.FileSystemFolder); }
        }

        /// <summary>The special folder shown; setting it lists that folder.</summary>
        public ShellFolder SpecialFolder
        {
            get { return _specialFolder; }
            set { Navigate(ShellNameSpace.PathOf(value, _path) ?? "", value); }
        }

        public ItemIdList FolderIdList { get { return new ItemIdList(_path, _specialFolder); } }

        /// <summary>Patterns such as "*.txt;*.csv" the files must match; empty lists all files.</summary>
        public string Filter
        {
            get { return _filter; }
            set
            {
                _filter = value ?? "";
                if (!_initializing) { FullRefresh(); }
            }
        }

        public void FullRefresh()
        {
            BeginUpdate();
            try
            {
                Items.Clear();
                if (Columns.Count == 0) { Columns.Add("Name", 250); }
                if (_path.Length == 0 && (_specialFolder == ShellFolder.None || _specialFolder == ShellFolder.FileSystemFolder)) { return; }

                foreach (string folder in ShellNameSpace.Folders(_path.Length > 0 ? ShellFolder.FileSystemFolder : _specialFolder, _path))
                {
                    Add(new ShellListItem(folder, true));
                }
                Regex filter = FilterRegex(_filter);
                foreach (string file in ShellNameSpace.Files(_path))
                {
                    if (filter == null || filter.IsMatch(System.IO.Path.GetFileName(file)))
                    {
                        Add(new ShellListItem(file, false));
                    }
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        public void SmartRefresh()
        {
            var selected = base.SelectedItems.Cast<ShellListItem>().Select(x => x.FullPath).ToList();
            FullRefresh();
            foreach (ShellListItem item in Items)
            {
                if (selected.Contains(item.FullPath, StringComparer.CurrentCultureIgnoreCase)) { item.Selected = true; }
            }
        }

        /// <summary>Runs a command on the selected items; "delete" removes them from disk.</summary>
        public void InvokeCommandOnSelected(ShellCommand command)
        {
            var e = new InvokeCommandEventArgs(command);
            BeforeInvokeCommandOnSelected?.Invoke(this, e);
            if (e.InvocationProcessed) { return; }
            BeforeShellCommand?.Invoke(this, new BeforeShellCommandEventArgs(command));
            if (string.Compare(command, "delete", true) == 0)
            {
                foreach (ShellListItem item in base.SelectedItems.Cast<ShellListItem>().ToList())
                {
                    if (item.IsFolder) { if (Directory.Exists(item.FullPath)) { Directory.Delete(item.FullPath, true); } }
                    else if (File.Exists(item.FullPath)) { File.Delete(item.FullPath); }
                    Items.Remove(item);
                }
            }
        }

        internal void Navigate(string path, ShellFolder specialFolder)
        {
            _path = path;
            _specialFolder = specialFolder;
            if (!_initializing) { FullRefresh(); }
        }

        /// <summary>Settings made between BeginInit and EndInit list the folder once, at EndInit, unless NoFillOnStartup is set.</summary>
        public void BeginInit()
        {
            _initializing = true;
        }

        public void EndInit()
        {
            _initializing = false;
            if (!NoFillOnStartup) { FullRefresh(); }
        }

        protected override void OnItemActivate(EventArgs e)
        {
            base.OnItemActivate(e);
            var item = base.SelectedItems.Count == 1 ? base.SelectedItems[0] as ShellListItem : null;
            if (item != null && item.IsFolder)
            {
                Navigate(item.FullPath, ShellFolder.FileSystemFolder);
                _connector?.FolderOpened(this, item.FullPath);
            }
        }

        private void Add(ShellListItem item)
        {
            var e = new AddItemEventArgs(item);
            AddItem?.Invoke(this, e);
            if (e.CanAdd) { Items.Add(item); }
        }

        private static Regex FilterRegex(string filter)
        {
            var patterns = (filter ?? "").Split(';', ',').Select(x => x.Trim()).Where(x => x.Length > 0 && x != "*.*" && x != "*").ToList();
            if (patterns.Count == 0) { return null; }
            string body = string.Join("|", patterns.Select(x => "^" + Regex.Escape(x).Replace(@"\*", ".*").Replace(@"\?", ".") + "$"));
            return new Regex(body, RegexOptions.IgnoreCase);
        }
    }

    /// <summary>
    /// Keeps a folder tree and a file list together: the list shows the folder selected in the
    /// tree, and a folder opened in the list is selected in the tree.
    /// </summary>
    public class ShellControlConnector : System.ComponentModel.Component
    {
        private readonly List<Control> _controls = new List<Control>();

        public bool Enabled { get; set; } = true;

        internal void RegisterShellControl(Control control)
        {
            if (control != null && !_controls.Contains(control)) { _controls.Add(control); }
        }

        public void DeregisterShellControl(Control control)
        {
            _controls.Remove(control);
        }

        internal void FolderSelected(ShellTreeView tree, ShellTreeNode node)
        {
            if (!Enabled || node == null) { return; }
            foreach (ShellListView list in _controls.OfType<ShellListView>())
            {
                list.Navigate(node.FullPath, node.FullPath.Length > 0 ? ShellFolder.FileSystemFolder : node.SpecialFolder);
            }
        }

        internal void FolderOpened(ShellListView list, string path)
        {
            if (!Enabled) { return; }
            foreach (ShellTreeView tree in _controls.OfType<ShellTreeView>())
            {
                tree.SelectedPath = path;
            }
        }
    }

    /// <summary>The pair of shell controls a dialog shows: a folder tree and a file list.</summary>
    public class JamControl
    {
        public JamControl()
        {
            FolderView = new ShellTreeView();
            FilesView = new ShellListView();
        }

        public ShellTreeView FolderView { get; }

        public ShellListView FilesView { get; }
    }
}

using Jam.Shell;
using Sage.DriveManagement;
using Sage.DriveManagement.Interfaces;
using CallaBex.Controls;
using CallaBex.ERP.Utils;
using CallaBex.ERP.Utils.Interface;
using Sage.FileDialog.Entities;
using Sage.FileDialog.Helpers;
using Sage.FileDialog.Interfaces;
using Sage.FileDialog.UI.Controls;
using Sage.FileDialog.UI.EventArgs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Button = System.Windows.Forms.Button;
using ListView = System.Windows.Forms.ListView;
using TreeView = System.Windows.Forms.TreeView;

namespace Sage.FileDialog
{
    /// <summary>
    /// Callers set the public Allow*, Filter, FilterIndex, Path, FileName and Title properties
    /// before the form loads, because OnLoad and LoadData read them only once; ComVisible(false)
    /// keeps the type out of COM exports.
    /// </summary>
    [ComVisible(false)]
    public class FileDialogForm3 : CallaBex.Controls.Form, IFileDialogForm
    {
        #region Private Properties

        /// <summary>
        /// Re-entrancy guard for SidemenuPanel_ButtonClick: it is false while one click is being
        /// processed, so a second click arriving meanwhile returns at once, and it is reset in that
        /// handler's finally block.
        /// </summary>
        private bool _clickControl = true;
        /// <summary>
        /// Toolbar icon list, keyed "0" to "6" in SetConfigurationResourceForm; index 0 serves the
        /// new-folder button and index 6 the refresh button.
        /// </summary>
        private ImageList _toolBarImages;
        /// <summary>
        /// Side-menu images: keys "0" to "3" for the built-in locations, plus one image per drive
        /// name added in SetDrives.
        /// </summary>
        private ImageList _imageListButtons;
        private ResToolbarIcons _toolbarIcons;
        private ResSidemenuIcons _sideMenuIcons;
        private ResFavIcon _favIcon;
        /// <summary>
        /// Raw credentials object from the constructor, kept until SetDrives converts it through
        /// SetCredentials after StaticObjects has built its drive list.
        /// </summary>
        private object _credentials;
        /// <summary>
        /// Warning and info toasts are created in InitializeControls during OnLoad, so
        /// SetMessageToast may be used only after that point.
        /// </summary>
        private MessageToast _messageToastWarning;
        private MessageToast _messageToastInfo;
        /// <summary>
        /// Set when the Computer location is allowed but FileHelper.GetSystemDrives finds none
        /// among AllowedDrives, so FileHelper.AddSystemDrives was called; this changes how
        /// FoldersJam_AddTreeNode admits drives and which autocomplete source is used.
        /// </summary>
        private bool _systemDrivesAdded;
        /// <summary>
        /// Mirrors the wait cursor: SetCursor sets it true exactly when the cursor becomes
        /// WaitCursor, and the drive-tree AfterSelect and AfterExpand handlers skip work while it
        /// is true.
        /// </summary>
        private bool _loadingData;
        private List<string> _libraries;
        /// <summary>
        /// Created only when at least one shell location (computer, desktop, library or network) is
        /// allowed; while it is null, FoldersJam and FileViewJam return null.
        /// </summary>
        private JamControl _jamControl;
        /// <summary>
        /// Always created in SetInitializeData, so FoldersDrive and FileViewDrive are non-null once
        /// LoadData has run.
        /// </summary>
        private CloudControl _cloudControl;
        /// <summary>
        /// Upper-cased full paths of computer-level nodes that were rejected or removed from the
        /// shell tree; FoldersJam_AddTreeNode checks later nodes against these prefixes.
        /// </summary>
        private List<string> _drivesNotShown;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label LblName;
        /// <summary>
        /// Links the shell tree and list so that selecting a folder fills the list; disabled in the
        /// constructor and enabled only by InitializeDriveControls when Config allows it.
        /// </summary>
        private ShellControlConnector ControlConnector;
        private System.Windows.Forms.ComboBox CmbFilter;
        private CallaBex.Controls.Button BtnOk;
        private CallaBex.Controls.Button BtnCancel;
        private CallaBex.Controls.TextBox TxtPath;
        private System.Windows.Forms.ImageList ImageListFolders;
        private CallaBex.Controls.Button BtnNewFolder;
        private System.Windows.Forms.ToolTip ToolTip;
        private CallaBex.Controls.TextBox TxtAddressBar;
        private System.Windows.Forms.ImageList ImageListPlusMinus;
        private CallaBex.Controls.Button BtnRefresh;
        private SidemenuPanel SidemenuPanel;
        private System.Windows.Forms.SplitContainer splitContainer;
        /// <summary>
        /// A single folder menu is shared by the shell tree and the drive tree; its items are
        /// enabled by CheckContextMenuStripFoldersItemsEnabled.
        /// </summary>
        private CallaBex.Controls.ContextMenuStrip contextMenuStripFolders;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAddFolder;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRenameFolder;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDeleteFolder;
        /// <summary>
        /// A single file menu is shared by both list views; ContextMenuStripFiles_Opening relabels
        /// and shows or hides its items on every opening.
        /// </summary>
        private CallaBex.Controls.ContextMenuStrip contextMenuStripFiles;
        /// <summary>
        /// The three generic items below act as new folder, rename and delete; their labels depend
        /// on what is selected.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFile1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFile2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFile3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemUnzip;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemZip;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorZip;
        #endregion

        #region Constructor

        /// <summary>
        /// dialogType fixes the mode for the life of the form; credentials are only stored here and
        /// applied once the drives exist.
        /// </summary>
        public FileDialogForm3(DialogTypes dialogType, object credentials = null)
        {
            InitializeComponent();
            DialogType = dialogType;

            //Temp
            Text = null;
            // My PC is the only location allowed by default; the other Allow* flags start out
            // false.
            AllowMyPC = true;
            _credentials = credentials;

            // Kept off until InitializeDriveControls decides, from Config, whether the shell tree
            // and list should be linked.
            ControlConnector.Enabled = false;

            // InitializeResourcesForm must run first, because SetConfigurationResourceForm fills
            // the image lists and icon holders it creates.
            InitializeResourcesForm();
            SetConfigurationResourceForm();

            // DriveList is static and shared; clearing it lets StaticObjects.AddDrives in
            // SetDrives rebuild it for this dialog's AllowedDrives.
            StaticObjects.DriveList.Clear();
        }
        #endregion

        #region Public Properties

        public DialogTypes DialogType { get; internal set; }
        public string Title { get; set; }
        public string Path { get; set; }
        public string FileName { get; set; }
        /// <summary>
        /// Drive views store the item text, the shell list stores the file name with extension, and
        /// a save dialog stores the typed name; it is null when nothing is selected and in folder
        /// mode after OK.
        /// </summary>
        public List<string> SelectedFiles { get; internal set; }
        /// <summary>
        /// When IsSAAS or IsSMEOS is set, the shell file list uses contextMenuStripFiles instead of
        /// the system shell menu.
        /// </summary>
        public bool IsSAAS { get; set; }
        public bool IsSMEOS { get; set; }
        public bool AllowMyPC { get; set; }
        public bool AllowNetwork { get; set; }
        public bool AllowLibrary { get; set; }
        public bool AllowDesktop { get; set; }
        /// <summary>
        /// Forced to false for save dialogs in InitializeControls, before InitializeDriveControls
        /// copies it to both lists.
        /// </summary>
        public bool AllowMultiSelect { get; set; }
        public bool AllowDragAndDrop { get; set; }
        public bool AllowZip { get; set; }
        /// <summary>
        /// Switches the drive tree to OwnerDrawAll and the drive list to OwnerDraw, and enables the
        /// custom paint handlers for both.
        /// </summary>
        public bool AutoRedraw { get; set; }
        public bool AutoComplete { get; set; }
        /// <summary>
        /// Save dialogs only: when set, OK is refused for a name that does not already exist.
        /// </summary>
        public bool CheckFileExists { get; set; }
        public List<ICredentials> Credentials { get; internal set; }
        /// <summary>
        /// Path prefixes checked case-insensitively by IsAllowedDrive; when null or empty, every
        /// path counts as not allowed.
        /// </summary>
        public List<string> AllowedDrives { get; set; }
        /// <summary>
        /// When null or empty, SetFilter substitutes FilterHelper's default list.
        /// </summary>
        public List<IFilterExtensions> Filter { get; set; }
        /// <summary>
        /// One-based: it is always CmbFilter.SelectedIndex + 1, and InitializeData applies it only
        /// when it lies between 1 and Filter.Count.
        /// </summary>
        public int FilterIndex { get; set; }

        /// <summary>
        /// A null Config means no system context menu and a linked control connector.
        /// </summary>
        internal Config Config { get; set; }
        #endregion

        #region Private Properties

        /// <summary>
        /// Built once: the Personal, MyPictures, MyVideos and MyMusic folders, then each known
        /// folder that FolderHelper resolves from the two GUID strings, skipping blank results;
        /// callers treat each entry as a case-insensitive path prefix.
        /// </summary>
        private List<string> Libraries
        {
            get
            {
                if (_libraries == null)
                {
                    _libraries = new List<string> { Environment.GetFolderPath(Environment.SpecialFolder.Personal), Environment.GetFolderPath(Environment.SpecialFolder.MyPictures), Environment.GetFolderPath(Environment.SpecialFolder.MyVideos), Environment.GetFolderPath(Environment.SpecialFolder.MyMusic) };
                    string[] librariesGuids = new string[] { "24D89E24-2F19-4534-9DDE-6A6671FBB8FE", "339719B5-8C47-4894-94C2-D8F77ADD44A6" };
                    foreach (string libraryGuid in librariesGuids)
                    {
                        string path = FolderHelper.GetKnownFolderPath(libraryGuid);
                        if (!String.IsNullOrWhiteSpace(path))
                        {
                            _libraries.Add(path);
                        }
                    }
                }
                return _libraries;
            }
        }

        private String UserDirectory
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            }
        }

        private String DesktopDirectory
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            }
        }

        /// <summary>
        /// Can be blank; SetInitialDrive tests it with IsNullOrWhiteSpace before using it as a
        /// prefix.
        /// </summary>
        private string OneDriveDirectory
        {
            get
            {
                return FolderHelper.GetOneDriveFolder();
            }
        }

        /// <summary>
        /// Null when no shell control was created, or when FolderView is not a ShellTreeView.
        /// </summary>
        private ShellTreeView FoldersJam
        {
            get
            {
                if (_jamControl == null)
                {
                    return null;
                }
                return _jamControl.FolderView as ShellTreeView;
            }
        }

        private ShellListView FileViewJam
        {
            get
            {
                if (_jamControl == null)
                {
                    return null;
                }
                return _jamControl.FilesView as ShellListView;
            }
        }

        /// <summary>
        /// Drive folder tree; its Tag holds the IDrive currently loaded, which LoadDrive sets and
        /// most drive handlers read back.
        /// </summary>
        private TreeView FoldersDrive
        {
            get
            {
                if (_cloudControl == null)
                {
                    return null;
                }
                return _cloudControl.FolderView;
            }
        }

        private ListView FileViewDrive
        {
            get
            {
                if (_cloudControl == null)
                {
                    return null;
                }
                return _cloudControl.FilesView;
            }
        }

        /// <summary>
        /// Latest background task started by OnLoad, address-bar validation or a shell folder
        /// delete; OnClosing refuses to close while it has not completed.
        /// </summary>
        private Task CurrentTask { get; set; }
        /// <summary>
        /// Target path of a navigation in progress; FoldersJam_AddTreeNode admits hidden-drive
        /// nodes whose parent lies on this path, and the side-menu click clears it in its finally
        /// block.
        /// </summary>
        private string SelectingPath { get; set; }
        /// <summary>
        /// Full path to select once it shows up in FileViewJam after a refresh; FileViewJam_AddItem
        /// and SelectFileViewItem clear it when they select the item.
        /// </summary>
        private string SelectingItem { get; set; }
        /// <summary>
        /// While true, FileViewJam_AddItem rejects every item, so refreshes during zip or unzip do
        /// not fill the list.
        /// </summary>
        private bool Zipping { get; set; }
        /// <summary>
        /// Created lazily so AddDriveNotShown and the prefix test in FoldersJam_AddTreeNode never
        /// see null.
        /// </summary>
        private List<string> DrivesNotShown
        {
            get
            {
                if (_drivesNotShown == null)
                {
                    _drivesNotShown = new List<string>();
                }
                return _drivesNotShown;
            }
        }
        /// <summary>
        /// Filter that FileViewJam_AddItem applies, taking precedence over the combo selection;
        /// ApplyFilter sets it from the combo and UpdateFilter can set a typed wildcard filter.
        /// </summary>
        private IFilterExtensions CurrentFilter { get; set; }
        #endregion

        #region Events

        /// <summary>
        /// InitializeControls runs synchronously so texts and toasts exist before the form shows;
        /// LoadData then runs on a worker thread and pushes its UI work back through Invoke.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            InitializeControls();

            CurrentTask = Task.Factory.StartNew(LoadData);

            base.OnLoad(e);
        }

        /// <summary>
        /// A null CurrentTask counts as completed; a running one cancels the close so the task
        /// never touches a disposed form.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (!(CurrentTask?.IsCompleted ?? true))
            {
                e.Cancel = true;
                return;
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// Visible toasts are docked at the top, so they are repainted to match the new width.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            if (_messageToastInfo != null && _messageToastInfo.Visible)
            {
                _messageToastInfo.Invalidate();
            }
            if (_messageToastWarning != null && _messageToastWarning.Visible)
            {
                _messageToastWarning.Invalidate();
            }

            base.OnResize(e);
        }

        /// <summary>
        /// Each activation refreshes the shell tree (RefreshFoldersJam acts in folder mode only)
        /// and, one second later, rechecks network availability.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            RefreshFoldersJam();
            CheckForNetworkActivity(1000);
            base.OnActivated(e);
        }

        /// <summary>
        /// Validates the current choice and closes with OK; any exception, such as the empty-name
        /// error from CheckPathAndSelectedFiles, is shown in a message box and keeps the dialog
        /// open.
        /// </summary>
        private void BtnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // In save mode a name containing '*' is read as a filter pattern, not a file name:
                // the list is refiltered and the dialog stays open.
                if (DialogType == DialogTypes.SaveDialog && TxtPath.Text.Contains("*"))
                {
                    UpdateFilter();
                    TxtPath.Focus();
                    return;
                }

                if (!CheckPathAndSelectedFiles())
                {
                    return;
                }

                // Returns false when the user declines to overwrite, or when CheckFileExists is
                // set and the file is missing.
                if (!CheckOverwriteExistingFile())
                {
                    return;
                }

                // Folder dialogs have SelectedFiles set to null by CheckPathAndSelectedFiles, so
                // there are no files to record.
                if (DialogType != DialogTypes.FolderDialog)
                {
                    RecentDocsHelper.AddFiles(Path, SelectedFiles);
                }

                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Switches to the location behind a side-menu button: a ShellFolder tag roots the shell
        /// tree there, and an IDrive tag loads that drive into the drive tree;
        /// SidemenuPanel.InitialPath, set by SetInitialDrive before PerformClick, picks the
        /// starting folder.
        /// </summary>
        private void SidemenuPanel_ButtonClick(object sender, ButtonEventArgs e)
        {
            IDrive drive = null;
            try
            {
                if (!_clickControl)
                {
                    return;
                }

                _clickControl = false;

                SetCursor(Cursors.WaitCursor);
                // InitialPath is consumed once and cleared, so a later manual click opens the
                // location at its root.
                string initialPath = SidemenuPanel.InitialPath;
                SidemenuPanel.InitialPath = null;
                SetMessageToast(_messageToastWarning, null);
                SetMessageToast(_messageToastInfo, StaticResources.Connecting_Literal((initialPath ?? e.Button.Text)));
                TxtAddressBar.Text = "";
                // Autocomplete is reapplied on each switch because EnableTxtAddressBarAutoComplete
                // chooses its source from _systemDrivesAdded and AllowNetwork.
                if (AutoComplete)
                {
                    EnableTxtAddressBarAutoComplete();
                } 
                else
                {
                    DisableTxtAddressBarAutoComplete();
                }

                // Shell branch: the drive views are hidden first so the shell views become visible
                // before the tree is rooted.
                if (e.Button?.Tag is ShellFolder)
                {
                    var shellFolder = (ShellFolder)e.Button.Tag;

                    SetFolderDriveVisible(false);
                    FoldersJam.RootedAt = shellFolder;

                    // Expanding the first node creates its children (the drives when rooted at
                    // Computer), so the removal steps below have nodes to filter.
                    if (FoldersJam.Nodes.Count > 0)
                    {
                        FoldersJam.Nodes[0].Expand();
                    }

                    RemoveNotAllowedDrivesNodes();
                    RemoveNotAllowedDrivesList();

                    // Lets the shell controls process pending messages, so the tree and list are
                    // filled before the initial path is selected.
                    Application.DoEvents();

                    if (!String.IsNullOrWhiteSpace(initialPath))
                    {
                        // SelectingPath is set before SelectedPath is assigned, so
                        // FoldersJam_AddTreeNode admits the nodes on the way to the target;
                        // SearchJamFolderInNodes then handles library paths and falls back to the
                        // nearest parent that can be shown.
                        SelectingPath = initialPath;
                        FoldersJam.SelectedPath = initialPath;
                        SearchJamFolderInNodes(shellFolder, initialPath);
                    }

                    TxtAddressBar.Text = FoldersJam.SelectedPath;
                    FoldersJam.Focus();

                    // With no network at all, the thrown exception is turned into a warning toast
                    // by the catch block below; otherwise a second check runs after 2.5 seconds,
                    // once the tree has had time to enumerate.
                    if (shellFolder == ShellFolder.Network)
                    {
                        if (!NetworkHelper.IsAnyNetworkAvailable())
                        {
                            throw new Exception(StaticResources.NetworkNotAvailable);
                        }
                        CheckForNetworkActivity(2500);
                    }
                }
                else if (e.Button?.Tag is IDrive)
                {
                    // Drive branch: LoadDrive rebuilds the drive tree and opens initialPath when
                    // one is given, and the address bar then shows the selected folder's full
                    // path, or the drive name when no folder is selected.
                    drive = (IDrive)e.Button.Tag;
                    SetFolderDriveVisible(true);
                    LoadDrive(drive, initialPath);
                    initialPath = GetDriveFolderFullPath(drive, FoldersDrive.SelectedNode);
                    TxtAddressBar.Text = initialPath ?? drive.FullDriveName;
                    FoldersDrive.Focus();
                }
            }
            catch (Exception ex)
            {
                // drive is still null when the shell branch fails, so the parser receives no
                // drive.
                string message = DriveExceptionHelper.Parse(ex, drive);
                SetMessageToast(_messageToastInfo, null);
                SetMessageToast(_messageToastWarning, message);
            }
            finally
            {
                // The finally block runs after errors too: Path always ends up equal to the
                // address bar, and the re-entrancy guard and navigation target are reset.
                SetCursor(Cursors.Default);
                SetMessageToast(_messageToastInfo, null);
                Path = TxtAddressBar.Text;
                SelectingPath = null;
                _clickControl = true;
            }
        }

        private void FoldersJam_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
        }

        private void FoldersDrive_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
        }

        /// <summary>
        /// Loads a drive folder when it is selected; a node Tag of null means never opened,
        /// "opened" is set by OpenFolderDriveNode, and "reload" is set by ReloadDriveItem.
        /// </summary>
        private void FoldersDrive_AfterSelect(object sender, TreeViewEventArgs e)
        {
            IDrive drive = null;
            try
            {
                // During loading (wait cursor), unopened nodes are ignored, so the selections made
                // by LoadDrive and SearchDriveFolderInNodes do not trigger nested loads.
                if (_loadingData && e.Node.Tag == null)
                {
                    return;
                }

                TreeNode node = e.Node;
                drive = (IDrive)FoldersDrive.Tag;

                string path = GetDriveFolderFullPath(drive, node);
                TxtAddressBar.Text = path;

                // With the file list visible, every selection reloads so the list matches the
                // folder; in folder mode only a collapsed unopened node or one tagged "reload"
                // reloads, and its children take over its tag. Example: a node tagged "opened"
                // evaluates to false || false, so it is not reloaded.
                bool reload = true;
                if (FileViewDrive.Visible)
                {
                    reload = true;
                }
                else
                {
                    reload = !e.Node.IsExpanded && e.Node.Tag == null || String.Compare((string)e.Node.Tag, "reload", true) == 0;
                    foreach(TreeNode subNode in e.Node.Nodes)
                    {
                        subNode.Tag = e.Node.Tag;
                    }
                }

                if (reload)
                {
                    OpenFolderDriveNode(e.Node);
                }
            }
            catch (Exception ex)
            {
                String message = DriveExceptionHelper.Parse(ex, drive);
                SetMessageToast(_messageToastInfo, null);
                SetMessageToast(_messageToastWarning, message);
            }
            finally
            {
                SetMessageToast(_messageToastInfo, null);
                Path = TxtAddressBar.Text;
            }
        }

        /// <summary>
        /// Ignored while loading and for the root node; otherwise ReloadDriveItem reselects the
        /// node so AfterSelect fetches its children. ExpandDriveItem detaches this handler around
        /// its own Expand calls.
        /// </summary>
        private void FoldersDrive_AfterExpand(object sender, TreeViewEventArgs e)
        {
            if (_loadingData)
            {
                return;
            }

            if (e.Node?.Parent != null)
            {
                ReloadDriveItem(e.Node);
            }
        }

        private void FoldersDrive_KeyDown(object sender, KeyEventArgs e)
        {
            // Right and Add load a collapsed node's children first; only Right is marked handled,
            // so Add still reaches the tree's own expand.
            if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Add)
            {
                TreeNode node = FoldersDrive.SelectedNode;
                if (!node.IsExpanded)
                {
                    OpenFolderDriveNode(node);
                    if (e.KeyCode == Keys.Right)
                    {
                        e.Handled = true;
                    }
                }
            }
            else if (e.KeyCode == Keys.Insert)
            {
                NewFolder();
            }
            else if (e.KeyCode == Keys.F2)
            {
                RenameFolder();
            }
            else if (e.KeyCode == Keys.Delete)
            {
                DeleteFolder();
            }
        }

        /// <summary>
        /// Custom paint for the drive tree, active only when AutoRedraw set DrawMode to
        /// OwnerDrawAll: plus/minus glyph indented 10 px per level, then the folder icon, then the
        /// text. Example with the 16 px folder icons and Bounds.X 0 at level 2: glyph at x 20, icon
        /// at 37, text at 54.
        /// </summary>
        private void FoldersDrive_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if (!AutoRedraw)
            {
                return;
            }

            IDrive drive = null;
            try
            {
                drive = (IDrive)FoldersDrive.Tag;
                using (Graphics g = e.Graphics)
                {
                    if (ImageListFolders.Images.Count > 0)
                    {
                        Color foreColor = e.Node.ForeColor == Color.Empty ? e.Node.ForeColor : e.Node.TreeView.ForeColor;

                        var plusMinusRectangle = new Rectangle(e.Bounds.X + (e.Node.Level * 10), e.Bounds.Y + 1, ImageListPlusMinus.ImageSize.Width, ImageListPlusMinus.ImageSize.Height);
                        var imageRectangle = new Rectangle(plusMinusRectangle.X + ImageListFolders.ImageSize.Width + 1, e.Bounds.Y, ImageListFolders.ImageSize.Width, ImageListFolders.ImageSize.Height);
                        var textRectangle = new Rectangle(imageRectangle.X + ImageListFolders.ImageSize.Width + 1, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);

                        // The selected node gets a highlight fill and a focus rectangle; other
                        // nodes get the window colour, which erases any earlier highlight.
                        if (e.Node == e.Node.TreeView.SelectedNode)
                        {
                            foreColor = SystemColors.HighlightText;
                            g.FillRectangle(SystemBrushes.Highlight, textRectangle);

                            // Draw the background and node text for a selected node.
                            ControlPaint.DrawFocusRectangle(g, textRectangle, foreColor, SystemColors.Highlight);
                        }
                        else
                        {
                            g.FillRectangle(SystemBrushes.Window, textRectangle);
                        }

                        Image img = null;
                        // The glyph is drawn only for nodes that have children; its key comes from
                        // the drive name ("{name}_Minus" or "{name}_Plus", registered in
                        // SetDrives), and a missing key yields null and no glyph.
                        if (e.Node.Nodes.Count > 0)
                        {
                            img = e.Node.IsExpanded ? ImageListPlusMinus.Images[$"{drive.Name}_Minus"] : ImageListPlusMinus.Images[$"{drive.Name}_Plus"];
                            if (img != null)
                            {
                                g.DrawImage(img, plusMinusRectangle);
                            }
                        }

                        // The node's ImageKey is "{drive}_Folder", as set by LoadDrive and
                        // LoadDriveItems.
                        img = ImageListFolders.Images[e.Node.ImageKey];
                        if (img != null)
                        {
                            g.DrawImage(img, imageRectangle);
                        }

                        // Draw node text
                        Font font = e.Node.NodeFont ?? e.Node.TreeView.Font;
                        TextRenderer.DrawText(e.Graphics, e.Node.Text, font, textRectangle, foreColor, TextFormatFlags.Default);
                    }
                    else
                    {
                        // With no folder images loaded, only the background is painted.
                        g.FillRectangle(SystemBrushes.Window, e.Bounds);
                    }
                }
            }
            catch (Exception ex)
            {
                // Paint errors go to the warning toast instead of propagating out of the paint
                // event.
                string message = ex.Message;
                SetMessageToast(_messageToastWarning, message);
            }
        }

        /// <summary>
        /// Only the name cell is custom drawn; headers keep the default look.
        /// </summary>
        private void FileViewDrive_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// Paints the drive list's "Column_Name" cell (named in AddFileViewDriveItem) with its
        /// icon; every other cell falls back to default drawing. Example: Bounds.Left 0 and width
        /// 200 put the icon at x 2 and the text at x 17 with width 184.
        /// </summary>
        private void FileViewDrive_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            if (!AutoRedraw)
            {
                return;
            }

            try
            {
                if (String.Compare(e.SubItem?.Name ?? "", "Column_Name", true) != 0)
                {
                    e.DrawDefault = true;
                    return;
                }

                IDrive drive = (IDrive)FoldersDrive.Tag;

                using (Graphics g = e.Graphics)
                {
                    ListViewItem item = e.Item;
                    Color foreColor = item.ForeColor == Color.Empty ? item.ForeColor : item.ListView.ForeColor;
                    Rectangle imageRectangle = new Rectangle(e.Bounds.X + 2, e.Bounds.Y, ImageListFolders.ImageSize.Width, ImageListFolders.ImageSize.Height);
                    Rectangle textRectangle = new Rectangle(e.Bounds.Left + ImageListFolders.ImageSize.Width + 1, e.Bounds.Top, e.Bounds.Width - ImageListFolders.ImageSize.Width, e.Bounds.Height);

                    // As in the tree paint, selected rows get a highlight fill and a focus
                    // rectangle.
                    if (item.Selected)
                    {
                        foreColor = SystemColors.HighlightText;
                        g.FillRectangle(SystemBrushes.Highlight, textRectangle);
                        ControlPaint.DrawFocusRectangle(e.Graphics, textRectangle, foreColor, SystemColors.Highlight);
                    }
                    else
                    {
                        g.FillRectangle(SystemBrushes.Window, textRectangle);
                    }

                    // ImageKey is "{drive}_Folder" or "{drive}_File", as chosen when the item was
                    // added.
                    Image img = ImageListFolders.Images[item.ImageKey];
                    if (img != null)
                    {
                        g.DrawImage(img, imageRectangle);
                    }

                    // Draw node text
                    Font font = item.Font ?? item.ListView.Font;
                    TextRenderer.DrawText(e.Graphics, e.Item.Text, font, textRectangle, foreColor, TextFormatFlags.Default);
                }
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                SetMessageToast(_messageToastWarning, message);
            }
        }

        /// <summary>
        /// Double-click opens a folder in the tree, or takes a file as the selection.
        /// </summary>
        private void FileViewDrive_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            GoToDriveFolder();
        }

        private void FileViewDrive_KeyDown(object sender, KeyEventArgs e)
        {
            // Return opens or picks, Back moves to the parent folder, and Insert creates a folder
            // in list mode so the new entry is selected in the list rather than in the tree.
            if (e.KeyCode == Keys.Return)
            {
                GoToDriveFolder();
            }
            else if (e.KeyCode == Keys.Back)
            {
                GoBackDriveFolder();
            }
            else if (e.KeyCode == Keys.Insert)
            {
                NewFolder(false);
            }
            else if (e.KeyCode == Keys.F2)
            {
                RenameFolderOrFile();                
            }
            else if (e.KeyCode == Keys.Delete)
            {
                DeleteFoldersAndOrFiles();
            }
        }

        /// <summary>
        /// Both lists feed SetTxtFile, which rebuilds SelectedFiles and the name box.
        /// </summary>
        private void FileViewDrive_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetTxtFile();
        }

        private void FileViewJam_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetTxtFile();
        }

        /// <summary>
        /// Intercepts shell deletes so PerformDeleteFoldersAndOrFiles can ask first; a false result
        /// cancels the shell's own delete. When its forceDelete Tag marker is set, that method
        /// returns true at once, so the delete it reissues itself is let through without a second
        /// prompt.
        /// </summary>
        private void FileViewJam_BeforeInvokeCommandOnSelected(object sender, InvokeCommandEventArgs e)
        {
            if (String.Compare(e.Command, "delete", true) == 0 && !PerformDeleteFoldersAndOrFiles())
            {
                e.InvocationProcessed = true;
            }
        }

        private void FileViewJam_BeforeShellCommand(object sender, BeforeShellCommandEventArgs e)
        {
        }

        /// <summary>
        /// Insert creates a folder in list mode; rename and delete in this list go through the
        /// context menu or the shell.
        /// </summary>
        private void FileViewJam_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Insert)
            {
                NewFolder(false);
            }
        }

        /// <summary>
        /// Decides, item by item, whether the shell list shows an entry as it fills: at the
        /// Computer level only allowed drives, nothing while zipping, and for files only names the
        /// active filter accepts. The item matching SelectingItem is selected as it arrives.
        /// </summary>
        private void FileViewJam_AddItem(object sender, AddItemEventArgs e)
        {
            if (FileViewJam.Visible)
            {
                if (FileViewJam.FolderIdList.IsSpecialFolder(ShellFolder.Computer))
                {
                    string fullPath = e.Item.FullPath;

                    bool isDrive = FileHelper.IsDrive(fullPath);
                    bool isAllowedDrive = IsAllowedDrive(fullPath);
                    e.CanAdd = isDrive && isAllowedDrive;
                }

                // Blocking items while Zipping keeps the list empty during zip or unzip; those
                // methods reset the flag before their own SmartRefresh.
                if (e.CanAdd && Zipping)
                {
                    e.CanAdd = false;
                }

                // Selects the item that zip or unzip is waiting for (compared case-insensitively),
                // then clears SelectingItem so it is selected only once.
                if (e.CanAdd && !String.IsNullOrWhiteSpace(SelectingItem) && String.Compare(SelectingItem, e.Item.FullPath, true) == 0)
                {
                    FileViewJam.SelectedItems.Clear();
                    e.Item.Selected = true;
                    SelectingItem = null;
                }

                if (e.CanAdd && !e.Item.IsFolder)
                {                    
                    // CurrentFilter wins over the combo, so a wildcard typed into the name box
                    // outranks the combo selection.
                    IFilterExtensions filter = CurrentFilter != null ? CurrentFilter : (IFilterExtensions)CmbFilter.SelectedItem;
                    if (filter != null)
                    {
                        string fullPath = e.Item.FullPath;
                        FileInfo fileInfo = null;
                        // FileInfo can throw for shell items that are not ordinary paths; then the
                        // display text is tested instead of the file name.
                        try
                        {
                            fileInfo = new FileInfo(e.Item.FullPath);
                        }
                        catch
                        {
                            fileInfo = null;
                        }
                        if (String.IsNullOrEmpty(fullPath) || fileInfo == null)
                        {
                            e.CanAdd = filter.IsFileFiltered(e.Item.Text);
                        }
                        else if (fileInfo != null)
                        {
                            e.CanAdd = filter.IsFileFiltered(fileInfo.Name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps FilterIndex one-based and refilters whichever list is visible; the drive list is
        /// rebuilt because LoadFileViewDriveItems reads the combo directly, while the shell list
        /// refreshes through ApplyFilter. Errors are swallowed.
        /// </summary>
        private void CmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                FilterIndex = CmbFilter.SelectedIndex + 1;

                // No side-menu buttons means no location is loaded yet, so there is nothing to
                // refilter.
                if (SidemenuPanel.Buttons.Count == 0)
                {
                    return;
                }

                SetCursor(Cursors.WaitCursor);

                if (FileViewDrive.Visible)
                {
                    IDrive drive = (IDrive)FoldersDrive.Tag;
                    TreeNode node = FoldersDrive.SelectedNode;
                    LoadFileViewDrive(drive, node);
                }
                else if (FileViewJam.Visible)
                {
                    ApplyFilter();
                }
            }
            catch
            {
            }
            finally
            {
                SetCursor(Cursors.Default);
            }
        }

		/// <summary>
		/// Filters shell tree nodes, but only when the tree is rooted at Computer: nodes offered
		/// with no parent must be allowed drives unless a hidden-drive rule lets them in, and
		/// deeper nodes must pass IsAllowedDrive.
		/// </summary>
		private void FoldersJam_AddTreeNode(object sender, AddTreeNodeEventArgs e)
		{
            ShellTreeNode node = e.Node;
            if (FoldersJam.RootedAt == ShellFolder.Computer)
            {
                if (node.Parent == null)
                {
                    string fullPath = node.FullPath;

                    bool isDrive = FileHelper.IsDrive(fullPath);
                    bool isAllowedDrive = IsAllowedDrive(fullPath);
                    e.CanAdd = isDrive && isAllowedDrive;
                    // A rejected drive gets a second chance when system drives were added earlier:
                    // AddSystemDrives runs again and the test is repeated; otherwise it is
                    // recorded in DrivesNotShown.
                    if(!e.CanAdd)
                    {
                        if (_systemDrivesAdded && !isAllowedDrive)
                        {
                            FileHelper.AddSystemDrives(AllowedDrives);
                            e.CanAdd = IsAllowedDrive(fullPath);
                        }
                        else if(!_systemDrivesAdded)
                        {
                            AddDriveNotShown(node);
                        }
                    }
                    if (!e.CanAdd && FoldersJam.Nodes.Count > 0)
                    {
                        // While the root has no children yet, rejected nodes are only recorded;
                        // later offers are compared against that record.
                        if (FoldersJam.Nodes[0].Nodes.Count == 0)
                        {
                            AddDriveNotShown(node);
                        }
                        else
                        {
                            // A node under no recorded hidden prefix is admitted; one under a
                            // hidden prefix is admitted only when its parent is the selected
                            // folder or lies on the SelectingPath being navigated. Example: with
                            // "D:\" hidden, "D:\Data" is admitted only while "D:\" is selected or
                            // SelectingPath starts with "D:\".
                            if (String.IsNullOrEmpty(DrivesNotShown.FirstOrDefault(x => fullPath.StartsWith(x, StringComparison.InvariantCultureIgnoreCase))))
                            {
                                e.CanAdd = true;
                            }
                            else
                            {
                                string parent = System.IO.Path.GetDirectoryName(fullPath);
                                string selectedPath = FoldersJam.SelectedNode?.FullPath ?? "";

                                e.CanAdd = String.Compare(selectedPath, parent, true) == 0;
                                if (!e.CanAdd && !String.IsNullOrEmpty(SelectingPath))
                                {
                                    e.CanAdd = SelectingPath.StartsWith(parent, StringComparison.InvariantCultureIgnoreCase);
                                }
                            }
                        }
                    }
                }
                else
                {
                    e.CanAdd = IsAllowedDrive(node.FullPath);
                }
            }
        }

		/// <summary>
		/// Mirrors the selected shell folder into the address bar and Path; the finally block
		/// copies Path even when the node cast fails.
		/// </summary>
		private void FoldersJam_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                var node = (ShellTreeNode)e.Node;
                TxtAddressBar.Text = node.FullPath;
            }
            catch
            {
            }
            finally
            {
                Path = TxtAddressBar.Text;
            }

            // With a skin style, a visible file list and the tree rooted at its own special
            // folder, the form is repainted one second later by SleepAndInvalidate.
            if (!String.IsNullOrEmpty(Style) && FileViewJam.Visible && FoldersJam.RootedAt == FoldersJam.SpecialFolder)
            {
                SleepAndInvalidate();
            }
        }

        private void FoldersJam_KeyDown(object sender, KeyEventArgs e)
        {
            // Insert and F2 are handled here, while Delete is left to
            // FoldersJam_BeforeInvokeCommandOnSelected so the shell's delete can be confirmed or
            // blocked there.
            if (e.KeyCode == Keys.Insert)
            {
                NewFolder();
            }
            if (e.KeyCode == Keys.F2)
            {
                RenameFolder();
            }
            if (e.KeyCode == Keys.Delete)
            {
                //perform in BeforeInvokeCommandOnSelected event
            }
            else if (e.KeyCode == Keys.Multiply)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Cancels shell deletes in the tree that the folder-menu rules would disable, and
        /// otherwise asks for confirmation using the address-bar path; Cancel suppresses the
        /// shell's delete.
        /// </summary>
        private void FoldersJam_BeforeInvokeCommandOnSelected(object sender, InvokeCommandEventArgs e)
        {
            if (String.Compare(e.Command, "delete", true) == 0)
            {
                if (!IsContextMenuStripFoldersItemEnabled(toolStripMenuItemDeleteFolder))
                {
                    e.InvocationProcessed = true;
                    return;
                }

                string path = TxtAddressBar.Text;
                if (MessageBox.Show(string.Format(StaticResources.RemoveFolder_Question, path), StaticResources.RemoveFolder_Literal, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                {
                    e.InvocationProcessed = true;
                }
            }
        }

        /// <summary>
        /// Validation runs on a task, and CheckTxtAddressBar marshals itself back to the UI thread;
        /// storing the task in CurrentTask keeps the form from closing mid-navigation.
        /// </summary>
        private void TxtAddressBar_Validating(object sender, CancelEventArgs e)
        {
            CurrentTask = Task.Factory.StartNew(() => CheckTxtAddressBar());
        }

        private void TxtAddressBar_KeyDown(object sender, KeyEventArgs e)
        {
            // Return is swallowed, which also stops the key sound; moving focus to the visible
            // tree fires Validating, and that performs the navigation.
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                if (!String.IsNullOrWhiteSpace(TxtAddressBar.Text))
                {
                    if (FoldersDrive.Visible)
                    {
                        FoldersDrive.Focus();
                    }
                    else
                    {
                        FoldersJam.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Each edit may rebuild the custom autocomplete list;
        /// SetTxtAddressBarAutoCompleteCustomSource skips the rebuild while the parent folder stays
        /// the same.
        /// </summary>
        private void TxtAddressBar_TextChanged(object sender, EventArgs e)
        {
            SetTxtAddressBarAutoCompleteCustomSource();
        }

		/// <summary>
		/// In save mode, leaving the name box rebuilds SelectedFiles from the typed name, adding
		/// the filter's extension when the name has none.
		/// </summary>
		private void TxtPath_Validating(object sender, CancelEventArgs e)
        {
            if (DialogType == DialogTypes.SaveDialog)
            {
                CreateSelectedFile();
            }
        }

        private void TxtPath_KeyDown(object sender, KeyEventArgs e)
        {
            // Return applies any typed wildcard first, then clicks OK, and BtnOk_Click returns
            // early if the text still contains '*'.
            if (DialogType == DialogTypes.SaveDialog && e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                UpdateFilter();
                BtnOk.PerformClick();
            }
        }

        /// <summary>
        /// Forces navigation to the address-bar text even when it equals Path, then refreshes the
        /// shell tree (in folder mode only).
        /// </summary>
        private void BtnRefresh_Click(object sender, EventArgs e)
        {
            CheckTxtAddressBar(true);
            RefreshFoldersJam();
        }

        private void BtnNewFolder_Click(object sender, EventArgs e)
        {
            NewFolder();
        }

		/// <summary>
		/// Labels are set from resources on every opening, and enablement is recomputed from the
		/// current selection.
		/// </summary>
		private void ContextMenuStripFolders_Opening(object sender, CancelEventArgs e)
		{
            toolStripMenuItemAddFolder.Text = Sage.FileDialog.StaticResources.NewFolder_Literal;
            toolStripMenuItemRenameFolder.Text = Sage.FileDialog.StaticResources.RenameFolder_Literal;
            toolStripMenuItemDeleteFolder.Text = Sage.FileDialog.StaticResources.RemoveFolder_Literal;
            CheckContextMenuStripFoldersItemsEnabled();
        }

		private void ContextMenuStripFolders_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			if (e.ClickedItem.Equals(toolStripMenuItemAddFolder))
			{
                NewFolder();
            }
			else if (e.ClickedItem.Equals(toolStripMenuItemRenameFolder))
			{
                RenameFolder();
            }
			else if (e.ClickedItem.Equals(toolStripMenuItemDeleteFolder))
			{
                DeleteFolder();
            }
		}

		/// <summary>
		/// Enablement requires a selected location and, in the shell tree, enough depth: deeper
		/// than level 1 under Network, deeper than level 0 elsewhere, and no depth rule under
		/// Desktop. Rename shows for exactly one selected entry and delete for at least one; the
		/// zip entries need AllowZip.
		/// </summary>
		private void ContextMenuStripFiles_Opening(object sender, CancelEventArgs e)
		{
            bool enabled = SidemenuPanel.SelectedButton != null;

            if (!FoldersDrive.Visible && FoldersJam.Visible)
            {
                ShellFolder specialFolder = FoldersJam.RootedAt;
                if (FoldersJam.RootedAt != ShellFolder.MyDesktop)
                {
                    if (specialFolder == ShellFolder.Network)
                    {
                        enabled &= ((TreeNode)FoldersJam.SelectedNode)?.Level > 1;
                    }
                    else
                    {
                        enabled &= ((TreeNode)FoldersJam.SelectedNode)?.Level > 0;
                    }
                }
            }

            ListView.SelectedListViewItemCollection items = GetFileViewSelectedItems();
            ListViewItem itemView = items.Count == 0 ? null : items[0];
            bool add = items.Count > 0;
            bool rename = items.Count == 1;
            toolStripMenuItemFile1.Enabled = enabled;
            toolStripMenuItemFile2.Enabled = enabled;
            toolStripMenuItemFile3.Enabled = enabled;
            toolStripMenuItemFile2.Visible = rename;
            toolStripMenuItemFile3.Visible = add;

            bool showZip = AllowZip & add;
            if (itemView != null)
            {
                // For shell items the real file name comes from FullPath, because the display text
                // can omit the ".zip" extension that the unzip test needs.
                string itemViewResult = itemView is ShellListItem ? System.IO.Path.GetFileName(((ShellListItem)itemView).FullPath) : itemView?.Text ?? "";
                // Unzip shows only for exactly one selected item whose name ends in ".zip",
                // compared case-insensitively.
                bool showUnzip = AllowZip & rename && itemViewResult.EndsWith(".zip", StringComparison.InvariantCultureIgnoreCase);
                // Zip and unzip visibility and their labels are updated only when something is
                // selected.
                toolStripMenuItemZip.Visible = showZip;
                toolStripMenuItemUnzip.Visible = showUnzip;
                toolStripSeparatorZip.Visible = showZip || showUnzip;
                toolStripMenuItemFile1.Text = Sage.FileDialog.StaticResources.NewFolder_Literal;
                toolStripMenuItemZip.Text = Sage.FileDialog.StaticResources.Zip_Literal;
                toolStripMenuItemUnzip.Text = Sage.FileDialog.StaticResources.Unzip_Literal;
            }
            if (itemView != null)
            {
                // With one item the labels name a folder or a file; with several, a single
                // remove-all label is used.
                if (rename)
                {
                    if (IsDriveFolderItem(itemView))
                    {
                        toolStripMenuItemFile2.Text = Sage.FileDialog.StaticResources.RenameFolder_Literal;
                        toolStripMenuItemFile3.Text = Sage.FileDialog.StaticResources.RemoveFolder_Literal;
                    }
                    else
                    {
                        toolStripMenuItemFile2.Text = Sage.FileDialog.StaticResources.RenameFile_Literal;
                        toolStripMenuItemFile3.Text = Sage.FileDialog.StaticResources.RemoveFile_Literal;
                    }
                }
                else
                {
                    toolStripMenuItemFile3.Text = Sage.FileDialog.StaticResources.RemoveFoldersAndOrFiles_Literal;
                }
            }
		}

        /// <summary>
        /// The generic items dispatch by position: new folder in list mode, rename, delete, then
        /// zip and unzip.
        /// </summary>
        private void ContextMenuStripFiles_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
            if (e.ClickedItem.Equals(toolStripMenuItemFile1))
            {
                NewFolder(false);
            }
            else if(e.ClickedItem.Equals(toolStripMenuItemFile2))
            {
                RenameFolderOrFile();
            }
            else if (e.ClickedItem.Equals(toolStripMenuItemFile3))
            {
                DeleteFoldersAndOrFiles();
            }
            else if (e.ClickedItem.Equals(toolStripMenuItemZip))
            {
                ZipFoldersAndOrFiles();
            }
            else if (e.ClickedItem.Equals(toolStripMenuItemUnzip))
            {
                UnzipFoldersAndOrFiles();
            }
        }

        /// <summary>
        /// The image lists are registered with components, so Dispose releases them with the form.
        /// </summary>
        private void InitializeResourcesForm()
        {
            _toolBarImages = new ImageList(components);
            _imageListButtons = new ImageList(components);

            _toolbarIcons = new ResToolbarIcons();
            _toolbarIcons.LoadResource();

            _sideMenuIcons = new ResSidemenuIcons();
            _sideMenuIcons.LoadResource();

            _favIcon = new ResFavIcon();
            _favIcon.LoadResource();
        }

        /// <summary>
        /// Applies the favicon and fills the image lists; the side-menu keys "0" to "3" must match
        /// the image keys that SetDrives passes to AddButton for Computer, Libraries, Network and
        /// Desktop.
        /// </summary>
        private void SetConfigurationResourceForm()
        {
            Icon favIcon = _favIcon.favIcon;

            if (favIcon != null)
            {
                ShowIcon = true;
                Icon = favIcon;
            }

            _toolBarImages.TransparentColor = Color.Fuchsia;
            _toolBarImages.ColorDepth = ColorDepth.Depth32Bit;
            _toolBarImages.ImageSize = new Size(16, 16);
            _toolBarImages.Images.Add("0", _toolbarIcons.newFolderIcon);
            _toolBarImages.Images.Add("1", _toolbarIcons.delFolderIcon);
            _toolBarImages.Images.Add("2", _toolbarIcons.editFolderIcon);
            _toolBarImages.Images.Add("3", _toolbarIcons.searchFolderIcon);
            _toolBarImages.Images.Add("4", _toolbarIcons.delFileIcon);
            _toolBarImages.Images.Add("5", _toolbarIcons.editFileIcon);
            _toolBarImages.Images.Add("6", _toolbarIcons.refreshFolderIcon);

            BtnRefresh.ImageIndex = 6;
            BtnRefresh.ImageList = _toolBarImages;

            _imageListButtons.TransparentColor = Color.Fuchsia;
            _imageListButtons.ColorDepth = ColorDepth.Depth32Bit;
            _imageListButtons.ImageSize = new Size(32, 32);
            _imageListButtons.Images.Add("0", _sideMenuIcons.computerIcon);
            _imageListButtons.Images.Add("1", _sideMenuIcons.documentsIcon);
            _imageListButtons.Images.Add("2", _sideMenuIcons.networkIcon);
            _imageListButtons.Images.Add("3", _sideMenuIcons.desktopIcon);

            BtnNewFolder.ImageIndex = 0;
            BtnNewFolder.ImageList = _toolBarImages;

            SidemenuPanel.ImageList = _imageListButtons;
        }

        /// <summary>
        /// Accepts ICredentials[] or Credentials[] through the ICredentials[] cast, or object[]
        /// with each element cast to ICredentials, dropping nulls; any other value leaves
        /// Credentials unchanged. Each credential is attached to the drive whose name matches, and
        /// unmatched ones are ignored.
        /// </summary>
        private void SetCredentials(object credentials)
		{
			if (credentials is ICredentials[] || credentials is Credentials[])
			{
                Credentials = ((ICredentials[])credentials).Where(x => x != null).ToList();
            }
			else if (credentials is object[])
			{
                Credentials = ((object[])credentials).Where(x => x != null).Select(x => (ICredentials)x).ToList();
            }
            Credentials?.ForEach(x =>
            {
                IDrive drive = StaticObjects.GetIDriveByName(x.Name);
                if (drive != null)
                {
                    drive.Credentials = x;
                }
            });
        }

        /// <summary>
        /// Resets the shell views, then runs the setup in order: OS restrictions before SetDrives
        /// (they can switch off the desktop and library buttons), drive controls, side menu,
        /// filter. Example: FilterIndex 2 with three filters selects combo index 1, while 0 leaves
        /// the default selection.
        /// </summary>
        private void InitializeData()
        {
            if(_jamControl != null)
            {
                FoldersJam.RootedAt = ShellFolder.AllFolders;
                FoldersJam.ClearRoots();
                FileViewJam.Clear();
                Application.DoEvents();
            }

            DisableOptionForOS();
            InitializeDriveControls();
            SetDrives();
            SetFilter();
            if (_jamControl != null && DialogType != DialogTypes.FolderDialog)
            {
                if (FilterIndex > 0 && FilterIndex <= Filter.Count)
                {
                    CmbFilter.SelectedIndex = FilterIndex - 1;
                }
                FileViewJam.Clear();
                Application.DoEvents();
                ApplyFilter();
            }

            // OK and Cancel are wired here rather than in the designer, so they react only after
            // initialisation.
            BtnOk.Click += BtnOk_Click;
            BtnCancel.Click += BtnCancel_Click;

        }

        /// <summary>
        /// Marshals itself to the UI thread; shell controls exist only when some shell location is
        /// allowed, and drive controls are always created.
        /// </summary>
        private void SetInitializeData()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(SetInitializeData));
                return;
            }

            if (AllowMyPC || AllowDesktop || AllowLibrary || AllowNetwork)
            {
                _jamControl = new JamControl();
            }
            _cloudControl = new CloudControl();
            InitializeData();
        }

        /// <summary>
        /// Windows Server 2008 and 2008 R2 lose the desktop and library locations.
        /// </summary>
        private void DisableOptionForOS()
        {
            try
            {
                OsVersionEnum currentOsVersion = new OsVersion().GetWindowsOSVersion();
                if (currentOsVersion == OsVersionEnum.WindowsServer2008_R2 || currentOsVersion == OsVersionEnum.WindowsServer2008)
                {
                    AllowDesktop = false;
                    AllowLibrary = false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs synchronously in OnLoad: resource texts, skin colour for the side menu, the
        /// per-mode title and OK label, and the two hidden toasts. Folder mode hides the name box
        /// and filter, narrows the form to 600 px, collapses the file panel and stretches the split
        /// container to the refresh button's right edge.
        /// </summary>
        private void InitializeControls()
        {
            LblName.Text = Sage.FileDialog.StaticResources.LblName_Literal;
            BtnOk.Text = Sage.FileDialog.StaticResources.BtnOk_Literal;
            BtnCancel.Text = Sage.FileDialog.StaticResources.BtnCancel_Literal;

            SidemenuPanel.Buttons.Clear();
            if (!String.IsNullOrEmpty(Style))
            {
                var skin = SkinService.Skin(Style);
                if (skin != null)
                {
                    var skinForm = SkinService.Form(skin);
                    if (skinForm != null)
                    {
                        SidemenuPanel.BackColor = skinForm.BackColor;
                    }
                }
            }
            else
            {
                SidemenuPanel.BackColor = BackColor;
            }

            splitContainer.Panel1.BackColor = TxtAddressBar.BackColor;
            splitContainer.Panel2.BackColor = TxtAddressBar.BackColor;

            if (DialogType == DialogTypes.SaveDialog)
            {
                this.Text = String.IsNullOrWhiteSpace(Title) ? StaticResources.SaveDialog_Literal : Title;
                TxtPath.ReadOnly = false;
                // Set before InitializeDriveControls copies AllowMultiSelect to both lists, so
                // save dialogs always select a single file.
                AllowMultiSelect = false;
                BtnOk.Text = StaticResources.BtnSave_Literal;
            }
            else if (DialogType == DialogTypes.OpenDialog)
            {
                this.Text = String.IsNullOrWhiteSpace(Title) ? StaticResources.OpenDialog_Literal : Title;
                TxtPath.ReadOnly = true;
                BtnOk.Text = StaticResources.BtnOpen_Literal;
            }
            else if (DialogType == DialogTypes.FolderDialog)
            {
                Text = String.IsNullOrWhiteSpace(Title) ? StaticResources.FolderDialog_Literal : Title;
                TxtPath.Visible = false;
                CmbFilter.Visible = false;
                LblName.Visible = false;
                Width = 600;

                splitContainer.Panel2Collapsed = true;
                splitContainer.Width = BtnRefresh.Right - splitContainer.Left;
            }

            AllowDrop = AllowDragAndDrop;

            _messageToastWarning = new MessageToast(MessageToastStyles.Warning) { Dock = DockStyle.Top, Visible = false };
            _messageToastInfo = new MessageToast(MessageToastStyles.Information) { Dock = DockStyle.Top, Visible = false };
            Controls.Add(_messageToastWarning);
            Controls.Add(_messageToastInfo);
        }

        /// <summary>
        /// Places the views inside the split container: trees in the left panel, and lists in the
        /// right panel except in folder mode. The shell list uses the shared file menu instead of
        /// the system one unless Config allows the system menu and the dialog is neither SAAS nor
        /// SMEOS. The control connector is enabled unless Config turns it off.
        /// </summary>
        private void InitializeDriveControls()
        {
            ShellTreeView foldersJam = FoldersJam;
            if (foldersJam != null)
            {
                foldersJam.Size = splitContainer.Panel1.ClientSize;
                splitContainer.Panel1.Controls.Add(foldersJam);
                foldersJam.Dock = DockStyle.Fill;
                foldersJam.NoFillOnStartup = true;
                foldersJam.AllowDrag = AllowDragAndDrop;
                foldersJam.AllowDrag = AllowDragAndDrop;
                foldersJam.ContextMenuStrip = contextMenuStripFolders;
                foldersJam.ContextMenu = null;
                foldersJam.ShellContextMenu = false;
                foldersJam.LabelEdit = false;
                foldersJam.ShowContextMenu = true;
            }

            TreeView foldersDrive = FoldersDrive;
            ShellListView filesJam = FileViewJam;
            if (filesJam != null)
            {
                filesJam.ShowInfoToolTips = false;
            }
            foldersDrive.Size = splitContainer.Panel1.ClientSize;
            splitContainer.Panel1.Controls.Add(foldersDrive);
            foldersDrive.Dock = DockStyle.Fill;
            foldersDrive.AllowDrop = AllowDragAndDrop;
            // NodeSorter orders the drive tree's nodes, and the draw mode follows AutoRedraw so
            // FoldersDrive_DrawNode paints only when owner drawing is on.
            foldersDrive.TreeViewNodeSorter = new NodeSorter();
            foldersDrive.ContextMenuStrip = contextMenuStripFolders;
            foldersDrive.ContextMenu = null;
            foldersDrive.LabelEdit = false;
            foldersDrive.ImageList = ImageListFolders;
            foldersDrive.ShowRootLines = true;
            foldersDrive.DrawMode = AutoRedraw ? TreeViewDrawMode.OwnerDrawAll : TreeViewDrawMode.Normal;

            if (DialogType != DialogTypes.FolderDialog)
            {
                if (filesJam != null)
                {
                    filesJam.Size = splitContainer.Panel2.ClientSize;
                    splitContainer.Panel2.Controls.Add(filesJam);
                    filesJam.Dock = DockStyle.Fill;
                    filesJam.AllowDrag = AllowDragAndDrop;
                    filesJam.AllowDrop = AllowDragAndDrop;
                    filesJam.MultiSelect = AllowMultiSelect;
                    filesJam.ShowContextMenu = true;
                    bool value = Config?.AllowSystemContextMenu ?? false;
                    if (IsSAAS || IsSMEOS || !value)
                    {
                        filesJam.ContextMenu = null;
                        filesJam.ContextMenuStrip = contextMenuStripFiles;
                        filesJam.ShellContextMenu = false;
                    }
                    if (Config?.UseControlConnector ?? true)
                    {
                        ControlConnector.Enabled = true;
                        foldersJam.ShellControlConnector = ControlConnector;
                        filesJam.ShellControlConnector = ControlConnector;
                    }
                }

                ListView filesDrive = FileViewDrive;
                filesDrive.Size = splitContainer.Panel2.ClientSize;
                splitContainer.Panel2.Controls.Add(filesDrive);
                filesDrive.Dock = DockStyle.Fill;
                filesDrive.OwnerDraw = AutoRedraw;
                filesDrive.ContextMenuStrip = contextMenuStripFiles;
                filesDrive.FullRowSelect = true;
                filesDrive.HideSelection = false;
                filesDrive.MultiSelect = AllowMultiSelect;
                filesDrive.LargeImageList = ImageListFolders;
                filesDrive.SmallImageList = ImageListFolders;
            }
        }

        /// <summary>
        /// Runs on a worker thread: it shows a start toast, waits one second, then performs all UI
        /// setup inside ExecuteMethod on the UI thread. Any error becomes a warning toast, and the
        /// finally block still attaches the interactive handlers so the dialog stays usable.
        /// </summary>
        private void LoadData()
        {
            try
            {
                SetCursor(Cursors.WaitCursor);
                SetMessageToast(_messageToastInfo, StaticResources.Starting_Literal);
                Thread.Sleep(1000);

                var method = new Action(() =>
                {
                    // initialPath keeps the caller's Path, because the navigation below overwrites
                    // Path with the address-bar text.
                    SetInitializeData();
                    string initialPath = Path;

                    if (_jamControl != null)
                    {
                        // These handlers are attached before the first navigation so the address
                        // bar follows the selection and the shell list is filtered from the start.
                        FoldersJam.AfterSelect += FoldersJam_AfterSelect;
                        FileViewJam.AddItem += FileViewJam_AddItem;
                    }
                    FoldersDrive.AfterSelect += FoldersDrive_AfterSelect;

                    Button buttonSelected = SetInitialDrive(Path);

                    // When Path maps to no button and is blank or missing, My Documents is tried,
                    // but only when it is allowed and differs from Path; after that the first
                    // side-menu button is clicked with Path cleared.
                    if (buttonSelected == null)
                    {
                        if (String.IsNullOrWhiteSpace(Path) || !Directory.Exists(Path))
                        {
                            string myDocumentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                            if ((IsAllowedDrive(myDocumentsPath) && String.Compare(Path, myDocumentsPath, true) != 0))
                            {
                                Path = myDocumentsPath;
                                buttonSelected = SetInitialDrive(Path);
                            }
                        }
                    }
                    if (buttonSelected == null && SidemenuPanel.Buttons.Count > 0)
                    {
                        Path = "";
                        buttonSelected = SidemenuPanel.Buttons[0];
                        buttonSelected.PerformClick();
                    }
                    TxtAddressBar.Text = Path;

                    // A save dialog prefills the name box with FileName and builds SelectedFiles
                    // from it immediately, so OK works without a further edit.
                    if (DialogType == DialogTypes.SaveDialog)
                    {
                        TxtPath.Text = FileName ?? "";
                        CreateSelectedFile();
                    }

                    // Error when a non-blank Path opened no location, or when the requested path
                    // is not an allowed drive.
                    if (buttonSelected == null && !String.IsNullOrWhiteSpace(Path) || (!String.IsNullOrWhiteSpace(initialPath) && !IsAllowedDrive(initialPath)))
                    {
                        throw new Exception(StaticResources.NotAuthorized_Literal(initialPath));
                    }
                    // Error when the location opened at a different folder than requested.
                    // Example: asking for "C:\Missing\Sub" can leave the tree on "C:\", so the
                    // parsed paths differ.
                    if (buttonSelected != null && !String.IsNullOrWhiteSpace(initialPath))
                    {
                        string sPath = FileHelper.ParsePath(Path);
                        string iPath = FileHelper.ParsePath(initialPath);
                        if (String.Compare(sPath, iPath, true) != 0)
                        {
                            throw new Exception(StaticResources.NotExistsOrNotAuthorized_Literal(initialPath));
                        }
                    }
                });
                ExecuteMethod(method);
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                SetMessageToast(_messageToastInfo, null);
                SetMessageToast(_messageToastWarning, message);
            }
            finally
            {
                // Attached only after setup, so the address-bar text, name and selection changes
                // made above do not reach these handlers.
                TxtAddressBar.Validating += TxtAddressBar_Validating;
                TxtAddressBar.KeyDown += TxtAddressBar_KeyDown;
                TxtAddressBar.TextChanged += TxtAddressBar_TextChanged;

                TxtPath.Validating += TxtPath_Validating;
                TxtPath.KeyDown += TxtPath_KeyDown;

                BtnNewFolder.Click += BtnNewFolder_Click;
                BtnRefresh.Click += BtnRefresh_Click;

                contextMenuStripFolders.Opening += ContextMenuStripFolders_Opening;
                contextMenuStripFolders.ItemClicked += ContextMenuStripFolders_ItemClicked;

                contextMenuStripFiles.Opening += ContextMenuStripFiles_Opening;
                contextMenuStripFiles.ItemClicked += ContextMenuStripFiles_ItemClicked;


                if (_jamControl != null)
                {
                    FoldersJam.AddTreeNode += FoldersJam_AddTreeNode;
                    FoldersJam.KeyDown += FoldersJam_KeyDown;
                    FoldersJam.BeforeInvokeCommandOnSelected += FoldersJam_BeforeInvokeCommandOnSelected;
                }
                FoldersDrive.KeyDown += FoldersDrive_KeyDown;
                FoldersDrive.DrawNode += FoldersDrive_DrawNode;

                if (DialogType != DialogTypes.FolderDialog)
                {
                    if (_jamControl != null)
                    {
                        FileViewJam.SelectedIndexChanged += FileViewJam_SelectedIndexChanged;
                        FileViewJam.BeforeInvokeCommandOnSelected += FileViewJam_BeforeInvokeCommandOnSelected;
                        FileViewJam.BeforeShellCommand += FileViewJam_BeforeShellCommand;
                        FileViewJam.KeyDown += FileViewJam_KeyDown;
                    }

                    FileViewDrive.DrawColumnHeader += FileViewDrive_DrawColumnHeader;
                    FileViewDrive.DrawSubItem += FileViewDrive_DrawSubItem;
                    FileViewDrive.SelectedIndexChanged += FileViewDrive_SelectedIndexChanged;
                    FileViewDrive.MouseDoubleClick += FileViewDrive_MouseDoubleClick;
                    FileViewDrive.KeyDown += FileViewDrive_KeyDown;

                    CmbFilter.SelectedIndexChanged += CmbFilter_SelectedIndexChanged;
                }

                SetCursor(Cursors.Default);
                SetMessageToast(_messageToastInfo, null);
            }
        }

        /// <summary>
        /// Maps a path to a side-menu button and clicks it with the path stored in
        /// SidemenuPanel.InitialPath. Order: desktop prefix, then user-profile or OneDriveDirectory
        /// prefix (Libraries when inside a library), then UNC for Network, then any rooted local
        /// path for Computer, then cloud drive paths. Returns the clicked button, or null.
        /// </summary>
        private Button SetInitialDrive(string path)
        {
            if (String.IsNullOrWhiteSpace(path))
            {
                return null;
            }
            path = path.Trim();

            object button = null;
            if(button == null && path.StartsWith(DesktopDirectory, StringComparison.InvariantCultureIgnoreCase))
            {
                if(AllowDesktop)
                {
                    // When Computer is already the selected location, desktop paths stay under
                    // Computer instead of switching to the Desktop button.
                    var serviceButton = SidemenuPanel.SelectedButton?.Tag;
                    if (serviceButton is ShellFolder && (ShellFolder)serviceButton == ShellFolder.Computer)
                    {
                        button = ShellFolder.Computer;
                    }
                    else
                    {
                        button = ShellFolder.MyDesktop;
                    }
                }
                else if(AllowMyPC)
                {
                    button = ShellFolder.Computer;
                }
            }
            if(button == null)
            {
                if ((!String.IsNullOrWhiteSpace(UserDirectory) && path.StartsWith(UserDirectory, StringComparison.InvariantCultureIgnoreCase))
                    || (!String.IsNullOrWhiteSpace(OneDriveDirectory) && path.StartsWith(OneDriveDirectory, StringComparison.InvariantCultureIgnoreCase)))
                {
                    if(AllowLibrary && Libraries.FirstOrDefault(x => path.StartsWith(x, StringComparison.InvariantCultureIgnoreCase)) != null)
                    {
                        var serviceButton = SidemenuPanel.SelectedButton?.Tag;
                        if (serviceButton is ShellFolder && (ShellFolder)serviceButton == ShellFolder.Computer)
                        {
                            button = ShellFolder.Computer;
                        }
                        else
                        {
                            button = ShellFolder.Libraries;
                        }
                    }
                    else if (AllowMyPC)
                    {
                        button = ShellFolder.Computer;
                    }
                }
            }
            if (button == null)
            {
                if (FileHelper.IsUNC(path) && AllowNetwork)
                {
                    button = ShellFolder.Network;
               }
            }
            // A lone drive letter gains the volume separator, so "d" becomes "d:" and is then
            // routed to Computer when AllowMyPC is set.
            if(path.Length == 1 && path.Count(x => x == System.IO.Path.VolumeSeparatorChar) == 0)
            {
                path = $"{path}{System.IO.Path.VolumeSeparatorChar}";
            }
            if(button == null)
            {
                if(System.IO.Path.IsPathRooted(path) && !FileHelper.IsUNC(path) && AllowMyPC)
                {
                    button = ShellFolder.Computer;
                }
            }
            if (button == null)
            {
                if (FileHelper.IsCloudDrive(path))
                {
                    // The IDrive type object marks that a drive button must be found by name
                    // prefix rather than by an equal tag.
                    button = typeof(IDrive);
                }
            }
            if (button != null)
            {
                SetMessageToast(_messageToastInfo, StaticResources.Connecting_Literal(path));

                Button button1 = null;

                if (button.Equals(typeof(IDrive)))
                {
                    button1 = SidemenuPanel.Buttons.FirstOrDefault(x => x.Tag is IDrive && path.StartsWith(((IDrive)x.Tag).DriveName, StringComparison.InvariantCultureIgnoreCase));
                }
                else
                {
                    button1 = SidemenuPanel.Buttons.FirstOrDefault(x => button.Equals(x.Tag));
                }

                // The Computer button is used only when the path lies on an allowed drive.
                if (button1 != null && button.Equals(ShellFolder.Computer))
                {
                    if(!IsAllowedDrive(path))
                    {
                        button1 = null;
                    }
                }
                if (button1 != null)
                {
                    // InitialPath must be set before PerformClick, because
                    // SidemenuPanel_ButtonClick reads it and then clears it.
                    SidemenuPanel.InitialPath = path;
                    button1.PerformClick();
                    return button1;
                }
            }

            return null;
        }

        /// <summary>
        /// Marshals to the UI thread; the wait cursor doubles as the _loadingData flag, so any
        /// operation showing it also silences the drive-tree select and expand loading.
        /// </summary>
        private void SetCursor(Cursor cursor)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<Cursor>(SetCursor), new object[] { cursor });
            }
            else
            {
                Cursor = cursor;
                _loadingData = cursor == Cursors.WaitCursor;
            }
        }

        /// <summary>
        /// Null or empty hides the toast. Showing one pumps messages and sleeps 250 ms on the UI
        /// thread so it paints, and worker-thread callers block on Invoke until that finishes.
        /// </summary>
        private void SetMessageToast(MessageToast messageToast, String message)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<MessageToast, String>(SetMessageToast), new object[] { messageToast, message });
            }
            else
            {
                if (String.IsNullOrEmpty(message))
                {
                    messageToast.Hide();
                }
                else
                {
                    messageToast.Show(message);
                    Application.DoEvents();
                    Thread.Sleep(250);
                }
            }
        }

        /// <summary>
        /// Invoke is synchronous, so a worker thread waits here until the delegate has run on the
        /// UI thread.
        /// </summary>
        private void ExecuteMethod(Delegate method)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<Delegate>(ExecuteMethod), new Object[] { method });
            }
            else
            {
                method.DynamicInvoke();
            }
        }

        /// <summary>
        /// Builds the side menu in a fixed order (Computer, Desktop, Libraries, Network, then one
        /// button per drive), and LoadData falls back to the first one. Each drive registers images
        /// under its name with "_Folder", "_File", "_Minus" and "_Plus" suffixes, the keys that the
        /// tree, the list and the paint code look up.
        /// </summary>
        private void SetDrives()
        {
            SidemenuPanel.Font = Font;
            SidemenuPanel.ButtonClick += SidemenuPanel_ButtonClick;
            if (AllowMyPC)
            {         
                SidemenuPanel.AddButton(StaticResources.MyComputer_Literal, "mypc", ShellFolder.Computer, "0");

                // When none of AllowedDrives match a system drive, the system drives are added
                // through FileHelper and the flag is raised for the tree and autocomplete logic.
                var systemDrives = FileHelper.GetSystemDrives(AllowedDrives);
                if (systemDrives?.Count == 0)
                {
                    FileHelper.AddSystemDrives(AllowedDrives);
                    _systemDrivesAdded = true;
                }
            }
            if (AllowDesktop)
            {
                SidemenuPanel.AddButton(StaticResources.Desktop_Literal, "desktop", ShellFolder.MyDesktop, "3");
            }
            if(AllowLibrary)
            {
                SidemenuPanel.AddButton(StaticResources.Libraries_Literal, "library", ShellFolder.Libraries, "1");
            }
            if (AllowNetwork)
            {
                SidemenuPanel.AddButton(StaticResources.Network_Literal, "network", ShellFolder.Network, "2");
            }

            // The drives must be in StaticObjects before SetCredentials, because credentials are
            // attached by looking up drives by name.
            StaticObjects.AddDrives(AllowedDrives);
            SetCredentials(_credentials);

            StaticObjects.DriveList?.ForEach(x =>
            {
                string imageKey = x.Name;
                _imageListButtons.Images.Add(imageKey, x.DriveImage);

                ImageListFolders.Images.Add($"{imageKey}_Folder", x.FolderImage);
                ImageListFolders.Images.Add($"{imageKey}_File", x.FileImage);
                ImageListPlusMinus.Images.Add($"{imageKey}_Minus", x.MinusNodeImage);
                ImageListPlusMinus.Images.Add($"{imageKey}_Plus", x.PlusNodeImage);
                SidemenuPanel.AddButton(imageKey, imageKey, x, imageKey);
            });

            _ = SidemenuPanel.Buttons.Count;
            SidemenuPanel.AutoScroll = true;
        }

        /// <summary>
        /// true shows the drive views and false shows the shell views; in folder mode neither file
        /// list is ever shown.
        /// </summary>
        private void SetFolderDriveVisible(bool visible)
        {
            if(_jamControl != null)
            {
                FoldersJam.Visible = !visible;
                FileViewJam.Visible = DialogType != DialogTypes.FolderDialog && !visible;
            }
            FoldersDrive.Visible = visible;
            FileViewDrive.Visible = DialogType == DialogTypes.FolderDialog ? false : visible;
        }

        /// <summary>
        /// Under the Computer root, collects the computer-level nodes that are not allowed drives
        /// and then removes them, so the collection is not changed while it is being enumerated;
        /// each removed node is also recorded as not shown.
        /// </summary>
        private void RemoveNotAllowedDrivesNodes()
        {
            if (FoldersJam.Nodes.Count > 0 && FoldersJam.RootedAt == ShellFolder.Computer)
            {
                var subNodes = FoldersJam.Nodes[0].Nodes;
                if (subNodes.Count > 0)
                {
                    var nodesRemove = new List<ShellTreeNode>();
                    foreach (ShellTreeNode subNode in subNodes)
                    {
                        if (subNode.FullPath?.Length > 0)
                        {
                            bool isDrive = FileHelper.IsDrive(subNode.FullPath);
                            bool isAllowedDrive = IsAllowedDrive(subNode.FullPath);
                            if (!isDrive || !isAllowedDrive)
                            {
                                nodesRemove.Add(subNode);
                            }
                        }
                    }
                    foreach (ShellTreeNode nodeRemove in nodesRemove)
                    {
                        FoldersJam.Nodes.Remove(nodeRemove);
                        AddDriveNotShown(nodeRemove);
                    }
                }
            }
        }

        /// <summary>
        /// Same filtering for the shell list when it shows the Computer folder; removed items are
        /// not recorded.
        /// </summary>
        private void RemoveNotAllowedDrivesList()
        {
            if (FileViewJam.Visible && FileViewJam.FolderIdList.IsSpecialFolder(ShellFolder.Computer))
            {
                var items = FileViewJam.Items;
                if (items.Count > 0)
                {
                    var itemsRemove = new List<ShellListItem>();
                    foreach (ShellListItem item in items)
                    {
                        if (item.FullPath?.Length > 0)
                        {
                            string fullPath = item.FullPath;
                            bool isDrive = FileHelper.IsDrive(fullPath);
                            bool isAllowedDrive = IsAllowedDrive(fullPath);
                            if (!isDrive || !isAllowedDrive)
                            {
                                itemsRemove.Add(item);
                            }
                        }
                    }
                    foreach (ShellListItem itemRemove in itemsRemove)
                    {
                        items.Remove(itemRemove);
                    }
                }
            }
        }

        /// <summary>
        /// Normalises the path with FileHelper.ParsePath and accepts it when some AllowedDrives
        /// entry is a case-insensitive prefix, or when it is a UNC path whose root directory
        /// exists. Blank paths, and an empty or null AllowedDrives, always give false, even for UNC
        /// paths.
        /// </summary>
        private bool IsAllowedDrive(string fullPath)
        {
            if (!String.IsNullOrWhiteSpace(fullPath))
            {
                fullPath = FileHelper.ParsePath(fullPath);
                var drives = AllowedDrives;
                if (drives?.Count > 0)
                {
                    string drive = drives.FirstOrDefault(x => fullPath.StartsWith(x, StringComparison.InvariantCultureIgnoreCase));
                    if(drive == null && FileHelper.IsUNC(fullPath) && Directory.Exists(System.IO.Path.GetPathRoot(fullPath)))
                    {
                        drive = fullPath;
                    }
                    return drive != null;
                }
            }
            return false;
        }

        /// <summary>
        /// Rebuilds the drive tree for one drive and opens path when given: the tree is cleared, a
        /// root node named Drive_Literal is added, and the drive is stored in FoldersDrive.Tag for
        /// the other handlers. Errors are rethrown with DriveExceptionHelper's message.
        /// </summary>
        private void LoadDrive(IDrive drive, string path = null)
        {
            try
            {
                FoldersDrive.Nodes.Clear();
                // The Tag is cleared before DoEvents, so handlers that run meanwhile do not see
                // the old drive against the new, empty tree.
                FoldersDrive.Tag = null;
                FileViewDrive.Items.Clear();
                Application.DoEvents();

                FoldersDrive.Tag = drive;

                TreeNode rootNode = new TreeNode()
                {
                    Name = drive.Drive_Literal,
                    Text = drive.Drive_Literal,
                    ImageKey = $"{drive.Name}_Folder",
                    SelectedImageKey = $"{drive.Name}_Folder"
                };

                if (FoldersDrive.Nodes.Find(rootNode.Name, true).Count() == 0)
                {
                    FoldersDrive.Nodes.Add(rootNode);
                }
                IPathInformation pathInformation = String.IsNullOrWhiteSpace(path) ? null : new PathInformation(path, false);
                // With no path, or one without directories, only the root is loaded and expanded.
                if (pathInformation == null || pathInformation.Directories.Length == 0)
                {
                    LoadDriveItems(drive, null);
                    ExpandDriveItem(rootNode);

                    if (FileViewDrive.Visible)
                    {
                        LoadFileViewDrive(drive, null);
                    }
                }
                else
                {
                    // Otherwise the directories are matched level by level, falling back to the
                    // root; ReloadDriveItem then selects the node so AfterSelect loads it.
                    var nodeFromPath = SearchDriveFolderInNodes(drive, null, pathInformation, 0);
                    if (nodeFromPath == null)
                    {
                        nodeFromPath = FoldersDrive.Nodes[0];
                    }
                    ReloadDriveItem(nodeFromPath);
                    ExpandDriveItem(nodeFromPath);
                }
            }
            catch(Exception ex)
            {
                String message = DriveExceptionHelper.Parse(ex, drive);
                throw new Exception(message);
            }
        }

        /// <summary>
        /// Loads the node's children and expands it; the list is filled after the tree, because
        /// LoadFileViewDrive takes its folder entries from the node's children.
        /// </summary>
        private void LoadDriveItem(IDrive drive, TreeNode node)
        {
            LoadDriveItems(drive, node);
            ExpandDriveItem(node);

            if (FileViewDrive.Visible)
            {
                LoadFileViewDrive(drive, node);
            }
        }

        /// <summary>
        /// Syncs a node's children with the drive's folder entries: nodes are matched to entry Ids
        /// by Name, case-insensitively, their text is refreshed, and missing ones are added. A null
        /// or root node means the drive root. Example: children A and B against entries B and C
        /// update B, add C, and put A into nodesDelete.
        /// </summary>
        private void LoadDriveItems(IDrive drive, TreeNode node)
        {
            IFileDialogStructure fileDialogStructure = null;

            if (node == null || node.Parent == null)
            {
                fileDialogStructure = drive.GetStructure("", false);
                node = FoldersDrive.Nodes[0];
            }
            else
            {
                fileDialogStructure = drive.GetStructure(node.Name, true);
            }

            // Only entries typed "folder" become tree nodes; files appear only in the list.
            var items = fileDialogStructure.FileDialogStructureList.Where(p => p.Type.ToLower() == "folder");
            List<Tuple<string, TreeNode>> binder = new List<Tuple<string, TreeNode>>();

            foreach (IFileDialogStructure item in items)
            {
                TreeNode nodeFound = null;
                var nodes = node.Nodes;
                foreach (TreeNode node1 in nodes)
                {
                    if (String.Compare(node1.Name, item.Id, true) == 0)
                    {
                        nodeFound = node1;
                        break;
                    }
                }
                if (nodeFound == null)
                {
                    nodeFound = new TreeNode()
                    {
                        Name = item.Id,
                        Text = item.Name,
                        ImageKey = $"{drive.Name}_Folder",
                        SelectedImageKey = $"{drive.Name}_Folder"
                    };
                    nodes.Add(nodeFound);
                }
                else
                {
                    nodeFound.Text = item.Name;
                }

                binder.Add(new Tuple<string, TreeNode>(item.Id, nodeFound));
            }
            if (binder.Count > 0)
            {
                List<TreeNode> nodesDelete = new List<TreeNode>();
                foreach (TreeNode childNode in node.Nodes)
                {
                    if (binder.Find(x => String.Compare(x.Item1, childNode.Name, true) == 0) == null)
                    {
                        nodesDelete.Add(childNode);
                    }
                }
                foreach (TreeNode nodeDelete in nodesDelete)
                {
                    FoldersDrive.Nodes.Remove(nodeDelete);
                }
            }
            else
            {
                // No folder entries at all empties the node's children.
                node.Nodes.Clear();
            }
        }

        /// <summary>
        /// Fills the drive list for a node: folders come from the node's tree children (so
        /// LoadDriveItems must run first), followed by the filtered files. Outside save mode the
        /// name box is cleared, since the previous selection is gone.
        /// </summary>
        private void LoadFileViewDrive(IDrive drive, TreeNode node)
        {
            try
            {
                if (DialogType != DialogTypes.SaveDialog)
                {
                    TxtPath.Text = String.Empty;
                }
                FileViewDrive.Items.Clear();

                if (node == null || node.Parent == null)
                {
                    node = FoldersDrive.Nodes[0];
                }

                var nodes = node.Nodes;
                if (nodes.Count > 0)
                {
                    foreach (TreeNode subNode in nodes)
                    {
                        AddFileViewDriveItem(subNode.Text, Sage.FileDialog.StaticResources.FolderView_Literal, subNode.Name, $"{drive.Name}_Folder");
                    }
                }
                LoadFileViewDriveItems(drive, node);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Fetches the entries again by node Id (an empty Id for the root) and adds the non-folder
        /// ones accepted by the combo's filter, or all of them when no filter is selected.
        /// LoadFileViewDrive always passes a non-null node here.
        /// </summary>
        private void LoadFileViewDriveItems(IDrive drive, TreeNode node)
        {
            try
            {
                if (FileViewDrive.Visible)
                {
                    string id = node?.Name ?? String.Empty;
                    if (node.Parent == null)
                    {
                        id = String.Empty;
                    }
                    IFileDialogStructure fileDialogStructure = drive.GetStructure(id, true);

                    string path = GetDriveFolderFullPath(drive, node);

                    var filters = (IFilterExtensions)CmbFilter.SelectedItem;
                    foreach (IFileDialogStructure item in fileDialogStructure.FileDialogStructureList.Where(p => p.Type.ToLower() != "folder"))
                    {
                        if (filters == null || filters.IsFileFiltered(item.Name))
                        {
                            AddFileViewDriveItem(item.Name, Sage.FileDialog.StaticResources.FileView_Literal, item.Id, $"{drive.Name}_File");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The name and type cells are named so the paint code and IsDriveFolderItem can find them
        /// by key; Tag holds the drive Id that GoToDriveFolder matches against node names.
        /// </summary>
        private void AddFileViewDriveItem(string name, string type, string id, string imageKey)
        {
            var item = new ListViewItem(new String[] { name, type }, imageKey);
            item.SubItems[0].Name = "Column_Name";
            item.SubItems[1].Name = "Column_Type";
            item.Tag = id;
            FileViewDrive.Items.Add(item);
        }

        /// <summary>
        /// A null or root node gives the drive's full name; otherwise the root label plus a
        /// backslash in the tree path becomes FullDriveName. Example: with Drive_Literal "Docs" and
        /// FullDriveName "X:\", the tree path "Docs\Reports\Q1" gives "X:\Reports\Q1".
        /// </summary>
        private string GetDriveFolderFullPath(IDrive drive, TreeNode node)
        {
            if(node?.Parent != null)
            {
                return node.FullPath.Replace(drive.Drive_Literal + "\\", drive.FullDriveName);
            }
            return drive.FullDriveName;
        }

        /// <summary>
        /// Walks PathInformation.Directories one level per call, comparing node text
        /// case-insensitively and loading children lazily when a level is empty. It returns the
        /// deepest match, or null when the first level does not match. Example: for "Reports" then
        /// "Q1", a missing "Q1" returns the "Reports" node.
        /// </summary>
        private TreeNode SearchDriveFolderInNodes(IDrive drive, TreeNode parentNode, IPathInformation path, int level)
        {
            try
            {
                if(path.Directories.Length - 1 >= level)
                {
                    TreeNodeCollection nodes = null;
                    if (parentNode == null)
                    {
                        nodes = FoldersDrive.Nodes[0].Nodes;
                    }
                    else
                    {
                        nodes = parentNode.Nodes;
                    }
                    if (nodes.Count == 0)
                    {
                        LoadDriveItems(drive, parentNode);
                    }
                    if (nodes.Count > 0)
                    {
                        foreach (TreeNode node in nodes)
                        {
                            if (String.Compare(node.Text, path.Directories[level], true) == 0)
                            {
                                TreeNode node2 = SearchDriveFolderInNodes(drive, node, path, level + 1);
                                if (node2 == null)
                                {
                                    node2 = node;
                                }
                                return node2;
                            }
                        }
                        return null;
                    }
                    return null;
                }
                // Past the last directory, the node reached so far is the answer.
                return parentNode;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Selects path in the shell tree unless it is already selected, with or without a trailing
        /// backslash. Ordinary locations climb from path towards the root until the tree accepts a
        /// SelectedPath; Libraries find the matching library node first and then descend one
        /// subfolder at a time.
        /// </summary>
        private void SearchJamFolderInNodes(ShellFolder shellFolder, string path)
        {
            if(String.Compare(FoldersJam.SelectedPath, path, true) != 0 && String.Compare(FoldersJam.SelectedPath + "\\", path, true) != 0)
            {
                if (shellFolder != ShellFolder.Libraries)
                {
                    DirectoryInfo directoryInfo = null;
                    try
                    {
                        directoryInfo = new DirectoryInfo(path);
                        // A missing UNC path is an error immediately, and UNC paths with at least
                        // two backslashes get the network-specific message.
                        if(!directoryInfo.Exists && FileHelper.IsUNC(path))
                        {
                            throw new Exception("Couldn't connect to " + path);
                        }
                    }
                    catch(Exception ex)
                    {
                        if(FileHelper.IsUNC(path))
                        {
                            if (path.Where(x => x == '\\').Count() >= 2)
                            {
                                throw new Exception(StaticResources.NetworkCouldNotConnect(path));
                            }
                        }
                        throw ex;
                    }
                    // Tries the path and then each parent in turn; the first one the tree accepts
                    // (a non-blank SelectedPath) ends the climb, so selection lands on the nearest
                    // folder that can be shown.
                    while (directoryInfo.Parent != null)
                    {
                        path = directoryInfo.FullName;
                        FoldersJam.SelectedPath = path;
                        if (!String.IsNullOrWhiteSpace(FoldersJam.SelectedPath))
                        {
                            break;
                        }
                        directoryInfo = directoryInfo.Parent;
                    }
                }
                else
                {
                    ShellTreeNode rootShellTreeNode = null;
                    string sharedPath = null;
                    var subNodes = FoldersJam.RootNode.Nodes;
                    foreach (ShellTreeNode subNode in subNodes)
                    {
                        // A library node matches when its path is a prefix of path, or when path
                        // lies in a library folder whose last name ends that node's path.
                        if (path.StartsWith(subNode.FullPath, StringComparison.InvariantCultureIgnoreCase))
                        {
                            rootShellTreeNode = subNode;
                            break;
                        }
                        sharedPath = Libraries.FirstOrDefault(x =>
                        {
                            if (path.StartsWith(x, StringComparison.InvariantCultureIgnoreCase))
                            {
                                string folder = System.IO.Path.GetFileName(x);
                                return subNode.FullPath.EndsWith(folder);
                            }
                            return false;
                        });
                        if (sharedPath != null)
                        {
                            rootShellTreeNode = subNode;
                            break;
                        }
                    }

                    if (rootShellTreeNode != null)
                    {
                        FoldersJam.SelectedNode = rootShellTreeNode;
                        // Removes the node's path, or failing that the library folder, from the
                        // front so only the remaining segments are left. Example: node
                        // "C:\Lib\Docs" with path "C:\Lib\Docs\Work\A" leaves "\Work\A", that is
                        // "Work" and then "A".
                        string text = Regex.Replace(path, Regex.Escape(rootShellTreeNode.FullPath), "", RegexOptions.IgnoreCase);
                        if (!String.IsNullOrEmpty(sharedPath) && String.Compare(text, path, true) == 0)
                        {
                            text = Regex.Replace(path, Regex.Escape(sharedPath), "", RegexOptions.IgnoreCase);
                        }
                        if (!String.IsNullOrWhiteSpace(text))
                        {
                            foreach (string text1 in text.Split('\\').Where(x => x?.Trim().Length > 0))
                            {
                                string findFolder = String.Empty;
                                // Each segment's on-disk spelling is looked up among the root
                                // node's immediate subfolders; when none matches, the typed
                                // segment is used as it is.
                                foreach (string folder in Directory.GetDirectories(rootShellTreeNode.FullPath))
                                {
                                    string currentFolder = new DirectoryInfo(folder).Name;
                                    if (String.Compare(currentFolder, text1, true) == 0)
                                    {
                                        findFolder = currentFolder;
                                        break;
                                    }
                                }
                                if (String.IsNullOrEmpty(findFolder))
                                {
                                    findFolder = text1;
                                }
                                FoldersJam.SelectSubFolder(findFolder);
                                // If the selection is still the root after a step, the remaining
                                // segments are abandoned.
                                if (FoldersJam.SelectedNode.Equals(rootShellTreeNode))
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the name box from the list selection: SelectedFiles is rebuilt when any
        /// selected entry is a file, or when it is null. Several names appear quoted and
        /// space-separated, so a.txt and b.txt give "a.txt" "b.txt", each in double quotes.
        /// Selecting only folders keeps and shows the existing list.
        /// </summary>
        private void SetTxtFile()
        {
            try
            {
                bool createFiles = false;
                if (DialogType != DialogTypes.SaveDialog)
                {
                    TxtPath.Text = String.Empty;
                }
                if (FileViewDrive.Visible)
                {
                    foreach (ListViewItem item in FileViewDrive.SelectedItems)
                    {
                        if (!IsDriveFolderItem(item))
                        {
                            createFiles = true;
                            break;
                        }
                    }
                }
                else if (FileViewJam.Visible)
                {
                    foreach (ShellListItem item in FileViewJam.SelectedItems)
                    {
                        if (!item.IsFolder)
                        {
                            createFiles = true;
                            break;
                        }
                    }
                }
                if (createFiles || SelectedFiles == null)
                {
                    CreateSelectedFiles();
                }

                int count = SelectedFiles.Count;
                if (count > 1)
                {
                    TxtPath.Text = $@"""{String.Join(@""" """, SelectedFiles.ToArray())}""";
                }
                else if (count == 1)
                {
                    TxtPath.Text = SelectedFiles[0];
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Drive items contribute their text; shell items contribute the real file name with
        /// extension from FullPath, since the display text may hide it.
        /// </summary>
        private void CreateSelectedFiles()
        {
            SelectedFiles = new List<string>();
            if (FileViewDrive.Visible)
            {
                foreach (ListViewItem item in FileViewDrive.SelectedItems)
                {
                    if (!IsDriveFolderItem(item))
                    {
                        SelectedFiles.Add(item.Text);
                    }
                }
            }
            else if (FileViewJam.Visible)
            {
                foreach (ShellListItem item in FileViewJam.SelectedItems)
                {
                    if (!item.IsFolder)
                    {
                        PathInformation pathInformation = new PathInformation(item.FullPath, true);
                        SelectedFiles.Add(pathInformation.FileNameWithExtension);
                    }
                }
            }
        }

        /// <summary>
        /// Save mode: a blank name sets SelectedFiles to null. A name without an extension gains
        /// the extension of the selected filter's first pattern, unless that extension contains
        /// '*'. Example: "report" with "*.xlsx" becomes "report.xlsx", while "*.*" gives ".*" and
        /// leaves the name unchanged.
        /// </summary>
        private void CreateSelectedFile()
        {
            string path = TxtPath.Text.Trim();
            if (String.IsNullOrWhiteSpace(path))
            {
                SelectedFiles = null;
                return;
            }

            string extension = System.IO.Path.GetExtension(path);
            if (String.IsNullOrWhiteSpace(extension))
            {
                var filter = (IFilterExtensions)CmbFilter.SelectedItem;
                if (filter != null)
                {
                    extension = filter.Filters?[0] ?? filter.Filter;
                    extension = System.IO.Path.GetExtension(extension);
                    path = path + (extension?.Contains("*") == true ? "" : extension);
                }
            }

            SelectedFiles = new List<string> { path };
        }

		/// <summary>
		/// Binding sets the combo's items; the Description field is displayed and the Filter field
		/// is the value.
		/// </summary>
		private void SetFilter()
        {
            if (Filter == null || Filter.Count == 0)
            {
                Filter = FilterHelper.Parse(null, true);
            }

            CmbFilter.DataSource = Filter;
            CmbFilter.DisplayMember = "Description";
            CmbFilter.ValueMember = "Filter";
        }

        /// <summary>
        /// Save mode, for text containing '*': a Filter entry whose Contains accepts the text is
        /// selected in the combo (which refilters through SelectedIndexChanged). Otherwise an
        /// ad-hoc filter labelled "userFilter" becomes CurrentFilter and the visible list is
        /// reloaded.
        /// </summary>
        private void UpdateFilter()
        {
            string text = TxtPath.Text;
            var selectedFilter = Filter.FirstOrDefault(x => x.Contains(text));

            if (selectedFilter != null)
            {
                CurrentFilter = selectedFilter;
                CmbFilter.SelectedItem = selectedFilter;
            }
            else
            {
                if (text.Contains("*"))
                {
                    CurrentFilter = new FilterExtensions(text, "userFilter");
                    if (FileViewDrive.Visible)
                    {
                        IDrive drive = (IDrive)FoldersDrive.Tag;
                        TreeNode node = FoldersDrive.SelectedNode;
                        LoadFileViewDrive(drive, node);
                    }
                    else if (FileViewJam.Visible)
                    {
                        FileViewJam.FullRefresh();
                    }
                }
            }
        }

        /// <summary>
        /// The combo selection becomes CurrentFilter and FilterIndex stays one-based; the full
        /// refresh runs every item through FileViewJam_AddItem again.
        /// </summary>
        private void ApplyFilter()
        {
            var filter = (IFilterExtensions)CmbFilter.SelectedItem;
            FilterIndex = CmbFilter.SelectedIndex + 1;
            CurrentFilter = filter;
            FileViewJam.FullRefresh();
        }

        /// <summary>
        /// A blank save name throws, and BtnOk_Click shows the message. Path is always refreshed
        /// from the address bar. File dialogs need a path and at least one selected file; folder
        /// dialogs need only a path and clear SelectedFiles.
        /// </summary>
        private bool CheckPathAndSelectedFiles()
        {
            if (DialogType == DialogTypes.SaveDialog && String.IsNullOrWhiteSpace(TxtPath.Text))
            {
                throw new Exception(Sage.FileDialog.StaticResources.Save_File_Empty);
            }

            Path = TxtAddressBar.Text;

            if (DialogType != DialogTypes.FolderDialog)
            {
                return !String.IsNullOrWhiteSpace(Path) && SelectedFiles != null && SelectedFiles.Count > 0;
            }

            SelectedFiles = null;
            return !String.IsNullOrWhiteSpace(Path);
        }

        /// <summary>
        /// Marshals to the UI thread; a blank bar is ignored. A changed text (compared
        /// case-insensitively), or refresh set to true, navigates through SetInitialDrive: on
        /// failure a warning is shown and the bar reverts to Path, on success Path takes the new
        /// text. Unchanged text only moves focus to the visible tree.
        /// </summary>
        private void CheckTxtAddressBar(bool refresh = false)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<bool>(CheckTxtAddressBar), new object[] { refresh });
            }
            else
            {
                if (String.IsNullOrWhiteSpace(TxtAddressBar.Text))
                {
                    return;
                }

                if (refresh || String.Compare(Path, TxtAddressBar.Text, true) != 0)
                {
                    string itemEscapePath = TxtAddressBar.Text;

                    if (SetInitialDrive(itemEscapePath) == null)
                    {
                        SetMessageToast(_messageToastInfo, null);
                        SetMessageToast(_messageToastWarning, StaticResources.NotAuthorized_Literal(itemEscapePath));

                        TxtAddressBar.Text = Path;
                        TxtAddressBar.Focus();
                        TxtAddressBar.SelectionStart = TxtAddressBar.SelectionLength;
                    }
                    else
                    {
                        Path = TxtAddressBar.Text;
                    }
                }
                else
                {
                    if (FoldersDrive.Visible)
                    {
                        FoldersDrive.Focus();
                    }
                    else
                    {
                        FoldersJam.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Loads a drive node's children and list under a connecting toast, and shows the given
        /// path or the node's computed path in the address bar. The finally block tags the node
        /// "opened" even after an error, so in folder mode AfterSelect will not reload it until it
        /// is tagged "reload".
        /// </summary>
        private void OpenFolderDriveNode(TreeNode node, String path = null)
        {
            IDrive drive = null;
            try
            {
                SetCursor(Cursors.WaitCursor);

                drive = (IDrive)FoldersDrive.Tag;
                string text = path == null ? GetDriveFolderFullPath(drive, node) : path;
                SetMessageToast(_messageToastWarning, null);
                SetMessageToast(_messageToastInfo, StaticResources.Connecting_Literal(text));
                LoadDriveItem(drive, node);

                TxtAddressBar.Text = text;
            }
            catch (Exception ex)
            {
                string message = DriveExceptionHelper.Parse(ex, drive);
                SetMessageToast(_messageToastInfo, null);
                SetMessageToast(_messageToastWarning, message);
            }
            finally
            {
                SetCursor(Cursors.Default);
                SetMessageToast(_messageToastInfo, null);
                Path = TxtAddressBar.Text;
                node.Tag = "opened";
            }
        }

        /// <summary>
        /// Creates a folder under the current location, obeying the folder-menu rules even from the
        /// list. Shell folders are created on the selected tree node; drive folders go through
        /// DriveFolder.FolderCreate. folderView true then selects the new folder in the tree, and
        /// false reloads the node and selects the new item in the list.
        /// </summary>
        private void NewFolder(bool folderView = true)
        {
            try
            {
                if (!IsContextMenuStripFoldersItemEnabled(toolStripMenuItemAddFolder))
                {
                    return;
                }
                // Returns null when no location is selected; otherwise the modal form comes back
                // and only DialogResult.OK goes on.
                FolderManagementForm form = ShowFolderManagement(FolderManagementTypes.New);
                if (form?.DialogResult == DialogResult.OK)
                {
                    string path = System.IO.Path.Combine(form.ParentPath, form.FolderName);

                    SetCursor(Cursors.WaitCursor);
                    SetMessageToast(_messageToastInfo, StaticResources.CreatingFolder_Literal(path));
                    SetMessageToast(_messageToastWarning, null);

                    if (form.Drive == null)
                    {
                        ShellTreeNode node = FoldersJam.SelectedNode;
                        node.CreateFolder(form.FolderName);
                        node.Refresh(true);

                        if (folderView)
                        {
                            SearchJamFolderInNodes(FoldersJam.RootedAt, path);
                        }
                    }
                    else
                    {
                        IDrive drive = form.Drive;
                        if (drive.DriveFolder.FolderCreate(path))
                        {
                            TreeNode node = FoldersDrive.SelectedNode;

                            if (folderView)
                            {
                                OpenFolderDriveNode(node, path);

                                IPathInformation pathInformation = new PathInformation(path, false);
                                // After OpenFolderDriveNode reloads the children, the new node is
                                // located from the full path, starting at the drive root.
                                TreeNode nodeFolder = SearchDriveFolderInNodes(drive, null, pathInformation, 0);
                                FoldersDrive.SelectedNode = nodeFolder;
                            }
                            else
                            {
                                // Reselecting through ReloadDriveItem fills the list, and the new
                                // folder is then selected there by its text.
                                ReloadDriveItem(node);

                                string text = System.IO.Path.GetFileName(path);
                                ListViewItem itemFolder = FileViewDrive.FindItemWithText(text);
                                if(itemFolder != null)
                                {
                                    itemFolder.Selected = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                SetMessageToast(_messageToastInfo, null);
                SetMessageToast(_messageToastWarning, message);
            }
            finally
            {
                SetCursor(Cursors.Default);
                SetMessageToast(_messageToastInfo, null);
            }
        }

        /// <summary>
        /// Renames the selected tree folder. form.ParentPath is the address bar, that is the folder
        /// itself, so its parent directory joined with the new name forms the display path.
        /// Example: "C:\Data\Old" renamed to "New" shows "C:\Data\New".
        /// </summary>
        private void RenameFolder()
        {
            try
            {
                if (!IsContextMenuStripFoldersItemEnabled(toolStripMenuItemRenameFolder))
                {
                    return;
                }
                FolderManagementForm form = ShowFolderManagement(FolderManagementTypes.Rename);
                if (form?.DialogResult == DialogResult.OK)
                {
                    string path = System.IO.Path.Combine(FileHelper.ParsePath(System.IO.Path.GetDirectoryName(form.ParentPath)), form.FolderName);

                    SetCursor(Cursors.WaitCursor);
                    SetMessageToast(_messageToastInfo, StaticResources.RenamingFolder_Literal(path));
                    SetMessageToast(_messageToastWarning, null);

                    if (form.Drive == null)
                    {
                        ShellTreeNode node = FoldersJam.SelectedNode;
                        node.Rename(form.FolderName);
                        node.Refresh(true);
                        FoldersJam.SelectedNode = node;
                    }
                    else
                    {
                        IDrive drive = form.Drive;
                        if (drive.DriveFolder.FolderRename(form.ParentPath, form.FolderName))
                        {
                            TreeNode node = FoldersDrive.SelectedNode;
                            node.Text = form.FolderName;
                            FoldersDrive.SelectedNode = node;
                            string newPath = GetDriveFolderFullPath(drive, node);
                            TxtAddressBar.Text = newPath;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                SetMessageToast(_messageToastInfo, null);
                SetMessageToast(_messageToastWarning, message);
            }
            finally
            {
                SetCursor(Cursors.Default);
                SetMessageToast(_messageToastInfo, null);
            }
        }

        /// <summary>
        /// Deletes the selected tree folder: shell locations go through the tree's shell "delete"
        /// command (confirmed in FoldersJam_BeforeInvokeCommandOnSelected), and drive locations
        /// need a non-root node, a confirmation and DriveFolder.FolderDelete, after which the
        /// parent is reloaded.
        /// </summary>
        private void DeleteFolder()
        {
            try
            {
                if (!IsContextMenuStripFoldersItemEnabled(toolStripMenuItemDeleteFolder))
                {
                    return;
                }
                Button button = SidemenuPanel.SelectedButton;

                if (button == null)
                {
                    return;
                }

                IDrive drive = null;
                TreeNode selectedNode = null;
                if (button.Tag is ShellFolder)
                {
                    // The shell command is issued from a task that marshals back to the UI thread,
                    // so this handler returns first; CurrentTask holds the form open until the
                    // command has run.
                    CurrentTask = Task.Factory.StartNew(() =>
                    {
                        var method = new Action(() =>
                        {
                            FoldersJam.InvokeCommandOnSelected("delete");
                        });
                        ExecuteMethod(method);
                    });
                    return;
                }
                else if (button.Tag is IDrive)
                {
                    drive = (IDrive)button.Tag;
                    selectedNode = FoldersDrive.SelectedNode;
                }

                if (selectedNode == null || selectedNode.Parent == null)
                {
                    return;
                }

                // The menu is closed before the confirmation box so it does not stay open behind
                // it.
                contextMenuStripFolders.Close();
                var path = TxtAddressBar.Text;

                if (MessageBox.Show(string.Format(StaticResources.RemoveFolder_Question, path), StaticResources.RemoveFolder_Literal, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    SetCursor(Cursors.WaitCursor);
                    SetMessageToast(_messageToastInfo, StaticResources.DeletingFolder_Literal(path));
                    SetMessageToast(_messageToastWarning, null);

                    if (drive == null)
                    {
                        TreeNode parentNode = selectedNode.Parent;
                        Directory.Delete(path, true);
                        selectedNode.Remove();

                        FoldersJam.SelectedNode = (ShellTreeNode)parentNode;
                    }
                    else
                    {
                        if (drive.DriveFolder.FolderDelete(path))
                        {
                            TreeNode parentNode = selectedNode.Parent;
                            ReloadDriveItem(parentNode);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                SetMessageToast(_messageToastInfo, null);
                SetMessageToast(_messageToastWarning, message);
            }
            finally
            {
                SetCursor(Cursors.Default);
                SetMessageToast(_messageToastInfo, null);
            }
        }

        /// <summary>
        /// Opens the new-folder or rename form for the tree, bound to the drive when the location
        /// is an IDrive. ParentPath is the address bar, and a rename prefills the selected node's
        /// text. It returns null when there is no location or, for a rename, no node; otherwise it
        /// returns the form after ShowDialog even if the user cancelled.
        /// </summary>
        private FolderManagementForm ShowFolderManagement(FolderManagementTypes folderManagementType)
        {
            Button button = SidemenuPanel.SelectedButton;

            if (button == null)
            {
                return null;
            }

            FolderManagementForm form = null;
            TreeNode selectedNode = null;
            if (button.Tag is ShellFolder)
            {
                form = new FolderManagementForm();
                selectedNode = FoldersJam.SelectedNode;
            }
            else if (button.Tag is IDrive)
            {
                form = new FolderManagementForm((IDrive)button.Tag);
                selectedNode = FoldersDrive.SelectedNode;
            }

            if (form == null)
            {
                return null;
            }

            form.ParentPath = TxtAddressBar.Text;
            if (folderManagementType == FolderManagementTypes.Rename)
            {
                if (selectedNode == null)
                {
                    return null;
                }
                form.FolderName = selectedNode.Text;
            }
            form.Font = Font;
            form.FolderManagementType = folderManagementType;
            form.TopMost = this.TopMost;
            form.ShowDialog();

            return form;
        }

        /// <summary>
        /// List counterpart for renaming a folder item: the name is prefilled from the item text
        /// and the current folder becomes ParentPath.
        /// </summary>
        private FolderManagementForm ShowFolderManagement_Rename(ListViewItem item)
        {
            if (item == null)
            {
                return null;
            }

            Button button = SidemenuPanel.SelectedButton;

            if (button == null)
            {
                return null;
            }

            FolderManagementForm form = null;
            if (button.Tag is ShellFolder)
            {
                form = new FolderManagementForm();
            }
            else if (button.Tag is IDrive)
            {
                form = new FolderManagementForm((IDrive)button.Tag);
            }

            if (form == null)
            {
                return null;
            }

            form.ParentPath = TxtAddressBar.Text;
            form.FolderName = item.Text;
            form.Font = Font;
            form.FolderManagementType = FolderManagementTypes.Rename;
            form.TopMost = this.TopMost;
            form.ShowDialog();

            return form;
        }

        /// <summary>
        /// List counterpart for renaming a file item; callers check DialogResult on the returned
        /// form.
        /// </summary>
        private FileManagementForm ShowFileManagement_Rename(ListViewItem item)
        {
            if (item == null)
            {
                return null;
            }

            Button button = SidemenuPanel.SelectedButton;

            if (button == null)
            {
                return null;
            }

            FileManagementForm form = null;
            if (button.Tag is ShellFolder)
            {
                form = new FileManagementForm();
            }
            else if (button.Tag is IDrive)
            {
                form = new FileManagementForm((IDrive)button.Tag);
            }

            if (form == null)
            {
                return null;
            }

            form.ParentPath = TxtAddressBar.Text;
            form.FileName = item.Text;
            form.Font = Font;
            form.FileManagementType = FileManagementTypes.Rename;
            form.TopMost = this.TopMost;
            form.ShowDialog();

            return form;
        }

        /// <summary>
        /// Expands only nodes that have children; AfterExpand is detached around the call so a
        /// programmatic expand does not call ReloadDriveItem and start another load.
        /// </summary>
        private void ExpandDriveItem(TreeNode node)
        {
            if (node?.Nodes.Count > 0)
            {
                FoldersDrive.AfterExpand -= FoldersDrive_AfterExpand;
                node.Expand();
                FoldersDrive.AfterExpand += FoldersDrive_AfterExpand;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Clearing the selection first makes AfterSelect fire even when node was already selected,
        /// and the "reload" tag forces the load in folder mode too.
        /// </summary>
        private void ReloadDriveItem(TreeNode node)
        {
            FoldersDrive.SelectedNode = null;
            node.Tag = "reload";
            FoldersDrive.SelectedNode = node;
        }

        /// <summary>
        /// Renames the first selected list entry. Folders move with Directory.Move, or with
        /// DriveFolder.FolderRename on drives, where the matching tree child is renamed too, or the
        /// node reloaded when none matches. Files move with File.Move using the real name from
        /// FullPath, or with DriveFile.FileRename.
        /// </summary>
        private void RenameFolderOrFile()
        {
            try
            {
                ListView.SelectedListViewItemCollection items = GetFileViewSelectedItems();

                if (items.Count == 0)
                {
                    return;
                }
                if (IsDriveFolderItem(items[0]))
                {
                    FolderManagementForm form = ShowFolderManagement_Rename(items[0]);
                    if (form?.DialogResult == DialogResult.OK)
                    {
                        string path = System.IO.Path.Combine(form.ParentPath, form.FolderName);

                        SetCursor(Cursors.WaitCursor);
                        SetMessageToast(_messageToastInfo, StaticResources.RenamingFolder_Literal(path));
                        SetMessageToast(_messageToastWarning, null);

                        if (form.Drive == null)
                        {
                            string itemName = items[0].Text;
                            Directory.Move(System.IO.Path.Combine(form.ParentPath, itemName), path);
                            items[0].Text = form.FolderName;
                        }
                        else
                        {
                            IDrive drive = form.Drive;
                            string itemName = items[0].Text;
                            string origPath = System.IO.Path.Combine(form.ParentPath, itemName);
                            if (drive.DriveFolder.FolderRename(origPath, form.FolderName))
                            {
                                items[0].Text = form.FolderName;
                                TreeNode node = SearchDriveFolderFromSelectedNode(itemName);
                                if (node != null)
                                {
                                    node.Text = form.FolderName;
                                }
                                else
                                {
                                    node = FoldersDrive.SelectedNode;
                                    ReloadDriveItem(node);
                                }
                            }
                        }
                    }
                }
                else
                {
                    FileManagementForm form = ShowFileManagement_Rename(items[0]);
                    if (form?.DialogResult == DialogResult.OK)
                    {
                        string path = System.IO.Path.Combine(form.ParentPath, form.FileName);

                        SetCursor(Cursors.WaitCursor);
                        SetMessageToast(_messageToastInfo, StaticResources.RenamingFile_Literal(path));
                        SetMessageToast(_messageToastWarning, null);

                        if (form.Drive == null)
                        {
                            string itemName = items[0] is ShellListItem ? System.IO.Path.GetFileName(((ShellListItem)items[0]).FullPath) : items[0].Text;
                            File.Move(System.IO.Path.Combine(form.ParentPath, itemName), path);
                            items[0].Text = form.FileName;
                        }
                        else
                        {
                            IDrive drive = form.Drive;
                            string itemName = items[0].Text;
                            string origPath = System.IO.Path.Combine(form.ParentPath, itemName);
                            if (drive.DriveFile.FileRename(origPath, form.FileName))
                            {
                                items[0].Text = form.FileName;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                SetMessageToast(_messageToastInfo, null);
                SetMessageToast(_messageToastWarning, message);
            }
            finally
            {
                SetCursor(Cursors.Default);
                SetMessageToast(_messageToastInfo, null);
            }
        }

        /// <summary>
        /// The drive list confirms and deletes here; the shell list receives a shell delete
        /// command, which FileViewJam_BeforeInvokeCommandOnSelected intercepts for confirmation.
        /// </summary>
        private bool DeleteFoldersAndOrFiles()
        {
            if(FileViewDrive.Visible)
            {
                return PerformDeleteFoldersAndOrFiles();
            }
            FileViewJam.InvokeCommandOnSelected("delete");
            return true;
        }

        /// <summary>
        /// Confirms and performs a list delete. For shell locations it returns true at once when
        /// the forceDelete marker is set or the item's drive has no recycle bin, leaving the
        /// shell's own handling in place. Drive items are deleted one by one, each removing its
        /// list entry and matching tree child, and the node is then reloaded.
        /// </summary>
        private bool PerformDeleteFoldersAndOrFiles()
        {
            try
            {
                ListView.SelectedListViewItemCollection items = GetFileViewSelectedItems();

                if (items.Count == 0)
                {
                    return false;
                }

                Button button = SidemenuPanel.SelectedButton;

                if (button == null)
                {
                    return false;
                }

                IDrive drive = null;
                if(items != null && button != null)
                {
                    if (button.Tag is ShellFolder)
                    {
                        if (FileViewJam.Tag != null)
                        {
                            return true;
                        }
                        if (items[0] is ShellListItem && !RecycledBinHelper.DriveHasRecycleBin(((ShellListItem)items[0]).FullPath))
                        {
                            return true;
                        }
                    }
                    else if (button.Tag is IDrive)
                    {
                        drive = (IDrive)button.Tag;
                    }
                }

                contextMenuStripFiles.Close();
                string path = TxtAddressBar.Text;

                var message = "";
                var text = "";
                // One item names its full path in the question; several get a generic question and
                // a toast naming the folder.
                if (items.Count == 1)
                {
                    string currentPath = System.IO.Path.Combine(path, items[0].Text);
                    if (IsDriveFolderItem(items[0]))
                    {
                        message = string.Format(StaticResources.RemoveFolder_Question, currentPath);
                        text = StaticResources.DeletingFolder_Literal(currentPath);
                    }
                    else
                    {
                        message = string.Format(StaticResources.RemoveFile_Question, currentPath);
                        text = StaticResources.DeletingFile_Literal(currentPath);
                    }
                }
                else
                {
                    message = $"{StaticResources.RemoveFoldersAndOrFiles_Question}";
                    text = StaticResources.RemovingFoldersAndOrFiles_Literal(path);
                }
                var result = MessageBox.Show(message, StaticResources.RemoveFoldersAndOrFiles_Literal, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    SetCursor(Cursors.WaitCursor);
                    SetMessageToast(_messageToastInfo, text);
                    SetMessageToast(_messageToastWarning, null);

                    if (drive != null)
                    {
                        foreach(ListViewItem item in items)
                        {
                            if (IsDriveFolderItem(item))
                            {
                                string finalPath = System.IO.Path.Combine(path, item.Text);
                                SetMessageToast(_messageToastInfo, StaticResources.DeletingFolder_Literal(finalPath));
                                if (drive.DriveFolder.FolderDelete(finalPath))
                                {
                                    FileViewDrive.Items.Remove(item);
                                    TreeNode node = SearchDriveFolderFromSelectedNode(item.Text);
                                    if (node != null)
                                    {
                                        FoldersDrive.Nodes.Remove(node);
                                    }
                                }
                            }
                            else
                            {
                                string finalPath = System.IO.Path.Combine(path, item.Text);
                                SetMessageToast(_messageToastInfo, StaticResources.DeletingFile_Literal(finalPath));
                                if (drive.DriveFile.FileDelete(finalPath))
                                {
                                    FileViewDrive.Items.Remove(item);
                                }
                            }
                        }
                        TreeNode node1 = FoldersDrive.SelectedNode;
                        if (node1 != null)
                        {
                            ReloadDriveItem(node1);
                        }
                    }
                    else
                    {
                        // The marker lets the reissued shell delete pass through the interceptor,
                        // and it is cleared straight after.
                        FileViewJam.Tag = "forceDelete";
                        FileViewJam.InvokeCommandOnSelected("delete");
                        FileViewJam.Tag = null;
                    }
                }

                return result == DialogResult.OK;
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                SetMessageToast(_messageToastInfo, null);
                SetMessageToast(_messageToastWarning, message);
                return false;
            }
            finally
            {
                SetCursor(Cursors.Default);
                SetMessageToast(_messageToastInfo, null);
            }
        }

        /// <summary>
        /// Returns the selection of whichever list is visible, checking the drive list first, or
        /// null when neither is visible.
        /// </summary>
        private ListView.SelectedListViewItemCollection GetFileViewSelectedItems()
        {
            ListView.SelectedListViewItemCollection items = null;
            if (FileViewDrive.Visible)
            {
                items = FileViewDrive.SelectedItems;
            }
            else if (FileViewJam.Visible)
            {
                items = FileViewJam.SelectedItems;
            }
            return items;
        }

        /// <summary>
        /// A selected folder item selects the child node whose Name equals the item's Tag (the
        /// drive Id), and AfterSelect loads it; a file item updates the name box.
        /// </summary>
        private void GoToDriveFolder()
        {
            if (FileViewDrive.SelectedItems.Count > 0)
            {
                ListViewItem item = FileViewDrive.SelectedItems[0];
                if (IsDriveFolderItem(item))
                {
                    TreeNode node = FoldersDrive.SelectedNode;
                    if (node == null || node.Parent == null)
                    {
                        node = FoldersDrive.Nodes[0];
                    }
                    foreach (TreeNode nodeFolder in node.Nodes)
                    {
                        if (nodeFolder.Name == (string)item.Tag)
                        {
                            FoldersDrive.SelectedNode = nodeFolder;
                        }
                    }
                }
                else
                {
                    SetTxtFile();
                }
            }
        }

        /// <summary>
        /// Moves the selection up one level; the root has no parent and stays selected.
        /// </summary>
        private void GoBackDriveFolder()
        {
            TreeNode node = FoldersDrive.SelectedNode;
            if (node.Parent != null)
            {
                FoldersDrive.SelectedNode = node.Parent;
            }
        }

        /// <summary>
        /// Shell items report IsFolder directly; drive items count as folders when their
        /// Column_Type text equals the folder label, compared case-insensitively.
        /// </summary>
        private bool IsDriveFolderItem(ListViewItem item)
        {
            if (item is ShellListItem)
            {
                return (item as ShellListItem).IsFolder;
            }
            return String.Compare(item.SubItems["Column_Type"].Text, Sage.FileDialog.StaticResources.FolderView_Literal, true) == 0;
        }

        /// <summary>
        /// Finds the selected node's child with the given text, ignoring case, or null.
        /// </summary>
        private TreeNode SearchDriveFolderFromSelectedNode(String folder)
        {
            foreach (TreeNode node in FoldersDrive.SelectedNode.Nodes)
            {
                if (String.Compare(node.Text, folder, true) == 0)
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// Save mode only: a local path asks for Yes before overwriting, and a missing file with
        /// CheckFileExists set blocks OK. Cloud-folder paths in the drive view run the same checks
        /// through the drive's IDriveFile. Any other case returns true.
        /// </summary>
        private bool CheckOverwriteExistingFile()
        {
            if (DialogType == DialogTypes.SaveDialog)
            {
                string path = System.IO.Path.Combine(Path, SelectedFiles[0]);
                if(!FileHelper.IsCloudFolder(path))
                {
                    if (File.Exists(path))
                    {
                        return MessageBox.Show(StaticResources.FileExists_Question(path), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                    }
                    if (CheckFileExists)
                    {
                        MessageBox.Show(StaticResources.FileNotExists_Question(path), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                }
                else if (FoldersDrive.Visible)
                {
                    IDriveFile driveFile = ((IDrive)FoldersDrive.Tag)?.DriveFile;
                    if(driveFile != null)
                    {
                        if (driveFile.FileExists(path))
                        {
                            return MessageBox.Show(StaticResources.FileExists_Question(path), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                        }
                        if (CheckFileExists)
                        {
                            MessageBox.Show(StaticResources.FileNotExists_Question(path), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Paths are stored upper-cased and at most once; lookups elsewhere ignore case.
        /// </summary>
        private void AddDriveNotShown(ShellTreeNode node)
        {
            var text = node.FullPath.ToUpper();
            var list = DrivesNotShown;
            if (!list.Contains(text))
            {
                list.Add(text);
            }
        }

        private void DisableTxtAddressBarAutoComplete()
        {
            TxtAddressBar.AutoCompleteSource = AutoCompleteSource.None;
            TxtAddressBar.AutoCompleteMode = AutoCompleteMode.None;
        }

        /// <summary>
        /// With system drives added and the network allowed, the address bar suggests real
        /// file-system directories; otherwise it uses the custom list built by
        /// SetTxtAddressBarAutoCompleteCustomSource.
        /// </summary>
        private void EnableTxtAddressBarAutoComplete()
        {
            if (_systemDrivesAdded && AllowNetwork)
            {
                TxtAddressBar.AutoCompleteSource = AutoCompleteSource.FileSystemDirectories;
                TxtAddressBar.AutoCompleteMode = AutoCompleteMode.Suggest;
            }
            else
            {
                TxtAddressBar.AutoCompleteSource = AutoCompleteSource.CustomSource;
                TxtAddressBar.AutoCompleteMode = AutoCompleteMode.Suggest;
            }
        }

        /// <summary>
        /// Rebuilds the custom suggestion list for the folder part of the typed path, but only when
        /// that path lies in an allowed space: an allowed drive, the desktop, a library, or UNC
        /// with the network allowed; cloud drive paths never count. Library paths suggest only
        /// library or desktop subfolders, and desktop paths only desktop or library subfolders.
        /// </summary>
        private void SetTxtAddressBarAutoCompleteCustomSource()
        {
            if (!AutoComplete)
            {
                DisableTxtAddressBarAutoComplete();
                return;
            }

            if (TxtAddressBar.AutoCompleteSource == AutoCompleteSource.CustomSource)
            {
                AutoCompleteStringCollection items = TxtAddressBar.AutoCompleteCustomSource;

                try
                {
                    var path = TxtAddressBar.Text;
                    bool check = IsAllowedDrive(path);
                    bool shared = false;
                    bool checkDesktop = false;
                    if (!check && AllowDesktop && path.StartsWith(DesktopDirectory, StringComparison.InvariantCultureIgnoreCase))
                    {
                        check = true;
                        checkDesktop = true;
                    }
                    if(!check && AllowLibrary && Libraries.FirstOrDefault(x => path.StartsWith(x, StringComparison.InvariantCultureIgnoreCase)) != null)
                    {
                        check = true;
                        shared = true;
                    }
                    if (!check && AllowNetwork && FileHelper.IsUNC(path))
                    {
                        check = true;
                    }
                    if(check && FileHelper.IsCloudDrive(path))
                    {
                        check = false;
                    }
                    if (check)
                    {
                        // The folder part runs up to the last backslash. Example: "C:\Pro" gives
                        // "C:\", and while "C:\Prog" keeps the same folder part the cached Tag
                        // skips the rebuild.
                        int index = path.LastIndexOf("\\");
                        var path1 = index > 0 ? path.Substring(0, index + 1) : "";
                        if(TxtAddressBar.Tag != null && String.Compare((string)TxtAddressBar.Tag, path1, true) == 0)
                        {
                            return;
                        }
                        TxtAddressBar.Tag = path1;
                        
                        if (String.IsNullOrWhiteSpace(path1))
                        {
                            items = null;
                        }
                        else
                        {
                            DirectoryInfo directoryInfo = new DirectoryInfo(path1);
                            if (directoryInfo.Exists)
                            {
                                items = new AutoCompleteStringCollection();

                                foreach (DirectoryInfo subDirectoryInfo in directoryInfo.EnumerateDirectories())
                                {
                                    var fullPath = subDirectoryInfo.FullName;
                                    if (!shared || Libraries.FirstOrDefault(x => fullPath.StartsWith(x, StringComparison.InvariantCultureIgnoreCase)) != null || (AllowDesktop && fullPath.StartsWith(DesktopDirectory, StringComparison.InvariantCultureIgnoreCase)))
                                    {
                                        if(!checkDesktop || fullPath.StartsWith(DesktopDirectory, StringComparison.InvariantCultureIgnoreCase) || (AllowLibrary && Libraries.FirstOrDefault(x => fullPath.StartsWith(x, StringComparison.InvariantCultureIgnoreCase)) != null))
                                        {
                                            items.Add(fullPath);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch
                {
                    // Any I/O error leaves the address bar with no suggestions instead of failing
                    // the keystroke.
                    items = null;
                }
                TxtAddressBar.AutoCompleteCustomSource = items;
            }
        }

        /// <summary>
        /// Repaints the form one second later from a worker task, without blocking the UI thread.
        /// </summary>
        private void SleepAndInvalidate()
        {
            Task.Factory.StartNew(() =>
            {
                Thread.Sleep(1000);
                this.Invalidate();
            });
        }

        /// <summary>
        /// Menu rules: in the drive tree, rename and delete need a non-root node. In the shell
        /// tree, Desktop allows rename below the root, Network needs level above 1 to add and above
        /// 2 to rename, and other roots need above 0 and above 1. Example: under Computer, "C:\"
        /// (level 1) can add but not rename, while "C:\Data" (level 2) can do both. Delete always
        /// follows rename.
        /// </summary>
        private void CheckContextMenuStripFoldersItemsEnabled()
        {
            bool add = SidemenuPanel.SelectedButton != null;
            bool rename = false;
            if (FoldersDrive.Visible)
            {
                rename = FoldersDrive.SelectedNode?.Parent != null;
            }
            else if (FoldersJam.Visible)
            {
                ShellFolder specialFolder = FoldersJam.RootedAt;
                var node = FoldersJam.SelectedNode;
                if (specialFolder == ShellFolder.MyDesktop)
                {
                    rename = node?.Parent != null;
                }
                else if (specialFolder == ShellFolder.Network)
                {
                    add &= ((TreeNode)node)?.Level > 1;
                    rename = ((TreeNode)node)?.Level > 2;
                }
                else
                {
                    add &= ((TreeNode)node)?.Level > 0;
                    rename = ((TreeNode)node)?.Level > 1;
                }
            }
            toolStripMenuItemAddFolder.Enabled = add;
            toolStripMenuItemRenameFolder.Enabled = rename;
            toolStripMenuItemDeleteFolder.Enabled = rename;
        }

        /// <summary>
        /// Recomputes before reading, so keyboard shortcuts and toolbar buttons obey the same rules
        /// as the menu.
        /// </summary>
        private bool IsContextMenuStripFoldersItemEnabled(ToolStripMenuItem item)
        {
            CheckContextMenuStripFoldersItemsEnabled();
            return item.Enabled;
        }

        /// <summary>
        /// Zips the selected list entries into the current folder, splitting them into folder and
        /// file names (shell file names taken from FullPath). A single item suggests its own name,
        /// while several leave naming to FolderFileClientManager. A blank result counts as
        /// cancelled. The new archive is then selected, directly or through SelectingItem once a
        /// refresh adds it.
        /// </summary>
        private void ZipFoldersAndOrFiles()
        {
            string zipUniqueFileName = null;

            try
            {
                ListView.SelectedListViewItemCollection items = GetFileViewSelectedItems();

                if (items.Count == 0)
                {
                    return;
                }

                Button button = SidemenuPanel.SelectedButton;

                if (button == null)
                {
                    return;
                }

                List<string> files = new List<string>();
                List<string> folders = new List<string>();
                if (items != null)
                {
                    foreach (ListViewItem item in items)
                    {
                        if (IsDriveFolderItem(item))
                        {
                            folders.Add(item.Text);
                        }
                        else
                        {
                            string text = item is ShellListItem ? System.IO.Path.GetFileName(((ShellListItem)item).FullPath) : item.Text;
                            files.Add(text);
                        }
                    }
                }
                else
                {
                    return;
                }

                string path = TxtAddressBar.Text;
                zipUniqueFileName = GetZipUniqueFileName(items);

                contextMenuStripFiles.Close();
                SetCursor(Cursors.WaitCursor);
                Application.DoEvents();
                // Zipping blocks the shell list from filling while the archive is written; the
                // finally block clears it again along with SelectingItem.
                Zipping = true;
                SetMessageToast(_messageToastWarning, null);

                if (button.Tag is ShellFolder)
                {
                    FolderFileClientManager fClient = new FolderFileClientManager();
                    zipUniqueFileName = fClient.Zip(path, files, folders, path, zipUniqueFileName, true, false, new Action<String>(text => SetMessageToast(_messageToastInfo, text)));
                    if(String.IsNullOrWhiteSpace(zipUniqueFileName))
                    {
                        throw new Exception(StaticResources.ZipCancelled_Literal(zipUniqueFileName));
                    }
                    SetMessageToast(_messageToastInfo, StaticResources.ZipDone_Literal(zipUniqueFileName));
                    string itemName = System.IO.Path.GetFileName(zipUniqueFileName);
                    // If the archive is not listed yet, SelectingItem marks it and Zipping is
                    // lowered before SmartRefresh, so FileViewJam_AddItem accepts it and selects
                    // it.
                    if (SelectFileViewItem(FileViewJam, itemName) == null)
                    {
                        SelectingItem = zipUniqueFileName;
                        Zipping = false;
                        FileViewJam.SmartRefresh();
                    }
                }
                else if (button.Tag is IDrive)
                {
                    IDrive drive = (IDrive)button.Tag;
                    FolderFileClientManager fClient = new FolderFileClientManager();
                    // For drive locations the manager is limited to this drive and given its
                    // credentials.
                    fClient.AllowedDrives = new string[] { drive.DriveNameWithoutColon };
                    fClient.Credentials = new ICredentials[] { drive.Credentials };
                    zipUniqueFileName = fClient.Zip(path, files, folders, path, zipUniqueFileName, true, false, new Action<String>(text => SetMessageToast(_messageToastInfo, text)));
                    if (String.IsNullOrWhiteSpace(zipUniqueFileName))
                    {
                        throw new Exception(StaticResources.ZipCancelled_Literal(zipUniqueFileName));
                    }
                    TreeNode node = FoldersDrive.SelectedNode;
                    if (node != null)
                    {
                        ReloadDriveItem(node);
                        SetMessageToast(_messageToastInfo, StaticResources.ZipDone_Literal(zipUniqueFileName));
                        string itemName = System.IO.Path.GetFileName(zipUniqueFileName);
                        SelectFileViewItem(FileViewDrive, itemName);
                    }
                }
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                SetMessageToast(_messageToastInfo, null);
                SetMessageToast(_messageToastWarning, message);
            }
            finally
            {
                SetCursor(Cursors.Default);
                Zipping = false;
                SelectingItem = null;
            }
        }

        /// <summary>
        /// Extracts one selected archive into a sibling folder named after it without the
        /// extension. Example: "C:\Data\pack.zip" extracts into "C:\Data\pack". The result is
        /// selected in the list afterwards, and a false return from Unzip is treated as cancelled.
        /// </summary>
        private void UnzipFoldersAndOrFiles()
        {
            try
            {
                ListView.SelectedListViewItemCollection items = GetFileViewSelectedItems();

                if (items.Count == 0)
                {
                    return;
                }

                Button button = SidemenuPanel.SelectedButton;

                if (button == null)
                {
                    return;
                }

                IDrive drive = null;

                contextMenuStripFiles.Close();
                SetCursor(Cursors.WaitCursor);
                Application.DoEvents();
                Zipping = true;
                SetMessageToast(_messageToastWarning, null);

                if (items != null && button != null)
                {
                    if (button.Tag is ShellFolder)
                    {
                        if (items[0] is ShellListItem)
                        {
                            string zipFileName = ((ShellListItem)items[0]).FullPath;
                            string unzipFolderName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(zipFileName), System.IO.Path.GetFileNameWithoutExtension(zipFileName));
                            FolderFileClientManager fClient = new FolderFileClientManager();
                            if(!fClient.Unzip(zipFileName, unzipFolderName, false, true, new Action<string>(text => SetMessageToast(_messageToastInfo, text))))
                            {
                                throw new Exception(StaticResources.UnzipCancelled_Literal(zipFileName));
                            }
                            SetMessageToast(_messageToastInfo, StaticResources.Unzipped_Literal(unzipFolderName));
                            string itemName = System.IO.Path.GetFileName(unzipFolderName);
                            if (SelectFileViewItem(FileViewJam, itemName) == null)
                            {
                                SelectingItem = unzipFolderName;
                                Zipping = false;
                                FileViewJam.SmartRefresh();
                            }
                        }
                    }
                    else if (button.Tag is IDrive)
                    {
                        // Drive paths are built from the parsed address bar and the item text,
                        // since drive items carry no full path.
                        string path = FileHelper.ParsePath(TxtAddressBar.Text);
                        string zipFileName = System.IO.Path.Combine(path, items[0].Text);
                        string unzipFolderName = System.IO.Path.Combine(path, System.IO.Path.GetFileNameWithoutExtension(zipFileName));
                        drive = (IDrive)button.Tag;
                        FolderFileClientManager fClient = new FolderFileClientManager();
                        fClient.AllowedDrives = new string[] { drive.DriveNameWithoutColon };
                        fClient.Credentials = new ICredentials[] { drive.Credentials };                        
                        if (!fClient.Unzip(zipFileName, unzipFolderName, false, true, new Action<string>(text => SetMessageToast(_messageToastInfo, text))))
                        {
                            throw new Exception(StaticResources.UnzipCancelled_Literal(zipFileName));
                        }
                        TreeNode node = FoldersDrive.SelectedNode;
                        if (node != null)
                        {
                            ReloadDriveItem(node);
                            SetMessageToast(_messageToastInfo, StaticResources.Unzipped_Literal(unzipFolderName));
                            string itemName = System.IO.Path.GetFileName(unzipFolderName);
                            SelectFileViewItem(FileViewDrive, itemName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                SetMessageToast(_messageToastInfo, null);
                SetMessageToast(_messageToastWarning, message);
            }
            finally
            {
                SetCursor(Cursors.Default);
                Zipping = false;
                SelectingItem = null;
            }
        }

        /// <summary>
        /// A single item's text becomes the archive name; with several items null is passed, and
        /// the zip call decides the name.
        /// </summary>
        private string GetZipUniqueFileName(ListView.SelectedListViewItemCollection items)
        {
            if(items.Count > 1)
            {
                return null;
            }
            return items[0].Text;
        }

        /// <summary>
        /// FindItemWithText matches by prefix, so the exact case-insensitive comparison confirms
        /// the hit before the selection is replaced and SelectingItem cleared.
        /// </summary>
        private ListViewItem SelectFileViewItem(ListView listView, String text)
        {
            ListViewItem item = listView.FindItemWithText(text);
            if (item != null && String.Compare(item.Text, text, true) == 0)
            {
                listView.SelectedItems.Clear();
                item.Selected = true;
                SelectingItem = null;
                return item;
            }
            return null;
        }

        /// <summary>
        /// Folder mode only; refresh failures are ignored so window activation never raises an
        /// error.
        /// </summary>
        private void RefreshFoldersJam()
        {
            try
            {
                if (DialogType == DialogTypes.FolderDialog && FoldersJam.Visible)
                {
                    FoldersJam.SmartRefresh();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// After the delay, checks on the UI thread whether the shell tree is showing Network with
        /// no network at all or with no children under its root, and reports that as a warning
        /// toast.
        /// </summary>
        private void CheckForNetworkActivity(int millisecondsTimeout = 5000)
        {
            Task.Factory.StartNew(() =>
            {
                Thread.Sleep(millisecondsTimeout);

                var method = new Action(() =>
                {
                    try
                    {
                        ShellTreeView foldersJam = this.FoldersJam;
                        if (foldersJam == null)
                        {
                            return;
                        }

                        if (FoldersJam.Visible && FoldersJam.SpecialFolder == ShellFolder.Network)
                        {
                            if (!NetworkHelper.IsAnyNetworkAvailable() || !FoldersJam.RootNode.HasChildren)
                            {
                                throw new Exception(StaticResources.NetworkNotAvailable);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        string message = ex.Message;
                        SetMessageToast(_messageToastInfo, null);
                        SetMessageToast(_messageToastWarning, message);
                    }
                });

                ExecuteMethod(method);
            });
        }
        #endregion

        #region Designer

        /// <summary>
        /// components owns the image lists, tooltip and context menus created with it, so disposing
        /// it releases them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout for a 1064 x 657 client area; most texts set here are replaced at load
        /// time from resources or in the menu Opening handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ControlConnector = new ShellControlConnector();
            this.LblName = new System.Windows.Forms.Label();
            this.CmbFilter = new System.Windows.Forms.ComboBox();
            this.BtnOk = new CallaBex.Controls.Button();
            this.BtnCancel = new CallaBex.Controls.Button();
            this.TxtPath = new CallaBex.Controls.TextBox();
            this.ImageListFolders = new System.Windows.Forms.ImageList(this.components);
            this.BtnRefresh = new CallaBex.Controls.Button();
            this.BtnNewFolder = new CallaBex.Controls.Button();
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.TxtAddressBar = new CallaBex.Controls.TextBox();
            this.ImageListPlusMinus = new System.Windows.Forms.ImageList(this.components);
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.contextMenuStripFolders = new CallaBex.Controls.ContextMenuStrip(this.components);
            this.toolStripMenuItemAddFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemRenameFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDeleteFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripFiles = new CallaBex.Controls.ContextMenuStrip(this.components);
            this.toolStripMenuItemFile1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemFile2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemFile3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorZip = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemZip = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemUnzip = new System.Windows.Forms.ToolStripMenuItem();
            this.SidemenuPanel = new SidemenuPanel();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.SuspendLayout();
            this.contextMenuStripFolders.SuspendLayout();
            this.contextMenuStripFiles.SuspendLayout();
            this.SuspendLayout();
            // 
            // ControlConnector
            // 
            this.ControlConnector.Enabled = true;
            // 
            // LblName
            // 
            this.LblName.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.LblName.AutoSize = true;
            this.LblName.BackColor = System.Drawing.Color.Transparent;
            this.LblName.Location = new System.Drawing.Point(109, 595);
            this.LblName.Name = "LblName";
            this.LblName.Size = new System.Drawing.Size(44, 13);
            this.LblName.TabIndex = 5;
            this.LblName.Text = "Nombre";
            // 
            // CmbFilter
            // 
            this.CmbFilter.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.CmbFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbFilter.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.CmbFilter.FormattingEnabled = true;
            this.CmbFilter.Location = new System.Drawing.Point(852, 590);
            this.CmbFilter.Name = "CmbFilter";
            this.CmbFilter.Size = new System.Drawing.Size(200, 23);
            this.CmbFilter.TabIndex = 7;
            // 
            // BtnOk
            // 
            this.BtnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.BtnOk.Location = new System.Drawing.Point(896, 619);
            this.BtnOk.Name = "BtnOk";
            this.BtnOk.Pressed = false;
            this.BtnOk.Size = new System.Drawing.Size(75, 28);
            this.BtnOk.Style = "";
            this.BtnOk.TabIndex = 8;
            this.BtnOk.Text = "&Aceptar";
            this.BtnOk.UseVisualStyleBackColor = true;
            // 
            // BtnCancel
            // 
            this.BtnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.BtnCancel.Location = new System.Drawing.Point(977, 619);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Pressed = false;
            this.BtnCancel.Size = new System.Drawing.Size(75, 28);
            this.BtnCancel.Style = "";
            this.BtnCancel.TabIndex = 9;
            this.BtnCancel.Text = "&Cancel";
            this.BtnCancel.UseVisualStyleBackColor = true;
            // 
            // TxtPath
            // 
            this.TxtPath.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.TxtPath.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.TxtPath.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.TxtPath.Location = new System.Drawing.Point(160, 591);
            this.TxtPath.Name = "TxtPath";
            this.TxtPath.ReadOnly = true;
            this.TxtPath.Size = new System.Drawing.Size(686, 23);
            this.TxtPath.Style = "";
            this.TxtPath.TabIndex = 6;
            // 
            // ImageListFolders
            // 
            this.ImageListFolders.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.ImageListFolders.ImageSize = new System.Drawing.Size(16, 16);
            this.ImageListFolders.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // BtnRefresh
            // 
            this.BtnRefresh.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.BtnRefresh.FlatAppearance.BorderSize = 0;
            this.BtnRefresh.Location = new System.Drawing.Point(1027, 8);
            this.BtnRefresh.Name = "BtnRefresh";
            this.BtnRefresh.Pressed = false;
            this.BtnRefresh.Size = new System.Drawing.Size(30, 27);
            this.BtnRefresh.Style = "";
            this.BtnRefresh.TabIndex = 2;
            this.BtnRefresh.UseVisualStyleBackColor = true;
            // 
            // BtnNewFolder
            // 
            this.BtnNewFolder.FlatAppearance.BorderSize = 0;
            this.BtnNewFolder.Location = new System.Drawing.Point(12, 8);
            this.BtnNewFolder.Name = "BtnNewFolder";
            this.BtnNewFolder.Pressed = false;
            this.BtnNewFolder.Size = new System.Drawing.Size(30, 27);
            this.BtnNewFolder.Style = "";
            this.BtnNewFolder.TabIndex = 0;
            this.BtnNewFolder.UseVisualStyleBackColor = true;
            // 
            // TxtAddressBar
            // 
            this.TxtAddressBar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.TxtAddressBar.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.TxtAddressBar.Location = new System.Drawing.Point(48, 10);
            this.TxtAddressBar.Name = "TxtAddressBar";
            this.TxtAddressBar.Size = new System.Drawing.Size(973, 23);
            this.TxtAddressBar.Style = "";
            this.TxtAddressBar.TabIndex = 1;
            // 
            // ImageListPlusMinus
            // 
            this.ImageListPlusMinus.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.ImageListPlusMinus.ImageSize = new System.Drawing.Size(10, 10);
            this.ImageListPlusMinus.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // splitContainer
            // 
            this.splitContainer.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.splitContainer.Location = new System.Drawing.Point(112, 39);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer.Panel1MinSize = 100;
            this.splitContainer.Panel2MinSize = 100;
            this.splitContainer.Size = new System.Drawing.Size(940, 542);
            this.splitContainer.SplitterDistance = 311;
            this.splitContainer.TabIndex = 4;
            // 
            // contextMenuStripFolders
            // 
            this.contextMenuStripFolders.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemAddFolder,
            this.toolStripMenuItemRenameFolder,
            this.toolStripMenuItemDeleteFolder});
            this.contextMenuStripFolders.Name = "contextMenuStripFolders";
            this.contextMenuStripFolders.Size = new System.Drawing.Size(152, 70);
            this.contextMenuStripFolders.Style = "";
            // 
            // toolStripMenuItemAddFolder
            // 
            this.toolStripMenuItemAddFolder.Name = "toolStripMenuItemAddFolder";
            this.toolStripMenuItemAddFolder.Size = new System.Drawing.Size(151, 22);
            this.toolStripMenuItemAddFolder.Text = "New folder";
            // 
            // toolStripMenuItemRenameFolder
            // 
            this.toolStripMenuItemRenameFolder.Name = "toolStripMenuItemRenameFolder";
            this.toolStripMenuItemRenameFolder.Size = new System.Drawing.Size(151, 22);
            this.toolStripMenuItemRenameFolder.Text = "Rename folder";
            // 
            // toolStripMenuItemDeleteFolder
            // 
            this.toolStripMenuItemDeleteFolder.Name = "toolStripMenuItemDeleteFolder";
            this.toolStripMenuItemDeleteFolder.Size = new System.Drawing.Size(151, 22);
            this.toolStripMenuItemDeleteFolder.Text = "Delete folder";
            // 
            // contextMenuStripFiles
            // 
            this.contextMenuStripFiles.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemFile1,
            this.toolStripMenuItemFile2,
            this.toolStripMenuItemFile3,
            this.toolStripSeparatorZip,
            this.toolStripMenuItemZip,
            this.toolStripMenuItemUnzip});
            this.contextMenuStripFiles.Name = "contextMenuStripFolders";
            this.contextMenuStripFiles.Size = new System.Drawing.Size(185, 120);
            this.contextMenuStripFiles.Style = "";
            // 
            // toolStripMenuItemFile1
            // 
            this.toolStripMenuItemFile1.Name = "toolStripMenuItemFile1";
            this.toolStripMenuItemFile1.Size = new System.Drawing.Size(184, 22);
            this.toolStripMenuItemFile1.Text = "New folder";
            // 
            // toolStripMenuItemFile2
            // 
            this.toolStripMenuItemFile2.Name = "toolStripMenuItemFile2";
            this.toolStripMenuItemFile2.Size = new System.Drawing.Size(184, 22);
            this.toolStripMenuItemFile2.Text = "Rename folder or file";
            // 
            // toolStripMenuItemFile3
            // 
            this.toolStripMenuItemFile3.Name = "toolStripMenuItemFile3";
            this.toolStripMenuItemFile3.Size = new System.Drawing.Size(184, 22);
            this.toolStripMenuItemFile3.Text = "Delete folder or file";
            // 
            // toolStripSeparatorZip
            // 
            this.toolStripSeparatorZip.Name = "toolStripSeparatorZip";
            this.toolStripSeparatorZip.Size = new System.Drawing.Size(181, 6);
            // 
            // toolStripMenuItemZip
            // 
            this.toolStripMenuItemZip.Name = "toolStripMenuItemZip";
            this.toolStripMenuItemZip.Size = new System.Drawing.Size(184, 22);
            this.toolStripMenuItemZip.Text = "Zip";
            // 
            // toolStripMenuItemUnzip
            // 
            this.toolStripMenuItemUnzip.Name = "toolStripMenuItemUnzip";
            this.toolStripMenuItemUnzip.Size = new System.Drawing.Size(184, 22);
            this.toolStripMenuItemUnzip.Text = "Unzip";
            // 
            // SidemenuPanel
            // 
            this.SidemenuPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.SidemenuPanel.BackColor = System.Drawing.Color.Transparent;
            this.SidemenuPanel.ImageList = null;
            this.SidemenuPanel.InitialPath = null;
            this.SidemenuPanel.Location = new System.Drawing.Point(12, 39);
            this.SidemenuPanel.Name = "SidemenuPanel";
            this.SidemenuPanel.SelectedButton = null;
            this.SidemenuPanel.Size = new System.Drawing.Size(94, 542);
            this.SidemenuPanel.TabIndex = 3;
            // 
            // FileDialogForm3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1064, 657);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.SidemenuPanel);
            this.Controls.Add(this.BtnRefresh);
            this.Controls.Add(this.TxtAddressBar);
            this.Controls.Add(this.TxtPath);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnNewFolder);
            this.Controls.Add(this.BtnOk);
            this.Controls.Add(this.CmbFilter);
            this.Controls.Add(this.LblName);
            this.Name = "FileDialogForm3";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FileDialogForm";
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.contextMenuStripFolders.ResumeLayout(false);
            this.contextMenuStripFiles.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}

/*
 * Implements an open, save or folder picker that browses either the local shell namespace (the
 * FoldersJam tree with the FileViewJam list) or an IDrive-backed store (the FoldersDrive tree with
 * the FileViewDrive list, filled from drive.GetStructure). OnLoad builds the side-menu buttons
 * synchronously, then runs LoadData on a worker task, which marshals back to the UI thread to
 * choose the initial button from Path and to attach most event handlers. Clicking a side button
 * swaps which pair of controls is visible, and later code uses that visibility to tell the two
 * modes apart. Tree selection keeps TxtAddressBar and Path in step, and list selection fills
 * SelectedFiles and TxtPath. SetCursor also sets _loadingData, which the drive-tree handlers read
 * to ignore events raised while nodes are being filled. BtnOk checks the path, the selection and a
 * possible overwrite before closing with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using Jam.Shell;

using Sage.DriveManagement;
using Sage.DriveManagement.Interfaces;

using CallaBex.Controls;
using CallaBex.ERP.Utils;
using CallaBex.ERP.Utils.Interface;

using Sage.FileDialog.Helpers;
using Sage.FileDialog.Interfaces;
using Sage.FileDialog.UI.Controls;
using Sage.FileDialog.UI.EventArgs;
using Button = CallaBex.Controls.Button;
using ComboBox = System.Windows.Forms.ComboBox;
using ContextMenuStrip = CallaBex.Controls.ContextMenuStrip;
using Form = CallaBex.Controls.Form;
using TextBox = CallaBex.Controls.TextBox;

namespace Sage.FileDialog
{
    /// <summary>
    /// Keeps this form out of COM type export, even though it is public.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class FileDialogForm2 : Form, IFileDialogForm
    {
        /// <summary>
        /// Holds the 16x16 toolbar icons under the keys "0" to "6"; BtnRefresh and BtnNewFolder
        /// pick entries from it by index in SetConfigurationResourceForm.
        /// </summary>
        private ImageList _toolBarImages;
        /// <summary>
        /// Holds the 32x32 side-menu icons under "0" to "3", plus one image per drive name that
        /// SetDrives adds; SidemenuPanel uses the key passed to AddButton to find its icon here.
        /// </summary>
        private ImageList _imageListButtons;

        /// <summary>
        /// Icon holders filled by InitializeResourcesForm; SetConfigurationResourceForm reads their
        /// icon fields, so it must run second.
        /// </summary>
        private ResToolbarIcons _toolbarIcons;
        private ResSidemenuIcons _sideMenuIcons;
        private ResFavIcon _favIcon;

        /// <summary>
        /// The raw credentials object passed to the constructor. It is kept until SetDrives calls
        /// SetCredentials, because the drives it applies to exist only after
        /// StaticObjects.AddDrives has run.
        /// </summary>
        private object _credentials;

        /// <summary>
        /// Both toasts are created in InitializeControls, so they stay null until OnLoad; OnResize
        /// checks for null for that reason.
        /// </summary>
        private MessageToast _messageToastWarning = null;
        private MessageToast _messageToastInfo = null;

        /// <summary>
        /// Set when SetDrives found no system drive among AllowedDrives and added them itself;
        /// FoldersJam_AddTreeNode then re-adds system drives before rejecting a top-level node.
        /// </summary>
        private bool _systemDrivesAdded = false;
        /// <summary>
        /// Mirrors whether the wait cursor is shown, because SetCursor sets both together. The
        /// drive-tree AfterSelect and AfterExpand handlers read it to skip events raised while
        /// nodes are being loaded.
        /// </summary>
        private bool _loadingData = false;
        /// <summary>
        /// Reentrancy guard for SidemenuPanel_ButtonClick: that handler pumps messages through
        /// DoEvents and the toasts, so a second button click could otherwise start while the first
        /// is still loading.
        /// </summary>
        private bool _clickControl = true;

        private List<string> _libraries = null;
        /// <summary>
        /// Lazily built list of the user's Documents, Pictures, Videos and Music folders, created
        /// once per form. SetInitialDrive uses it to decide whether a path belongs to the Libraries
        /// button, and SearchJamFolderInNodes uses it to match a path to a library node.
        /// </summary>
        private List<string> Libraries
        {
            get
            {
                if (_libraries == null)
                {
                    _libraries = new List<string>();

                    _libraries.AddRange(new string[]
                    {
                        Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                        Environment.GetFolderPath(Environment.SpecialFolder.MyPictures),
                        Environment.GetFolderPath(Environment.SpecialFolder.MyVideos),
                        Environment.GetFolderPath(Environment.SpecialFolder.MyMusic)
                    });
                }

                return _libraries;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public FileDialogForm2(DialogTypes dialogType, object credentials = null)
        {
            // Must run first, because every later step reads or changes the designer-created
            // controls.
            InitializeComponent();

            this.DialogType = dialogType;
            // Cleared here; InitializeControls sets the caption from Title or from the literal for
            // the dialog type.
            this.Text = null;

            // Only My PC is on by default; the other Allow* flags start false and must be set by
            // the caller before the form loads, because SetDrives reads them during OnLoad.
            this.AllowMyPC = true;

            _credentials = credentials;

            // Kept off until InitializeControls, which turns the connector on and links the shell
            // tree and list only for open and save dialogs.
            ControlConnector.Enabled = false;

            // Creates the image lists and loads the icon resources that
            // SetConfigurationResourceForm reads on the next line.
            InitializeResourcesForm();
            SetConfigurationResourceForm();

            // DriveList is shared static state. It is emptied so that drives registered by an
            // earlier form do not reappear; SetDrives fills it again through
            // StaticObjects.AddDrives.
            StaticObjects.DriveList.Clear();
        }

        #region Public properties
        /// <summary>
        /// Set only by the constructor; it chooses the caption, TxtPath editability, the collapsed
        /// file panel for folders and the checks made in CheckPathAndSelectedFiles.
        /// </summary>
        public DialogTypes DialogType
        {
            get;
            internal set;
        }

        /// <summary>
        /// Read once, in InitializeControls during OnLoad; a blank value falls back to the literal
        /// for the dialog type.
        /// </summary>
        public string Title
        {
            get;
            set;
        }

        /// <summary>
        /// Both input and result. LoadData reads it to pick the starting side button, and every
        /// navigation handler copies TxtAddressBar into it in its finally block.
        /// CheckPathAndSelectedFiles sets it again when OK is pressed.
        /// </summary>
        public string Path
        {
            get;
            set;
        }

        /// <summary>
        /// Used only by save dialogs, to prefill TxtPath when loading finishes.
        /// </summary>
        public string FileName
        {
            get;
            set;
        }

        /// <summary>
        /// Rebuilt by SetTxtFile from the selected non-folder items as bare names, without the
        /// folder. Save dialogs replace it with the trimmed TxtPath text on OK, and folder dialogs
        /// set it to null.
        /// </summary>
        public List<string> SelectedFiles
        {
            get;
            internal set;
        }

        public bool IsSAAS
        {
            get;
            set;
        }

        public bool IsSMEOS
        {
            get;
            set;
        }

        /// <summary>
        /// The Allow* flags are read by SetDrives and SetInitialDrive during load.
        /// DisableOptionForOS forces AllowDesktop and AllowLibrary off on Windows 7 and 8 before
        /// any button is built.
        /// </summary>
        public bool AllowMyPC
        {
            get;
            set;
        }

        public bool AllowNetwork
        {
            get;
            set;
        }

        public bool AllowLibrary
        {
            get;
            set;
        }

        public bool AllowDesktop
        {
            get;
            set;
        }

        /// <summary>
        /// Applied to both lists in InitializeControls; save dialogs force it to false first.
        /// </summary>
        public bool AllowMultiSelect
        {
            get;
            set;
        }

        /// <summary>
        /// Copied to AllowDrop and AllowDrag of the form, trees and lists in InitializeControls.
        /// </summary>
        public bool AllowDragAndDrop
        {
            get;
            set;
        }

        public bool AllowZip
        {
            get;
            set;
        }

        /// <summary>
        /// Chooses owner drawing for FoldersDrive and FileViewDrive in InitializeControls; the draw
        /// handlers also return at once when it is false.
        /// </summary>
        public bool AutoRedraw
        {
            get;
            set;
        }

        public bool AutoComplete
        {
            get;
            set;
        }

        /// <summary>
        /// Only save dialogs read it: when true, CheckOverwriteExistingFile asks before an existing
        /// file is replaced.
        /// </summary>
        public bool CheckFileExists
        {
            get;
            set;
        }

        /// <summary>
        /// Built by SetCredentials from the constructor argument; null entries are dropped.
        /// </summary>
        public List<ICredentials> Credentials
        {
            get;
            internal set;
        }

        /// <summary>
        /// Path prefixes that IsAllowedDrive compares case-insensitively. A null or empty list
        /// allows no local path at all. FileHelper.AddSystemDrives may add entries to this same
        /// list.
        /// </summary>
        public List<string> AllowedDrives
        {
            get;
            set;
        }

        /// <summary>
        /// When null or empty at load, SetFilter replaces it with the list that
        /// FilterHelper.Parse(null, true) returns; it is then bound to CmbFilter.
        /// </summary>
        public List<IFilterExtensions> Filter
        {
            get;
            set;
        }

        public int FilterIndex
        {
            get;
            set;
        }
        #endregion

        #region Private overriden methods
        /// <summary>
        /// InitializeData builds buttons and controls on the UI thread before the form is shown.
        /// LoadData then runs on a pool thread and marshals its UI work back, and base.OnLoad runs
        /// last, so Load subscribers see initialized controls.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            InitializeData();

            Task.Factory.StartNew(LoadData);

            base.OnLoad(e);
        }

        /// <summary>
        /// Both toasts are docked to the top, so repainting them after a resize keeps their text
        /// laid out for the new width.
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

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
        }
        #endregion

        #region Top, bottom, sidemenu and address bar events
        /// <summary>
        /// Runs the checks in a fixed order: the path and selection first, then recording recent
        /// documents, then the overwrite prompt. A false result leaves the dialog open without any
        /// message. Exceptions, such as the empty save name, are shown in a message box.
        /// </summary>
        private void BtnOk_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!CheckPathAndSelectedFiles()) return;

                if (DialogType != DialogTypes.FolderDialog)
                {
                    // Folder dialogs set SelectedFiles to null in CheckPathAndSelectedFiles, so
                    // only open and save dialogs record recent files.
                    RecentDocsHelper.AddFiles(Path, SelectedFiles);
                }

                // Answering No to the overwrite question keeps the dialog open so that the user
                // can choose another name.
                if (CheckOverwriteExistingFile()) 
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void BtnCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Moves the browser to the clicked side button. A ShellFolder tag roots the shell tree at
        /// that folder; an IDrive tag loads the drive tree. Errors become a warning toast, and the
        /// finally block restores the cursor and copies the address bar into Path.
        /// </summary>
        private void SidemenuPanel_ButtonClick(object sender, ButtonEventArgs e)
        {
            IDrive myDrive = null;

            // Drops clicks that arrive while an earlier click is still being handled; the finally
            // block lets clicks through again.
            if (!_clickControl) return;
            _clickControl = false;

            try
            {

                SetCursor(Cursors.WaitCursor);

                // InitialPath is set only by SetInitialDrive just before PerformClick. Clearing it
                // here means it is used once, so a later manual click opens the button's root
                // instead.
                string initialPath = SidemenuPanel.InitialPath;
                SidemenuPanel.InitialPath = null;

                SetMessageToast(_messageToastWarning, null);
                // Shows the path being opened, or the button text when no initial path was given.
                SetMessageToast(_messageToastInfo, StaticResources.Connecting_Literal(initialPath ?? e.Button.Text));

                TxtAddressBar.Text = "";

                if (e.Button?.Tag is ShellFolder shellFolder)
                {
                    // Shows the shell tree and list and hides the drive controls before the tree
                    // is re-rooted.
                    SetFolderDriveVisible(false);

                    FoldersJam.RootedAt = shellFolder;

                    // After re-rooting, the first node is expanded and drives outside
                    // AllowedDrives are pruned; DoEvents lets the tree process the expansion
                    // before the pruning is seen.
                    if (FoldersJam.Nodes.Count > 0)
                    {
                        FoldersJam.Nodes[0].Expand();

                        SetAllowedDrivesNodes();
                        Application.DoEvents();
                    }

                    // Tries to select the path directly first. SearchJamFolderInNodes then walks
                    // libraries or parent folders when the direct selection did not land on it.
                    if (!string.IsNullOrWhiteSpace(initialPath))
                    {
                        FoldersJam.SelectedPath = initialPath;
                        SearchJamFolderInNodes(shellFolder, initialPath);
                    }

                    TxtAddressBar.Text = FoldersJam.SelectedPath;
                    // Applies the current filter to the new list contents.
                    SetCurrentFilter();

                    FoldersJam.Focus();

                    // The network check runs after the tree has been set, so an unavailable
                    // network ends up as a warning toast while the network root stays shown.
                    if (shellFolder == ShellFolder.Network && !NetworkHelper.IsAnyNetworkAvailable())
                        throw new Exception(StaticResources.NetworkNotAvailable);
                }
                else if (e.Button?.Tag is IDrive drive)
                {
                    // Kept in myDrive so that the catch block can word the error for this drive.
                    myDrive = drive;
                    SetFolderDriveVisible(true);
                    LoadDrive(myDrive, initialPath);

                    // Uses the node that LoadDrive selected, so the address bar shows the deepest
                    // folder of the initial path that was found.
                    initialPath = GetDriveFolderFullPath(myDrive, FoldersDrive.SelectedNode);
                    TxtAddressBar.Text = initialPath ?? myDrive.FullDriveName;
                    FoldersDrive.Focus();
                }
            }
            catch (Exception exc)
            {
                // DriveExceptionHelper.Parse receives the drive, which is null for shell buttons.
                string error = DriveExceptionHelper.Parse(exc, myDrive);

                SetMessageToast(_messageToastInfo, null);
                SetMessageToast(_messageToastWarning, error);
            }
            finally
            {
                SetCursor(Cursors.Default);

                SetMessageToast(_messageToastInfo, null);

                Path = TxtAddressBar.Text;

                _clickControl = true;
            }
        }
        #endregion

        #region Left Folders control events (TreeView)
        private void FoldersJam_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            return;
        }

        private void FoldersDrive_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            return;
        }

        /// <summary>
        /// Node Tag values mark the load state: null means never loaded, "opened" is set by
        /// OpenFolderDriveNode, and "reload" is set by ReloadDriveItem. Updates the address bar,
        /// then decides whether the node's children and files must be fetched again.
        /// </summary>
        private void FoldersDrive_AfterSelect(object sender, TreeViewEventArgs e)
        {
            IDrive myDrive = null;

            try
            {
                // Ignores selections of untagged nodes while a load is running, such as those
                // raised while LoadDriveItems fills the tree.
                if (_loadingData && e.Node.Tag == null)
                {
                    return;
                }

                TreeNode node = e.Node;                
                myDrive = (IDrive)FoldersDrive.Tag;
                
                string path = GetDriveFolderFullPath(myDrive, node);
                TxtAddressBar.Text = path;

                bool canLoad = true;
                // With the file list shown, every selection reloads, because the list has to show
                // the new folder's contents.
                if (FileViewDrive.Visible)
                {
                    canLoad = true;
                }
                else
                {
                    // Without the list (folder dialogs), a node loads only when it is collapsed
                    // and was never loaded, or when it is marked "reload" (compared
                    // case-insensitively).
                    canLoad = (!e.Node.IsExpanded && e.Node.Tag == null) || string.Compare((string)e.Node.Tag, "reload", true) == 0;
                    // Copies the node's current tag to its children before OpenFolderDriveNode
                    // marks the node "opened"; this passes a "reload" mark one level down, and
                    // children of a fresh node stay untagged.
                    foreach (TreeNode childNode in e.Node.Nodes)
                    {
                        childNode.Tag = e.Node.Tag;
                    }                        
                }

                if (canLoad)
                {
                    OpenFolderDriveNode(e.Node);
                }
            }
            catch (Exception exc)
            {
                string error = DriveExceptionHelper.Parse(exc, myDrive);

                SetMessageToast(_messageToastInfo, null);
                SetMessageToast(_messageToastWarning, error);
            }
            finally
            {
                SetMessageToast(_messageToastInfo, null);

                Path = TxtAddressBar.Text;
            }
        }

        /// <summary>
        /// Expanding a non-root drive node reloads it, so its children are fetched again; loads
        /// that are running and the root node are skipped.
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

            return;
        }

        /// <summary>
        /// Right and Add on a collapsed node load and expand it. Right is marked handled so the
        /// tree's own handling of that key is skipped, while Add still reaches the tree. Insert, F2
        /// and Delete run the folder commands for the selected tree node.
        /// </summary>
        private void FoldersDrive_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Right || e.KeyCode == Keys.Add))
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

            return;
        }

        /// <summary>
        /// Owner-draws each drive-tree node as a plus/minus glyph, a folder image and its text. For
        /// a level-2 node at Bounds.X 0 the glyph sits at x 20 (10 per level), the image at 20 + 16
        /// + 1 = 37, and the text at 37 + 16 + 1 = 54, using the 16-pixel width of
        /// ImageListFolders.
        /// </summary>
        private void FoldersDrive_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if (!AutoRedraw)
            {
                return;
            }

            IDrive myDrive = null;

            try
            {
                // The current drive is read from the tree's Tag, where LoadDrive stores it; its
                // Name selects the drive's own glyph images.
                myDrive = (IDrive)FoldersDrive.Tag;

                using (Graphics graph = e.Graphics)
                {
                    if (ImageListFolders.Images.Count > 0)
                    {
                        Color color = e.Node.ForeColor == Color.Empty ? e.Node.ForeColor : e.Node.TreeView.ForeColor;

                        Rectangle plusBounds = new Rectangle(e.Bounds.X + (e.Node.Level * 10), e.Bounds.Y + 1, ImageListPlusMinus.ImageSize.Width, ImageListPlusMinus.ImageSize.Height);
                        Rectangle imageBounds = new Rectangle(plusBounds.X + ImageListFolders.ImageSize.Width + 1, e.Bounds.Y, ImageListFolders.ImageSize.Width, ImageListFolders.ImageSize.Height);
                        Rectangle textBounds = new Rectangle(imageBounds.X + ImageListFolders.ImageSize.Width + 1, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);

                        // The selected node gets a highlight fill and a focus rectangle behind its
                        // text only; the glyph and image areas are not filled.
                        if (e.Node == e.Node.TreeView.SelectedNode)
                        {
                            color = SystemColors.HighlightText;
                            graph.FillRectangle(SystemBrushes.Highlight, textBounds);
                            ControlPaint.DrawFocusRectangle(graph, textBounds, color, SystemColors.Highlight);
                        }
                        else
                        {
                            graph.FillRectangle(SystemBrushes.Window, textBounds);
                        }

                        Image image = null;

                        // Only nodes that already have children get a glyph, so a folder whose
                        // children were never loaded is drawn without one.
                        if (e.Node.Nodes.Count > 0)
                        {
                            if (e.Node.IsExpanded)
                            {
                                image = ImageListPlusMinus.Images[$"{myDrive.Name}_Minus"];
                            }
                            else
                            {
                                image = ImageListPlusMinus.Images[$"{myDrive.Name}_Plus"];
                            }

                            if (image != null)
                            {
                                graph.DrawImage(image, plusBounds);
                            }
                        }

                        // The node's ImageKey is "{drive}_Folder", set when LoadDrive or
                        // LoadDriveItems creates it.
                        image = ImageListFolders.Images[e.Node.ImageKey];

                        if (image != null)
                        {
                            graph.DrawImage(image, imageBounds);
                        }

                        Font textFont = e.Node.NodeFont ?? e.Node.TreeView.Font;
                        TextRenderer.DrawText(graph, e.Node.Text, textFont, textBounds, color, TextFormatFlags.Default);
                    }
                    else
                    {
                        // With no folder images loaded, the node area is only filled with the
                        // window colour.
                        graph.FillRectangle(SystemBrushes.Window, e.Bounds);
                    }
                }
            }
            catch (Exception exc)
            {
                // Drawing errors are shown as a warning toast instead of being thrown from the
                // paint event.
                string error = exc.Message;
                SetMessageToast(_messageToastWarning, error);
            }
        }
        #endregion

        #region Left Files control events (ListView)
        private void FileViewDrive_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
            return;
        }

        /// <summary>
        /// Only the sub-item named "Column_Name" (named in AddFileViewDriveItem) is owner-drawn,
        /// with its icon; the type column is drawn by the list itself. For Bounds.X 0 the icon is
        /// drawn at x 2 and the text from x 17 with 16 pixels less width.
        /// </summary>
        private void FileViewDrive_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            if (!AutoRedraw)
            {
                return;
            }

            try
            {
                if (string.Compare(e.SubItem?.Name ?? "", "Column_Name", true) != 0)
                {
                    e.DrawDefault = true;
                }
                else
                {
                    var myDrive = (IDrive)FoldersDrive.Tag;

                    using (Graphics graph = e.Graphics)
                    {
                        ListViewItem item = e.Item;
                        Color color = item.ForeColor == Color.Empty ? item.ForeColor : item.ListView.ForeColor;

                        Rectangle imageBounds = new Rectangle(e.Bounds.X + 2, e.Bounds.Y, ImageListFolders.ImageSize.Width, ImageListFolders.ImageSize.Height);
                        Rectangle textBounds = new Rectangle(e.Bounds.Left + ImageListFolders.ImageSize.Width + 1, e.Bounds.Top, e.Bounds.Width - ImageListFolders.ImageSize.Width, e.Bounds.Height);

                        if (item.Selected)
                        {
                            color = SystemColors.HighlightText;
                            graph.FillRectangle(SystemBrushes.Highlight, textBounds);
                            ControlPaint.DrawFocusRectangle(e.Graphics, textBounds, color, SystemColors.Highlight);
                        }
                        else
                        {
                            graph.FillRectangle(SystemBrushes.Window, textBounds);
                        }

                        Image image = ImageListFolders.Images[item.ImageKey];

                        if (image != null)
                        {
                            graph.DrawImage(image, imageBounds);
                        }

                        Font textFont = item.Font ?? item.ListView.Font;
                        TextRenderer.DrawText(e.Graphics, e.Item.Text, textFont, textBounds, color, TextFormatFlags.Default);
                    }
                }
            }
            catch (Exception exc)
            {
                string error = exc.Message;
                SetMessageToast(_messageToastWarning, error);
            }
        }

        /// <summary>
        /// Opens a double-clicked folder, or copies a double-clicked file into TxtPath.
        /// </summary>
        private void FileViewDrive_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            GoToDriveFolder();
            return;
        }

        /// <summary>
        /// Keyboard commands for the drive list: Enter opens, Backspace goes up a level, Insert
        /// creates a folder without moving the tree selection, F2 renames and Delete removes the
        /// selected items.
        /// </summary>
        private void FileViewDrive_KeyDown(object sender, KeyEventArgs e)
        {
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

            return;
        }

        private void FileViewDrive_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetTxtFile();
            return;
        }

        private void FileViewJam_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetTxtFile();
            return;
        }

        /// <summary>
        /// Runs before the shell list executes a command. For "delete", a false result (cancel,
        /// nothing selected or an error) marks the command as handled so the shell does not delete;
        /// true lets the shell delete go ahead.
        /// </summary>
        private void FileViewJam_BeforeInvokeCommandOnSelected(object sender, InvokeCommandEventArgs e)
        {
            if (string.Compare(e.Command, "delete", true) == 0)
            {
                if (!DeleteFoldersAndOrFiles())
                {
                    e.InvocationProcessed = true;
                }
            }
        }

        private void FileViewJam_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Insert)
            {
                NewFolder(false);
            }
        }
        #endregion

        #region Right filter control events (Combo)
        /// <summary>
        /// Reapplies the chosen filter. It returns early before any side button exists;
        /// SetCurrentFilter also calls it directly. Drive mode rebuilds the file list, which
        /// filters file names in LoadFileViewDriveItems. Shell mode passes the filter string to the
        /// list and prunes disallowed drives again. Exceptions are discarded without a toast.
        /// </summary>
        private void CmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (SidemenuPanel.Buttons.Count == 0)
                {
                    return;
                }

                SetCursor(Cursors.WaitCursor);

                if (FileViewDrive.Visible)
                {
                    var myDrive = (IDrive)FoldersDrive.Tag;

                    TreeNode selectedNode = FoldersDrive.SelectedNode;
                    LoadFileViewDrive(myDrive, selectedNode);
                }
                else
                {
                    if (FileViewJam.Visible)
                    {
                        var filter = (IFilterExtensions)CmbFilter.SelectedItem;

                        FileViewJam.Filter = filter.Filter;
                        SetAllowedDrivesList();
                    }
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
        #endregion

        #region Jam: Drives Events
        /// <summary>
        /// Decides whether the shell tree may add a node, and filters only when it is rooted at My
        /// Computer; other roots accept every node. Top-level nodes must be drives in
        /// AllowedDrives, and deeper nodes must lie under an allowed prefix. For example, with
        /// AllowedDrives ["D:\"], a node "C:\" is rejected unless it falls under a path already
        /// added.
        /// </summary>
        private void FoldersJam_AddTreeNode(object sender, AddTreeNodeEventArgs e)
        {
            ShellTreeNode node = e.Node;

            if (FoldersJam.RootedAt == ShellFolder.MyComputer)
            {
                if (node.Parent == null)
                {
                    bool canRedraw = FileHelper.IsDrive(node.FullPath);
                    bool isAllowedDrive = IsAllowedDrive(node.FullPath);

                    e.CanAdd = canRedraw && isAllowedDrive;

                    // When SetDrives had to add the system drives itself, they are added again and
                    // the node is checked once more before it is rejected.
                    if (!e.CanAdd && _systemDrivesAdded && !isAllowedDrive)
                    {
                        FileHelper.AddSystemDrives(AllowedDrives);
                        e.CanAdd = IsAllowedDrive(node.FullPath);
                    }
                    
                    // As a last chance, a node is accepted when its path starts with the path of
                    // any child of the first root node, compared case-insensitively.
                    if (!e.CanAdd && FoldersJam.Nodes.Count > 0)
                    {
                        TreeNodeCollection childrenNodes = FoldersJam.Nodes[0].Nodes;
                        if (childrenNodes.Count > 0)
                        {
                            foreach (ShellTreeNode childNode in childrenNodes)
                            {
                                if (node.FullPath.StartsWith(childNode.FullPath, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    e.CanAdd = true;
                                    break;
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
            return;
        }
        #endregion

        #region Jam: Drives Events
        /// <summary>
        /// Copies the selected shell node's path into the address bar. Path is updated in the
        /// finally block even when the cast fails. The list is then pruned, because it may now show
        /// My Computer with drives outside AllowedDrives.
        /// </summary>
        private void FoldersJam_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                ShellTreeNode node = (ShellTreeNode)e.Node;
                TxtAddressBar.Text = node.FullPath;
            }
            catch
            {

            }
            finally
            {
                Path = TxtAddressBar.Text;
            }

            SetAllowedDrivesList();
            return;
        }

        /// <summary>
        /// Insert and F2 run the folder commands on the shell tree. Multiply is marked handled,
        /// which stops the tree's expand-all on the numeric-keypad asterisk.
        /// </summary>
        private void FoldersJam_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Insert)
            {
                NewFolder();
            }
            else if (e.KeyCode == Keys.F2)
            {
                RenameFolder();
            }
            else if (e.KeyCode == Keys.Delete)
            {
                // ShellTreeView doesn't implement delete command
            }
            else if (e.KeyCode == Keys.Multiply)
            {
                e.Handled = true;
            }

            return;
        }

        /// <summary>
        /// Asks before the shell tree deletes the folder, naming the address-bar path; Cancel marks
        /// the command as handled so nothing is deleted.
        /// </summary>
        private void FoldersJam_BeforeInvokeCommandOnSelected(object sender, InvokeCommandEventArgs e)
        {
            if (string.Compare(e.Command, "delete", true) == 0)
            {
                var path = TxtAddressBar.Text;
                if (MessageBox.Show(string.Format(StaticResources.RemoveFolder_Question, path), StaticResources.RemoveFolder_Literal, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
                {
                    e.InvocationProcessed = true;
                }
            }

            return;
        }

        /// <summary>
        /// Navigation is started on a task, so validation completes and focus moves on first.
        /// CheckTxtAddressBar then marshals itself back to the UI thread. Validation is never
        /// cancelled here.
        /// </summary>
        private void TxtAddressBar_Validating(object sender, CancelEventArgs e)
        {
            Task.Factory.StartNew(() =>
            {
                CheckTxtAddressBar(false);
            });
            
            return;
        }

        /// <summary>
        /// Enter is swallowed, which avoids the beep, and focus moves to the next control; that
        /// raises Validating, which starts the navigation. A blank address does not move focus.
        /// </summary>
        private void TxtAddressBar_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;

                if (!string.IsNullOrWhiteSpace(TxtAddressBar.Text))
                {
                    SelectNextControl(this, true, true, true, true);
                }
            }

            return;
        }
        #endregion

        #region Folders controls buttons and popup menu events
        /// <summary>
        /// Passing true forces navigation even when the address equals Path, which reloads the
        /// current location.
        /// </summary>
        private void BtnRefresh_Click(object sender, EventArgs e)
        {
            CheckTxtAddressBar(true);
            return;
        }

        private void BtnNewFolder_Click(object sender, EventArgs e)
        {
            NewFolder();
            return;
        }

        /// <summary>
        /// New folder is enabled whenever a side button is selected. Rename and delete need a
        /// selected non-root node in whichever tree is visible. The texts are set again at every
        /// opening.
        /// </summary>
        private void ContextMenuStripFolders_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var isAnySelected = SidemenuPanel.SelectedButton != null;

            var isAllowed = false;
            if (FoldersDrive.Visible)
            {
                isAllowed = FoldersDrive.SelectedNode?.Parent != null;
            }
            else if (FoldersJam.Visible)
            {
                isAllowed = FoldersJam.SelectedNode?.Parent != null;
            }

            toolStripMenuItemAddFolder.Text = StaticResources.NewFolder_Literal;
            toolStripMenuItemRenameFolder.Text = StaticResources.RenameFolder_Literal;
            toolStripMenuItemDeleteFolder.Text = StaticResources.RemoveFolder_Literal;

            toolStripMenuItemAddFolder.Enabled = isAnySelected;
            toolStripMenuItemRenameFolder.Enabled = isAllowed;
            toolStripMenuItemDeleteFolder.Enabled = isAllowed;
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
        /// The file menu uses three generic items: File1 is New folder, File2 is rename and is
        /// visible only for exactly one selected item, and File3 is delete and is visible for one
        /// or more. Their texts say folder or file for one item and a combined text for several.
        /// </summary>
        private void ContextMenuStripFiles_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var isAnySelected = SidemenuPanel.SelectedButton != null;

            var fileViewItems = GetFileViewSelectedItems();
            var item = fileViewItems.Count == 0 ? null : fileViewItems[0];

            var isAllowed1 = fileViewItems.Count > 0;
            var isAllowed2 = fileViewItems.Count == 1;

            toolStripMenuItemFile1.Enabled = isAnySelected;
            toolStripMenuItemFile2.Enabled = isAnySelected;
            toolStripMenuItemFile3.Enabled = isAnySelected;

            toolStripMenuItemFile2.Visible = isAllowed2;
            toolStripMenuItemFile3.Visible = isAllowed1;

            toolStripMenuItemFile1.Text = StaticResources.NewFolder_Literal;
            if (item != null)
            {
                if (isAllowed2)
                {
                    if (IsDriveFolderItem(item))
                    {
                        toolStripMenuItemFile2.Text = StaticResources.RenameFolder_Literal;
                        toolStripMenuItemFile3.Text = StaticResources.RemoveFolder_Literal;
                    }
                    else
                    {
                        toolStripMenuItemFile2.Text = StaticResources.RenameFile_Literal;
                        toolStripMenuItemFile3.Text = StaticResources.RemoveFile_Literal;
                    }
                }
                else
                {
                    toolStripMenuItemFile3.Text = StaticResources.RemoveFoldersAndOrFiles_Literal;
                }
            }
        }

        private void ContextMenuStripFiles_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Equals(toolStripMenuItemFile1))
            {
                NewFolder(false);
            }
            else if (e.ClickedItem.Equals(toolStripMenuItemFile2))
            {
                RenameFolderOrFile();
            }
            else if (e.ClickedItem.Equals(toolStripMenuItemFile3))
            {
                DeleteFoldersAndOrFiles();
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// The image lists are owned by components, so Dispose releases them with the form.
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
        /// Sets the form icon only when a favicon resource loaded, because the designer turns
        /// ShowIcon off. The string keys given to the toolbar and side-menu images are the keys
        /// that SetDrives passes to AddButton ("0" My PC, "1" libraries, "2" network, "3" desktop).
        /// </summary>
        private void SetConfigurationResourceForm()
        {
            Icon icon = _favIcon.favIcon;
            if (icon != null)
            {
                ShowIcon = true;
                Icon = icon;
            }

            // Toolbar images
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

            BtnNewFolder.ImageIndex = 0;
            BtnNewFolder.ImageList = _toolBarImages;

            // Buttons images
            _imageListButtons.TransparentColor = Color.Fuchsia;
            _imageListButtons.ColorDepth = ColorDepth.Depth32Bit;
            _imageListButtons.ImageSize = new Size(32, 32);

            _imageListButtons.Images.Add("0", _sideMenuIcons.computerIcon);
            _imageListButtons.Images.Add("1", _sideMenuIcons.documentsIcon);
            _imageListButtons.Images.Add("2", _sideMenuIcons.networkIcon);
            _imageListButtons.Images.Add("3", _sideMenuIcons.desktopIcon);


            SidemenuPanel.ImageList = _imageListButtons;
        }

        /// <summary>
        /// Accepts an ICredentials[] array, a Credentials[] array or an object[], and drops null
        /// entries. Any other argument leaves Credentials unchanged. Each credential is then given
        /// to the drive whose name matches; credentials with no matching drive are ignored. An
        /// object[] element that is not an ICredentials makes the cast throw.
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
        /// The order matters: DisableOptionForOS clears Desktop and Libraries before
        /// InitializeControls and SetDrives build buttons, and SetFilter binds the combo box before
        /// LoadData reads it. Only OK and Cancel are wired here; LoadData attaches the rest after
        /// the first navigation.
        /// </summary>
        private void InitializeData()
        {
            DisableOptionForOS();

            this.InitializeControls();

            this.SetDrives();
            this.SetFilter();

            // Fix: Avoid to load Jam SystemImageList the first time
            FoldersJam.RootedAt = ShellFolder.None;
            FoldersJam.ClearRoots();
            FileViewJam.Clear();

            BtnOk.Click += BtnOk_Click;
            BtnCancel.Click += BtnCancel_Click;
        }

        /// <summary>
        /// On Windows 7 and 8 the Desktop and Libraries buttons are turned off whatever the caller
        /// set. Any failure in the version check is thrown again to the caller.
        /// </summary>
        private void DisableOptionForOS()
        {
            try
            {
                OsVersionEnum version = new OsVersion().GetWindowsOSVersion();

                if (version == OsVersionEnum.WindowsSeven || version == OsVersionEnum.WindowsEight)
                {
                    this.AllowDesktop = false;
                    this.AllowLibrary = false;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Sets up the controls for the dialog type. Folder dialogs hide the name box, filter and
        /// label, narrow the form to 600 pixels, collapse the file panel and stretch the split
        /// container to the refresh button's right edge. Open dialogs make TxtPath read-only; save
        /// dialogs make it editable and turn multi-select off.
        /// </summary>
        private void InitializeControls()
        {
            SidemenuPanel.Buttons.Clear();

            FoldersJam.Dock = DockStyle.Fill;
            FoldersDrive.Dock = DockStyle.Fill;

            FileViewJam.Dock = DockStyle.Fill;
            FileViewDrive.Dock = DockStyle.Fill;

            if (DialogType == DialogTypes.OpenDialog)
            {
                this.Text = string.IsNullOrWhiteSpace(Title) ? StaticResources.OpenDialog_Literal : Title;
                TxtPath.ReadOnly = true;
            }
            else if (DialogType == DialogTypes.SaveDialog)
            {
                this.Text = string.IsNullOrWhiteSpace(Title) ? StaticResources.SaveDialog_Literal : Title;
                TxtPath.ReadOnly = false;
                this.AllowMultiSelect = false;
            }
            else if (DialogType == DialogTypes.FolderDialog)
            {
                this.Text = string.IsNullOrWhiteSpace(Title) ? StaticResources.FolderDialog_Literal : Title;

                TxtPath.Visible = false;
                CmbFilter.Visible = false;
                LblName.Visible = false;

                this.Width = 600;

                this.splitContainer.Panel2Collapsed = true;
                this.splitContainer.Width = BtnRefresh.Right - this.splitContainer.Left;
            }

            this.AllowDrop = this.AllowDragAndDrop;

            // The two toasts are docked to the top and start hidden; SetMessageToast shows and
            // hides them.
            this._messageToastWarning = new MessageToast(MessageToastStyles.Warning)
            {
                Dock = DockStyle.Top,
                Visible = false
            };

            this._messageToastInfo = new MessageToast(MessageToastStyles.Information)
            {
                Dock = DockStyle.Top,
                Visible = false
            };

            this.Controls.Add(this._messageToastWarning);
            this.Controls.Add(this._messageToastInfo);

            FoldersJam.NoFillOnStartup = true;
            FoldersJam.AllowDrag = AllowDragAndDrop;

            FoldersJam.AllowDrag = AllowDragAndDrop;
            FoldersJam.ContextMenuStrip = contextMenuStripFolders;
            FoldersJam.ContextMenu = null;

            FoldersJam.ShellContextMenu = false;
            FoldersJam.LabelEdit = false;
            FoldersJam.ShowContextMenu = true;

            FileViewJam.ShowContextMenu = true;

            FoldersDrive.AllowDrop = AllowDragAndDrop;
            // NodeSorter orders the drive tree's nodes whenever nodes are added.
            FoldersDrive.TreeViewNodeSorter = new NodeSorter();
            FoldersDrive.ContextMenuStrip = contextMenuStripFolders;
            FoldersDrive.ContextMenu = null;
            FoldersDrive.LabelEdit = false;
            FoldersDrive.ShowRootLines = true;
            // Must follow the AutoRedraw value set by the caller; in Normal mode the DrawNode
            // handler is not used.
            FoldersDrive.DrawMode = AutoRedraw ? TreeViewDrawMode.OwnerDrawAll : TreeViewDrawMode.Normal;

            // Starts in shell mode; a side button that holds a drive switches the visibility
            // later.
            SetFolderDriveVisible(false);

            if (DialogType != DialogTypes.FolderDialog)
            {
                FileViewJam.AllowDrag = AllowDragAndDrop;
                FileViewJam.AllowDrop = AllowDragAndDrop;
                FileViewJam.MultiSelect = AllowMultiSelect;

                FileViewDrive.MultiSelect = AllowMultiSelect;
                // FileViewDrive copies FileViewJam's bounds and anchor so that the two lists sit
                // in the same place and only visibility decides which one is seen.
                FileViewDrive.Bounds = FileViewJam.Bounds;
                FileViewDrive.Anchor = FileViewJam.Anchor;
                FileViewDrive.OwnerDraw = AutoRedraw;
                FileViewDrive.FullRowSelect = true;
                FileViewDrive.HideSelection = false;
                FileViewDrive.ContextMenuStrip = contextMenuStripFiles;

                // The connector is enabled and linked to the shell tree and list only when a file
                // list exists.
                ControlConnector.Enabled = true;
                FoldersJam.ShellControlConnector = ControlConnector;
                FileViewJam.ShellControlConnector = ControlConnector;
            }

            // If you want to change the language, remember to also change the literals in ContextMenuStripFolders_Opening and ContextMenuStripFiles_Opening
            toolStripMenuItemAddFolder.Text = StaticResources.NewFolder_Literal;
            toolStripMenuItemDeleteFolder.Text = StaticResources.RemoveFolder_Literal;
            toolStripMenuItemRenameFolder.Text = StaticResources.RenameFolder_Literal;

            toolStripMenuItemFile1.Text = StaticResources.NewFolder_Literal;
            toolStripMenuItemFile2.Text = StaticResources.RenameFolder_Literal;
            toolStripMenuItemFile3.Text = StaticResources.RemoveFolder_Literal;
        }

        /// <summary>
        /// Runs on a pool thread. SetCursor and SetMessageToast marshal to the UI thread, and the
        /// navigation in the action runs there through ExecuteMethod. The starting toast is held
        /// for one second first. The finally block attaches the remaining handlers whether or not
        /// navigation succeeded, and after it, so the first navigation does not trigger them.
        /// </summary>
        private void LoadData()
        {
            try
            {
                SetCursor(Cursors.WaitCursor);

                SetMessageToast(_messageToastInfo, StaticResources.Starting_Literal);
                Thread.Sleep(1000);

                Action action = () =>
                {
                    // AfterSelect handlers are attached before the first navigation so that the
                    // initial selection fills the address bar and Path.
                    FoldersJam.AfterSelect += FoldersJam_AfterSelect;
                    FoldersDrive.AfterSelect += FoldersDrive_AfterSelect;

                    // Fallback chain: try Path. If that yields no button and Path is blank or
                    // missing, try the Documents folder when it is allowed. Failing that, clear
                    // Path and click the first side button. For example, Path "X:\missing" that
                    // does not exist becomes the Documents path when the Documents path passes
                    // IsAllowedDrive.
                    Button selectedButton = SetInitialDrive(this.Path);
                    if (selectedButton == null)
                    {
                        if (string.IsNullOrWhiteSpace(this.Path) || (!Directory.Exists(this.Path)))
                        {
                            string personalPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                            if (IsAllowedDrive(personalPath))
                            {
                                // Skips the second attempt when Path already equals the Documents
                                // path (ignoring case), because it has just failed.
                                if (string.Compare(this.Path, personalPath, true) != 0)
                                {
                                    this.Path = personalPath;

                                    selectedButton = SetInitialDrive(this.Path);
                                }
                            }
                        }
                    }

                    if (selectedButton == null)
                    {
                        if (SidemenuPanel.Buttons.Count > 0)
                        {
                            this.Path = "";

                            selectedButton = SidemenuPanel.Buttons[0];
                            selectedButton.PerformClick();
                        }
                    }

                    TxtAddressBar.Text = Path;

                    if (DialogType == DialogTypes.SaveDialog)
                    {
                        TxtPath.Text = FileName ?? "";
                    }

                    // A non-blank Path with no usable button ends in an exception with a message
                    // naming Path, which the catch block shows as a warning toast.
                    if (selectedButton == null && !string.IsNullOrWhiteSpace(this.Path))
                    {
                        throw new Exception("No tiene permiso para acceder a " + this.Path);
                    }

                    // Filters the list for the first folder; CmbFilter's own handler is attached
                    // only in the finally block below.
                    if (selectedButton != null)
                    {
                        SetCurrentFilter();
                    };
                };

                ExecuteMethod(action);
            }
            catch (Exception exc)
            {
                string error = exc.Message;

                SetMessageToast(_messageToastInfo, null);
                SetMessageToast(_messageToastWarning, error);
            }
            finally
            {
                TxtAddressBar.Validating += TxtAddressBar_Validating;
                TxtAddressBar.KeyDown += TxtAddressBar_KeyDown;

                BtnNewFolder.Click += BtnNewFolder_Click;
                BtnRefresh.Click += BtnRefresh_Click;

                contextMenuStripFolders.Opening += ContextMenuStripFolders_Opening;
                contextMenuStripFolders.ItemClicked += ContextMenuStripFolders_ItemClicked;

                contextMenuStripFiles.Opening += ContextMenuStripFiles_Opening;
                contextMenuStripFiles.ItemClicked += ContextMenuStripFiles_ItemClicked;

                FoldersJam.AddTreeNode += FoldersJam_AddTreeNode;
                FoldersJam.KeyDown += FoldersJam_KeyDown;
                FoldersJam.BeforeInvokeCommandOnSelected += FoldersJam_BeforeInvokeCommandOnSelected;

                FoldersDrive.KeyDown += FoldersDrive_KeyDown;
                FoldersDrive.DrawNode += FoldersDrive_DrawNode;        

                // List, filter and owner-draw handlers are attached only when the dialog has a
                // file panel.
                if (DialogType != DialogTypes.FolderDialog)
                {
                    FileViewJam.SelectedIndexChanged += FileViewJam_SelectedIndexChanged;
                    FileViewJam.BeforeInvokeCommandOnSelected += FileViewJam_BeforeInvokeCommandOnSelected;
                    FileViewJam.KeyDown += FileViewJam_KeyDown;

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
        /// Maps a path to a side button and clicks it, or returns null. Checks run in order:
        /// desktop folder (Desktop, else My PC), user profile (Libraries when under one of the four
        /// library folders, else My PC), UNC path (Network), any other rooted local path (My PC),
        /// then cloud drives. For example, a path under the Pictures folder opens Libraries when
        /// AllowLibrary is set, and My PC otherwise.
        /// </summary>
        private Button SetInitialDrive(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                return null;
            }

            object checkOption = null;
            path = path.Trim();

            if (checkOption == null && path.StartsWith(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), StringComparison.InvariantCultureIgnoreCase))
            {
                if (AllowDesktop)
                {
                    checkOption = ShellFolder.Desktop;
                }
                else if (AllowMyPC)
                {
                    checkOption = ShellFolder.MyComputer;
                }
            }

            if (checkOption == null && path.StartsWith(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), StringComparison.InvariantCultureIgnoreCase))
            {
                // This prefix test uses the default, case-sensitive comparison, unlike the
                // case-insensitive tests above.
                if (AllowLibrary && Libraries.FirstOrDefault(x => path.StartsWith(x)) != null)
                {
                    checkOption = ShellFolder.Libraries;
                }
                else if (AllowMyPC)
                {
                    checkOption = ShellFolder.MyComputer;
                }
            }

            if (checkOption == null && path.StartsWith(@"\\") && AllowNetwork)
            {
                // It's a network drive
                checkOption = ShellFolder.Network;
            }

            // Windows 7 don't allow others local drives outside MyPC
            // Fixed local path. Check first for a network drive
            if (checkOption == null && System.IO.Path.IsPathRooted(path) && !(path.StartsWith(@"\\")) && AllowMyPC)
            {
                checkOption = ShellFolder.MyComputer;
            }

            // typeof(IDrive) marks the cloud case; the button is then chosen by matching the path
            // against each drive's DriveName below.
            if (checkOption == null && FileHelper.IsCloudDrive(path))
            {
                checkOption = typeof(IDrive);
            }

            if (checkOption != null)
            {
                SetMessageToast(_messageToastInfo, StaticResources.Connecting_Literal(path));

                Button selectButton = null;

                if (checkOption.Equals(typeof(IDrive)))
                {
                    selectButton = SidemenuPanel.Buttons.FirstOrDefault(x => (x.Tag is IDrive) && path.StartsWith(((IDrive)x.Tag).DriveName));
                }
                else
                {
                    selectButton = SidemenuPanel.Buttons.FirstOrDefault(x => checkOption.Equals(x.Tag));
                }

                if (selectButton != null)
                {
                    // A My PC path outside AllowedDrives gets no button, so callers treat it as
                    // not allowed.
                    if ((checkOption.Equals(ShellFolder.MyComputer)) && (!IsAllowedDrive(path)))
                    {
                        // Windows 7 don't allow others local drives outside MyPC. Check if is allowed drive
                        selectButton = null;
                    }
                    else
                    {
                        // InitialPath must be set before PerformClick, because the click handler
                        // runs synchronously and reads and clears it.
                        SidemenuPanel.InitialPath = path;
                        selectButton.PerformClick();

                        return selectButton;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Can be called from any thread. Showing the wait cursor also sets _loadingData, and
        /// restoring any other cursor clears it, so the two stay in step.
        /// </summary>
        private void SetCursor(Cursor cursor)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<Cursor>(SetCursor), cursor);
            }
            else
            {
                this.Cursor = cursor;

                _loadingData = (cursor == Cursors.WaitCursor);
            }
        }

        /// <summary>
        /// A null or empty message hides the toast. Showing one pumps messages and then sleeps 250
        /// ms on the UI thread so the toast paints before blocking work continues; each shown
        /// message therefore adds that delay.
        /// </summary>
        private void SetMessageToast(MessageToast messageToast, string message)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<MessageToast, string>(SetMessageToast), messageToast, message);
            }
            else
            {
                if (string.IsNullOrEmpty(message))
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
        /// Runs a delegate with no parameters on the UI thread. Invoke blocks the calling thread
        /// until the delegate finishes, so code after the call sees its results.
        /// </summary>
        private void ExecuteMethod(Delegate method)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<Delegate>(ExecuteMethod), method);
            }
            else
            {
                method.DynamicInvoke();
            }
        }

        /// <summary>
        /// Buttons are added in a fixed order: My PC, Desktop, Libraries, Network, then one per
        /// drive. LoadData's last fallback clicks Buttons[0], which is My PC when that is allowed.
        /// The drive list comes from StaticObjects.AddDrives(AllowedDrives), and credentials are
        /// applied after the drives exist.
        /// </summary>
        private void SetDrives()
        {
            SidemenuPanel.Font = this.Font;
            SidemenuPanel.ButtonClick += SidemenuPanel_ButtonClick;

            if (AllowMyPC)
            {
                SidemenuPanel.AddButton(StaticResources.MyComputer_Literal, "mypc", ShellFolder.MyComputer, "0");

                // A null result from GetSystemDrives compares unequal to 0, so system drives are
                // added only for an empty list.
                if (FileHelper.GetSystemDrives(AllowedDrives)?.Count == 0)
                {
                    FileHelper.AddSystemDrives(AllowedDrives);
                    _systemDrivesAdded = true;
                }
            }

            if (this.AllowDesktop)
            {
                SidemenuPanel.AddButton(StaticResources.Desktop_Literal, "desktop", ShellFolder.Desktop, "3");
            }

            if (this.AllowLibrary)
            {
                SidemenuPanel.AddButton(StaticResources.Libraries_Literal, "library", ShellFolder.Libraries, "1");
            }
                        
            if (AllowNetwork)
            {
                SidemenuPanel.AddButton(StaticResources.Network_Literal, "network", ShellFolder.Network, "2");
            }

            StaticObjects.AddDrives(AllowedDrives);
            SetCredentials(_credentials);

            // Each drive registers its images under keys built from its name: a side-menu icon,
            // "{name}_Folder", "{name}_File", "{name}_Minus" and "{name}_Plus". The tree, list and
            // drawing code look images up by those keys. The drive object becomes the button's
            // Tag.
            StaticObjects.DriveList?.ForEach(x =>
            {
                var driveName = x.Name;

                _imageListButtons.Images.Add(driveName, x.DriveImage);

                ImageListFolders.Images.Add($"{driveName}_Folder", x.FolderImage);
                ImageListFolders.Images.Add($"{driveName}_File", x.FileImage);
                
                ImageListPlusMinus.Images.Add($"{driveName}_Minus", x.MinusNodeImage);
                ImageListPlusMinus.Images.Add($"{driveName}_Plus", x.PlusNodeImage);

                SidemenuPanel.AddButton(driveName, driveName, x, driveName);
            });

            SidemenuPanel.AutoScroll = true;
        }
        #endregion

        #region Private
        /// <summary>
        /// The visible pair of controls is the mode flag the rest of the form checks: true shows
        /// the drive tree and list, false the shell ones. Folder dialogs hide both lists in either
        /// mode.
        /// </summary>
        private void SetFolderDriveVisible(bool visible)
        {
            FoldersJam.Visible = !visible;
            FoldersDrive.Visible = visible;

            if (DialogType == DialogTypes.FolderDialog)
            {
                FileViewJam.Visible = false;
                FileViewDrive.Visible = false;
            }
            else
            {
                FileViewJam.Visible = !visible;
                FileViewDrive.Visible = visible;
            }
        }

        /// <summary>
        /// With the shell tree rooted at My Computer, it gathers the children of the first root
        /// node that are not allowed drives, then removes them. Removal is a second pass because a
        /// collection cannot be changed while foreach walks it.
        /// </summary>
        private void SetAllowedDrivesNodes()
        {
            if (FoldersJam.Nodes.Count > 0 && FoldersJam.RootedAt == ShellFolder.MyComputer)
            {
                TreeNodeCollection nodes = FoldersJam.Nodes[0].Nodes;
                if (nodes.Count > 0)
                {
                    List<ShellTreeNode> unDrawnNodes = new List<ShellTreeNode>();
                    foreach (ShellTreeNode node in nodes)
                    {
                        if (node.FullPath?.Length > 0)
                        {
                            if (!(FileHelper.IsDrive(node.FullPath) && IsAllowedDrive(node.FullPath)))
                            {
                                unDrawnNodes.Add(node);
                            }
                        }
                    }

                    foreach (var unDrawnNode in unDrawnNodes)
                    {
                        FoldersJam.Nodes.Remove(unDrawnNode);
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Acts only while the shell list shows My Computer. It removes items whose path is outside
        /// AllowedDrives and keeps items with an empty path, again gathering them before removing.
        /// </summary>
        private void SetAllowedDrivesList()
        {
            if (FileViewJam.Visible && FileViewJam.FolderIdList.IsSpecialFolder(ShellFolder.MyComputer) && FileViewJam.Items.Count > 0)
            {
                List<ShellListItem> unDrawnItems = new List<ShellListItem>();
                foreach (ShellListItem item in FileViewJam.Items)
                {
                    if (item.FullPath?.Length > 0 && !IsAllowedDrive(item.FullPath))
                    {
                        unDrawnItems.Add(item);
                    }
                }

                foreach (var unDrawnItem in unDrawnItems)
                {
                    FileViewJam.Items.Remove(unDrawnItem);
                }
            }
        }

        /// <summary>
        /// True when the path starts with any allowed prefix, ignoring case. With AllowedDrives
        /// ["C:\"], "c:\data" passes and "D:\" fails. A blank path or an empty list gives false.
        /// </summary>
        private bool IsAllowedDrive(string fullPath)
        {
            if (!string.IsNullOrWhiteSpace(fullPath))
            {
                var drives = AllowedDrives;
                if (drives?.Count > 0)
                {
                    return drives.FirstOrDefault(x => fullPath.StartsWith(x, StringComparison.InvariantCultureIgnoreCase)) != null;
                }
            }

            return false;
        }

        /// <summary>
        /// Resets the drive tree and list, then stores the drive in FoldersDrive.Tag, where every
        /// drive handler reads it. The root node is named after drive.Drive_Literal. Without a path
        /// it loads and expands the root and fills the list. With a path it selects the deepest
        /// folder found. Errors are thrown again with a message worded for the drive.
        /// </summary>
        private void LoadDrive(IDrive drive, string path = null)
        {
            try
            {
                FoldersDrive.Nodes.Clear();
                // The Tag is cleared before DoEvents so that events handled during the pump do not
                // use the previous drive.
                FoldersDrive.Tag = null;

                FileViewDrive.Items.Clear();
                Application.DoEvents();

                FoldersDrive.Tag = drive;

                TreeNode rootNode = new TreeNode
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

                if (string.IsNullOrWhiteSpace(path))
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
                    // The path is split into directory names, and SearchDriveFolderInNodes walks
                    // them, loading levels as needed; when nothing matches, the root node is
                    // selected.
                    var pathInformation = new PathInformation(path, false);

                    TreeNode node = SearchDriveFolderInNodes(drive, null, pathInformation, 0);
                    if (node == null)
                    {
                        node = FoldersDrive.Nodes[0];
                    }

                    // _loadingData is cleared just before the selection so that
                    // FoldersDrive_AfterSelect does not skip it and loads the node's contents.
                    _loadingData = false;
                    FoldersDrive.SelectedNode = node;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(DriveExceptionHelper.Parse(ex, drive));
            }
        }

        /// <summary>
        /// Loads the node's subfolders, expands it, and refreshes the file list when that list is
        /// visible.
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
        /// Merges the drive's current folders into a node's children. The root (null node or no
        /// parent) is read with GetStructure("", false); other nodes by their Name, which holds the
        /// folder Id. Existing children are matched by Id, ignoring case, and renamed; missing ones
        /// are added; children not returned are dropped. With existing A and B and a result of B
        /// and C, B is kept, C is added and A goes.
        /// </summary>
        private void LoadDriveItems(IDrive drive, TreeNode node)
        {
            IFileDialogStructure structure = null;
            if (node == null || node.Parent == null)
            {
                structure = drive.GetStructure("", false);
                node = FoldersDrive.Nodes[0];
            }
            else
            {
                structure = drive.GetStructure(node.Name, true);
            }

            // Folders are the entries whose Type is "folder", ignoring case; everything else
            // counts as a file in LoadFileViewDriveItems.
            var folders = structure.FileDialogStructureList.Where(p => p.Type.ToLower() == "folder");

            List<Tuple<string, TreeNode>> tuples = new List<Tuple<string, TreeNode>>();
            foreach (IFileDialogStructure folder in folders)
            {
                TreeNode folderNode = null;

                var nodeCollection = node.Nodes;
                foreach (TreeNode nc in nodeCollection)
                {
                    if (string.Compare(nc.Name, folder.Id, true) == 0)
                    {
                        folderNode = nc;
                        break;
                    }
                }

                if (folderNode == null)
                {
                    folderNode = new TreeNode
                    {
                        Name = folder.Id,
                        Text = folder.Name,
                        ImageKey = $"{drive.Name}_Folder",
                        SelectedImageKey = $"{drive.Name}_Folder"
                    };

                    nodeCollection.Add(folderNode);
                }
                else
                {
                    folderNode.Text = folder.Name;
                }

                tuples.Add(new Tuple<string, TreeNode>(folder.Id, folderNode));
            }

            if (tuples.Count > 0)
            {
                List<TreeNode> removeNodes = new List<TreeNode>();
                foreach (TreeNode childNode in node.Nodes)
                {
                    if (tuples.Find(x => string.Compare(x.Item1, childNode.Name, true) == 0) == null)
                    {
                        removeNodes.Add(childNode);
                    }
                }

                foreach (TreeNode removeNode in removeNodes)
                {
                    FoldersDrive.Nodes.Remove(removeNode);
                }
            }
            else
            {
                // A folder that now has no subfolders loses all its child nodes.
                node.Nodes.Clear();
            }
        }

        /// <summary>
        /// Rebuilds the drive list for a folder. Subfolders are taken from the tree node's
        /// children, so LoadDriveItems must have run first; files come from the drive. Save dialogs
        /// keep the name typed in TxtPath; other dialogs clear it. A null or root node lists the
        /// root.
        /// </summary>
        private void LoadFileViewDrive(IDrive drive, TreeNode node)
        {
            try
            {
                if (DialogType != DialogTypes.SaveDialog)
                {
                    TxtPath.Text = string.Empty;
                }

                FileViewDrive.Items.Clear();
                Application.DoEvents();

                if (node == null || node.Parent == null)
                {
                    node = FoldersDrive.Nodes[0];
                }

                TreeNodeCollection nodeCollection = node.Nodes;
                if (nodeCollection.Count > 0)
                {
                    foreach (TreeNode childNode in nodeCollection)
                    {
                        AddFileViewDriveItem(childNode.Text, StaticResources.FolderView_Literal, childNode.Name, $"{drive.Name}_Folder");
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
        /// Fetches the folder again, this time for its files, and adds those that pass the selected
        /// filter; a null filter shows every file.
        /// </summary>
        private void LoadFileViewDriveItems(IDrive drive, TreeNode node)
        {
            try
            {
                if (FileViewDrive.Visible)
                {
                    string nodeName = node?.Name ?? string.Empty;
                    IFileDialogStructure structure = drive.GetStructure(nodeName, true);

                    string fullPath = GetDriveFolderFullPath(drive, node);
                    var filter = (IFilterExtensions)CmbFilter.SelectedItem;

                    var files = structure.FileDialogStructureList.Where(p => p.Type.ToLower() != "folder");
                    foreach (var file in files)
                    {
                        if (filter == null || filter.IsFileFiltered(file.Name))
                        {
                            AddFileViewDriveItem(file.Name, StaticResources.FileView_Literal, file.Id, $"{drive.Name}_File");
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
        /// The sub-items are named "Column_Name" and "Column_Type" for the draw handler and
        /// IsDriveFolderItem. The Tag keeps the drive's Id, which GoToDriveFolder compares with
        /// tree node names.
        /// </summary>
        private void AddFileViewDriveItem(string name, string type, string id, string imageKey)
        {
            ListViewItem item = new ListViewItem(new string[] { name, type }, imageKey);

            item.SubItems[0].Name = "Column_Name";
            item.SubItems[1].Name = "Column_Type";
            item.Tag = id;

            FileViewDrive.Items.Add(item);
        }

        /// <summary>
        /// Turns a tree path into a drive path. TreeNode.FullPath joins node texts with
        /// backslashes, starting with the root text drive.Drive_Literal; that prefix plus the
        /// backslash is replaced by FullDriveName. A root R with folders Docs and Q gives
        /// "R\Docs\Q", which becomes FullDriveName + "Docs\Q". The root or a null node gives
        /// FullDriveName alone.
        /// </summary>
        private string GetDriveFolderFullPath(IDrive drive, TreeNode node)
        {
            if (node?.Parent != null)
            {
                return node.FullPath.Replace(drive.Drive_Literal + "\\", drive.FullDriveName);
            }
            else
            {
                return drive.FullDriveName;
            }
        }

        /// <summary>
        /// Recursively matches path.Directories[level] against child node texts, ignoring case, and
        /// loads a level's children when it has none yet. It returns the deepest match: for
        /// directories A, B, X where only A and B exist, B is returned. No match at the first level
        /// returns null, and running past the last directory returns the parent.
        /// </summary>
        private TreeNode SearchDriveFolderInNodes(IDrive drive, TreeNode parentNode, IPathInformation path, int level)
        {
            try
            {
                if (path.Directories.Length - 1 >= level)
                {
                    TreeNodeCollection childrenNodes = null;

                    if (parentNode == null)
                    {
                        childrenNodes = FoldersDrive.Nodes[0].Nodes;
                    }
                    else
                    {
                        childrenNodes = parentNode.Nodes;
                    }

                    if (childrenNodes.Count == 0)
                    {
                        LoadDriveItems(drive, parentNode);
                    }

                    if (childrenNodes.Count > 0)
                    {
                        foreach (TreeNode childNode in childrenNodes)
                        {
                            if (string.Compare(childNode.Text, path.Directories[level], true) == 0)
                            {
                                TreeNode node = SearchDriveFolderInNodes(drive, childNode, path, level + 1);
                                if (node == null)
                                {
                                    node = childNode;
                                }

                                return node;
                            }
                        }

                        return null;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return parentNode;
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Used when selecting the path directly in the shell tree did not land on it; a match with
        /// or without a trailing backslash counts as reached. Library paths are walked below their
        /// library node; other paths fall back to their nearest parent that the tree accepts.
        /// </summary>
        private void SearchJamFolderInNodes(ShellFolder shellFolder, string path)
        {
            if (string.Compare(FoldersJam.SelectedPath, path, true) != 0 && string.Compare(FoldersJam.SelectedPath + @"\", path, true) != 0)
            {
                // Expand root folders
                if (shellFolder == ShellFolder.Libraries)
                {
                    ShellTreeNode selectedLibrary = null;

                    string selectedSubFolder = null;
                    // A library node matches when the path starts with its full path, or when the
                    // path lies under one of the four library folders whose last name ends the
                    // node's path. For example, Pictures\Trip\Day1 matches a node ending in
                    // "Pictures".
                    foreach (ShellTreeNode subNode in FoldersJam.RootNode.Nodes)
                    {
                        if (path.StartsWith(subNode.FullPath, StringComparison.InvariantCultureIgnoreCase))
                        {
                            selectedLibrary = subNode;
                            break;
                        }

                        selectedSubFolder = Libraries.FirstOrDefault(x =>
                        {
                            if (path.StartsWith(x, StringComparison.InvariantCultureIgnoreCase))
                            {
                                var fileName = System.IO.Path.GetFileName(x);
                                return subNode.FullPath.EndsWith(fileName);
                            }

                            return false;
                        });

                        if (selectedSubFolder != null)
                        {
                            selectedLibrary = subNode;
                            break;
                        }
                    }

                    if (selectedLibrary != null)
                    {
                        FoldersJam.SelectedNode = selectedLibrary;

                        // Removes the library path to get the rest. When that removes nothing, the
                        // matched library folder is removed instead, giving \Trip\Day1 in the
                        // example, which then splits into Trip and Day1.
                        string relativePath = Regex.Replace(path, Regex.Escape(selectedLibrary.FullPath), "", RegexOptions.IgnoreCase);

                        if (!string.IsNullOrEmpty(selectedSubFolder) && (string.Compare(relativePath, path, true) == 0))
                        {
                            relativePath = Regex.Replace(path, Regex.Escape(selectedSubFolder), "", RegexOptions.IgnoreCase);
                        }

                        if (!string.IsNullOrWhiteSpace(relativePath))
                        {
                            var folders = relativePath.Split('\\').Where(x => x?.Trim().Length > 0);

                            foreach (var folder in folders)
                            {
                                string fileName = string.Empty;

                                // The on-disk casing of each name is looked up among the library
                                // folder's own directories, and the typed name is used when none
                                // matches. The walk stops when SelectSubFolder leaves the
                                // selection on the library node.
                                var directories = Directory.GetDirectories(selectedLibrary.FullPath);
                                foreach (string directory in directories)
                                {
                                    var fileName2 = new DirectoryInfo(directory).Name;

                                    if (string.Compare(fileName2, folder, true) == 0)
                                    {
                                        fileName = fileName2;
                                        break;
                                    }
                                }

                                if (string.IsNullOrEmpty(fileName))
                                {
                                    fileName = folder;
                                }

                                FoldersJam.SelectSubFolder(fileName);
                                if (FoldersJam.SelectedNode.Equals(selectedLibrary))
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Climbs one parent at a time and stops at the first parent that the tree
                    // selects: for C:\a\b\c it tries C:\a\b, then C:\a, then C:\.
                    DirectoryInfo info = new DirectoryInfo(path);
                    while (info.Parent != null)
                    {
                        info = info.Parent;
                        path = info.FullName;

                        FoldersJam.SelectedPath = path;
                        if (!string.IsNullOrWhiteSpace(FoldersJam.SelectedPath))
                        {
                            break;
                        }
                    }
                }
            }

            return;
        }

        /// <summary>
        /// Rebuilds SelectedFiles from the visible list's selected files, skipping folders. Drive
        /// items give their text; shell items give the name with its extension taken from their
        /// full path. One file goes into TxtPath as it is; several are quoted and joined with
        /// spaces, so a.txt and b.txt become "a.txt" "b.txt". With nothing selected, save dialogs
        /// keep their typed name.
        /// </summary>
        private void SetTxtFile()
        {
            try
            {
                if (DialogType != DialogTypes.SaveDialog)
                {
                    TxtPath.Text = string.Empty;
                }

                this.SelectedFiles = new List<string>();
                if (FileViewDrive.Visible)
                {
                    foreach (ListViewItem item in FileViewDrive.SelectedItems)
                    {
                        if (!IsDriveFolderItem(item))
                        {
                            this.SelectedFiles.Add(item.Text);
                        }
                    }
                }
                else if (FileViewJam.Visible)
                {
                    foreach (ShellListItem item in FileViewJam.SelectedItems)
                    {
                        if (!item.IsFolder)
                        {
                            PathInformation info = new PathInformation(item.FullPath, true);
                            this.SelectedFiles.Add(info.FileNameWithExtension);
                        }
                    }
                }

                int count = this.SelectedFiles.Count;
                if (count > 1)
                {
                    this.TxtPath.Text = "\"" + string.Join("\" \"", this.SelectedFiles.ToArray()) + "\"";
                }
                else if (count == 1)
                {
                    this.TxtPath.Text = this.SelectedFiles[0];
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Binding the list as DataSource selects its first entry. Description is what the combo
        /// box shows, and Filter is the value.
        /// </summary>
        private void SetFilter()
        {
            if (this.Filter == null || this.Filter.Count == 0)
            {
                this.Filter = Sage.FileDialog.Helpers.FilterHelper.Parse(null, true);
            }

            CmbFilter.DataSource = this.Filter;
            CmbFilter.DisplayMember = "Description";
            CmbFilter.ValueMember = "Filter";
        }

        /// <summary>
        /// Calls the filter handler directly, because that handler is attached only at the end of
        /// LoadData and a navigation has to reapply the filter itself.
        /// </summary>
        private void SetCurrentFilter()
        {
            var filter = (IFilterExtensions)CmbFilter.SelectedItem;
            if (filter != null)
            {
                CmbFilter_SelectedIndexChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Save dialogs need a non-blank name, or an exception is thrown, and they use the trimmed
        /// name as the only selected file. Path is taken from the address bar. Open and save need a
        /// path and at least one file; folder dialogs need only a path and set SelectedFiles to
        /// null.
        /// </summary>
        private bool CheckPathAndSelectedFiles()
        {
            if (DialogType == DialogTypes.SaveDialog && string.IsNullOrWhiteSpace(TxtPath.Text))
            {
                throw new Exception(StaticResources.Save_File_Empty);
            }

            if (DialogType == DialogTypes.SaveDialog)
            {
                this.SelectedFiles = new List<string> { TxtPath.Text.Trim() };
            }

            this.Path = TxtAddressBar.Text;

            if (DialogType != DialogTypes.FolderDialog)
            {
                return !(string.IsNullOrWhiteSpace(this.Path) || this.SelectedFiles == null || this.SelectedFiles.Count == 0);
            }
            else
            {
                this.SelectedFiles = null;

                return !string.IsNullOrWhiteSpace(this.Path);
            }
        }

        /// <summary>
        /// Runs on the UI thread. A blank address is ignored. The address is navigated when refresh
        /// is true or it differs from Path (ignoring case). When no button accepts it, a
        /// not-authorized warning is shown and the address bar goes back to Path.
        /// </summary>
        private void CheckTxtAddressBar(bool refresh)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<bool>(CheckTxtAddressBar), refresh);
            }
            else
            {
                if (string.IsNullOrWhiteSpace(TxtAddressBar.Text))
                {
                    return;
                }

                if (refresh || string.Compare(Path, TxtAddressBar.Text, true) != 0)
                {
                    var initialPath = TxtAddressBar.Text;

                    var selectedButton = SetInitialDrive(initialPath);
                    if (selectedButton == null)
                    {
                        SetMessageToast(_messageToastInfo, null);
                        SetMessageToast(_messageToastWarning, StaticResources.NotAuthorized_Literal(initialPath));

                        TxtAddressBar.Text = Path;
                    }
                    else
                    {
                        Path = initialPath;
                    }
                }
            }
        }

        /// <summary>
        /// Loads a drive node's folders and files and shows the path in the address bar; a non-null
        /// path replaces the one built from the node. The finally block marks the node "opened"
        /// even after an error, so FoldersDrive_AfterSelect does not reload it in folder dialogs
        /// until it is marked "reload".
        /// </summary>
        private void OpenFolderDriveNode(TreeNode node, string path = null)
        {
            IDrive drive = null;

            try
            {
                SetCursor(Cursors.WaitCursor);

                drive = (IDrive)FoldersDrive.Tag;

                if (path == null)
                {
                    path = GetDriveFolderFullPath(drive, node);
                }

                SetMessageToast(_messageToastWarning, null);
                SetMessageToast(_messageToastInfo, StaticResources.Connecting_Literal(path));

                LoadDriveItem(drive, node);
                TxtAddressBar.Text = path;
            }
            catch (Exception exc)
            {
                string error = DriveExceptionHelper.Parse(exc, drive);

                SetMessageToast(_messageToastInfo, null);
                SetMessageToast(_messageToastWarning, error);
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
        /// Asks for a name in FolderManagementForm and creates the folder under the address-bar
        /// path. A form with no drive creates it through the selected shell node; otherwise the
        /// drive creates it. folderView true moves the tree selection to the new folder; false,
        /// used by the lists, reloads the current folder and selects the new item in the drive
        /// list.
        /// </summary>
        private void NewFolder(bool folderView = true)
        {
            try
            {
                FolderManagementForm newFolderForm = ShowFolderManagement(FolderManagementTypes.New);
                if (newFolderForm?.DialogResult == DialogResult.OK)
                {
                    string fullPath = System.IO.Path.Combine(newFolderForm.ParentPath, newFolderForm.FolderName);

                    SetCursor(Cursors.WaitCursor);

                    SetMessageToast(_messageToastInfo, StaticResources.CreatingFolder_Literal(fullPath));
                    SetMessageToast(_messageToastWarning, null);

                    if (newFolderForm.Drive == null)
                    {
                        ShellTreeNode parentNode = FoldersJam.SelectedNode;

                        parentNode.CreateFolder(newFolderForm.FolderName);
                        parentNode.Refresh(true);

                        if (folderView)
                        {
                            FoldersJam.SelectedPath = fullPath;
                        }
                    }
                    else
                    {
                        var drive = newFolderForm.Drive;
                        if (drive.DriveFolder.FolderCreate(fullPath))
                        {
                            TreeNode parentNode = FoldersDrive.SelectedNode;

                            if (folderView)
                            {
                                // Reloads the parent with the new folder's path in the address
                                // bar, then finds the new node from the root by that path and
                                // selects it.
                                OpenFolderDriveNode(parentNode, fullPath);

                                PathInformation info = new PathInformation(fullPath, false);

                                TreeNode node = SearchDriveFolderInNodes(drive, null, info, 0);
                                FoldersDrive.SelectedNode = node;
                            }
                            else
                            {
                                ReloadDriveItem(parentNode);

                                string folderName = System.IO.Path.GetFileName(fullPath);

                                ListViewItem item = FileViewDrive.FindItemWithText(folderName);
                                if (item != null)
                                {
                                    item.Selected = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                string error = exc.Message;

                SetMessageToast(_messageToastInfo, null);
                SetMessageToast(_messageToastWarning, error);
            }
            finally
            {
                SetCursor(Cursors.Default);
                SetMessageToast(_messageToastInfo, null);
            }
        }

        /// <summary>
        /// Renames the selected tree folder. The form's ParentPath is the address-bar path of the
        /// selected folder, which the drive receives along with the new name. On success only the
        /// node text changes; its Name, the folder Id, stays the same.
        /// </summary>
        private void RenameFolder()
        {
            try
            {
                FolderManagementForm renameFolderForm = ShowFolderManagement(FolderManagementTypes.Rename);
                if (renameFolderForm?.DialogResult == DialogResult.OK)
                {
                    string fullPath = System.IO.Path.Combine(renameFolderForm.ParentPath, renameFolderForm.FolderName);
                    
                    SetCursor(Cursors.WaitCursor);

                    SetMessageToast(_messageToastInfo, StaticResources.RenamingFolder_Literal(fullPath));
                    SetMessageToast(_messageToastWarning, null);

                    if (renameFolderForm.Drive == null)
                    {
                        ShellTreeNode selectedNode = FoldersJam.SelectedNode;

                        selectedNode.Rename(renameFolderForm.FolderName);
                        selectedNode.Refresh(true);
                        
                        FoldersJam.SelectedNode = selectedNode;
                    }
                    else
                    {
                        var drive = renameFolderForm.Drive;
                        if (drive.DriveFolder.FolderRename(renameFolderForm.ParentPath, renameFolderForm.FolderName))
                        {
                            TreeNode selectedNode = FoldersDrive.SelectedNode;

                            selectedNode.Text = renameFolderForm.FolderName;
                            FoldersDrive.SelectedNode = selectedNode;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                string error = exc.Message;

                SetMessageToast(_messageToastInfo, null);
                SetMessageToast(_messageToastWarning, error);
            }
            finally
            {
                SetCursor(Cursors.Default);
                SetMessageToast(_messageToastInfo, null);
            }
        }

        /// <summary>
        /// Deletes the selected tree folder. For shell buttons the tree's "delete" command is run
        /// through a task that marshals back, so this handler returns first; the command's
        /// confirmation comes from FoldersJam_BeforeInvokeCommandOnSelected. For drives the root
        /// cannot be deleted, the user confirms the address-bar path, and the parent reloads after
        /// a successful delete.
        /// </summary>
        private void DeleteFolder()
        {
            try
            {
                Button button = SidemenuPanel.SelectedButton;
                if (button == null)
                {
                    return;
                }

                IDrive drive = null;
                TreeNode selectedNode = null;

                if (button.Tag is ShellFolder)
                {
                    Task.Factory.StartNew(() =>
                    {
                        Action action = () =>
                        {
                            FoldersJam.InvokeCommandOnSelected((ShellCommand)"delete");
                        };

                        ExecuteMethod(action);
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

                contextMenuStripFolders.Close();

                var path = TxtAddressBar.Text;

                var result = MessageBox.Show(string.Format(StaticResources.RemoveFolder_Question, path), StaticResources.RemoveFolder_Literal, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (result == DialogResult.OK)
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
            catch (Exception exc)
            {
                string error = exc.Message;

                SetMessageToast(_messageToastInfo, null);
                SetMessageToast(_messageToastWarning, error);
            }
            finally
            {
                SetCursor(Cursors.Default);
                SetMessageToast(_messageToastInfo, null);
            }
        }

        /// <summary>
        /// Builds and shows the modal folder form for the selected side button: a drive form for
        /// IDrive buttons and a plain one for shell buttons. Rename needs a selected tree node and
        /// prefills its text. The form is returned whatever the user chose, so callers check
        /// DialogResult; TopMost is copied so the form can appear above this one.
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

            form.Font = this.Font;
            form.FolderManagementType = folderManagementType;

            form.TopMost = this.TopMost;
            form.ShowDialog();

            return form;
        }

        /// <summary>
        /// Same as ShowFolderManagement for renaming a folder shown in a list, prefilled with the
        /// item's text.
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

            form.Font = this.Font;
            form.FolderManagementType = FolderManagementTypes.Rename;

            form.TopMost = this.TopMost;
            form.ShowDialog();

            return form;
        }

        /// <summary>
        /// File counterpart of ShowFolderManagement_Rename, building a FileManagementForm prefilled
        /// with the item's text.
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

            form.Font = this.Font;
            form.FileManagementType = FileManagementTypes.Rename;

            form.TopMost = this.TopMost;
            form.ShowDialog();

            return form;
        }

        /// <summary>
        /// AfterExpand is detached around the call, because FoldersDrive_AfterExpand would
        /// otherwise start a reload of the node that is being loaded. DoEvents lets the tree
        /// process the expansion.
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

            return;
        }

        /// <summary>
        /// Clearing the selection first makes selecting the same node raise AfterSelect again. The
        /// "reload" tag forces a load even in folder dialogs.
        /// </summary>
        private void ReloadDriveItem(TreeNode node)
        {
            FoldersDrive.SelectedNode = null;
            node.Tag = "reload";

            FoldersDrive.SelectedNode = node;
        }

        /// <summary>
        /// Renames the first selected list item. For folders the shell side uses Directory.Move,
        /// and the drive side renames and then updates the matching child of the selected tree
        /// node, or reloads that node when no child matches. For files the shell side takes the old
        /// name from the item's full path, which keeps the extension, while the drive side uses the
        /// item's text.
        /// </summary>
        private void RenameFolderOrFile()
        {
            try
            {
                var fileViewSelectedItems = GetFileViewSelectedItems();
                if (fileViewSelectedItems.Count == 0)
                {
                    return;
                }

                var driveFolderItem = IsDriveFolderItem(fileViewSelectedItems[0]);
                if (driveFolderItem)
                {
                    FolderManagementForm renameFolderForm = ShowFolderManagement_Rename(fileViewSelectedItems[0]);
                    if (renameFolderForm?.DialogResult == DialogResult.OK)
                    {
                        string fullPath = System.IO.Path.Combine(renameFolderForm.ParentPath, renameFolderForm.FolderName);

                        SetCursor(Cursors.WaitCursor);

                        SetMessageToast(_messageToastInfo, StaticResources.RenamingFolder_Literal(fullPath));
                        SetMessageToast(_messageToastWarning, null);

                        if (renameFolderForm.Drive == null)
                        {
                            var oldFolderName = fileViewSelectedItems[0].Text;

                            Directory.Move(System.IO.Path.Combine(renameFolderForm.ParentPath, oldFolderName), fullPath);

                            fileViewSelectedItems[0].Text = renameFolderForm.FolderName;
                        }
                        else
                        {
                            var drive = renameFolderForm.Drive;
                            var oldFolderName = fileViewSelectedItems[0].Text;
                            var oldFullName = System.IO.Path.Combine(renameFolderForm.ParentPath, oldFolderName);

                            if (drive.DriveFolder.FolderRename(oldFullName, renameFolderForm.FolderName))
                            {
                                fileViewSelectedItems[0].Text = renameFolderForm.FolderName;

                                var folderNode = SearchDriveFolderFromSelectedNode(oldFolderName);
                                if (folderNode != null)
                                {
                                    folderNode.Text = renameFolderForm.FolderName;
                                }
                                else
                                {
                                    folderNode = FoldersDrive.SelectedNode;
                                    ReloadDriveItem(folderNode);
                                }
                            }
                        }
                    }
                }
                else
                {
                    FileManagementForm renameFileForm = ShowFileManagement_Rename(fileViewSelectedItems[0]);
                    if (renameFileForm?.DialogResult == DialogResult.OK)
                    {
                        string fullPath = System.IO.Path.Combine(renameFileForm.ParentPath, renameFileForm.FileName);

                        SetCursor(Cursors.WaitCursor);

                        SetMessageToast(_messageToastInfo, StaticResources.RenamingFile_Literal(fullPath));
                        SetMessageToast(_messageToastWarning, null);

                        if (renameFileForm.Drive == null)
                        {
                            var oldFileName = fileViewSelectedItems[0] is ShellListItem ? System.IO.Path.GetFileName(((ShellListItem)fileViewSelectedItems[0]).FullPath) : fileViewSelectedItems[0].Text;

                            File.Move(System.IO.Path.Combine(renameFileForm.ParentPath, oldFileName), fullPath);

                            fileViewSelectedItems[0].Text = renameFileForm.FileName;
                        }
                        else
                        {
                            var drive = renameFileForm.Drive;

                            var oldFileName = fileViewSelectedItems[0].Text;
                            var oldFullName = System.IO.Path.Combine(renameFileForm.ParentPath, oldFileName);

                            if (drive.DriveFile.FileRename(oldFullName, renameFileForm.FileName))
                            {
                                fileViewSelectedItems[0].Text = renameFileForm.FileName;
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                string error = exc.Message;

                SetMessageToast(_messageToastInfo, null);
                SetMessageToast(_messageToastWarning, error);
            }
            finally
            {
                SetCursor(Cursors.Default);
                SetMessageToast(_messageToastInfo, null);
            }
        }

        /// <summary>
        /// Deletes the selected list items and returns whether the caller's shell delete may go
        /// ahead. On shell buttons nothing is deleted here: a network item returns true with no
        /// question, and local items return the user's answer. On drive buttons each item is
        /// deleted through the drive, removed from the list and its tree node, and the current
        /// folder reloads. Errors and cancel return false.
        /// </summary>
        private bool DeleteFoldersAndOrFiles()
        {
            try
            {
                var fileViewSelectedItems = GetFileViewSelectedItems();
                if (fileViewSelectedItems.Count == 0)
                {
                    return false;
                }

                Button button = SidemenuPanel.SelectedButton;
                if (button == null)
                {
                    return false;
                }

                IDrive drive = null;

                if (fileViewSelectedItems != null && SidemenuPanel.SelectedButton != null)
                {
                    if (button.Tag is ShellFolder)
                    {
                        if (fileViewSelectedItems[0] is ShellListItem && 
                            (((ShellListItem)fileViewSelectedItems[0]).FullPath.StartsWith(@"\\") ||
                            new DriveInfo(System.IO.Path.GetPathRoot(((ShellListItem)fileViewSelectedItems[0]).FullPath)).DriveType == DriveType.Network))
                        {
                            return true;
                        }
                    }
                    else if (button.Tag is IDrive)
                    {                        
                        drive = (IDrive)button.Tag;
                    }
                }
                else
                {
                    return false;
                }

                contextMenuStripFiles.Close();

                var path = TxtAddressBar.Text;
                var message1 = "";
                var message2 = "";

                // A single item gets a question naming its full path and folder or file wording;
                // several items share one combined question.
                if (fileViewSelectedItems.Count == 1)
                {
                    string fullPath = System.IO.Path.Combine(path, fileViewSelectedItems[0].Text);

                    if (IsDriveFolderItem(fileViewSelectedItems[0]))
                    {
                        message1 = string.Format(StaticResources.RemoveFolder_Question, fullPath);
                        message2 = StaticResources.DeletingFolder_Literal(fullPath);
                    }
                    else
                    {
                        message1 = string.Format(StaticResources.RemoveFile_Question, fullPath);
                        message2 = StaticResources.DeletingFile_Literal(fullPath);
                    }
                }
                else
                {
                    message1 = StaticResources.RemoveFoldersAndOrFiles_Question;
                    message2 = StaticResources.RemovingFoldersAndOrFiles_Literal(path);
                }

                var result = MessageBox.Show(message1, StaticResources.RemoveFoldersAndOrFiles_Literal, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (result == DialogResult.OK)
                {
                    SetCursor(Cursors.WaitCursor);

                    SetMessageToast(_messageToastInfo, message2);
                    SetMessageToast(_messageToastWarning, null);

                    if (drive != null)
                    {
                        foreach (ListViewItem item in fileViewSelectedItems)
                        {
                            if (IsDriveFolderItem(item))
                            {
                                var fullPath = System.IO.Path.Combine(path, item.Text);

                                SetMessageToast(_messageToastInfo, StaticResources.DeletingFolder_Literal(fullPath));
                                if (drive.DriveFolder.FolderDelete(fullPath))
                                {
                                    FileViewDrive.Items.Remove(item);

                                    var folderNode = SearchDriveFolderFromSelectedNode(item.Text);
                                    if (folderNode != null)
                                    {
                                        FoldersDrive.Nodes.Remove(folderNode);
                                    }
                                }
                            }
                            else
                            {
                                var fullPath = System.IO.Path.Combine(path, item.Text);

                                SetMessageToast(_messageToastInfo, StaticResources.DeletingFile_Literal(fullPath));
                                if (drive.DriveFile.FileDelete(fullPath))
                                {
                                    FileViewDrive.Items.Remove(item);
                                }
                            }
                        }

                        TreeNode selectedNode = FoldersDrive.SelectedNode;
                        if (selectedNode != null)
                        {
                            ReloadDriveItem(selectedNode);
                        }
                    }
                }

                return (result == DialogResult.OK);
            }
            catch (Exception exc)
            {
                string error = exc.Message;

                SetMessageToast(_messageToastInfo, null);
                SetMessageToast(_messageToastWarning, error);

                return false;
            }
            finally
            {
                SetCursor(Cursors.Default);
                SetMessageToast(_messageToastInfo, null);
            }
        }

        /// <summary>
        /// Returns the selection of whichever list is visible, or null when neither is (folder
        /// dialogs).
        /// </summary>
        private ListView.SelectedListViewItemCollection GetFileViewSelectedItems()
        {
            ListView.SelectedListViewItemCollection fileViewSelectedItems = null;

            if (FileViewDrive.Visible)
            {
                fileViewSelectedItems = FileViewDrive.SelectedItems;
            }
            else if (FileViewJam.Visible)
            {
                fileViewSelectedItems = FileViewJam.SelectedItems;
            }

            return fileViewSelectedItems;
        }

        /// <summary>
        /// Opening a folder selects the child of the current tree node whose Name equals the item's
        /// Id, which raises AfterSelect and loads it. Opening a file copies the selection into
        /// TxtPath.
        /// </summary>
        private void GoToDriveFolder()
        {
            if (FileViewDrive.SelectedItems.Count > 0)
            {
                ListViewItem selectedItem = FileViewDrive.SelectedItems[0];
                if (IsDriveFolderItem(selectedItem))
                {
                    TreeNode node = FoldersDrive.SelectedNode;
                    if (node == null || node.Parent == null)
                    {
                        node = FoldersDrive.Nodes[0];
                    }

                    foreach (TreeNode childNode in node.Nodes)
                    {
                        if (childNode.Name == (string)selectedItem.Tag)
                        {
                            FoldersDrive.SelectedNode = childNode;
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
        /// Selecting the parent reloads through AfterSelect; at the root nothing happens.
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
        /// Shell items report IsFolder themselves; drive items count as folders when their type
        /// column equals FolderView_Literal, ignoring case.
        /// </summary>
        private bool IsDriveFolderItem(ListViewItem item)
        {
            if (item is ShellListItem)
            {
                return (item as ShellListItem).IsFolder;
            }
            else
            {
                return (string.Compare(item.SubItems["Column_Type"].Text, StaticResources.FolderView_Literal, true) == 0);
            }
        }

        /// <summary>
        /// Finds a child of the selected tree node by display text, ignoring case; returns null
        /// when there is none.
        /// </summary>
        private TreeNode SearchDriveFolderFromSelectedNode(string folder)
        {
            foreach (TreeNode childNode in FoldersDrive.SelectedNode.Nodes)
            {
                if (string.Compare(childNode.Text, folder, true) == 0)
                {
                    return childNode;
                }
            }

            return null;
        }

        /// <summary>
        /// Only save dialogs with CheckFileExists ask. A local path is checked with File.Exists; a
        /// cloud path is checked through the drive shown in the tree, and only while that tree is
        /// visible. Yes returns true and No returns false; when no existing file is found the
        /// result is true.
        /// </summary>
        private bool CheckOverwriteExistingFile()
        {
            var result = true;

            if (DialogType == DialogTypes.SaveDialog && this.CheckFileExists)
            {
                var fullPath = System.IO.Path.Combine(this.Path, this.SelectedFiles[0]);
                var message = StaticResources.FileExists_Question(fullPath);

                if (!FileHelper.IsCloudFolder(fullPath))
                {
                    if (File.Exists(fullPath))
                    {
                        result = (MessageBox.Show(message, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes);
                    }
                }
                else if (FoldersDrive.Visible)
                {
                    var drive = (IDrive)FoldersDrive.Tag;
                    var driveFile = drive?.DriveFile;
                    if (driveFile != null && driveFile.FileExists(fullPath))
                    {
                        result = (MessageBox.Show(message, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes);
                    }
                }
            }

            return result;
        }
        #endregion

		protected override void Dispose(bool disposing)
        {
            // components owns the image lists, tooltip and context menus, so they are disposed
            // with the form.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Private controls controls
        private IContainer components;
        private Label LblName;
        private ShellControlConnector ControlConnector;
        private ComboBox CmbFilter;
        private Button BtnOk;
        private Button BtnCancel;
        private TextBox TxtPath;
        /// <summary>
        /// Shell folder tree shown for the My PC, Desktop, Libraries and Network buttons.
        /// </summary>
        private ShellTreeView FoldersJam;
        private ImageList ImageListFolders;
        private Button BtnNewFolder;
        private ToolTip ToolTip;
        private TextBox TxtAddressBar;
        private ImageList ImageListPlusMinus;
        private Button BtnRefresh;
        /// <summary>
        /// Side menu of buttons whose Tag is a ShellFolder or an IDrive; its SelectedButton decides
        /// which kind of folder command runs.
        /// </summary>
        private SidemenuPanel SidemenuPanel;
        /// <summary>
        /// Detail list for drive contents with Name and Type columns; its visibility marks drive
        /// mode for most handlers.
        /// </summary>
        private ListView FileViewDrive;
        private ColumnHeader Column_Name;
        private ColumnHeader Column_Type;
        /// <summary>
        /// Tree for drive folders; its Tag holds the current IDrive, set by LoadDrive.
        /// </summary>
        private TreeView FoldersDrive;
        private SplitContainer splitContainer;
        /// <summary>
        /// Shell file list linked to FoldersJam through ControlConnector in open and save dialogs.
        /// </summary>
        private MyListView FileViewJam;
        private ContextMenuStrip contextMenuStripFolders;
        private ToolStripMenuItem toolStripMenuItemAddFolder;
        private ToolStripMenuItem toolStripMenuItemRenameFolder;
        private ToolStripMenuItem toolStripMenuItemDeleteFolder;
        private ContextMenuStrip contextMenuStripFiles;
        private ToolStripMenuItem toolStripMenuItemFile1;
        private ToolStripMenuItem toolStripMenuItemFile2;
        private ToolStripMenuItem toolStripMenuItemFile3;

        /// <summary>
        /// Lays out the controls. Each drive control shares a split-container panel with its shell
        /// counterpart; InitializeControls later docks both to fill and decides which one is
        /// visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.ControlConnector = new ShellControlConnector();
            this.LblName = new Label();
            this.CmbFilter = new ComboBox();
            this.BtnOk = new Button();
            this.BtnCancel = new Button();
            this.TxtPath = new TextBox();
            this.FoldersJam = new ShellTreeView();
            this.ImageListFolders = new ImageList(this.components);
            this.BtnRefresh = new Button();
            this.BtnNewFolder = new Button();
            this.ToolTip = new ToolTip(this.components);
            this.TxtAddressBar = new TextBox();
            this.ImageListPlusMinus = new ImageList(this.components);
            this.FileViewDrive = new ListView();
            this.Column_Name = new ColumnHeader();
            this.Column_Type = new ColumnHeader();
            this.FoldersDrive = new TreeView();
            this.splitContainer = new SplitContainer();
            this.contextMenuStripFolders = new ContextMenuStrip(this.components);
            this.toolStripMenuItemAddFolder = new ToolStripMenuItem();
            this.toolStripMenuItemRenameFolder = new ToolStripMenuItem();
            this.toolStripMenuItemDeleteFolder = new ToolStripMenuItem();
            this.contextMenuStripFiles = new ContextMenuStrip(this.components);
            this.toolStripMenuItemFile1 = new ToolStripMenuItem();
            this.toolStripMenuItemFile2 = new ToolStripMenuItem();
            this.toolStripMenuItemFile3 = new ToolStripMenuItem();
            this.FileViewJam = new MyListView();
            this.SidemenuPanel = new SidemenuPanel();
            ((ISupportInitialize)(this.FoldersJam)).BeginInit();
            ((ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.contextMenuStripFolders.SuspendLayout();
            this.contextMenuStripFiles.SuspendLayout();
            ((ISupportInitialize)(this.FileViewJam)).BeginInit();
            this.SuspendLayout();
            // 
            // ControlConnector
            // 
            this.ControlConnector.Enabled = true;
            // 
            // LblName
            // 
            this.LblName.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.LblName.AutoSize = true;
            this.LblName.Location = new Point(109, 595);
            this.LblName.Name = "LblName";
            this.LblName.Size = new Size(44, 13);
            this.LblName.TabIndex = 5;
            this.LblName.Text = "Nombre";
            // 
            // CmbFilter
            // 
            this.CmbFilter.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.CmbFilter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CmbFilter.Font = new Font("Segoe UI", 9F);
            this.CmbFilter.FormattingEnabled = true;
            this.CmbFilter.Location = new Point(852, 590);
            this.CmbFilter.Name = "CmbFilter";
            this.CmbFilter.Size = new Size(200, 23);
            this.CmbFilter.TabIndex = 7;
            // 
            // BtnOk
            // 
            this.BtnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.BtnOk.Location = new Point(896, 619);
            this.BtnOk.Name = "BtnOk";
            this.BtnOk.Size = new Size(75, 28);
            this.BtnOk.TabIndex = 8;
            this.BtnOk.Text = "&Aceptar";
            this.BtnOk.UseVisualStyleBackColor = true;
            // 
            // BtnCancel
            // 
            this.BtnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.BtnCancel.Location = new Point(977, 619);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new Size(75, 28);
            this.BtnCancel.TabIndex = 9;
            this.BtnCancel.Text = "&Cancel";
            this.BtnCancel.UseVisualStyleBackColor = true;
            // 
            // TxtPath
            // 
            this.TxtPath.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.TxtPath.Font = new Font("Segoe UI", 9F);
            this.TxtPath.ImeMode = ImeMode.Disable;
            this.TxtPath.Location = new Point(160, 591);
            this.TxtPath.Name = "TxtPath";
            this.TxtPath.ReadOnly = true;
            this.TxtPath.Size = new Size(686, 23);
            this.TxtPath.TabIndex = 6;
            // 
            // FoldersJam
            // 
            this.FoldersJam.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.FoldersJam.FileSystemOnly = true;
            this.FoldersJam.Font = new Font("Segoe UI", 9F);
            this.FoldersJam.ItemHeight = 24;
            this.FoldersJam.Location = new Point(25, 32);
            this.FoldersJam.MultipleRoots = default(MultipleRoots);
            this.FoldersJam.Name = "FoldersJam";
            this.FoldersJam.NoFillOnStartup = true;
            this.FoldersJam.RootedAt = ShellFolder.Desktop;
            this.FoldersJam.RootedAtFileSystemFolder = "";
            this.FoldersJam.SelectedPath = "";
            this.FoldersJam.ShowColorCompressed = Color.Empty;
            this.FoldersJam.ShowColorEncrypted = Color.Empty;
            this.FoldersJam.ShowRootLines = true;
            this.FoldersJam.Size = new Size(118, 321);
            this.FoldersJam.SpecialFolder = ShellFolder.None;
            this.FoldersJam.TabIndex = 0;
            // 
            // ImageListFolders
            // 
            this.ImageListFolders.ColorDepth = ColorDepth.Depth32Bit;
            this.ImageListFolders.ImageSize = new Size(16, 16);
            this.ImageListFolders.TransparentColor = Color.Transparent;
            // 
            // BtnRefresh
            // 
            this.BtnRefresh.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.BtnRefresh.FlatAppearance.BorderSize = 0;
            this.BtnRefresh.Location = new Point(1027, 8);
            this.BtnRefresh.Name = "BtnRefresh";
            this.BtnRefresh.Size = new Size(30, 27);
            this.BtnRefresh.TabIndex = 2;
            this.BtnRefresh.UseVisualStyleBackColor = true;
            // 
            // BtnNewFolder
            // 
            this.BtnNewFolder.FlatAppearance.BorderSize = 0;
            this.BtnNewFolder.Location = new Point(12, 8);
            this.BtnNewFolder.Name = "BtnNewFolder";
            this.BtnNewFolder.Size = new Size(30, 27);
            this.BtnNewFolder.TabIndex = 0;
            this.BtnNewFolder.UseVisualStyleBackColor = true;
            // 
            // TxtAddressBar
            // 
            this.TxtAddressBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.TxtAddressBar.Font = new Font("Segoe UI", 9F);
            this.TxtAddressBar.Location = new Point(48, 10);
            this.TxtAddressBar.Name = "TxtAddressBar";
            this.TxtAddressBar.Size = new Size(973, 23);
            this.TxtAddressBar.TabIndex = 1;
            // 
            // ImageListPlusMinus
            // 
            this.ImageListPlusMinus.ColorDepth = ColorDepth.Depth32Bit;
            this.ImageListPlusMinus.ImageSize = new Size(10, 10);
            this.ImageListPlusMinus.TransparentColor = Color.Transparent;
            // 
            // FileViewDrive
            // 
            this.FileViewDrive.Columns.AddRange(new ColumnHeader[] {
            this.Column_Name,
            this.Column_Type});
            this.FileViewDrive.Font = new Font("Segoe UI", 9F);
            this.FileViewDrive.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.FileViewDrive.LargeImageList = this.ImageListFolders;
            this.FileViewDrive.Location = new Point(30, 372);
            this.FileViewDrive.Name = "FileViewDrive";
            this.FileViewDrive.OwnerDraw = true;
            this.FileViewDrive.ShowGroups = false;
            this.FileViewDrive.Size = new Size(514, 97);
            this.FileViewDrive.SmallImageList = this.ImageListFolders;
            this.FileViewDrive.TabIndex = 1;
            this.FileViewDrive.UseCompatibleStateImageBehavior = false;
            this.FileViewDrive.View = View.Details;
            // 
            // Column_Name
            // 
            this.Column_Name.Text = "Name";
            this.Column_Name.Width = 400;
            // 
            // Column_Type
            // 
            this.Column_Type.Text = "Type";
            // 
            // FoldersDrive
            // 
            this.FoldersDrive.BackColor = SystemColors.Window;
            this.FoldersDrive.DrawMode = TreeViewDrawMode.OwnerDrawAll;
            this.FoldersDrive.Font = new Font("Segoe UI", 9F);
            this.FoldersDrive.HideSelection = false;
            this.FoldersDrive.ImageIndex = 0;
            this.FoldersDrive.ImageList = this.ImageListFolders;
            this.FoldersDrive.Location = new Point(25, 372);
            this.FoldersDrive.Name = "FoldersDrive";
            this.FoldersDrive.SelectedImageIndex = 0;
            this.FoldersDrive.ShowLines = false;
            this.FoldersDrive.ShowRootLines = false;
            this.FoldersDrive.Size = new Size(118, 76);
            this.FoldersDrive.TabIndex = 1;
            // 
            // splitContainer
            // 
            this.splitContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.splitContainer.Location = new Point(112, 39);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel1.Controls.Add(this.FoldersDrive);
            this.splitContainer.Panel1.Controls.Add(this.FoldersJam);
            this.splitContainer.Panel1MinSize = 100;
            this.splitContainer.Panel2.Controls.Add(this.FileViewJam);
            this.splitContainer.Panel2.Controls.Add(this.FileViewDrive);
            this.splitContainer.Panel2MinSize = 100;
            this.splitContainer.Size = new Size(940, 542);
            this.splitContainer.SplitterDistance = 311;
            this.splitContainer.TabIndex = 4;
            // 
            // contextMenuStripFolders
            // 
            this.contextMenuStripFolders.Items.AddRange(new ToolStripItem[] {
            this.toolStripMenuItemAddFolder,
            this.toolStripMenuItemRenameFolder,
            this.toolStripMenuItemDeleteFolder});
            this.contextMenuStripFolders.Name = "contextMenuStripFolders";
            this.contextMenuStripFolders.Size = new Size(152, 70);
            // 
            // toolStripMenuItemAddFolder
            // 
            this.toolStripMenuItemAddFolder.Name = "toolStripMenuItemAddFolder";
            this.toolStripMenuItemAddFolder.Size = new Size(151, 22);
            this.toolStripMenuItemAddFolder.Text = "New folder";
            // 
            // toolStripMenuItemRenameFolder
            // 
            this.toolStripMenuItemRenameFolder.Name = "toolStripMenuItemRenameFolder";
            this.toolStripMenuItemRenameFolder.Size = new Size(151, 22);
            this.toolStripMenuItemRenameFolder.Text = "Rename folder";
            // 
            // toolStripMenuItemDeleteFolder
            // 
            this.toolStripMenuItemDeleteFolder.Name = "toolStripMenuItemDeleteFolder";
            this.toolStripMenuItemDeleteFolder.Size = new Size(151, 22);
            this.toolStripMenuItemDeleteFolder.Text = "Delete folder";
            // 
            // contextMenuStripFiles
            // 
            this.contextMenuStripFiles.Items.AddRange(new ToolStripItem[] {
            this.toolStripMenuItemFile1,
            this.toolStripMenuItemFile2,
            this.toolStripMenuItemFile3});
            this.contextMenuStripFiles.Name = "contextMenuStripFolders";
            this.contextMenuStripFiles.Size = new Size(185, 70);
            // 
            // toolStripMenuItemFile1
            // 
            this.toolStripMenuItemFile1.Name = "toolStripMenuItemFile1";
            this.toolStripMenuItemFile1.Size = new Size(184, 22);
            this.toolStripMenuItemFile1.Text = "New folder";
            // 
            // toolStripMenuItemFile2
            // 
            this.toolStripMenuItemFile2.Name = "toolStripMenuItemFile2";
            this.toolStripMenuItemFile2.Size = new Size(184, 22);
            this.toolStripMenuItemFile2.Text = "Rename folder or file";
            // 
            // toolStripMenuItemFile3
            // 
            this.toolStripMenuItemFile3.Name = "toolStripMenuItemFile3";
            this.toolStripMenuItemFile3.Size = new Size(184, 22);
            this.toolStripMenuItemFile3.Text = "Delete folder or file";
            // 
            // FileViewJam
            // 
            this.FileViewJam.AutoSizeColumn = -1;
            this.FileViewJam.FileSystemOnly = true;
            this.FileViewJam.Filter = "";
            this.FileViewJam.Font = new Font("Segoe UI", 9F);
            this.FileViewJam.FullRowSelect = true;
            this.FileViewJam.IsDropTarget = false;
            this.FileViewJam.Location = new Point(30, 32);
            this.FileViewJam.Name = "FileViewJam";
            this.FileViewJam.NoFillOnStartup = true;
            this.FileViewJam.Path = "C:\\Users\\jdoe\\Desktop\\";
            this.FileViewJam.ShowColorCompressed = Color.Empty;
            this.FileViewJam.ShowColorEncrypted = Color.Empty;
            this.FileViewJam.Size = new Size(514, 321);
            this.FileViewJam.Sorting = SortOrder.Ascending;
            this.FileViewJam.SpecialFolder = ShellFolder.Desktop;
            this.FileViewJam.TabIndex = 0;
            this.FileViewJam.ThumbnailBorderColor = Color.LightGray;
            this.FileViewJam.ThumbnailSize = new Size(96, 96);
            this.FileViewJam.UseCompatibleStateImageBehavior = false;
            this.FileViewJam.UseSystemFont = false;
            // 
            // SidemenuPanel
            // 
            this.SidemenuPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.SidemenuPanel.ImageList = null;
            this.SidemenuPanel.InitialPath = null;
            this.SidemenuPanel.Location = new Point(12, 39);
            this.SidemenuPanel.Name = "SidemenuPanel";
            this.SidemenuPanel.SelectedButton = null;
            this.SidemenuPanel.Size = new Size(94, 542);
            this.SidemenuPanel.TabIndex = 3;
            // 
            // FileDialogForm2
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1064, 657);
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
            this.Name = "FileDialogForm2";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "FileDialogForm";
            ((ISupportInitialize)(this.FoldersJam)).EndInit();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.contextMenuStripFolders.ResumeLayout(false);
            this.contextMenuStripFiles.ResumeLayout(false);
            ((ISupportInitialize)(this.FileViewJam)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}

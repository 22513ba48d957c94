/*
 * Shows an open, save or folder picker that browses either the local shell namespace, through
 * FoldersJam and FileViewJam, or a mapped drive from StaticObjects.DriveList, through the
 * owner-drawn FoldersDrive tree and FileViewDrive list. Callers set properties such as
 * DialogTypesFile, AllowedDrives, FilterExtensionsList, Path and Files before showing the form.
 * FileDialogForm_Load then applies them in a fixed order, builds the side menu buttons and
 * preselects Path. ManageDriveButtons switches between the two views, and whether _Drive is null
 * decides which code path every later action takes. Toolbar buttons open FolderManagementForm,
 * FileManagementForm or SeekPathForm. OK writes the chosen folder into Path and the chosen names
 * into Files, then the form disposes itself.
 */
using Jam.Shell;
using Sage.DriveManagement;
using Sage.DriveManagement.Interfaces;
using CallaBex.ERP.Utils;
using CallaBex.ERP.Utils.Interface;
using Sage.FileDialog.UI.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Sage.FileDialog
{
    /// <summary>
    /// The FileDialogForm class defines the form where you can manage files in local drives or selected folder.
    /// </summary>
    [ComVisible(false)]
    public class FileDialogForm : Form
    {
        #region Variables

        #region Variables Form
        /// <summary>
        /// The FilterExtensionsList collection containing IFilterExtensions objects with the extensions you want to use in the comboBox extensions.
        /// </summary>
        private List<IFilterExtensions> _FilterExtensionsList;

        /// <summary>
        /// The filters chosen to find files; new FilterExtensions("*.*", StaticResources.All_Files_Literal).
        /// </summary>
        public List<IFilterExtensions> FilterExtensionsList
        {
            // Never returns null. The first read of an unset or null field stores a new empty list
            // and returns it, so callers can Add to it without assigning a list first.
            get
            {
                if (_FilterExtensionsList == null)
                {
                    _FilterExtensionsList = new List<IFilterExtensions>();
                }
                return _FilterExtensionsList;
            }
            set
            {
                // The caller's list object itself is stored, so later changes the caller makes to
                // that list are seen by SetComboFilterExtensions when the form loads.
                _FilterExtensionsList = value;
                //Add only one String Value "*.*"
                if (FilterExtensionsList.FirstOrDefault(p => p.Filter == "*.*") == null)
                {
                    // Adds an all-files entry only when no entry already has the filter "*.*", so
                    // the combo box always offers a catch-all. For example, a list holding "*.txt"
                    // and "*.csv" ends up with three entries, "*.*" last. Assigning null also
                    // works: the getter replaces null with a new list, which then holds only this
                    // entry.
                    IFilterExtensions _FilterExtensions = new FilterExtensions("*.*", StaticResources.All_Files_Literal);
                    FilterExtensionsList.Add(_FilterExtensions);
                }
            }
        }

        /// <summary>
        /// Returned Path for save or open dialog. 
        /// </summary>
        private string _Path;

        /// <summary>
        /// Returned Path for save or open dialog. 
        /// </summary>
        public string Path
        {
            get
            {
                // An unset Path reads as an empty string, which FileDialogForm_Load treats as "no
                // folder to preselect". SetPathFiles overwrites the backing field when OK is
                // accepted.
                if (_Path == null)
                {
                    _Path = string.Empty;
                }

                return _Path;
            }
            set
            {
                _Path = value;
            }
        }

        /// <summary>
        /// Returned files path for save or open dialog. If you use ReturnFolder property, this value is not performed.
        /// </summary>
        private string[] _Files;

        /// <summary>
        /// Returned files path for save or open dialog. If you use ReturnFolder property, this value is not performed.
        /// </summary>
        public string[] Files
        {
            // Before the form is shown, Files holds names to preselect inside Path. After OK it
            // holds the chosen names split from TxtPath on '|'. An unset value reads as an empty
            // array, never null.
            get
            {
                if (_Files == null)
                {
                    _Files = new string[0];
                }

                return _Files;
            }
            set
            {
                _Files = value;
            }
        }

        /// <summary>
        /// The allowed drives you want to use to search folders or files; if this collection is not filled or there are not available drives the dialog will use the PCs drive. 
        /// </summary>
        private string[] _AllowedDrives;

        /// <summary>
        /// The allowed drives you want to use to search folders or files; if this collection is not filled or there are not available drives the dialog will use the PCs drive. 
        /// </summary>
        public string[] AllowedDrives
        {
            get
            {
                // An unset value reads as an empty array. AllowedSystemDrives reads the backing
                // field directly, so a null field there still means "no restriction".
                if (_AllowedDrives == null)
                {
                    _AllowedDrives = new string[0];
                }

                return _AllowedDrives;
            }
            set
            {
                // Both the caller and the IsSAAS and IsSMEOS setters assign through this property,
                // so every assignment also reaches StaticObjects.AddDrives with the full new
                // array.
                _AllowedDrives = value;
                StaticObjects.AddDrives(_AllowedDrives);
            }
        }

        /// <summary>
        /// If you want to return only a selected folder.
        /// </summary>
        private bool _ReturnFolder;

        /// <summary>
        /// If you want to return only a selected folder.
        /// </summary>
        public bool ReturnFolder
        {
            // When true, SetPathFiles fills only Path and leaves Files as an empty array, even for
            // open and save dialogs.
            get
            {
                return _ReturnFolder;
            }
            set
            {
                _ReturnFolder = value;
            }
        }

        /// <summary>
        /// OpenDialog, SaveDialog or FolderDialog. 
        /// </summary>
        private DialogTypes _DialogTypesFile = DialogTypes.FolderDialog;

        /// <summary>
        /// OpenDialog, SaveDialog or FolderDialog. 
        /// </summary>
        public DialogTypes DialogTypesFile
        {
            // Defaults to FolderDialog. OtherParams reads it only once, during Load, to hide or
            // show controls, so it must be set before the form is shown. SetPathFiles,
            // SearchPathInNodes and the selection handlers keep reading it afterwards.
            get
            {
                return _DialogTypesFile;
            }
            set
            {
                _DialogTypesFile = value;
            }
        }

        /// <summary>
        /// If the dialog allows drag and drop elements.
        /// </summary>
        private bool _AllowDragAndDrop;

        /// <summary>
        /// If the dialog allows drag and drop elements.
        /// </summary>
        public bool AllowDragAndDrop
        {
            // OtherParams copies this value onto the form, the trees and the lists once during
            // Load. Changing it later has no effect on the controls.
            get
            {
                return _AllowDragAndDrop;
            }
            set
            {
                _AllowDragAndDrop = value;
            }
        }

        /// <summary>
        /// A list with all credentials available to access to drives.  
        /// </summary>
        public List<ICredentials> Credentials
        {
            // Write-only. Each credential is matched to a drive through
            // StaticObjects.GetIDriveByName using its Name and stored on that drive object. A null
            // or empty list does nothing.
            set
            {
                if ((value != null) && (value.Count > 0))
                {
                    foreach (ICredentials _Credentials in value)
                    {
                        // Credentials whose Name matches no drive that StaticObjects knows at the
                        // time of assignment are skipped without notice.
                        IDrive _Drive = StaticObjects.GetIDriveByName(_Credentials.Name);
                        if (_Drive != null)
                        {
                            _Drive.Credentials = _Credentials;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The drive list you want to use to create your files. 
        /// </summary>
        private IDrive _Drive;

        /// <summary>
        /// If allow multiselect in the FileViewJam.
        /// </summary>
        private bool _AllowMultiSelect = true;

        /// <summary>
        /// If allow multiselect in the FileViewJam.
        /// </summary>
        public bool AllowMultiSelect
        {
            // Defaults to true. OtherParams forces it to false for SaveDialog. It copies the value
            // to both lists only when FileViewJam is visible, so it has no effect in folder
            // dialogs.
            get
            {
                return _AllowMultiSelect;
            }
            set
            {
                _AllowMultiSelect = value;
            }
        }

        /// <summary>
        /// Title of the form.
        /// </summary>
        private string _Title = string.Empty;

        /// <summary>
        /// Title of the form.
        /// </summary>
        public string Title
        {
            // An empty title makes OtherParams use a caption chosen by DialogTypesFile. Any other
            // value becomes the form text unchanged.
            get
            {
                return _Title;
            }
            set
            {
                _Title = value;
            }
        }

        /// <summary>
        /// If file is on SAAS server
        /// </summary>
        private bool _IsSAAS = false;

        /// <summary>
        /// If file is on SAAS server
        /// </summary>
        public bool IsSAAS
        {
            // Write-only. Setting true makes sure the letters K and P are among the allowed drives
            // and turns off the Desktop, Network and Library side buttons. Setting false only
            // clears the flag and restores nothing. OtherParams reads those Allow flags during
            // Load, so this must be set before the form is shown.
            set
            {
                _IsSAAS = value;

                //Anchor the sidemenu
                if (_IsSAAS)
                {
                    // A list copy is built so letters can be appended; the array is then assigned
                    // back as a whole.
                    List<string> _DriveList = AllowedDrives.ToList<string>();
                    // The lower-case comparison treats "k" and "K" as the same letter. For
                    // example, AllowedDrives {"C", "k"} becomes {"C", "k", "P"}.
                    if (_DriveList.FirstOrDefault(p => p.ToLower() == "k") == null)
                    {
                        //Always the C is in the list, to search in system use the 
                        //StaticObjects.AddDrives()
                        _DriveList.Add("K");
                    }
                    if (_DriveList.FirstOrDefault(p => p.ToLower() == "p") == null)
                    {
                        //Always the C is in the list, to search in system use the 
                        //StaticObjects.AddDrives()
                        _DriveList.Add("P");
                    }
                    // Assigning through the property rather than the field makes
                    // StaticObjects.AddDrives see the extended list.
                    AllowedDrives = _DriveList.ToArray();
                    // With the flag set, GetNotFilterableDrives also returns false, so non-fixed
                    // drives no longer escape the AllowedDrives filter.
                    AllowDesktop = false;
                    AllowNetwork = false;
                    AllowLibrary = false;
                }
            }
        }

        /// <summary>
        /// If file is on SMEOD server
        /// </summary>
        private bool _IsSMEOS = false;

        /// <summary>
        ///  If file is on SMEOD server
        /// </summary>
        public bool IsSMEOS
        {
            // Same as IsSAAS but also requires the letter S and disables the seek-path button.
            // BtnSeekPath already exists here because the constructor runs InitializeComponent.
            set
            {
                _IsSMEOS = value;

                //Anchor the sidemenu
                if (_IsSMEOS)
                {
                    // Each of K, P and S is appended only when missing, compared without case. For
                    // example, {"p"} becomes {"p", "K", "S"}.
                    List<string> _DriveList = AllowedDrives.ToList<string>();
                    if (_DriveList.FirstOrDefault(p => p.ToLower() == "k") == null)
                    {
                        //Always the C is in the list, to search in system use the 
                        //StaticObjects.AddDrives()
                        _DriveList.Add("K");
                    }
                    if (_DriveList.FirstOrDefault(p => p.ToLower() == "p") == null)
                    {
                        //Always the C is in the list, to search in system use the 
                        //StaticObjects.AddDrives()
                        _DriveList.Add("P");
                    }
                    if (_DriveList.FirstOrDefault(p => p.ToLower() == "s") == null)
                    {
                        //Always the C is in the list, to search in system use the 
                        //StaticObjects.AddDrives()
                        _DriveList.Add("S");
                    }
                    AllowedDrives = _DriveList.ToArray();
                    AllowDesktop = false;
                    AllowNetwork = false;
                    AllowLibrary = false;
                    // Disabling the button makes BtnSeekPath_Click unreachable, so a path can only
                    // be reached by browsing the tree.
                    BtnSeekPath.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Allow Show or not this options button.
        /// </summary>
        private bool _AllowLibrary = true;

        /// <summary>
        /// Allow Show or not this options button.
        /// </summary>
        public bool AllowLibrary
        {
            // When true, OtherParams creates _BtnLibrary. FolderManagement_Open and
            // BtnRemoveFolder_Click check this flag before reading _BtnLibrary.Name, because the
            // button exists only when the flag was true at load time. DisableOptionForOS may force
            // it to false during Load.
            get
            {
                return _AllowLibrary;
            }
            set
            {
                _AllowLibrary = value;
            }
        }

        /// <summary>
        /// Allow Show or not this options button.
        /// </summary>
        private bool _AllowNetwork = true;

        /// <summary>
        /// Allow Show or not this options button.
        /// </summary>
        public bool AllowNetwork
        {
            // When true, OtherParams creates _BtnNetwork. While it is false, SearchPathInNodes
            // passes a null button for network paths, which ManageDriveButtons ignores, and
            // BtnSeekPath_Click refuses network paths with a message.
            get
            {
                return _AllowNetwork;
            }
            set
            {
                _AllowNetwork = value;
            }
        }

        /// <summary>
        /// Allow Show or not this options button.
        /// </summary>
        private bool _AllowDesktop = true;

        /// <summary>
        /// Allow Show or not this options button.
        /// </summary>
        public bool AllowDesktop
        {
            // When true, OtherParams creates _BtnDesktop. DisableOptionForOS may force it to false
            // before OtherParams runs.
            get
            {
                return _AllowDesktop;
            }
            set
            {
                _AllowDesktop = value;
            }
        }

        /// <summary>
        /// Allow Show or not this options button of MyPC button.
        /// </summary>
        private bool _AllowMyPC = true;

        /// <summary>
        /// Allow Show or not this options button of MyPC button.
        /// </summary>
        public bool AllowMyPC
        {
            // When false, OtherParams removes BtnDrives from the side panel. ManageDriveButtons
            // then has a separate branch that roots the shell tree at a file-system folder when
            // BtnDrives is chosen while it is already current.
            get
            {
                return _AllowMyPC;
            }
            set
            {
                _AllowMyPC = value;
            }
        }

        /// <summary>
        /// If show the favicon of the form. 
        /// </summary>
        public bool ShowFavIcon
        {
            // Wraps Form.ShowIcon. The constructor already sets ShowIcon to true when the icon
            // resource loaded, so assigning false afterwards hides it again.
            get
            {
                return this.ShowIcon;
            }
            set
            {
                this.ShowIcon = value;
            }
        }
        #endregion

        #region Variables Auxiliars
        /// <summary>
        /// The actual selected button tag.
        /// </summary>
        private string _ActualButton = string.Empty;

        /// <summary>
        /// Other personals drives; BtnLibrary, BtnNetwork y BtnDesktop.
        /// </summary>
        private Button _BtnLibrary = null, _BtnNetwork = null, _BtnDesktop = null;

        /// <summary>
        /// Images of the toolbar buttons.
        /// </summary>
        private ImageList ToolBarImages;

        /// <summary>
        /// Images of the side menu buttons.
        /// </summary>
        private ImageList ImageListButtons;

        /// <summary>
        /// Resource collections with the images and icons of the form.
        /// </summary>
        private ResToolbarIcons _toolbarIcons;
        /// <summary>
        /// Filled by InitializeResourcesForm and read by SetConfigurationResourceForm. The
        /// constructor calls these in that order, so the fields are never read before they are
        /// loaded.
        /// </summary>
        private ResSidemenuIcons _sideMenuIcons;
        private ResFavIcon _favIcon;
        #endregion
        #endregion variables

        #region Constructor
        /// <summary>
        /// Create the form and load its resources.
        /// </summary>
        public FileDialogForm()
        {
            // InitializeComponent must run first: it creates `components` and every control that
            // the following steps configure.
            InitializeComponent();
            // Passing `components` adds these image lists to the container, so the Dispose
            // override frees them together with the designer-created ones.
            ToolBarImages = new ImageList(components);
            ImageListButtons = new ImageList(components);
            // Resources are loaded before SetConfigurationResourceForm, which reads the icons from
            // the three resource objects.
            InitializeResourcesForm();
            SetConfigurationResourceForm();
        }
        #endregion

        #region Functions

        #region AllowedDrives
        /// <summary>
        /// Obtain a string array list of allowed drives.
        /// </summary>
        /// <returns>A string array list of allowed drives.</returns>
        private string[] AllowedSystemDrives()
        {
            // Returns the entries of _AllowedDrives that do not resolve to a mapped drive in
            // StaticObjects, which leaves only local system letters. For example, {"C", "K"} where
            // "K:" is a mapped drive gives {"C"}. It returns null rather than an empty array when
            // nothing was allowed or every letter is mapped, and all callers treat null as "no
            // restriction on local drives".
            try
            {
                if ((_AllowedDrives != null) && (_AllowedDrives.Length > 0))
                {
                    List<string> _SystemDrivesAllowed = new List<string>();

                    foreach (string _Letter in _AllowedDrives)
                    {
                        // A colon is appended before the lookup, so entries are expected to be
                        // bare letters such as "C".
                        IDrive _Drive = StaticObjects.GetIDriveByDrive(string.Format("{0}:", _Letter));
                        if (_Drive == null)
                        {
                            _SystemDrivesAllowed.Add(_Letter);
                        }
                    }

                    if (_SystemDrivesAllowed.Count > 0)
                    {
                        return _SystemDrivesAllowed.ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Set a filter with the allowed drives in the ShellTreeView.
        /// </summary>
        private void SetAllowedDrivesNodes()
        {
            // Finds the Computer node among the top-level nodes of FoldersJam and removes each
            // drive child whose first letter is not an allowed system drive. Removals are
            // collected first and applied after the loop, because removing from Nodes while
            // enumerating it would break the foreach.
            try
            {
                foreach (ShellTreeNode _Node in FoldersJam.Nodes)
                {
                    if (_Node.SpecialFolder == ShellFolder.Computer)
                    {
                        // Evaluated once per Computer node. A null result leaves every drive that
                        // has a path in place.
                        string[] _SystemDrivesAllowed = AllowedSystemDrives();

                        List<ShellTreeNode> _RemoveDrivesList = new List<ShellTreeNode>();

                        foreach (ShellTreeNode _SystemDrive in _Node.Nodes)
                        {
                            // Children with an empty FullPath have no drive letter to test and are
                            // always removed, even when no restriction applies.
                            if (_SystemDrive.FullPath.Length > 0)
                            {
                                if ((_SystemDrivesAllowed != null) && (_SystemDrivesAllowed.Length > 0))
                                {
                                    bool _ExistDrive = false;

                                    foreach (string _Letter in _SystemDrivesAllowed)
                                    {
                                        // Compares the first character of the path without case.
                                        // GetNotFilterableDrives also keeps removable, network or
                                        // unknown drives while neither IsSAAS nor IsSMEOS is set.
                                        // For example, with allowed {"C"}, a fixed "D:\" is
                                        // removed but a removable "E:\" stays.
                                        if ((_Letter.ToLower() == _SystemDrive.FullPath[0].ToString().ToLower()) || GetNotFilterableDrives(_SystemDrive.FullPath))
                                        {
                                            _ExistDrive = true;
                                            break;
                                        }
                                    }

                                    if (!_ExistDrive)
                                    {
                                        _RemoveDrivesList.Add(_SystemDrive);
                                    }
                                }
                            }
                            else
                            {
                                _RemoveDrivesList.Add(_SystemDrive);
                            }
                        }

                        //Remove the unallowed drives 
                        foreach (ShellTreeNode _Remove in _RemoveDrivesList)
                        {
                            _Node.Nodes.Remove(_Remove);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Without the SMEOS and SAAS servers the drives that are not fixed cannot be filtered. 
        /// </summary>
        /// <param name="Path">The current path.</param>
        /// <returns>True if neither SMEOS nor SAAS is used and the path is not on a fixed drive; false otherwise.</returns>
        private bool GetNotFilterableDrives(string Path)
        {
            // True means the drive escapes filtering. That happens only when neither server flag
            // is set and the drive type of the path is anything other than Fixed, including
            // Unknown.
            return ((_IsSMEOS == false) && (_IsSAAS == false) && (GetDriveTypeOfPath(Path) != DriveType.Fixed));
        }

        /// <summary>
        /// Obtain the drive type of the path.
        /// </summary>
        /// <param name="Path">The current path.</param>
        /// <returns>Thediver type of path.</returns>
        private DriveType GetDriveTypeOfPath(string Path)
        {
            // DriveInfo.GetDrives is enumerated on every call. A drive matches only when its Name
            // equals Path.GetPathRoot(Path) exactly, for example "C:\" against the root of
            // "C:\Temp\a.txt".
            DriveInfo _DriveInfo = DriveInfo.GetDrives().Where(x => x.Name == System.IO.Path.GetPathRoot(Path)).FirstOrDefault();
            if (_DriveInfo != null)
            {
                return _DriveInfo.DriveType;
            }
            else
            {
                // A path whose root matches no current drive reports Unknown.
                // GetNotFilterableDrives counts Unknown as not fixed.
                return DriveType.Unknown;
            }
        }

        /// <summary>
        /// Set a filter with the allowed drives in the ShellListView
        /// </summary>
        private void SetAllowedDrivesList()
        {
            // Applies the same letter filter as SetAllowedDrivesNodes to the items of FileViewJam.
            // It acts only while the list is visible and shows the Computer folder, because only
            // there are the items drives.
            try
            {
                if ((FileViewJam.Visible) && (FileViewJam.FolderIdList.IsSpecialFolder(ShellFolder.Computer)))
                {
                    foreach (ShellListItem _Item in FileViewJam.Items)
                    {
                        bool _ExistDrive = false;

                        // An item with an empty FullPath keeps _ExistDrive false and is removed.
                        if (_Item.FullPath.Length > 0)
                        {
                            string[] _SystemDrivesAllowed = AllowedSystemDrives();

                            if ((_SystemDrivesAllowed != null) && (_SystemDrivesAllowed.Length > 0))
                            {
                                foreach (string _Letter in _SystemDrivesAllowed)
                                {
                                    if ((_Letter.ToLower() == _Item.FullPath[0].ToString().ToLower()) || GetNotFilterableDrives(_Item.FullPath))
                                    {
                                        _ExistDrive = true;
                                    }
                                }
                            }
                            else
                            {
                                // With no restriction, every item that has a path stays.
                                _ExistDrive = true;
                            }
                        }

                        if (!_ExistDrive)
                        {
                            this.FileViewJam.Items.Remove(_Item);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region Drives
        /// <summary>
        /// Set the drives in the side bar.
        /// </summary>
        private void SetDrive()
        {
            // Adds one side-menu button per drive in StaticObjects.DriveList, in list order, after
            // the Library, Network and Desktop buttons that OtherParams added earlier. The button
            // Name is the drive Name, which ManageDriveButtons, SearchPathInNodes and
            // BtnSeekPath_Click use to find the button and the drive again.
            try
            {
                if (StaticObjects.DriveList.Count > 0)
                {
                    foreach (IDrive _Drive in StaticObjects.DriveList)
                    {
                        Button _BtnDrive = new Button();
                        _BtnDrive.Text = _Drive.Name;
                        _BtnDrive.Name = _Drive.Name;
                        // The drive image is stored under the drive Name, which ImageKey refers to
                        // on the next lines.
                        this.ImageListButtons.Images.Add(_Drive.Name, _Drive.DriveImage);
                        _BtnDrive.ImageList = this.ImageListButtons;
                        _BtnDrive.ImageAlign = ContentAlignment.TopCenter;
                        _BtnDrive.ImageKey = _Drive.Name;
                        _BtnDrive.Width = BtnDrives.Width;
                        _BtnDrive.Height = BtnDrives.Height;
                        _BtnDrive.TextAlign = ContentAlignment.BottomCenter;
                        // Clicks go through Buttons_Click to ManageDriveButtons, which looks the
                        // drive up by this button's Name.
                        _BtnDrive.Click += Buttons_Click;
                        _BtnDrive.FlatStyle = FlatStyle.Flat;
                        _BtnDrive.FlatAppearance.BorderSize = 0;
                        _BtnDrive.Visible = true;
                        _BtnDrive.Font = this.Font;
                        _BtnDrive.UseVisualStyleBackColor = true;
                        this.SidemenuPanel.Controls.Add(_BtnDrive);

                        // Registers image keys built as Name plus "_Folder", "_File", "_Minus" and
                        // "_Plus". SetDriveSubNodes, AddListViewItem and the owner-draw handlers
                        // build the same keys from _Drive.Name to find these images.
                        this.ImageListFolders.Images.Add(_Drive.Name + "_Folder", _Drive.FolderImage);
                        this.ImageListFolders.Images.Add(_Drive.Name + "_File", _Drive.FileImage);
                        this.ImageListPlusMinus.Images.Add(_Drive.Name + "_Minus", _Drive.MinusNodeImage);
                        this.ImageListPlusMinus.Images.Add(_Drive.Name + "_Plus", _Drive.PlusNodeImage);
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Four a drive to obtain the folders and update the TreeView with these folders.
        /// </summary>
        /// <param name="Node">The actual selected node; if null the TreeNode collection is the Drive root.</param>
        private void SetDriveSubNodes(TreeNode Node)
        {
            // Loads the folder entries of one level of the current mapped drive into FoldersDrive.
            // Each new TreeNode gets the folder name as Text and the folder Id as Tag, and every
            // later call on the drive uses that Tag as the id. Requires _Drive to be set.
            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                IFileDialogStructure _DriveFolderStructure = null;
                // A null node means the drive root: an empty id is requested with false as the
                // second argument. Child levels pass the node's Tag with true.
                if (Node == null)
                {
                    _DriveFolderStructure = _Drive.GetStructure(string.Empty, false);
                }
                else
                {
                    _DriveFolderStructure = _Drive.GetStructure(Node.Tag.ToString(), true);
                }

                // Only entries whose Type equals "folder", ignoring case, become tree nodes.
                // ShowFiles takes the remaining entries as files.
                IEnumerable<IFileDialogStructure> _DriveFolderList = _DriveFolderStructure.FileDialogStructureList.Where(p => p.Type.ToLower() == "folder");
                foreach (IFileDialogStructure _Folder in _DriveFolderList)
                {
                    //We put some verify to avoid the repetitive elements
                    bool _NodeNotExist = true;
                    TreeNodeCollection _Nodes = null;
                    if (Node == null)
                    {
                        _Nodes = FoldersDrive.Nodes;
                    }
                    else
                    {
                        _Nodes = Node.Nodes;
                    }

                    // A folder whose Id already appears as the Tag of an existing child is
                    // skipped, so calling this again on a loaded node adds only new folders.
                    // Folders that no longer exist on the drive are not removed here.
                    foreach (TreeNode _Father in _Nodes)
                    {
                        if (_Father.Tag.ToString() == _Folder.Id)
                        {
                            _NodeNotExist = false;
                        }
                    }

                    if (_NodeNotExist)
                    {
                        TreeNode _NewNode = new TreeNode(_Folder.Name);
                        _NewNode.Tag = _Folder.Id;
                        _NewNode.ImageKey = _Drive.Name + "_Folder";
                        _NewNode.SelectedImageKey = _Drive.Name + "_Folder";
                        if (Node == null)
                        {
                            FoldersDrive.Nodes.Add(_NewNode);
                        }
                        else
                        {
                            Node.Nodes.Add(_NewNode);
                        }
                        _NewNode = null;
                    }
                }

                System.Windows.Forms.Cursor.Current = Cursors.AppStarting;
            }
            catch (Exception e)
            {
                // If reading the structure fails, the node that was being expanded is dropped from
                // the tree before the exception is rethrown. For a null node nothing is removed,
                // and ManageDriveButtons reports the failure as a login error.
                if (Node != null)
                {
                    Node.Remove();
                }
                throw e;
            }
        }
        #endregion

        #region SetNodes _BtnDesktop
        /// <summary>
        /// Allow the access to the personals files the users can access to the Libraries folder.
        /// </summary>
        private void SetDesktopEnabledNodes()
        {
            // Runs while the Desktop button is active. It removes the Library, Computer, Network
            // and MyDocuments entries under the selected Desktop node, and from FileViewJam, so
            // only the desktop's own folders and files stay. FoldersJam_AfterSelect and
            // FoldersJam_FolderUpdated call it again because a refresh brings those entries back.
            try
            {
                if (FoldersJam.SelectedNode == null)
                {
                    return;
                }

                // Acts only when the selected node is the Desktop node itself; deeper selections
                // are left alone.
                if (FoldersJam.SelectedNode.SpecialFolder == ShellFolder.Desktop)
                {
                    List<ShellTreeNode> _NodeList = new List<ShellTreeNode>();
                    foreach (ShellTreeNode _Node in FoldersJam.SelectedNode.Nodes)
                    {
                        if ((_Node.SpecialFolder == ShellFolder.Library)
                            || (_Node.SpecialFolder == ShellFolder.Computer)
                            || (_Node.SpecialFolder == ShellFolder.Network)
                            || (_Node.SpecialFolder == ShellFolder.MyDocuments))
                        {
                            _NodeList.Add(_Node);
                        }
                    }

                    if (_NodeList.Count > 0)
                    {
                        foreach (ShellTreeNode _Node in _NodeList)
                        {
                            FoldersJam.SelectedNode.Nodes.Remove(_Node);
                        }
                    }

                    // The list is trimmed only in file dialogs, because FileViewJam is hidden in
                    // folder dialogs.
                    if (this.FileViewJam.Visible)
                    {
                        foreach (ShellListItem _Item in this.FileViewJam.Items)
                        {
                            if ((_Item.AbsoluteItemIdList.SpecialFolder == ShellFolder.Library)
                                || (_Item.AbsoluteItemIdList.SpecialFolder == ShellFolder.Computer)
                                || (_Item.AbsoluteItemIdList.SpecialFolder == ShellFolder.Network)
                                || (_Item.AbsoluteItemIdList.SpecialFolder == ShellFolder.MyDocuments))
                            {
                                this.FileViewJam.Items.Remove(_Item);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region ShowFiles/AddListViewItem
        /// <summary>
        /// Show files of drive in the dialog form.
        /// </summary>
        /// <param name="Node">The actual selected node; if null the TreeNode collection is the Drive root.</param>
        private void ShowFiles(TreeNode Node)
        {
            // Appends the files of the given drive folder to FileViewDrive, after RefreshListView
            // has added the folder items. It does nothing while the drive list is hidden. A null
            // node reads the drive root through an empty id.
            try
            {
                if (this.FileViewDrive.Visible)
                {
                    string _Id = string.Empty;
                    if (Node != null)
                    {
                        _Id = Node.Tag.ToString();
                    }

                    IFileDialogStructure _DriveFolderStructure = _Drive.GetStructure(_Id, true);
                    if (this.FoldersDrive.SelectedNode == null)
                    {
                        DriveFullPath(null, null);
                    }
                    else
                    {
                        DriveFullPath(this.FoldersDrive.SelectedNode.Parent, this.FoldersDrive.SelectedNode.Text);
                    }

                    // Reads the filter at CmbFilter.SelectedIndex. SetComboFilterExtensions
                    // selects the first entry during Load, so an entry is always selected here.
                    IFilterExtensions _FilterExtensions = (IFilterExtensions)this.CmbFilter.Items[this.CmbFilter.SelectedIndex];

                    // Every entry whose Type is not "folder", ignoring case, is a candidate file.
                    IEnumerable<IFileDialogStructure> _DriveFileList = _DriveFolderStructure.FileDialogStructureList.Where(p => p.Type.ToLower() != "folder");
                    foreach (IFileDialogStructure _File in _DriveFileList)
                    {
                        // Only files accepted by the selected filter are listed, so changing the
                        // filter means rebuilding the list. CmbFilter_SelectedIndexChanged does
                        // that through RefreshListView.
                        if (_FilterExtensions.IsFileFiltered(_File.Name))
                        {
                            AddListViewItem(_File.Name, StaticResources.FileView_Literal, _File.Id, _Drive.Name + "_File");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Add a item to the ListView with files or folders.
        /// </summary>
        /// <param name="Name">Name of the file or folder.</param>
        /// <param name="Type">Type of the file or folder.</param>
        /// <param name="Id">Id of the file or folder.</param>
        /// <param name="ImageKey">Image key of the file or folder.</param>
        private void AddListViewItem(string Name, string Type, string Id, string ImageKey)
        {
            // Adds one row to FileViewDrive. The two subitems are named "Column_Name" and
            // "Column_Type" so that SetTxtPath, FileManagement_Open, BtnRemoveFile_Click and
            // FileViewDrive_DrawSubItem can look them up by name. A Type text equal to
            // FolderView_Literal is how all of them tell folders from files.
            try
            {
                ListViewItem _ListViewItem = new ListViewItem(new string[] { Name, Type }, ImageKey);
                _ListViewItem.SubItems[0].Name = "Column_Name";
                _ListViewItem.SubItems[1].Name = "Column_Type";
                // Tag holds the drive id of the entry. For folder rows this is the Tag of the
                // matching tree node, which FileViewDrive_MouseDoubleClick compares against.
                _ListViewItem.Tag = Id;
                this.FileViewDrive.Items.Add(_ListViewItem);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region SetConfigurationResourceForm
        /// <summary>
        /// Set the resources to the dialog.
        /// </summary>
        private void SetConfigurationResourceForm()
        {
            // The form icon is shown only when the resource supplied one; otherwise ShowIcon keeps
            // the designer value of false.
            Icon _FavIcon = _favIcon.favIcon;
            if (_FavIcon != null)
            {
                this.ShowIcon = true;
                this.Icon = _FavIcon;
            }

            // Toolbar images get string keys "0" to "6" in insertion order, so the ImageIndex
            // values below select them by position. For example, index 5 is editFileIcon for
            // BtnRenameFile, and index 3 is searchFolderIcon for BtnSeekPath.
            this.ToolBarImages.TransparentColor = Color.Fuchsia;
            this.ToolBarImages.ColorDepth = ColorDepth.Depth32Bit;
            this.ToolBarImages.ImageSize = new Size(32, 32);
            this.ToolBarImages.Images.Add("0", _toolbarIcons.newFolderIcon);
            this.ToolBarImages.Images.Add("1", _toolbarIcons.delFolderIcon);
            this.ToolBarImages.Images.Add("2", _toolbarIcons.editFolderIcon);
            this.ToolBarImages.Images.Add("3", _toolbarIcons.searchFolderIcon);
            this.ToolBarImages.Images.Add("4", _toolbarIcons.delFileIcon);
            this.ToolBarImages.Images.Add("5", _toolbarIcons.editFileIcon);
            this.ToolBarImages.Images.Add("6", _toolbarIcons.refreshFolderIcon);

            this.BtnRenameFile.ImageIndex = 5;
            this.BtnRenameFile.ImageList = this.ToolBarImages;

            this.BtnRemoveFile.ImageIndex = 4;
            this.BtnRemoveFile.ImageList = this.ToolBarImages;

            this.BtnRefresh.ImageIndex = 6;
            this.BtnRefresh.ImageList = this.ToolBarImages;

            this.BtnSeekPath.ImageIndex = 3;
            this.BtnSeekPath.ImageList = this.ToolBarImages;

            this.BtnRemoveFolder.ImageIndex = 1;
            this.BtnRemoveFolder.ImageList = this.ToolBarImages;

            this.BtnRenameFolder.ImageIndex = 2;
            this.BtnRenameFolder.ImageList = this.ToolBarImages;

            this.BtnNewFolder.ImageIndex = 0;
            this.BtnNewFolder.ImageList = this.ToolBarImages;

            // Side-menu images 0 to 3 are computer, documents, network and desktop. BtnDrives uses
            // 0 from the designer, SetBtnGeneric uses 1 to 3 for Library, Network and Desktop, and
            // SetDrive later appends drive images after these four.
            this.BtnDrives.ImageList = ImageListButtons;
            this.ImageListButtons.TransparentColor = Color.Fuchsia;
            this.ImageListButtons.ColorDepth = ColorDepth.Depth32Bit;
            this.ImageListButtons.ImageSize = new Size(32, 32);
            this.ImageListButtons.Images.Add("0", _sideMenuIcons.computerIcon);
            this.ImageListButtons.Images.Add("1", _sideMenuIcons.documentsIcon);
            this.ImageListButtons.Images.Add("2", _sideMenuIcons.networkIcon);
            this.ImageListButtons.Images.Add("3", _sideMenuIcons.desktopIcon);
        }

        /// <summary>
        /// Create a instance of Image and Icon resouces collections.
        /// </summary>
        private void InitializeResourcesForm()
        {
            // Each resource object is created and loaded before SetConfigurationResourceForm reads
            // its icons.
            _toolbarIcons = new ResToolbarIcons();
            _toolbarIcons.LoadResource();

            _sideMenuIcons = new ResSidemenuIcons();
            _sideMenuIcons.LoadResource();

            _favIcon = new ResFavIcon();
            _favIcon.LoadResource();
        }
        #endregion

        #region SetComboFilterExtensions
        /// <summary>
        /// Set the filters to search the files and add it to the ComboBox.
        /// </summary>
        private void SetComboFilterExtensions()
        {
            // Rebuilds CmbFilter from FilterExtensionsList. The foreach casts each entry to
            // FilterExtensions, so every entry must be of that class.
            try
            {
                this.CmbFilter.Items.Clear();
                // The count can be zero only when the property was never assigned: the setter
                // always adds "*.*", but the getter alone returns a bare empty list. In that case
                // a single all-files entry is offered.
                if (FilterExtensionsList.Count > 0)
                {
                    foreach (FilterExtensions _FilterOption in FilterExtensionsList)
                    {
                        this.CmbFilter.Items.Add(_FilterOption);
                    }
                }
                else
                {
                    this.CmbFilter.Items.Add(new FilterExtensions("*.*", StaticResources.All_Files_Literal));
                }

                // Selecting the first entry raises CmbFilter_SelectedIndexChanged, which the
                // designer already wired. During Load that handler applies the filter to
                // FileViewJam and reruns SetAllowedDrivesList.
                this.CmbFilter.SelectedItem = this.CmbFilter.Items[0];
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region OtherParams
        /// <summary>
        /// Set other params to the dialog.
        /// </summary>
        private void OtherParams()
        {
            // Applies DialogTypesFile, Title, drag-and-drop and the side-menu flags to the
            // controls. Hiding FileViewJam for folder dialogs matters beyond looks: many later
            // methods test FileViewJam.Visible to decide whether files are involved at all.
            try
            {
                switch (this.DialogTypesFile)
                {
                    case DialogTypes.SaveDialog:
                        // Save dialogs let the user type a file name and return a single name, so
                        // multi-select is turned off.
                        this.TxtPath.ReadOnly = false;
                        this.AllowMultiSelect = false;
                        break;
                    case DialogTypes.OpenDialog:
                        // Open dialogs fill TxtPath only from the list selection.
                        this.TxtPath.ReadOnly = true;
                        break;
                    case DialogTypes.FolderDialog:
                        // Folder dialogs show only the tree: the connector is disabled and every
                        // file control is hidden.
                        this.ControlConnector.Enabled = false;
                        this.TxtPath.Visible = false;
                        this.FileViewJam.Visible = false;
                        this.FileViewDrive.Visible = false;
                        this.CmbFilter.Visible = false;
                        this.LblName.Visible = false;
                        // The form is narrowed before FoldersJam is resized. BtnCancel is anchored
                        // bottom-right, so it has already moved left with the new width when its
                        // position is read below.
                        Rectangle _Rect = this.Bounds;
                        // The new width ends 25 pixels past the refresh button. With the designer
                        // values this is 10 + 315 + 72 + 25 = 422.
                        _Rect.Width = this.ToolbarPanel.Left + this.BtnRefresh.Left + this.BtnRefresh.Width + 25;
                        this.Bounds = _Rect;
                        // FoldersJam now stretches from its own left edge to the right edge of the
                        // moved cancel button.
                        this.FoldersJam.Width = this.BtnCancel.Left + this.BtnCancel.Width - this.FoldersJam.Left;
                        // Anchoring on all four sides lets the tree grow with the form, since the
                        // file list that filled that space is hidden.
                        this.FoldersJam.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        this.BtnRemoveFile.Visible = false;
                        this.BtnRenameFile.Visible = false;
                        break;
                    default:
                        break;
                }

                // The drive list starts hidden for file dialogs. ManageDriveButtons shows it in
                // FileViewJam's place only when a mapped drive is opened.
                switch (this.DialogTypesFile)
                {
                    case DialogTypes.SaveDialog:
                    case DialogTypes.OpenDialog:
                        this.FileViewDrive.Visible = false;
                        break;
                }

                // An empty Title selects a caption per dialog type. Any other value is used as is.
                if (string.IsNullOrEmpty(Title))
                {
                    switch (this.DialogTypesFile)
                    {
                        case DialogTypes.SaveDialog:
                            this.Text = StaticResources.SaveDialog_Literal;
                            break;
                        case DialogTypes.OpenDialog:
                            this.Text = StaticResources.OpenDialog_Literal;
                            break;
                        case DialogTypes.FolderDialog:
                            this.Text = StaticResources.FolderDialog_Literal;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    this.Text = Title;
                }

                //Drag and Drop options
                this.AllowDrop = _AllowDragAndDrop;
                // Drag and drop is copied to each control once; later changes to AllowDragAndDrop
                // are not applied.
                this.FoldersJam.AllowDrag = _AllowDragAndDrop;
                this.FoldersJam.AllowDrop = _AllowDragAndDrop;

                //Personals folders options
                if (AllowLibrary)
                {
                    // The buttons are added in the order Library, Network, Desktop, and that order
                    // becomes their order in SidemenuPanel after BtnDrives.
                    SetBtnLibrary();
                }
                if (AllowNetwork)
                {
                    SetBtnNetwork();
                }
                if (AllowDesktop)
                {
                    SetBtnDesktop();
                }
                // When MyPC is not allowed, BtnDrives is taken out of the panel but keeps existing
                // as a field, so code that compares against BtnDrives.Name keeps working.
                if (!_AllowMyPC)
                {
                    RemoveBtnMyPC();
                }

                this.FoldersDrive.AllowDrop = _AllowDragAndDrop;
                // These settings are applied only in file dialogs; in folder dialogs FileViewJam
                // is hidden and the lists are never used.
                if (this.FileViewJam.Visible)
                {
                    this.FileViewJam.AllowDrag = _AllowDragAndDrop;
                    this.FileViewJam.AllowDrop = _AllowDragAndDrop;
                    this.FileViewDrive.AllowDrop = _AllowDragAndDrop;
                }

                if (this.FileViewJam.Visible)
                {
                    this.FileViewJam.MultiSelect = this.AllowMultiSelect;
                    this.FileViewDrive.MultiSelect = this.AllowMultiSelect;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region OtherInstructions
        /// <summary>
        /// Set other params to the dialog.
        /// </summary>
        private void OtherInstructions()
        {
            // Turns off every context menu and label edit on the trees and lists, so renames and
            // deletions go only through the toolbar handlers. It also prepares the drive list
            // columns, sets the localized texts and fixes the side-menu row heights.
            try
            {
                this.FoldersJam.ContextMenuStrip = null;
                this.FoldersJam.ContextMenu = null;
                this.FoldersJam.ShellContextMenu = false;
                this.FoldersJam.LabelEdit = false;

                // NodeSorter orders the mapped-drive folder nodes, and ListSorter below orders the
                // drive list rows.
                this.FoldersDrive.TreeViewNodeSorter = new NodeSorter();
                this.FoldersDrive.ContextMenuStrip = null;
                this.FoldersDrive.ContextMenu = null;
                this.FoldersDrive.LabelEdit = false;
                // The drive tree stays hidden until ManageDriveButtons opens a mapped drive and
                // puts it in FoldersJam's place.
                this.FoldersDrive.Visible = false;
                if (this.FileViewJam.Visible)
                {
                    this.FileViewJam.ContextMenuStrip = null;
                    this.FileViewJam.ContextMenu = null;
                    this.FileViewJam.ShellContextMenu = false;
                    this.FileViewJam.LabelEdit = false;

                    this.FileViewDrive.ContextMenuStrip = null;
                    this.FileViewDrive.ContextMenu = null;
                    this.FileViewDrive.LabelEdit = false;
                    this.FileViewDrive.ListViewItemSorter = new ListSorter();

                    // The columns get the same names as the subitems built by AddListViewItem, so
                    // the lookups by "Column_Name" and "Column_Type" resolve.
                    this.FileViewDrive.Columns[0].Name = "Column_Name";
                    this.FileViewDrive.Columns[1].Name = "Column_Type";

                    this.FileViewDrive.Columns["Column_Name"].Text = StaticResources.ViewColumn_Name;
                    this.FileViewDrive.Columns["Column_Type"].Text = StaticResources.ViewColumn_Type;
                }
                else
                {
                    // When the shell list is not shown, it is detached from ControlConnector, so
                    // only FoldersJam stays connected.
                    this.ControlConnector.DeregisterShellControl(this.FileViewJam);
                    this.FileViewJam.ShellControlConnector = null;
                }

                // Designer texts are replaced with the StaticResources values.
                this.LblName.Text = StaticResources.LblName_Literal;
                this.BtnNewFolder.Text = StaticResources.NewFolder_Literal;
                this.BtnRenameFolder.Text = StaticResources.RenameFolder_Literal;
                this.BtnRemoveFolder.Text = StaticResources.RemoveFolder_Literal;

                this.BtnRefresh.Text = StaticResources.Refresh_Literal;
                this.BtnSeekPath.Text = StaticResources.SeekPath_Literal;
                this.BtnRenameFile.Text = StaticResources.RenameFile_Literal;
                this.BtnRemoveFile.Text = StaticResources.RemoveFile_Literal;

                this.BtnOk.Text = StaticResources.BtnOk_Literal;
                this.BtnCancel.Text = StaticResources.BtnCancel_Literal;
                this.BtnDrives.Text = StaticResources.MyComputer_Literal;

                TableLayoutRowStyleCollection _LayoutRowStyleCollection = SidemenuPanel.RowStyles;

                // The scroll properties are set in this exact sequence, with AutoScroll switched
                // off and back on around the scrollbar settings.
                this.SidemenuPanel.HorizontalScroll.Maximum = 0;
                this.SidemenuPanel.AutoScroll = false;
                this.SidemenuPanel.VerticalScroll.Visible = false;
                this.SidemenuPanel.AutoScroll = true;
                foreach (RowStyle _LayoutRowStyle in _LayoutRowStyleCollection)
                {
                    // Every row gets a fixed height of the BtnDrives height plus 5 pixels. With
                    // the designer size of 75 that is 80 pixels per button.
                    _LayoutRowStyle.SizeType = SizeType.Absolute;
                    _LayoutRowStyle.Height = this.BtnDrives.Size.Height + 5;
                }

                // FileDialogForm_Load clears this value again right after OtherParams and
                // SetDrive, before the first navigation.
                _ActualButton = BtnDrives.Name;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region SearchPathInNodes/SearchFolderInNodes
        /// <summary>
        /// Search a path in the drive or folders.
        /// </summary>
        /// <param name="SearchPath">A path to search in the drive or folders.</param>
        /// <param name="Files">A file to search in the FileView.</param>
        private void SearchPathInNodes(string SearchPath, string[] Files)
        {
            // Navigates the dialog to SearchPath and optionally selects the given file names
            // there. An empty path does nothing. The path decides which side button becomes
            // active, either a mapped drive found by StaticObjects.GetIDriveByPath or the local or
            // network shell view.
            try
            {
                if (SearchPath.Length > 0)
                {
                    bool _SearchPath = true;

                    // A non-null result means the path belongs to a mapped drive, and FoldersDrive
                    // is searched instead of FoldersJam.
                    this._Drive = StaticObjects.GetIDriveByPath(SearchPath);

                    if (this._Drive == null)
                    {
                        // The second argument false parses the path as a folder path, without a
                        // file name.
                        IPathInformation _Inf = new PathInformation(SearchPath, false);
                        if (_Inf.IsNetwork())
                        {
                            // _BtnNetwork is null when AllowNetwork was false at load.
                            // ManageDriveButtons then returns at once and the tree is not
                            // re-rooted.
                            ManageDriveButtons(this._BtnNetwork);
                        }
                        else
                        {
                            ManageDriveButtons(BtnDrives);
                        }

                        // The shell tree leaves SelectedPath empty when it cannot select the path,
                        // which the check below relies on.
                        FoldersJam.SelectedPath = SearchPath;


                        if (string.IsNullOrEmpty(FoldersJam.SelectedPath))
                        {
                            // Trims directories from the end until the shell tree accepts a path.
                            // For "C:\a\b\c" it tries "C:\a\b\c", then "C:\a\b", then "C:\a". If
                            // none is accepted, nothing stays selected.
                            for (int _SearchValue = _Inf.Directories.Length; _SearchValue > 0; _SearchValue--)
                            {
                                // string.Join with a start index and count joins only the first
                                // _SearchValue directories.
                                string Directories = string.Join("\\", _Inf.Directories, 0, _SearchValue);
                                string _ConvertedPath = _Inf.Drive + "\\" + Directories;

                                FoldersJam.SelectedPath = _ConvertedPath;

                                if (!string.IsNullOrEmpty(FoldersJam.SelectedPath))
                                {
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // The drive's side button is found by Name, which SetDrive set to the
                        // drive Name.
                        Button _Button = this.SidemenuPanel.Controls.OfType<Button>().FirstOrDefault(p => p.Name == _Drive.Name);
                        if (_Button != null)
                        {
                            ManageDriveButtons(_Button);
                            IPathInformation _Inf = new PathInformation(SearchPath, false);

                            //Found the path
                            TreeNode _SearchNode = SearchFolderInNodes(null, _Inf, 0);
                            // The matching folder node is selected and reloaded. When no node
                            // matches, the drive stays at its root.
                            if (_SearchNode != null)
                            {
                                this.FoldersDrive.SelectedNode = _SearchNode;
                                this.RefreshFolderDrive();
                            }
                        }
                        else
                        {
                            // A mapped drive without a side button cannot be shown, so no file
                            // selection is attempted.
                            _SearchPath = false;
                        }
                    }

                    if (_SearchPath && (Files != null) && (Files.Length > 0))
                    {
                        if (this.FileViewJam.Visible)
                        {
                            PathCollection _PathCollection = new PathCollection();
                            // CheckIfExists is true for every dialog type except SaveDialog.
                            _PathCollection.CheckIfExists = _DialogTypesFile != DialogTypes.SaveDialog;

                            // Each name is joined to SearchPath with a backslash, so Files must
                            // hold names relative to that folder, such as "report.txt".
                            foreach (string _File in Files)
                            {
                                _PathCollection.Add(SearchPath + "\\" + _File);
                            }

                            FileViewJam.SelectedFiles.Add(_PathCollection);

                            // For a save dialog where none of the names got selected, the first
                            // name is placed in TxtPath, so pressing OK still returns it.
                            if ((this._DialogTypesFile == DialogTypes.SaveDialog) && (FileViewJam.SelectedFiles.Count == 0))
                            {
                                TxtPath.Text = Files.First();
                            }
                        }
                        else
                        {
                            //Clear all files selected
                            this.FileViewDrive.SelectedItems.Clear();

                            foreach (string _FileToSearch in Files)
                            {
                                foreach (ListViewItem _ListViewItem in this.FileViewDrive.Items)
                                {
                                    // Names are compared without case. Every row whose text
                                    // matches any of the names is selected, so several rows can
                                    // end up selected.
                                    if (_FileToSearch.ToLower().CompareTo(_ListViewItem.Text.ToLower()) == 0)
                                    {
                                        this.FileViewDrive.Items[_ListViewItem.Index].Selected = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Search a folder in the dialog tree.
        /// </summary>
        /// <param name="ParentNode">The node in you want to look for the folder.</param>
        /// <param name="Path">The folder to search.</param>
        /// <param name="Level">The deep level of search.</param>
        /// <returns>A node with the result; null if you not found this node. </returns>
        private TreeNode SearchFolderInNodes(TreeNode ParentNode, IPathInformation Path, int Level)
        {
            // Walks FoldersDrive one directory level per call, matching Path.Directories[Level]
            // against node Text without case and loading children on demand. For Directories
            // {"Docs", "Bills"} it matches "Docs" among the root nodes, loads its children if none
            // are loaded, matches "Bills", and returns that node when Level reaches 2.
            try
            {
                // Once Level is past the last directory, the node reached so far is the answer. An
                // empty Directories array therefore returns the null ParentNode at once.
                if ((Path.Directories.Length - 1) >= Level)
                {
                    TreeNodeCollection _TreeNodeCollection = null;
                    if (ParentNode == null)
                    {
                        _TreeNodeCollection = this.FoldersDrive.Nodes;
                    }
                    else
                    {
                        _TreeNodeCollection = ParentNode.Nodes;
                        // ParentNode.Nodes is a live collection, so folders that SetDriveSubNodes
                        // adds on the next line are already in _TreeNodeCollection when it is
                        // scanned.
                        if (_TreeNodeCollection.Count == 0)
                        {
                            SetDriveSubNodes(ParentNode);
                        }
                    }

                    if (_TreeNodeCollection.Count > 0)
                    {
                        foreach (TreeNode _Node in _TreeNodeCollection)
                        {
                            // The first node whose text matches wins, and the search descends only
                            // through that node.
                            if (_Node.Text.ToLower().Equals(Path.Directories[Level].ToLower()))
                            {
                                return SearchFolderInNodes(_Node, Path, Level + 1);
                            }
                        }
                        // No child at this level has the wanted name, so the whole search fails
                        // with null.
                        return null;
                    }
                    return null;
                }
                return ParentNode;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region RefreshListView
        /// <summary>
        /// Refresh the ListView to show new elements.
        /// </summary>
        /// <param name="_Node">The node whose contents are shown; if null the Drive root.</param>
        private void RefreshListView(TreeNode _Node)
        {
            // Rebuilds FileViewDrive for one drive folder. Folder rows come from the child nodes
            // already in the tree, not from the drive, and file rows come from ShowFiles. Callers
            // therefore load the node's children first, as SelectDriveNode does.
            try
            {
                this.FileViewDrive.Items.Clear();

                TreeNodeCollection _TreeNodeCollection = null;
                if (_Node == null)
                {
                    _TreeNodeCollection = FoldersDrive.Nodes;
                }
                else
                {
                    _TreeNodeCollection = _Node.Nodes;
                }

                // Each folder row copies the node Tag through Tag.ToString(), so the row and the
                // node hold the same id string.
                if (_TreeNodeCollection.Count > 0)
                {
                    foreach (TreeNode _Folder in _TreeNodeCollection)
                    {
                        AddListViewItem(_Folder.Text, StaticResources.FolderView_Literal, _Folder.Tag.ToString(), _Drive.Name + "_Folder");
                    }
                }

                // Files are appended after the folders and are limited by the current filter.
                ShowFiles(_Node);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region FolderManagement_Open
        /// <summary>
        /// Open the FolderManagementForm to create, rename or delete folders.
        /// </summary>
        /// <param name="FolderManagementType">The type of action to do.</param>
        /// <returns>The FolderManagementForm shown; null if the action is not allowed.</returns>
        private FolderManagementForm FolderManagement_Open(FolderManagementTypes FolderManagementType)
        {
            // Prepares and shows FolderManagementForm for the selected folder and returns it, so
            // the caller can read DialogResult, FolderName and ParentPath. It returns null without
            // showing anything when the selection may not be changed.
            FolderManagementForm _FolderManagementForm = null;

            // The drive-specific constructor is used only for mapped drives.
            if (this._Drive == null)
            {
                _FolderManagementForm = new FolderManagementForm();
            }
            else
            {
                _FolderManagementForm = new FolderManagementForm(_Drive);
            }

            _FolderManagementForm.Font = this.Font;
            if (this._Drive == null)
            {
                // In the shell view, _Level is the lowest tree depth whose node may be used. It
                // depends on the action and on the active side button, because each button roots
                // the tree differently.
                int _Level = 0;
                if (FolderManagementType == FolderManagementTypes.New)
                {
                    // _BtnLibrary.Name is read only when the library flag is true, because the
                    // button exists only then. With BtnDrives the tree is Computer at level 0 and
                    // drives at level 1, so a new folder may be created inside a drive.
                    if ((_ActualButton == BtnDrives.Name) || (_AllowLibrary && (_ActualButton == _BtnLibrary.Name)))
                    {
                        _Level = 1;
                    }
                    else if (_AllowNetwork && (_ActualButton == _BtnNetwork.Name))
                    {
                        _Level = 2;
                    }
                    else if (_AllowDesktop && (_ActualButton == _BtnDesktop.Name))
                    {
                        _Level = 0;
                    }
                }
                else
                {
                    // Renaming needs level 2 under Drives or Library, so a drive itself at level 1
                    // can never be renamed. Network needs level 3.
                    if ((_ActualButton == BtnDrives.Name) || (_AllowLibrary && (_ActualButton == _BtnLibrary.Name)))
                    {
                        _Level = 2;
                    }
                    else if (_AllowNetwork && (_ActualButton == _BtnNetwork.Name))
                    {
                        _Level = 3;
                    }
                    else
                    {
                        // Any other button, in practice Desktop, needs level 1, so the Desktop
                        // root node cannot be renamed.
                        _Level = 1;//Desktop
                    }
                }

                // Expects a selected node in FoldersJam. For example, with BtnDrives active, a
                // rename on "C:\" at level 1 against a required 2 returns null.
                if (FoldersJam.SelectedNode.Level >= _Level)
                {
                    _FolderManagementForm.ParentPath = FoldersJam.SelectedNode.FullPath;
                }
                else
                {
                    // Returning null makes the toolbar handlers do nothing.
                    return null;
                }
            }
            else
            {
                // For mapped drives the parent path is the address bar text, which
                // SetTxtAddressBar builds with a trailing backslash.
                _FolderManagementForm.ParentPath = this.TxtAddressBar.Text;
            }

            // Renaming also needs a selected node, whose text pre-fills the dialog with the
            // current name.
            if (FolderManagementType == FolderManagementTypes.Rename)
            {
                TreeNode _Node = null;
                if (this._Drive == null)
                {
                    _Node = FoldersJam.SelectedNode;
                }
                else
                {
                    _Node = FoldersDrive.SelectedNode;
                }

                if (_Node == null)
                {
                    return null;
                }

                _FolderManagementForm.FolderName = _Node.Text;
            }

            _FolderManagementForm.FolderManagementType = FolderManagementType;
            _FolderManagementForm.TopMost = this.TopMost;
            // Shown modally and kept on top when this form is, so the caller continues only after
            // the user closes it.
            _FolderManagementForm.ShowDialog();

            return _FolderManagementForm;
        }
        #endregion

        #region DriveFullPath
        /// <summary>
        /// Create a full path recursively from a TreeNode.
        /// </summary>
        /// <param name="NodeParent">The TreeNode to get the full path.</param>
        /// <param name="Text">The text use in each iteration.</param>
        /// <returns>The full path of the node in the drive.</returns>
        private string DriveFullPath(TreeNode NodeParent, string Text)
        {
            // Builds the display path of a drive node by prepending each parent's Text until the
            // root is passed, then prefixing _Drive.DriveName. For node "Bills" under "Docs" and a
            // DriveName "X:", DriveFullPath(Docs, "Bills") becomes DriveFullPath(null,
            // "Docs\Bills"), which returns "X:\Docs\Bills". Requires _Drive to be set.
            try
            {
                // Passing null with empty text yields just the drive name, which is how the drive
                // root is shown.
                if (NodeParent == null)
                {
                    if (string.IsNullOrEmpty(Text))
                    {
                        return this._Drive.DriveName;
                    }
                    else
                    {
                        return this._Drive.DriveName + "\\" + Text;
                    }
                }

                Text = NodeParent.Text + "\\" + Text;
                return DriveFullPath(NodeParent.Parent, Text);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region SetTxtAddressBar
        /// <summary>
        /// Add the actual path to the address bar.
        /// </summary>
        private void SetTxtAddressBar()
        {
            // Writes the current folder into TxtAddressBar, always ending in a backslash when not
            // empty. BtnRemoveFile_Click and FolderManagement_Open build paths straight from that
            // text, relying on the trailing separator.
            try
            {
                string _FullPath;
                // A visible drive tree means a mapped drive is open, so the path is built from
                // node texts rather than taken from the shell.
                if (this.FoldersDrive.Visible)
                {
                    if (this.FoldersDrive.SelectedNode == null)
                    {
                        _FullPath = DriveFullPath(null, string.Empty);
                    }
                    else
                    {
                        _FullPath = DriveFullPath(this.FoldersDrive.SelectedNode.Parent, this.FoldersDrive.SelectedNode.Text);
                    }
                }
                else
                {
                    // With nothing selected in the shell tree, the address bar is cleared.
                    if (this.FoldersJam.SelectedNode == null)
                    {
                        _FullPath = string.Empty;
                    }
                    else
                    {
                        _FullPath = this.FoldersJam.SelectedNode.FullPath;
                    }
                }

                // For example "X:\Docs" becomes "X:\Docs\". A text that already ends in a
                // backslash, such as "C:\", is kept as is.
                if ((_FullPath.Length > 0) && (!_FullPath.EndsWith("\\")))
                {
                    _FullPath = _FullPath + "\\";
                }

                this.TxtAddressBar.Text = _FullPath;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region SetTxtPath
        /// <summary>
        /// Add the actual path to the path bar.
        /// </summary>
        private void SetTxtPath()
        {
            // Copies the names of the selected files, not folders, into TxtPath joined by '|'.
            // SetPathFiles later splits that text back into Files.
            try
            {
                if (this.FileViewJam.Visible)
                {
                    // Save dialogs keep whatever name the user typed unless the selection below
                    // supplies names.
                    if (this._DialogTypesFile != DialogTypes.SaveDialog)
                    {
                        this.TxtPath.Text = string.Empty;
                    }

                    string _FileToDialog = string.Empty;
                    foreach (ShellListItem _ShellListItem in this.FileViewJam.SelectedItems)
                    {
                        if (!_ShellListItem.IsFolder)
                        {
                            IPathInformation _PathInformation = new PathInformation(_ShellListItem.FullPath, true);
                            // Only the file name with extension is kept, not the folder, because
                            // Path carries the folder separately.
                            _FileToDialog = _FileToDialog + _PathInformation.FileNameWithExtension + "|";
                            _PathInformation = null;
                        }
                    }
                    if (_FileToDialog.Length > 0)
                    {
                        // The trailing '|' is cut off. Selecting "a.txt" and "b.txt" gives
                        // "a.txt|b.txt".
                        this.TxtPath.Text = _FileToDialog.Substring(0, _FileToDialog.Length - 1);
                    }
                }
                else if (this.FileViewDrive.Visible)
                {
                    if (this._DialogTypesFile != DialogTypes.SaveDialog)
                    {
                        this.TxtPath.Text = string.Empty;
                    }

                    string _FileToDialog = string.Empty;
                    foreach (ListViewItem _ListViewItem in this.FileViewDrive.SelectedItems)
                    {
                        // Rows are recognized as folders by their Type subitem text. Any other row
                        // counts as a file and contributes its visible text.
                        if (_ListViewItem.SubItems["Column_Type"].Text != StaticResources.FolderView_Literal)
                        {
                            _FileToDialog = _FileToDialog + _ListViewItem.Text + "|";
                        }
                    }

                    if (_FileToDialog.Length > 0)
                    {
                        this.TxtPath.Text = _FileToDialog.Substring(0, _FileToDialog.Length - 1);
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region RefreshFolderDrive
        /// <summary>
        /// Refresh the node of the drive.
        /// </summary>
        private void RefreshFolderDrive()
        {
            // Reloads the selected drive folder, repaints the tree, opens the node when it has
            // children and restores the normal cursor. Nothing happens without a selection.
            try
            {
                if (this.FoldersDrive.SelectedNode != null)
                {
                    // SelectDriveNode loads child folders only when none are loaded yet and then
                    // rebuilds the list.
                    SelectDriveNode(this.FoldersDrive.SelectedNode);
                    this.FoldersDrive.Refresh();
                    if (this.FoldersDrive.SelectedNode.Nodes.Count > 0)
                    {
                        this.FoldersDrive.SelectedNode.Expand();
                    }
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region SetBtns
        /// <summary>
        /// Set the _BtnLibrary and add a personal folders.
        /// </summary>
        private void SetBtnLibrary()
        {
            try
            {
                // Image index 1 is the documents icon, and the button gets tab index 2 after
                // BtnDrives.
                _BtnLibrary = this.SetBtnGeneric(1, "BtnLibrary", StaticResources.Libraries_Literal, 2);
                this.SidemenuPanel.Controls.Add(_BtnLibrary);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Set the _BtnNetwork and add a personal folders.
        /// </summary>
        private void SetBtnNetwork()
        {
            // Image index 2 is the network icon.
            try
            {
                _BtnNetwork = this.SetBtnGeneric(2, "BtnNetwork", StaticResources.Network_Literal, 3);
                this.SidemenuPanel.Controls.Add(_BtnNetwork);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Set the BtnDesktop and add a personal folders.
        /// </summary>
        private void SetBtnDesktop()
        {
            try
            {
                // Image index 3 is the desktop icon.
                _BtnDesktop = this.SetBtnGeneric(3, "BtnDesktop", StaticResources.Desktop_Literal, 4);
                this.SidemenuPanel.Controls.Add(_BtnDesktop);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Removes the control whose Name is "BtnDrives" from the side panel. The BtnDrives field
        /// keeps the object, so comparisons against it still work.
        /// </summary>
        private void RemoveBtnMyPC()
        {
            try
            {
                this.SidemenuPanel.Controls.RemoveByKey("BtnDrives");
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Set the personal folder button and add it to the sidemenu panel.
        /// </summary>
        /// <param name="ImageIndex">The index of the image.</param>
        /// <param name="Name">The name of the button.</param>
        /// <param name="Text">The Text of the button.</param>
        /// <param name="TabIndex">The Index of the tab.</param>
        /// <returns>A button with the configurations completed.</returns>
        private Button SetBtnGeneric(int ImageIndex, string Name, string Text, int TabIndex)
        {
            // Builds a side-menu button for a personal folder. The 75 by 75 size from the
            // initializer is replaced below by the current size of BtnDrives, so all side buttons
            // match it.
            try
            {
                Button _Button = new Button()
                {
                    BackgroundImageLayout = ImageLayout.None,
                    FlatAppearance = { BorderSize = 0 },
                    FlatStyle = FlatStyle.Flat,
                    ImageAlign = ContentAlignment.TopCenter,
                    ImageIndex = ImageIndex,
                    ImageList = ImageListButtons,
                    Name = Name,
                    Size = new Size(75, 75),
                    TabIndex = TabIndex,
                    TextAlign = ContentAlignment.BottomCenter
                };
                // Like the drive buttons, these route clicks through Buttons_Click to
                // ManageDriveButtons.
                _Button.Click += Buttons_Click;
                _Button.Visible = true;

                _Button.Text = Text;
                _Button.Width = BtnDrives.Width;
                _Button.Height = BtnDrives.Height;
                _Button.Font = this.Font;
                _Button.UseVisualStyleBackColor = true;

                return _Button;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region RefreshForm
        /// <summary>
        /// Refresh selected button contents.
        /// </summary>
        private void RefreshForm()
        {
            try
            {
                // Looks up the active side button by the name stored in the field, which this
                // local variable shadows.
                Button _ActualButton = this.SidemenuPanel.Controls.OfType<Button>().FirstOrDefault(p => p.Name == this._ActualButton);
                // Clearing the stored name makes ManageDriveButtons see a change and reload,
                // because it skips reloading when the button is already current.
                this._ActualButton = string.Empty;

                // If no button has that name, for example BtnDrives after RemoveBtnMyPC, the null
                // is ignored and the stored name stays empty.
                ManageDriveButtons(_ActualButton);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region FileDialogForm_Open
        /// <summary>
        /// Open the FileManagementForm to create, rename or delete files.
        /// </summary>
        /// <param name="FolderManagementType">The type of action to do.</param>
        /// <returns>The FileManagmenetForm object necesary. </returns>
        private FileManagementForm FileManagement_Open(FileManagementTypes FolderManagementType)
        {
            // Prepares and shows FileManagementForm for the last selected file and returns it, so
            // the caller can check DialogResult and read FileName and ParentPath. It returns null
            // when nothing is selected or the last selected item is a folder.
            try
            {
                FileManagementForm _FileManagementForm = null;
                IPathInformation _PathInformation = null;

                if (this._Drive == null)
                {
                    if (FileViewJam.SelectedItems.Count == 0)
                    {
                        return null;
                    }

                    _FileManagementForm = new FileManagementForm();
                    _FileManagementForm.Font = this.Font;

                    // The last item of the selection is the one acted on, even when several files
                    // are selected.
                    ShellListItem _Item = FileViewJam.SelectedItems[FileViewJam.SelectedItems.Count - 1];
                    if (_Item.IsFolder)
                    {
                        return null;
                    }

                    _PathInformation = new PathInformation(_Item.FullPath, true);
                }
                else
                {
                    if (this.FileViewDrive.SelectedItems.Count == 0)
                    {
                        return null;
                    }

                    ListViewItem _Item = this.FileViewDrive.SelectedItems[this.FileViewDrive.SelectedItems.Count - 1];
                    // Folder rows are recognized by their Type text and are not handled here.
                    if (_Item.SubItems["Column_Type"].Text == StaticResources.FolderView_Literal)
                    {
                        return null;
                    }

                    // The drive-specific constructor is used for mapped drives.
                    _FileManagementForm = new FileManagementForm(_Drive);
                    _FileManagementForm.Font = this.Font;

                    _PathInformation = new PathInformation(this.TxtAddressBar.Text + "//" + _Item.Text, true);
                }

                // ParentPath receives only the drive and directories of the parsed path.
                _FileManagementForm.ParentPath = _PathInformation.DriveAndDirectories_ToString;

                // Only renaming pre-fills the current name.
                if (FolderManagementType == FileManagementTypes.Rename)
                {
                    _FileManagementForm.FileName = _PathInformation.FileNameWithExtension;
                }

                _FileManagementForm.FileManagementType = FolderManagementType;
                _FileManagementForm.TopMost = this.TopMost;
                _FileManagementForm.ShowDialog();

                return _FileManagementForm;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region SetPathFiles
        /// <summary>
        /// Set the path and files to return.
        /// </summary>
        private void SetPathFiles()
        {
            // Accepts the dialog: it fills Path and Files from the current view and closes the
            // form with DialogResult.OK. A save dialog with an empty name shows a message and
            // stays open instead.
            try
            {
                bool _ReturnPathFile = true;

                switch (_DialogTypesFile)
                {
                    case DialogTypes.OpenDialog:
                        break;
                    case DialogTypes.SaveDialog:
                        // A save needs a file name, so an empty TxtPath blocks closing.
                        if (this.TxtPath.Text.Length == 0)
                        {

                            MessageBox.Show(StaticResources.Save_File_Empty);
                            _ReturnPathFile = false;
                        }
                        break;
                    case DialogTypes.FolderDialog:
                        break;
                    default:
                        break;
                }

                if (_ReturnPathFile)
                {
                    // Both outputs are reset first, so values the caller passed in to preselect
                    // are never returned unchanged.
                    this._Path = string.Empty;
                    this._Files = new string[0];

                    if (this._Drive == null)
                    {
                        // In the shell view the folder is the full path of the selected tree node,
                        // which must exist here.
                        this._Path = this.FoldersJam.SelectedNode.FullPath;
                    }
                    else
                    {
                        // For mapped drives the folder is the address bar text, including its
                        // trailing backslash.
                        this._Path = this.TxtAddressBar.Text;
                    }

                    if ((this._ReturnFolder == false) && ((this._DialogTypesFile == DialogTypes.OpenDialog) || (this._DialogTypesFile == DialogTypes.SaveDialog)))
                    {
                        if (this.TxtPath.Text.Length > 0)
                        {
                            // For example, TxtPath "a.txt|b.txt" gives Files {"a.txt", "b.txt"}.
                            // In folder dialogs, or with ReturnFolder set, Files stays empty.
                            this._Files = this.TxtPath.Text.Split(new char[] { '|' });
                        }
                    }

                    // Path and Files are plain fields, so the caller can still read them after
                    // Dispose.
                    this.DialogResult = DialogResult.OK;
                    this.Dispose();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region ManageDriveButtons
        /// <summary>
        /// Manage the buttons to load the new drive.
        /// </summary>
        /// <param name="Button">The selected button. </param>
        private void ManageDriveButtons(Button Button)
        {
            // Switches the view to a side button: highlights it, re-roots the shell tree or opens
            // a mapped drive, updates the address bar and records the button as current. Each
            // branch reloads only when the button differs from the current one, so clicking the
            // active button again mostly just refreshes the drive list.
            try
            {
                // A null button is ignored. That covers Library, Network and Desktop buttons that
                // were never created, and lookups that found no button.
                if (Button == null)
                {
                    return;
                }

                // Every side button first goes back to the panel colour, so only the chosen one
                // stays highlighted.
                foreach (Button Btn in this.SidemenuPanel.Controls.OfType<Button>())
                {
                    Btn.BackColor = this.SidemenuPanel.BackColor;
                    Btn.UseVisualStyleBackColor = true;
                }

                //Set the selected button color                
                Button.BackColor = SystemColors.ActiveBorder;
                // Focus moves to the chosen button.
                Button.Select();

                //My computer drives
                if ((Button == BtnDrives) && (_ActualButton != BtnDrives.Name))
                {
                    // BtnDrives roots the shell tree at Computer, then removes the drives outside
                    // AllowedDrives from both the tree and the list.
                    SetDefaultValuesNotDrives(ShellFolder.Computer);
                    // The drive filter must run after the tree is re-rooted, because re-rooting
                    // brings back every drive.
                    SetAllowedDrivesNodes();
                    SetAllowedDrivesList();
                }
                //Only My PC
                else if ((Button == BtnDrives) && (!_AllowMyPC))
                {
                    // Reached only when BtnDrives is already current and MyPC is hidden; the tree
                    // is then rooted at a file-system folder.
                    SetDefaultValuesNotDrives(ShellFolder.FileSystemFolder);
                }
                //_BtnLibrary
                else if ((Button == _BtnLibrary) && (_ActualButton != _BtnLibrary.Name))
                {
                    // Each comparison with a personal button short-circuits on reference equality
                    // first, so .Name is never read from a button that does not exist.
                    SetDefaultValuesNotDrives(ShellFolder.Library);
                }
                //_BtnNetwork
                else if ((Button == _BtnNetwork) && (_ActualButton != _BtnNetwork.Name))
                {
                    SetDefaultValuesNotDrives(ShellFolder.Network);
                }
                //_BtnDesktop
                else if ((Button == _BtnDesktop) && (_ActualButton != _BtnDesktop.Name))
                {
                    // The Desktop root first gets all standard children, which
                    // SetDesktopEnabledNodes then trims.
                    SetDefaultValuesNotDrives(ShellFolder.Desktop);
                    SetDesktopEnabledNodes();
                }
                else if (_ActualButton != Button.Name)
                {
                    // Any other new button is a mapped drive, looked up in StaticObjects.DriveList
                    // by the button Name.
                    bool _ExceptionOnLoad = false;
                    //User mapped system drives
                    this._Drive = StaticObjects.DriveList.FirstOrDefault(p => p.Name == Button.Name);
                    // When no drive has that name, nothing is loaded, but the button is still
                    // recorded as current below.
                    if (this._Drive != null)
                    {
                        // The drive tree takes over the position, size and anchors of the shell
                        // tree. The designer places it elsewhere with a small size.
                        this.FoldersJam.Visible = false;
                        this.FoldersDrive.Visible = true;
                        this.FoldersDrive.Left = this.FoldersJam.Left;
                        this.FoldersDrive.Top = this.FoldersJam.Top;
                        this.FoldersDrive.Width = this.FoldersJam.Width;
                        this.FoldersDrive.Height = this.FoldersJam.Height;
                        this.FoldersDrive.Anchor = this.FoldersJam.Anchor;
                        // The tree is emptied so the new drive's root folders are loaded from
                        // scratch.
                        this.FoldersDrive.Nodes.Clear();

                        try
                        {
                            // A failure while reading the root is reported as a login error
                            // instead of being rethrown, so the dialog stays usable.
                            SetDriveSubNodes(null);
                        }
                        catch (Exception)//Exception because of incorrect login
                        {
                            _ExceptionOnLoad = true;
                            MessageBox.Show(StaticResources.Message_Incorrect_Login);
                        }

                        // The drive list replaces the shell list only in file dialogs; folder
                        // dialogs keep just the tree.
                        if (this.FileViewJam.Visible)
                        {
                            this.FileViewJam.Visible = false;
                            this.FileViewDrive.Visible = true;
                            this.FileViewDrive.Left = this.FileViewJam.Left;
                            this.FileViewDrive.Top = this.FileViewJam.Top;
                            this.FileViewDrive.Width = this.FileViewJam.Width;
                            this.FileViewDrive.Height = this.FileViewJam.Height;
                            this.FileViewDrive.Anchor = this.FileViewJam.Anchor;
                        }

                        // After a failed load the tree and list are emptied rather than filled.
                        if (!_ExceptionOnLoad)
                        {
                            RefreshListView(null);
                        }
                        else
                        {
                            this.FoldersDrive.Nodes.Clear();
                            this.FileViewDrive.Items.Clear();
                        }
                    }
                }
                else
                {
                    // Choosing the same mapped drive again goes back to its root: the selection is
                    // cleared and the root contents are listed.
                    this.FoldersDrive.SelectedNode = null;

                    if (this.FileViewDrive.Visible)
                    {
                        try
                        {
                            // A failed reload here also shows the login message instead of
                            // raising.
                            this.RefreshListView(null);
                        }
                        catch (Exception) //Exception because of incorrect login
                        {
                            MessageBox.Show(StaticResources.Message_Incorrect_Login);
                        }
                    }
                }

                //We changed disk and we do nor search file
                SetTxtAddressBar();
                // Recorded last, so every branch above could compare against the previously active
                // button.
                _ActualButton = Button.Name;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region SelectDriveNode
        /// <summary>
        /// Select the actual page. 
        /// </summary>
        /// <param name="_Node">The actual node of the TreeView.</param>
        private void SelectDriveNode(TreeNode _Node)
        {
            // Makes a drive node current: loads its child folders if none are loaded and, in file
            // dialogs, lists its contents. A folder with no subfolders keeps a count of 0 and is
            // queried again on every call.
            try
            {
                //Obtain all the subfiles and subfolders inside the selected node
                if (_Node.Nodes.Count == 0)
                {
                    // Repainting the tree makes the new children and the plus or minus glyph
                    // appear.
                    SetDriveSubNodes(_Node);
                    this.FoldersDrive.Refresh();
                }

                // Show all the files inside the selected node (folders and files)! 
                if (this.FileViewDrive.Visible)
                {
                    //We clear the selected text
                    if (this._DialogTypesFile != DialogTypes.SaveDialog)
                    {
                        // Moving to another folder discards the previous file selection, except in
                        // save dialogs where the typed name is kept.
                        this.TxtPath.Text = string.Empty;
                    }
                    RefreshListView(_Node);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion
        #endregion Functions

        #region Events
        /// <summary>
        /// Verify the files to show.
        /// </summary>
        /// <param name="sender">The object where the event is declared.</param>
        /// <param name="e">Other params of the event.</param>
        private void FileDialogForm_Load(object sender, EventArgs e)
        {
            // Applies the caller's properties in an order that the steps depend on, navigates to
            // Path, and only then attaches the shell tree event handlers. Any exception is shown
            // in a message box and the dialog still opens.
            try
            {
                //Font
                this.FoldersJam.Font = this.FoldersDrive.Font;
                this.FileViewJam.Font = this.FileViewJam.Font;

                // Runs first so that OS-based changes to AllowDesktop and AllowLibrary are in
                // place before OtherParams creates the side buttons.
                DisableOptionForOS();
                OtherInstructions();
                // Also raises CmbFilter_SelectedIndexChanged through the first selection, which
                // applies the filter to FileViewJam.
                SetComboFilterExtensions();
                // The drive filter runs on the designer-rooted tree and list before any button is
                // chosen.
                SetAllowedDrivesNodes();
                SetAllowedDrivesList();
                // OtherParams must run before SetDrive so the personal buttons come before the
                // drive buttons in the panel.
                OtherParams();
                SetDrive();
                //See all
                _ActualButton = "";
                // The active button name was just cleared, so the first ManageDriveButtons call
                // made from the search always counts as a change.
                SearchPathInNodes(Path, Files);

                //If the path is empty and other params too the active node I my computer node.
                if (string.IsNullOrEmpty(Path) && string.IsNullOrEmpty(this.FoldersJam.SelectedPath))
                {
                    // With no starting Path and nothing selected in the shell tree, the first
                    // button in the panel is opened. That is BtnDrives unless it was removed,
                    // otherwise the next personal or drive button.
                    List<Button> _DrivesButtons = this.SidemenuPanel.Controls.OfType<Button>().ToList();
                    if ((_DrivesButtons != null) && (_DrivesButtons.Count > 0))
                    {
                        ManageDriveButtons(_DrivesButtons[0]);
                    }
                }

                // Attached last, so none of the setup steps above trigger these handlers.
                this.FoldersJam.FolderUpdated += FoldersJam_FolderUpdated;
                this.FoldersJam.AfterSelect += FoldersJam_AfterSelect;
                this.FoldersJam.KeyDown += FoldersJam_KeyDown;
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message);
            }
        }

        /// <summary>
        /// When you select a folder in the ShellTreeView the actual items in the ShellListViewItem are removed.
        /// </summary>
        /// <param name="sender">The object where the event is declared.</param>
        /// <param name="e">Other params of the event.</param>
        private void FoldersJam_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Reacts to a new selection in the shell tree by clearing the old file names,
            // reapplying the filters and updating the address bar.
            try
            {
                // The cast assumes FoldersJam produces ShellTreeNode instances.
                ShellTreeNode _Node = (ShellTreeNode)e.Node;
                if (this.FileViewJam.Visible)
                {
                    // Save dialogs keep the typed file name across folder changes.
                    if (_DialogTypesFile != DialogTypes.SaveDialog)
                    {
                        this.TxtPath.Text = string.Empty;
                    }
                    if(_Node.SpecialFolder == ShellFolder.Computer)
                    {
                        // Choosing the Computer node reloads the list with every drive, so the
                        // AllowedDrives filter is applied again.
                        SetAllowedDrivesList();
                    }
                }
                // Only while the Desktop button is active and the Desktop node itself is selected
                // are the standard folders trimmed again.
                if ((this._BtnDesktop != null) && (this._ActualButton == this._BtnDesktop.Name) && _Node.SpecialFolder == ShellFolder.Desktop)
                {
                    SetDesktopEnabledNodes();
                }

                this.SetTxtAddressBar();
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message);
            }
        }

        /// <summary>
        /// When you select a items in the ShellListView we obtain the paths in the TxtPath textbox.
        /// </summary>
        /// <param name="sender">The object where the event is declared.</param>
        /// <param name="e">Other params of the event.</param>
        private void FileViewJam_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Each selection change rewrites TxtPath from the selected files.
                SetTxtPath();
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message);
            }
        }

        /// <summary>
        /// When you select a item in the ShellListView you get the path file and return it and close the dialog.
        /// </summary>
        /// <param name="sender">The object where the event is declared.</param>
        /// <param name="e">Other params of the event.</param>
        private void FileViewJam_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Only a double click on exactly one file accepts the dialog. Folders are left to
                // the list control, and multiple selections need the OK button.
                if ((FileViewJam.SelectedItems.Count == 1) && (FileViewJam.SelectedItems[0].IsFolder == false))
                {
                    SetTxtPath();
                    // Runs the same path as the OK button, including the empty-name check for save
                    // dialogs.
                    BtnOk_Click(BtnOk, null);
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message);
            }
        }

        /// <summary>
        /// When button 'Cancel' is pressed the Dialog is closed.
        /// </summary>
        /// <param name="sender">The object where the event is declared.</param>
        /// <param name="e">Other params of the event.</param>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Path and Files keep whatever values the caller set, because SetPathFiles does
                // not run.
                DialogResult = DialogResult.Cancel;
                this.Dispose();
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message);
            }
        }

        /// <summary>
        /// When you select other type of filter the ShellListView and TxtPath properties are changed to the new contents.
        /// </summary>
        /// <param name="sender">The object where the event is declared.</param>
        /// <param name="e">Other params of the event.</param>
        private void CmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A new filter discards the file names shown in TxtPath, except in save dialogs.
                if (this._DialogTypesFile != DialogTypes.SaveDialog)
                {
                    this.TxtPath.Text = string.Empty;
                }

                if (this._Drive == null)
                {
                    if (FileViewJam.Visible)
                    {
                        // The selected entry is cast to the FilterExtensions class, like the
                        // entries added in SetComboFilterExtensions.
                        FilterExtensions _FilterExtensions = (FilterExtensions)this.CmbFilter.SelectedItem;
                        // The shell list filters by the Filter string itself, for example "*.txt".
                        this.FileViewJam.Filter = _FilterExtensions.Filter;
                        // Changing the filter reloads the list, so the drive filter is applied
                        // again.
                        SetAllowedDrivesList();
                    }
                }
                else
                {
                    if (this.FileViewDrive.Visible)
                    {
                        // For mapped drives the rows are rebuilt, and ShowFiles reads the new
                        // filter from CmbFilter.
                        this.RefreshListView(this.FoldersDrive.SelectedNode);
                    }
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message);
            }
        }

        /// <summary>
        /// Open the folder dialog to create a new Folder.
        /// </summary>
        /// <param name="sender">The object where the event is declared.</param>
        /// <param name="e">Other params of the event.</param>
        private void BtnNewFolder_Click(object sender, EventArgs e)
        {
            try
            {
                // Proceeds only when the folder dialog opened and the user confirmed with OK.
                FolderManagementForm _FolderManagementForm = FolderManagement_Open(FolderManagementTypes.New);
                if ((_FolderManagementForm != null) && (_FolderManagementForm.DialogResult == DialogResult.OK))
                {
                    string NewFolder = _FolderManagementForm.ParentPath;
                    // NewFolder is built as the parent path, a backslash, the new name and a final
                    // backslash. ParentPath "C:\Docs" and name "New" give "C:\Docs\New\".
                    if (!_FolderManagementForm.ParentPath.EndsWith("\\"))
                    {
                        NewFolder = NewFolder + "\\";
                    }
                    NewFolder = NewFolder + _FolderManagementForm.FolderName + "\\";

                    if (this._Drive == null)
                    {
                        // In the shell view, the folder is created through the selected shell
                        // node, and the node is refreshed so it lists the new child.
                        this.FoldersJam.SelectedNode.CreateFolder(_FolderManagementForm.FolderName);
                        this.FoldersJam.SelectedNode.Refresh(true);

                        // Only under the My computer button does the view move to the new folder.
                        // Other roots keep the current selection.
                        if ((this.BtnDrives != null)
                            && (this._ActualButton == this.BtnDrives.Name))
                        {
                            this.SearchPathInNodes(NewFolder, null);
                        }
                    }
                    else
                    {
                        //Valid characters
                        Regex InvalidCaracterssEscape = new Regex(StaticResources.InvalidFormatPath_Regex);

                        // The whole built path must match InvalidFormatPath_Regex; if it does not,
                        // the error text is raised as an exception and shown by the catch below.
                        if (!InvalidCaracterssEscape.IsMatch(NewFolder))
                        {
                            throw new Exception(StaticResources.InvalidFormatPath_Literal);
                        }

                        if (this._Drive.DriveFolder.FolderCreate(NewFolder))
                        {
                            // The collection is taken before the reload, but it is live, so it
                            // already contains the new node when scanned below.
                            TreeNodeCollection _Nodes = null;
                            if (FoldersDrive.SelectedNode == null)
                            {
                                _Nodes = FoldersDrive.Nodes;
                            }
                            else
                            {
                                _Nodes = FoldersDrive.SelectedNode.Nodes;
                            }

                            // Loads only the folders that are not yet in the tree, so the new
                            // folder gets its node without duplicating the others.
                            SetDriveSubNodes(this.FoldersDrive.SelectedNode);

                            foreach (TreeNode _TreeNode in _Nodes)
                            {
                                // The new node is found by its name, ignoring case, and becomes
                                // the selection.
                                if (_TreeNode.Text.ToLower().Equals(_FolderManagementForm.FolderName.ToLower()))
                                {
                                    this.FoldersDrive.SelectedNode = _TreeNode;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message);
            }
        }

        /// <summary>
        /// Open the folder dialog to rename the selected Folder.
        /// </summary>
        /// <param name="sender">The object where the event is declared.</param>
        /// <param name="e">Other params of the event.</param>
        private void BtnRenameFolder_Click(object sender, EventArgs e)
        {
            try
            {
                // Proceeds only when a node was selected and the user confirmed the new name with
                // OK.
                FolderManagementForm _FolderManagementForm = FolderManagement_Open(FolderManagementTypes.Rename);
                if ((_FolderManagementForm != null) && (_FolderManagementForm.DialogResult == DialogResult.OK))
                {
                    if (this._Drive == null)
                    {
                        try
                        {
                            // In the shell view the selected node renames the folder. Exceptions
                            // from this call are deliberately ignored, per the comment below.
                            this.FoldersJam.SelectedNode.Rename(_FolderManagementForm.FolderName);
                        }
                        catch (Exception)
                        {
                            //We catch this exception because of the rename error when folder is empty
                        }
                        this.FoldersJam.SelectedNode.Refresh(true);
                        // Under the Desktop button the selection jumps to the root, as the comment
                        // below states.
                        if (this._BtnDesktop != null && this._ActualButton == this._BtnDesktop.Name)
                        {
                            //We need this to update the rename of a node.
                            this.FoldersJam.SelectedNode = this.FoldersJam.RootNode;
                        }
                    }
                    else
                    {
                        //Valid characters
                        Regex InvalidCaracterssEscape = new Regex(StaticResources.InvalidFormatPath_Regex);
                        // The checked text is two backslashes followed by the name; for "Bills"
                        // that is "\\Bills". A non-match raises InvalidFormatPath_Literal.
                        if (!InvalidCaracterssEscape.IsMatch(string.Format("\\\\{0}", _FolderManagementForm.FolderName)))
                        {
                            throw new Exception(StaticResources.InvalidFormatPath_Literal);
                        }

                        // ParentPath was filled from the address bar, so it is the path of the
                        // folder being renamed.
                        if (this._Drive.DriveFolder.FolderRename(_FolderManagementForm.ParentPath, _FolderManagementForm.FolderName))
                        {
                            // Only the node's text changes; its Tag keeps the drive id it had
                            // before.
                            FoldersDrive.SelectedNode.Text = _FolderManagementForm.FolderName;
                            SetTxtAddressBar();
                        }
                    }
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message);
            }
        }

        /// <summary>
        /// Open the folder dialog to delete the selected Folder.
        /// </summary>
        /// <param name="sender">The object where the event is declared.</param>
        /// <param name="e">Other params of the event.</param>
        private void BtnRemoveFolder_Click(object sender, EventArgs e)
        {
            try
            {
                // Starts allowed and is cleared by the depth rules below. These mirror
                // FolderManagement_Open, so roots, drives and top network entries can never be
                // deleted.
                bool _RemoveFolder = true;
                if (this._Drive == null)
                {
                    // The shell tree is checked against the depth rules; mapped drives only need a
                    // selection.
                    ShellTreeNode _Node = FoldersJam.SelectedNode;
                    if (_Node == null)
                    {
                        _RemoveFolder = false;
                    }
                    else if ((_ActualButton == BtnDrives.Name) || (_AllowLibrary && (_ActualButton == _BtnLibrary.Name)))
                    {
                        // Under My computer or Libraries, depth 0 is the root and depth 1 a drive.
                        // "C:\" at depth 1 is refused, while "C:\Temp" at depth 2 may be deleted.
                        if (_Node.Level <= 1)
                        {
                            _RemoveFolder = false;
                        }
                    }
                    else if (_AllowNetwork && (_ActualButton == _BtnNetwork.Name))
                    {
                        // Network trees keep one more protected level, so only depth 3 and deeper
                        // can be deleted.
                        if (_Node.Level <= 2)
                        {
                            _RemoveFolder = false;
                        }
                    }
                    else if (_AllowDesktop && (_ActualButton == _BtnDesktop.Name))
                    {
                        // Under Desktop only the root node at depth 0 is protected.
                        if (_Node.Level <= 0)
                        {
                            _RemoveFolder = false;
                        }
                    }
                }
                else if (FoldersDrive.SelectedNode == null)
                {
                    // A mapped drive with no selected node has nothing to delete.
                    _RemoveFolder = false;
                }

                //Remove
                if (_RemoveFolder
                    && (MessageBox.Show(string.Format(StaticResources.RemoveFolder_Question, TxtAddressBar.Text),
                    StaticResources.RemoveFolder_Literal, MessageBoxButtons.OKCancel) == DialogResult.OK))
                {
                    if (this._Drive == null)
                    {
                        // The second argument true deletes the folder together with everything
                        // inside it.
                        Directory.Delete(FoldersJam.SelectedNode.FullPath, true);
                        // The shell tree is reloaded completely after the deletion.
                        FoldersJam.FullRefresh();

                        // A full refresh brings back every drive, so the AllowedDrives filter runs
                        // again under My computer.
                        if ((BtnDrives != null) && (_ActualButton == BtnDrives.Name))
                        {
                            SetAllowedDrivesNodes();
                            SetAllowedDrivesList();
                        }
                        else if (this._BtnDesktop != null && this._ActualButton == this._BtnDesktop.Name)
                        {
                            //We need this to update the rename of a node.
                            this.FoldersJam.SelectedNode = this.FoldersJam.RootNode;
                        }
                    }
                    else
                    {
                        // The folder removed on the mapped drive is the one shown in the address
                        // bar, which is the selected node.
                        string _Path = TxtAddressBar.Text;
                        // The tree changes only when the drive reports success.
                        if (this._Drive.DriveFolder.FolderDelete(_Path))
                        {
                            TreeNode _SelectedNode = FoldersDrive.SelectedNode;
                            // Clearing the selection before removing the node leaves nothing
                            // selected, so the address bar below falls back to the drive name.
                            FoldersDrive.SelectedNode = null;

                            _SelectedNode.Remove();

                            SetTxtAddressBar();
                            SetTxtPath();
                        }
                    }
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message);
            }
        }

        /// <summary>
        /// F5 reloads the active side button. The keypad asterisk, which in a standard tree view
        /// expands every node below the selection, is swallowed.
        /// </summary>
        private void FoldersJam_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.KeyCode)
                {
                    // Goes through RefreshForm, which clears the active button name so
                    // ManageDriveButtons reloads it.
                    case Keys.F5:
                        RefreshForm();
                        break;
                    case Keys.Multiply:
                        // SuppressKeyPress keeps the key from reaching the tree control.
                        e.SuppressKeyPress = true;
                        break;
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message);
            }
        }

        /// <summary>
        /// Show all the useful key for a ShellListView.
        /// </summary>
        /// <param name="sender">The object where the event is declared.</param>
        /// <param name="e">Other params of the event.</param>
        private void FileViewJam_KeyDown(object sender, KeyEventArgs e)
        {
            // Only F5 is handled, reloading through RefreshForm.
            try
            {
                switch (e.KeyCode)
                {
                    case Keys.F5:
                        RefreshForm();
                        break;
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message);
            }
        }

        /// <summary>
        /// When button 'BtnOk' is pressed the Dialog is closed. 
        /// </summary>
        /// <param name="sender">The object where the event is declared.</param>
        /// <param name="e">Other params of the event.</param>
        private void BtnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // All of the accept logic, including the empty-name check for save dialogs, lives
                // in SetPathFiles.
                SetPathFiles();
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message);
            }
        }

        /// <summary>
        /// When a sidebutton is clicked, we show the contents of others computer drives, network or libraries folders. 
        /// </summary>
        /// <param name="sender">The object where the event is declared.</param>
        /// <param name="e">Other params of the event.</param>
        private void Buttons_Click(object sender, EventArgs e)
        {
            try
            {
                // Every side button shares this handler, so the sender decides which view opens.
                Button _ActualButton = (Button)sender;
                ManageDriveButtons(_ActualButton);
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message);
            }
        }

        /// <summary>
        /// Set the true values of page to show the contents.
        /// </summary>
        /// <param name="ShellFolderValue">The shell folder you want to use to show contents.</param>
        private void SetDefaultValuesNotDrives(ShellFolder ShellFolderValue)
        {
            // Switches back to the shell view rooted at the given folder. Setting _Drive to null
            // makes every later action take the shell code path.
            try
            {
                // Old nodes are cleared before the root changes.
                this.FoldersJam.Nodes.Clear();
                this._Drive = null;

                this.FoldersJam.Visible = true;
                this.FoldersDrive.Visible = false;
                // The new root takes effect only after the full refresh on the next line.
                this.FoldersJam.RootedAt = ShellFolderValue;
                this.FoldersJam.FullRefresh();

                if (ShellFolderValue != ShellFolder.FileSystemFolder)
                {
                    // Expects a selected node after the refresh and expands it so its children
                    // show. A file-system folder root is left collapsed.
                    this.FoldersJam.SelectedNode.Expand();
                }

                // In file dialogs the shell list comes back in place of the drive list.
                if (this.FileViewDrive.Visible)
                {
                    this.FileViewJam.Visible = true;
                    this.FileViewDrive.Visible = false;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// When you select a folder you change the directory of the TxtAddressBar.
        /// </summary>
        /// <param name="sender">The object where the event is declared.</param>
        /// <param name="e">Other params of the event.</param>
        private void FoldersDrive_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Keeps the address bar in step with the drive tree selection.
            try
            {
                SetTxtAddressBar();
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message);
            }
        }

        /// <summary>
        /// When you select a file you change the directory of the TxtPath.
        /// </summary>
        /// <param name="sender">The object where the event is declared.</param>
        /// <param name="e">Other params of the event.</param>
        private void FileViewDrive_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Each selection change rewrites TxtPath from the selected file rows.
                SetTxtPath();
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message);
            }
        }

        /// <summary>
        /// We open the folders or return the file if the double clic is pressed when the selected item is a file.
        /// </summary>
        /// <param name="sender">The object where the event is declared.</param>
        /// <param name="e">Other params of the event.</param>
        private void FileViewDrive_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Only the first selected row is considered. A folder row opens that folder in the
                // tree, and a file row accepts the dialog.
                if (FileViewDrive.SelectedItems.Count > 0)
                {
                    ListViewItem _ListViewItem = FileViewDrive.SelectedItems[0];
                    if (_ListViewItem.SubItems["Column_Type"].Text == StaticResources.FolderView_Literal)
                    {
                        //We obtain the node and the folders in this node
                        TreeNodeCollection _Collection = null;
                        // Folder rows are children of the selected node, or of the root when
                        // nothing is selected, because RefreshListView built them from that
                        // collection.
                        if (this.FoldersDrive.SelectedNode == null)
                        {
                            _Collection = this.FoldersDrive.Nodes;
                        }
                        else
                        {
                            _Collection = this.FoldersDrive.SelectedNode.Nodes;
                        }

                        foreach (TreeNode _NodeAux in _Collection)
                        {
                            // The == on the two object Tags compares references. Folder rows
                            // receive the node's own Tag string through Tag.ToString(), which
                            // returns the same string instance, so the row's node is found.
                            if (_NodeAux.Tag == _ListViewItem.Tag)
                            {
                                this.FoldersDrive.SelectedNode = _NodeAux;
                                this.RefreshFolderDrive();
                            }
                        }

                    }
                    else
                    {
                        // The file name goes into TxtPath first, because SetPathFiles reads it
                        // from there.
                        SetTxtPath();
                        this.SetPathFiles();
                    }
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message);
            }
        }

        /// <summary>
        /// Draws every drive tree node by hand, because FoldersDrive uses OwnerDrawAll. Each node
        /// gets a plus or minus glyph, the folder image and its text, offset by 10 pixels per
        /// level. At level 2 with Bounds.X 0 and the designer image sizes, the glyph is at x 20,
        /// the image at x 37 and the text at x 54.
        /// </summary>
        private void FoldersDrive_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            //We draw the buttons in the treeview node.
            try
            {
                // With no folder images registered, no mapped drive has been set up, and only the
                // background is filled.
                if (ImageListFolders.Images.Count > 0)
                {
                    Font _NodeFont = e.Node.NodeFont ?? e.Node.TreeView.Font;
                    Color _Color = e.Node.ForeColor == Color.Empty ? e.Node.ForeColor : e.Node.TreeView.ForeColor;
                    // The glyph rectangle takes the 10 by 10 plus-minus image size, shifted right
                    // by the depth.
                    Rectangle _Plus_MinusRectangle = new Rectangle(e.Bounds.X + (e.Node.Level * 10), e.Bounds.Y + 1, ImageListPlusMinus.ImageSize.Width, ImageListPlusMinus.ImageSize.Height);
                    // The folder image starts one folder-image width plus one pixel after the
                    // glyph's left edge.
                    Rectangle _FolderRectangle = new Rectangle(_Plus_MinusRectangle.X + ImageListFolders.ImageSize.Width + 1, e.Bounds.Y, ImageListFolders.ImageSize.Width, ImageListFolders.ImageSize.Height);
                    Rectangle _BackgroundRectangle = new Rectangle(_FolderRectangle.X + ImageListFolders.ImageSize.Width + 1, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);

                    // The selected node gets the system highlight and a focus rectangle behind its
                    // text.
                    if (e.Node == e.Node.TreeView.SelectedNode)
                    {
                        _Color = System.Drawing.SystemColors.HighlightText;
                        e.Graphics.FillRectangle(SystemBrushes.Highlight, _BackgroundRectangle);
                        ControlPaint.DrawFocusRectangle(e.Graphics, _BackgroundRectangle, _Color, System.Drawing.SystemColors.Highlight);
                    }
                    else
                    {
                        e.Graphics.FillRectangle(SystemBrushes.Window, _BackgroundRectangle);
                    }

                    // Only nodes whose children are already loaded show a glyph. A folder not yet
                    // expanded shows none until SetDriveSubNodes adds children.
                    if (e.Node.Nodes.Count > 0)
                    {
                        if (e.Node.IsExpanded)
                        {
                            // The glyph keys are built from _Drive.Name, the same keys SetDrive
                            // registered, so a mapped drive must be open while the tree draws.
                            e.Graphics.DrawImage(ImageListPlusMinus.Images[_Drive.Name + "_Minus"], _Plus_MinusRectangle);
                        }
                        else
                        {
                            e.Graphics.DrawImage(ImageListPlusMinus.Images[_Drive.Name + "_Plus"], _Plus_MinusRectangle);
                        }
                    }

                    // The node's ImageKey is the drive Name plus "_Folder", set in
                    // SetDriveSubNodes.
                    e.Graphics.DrawImage(ImageListFolders.Images[e.Node.ImageKey], _FolderRectangle);
                    TextRenderer.DrawText(e.Graphics, e.Node.Text, _NodeFont, _BackgroundRectangle, _Color, TextFormatFlags.Default);
                }
                else
                {
                    e.Graphics.FillRectangle(SystemBrushes.Window, e.Bounds);
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message);
            }
        }

        /// <summary>
        /// Draw the column headers of the listview with the default style.
        /// </summary>
        /// <param name="sender">The object where the event is declared.</param>
        /// <param name="e">Other params of the event.</param>
        private void FileViewDrive_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            try
            {
                // FileViewDrive has OwnerDraw set, so the headers would not be painted without
                // this handler; DrawDefault lets the list paint them normally.
                e.DrawDefault = true;
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message);
            }
        }

        /// <summary>
        /// Define funcionalities for draw subitem of the listview, in this case mark one item.
        /// </summary>
        /// <param name="sender">The object where the event is declared.</param>
        /// <param name="e">Other params of the event.</param>
        private void FileViewDrive_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            try
            {
                // Only the name column is drawn by hand; the type column is painted by the list
                // control.
                if (e.SubItem.Name != "Column_Name")
                {
                    e.DrawDefault = true;
                }
                else
                {
                    Font _NodeFont = e.Item.Font ?? e.Item.ListView.Font;
                    Color _Color = e.Item.ForeColor == Color.Empty ? e.Item.ForeColor : e.Item.ListView.ForeColor;

                    // The icon sits 2 pixels from the cell's left edge and uses the row's ImageKey
                    // from AddListViewItem.
                    Rectangle _ImageRectangle = new Rectangle(e.Bounds.X + 2, e.Bounds.Y, ImageListFolders.ImageSize.Width, ImageListFolders.ImageSize.Height);
                    // The text area starts one icon width plus one pixel into the cell and is
                    // narrowed by the icon width.
                    Rectangle _BackgroundRectangle = new Rectangle((e.Bounds.Left) + (ImageListFolders.ImageSize.Width) + 1, e.Bounds.Top, e.Bounds.Width - ImageListFolders.ImageSize.Width, e.Bounds.Height);

                    // A selected row gets the system highlight and a focus rectangle around its
                    // text.
                    if (e.Item.Selected)
                    {
                        _Color = System.Drawing.SystemColors.HighlightText;
                        e.Graphics.FillRectangle(SystemBrushes.Highlight, _BackgroundRectangle);
                        ControlPaint.DrawFocusRectangle(e.Graphics, _BackgroundRectangle, _Color, System.Drawing.SystemColors.Highlight);
                        e.Graphics.DrawImage(ImageListFolders.Images[e.Item.ImageKey], _ImageRectangle);
                    }
                    else
                    {
                        e.Graphics.FillRectangle(SystemBrushes.Window, _BackgroundRectangle);
                        e.Graphics.DrawImage(ImageListFolders.Images[e.Item.ImageKey], _ImageRectangle);
                    }

                    TextRenderer.DrawText(e.Graphics, e.Item.Text, _NodeFont, _BackgroundRectangle, _Color, TextFormatFlags.Default);
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message);
            }
        }

        /// <summary>
        /// The keypad asterisk is swallowed here too, as in the shell tree.
        /// </summary>
        private void FoldersDrive_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.KeyCode)
                {
                    case Keys.Multiply:
                        e.SuppressKeyPress = true;
                        break;
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message);
            }
        }

        private void TxtPath_Leave(object sender, EventArgs e)
        {
        }

        private void FoldersDrive_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                // Only repaints; the TreeView's own double-click handling does any expanding or
                // collapsing.
                FoldersDrive.Refresh();
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message);
            }
        }

        private void FoldersDrive_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                // Contents are loaded for the clicked node before it becomes the selection; the
                // selection change then updates the address bar through FoldersDrive_AfterSelect.
                SelectDriveNode(e.Node);
                // SelectedNode is assigned only when it differs, so clicking the current node does
                // not raise AfterSelect again.
                if (FoldersDrive.SelectedNode != e.Node)
                {
                    FoldersDrive.SelectedNode = e.Node;
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message);
            }
        }

        private void BtnRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                // Same reload as F5: the active side button is opened again.
                RefreshForm();
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message);
            }
        }

        /// <summary>
        /// Rename a file.
        /// </summary>
        /// <param name="sender">The object where the event is declared.</param>
        /// <param name="e">Other params of the event.</param>
        private void BtnRenameFile_Click(object sender, EventArgs e)
        {
            try
            {
                // Proceeds only when a file was selected and the user confirmed the new name with
                // OK.
                FileManagementForm _FileManagementForm = FileManagement_Open(FileManagementTypes.Rename);
                if ((_FileManagementForm != null) && (_FileManagementForm.DialogResult == DialogResult.OK))
                {
                    if (this._Drive == null)
                    {
                        // In the shell view the last selected item renames itself.
                        this.FileViewJam.SelectedItems[this.FileViewJam.SelectedItems.Count - 1].Rename(_FileManagementForm.FileName);
                    }
                    else
                    {
                        ListViewItem _Item = this.FileViewDrive.SelectedItems[this.FileViewDrive.SelectedItems.Count - 1];

                        //Valid characters
                        Regex InvalidCaracterssEscape = new Regex(StaticResources.InvalidFormatPath_Regex);
                        // As for folders, the checked text is two backslashes followed by the new
                        // name.
                        if (!InvalidCaracterssEscape.IsMatch(string.Format("\\\\{0}", _FileManagementForm.FileName)))
                        {
                            throw new Exception(StaticResources.InvalidFormatPath_Literal);
                        }

                        // The old full path is ParentPath, a backslash and the row's current text.
                        // The row text changes only when the drive reports success.
                        if (_Drive.DriveFile.FileRename(_FileManagementForm.ParentPath + "\\" + _Item.Text, _FileManagementForm.FileName))
                        {
                            _Item.Text = _FileManagementForm.FileName;
                        }
                        // The list is rebuilt anyway, so it shows the drive's actual state.
                        this.RefreshListView(this.FoldersDrive.SelectedNode);
                    }

                    // TxtPath is rewritten so it no longer shows the old name.
                    SetTxtPath();
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message);
            }
        }

        /// <summary>
        /// Search and select a folder in the MyComputer or OneDrive.
        /// </summary>
        /// <param name="sender">The object where the event is declared.</param>
        /// <param name="e">Other params of the event.</param>
        private void BtnSeekPath_Click(object sender, EventArgs e)
        {
            // Lets the user type a path in SeekPathForm, then opens the matching side button,
            // checking it against the network and drive restrictions, and navigates there.
            // Restrictions that fail restore the previous active button and show a message.
            try
            {
                SeekPathForm _FileManagementForm = new SeekPathForm();
                _FileManagementForm.Font = this.Font;
                _FileManagementForm.TopMost = this.TopMost;

                if (_FileManagementForm.ShowDialog() == DialogResult.OK)
                {
                    // The path is first parsed as a file path.
                    IPathInformation _PathInformation = new PathInformation(_FileManagementForm.Path, true);

                    // Without an extension, the text is parsed again as a folder path, so
                    // "C:\Docs" counts as a folder.
                    if (_PathInformation.Extension.Length == 0)
                    {
                        _PathInformation = null;
                        _PathInformation = new PathInformation(_FileManagementForm.Path, false);
                    }

                    // The active button name is saved so it can be restored when the path is
                    // refused below.
                    string _ActualButton = this._ActualButton;

                    // The drive part of the path is lower-cased before comparing, so it matches a
                    // mapped drive only when DriveName is stored in lower case. For example "X:"
                    // is looked up as "x:".
                    this._Drive = StaticObjects.DriveList.FirstOrDefault(p => p.DriveName == _PathInformation.Drive.ToLower());

                    // Clearing the name makes ManageDriveButtons reload even when the target
                    // button is already active.
                    this._ActualButton = string.Empty;

                    if (this._Drive != null)
                    {
                        //We must get the button; we can get if the user touch the Drive
                        ManageDriveButtons(this.SidemenuPanel.Controls.OfType<Button>().FirstOrDefault(p => p.Name == _Drive.Name));
                    }
                    else
                    {
                        // Paths that are not on a mapped drive are either network paths or local
                        // drive paths.
                        if (_PathInformation.IsNetwork())
                        {
                            if (this._AllowNetwork)
                            {
                                ManageDriveButtons(this._BtnNetwork);
                            }
                            else
                            {
                                // A refused network path leaves the view unchanged and puts the
                                // old active button name back.
                                this._ActualButton = _ActualButton;
                                MessageBox.Show(StaticResources.Network_Not_Allowed_Access);
                                return;
                            }
                        }
                        else
                        {
                            // A local drive is refused only when a restriction list exists, its
                            // letter is not in it, and it is not exempt through
                            // GetNotFilterableDrives. For example, with allowed {"C"}, a path on a
                            // fixed D drive is refused.
                            if ((AllowedSystemDrives() != null) && (AllowedSystemDrives().FirstOrDefault(p => p.ToLower() == _PathInformation.DriveWithoutColon.ToLower()) == null)
                                && !GetNotFilterableDrives(_PathInformation.FullPath))
                            {
                                this._ActualButton = _ActualButton;
                                MessageBox.Show(StaticResources.System_Drives_Not_Allowed_Access);
                                return;
                            }

                            //BtnDrives
                            ManageDriveButtons(this.BtnDrives);
                        }
                    }

                    // Navigation uses only the drive and directories, so a typed file name is not
                    // selected.
                    SearchPathInNodes(_PathInformation.DriveAndDirectories_ToString, null);
                }

            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message);
            }
        }

        /// <summary>
        /// Remove a file.
        /// </summary>
        /// <param name="sender">The object where the event is declared.</param>
        /// <param name="e">Other params of the event.</param>
        private void BtnRemoveFile_Click(object sender, EventArgs e)
        {
            // Deletes the last selected file after confirmation. It does nothing when nothing is
            // selected or the last selected item is a folder.
            try
            {
                string _MessageFile;
                if (this._Drive == null)
                {
                    if (FileViewJam.SelectedItems.Count == 0)
                    {
                        return;
                    }

                    ShellListItem _Item = FileViewJam.SelectedItems[FileViewJam.SelectedItems.Count - 1];
                    if (_Item.IsFolder)
                    {
                        return;
                    }

                    // The confirmation shows the file's full path.
                    _MessageFile = _Item.FullPath;
                }
                else
                {
                    if (this.FileViewDrive.SelectedItems.Count == 0)
                    {
                        return;
                    }

                    ListViewItem _Item = this.FileViewDrive.SelectedItems[this.FileViewDrive.SelectedItems.Count - 1];

                    if (_Item.SubItems["Column_Type"].Text == StaticResources.FolderView_Literal)
                    {
                        return;

                    }

                    // The address bar already ends in a backslash, so the row text is appended
                    // directly. "X:\Docs\" and "a.txt" give "X:\Docs\a.txt".
                    _MessageFile = this.TxtAddressBar.Text + _Item.Text;
                }

                if (MessageBox.Show(string.Format(StaticResources.RemoveFile_Question, _MessageFile),
                    StaticResources.RemoveFile_Literal, MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    if (this._Drive == null)
                    {
                        // The shell list is fully reloaded after the delete.
                        File.Delete(FileViewJam.SelectedItems[FileViewJam.SelectedItems.Count - 1].FullPath);
                        FileViewJam.FullRefresh();
                    }
                    else
                    {
                        string _MessageFileRemove = this.TxtAddressBar.Text;
                        ListViewItem _Item = this.FileViewDrive.SelectedItems[this.FileViewDrive.SelectedItems.Count - 1];

                        // The drive path is rebuilt the same way as the message path above.
                        _MessageFileRemove += _Item.Text;
                        // The row is removed only when the drive reports success.
                        if (this._Drive.DriveFile.FileDelete(_MessageFileRemove))
                        {
                            this.FileViewDrive.Items.Remove(_Item);
                        }
                    }

                    // TxtPath is rewritten from whatever is still selected.
                    SetTxtPath();
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message);
            }
        }

        /// <summary>
        /// Detect the folder changes in the root shelltreeview and add the desktop files and folders.
        /// </summary>
        /// <param name="sender">The object where the event is declared.</param>
        /// <param name="e">Other params of the event.</param>
        private void FoldersJam_FolderUpdated(object sender, UpdateFolderEventArgs e)
        {
            try
            {
                // A folder change under the Desktop root brings back the standard entries, so they
                // are trimmed again while the Desktop button is active.
                if (this._BtnDesktop != null && this._ActualButton == this._BtnDesktop.Name)
                {
                    SetDesktopEnabledNodes();
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message);
            }
        }

        /// <summary>
        /// Disable the options for Win 7 or Win Vista, according with the type of 
        /// personal folders enabled for OneDrive and MyComputer.
        /// </summary>
        private void DisableOptionForOS()
        {
            // On Windows 7 and Windows Vista the Desktop and Library buttons are turned off,
            // overriding the caller. Load calls this before OtherParams so those buttons are never
            // created.
            try
            {
                IOsVersion _OsVersion = new OsVersion();
                if ((_OsVersion.GetWindowsOSVersion() == OsVersionEnum.WindowsSeven) || (_OsVersion.GetWindowsOSVersion() == OsVersionEnum.WindowsVista))
                {
                    this.AllowDesktop = false;
                    this.AllowLibrary = false;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Container that owns the designer image lists, the tool tip and the two image lists the
        /// constructor creates; the Dispose override frees it.
        /// </summary>
        private IContainer components;
        private Label LblName;
        /// <summary>
        /// Links FoldersJam and FileViewJam; OtherInstructions detaches FileViewJam when the list
        /// is hidden, and OtherParams disables it for folder dialogs.
        /// </summary>
        private ShellControlConnector ControlConnector;
        private MyListView FileViewJam;
        private ComboBox CmbFilter;
        private Button BtnOk;
        private Button BtnCancel;
        private TextBox TxtPath;
        private ShellTreeView FoldersJam;
        private TableLayoutPanel SidemenuPanel;
        private Button BtnDrives;
        private ImageList ImageListFolders;
        /// <summary>
        /// Drive folder tree that FoldersDrive_DrawNode paints itself; ManageDriveButtons moves it
        /// over FoldersJam when a mapped drive opens.
        /// </summary>
        private TreeView FoldersDrive;
        /// <summary>
        /// Drive file list whose rows come from AddListViewItem and are partly painted by
        /// FileViewDrive_DrawSubItem.
        /// </summary>
        private ListView FileViewDrive;
        private ColumnHeader Column_Name;
        private ColumnHeader Column_Type;
        private Panel ToolbarPanel;
        private Button BtnNewFolder;
        private Button BtnRemoveFolder;
        private Button BtnRenameFolder;
        private ToolTip ToolTip;
        private TextBox TxtAddressBar;
        private ImageList ImageListPlusMinus;
        private Button BtnSeekPath;
        private Button BtnRefresh;
        private Button BtnRenameFile;
        private Button BtnRemoveFile;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Runs on both close paths, because SetPathFiles and BtnCancel_Click call Dispose
            // directly.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every control and wires the designer event handlers. Placeholder
        /// texts set here are replaced in OtherInstructions. FoldersDrive and FileViewDrive get
        /// temporary positions that ManageDriveButtons overwrites, and
        /// CmbFilter_SelectedIndexChanged is already attached, so it fires when
        /// SetComboFilterExtensions selects the first filter.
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
            this.SidemenuPanel = new TableLayoutPanel();
            this.BtnDrives = new Button();
            this.ImageListFolders = new ImageList(this.components);
            this.FoldersDrive = new TreeView();
            this.FileViewDrive = new ListView();
            this.Column_Name = new ColumnHeader();
            this.Column_Type = new ColumnHeader();
            this.ToolbarPanel = new Panel();
            this.BtnRenameFile = new Button();
            this.BtnRemoveFile = new Button();
            this.BtnRefresh = new Button();
            this.BtnSeekPath = new Button();
            this.BtnRemoveFolder = new Button();
            this.BtnRenameFolder = new Button();
            this.BtnNewFolder = new Button();
            this.ToolTip = new ToolTip(this.components);
            this.TxtAddressBar = new TextBox();
            this.ImageListPlusMinus = new ImageList(this.components);
            this.FileViewJam = new MyListView();
            ((ISupportInitialize)(this.FoldersJam)).BeginInit();
            this.SidemenuPanel.SuspendLayout();
            this.ToolbarPanel.SuspendLayout();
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
            this.LblName.Location = new Point(107, 649);
            this.LblName.Name = "LblName";
            this.LblName.Size = new Size(44, 13);
            this.LblName.TabIndex = 7;
            this.LblName.Text = "Nombre";
            // 
            // CmbFilter
            // 
            this.CmbFilter.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.CmbFilter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CmbFilter.FormattingEnabled = true;
            this.CmbFilter.Location = new Point(852, 645);
            this.CmbFilter.Name = "CmbFilter";
            this.CmbFilter.Size = new Size(200, 21);
            this.CmbFilter.TabIndex = 9;
            this.CmbFilter.SelectedIndexChanged += new EventHandler(this.CmbFilter_SelectedIndexChanged);
            // 
            // BtnOk
            // 
            this.BtnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.BtnOk.Location = new Point(896, 672);
            this.BtnOk.Name = "BtnOk";
            this.BtnOk.Size = new Size(75, 28);
            this.BtnOk.TabIndex = 10;
            this.BtnOk.Text = "&Aceptar";
            this.BtnOk.UseVisualStyleBackColor = true;
            this.BtnOk.Click += new EventHandler(this.BtnOk_Click);
            // 
            // BtnCancel
            // 
            this.BtnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.BtnCancel.Location = new Point(977, 672);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new Size(75, 28);
            this.BtnCancel.TabIndex = 11;
            this.BtnCancel.Text = "&Cancel";
            this.BtnCancel.UseVisualStyleBackColor = true;
            this.BtnCancel.Click += new EventHandler(this.BtnCancel_Click);
            // 
            // TxtPath
            // 
            this.TxtPath.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.TxtPath.ImeMode = ImeMode.Disable;
            this.TxtPath.Location = new Point(160, 646);
            this.TxtPath.Name = "TxtPath";
            this.TxtPath.ReadOnly = true;
            this.TxtPath.Size = new Size(686, 20);
            this.TxtPath.TabIndex = 8;
            this.TxtPath.Leave += new EventHandler(this.TxtPath_Leave);
            // 
            // FoldersJam
            // 
            this.FoldersJam.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.FoldersJam.ChangeDelay = 500;
            this.FoldersJam.FileSystemOnly = true;
            this.FoldersJam.Font = new Font("Segoe UI", 9F);
            this.FoldersJam.Location = new Point(107, 115);
            this.FoldersJam.Name = "FoldersJam";
            this.FoldersJam.RootedAt = ShellFolder.Desktop;
            this.FoldersJam.RootedAtFileSystemFolder = "";
            this.FoldersJam.SelectedPath = "";
            this.FoldersJam.ShellControlConnector = this.ControlConnector;
            this.FoldersJam.ShowColorCompressed = Color.Empty;
            this.FoldersJam.ShowColorEncrypted = Color.Empty;
            this.FoldersJam.Size = new Size(306, 521);
            this.FoldersJam.Sorted = true;
            this.FoldersJam.SpecialFolder = ShellFolder.Computer;
            this.FoldersJam.TabIndex = 3;
            // 
            // SidemenuPanel
            // 
            this.SidemenuPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.SidemenuPanel.ColumnCount = 1;
            this.SidemenuPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.SidemenuPanel.Controls.Add(this.BtnDrives, 0, 0);
            this.SidemenuPanel.Location = new Point(10, 115);
            this.SidemenuPanel.Margin = new Padding(0);
            this.SidemenuPanel.Name = "SidemenuPanel";
            this.SidemenuPanel.RowCount = 1;
            this.SidemenuPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 526F));
            this.SidemenuPanel.Size = new Size(92, 521);
            this.SidemenuPanel.TabIndex = 2;
            // 
            // BtnDrives
            // 
            this.BtnDrives.BackgroundImageLayout = ImageLayout.None;
            this.BtnDrives.FlatAppearance.BorderColor = Color.Black;
            this.BtnDrives.FlatAppearance.BorderSize = 0;
            this.BtnDrives.FlatStyle = FlatStyle.Flat;
            this.BtnDrives.ImageAlign = ContentAlignment.TopCenter;
            this.BtnDrives.ImageIndex = 0;
            this.BtnDrives.Location = new Point(3, 3);
            this.BtnDrives.Name = "BtnDrives";
            this.BtnDrives.Size = new Size(75, 75);
            this.BtnDrives.TabIndex = 0;
            this.BtnDrives.Text = "My computer";
            this.BtnDrives.TextAlign = ContentAlignment.BottomCenter;
            this.BtnDrives.UseVisualStyleBackColor = true;
            this.BtnDrives.Click += new EventHandler(this.Buttons_Click);
            // 
            // ImageListFolders
            // 
            this.ImageListFolders.ColorDepth = ColorDepth.Depth32Bit;
            this.ImageListFolders.ImageSize = new Size(16, 16);
            this.ImageListFolders.TransparentColor = Color.Transparent;
            // 
            // FoldersDrive
            // 
            this.FoldersDrive.BackColor = SystemColors.Window;
            this.FoldersDrive.DrawMode = TreeViewDrawMode.OwnerDrawAll;
            this.FoldersDrive.Font = new Font("Segoe UI", 9F);
            this.FoldersDrive.HideSelection = false;
            this.FoldersDrive.ImageIndex = 0;
            this.FoldersDrive.ImageList = this.ImageListFolders;
            this.FoldersDrive.Location = new Point(138, 58);
            this.FoldersDrive.Name = "FoldersDrive";
            this.FoldersDrive.SelectedImageIndex = 0;
            this.FoldersDrive.ShowLines = false;
            this.FoldersDrive.ShowRootLines = false;
            this.FoldersDrive.Size = new Size(121, 76);
            this.FoldersDrive.TabIndex = 5;
            this.FoldersDrive.DrawNode += new DrawTreeNodeEventHandler(this.FoldersDrive_DrawNode);
            this.FoldersDrive.AfterSelect += new TreeViewEventHandler(this.FoldersDrive_AfterSelect);
            this.FoldersDrive.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.FoldersDrive_NodeMouseClick);
            this.FoldersDrive.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.FoldersDrive_NodeMouseDoubleClick);
            this.FoldersDrive.KeyDown += new KeyEventHandler(this.FoldersDrive_KeyDown);
            // 
            // FileViewDrive
            // 
            this.FileViewDrive.Columns.AddRange(new ColumnHeader[] {
            this.Column_Name,
            this.Column_Type});
            this.FileViewDrive.Font = new Font("Segoe UI", 9F);
            this.FileViewDrive.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.FileViewDrive.LargeImageList = this.ImageListFolders;
            this.FileViewDrive.Location = new Point(394, 58);
            this.FileViewDrive.Name = "FileViewDrive";
            this.FileViewDrive.OwnerDraw = true;
            this.FileViewDrive.ShowGroups = false;
            this.FileViewDrive.Size = new Size(121, 97);
            this.FileViewDrive.SmallImageList = this.ImageListFolders;
            this.FileViewDrive.TabIndex = 6;
            this.FileViewDrive.UseCompatibleStateImageBehavior = false;
            this.FileViewDrive.View = View.Details;
            this.FileViewDrive.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(this.FileViewDrive_DrawColumnHeader);
            this.FileViewDrive.DrawSubItem += new DrawListViewSubItemEventHandler(this.FileViewDrive_DrawSubItem);
            this.FileViewDrive.SelectedIndexChanged += new EventHandler(this.FileViewDrive_SelectedIndexChanged);
            this.FileViewDrive.MouseDoubleClick += new MouseEventHandler(this.FileViewDrive_MouseDoubleClick);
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
            // ToolbarPanel
            // 
            this.ToolbarPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ToolbarPanel.Controls.Add(this.BtnRenameFile);
            this.ToolbarPanel.Controls.Add(this.BtnRemoveFile);
            this.ToolbarPanel.Controls.Add(this.BtnRefresh);
            this.ToolbarPanel.Controls.Add(this.BtnSeekPath);
            this.ToolbarPanel.Controls.Add(this.BtnRemoveFolder);
            this.ToolbarPanel.Controls.Add(this.BtnRenameFolder);
            this.ToolbarPanel.Controls.Add(this.BtnNewFolder);
            this.ToolbarPanel.Location = new Point(10, 3);
            this.ToolbarPanel.Name = "ToolbarPanel";
            this.ToolbarPanel.Size = new Size(1042, 80);
            this.ToolbarPanel.TabIndex = 0;
            // 
            // BtnRenameFile
            // 
            this.BtnRenameFile.FlatAppearance.BorderSize = 0;
            this.BtnRenameFile.FlatStyle = FlatStyle.Flat;
            this.BtnRenameFile.ImageAlign = ContentAlignment.TopCenter;
            this.BtnRenameFile.Location = new Point(393, 3);
            this.BtnRenameFile.Name = "BtnRenameFile";
            this.BtnRenameFile.Size = new Size(72, 72);
            this.BtnRenameFile.TabIndex = 5;
            this.BtnRenameFile.Text = "Rename file";
            this.BtnRenameFile.TextAlign = ContentAlignment.BottomCenter;
            this.BtnRenameFile.UseVisualStyleBackColor = true;
            this.BtnRenameFile.Click += new EventHandler(this.BtnRenameFile_Click);
            // 
            // BtnRemoveFile
            // 
            this.BtnRemoveFile.FlatAppearance.BorderSize = 0;
            this.BtnRemoveFile.FlatStyle = FlatStyle.Flat;
            this.BtnRemoveFile.ImageAlign = ContentAlignment.TopCenter;
            this.BtnRemoveFile.Location = new Point(471, 3);
            this.BtnRemoveFile.Name = "BtnRemoveFile";
            this.BtnRemoveFile.Size = new Size(72, 72);
            this.BtnRemoveFile.TabIndex = 6;
            this.BtnRemoveFile.Text = "Delete file";
            this.BtnRemoveFile.TextAlign = ContentAlignment.BottomCenter;
            this.BtnRemoveFile.UseVisualStyleBackColor = true;
            this.BtnRemoveFile.Click += new EventHandler(this.BtnRemoveFile_Click);
            // 
            // BtnRefresh
            // 
            this.BtnRefresh.FlatAppearance.BorderSize = 0;
            this.BtnRefresh.FlatStyle = FlatStyle.Flat;
            this.BtnRefresh.ImageAlign = ContentAlignment.TopCenter;
            this.BtnRefresh.Location = new Point(315, 3);
            this.BtnRefresh.Name = "BtnRefresh";
            this.BtnRefresh.Size = new Size(72, 72);
            this.BtnRefresh.TabIndex = 4;
            this.BtnRefresh.Text = "Refresh";
            this.BtnRefresh.TextAlign = ContentAlignment.BottomCenter;
            this.BtnRefresh.UseVisualStyleBackColor = true;
            this.BtnRefresh.Click += new EventHandler(this.BtnRefresh_Click);
            // 
            // BtnSeekPath
            // 
            this.BtnSeekPath.FlatAppearance.BorderSize = 0;
            this.BtnSeekPath.FlatStyle = FlatStyle.Flat;
            this.BtnSeekPath.ImageAlign = ContentAlignment.TopCenter;
            this.BtnSeekPath.Location = new Point(237, 3);
            this.BtnSeekPath.Name = "BtnSeekPath";
            this.BtnSeekPath.Size = new Size(72, 72);
            this.BtnSeekPath.TabIndex = 3;
            this.BtnSeekPath.Text = "Search path";
            this.BtnSeekPath.TextAlign = ContentAlignment.BottomCenter;
            this.BtnSeekPath.UseVisualStyleBackColor = true;
            this.BtnSeekPath.Click += new EventHandler(this.BtnSeekPath_Click);
            // 
            // BtnRemoveFolder
            // 
            this.BtnRemoveFolder.FlatAppearance.BorderSize = 0;
            this.BtnRemoveFolder.FlatStyle = FlatStyle.Flat;
            this.BtnRemoveFolder.ImageAlign = ContentAlignment.TopCenter;
            this.BtnRemoveFolder.Location = new Point(159, 3);
            this.BtnRemoveFolder.Name = "BtnRemoveFolder";
            this.BtnRemoveFolder.Size = new Size(72, 72);
            this.BtnRemoveFolder.TabIndex = 2;
            this.BtnRemoveFolder.Text = "Remove folder";
            this.BtnRemoveFolder.TextAlign = ContentAlignment.BottomCenter;
            this.BtnRemoveFolder.UseVisualStyleBackColor = true;
            this.BtnRemoveFolder.Click += new EventHandler(this.BtnRemoveFolder_Click);
            // 
            // BtnRenameFolder
            // 
            this.BtnRenameFolder.FlatAppearance.BorderSize = 0;
            this.BtnRenameFolder.FlatStyle = FlatStyle.Flat;
            this.BtnRenameFolder.ImageAlign = ContentAlignment.TopCenter;
            this.BtnRenameFolder.Location = new Point(81, 3);
            this.BtnRenameFolder.Name = "BtnRenameFolder";
            this.BtnRenameFolder.Size = new Size(72, 72);
            this.BtnRenameFolder.TabIndex = 1;
            this.BtnRenameFolder.Text = "Rename folder";
            this.BtnRenameFolder.TextAlign = ContentAlignment.BottomCenter;
            this.BtnRenameFolder.UseVisualStyleBackColor = true;
            this.BtnRenameFolder.Click += new EventHandler(this.BtnRenameFolder_Click);
            // 
            // BtnNewFolder
            // 
            this.BtnNewFolder.FlatAppearance.BorderSize = 0;
            this.BtnNewFolder.FlatStyle = FlatStyle.Flat;
            this.BtnNewFolder.ImageAlign = ContentAlignment.TopCenter;
            this.BtnNewFolder.Location = new Point(3, 3);
            this.BtnNewFolder.Name = "BtnNewFolder";
            this.BtnNewFolder.Size = new Size(72, 72);
            this.BtnNewFolder.TabIndex = 0;
            this.BtnNewFolder.Text = "New folder";
            this.BtnNewFolder.TextAlign = ContentAlignment.BottomCenter;
            this.BtnNewFolder.UseVisualStyleBackColor = true;
            this.BtnNewFolder.Click += new EventHandler(this.BtnNewFolder_Click);
            // 
            // TxtAddressBar
            // 
            this.TxtAddressBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.TxtAddressBar.Location = new Point(10, 90);
            this.TxtAddressBar.Name = "TxtAddressBar";
            this.TxtAddressBar.ReadOnly = true;
            this.TxtAddressBar.Size = new Size(1042, 20);
            this.TxtAddressBar.TabIndex = 1;
            // 
            // ImageListPlusMinus
            // 
            this.ImageListPlusMinus.ColorDepth = ColorDepth.Depth32Bit;
            this.ImageListPlusMinus.ImageSize = new Size(10, 10);
            this.ImageListPlusMinus.TransparentColor = Color.Transparent;
            // 
            // FileViewJam
            // 
            this.FileViewJam.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.FileViewJam.AutoSizeColumn = -1;
            this.FileViewJam.FileSystemOnly = true;
            this.FileViewJam.Filter = "";
            this.FileViewJam.Font = new Font("Segoe UI", 9F);
            this.FileViewJam.FullRowSelect = true;
            this.FileViewJam.IsDropTarget = false;
            this.FileViewJam.Location = new Point(419, 115);
            this.FileViewJam.Name = "FileViewJam";
            this.FileViewJam.Path = "";
            this.FileViewJam.ShellControlConnector = this.ControlConnector;
            this.FileViewJam.ShowColorCompressed = Color.Empty;
            this.FileViewJam.ShowColorEncrypted = Color.Empty;
            this.FileViewJam.Size = new Size(633, 521);
            this.FileViewJam.Sorting = SortOrder.Ascending;
            this.FileViewJam.TabIndex = 4;
            this.FileViewJam.ThumbnailBorderColor = Color.LightGray;
            this.FileViewJam.ThumbnailSize = new Size(96, 96);
            this.FileViewJam.UseCompatibleStateImageBehavior = false;
            this.FileViewJam.UseSystemFont = false;
            this.FileViewJam.SelectedIndexChanged += new EventHandler(this.FileViewJam_SelectedIndexChanged);
            this.FileViewJam.KeyDown += new KeyEventHandler(this.FileViewJam_KeyDown);
            this.FileViewJam.MouseDoubleClick += new MouseEventHandler(this.FileViewJam_MouseDoubleClick);
            // 
            // FileDialogForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1064, 712);
            this.Controls.Add(this.TxtAddressBar);
            this.Controls.Add(this.ToolbarPanel);
            this.Controls.Add(this.FileViewDrive);
            this.Controls.Add(this.FoldersDrive);
            this.Controls.Add(this.SidemenuPanel);
            this.Controls.Add(this.FoldersJam);
            this.Controls.Add(this.TxtPath);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnOk);
            this.Controls.Add(this.CmbFilter);
            this.Controls.Add(this.FileViewJam);
            this.Controls.Add(this.LblName);
            this.Name = "FileDialogForm";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "FileDialogForm";
            this.Load += new EventHandler(this.FileDialogForm_Load);
            ((ISupportInitialize)(this.FoldersJam)).EndInit();
            this.SidemenuPanel.ResumeLayout(false);
            this.ToolbarPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.FileViewJam)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}

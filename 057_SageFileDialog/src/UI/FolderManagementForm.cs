using System.IO;
using System.Windows.Forms;
using Sage.DriveManagement.Interfaces;

namespace Sage.FileDialog.UI.Controls
{
    /// <summary>
    /// Asks for a folder name, to create a folder in ParentPath (New) or to rename a folder
    /// (Rename, FolderName holds the old name; ParentPath is the folder itself from the tree, the
    /// folder holding it from the list). OK closes only with a name that is new; on a local
    /// folder an existing name is refused.
    /// </summary>
    public class FolderManagementForm : Form
    {
        private readonly Label _lblOriginal = new Label();
        private readonly TextBox _txtOriginal = new TextBox();
        private readonly Label _lblName = new Label();
        private readonly TextBox _txtName = new TextBox();
        private readonly Button _btnOk = new Button();
        private readonly Button _btnCancel = new Button();
        private string _originalName;

        public FolderManagementForm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(380, 130);
            _lblOriginal.SetBounds(12, 15, 110, 20);
            _txtOriginal.SetBounds(125, 12, 243, 20);
            _txtOriginal.ReadOnly = true;
            _lblName.SetBounds(12, 48, 110, 20);
            _txtName.SetBounds(125, 45, 243, 20);
            _btnOk.SetBounds(212, 90, 75, 25);
            _btnCancel.SetBounds(293, 90, 75, 25);
            _btnOk.Text = StaticResources.BtnOk_Literal;
            _btnCancel.Text = StaticResources.BtnCancel_Literal;
            _btnCancel.DialogResult = DialogResult.Cancel;
            _btnOk.Click += BtnOk_Click;
            AcceptButton = _btnOk;
            CancelButton = _btnCancel;
            Controls.AddRange(new Control[] { _lblOriginal, _txtOriginal, _lblName, _txtName, _btnOk, _btnCancel });
        }

        public FolderManagementForm(IDrive drive)
            : this()
        {
            Drive = drive;
        }

        /// <summary>The cloud drive the folder is on; null for a local or network folder.</summary>
        public IDrive Drive { get; }

        public string ParentPath { get; set; }

        public string FolderName
        {
            get { return _txtName.Text.Trim(); }
            set
            {
                _originalName = value;
                _txtName.Text = value;
                _txtOriginal.Text = value;
            }
        }

        internal FolderManagementTypes FolderManagementType { get; set; }

        protected override void OnLoad(System.EventArgs e)
        {
            bool rename = FolderManagementType == FolderManagementTypes.Rename;
            Text = rename ? StaticResources.RenameFolder_Literal : StaticResources.NewFolder_Literal;
            _lblOriginal.Text = StaticResources.Folder_File_Management_Rename_Literal_Lbl_1;
            _lblName.Text = rename ? StaticResources.Folder_File_Management_Rename_Literal_Lbl_2 : StaticResources.Folder_Management_New_Literal;
            _lblOriginal.Visible = _txtOriginal.Visible = rename;
            if (!rename && string.IsNullOrEmpty(_txtName.Text)) { _txtName.Text = StaticResources.NewFolder_Default; }
            base.OnLoad(e);
            _txtName.SelectAll();
            _txtName.Focus();
        }

        private void BtnOk_Click(object sender, System.EventArgs e)
        {
            string name = FolderName;
            if (name.Length == 0)
            {
                return;
            }
            bool rename = FolderManagementType == FolderManagementTypes.Rename;
            if (rename && string.Compare(name, _originalName, false) == 0)
            {
                MessageBox.Show(this, StaticResources.Folder_Management_FolderIsTheSame, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (Drive == null && !string.IsNullOrWhiteSpace(ParentPath))
            {
                // A rename happens in the folder that holds the folder renamed: ParentPath itself for
                // the list's rename, the folder above it for the tree's (ParentPath is the folder).
                string parent = rename && !Directory.Exists(Path.Combine(ParentPath, _originalName ?? "")) ? Path.GetDirectoryName(ParentPath.TrimEnd('\\')) : ParentPath;
                if (parent != null && Directory.Exists(Path.Combine(parent, name)))
                {
                    MessageBox.Show(this, StaticResources.Folder_Management_FolderExists, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            DialogResult = DialogResult.OK;
        }
    }
}

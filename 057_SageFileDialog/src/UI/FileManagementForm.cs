using System.IO;
using System.Windows.Forms;
using Sage.DriveManagement.Interfaces;

namespace Sage.FileDialog.UI.Controls
{
    /// <summary>
    /// Asks for the new name of the file FileName in the folder ParentPath. OK closes only with
    /// a name that is new; in a local folder an existing name is refused.
    /// </summary>
    public class FileManagementForm : Form
    {
        private readonly Label _lblOriginal = new Label();
        private readonly TextBox _txtOriginal = new TextBox();
        private readonly Label _lblName = new Label();
        private readonly TextBox _txtName = new TextBox();
        private readonly Button _btnOk = new Button();
        private readonly Button _btnCancel = new Button();
        private string _originalName;

        public FileManagementForm()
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

        public FileManagementForm(IDrive drive)
            : this()
        {
            Drive = drive;
        }

        /// <summary>The cloud drive the file is on; null for a local or network file.</summary>
        public IDrive Drive { get; }

        public string ParentPath { get; set; }

        public string FileName
        {
            get { return _txtName.Text.Trim(); }
            set
            {
                _originalName = value;
                _txtName.Text = value;
                _txtOriginal.Text = value;
            }
        }

        internal FileManagementTypes FileManagementType { get; set; }

        protected override void OnLoad(System.EventArgs e)
        {
            Text = StaticResources.RenameFile_Literal;
            _lblOriginal.Text = StaticResources.Folder_File_Management_Rename_Literal_Lbl_1;
            _lblName.Text = StaticResources.Folder_File_Management_Rename_Literal_Lbl_2;
            base.OnLoad(e);
            _txtName.SelectAll();
            _txtName.Focus();
        }

        private void BtnOk_Click(object sender, System.EventArgs e)
        {
            string name = FileName;
            if (name.Length == 0)
            {
                return;
            }
            if (string.Compare(name, _originalName, false) == 0)
            {
                MessageBox.Show(this, StaticResources.File_Management_FileIsTheSame, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (Drive == null && !string.IsNullOrWhiteSpace(ParentPath))
            {
                if (File.Exists(Path.Combine(ParentPath, name)))
                {
                    MessageBox.Show(this, StaticResources.File_Management_FileExists, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            DialogResult = DialogResult.OK;
        }
    }
}

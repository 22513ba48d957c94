/*
 * Folder selector: a text box beside a folder-browse button. A typed path and a dialog pick both
 * pass through the _Text setter, which trims, truncates to _MaxLength with a warning and raises
 * _Evento_Seleccion_Realizada. The text box Tag keeps the previous path, taken on entry or before
 * a dialog pick. On validation, a non-blank path that is not an existing directory is rejected and
 * the Tag value restored. _lValidate then suppresses further checks until the box is entered or
 * the button is used again.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.functions;
using System.IO;

namespace brinoria.txtbox.UserControls
{
    public partial class txtSelDirectorio : UserControl
    {
        // ---------------------------------------------------------------------------------------------
        private int _nMaxLength;

        [Category("Varios")]
        [Bindable(false)]
        [DefaultValue(0)]
        [Localizable(false)]
        [Browsable(true)]
        [Description("Obtiene o establece la longitud del path, si el valor es 0 no se validacará ")]
        public int _MaxLength
        {
            get { return _nMaxLength; }
            // Zero or less leaves the text box's own MaxLength alone; setting 0 after a positive
            // value stops truncation in _Text but does not lift the earlier limit on typing.
            set { _nMaxLength = value;
                  if (value > 0)
                  {
                      this.txtPath.MaxLength = value;
                  }
            }
        }
        // ---------------------------------------------------------------------------------------------
        private bool _lValidatePath = true;

        [Category("Varios")]
        [Bindable(false)]
        [DefaultValue(true)]
        [Localizable(false)]
        [Browsable(true)]
        [Description("Obtiene o establece si valida el path al salir")]
        public bool _ValidatePath
        {
            // When false, txtPath_Validated skips the existence check entirely.
            get { return this._lValidatePath; }
            set
            {
                this._lValidatePath = value;
            }
        }
        // ---------------------------------------------------------------------------------------------

        [Category("Varios")]
        [Bindable(false)]
        [DefaultValue(false)]
        [Localizable(false)]
        [Browsable(true)]
        [Description("Obtiene o establece el estado de Solo Lectura.")]
        public bool _ReadOnly
        {
            get { return this._lReadOnly; }

            // Disables the button and makes the text box read-only.
            set { this._lReadOnly = value; this._Set_ReadOnly(); }
        }
        private bool _lReadOnly = false;
        // ---------------------------------------------------------------------------------------------

        [Category("Varios")]
        [Bindable(false)]
        [DefaultValue(false)]
        [Localizable(false)]
        [Browsable(true)]
        [Description("Obtiene o establece si el cuadro de texto es ReadOnly.")]
        public bool _TextoReadOnly
        {
            // Makes only the text box read-only, leaving the button usable; the box is read-only
            // whenever either flag is set.
            get { return this._lTextoReadOnly; }
            set
            {
                this._lTextoReadOnly = value;
                this._Set_ReadOnly();
            }
        }
        private bool _lTextoReadOnly = false;
        // ---------------------------------------------------------------------------------------------

        public bool Enabled
        {
            // Hides Control.Enabled and reads as the inverse of _ReadOnly.
            get { return !this._lReadOnly; }
            set { this._lReadOnly = !value; }
        }
        // ---------------------------------------------------------------------------------------------

        [Category("Varios")]
        [Bindable(false)]
        [DefaultValue("")]
        [Localizable(true)]
        [Browsable(true)]
        [Description("Título para folderdialog")]
        public string _Titulo
        {
            get { return _cTitulo; }

            // Shown as the dialog's Description each time the button is clicked.
            set { _cTitulo = value; }
        }
        private string _cTitulo = "";
        

        private System.Drawing.Font loFont;

        public override System.Drawing.Font Font
        {
            get { return base.Font; }
            set
            {
                // The text box follows the new font while the button keeps loFont, captured before
                // the designer code ran.
                base.Font = value;
                this.txtPath.Font = value;
                ewbtnSelFile.Font = loFont;
            }
        }
        // ---------------------------------------------------------------------------------------------

        [Localizable(false)]
        [DisplayName("Text")]
        [DefaultValue("")]
        [Browsable(false)]
        public string _Text
        {
            get { return this.txtPath.Text; }
            set
            {
                // Null becomes empty and the value is trimmed. Example with _MaxLength 10:
                // "C:\Datos\Informes" (17 characters) shows the warning and stores "C:\Datos\I".
                // The selection event fires even when the text did not change.
                string c = !String.IsNullOrEmpty(value) ? value.Trim() : String.Empty;
                if (_MaxLength > 0 && c.Length > _MaxLength)
                {
                    c = c.Substring(0, _MaxLength);
                    FUNCTIONS._MessageBox(String.Format("La ruta selecciona es tiene una longitud superior a la definida ({0}), los datos se truncarán ", _MaxLength),
                                          MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                txtPath.Text = c;
                Lanzar_Evento_Seleccion_Realizada();
            }
        }
        // ---------------------------------------------------------------------------------------------

        public event Delegar_Seleccion_Realizada _Evento_Seleccion_Realizada;
        public delegate void Delegar_Seleccion_Realizada(Object sender, string tcRuta);

        private void Lanzar_Evento_Seleccion_Realizada()
        {
            // Handlers receive the text box contents, that is, the value after trimming and
            // truncation.
            if (_Evento_Seleccion_Realizada != null) { _Evento_Seleccion_Realizada(this, this.txtPath.Text); }
        }
        // ---------------------------------------------------------------------------------------------

        private bool _lValidate = true;
        /// <summary>
        /// Reused on every click, so unless the current text is an existing folder the dialog opens
        /// on the previous SelectedPath.
        /// </summary>
        public FolderBrowserDialog _FolderBrowserDialog = new FolderBrowserDialog();

        public txtSelDirectorio()
        {
            this.loFont = this.Font;

            InitializeComponent();
            this.ewbtnSelFile.Font = this.loFont;
            if (_MaxLength > 0)
            {
                this.txtPath.MaxLength = _MaxLength;
            }
            // The caption is cleared so only the folder image shows on the button.
            ewbtnSelFile.Text = "";
            ewbtnSelFile.Image = images.Properties.Resources.open_folder;
            ewbtnSelFile.BackColor = System.Drawing.Color.Transparent;
        }
        // ---------------------------------------------------------------------------------------------

        private void ewbtnSelFile_Click(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(this.txtPath.Text))
            {
                if (System.IO.Directory.Exists(this.txtPath.Text))
                {
                    this._FolderBrowserDialog.SelectedPath = this.txtPath.Text;
                }
            }

            this._FolderBrowserDialog.Description = this._Titulo;
            if (this._FolderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                // The old path goes into Tag before _Text replaces it, so a later failed
                // validation can restore it.
                this.txtPath.Tag = this.txtPath.Text;
                this._Text = this._FolderBrowserDialog.SelectedPath;
                // Text set in code is not pushed to the data source until the box validates, so
                // the first binding is written back at once.
                if (this.txtPath.DataBindings.Count > 0)
                {
                    BindingsCollection loBindingCollecion = this.txtPath.DataBindings;
                    Binding loBinding = loBindingCollecion[0];
                    loBinding.WriteValue();
                }

            }
            // Validation is re-armed whether or not the dialog was accepted.
            this._lValidate = true;
        }
        // ---------------------------------------------------------------------------------------------

        private void ewtxtFile_Enter(object sender, EventArgs e)
        {
            // Entering the box records the current path as the fallback and re-arms validation.
            this.txtPath.Tag = this.txtPath.Text;
            this._lValidate = true;
        }
        // ---------------------------------------------------------------------------------------------

        private void _Set_ReadOnly()
        {
            ewbtnSelFile.Enabled = !_lReadOnly;
            this.txtPath.ReadOnly = (_lReadOnly || _lTextoReadOnly);
        }
        // ---------------------------------------------------------------------------------------------

        private void txtPath_Validated(object sender, EventArgs e)
        {
            if (this._lValidate && this._lValidatePath)
            {
                // A blank path counts as valid; otherwise the folder must exist at the moment of
                // validation.
                bool fileExist = (String.IsNullOrWhiteSpace(this.txtPath.Text) || Directory.Exists(this.txtPath.Text));
                if (!fileExist)
                {
                    FUNCTIONS._MessageBox("Debe seleccionar un ruta válida ", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning, null);
                    // Restoring through _Text fires the selection event again with the old path;
                    // clearing _lValidate skips checks on the restored value until the box is
                    // re-entered or the button used.
                    this._Text = Convert.ToString(txtPath.Tag);
                    this._lValidate = false;
                }
            }
        }
        // ---------------------------------------------------------------------------------------------

        private void txtPath_Leave(object sender, EventArgs e)
        {
            // Leave runs before Validating and Validated, so every exit trims, truncates and
            // raises the selection event, even for a path that validation then rejects.
            this._Text = txtPath.Text;
        }
    }
}

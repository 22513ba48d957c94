/*
 * Collects the path of a .txt or .csv file and a one-character delimiter, validates them, and
 * hands them to the caller through public fields. The '...' button opens a file picker that fills
 * the path box. Accept checks the path and delimiter and, only when every check passes, copies
 * them into _RutaFichero and _CaracterSeparador, sets _ListoParaProcesar and closes. _Ayuda should
 * be set before the form is shown, since Load uses it to decide whether the help button appears.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using brinoria.objetos;
using System.Data.Linq;
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.txtbox.UserControls;
using MoreLinq;
using brinoria.@global;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using Word = Microsoft.Office.Interop.Word;

namespace brinoria.formul.Forms
{
    public partial class frmCapturarArchivo : FormDialog
    {
        #region properties

        /// <summary>
        /// Becomes true only after a successful Accept, so the caller can check it after the form
        /// closes to know that the path and delimiter fields hold validated values.
        /// </summary>
        public bool _ListoParaProcesar;
        public string _RutaFichero = string.Empty;
        public string _CaracterSeparador = string.Empty;
        public string _Ayuda = string.Empty;


        #endregion

        #region constructor

        public frmCapturarArchivo() {
            InitializeComponent();
        }

        #endregion

        private void openFileDialog1_FileOk(object sender, CancelEventArgs e) {

        }

        private void btDocAceptar1_Click(object sender, EventArgs e) {
            bool isValid = true;
            // Cleared first so that a failed attempt cannot leave a stale true value behind.
            _ListoParaProcesar = false;

            if (isValid) {
                if (!File.Exists(ewtxtruta.Text)) {
                    _MessageBox("El fichero especificado no existe.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
                    isValid = false;
                }
            }

            if (isValid) {
                if (String.IsNullOrEmpty(ewtxtruta.Text)) {
                    _MessageBox("Debe especificar la ruta del fichero.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
                    isValid = false;
                }
            }

            if (isValid) {
                if (String.IsNullOrEmpty(ewtxtcaracter.Text)) {
                    _MessageBox("Debe especificar el carácter delimitador.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
                    isValid = false;
                }
            }

            // The extension is upper-cased before comparing, so 'datos.Csv' yields '.CSV' and
            // passes, while 'datos.xlsx' fails.
            if (isValid) {
                if (Path.GetExtension(ewtxtruta.Text).ToUpper() != ".CSV" && Path.GetExtension(ewtxtruta.Text).ToUpper() != ".TXT") {
                    _MessageBox("No ha seleccionado un fichero '*.txt' o '*.csv'.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
                    isValid = false;
                }
            }

            // The fields are copied only here, after all four checks have passed; the designer
            // limits the delimiter box to one character.
            if (isValid) {
                _RutaFichero = ewtxtruta.Text;
                _CaracterSeparador = ewtxtcaracter.Text;
                _ListoParaProcesar = true;
                Close();
                return;
            }
            // Reached only when a check fails; resetting DialogResult to None keeps a modal dialog
            // open so the user can correct the input.
            DialogResult = System.Windows.Forms.DialogResult.None;
        }

        private void ewbutton1_Click(object sender, EventArgs e) {
            OpenFileDialog fichero = new OpenFileDialog();
            fichero.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            fichero.Filter = "Ficheros de texto (*.txt; *.csv)|*.txt;*.csv";
            fichero.FilterIndex = 1;
            fichero.RestoreDirectory = true;
            fichero.Multiselect = false;
            if (fichero.ShowDialog() == DialogResult.OK) {

                // A typed file name can bypass the picker's .txt/.csv filter, so the extension is
                // checked again before it reaches the path box.
                if (Path.GetExtension(fichero.FileName).ToUpper() != ".CSV" && Path.GetExtension(fichero.FileName).ToUpper() != ".TXT") {
                    _MessageBox("No ha seleccionado un fichero '*.txt' o '*.csv'.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
                    return;
                }
                ewtxtruta.Text = fichero.FileName;
            }
        }

        private void frmCapturarArchivo_Load(object sender, EventArgs e) {
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            // The help button is shown only when _Ayuda has non-blank text.
            btAyuda.Visible = !string.IsNullOrWhiteSpace(_Ayuda);
        }

        private void btAyuda_Click(object sender, EventArgs e) {
            _MessageBox(_Ayuda, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.Cancel);
        }
    }
}

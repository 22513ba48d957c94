/*
 * Shows a dialog for choosing an add-on file to install. The constructor switches the selector to
 * add-on files and shows the full path. On accept, the chosen name is copied into FileAddon and
 * checked in turn: it must be non-empty, end in ".addon" and exist. Any failure shows a message
 * and keeps the dialog open.
 */
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;
using System;
using System.Windows.Forms;
using brinoria.formul.Forms;
using System.IO;

namespace sage._50.Forms
{
    public partial class frmInstalAddon : FormDialog
    {
        /// <summary>
        /// Set on every accept click, so after a rejected attempt it still holds the rejected
        /// value.
        /// </summary>
        public string FileAddon = "";

        public frmInstalAddon()
        {
            InitializeComponent();
            ConfigurarSelector();
        }

        private void ConfigurarSelector()
        {
            txtSelFichero._Tipo_Archivos = txtSelFichero.eTipo_Archivos.addon;
            txtSelFichero._ShowPath = true;
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            FileAddon = txtSelFichero._FileName;
            if (string.IsNullOrEmpty(FileAddon))
            {
                FUNCTIONS._MessageBox("Debe seleccionar un fichero de add-on para realizar la instalación.", "Instalación Add-on", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // Resetting DialogResult to None cancels the close the accept button would cause,
                // letting the user correct the choice.
                this.DialogResult = DialogResult.None;
                return;
            }
            // The check ignores case, so "pack.ADDON" passes and "pack.zip" fails.
            if (Path.GetExtension(FileAddon).ToLower() != ".addon")
            {
                FUNCTIONS._MessageBox("El fichero seleccionado no es un fichero de add-on.", "Instalación Add-on", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.DialogResult = DialogResult.None;
                return;
            }

            // Runs after the extension check, so a missing file with the wrong extension gets the
            // extension message.
            if (!File.Exists(FileAddon))
            {
                FUNCTIONS._MessageBox("El fichero introducido no existe.", "Instalación Add-on", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.DialogResult = DialogResult.None;
                return;
            }

        }
    }
}

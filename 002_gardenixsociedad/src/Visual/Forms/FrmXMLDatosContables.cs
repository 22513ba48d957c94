/*
 * Dialog that asks for a save path and, on accept, passes that path to GeneracionXML to write the
 * accounting-data XML. The path box is disabled and read-only, so its text comes only from the
 * save dialog opened by the "..." button. A second button opens DepositoCuentas for the current
 * company. Once that returns, it queries Sociedad and may close this dialog and open frmSociedad
 * instead.
 */
using System;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.@global;
using ew = brinoria;
using brinoria.db;
using brinoria.contabilidad;
using gardenix.sociedad.Negocio.Clases;

namespace gardenix.sociedad.Visual.Forms
{
    public partial class frmXMLDatosContables : ew.formul.Forms.FormDialog
    {

        #region Constructor

        public frmXMLDatosContables()
        {
            this.InitializeComponent();

        }

        #endregion

        #region Eventos

        private void btnSelecFichero_Click(System.Object sender, System.EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Ficheros XML (*.xml)|*.xml";
            dialog.FilterIndex = 1;
            dialog.RestoreDirectory = true;
            dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            dialog.FileName = "ImpuestoSociedades.xml";
            // CheckFileExists is off so the user can name a file that does not exist yet; the
            // dialog starts on the desktop with the name ImpuestoSociedades.xml.
            dialog.CheckFileExists = false;
            if (dialog.ShowDialog() == DialogResult.OK && !String.IsNullOrEmpty(dialog.FileName))
            {
                txtFicheroXml.Text = dialog.FileName;
            }
        }
        /// <summary>
        /// Generamos el fichero XML con los datos contables del último depósito de cuentas
        /// </summary>
        private void btDocAceptar1_Click(System.Object sender, System.EventArgs e)
        {
            if (String.IsNullOrWhiteSpace(txtFicheroXml.Text))
            {
                FUNCTIONS._MessageBox("Debe especificar un fichero para la generación de los datos contables", "Impuesto de sociedades", MessageBoxButtons.OK, MessageBoxIcon.Warning, null);
                // Resetting DialogResult to None stops the accept button from closing the form, so
                // the user can still choose a file.
                this.DialogResult = DialogResult.None;
                return;
            }

            // The text here is always a path returned by the save dialog, because the box cannot
            // be edited by hand.
            GeneracionXML g = new GeneracionXML(txtFicheroXml.Text);
            g.GenerarXML();
            FUNCTIONS._MessageBox("Fichero generado en la ruta: " + txtFicheroXml.Text, "XML Generado", MessageBoxButtons.OK, MessageBoxIcon.Information, null);
        }
       

        /// <summary>
        ///  Abrimos el Depósito de cuentas. Si no hay informes (PYG/BS) en el depósito, no hay reparto registrado
        ///  o los informes se han modificado desde la última vez, cerramos este formulario y abrimos el de sociedad.
        /// </summary>
        private void ewbuttonVerBalancesDeposito_Click(System.Object sender, System.EventArgs e)
        {

            DepositoCuentas frm = new DepositoCuentas();
            frm._ForzarShowDialog = true;
            // The company code comes from the global variable "wc_empresa" and is converted to a
            // string.
            frm._Codigo = System.Convert.ToString(ew.@global.EW_GLOBAL._GetVariable("wc_empresa"));
            frm._MostrarImpuestoSociedades = true;
            frm._Load();
            frm._Show();

            Sociedad sociedad = new Sociedad();
            // For company code X this builds " WHERE CODIGO = " plus X as quoted by DB.SQLString,
            // plus " AND EJERCICIO <> 0"; rows with EJERCICIO 0 are left out of the BS and PYG
            // checks.
            String strWhereExtra = " WHERE CODIGO = " + DB.SQLString(sociedad._lcEmpresa) + " AND EJERCICIO <> 0";

            // Redirect when there are no BS rows and no PYG rows, or no IS_REPAR row, or the
            // reports changed since last time; for example, BS rows present but no IS_REPAR row
            // still redirects.
            if ((!sociedad.ExisteAlgunRegistroEnDC_BS(strWhereExtra) && !sociedad.ExisteAlgunRegistroEnDC_PYG(strWhereExtra)) || (sociedad.ExisteAlgunRegistroEnIS_REPAR("") == false || sociedad.SeModificaronLosInformesDesdeLaUltimaVez()))
            {
                this.Close();
                this.Dispose();
                new frmSociedad()._Show();
            }

        }

        private void frmXMLDatosContables_Shown(System.Object sender, System.EventArgs e)
        {
            // The title icon is assigned when the form is first shown, not in the constructor.
            this.pbTitulo.Image = ew.images.Properties.Resources.list_procesos;
        }
        #endregion
    }
}

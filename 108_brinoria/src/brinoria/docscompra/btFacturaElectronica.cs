/*
 * Imports an electronic purchase invoice into the purchase document this button is attached to. On
 * click it checks that a document is set, that no import is already running, that electronic
 * invoicing is enabled, that the document is not posted to accounting and that few enough forms
 * are open, and it may discard the current document after confirmation. It then opens a VFP form
 * through NETVFP with a temporary file path, and if that form answers "true" it reads the file as
 * XML and either loads the existing invoice or builds a new one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using brinoria.docscompra.Forms;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using brinoria.formul;
using brinoria.interficies.Diccionario;
using brinoria.netvfp;
using brinoria.objetos;

namespace brinoria.docscompra
{
    public class btFacturaElectronica : ewbutton , interficies.IObjetoDocumento
    {
        /// <summary>
        /// Set while an import is running so that a second click is rejected with a message; it is
        /// reset on both exit paths once set, the cancelled VFP form and the end of the try/catch.
        /// </summary>
        private bool llBloquearDocumento = false;

        public dynamic _Documento
        {
            get
            {
                return _oDocumento;
            }
            // Null assignments are ignored, so once a document is attached it cannot be cleared
            // through this property.
            set
            {
                if (value != null)
                {
                    _oDocumento = value;
                }
            }
        }
        private dynamic _oDocumento;
        private System.ComponentModel.IContainer components;

        public btFacturaElectronica()
        {
            InitializeComponent();
            this.Text = "Factura electrónica";
            this.Image = images.Properties.Resources.efactura1;
        }

        void btFacturaElectronica_Click(object sender, System.EventArgs e)
        {
            if (_Documento == null)
            {
                return;
            }
            if (llBloquearDocumento)
            {
                _Documento._MessageBox("Actualmente está capturando una factura electrónica.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            // The billing configuration value "ef_enabl" is converted to a boolean and must be
            // true before any import is allowed.
            if (!System.Convert.ToBoolean( EW_GLOBAL._diccionarioCfgFact.GetValue("ef_enabl")))
            {
                _Documento._MessageBox("Para poder realizar facturas electrónicas debe activar" + Environment.NewLine + "la opción de facturación electrónica. " + Environment.NewLine + Environment.NewLine + "Para poder activar esta opción debe ir al mantenimiento de empresas " + Environment.NewLine + "Opciones - Configuración - página Facturación - Factura Electrónica.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            // A non-blank _Asi marks the document as posted to accounting, which blocks the
            // import.
            if (!string.IsNullOrWhiteSpace(this._Documento._Asi))
            {
                _Documento._MessageBox("No se puede realizar la importación de la factura electrónica." + Environment.NewLine + Environment.NewLine + "El documento está contabilizado.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            // Form names are trimmed and lower-cased before comparison, so the tab container,
            // preview list and menu forms are excluded whatever their casing.
            IEnumerable<Form> abiertos =
                EW_GLOBAL._OpenForms?
                    .Where(f => f.Name.ToLower().Trim() != "formtabs" &&
                                f.Name.ToLower().Trim() != "frmlistasprevias" &&
                                f.Name.ToLower().Trim() != "activemenuimpl");

            // With more than two remaining forms the import is refused, so the document form plus
            // one other is accepted but a third blocks it; a null form list skips this check.
            if (abiertos != null && abiertos.Count() > 2)
            {
                _Documento._MessageBox("Ha llegado al nivel máximo de navegabilidad para esta opción." + Environment.NewLine + Environment.NewLine + "Para poder acceder a esta opción debería abrir el documento desde la opción del menú principal.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            // Only a document with a number or a provider has data that must be given up before
            // importing.
            if (!string.IsNullOrWhiteSpace(this._Documento._Numero) || !string.IsNullOrWhiteSpace(this._Documento._Cabecera._Proveedor))
            {
                if (this._Documento._Documento_Vacio())
                {
                    // Answering No, which is also the default button, cancels the whole import.
                    if (this._Documento._MessageBox("Si continua con la importación de la factura electrónica " + Environment.NewLine + "perderá los datos de la factura actual." + Environment.NewLine + Environment.NewLine + "¿Desea continuar?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.No)
                    {
                        return;
                    }
                }

                // If the current document cannot be abandoned, the import stops here.
                if (!this._Documento._Abandonar_Documento())
                {
                    return;
                }

                // Pasar foco al campo "Numero" del formulario del documento:
                ((frmDocCompraFactura)this.FindForm())._Pasar_Foco_Numero();
            }

            string cFichero = "";
            // This counter is incremented on every attempt that reaches this point, while the
            // FACTELECT_COM_NUM counter is incremented only after a successful load.
            brinoria.functions.FUNCTIONS._IncrementVariable("FACTELECT_COM_USU");
            llBloquearDocumento = true;
            
            try
            {
                // GetTempFileName creates an empty uniquely named file and returns its path, which
                // the VFP form receives together with the value 13.
                cFichero = System.IO.Path.GetTempFileName();

                object[] aParametros = new object[] { 13, cFichero };
                // The form's answer is compared case-insensitively with "true"; any other answer
                // cancels the import.
                if (brinoria.netvfp.NETVFP._Abrir_Formulario_VFP("FRMFUNSNET", aParametros).ToLower() != "true")
                {
                    llBloquearDocumento = false;
                    return;
                }
                else
                {
                    Crear_Factura_Compra(cFichero);
                    brinoria.functions.FUNCTIONS._IncrementVariable("FACTELECT_COM_NUM");

                    System.IO.File.Delete(cFichero);
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and not rethrown, so the click handler always finishes
                // and clears the flag.
                brinoria.db.DB.Registrar_Error(ex);
            }
            llBloquearDocumento = false;
        }

        /// <summary>
        /// Reads the XML file into a four-column table; the provider, invoice number and company
        /// are taken from the first row only, and every row then adds one purchase line.
        /// </summary>
        private void Crear_Factura_Compra(string tcFichero)
        {
            string cCodigoArticulo = "";

            System.Data.DataTable oDatosFichero = new System.Data.DataTable();
            oDatosFichero.Columns.Add(new DataColumn("empresa", System.Type.GetType("System.String")));
            oDatosFichero.Columns.Add(new DataColumn("numero", System.Type.GetType("System.String")));
            oDatosFichero.Columns.Add(new DataColumn("proveedor", System.Type.GetType("System.String")));
            oDatosFichero.Columns.Add(new DataColumn("factura", System.Type.GetType("System.String")));
            // A parse failure or an empty table leaves the document untouched.
            if (brinoria.functions.FUNCTIONS._Xml2Datatable(tcFichero, ref oDatosFichero) && oDatosFichero.Rows.Count > 0)
            {
                string cProveedor = oDatosFichero.Rows[0]["proveedor"].ToString();
                string cFactura = oDatosFichero.Rows[0]["factura"].ToString();
                this._oDocumento._Empresa = oDatosFichero.Rows[0]["empresa"].ToString();
                System.Data.DataTable oAlbaranesFacturados = new System.Data.DataTable();
                // When an invoice with this number already exists for the provider, it is loaded
                // instead of being created again.
                if (this._oDocumento._ExisteAlbaranFacturado(cFactura, cProveedor, ref oAlbaranesFacturados))
                {
                    this._oDocumento._Load(this._oDocumento._Empresa, cFactura, cProveedor);
                }
                else
                {

                    this._oDocumento._Cabecera._Proveedor = cProveedor;
                    this._oDocumento._Numero = cFactura;

                    foreach (DataRow oDataRow in oDatosFichero.Rows)
                    {
                        // The article code is right-aligned to 10 characters, so "123" becomes
                        // seven spaces followed by "123".
                        cCodigoArticulo = oDataRow["numero"].ToString().PadLeft(10);
                        _Documento._AddCompra(cCodigoArticulo);
                    }
                }
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the base button handles the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // btFacturaElectronica
            //
            this.Click += new System.EventHandler(this.btFacturaElectronica_Click);
            this.ResumeLayout(false);
        }
        #endregion
    }
}

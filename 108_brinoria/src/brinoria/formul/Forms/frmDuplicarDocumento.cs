// Written from its caller btDuplicarVentas (_Documento, _Fecha, _ShowDialog) after its purchase
// sibling frmDuplicarDocumentoCompra: no file of the first commit held this form. It duplicates a
// sales document for the chosen customer through the document's own _Duplicar.
using System;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
    public partial class frmDuplicarDocumento : FormDialog
    {

        private dynamic _oDocumento;
        public virtual object _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        /// <summary>
        /// Date of the new document (the document's _Duplicar dates it today).
        /// </summary>
        public DateTime _Fecha { get; set; }

        /// <summary>
        /// Written from its caller frmServices (007): the customer of the new document; when given it
        /// is prefilled instead of the source document's.
        /// </summary>
        public string _Cliente { get; set; }

        /// <summary>
        /// Written from the same caller: false hides the customer conditions and prices checkboxes.
        /// </summary>
        public bool _VisualizarCheckBoxCliente { get; set; } = true;

        public frmDuplicarDocumento()
        {
            InitializeComponent();

            // ESTA LINEA HAY QUE ENVIARLA SIEMPRE DESDE EL CONSTRUCTOR
            _Pantalla = "DUPDOCVEN";
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Prefills the customer with the given one, else the source document's own customer.
            if (!string.IsNullOrWhiteSpace(_Cliente))
                txtCliente1._Codigo = _Cliente;
            else if (this._oDocumento != null)
                txtCliente1._Codigo = _oDocumento._Cabecera._Cliente;
            ewcheckboxCondicionesCliente.Visible = _VisualizarCheckBoxCliente;
            ewcheckboxPreciosCliente.Visible = _VisualizarCheckBoxCliente;
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            string codigoCliente = txtCliente1._Codigo;
            if (string.IsNullOrWhiteSpace(codigoCliente))
            {
                this._MessageBox("Falta indicar el código de cliente.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.Yes);
                this.txtCliente1.Focus();
                return;
            }

            bool aplicarCondiciones = ewcheckboxCondicionesCliente.Checked;
            bool aplicarPrecios = ewcheckboxPreciosCliente.Checked;

            var id = _oDocumento._Duplicar(codigoCliente, aplicarCondiciones, aplicarPrecios);

            if (id != null)
            {
                string mensajeInformacion = "Se ha generado el documento número " + id._Numero.Trim();

                if (this._MessageBox(mensajeInformacion + Environment.NewLine + Environment.NewLine + "¿Desea ver el documento generado?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.Yes)
                {
                    id._Show();
                }

                this.Close();
            }
            else
            {
                string mensaje = (string)_oDocumento._Mensaje_Error;
                if (!String.IsNullOrWhiteSpace(mensaje))
                {
                    this._MessageBox(mensaje, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.Yes);
                }
                else
                {
                    this._MessageBox("No se puede mostrar el documento generado.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.Yes);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

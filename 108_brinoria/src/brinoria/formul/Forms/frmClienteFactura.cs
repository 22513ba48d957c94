/*
 * Lets the user pick an invoicing client for a document whose client is _Cliente, starting from
 * _CliFactura and writing the accepted code back to _CliFactura. The caller must set _Cliente,
 * _CliFactura, _ReadOnly and _oCliente before showing the form: Load fills the lookup and applies
 * read-only mode, and Accept reads _oCliente. Accept runs a chain of checks, and any failure shows
 * a message, resets DialogResult to None and returns without touching _CliFactura.
 */
using System;
using System.Windows.Forms;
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
    public partial class frmClienteFactura : FormDialog
    {
        #region properties

        public string _Cliente = "";
        public string _CliFactura = "";
        public bool _ReadOnly;
        public brinoria.cliente.Cliente _oCliente;
        /// <summary>
        /// Read once at construction from a global setting; Accept rejects any document whose
        /// client code equals this value.
        /// </summary>
        private string _lcCliVarios = Convert.ToString(EW_GLOBAL._GetVariable("wc_clivarios"));

        #endregion

        #region constructor

        public frmClienteFactura() {
            InitializeComponent();
            _MostrarAccesoFavoritos = false;
            _MostrarCrearAccesoDirecto = false;
            _MostrarCrearTareaProgramada = false;
            _MostrarGestionAccesos = false;
            this._Pantalla = "CLIFAC";
            DialogResult = DialogResult.None;
            if (!DesignMode) {
                this.Load += frmClienteFactura_Load;
                // Limits the lookup's browser to rows whose clifinal is empty; this and the Load
                // handler are set up only at run time.
                txtCliente._Browser_Condicion = "clifinal = ''";
            }
        }

        #endregion

        private void frmClienteFactura_Load(object sender, EventArgs e) {
            txtCliente._Codigo = _CliFactura;
            // In read-only mode both Accept and the lookup are disabled, so the current code can
            // be seen but not changed.
            btDocAceptar1.Enabled = !_ReadOnly;
            txtCliente._ReadOnly = _ReadOnly;
        }

        private void btDocAceptar1_Click(object sender, EventArgs e) {
            // A blank code passes this check, so clearing the invoicing client is allowed. A
            // non-blank code equal to the document's own client is rejected.
            if (!string.IsNullOrWhiteSpace(txtCliente._Codigo) && txtCliente._Codigo == _Cliente) {
                _MessageBox("El código de cliente factura declarado no puede coincidir con el código de cliente del documento."
                    , MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                DialogResult = DialogResult.None;
                return;
            }

            if (_oCliente._ClienteContado) {
                _MessageBox("El código de cliente del documento está marcado como cliente contado, no se puede declarar cliente factura para clientes contado."
                    , MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                DialogResult = DialogResult.None;
                return;
            }

            if (_Cliente == _lcCliVarios) {
                _MessageBox("Un cliente definido como cliente al contado dentro de las cuentas contables estandar no puede tener un cliente factura.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
                DialogResult = DialogResult.None;
                return;
            }
            // The chosen client is loaded so its own invoicing client can be checked. If it
            // already has one, the code is refused rather than chaining one invoicing client onto
            // another.
            var oClienteAux = new brinoria.cliente.Cliente(txtCliente._Codigo);
            if (!string.IsNullOrWhiteSpace(oClienteAux._ClienteFactura)) {
                _MessageBox("El cliente factura introducido tiene asignado otro cliente factura. No se puede asignar este código de cliente.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
                DialogResult = DialogResult.None;
                return;
            }
            // Because && short-circuits, the confirmation prompt appears only when the global
            // wl_recc flag is on, the document's client is not Nacional, and the chosen client is
            // Nacional with RECC. Answering No keeps the form open; answering Yes falls through to
            // the assignment.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_recc")) && _oCliente._TipoCliente != brinoria.cliente.Cliente.TipoCliente.Nacional
                && oClienteAux._TipoCliente == brinoria.cliente.Cliente.TipoCliente.Nacional && oClienteAux._RECC
                && _MessageBox("Ha asignado a un cliente " + Convert.ToString(_oCliente._TipoCliente).ToLower().Trim() + " un cliente factura nacional con la opción de RECC." + Environment.NewLine
                + Environment.NewLine + "¿Desea continuar?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.No) {
                DialogResult = DialogResult.None;
                return;
            }
            // Reached only when every check passes; the caller reads _CliFactura after the form
            // closes.
            _CliFactura = txtCliente._Codigo;
        }
    }
}

/*
 * Loads and handles the due-date calculation dialog for purchase invoices. On load it resolves the
 * supplier, first from the _Proveedor code and otherwise from the current document header. It
 * shows the self-billing section only when the company enables self-billing and that supplier is
 * national; otherwise it hides both self-billing panels and shrinks the form to match. Properties
 * pass the dialog's inputs and results to and from the caller, and setting _Numero to a new
 * non-blank value runs CotizacionDocumento. Click handlers keep the two special-prorrata
 * checkboxes mutually exclusive and tie the posting date to the 'Contabilizar factura' option.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.formul;
using brinoria.txtbox.UserControls;
using brinoria.@global;
using brinoria.reports;
using CallaBex.ERP.SEPA;
using System.Data.SqlClient;
using brinoria.objetos.UserControls;

namespace brinoria.docscompra.Forms
{
    /// <summary>
    ///     Clase frmFacturaCompraCalculoVencimientos
    /// </summary>
    public partial class frmFacturaCompraCalculoVencimientos : brinoria.formul.Forms.FormDialog
    {
        #region Métodos Generales

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this._ConfiguraDivisa();

            // The company setting is only the starting point; the supplier check below can still
            // turn it off for this dialog.
            bool lAutoFacturaComprasCrear = EW_GLOBAL._Empresa._AutoFacturaComprasCrear;

            Proveedor oProveedor = null;
            if (!string.IsNullOrEmpty(_Proveedor))
            {
                oProveedor = new Proveedor(_Proveedor);
            }
            else
            {
                if (_Documento != null)
                {
                    oProveedor = _Documento._Cabecera._oProveedor;
                }
            }

            // Turning the flag off when there is no supplier also ensures oProveedor is non-null
            // wherever it is read further down.
            if (lAutoFacturaComprasCrear && (oProveedor == null || oProveedor._TipoProveedor != Proveedor.TipoProveedor.Nacional))
                lAutoFacturaComprasCrear = false;

            if (lAutoFacturaComprasCrear)
            {
                // The checkbox starts from the supplier's own self-billing setting, and the series
                // box and certification combo are enabled only when that setting is on.
                ewchkCrearAutofactura.Checked = oProveedor._AutoFacturaCompras._AutoFacCom;

                if (ewchkCrearAutofactura.Checked)
                {
                    txtSerieAutoFactura._Codigo = EW_GLOBAL._Empresa._AutoFacturaComprasSerie;
                    txtSerieAutoFactura.Enabled = true;

                    ewcmbSistemaCertificacionProveedor.Enabled = true;
                }
            }

            if (!lAutoFacturaComprasCrear)
            {
                ewPanelTituloAutoFactura.Visible = false;
                ewpanelAutoFactura.Visible = false;

                // The form loses the height of both hidden panels plus 8 pixels; for example, a
                // 500-pixel form with panels of 30 and 120 ends up 342 pixels high.
                this.Height = this.Height
                                - (this.ewPanelTituloAutoFactura.Height)
                                - (this.ewpanelAutoFactura.Height)
                                - 8;
                // Returning here skips filling the certification combo, which is hidden anyway.
                return;
            }

            // The combo is filled before SelectedIndex is set, so the index refers to rows that
            // already exist.
            PopulateComboAutoFacturaSistemasCert();
            ewcmbSistemaCertificacionProveedor.SelectedIndex = oProveedor._AutoFacturaCompras._SistemaCer;
        }

        private ewDocCompraALBARAN _DocumentoVirtual
        {
            get
            {
                // Created lazily on first read, so the getter returns a document even after the
                // setter has been given null.
                if (this._oDocumentoVirtual == null) this._oDocumentoVirtual = new ewDocCompraALBARAN();
                return this._oDocumentoVirtual;
            }

            set
            {
                this._oDocumentoVirtual = value;
            }
        }

        public int _TipoVencimientos
        {
            get { return this._nTipoVencimientos; }
            set { this._nTipoVencimientos = value; }
        }

        public int _Retorno
        {
            get { return this._nRetorno; }
            set { this._nRetorno = value; }
        }

        public string _Numero
        {
            get { return this._cNumero; }
            set
            {
                // The change is detected before assignment, so assigning the same number again
                // does not reload the exchange rate; a blank value is stored but triggers nothing.
                bool lCambio = this._cNumero != value;
                this._cNumero = value;

                if (lCambio && !string.IsNullOrWhiteSpace(value))
                {
                    this.CotizacionDocumento();
                }
            }
        }

        public string _Proveedor
        {
            get { return this._cProveedor; }
            set { this._cProveedor = value; }
        }

        #endregion

        #region [PETICIÓN 2014 000094]

        /// <summary>
        /// Aplicar prorrata específica seleccionada en ventana vencimientos.
        /// </summary>
        public bool _ProrrataRegEspAplicar
        {
            get { return _lProrrataRegEspAplicar; }
            set { _lProrrataRegEspAplicar = value; }
        }

        /// <summary>
        /// Indicador de "No deducible" por el que se aplicará PRE, primero seleccionado.
        /// </summary>
        public bool _ProrrataRegEspOperNoDeducible
        {
            get { return _lProrrataRegEspOperNoDeducible; }
            set { _lProrrataRegEspOperNoDeducible = value; }
        }

        #endregion

        #region [PETICIÓN 80429]

        public bool _CrearAutoFactura { get; set; }
        public string _SerieAutoFactura { get; set; }
        public Proveedor.SistemaCertificacionProveedor _SistemaCertificacionProveedorAutoFactura { get; set; }

        private void PopulateComboAutoFacturaSistemasCert()
        {
            // The combo is bound to an id/name table, and the NoDeclarado entry is shown with
            // empty text.
            DataTable oTable = new DataTable();
            oTable.Columns.Add("id", typeof(int));
            oTable.Columns.Add("nombre", typeof(string));
            oTable.Rows.Add((int)Proveedor.SistemaCertificacionProveedor.NoDeclarado, "");
            oTable.Rows.Add((int)Proveedor.SistemaCertificacionProveedor.CertificadaVeriFactuNoVerifactu, "Certificada VERI*FACTU/NO VERI*FACTU");
            oTable.Rows.Add((int)Proveedor.SistemaCertificacionProveedor.SII, "SII");

            ewcmbSistemaCertificacionProveedor.DataSource = oTable;
            ewcmbSistemaCertificacionProveedor.ValueMember = "id";
            ewcmbSistemaCertificacionProveedor.DisplayMember = "nombre";            
        }

        #endregion


        #region Handlers
        private void ewchAplicarPrtEsp_Click(object sender, EventArgs e)
        {
            var oCheck = sender as ewcheckbox;

            // Checking this box unchecks the other one, while unchecking it leaves the other one
            // as it is.
            if (oCheck.Checked) ewchPrtEspOperNoDeduc.Checked = !oCheck.Checked;
        }

        private void ewchPrtEspOperNoDeduc_Click(object sender, EventArgs e)
        {
            var oCheck = sender as ewcheckbox;

            if (oCheck.Checked) ewchPrtEspAplicar.Checked = !oCheck.Checked;
        }

        private void ewchkContabAFechaFactura_Click(object sender, EventArgs e)
        {
            if (!chContabilizarFactura.Checked)
            {
                _MessageBox("Debe tener marcado 'Contabilizar factura' para aplicar esta funcionalidad.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                // Undoes the toggle that this click has just made, because the option needs
                // invoice posting to be enabled.
                ewchkContabAFechaFactura.Checked = !ewchkContabAFechaFactura.Checked;
                return;
            }

            if (((ewcheckbox)sender).Checked)
            {
                // The stored invoice date is used only when the current document is a numbered
                // purchase invoice; otherwise the date typed on the form is used.
                if (_oDocumento != null && !string.IsNullOrWhiteSpace(_Documento._Numero) && _oDocumento is ewDocCompraFACTURA)
                    this.ewFechaAsiento.Value = _oDocumento._Cabecera._FechaFac;
                else
                    this.ewFechaAsiento.Value = ewFechaFactura.Value;
            }
            else
                this.ewFechaAsiento.Value = DateTime.Today.Date;
        }

        private void chContabilizarFactura_Click(object sender, EventArgs e)
        {
            // Unchecking invoice posting also clears the posting-date option and resets the entry
            // date to today, so no date from the invoice is left behind.
            if (!((ewcheckbox)sender).Checked)
            {
                ewchkContabAFechaFactura.Checked = false;
                ewFechaAsiento.Value = DateTime.Today.Date;
            }
        }
        #endregion
    }
}

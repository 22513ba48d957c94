/*
 * Prepares the invoice-transfer dialog when it loads: it picks the default warehouse, sets the
 * initial checkbox states from the company settings, and shows or hides panels before attaching
 * change handlers.
 */
using brinoria.@global;
using brinoria.txtbox.UserControls;
using System;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace brinoria.docsven.Forms
{
    public partial class frmTraspasoFactura : brinoria.formul.Forms.FormDialog
    {
        protected override void OnLoad(EventArgs e)
        {
            string sAlmacen = string.Empty;

            base.OnLoad(e);

            // The document header's warehouse is used only when the header is a sales header and
            // the warehouse is not blank; otherwise the global "wc_almacen" value applies.
            if (_Documento != null && _Documento._Cabecera is Docsven.IDocVentaCab && !string.IsNullOrEmpty(_Documento._Cabecera._Almacen.Trim()))
            {
                sAlmacen = _Documento._Cabecera._Almacen;
            }
            else
            {
                sAlmacen = Convert.ToString(EW_GLOBAL._GetVariable("wc_almacen"));
            }
            this.txtAlmacen._Codigo = sAlmacen;

            // Activa el evento cuando se modifica la fecha.
            ewFecha.ValueChanged += EventoFecha_ValueChanged;

            _oPanelAlmacen.Visible = !EsAsesorContable();

            _Cargar_Combos_SageConnect();

            divisaInicializarControles();

            // Indicar en el título el tipo de documento que se factura.
            if (_oDocumento != null)
            {
                // Any type other than PedidoVenta is titled "presupuesto".
                Text = "Facturar " + (_oDocumento._TipoDocumento == eTipoDocumento.PedidoVenta ? "pedido" : "presupuesto");
            }

            var oEmpresa = EW_GLOBAL._Empresa;
            ewchkContabilizarFactura.Checked = oEmpresa._Contave;
            chVencimPorOperacion.Checked = oEmpresa._CalcularVencimientosFechaOperacion;
            ewchkCrearFacturaElectronica.Visible = oEmpresa._EFactura;
            // Enabled only when the company has e-invoicing and posting enabled and the client
            // prints electronic invoices.
            ewchkCrearFacturaElectronica._Activado = oEmpresa._EFactura && ((brinoria.cliente.Cliente)_Documento._Cabecera._oCliente)._ImprimirFacturaElectronica && oEmpresa._Contave;

            ewchkCrearFacturaElectronica._Documento = _Documento;
            // The handlers are attached after the initial Checked values are set, so those
            // assignments do not trigger them.
            ewchkCrearFacturaElectronica._OnCheckedChanged += ChFacturaElectronicaDoc__OnCreateChecked;
            ewchkContabilizarFactura.CheckedChanged += EwchkContabilizarFactura_CheckedChanged;

            if (!_lSageNetwork)
            {
                ewpanelEnvioSageNetwork.Visible = false;
                // The form shrinks by the hidden panel's height so no empty gap remains.
                this.Height -= ewpanelEnvioSageNetwork.Height;
            }
            else
            {
                _lEmpresaSincronizadaSageNetwork = empresaConectadaSincronizadaSageNetwork();
                _lClienteSincronizadoSageNetwork = clienteSincronizadoSageNetwork();

                ewpanelEnvioSageNetwork.Visible = _lEmpresaSincronizadaSageNetwork;

                ewcmbEnvioSageConnect.SelectedIndexChanged += EwcmbEnvioSageConnect_SelectedIndexChanged;
            }

            // This is set last, after every control has been initialized.
            _loadCompletado = true;
        }
    }
}

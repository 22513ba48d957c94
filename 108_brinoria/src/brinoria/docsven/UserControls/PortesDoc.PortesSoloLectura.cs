/*
 * Decides whether a sales document's shipping-charges panel must be locked, disables its inputs if
 * so, and stores the result in _lSoloLectura. Locking follows from the control's own flag, a
 * non-complete screen access level, the document being read-only or in use, or its type combined
 * with header state. The amount and currency fields get a separate, stricter check.
 */
using brinoria.formul;
using brinoria.interficies;
using CallaBex.S50.Update;
using System.Windows.Forms;

namespace brinoria.docsven.UserControls
{
    public partial class PortesDoc : UserControl, IObjetoDocumento
    {
        private void PortesSoloLectura()
        {
            // Applies only to sales invoices, which count as locked when read-only or when _Asi is
            // non-empty.
            bool llFacturaContabilizada = _oDocVentaRef._TipoDocumento == eTipoDocumento.FacturaVenta && (_oDocVentaRef._Solo_Lectura || !string.IsNullOrWhiteSpace(_oDocVentaRef._Asi));

            bool llSoloLectura = _ReadOnly || (_oFormPortes != null && _oFormPortes._NivelAcceso != _TiposAccesosPantalla.Completo) || _oDocVentaRef._Solo_Lectura || _oDocVentaRef._EnUso || llFacturaContabilizada;

            // A delivery note or invoice whose header already holds an invoice reference becomes
            // read-only.
            if (!llSoloLectura && (_oDocVentaRef._TipoDocumento == eTipoDocumento.AlbaranVenta || _oDocVentaRef._TipoDocumento == eTipoDocumento.Factura || llFacturaContabilizada) && !string.IsNullOrWhiteSpace(_oDocVentaRef._Cabecera._Factura))
            {
                llSoloLectura = true;
            }

            if (!llSoloLectura)
            {
                // A transferred order, quote or deposit is locked.
                if ((_oDocVentaRef._TipoDocumento == eTipoDocumento.PedidoVenta || _oDocVentaRef._TipoDocumento == eTipoDocumento.PresupuestoVenta || _oDocVentaRef._TipoDocumento == eTipoDocumento.DepositoVenta) && _oDocVentaRef._Cabecera._Traspasado)
                {
                    llSoloLectura = true;
                }

                // Cancellation locks only orders and quotes, not deposits.
                if (!llSoloLectura && (_oDocVentaRef._TipoDocumento == eTipoDocumento.PedidoVenta || _oDocVentaRef._TipoDocumento == eTipoDocumento.PresupuestoVenta) && _oDocVentaRef._Cabecera._Cancelado)
                {
                    llSoloLectura = true;
                }
            }

            if (llSoloLectura)
            {
                // Controls are only disabled here and never re-enabled, so one disabled earlier
                // stays disabled.
                ewRdbPortesDebidos.Enabled = false;
                ewRdbPortesPagados.Enabled = false;
                ewChkIvaInc.Enabled = false;
                txtIva.Enabled = false;
                ewTxtCondEntrega.Enabled = false;
                ewRdbAntesPronto.Enabled = false;
                ewRdbDespuesPronto.Enabled = false;
                txtAgencia.Enabled = false;
                ewChkInc_Fra.Enabled = false;
                ewChkManual.Enabled = false;
                ewTxtGastosNF.Enabled = false;
                ewTxtKmDestino.Enabled = false;
                ewTxtKmFrontera.Enabled = false;
                ewchTriangular.Enabled = false;
            }

            // Sales invoices never get editable amount or currency, even when otherwise writable.
            bool llEditable = !(llSoloLectura || llFacturaContabilizada || _oDocVentaRef._TipoDocumento == eTipoDocumento.FacturaVenta);

            // Currency differs only when the currency option is on and the header currency is
            // non-empty and unlike _lcMoneda.
            bool llOtraDivisa = _llDivisaVenta && _oDocVentaRef != null && !string.IsNullOrWhiteSpace(_oDocVentaRef._Cabecera._Divisa) && _oDocVentaRef._Cabecera._Divisa != _lcMoneda;

            // In another currency the amount is locked, but the currency field stays editable.
            ewTxtImporte.Enabled = llEditable && !llOtraDivisa;
            ewTxtDivisa.Enabled = llEditable;
            _lSoloLectura = llSoloLectura;
        }
    }
}

/*
 * Decides which controls of the freight-charges dialog can be changed, based on the access level
 * and the state of the referenced purchase document. It first builds one lock flag, disables every
 * edit control and the accept button when that flag is set, and then sets the two amount fields
 * separately.
 */
using System.Windows;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.formul.Classes;
using Microsoft.VisualBasic;
using brinoria.docsven;
using brinoria.contabilidad;
using brinoria.docscompra.Clases;

namespace brinoria.docscompra.Forms
{
    public partial class frmPortesCompra : FormDialog
    {

        private void PortesSoloLectura()
        {
            bool bFacturaBloqueada, bBloqueo, bEditable;

             // Si el documento es una factura de compra de solo lectura o con asiento
            bFacturaBloqueada = _oDocCompraRef._TipoDocumento == eTipoDocumento.FacturaCompra
                && (_oDocCompraRef._Solo_Lectura || !string.IsNullOrWhiteSpace(_oDocCompraRef._Asi));

            // Any access level other than Completo locks the dialog, as does a read-only or in-use
            // document.
            bBloqueo = _NivelAcceso != _TiposAccesosPantalla.Completo
                || _oDocCompraRef._Solo_Lectura
                || _oDocCompraRef._EnUso
                || bFacturaBloqueada;

            if (!bBloqueo)
            {
                 // Los albaranes que ya están facturados no se pueden modificar
                if ((_oDocCompraRef._TipoDocumento == eTipoDocumento.AlbaranCompra
                    || _oDocCompraRef._TipoDocumento == eTipoDocumento.Factura
                    || bFacturaBloqueada)
                    && !string.IsNullOrWhiteSpace(_oDocCompraRef._Cabecera._Factura))
                {
                    bBloqueo = true;
                }
            }

            // The VAT-included checkbox stays disabled whenever _Incluir_ProntoPago is set, even
            // if nothing else locks the dialog.
            if (_oPortes._Incluir_ProntoPago || bBloqueo)
            {
                ewChkIvaInc.Enabled = false;
            }
            else
            {
                ewChkIvaInc.Enabled = true;
            }

            if (bBloqueo)
            {
                ewChkIvaInc.Enabled = false;
                btDocAceptar1.Enabled = false;
                txtIva.Enabled = false;
                ewTxtCondEntrega.Enabled = false;
                ewRdbAntesPronto.Enabled = false;
                ewRdbDespuesPronto.Enabled = false;
                txtAgencia.Enabled = false;
                txtPaises1.Enabled = false;
                ewChkInc_Fra.Enabled = false;
                ewTxtGastosNF.Enabled = false;
                ewTxtKmDestino.Enabled = false;
                ewTxtKmFrontera.Enabled = false;
                ewchTriangular.Enabled = false;
            }

            // Purchase invoices never get editable amounts, locked or not.
            bEditable = !(bBloqueo || bFacturaBloqueada || _oDocCompraRef._TipoDocumento == eTipoDocumento.FacturaCompra);

            // When the document's currency is set and differs from _lcMoneda, the local amount is
            // disabled and skipped by Tab, so only ewTxtImporteDiv can stay editable.
            if (_llDivisaCompras && _oDocCompraRef != null
                && !string.IsNullOrWhiteSpace(_oDocCompraRef._Cabecera._Divisa)
                && _oDocCompraRef._Cabecera._Divisa != _lcMoneda)
            {
                ewTxtImporte.Enabled = false;
                ewTxtImporte.TabStop = false;
            }
            else
            {
                ewTxtImporte.Enabled = bEditable;
            }

            ewTxtImporteDiv.Enabled = bEditable;

        }
    }

}

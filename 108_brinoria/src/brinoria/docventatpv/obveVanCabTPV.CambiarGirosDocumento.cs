/*
 * Rebuilds a sales document's giros when its payment method changes: a changed, non-empty method
 * asks the user first, while an empty one deletes and rebuilds without asking.
 */
using System;
using System.Windows.Forms;
using brinoria.docsven;
using brinoria.interficies;
using brinoria.functions;

namespace brinoria.docventatpv
{
    /// <summary>
    /// Implementación para P.V.P de la clase cabecera de venta
    /// </summary>
    public partial class obveVanCabTPV : brinoria.docsven.Docsven.obveVanCab, IMarcaFacturable
    {
        /// <summary>
        /// tcFormaPagoAnterior must not be null when _FormaPago is set, since it is trimmed. An
        /// unchanged method, ignoring surrounding spaces, does nothing.
        /// </summary>
        protected internal void _CambiarGirosDocumento(string tcFormaPagoAnterior)
        {
            //Eliminación y creación de giros
            if (!string.IsNullOrEmpty(_FormaPago) && (_FormaPago.Trim() != tcFormaPagoAnterior.Trim()))
            {
                string lcPantalla = _oDocVentaRef._FormDocumento?._Pantalla;
                // The question names an invoice only for FacturaVenta and a delivery note for any
                // other type.
                DialogResult loRespuesta = _oDocVentaRef._MessageBox("¿Desea cambiar los días de giros " +
                        ((_oDocVentaRef._TipoDocumento == eTipoDocumento.FacturaVenta) ? "de la factura" : "del albarán") + " de venta?",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
                        DialogResult.Yes, FUNCTIONS._MessageBoxAutomatico(lcPantalla, "7ABE2195-777E-4C94-9B5E-21F54CE57C3C"));
                if (loRespuesta == DialogResult.Yes)
                {
                    _Albaran_Giros(_Cliente, _FormaPago);
                    // Only the confirmed branch stamps the modification time.
                    _Modified = System.DateTime.Now;
                }
            }
            else if (string.IsNullOrEmpty(_FormaPago))
            {
                // Existing giros for this number and letter are cleared before rebuilding.
                _Borrar_Giros(_oDocVentaRef._Numero, _oDocVentaRef._Letra);
                _Albaran_Giros(_Cliente, _FormaPago);
            }
        }
    }
}

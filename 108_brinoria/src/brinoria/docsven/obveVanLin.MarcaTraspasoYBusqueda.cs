/*
 * Marks a sales order or quote as fully transferred and saves it, and builds a map from document
 * types to two table name strings and a caption. The mark is applied only when all of these hold:
 * the document is linked to a form, no transfer is running, the document is fully transferred, and
 * the add-on hook run beforehand returns true. After saving, the after hook runs and the form is
 * refreshed.
 */
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanLin : IDocVentaLin
        {

            private void ActualizarMarcaDocumentoTraspasado()
            {
                // Marco el documento como traspasado a otros documentos. Cuando es traspasado Solo_Lectura queda deshabilitado
                if (_oDocVentaRef._LinkForm && !_Traspasando &&
                    (_oDocVentaRef._TipoDocumento == eTipoDocumento.PedidoVenta || _oDocVentaRef._TipoDocumento == eTipoDocumento.PresupuestoVenta) &&
                    _oDocVentaRef._Documento_Traspasado_Totalmente() && _AddonsActualizarMarcaDocumentoTraspasado(TipoExecute.Before))
                {
                    // The read-only disable flag is raised before _Save and cleared right after,
                    // so it stays set only for that save.
                    _oDocVentaRef._Solo_Lectura_disabled = true;
                    _oDocVentaRef._Traspasado = true;

                    // Both the document and header transferred flags are set before saving, so the
                    // save sees both.
                    _oDocVentaRef._Cabecera._Traspasado = true;
                    _oDocVentaRef._Save();
                    _oDocVentaRef._Solo_Lectura_disabled = false;

                    // The after hook's result is not checked, and the refresh runs either way.
                    _AddonsActualizarMarcaDocumentoTraspasado(TipoExecute.After);

                    _oDocVentaRef._Refrescar_Form();
                }
            }

            /// <summary>
            /// Each value holds three strings: two table names and a display caption. The number of
            /// entries depends on global settings.
            /// </summary>
            private Dictionary<eTipoDocumento, dynamic> BuscarDocumentos(eTipoDocumento toTipoDoc)
            {
                //INIFORM_EVO
                eTipoDocumento tipoDocumentoOrigen = _oDocVentaRef._TipoDocumento;

                Dictionary<eTipoDocumento, dynamic> tiposDiferentesDocumento = new Dictionary<eTipoDocumento, dynamic>();

                if (EW_GLOBAL._EsAsesorContable)
                {
                    // When _EsAsesorContable is set, the map has only the AlbaranVenta key, and
                    // its caption reads as a sales invoice.
                    tiposDiferentesDocumento.Add(eTipoDocumento.AlbaranVenta, new dynamic[] { "C_ALBVEN", "D_ALBVEN", "Factura de venta" });
                }
                else
                {
                    tiposDiferentesDocumento.Add(eTipoDocumento.AlbaranVenta, new dynamic[] { "C_ALBVEN", "D_ALBVEN", "Albarán de venta" });
                    tiposDiferentesDocumento.Add(eTipoDocumento.PedidoVenta, new dynamic[] { "C_PEDIVE", "D_PEDIVE", "Pedido de venta" });
                    // The deposit entry is added only when "wl_depositos" converts to true. Its
                    // caption switches to the return wording when the current document is itself a
                    // deposit.
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_depositos")))
                    {
                        string caption = tipoDocumentoOrigen == eTipoDocumento.DepositoVenta ? "Devolución depósito de venta" : "Depósito de venta";
                        tiposDiferentesDocumento.Add(eTipoDocumento.DepositoVenta, new dynamic[] { "C_ALBDEP", "D_ALBDEP", caption });
                    }
                }

                return tiposDiferentesDocumento;
                //FINIFORM_EVO
            }

        }
    }
}

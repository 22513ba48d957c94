/*
 * Picks a numeric mode from the sale-price currency and stores it in the sales document header's
 * _CalculoDivisaSegunBase, so the whole document shares it; the values are 0 or 1 for
 * single-currency documents and 2, 3 or 4 for multi-currency ones.
 */
#region USINGS

using System;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;

#endregion

namespace brinoria.docsven
{
    public partial class Docsven
    {
        #region EW DOCUMENTOS LINEA
        #region obveVanLin

        /// <summary>Línea de documento de venta</summary>
        public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            private void ActualizarCalculoDivisaSegunBase(string tcDivisaPrecioVenta = "")
            {
                // With no article or no currency, even a currency that was passed in is replaced
                // by the client tariff's currency, unless _HayLineasArticulos is true and the
                // header is left unchanged.
                if (string.IsNullOrWhiteSpace(_Articulo) || string.IsNullOrWhiteSpace(tcDivisaPrecioVenta))
                {
                    if (!_oDocVentaRef._HayLineasArticulos(_Linea))
                    {
                        bool llTarifaDefecto = false;
                        string codigoTarifaCliente = _oDocVentaRef._Tarifa_Cliente(ref llTarifaDefecto);
                        // The currency comes from the tariffs table, column "moneda", looked up in
                        // the "GESTION" database.
                        tcDivisaPrecioVenta = Convert.ToString(DB.SQLValor("tarifas", "codigo", codigoTarifaCliente, "moneda", "GESTION"));
                    }
                    else
                        return;
                }
                if (_oDocVentaRef._Multidivisa)
                {
                    // The global currency is tested first, so if the header currency equals it,
                    // the result is 2, not 3.
                    if (tcDivisaPrecioVenta == EW_GLOBAL._Moneda._Codigo)
                        _oDocVentaRef._Cabecera._CalculoDivisaSegunBase = 2;
                    else if (tcDivisaPrecioVenta == _oDocVentaRef._Cabecera._Divisa)
                        _oDocVentaRef._Cabecera._CalculoDivisaSegunBase = 3;
                    else
                        _oDocVentaRef._Cabecera._CalculoDivisaSegunBase = 4;
                    // Returning here keeps the single-currency values 0 and 1 from overwriting the
                    // result.
                    return;
                }
                if (tcDivisaPrecioVenta == EW_GLOBAL._Moneda._Codigo)
                    _oDocVentaRef._Cabecera._CalculoDivisaSegunBase = 0;
                else
                    _oDocVentaRef._Cabecera._CalculoDivisaSegunBase = 1;
            }
        }
        #endregion
        #endregion
    }
}

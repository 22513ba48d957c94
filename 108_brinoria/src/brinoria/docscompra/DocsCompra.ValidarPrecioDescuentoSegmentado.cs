/*
 * Classifies a purchase line's price and discounts against the supplier's record for the line's
 * article, header date, units and currency, returning a ciDescDocuProvCliPrecioReservado code as
 * an int. The supplier lookup decides whether any comparison happens, and the optional table
 * supplies the discounts to compare.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using CallaBex.ERP.SEPA;
using CallaBex.Onboarding.Interfaces;
using sage;
using brinoria.interficies;
namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        public partial class ewDocCompraLin : IDocCompraLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            /// <summary>
            /// When tdtPrecioDto is given, it must hold at least one row with columns dto1 to dto6,
            /// and only its first row is read.
            /// </summary>
            private int ValidarPrecioDescuentoSegmentado(decimal tnPrecioAnterior, DataTable tdtPrecioDto = null)
            {
                bool lbRegExisteEInformado = false, lbPrecioRecuperado = false, lbHayDtosNoZero = false;
                Dictionary<string, decimal> laPrecioDto = new Dictionary<string, decimal>();
                laPrecioDto =
              _oDocumentoRef._Cabecera._oProveedor._Dtos(
                _oArticulo,
                _oDocumentoRef._Cabecera._Fecha,
                _Unidades,
                _oDocumentoRef._Cabecera._Divisa
                          );

                // Only a "regexiste" value of exactly 1 counts as an existing record; any other
                // value falls through to SinPrecioPrevio.
                lbRegExisteEInformado = System.Convert.ToDecimal(laPrecioDto["regexiste"]) == 1;
                if (lbRegExisteEInformado)
                {
                    lbPrecioRecuperado = tnPrecioAnterior == System.Convert.ToDecimal(laPrecioDto["pvp"]);
                    if (tdtPrecioDto != null)
                    {
                        // True when any line discount differs from the table row, for example
                        // _Dto2 of 5 against dto2 of 0; it stays false without a table.
                        lbHayDtosNoZero = this._Dto1 != System.Convert.ToDecimal(tdtPrecioDto.Rows[0]["dto1"]) ||
                        this._Dto2 != System.Convert.ToDecimal(tdtPrecioDto.Rows[0]["dto2"])
                        || this._Dto3 != System.Convert.ToDecimal(tdtPrecioDto.Rows[0]["dto3"])
                        || this._Dto4 != System.Convert.ToDecimal(tdtPrecioDto.Rows[0]["dto4"])
                        || this._Dto5 != System.Convert.ToDecimal(tdtPrecioDto.Rows[0]["dto5"])
                        || this._Dto6 != System.Convert.ToDecimal(tdtPrecioDto.Rows[0]["dto6"]);
                    }
                    if (lbPrecioRecuperado)
                    {
                        if (lbHayDtosNoZero)
                            return (int)ciDescDocuProvCliPrecioReservado.PrecioRecuperado;
                        else
                            return (int)ciDescDocuProvCliPrecioReservado.PrecioRecuperadoCeroDtos;

                    }
                    else
                    {
                        // A price mismatch with matching or absent discounts also ends in
                        // SinPrecioPrevio.
                        if (lbHayDtosNoZero)
                            return (int)ciDescDocuProvCliPrecioReservado.PrecioNoRecuperadoConDtoMantenidos;
                    }
                }
                return (int)ciDescDocuProvCliPrecioReservado.SinPrecioPrevio;
            }
        }
    }
}

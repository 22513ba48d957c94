/*
 * Finds the line of a budget (obveVanPRESUP) or other sales document that a service detail line
 * can be merged into. The first method briefly adds a line for the detail's article to the
 * document, copies its price, two discounts and tax type into a dictionary, then deletes that
 * line. The second method applies the same price rules to those values. It then returns, through
 * its ref parameter, the first document line with the grouping article and identical values.
 */
using gardenix.services.Negocio.Mantes;
using brinoria;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.ewbase;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.services.Negocio.Documentos
{
    public partial class Services : DocumentoBase, IDocumentoDatosCliente, IGestionDocumental
    {
        // _precioSegun, _NumeroDeColumnasDeDto and _Articulo stand, fuller, in Services.cs.

        private Dictionary<string, object> _ObtenerPreciosYDescuentosArticuloAgrupacion(dynamic toDocumento, ServicesDetalle.Linia item, TipoGastos tipoGasto)
        {
            // The keys "precio", "dto1", "dto2" and "tipoIva" are read back by these exact names
            // in EncontarLineaDestinoAgrupable.
            Dictionary<string, object> precio_dto1_dto2_tipoIva = new Dictionary<string, object>();

            dynamic loLin;
            if (toDocumento is obveVanPRESUP)
                loLin = new obveVanLinPresup_Services(toDocumento);
            else
                loLin = new obveVanLinTPV_Services(toDocumento);
            loLin._Doc = 9;

            // The line is attached to the document before article and units are set; every value
            // returned below is read from this line.
            toDocumento._AddLinea(loLin);
            loLin._Articulo = item._Articulo;
            loLin._Unidades = item._Unidades;

            precio_dto1_dto2_tipoIva.Add("precio", 0);
            precio_dto1_dto2_tipoIva.Add("dto1", 0);
            precio_dto1_dto2_tipoIva.Add("dto2", 0);
            precio_dto1_dto2_tipoIva.Add("tipoIva", "");
            // For a non-billable item, or when _precioSegun is 1, the price stays 0, yet discounts
            // and tax type are still copied.
            if (item._Facturable && _precioSegun != 1)
            {
                if (tipoGasto._UsarCoste)
                    precio_dto1_dto2_tipoIva["precio"] = item._Coste;
                else
                    precio_dto1_dto2_tipoIva["precio"] = loLin._Precio;
            }
            precio_dto1_dto2_tipoIva["dto1"] = loLin._Dto1;
            precio_dto1_dto2_tipoIva["dto2"] = loLin._Dto2;
            precio_dto1_dto2_tipoIva["tipoIva"] = loLin._TipoIva;
            // Removing the temporary line leaves the document without it; only the copied values
            // are kept.
            loLin._Delete(false, false, true);
            return precio_dto1_dto2_tipoIva;
        }

        private bool EncontarLineaDestinoAgrupable(ref dynamic loLinDestino, dynamic toDocumento,
            ServicesDetalle.Linia item, Dictionary<string, object> precio_Descuentos_ArticuloAgrupacion, TipoGastos tipoGasto)
        {
            bool encontrado = false;

            decimal precio = Convert.ToDecimal(precio_Descuentos_ArticuloAgrupacion["precio"]);
            // Discount columns beyond _NumeroDeColumnasDeDto compare as 0, so with a value of 1,
            // dto2 is 0 whatever the dictionary holds.
            decimal dto1 = _NumeroDeColumnasDeDto > 0 ? Convert.ToDecimal(precio_Descuentos_ArticuloAgrupacion["dto1"]) : 0;
            decimal dto2 = _NumeroDeColumnasDeDto > 1 ? Convert.ToDecimal(precio_Descuentos_ArticuloAgrupacion["dto2"]) : 0;
            string tipoIva = precio_Descuentos_ArticuloAgrupacion["tipoIva"].ToString();
            // Cost replaces the price first, and the zeroing below overrides it, so a non-billable
            // item priced at cost still matches at 0.
            if (tipoGasto._UsarCoste)
                precio = item._Coste;
            if (!item._Facturable || _precioSegun == 1)
                precio = 0;

            dynamic _loLin;
            // Lines match on the grouping article, not the item's own article, plus exact price,
            // both discounts and tax type; the first match wins.
            if (toDocumento is obveVanPRESUP)
                _loLin = (obveVanLinPresup_Services)((obveVanPRESUP)toDocumento)._Lineas
                .Where(loLin => loLin._Articulo == item._ArticuloAgrupacion
                    && loLin._Precio == precio
                    && loLin._Dto1 == dto1
                    && loLin._Dto2 == dto2
                    && loLin._TipoIva == tipoIva)
                .FirstOrDefault();
            else
                _loLin = (obveVanLinTPV_Services)((obveVanTPV)toDocumento)._Lineas
                .Where(loLin => loLin._Articulo == item._ArticuloAgrupacion
                    && loLin._Precio == precio
                    && loLin._Dto1 == dto1
                    && loLin._Dto2 == dto2
                    && loLin._TipoIva == tipoIva)
                .FirstOrDefault();

            // When nothing matches, loLinDestino keeps the value the caller passed in.
            if (_loLin != null)
            {
                loLinDestino = _loLin;
                encontrado = true;
            }
            return encontrado;
        }
    }
}

/*
 * Computes an adjustment line price as the gap between two VAT-inclusive totals, found by
 * stripping VAT, rounding each, then subtracting and re-adding VAT.
 */
using Sage.Data.Exchange.TordeTix;
using System;

namespace Sage.Data.Exchange.TordeTix
{
    public partial class HandleSdiPresalesOrder : VerbBase
    {
        private decimal CalcularPrecioLineaAjuste(decimal totalSDI, decimal totalPrivolia, decimal porcentajeIvaMinimo, dynamic claseDocumento50)
        {
            decimal base100 = Convert.ToDecimal(100);
            decimal precioSDI = claseDocumento50._Cabecera._oDivisa._MascaraPrecioVenta.Redondeo(totalSDI * base100 / (base100 + porcentajeIvaMinimo));
            decimal precioPrivolia = claseDocumento50._Cabecera._oDivisa._MascaraPrecioVenta.Redondeo(totalPrivolia * base100 / (base100 + porcentajeIvaMinimo));
            // With a two-decimal mask and 21% VAT, totals 121 and 110 give net prices 100 and
            // 90.91, so 9.09 is re-grossed to 11.00.
            return claseDocumento50._Cabecera._oDivisa._MascaraPrecioVenta.Redondeo((precioSDI - precioPrivolia) * (base100 + porcentajeIvaMinimo) / base100);
        }
    }
}

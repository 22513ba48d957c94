/*
 * Derives a sales document line's net unit price from whichever price was entered: a VAT-inclusive
 * price, a price in the document's currency, or a VAT-inclusive price in that currency. It looks
 * up the VAT and surcharge rates for the line's tax type and marks the document modified. It then
 * writes the derived price into the price field and runs the line-limit check. Only if that check
 * passes does it call Recalcular_Precios; tlContinuar tells the caller which way it went.
 */
using brinoria.ewbase;
using brinoria.@global;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using mshtml;
using brinoria.interficies;
using brinoria.empresa;
using System.Data.SqlClient;
using CallaBex.S50.ValidationsAttribute;
using CallaBex.SII;
using CallaBex.S50;

namespace brinoria.docsven
{
   /// <summary>
   /// Clase Base de gestión de Lineas de Documentos de Venta
   /// </summary>
   public partial class Docsven
   {
      public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
      {
         #region Proteccion y privacidad

         protected internal decimal _CalcularPrecio(string tcTipoPrecio, bool tlRecalcularImporte, ref bool tlContinuar, bool tlPrecioCoste = true)
         {
            decimal ldPrecio = 0.0m;
            Dictionary<string, object> laIvaYRecargo = _oDocVentaRef._Informacion_Tipo_Iva(_TipoIva);
            decimal lnIva = Convert.ToDecimal(laIvaYRecargo["iva"]);
            // The surcharge rate counts only when the header's customer has its surcharge flag
            // set; otherwise it is zero.
            decimal lnRecargo = (bool)_oDocVentaRef._Cabecera._oCliente._Recargo ? Convert.ToDecimal(laIvaYRecargo["recarg"]) : 0;

            _oDocVentaRef._Control_Modificado(true);
            tlContinuar = true;
            // The clone keeps the price as it was before this call, so the code can detect a real
            // change and hand the old value to ContinuarMaximoLinea.
            ewCampo lnPrecioAux = _nPrecio._Clonar();
            switch (tcTipoPrecio)
            {
               case "PRECIOIVA":
                  decimal lnPrecioIvaEntero = _PrecioIva * 100;
                  decimal lnPorcentajeAplicar = 100 + lnIva;

                  // Strips VAT, plus the surcharge when the header says it is included: 121 at 21%
                  // gives 12100 / 121 = 100; with 5.2 surcharge included, 12100 / 126.2 ≈ 95.88.
                  ldPrecio =
                      Convert.ToDecimal(lnPrecioIvaEntero / (lnPorcentajeAplicar + (_oDocVentaRef._Cabecera._llRecIvaInc ? lnRecargo : 0)));

                  _nPrecio._NewVal = _nPrecio._OldVal = ldPrecio;

                  break;
               case "PRECIODIVISA":
                  // Converts the document-currency price into the company currency using the
                  // header's exchange rate.
                  _nPrecio._NewVal = _nPrecio._OldVal = 
                     brinoria.ewbase.Divisa._Convertir_Importe_Moneda(_PrecioDivisa, _oDocVentaRef._Cabecera._Divisa, brinoria.@global.EW_GLOBAL._Moneda._Codigo, _oDocVentaRef._Cabecera._Cambio, 10);
                  break;
               case "PRECIODIVISAIVA":
                  // Converts the foreign VAT-inclusive price first, then strips VAT and surcharge
                  // exactly as in PRECIOIVA.
                  decimal lnPrecioConvertido =
                     brinoria.ewbase.Divisa._Convertir_Importe_Moneda(_PrecioDivisaIva,
                                                                      _oDocVentaRef._Cabecera._Divisa,
                                                                     brinoria.@global.EW_GLOBAL._Moneda._Codigo,
                                                                     _oDocVentaRef._Cabecera._Cambio,
                                                                     10);

                  lnPrecioIvaEntero = lnPrecioConvertido * 100;
                  lnPorcentajeAplicar = 100 + lnIva;

                  ldPrecio =
                      Convert.ToDecimal(lnPrecioIvaEntero / (lnPorcentajeAplicar + (_oDocVentaRef._Cabecera._llRecIvaInc ? lnRecargo : 0)));

                  _nPrecio._NewVal = _nPrecio._OldVal = ldPrecio;
                  break;
            }

            // The limit check runs only for these three price types and only when the price
            // actually changed. If it refuses, tlContinuar is false and no recalculation happens.
            if (new string[] { "PRECIOIVA", "PRECIODIVISA", "PRECIODIVISAIVA" }.Contains(tcTipoPrecio) && Convert.ToDecimal(_nPrecio._NewVal) != Convert.ToDecimal(lnPrecioAux._NewVal) && !ContinuarMaximoLinea("PRECIO", lnPrecioAux, Convert.ToDecimal(_nPrecio._NewVal)))
            {
               tlContinuar = false;
               return ldPrecio;
            }

            Recalcular_Precios(tcTipoPrecio, 1.0m, tlPrecioCoste, tlRecalcularImporte);
            return ldPrecio;
         }
         #endregion Proteccion y privacidad
      }
   }
}

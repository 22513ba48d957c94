/*
 * Recomputes a sales line's derived prices after one of them changes: the price with VAT and
 * surcharge, the prices in the header's currency, and the rounded base price. tcTipoPrecio names
 * the price the user edited, and that price is left untouched. Every write sets both _NewVal and
 * _OldVal to the same number. When tlRecalcularImporte is true, the line amount is then
 * recalculated through _Recalcular_Importe.
 */
using System;
using System.Collections.Generic;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;


#pragma warning disable CS0108, IDE1006, CS0219, CS0169, RCS1213, CS0414
namespace brinoria.docsven
{
    public partial class Docsven 
    {
        /// <summary>
        /// Clase encapsulada obveVanLin. 
        /// </summary>
        public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            
            #region ---------------------- ATRIBUTOS -------------------

            #endregion ---------------------- ATRIBUTOS -------------------

             #region ---------------------- FUNCIONES -------------------
            // Recalcular precios
                    private void Recalcular_Precios(
                        string tcTipoPrecio = "", 
                        decimal tnCambioAnterior = 1,
                        bool tlRevisarPrecioCoste = true,
                        bool tlRecalcularImporte = true)
                {
                    // The surcharge percentage counts only when the customer's "recargo" field is
                    // true; otherwise nPorcRec stays 0.
                    Dictionary<string, object> aInfoIva = _oDocVentaRef._Informacion_Tipo_Iva(_TipoIva);
                    bool lRecargo = Convert.ToBoolean(_oDocVentaRef._Cabecera._oCliente._Campo("recargo"));
                    var nPorcIva = Convert.ToDecimal(aInfoIva["iva"]);
                    var nPorcRec = lRecargo ? Convert.ToDecimal(aInfoIva["recarg"]) : 0m;
                    
                    //Calcular Precio con IVA
                    if (tcTipoPrecio != "PRECIOIVA")
                    {
                        // The VAT and surcharge percentages are added before they are applied,
                        // rounding to 6 decimals. For example, a price of 10 with 21% VAT and 5.2%
                        // surcharge gives 10 * 126.2 / 100 = 12.62.
                        var nPrecioIva = FUNCTIONS._Round(_Precio * (100 + nPorcIva + nPorcRec) / 100, 6);
                        _nPrecioIva._NewVal = nPrecioIva;
                        _nPrecioIva._OldVal = nPrecioIva;
                    }
                    // In a single-currency document, the currency prices are plain copies of the
                    // company-currency prices.
                    if (!_oDocVentaRef._Multidivisa)
                    {
                        // El precio en divisa se convierte en el precio en moneda de la empresa
                        if (tcTipoPrecio != "PRECIODIVISA")
                        {
                            _nPrecioDivisa._NewVal = _Precio;
                            _nPrecioDivisa._OldVal = _Precio;
                        }
                        if (tcTipoPrecio != "PRECIODIVISAIVA")
                        {
                            _nPrecioDivisaIva._NewVal = _PrecioIva;
                            _nPrecioDivisaIva._OldVal = _PrecioIva;
                        }
                    }
                    else
                    {
                        if (tcTipoPrecio != "PRECIODIVISA")
                        {
                            // Converts from the company currency to the header currency at the
                            // header exchange rate, passing 10 to the conversion. The price is
                            // rounded to the currency mask only after the amount is recalculated.
                            var nPrecioDivisa = Divisa._Convertir_Importe_Moneda(_Precio, EW_GLOBAL._Moneda._Codigo, _oDocVentaRef._Cabecera._Divisa, _oDocVentaRef._Cabecera._Cambio, 10);
                            _nPrecioDivisa._NewVal = nPrecioDivisa;
                            _nPrecioDivisa._OldVal = nPrecioDivisa;
                        }
                        if (tcTipoPrecio != "PRECIODIVISAIVA")
                        {
                            var nPrecioDivisaIva = Divisa._Convertir_Importe_Moneda(_PrecioIva, EW_GLOBAL._Moneda._Codigo, _oDocVentaRef._Cabecera._Divisa, _oDocVentaRef._Cabecera._Cambio, 10);
                            _nPrecioDivisaIva._NewVal = nPrecioDivisaIva;
                            _nPrecioDivisaIva._OldVal = nPrecioDivisaIva;
                        }

                    }
                    // When a VAT or currency price was edited, the base price is kept exactly as
                    // it is, without mask rounding.
                    if (tcTipoPrecio == "PRECIOIVA" || tcTipoPrecio == "PRECIODIVISAIVA" ||
                        tcTipoPrecio == "PRECIODIVISA")
                    {
                        _nPrecio._NewVal = _Precio;
                        _nPrecio._OldVal = _Precio;
                    }
                    else
                    {
                        // Cambio de precio sin IVA y el precio en divisa no está establecido no se cambia el precio sólo se hace el redondeo y el importe
                        if (tcTipoPrecio != "PRECIODIVISA")
                        {
                            // The edited net price is rounded with the company currency's
                            // sales-price mask.
                            var nPrecio = EW_GLOBAL._Moneda._MascaraPrecioVenta.Redondeo(_Precio);
                            _nPrecio._NewVal = nPrecio;
                            _nPrecio._OldVal = nPrecio;
                        }
                    }
                    // _lCalcularPrecio is true only while _Recalcular_Importe runs, and it is
                    // reset straight after that call.
                    _lCalcularPrecio = true;
                    if (tlRecalcularImporte)
                        _Recalcular_Importe(tlRevisarPrecioCoste, false);
                    _lCalcularPrecio = false;
                    // Runs after the amount recalculation, so the currency price is rounded with
                    // the header currency's sales-price mask only at the end. It is skipped when
                    // the currency price was the value that was edited.
                    if (_oDocVentaRef._Multidivisa && tcTipoPrecio != "PRECIODIVISA")
                    {
                        var nPrecioDivisaRedondeado = _oDocVentaRef._Cabecera._oDivisa._MascaraPrecioVenta.Redondeo(_PrecioDivisa);
                        _nPrecioDivisa._NewVal = nPrecioDivisaRedondeado;
                        _nPrecioDivisa._OldVal = nPrecioDivisaRedondeado;
                    }
                    
                }
        }

        #endregion ---------------------- FUNCIONES -------------------
    }
}

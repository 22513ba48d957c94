using gardenix.gaped.Negocio.Interficies;
using brinoria.articulo;
using brinoria.docscompra;
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using velnetor;
using System;

namespace gardenix.gaped.Negocio.Clases
{
    internal class CalculadorDeStocksRealPorLineaImpl : ICalculadorStockImpl
    {
        public DateTime? FechaParaStock { get => _Fecha; set => _Fecha = value; }
        private DateTime? _Fecha;
        public bool UsarSnapshot { get; set; }

        /// <summary>
        /// Returns 0 without touching any stock state when there is no item. Otherwise the result
        /// is the warehouse stock for the line's size and colour, minus the field's old value when
        /// that field has changed.
        /// </summary>
        public  decimal ObtenerStockLinea(dynamic toDocumento, IDocumentLinea toLinea, Articulo toArticulo, ewCampo toCamp_Change)
        {
            decimal lnStock = 0;
            if (toArticulo == null) return 0;

            //Almacenamos la información del toolstock para restaurarla así no afectará a los cálculos posteriores
            Stock.TipoCalculo TipoCalculoOriginal = toArticulo._Stock._TipoCalculo;

            //Seteamos la fecha para donde queremos calcular el STOCK
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_OptmStock"))) {
                toArticulo._Stock._TipoCalculo = Stock.TipoCalculo.Stocks2;
            } else {
                toArticulo._Stock._TipoCalculo = Stock.TipoCalculo.Stocks;
            }
            toArticulo._Stock._Talla = toLinea._Talla;
            toArticulo._Stock._Color = toLinea._Color;
            toArticulo._Stock._Almacen = (string)toDocumento._Cabecera._Almacen;
            // An explicit FechaParaStock takes priority; otherwise the document date is used.
            toArticulo._Stock._Fecha = this.FechaParaStock ?? toDocumento._Fecha;

            toArticulo._Stock._GetStock();
            lnStock = toArticulo._Stock._Total_Existencias;

            //Restauramos el tipo de cálculo en el toolStock para no interferir en los cálculos de stock
            toArticulo._Stock._TipoCalculo = TipoCalculoOriginal;

            // Subtracts the field's previous value from the stock. For example, stock 10 with an
            // old value of 3 returns 7. A null or unchanged field leaves the stock as read.
            if (toCamp_Change != null && toCamp_Change._Changed()) {
                lnStock = lnStock - Convert.ToDecimal(toCamp_Change._OldVal);
            }
            return lnStock;
        }
    }
}

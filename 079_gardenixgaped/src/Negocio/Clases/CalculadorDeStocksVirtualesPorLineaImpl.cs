using System;
using System.Collections.Generic;
using System.Linq;

using gardenix.gaped.Negocio.Interficies;
using brinoria.interficies;
using brinoria.articulo;
using velnetor;
using brinoria.ewbase;
using System.Data;

namespace gardenix.gaped.Negocio.Clases
{
    /// <summary>
    ///     Realiza el cálculo de Stocks pero además tiene en cuenta las líneas del documento que previamente están insertadas, pero pendientes de confirmar.
    ///     
    /// </summary>
    internal class CalculadorDeStocksVirtualesPorLineaImpl : ICalculadorStockImpl
    {
        
        /// <summary>
        /// Returns zero when there is no item. Otherwise the result is the available total for the
        /// document header's warehouse.
        /// </summary>
        public decimal ObtenerStockLinea(dynamic toDocumento, IDocumentLinea toLinea,Articulo toArticulo,ewCampo toCamp_Change)
        {
            decimal currentTotalDisponible = 0;
            if (toArticulo == null)
                return (decimal)0.0;

            List<IDocumentLinea> lineasAAEvaluar = new List<IDocumentLinea>();
            // Casts each document line; a line that is not an IDocumentLinea becomes null in the
            // list.
            foreach(object item in toDocumento._Lineas)
            {
                lineasAAEvaluar.Add(item as IDocumentLinea);
            }

            // Counts lines with the same item, size and colour, ignoring trailing spaces. With two
            // or more such lines the snapshot alone would not reflect the other pending lines, so
            // the full calculation is used.
            bool filaRepetida = lineasAAEvaluar.Where(l => l._Articulo.TrimEnd() == toLinea._Articulo.TrimEnd() && l._Talla.TrimEnd() == toLinea._Talla.TrimEnd() && l._Color.TrimEnd() == toLinea._Color.TrimEnd()).Count() > 1;
            
            if (UsarSnapshot && !filaRepetida)
            {
                // Si solo existe una fila para dicha Referencia-Talla-Color en el documento se puede utilizar el snapshot.
                // Este uso del snapshot disminuye el número de consultas en base de datos y la ejecución del F10 es más rápido.
                StockArt stock = new StockArt() // Utilizamos el Snapshot en contra de el CalculadorSage.
                {
                    Stock = StockSnapshot.Instance,
                    _Almacen = toDocumento._Cabecera._Almacen,
                    _Articulo = toLinea._Articulo,
                    _Talla = toLinea._Talla,
                    _Color = toLinea._Color,
                    _Fecha = FechaParaStock ?? toDocumento._Fecha,
                };
                ((ExtStock_GAPed)StockSnapshot.Instance._Addons[GAPED._NombreAddOn])._AlmacenDisponible = 
                    toDocumento._Cabecera._Almacen;
                stock._GetStock();
                currentTotalDisponible = stock._Total_Disponible;
            }
            else
            {
                // The item's own Stock object is reused, so its key fields are overwritten here
                // before the call.
                toArticulo._Stock._Articulo = toLinea._Articulo;
                Stock.TipoCalculo ActualTipoCalculo = toArticulo._Stock._TipoCalculo;


                // The global setting picks the optimised or the full calculation, as 108's Stock
                // does; it does not depend on UsarSnapshot.
                if(Convert.ToBoolean( brinoria.global.EW_GLOBAL._GetVariable("wl_OptmStock")))
                    toArticulo._Stock._TipoCalculo = Stock.TipoCalculo.Stocks2;
                else
                    toArticulo._Stock._TipoCalculo = Stock.TipoCalculo.Stocks;

                toArticulo._Stock._Talla = toLinea._Talla;
                toArticulo._Stock._Color = toLinea._Color;

                toArticulo._Stock._Almacen = toDocumento._Cabecera._Almacen;
                ((ExtStock_GAPed)toArticulo._Stock.Stock._Addons[GAPED._NombreAddOn])._AlmacenDisponible = 
                    toDocumento._Cabecera._Almacen;
                toArticulo._Stock._Fecha = FechaParaStock ?? toDocumento._Fecha;

                toArticulo._Stock._GetStock();
                currentTotalDisponible = toArticulo._Stock._Total_Disponible;

                // Restores the calculation mode the item had before, because the same Stock object
                // stays attached to the item and is used by other callers.
                toArticulo._Stock._TipoCalculo = ActualTipoCalculo; // Recover value
            }

            return currentTotalDisponible;
        }
        
        /// <summary>
        ///   Fecha que se considera para el cálculo del stock. Por defecto se utiliza la fecha del documento.
        ///   
        /// </summary>
        public DateTime? FechaParaStock { get => this._Fecha; 
            set => this._Fecha = value;
        }

        /// <summary>
        ///     Indica si se debe hacer uso de el snapshot para el cálculo de stocks.
        /// </summary>
        public bool UsarSnapshot { get; set; }


        /// <summary>
        /// Read once when the object is built, so the default is the end of the accounting period,
        /// not the document date. Assigning null makes both branches fall back to the document
        /// date.
        /// </summary>
        private DateTime? _Fecha = Convert.ToDateTime(brinoria.global.EW_GLOBAL._GetVariable("wd_periodofin"));

    }
}

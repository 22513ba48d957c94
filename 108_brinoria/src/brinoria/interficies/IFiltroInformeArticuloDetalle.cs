/*
 * Filter for an item detail report: warehouse, item, a FechaDesde to FechaHasta range, lot, size
 * and colour.
 */
using System;

namespace brinoria.interficies
{
    public interface IFiltroInformeArticuloDetalle
    {
        string Almacen { get; set; }
        string Articulo { get; set; }
        DateTime FechaDesde { get; set; }
        DateTime FechaHasta { get; set; }
        string Lote { get; set; }
        string Talla { get; set; }
        string Color { get; set; }
    }
}

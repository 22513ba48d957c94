/*
 * Filter values for a report: item code, lot, size, colour and end date.
 */
using System;

namespace brinoria.interficies 
{
    public interface IFiltroInforme
    {
        string Codigo { get; set; }
        string Lote { get; set; }
        string Talla { get; set; }
        string Color { get; set; }
        DateTime FechaFin { get; set; }
}
}

/*
 * Implements IFiltroInforme as a plain property bag of four strings and an end date, with no
 * logic.
 */
using System;
using brinoria.interficies;

namespace sage._50.Core.brinoria.lote.Clases
{
    class FiltroInformes : IFiltroInforme
    {
        public string Codigo { get; set; }
        public string Lote { get; set; }
        public string Talla { get; set; }
        public string Color { get; set; }
        public DateTime FechaFin { get; set; }
    }
}

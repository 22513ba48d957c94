/*
 * Two replaceable string-keyed object dictionaries: one for filters, one for options.
 */
using System.Collections.Generic;

namespace brinoria.interficies
{
    public interface IFiltros_y_Opciones
    {
        Dictionary<string, object> _Filtros { get; set; }
        Dictionary<string, object> _Opciones { get; set; }
    }
}

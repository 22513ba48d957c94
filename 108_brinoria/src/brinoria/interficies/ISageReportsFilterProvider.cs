using System.Collections.Generic;
using brinoria.reports;

namespace brinoria.interficies
{
    /// <summary>
    /// Interfaz que tienen que implementar los objetos que rellenan una Dictionary
    /// con los filtros que el usuario va a visualizar en el panel de filtros de SageReports
    /// </summary>
    public interface ISageReportsFilterProvider
    {
        /// <summary>
        /// Metodo definido en el Interfaz que tienen que implementar los clientes de Sage Reports
        /// que devuelve la lista de filtros a visualizar en el panel izquierdo de SageReports
        /// </summary>
        /// <param name="tdicParametros">Parametros adicionales necesarios para rellenar la lista de filtros, (facilitado por S50)</param>
        /// <returns></returns>
        Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null);
    }
}

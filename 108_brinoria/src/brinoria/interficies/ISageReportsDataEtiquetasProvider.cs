using System.Data;
using System.Collections.Generic;
using brinoria.reports;

namespace brinoria.interficies
{
    /// <summary>
    /// Interfaz que tienen que implementar los objetos que devuelven un DataTable
    /// con los datos de etiquetas que se van a visualizar en SageReports
    /// </summary>
    public interface ISageReportsDataEtiquetasProvider
    {
        /// <summary>
        /// The parameters are optional and default to null, so implementations must handle a
        /// missing dictionary.
        /// </summary>
        DataTable _Obtener_Datos_SageReports(Dictionary<string, object> tdicParametros = null);
    }
}

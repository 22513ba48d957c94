using System.Collections.Generic;
using System.Data;

namespace brinoria.interficies
{
    /// <summary>
    /// Interfaz que tienen que implementar los objetos que devuelven un DataTable
    /// con los datos que se van a visualizar en SageReports
    /// </summary>
    public interface ISageReportsDataProvider
    {
        /// <summary>
        /// The parameters default to null, so implementations must accept calls without them.
        /// </summary>
        DataTable _Obtener_Datos_SageReports(Dictionary<string, object> tdicParametros = null);
    }
}

using System.Data;
using System.Data.SqlClient;
using brinoria.objetos;
using brinoria.db;
using brinoria.interficies;

using Usuario = brinoria.usuario.Usuario;

namespace brinoria.usuario.DataAccess
{
    /// <summary>
    ///     Definición base de una capa de Acceso a Datos (patrón DataAccess) de
    ///     Gestión de grupos del componente "Users Control"
    /// </summary>
    internal interface IS50UsersCollectorDA : IBaseDA
    {
        /// <summary>
        /// grupoRestaurado changes how the rows are read for a restored group; EsGrupoRestaurado
        /// gives that flag.
        /// </summary>
        DataTable ObtenerDatosUsuariosGrupo(string licencia, string codigoGrupo, bool grupoRestaurado);
        bool EsGrupoRestaurado(string tcComunes);
    }
}

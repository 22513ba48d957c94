// Written from its implementation (CollationDA): no file held it.
using System;
using System.Collections.Generic;

namespace brinoria.ewbase.DataAccess
{
    public interface ICollationDA
    {
        IEnumerable<DatabaseDTO> ObtenerConexionAddons();
        IEnumerable<DatabaseDTO> ObtenerConexionEjercicios();
        string GetQueryCamposAmpliablesIncorrectos(IEnumerable<DatabaseDTO> conexiones);
        string GetQueryCamposAmpliablesPorTipo(IEnumerable<DatabaseDTO> conexiones, bool principal);
        void CorregirCamposPrincipalesInconsistentes(DatabaseDTO conexionComunes, IEnumerable<DatabaseDTO> conexionesAddons);
        bool ContieneCamposAmpliablesIncorrectos(IEnumerable<DatabaseDTO> listaConexiones, out IEnumerable<ConfigFieldDTO> erroneosPorCollation, out IEnumerable<ConfigFieldDTO> erroneosPorLongitud);
        void ModificarCollation(IEnumerable<ConfigFieldDTO> erroneosPorCollation);
        Boolean ContieneDatos(ConfigFieldDTO campo);
    }
}

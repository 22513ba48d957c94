/*
 * Contract implemented by ExtensionArqueosDA. Each Get method returns a map whose keys and values
 * feed the matching Actualizar method, for reposiciones or for retiros.
 */
using brinoria.interficies;
using System.Collections.Generic;

namespace gardenix.offline.DataAccess
{
    public interface IExtensionArqueosDA : IBaseDA
    {
        Dictionary<string, string> GetReposicionesAfectadas(int numeroArqueo, string empresa);
        bool ActualizarControlReposiciones(Dictionary<string, string> reposicionesOriginales);
        Dictionary<string, string> GetRetirosAfectados(int numeroArqueo, string empresa);
        bool ActualizarControlRetiros(Dictionary<string, string> retirosOriginales);
    }
}

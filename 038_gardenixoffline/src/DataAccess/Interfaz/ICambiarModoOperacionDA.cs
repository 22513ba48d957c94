/*
 * Declares the data access for switching operating mode: reading the branch code, configuration
 * ids and per-id send priorities, and processing or emptying configuration tables.
 */
using CallaBex.S50.DataAccess.Repository;
using CallaBex.S50.DataAccess.UnitOfWorks;
using gardenix.offline.DataAccess.UnitOfWork;
using brinoria.interficies;
using System.Collections.Generic;

namespace gardenix.offline.DataAccess.Interfaz
{
    public interface ICambiarModoOperacionDA : IBaseDA
    {
        string GetCodigoSucursal();

        IEnumerable<int> GetIdsConfiguraciones();

        Dictionary<int, bool> GetPrioridadesEnvioSucursalParaIdConf(int idConf);

        bool SucursalActivaConfigurada(string codigoSucursal = "");

        bool TratarTabla_TABNETFEC();

        bool TratarTabla_VARIABLES();

        bool TratarTabla_MULTCONF();

        /// <summary>
        /// The default whereClause is the always-true condition 1=1.
        /// </summary>
        bool VaciarTabla(string tabla, string whereClause = " 1=1 ");
    }
}

/*
 * Adds branch listings, a per-idConf selection list, a single-branch lookup by code and id
 * generation to the sucursale repository. NextId returns a string here.
 */
using System.Collections.Generic;
using CallaBex.S50.DataAccess.Repository;
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.Model;

namespace gardenix.offline.DataAccess.Repository
{
    public interface ISucursalesRepository : IRepository<sucursale>
    {
        IList<SucursalesDto> GetSucursales();

        IList<SucursalesSelectionDto> GetSucursalesSelection(int idConf);

        SucursalesDto GetSucursalComunica(string tcSucursal);

        string NextId();
    }
}

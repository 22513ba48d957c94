/*
 * Adds bulk Update and Insert of SucursalesSelectionDto lists under one idConf.
 * ISucursalesRepository.GetSucursalesSelection returns lists of that type for an idConf.
 */
using System.Collections.Generic;
using CallaBex.S50.DataAccess.Repository;
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.Model;

namespace gardenix.offline.DataAccess.Repository
{
    public interface ISucurconfRepository : IRepository<sucurconf>
    {
        void Update(IList<SucursalesSelectionDto> sucursales, int idConf);

        void Insert(IList<SucursalesSelectionDto> sucursales, int idConf);
    }
}

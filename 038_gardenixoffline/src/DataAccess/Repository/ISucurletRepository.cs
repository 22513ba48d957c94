/*
 * Adds a lookup of sucurlet rows as SucurletDto for one branch code, in the same shape as
 * ISucuralmRepository.
 */
using System.Collections.Generic;
using CallaBex.S50.DataAccess.Repository;
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.Model;

namespace gardenix.offline.DataAccess.Repository
{
    public interface ISucurletRepository : IRepository<sucurlet>
    {
        IList<SucurletDto> GetSucursales(string sucursal);
    }
}

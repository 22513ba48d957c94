/*
 * Adds a lookup of sucuralm rows as SucuralmDto for one branch code, passed as sucursal.
 */
using System.Collections.Generic;
using CallaBex.S50.DataAccess.Repository;
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.Model;

namespace gardenix.offline.DataAccess.Repository
{
    public interface ISucuralmRepository : IRepository<sucuralm>
    {
        IList<SucuralmDto> GetSucursales(string sucursal);
    }
}

/*
 * Adds a lookup of sucurcaja rows as SucurcajaDto for one branch code, in the same shape as
 * ISucuralmRepository.
 */
using System.Collections.Generic;
using CallaBex.S50.DataAccess.Repository;
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.Model;

namespace gardenix.offline.DataAccess.Repository
{
    public interface ISucurcajaRepository : IRepository<sucurcaja>
    {
        IList<SucurcajaDto> GetSucursales(string sucursal);
    }
}

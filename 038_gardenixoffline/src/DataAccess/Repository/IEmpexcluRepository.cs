/*
 * Extends the generic empexclu repository with a DTO listing, a Clear operation and a name lookup
 * by company code.
 */
using System.Collections.Generic;
using CallaBex.S50.DataAccess.Repository;
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.Model;

namespace gardenix.offline.DataAccess.Repository
{
    public interface IEmpexcluRepository : IRepository<empexclu>
    {
        IList<EmpexcluDto> GetEmpresas();

        void Clear();
        
        string GetNombreEmpresa(string tcEmpresa);
    }
}

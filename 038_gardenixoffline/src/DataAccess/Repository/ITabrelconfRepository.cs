/*
 * Adds TabrelconfDto listings to the tabrelconf repository, either for one idconf or for all rows.
 */
using System.Collections.Generic;
using CallaBex.S50.DataAccess.Repository;
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.Model;

namespace gardenix.offline.DataAccess.Repository
{
    public interface ITabrelconfRepository : IRepository<tabrelconf>
    {
        IList<TabrelconfDto> GetByIdconf(int idconf);

        IList<TabrelconfDto> GetAll();
    }
}

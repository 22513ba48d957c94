/*
 * Adds four TabrelDto queries to the tabrel repository: visible rows, all rows, and lookups by
 * clave and by id, each returning a list.
 */
using System.Collections.Generic;
using CallaBex.S50.DataAccess.Repository;
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.Model;

namespace gardenix.offline.DataAccess.Repository
{
    public interface ITabrelRepository : IRepository<tabrel>
    {
        IList<TabrelDto> GetVisibles();
        IList<TabrelDto> GetAll();
        IList<TabrelDto> GetByClave(string clave);
        IList<TabrelDto> GetById(int id);
    }
}

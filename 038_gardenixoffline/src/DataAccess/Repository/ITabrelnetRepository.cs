/*
 * Adds tabrelnet queries for visible rows, all rows and rows by id, plus a clave-to-ids lookup and
 * an id-to-claves lookup with their own DTO types. Every lookup returns a list, even by id.
 */
using System.Collections.Generic;
using CallaBex.S50.DataAccess.Repository;
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.Model;

namespace gardenix.offline.DataAccess.Repository
{
    public interface ITabrelnetRepository : IRepository<tabrelnet>
    {
        IList<TabrelnetDto> GetTabrelnetsVisibles();

        IList<TabrelnetDto> GetAll();

        IList<TabrelnetIdDto> GetIdsByClave(string clave);

        IList<TabrelnetClaveDto> GetClavesById(int id);

        IList<TabrelnetDto> GetById(int id);
    }
}

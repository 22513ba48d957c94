/*
 * Extends the generic deletenet repository with NextOrder, which returns an int for a claveTab.
 */
using CallaBex.S50.DataAccess.Repository;
using gardenix.offline.DataAccess.Model;

namespace gardenix.offline.DataAccess.Repository
{
    public interface IDeletenetRepository : IRepository<deletenet>
    {
        int NextOrder(string claveTab);
    }
}

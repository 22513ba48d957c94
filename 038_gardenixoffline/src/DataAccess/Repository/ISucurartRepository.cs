// Written from its callers in 038 (SucurartRepository, IOfflineUnitOfWork): the branch-article
// repository adds nothing to the base repository operations.
using CallaBex.S50.DataAccess.Repository;
using gardenix.offline.DataAccess.Model;

namespace gardenix.offline.DataAccess.Repository
{
    public interface ISucurartRepository : IRepository<sucurart>
    {
    }
}

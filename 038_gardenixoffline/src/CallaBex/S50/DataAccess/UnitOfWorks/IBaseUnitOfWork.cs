// Written from its callers in 038 (OfflineUnitOfWork and the classes that use it): the unit of
// work that shares one Entity Framework context among repositories.
using System.Data.Entity;

namespace CallaBex.S50.DataAccess.UnitOfWorks
{
    public interface IBaseUnitOfWork<TContext> where TContext : DbContext
    {
        TContext Context { get; }

        /// <summary>Writes the changes of every repository of this unit of work.</summary>
        int SaveChanges();
    }
}

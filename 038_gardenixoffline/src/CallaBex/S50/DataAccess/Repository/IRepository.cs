// Written from its callers in 038 (the offline repositories and their unit of work): the generic
// repository over an Entity Framework set that the offline data access builds on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace CallaBex.S50.DataAccess.Repository
{
    /// <summary>
    /// Reads and writes the rows of one entity set; changes reach the database on the unit of
    /// work's SaveChanges.
    /// </summary>
    public interface IRepository<TEntity> where TEntity : class
    {
        IEnumerable<TEntity> Get(Expression<Func<TEntity, bool>> filter = null);
        IQueryable<TEntity> Find(Expression<Func<TEntity, bool>> predicate);
        IQueryable<TEntity> Queryable();
        TEntity GetByPk(params object[] keyValues);
        void Insert(TEntity entity);
        void InsertRange(IEnumerable<TEntity> entities);
        void Update(TEntity entity);
        void Delete(TEntity entity);
        void Delete(Expression<Func<TEntity, bool>> predicate);
    }
}

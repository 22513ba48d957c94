// Written from its callers in 038 (the offline repositories and their unit of work): the generic
// repository over an Entity Framework set that the offline data access builds on.
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace CallaBex.S50.DataAccess.Repository
{
    /// <summary>
    /// Repository over the set of TEntity of the context it is given; the context is shared with
    /// the other repositories of a unit of work.
    /// </summary>
    public class Repository<TEntity> : IRepository<TEntity> where TEntity : class
    {
        protected DbContext _context;
        protected DbSet<TEntity> _dbSet;

        public Repository(DbContext context)
        {
            _context = context;
            _dbSet = context.Set<TEntity>();
        }

        protected DbContext Context
        {
            get { return _context; }
        }

        /// <summary>
        /// The filter runs in the database; the rows come back as an in-memory sequence, so callers
        /// may go on with any lambda (TabrelnetRepository.GetById).
        /// </summary>
        public virtual IEnumerable<TEntity> Get(Expression<Func<TEntity, bool>> filter = null)
        {
            return (filter == null ? _dbSet : _dbSet.Where(filter)).AsEnumerable();
        }

        public virtual IQueryable<TEntity> Find(Expression<Func<TEntity, bool>> predicate)
        {
            return _dbSet.Where(predicate);
        }

        public virtual IQueryable<TEntity> Queryable()
        {
            return _dbSet;
        }

        public virtual TEntity GetByPk(params object[] keyValues)
        {
            return _dbSet.Find(keyValues);
        }

        public virtual void Insert(TEntity entity)
        {
            _dbSet.Add(entity);
        }

        public virtual void InsertRange(IEnumerable<TEntity> entities)
        {
            _dbSet.AddRange(entities);
        }

        /// <summary>An entity added in this unit of work stays added: it is inserted with its values.</summary>
        public virtual void Update(TEntity entity)
        {
            if (_context.Entry(entity).State == EntityState.Added)
                return;
            _dbSet.Attach(entity);
            _context.Entry(entity).State = EntityState.Modified;
        }

        public virtual void Delete(TEntity entity)
        {
            if (_context.Entry(entity).State == EntityState.Detached)
            {
                _dbSet.Attach(entity);
            }
            _dbSet.Remove(entity);
        }

        public virtual void Delete(Expression<Func<TEntity, bool>> predicate)
        {
            _dbSet.RemoveRange(_dbSet.Where(predicate));
        }
    }
}

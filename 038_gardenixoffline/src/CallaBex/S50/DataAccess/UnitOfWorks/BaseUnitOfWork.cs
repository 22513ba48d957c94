// Written from its callers in 038 (OfflineUnitOfWork and the classes that use it): the unit of
// work that shares one Entity Framework context among repositories.
using System;
using System.Data.Entity;
using System.Data.Entity.Core.EntityClient;
using System.Data.SqlClient;
using brinoria.db;

namespace CallaBex.S50.DataAccess.UnitOfWorks
{
    /// <summary>
    /// Opens the context on the database the program knows by the alias dataBaseName
    /// (DB._oAliasDB, "[bd].dbo."), over the program's SQL Server connection (DB.Conexion), with
    /// the model named by metadata.
    /// </summary>
    public abstract class BaseUnitOfWork<TContext> : IBaseUnitOfWork<TContext>, IDisposable where TContext : DbContext
    {
        private readonly string _nameConnectionString;
        private readonly string _dataBaseName;
        private readonly string _sampleData;
        private readonly string _metadata;
        private TContext _context;

        protected BaseUnitOfWork(string nameConnectionString, string dataBaseName, string sampleData, string metadata)
        {
            _nameConnectionString = nameConnectionString;
            _dataBaseName = dataBaseName;
            _sampleData = sampleData;
            _metadata = metadata;
        }

        protected abstract TContext CreateContext(System.Data.Common.DbConnection connection);

        protected abstract TContext CreateContext();

        /// <summary>The database name behind an alias of the program ("[bd].dbo." gives "bd").</summary>
        protected virtual string GetCatalogo(string dataBase)
        {
            string lcAlias;
            if (!DB._oAliasDB.TryGetValue(dataBase, out lcAlias) || string.IsNullOrEmpty(lcAlias))
                return dataBase;
            return lcAlias.Replace(".dbo.", "").Trim('[', ']', '.');
        }

        /// <summary>The Entity Framework connection string: the model's metadata over the program's connection.</summary>
        protected string ConnectionString
        {
            get
            {
                SqlConnectionStringBuilder loSql = new SqlConnectionStringBuilder(DB.Conexion);
                loSql.InitialCatalog = GetCatalogo(_dataBaseName);
                loSql.MultipleActiveResultSets = true;
                EntityConnectionStringBuilder loEntity = new EntityConnectionStringBuilder();
                loEntity.Provider = "System.Data.SqlClient";
                loEntity.ProviderConnectionString = loSql.ConnectionString;
                loEntity.Metadata = _metadata;
                return loEntity.ConnectionString;
            }
        }

        public TContext Context
        {
            get { return _context ?? (_context = CreateContext()); }
        }

        public int SaveChanges()
        {
            return Context.SaveChanges();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing && _context != null)
            {
                _context.Dispose();
                _context = null;
            }
        }
    }
}

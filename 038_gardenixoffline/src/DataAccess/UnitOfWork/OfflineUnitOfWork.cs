/*
 * Provides an Entity Framework unit of work over the OFFLINE database, in which one context is
 * shared by a set of table repositories. The constructor passes the connection-string name,
 * database name, sample-data name and model metadata to the base class. The two CreateContext
 * overrides build OFFLINEEntities either from a supplied connection or from the configured
 * connection string. Each repository property creates its repository on first access, bound to the
 * current Context, and keeps it, so changes made through any of them belong to the same context.
 * GetCatalogo makes sure the database alias is registered in DB._oAliasDB before it defers to the
 * base lookup.
 */
using CallaBex.S50.DataAccess.UnitOfWorks;
using CallaBex.S50.DataAccess.Repository;
using gardenix.offline.DataAccess.Repository;
using gardenix.offline.DataAccess.Model;
using System;
using System.Data.Common;
using Convert = System.Convert;
using brinoria.db;

namespace gardenix.offline.DataAccess.UnitOfWork
{
    /// <summary>
    /// Clase para el proceso de OFFLINE
    /// </summary>
    public class OfflineUnitOfWork : BaseUnitOfWork<OFFLINEEntities>, IOfflineUnitOfWork
    {
        #region General constants
        private const string nameConnectionString = "OfflineEntities";
        private const string dataBaseName = "OFFLINE";
        private const string sampleData = "SampleDataOffline";
        private const string metadata = "res://*/DataAccess.Model.OfflineModel.csdl|res://*/DataAccess.Model.OfflineModel.ssdl|res://*/DataAccess.Model.OfflineModel.msl";
        #endregion

        #region "Definición de Repository"
        private ISucurconfRepository _sucurconfRepository;
        public ISucurconfRepository SucurconfRepository
        {
            // The first get creates the repository over Context and caches it in the field; later
            // gets return that same instance.
            get { return _sucurconfRepository ?? (_sucurconfRepository = new SucurconfRepository(Context)); }
        }

        private ISucurletRepository _sucurletRepository;
        public ISucurletRepository SucurletRepository
        {
            get { return _sucurletRepository ?? (_sucurletRepository = new SucurletRepository(Context)); }
        }

        private ISucuralmRepository _sucuralmRepository;
        public ISucuralmRepository SucuralmRepository
        {
            get { return _sucuralmRepository ?? (_sucuralmRepository = new SucuralmRepository(Context)); }
        }

        private ISucurartRepository _sucurartRepository;
        public ISucurartRepository SucurartRepository
        {
            get { return _sucurartRepository ?? (_sucurartRepository = new SucurartRepository(Context)); }
        }

        private ISucurcajaRepository _sucurcajaRepository;
        public ISucurcajaRepository SucurcajaRepository
        {
            get { return _sucurcajaRepository ?? (_sucurcajaRepository = new SucurcajaRepository(Context)); }
        }

        private IDeletenetRepository _deletenetRepository;
        public IDeletenetRepository DeleteNetRepository
        {
            // The property is spelled DeleteNetRepository while the field and class use Deletenet;
            // callers must use the property's spelling.
            get { return _deletenetRepository ?? (_deletenetRepository = new DeletenetRepository(Context)); }
        }

        private ISucursalesRepository _sucursalesRepository;
        public ISucursalesRepository SucursalesRepository
        {
            get { return _sucursalesRepository ?? (_sucursalesRepository = new SucursalesRepository(Context)); }
        }

        private ITabnetconfRepository _tabnetconfRepository;
        public ITabnetconfRepository TabnetconfRepository
        {
            get { return _tabnetconfRepository ?? (_tabnetconfRepository = new TabnetconfRepository(Context)); }
        }

        private IPrioridadRepository _prioridadRepository;
        public IPrioridadRepository PrioridadRepository
        {
            get { return _prioridadRepository ?? (_prioridadRepository = new PrioridadRepository(Context)); }
        }

        private IMultconfRepository _multconfRepository;
        public IMultconfRepository MultconfRepository
        {
            get { return _multconfRepository ?? (_multconfRepository = new MultconfRepository(Context)); }
        }

        private IVariablesRepository _variablesRepository;
        public IVariablesRepository VariablesRepository
        {
            get { return _variablesRepository ?? (_variablesRepository = new VariablesRepository(Context)); }
        }

        private IRepository<userconf> _userconfRepository;
        /// <summary>
        /// Repository para acceder a los datos de la tabla userconf
        /// </summary>
        public IRepository<userconf> UserconfRepository
        {
            // Uses the generic Repository<userconf>, so only the base repository operations are
            // available for this table.
            get { return _userconfRepository ?? (_userconfRepository = new Repository<userconf>(Context)); }
        }

        /// <summary>
        /// Repository para acceder a los datos de la tabla grupos
        /// </summary>
        private IGruposRepository _gruposRepository;
        public IGruposRepository GruposRepository
        {
            get { return _gruposRepository ?? (_gruposRepository = new GruposRepository(Context)); }
        }

        private ITabrelnetRepository _tabrelnetRepository;
        public ITabrelnetRepository TabrelnetRepository
        {
            // TabrelnetRepsository is the concrete class behind ITabrelnetRepository, spelled as
            // it stands.
            get { return _tabrelnetRepository ?? (_tabrelnetRepository = new TabrelnetRepsository(Context)); }
        }

        private ITabrelRepository _tabrelRepository;
        public ITabrelRepository TabrelRepository
        {
            // TabrelRepsository backs ITabrelRepository in the same way.
            get { return _tabrelRepository ?? (_tabrelRepository = new TabrelRepsository(Context)); }
        }

        private ITabrelconfRepository _tabrelconfRepository;
        public ITabrelconfRepository TabrelconfRepository
        {
            get { return _tabrelconfRepository ?? (_tabrelconfRepository = new TabrelconfRepository(Context)); }
        }

        private IEmpexcluRepository _empexcluRepository;
        /// <summary>
        /// Repository para acceder a los datos de la tabla Empexclu
        /// </summary>
        public IEmpexcluRepository EmpexcluRepository
        {
            // Shares the context with the other repositories, so a Clear on EmpexcluRepository
            // removes rows only once the context saves.
            get { return _empexcluRepository ?? (_empexcluRepository = new EmpexcluRepository(Context)); }
        }

        private ILog_comoffRepository _log_comoffRepository;
        /// <summary>
        /// Repository para acceder a los datos de la tabla Log_Comoff
        /// </summary>
        public ILog_comoffRepository Log_comoffRepository
        {
            get { return _log_comoffRepository ?? (_log_comoffRepository = new Log_comoffRepository(Context)); }
        }

        #endregion

        #region Contructor
        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public OfflineUnitOfWork() : base(nameConnectionString, dataBaseName, sampleData, metadata)
        {
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Método para crear el context: OFFLINEEntities, con la cadena de conexión del DbConnection que se le pasa por parámetro.
        /// </summary>
        /// <param name="connection">Conexión que se utilizará</param>
        /// <returns>OFFLINEEntities, entidad.</returns>
        protected override OFFLINEEntities CreateContext(DbConnection connection)
        {
            // The false argument, if OFFLINEEntities passes it to DbContext as
            // contextOwnsConnection, leaves the supplied connection open after the context is
            // disposed, so its owner must close it.
            return new OFFLINEEntities(connection, false);
        }

        /// <summary>
        /// Método para crear el context: OFFLINEEntities, con la cadena de conexión del web.config.
        /// </summary>
        /// <returns>OFFLINEEntities, entidad.</returns>
        protected override OFFLINEEntities CreateContext()
        {
            // Builds the context from the base class's ConnectionString instead of a supplied
            // connection.
            return new OFFLINEEntities(ConnectionString);
        }

        /// <summary>
        /// método que asigna el alias de una base de datos
        /// </summary>
        /// <param name="dataBase">base de datos</param>
        /// <returns>alias base de datos</returns>
        protected override string GetCatalogo(string dataBase)
        {
            //recuperamos las bases de datos
            if (!DB._oAliasDB.ContainsKey(dataBase))
            {
                // Reads NOM_CONEX from the COMUNES MODULOS row whose NOMBRE equals dataBase. For
                // example, 'OFFLINE' with NOM_CONEX 'OffData' is stored as '[OffData].dbo.'.
                string BDComunes = DB.SQLValor("MODULOS", "NOMBRE", dataBase, "NOM_CONEX", "COMUNES").ToString();
                if (BDComunes != null)
                {
                    // Uses the same alias form as OfflineDA.ValidarVariablesPreexistentes, so
                    // whichever runs first registers the alias and the other finds the key already
                    // present.
                    DB._oAliasDB.Add(dataBase, "[" + BDComunes + "]" + ".dbo.");
                }
            }
            // The base lookup runs whether or not an alias was added above.
            return base.GetCatalogo(dataBase);
        }
        #endregion
    }
}

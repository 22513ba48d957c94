/*
 * Hosts the data sync and backup app services and keeps the adapter's single Config in the object
 * store under a fixed domain and key. Both services are created in the constructor but only
 * initialised in OnInitialise, once the object store has been obtained; GetConfig and SaveConfig
 * use that store, so they work only after initialisation. The config is sanitized each time it is
 * read and again on save, where it is then validated and stamped with LastModified before it is
 * stored. Service lookups and the app service list expose the two services, and GetDataset maps
 * one DataSource onto a TordeTixDataset.
 */
namespace Sage.Data.Exchange.TordeTix
{
    using Newtonsoft.Json;
    using Properties;
    using System;
    using System.Collections.Generic;
    using Model;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// The app adapter which exposes app services, and manages config.
    /// </summary>
    [AppAdapter]
    public class TordeTixAppAdapter  : AppAdapter
    {
        #region Construction

        /// <summary>
        /// Initialises a new instance of the <see cref="TordeTixAppAdapter"/> class.
        /// </summary>
        public TordeTixAppAdapter()
        {
			// The services receive the adapter here and again through Initialise during
			// OnInitialise.
			_dataSyncAppService = new TordeTixDataSyncAppService(this);
			_backupAppService = new TordeTixBackupAppService(this);
		}

        #endregion

        #region Members

        /// <summary>
        /// The adapter identifier
        /// </summary>
        public const string AppAdapterId = "Sage.Data.Exchange.TordeTixAppAdapter";

        /// <summary>
        /// The object store domain.
        /// </summary>
        internal const string Domain = "TordeTixAppAdapter";

        /// <summary>
        /// The configuration
        /// </summary>
        internal const string KeyConfig = "Config";

        private TordeTixDataSyncAppService _dataSyncAppService;
        private TordeTixBackupAppService _backupAppService;
        /// <summary>
        /// Null until OnInitialise runs; any config access before that throws.
        /// </summary>
        private IObjectStore _objectStore;

        #endregion

        #region Methods

        /// <summary>
        /// Retrieves configuration.
        /// </summary>
        /// <returns>The configuration.</returns>
        public Config GetConfig()
        {
            Config config;
            // A missing entry yields null rather than an empty Config, so callers must handle
            // null.
            if (!_objectStore.TryGetValue(Domain, KeyConfig, out config))
                config = null;
            // Sanitizing on read means a stored value is cleaned the same way as one passed to
            // SaveConfig.
            if (config != null)
                config.Sanitize();
            return config;
        }

        /// <summary>
        /// Saves configuration.
        /// </summary>
        /// <param name="config">The configuration.</param>
        public void SaveConfig(Config config)
        {
            // A null config throws here. The order matters: the config is cleaned first, then
            // validation may throw so nothing is stored, and only a valid config is stamped and
            // written.
            config.Sanitize();
            ValidateConfig(config);
            // Local time is stamped here; the JSON provider compares this value later to reject
            // writes based on a stale read.
            config.LastModified = DateTime.Now;
            _objectStore.SetValue(Domain, KeyConfig, config);
        }

        /// <summary>
        /// Initialises the adapter.
        /// </summary>
        protected override void OnInitialise()
        {
            base.OnInitialise();
            // The store must be obtained before the services are initialised, in case they read
            // the config during their own start-up.
            _objectStore = GetService<IObjectStore>();
            _dataSyncAppService.Initialise(this);
			_backupAppService.Initialise(this);
		}

        /// <summary>
        /// Uninitialises the adapter.
        /// </summary>
        protected override void OnUninitialise()
        {
            base.OnUninitialise();
            _dataSyncAppService.Uninitialise();
			_backupAppService.Uninitialise();
		}

        /// <inheritdoc />
        protected override TService OnGetService<TService>()
        {
            // Matches when TService is the service interface or a type derived from it; the as
            // cast returns null if the service is not of that exact requested type.
            if (typeof(IDataSyncAppService).IsAssignableFrom(typeof(TService)))
                return _dataSyncAppService as TService;
            else if (typeof(IBackupAppService).IsAssignableFrom(typeof(TService)))
                return _backupAppService as TService;
            return base.OnGetService<TService>();
        }

        /// <inheritdoc />
        protected override string OnGetDescription()
        {
            return Resources.AdapterDescription;
        }

        /// <inheritdoc />
        protected override string OnGetId()
        {
            return AppAdapterId;
        }

        /// <inheritdoc />
        protected override string OnGetName()
        {
            return Resources.AdapterName;
        }

        /// <inheritdoc />
        protected override IEnumerable<IAutoUpdateProductDetails> OnGetAutoUpdateProducts()
        {
            // Declares a single update product, with this assembly's location as its key file.
            var products = new List<IAutoUpdateProductDetails>();
            products.Add(new AutoUpdateProductDetails
            {
                ProductName = "Sage Overdrive TordeTix App Adapter",
                ProductCode = "Sage.Global.Overdrive.TordeTixAppAdapter",
                KeyFilePath = Assembly.GetExecutingAssembly().Location,
                Culture = "es-ES"
            });
            return products;
        }

        /// <summary>
        /// Gets the collection of persistent scheduled tasks, which perform various maintenance cleanup activities.
        /// </summary>
        /// <returns></returns>
        protected override IEnumerable<IPersistentScheduledTask> OnGetPersistentScheduledTasks()
        {
            // Base tasks come first, then the data sync tasks, then the backup tasks.
            var tasks = new List<IPersistentScheduledTask>();
            tasks.AddRange(base.OnGetPersistentScheduledTasks());
            tasks.AddRange(_dataSyncAppService.GetPersistentScheduledTasks());
			tasks.AddRange(_backupAppService.GetPersistentScheduledTasks());
            return tasks;
        }

        /// <inheritdoc />
        protected override IEnumerable<IAppService> OnGetAppServices()
        {
            // Union drops duplicates, so a service that the base list already holds is not listed
            // twice.
            return base.OnGetAppServices().Union(new IAppService[] { _dataSyncAppService, _backupAppService });
        }

        private void ValidateConfig(Config config)
        {
            // Only a null DataSources is rejected; an empty array passes.
            if (config.DataSources == null)
                throw new InvalidOperationException(Resources.DataSourcesNotSpecified);
        }

        #endregion

        #region Utility

        /// <summary>
        /// get dataset from data source
        /// </summary>
        /// <param name="dataSource"></param>
        /// <returns></returns>
        public static IDataset GetDataset(DataSource dataSource)
        {
			// A null Path throws here because it is trimmed before the dataset is built; the Name
			// value is passed twice, and the Path is passed once as is and once trimmed and
			// upper-cased.
			return  new TordeTixDataset(dataSource.Path, true,
				dataSource.ServerInstance, dataSource.CompanyDatabase,
				dataSource.CommonDatabase, 1800,
				dataSource.ServerUserName, dataSource.ServerUserPwd,
				dataSource.Identifier, dataSource.Name, dataSource.Name,
				dataSource.Path.Trim().ToUpper(), dataSource.Identifier,
				dataSource.IsRoleEnabled)
			{
                IncludeDashboardWorkbooks = dataSource.IncludeDashboardWorkbooks,
                LicenseProvider = dataSource.LicensingProvider,
                LicenseProduct = dataSource.LicensingProduct,
                LicensingAttributes = dataSource.LicensingAttributes,
                OwnerEmailAddress = dataSource.OwnerEmailAddress,
                SDIDomain = dataSource.SDIDomain
            };
        }

        #endregion
    }
}

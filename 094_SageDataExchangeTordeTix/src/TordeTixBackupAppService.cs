using System.Collections.Generic;
using System.Linq;
using Sage.Data.Exchange.Model;
using Sage.Data.Exchange.Engine;
using System.Collections;

namespace Sage.Data.Exchange.TordeTix
{
    /// <summary>
    /// Presents the Cloud Backup Process as a platform service. Including hosting the service for independent processing as well as scheduled execution 
    /// via the Data Exchange Engine.
    /// </summary>
    public class TordeTixBackupAppService : BackupAppService
    {
        /// <summary>
        /// Gets or sets the processor that creates the backups for the datasets.
        /// </summary>
        private TordeTixBackupProcessor BackupProcesor { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TordeTixBackupAppService"/> class.
        /// </summary>
        /// <param name="appAdapter">The instance that exposes the operations and information to support the processing of Cloud Backup
        /// configurations for Sage 50cES source datasets to the Cloud Backup destination.</param>
        public TordeTixBackupAppService(TordeTixAppAdapter appAdapter) : base(appAdapter)
        {
            // The processor is created once per service and handed this service, so every backup
            // run shares the same processor instance.
            BackupProcesor = new TordeTixBackupProcessor(this);
        }

        /// <summary>
        /// Gets the AppAdapter as a TordeTixAppAdapter instance.
        /// </summary>
        protected TordeTixAppAdapter MyAppAdapter { get { return AppAdapter as TordeTixAppAdapter; } }

        /// <inheritdoc />
        protected override IBackupProcessor OnGetBackupProcessor()
        {
            return BackupProcesor;
        }

        /// <inheritdoc />
        protected override List<string> OnToNotificationAddresses(IDataset dataset)
        {
            // First throws when no data source matches the dataset identifier, so the dataset must
            // come from the current config.
            var result = GetConfig().DataSources.First(ds => ds.Identifier == dataset.Identifier).ToNotificationAddresses;
            // A data source with no addresses yields an empty list rather than null, so callers
            // can enumerate without checks.
            return result ?? new List<string>();
        }

        /// <inheritdoc />
        protected override List<string> OnCcNotificationAddresses(IDataset dataset)
        {
            // Same rule as the To addresses: First throws on an unknown identifier, and null
            // becomes an empty list.
            var result = GetConfig().DataSources.First(ds => ds.Identifier == dataset.Identifier).CcNotificationAddresses;
            return result ?? new List<string>();
        }

        /// <inheritdoc />        
        protected override IEnumerable<IDataset> OnGetDatasets()
        {
            List<IDataset> datasets = new List<IDataset>();

            var config = GetConfig();
            // Nothing in the loop sets this flag, so SaveConfig below is reached only if code here
            // is added that changes the config.
            var configChanged = false;

            // A null config yields an empty dataset list instead of an exception.
            if (config != null)
            {
               
                // loop through each dataset
                foreach (var source in config.DataSources)
                {
                    // Only named sources with cloud backup switched on become datasets; unnamed or
                    // disabled ones are skipped.
                    if (!string.IsNullOrEmpty(source.Name) && source.UseCloudBackup)
                    {
                        // The as cast gives null if the adapter returns another dataset type, and
                        // the next line would then throw.
                        var dataset = TordeTixAppAdapter.GetDataset(source) as TordeTixDataset;
                        dataset.TemporalBackupFilenames = source.CloudBackupTemporalFilenames;
                        datasets.Add(dataset);
                    }
                }

                // save off any config changes
                if (configChanged)
                    this.MyAppAdapter.SaveConfig(config);
            }

            return datasets;
        }

        /// <inheritdoc/>
        protected override string OnGetDescription()
        {
            return "Servicio de Cloud Backup para Sage OverDrive en Sage 50 ES.";
        }

        /// <inheritdoc/>
        protected override string OnGetId()
        {
            return "Sage.Data.Exchange.TordeTixBackupAppService";
        }

        /// <inheritdoc/>
        protected override string OnGetName()
        {
            return "TordeTix Backup Adapter";
        }

        /// <inheritdoc/>
        protected override string OnGetConnectivityAdapter(IDataset dataset)
        {
            // First throws when the dataset identifier is not in the config's data sources.
            return GetConfig().DataSources.First(ds => ds.Identifier == dataset.Identifier).CloudBackupConnectivityAdapter;
        }

        /// <summary>
        /// Gets the association configuration for which Data Sources should backup to the Cloud.
        /// </summary>
        /// <returns>An instance of the Config that links source datasets with their Cloud Backup setup.</returns>
        public Config GetConfig()
        {
            return this.MyAppAdapter.GetConfig();
        }

        protected override IEnumerable<IPersistentScheduledTask> OnGetPersistentScheduledTasks()
        {
            var result = new List<IPersistentScheduledTask>();
            // Base tasks come first, then the per-dataset backup tasks are appended after them.
            result.AddRange(base.OnGetPersistentScheduledTasks());
            
            var config = this.MyAppAdapter.GetConfig();
            foreach(var ds in GetDatasets())
            { 
               // FirstOrDefault can give null here; GetDatasets only returns configured sources,
               // but the config is read again, so a change between the two reads would make
               // dataSource null.
               var dataSource = config.DataSources.FirstOrDefault(x => x.Identifier == ds.Identifier);
               result.AddRange(GetDataBackupTasks(ds, dataSource.ScheduledBackups));
            }
           
            return result;
            
        }

    }
}

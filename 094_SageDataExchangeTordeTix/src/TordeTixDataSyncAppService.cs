/*
 * Exposes the TordeTix data sources in the adapter's configuration as data sync datasets, and
 * turns each one into one or more persistent DataSync refresh tasks. The constructor creates an
 * extractor and a verb writer, and both are given this service. OnInitialise must run before
 * either is used, because it is what loads their queries and verb types. Datasets come from data
 * sources that have a name and are marked for data exchange. Refresh tasks are built per dataset
 * from the matching data source's interval, start time and optional per-scope intervals. Each task
 * carries its dataset identifier, connectivity adapter and tag filters as key/value properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sage.Data.Exchange.Model;

namespace Sage.Data.Exchange.TordeTix
{
    /// <summary>
    /// TordeTix data sync service.
    /// An IDataSyncAppService that extracts data from TordeTix
    /// </summary>
    public class TordeTixDataSyncAppService : DataSyncAppService
    {
        #region members
        /// <summary>
        /// Concrete adapter, used to read the TordeTix configuration and to save it.
        /// </summary>
        private TordeTixAppAdapter _appAdapter;
        private readonly TordeTixDataSyncExtractor _extractor;
        private readonly TordeTixDataSyncVerbWriter _verbWriter;
        private IObjectStore _objectStore;
        
        /// <summary>
        /// Keys written into each task's AdditionalProperties; the required-tag, tag and notTag
        /// keys can appear several times in one task, once per tag.
        /// </summary>
        const string ConnectivityAdapterKey = "connectivityAdapter";
        const string RequiredTagKey = "requiredTag";
        const string OptionalTagKey = "tag";
        const string OptionalNotTagKey = "notTag";

        #endregion

        #region constructors

        /// <summary>
        /// Both helpers are created here but hold nothing until OnInitialise calls their Initialise
        /// methods.
        /// </summary>
        public TordeTixDataSyncAppService(TordeTixAppAdapter appAdapter) : base(appAdapter)
        {
            _appAdapter = appAdapter;
            _extractor = new TordeTixDataSyncExtractor(this);
            _verbWriter = new TordeTixDataSyncVerbWriter(this);
        }
        #endregion

        #region Overrides of IAppService
        /// <summary>
        /// Overrides OnGetId with the same name to called when the IDataSyncAppService Id is required.
        /// </summary>
        /// <returns></returns>
        protected override string OnGetId()
        {
            return "Sage.Data.Exchange.TordeTixDataSyncAppService";
        }

        /// <summary>
        /// Overrides OnGetName with the same name to called when the IDataSyncAppService Name is required.
        /// </summary>
        /// <returns></returns>
        protected override string OnGetName()
        {
            return "TordeTix Data Sync App Service";
        }

        /// <summary>
        /// Overrides OnGetDescription with the same name to called when the IDataSyncAppService
        /// Description is required.
        /// </summary>
        /// <returns></returns>
        protected override string OnGetDescription()
        {
            return "TordeTix data sync service for Sage Over Drive.";
        }

        /// <summary>
        /// Overrides OnGetExtractor with the same name to called when the IDataSyncExtractor, which
        /// allows the app service to extract properties, is required.
        /// </summary>
        /// <returns></returns>
        protected override IDataSyncExtractor OnGetExtractor()
        {
            return _extractor;
        }

        /// <summary>
        /// Overrides OnGetVerbWriter with the same name to called when the IDataSyncVerbWriter, which
        /// allows the app service to write verb results, is required.
        /// </summary>
        /// <returns></returns>
        protected override IDataSyncVerbWriter OnGetVerbWriter()
        {
            return _verbWriter;
        }

        #endregion
        #region Overrides of DataSyncAppService
        /// <summary>
        /// Overrides OnGetCapabilities with the same name to called when the IDataSyncAppService
        /// Capabilities are required.
        /// </summary>
        protected override AdapterCapabilities OnGetCapabilities()
        {
            return AdapterCapabilities.Database;
        }

        public Config GetConfig()
        {
            return _appAdapter.GetConfig();
        }

        /// <summary>
        /// Keeps the scheduler in step with one dataset's refresh settings. A zero interval or a
        /// missing start time removes any existing task; otherwise the task is created, or the
        /// stored one is updated. Stored tasks are matched by adapter id and the name of the
        /// freshly built task, so that name decides which stored task is touched.
        /// </summary>
        protected override void UpdateDataRefreshTask(IDataset dataset, TimeSpan interval, DateTime? startTime)
        {            
            var scheduler = GetService<IPersistentTaskScheduler>();
            var task = GetDataRefreshTask(dataset, interval, startTime);

            var existingTask = scheduler.Get(task.AppAdapter, task.Name);
            // Example: a zero interval with a start time deletes, and a one-hour interval with no
            // start time also deletes; only a non-zero interval plus a start time keeps a task.
            if ((interval.Equals(TimeSpan.Zero) || !startTime.HasValue))
            {
                if (existingTask != null)
                    scheduler.Delete(existingTask.Id);
            }
            else
            {
                if (existingTask == null)
                    scheduler.Create(task);
                else
                {
                    // The freshly built task's values are copied onto the stored instance, and
                    // that stored instance is the one passed to Update.
                    existingTask.ApplyChanges(task);
                    scheduler.Update(existingTask);
                }
            }
        }
        #endregion

        #region Overrides of DataSyncService
        /// <summary>
        /// Overrides OnGetDatasets with the same name to obtain the collection of IDataset supported by
        /// this IDataSyncAppService.
        /// </summary>
        /// <returns></returns>
        protected override IEnumerable<IDataset> OnGetDatasets()
        {
            // With no configuration the result is an empty list.
            var results = new List<IDataset>();
            var config = this.GetConfig();
            var saveConfig = false;
            if (config != null)
            {
                foreach(var dataSource in config.DataSources)
                {                                        
                    // Data sources without a name, or not marked for data exchange, get no dataset
                    // and so no refresh task from OnGetPersistentScheduledTasks.
                    if (!string.IsNullOrEmpty(dataSource.Name))
                    {
                        if (dataSource.UseDataExchange)
                        {
                            TordeTixDataset dataSet = TordeTixAppAdapter.GetDataset(dataSource) as TordeTixDataset;
                            results.Add(dataSet);
                        }
                    }
                }
                if (saveConfig) 
                {
                    this._appAdapter.SaveConfig(config);
                }
            }
            return results;
        }

        #endregion

        /// <summary>
        /// Matches the dataset to a configured data source by identifier; First throws when none
        /// matches, so every dataset passed here must come from the current config.
        /// </summary>
        protected override string OnGetConnectivityAdapter(IDataset dataset)
        {
            var dataSources = GetConfig().DataSources;
            return dataSources.First(ds => ds.Identifier == dataset.Identifier).DataSyncConnectivityAdapter;
        }

        /// <summary>
        /// Overrides OnInitialise with the same name to be called when this appservice is initialised.
        /// </summary>
        protected override void OnInitialise()
        {            
            // Base initialisation runs first; then the object store is fetched and the extractor
            // and verb writer load their queries and verb types.
            base.OnInitialise();
            _objectStore = GetService<IObjectStore>();
            _extractor.Initialise();
            _verbWriter.Initialise();            
        }

        /// <summary>
        /// Base tasks come first, then the tasks for each dataset. A data source with at least one
        /// personalized interval yields one task per scope plus a catch-all task; otherwise it
        /// yields a single task.
        /// </summary>
        protected override IEnumerable<IPersistentScheduledTask> OnGetPersistentScheduledTasks()
        {
            var results = new List<IPersistentScheduledTask>();
            results.AddRange(base.OnGetPersistentScheduledTasks());
            
            Config config = GetConfig();
            foreach (IDataset dataset in GetDatasets())
            {
                DataSource dataSource = config.DataSources.FirstOrDefault(x => x.Identifier == dataset.Identifier);
                if (dataSource.PersonalizedRefreshIntervals != null && dataSource.PersonalizedRefreshIntervals.Count > 0)
                {
                    results.AddRange(GetMultipleDataRefreshTasks(dataset, dataSource));
                }
                else
                    results.Add(GetDataRefreshTask(dataset, dataSource));
            }

            return results;
        }

        /// <summary>
        /// Single task for a data source without personalized intervals: no tag or notTag filters,
        /// and only a required tag when the connectivity adapter is Sdi.
        /// </summary>
        protected virtual IPersistentScheduledTask GetDataRefreshTask(IDataset dataset, DataSource dataSource)
        {
            var connectivityAdapter = GetConnectivityAdapter(dataset);
            var tags = new List<string>();
            // For the Sdi adapter the required tag is the data source's SDIDomain, or "sdi" when
            // that domain is blank or whitespace; any other adapter gets no required tag.
            if (connectivityAdapter == "Sage.Data.Exchange.Sdi")
            {
                if (string.IsNullOrWhiteSpace(dataSource.SDIDomain))
                {
                    tags.Add("sdi");
                }
                else
                { 
                    tags.Add(dataSource.SDIDomain);
                }                    
            }
            return GetDataRefreshTask(dataset, dataSource.DataRefreshInterval, dataSource.DataRefreshStart, connectivityAdapter, tags);
        }

        /// <summary>
        /// Builds one task per personalized interval key plus a final task for everything else.
        /// Example with a 10:00 start and keys "a" then "b": task "#a" runs on a's interval from
        /// 09:45 with tag a, and task "#b" runs from 09:30 with tag b. The last task keeps the base
        /// interval and the 10:00 start, and carries notTag a and notTag b. Each scoped task starts
        /// 15 minutes before the previous one, in the order the keys are enumerated.
        /// </summary>
        protected virtual IPersistentScheduledTask[] GetMultipleDataRefreshTasks(IDataset dataset, DataSource dataSource)
        {
            var connectivityAdapter = GetConnectivityAdapter(dataset);
            var tags = new List<string>();
            var results = new List<IPersistentScheduledTask>();
            if (connectivityAdapter == "Sage.Data.Exchange.Sdi")
            {
                if (string.IsNullOrWhiteSpace(dataSource.SDIDomain))
                {
                    tags.Add("sdi");
                }
                else
                {
                    tags.Add(dataSource.SDIDomain);
                }
            }            
            // Gathers every scope key so the final task can exclude all of them.
            var noIncludedTags = new List<string>();
            int aux = 1;
            var taskStart = dataSource.DataRefreshStart;
            if (taskStart.HasValue)
            {
                taskStart.Value.AddMinutes(-15);
            }
            foreach (var key in dataSource.PersonalizedRefreshIntervals.Keys)
            {
                // Each offset is taken from the configured start, not from the previous task; a
                // missing start stays null.
                var dateStart = dataSource.DataRefreshStart;
                if (dateStart.HasValue)
                    dateStart = dateStart.Value.AddMinutes(-15*aux);
                aux++;
                results.Add(GetDataRefreshTask(dataset, dataSource.PersonalizedRefreshIntervals[key], dateStart, connectivityAdapter, tags, new[] { key }, null));
                noIncludedTags.Add(key);
            }
            // No include tags are passed, so this task keeps the plain job name with no scope
            // suffix.
            results.Add(GetDataRefreshTask(dataset, dataSource.DataRefreshInterval, dataSource.DataRefreshStart, connectivityAdapter, tags, null, noIncludedTags));
            return results.ToArray();
        }

        #region OverLoad

        /// <summary>
        /// Assembles the task properties: the dataset identifier, the connectivity adapter, one
        /// requiredTag per required tag, one tag per include tag and one notTag per exclude tag.
        /// Include tags also form the scope suffix. Example: ["x","y"] gives "x,y", so the name
        /// becomes the job name plus "#x,y" and the description ends with " Scopes: x,y". Without
        /// include tags, neither the name nor the description gets a suffix.
        /// </summary>
        protected virtual IPersistentScheduledTask GetDataRefreshTask(IDataset dataset, TimeSpan interval, DateTime? startTime, string connectivityAdapterId, IEnumerable<string> requiredTags, IEnumerable<string> optionalIncludeTags, IEnumerable<string> optionalNotIncludeTags)
        {
            // A list of pairs rather than a dictionary, because the tag keys repeat once per tag.
            var properties = new List<KeyValuePair<string, object>>();
            properties.Add(new KeyValuePair<string, object>("dataset", dataset.Identifier));
            if (connectivityAdapterId != null)
            {
                properties.RemoveAll(pair => pair.Key == ConnectivityAdapterKey);
                properties.Add(new KeyValuePair<string, object>(ConnectivityAdapterKey, connectivityAdapterId));
            }
            if (requiredTags != null)
            {
                foreach (string tag in requiredTags)
                {
                    properties.Add(new KeyValuePair<string, object>(RequiredTagKey, tag));
                }
            }

            string taskName = "";
            if (optionalIncludeTags != null)
            {
                foreach (string tag in optionalIncludeTags)
                {
                    properties.Add(new KeyValuePair<string, object>(OptionalTagKey, tag));
                    taskName += tag + ",";
                }
                // Drops the trailing comma left by the loop, so "x,y," becomes "x,y".
                taskName = taskName.Remove(taskName.Length - 1);
            }

            if (optionalNotIncludeTags != null)
            {
                foreach (string tag in optionalNotIncludeTags)
                {
                    properties.Add(new KeyValuePair<string, object>(OptionalNotTagKey, tag));
                }
            }
            return new PersistentScheduledTask()
            {
                Name = StandardJobNames.GetDataSyncJobName(dataset.Identifier) + ((String.IsNullOrWhiteSpace(taskName)) ? "" : "#") + taskName,
                Description = GetDataRefreshTaskDescription(dataset) + ((String.IsNullOrWhiteSpace(taskName)) ? "" : " Scopes: ") + taskName,
                TimePeriod = interval,
                TimeToStart = startTime,
                AppAdapter = AppAdapter.Id,
                EngineType = "DataSync",
                Operation = "Run",
                Status = PersistentScheduledTaskStatus.Scheduled,
                AdditionalProperties = properties
            };
        }

        #endregion
    }
}

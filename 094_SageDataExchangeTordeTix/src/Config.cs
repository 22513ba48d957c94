namespace Sage.Data.Exchange.TordeTix
{
	using Newtonsoft.Json;
	using System;
	using Sage.Data.Exchange.Model;
	using Sage.Core.Common.Validation;

	/// <summary>
	/// The TordeTix app adapter configuration.
	/// </summary>
	public class Config
	{
		/// <summary>
		/// Initialises a new instance of the <see cref="Config"/> class.
		/// </summary>
		public Config()
		{
		}

		/// <summary>
		/// Gets or sets the datasources.
		/// </summary>
		[JsonProperty("dataSources")]
		public DataSource[] DataSources { get; set; }

        /// <summary>
        /// Gets or sets the last modified datetime.
        /// </summary>
        [JsonProperty("lastModified")]
        public DateTime? LastModified { get; set; }

        /// <summary>
        /// Remove properties which are invalid.
        /// </summary>
        public void Sanitize()
        {
            // A null DataSources is left as is; SaveConfig rejects it afterwards in
            // ValidateConfig.
            if (DataSources != null)
            {
                foreach (var ds in DataSources)
                {
                    ds.Sanitize();
                }
            }
        }
	}

    /// <summary>
    /// Datasource settings
    /// </summary>
    public class DataSource
    {
        /// <summary>
        /// Initialises a new instance of the <see cref="DataSource"/> class.
        /// </summary>
        public DataSource()
        {
            // Defaults to 60 minutes when the JSON does not set dataRefreshInterval.
            DataRefreshInterval = TimeSpan.FromMinutes(60);
        }

        /// <summary>
        /// The datasource identifier.
        /// </summary>
        [JsonProperty("identifier")]
        public string Identifier { get; set; }

        /// <summary>
        /// The datasource name.
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// The datasource path.
        /// </summary>
        [JsonProperty("path")]
        public string Path { get; set; }

        /// <summary>
        /// The datasource server instance host name (or computer name);
        /// </summary>
        [JsonProperty("serverInstance")]
        public string ServerInstance { get; set; }

        /// <summary>
        /// The datasource company database.
        /// </summary>
        [JsonProperty("companyDatabase")]
        public string CompanyDatabase { get; set; }

        /// <summary>
        /// The datasource common database.
        /// </summary>
        [JsonProperty("commonDatabase")]
        public string CommonDatabase { get; set; }

		/// <summary>
		/// The datasource server user name
		/// </summary>
		[JsonProperty("serverUserName")]
		public string ServerUserName { get; set; }

		/// <summary>
		/// The datasource server user password
		/// </summary>
		[JsonProperty("serverUserPwd")]
		public string ServerUserPwd { get; set; }

		/// <summary>
		/// Indicates if the datasource for must be monitoring by DataExchange.
		/// </summary>
		[JsonProperty("useDataExchange")]
        public bool UseDataExchange { get; set; }

        /// <summary>
        /// The WebJS connector endpoint
        /// </summary>
        [JsonProperty("dataExchangeConnectivityAdapter")]
        public string DataSyncConnectivityAdapter { get; set; }

		/// <summary>
		/// Indicates if the datasource for must be using cloud backup at every request
		/// </summary>
		[JsonProperty("useCloudBackup")]
		public bool UseCloudBackup { get; set; }

		/// <summary>
		/// The WebJS cloud backup connector endpoint
        /// </summary>
        [JsonProperty("cloudBackupConnectivityAdapter")]
        public string CloudBackupConnectivityAdapter { get; set; }

        /// <summary>
        /// Minimum time between server checks for new data
        /// </summary>
        [JsonProperty("dataRefreshInterval")]
        public TimeSpan DataRefreshInterval { get; set; }

		/// <summary>
		/// Next time to start the dataset load
		/// </summary>
		[JsonProperty("dataRefreshStart")]
		public DateTime? DataRefreshStart { get; set; }

		[JsonProperty("ScheduledBackups")]
		public PlatformTaskSchedule[] ScheduledBackups { get; set; }

		/// <summary>
		/// The Cloud Backup Notification destiny email address
		/// </summary>	
		[JsonProperty("toNotificationAddress")]
		public System.Collections.Generic.List<string> ToNotificationAddresses { get; set; }

		/// <summary>
		/// The Cloud Backup Notification Carbon-Copy email address
		/// </summary>	
		[JsonProperty("ccNotificationAddress")]
		public System.Collections.Generic.List<string> CcNotificationAddresses { get; set; }

		[JsonProperty("cloudBackupTemporalFilenames")]
		public System.Collections.Generic.List<string> CloudBackupTemporalFilenames { get; set; }

		[JsonProperty("includeDashboardWorkbooks")]
		public bool IncludeDashboardWorkbooks { get; set; }

		[JsonProperty("licensingAttributes")]
		public System.Collections.Generic.Dictionary<string, string> LicensingAttributes { get; set; }

		[JsonProperty("licensingProduct")]
		public string LicensingProduct { get; set; }


		[JsonProperty("licensingProvider")]
		public string LicensingProvider { get; set; }

		[JsonProperty("ownerEmailAddress")]
		public string OwnerEmailAddress { get; set; }

		[JsonProperty("personalizedRefreshIntervals")]
		public System.Collections.Generic.Dictionary<string, TimeSpan> PersonalizedRefreshIntervals { get; set; }

		[JsonProperty("isRoleEnabled")]
		public bool IsRoleEnabled { get; set; }

		[JsonProperty("SDIDomain")]
		public string SDIDomain { get; set; }

		/// <summary>
		/// Remove properties which are invalid.
		/// </summary>
		public void Sanitize()
        {
            // ServerUserPwd, the adapter endpoints and the email lists are not sanitised here;
            // only the fields below are changed.
            Identifier = StringHelper.ToSafeText(Identifier);
            Name = StringHelper.ToExtendedSafeText(Name);
            Path = StringHelper.ToSafeFilePath(Path);
            ServerInstance = StringHelper.ToSafeFilePath(ServerInstance);
            ServerUserName = StringHelper.ToSafeText(ServerUserName);
            CompanyDatabase = StringHelper.ToSafeText(CompanyDatabase);
            CommonDatabase = StringHelper.ToSafeText(CommonDatabase);
		}
    }

    /// <summary>
    /// Represents the result of a HQ async request through a Backup Pendingresult
    /// </summary>
    public class PendingVerbResult
    {
        public VerbState State { get; set; }
        public System.Collections.Generic.List<NotificationMessage> Messages { get; set; }

        public PendingVerbResult()
        {
            Messages = new System.Collections.Generic.List<NotificationMessage>();
        }

        /// <summary>
        /// "posttransaction" verbs always query the transaction status live and never read the
        /// store; other verbs return null when nothing is stored.
        /// </summary>
        public static PendingVerbResult Get(IObjectStore store, VerbDataContext context)
        {
            TordeTixDebugWritter.WriteDebugLine($"Entrando en Get Pending Result Verb. Tipo: {context.VerbType.Name}");
            if (context.VerbType.Name == "posttransaction")
            {
                TordeTixDebugWritter.WriteDebugLine($"Llamando a QueryTransactionStatusS50");
                PostTransactionVerb pt = new PostTransactionVerb();
                return pt.QueryTransactionStatusS50(context);
            }
            PendingVerbResult result;
            if (store.TryGetValue(GetDomain(context), GetKey(context), out result))
            {
                TordeTixDebugWritter.WriteDebugLine($"Devolviendo estado del Store");
                return result;
            }
            TordeTixDebugWritter.WriteDebugLine($"Devolviendo null");
            return null;
        }

        public void Set(IObjectStore store, VerbDataContext context)
        {
            store.SetValue(GetDomain(context), GetKey(context), this);
        }

        public static string GetDomain(VerbDataContext context)
        {
            return context.Dataset.Identifier;
        }

        public static string GetKey(VerbDataContext context)
        {
            // The key is unique per verb id within the dataset domain, so results from different
            // datasets cannot collide.
            return $"{typeof(PendingVerbResult).FullName}#{context.VerbId}";
        }

        public static void Delete(IObjectStore store, VerbDataContext context)
        {
            // Writing null is how the entry is deleted; Get then gets either no value or a null
            // result, and returns null in both cases.
            store.SetValue<PendingVerbResult>(GetDomain(context), GetKey(context), null);
        }
    }
}

using System.CodeDom.Compiler;
using System;
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData
{
    [OriginalName("managedDeviceMobileAppConfigurationDeviceSummarySingle")]
    public class ManagedDeviceMobileAppConfigurationDeviceSummarySingle : DataServiceQuerySingle<ManagedDeviceMobileAppConfigurationDeviceSummary>
    {
        #region Constructors
            public ManagedDeviceMobileAppConfigurationDeviceSummarySingle(DataServiceContext context, string path)
                : base(context, path) { }
    
            public ManagedDeviceMobileAppConfigurationDeviceSummarySingle(DataServiceContext context, string path, bool isComposable)
                : base(context, path, isComposable) { }
    
            public ManagedDeviceMobileAppConfigurationDeviceSummarySingle(DataServiceQuerySingle<ManagedDeviceMobileAppConfigurationDeviceSummary> query)
                : base(query) { }
        #endregion
    }
    /// <summary>
    /// There are no media properties defined for this entity.
    /// </summary>
    [Key("id")]
    [OriginalName("managedDeviceMobileAppConfigurationDeviceSummary")]
    public class ManagedDeviceMobileAppConfigurationDeviceSummary : Entity
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new ManagedDeviceMobileAppConfigurationDeviceSummary object.
        /// </summary>
        /// <param name="ID">Initial value of id.</param>
        /// <param name="pendingCount">Initial value of pendingCount.</param>
        /// <param name="notApplicableCount">Initial value of notApplicableCount.</param>
        /// <param name="successCount">Initial value of successCount.</param>
        /// <param name="errorCount">Initial value of errorCount.</param>
        /// <param name="failedCount">Initial value of failedCount.</param>
        /// <param name="lastUpdateDateTime">Initial value of lastUpdateDateTime.</param>
        /// <param name="configurationVersion">Initial value of configurationVersion.</param>
        public static ManagedDeviceMobileAppConfigurationDeviceSummary CreateManagedDeviceMobileAppConfigurationDeviceSummary(string ID, int pendingCount, int notApplicableCount, int successCount, int errorCount, int failedCount, global::System.DateTimeOffset lastUpdateDateTime, int configurationVersion)
        {
            return new ManagedDeviceMobileAppConfigurationDeviceSummary
            {
                Id = ID,
                PendingCount = pendingCount,
                NotApplicableCount = notApplicableCount,
                SuccessCount = successCount,
                ErrorCount = errorCount,
                FailedCount = failedCount,
                LastUpdateDateTime = lastUpdateDateTime,
                ConfigurationVersion = configurationVersion,
            };
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// There are no comments for Property pendingCount in the schema.
        /// </summary>
        [OriginalName("pendingCount")]
        public int PendingCount
        {
            get
            {
                return this._PendingCount;
            }
            set
            {
                this._PendingCount = value;
                this.OnPropertyChanged("pendingCount");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private int _PendingCount;
    
        /// <summary>
        /// There are no comments for Property notApplicableCount in the schema.
        /// </summary>
        [OriginalName("notApplicableCount")]
        public int NotApplicableCount
        {
            get
            {
                return this._NotApplicableCount;
            }
            set
            {
                this._NotApplicableCount = value;
                this.OnPropertyChanged("notApplicableCount");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private int _NotApplicableCount;
    
        /// <summary>
        /// There are no comments for Property successCount in the schema.
        /// </summary>
        [OriginalName("successCount")]
        public int SuccessCount
        {
            get
            {
                return this._SuccessCount;
            }
            set
            {
                this._SuccessCount = value;
                this.OnPropertyChanged("successCount");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private int _SuccessCount;
    
        /// <summary>
        /// There are no comments for Property errorCount in the schema.
        /// </summary>
        [OriginalName("errorCount")]
        public int ErrorCount
        {
            get
            {
                return this._ErrorCount;
            }
            set
            {
                this._ErrorCount = value;
                this.OnPropertyChanged("errorCount");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private int _ErrorCount;
    
        /// <summary>
        /// There are no comments for Property failedCount in the schema.
        /// </summary>
        [OriginalName("failedCount")]
        public int FailedCount
        {
            get
            {
                return this._FailedCount;
            }
            set
            {
                this._FailedCount = value;
                this.OnPropertyChanged("failedCount");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private int _FailedCount;
    
        /// <summary>
        /// There are no comments for Property lastUpdateDateTime in the schema.
        /// </summary>
        [OriginalName("lastUpdateDateTime")]
        public global::System.DateTimeOffset LastUpdateDateTime
        {
            get
            {
                return this._LastUpdateDateTime;
            }
            set
            {
                this._LastUpdateDateTime = value;
                this.OnPropertyChanged("lastUpdateDateTime");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private global::System.DateTimeOffset _LastUpdateDateTime;
    
        /// <summary>
        /// There are no comments for Property configurationVersion in the schema.
        /// </summary>
        [OriginalName("configurationVersion")]
        public int ConfigurationVersion
        {
            get
            {
                return this._ConfigurationVersion;
            }
            set
            {
                this._ConfigurationVersion = value;
                this.OnPropertyChanged("configurationVersion");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private int _ConfigurationVersion;

        #endregion
    }
}

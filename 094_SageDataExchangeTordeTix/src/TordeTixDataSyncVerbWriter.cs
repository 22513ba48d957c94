using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Data.Odbc;
using System.Configuration;
using Sage.Data.Exchange.Model;
using Sage.Data.Exchange.SQL;
using Sage.Data.Exchange.TordeTix.Queries;



namespace Sage.Data.Exchange.TordeTix
{    
	public class TordeTixDataSyncVerbWriter : SQLVerbWriter<TordeTixDataSyncAppService>, IDataSyncVerbResultSource
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the Sage.Data.Exchange.TordeTix.TordeTixDataSyncVerbWriter class
        /// using the supplied TordeTix data sync app service.
        /// </summary>
        /// <param name="appService">defines the TordeTixDataSyncAppService for this VerbWriter</param>
        public TordeTixDataSyncVerbWriter(TordeTixDataSyncAppService appService) : base(appService)
        {
            _verbTypes = new List<IVerbType>();
        }

        #endregion
        #region members

        private List<IVerbType> _verbTypes;

        #endregion

        #region methods

        /// <summary>
        /// Initialise the VerbWriter from the appservice.
        /// Pre-Conditions: AppService.Load has been completed
        /// </summary>
        public void Initialise()
        {
            LoadVerbTypes();
        }
        #endregion
        #region helpers


        /// <summary>
        /// Loads all verb types from this assembly and all embedded resource verb types
        /// in this assembly (VerbTypes/).
        /// </summary>
        private void LoadVerbTypes()
        {
            // clear any stale verb types
            _verbTypes.Clear();
            string processVerb="";
            // ProcessVerbs is read only when the assembly's own .config file exists; if that file
            // has no ProcessVerbs setting, it is treated as absent.
            if (File.Exists(new Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).LocalPath + ".config"))
            {
                KeyValueConfigurationElement processVerbSetting = ConfigurationManager.OpenExeConfiguration(new Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).LocalPath).AppSettings.Settings["ProcessVerbs"];
                if (processVerbSetting != null)
                    processVerb = processVerbSetting.Value;
            }

            // Verb types load when the setting is absent, empty or "true" in any letter case; any
            // other value leaves no verb types.
            if (String.IsNullOrEmpty(processVerb) || processVerb.ToUpper() == "TRUE")
            {                
                LoadEmbeddedVerbTypes();
            }
        }


        /// <summary>
        /// Loads all verb types from this assemblies embedded resources (VerbTypes/).
        /// </summary>
        private void LoadEmbeddedVerbTypes()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            foreach (string resource in assembly.GetManifestResourceNames().Where(r => r.StartsWith("Sage.Data.Exchange.TordeTix.VerbTypes")))
            {
                JsonSQLVerbType verbType = null;
                Exception ex = null;
                try
                {
                    using (Stream stream = assembly.GetManifestResourceStream(resource))
                    {
                        // Verb types are loaded against AppService, so it must already be loaded,
                        // as Initialise's precondition says.
                        verbType = JsonSQLVerbType.LoadFrom(AppService, stream);
                    }
                }
                catch (Exception e)
                {
                    ex = e;
                }

                if (verbType != null)
                {
                    if (String.IsNullOrEmpty(verbType.Name))
                        Trace.TraceError("Unable to add verb type {0} as a name value is not present.", resource);
                    else
                        _verbTypes.Add(verbType);
                }
                else
                    Trace.TraceWarning("An error occurred whilst attempting to load verb type {0}.\nReason: {1}", resource, ((ex == null) ? "unknown" : ex.Message));
            }
        }

        #endregion
        #region overrides

        /// <summary>
        /// Provides all known IVerbType instances.
        /// Verbtypes must be loaded through Initialise
        /// </summary>
        protected override IEnumerable<IVerbType> OnGetVerbTypes()
        {
            return _verbTypes;
        }

        /// <summary>
        /// Reading a pending result also deletes it from the store, so a second call for the same
        /// context returns Unknown.
        /// </summary>
        public VerbState GetState(VerbDataContext context)
        {
            IObjectStore objectStore;
            TordeTixDebugWritter.WriteDebugLine("Entrando a GetState dentro del VerbWriter");
            objectStore = context.ServiceProvider.GetService<IObjectStore>();
            PendingVerbResult pendingVerbResult = PendingVerbResult.Get(objectStore, context);
            if (pendingVerbResult == null)
            {
                TordeTixDebugWritter.WriteDebugLine("Retornando Unknown en GetState dentro del VerbWriter por no encontrarlo en el store");
                return VerbState.Unknown;
            }
            PendingVerbResult.Delete(objectStore, context);
            // Stored messages are raised as an exception instead of returning the state; the store
            // entry is already gone by then.
            if (pendingVerbResult.Messages != null && pendingVerbResult.Messages.Count > 0)
                throw new VerbExecutionException(pendingVerbResult.Messages, false, null);
            return pendingVerbResult.State;
        }
        #endregion
    }
}

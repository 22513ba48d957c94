namespace Sage.O365Management.Classes.OData
{
    using System.Collections.Generic;
    using Microsoft.OData.Client;
    
    /// <summary>
    /// Extension methods for Sage.O365Management.Classes.
    /// </summary>
    public static partial class ExtensionMethods
    {
        #region termsAndConditions
        /// <summary>
        /// Gets the value of the entity cast to termsAndConditions
        /// </summary>
        public static TermsAndConditionsSingle CastToTermsAndConditions(this DataServiceQuerySingle<Entity> source)
        {
            // CastTo only composes a derived-type segment on the query. It does not check the type
            // of the entity on the server, so a mismatch shows up only when the query is run.
            DataServiceQuerySingle<TermsAndConditions> castQuery = source.CastTo<TermsAndConditions>();
            // GetPath(null) gives the path of the cast query itself, including the type segment
            // that CastTo appended, and the source's own context is passed on. The returned
            // wrapper therefore shares the caller's context, so its tracking and its settings
            // apply to any request made through it.
            return new TermsAndConditionsSingle(source.Context, castQuery.GetPath(null));
        }
        #endregion
        #region deviceConfigurations
        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.DeviceConfiguration specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static DeviceConfigurationSingle ByKey(this DataServiceQuery<DeviceConfiguration> source, Dictionary<string, object> keys)
        {
            // The key dictionary is formatted by the source's own context, so the key literals
            // follow that context's serialization settings. GetKeyPath then appends the formatted
            // key to the entity set's path. With OData key syntax, a set addressed as
            // deviceConfigurations with { "id", "abc" } becomes deviceConfigurations('abc').
            return new DeviceConfigurationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.DeviceConfiguration specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of Id</param>
        public static DeviceConfigurationSingle ByKey(this DataServiceQuery<DeviceConfiguration> source, string id)
        {
            // The key name "id" must match the key property name declared for this entity type in
            // the service model. A different spelling would produce a key segment that the service
            // does not recognise.
            Dictionary<string, object> keys = new Dictionary<string, object>{
                { "id", id }
            };
            // The single-id overload builds the same path as the dictionary overload above. Keep
            // both in step if key formatting changes, so that either call addresses the same
            // entity.
            return new DeviceConfigurationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets the value of the entity cast to DeviceConfiguration
        /// </summary>
        public static DeviceConfigurationSingle CastToDeviceConfiguration(this DataServiceQuerySingle<Entity> source)
        {
            // Casting from Entity lets a navigation typed to the base entity be narrowed to
            // DeviceConfiguration while still addressing the same resource path.
            DataServiceQuerySingle<DeviceConfiguration> castQuery = source.CastTo<DeviceConfiguration>();
            // The wrapper is built from the cast path, not the original one. Using source.GetPath
            // would drop the type segment and return members typed as DeviceConfiguration over an
            // untyped path.
            return new DeviceConfigurationSingle(source.Context, castQuery.GetPath(null));
        }
        #endregion
        #region deviceCompliancePolicies
        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.DeviceCompliancePolicy specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static DeviceCompliancePolicySingle ByKey(this DataServiceQuery<DeviceCompliancePolicy> source, Dictionary<string, object> keys)
        {
            // Same key composition as the other sets: the context formats the dictionary, and
            // GetKeyPath appends it to this set's path.
            return new DeviceCompliancePolicySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.DeviceCompliancePolicy specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of Id</param>
        public static DeviceCompliancePolicySingle ByKey(this DataServiceQuery<DeviceCompliancePolicy> source, string id)
        {
            // "id" is the key property name this entity type is expected to use in the service
            // model.
            Dictionary<string, object> keys = new Dictionary<string, object>{
                { "id", id }
            };
            // Both ByKey overloads for DeviceCompliancePolicy must yield identical paths for the
            // same id.
            return new DeviceCompliancePolicySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets the value of the entity cast to DeviceCompliancePolicy
        /// </summary>
        public static DeviceCompliancePolicySingle CastToDeviceCompliancePolicy(this DataServiceQuerySingle<Entity> source)
        {
            // This narrows an Entity-typed single query to DeviceCompliancePolicy. The check of
            // the actual type is left to the service when the query runs.
            DataServiceQuerySingle<DeviceCompliancePolicy> castQuery = source.CastTo<DeviceCompliancePolicy>();
            // The cast path and the original context are carried into the typed wrapper, so later
            // navigation continues from the cast segment.
            return new DeviceCompliancePolicySingle(source.Context, castQuery.GetPath(null));
        }
        #endregion
        #region softwareUpdateStatusSummary
        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.SoftwareUpdateStatusSummary specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static SoftwareUpdateStatusSummarySingle ByKey(this DataServiceQuery<SoftwareUpdateStatusSummary> source, Dictionary<string, object> keys)
        {
            // The dictionary overload allows a key made of several named parts. Each entry's name
            // has to be a key property of SoftwareUpdateStatusSummary.
            return new SoftwareUpdateStatusSummarySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.SoftwareUpdateStatusSummary specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of Id</param>
        public static SoftwareUpdateStatusSummarySingle ByKey(this DataServiceQuery<SoftwareUpdateStatusSummary> source, string id)
        {
            // A one-entry dictionary reuses the general key formatting instead of building the key
            // literal by hand, so quoting and escaping of the id stay with the context.
            Dictionary<string, object> keys = new Dictionary<string, object>{
                { "id", id }
            };
            // This resolves to the same path the dictionary overload produces for { "id", id }.
            return new SoftwareUpdateStatusSummarySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets the value of the entity cast to SoftwareUpdateStatusSummary
        /// </summary>
        public static SoftwareUpdateStatusSummarySingle CastToSoftwareUpdateStatusSummary(this DataServiceQuerySingle<Entity> source)
        {
            // This narrows an Entity-typed query to SoftwareUpdateStatusSummary by adding a type
            // segment.
            DataServiceQuerySingle<SoftwareUpdateStatusSummary> castQuery = source.CastTo<SoftwareUpdateStatusSummary>();
            // The wrapper keeps the source context so that requests through it share one client
            // state.
            return new SoftwareUpdateStatusSummarySingle(source.Context, castQuery.GetPath(null));
        }
        #endregion
        #region deviceCompliancePolicyDeviceStateSummary
        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.DeviceCompliancePolicyDeviceStateSummary specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static DeviceCompliancePolicyDeviceStateSummarySingle ByKey(this DataServiceQuery<DeviceCompliancePolicyDeviceStateSummary> source, Dictionary<string, object> keys)
        {
            // The key is formatted by the source context and appended to the
            // DeviceCompliancePolicyDeviceStateSummary set's path.
            return new DeviceCompliancePolicyDeviceStateSummarySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.DeviceCompliancePolicyDeviceStateSummary specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of Id</param>
        public static DeviceCompliancePolicyDeviceStateSummarySingle ByKey(this DataServiceQuery<DeviceCompliancePolicyDeviceStateSummary> source, string id)
        {
            // The key name must match the entity's declared key property, here "id".
            Dictionary<string, object> keys = new Dictionary<string, object>{
                { "id", id }
            };
            // This gives the same path as passing { "id", id } to the dictionary overload.
            return new DeviceCompliancePolicyDeviceStateSummarySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets the value of the entity cast to DeviceCompliancePolicyDeviceStateSummary
        /// </summary>
        public static DeviceCompliancePolicyDeviceStateSummarySingle CastToDeviceCompliancePolicyDeviceStateSummary(this DataServiceQuerySingle<Entity> source)
        {
            // The cast adds a type segment for DeviceCompliancePolicyDeviceStateSummary. The
            // entity's type is not verified on the client.
            DataServiceQuerySingle<DeviceCompliancePolicyDeviceStateSummary> castQuery = source.CastTo<DeviceCompliancePolicyDeviceStateSummary>();
            // The cast path, not the base path, becomes the wrapper's address.
            return new DeviceCompliancePolicyDeviceStateSummarySingle(source.Context, castQuery.GetPath(null));
        }
        #endregion
        #region deviceCompliancePolicySettingStateSummaries
        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.DeviceCompliancePolicySettingStateSummary specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static DeviceCompliancePolicySettingStateSummarySingle ByKey(this DataServiceQuery<DeviceCompliancePolicySettingStateSummary> source, Dictionary<string, object> keys)
        {
            // Dictionary entries become the key segment for
            // DeviceCompliancePolicySettingStateSummary. Their names must be key properties of
            // that type.
            return new DeviceCompliancePolicySettingStateSummarySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.DeviceCompliancePolicySettingStateSummary specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of Id</param>
        public static DeviceCompliancePolicySettingStateSummarySingle ByKey(this DataServiceQuery<DeviceCompliancePolicySettingStateSummary> source, string id)
        {
            // This is a single-key form; "id" must match the model's key name.
            Dictionary<string, object> keys = new Dictionary<string, object>{
                { "id", id }
            };
            // It builds the same path as the dictionary overload for this id.
            return new DeviceCompliancePolicySettingStateSummarySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets the value of the entity cast to DeviceCompliancePolicySettingStateSummary
        /// </summary>
        public static DeviceCompliancePolicySettingStateSummarySingle CastToDeviceCompliancePolicySettingStateSummary(this DataServiceQuerySingle<Entity> source)
        {
            // This narrows to DeviceCompliancePolicySettingStateSummary through a type segment on
            // the query path.
            DataServiceQuerySingle<DeviceCompliancePolicySettingStateSummary> castQuery = source.CastTo<DeviceCompliancePolicySettingStateSummary>();
            // The source context is reused so the typed wrapper shares the caller's client state.
            return new DeviceCompliancePolicySettingStateSummarySingle(source.Context, castQuery.GetPath(null));
        }
        #endregion
        #region deviceConfigurationDeviceStateSummaries
        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.DeviceConfigurationDeviceStateSummary specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static DeviceConfigurationDeviceStateSummarySingle ByKey(this DataServiceQuery<DeviceConfigurationDeviceStateSummary> source, Dictionary<string, object> keys)
        {
            // The key is formatted through the source context and appended to the
            // DeviceConfigurationDeviceStateSummary set's path.
            return new DeviceConfigurationDeviceStateSummarySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.DeviceConfigurationDeviceStateSummary specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of Id</param>
        public static DeviceConfigurationDeviceStateSummarySingle ByKey(this DataServiceQuery<DeviceConfigurationDeviceStateSummary> source, string id)
        {
            // "id" must match the declared key property of this entity type.
            Dictionary<string, object> keys = new Dictionary<string, object>{
                { "id", id }
            };
            // This is equivalent to the dictionary overload with a single "id" entry.
            return new DeviceConfigurationDeviceStateSummarySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets the value of the entity cast to DeviceConfigurationDeviceStateSummary
        /// </summary>
        public static DeviceConfigurationDeviceStateSummarySingle CastToDeviceConfigurationDeviceStateSummary(this DataServiceQuerySingle<Entity> source)
        {
            // This narrows an Entity-typed query to DeviceConfigurationDeviceStateSummary.
            DataServiceQuerySingle<DeviceConfigurationDeviceStateSummary> castQuery = source.CastTo<DeviceConfigurationDeviceStateSummary>();
            // The wrapper addresses the cast path under the original context.
            return new DeviceConfigurationDeviceStateSummarySingle(source.Context, castQuery.GetPath(null));
        }
        #endregion
        #region iosUpdateStatuses
        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.IosUpdateDeviceStatus specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static IosUpdateDeviceStatusSingle ByKey(this DataServiceQuery<IosUpdateDeviceStatus> source, Dictionary<string, object> keys)
        {
            // Dictionary entries form the key of an IosUpdateDeviceStatus. Their names must be key
            // properties of that type.
            return new IosUpdateDeviceStatusSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.IosUpdateDeviceStatus specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of Id</param>
        public static IosUpdateDeviceStatusSingle ByKey(this DataServiceQuery<IosUpdateDeviceStatus> source, string id)
        {
            // This is a single-key form using the model's "id" key name.
            Dictionary<string, object> keys = new Dictionary<string, object>{
                { "id", id }
            };
            // It addresses the same entity as the dictionary overload for this id.
            return new IosUpdateDeviceStatusSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets the value of the entity cast to IosUpdateDeviceStatus
        /// </summary>
        public static IosUpdateDeviceStatusSingle CastToIosUpdateDeviceStatus(this DataServiceQuerySingle<Entity> source)
        {
            // A type segment narrows the query to IosUpdateDeviceStatus. A mismatch surfaces only
            // when the request runs.
            DataServiceQuerySingle<IosUpdateDeviceStatus> castQuery = source.CastTo<IosUpdateDeviceStatus>();
            // The cast path and the source context are carried into the typed wrapper.
            return new IosUpdateDeviceStatusSingle(source.Context, castQuery.GetPath(null));
        }
        #endregion
        #region deviceCategories
        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.DeviceCategory specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static DeviceCategorySingle ByKey(this DataServiceQuery<DeviceCategory> source, Dictionary<string, object> keys)
        {
            // The key is formatted by the context and appended to the DeviceCategory set's path.
            return new DeviceCategorySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.DeviceCategory specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of Id</param>
        public static DeviceCategorySingle ByKey(this DataServiceQuery<DeviceCategory> source, string id)
        {
            // "id" must match the DeviceCategory key property name in the model.
            Dictionary<string, object> keys = new Dictionary<string, object>{
                { "id", id }
            };
            // This is the same path as the dictionary overload produces.
            return new DeviceCategorySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets the value of the entity cast to DeviceCategory
        /// </summary>
        public static DeviceCategorySingle CastToDeviceCategory(this DataServiceQuerySingle<Entity> source)
        {
            // This narrows an Entity-typed query to DeviceCategory.
            DataServiceQuerySingle<DeviceCategory> castQuery = source.CastTo<DeviceCategory>();
            // The wrapper addresses the cast path and keeps the caller's context.
            return new DeviceCategorySingle(source.Context, castQuery.GetPath(null));
        }
        #endregion
        #region deviceManagementExchangeConnectors
        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.DeviceManagementExchangeConnector specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static DeviceManagementExchangeConnectorSingle ByKey(this DataServiceQuery<DeviceManagementExchangeConnector> source, Dictionary<string, object> keys)
        {
            // Dictionary entries become the key segment for DeviceManagementExchangeConnector.
            return new DeviceManagementExchangeConnectorSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.DeviceManagementExchangeConnector specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of Id</param>
        public static DeviceManagementExchangeConnectorSingle ByKey(this DataServiceQuery<DeviceManagementExchangeConnector> source, string id)
        {
            // This is a single-key form; the name "id" must match the model.
            Dictionary<string, object> keys = new Dictionary<string, object>{
                { "id", id }
            };
            // It is equivalent to the dictionary overload for this id.
            return new DeviceManagementExchangeConnectorSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets the value of the entity cast to DeviceManagementExchangeConnector
        /// </summary>
        public static DeviceManagementExchangeConnectorSingle CastToDeviceManagementExchangeConnector(this DataServiceQuerySingle<Entity> source)
        {
            // A type segment narrows the query to DeviceManagementExchangeConnector.
            DataServiceQuerySingle<DeviceManagementExchangeConnector> castQuery = source.CastTo<DeviceManagementExchangeConnector>();
            // The cast path, not the base path, is wrapped under the same context.
            return new DeviceManagementExchangeConnectorSingle(source.Context, castQuery.GetPath(null));
        }
        #endregion
        #region deviceEnrollmentConfigurations
        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.DeviceEnrollmentConfiguration specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static DeviceEnrollmentConfigurationSingle ByKey(this DataServiceQuery<DeviceEnrollmentConfiguration> source, Dictionary<string, object> keys)
        {
            // The key is formatted by the source context for the DeviceEnrollmentConfiguration
            // set.
            return new DeviceEnrollmentConfigurationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.DeviceEnrollmentConfiguration specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of Id</param>
        public static DeviceEnrollmentConfigurationSingle ByKey(this DataServiceQuery<DeviceEnrollmentConfiguration> source, string id)
        {
            // "id" must match the declared key property of DeviceEnrollmentConfiguration.
            Dictionary<string, object> keys = new Dictionary<string, object>{
                { "id", id }
            };
            // This yields the same path as the dictionary overload.
            return new DeviceEnrollmentConfigurationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets the value of the entity cast to DeviceEnrollmentConfiguration
        /// </summary>
        public static DeviceEnrollmentConfigurationSingle CastToDeviceEnrollmentConfiguration(this DataServiceQuerySingle<Entity> source)
        {
            // This narrows an Entity-typed query to DeviceEnrollmentConfiguration.
            DataServiceQuerySingle<DeviceEnrollmentConfiguration> castQuery = source.CastTo<DeviceEnrollmentConfiguration>();
            // The typed wrapper shares the source context and continues from the cast path.
            return new DeviceEnrollmentConfigurationSingle(source.Context, castQuery.GetPath(null));
        }
        #endregion
        #region onPremisesConditionalAccessSettings
        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.OnPremisesConditionalAccessSettings specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static OnPremisesConditionalAccessSettingsSingle ByKey(this DataServiceQuery<OnPremisesConditionalAccessSettings> source, Dictionary<string, object> keys)
        {
            // Dictionary entries form the key of OnPremisesConditionalAccessSettings.
            return new OnPremisesConditionalAccessSettingsSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.OnPremisesConditionalAccessSettings specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of Id</param>
        public static OnPremisesConditionalAccessSettingsSingle ByKey(this DataServiceQuery<OnPremisesConditionalAccessSettings> source, string id)
        {
            // This is a single-key form using "id" as the key name.
            Dictionary<string, object> keys = new Dictionary<string, object>{
                { "id", id }
            };
            // It is equivalent to the dictionary overload for this id.
            return new OnPremisesConditionalAccessSettingsSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets the value of the entity cast to OnPremisesConditionalAccessSettings
        /// </summary>
        public static OnPremisesConditionalAccessSettingsSingle CastToOnPremisesConditionalAccessSettings(this DataServiceQuerySingle<Entity> source)
        {
            // A type segment narrows the query to OnPremisesConditionalAccessSettings.
            DataServiceQuerySingle<OnPremisesConditionalAccessSettings> castQuery = source.CastTo<OnPremisesConditionalAccessSettings>();
            // The cast path and the source context go into the typed wrapper.
            return new OnPremisesConditionalAccessSettingsSingle(source.Context, castQuery.GetPath(null));
        }
        #endregion
        #region mobileThreatDefenseConnectors
        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.MobileThreatDefenseConnector specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static MobileThreatDefenseConnectorSingle ByKey(this DataServiceQuery<MobileThreatDefenseConnector> source, Dictionary<string, object> keys)
        {
            // The key is formatted by the context and appended to the MobileThreatDefenseConnector
            // set's path.
            return new MobileThreatDefenseConnectorSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.MobileThreatDefenseConnector specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of Id</param>
        public static MobileThreatDefenseConnectorSingle ByKey(this DataServiceQuery<MobileThreatDefenseConnector> source, string id)
        {
            // "id" must match this type's key property name in the model.
            Dictionary<string, object> keys = new Dictionary<string, object>{
                { "id", id }
            };
            // This gives the same path as the dictionary overload.
            return new MobileThreatDefenseConnectorSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets the value of the entity cast to MobileThreatDefenseConnector
        /// </summary>
        public static MobileThreatDefenseConnectorSingle CastToMobileThreatDefenseConnector(this DataServiceQuerySingle<Entity> source)
        {
            // This narrows an Entity-typed query to MobileThreatDefenseConnector.
            DataServiceQuerySingle<MobileThreatDefenseConnector> castQuery = source.CastTo<MobileThreatDefenseConnector>();
            // The wrapper keeps the caller's context and the cast path.
            return new MobileThreatDefenseConnectorSingle(source.Context, castQuery.GetPath(null));
        }
        #endregion
        #region deviceManagementPartners
        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.DeviceManagementPartner specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static DeviceManagementPartnerSingle ByKey(this DataServiceQuery<DeviceManagementPartner> source, Dictionary<string, object> keys)
        {
            // Dictionary entries become the key segment for DeviceManagementPartner.
            return new DeviceManagementPartnerSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.DeviceManagementPartner specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of Id</param>
        public static DeviceManagementPartnerSingle ByKey(this DataServiceQuery<DeviceManagementPartner> source, string id)
        {
            // This is a single-key form; "id" must match the model's key name.
            Dictionary<string, object> keys = new Dictionary<string, object>{
                { "id", id }
            };
            // It is equivalent to the dictionary overload for this id.
            return new DeviceManagementPartnerSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets the value of the entity cast to DeviceManagementPartner
        /// </summary>
        public static DeviceManagementPartnerSingle CastToDeviceManagementPartner(this DataServiceQuerySingle<Entity> source)
        {
            // A type segment narrows the query to DeviceManagementPartner.
            DataServiceQuerySingle<DeviceManagementPartner> castQuery = source.CastTo<DeviceManagementPartner>();
            // The cast path is wrapped under the source context.
            return new DeviceManagementPartnerSingle(source.Context, castQuery.GetPath(null));
        }
        #endregion
        #region applePushNotificationCertificate
        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.ApplePushNotificationCertificate specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static ApplePushNotificationCertificateSingle ByKey(this DataServiceQuery<ApplePushNotificationCertificate> source, Dictionary<string, object> keys)
        {
            // The key is formatted by the source context for the ApplePushNotificationCertificate
            // set.
            return new ApplePushNotificationCertificateSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.ApplePushNotificationCertificate specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of Id</param>
        public static ApplePushNotificationCertificateSingle ByKey(this DataServiceQuery<ApplePushNotificationCertificate> source, string id)
        {
            // "id" must match the declared key property of this type.
            Dictionary<string, object> keys = new Dictionary<string, object>{
                { "id", id }
            };
            // This yields the same path as the dictionary overload.
            return new ApplePushNotificationCertificateSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets the value of the entity cast to ApplePushNotificationCertificate
        /// </summary>
        public static ApplePushNotificationCertificateSingle CastToApplePushNotificationCertificate(this DataServiceQuerySingle<Entity> source)
        {
            // This narrows an Entity-typed query to ApplePushNotificationCertificate.
            DataServiceQuerySingle<ApplePushNotificationCertificate> castQuery = source.CastTo<ApplePushNotificationCertificate>();
            // The typed wrapper shares the caller's context and starts from the cast path.
            return new ApplePushNotificationCertificateSingle(source.Context, castQuery.GetPath(null));
        }
        #endregion
        #region managedDeviceOverview
        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.ManagedDeviceOverview specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static ManagedDeviceOverviewSingle ByKey(this DataServiceQuery<ManagedDeviceOverview> source, Dictionary<string, object> keys)
        {
            // Dictionary entries form the key of a ManagedDeviceOverview.
            return new ManagedDeviceOverviewSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.ManagedDeviceOverview specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of Id</param>
        public static ManagedDeviceOverviewSingle ByKey(this DataServiceQuery<ManagedDeviceOverview> source, string id)
        {
            // This is a single-key form with the model's "id" key name.
            Dictionary<string, object> keys = new Dictionary<string, object>{
                { "id", id }
            };
            // It is equivalent to the dictionary overload for this id.
            return new ManagedDeviceOverviewSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets the value of the entity cast to ManagedDeviceOverview
        /// </summary>
        public static ManagedDeviceOverviewSingle CastToManagedDeviceOverview(this DataServiceQuerySingle<Entity> source)
        {
            // A type segment narrows the query to ManagedDeviceOverview.
            DataServiceQuerySingle<ManagedDeviceOverview> castQuery = source.CastTo<ManagedDeviceOverview>();
            // The cast path and the source context go into the wrapper.
            return new ManagedDeviceOverviewSingle(source.Context, castQuery.GetPath(null));
        }
        #endregion
        #region detectedApps
        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.DetectedApp specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static DetectedAppSingle ByKey(this DataServiceQuery<DetectedApp> source, Dictionary<string, object> keys)
        {
            // The key is formatted by the context and appended to the DetectedApp set's path.
            return new DetectedAppSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.DetectedApp specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of Id</param>
        public static DetectedAppSingle ByKey(this DataServiceQuery<DetectedApp> source, string id)
        {
            // "id" must match the DetectedApp key property name.
            Dictionary<string, object> keys = new Dictionary<string, object>{
                { "id", id }
            };
            // This gives the same path as the dictionary overload.
            return new DetectedAppSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets the value of the entity cast to DetectedApp
        /// </summary>
        public static DetectedAppSingle CastToDetectedApp(this DataServiceQuerySingle<Entity> source)
        {
            // This narrows an Entity-typed query to DetectedApp.
            DataServiceQuerySingle<DetectedApp> castQuery = source.CastTo<DetectedApp>();
            // The wrapper addresses the cast path under the original context.
            return new DetectedAppSingle(source.Context, castQuery.GetPath(null));
        }
        #endregion
        #region notificationMessageTemplates
        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.NotificationMessageTemplate specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static NotificationMessageTemplateSingle ByKey(this DataServiceQuery<NotificationMessageTemplate> source, Dictionary<string, object> keys)
        {
            // Dictionary entries become the key segment for NotificationMessageTemplate.
            return new NotificationMessageTemplateSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.NotificationMessageTemplate specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of Id</param>
        public static NotificationMessageTemplateSingle ByKey(this DataServiceQuery<NotificationMessageTemplate> source, string id)
        {
            // This is a single-key form; "id" must match the model's key name.
            Dictionary<string, object> keys = new Dictionary<string, object>{
                { "id", id }
            };
            // It is equivalent to the dictionary overload for this id.
            return new NotificationMessageTemplateSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets the value of the entity cast to NotificationMessageTemplate
        /// </summary>
        public static NotificationMessageTemplateSingle CastToNotificationMessageTemplate(this DataServiceQuerySingle<Entity> source)
        {
            // A type segment narrows the query to NotificationMessageTemplate.
            DataServiceQuerySingle<NotificationMessageTemplate> castQuery = source.CastTo<NotificationMessageTemplate>();
            // The cast path is wrapped under the source context.
            return new NotificationMessageTemplateSingle(source.Context, castQuery.GetPath(null));
        }
        #endregion
        #region roleDefinitions
        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.RoleDefinition specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static RoleDefinitionSingle ByKey(this DataServiceQuery<RoleDefinition> source, Dictionary<string, object> keys)
        {
            // The key is formatted by the source context for the RoleDefinition set.
            return new RoleDefinitionSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.RoleDefinition specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of Id</param>
        public static RoleDefinitionSingle ByKey(this DataServiceQuery<RoleDefinition> source, string id)
        {
            // "id" must match the RoleDefinition key property name.
            Dictionary<string, object> keys = new Dictionary<string, object>{
                { "id", id }
            };
            // This yields the same path as the dictionary overload.
            return new RoleDefinitionSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets the value of the entity cast to RoleDefinition
        /// </summary>
        public static RoleDefinitionSingle CastToRoleDefinition(this DataServiceQuerySingle<Entity> source)
        {
            // This narrows an Entity-typed query to RoleDefinition.
            DataServiceQuerySingle<RoleDefinition> castQuery = source.CastTo<RoleDefinition>();
            // The typed wrapper shares the caller's context and the cast path.
            return new RoleDefinitionSingle(source.Context, castQuery.GetPath(null));
        }
        #endregion
        #region roleAssignments
        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.RoleAssignment specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static RoleAssignmentSingle ByKey(this DataServiceQuery<RoleAssignment> source, Dictionary<string, object> keys)
        {
            // Dictionary entries form the key of a RoleAssignment.
            return new RoleAssignmentSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.RoleAssignment specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of Id</param>
        public static RoleAssignmentSingle ByKey(this DataServiceQuery<RoleAssignment> source, string id)
        {
            // This is a single-key form with "id" as the key name.
            Dictionary<string, object> keys = new Dictionary<string, object>{
                { "id", id }
            };
            // It is equivalent to the dictionary overload for this id.
            return new RoleAssignmentSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets the value of the entity cast to RoleAssignment
        /// </summary>
        public static RoleAssignmentSingle CastToRoleAssignment(this DataServiceQuerySingle<Entity> source)
        {
            // A type segment narrows the query to RoleAssignment. The RoleAssignment-typed
            // overload of CastToDeviceAndAppManagementRoleAssignment can then narrow it further.
            DataServiceQuerySingle<RoleAssignment> castQuery = source.CastTo<RoleAssignment>();
            // The cast path and the source context go into the wrapper.
            return new RoleAssignmentSingle(source.Context, castQuery.GetPath(null));
        }
        #endregion
        #region deviceAndAppManagementRoleAssignment
        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.DeviceAndAppManagementRoleAssignment specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static DeviceAndAppManagementRoleAssignmentSingle ByKey(this DataServiceQuery<DeviceAndAppManagementRoleAssignment> source, Dictionary<string, object> keys)
        {
            // The key is formatted by the context for the DeviceAndAppManagementRoleAssignment
            // set.
            return new DeviceAndAppManagementRoleAssignmentSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.DeviceAndAppManagementRoleAssignment specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of Id</param>
        public static DeviceAndAppManagementRoleAssignmentSingle ByKey(this DataServiceQuery<DeviceAndAppManagementRoleAssignment> source, string id)
        {
            // "id" must match the key property name declared for this type.
            Dictionary<string, object> keys = new Dictionary<string, object>{
                { "id", id }
            };
            // This gives the same path as the dictionary overload.
            return new DeviceAndAppManagementRoleAssignmentSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets the value of the entity cast to DeviceAndAppManagementRoleAssignment
        /// </summary>
        public static DeviceAndAppManagementRoleAssignmentSingle CastToDeviceAndAppManagementRoleAssignment(this DataServiceQuerySingle<RoleAssignment> source)
        {
            // This overload starts from a query typed to RoleAssignment rather than Entity, so a
            // role assignment reached through a RoleAssignment navigation can be narrowed to the
            // derived DeviceAndAppManagementRoleAssignment without first widening it to Entity.
            // Both overloads build the same cast path, and C# overload resolution picks this one
            // whenever the source is statically typed as RoleAssignment.
            DataServiceQuerySingle<DeviceAndAppManagementRoleAssignment> castQuery = source.CastTo<DeviceAndAppManagementRoleAssignment>();
            return new DeviceAndAppManagementRoleAssignmentSingle(source.Context, castQuery.GetPath(null));
        }

        /// <summary>
        /// Gets the value of the entity cast to DeviceAndAppManagementRoleAssignment
        /// </summary>
        public static DeviceAndAppManagementRoleAssignmentSingle CastToDeviceAndAppManagementRoleAssignment(this DataServiceQuerySingle<Entity> source)
        {
            // This is the Entity overload of the same cast. Keep it alongside the RoleAssignment
            // overload, because callers holding a DataServiceQuerySingle<Entity> cannot bind to
            // the RoleAssignment version: the generic query types are not covariant.
            DataServiceQuerySingle<DeviceAndAppManagementRoleAssignment> castQuery = source.CastTo<DeviceAndAppManagementRoleAssignment>();
            return new DeviceAndAppManagementRoleAssignmentSingle(source.Context, castQuery.GetPath(null));
        }
        #endregion
        #region resourceOperations
        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.ResourceOperation specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static ResourceOperationSingle ByKey(this DataServiceQuery<ResourceOperation> source, Dictionary<string, object> keys)
        {
            // Dictionary entries become the key segment for ResourceOperation.
            return new ResourceOperationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.ResourceOperation specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of Id</param>
        public static ResourceOperationSingle ByKey(this DataServiceQuery<ResourceOperation> source, string id)
        {
            // This is a single-key form; "id" must match the model's key name.
            Dictionary<string, object> keys = new Dictionary<string, object>{
                { "id", id }
            };
            // It is equivalent to the dictionary overload for this id.
            return new ResourceOperationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets the value of the entity cast to ResourceOperation
        /// </summary>
        public static ResourceOperationSingle CastToResourceOperation(this DataServiceQuerySingle<Entity> source)
        {
            // A type segment narrows the query to ResourceOperation.
            DataServiceQuerySingle<ResourceOperation> castQuery = source.CastTo<ResourceOperation>();
            // The cast path is wrapped under the source context.
            return new ResourceOperationSingle(source.Context, castQuery.GetPath(null));
        }
        #endregion
        #region remoteAssistancePartners
        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.RemoteAssistancePartner specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static RemoteAssistancePartnerSingle ByKey(this DataServiceQuery<RemoteAssistancePartner> source, Dictionary<string, object> keys)
        {
            // The key is formatted by the source context for the RemoteAssistancePartner set.
            return new RemoteAssistancePartnerSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.RemoteAssistancePartner specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of Id</param>
        public static RemoteAssistancePartnerSingle ByKey(this DataServiceQuery<RemoteAssistancePartner> source, string id)
        {
            // "id" must match the RemoteAssistancePartner key property name.
            Dictionary<string, object> keys = new Dictionary<string, object>{
                { "id", id }
            };
            // This yields the same path as the dictionary overload.
            return new RemoteAssistancePartnerSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets the value of the entity cast to RemoteAssistancePartner
        /// </summary>
        public static RemoteAssistancePartnerSingle CastToRemoteAssistancePartner(this DataServiceQuerySingle<Entity> source)
        {
            // This narrows an Entity-typed query to RemoteAssistancePartner.
            DataServiceQuerySingle<RemoteAssistancePartner> castQuery = source.CastTo<RemoteAssistancePartner>();
            // The typed wrapper keeps the caller's context and the cast path.
            return new RemoteAssistancePartnerSingle(source.Context, castQuery.GetPath(null));
        }
        #endregion
        #region telecomExpenseManagementPartners
        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.TelecomExpenseManagementPartner specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static TelecomExpenseManagementPartnerSingle ByKey(this DataServiceQuery<TelecomExpenseManagementPartner> source, Dictionary<string, object> keys)
        {
            // Dictionary entries form the key of a TelecomExpenseManagementPartner.
            return new TelecomExpenseManagementPartnerSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.TelecomExpenseManagementPartner specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of Id</param>
        public static TelecomExpenseManagementPartnerSingle ByKey(this DataServiceQuery<TelecomExpenseManagementPartner> source, string id)
        {
            // This is a single-key form with the model's "id" key name.
            Dictionary<string, object> keys = new Dictionary<string, object>{
                { "id", id }
            };
            // It is equivalent to the dictionary overload for this id.
            return new TelecomExpenseManagementPartnerSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets the value of the entity cast to TelecomExpenseManagementPartner
        /// </summary>
        public static TelecomExpenseManagementPartnerSingle CastToTelecomExpenseManagementPartner(this DataServiceQuerySingle<Entity> source)
        {
            // A type segment narrows the query to TelecomExpenseManagementPartner.
            DataServiceQuerySingle<TelecomExpenseManagementPartner> castQuery = source.CastTo<TelecomExpenseManagementPartner>();
            // The cast path and the source context go into the wrapper.
            return new TelecomExpenseManagementPartnerSingle(source.Context, castQuery.GetPath(null));
        }
        #endregion
        #region windowsInformationProtectionAppLearningSummaries
        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.WindowsInformationProtectionAppLearningSummary specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static WindowsInformationProtectionAppLearningSummarySingle ByKey(this DataServiceQuery<WindowsInformationProtectionAppLearningSummary> source, Dictionary<string, object> keys)
        {
            // The key is formatted by the context for the
            // WindowsInformationProtectionAppLearningSummary set.
            return new WindowsInformationProtectionAppLearningSummarySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.WindowsInformationProtectionAppLearningSummary specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of Id</param>
        public static WindowsInformationProtectionAppLearningSummarySingle ByKey(this DataServiceQuery<WindowsInformationProtectionAppLearningSummary> source, string id)
        {
            // "id" must match this type's key property name.
            Dictionary<string, object> keys = new Dictionary<string, object>{
                { "id", id }
            };
            // This gives the same path as the dictionary overload.
            return new WindowsInformationProtectionAppLearningSummarySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Gets the value of the entity cast to WindowsInformationProtectionAppLearningSummary
        /// </summary>
        public static WindowsInformationProtectionAppLearningSummarySingle CastToWindowsInformationProtectionAppLearningSummary(this DataServiceQuerySingle<Entity> source)
        {
            // This narrows an Entity-typed query to
            // WindowsInformationProtectionAppLearningSummary.
            DataServiceQuerySingle<WindowsInformationProtectionAppLearningSummary> castQuery = source.CastTo<WindowsInformationProtectionAppLearningSummary>();
            // The wrapper addresses the cast path under the caller's context.
            return new WindowsInformationProtectionAppLearningSummarySingle(source.Context, castQuery.GetPath(null));
        }
        #endregion
        #region windowsInformationProtectionNetworkLearningSummaries
        /// <summary>
        /// Gets an entity of type Sage.O365Management.Classes.WindowsInformationProtectionNetworkLearningSummary specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static WindowsInformationProtectionNetworkLearningSummarySingle ByKey(this DataServiceQuery<WindowsInformationProtectionNetworkLearningSummary> source, Dictionary<string, object> keys)
        {
            // This region only has the dictionary overload of ByKey. There is no single-id
            // overload and no CastTo helper for this type here, so callers must pass the key as a
            // dictionary such as { "id", value }.
            return new WindowsInformationProtectionNetworkLearningSummarySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        #endregion
    }
}

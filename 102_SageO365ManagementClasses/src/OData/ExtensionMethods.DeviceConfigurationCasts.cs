/*
 * Builds typed single-entity query objects for device management and compliance entities from
 * OData client queries, without contacting the service. Each region serves one entity type. The
 * ByKey overloads turn a collection query plus a key into a path addressing one entity. The CastTo
 * methods narrow a single-entity query to a derived type by adding a type-cast segment. Either
 * way, the result is a matching Single wrapper built from the source's Context and the composed
 * path string, so later calls on the wrapper use the same context as the query they came from.
 */
namespace Sage.O365Management.Classes.OData
{
	/// <summary>
	/// Class containing extension methods for OData classes.
	/// </summary>
	public static partial class ExtensionMethods
	{
		#region WindowsInformationProtectionNetworkLearningSummary

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.WindowsInformationProtectionNetworkLearningSummarySingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.WindowsInformationProtectionNetworkLearningSummary> source, System.String id)
		{
			// Puts the id under the key name "id" and has GetKeyString format it as an OData key
			// literal, a string being quoted. GetKeyPath then appends that to the collection's
			// path in parentheses. For example, id "n1" becomes 'n1', giving a path ending in
			// ('n1').
			return new global::Sage.O365Management.Classes.OData.WindowsInformationProtectionNetworkLearningSummarySingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, new System.Collections.Generic.Dictionary<string, object>{{"id", id}})));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.WindowsInformationProtectionNetworkLearningSummarySingle CastToWindowsInformationProtectionNetworkLearningSummary(this global::Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
		{
			// CastTo yields a query whose path carries an extra segment naming the derived type,
			// so the service is asked for the entity only as that type rather than as the base
			// Entity.
			global::Microsoft.OData.Client.DataServiceQuerySingle<WindowsInformationProtectionNetworkLearningSummary> query = source.CastTo<WindowsInformationProtectionNetworkLearningSummary>();

			// GetPath(null) renders the cast query's path with no extra resource name appended.
			// The wrapper takes that string together with the source's Context, so it does not
			// depend on the temporary query object.
			return new global::Sage.O365Management.Classes.OData.WindowsInformationProtectionNetworkLearningSummarySingle(source.Context, query.GetPath(null));
		}

		#endregion

		#region TermsAndConditionsAssignment

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.TermsAndConditionsAssignmentSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.TermsAndConditionsAssignment> source, System.Collections.Generic.Dictionary<System.String, System.Object> keys)
		{
			// Takes caller-supplied key pairs for entities addressed by more than one key
			// property. The names must be the key property names the service declares. Each value
			// is formatted by type, so {"a": 1, "b": "x"} yields a=1,b='x' inside the parentheses.
			return new global::Sage.O365Management.Classes.OData.TermsAndConditionsAssignmentSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.TermsAndConditionsAssignmentSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.TermsAndConditionsAssignment> source, System.String id)
		{
			// Convenience form for the common single-key case. The fresh dictionary holds one
			// entry, "id", so the key segment carries just the quoted value; for example, "t9"
			// gives ('t9').
			return new global::Sage.O365Management.Classes.OData.TermsAndConditionsAssignmentSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, new System.Collections.Generic.Dictionary<string, object>{{"id", id}})));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.TermsAndConditionsAssignmentSingle CastToTermsAndConditionsAssignment(this global::Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
		{
			// Only a query typed on Entity can be cast here. A query already typed on
			// TermsAndConditionsAssignment does not match this extension, because the generic
			// query class is not covariant.
			global::Microsoft.OData.Client.DataServiceQuerySingle<TermsAndConditionsAssignment> query = source.CastTo<TermsAndConditionsAssignment>();

			// Only a path string is produced. The request is issued later through the returned
			// wrapper, which is also when the service would report an entity that is not of this
			// type.
			return new global::Sage.O365Management.Classes.OData.TermsAndConditionsAssignmentSingle(source.Context, query.GetPath(null));
		}

		#endregion

		#region TermsAndConditionsAcceptanceStatus

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.TermsAndConditionsAcceptanceStatusSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.TermsAndConditionsAcceptanceStatus> source, System.Collections.Generic.Dictionary<System.String, System.Object> keys)
		{
			// Same composition as the id overload, but the caller controls the key names and
			// values. The context is passed to GetKeyString so that value formatting follows that
			// context's settings.
			return new global::Sage.O365Management.Classes.OData.TermsAndConditionsAcceptanceStatusSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.TermsAndConditionsAcceptanceStatusSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.TermsAndConditionsAcceptanceStatus> source, System.String id)
		{
			// Building the dictionary inline keeps the key name fixed as "id". A caller needing a
			// different key property name must use the dictionary overload above.
			return new global::Sage.O365Management.Classes.OData.TermsAndConditionsAcceptanceStatusSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, new System.Collections.Generic.Dictionary<string, object>{{"id", id}})));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.TermsAndConditionsAcceptanceStatusSingle CastToTermsAndConditionsAcceptanceStatus(this global::Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
		{
			// The generic argument fixes both the cast segment written into the path and the
			// element type of the intermediate query.
			global::Microsoft.OData.Client.DataServiceQuerySingle<TermsAndConditionsAcceptanceStatus> query = source.CastTo<TermsAndConditionsAcceptanceStatus>();

			// Wrapping the path, rather than returning the cast query itself, gives callers the
			// TermsAndConditionsAcceptanceStatusSingle type with its own members.
			return new global::Sage.O365Management.Classes.OData.TermsAndConditionsAcceptanceStatusSingle(source.Context, query.GetPath(null));
		}

		#endregion

		#region ReportRoot

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.ReportRootSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.ReportRoot> source, System.Collections.Generic.Dictionary<System.String, System.Object> keys)
		{
			// The ReportRoot set is addressed like the others. Keys go through the same formatter,
			// so a numeric value appears bare and a string appears quoted.
			return new global::Sage.O365Management.Classes.OData.ReportRootSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.ReportRootSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.ReportRoot> source, System.String id)
		{
			// Example: id "r" leads to the dictionary {"id": "r"}, then the key string 'r', then
			// the collection path followed by ('r').
			return new global::Sage.O365Management.Classes.OData.ReportRootSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, new System.Collections.Generic.Dictionary<string, object>{{"id", id}})));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.ReportRootSingle CastToReportRoot(this global::Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
		{
			// Casting from Entity lets a result obtained through a general entity navigation be
			// narrowed to ReportRoot before it is fetched.
			global::Microsoft.OData.Client.DataServiceQuerySingle<ReportRoot> query = source.CastTo<ReportRoot>();

			// source.Context, not a new context, is handed on, so entity tracking and service
			// settings stay shared with the originating query.
			return new global::Sage.O365Management.Classes.OData.ReportRootSingle(source.Context, query.GetPath(null));
		}

		#endregion

		#region DeviceConfigurationAssignment

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DeviceConfigurationAssignmentSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> source, System.Collections.Generic.Dictionary<System.String, System.Object> keys)
		{
			// GetKeyPath is called on the source collection query, so the key segment is appended
			// to wherever that query currently points, including any navigation already on its
			// path.
			return new global::Sage.O365Management.Classes.OData.DeviceConfigurationAssignmentSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DeviceConfigurationAssignmentSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> source, System.String id)
		{
			// Example: from a query for a configuration's assignments, id "a1" appends ('a1'),
			// addressing that one assignment beneath the same navigation.
			return new global::Sage.O365Management.Classes.OData.DeviceConfigurationAssignmentSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, new System.Collections.Generic.Dictionary<string, object>{{"id", id}})));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DeviceConfigurationAssignmentSingle CastToDeviceConfigurationAssignment(this global::Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
		{
			// The cast keeps the key and navigation segments already on source and adds the type
			// name after them.
			global::Microsoft.OData.Client.DataServiceQuerySingle<DeviceConfigurationAssignment> query = source.CastTo<DeviceConfigurationAssignment>();

			// Two calls on the same source produce two independent wrappers with equal paths;
			// nothing here caches or reuses a previous result.
			return new global::Sage.O365Management.Classes.OData.DeviceConfigurationAssignmentSingle(source.Context, query.GetPath(null));
		}

		#endregion

		#region DeviceConfigurationDeviceStatus

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DeviceConfigurationDeviceStatusSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.DeviceConfigurationDeviceStatus> source, System.Collections.Generic.Dictionary<System.String, System.Object> keys)
		{
			// Composite keys are supported because every pair in the dictionary goes into the key
			// string, in the order the dictionary enumerates them.
			return new global::Sage.O365Management.Classes.OData.DeviceConfigurationDeviceStatusSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DeviceConfigurationDeviceStatusSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.DeviceConfigurationDeviceStatus> source, System.String id)
		{
			// A single string id is always sent as a quoted literal, so ids that look numeric,
			// such as "7", still appear as ('7').
			return new global::Sage.O365Management.Classes.OData.DeviceConfigurationDeviceStatusSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, new System.Collections.Generic.Dictionary<string, object>{{"id", id}})));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DeviceConfigurationDeviceStatusSingle CastToDeviceConfigurationDeviceStatus(this global::Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
		{
			// DeviceConfigurationDeviceStatus has only the Entity-based cast in this region, so a
			// source typed on another base must first be viewed as Entity elsewhere.
			global::Microsoft.OData.Client.DataServiceQuerySingle<DeviceConfigurationDeviceStatus> query = source.CastTo<DeviceConfigurationDeviceStatus>();

			// The returned object carries only the context and path, so its lifetime is
			// independent of the short-lived query built on the line above.
			return new global::Sage.O365Management.Classes.OData.DeviceConfigurationDeviceStatusSingle(source.Context, query.GetPath(null));
		}

		#endregion

		#region DeviceConfigurationUserStatus

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DeviceConfigurationUserStatusSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.DeviceConfigurationUserStatus> source, System.Collections.Generic.Dictionary<System.String, System.Object> keys)
		{
			// Key formatting depends on the context argument; passing source.Context keeps it
			// consistent with how that context writes other URIs.
			return new global::Sage.O365Management.Classes.OData.DeviceConfigurationUserStatusSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DeviceConfigurationUserStatusSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.DeviceConfigurationUserStatus> source, System.String id)
		{
			// Example: id "u-3" gives the path suffix ('u-3'); the hyphen needs no quoting beyond
			// the surrounding single quotes.
			return new global::Sage.O365Management.Classes.OData.DeviceConfigurationUserStatusSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, new System.Collections.Generic.Dictionary<string, object>{{"id", id}})));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DeviceConfigurationUserStatusSingle CastToDeviceConfigurationUserStatus(this global::Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
		{
			// The intermediate query is typed on DeviceConfigurationUserStatus, which determines
			// the name written into the cast segment.
			global::Microsoft.OData.Client.DataServiceQuerySingle<DeviceConfigurationUserStatus> query = source.CastTo<DeviceConfigurationUserStatus>();

			// Passing null to GetPath means no trailing member name is added, so the path ends at
			// the type-cast segment.
			return new global::Sage.O365Management.Classes.OData.DeviceConfigurationUserStatusSingle(source.Context, query.GetPath(null));
		}

		#endregion

		#region DeviceConfigurationDeviceOverview

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DeviceConfigurationDeviceOverviewSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.DeviceConfigurationDeviceOverview> source, System.Collections.Generic.Dictionary<System.String, System.Object> keys)
		{
			// Accepts any key set. An empty or mismatched set is passed to the formatter and then
			// the service unchanged, because no check happens in this method.
			return new global::Sage.O365Management.Classes.OData.DeviceConfigurationDeviceOverviewSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DeviceConfigurationDeviceOverviewSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.DeviceConfigurationDeviceOverview> source, System.String id)
		{
			// This single-value form suits entities keyed by one string property named "id". The
			// overload is picked by the argument type: a string selects this one, a dictionary the
			// other.
			return new global::Sage.O365Management.Classes.OData.DeviceConfigurationDeviceOverviewSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, new System.Collections.Generic.Dictionary<string, object>{{"id", id}})));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DeviceConfigurationDeviceOverviewSingle CastToDeviceConfigurationDeviceOverview(this global::Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
		{
			// Narrowing to DeviceConfigurationDeviceOverview changes only the URI and static type.
			// Which concrete object is materialized is still decided when the query runs.
			global::Microsoft.OData.Client.DataServiceQuerySingle<DeviceConfigurationDeviceOverview> query = source.CastTo<DeviceConfigurationDeviceOverview>();

			// The wrapper type and the cast's type argument must name the same entity, or the
			// typed API would not match the path it addresses.
			return new global::Sage.O365Management.Classes.OData.DeviceConfigurationDeviceOverviewSingle(source.Context, query.GetPath(null));
		}

		#endregion

		#region DeviceConfigurationUserOverview

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DeviceConfigurationUserOverviewSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.DeviceConfigurationUserOverview> source, System.Collections.Generic.Dictionary<System.String, System.Object> keys)
		{
			// Dictionary values are objects, so each value's runtime type drives formatting: an
			// int gives 5, a string gives '5'.
			return new global::Sage.O365Management.Classes.OData.DeviceConfigurationUserOverviewSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DeviceConfigurationUserOverviewSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.DeviceConfigurationUserOverview> source, System.String id)
		{
			// Example: id "ov1" gives a path ending in ('ov1'), which the
			// DeviceConfigurationUserOverviewSingle wrapper then uses for its requests.
			return new global::Sage.O365Management.Classes.OData.DeviceConfigurationUserOverviewSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, new System.Collections.Generic.Dictionary<string, object>{{"id", id}})));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DeviceConfigurationUserOverviewSingle CastToDeviceConfigurationUserOverview(this global::Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
		{
			// This Entity-source cast supports reaching a DeviceConfigurationUserOverview through
			// a navigation that is typed only as the base entity.
			global::Microsoft.OData.Client.DataServiceQuerySingle<DeviceConfigurationUserOverview> query = source.CastTo<DeviceConfigurationUserOverview>();

			// Like every region's cast method, this returns a new wrapper and leaves the caller to
			// run the request.
			return new global::Sage.O365Management.Classes.OData.DeviceConfigurationUserOverviewSingle(source.Context, query.GetPath(null));
		}

		#endregion

		#region SettingStateDeviceSummary

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.SettingStateDeviceSummarySingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.SettingStateDeviceSummary> source, System.Collections.Generic.Dictionary<System.String, System.Object> keys)
		{
			// For SettingStateDeviceSummary, the pairs become the text inside the parentheses;
			// with one pair the service accepts the value alone.
			return new global::Sage.O365Management.Classes.OData.SettingStateDeviceSummarySingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.SettingStateDeviceSummarySingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.SettingStateDeviceSummary> source, System.String id)
		{
			// The key name "id" is hard-coded here. The value is the only part a caller controls
			// in this overload.
			return new global::Sage.O365Management.Classes.OData.SettingStateDeviceSummarySingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, new System.Collections.Generic.Dictionary<string, object>{{"id", id}})));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.SettingStateDeviceSummarySingle CastToSettingStateDeviceSummary(this global::Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
		{
			// The type segment added by CastTo lets the service filter out or reject entities at
			// this path that are not of this derived type.
			global::Microsoft.OData.Client.DataServiceQuerySingle<SettingStateDeviceSummary> query = source.CastTo<SettingStateDeviceSummary>();

			// The Single wrapper is built directly from a path and a context. This constructor
			// pattern is shared by every wrapper in this class.
			return new global::Sage.O365Management.Classes.OData.SettingStateDeviceSummarySingle(source.Context, query.GetPath(null));
		}

		#endregion

		#region DeviceCompliancePolicyAssignment

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DeviceCompliancePolicyAssignmentSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.DeviceCompliancePolicyAssignment> source, System.Collections.Generic.Dictionary<System.String, System.Object> keys)
		{
			// Appending the key to the source query's path means an assignment can be addressed
			// under any navigation that source already represents.
			return new global::Sage.O365Management.Classes.OData.DeviceCompliancePolicyAssignmentSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DeviceCompliancePolicyAssignmentSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.DeviceCompliancePolicyAssignment> source, System.String id)
		{
			// Example: id "p2" on a compliance policy's assignment collection appends ('p2') after
			// that navigation in the path.
			return new global::Sage.O365Management.Classes.OData.DeviceCompliancePolicyAssignmentSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, new System.Collections.Generic.Dictionary<string, object>{{"id", id}})));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DeviceCompliancePolicyAssignmentSingle CastToDeviceCompliancePolicyAssignment(this global::Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
		{
			// CastTo is generic over the target, so the only difference between regions is the
			// type argument and the wrapper built next.
			global::Microsoft.OData.Client.DataServiceQuerySingle<DeviceCompliancePolicyAssignment> query = source.CastTo<DeviceCompliancePolicyAssignment>();

			// GetPath(null) reads the composed path from the cast query; the source query's own
			// path stays as it was before the cast.
			return new global::Sage.O365Management.Classes.OData.DeviceCompliancePolicyAssignmentSingle(source.Context, query.GetPath(null));
		}

		#endregion

		#region DeviceComplianceScheduledActionForRule

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DeviceComplianceScheduledActionForRuleSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.DeviceComplianceScheduledActionForRule> source, System.Collections.Generic.Dictionary<System.String, System.Object> keys)
		{
			// Keys are formatted with the context, so any key value type the OData client can
			// write as a literal is accepted here.
			return new global::Sage.O365Management.Classes.OData.DeviceComplianceScheduledActionForRuleSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DeviceComplianceScheduledActionForRuleSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.DeviceComplianceScheduledActionForRule> source, System.String id)
		{
			// With id "s5", the formatter produces 's5', and GetKeyPath yields the source path
			// followed by ('s5').
			return new global::Sage.O365Management.Classes.OData.DeviceComplianceScheduledActionForRuleSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, new System.Collections.Generic.Dictionary<string, object>{{"id", id}})));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DeviceComplianceScheduledActionForRuleSingle CastToDeviceComplianceScheduledActionForRule(this global::Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
		{
			// Casting from Entity lets a generic entity reference be treated as a
			// DeviceComplianceScheduledActionForRule for typed navigation and retrieval.
			global::Microsoft.OData.Client.DataServiceQuerySingle<DeviceComplianceScheduledActionForRule> query = source.CastTo<DeviceComplianceScheduledActionForRule>();

			// Building the wrapper from a path string, rather than from the query object, means
			// any query options on the intermediate query are not carried over by this code.
			return new global::Sage.O365Management.Classes.OData.DeviceComplianceScheduledActionForRuleSingle(source.Context, query.GetPath(null));
		}

		#endregion

		#region DeviceComplianceDeviceStatus

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DeviceComplianceDeviceStatusSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.DeviceComplianceDeviceStatus> source, System.Collections.Generic.Dictionary<System.String, System.Object> keys)
		{
			// Multiple keys appear as name=value pairs joined by commas. A single pair can still
			// be passed through this overload.
			return new global::Sage.O365Management.Classes.OData.DeviceComplianceDeviceStatusSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DeviceComplianceDeviceStatusSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.DeviceComplianceDeviceStatus> source, System.String id)
		{
			// Example: id "d7" results in ('d7') after the compliance device-status collection
			// path.
			return new global::Sage.O365Management.Classes.OData.DeviceComplianceDeviceStatusSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, new System.Collections.Generic.Dictionary<string, object>{{"id", id}})));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DeviceComplianceDeviceStatusSingle CastToDeviceComplianceDeviceStatus(this global::Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
		{
			// The cast segment names DeviceComplianceDeviceStatus, so a later request reaches only
			// entities of that type at this path.
			global::Microsoft.OData.Client.DataServiceQuerySingle<DeviceComplianceDeviceStatus> query = source.CastTo<DeviceComplianceDeviceStatus>();

			// The Context passed on is the same instance the source used, so changes tracked
			// through the wrapper end up in that context.
			return new global::Sage.O365Management.Classes.OData.DeviceComplianceDeviceStatusSingle(source.Context, query.GetPath(null));
		}

		#endregion

		#region DeviceComplianceUserStatus

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DeviceComplianceUserStatusSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.DeviceComplianceUserStatus> source, System.Collections.Generic.Dictionary<System.String, System.Object> keys)
		{
			// Caller-supplied keys are not copied or validated before formatting. Whatever pairs
			// the dictionary holds at call time are used.
			return new global::Sage.O365Management.Classes.OData.DeviceComplianceUserStatusSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DeviceComplianceUserStatusSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.DeviceComplianceUserStatus> source, System.String id)
		{
			// Example: id "x" yields the key string 'x', so the wrapper's path ends in ('x').
			return new global::Sage.O365Management.Classes.OData.DeviceComplianceUserStatusSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, new System.Collections.Generic.Dictionary<string, object>{{"id", id}})));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DeviceComplianceUserStatusSingle CastToDeviceComplianceUserStatus(this global::Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
		{
			// The type parameter decides the cast segment, so casting to the wrong type gives a
			// path the service cannot satisfy for that entity.
			global::Microsoft.OData.Client.DataServiceQuerySingle<DeviceComplianceUserStatus> query = source.CastTo<DeviceComplianceUserStatus>();

			// The wrapper receives a fully composed path, so further navigation from it builds on
			// this cast segment.
			return new global::Sage.O365Management.Classes.OData.DeviceComplianceUserStatusSingle(source.Context, query.GetPath(null));
		}

		#endregion

		#region DeviceComplianceDeviceOverview

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DeviceComplianceDeviceOverviewSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.DeviceComplianceDeviceOverview> source, System.Collections.Generic.Dictionary<System.String, System.Object> keys)
		{
			// DeviceComplianceDeviceOverview entities are addressed like the rest: the key is
			// formatted, then appended to the source path in parentheses.
			return new global::Sage.O365Management.Classes.OData.DeviceComplianceDeviceOverviewSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DeviceComplianceDeviceOverviewSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.DeviceComplianceDeviceOverview> source, System.String id)
		{
			// With id "o", the generated key segment is ('o'); the same input always produces the
			// same path.
			return new global::Sage.O365Management.Classes.OData.DeviceComplianceDeviceOverviewSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, new System.Collections.Generic.Dictionary<string, object>{{"id", id}})));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DeviceComplianceDeviceOverviewSingle CastToDeviceComplianceDeviceOverview(this global::Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
		{
			// An Entity-typed single query is required; this extension does not apply to a
			// collection query, which must first be keyed with ByKey.
			global::Microsoft.OData.Client.DataServiceQuerySingle<DeviceComplianceDeviceOverview> query = source.CastTo<DeviceComplianceDeviceOverview>();

			// Only the path and context are kept. The intermediate query is dropped once its path
			// has been read.
			return new global::Sage.O365Management.Classes.OData.DeviceComplianceDeviceOverviewSingle(source.Context, query.GetPath(null));
		}

		#endregion

		#region DeviceComplianceUserOverview

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DeviceComplianceUserOverviewSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.DeviceComplianceUserOverview> source, System.Collections.Generic.Dictionary<System.String, System.Object> keys)
		{
			// The key formatter sees the whole dictionary, so callers can address
			// DeviceComplianceUserOverview by whatever key set the service defines.
			return new global::Sage.O365Management.Classes.OData.DeviceComplianceUserOverviewSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DeviceComplianceUserOverviewSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.DeviceComplianceUserOverview> source, System.String id)
		{
			// Example: id "uo" maps to {"id": "uo"}, then 'uo', then a path ending ('uo').
			return new global::Sage.O365Management.Classes.OData.DeviceComplianceUserOverviewSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, new System.Collections.Generic.Dictionary<string, object>{{"id", id}})));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DeviceComplianceUserOverviewSingle CastToDeviceComplianceUserOverview(this global::Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
		{
			// The cast allows a base Entity reference to be narrowed before retrieval so that the
			// typed wrapper's members apply.
			global::Microsoft.OData.Client.DataServiceQuerySingle<DeviceComplianceUserOverview> query = source.CastTo<DeviceComplianceUserOverview>();

			// As with the other regions, nothing is executed here; errors for a wrong type or
			// missing entity appear only when the wrapper's query runs.
			return new global::Sage.O365Management.Classes.OData.DeviceComplianceUserOverviewSingle(source.Context, query.GetPath(null));
		}

		#endregion

		#region DeviceComplianceActionItem

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DeviceComplianceActionItemSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.DeviceComplianceActionItem> source, System.Collections.Generic.Dictionary<System.String, System.Object> keys)
		{
			// DeviceComplianceActionItem is keyed the same way as the other entities, and the
			// source's existing path is kept as the prefix of the key segment.
			return new global::Sage.O365Management.Classes.OData.DeviceComplianceActionItemSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DeviceComplianceActionItemSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.DeviceComplianceActionItem> source, System.String id)
		{
			// Example: id "ai" gives a path suffix ('ai'), which is enough to identify one action
			// item within its collection.
			return new global::Sage.O365Management.Classes.OData.DeviceComplianceActionItemSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, new System.Collections.Generic.Dictionary<string, object>{{"id", id}})));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DeviceComplianceActionItemSingle CastToDeviceComplianceActionItem(this global::Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
		{
			// The type argument makes the cast segment name DeviceComplianceActionItem, matching
			// the wrapper built next.
			global::Microsoft.OData.Client.DataServiceQuerySingle<DeviceComplianceActionItem> query = source.CastTo<DeviceComplianceActionItem>();

			// Returning the specific Single type lets callers chain further typed calls without
			// casting the result themselves.
			return new global::Sage.O365Management.Classes.OData.DeviceComplianceActionItemSingle(source.Context, query.GetPath(null));
		}

		#endregion

		#region AndroidCustomConfiguration

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.AndroidCustomConfigurationSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.AndroidCustomConfiguration> source, System.Collections.Generic.Dictionary<System.String, System.Object> keys)
		{
			// AndroidCustomConfiguration can be reached directly by key on its own typed
			// collection query, without going through a cast.
			return new global::Sage.O365Management.Classes.OData.AndroidCustomConfigurationSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.AndroidCustomConfigurationSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.AndroidCustomConfiguration> source, System.String id)
		{
			// Example: id "ac" on an AndroidCustomConfiguration collection query appends ('ac'),
			// with no type segment needed since the collection is already typed.
			return new global::Sage.O365Management.Classes.OData.AndroidCustomConfigurationSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, new System.Collections.Generic.Dictionary<string, object>{{"id", id}})));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.AndroidCustomConfigurationSingle CastToAndroidCustomConfiguration(this global::Microsoft.OData.Client.DataServiceQuerySingle<DeviceConfiguration> source)
		{
			// This overload takes a DeviceConfiguration-typed source. Because generic query types
			// are not covariant, it serves different callers than the Entity overload below, and
			// the argument's static type picks between them.
			global::Microsoft.OData.Client.DataServiceQuerySingle<AndroidCustomConfiguration> query = source.CastTo<AndroidCustomConfiguration>();

			// The resulting path is the base-type path plus the derived-type segment, so the
			// service treats the configuration as this subtype.
			return new global::Sage.O365Management.Classes.OData.AndroidCustomConfigurationSingle(source.Context, query.GetPath(null));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.AndroidCustomConfigurationSingle CastToAndroidCustomConfiguration(this global::Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
		{
			// The Entity overload covers sources typed only as Entity. It produces the same kind
			// of cast path as the DeviceConfiguration overload.
			global::Microsoft.OData.Client.DataServiceQuerySingle<AndroidCustomConfiguration> query = source.CastTo<AndroidCustomConfiguration>();

			// Both cast overloads in this region end in an identical wrapper construction, so they
			// differ only in which source type they accept.
			return new global::Sage.O365Management.Classes.OData.AndroidCustomConfigurationSingle(source.Context, query.GetPath(null));
		}

		#endregion

		#region AndroidGeneralDeviceConfiguration

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.AndroidGeneralDeviceConfigurationSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.AndroidGeneralDeviceConfiguration> source, System.Collections.Generic.Dictionary<System.String, System.Object> keys)
		{
			// The dictionary keys are written as given. For AndroidGeneralDeviceConfiguration, a
			// single "id" pair yields the same key literal as the id overload, but can carry more
			// pairs.
			return new global::Sage.O365Management.Classes.OData.AndroidGeneralDeviceConfigurationSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.AndroidGeneralDeviceConfigurationSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.AndroidGeneralDeviceConfiguration> source, System.String id)
		{
			// Example: id "g1" produces ('g1'), appended to the source query's path for general
			// Android configurations.
			return new global::Sage.O365Management.Classes.OData.AndroidGeneralDeviceConfigurationSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, new System.Collections.Generic.Dictionary<string, object>{{"id", id}})));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.AndroidGeneralDeviceConfigurationSingle CastToAndroidGeneralDeviceConfiguration(this global::Microsoft.OData.Client.DataServiceQuerySingle<DeviceConfiguration> source)
		{
			// A device configuration reached through the base type is narrowed here, so its typed
			// properties become available through the wrapper.
			global::Microsoft.OData.Client.DataServiceQuerySingle<AndroidGeneralDeviceConfiguration> query = source.CastTo<AndroidGeneralDeviceConfiguration>();

			// The context from the DeviceConfiguration query is reused, so the narrowed entity is
			// tracked by the same context.
			return new global::Sage.O365Management.Classes.OData.AndroidGeneralDeviceConfigurationSingle(source.Context, query.GetPath(null));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.AndroidGeneralDeviceConfigurationSingle CastToAndroidGeneralDeviceConfiguration(this global::Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
		{
			// Serves callers holding an Entity-typed single query; overload resolution picks this
			// or the DeviceConfiguration form by static type.
			global::Microsoft.OData.Client.DataServiceQuerySingle<AndroidGeneralDeviceConfiguration> query = source.CastTo<AndroidGeneralDeviceConfiguration>();

			// The cast segment is the same as in the DeviceConfiguration overload; only the
			// starting path differs, depending on the source.
			return new global::Sage.O365Management.Classes.OData.AndroidGeneralDeviceConfigurationSingle(source.Context, query.GetPath(null));
		}

		#endregion

		#region AndroidWorkProfileCustomConfiguration

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.AndroidWorkProfileCustomConfigurationSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.AndroidWorkProfileCustomConfiguration> source, System.Collections.Generic.Dictionary<System.String, System.Object> keys)
		{
			// Work-profile custom configurations use the same key formatting; each pair must match
			// a key property the service defines for this type.
			return new global::Sage.O365Management.Classes.OData.AndroidWorkProfileCustomConfigurationSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.AndroidWorkProfileCustomConfigurationSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.AndroidWorkProfileCustomConfiguration> source, System.String id)
		{
			// Example: id "wpc" gives ('wpc') after the source path, addressing one work-profile
			// custom configuration.
			return new global::Sage.O365Management.Classes.OData.AndroidWorkProfileCustomConfigurationSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, new System.Collections.Generic.Dictionary<string, object>{{"id", id}})));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.AndroidWorkProfileCustomConfigurationSingle CastToAndroidWorkProfileCustomConfiguration(this global::Microsoft.OData.Client.DataServiceQuerySingle<DeviceConfiguration> source)
		{
			// Narrowing from DeviceConfiguration adds the AndroidWorkProfileCustomConfiguration
			// type segment while keeping any key already on source.
			global::Microsoft.OData.Client.DataServiceQuerySingle<AndroidWorkProfileCustomConfiguration> query = source.CastTo<AndroidWorkProfileCustomConfiguration>();

			// The wrapper's path therefore reads as the base entity's path followed by the
			// derived-type segment.
			return new global::Sage.O365Management.Classes.OData.AndroidWorkProfileCustomConfigurationSingle(source.Context, query.GetPath(null));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.AndroidWorkProfileCustomConfigurationSingle CastToAndroidWorkProfileCustomConfiguration(this global::Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
		{
			// The Entity-typed variant exists because a query typed on Entity does not bind to the
			// DeviceConfiguration overload.
			global::Microsoft.OData.Client.DataServiceQuerySingle<AndroidWorkProfileCustomConfiguration> query = source.CastTo<AndroidWorkProfileCustomConfiguration>();

			// The result is the same wrapper type as the other cast overload, so callers need not
			// care which source type they started from.
			return new global::Sage.O365Management.Classes.OData.AndroidWorkProfileCustomConfigurationSingle(source.Context, query.GetPath(null));
		}

		#endregion

		#region AndroidWorkProfileGeneralDeviceConfiguration

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.AndroidWorkProfileGeneralDeviceConfigurationSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.AndroidWorkProfileGeneralDeviceConfiguration> source, System.Collections.Generic.Dictionary<System.String, System.Object> keys)
		{
			// The whole dictionary is passed to the formatter; for a single key, one "id" entry
			// yields the bare quoted value.
			return new global::Sage.O365Management.Classes.OData.AndroidWorkProfileGeneralDeviceConfigurationSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.AndroidWorkProfileGeneralDeviceConfigurationSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.AndroidWorkProfileGeneralDeviceConfiguration> source, System.String id)
		{
			// Example: id "wpg" leads to ('wpg') on the source path, addressing one work-profile
			// general configuration.
			return new global::Sage.O365Management.Classes.OData.AndroidWorkProfileGeneralDeviceConfigurationSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, new System.Collections.Generic.Dictionary<string, object>{{"id", id}})));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.AndroidWorkProfileGeneralDeviceConfigurationSingle CastToAndroidWorkProfileGeneralDeviceConfiguration(this global::Microsoft.OData.Client.DataServiceQuerySingle<DeviceConfiguration> source)
		{
			// The cast from DeviceConfiguration names AndroidWorkProfileGeneralDeviceConfiguration
			// in the added segment.
			global::Microsoft.OData.Client.DataServiceQuerySingle<AndroidWorkProfileGeneralDeviceConfiguration> query = source.CastTo<AndroidWorkProfileGeneralDeviceConfiguration>();

			// The context and composed path are all the wrapper is given; it builds any further
			// requests from them.
			return new global::Sage.O365Management.Classes.OData.AndroidWorkProfileGeneralDeviceConfigurationSingle(source.Context, query.GetPath(null));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.AndroidWorkProfileGeneralDeviceConfigurationSingle CastToAndroidWorkProfileGeneralDeviceConfiguration(this global::Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
		{
			// Entity-typed sources use this overload. It composes the same cast segment as the
			// DeviceConfiguration-based one.
			global::Microsoft.OData.Client.DataServiceQuerySingle<AndroidWorkProfileGeneralDeviceConfiguration> query = source.CastTo<AndroidWorkProfileGeneralDeviceConfiguration>();

			// No request is made while building this wrapper; the service is contacted only when
			// the caller runs a query through it.
			return new global::Sage.O365Management.Classes.OData.AndroidWorkProfileGeneralDeviceConfigurationSingle(source.Context, query.GetPath(null));
		}

		#endregion

		#region IosCertificateProfile

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.IosCertificateProfileSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.IosCertificateProfile> source, System.Collections.Generic.Dictionary<System.String, System.Object> keys)
		{
			// iOS certificate profiles are keyed like the other configurations, with values
			// formatted as OData literals by the context.
			return new global::Sage.O365Management.Classes.OData.IosCertificateProfileSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.IosCertificateProfileSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.IosCertificateProfile> source, System.String id)
		{
			// Example: id "cp" produces the key string 'cp' and a path ending in ('cp').
			return new global::Sage.O365Management.Classes.OData.IosCertificateProfileSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, new System.Collections.Generic.Dictionary<string, object>{{"id", id}})));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.IosCertificateProfileSingle CastToIosCertificateProfile(this global::Microsoft.OData.Client.DataServiceQuerySingle<DeviceConfiguration> source)
		{
			// Narrowing a DeviceConfiguration query to IosCertificateProfile adds the type
			// segment, so the entity is treated as a certificate profile.
			global::Microsoft.OData.Client.DataServiceQuerySingle<IosCertificateProfile> query = source.CastTo<IosCertificateProfile>();

			// Reusing source.Context keeps the narrowed profile in the same context as the query
			// it came from.
			return new global::Sage.O365Management.Classes.OData.IosCertificateProfileSingle(source.Context, query.GetPath(null));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.IosCertificateProfileSingle CastToIosCertificateProfile(this global::Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
		{
			// The Entity overload lets callers holding only an Entity-typed single query reach the
			// IosCertificateProfile wrapper.
			global::Microsoft.OData.Client.DataServiceQuerySingle<IosCertificateProfile> query = source.CastTo<IosCertificateProfile>();

			// Both certificate-profile casts build the same wrapper type from the cast query's
			// path.
			return new global::Sage.O365Management.Classes.OData.IosCertificateProfileSingle(source.Context, query.GetPath(null));
		}

		#endregion

		#region IosCustomConfiguration
		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.IosCustomConfigurationSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.IosCustomConfiguration> source, System.Collections.Generic.Dictionary<System.String, System.Object> keys)
		{
			// IosCustomConfiguration sets can be keyed with any set of key pairs. The result is
			// addressed only by key, with no type-cast segment added.
			return new global::Sage.O365Management.Classes.OData.IosCustomConfigurationSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// There are no comments for Path in the schema.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.IosCustomConfigurationSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.IosCustomConfiguration> source, System.String id)
		{
			// Example: id "ic" gives ('ic'). Here a typed collection query is the route to an
			// IosCustomConfigurationSingle wrapper.
			return new global::Sage.O365Management.Classes.OData.IosCustomConfigurationSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, new System.Collections.Generic.Dictionary<string, object>{{"id", id}})));
		}
		#endregion
	}
}

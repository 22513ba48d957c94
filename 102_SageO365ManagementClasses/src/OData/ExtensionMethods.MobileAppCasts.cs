/*
 * Turns OData client query objects into typed single-entity wrappers for app-configuration,
 * app-protection and mobile-app entities, and no method here sends a request. There are two
 * routes, and both only compose a path. ByKey takes a collection query and appends a key segment:
 * Serializer.GetKeyString formats either a caller's key dictionary or a lone id, and GetKeyPath
 * adds the result to the query's path. A CastTo… method takes a single-entity query of a base
 * type, appends a derived-type segment with CastTo, and reads the path back with GetPath(null).
 * Every method passes source.Context through unchanged, so the wrapper it returns is bound to the
 * same DataServiceContext instance as its source.
 */
namespace Sage.O365Management.Classes.OData
{
    static public partial class ExtensionMethods
    {
        /// <summary>
        /// Casts a single-entity query typed on Entity to ManagedAppConfiguration. CastTo appends
        /// the target type as a path segment, and GetPath(null) returns that path without adding
        /// another segment. Nothing on the client checks that the entity at the path really is of
        /// that type; the path is only rewritten.
        /// </summary>
        static public Sage.O365Management.Classes.OData.ManagedAppConfigurationSingle CastToManagedAppConfiguration(
            this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Entity> source)
        {
            // The context reference is handed on as is, so the wrapper resolves its path against
            // the same context as source.
            return new Sage.O365Management.Classes.OData.ManagedAppConfigurationSingle(
                source.Context,
                source.CastTo<Sage.O365Management.Classes.OData.ManagedAppConfiguration>().GetPath(null));
        }

        /// <summary>
        /// Addresses one TargetedManagedAppConfiguration in a collection query. The caller's
        /// dictionary maps key property names to values. GetKeyString formats them by the context's
        /// conventions, and GetKeyPath appends the result to the query's path. For example, with
        /// parenthesised keys and one entry id = "a1", a query path P becomes P('a1').
        /// </summary>
        static public Sage.O365Management.Classes.OData.TargetedManagedAppConfigurationSingle ByKey(
            this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.TargetedManagedAppConfiguration> source,
            System.Collections.Generic.Dictionary<string, object> keys)
        {
            // The dictionary is used as given. An empty dictionary, or a name that is not a key
            // property, is not caught here; its handling is left to GetKeyString.
            return new Sage.O365Management.Classes.OData.TargetedManagedAppConfigurationSingle(
                source.Context,
                source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Shorthand for the dictionary overload, for entities whose only key property is named
        /// "id". It builds the one-entry dictionary itself and then takes the same GetKeyString and
        /// GetKeyPath steps. For the same id, both overloads therefore yield the same path.
        /// </summary>
        static public Sage.O365Management.Classes.OData.TargetedManagedAppConfigurationSingle ByKey(
            this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.TargetedManagedAppConfiguration> source,
            string id)
        {
            System.Collections.Generic.Dictionary<string, object> keys;
            // Capacity 1 fits the single entry stored next. The dictionary is local and is only
            // read while the key string is built.
            keys = new System.Collections.Generic.Dictionary<string, object>(1);
            // The key name is fixed as "id", so this overload fits only entity types keyed by a
            // property of that name. No check is made on id before it is stored and formatted.
            keys["id"] = id;
            // GetKeyString turns the entry into a key segment, and GetKeyPath appends it to the
            // path of source before the wrapper is created. Under parenthesised keys, id "a1"
            // becomes ('a1').
            return new Sage.O365Management.Classes.OData.TargetedManagedAppConfigurationSingle(
                source.Context,
                source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// One of three casts to TargetedManagedAppConfiguration, each for a different static
        /// source type. DataServiceQuerySingle&lt;T&gt; is a generic class and therefore invariant,
        /// so a query typed on ManagedAppConfiguration cannot bind to the Entity overload. Every
        /// base type that should allow the cast needs its own overload.
        /// </summary>
        static public Sage.O365Management.Classes.OData.TargetedManagedAppConfigurationSingle CastToTargetedManagedAppConfiguration(
            this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.ManagedAppConfiguration> source)
        {
            // Only the path changes. If source addresses path P, the wrapper gets P followed by a
            // type segment for TargetedManagedAppConfiguration, and the key already in P is kept.
            return new Sage.O365Management.Classes.OData.TargetedManagedAppConfigurationSingle(
                source.Context,
                source.CastTo<Sage.O365Management.Classes.OData.TargetedManagedAppConfiguration>().GetPath(null));
        }

        /// <summary>
        /// The same cast, reached from a query typed on ManagedAppPolicy. The body matches the
        /// other overloads because only the C# type of source differs.
        /// </summary>
        static public Sage.O365Management.Classes.OData.TargetedManagedAppConfigurationSingle CastToTargetedManagedAppConfiguration(
            this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.ManagedAppPolicy> source)
        {
            return new Sage.O365Management.Classes.OData.TargetedManagedAppConfigurationSingle(
                source.Context,
                source.CastTo<Sage.O365Management.Classes.OData.TargetedManagedAppConfiguration>().GetPath(null));
        }

        /// <summary>
        /// Entity-typed entry point for the cast to TargetedManagedAppConfiguration. No key is
        /// added, so source must already address a single entity.
        /// </summary>
        static public Sage.O365Management.Classes.OData.TargetedManagedAppConfigurationSingle CastToTargetedManagedAppConfiguration(
            this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Entity> source)
        {
            return new Sage.O365Management.Classes.OData.TargetedManagedAppConfigurationSingle(
                source.Context,
                source.CastTo<Sage.O365Management.Classes.OData.TargetedManagedAppConfiguration>().GetPath(null));
        }

        /// <summary>
        /// Key lookup in a WindowsInformationProtection collection query, using caller-supplied key
        /// names and values. Use this route when the key property is not named "id" or when more
        /// than one key property is involved.
        /// </summary>
        static public Sage.O365Management.Classes.OData.WindowsInformationProtectionSingle ByKey(
            this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.WindowsInformationProtection> source,
            System.Collections.Generic.Dictionary<string, object> keys)
        {
            // GetKeyString runs first and GetKeyPath consumes its output, so the key is formatted
            // before the path is extended.
            return new Sage.O365Management.Classes.OData.WindowsInformationProtectionSingle(
                source.Context,
                source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Single-id form for WindowsInformationProtection. It differs from the dictionary overload
        /// above only in building the dictionary with the fixed name "id".
        /// </summary>
        static public Sage.O365Management.Classes.OData.WindowsInformationProtectionSingle ByKey(
            this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.WindowsInformationProtection> source,
            string id)
        {
            System.Collections.Generic.Dictionary<string, object> keys;
            keys = new System.Collections.Generic.Dictionary<string, object>(1);
            // Indexer assignment on a fresh dictionary cannot meet an existing entry, so exactly
            // one key is passed on.
            keys["id"] = id;
            return new Sage.O365Management.Classes.OData.WindowsInformationProtectionSingle(
                source.Context,
                source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Narrows a ManagedAppPolicy single query to WindowsInformationProtection. The path P of
        /// source becomes P plus the type segment, and any key in P stays where it is.
        /// </summary>
        static public Sage.O365Management.Classes.OData.WindowsInformationProtectionSingle CastToWindowsInformationProtection(
            this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.ManagedAppPolicy> source)
        {
            return new Sage.O365Management.Classes.OData.WindowsInformationProtectionSingle(
                source.Context,
                source.CastTo<Sage.O365Management.Classes.OData.WindowsInformationProtection>().GetPath(null));
        }

        /// <summary>
        /// Entity-typed counterpart of the cast above, with the same body. Invariance keeps the two
        /// overloads from overlapping, so the static type of source decides which one binds.
        /// </summary>
        static public Sage.O365Management.Classes.OData.WindowsInformationProtectionSingle CastToWindowsInformationProtection(
            this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Entity> source)
        {
            return new Sage.O365Management.Classes.OData.WindowsInformationProtectionSingle(
                source.Context,
                source.CastTo<Sage.O365Management.Classes.OData.WindowsInformationProtection>().GetPath(null));
        }

        /// <summary>
        /// Builds a key-addressed MdmWindowsInformationProtectionPolicy wrapper from a collection
        /// query and a name-to-value key dictionary.
        /// </summary>
        static public Sage.O365Management.Classes.OData.MdmWindowsInformationProtectionPolicySingle ByKey(
            this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.MdmWindowsInformationProtectionPolicy> source,
            System.Collections.Generic.Dictionary<string, object> keys)
        {
            // The key literal form, such as the quoting of strings, comes from GetKeyString under
            // source.Context, not from this method.
            return new Sage.O365Management.Classes.OData.MdmWindowsInformationProtectionPolicySingle(
                source.Context,
                source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Id-only shorthand for MdmWindowsInformationProtectionPolicy, which saves a caller that
        /// holds the id string from building the dictionary.
        /// </summary>
        static public Sage.O365Management.Classes.OData.MdmWindowsInformationProtectionPolicySingle ByKey(
            this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.MdmWindowsInformationProtectionPolicy> source,
            string id)
        {
            System.Collections.Generic.Dictionary<string, object> keys;
            keys = new System.Collections.Generic.Dictionary<string, object>(1);
            // This uses the same key name as every other id overload here, so all of them assume a
            // key property called "id".
            keys["id"] = id;
            return new Sage.O365Management.Classes.OData.MdmWindowsInformationProtectionPolicySingle(
                source.Context,
                source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Cast from a WindowsInformationProtection single query. This result type accepts three
        /// source types, WindowsInformationProtection, ManagedAppPolicy and Entity, each through
        /// its own overload, and all produce the same path shape.
        /// </summary>
        static public Sage.O365Management.Classes.OData.MdmWindowsInformationProtectionPolicySingle CastToMdmWindowsInformationProtectionPolicy(
            this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WindowsInformationProtection> source)
        {
            return new Sage.O365Management.Classes.OData.MdmWindowsInformationProtectionPolicySingle(
                source.Context,
                source.CastTo<Sage.O365Management.Classes.OData.MdmWindowsInformationProtectionPolicy>().GetPath(null));
        }

        /// <summary>
        /// ManagedAppPolicy entry point for the same cast. The path gains one type segment and no
        /// key, so the key must already be part of the path of source.
        /// </summary>
        static public Sage.O365Management.Classes.OData.MdmWindowsInformationProtectionPolicySingle CastToMdmWindowsInformationProtectionPolicy(
            this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.ManagedAppPolicy> source)
        {
            return new Sage.O365Management.Classes.OData.MdmWindowsInformationProtectionPolicySingle(
                source.Context,
                source.CastTo<Sage.O365Management.Classes.OData.MdmWindowsInformationProtectionPolicy>().GetPath(null));
        }

        /// <summary>
        /// Entity entry point for the MdmWindowsInformationProtectionPolicy cast. It is the widest
        /// of the three, but it binds only to queries typed exactly on Entity.
        /// </summary>
        static public Sage.O365Management.Classes.OData.MdmWindowsInformationProtectionPolicySingle CastToMdmWindowsInformationProtectionPolicy(
            this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Entity> source)
        {
            return new Sage.O365Management.Classes.OData.MdmWindowsInformationProtectionPolicySingle(
                source.Context,
                source.CastTo<Sage.O365Management.Classes.OData.MdmWindowsInformationProtectionPolicy>().GetPath(null));
        }

        /// <summary>
        /// Dictionary key lookup for WindowsInformationProtectionPolicy collection queries. It
        /// follows the same two steps as every other ByKey: format the key, then append it to the
        /// path.
        /// </summary>
        static public Sage.O365Management.Classes.OData.WindowsInformationProtectionPolicySingle ByKey(
            this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.WindowsInformationProtectionPolicy> source,
            System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new Sage.O365Management.Classes.OData.WindowsInformationProtectionPolicySingle(
                source.Context,
                source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Id form of the same lookup. For id "p7", it hands GetKeyString the one-entry dictionary
        /// {"id": "p7"}, so the path equals what the dictionary overload gives for that entry.
        /// </summary>
        static public Sage.O365Management.Classes.OData.WindowsInformationProtectionPolicySingle ByKey(
            this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.WindowsInformationProtectionPolicy> source,
            string id)
        {
            System.Collections.Generic.Dictionary<string, object> keys;
            keys = new System.Collections.Generic.Dictionary<string, object>(1);
            keys["id"] = id;
            return new Sage.O365Management.Classes.OData.WindowsInformationProtectionPolicySingle(
                source.Context,
                source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Cast from WindowsInformationProtection to WindowsInformationProtectionPolicy. It
        /// parallels the MdmWindowsInformationProtectionPolicy cast from the same source; the two
        /// differ only in the type named in the appended segment.
        /// </summary>
        static public Sage.O365Management.Classes.OData.WindowsInformationProtectionPolicySingle CastToWindowsInformationProtectionPolicy(
            this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WindowsInformationProtection> source)
        {
            return new Sage.O365Management.Classes.OData.WindowsInformationProtectionPolicySingle(
                source.Context,
                source.CastTo<Sage.O365Management.Classes.OData.WindowsInformationProtectionPolicy>().GetPath(null));
        }

        /// <summary>
        /// ManagedAppPolicy-typed source. The result type alone decides which type segment is
        /// appended, whatever the entity at that path actually is.
        /// </summary>
        static public Sage.O365Management.Classes.OData.WindowsInformationProtectionPolicySingle CastToWindowsInformationProtectionPolicy(
            this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.ManagedAppPolicy> source)
        {
            return new Sage.O365Management.Classes.OData.WindowsInformationProtectionPolicySingle(
                source.Context,
                source.CastTo<Sage.O365Management.Classes.OData.WindowsInformationProtectionPolicy>().GetPath(null));
        }

        /// <summary>
        /// Entity-typed source for the WindowsInformationProtectionPolicy cast. The path keeps the
        /// key of source and adds only the type segment.
        /// </summary>
        static public Sage.O365Management.Classes.OData.WindowsInformationProtectionPolicySingle CastToWindowsInformationProtectionPolicy(
            this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Entity> source)
        {
            return new Sage.O365Management.Classes.OData.WindowsInformationProtectionPolicySingle(
                source.Context,
                source.CastTo<Sage.O365Management.Classes.OData.WindowsInformationProtectionPolicy>().GetPath(null));
        }

        /// <summary>
        /// Key lookup in a ManagedAppStatus collection query, using an explicit key dictionary.
        /// </summary>
        static public Sage.O365Management.Classes.OData.ManagedAppStatusSingle ByKey(
            this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.ManagedAppStatus> source,
            System.Collections.Generic.Dictionary<string, object> keys)
        {
            // The wrapper receives both the context and the fully built key path; the collection
            // query source itself is not executed.
            return new Sage.O365Management.Classes.OData.ManagedAppStatusSingle(
                source.Context,
                source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Id lookup for ManagedAppStatus. The id passes unchecked into the one-entry dictionary
        /// and from there to GetKeyString.
        /// </summary>
        static public Sage.O365Management.Classes.OData.ManagedAppStatusSingle ByKey(
            this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.ManagedAppStatus> source,
            string id)
        {
            System.Collections.Generic.Dictionary<string, object> keys;
            keys = new System.Collections.Generic.Dictionary<string, object>(1);
            keys["id"] = id;
            return new Sage.O365Management.Classes.OData.ManagedAppStatusSingle(
                source.Context,
                source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Casting to ManagedAppStatus has only an Entity-typed overload. Because of invariance,
        /// only a single query typed exactly on Entity binds here.
        /// </summary>
        static public Sage.O365Management.Classes.OData.ManagedAppStatusSingle CastToManagedAppStatus(
            this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Entity> source)
        {
            return new Sage.O365Management.Classes.OData.ManagedAppStatusSingle(
                source.Context,
                source.CastTo<Sage.O365Management.Classes.OData.ManagedAppStatus>().GetPath(null));
        }

        /// <summary>
        /// Dictionary key lookup on MobileAppAssignment collection queries; the names in the
        /// dictionary must match the entity's key properties.
        /// </summary>
        static public Sage.O365Management.Classes.OData.MobileAppAssignmentSingle ByKey(
            this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.MobileAppAssignment> source,
            System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new Sage.O365Management.Classes.OData.MobileAppAssignmentSingle(
                source.Context,
                source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Id key lookup on MobileAppAssignment collection queries. Id "as1" leads to path P('as1')
        /// under parenthesised keys.
        /// </summary>
        static public Sage.O365Management.Classes.OData.MobileAppAssignmentSingle ByKey(
            this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.MobileAppAssignment> source,
            string id)
        {
            System.Collections.Generic.Dictionary<string, object> keys;
            keys = new System.Collections.Generic.Dictionary<string, object>(1);
            keys["id"] = id;
            return new Sage.O365Management.Classes.OData.MobileAppAssignmentSingle(
                source.Context,
                source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Cast from an Entity single query to MobileAppAssignment. No key is added, so source must
        /// already address one entity.
        /// </summary>
        static public Sage.O365Management.Classes.OData.MobileAppAssignmentSingle CastToMobileAppAssignment(
            this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Entity> source)
        {
            return new Sage.O365Management.Classes.OData.MobileAppAssignmentSingle(
                source.Context,
                source.CastTo<Sage.O365Management.Classes.OData.MobileAppAssignment>().GetPath(null));
        }

        /// <summary>
        /// Dictionary key lookup for MobileAppContentFile collection queries, formatted by the
        /// context of source.
        /// </summary>
        static public Sage.O365Management.Classes.OData.MobileAppContentFileSingle ByKey(
            this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.MobileAppContentFile> source,
            System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new Sage.O365Management.Classes.OData.MobileAppContentFileSingle(
                source.Context,
                source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Id shorthand for MobileAppContentFile lookups; it wraps the id under the fixed name "id"
        /// before formatting.
        /// </summary>
        static public Sage.O365Management.Classes.OData.MobileAppContentFileSingle ByKey(
            this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.MobileAppContentFile> source,
            string id)
        {
            System.Collections.Generic.Dictionary<string, object> keys;
            keys = new System.Collections.Generic.Dictionary<string, object>(1);
            keys["id"] = id;
            return new Sage.O365Management.Classes.OData.MobileAppContentFileSingle(
                source.Context,
                source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Entity-to-MobileAppContentFile cast that appends a type segment to the existing
        /// single-entity path.
        /// </summary>
        static public Sage.O365Management.Classes.OData.MobileAppContentFileSingle CastToMobileAppContentFile(
            this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Entity> source)
        {
            return new Sage.O365Management.Classes.OData.MobileAppContentFileSingle(
                source.Context,
                source.CastTo<Sage.O365Management.Classes.OData.MobileAppContentFile>().GetPath(null));
        }

        /// <summary>
        /// Dictionary key lookup for ManagedDeviceMobileAppConfigurationAssignment collection
        /// queries.
        /// </summary>
        static public Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationAssignmentSingle ByKey(
            this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationAssignment> source,
            System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationAssignmentSingle(
                source.Context,
                source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Id shorthand for the same lookup. Its result matches the dictionary overload given a
        /// single "id" entry.
        /// </summary>
        static public Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationAssignmentSingle ByKey(
            this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationAssignment> source,
            string id)
        {
            System.Collections.Generic.Dictionary<string, object> keys;
            keys = new System.Collections.Generic.Dictionary<string, object>(1);
            keys["id"] = id;
            return new Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationAssignmentSingle(
                source.Context,
                source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Entity-typed cast to ManagedDeviceMobileAppConfigurationAssignment; only a query typed
        /// exactly on Entity binds to it.
        /// </summary>
        static public Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationAssignmentSingle CastToManagedDeviceMobileAppConfigurationAssignment(
            this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Entity> source)
        {
            return new Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationAssignmentSingle(
                source.Context,
                source.CastTo<Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationAssignment>().GetPath(null));
        }

        /// <summary>
        /// Dictionary key lookup for ManagedDeviceMobileAppConfigurationDeviceStatus collection
        /// queries.
        /// </summary>
        static public Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationDeviceStatusSingle ByKey(
            this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationDeviceStatus> source,
            System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationDeviceStatusSingle(
                source.Context,
                source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Id shorthand for the device-status lookup. The one-entry dictionary exists only long
        /// enough to build the key string.
        /// </summary>
        static public Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationDeviceStatusSingle ByKey(
            this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationDeviceStatus> source,
            string id)
        {
            System.Collections.Generic.Dictionary<string, object> keys;
            keys = new System.Collections.Generic.Dictionary<string, object>(1);
            keys["id"] = id;
            return new Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationDeviceStatusSingle(
                source.Context,
                source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Entity-typed cast to ManagedDeviceMobileAppConfigurationDeviceStatus. The path of source
        /// is kept and one type segment is appended.
        /// </summary>
        static public Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationDeviceStatusSingle CastToManagedDeviceMobileAppConfigurationDeviceStatus(
            this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Entity> source)
        {
            return new Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationDeviceStatusSingle(
                source.Context,
                source.CastTo<Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationDeviceStatus>().GetPath(null));
        }

        /// <summary>
        /// Dictionary key lookup for ManagedDeviceMobileAppConfigurationUserStatus collection
        /// queries.
        /// </summary>
        static public Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationUserStatusSingle ByKey(
            this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationUserStatus> source,
            System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationUserStatusSingle(
                source.Context,
                source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Id shorthand for the user-status lookup; it assumes the key property is named "id".
        /// </summary>
        static public Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationUserStatusSingle ByKey(
            this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationUserStatus> source,
            string id)
        {
            System.Collections.Generic.Dictionary<string, object> keys;
            keys = new System.Collections.Generic.Dictionary<string, object>(1);
            keys["id"] = id;
            return new Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationUserStatusSingle(
                source.Context,
                source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Entity-typed cast to ManagedDeviceMobileAppConfigurationUserStatus; it adds no key, only
        /// the type segment.
        /// </summary>
        static public Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationUserStatusSingle CastToManagedDeviceMobileAppConfigurationUserStatus(
            this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Entity> source)
        {
            return new Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationUserStatusSingle(
                source.Context,
                source.CastTo<Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationUserStatus>().GetPath(null));
        }

        /// <summary>
        /// Dictionary key lookup for ManagedDeviceMobileAppConfigurationDeviceSummary collection
        /// queries.
        /// </summary>
        static public Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationDeviceSummarySingle ByKey(
            this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationDeviceSummary> source,
            System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationDeviceSummarySingle(
                source.Context,
                source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Id shorthand for the device-summary lookup. For id "s1", under parenthesised keys, the
        /// path P becomes P('s1').
        /// </summary>
        static public Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationDeviceSummarySingle ByKey(
            this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationDeviceSummary> source,
            string id)
        {
            System.Collections.Generic.Dictionary<string, object> keys;
            keys = new System.Collections.Generic.Dictionary<string, object>(1);
            keys["id"] = id;
            return new Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationDeviceSummarySingle(
                source.Context,
                source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Entity-typed cast to ManagedDeviceMobileAppConfigurationDeviceSummary, built from CastTo
        /// followed by GetPath(null).
        /// </summary>
        static public Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationDeviceSummarySingle CastToManagedDeviceMobileAppConfigurationDeviceSummary(
            this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Entity> source)
        {
            return new Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationDeviceSummarySingle(
                source.Context,
                source.CastTo<Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationDeviceSummary>().GetPath(null));
        }

        /// <summary>
        /// Dictionary key lookup for ManagedDeviceMobileAppConfigurationUserSummary collection
        /// queries.
        /// </summary>
        static public Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationUserSummarySingle ByKey(
            this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationUserSummary> source,
            System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationUserSummarySingle(
                source.Context,
                source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Id shorthand for the user-summary lookup, following the same steps as the other id
        /// overloads.
        /// </summary>
        static public Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationUserSummarySingle ByKey(
            this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationUserSummary> source,
            string id)
        {
            System.Collections.Generic.Dictionary<string, object> keys;
            keys = new System.Collections.Generic.Dictionary<string, object>(1);
            keys["id"] = id;
            return new Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationUserSummarySingle(
                source.Context,
                source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Entity-typed cast to ManagedDeviceMobileAppConfigurationUserSummary; the wrapper shares
        /// the context of source.
        /// </summary>
        static public Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationUserSummarySingle CastToManagedDeviceMobileAppConfigurationUserSummary(
            this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Entity> source)
        {
            return new Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationUserSummarySingle(
                source.Context,
                source.CastTo<Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationUserSummary>().GetPath(null));
        }

        /// <summary>
        /// Dictionary key lookup for MacOSOfficeSuiteApp collection queries.
        /// </summary>
        static public Sage.O365Management.Classes.OData.MacOSOfficeSuiteAppSingle ByKey(
            this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.MacOSOfficeSuiteApp> source,
            System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new Sage.O365Management.Classes.OData.MacOSOfficeSuiteAppSingle(
                source.Context,
                source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Id shorthand for MacOSOfficeSuiteApp lookups.
        /// </summary>
        static public Sage.O365Management.Classes.OData.MacOSOfficeSuiteAppSingle ByKey(
            this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.MacOSOfficeSuiteApp> source,
            string id)
        {
            System.Collections.Generic.Dictionary<string, object> keys;
            keys = new System.Collections.Generic.Dictionary<string, object>(1);
            keys["id"] = id;
            return new Sage.O365Management.Classes.OData.MacOSOfficeSuiteAppSingle(
                source.Context,
                source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Cast from a MobileApp single query to MacOSOfficeSuiteApp. This result type takes
        /// MobileApp and Entity sources, each through its own overload because generic classes are
        /// invariant.
        /// </summary>
        static public Sage.O365Management.Classes.OData.MacOSOfficeSuiteAppSingle CastToMacOSOfficeSuiteApp(
            this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.MobileApp> source)
        {
            return new Sage.O365Management.Classes.OData.MacOSOfficeSuiteAppSingle(
                source.Context,
                source.CastTo<Sage.O365Management.Classes.OData.MacOSOfficeSuiteApp>().GetPath(null));
        }

        /// <summary>
        /// Entity-typed overload of the MacOSOfficeSuiteApp cast. Its body is identical to the
        /// MobileApp overload.
        /// </summary>
        static public Sage.O365Management.Classes.OData.MacOSOfficeSuiteAppSingle CastToMacOSOfficeSuiteApp(
            this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Entity> source)
        {
            return new Sage.O365Management.Classes.OData.MacOSOfficeSuiteAppSingle(
                source.Context,
                source.CastTo<Sage.O365Management.Classes.OData.MacOSOfficeSuiteApp>().GetPath(null));
        }

        /// <summary>
        /// Dictionary key lookup for ManagedApp collection queries.
        /// </summary>
        static public Sage.O365Management.Classes.OData.ManagedAppSingle ByKey(
            this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.ManagedApp> source,
            System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new Sage.O365Management.Classes.OData.ManagedAppSingle(
                source.Context,
                source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Id shorthand for ManagedApp lookups.
        /// </summary>
        static public Sage.O365Management.Classes.OData.ManagedAppSingle ByKey(
            this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.ManagedApp> source,
            string id)
        {
            System.Collections.Generic.Dictionary<string, object> keys;
            keys = new System.Collections.Generic.Dictionary<string, object>(1);
            keys["id"] = id;
            return new Sage.O365Management.Classes.OData.ManagedAppSingle(
                source.Context,
                source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Cast from MobileApp to ManagedApp. The result can itself be the source of the
        /// ManagedApp-typed casts further on only if it is a
        /// DataServiceQuerySingle&lt;ManagedApp&gt;, because those overloads bind to that exact
        /// type.
        /// </summary>
        static public Sage.O365Management.Classes.OData.ManagedAppSingle CastToManagedApp(
            this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.MobileApp> source)
        {
            return new Sage.O365Management.Classes.OData.ManagedAppSingle(
                source.Context,
                source.CastTo<Sage.O365Management.Classes.OData.ManagedApp>().GetPath(null));
        }

        /// <summary>
        /// Entity-typed overload of the ManagedApp cast.
        /// </summary>
        static public Sage.O365Management.Classes.OData.ManagedAppSingle CastToManagedApp(
            this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Entity> source)
        {
            return new Sage.O365Management.Classes.OData.ManagedAppSingle(
                source.Context,
                source.CastTo<Sage.O365Management.Classes.OData.ManagedApp>().GetPath(null));
        }

        /// <summary>
        /// Dictionary key lookup for ManagedAndroidStoreApp collection queries.
        /// </summary>
        static public Sage.O365Management.Classes.OData.ManagedAndroidStoreAppSingle ByKey(
            this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.ManagedAndroidStoreApp> source,
            System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new Sage.O365Management.Classes.OData.ManagedAndroidStoreAppSingle(
                source.Context,
                source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Id shorthand for ManagedAndroidStoreApp lookups.
        /// </summary>
        static public Sage.O365Management.Classes.OData.ManagedAndroidStoreAppSingle ByKey(
            this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.ManagedAndroidStoreApp> source,
            string id)
        {
            System.Collections.Generic.Dictionary<string, object> keys;
            keys = new System.Collections.Generic.Dictionary<string, object>(1);
            keys["id"] = id;
            return new Sage.O365Management.Classes.OData.ManagedAndroidStoreAppSingle(
                source.Context,
                source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Cast to ManagedAndroidStoreApp from a ManagedApp query. ManagedApp, MobileApp and Entity
        /// sources each have an overload; all three append the same type segment.
        /// </summary>
        static public Sage.O365Management.Classes.OData.ManagedAndroidStoreAppSingle CastToManagedAndroidStoreApp(
            this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.ManagedApp> source)
        {
            return new Sage.O365Management.Classes.OData.ManagedAndroidStoreAppSingle(
                source.Context,
                source.CastTo<Sage.O365Management.Classes.OData.ManagedAndroidStoreApp>().GetPath(null));
        }

        /// <summary>
        /// MobileApp-typed source for the same cast. Only the static source type differs from the
        /// overload above.
        /// </summary>
        static public Sage.O365Management.Classes.OData.ManagedAndroidStoreAppSingle CastToManagedAndroidStoreApp(
            this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.MobileApp> source)
        {
            return new Sage.O365Management.Classes.OData.ManagedAndroidStoreAppSingle(
                source.Context,
                source.CastTo<Sage.O365Management.Classes.OData.ManagedAndroidStoreApp>().GetPath(null));
        }

        /// <summary>
        /// Entity-typed source for the ManagedAndroidStoreApp cast.
        /// </summary>
        static public Sage.O365Management.Classes.OData.ManagedAndroidStoreAppSingle CastToManagedAndroidStoreApp(
            this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Entity> source)
        {
            return new Sage.O365Management.Classes.OData.ManagedAndroidStoreAppSingle(
                source.Context,
                source.CastTo<Sage.O365Management.Classes.OData.ManagedAndroidStoreApp>().GetPath(null));
        }

        /// <summary>
        /// Dictionary key lookup for ManagedIOSStoreApp collection queries.
        /// </summary>
        static public Sage.O365Management.Classes.OData.ManagedIOSStoreAppSingle ByKey(
            this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.ManagedIOSStoreApp> source,
            System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new Sage.O365Management.Classes.OData.ManagedIOSStoreAppSingle(
                source.Context,
                source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Id shorthand for ManagedIOSStoreApp lookups.
        /// </summary>
        static public Sage.O365Management.Classes.OData.ManagedIOSStoreAppSingle ByKey(
            this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.ManagedIOSStoreApp> source,
            string id)
        {
            System.Collections.Generic.Dictionary<string, object> keys;
            keys = new System.Collections.Generic.Dictionary<string, object>(1);
            keys["id"] = id;
            return new Sage.O365Management.Classes.OData.ManagedIOSStoreAppSingle(
                source.Context,
                source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Cast to ManagedIOSStoreApp from a ManagedApp query. It mirrors the
        /// ManagedAndroidStoreApp casts, with a different target type segment.
        /// </summary>
        static public Sage.O365Management.Classes.OData.ManagedIOSStoreAppSingle CastToManagedIOSStoreApp(
            this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.ManagedApp> source)
        {
            return new Sage.O365Management.Classes.OData.ManagedIOSStoreAppSingle(
                source.Context,
                source.CastTo<Sage.O365Management.Classes.OData.ManagedIOSStoreApp>().GetPath(null));
        }

        /// <summary>
        /// MobileApp-typed source for the ManagedIOSStoreApp cast.
        /// </summary>
        static public Sage.O365Management.Classes.OData.ManagedIOSStoreAppSingle CastToManagedIOSStoreApp(
            this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.MobileApp> source)
        {
            return new Sage.O365Management.Classes.OData.ManagedIOSStoreAppSingle(
                source.Context,
                source.CastTo<Sage.O365Management.Classes.OData.ManagedIOSStoreApp>().GetPath(null));
        }

        /// <summary>
        /// Entity-typed source for the ManagedIOSStoreApp cast.
        /// </summary>
        static public Sage.O365Management.Classes.OData.ManagedIOSStoreAppSingle CastToManagedIOSStoreApp(
            this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Entity> source)
        {
            return new Sage.O365Management.Classes.OData.ManagedIOSStoreAppSingle(
                source.Context,
                source.CastTo<Sage.O365Management.Classes.OData.ManagedIOSStoreApp>().GetPath(null));
        }

        /// <summary>
        /// Dictionary key lookup for ManagedMobileLobApp collection queries.
        /// </summary>
        static public Sage.O365Management.Classes.OData.ManagedMobileLobAppSingle ByKey(
            this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.ManagedMobileLobApp> source,
            System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new Sage.O365Management.Classes.OData.ManagedMobileLobAppSingle(
                source.Context,
                source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Id shorthand for ManagedMobileLobApp lookups.
        /// </summary>
        static public Sage.O365Management.Classes.OData.ManagedMobileLobAppSingle ByKey(
            this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.ManagedMobileLobApp> source,
            string id)
        {
            System.Collections.Generic.Dictionary<string, object> keys;
            keys = new System.Collections.Generic.Dictionary<string, object>(1);
            keys["id"] = id;
            return new Sage.O365Management.Classes.OData.ManagedMobileLobAppSingle(
                source.Context,
                source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Cast to ManagedMobileLobApp from a ManagedApp query. The path P of source becomes P
        /// followed by the ManagedMobileLobApp type segment.
        /// </summary>
        static public Sage.O365Management.Classes.OData.ManagedMobileLobAppSingle CastToManagedMobileLobApp(
            this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.ManagedApp> source)
        {
            return new Sage.O365Management.Classes.OData.ManagedMobileLobAppSingle(
                source.Context,
                source.CastTo<Sage.O365Management.Classes.OData.ManagedMobileLobApp>().GetPath(null));
        }

        /// <summary>
        /// MobileApp-typed source for the ManagedMobileLobApp cast.
        /// </summary>
        static public Sage.O365Management.Classes.OData.ManagedMobileLobAppSingle CastToManagedMobileLobApp(
            this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.MobileApp> source)
        {
            return new Sage.O365Management.Classes.OData.ManagedMobileLobAppSingle(
                source.Context,
                source.CastTo<Sage.O365Management.Classes.OData.ManagedMobileLobApp>().GetPath(null));
        }

        /// <summary>
        /// Entity-typed source for the ManagedMobileLobApp cast.
        /// </summary>
        static public Sage.O365Management.Classes.OData.ManagedMobileLobAppSingle CastToManagedMobileLobApp(
            this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Entity> source)
        {
            return new Sage.O365Management.Classes.OData.ManagedMobileLobAppSingle(
                source.Context,
                source.CastTo<Sage.O365Management.Classes.OData.ManagedMobileLobApp>().GetPath(null));
        }

        /// <summary>
        /// Dictionary key lookup for MobileAppContent collection queries.
        /// </summary>
        static public Sage.O365Management.Classes.OData.MobileAppContentSingle ByKey(
            this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.MobileAppContent> source,
            System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new Sage.O365Management.Classes.OData.MobileAppContentSingle(
                source.Context,
                source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Id shorthand for MobileAppContent lookups.
        /// </summary>
        static public Sage.O365Management.Classes.OData.MobileAppContentSingle ByKey(
            this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.MobileAppContent> source,
            string id)
        {
            System.Collections.Generic.Dictionary<string, object> keys;
            keys = new System.Collections.Generic.Dictionary<string, object>(1);
            keys["id"] = id;
            return new Sage.O365Management.Classes.OData.MobileAppContentSingle(
                source.Context,
                source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Entity-typed cast to MobileAppContent, the only cast overload for this result type.
        /// </summary>
        static public Sage.O365Management.Classes.OData.MobileAppContentSingle CastToMobileAppContent(
            this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Entity> source)
        {
            return new Sage.O365Management.Classes.OData.MobileAppContentSingle(
                source.Context,
                source.CastTo<Sage.O365Management.Classes.OData.MobileAppContent>().GetPath(null));
        }

        /// <summary>
        /// Dictionary key lookup for ManagedAndroidLobApp collection queries.
        /// </summary>
        static public Sage.O365Management.Classes.OData.ManagedAndroidLobAppSingle ByKey(
            this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.ManagedAndroidLobApp> source,
            System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new Sage.O365Management.Classes.OData.ManagedAndroidLobAppSingle(
                source.Context,
                source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Id shorthand for ManagedAndroidLobApp lookups.
        /// </summary>
        static public Sage.O365Management.Classes.OData.ManagedAndroidLobAppSingle ByKey(
            this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.ManagedAndroidLobApp> source,
            string id)
        {
            System.Collections.Generic.Dictionary<string, object> keys;
            keys = new System.Collections.Generic.Dictionary<string, object>(1);
            keys["id"] = id;
            return new Sage.O365Management.Classes.OData.ManagedAndroidLobAppSingle(
                source.Context,
                source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// This result type has one cast overload, from ManagedMobileLobApp. Invariance of
        /// DataServiceQuerySingle&lt;T&gt; keeps queries typed on ManagedApp, MobileApp or Entity
        /// from binding to it.
        /// </summary>
        static public Sage.O365Management.Classes.OData.ManagedAndroidLobAppSingle CastToManagedAndroidLobApp(
            this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.ManagedMobileLobApp> source)
        {
            return new Sage.O365Management.Classes.OData.ManagedAndroidLobAppSingle(
                source.Context,
                source.CastTo<Sage.O365Management.Classes.OData.ManagedAndroidLobApp>().GetPath(null));
        }
    }
}

namespace Sage.O365Management.Classes.OData
{
    using System.Collections.Generic;
    using Microsoft.OData.Client;
    /// <summary>
    /// Provides a set of static (Shared in Visual Basic) methods for querying data service entities.
    /// </summary>
    public static partial class ExtensionMethods
    {
        /// <summary>
        /// There are no comments for Microsoft.Graph.DeviceConfiguration in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.WindowsUpdateForBusinessConfigurationSingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        public static Sage.O365Management.Classes.OData.WindowsUpdateForBusinessConfigurationSingle CastToWindowsUpdateForBusinessConfiguration(this Microsoft.OData.Client.DataServiceQuerySingle<DeviceConfiguration> source)
        {
            // CastTo only appends a derived-type segment to the source path, naming the server
            // type that the context maps WindowsUpdateForBusinessConfiguration to. No type check
            // happens locally; the service checks the entity's real type only when the request
            // runs.
            global::Microsoft.OData.Client.DataServiceQuerySingle<WindowsUpdateForBusinessConfiguration> querySingle = source.CastTo<WindowsUpdateForBusinessConfiguration>();
            // GetPath(null) adds no extra property or navigation name, so the new Single addresses
            // exactly the cast path. Passing source.Context keeps results tracked by the same
            // DataServiceContext as the source, so later saves through that context see them.
            return new WindowsUpdateForBusinessConfigurationSingle(source.Context, querySingle.GetPath(null));
        }
        /// <summary>
        /// There are no comments for Microsoft.Graph.DeviceConfiguration in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.WindowsUpdateForBusinessConfigurationSingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        public static Sage.O365Management.Classes.OData.WindowsUpdateForBusinessConfigurationSingle CastToWindowsUpdateForBusinessConfiguration(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // This overload takes a query typed on the most general entity type.
            // DataServiceQuerySingle<T> is an invariant generic class, so this overload and the
            // DeviceConfiguration one never compete: each binds only to its exact element type.
            // The compiler cannot tell here whether the source entity is a device configuration at
            // all; only the service does.
            global::Microsoft.OData.Client.DataServiceQuerySingle<WindowsUpdateForBusinessConfiguration> querySingle = source.CastTo<WindowsUpdateForBusinessConfiguration>();
            // The shared context and the cast path work as in the DeviceConfiguration overload
            // above.
            return new WindowsUpdateForBusinessConfigurationSingle(source.Context, querySingle.GetPath(null));
        }
        /// <summary>
        /// There are no comments for Windows81GeneralConfigurations in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.Windows81GeneralConfigurationSingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        /// <param name="keys">Property values of the key for Windows81GeneralConfiguration.</param>
        public static Sage.O365Management.Classes.OData.Windows81GeneralConfigurationSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Windows81GeneralConfiguration> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // GetKeyString formats the dictionary values as OData literals, and GetKeyPath appends
            // them to the set's URI. With one entry only the value is written. With several
            // entries it writes name=value pairs joined by commas, so every key property of the
            // entity must be present under its model name. With the default parentheses form,
            // {"id", "abc"} gives the segment ('abc'). Both calls only build text and a URI and
            // send nothing.
            return new Windows81GeneralConfigurationSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for Windows81GeneralConfigurations in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.Windows81GeneralConfigurationSingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        /// <param name="id">Property value of id for Windows81GeneralConfiguration.</param>
        public static Sage.O365Management.Classes.OData.Windows81GeneralConfigurationSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Windows81GeneralConfiguration> source, string id)
        {
            // The key name "id" must match the key property name in the service model. A string
            // value becomes a quoted OData literal with any embedded single quote doubled, so
            // "o'b" is written as ('o''b'). A single-entry dictionary writes only the value, so
            // the name does not appear in the path.
            global::System.Collections.Generic.Dictionary<string, object> keys = new global::System.Collections.Generic.Dictionary<string, object>() { { "id", id } };
            // The key path is built the same way as in the dictionary overload, with "id" as the
            // only key name.
            return new Windows81GeneralConfigurationSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for Microsoft.Graph.DeviceConfiguration in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.Windows81GeneralConfigurationSingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        public static Sage.O365Management.Classes.OData.Windows81GeneralConfigurationSingle CastToWindows81GeneralConfiguration(this Microsoft.OData.Client.DataServiceQuerySingle<DeviceConfiguration> source)
        {
            // The cast segment goes after the whole source path, so any key or navigation already
            // in the source is kept in front of it.
            global::Microsoft.OData.Client.DataServiceQuerySingle<Windows81GeneralConfiguration> querySingle = source.CastTo<Windows81GeneralConfiguration>();
            // The cast path is kept whole by passing null to GetPath.
            return new Windows81GeneralConfigurationSingle(source.Context, querySingle.GetPath(null));
        }
        /// <summary>
        /// There are no comments for Microsoft.Graph.DeviceConfiguration in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.Windows81GeneralConfigurationSingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        public static Sage.O365Management.Classes.OData.Windows81GeneralConfigurationSingle CastToWindows81GeneralConfiguration(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // Any entity query is accepted. Whether the entity really is a
            // Windows81GeneralConfiguration is decided only by the service.
            global::Microsoft.OData.Client.DataServiceQuerySingle<Windows81GeneralConfiguration> querySingle = source.CastTo<Windows81GeneralConfiguration>();
            // The new Single shares the source's context.
            return new Windows81GeneralConfigurationSingle(source.Context, querySingle.GetPath(null));
        }
        /// <summary>
        /// There are no comments for WindowsPhone81GeneralConfigurations in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.WindowsPhone81GeneralConfigurationSingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        /// <param name="keys">Property values of the key for WindowsPhone81GeneralConfiguration.</param>
        public static Sage.O365Management.Classes.OData.WindowsPhone81GeneralConfigurationSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<WindowsPhone81GeneralConfiguration> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // A dictionary key covers models where the entity key has more than one property. Each
            // entry is written as name=value.
            return new WindowsPhone81GeneralConfigurationSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for WindowsPhone81GeneralConfigurations in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.WindowsPhone81GeneralConfigurationSingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        /// <param name="id">Property value of id for WindowsPhone81GeneralConfiguration.</param>
        public static Sage.O365Management.Classes.OData.WindowsPhone81GeneralConfigurationSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<WindowsPhone81GeneralConfiguration> source, string id)
        {
            // This shortcut covers the single "id" key. The value is escaped as an OData string
            // literal.
            global::System.Collections.Generic.Dictionary<string, object> keys = new global::System.Collections.Generic.Dictionary<string, object>() { { "id", id } };
            // Same key path as the dictionary overload, built from one entry.
            return new WindowsPhone81GeneralConfigurationSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for Microsoft.Graph.DeviceConfiguration in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.WindowsPhone81GeneralConfigurationSingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        public static Sage.O365Management.Classes.OData.WindowsPhone81GeneralConfigurationSingle CastToWindowsPhone81GeneralConfiguration(this Microsoft.OData.Client.DataServiceQuerySingle<DeviceConfiguration> source)
        {
            // Only the type segment is appended. No local type check is done.
            global::Microsoft.OData.Client.DataServiceQuerySingle<WindowsPhone81GeneralConfiguration> querySingle = source.CastTo<WindowsPhone81GeneralConfiguration>();
            // Same context as the source, so tracking stays in one place.
            return new WindowsPhone81GeneralConfigurationSingle(source.Context, querySingle.GetPath(null));
        }
        /// <summary>
        /// There are no comments for Microsoft.Graph.DeviceConfiguration in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.WindowsPhone81GeneralConfigurationSingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        public static Sage.O365Management.Classes.OData.WindowsPhone81GeneralConfigurationSingle CastToWindowsPhone81GeneralConfiguration(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // The broadest overload. The derived type is checked by the service, not by the
            // compiler.
            global::Microsoft.OData.Client.DataServiceQuerySingle<WindowsPhone81GeneralConfiguration> querySingle = source.CastTo<WindowsPhone81GeneralConfiguration>();
            // The cast path is passed through unchanged with the source context.
            return new WindowsPhone81GeneralConfigurationSingle(source.Context, querySingle.GetPath(null));
        }
        /// <summary>
        /// There are no comments for Windows10TeamGeneralConfigurations in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.Windows10TeamGeneralConfigurationSingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        /// <param name="keys">Property values of the key for Windows10TeamGeneralConfiguration.</param>
        public static Sage.O365Management.Classes.OData.Windows10TeamGeneralConfigurationSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Windows10TeamGeneralConfiguration> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // All key property names must appear in the dictionary, because it is formatted as
            // written.
            return new Windows10TeamGeneralConfigurationSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for Windows10TeamGeneralConfigurations in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.Windows10TeamGeneralConfigurationSingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        /// <param name="id">Property value of id for Windows10TeamGeneralConfiguration.</param>
        public static Sage.O365Management.Classes.OData.Windows10TeamGeneralConfigurationSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Windows10TeamGeneralConfiguration> source, string id)
        {
            // "id" has to match the model's key property name.
            global::System.Collections.Generic.Dictionary<string, object> keys = new global::System.Collections.Generic.Dictionary<string, object>() { { "id", id } };
            // One entry means only the quoted value goes into the key segment.
            return new Windows10TeamGeneralConfigurationSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for Microsoft.Graph.DeviceConfiguration in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.Windows10TeamGeneralConfigurationSingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        public static Sage.O365Management.Classes.OData.Windows10TeamGeneralConfigurationSingle CastToWindows10TeamGeneralConfiguration(this Microsoft.OData.Client.DataServiceQuerySingle<DeviceConfiguration> source)
        {
            // The cast goes after the source path, so an existing key such as ('abc') stays in
            // front of it.
            global::Microsoft.OData.Client.DataServiceQuerySingle<Windows10TeamGeneralConfiguration> querySingle = source.CastTo<Windows10TeamGeneralConfiguration>();
            // GetPath(null) keeps the path without any member appended.
            return new Windows10TeamGeneralConfigurationSingle(source.Context, querySingle.GetPath(null));
        }
        /// <summary>
        /// There are no comments for Microsoft.Graph.DeviceConfiguration in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.Windows10TeamGeneralConfigurationSingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        public static Sage.O365Management.Classes.OData.Windows10TeamGeneralConfigurationSingle CastToWindows10TeamGeneralConfiguration(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // Accepts any entity query. A wrong type only shows up when the request runs.
            global::Microsoft.OData.Client.DataServiceQuerySingle<Windows10TeamGeneralConfiguration> querySingle = source.CastTo<Windows10TeamGeneralConfiguration>();
            // The context is reused from the source.
            return new Windows10TeamGeneralConfigurationSingle(source.Context, querySingle.GetPath(null));
        }
        /// <summary>
        /// There are no comments for AndroidCompliancePolicies in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.AndroidCompliancePolicySingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        /// <param name="keys">Property values of the key for AndroidCompliancePolicy.</param>
        public static Sage.O365Management.Classes.OData.AndroidCompliancePolicySingle ByKey(this Microsoft.OData.Client.DataServiceQuery<AndroidCompliancePolicy> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // Key values are formatted as OData literals by the serializer of this context.
            return new AndroidCompliancePolicySingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for AndroidCompliancePolicies in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.AndroidCompliancePolicySingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        /// <param name="id">Property value of id for AndroidCompliancePolicy.</param>
        public static Sage.O365Management.Classes.OData.AndroidCompliancePolicySingle ByKey(this Microsoft.OData.Client.DataServiceQuery<AndroidCompliancePolicy> source, string id)
        {
            // A single "id" entry; quotes inside id are doubled in the literal.
            global::System.Collections.Generic.Dictionary<string, object> keys = new global::System.Collections.Generic.Dictionary<string, object>() { { "id", id } };
            // The key segment is appended to the compliance policy set's URI.
            return new AndroidCompliancePolicySingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for Microsoft.Graph.DeviceCompliancePolicy in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.AndroidCompliancePolicySingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        public static Sage.O365Management.Classes.OData.AndroidCompliancePolicySingle CastToAndroidCompliancePolicy(this Microsoft.OData.Client.DataServiceQuerySingle<DeviceCompliancePolicy> source)
        {
            // Narrows a general compliance policy path to the Android kind by appending a type
            // segment.
            global::Microsoft.OData.Client.DataServiceQuerySingle<AndroidCompliancePolicy> querySingle = source.CastTo<AndroidCompliancePolicy>();
            // The same context keeps tracking shared with the source query.
            return new AndroidCompliancePolicySingle(source.Context, querySingle.GetPath(null));
        }
        /// <summary>
        /// There are no comments for Microsoft.Graph.DeviceCompliancePolicy in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.AndroidCompliancePolicySingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        public static Sage.O365Management.Classes.OData.AndroidCompliancePolicySingle CastToAndroidCompliancePolicy(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // Entity-typed source. Invariance keeps this overload apart from the
            // DeviceCompliancePolicy one.
            global::Microsoft.OData.Client.DataServiceQuerySingle<AndroidCompliancePolicy> querySingle = source.CastTo<AndroidCompliancePolicy>();
            // The cast path is kept whole.
            return new AndroidCompliancePolicySingle(source.Context, querySingle.GetPath(null));
        }
        /// <summary>
        /// There are no comments for AndroidWorkProfileCompliancePolicies in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.AndroidWorkProfileCompliancePolicySingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        /// <param name="keys">Property values of the key for AndroidWorkProfileCompliancePolicy.</param>
        public static Sage.O365Management.Classes.OData.AndroidWorkProfileCompliancePolicySingle ByKey(this Microsoft.OData.Client.DataServiceQuery<AndroidWorkProfileCompliancePolicy> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // Multi-property keys are written as comma-joined name=value pairs.
            return new AndroidWorkProfileCompliancePolicySingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for AndroidWorkProfileCompliancePolicies in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.AndroidWorkProfileCompliancePolicySingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        /// <param name="id">Property value of id for AndroidWorkProfileCompliancePolicy.</param>
        public static Sage.O365Management.Classes.OData.AndroidWorkProfileCompliancePolicySingle ByKey(this Microsoft.OData.Client.DataServiceQuery<AndroidWorkProfileCompliancePolicy> source, string id)
        {
            // Covers the common single-key case under the name "id".
            global::System.Collections.Generic.Dictionary<string, object> keys = new global::System.Collections.Generic.Dictionary<string, object>() { { "id", id } };
            // Only the literal value goes into the segment, because there is one entry.
            return new AndroidWorkProfileCompliancePolicySingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for Microsoft.Graph.DeviceCompliancePolicy in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.AndroidWorkProfileCompliancePolicySingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        public static Sage.O365Management.Classes.OData.AndroidWorkProfileCompliancePolicySingle CastToAndroidWorkProfileCompliancePolicy(this Microsoft.OData.Client.DataServiceQuerySingle<DeviceCompliancePolicy> source)
        {
            // The type segment is appended after the full source path. The service checks the
            // entity's type.
            global::Microsoft.OData.Client.DataServiceQuerySingle<AndroidWorkProfileCompliancePolicy> querySingle = source.CastTo<AndroidWorkProfileCompliancePolicy>();
            // GetPath(null) adds no member name.
            return new AndroidWorkProfileCompliancePolicySingle(source.Context, querySingle.GetPath(null));
        }
        /// <summary>
        /// There are no comments for Microsoft.Graph.DeviceCompliancePolicy in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.AndroidWorkProfileCompliancePolicySingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        public static Sage.O365Management.Classes.OData.AndroidWorkProfileCompliancePolicySingle CastToAndroidWorkProfileCompliancePolicy(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // Accepts any entity query, so no type safety for the source kind.
            global::Microsoft.OData.Client.DataServiceQuerySingle<AndroidWorkProfileCompliancePolicy> querySingle = source.CastTo<AndroidWorkProfileCompliancePolicy>();
            // Same context as the source.
            return new AndroidWorkProfileCompliancePolicySingle(source.Context, querySingle.GetPath(null));
        }
        /// <summary>
        /// There are no comments for IosCompliancePolicies in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.IosCompliancePolicySingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        /// <param name="keys">Property values of the key for IosCompliancePolicy.</param>
        public static Sage.O365Management.Classes.OData.IosCompliancePolicySingle ByKey(this Microsoft.OData.Client.DataServiceQuery<IosCompliancePolicy> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // The dictionary must use the model's key names exactly.
            return new IosCompliancePolicySingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for IosCompliancePolicies in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.IosCompliancePolicySingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        /// <param name="id">Property value of id for IosCompliancePolicy.</param>
        public static Sage.O365Management.Classes.OData.IosCompliancePolicySingle ByKey(this Microsoft.OData.Client.DataServiceQuery<IosCompliancePolicy> source, string id)
        {
            // id is written as a quoted OData string literal.
            global::System.Collections.Generic.Dictionary<string, object> keys = new global::System.Collections.Generic.Dictionary<string, object>() { { "id", id } };
            // The key path is formed from the one-entry dictionary.
            return new IosCompliancePolicySingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for Microsoft.Graph.DeviceCompliancePolicy in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.IosCompliancePolicySingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        public static Sage.O365Management.Classes.OData.IosCompliancePolicySingle CastToIosCompliancePolicy(this Microsoft.OData.Client.DataServiceQuerySingle<DeviceCompliancePolicy> source)
        {
            // Narrowing happens only in the URI. Nothing is fetched here.
            global::Microsoft.OData.Client.DataServiceQuerySingle<IosCompliancePolicy> querySingle = source.CastTo<IosCompliancePolicy>();
            // The result stays in the source's context.
            return new IosCompliancePolicySingle(source.Context, querySingle.GetPath(null));
        }
        /// <summary>
        /// There are no comments for Microsoft.Graph.DeviceCompliancePolicy in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.IosCompliancePolicySingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        public static Sage.O365Management.Classes.OData.IosCompliancePolicySingle CastToIosCompliancePolicy(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // The most general source type; the service decides whether the cast applies.
            global::Microsoft.OData.Client.DataServiceQuerySingle<IosCompliancePolicy> querySingle = source.CastTo<IosCompliancePolicy>();
            // The cast path and context pass through.
            return new IosCompliancePolicySingle(source.Context, querySingle.GetPath(null));
        }
        /// <summary>
        /// There are no comments for MacOSCompliancePolicies in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.MacOSCompliancePolicySingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        /// <param name="keys">Property values of the key for MacOSCompliancePolicy.</param>
        public static Sage.O365Management.Classes.OData.MacOSCompliancePolicySingle ByKey(this Microsoft.OData.Client.DataServiceQuery<MacOSCompliancePolicy> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // Values are serialized with the context's literal formatting.
            return new MacOSCompliancePolicySingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for MacOSCompliancePolicies in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.MacOSCompliancePolicySingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        /// <param name="id">Property value of id for MacOSCompliancePolicy.</param>
        public static Sage.O365Management.Classes.OData.MacOSCompliancePolicySingle ByKey(this Microsoft.OData.Client.DataServiceQuery<MacOSCompliancePolicy> source, string id)
        {
            // "id" must match the key property of the model.
            global::System.Collections.Generic.Dictionary<string, object> keys = new global::System.Collections.Generic.Dictionary<string, object>() { { "id", id } };
            // With one entry, the segment holds just the quoted id.
            return new MacOSCompliancePolicySingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for Microsoft.Graph.DeviceCompliancePolicy in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.MacOSCompliancePolicySingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        public static Sage.O365Management.Classes.OData.MacOSCompliancePolicySingle CastToMacOSCompliancePolicy(this Microsoft.OData.Client.DataServiceQuerySingle<DeviceCompliancePolicy> source)
        {
            // Appends the derived-type segment to the source path.
            global::Microsoft.OData.Client.DataServiceQuerySingle<MacOSCompliancePolicy> querySingle = source.CastTo<MacOSCompliancePolicy>();
            // GetPath(null) returns that path unchanged.
            return new MacOSCompliancePolicySingle(source.Context, querySingle.GetPath(null));
        }
        /// <summary>
        /// There are no comments for Microsoft.Graph.DeviceCompliancePolicy in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.MacOSCompliancePolicySingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        public static Sage.O365Management.Classes.OData.MacOSCompliancePolicySingle CastToMacOSCompliancePolicy(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // Entity overload; the source kind is not checked at compile time.
            global::Microsoft.OData.Client.DataServiceQuerySingle<MacOSCompliancePolicy> querySingle = source.CastTo<MacOSCompliancePolicy>();
            // Shares the source context.
            return new MacOSCompliancePolicySingle(source.Context, querySingle.GetPath(null));
        }
        /// <summary>
        /// There are no comments for Windows10CompliancePolicies in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.Windows10CompliancePolicySingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        /// <param name="keys">Property values of the key for Windows10CompliancePolicy.</param>
        public static Sage.O365Management.Classes.OData.Windows10CompliancePolicySingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Windows10CompliancePolicy> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // Every key property needs an entry; they are joined with commas when there are
            // several.
            return new Windows10CompliancePolicySingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for Windows10CompliancePolicies in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.Windows10CompliancePolicySingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        /// <param name="id">Property value of id for Windows10CompliancePolicy.</param>
        public static Sage.O365Management.Classes.OData.Windows10CompliancePolicySingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Windows10CompliancePolicy> source, string id)
        {
            // Single-key shortcut with the name "id".
            global::System.Collections.Generic.Dictionary<string, object> keys = new global::System.Collections.Generic.Dictionary<string, object>() { { "id", id } };
            // Only the value appears in the key segment.
            return new Windows10CompliancePolicySingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for Microsoft.Graph.DeviceCompliancePolicy in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.Windows10CompliancePolicySingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        public static Sage.O365Management.Classes.OData.Windows10CompliancePolicySingle CastToWindows10CompliancePolicy(this Microsoft.OData.Client.DataServiceQuerySingle<DeviceCompliancePolicy> source)
        {
            // Only the URI changes; the entity's real type is checked when the request runs.
            global::Microsoft.OData.Client.DataServiceQuerySingle<Windows10CompliancePolicy> querySingle = source.CastTo<Windows10CompliancePolicy>();
            // The same context keeps tracking in one place.
            return new Windows10CompliancePolicySingle(source.Context, querySingle.GetPath(null));
        }
        /// <summary>
        /// There are no comments for Microsoft.Graph.DeviceCompliancePolicy in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.Windows10CompliancePolicySingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        public static Sage.O365Management.Classes.OData.Windows10CompliancePolicySingle CastToWindows10CompliancePolicy(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // Any entity query is accepted here.
            global::Microsoft.OData.Client.DataServiceQuerySingle<Windows10CompliancePolicy> querySingle = source.CastTo<Windows10CompliancePolicy>();
            // Cast path and context are kept.
            return new Windows10CompliancePolicySingle(source.Context, querySingle.GetPath(null));
        }
        /// <summary>
        /// There are no comments for Windows10MobileCompliancePolicies in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.Windows10MobileCompliancePolicySingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        /// <param name="keys">Property values of the key for Windows10MobileCompliancePolicy.</param>
        public static Sage.O365Management.Classes.OData.Windows10MobileCompliancePolicySingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Windows10MobileCompliancePolicy> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // Key values are written as OData literals in the order of the dictionary.
            return new Windows10MobileCompliancePolicySingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for Windows10MobileCompliancePolicies in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.Windows10MobileCompliancePolicySingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        /// <param name="id">Property value of id for Windows10MobileCompliancePolicy.</param>
        public static Sage.O365Management.Classes.OData.Windows10MobileCompliancePolicySingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Windows10MobileCompliancePolicy> source, string id)
        {
            // id becomes a quoted literal, with single quotes doubled.
            global::System.Collections.Generic.Dictionary<string, object> keys = new global::System.Collections.Generic.Dictionary<string, object>() { { "id", id } };
            // Appended to the set URI as one key segment.
            return new Windows10MobileCompliancePolicySingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for Microsoft.Graph.DeviceCompliancePolicy in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.Windows10MobileCompliancePolicySingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        public static Sage.O365Management.Classes.OData.Windows10MobileCompliancePolicySingle CastToWindows10MobileCompliancePolicy(this Microsoft.OData.Client.DataServiceQuerySingle<DeviceCompliancePolicy> source)
        {
            // A type segment is added after the source path.
            global::Microsoft.OData.Client.DataServiceQuerySingle<Windows10MobileCompliancePolicy> querySingle = source.CastTo<Windows10MobileCompliancePolicy>();
            // GetPath(null) adds no member.
            return new Windows10MobileCompliancePolicySingle(source.Context, querySingle.GetPath(null));
        }
        /// <summary>
        /// There are no comments for Microsoft.Graph.DeviceCompliancePolicy in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.Windows10MobileCompliancePolicySingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        public static Sage.O365Management.Classes.OData.Windows10MobileCompliancePolicySingle CastToWindows10MobileCompliancePolicy(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // Entity source; the type is checked only by the service.
            global::Microsoft.OData.Client.DataServiceQuerySingle<Windows10MobileCompliancePolicy> querySingle = source.CastTo<Windows10MobileCompliancePolicy>();
            // Reuses the source context.
            return new Windows10MobileCompliancePolicySingle(source.Context, querySingle.GetPath(null));
        }
        /// <summary>
        /// There are no comments for Windows81CompliancePolicies in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.Windows81CompliancePolicySingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        /// <param name="keys">Property values of the key for Windows81CompliancePolicy.</param>
        public static Sage.O365Management.Classes.OData.Windows81CompliancePolicySingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Windows81CompliancePolicy> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // Multiple entries are formatted as name=value pairs.
            return new Windows81CompliancePolicySingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for Windows81CompliancePolicies in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.Windows81CompliancePolicySingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        /// <param name="id">Property value of id for Windows81CompliancePolicy.</param>
        public static Sage.O365Management.Classes.OData.Windows81CompliancePolicySingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Windows81CompliancePolicy> source, string id)
        {
            // The name "id" has to match the model key.
            global::System.Collections.Generic.Dictionary<string, object> keys = new global::System.Collections.Generic.Dictionary<string, object>() { { "id", id } };
            // One entry gives a segment with only the value.
            return new Windows81CompliancePolicySingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for Microsoft.Graph.DeviceCompliancePolicy in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.Windows81CompliancePolicySingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        public static Sage.O365Management.Classes.OData.Windows81CompliancePolicySingle CastToWindows81CompliancePolicy(this Microsoft.OData.Client.DataServiceQuerySingle<DeviceCompliancePolicy> source)
        {
            // Narrowing is purely a path change here.
            global::Microsoft.OData.Client.DataServiceQuerySingle<Windows81CompliancePolicy> querySingle = source.CastTo<Windows81CompliancePolicy>();
            // The context is shared with the source.
            return new Windows81CompliancePolicySingle(source.Context, querySingle.GetPath(null));
        }
        /// <summary>
        /// There are no comments for Microsoft.Graph.DeviceCompliancePolicy in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.Windows81CompliancePolicySingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        public static Sage.O365Management.Classes.OData.Windows81CompliancePolicySingle CastToWindows81CompliancePolicy(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // The broadest overload, with no compile-time kind check.
            global::Microsoft.OData.Client.DataServiceQuerySingle<Windows81CompliancePolicy> querySingle = source.CastTo<Windows81CompliancePolicy>();
            // Cast path and context pass through.
            return new Windows81CompliancePolicySingle(source.Context, querySingle.GetPath(null));
        }
        /// <summary>
        /// There are no comments for WindowsPhone81CompliancePolicies in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.WindowsPhone81CompliancePolicySingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        /// <param name="keys">Property values of the key for WindowsPhone81CompliancePolicy.</param>
        public static Sage.O365Management.Classes.OData.WindowsPhone81CompliancePolicySingle ByKey(this Microsoft.OData.Client.DataServiceQuery<WindowsPhone81CompliancePolicy> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // Key names must match the model exactly.
            return new WindowsPhone81CompliancePolicySingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for WindowsPhone81CompliancePolicies in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.WindowsPhone81CompliancePolicySingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        /// <param name="id">Property value of id for WindowsPhone81CompliancePolicy.</param>
        public static Sage.O365Management.Classes.OData.WindowsPhone81CompliancePolicySingle ByKey(this Microsoft.OData.Client.DataServiceQuery<WindowsPhone81CompliancePolicy> source, string id)
        {
            // Single "id" key, escaped as an OData string literal.
            global::System.Collections.Generic.Dictionary<string, object> keys = new global::System.Collections.Generic.Dictionary<string, object>() { { "id", id } };
            // Forms the key segment on the set URI.
            return new WindowsPhone81CompliancePolicySingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for Microsoft.Graph.DeviceCompliancePolicy in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.WindowsPhone81CompliancePolicySingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        public static Sage.O365Management.Classes.OData.WindowsPhone81CompliancePolicySingle CastToWindowsPhone81CompliancePolicy(this Microsoft.OData.Client.DataServiceQuerySingle<DeviceCompliancePolicy> source)
        {
            // The derived-type segment is appended; the service checks the type.
            global::Microsoft.OData.Client.DataServiceQuerySingle<WindowsPhone81CompliancePolicy> querySingle = source.CastTo<WindowsPhone81CompliancePolicy>();
            // The path is kept whole.
            return new WindowsPhone81CompliancePolicySingle(source.Context, querySingle.GetPath(null));
        }
        /// <summary>
        /// There are no comments for Microsoft.Graph.DeviceCompliancePolicy in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.WindowsPhone81CompliancePolicySingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        public static Sage.O365Management.Classes.OData.WindowsPhone81CompliancePolicySingle CastToWindowsPhone81CompliancePolicy(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // Accepts any entity query.
            global::Microsoft.OData.Client.DataServiceQuerySingle<WindowsPhone81CompliancePolicy> querySingle = source.CastTo<WindowsPhone81CompliancePolicy>();
            // Same context as the source.
            return new WindowsPhone81CompliancePolicySingle(source.Context, querySingle.GetPath(null));
        }
        /// <summary>
        /// There are no comments for DeviceComplianceSettingStates in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.DeviceComplianceSettingStateSingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        /// <param name="keys">Property values of the key for DeviceComplianceSettingState.</param>
        public static Sage.O365Management.Classes.OData.DeviceComplianceSettingStateSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<DeviceComplianceSettingState> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // Dictionary values are formatted by the serializer of this context.
            return new DeviceComplianceSettingStateSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for DeviceComplianceSettingStates in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.DeviceComplianceSettingStateSingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        /// <param name="id">Property value of id for DeviceComplianceSettingState.</param>
        public static Sage.O365Management.Classes.OData.DeviceComplianceSettingStateSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<DeviceComplianceSettingState> source, string id)
        {
            // "id" must be the model's key property name.
            global::System.Collections.Generic.Dictionary<string, object> keys = new global::System.Collections.Generic.Dictionary<string, object>() { { "id", id } };
            // With one entry, only the quoted id is written.
            return new DeviceComplianceSettingStateSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for Microsoft.Graph.DeviceComplianceSettingState in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.DeviceComplianceSettingStateSingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        public static Sage.O365Management.Classes.OData.DeviceComplianceSettingStateSingle CastToDeviceComplianceSettingState(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // Only an Entity-typed overload exists for this kind. A more specific source query has
            // to be typed as Entity to use it.
            global::Microsoft.OData.Client.DataServiceQuerySingle<DeviceComplianceSettingState> querySingle = source.CastTo<DeviceComplianceSettingState>();
            // GetPath(null) keeps the cast path; the context is reused.
            return new DeviceComplianceSettingStateSingle(source.Context, querySingle.GetPath(null));
        }
        /// <summary>
        /// There are no comments for DeviceConfigurationStates in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.DeviceConfigurationStateSingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        /// <param name="keys">Property values of the key for DeviceConfigurationState.</param>
        public static Sage.O365Management.Classes.OData.DeviceConfigurationStateSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<DeviceConfigurationState> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // All key properties need entries.
            return new DeviceConfigurationStateSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for DeviceConfigurationStates in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.DeviceConfigurationStateSingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        /// <param name="id">Property value of id for DeviceConfigurationState.</param>
        public static Sage.O365Management.Classes.OData.DeviceConfigurationStateSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<DeviceConfigurationState> source, string id)
        {
            // Single-key shortcut under "id".
            global::System.Collections.Generic.Dictionary<string, object> keys = new global::System.Collections.Generic.Dictionary<string, object>() { { "id", id } };
            // The key segment holds just the literal.
            return new DeviceConfigurationStateSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for Microsoft.Graph.DeviceConfigurationState in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.DeviceConfigurationStateSingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        public static Sage.O365Management.Classes.OData.DeviceConfigurationStateSingle CastToDeviceConfigurationState(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // As with the setting state cast, only an Entity source is accepted here.
            global::Microsoft.OData.Client.DataServiceQuerySingle<DeviceConfigurationState> querySingle = source.CastTo<DeviceConfigurationState>();
            // Cast path and context pass through.
            return new DeviceConfigurationStateSingle(source.Context, querySingle.GetPath(null));
        }
        /// <summary>
        /// There are no comments for DeviceCompliancePolicyStates in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.DeviceCompliancePolicyStateSingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        /// <param name="keys">Property values of the key for DeviceCompliancePolicyState.</param>
        public static Sage.O365Management.Classes.OData.DeviceCompliancePolicyStateSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<DeviceCompliancePolicyState> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // Several key entries are written as comma-joined pairs.
            return new DeviceCompliancePolicyStateSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for DeviceCompliancePolicyStates in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.DeviceCompliancePolicyStateSingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        /// <param name="id">Property value of id for DeviceCompliancePolicyState.</param>
        public static Sage.O365Management.Classes.OData.DeviceCompliancePolicyStateSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<DeviceCompliancePolicyState> source, string id)
        {
            // id is quoted, with inner single quotes doubled.
            global::System.Collections.Generic.Dictionary<string, object> keys = new global::System.Collections.Generic.Dictionary<string, object>() { { "id", id } };
            // Appended to the set URI.
            return new DeviceCompliancePolicyStateSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for Microsoft.Graph.DeviceCompliancePolicyState in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.DeviceCompliancePolicyStateSingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        public static Sage.O365Management.Classes.OData.DeviceCompliancePolicyStateSingle CastToDeviceCompliancePolicyState(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // Only an Entity-typed source has an overload for this kind.
            global::Microsoft.OData.Client.DataServiceQuerySingle<DeviceCompliancePolicyState> querySingle = source.CastTo<DeviceCompliancePolicyState>();
            // The path is kept whole in the source's context.
            return new DeviceCompliancePolicyStateSingle(source.Context, querySingle.GetPath(null));
        }
        /// <summary>
        /// There are no comments for EnrollmentConfigurationAssignments in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.EnrollmentConfigurationAssignmentSingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        /// <param name="keys">Property values of the key for EnrollmentConfigurationAssignment.</param>
        public static Sage.O365Management.Classes.OData.EnrollmentConfigurationAssignmentSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<EnrollmentConfigurationAssignment> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // Key names must match the assignment's model key.
            return new EnrollmentConfigurationAssignmentSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for EnrollmentConfigurationAssignments in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.EnrollmentConfigurationAssignmentSingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        /// <param name="id">Property value of id for EnrollmentConfigurationAssignment.</param>
        public static Sage.O365Management.Classes.OData.EnrollmentConfigurationAssignmentSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<EnrollmentConfigurationAssignment> source, string id)
        {
            // One "id" entry for the common case.
            global::System.Collections.Generic.Dictionary<string, object> keys = new global::System.Collections.Generic.Dictionary<string, object>() { { "id", id } };
            // Only the literal value goes in the segment.
            return new EnrollmentConfigurationAssignmentSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for Microsoft.Graph.EnrollmentConfigurationAssignment in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.EnrollmentConfigurationAssignmentSingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        public static Sage.O365Management.Classes.OData.EnrollmentConfigurationAssignmentSingle CastToEnrollmentConfigurationAssignment(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // Entity-only overload. The service checks the type when the request runs.
            global::Microsoft.OData.Client.DataServiceQuerySingle<EnrollmentConfigurationAssignment> querySingle = source.CastTo<EnrollmentConfigurationAssignment>();
            // Cast path and shared context.
            return new EnrollmentConfigurationAssignmentSingle(source.Context, querySingle.GetPath(null));
        }
        /// <summary>
        /// There are no comments for DeviceEnrollmentLimitConfigurations in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.DeviceEnrollmentLimitConfigurationSingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        /// <param name="keys">Property values of the key for DeviceEnrollmentLimitConfiguration.</param>
        public static Sage.O365Management.Classes.OData.DeviceEnrollmentLimitConfigurationSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<DeviceEnrollmentLimitConfiguration> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // Values are formatted as OData literals.
            return new DeviceEnrollmentLimitConfigurationSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for DeviceEnrollmentLimitConfigurations in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.DeviceEnrollmentLimitConfigurationSingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        /// <param name="id">Property value of id for DeviceEnrollmentLimitConfiguration.</param>
        public static Sage.O365Management.Classes.OData.DeviceEnrollmentLimitConfigurationSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<DeviceEnrollmentLimitConfiguration> source, string id)
        {
            // "id" must match the model key name.
            global::System.Collections.Generic.Dictionary<string, object> keys = new global::System.Collections.Generic.Dictionary<string, object>() { { "id", id } };
            // The key segment is built from one entry.
            return new DeviceEnrollmentLimitConfigurationSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for Microsoft.Graph.DeviceEnrollmentConfiguration in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.DeviceEnrollmentLimitConfigurationSingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        public static Sage.O365Management.Classes.OData.DeviceEnrollmentLimitConfigurationSingle CastToDeviceEnrollmentLimitConfiguration(this Microsoft.OData.Client.DataServiceQuerySingle<DeviceEnrollmentConfiguration> source)
        {
            // Narrows a general enrollment configuration path to the limit kind by adding a type
            // segment.
            global::Microsoft.OData.Client.DataServiceQuerySingle<DeviceEnrollmentLimitConfiguration> querySingle = source.CastTo<DeviceEnrollmentLimitConfiguration>();
            // GetPath(null) adds no member; the context is shared.
            return new DeviceEnrollmentLimitConfigurationSingle(source.Context, querySingle.GetPath(null));
        }
        /// <summary>
        /// There are no comments for Microsoft.Graph.DeviceEnrollmentConfiguration in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.DeviceEnrollmentLimitConfigurationSingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        public static Sage.O365Management.Classes.OData.DeviceEnrollmentLimitConfigurationSingle CastToDeviceEnrollmentLimitConfiguration(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // Entity source; there is no compile-time check of the kind.
            global::Microsoft.OData.Client.DataServiceQuerySingle<DeviceEnrollmentLimitConfiguration> querySingle = source.CastTo<DeviceEnrollmentLimitConfiguration>();
            // Cast path and context pass through.
            return new DeviceEnrollmentLimitConfigurationSingle(source.Context, querySingle.GetPath(null));
        }
        /// <summary>
        /// There are no comments for DeviceEnrollmentPlatformRestrictionsConfigurations in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.DeviceEnrollmentPlatformRestrictionsConfigurationSingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        /// <param name="keys">Property values of the key for DeviceEnrollmentPlatformRestrictionsConfiguration.</param>
        public static Sage.O365Management.Classes.OData.DeviceEnrollmentPlatformRestrictionsConfigurationSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<DeviceEnrollmentPlatformRestrictionsConfiguration> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // Every key property needs a dictionary entry.
            return new DeviceEnrollmentPlatformRestrictionsConfigurationSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for DeviceEnrollmentPlatformRestrictionsConfigurations in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.DeviceEnrollmentPlatformRestrictionsConfigurationSingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        /// <param name="id">Property value of id for DeviceEnrollmentPlatformRestrictionsConfiguration.</param>
        public static Sage.O365Management.Classes.OData.DeviceEnrollmentPlatformRestrictionsConfigurationSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<DeviceEnrollmentPlatformRestrictionsConfiguration> source, string id)
        {
            // Single "id" key, quoted as an OData string literal.
            global::System.Collections.Generic.Dictionary<string, object> keys = new global::System.Collections.Generic.Dictionary<string, object>() { { "id", id } };
            // Only the value appears in the segment.
            return new DeviceEnrollmentPlatformRestrictionsConfigurationSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for Microsoft.Graph.DeviceEnrollmentConfiguration in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.DeviceEnrollmentPlatformRestrictionsConfigurationSingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        public static Sage.O365Management.Classes.OData.DeviceEnrollmentPlatformRestrictionsConfigurationSingle CastToDeviceEnrollmentPlatformRestrictionsConfiguration(this Microsoft.OData.Client.DataServiceQuerySingle<DeviceEnrollmentConfiguration> source)
        {
            // Only the path changes; the type is checked when the request runs.
            global::Microsoft.OData.Client.DataServiceQuerySingle<DeviceEnrollmentPlatformRestrictionsConfiguration> querySingle = source.CastTo<DeviceEnrollmentPlatformRestrictionsConfiguration>();
            // Same context as the source.
            return new DeviceEnrollmentPlatformRestrictionsConfigurationSingle(source.Context, querySingle.GetPath(null));
        }
        /// <summary>
        /// There are no comments for Microsoft.Graph.DeviceEnrollmentConfiguration in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.DeviceEnrollmentPlatformRestrictionsConfigurationSingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        public static Sage.O365Management.Classes.OData.DeviceEnrollmentPlatformRestrictionsConfigurationSingle CastToDeviceEnrollmentPlatformRestrictionsConfiguration(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // Accepts any entity query.
            global::Microsoft.OData.Client.DataServiceQuerySingle<DeviceEnrollmentPlatformRestrictionsConfiguration> querySingle = source.CastTo<DeviceEnrollmentPlatformRestrictionsConfiguration>();
            // The path is kept whole.
            return new DeviceEnrollmentPlatformRestrictionsConfigurationSingle(source.Context, querySingle.GetPath(null));
        }
        /// <summary>
        /// There are no comments for DeviceEnrollmentConfigurations in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.DeviceEnrollmentWindowsHelloForBusinessConfigurationSingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        /// <param name="keys">Property values of the key for DeviceEnrollmentWindowsHelloForBusinessConfiguration.</param>
        public static Sage.O365Management.Classes.OData.DeviceEnrollmentWindowsHelloForBusinessConfigurationSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<DeviceEnrollmentWindowsHelloForBusinessConfiguration> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // Key names must match the model exactly.
            return new DeviceEnrollmentWindowsHelloForBusinessConfigurationSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for DeviceEnrollmentConfigurations in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.DeviceEnrollmentWindowsHelloForBusinessConfigurationSingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        /// <param name="id">Property value of id for DeviceEnrollmentWindowsHelloForBusinessConfiguration.</param>
        public static Sage.O365Management.Classes.OData.DeviceEnrollmentWindowsHelloForBusinessConfigurationSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<DeviceEnrollmentWindowsHelloForBusinessConfiguration> source, string id)
        {
            // "id" becomes a quoted literal.
            global::System.Collections.Generic.Dictionary<string, object> keys = new global::System.Collections.Generic.Dictionary<string, object>() { { "id", id } };
            // One entry gives a segment holding only the value.
            return new DeviceEnrollmentWindowsHelloForBusinessConfigurationSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for Microsoft.Graph.DeviceEnrollmentConfiguration in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.DeviceEnrollmentWindowsHelloForBusinessConfigurationSingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        public static Sage.O365Management.Classes.OData.DeviceEnrollmentWindowsHelloForBusinessConfigurationSingle CastToDeviceEnrollmentWindowsHelloForBusinessConfiguration(this Microsoft.OData.Client.DataServiceQuerySingle<DeviceEnrollmentConfiguration> source)
        {
            // Appends the derived-type segment after the source path.
            global::Microsoft.OData.Client.DataServiceQuerySingle<DeviceEnrollmentWindowsHelloForBusinessConfiguration> querySingle = source.CastTo<DeviceEnrollmentWindowsHelloForBusinessConfiguration>();
            // GetPath(null) adds no member; tracking stays in the source context.
            return new DeviceEnrollmentWindowsHelloForBusinessConfigurationSingle(source.Context, querySingle.GetPath(null));
        }
        /// <summary>
        /// There are no comments for Microsoft.Graph.DeviceEnrollmentConfiguration in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.DeviceEnrollmentWindowsHelloForBusinessConfigurationSingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        public static Sage.O365Management.Classes.OData.DeviceEnrollmentWindowsHelloForBusinessConfigurationSingle CastToDeviceEnrollmentWindowsHelloForBusinessConfiguration(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // Entity overload; the service decides whether the cast applies.
            global::Microsoft.OData.Client.DataServiceQuerySingle<DeviceEnrollmentWindowsHelloForBusinessConfiguration> querySingle = source.CastTo<DeviceEnrollmentWindowsHelloForBusinessConfiguration>();
            // Cast path and context pass through.
            return new DeviceEnrollmentWindowsHelloForBusinessConfigurationSingle(source.Context, querySingle.GetPath(null));
        }
        /// <summary>
        /// There are no comments for ManagedMobileApp in the schema.
        /// </summary>
        /// <returns>
        /// Returns <see cref="T:Sage.O365Management.Classes.OData.ManagedMobileAppSingle" />.
        /// </returns>
        /// <param name="source">Query source to process.</param>
        /// <param name="keys">Property values of the key for ManagedMobileApp.</param>
        public static Sage.O365Management.Classes.OData.ManagedMobileAppSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<ManagedMobileApp> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // Only the dictionary form is given for this kind, so callers with a plain id must
            // build {"id", id} themselves.
            return new ManagedMobileAppSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
    }
}

/*
 * Turns OData client queries into typed single-entity objects for a family of device configuration
 * types, either by looking one up by key in a collection query or by casting a single-entity query
 * to a derived type. Key lookups format a name-to-value dictionary with Serializer.GetKeyString
 * and append it to the collection's request URI with GetKeyPath. Casts call CastTo, which adds a
 * derived-type segment, and then read the resulting URI with GetPath(null). In both cases the
 * source's DataServiceContext and the composed URI are handed to the matching Single constructor,
 * so the new object stays bound to the caller's context. ByKey overloads come in pairs, the string
 * form wrapping its argument under the key name "id" before taking the dictionary path.
 */
namespace Sage.O365Management.Classes.OData
{
    using Microsoft.OData.Client;
    using System.Collections.Generic;
    
    public static partial class ExtensionMethods
    {
        /// <summary>
        /// CastTo yields a new DataServiceQuerySingle whose path ends in a type segment for
        /// IosCustomConfiguration. GetPath(null) reads that URI back without adding a navigation
        /// segment, and only that URI and the source's context are passed on.
        /// </summary>
        public static IosCustomConfigurationSingle CastToIosCustomConfiguration(this DataServiceQuerySingle<DeviceConfiguration> source)
        {DataServiceQuerySingle<IosCustomConfiguration> q = source.CastTo<IosCustomConfiguration>(); return new IosCustomConfigurationSingle(source.Context, q.GetPath(null));}

        /// <summary>
        /// Gives the same URI as the DeviceConfiguration overload, but can start from the most
        /// general entity query with no intermediate cast. A null source throws
        /// NullReferenceException at CastTo, because an extension method's receiver is not checked
        /// for null.
        /// </summary>
        public static IosCustomConfigurationSingle CastToIosCustomConfiguration(this DataServiceQuerySingle<Entity> source)
        {DataServiceQuerySingle<IosCustomConfiguration> q = source.CastTo<IosCustomConfiguration>(); return new IosCustomConfigurationSingle(source.Context, q.GetPath(null));}
    
        /// <summary>
        /// GetKeyString turns the dictionary into a key string using the source's context, and
        /// GetKeyPath appends it to the collection's request URI. The dictionary is forwarded as
        /// given, so nothing here checks composite or misspelled key names.
        /// </summary>
        public static IosGeneralDeviceConfigurationSingle ByKey(this DataServiceQuery<IosGeneralDeviceConfiguration> source, Dictionary<string, object> keys)
        {return new IosGeneralDeviceConfigurationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));}

        /// <summary>
        /// Single-key shortcut: the id becomes the lone entry under "id", then follows the
        /// dictionary route. A null id is not rejected here; Dictionary accepts null values, so
        /// handling it is left to GetKeyString.
        /// </summary>
        public static IosGeneralDeviceConfigurationSingle ByKey(this DataServiceQuery<IosGeneralDeviceConfiguration> source, string id)
        {Dictionary<string, object> keys = new Dictionary<string, object>(){{ "id", id }}; return new IosGeneralDeviceConfigurationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));}

        /// <summary>
        /// The intermediate typed query q is used only to read its path; after that, nothing in the
        /// returned object comes from q except the URI.
        /// </summary>
        public static IosGeneralDeviceConfigurationSingle CastToIosGeneralDeviceConfiguration(this DataServiceQuerySingle<DeviceConfiguration> source)
        {DataServiceQuerySingle<IosGeneralDeviceConfiguration> q = source.CastTo<IosGeneralDeviceConfiguration>(); return new IosGeneralDeviceConfigurationSingle(source.Context, q.GetPath(null));}

        /// <summary>
        /// The result depends only on the source's path and context, not on whether the source was
        /// declared as Entity or DeviceConfiguration.
        /// </summary>
        public static IosGeneralDeviceConfigurationSingle CastToIosGeneralDeviceConfiguration(this DataServiceQuerySingle<Entity> source)
        {DataServiceQuerySingle<IosGeneralDeviceConfiguration> q = source.CastTo<IosGeneralDeviceConfiguration>(); return new IosGeneralDeviceConfigurationSingle(source.Context, q.GetPath(null));}
    
        /// <summary>
        /// source.Context is used twice, once to format the key and once to seed the returned
        /// object, so the key is rendered with the same context the new object carries.
        /// </summary>
        public static IosUpdateConfigurationSingle ByKey(this DataServiceQuery<IosUpdateConfiguration> source, Dictionary<string, object> keys)
        {return new IosUpdateConfigurationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));}

        /// <summary>
        /// For example, passing "42" builds a one-entry dictionary {"id": "42"}, which GetKeyString
        /// formats and GetKeyPath appends to the query's URI to address that one update
        /// configuration.
        /// </summary>
        public static IosUpdateConfigurationSingle ByKey(this DataServiceQuery<IosUpdateConfiguration> source, string id)
        {Dictionary<string, object> keys = new Dictionary<string, object>(){{ "id", id }}; return new IosUpdateConfigurationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));}

        /// <summary>
        /// The type segment comes from the generic argument given to CastTo, not from a string
        /// literal, so the target type is fixed by the type parameter alone.
        /// </summary>
        public static IosUpdateConfigurationSingle CastToIosUpdateConfiguration(this DataServiceQuerySingle<DeviceConfiguration> source)
        {DataServiceQuerySingle<IosUpdateConfiguration> q = source.CastTo<IosUpdateConfiguration>(); return new IosUpdateConfigurationSingle(source.Context, q.GetPath(null));}

        /// <summary>
        /// Entity-based entry point; once CastTo has run, the steps match the DeviceConfiguration
        /// overload exactly.
        /// </summary>
        public static IosUpdateConfigurationSingle CastToIosUpdateConfiguration(this DataServiceQuerySingle<Entity> source)
        {DataServiceQuerySingle<IosUpdateConfiguration> q = source.CastTo<IosUpdateConfiguration>(); return new IosUpdateConfigurationSingle(source.Context, q.GetPath(null));}
    
        /// <summary>
        /// The returned object only wraps a composed path; nothing in this method checks that a
        /// macOS custom configuration with these keys exists.
        /// </summary>
        public static MacOSCustomConfigurationSingle ByKey(this DataServiceQuery<MacOSCustomConfiguration> source, Dictionary<string, object> keys)
        {return new MacOSCustomConfigurationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));}

        /// <summary>
        /// The key name is fixed to "id". An entity whose key property is named differently has to
        /// use the dictionary overload.
        /// </summary>
        public static MacOSCustomConfigurationSingle ByKey(this DataServiceQuery<MacOSCustomConfiguration> source, string id)
        {Dictionary<string, object> keys = new Dictionary<string, object>(){{ "id", id }}; return new MacOSCustomConfigurationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));}

        /// <summary>
        /// Narrows a general device-configuration query to the macOS custom type by adding the cast
        /// segment through CastTo before the path is read.
        /// </summary>
        public static MacOSCustomConfigurationSingle CastToMacOSCustomConfiguration(this DataServiceQuerySingle<DeviceConfiguration> source)
        {DataServiceQuerySingle<MacOSCustomConfiguration> q = source.CastTo<MacOSCustomConfiguration>(); return new MacOSCustomConfigurationSingle(source.Context, q.GetPath(null));}

        /// <summary>
        /// Lets a query typed as Entity reach the macOS custom configuration in one call rather
        /// than casting to DeviceConfiguration first.
        /// </summary>
        public static MacOSCustomConfigurationSingle CastToMacOSCustomConfiguration(this DataServiceQuerySingle<Entity> source)
        {DataServiceQuerySingle<MacOSCustomConfiguration> q = source.CastTo<MacOSCustomConfiguration>(); return new MacOSCustomConfigurationSingle(source.Context, q.GetPath(null));}
    
        /// <summary>
        /// Dictionary lookup for MacOSGeneralDeviceConfiguration. Several entries are passed
        /// through together, so a key made of more than one property is formatted in a single
        /// GetKeyString call.
        /// </summary>
        public static MacOSGeneralDeviceConfigurationSingle ByKey(this DataServiceQuery<MacOSGeneralDeviceConfiguration> source, Dictionary<string, object> keys)
        {return new MacOSGeneralDeviceConfigurationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));}

        /// <summary>
        /// Builds a fresh dictionary on each call, so the caller's id never ends up in a shared or
        /// reused collection.
        /// </summary>
        public static MacOSGeneralDeviceConfigurationSingle ByKey(this DataServiceQuery<MacOSGeneralDeviceConfiguration> source, string id)
        {Dictionary<string, object> keys = new Dictionary<string, object>(){{ "id", id }}; return new MacOSGeneralDeviceConfigurationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));}

        /// <summary>
        /// Casts to the macOS general type. GetPath(null) is what turns the query back into a plain
        /// URI the Single constructor can accept.
        /// </summary>
        public static MacOSGeneralDeviceConfigurationSingle CastToMacOSGeneralDeviceConfiguration(this DataServiceQuerySingle<DeviceConfiguration> source)
        {DataServiceQuerySingle<MacOSGeneralDeviceConfiguration> q = source.CastTo<MacOSGeneralDeviceConfiguration>(); return new MacOSGeneralDeviceConfigurationSingle(source.Context, q.GetPath(null));}

        /// <summary>
        /// Same cast reached from the Entity base; the choice of overload changes only the allowed
        /// source type, not the URI produced.
        /// </summary>
        public static MacOSGeneralDeviceConfigurationSingle CastToMacOSGeneralDeviceConfiguration(this DataServiceQuerySingle<Entity> source)
        {DataServiceQuerySingle<MacOSGeneralDeviceConfiguration> q = source.CastTo<MacOSGeneralDeviceConfiguration>(); return new MacOSGeneralDeviceConfigurationSingle(source.Context, q.GetPath(null));}
    
        /// <summary>
        /// Key lookup against the shared Apple features base type, so the returned object is typed
        /// at the base rather than at the iOS or macOS variant.
        /// </summary>
        public static AppleDeviceFeaturesConfigurationBaseSingle ByKey(this DataServiceQuery<AppleDeviceFeaturesConfigurationBase> source, Dictionary<string, object> keys)
        {return new AppleDeviceFeaturesConfigurationBaseSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));}

        /// <summary>
        /// Looks up the Apple features base by "id". The result can then be narrowed with the
        /// CastToIos or CastToMacOS feature methods further down.
        /// </summary>
        public static AppleDeviceFeaturesConfigurationBaseSingle ByKey(this DataServiceQuery<AppleDeviceFeaturesConfigurationBase> source, string id)
        {Dictionary<string, object> keys = new Dictionary<string, object>(){{ "id", id }}; return new AppleDeviceFeaturesConfigurationBaseSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));}

        /// <summary>
        /// Intermediate cast from DeviceConfiguration to the Apple features base. Its result is the
        /// source type that the two-step feature casts below accept.
        /// </summary>
        public static AppleDeviceFeaturesConfigurationBaseSingle CastToAppleDeviceFeaturesConfigurationBase(this DataServiceQuerySingle<DeviceConfiguration> source)
        {DataServiceQuerySingle<AppleDeviceFeaturesConfigurationBase> q = source.CastTo<AppleDeviceFeaturesConfigurationBase>(); return new AppleDeviceFeaturesConfigurationBaseSingle(source.Context, q.GetPath(null));}

        /// <summary>
        /// Entity-based route to the Apple features base, producing the same base-typed object as
        /// the DeviceConfiguration overload.
        /// </summary>
        public static AppleDeviceFeaturesConfigurationBaseSingle CastToAppleDeviceFeaturesConfigurationBase(this DataServiceQuerySingle<Entity> source)
        {DataServiceQuerySingle<AppleDeviceFeaturesConfigurationBase> q = source.CastTo<AppleDeviceFeaturesConfigurationBase>(); return new AppleDeviceFeaturesConfigurationBaseSingle(source.Context, q.GetPath(null));}
    
        /// <summary>
        /// Looks up an iOS device-features entry directly in a collection typed at that derived
        /// type, with no cast segment involved.
        /// </summary>
        public static IosDeviceFeaturesConfigurationSingle ByKey(this DataServiceQuery<IosDeviceFeaturesConfiguration> source, Dictionary<string, object> keys)
        {return new IosDeviceFeaturesConfigurationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));}

        /// <summary>
        /// The string id is placed under "id" and formatted by GetKeyString with the source's
        /// context before GetKeyPath appends it.
        /// </summary>
        public static IosDeviceFeaturesConfigurationSingle ByKey(this DataServiceQuery<IosDeviceFeaturesConfiguration> source, string id)
        {Dictionary<string, object> keys = new Dictionary<string, object>(){{ "id", id }}; return new IosDeviceFeaturesConfigurationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));}

        /// <summary>
        /// Accepts a query already cast to the Apple features base, so
        /// CastToAppleDeviceFeaturesConfigurationBase and then this method can be chained. The two
        /// overloads below reach the same type from broader bases in one call.
        /// </summary>
        public static IosDeviceFeaturesConfigurationSingle CastToIosDeviceFeaturesConfiguration(this DataServiceQuerySingle<AppleDeviceFeaturesConfigurationBase> source)
        {DataServiceQuerySingle<IosDeviceFeaturesConfiguration> q = source.CastTo<IosDeviceFeaturesConfiguration>(); return new IosDeviceFeaturesConfigurationSingle(source.Context, q.GetPath(null));}

        /// <summary>
        /// One-step cast from DeviceConfiguration to the iOS features type, with no need to pass
        /// through the Apple base.
        /// </summary>
        public static IosDeviceFeaturesConfigurationSingle CastToIosDeviceFeaturesConfiguration(this DataServiceQuerySingle<DeviceConfiguration> source)
        {DataServiceQuerySingle<IosDeviceFeaturesConfiguration> q = source.CastTo<IosDeviceFeaturesConfiguration>(); return new IosDeviceFeaturesConfigurationSingle(source.Context, q.GetPath(null));}

        /// <summary>
        /// Widest entry point for the iOS features cast; the source may be any entity query.
        /// </summary>
        public static IosDeviceFeaturesConfigurationSingle CastToIosDeviceFeaturesConfiguration(this DataServiceQuerySingle<Entity> source)
        {DataServiceQuerySingle<IosDeviceFeaturesConfiguration> q = source.CastTo<IosDeviceFeaturesConfiguration>(); return new IosDeviceFeaturesConfigurationSingle(source.Context, q.GetPath(null));}
    
        /// <summary>
        /// Dictionary lookup for macOS device features, composed the same way: the key string from
        /// GetKeyString, then GetKeyPath on the collection.
        /// </summary>
        public static MacOSDeviceFeaturesConfigurationSingle ByKey(this DataServiceQuery<MacOSDeviceFeaturesConfiguration> source, Dictionary<string, object> keys)
        {return new MacOSDeviceFeaturesConfigurationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));}

        /// <summary>
        /// A single id goes into the key entry named "id"; everything after that matches the
        /// dictionary overload above.
        /// </summary>
        public static MacOSDeviceFeaturesConfigurationSingle ByKey(this DataServiceQuery<MacOSDeviceFeaturesConfiguration> source, string id)
        {Dictionary<string, object> keys = new Dictionary<string, object>(){{ "id", id }}; return new MacOSDeviceFeaturesConfigurationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));}

        /// <summary>
        /// macOS counterpart of the Apple-base cast. Chained after the Apple base cast, it narrows
        /// the base-typed query down to the macOS features type.
        /// </summary>
        public static MacOSDeviceFeaturesConfigurationSingle CastToMacOSDeviceFeaturesConfiguration(this DataServiceQuerySingle<AppleDeviceFeaturesConfigurationBase> source)
        {DataServiceQuerySingle<MacOSDeviceFeaturesConfiguration> q = source.CastTo<MacOSDeviceFeaturesConfiguration>(); return new MacOSDeviceFeaturesConfigurationSingle(source.Context, q.GetPath(null));}

        /// <summary>
        /// One-step cast from DeviceConfiguration to macOS features, skipping the Apple base.
        /// </summary>
        public static MacOSDeviceFeaturesConfigurationSingle CastToMacOSDeviceFeaturesConfiguration(this DataServiceQuerySingle<DeviceConfiguration> source)
        {DataServiceQuerySingle<MacOSDeviceFeaturesConfiguration> q = source.CastTo<MacOSDeviceFeaturesConfiguration>(); return new MacOSDeviceFeaturesConfigurationSingle(source.Context, q.GetPath(null));}

        /// <summary>
        /// Entity-based overload for the macOS features cast; it composes the same kind of URI as
        /// the other two sources.
        /// </summary>
        public static MacOSDeviceFeaturesConfigurationSingle CastToMacOSDeviceFeaturesConfiguration(this DataServiceQuerySingle<Entity> source)
        {DataServiceQuerySingle<MacOSDeviceFeaturesConfiguration> q = source.CastTo<MacOSDeviceFeaturesConfiguration>(); return new MacOSDeviceFeaturesConfigurationSingle(source.Context, q.GetPath(null));}
    
        /// <summary>
        /// Dictionary lookup for the Windows 10 endpoint protection type. The key string is
        /// formatted against source.Context, so it follows that context's settings.
        /// </summary>
        public static Windows10EndpointProtectionConfigurationSingle ByKey(this DataServiceQuery<Windows10EndpointProtectionConfiguration> source, Dictionary<string, object> keys)
        {return new Windows10EndpointProtectionConfigurationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));}

        /// <summary>
        /// String-id form. The id is not trimmed or validated before it is placed in the
        /// dictionary.
        /// </summary>
        public static Windows10EndpointProtectionConfigurationSingle ByKey(this DataServiceQuery<Windows10EndpointProtectionConfiguration> source, string id)
        {Dictionary<string, object> keys = new Dictionary<string, object>(){{ "id", id }}; return new Windows10EndpointProtectionConfigurationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));}

        /// <summary>
        /// Casts a device-configuration query to the endpoint protection type, then reads the cast
        /// URI through GetPath(null).
        /// </summary>
        public static Windows10EndpointProtectionConfigurationSingle CastToWindows10EndpointProtectionConfiguration(this DataServiceQuerySingle<DeviceConfiguration> source)
        {DataServiceQuerySingle<Windows10EndpointProtectionConfiguration> q = source.CastTo<Windows10EndpointProtectionConfiguration>(); return new Windows10EndpointProtectionConfigurationSingle(source.Context, q.GetPath(null));}

        /// <summary>
        /// Entity-typed variant of the endpoint protection cast; it hands on the same context and
        /// the cast path.
        /// </summary>
        public static Windows10EndpointProtectionConfigurationSingle CastToWindows10EndpointProtectionConfiguration(this DataServiceQuerySingle<Entity> source)
        {DataServiceQuerySingle<Windows10EndpointProtectionConfiguration> q = source.CastTo<Windows10EndpointProtectionConfiguration>(); return new Windows10EndpointProtectionConfigurationSingle(source.Context, q.GetPath(null));}
    
        /// <summary>
        /// Looks up a Windows 10 general configuration by a full key dictionary and wraps the keyed
        /// URI with the source's context.
        /// </summary>
        public static Windows10GeneralConfigurationSingle ByKey(this DataServiceQuery<Windows10GeneralConfiguration> source, Dictionary<string, object> keys)
        {return new Windows10GeneralConfigurationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));}

        /// <summary>
        /// Single-key form for Windows 10 general configurations, using the fixed key name "id".
        /// </summary>
        public static Windows10GeneralConfigurationSingle ByKey(this DataServiceQuery<Windows10GeneralConfiguration> source, string id)
        {Dictionary<string, object> keys = new Dictionary<string, object>(){{ "id", id }}; return new Windows10GeneralConfigurationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));}

        /// <summary>
        /// Narrows a DeviceConfiguration query to Windows 10 general. The returned object reuses
        /// the caller's context instead of creating a new one.
        /// </summary>
        public static Windows10GeneralConfigurationSingle CastToWindows10GeneralConfiguration(this DataServiceQuerySingle<DeviceConfiguration> source)
        {DataServiceQuerySingle<Windows10GeneralConfiguration> q = source.CastTo<Windows10GeneralConfiguration>(); return new Windows10GeneralConfigurationSingle(source.Context, q.GetPath(null));}

        /// <summary>
        /// Same narrowing started from an Entity query.
        /// </summary>
        public static Windows10GeneralConfigurationSingle CastToWindows10GeneralConfiguration(this DataServiceQuerySingle<Entity> source)
        {DataServiceQuerySingle<Windows10GeneralConfiguration> q = source.CastTo<Windows10GeneralConfiguration>(); return new Windows10GeneralConfigurationSingle(source.Context, q.GetPath(null));}
    
        /// <summary>
        /// Dictionary lookup for the advanced threat protection configuration type; the
        /// dictionary's names and values decide the key segment.
        /// </summary>
        public static WindowsDefenderAdvancedThreatProtectionConfigurationSingle ByKey(this DataServiceQuery<WindowsDefenderAdvancedThreatProtectionConfiguration> source, Dictionary<string, object> keys)
        {return new WindowsDefenderAdvancedThreatProtectionConfigurationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));}

        /// <summary>
        /// Wraps the id under "id" and hands it to GetKeyString before the keyed path is built.
        /// </summary>
        public static WindowsDefenderAdvancedThreatProtectionConfigurationSingle ByKey(this DataServiceQuery<WindowsDefenderAdvancedThreatProtectionConfiguration> source, string id)
        {Dictionary<string, object> keys = new Dictionary<string, object>(){{ "id", id }}; return new WindowsDefenderAdvancedThreatProtectionConfigurationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));}

        /// <summary>
        /// Casts to the advanced threat protection type through a CastTo type segment, then wraps
        /// the path.
        /// </summary>
        public static WindowsDefenderAdvancedThreatProtectionConfigurationSingle CastToWindowsDefenderAdvancedThreatProtectionConfiguration(this DataServiceQuerySingle<DeviceConfiguration> source)
        {DataServiceQuerySingle<WindowsDefenderAdvancedThreatProtectionConfiguration> q = source.CastTo<WindowsDefenderAdvancedThreatProtectionConfiguration>(); return new WindowsDefenderAdvancedThreatProtectionConfigurationSingle(source.Context, q.GetPath(null));}

        /// <summary>
        /// Entity-based entry to the same advanced threat protection cast.
        /// </summary>
        public static WindowsDefenderAdvancedThreatProtectionConfigurationSingle CastToWindowsDefenderAdvancedThreatProtectionConfiguration(this DataServiceQuerySingle<Entity> source)
        {DataServiceQuerySingle<WindowsDefenderAdvancedThreatProtectionConfiguration> q = source.CastTo<WindowsDefenderAdvancedThreatProtectionConfiguration>(); return new WindowsDefenderAdvancedThreatProtectionConfigurationSingle(source.Context, q.GetPath(null));}
    
        /// <summary>
        /// Key lookup for EditionUpgradeConfiguration; the context and the keyed URI are the only
        /// inputs to the returned object.
        /// </summary>
        public static EditionUpgradeConfigurationSingle ByKey(this DataServiceQuery<EditionUpgradeConfiguration> source, Dictionary<string, object> keys)
        {return new EditionUpgradeConfigurationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));}

        /// <summary>
        /// String-id lookup for edition upgrade entries, built through the same one-entry
        /// dictionary.
        /// </summary>
        public static EditionUpgradeConfigurationSingle ByKey(this DataServiceQuery<EditionUpgradeConfiguration> source, string id)
        {Dictionary<string, object> keys = new Dictionary<string, object>(){{ "id", id }}; return new EditionUpgradeConfigurationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));}

        /// <summary>
        /// Cast from DeviceConfiguration to the edition upgrade type; the steps match the other
        /// cast methods here.
        /// </summary>
        public static EditionUpgradeConfigurationSingle CastToEditionUpgradeConfiguration(this DataServiceQuerySingle<DeviceConfiguration> source)
        {DataServiceQuerySingle<EditionUpgradeConfiguration> q = source.CastTo<EditionUpgradeConfiguration>(); return new EditionUpgradeConfigurationSingle(source.Context, q.GetPath(null));}

        /// <summary>
        /// Entity-typed source for the edition upgrade cast.
        /// </summary>
        public static EditionUpgradeConfigurationSingle CastToEditionUpgradeConfiguration(this DataServiceQuerySingle<Entity> source)
        {DataServiceQuerySingle<EditionUpgradeConfiguration> q = source.CastTo<EditionUpgradeConfiguration>(); return new EditionUpgradeConfigurationSingle(source.Context, q.GetPath(null));}
    
        /// <summary>
        /// Dictionary lookup for Windows 10 custom configurations; an empty or partial dictionary
        /// is passed straight to GetKeyString without checks here.
        /// </summary>
        public static Windows10CustomConfigurationSingle ByKey(this DataServiceQuery<Windows10CustomConfiguration> source, Dictionary<string, object> keys)
        {return new Windows10CustomConfigurationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));}

        /// <summary>
        /// Fixed "id" key lookup for Windows 10 custom configurations.
        /// </summary>
        public static Windows10CustomConfigurationSingle ByKey(this DataServiceQuery<Windows10CustomConfiguration> source, string id)
        {Dictionary<string, object> keys = new Dictionary<string, object>(){{ "id", id }}; return new Windows10CustomConfigurationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));}

        /// <summary>
        /// Adds the Windows 10 custom type segment to a DeviceConfiguration query and returns a
        /// Single bound to the same context.
        /// </summary>
        public static Windows10CustomConfigurationSingle CastToWindows10CustomConfiguration(this DataServiceQuerySingle<DeviceConfiguration> source)
        {DataServiceQuerySingle<Windows10CustomConfiguration> q = source.CastTo<Windows10CustomConfiguration>(); return new Windows10CustomConfigurationSingle(source.Context, q.GetPath(null));}

        /// <summary>
        /// Entity-based overload for the Windows 10 custom cast.
        /// </summary>
        public static Windows10CustomConfigurationSingle CastToWindows10CustomConfiguration(this DataServiceQuerySingle<Entity> source)
        {DataServiceQuerySingle<Windows10CustomConfiguration> q = source.CastTo<Windows10CustomConfiguration>(); return new Windows10CustomConfigurationSingle(source.Context, q.GetPath(null));}
    
        /// <summary>
        /// Key lookup for the enterprise modern app management type, following the GetKeyString
        /// then GetKeyPath order. GetKeyPath takes the key string, so formatting has to happen
        /// first.
        /// </summary>
        public static Windows10EnterpriseModernAppManagementConfigurationSingle ByKey(this DataServiceQuery<Windows10EnterpriseModernAppManagementConfiguration> source, Dictionary<string, object> keys)
        {return new Windows10EnterpriseModernAppManagementConfigurationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));}

        /// <summary>
        /// Single-id form for the enterprise modern app management type.
        /// </summary>
        public static Windows10EnterpriseModernAppManagementConfigurationSingle ByKey(this DataServiceQuery<Windows10EnterpriseModernAppManagementConfiguration> source, string id)
        {Dictionary<string, object> keys = new Dictionary<string, object>(){{ "id", id }}; return new Windows10EnterpriseModernAppManagementConfigurationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));}

        /// <summary>
        /// Cast from DeviceConfiguration to the enterprise modern app management type.
        /// </summary>
        public static Windows10EnterpriseModernAppManagementConfigurationSingle CastToWindows10EnterpriseModernAppManagementConfiguration(this DataServiceQuerySingle<DeviceConfiguration> source)
        {DataServiceQuerySingle<Windows10EnterpriseModernAppManagementConfiguration> q = source.CastTo<Windows10EnterpriseModernAppManagementConfiguration>(); return new Windows10EnterpriseModernAppManagementConfigurationSingle(source.Context, q.GetPath(null));}

        /// <summary>
        /// Entity-typed counterpart of the cast above.
        /// </summary>
        public static Windows10EnterpriseModernAppManagementConfigurationSingle CastToWindows10EnterpriseModernAppManagementConfiguration(this DataServiceQuerySingle<Entity> source)
        {DataServiceQuerySingle<Windows10EnterpriseModernAppManagementConfiguration> q = source.CastTo<Windows10EnterpriseModernAppManagementConfiguration>(); return new Windows10EnterpriseModernAppManagementConfigurationSingle(source.Context, q.GetPath(null));}
    
        /// <summary>
        /// Dictionary lookup for SharedPCConfiguration. Calling it twice with equal dictionaries
        /// gives two separate objects addressing the same path.
        /// </summary>
        public static SharedPCConfigurationSingle ByKey(this DataServiceQuery<SharedPCConfiguration> source, Dictionary<string, object> keys)
        {return new SharedPCConfigurationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));}

        /// <summary>
        /// String-id lookup for shared PC entries through the one-entry "id" dictionary.
        /// </summary>
        public static SharedPCConfigurationSingle ByKey(this DataServiceQuery<SharedPCConfiguration> source, string id)
        {Dictionary<string, object> keys = new Dictionary<string, object>(){{ "id", id }}; return new SharedPCConfigurationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));}

        /// <summary>
        /// Narrows a device-configuration query to SharedPCConfiguration via CastTo, then
        /// GetPath(null).
        /// </summary>
        public static SharedPCConfigurationSingle CastToSharedPCConfiguration(this DataServiceQuerySingle<DeviceConfiguration> source)
        {DataServiceQuerySingle<SharedPCConfiguration> q = source.CastTo<SharedPCConfiguration>(); return new SharedPCConfigurationSingle(source.Context, q.GetPath(null));}

        /// <summary>
        /// Entity-based overload for the shared PC cast.
        /// </summary>
        public static SharedPCConfigurationSingle CastToSharedPCConfiguration(this DataServiceQuerySingle<Entity> source)
        {DataServiceQuerySingle<SharedPCConfiguration> q = source.CastTo<SharedPCConfiguration>(); return new SharedPCConfigurationSingle(source.Context, q.GetPath(null));}
    
        /// <summary>
        /// Key lookup for the secure assessment type; the keyed URI is built from the source
        /// query's own request URI.
        /// </summary>
        public static Windows10SecureAssessmentConfigurationSingle ByKey(this DataServiceQuery<Windows10SecureAssessmentConfiguration> source, Dictionary<string, object> keys)
        {return new Windows10SecureAssessmentConfigurationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));}

        /// <summary>
        /// Fixed "id" overload for secure assessment configurations.
        /// </summary>
        public static Windows10SecureAssessmentConfigurationSingle ByKey(this DataServiceQuery<Windows10SecureAssessmentConfiguration> source, string id)
        {Dictionary<string, object> keys = new Dictionary<string, object>(){{ "id", id }}; return new Windows10SecureAssessmentConfigurationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));}

        /// <summary>
        /// Cast from DeviceConfiguration to the secure assessment type.
        /// </summary>
        public static Windows10SecureAssessmentConfigurationSingle CastToWindows10SecureAssessmentConfiguration(this DataServiceQuerySingle<DeviceConfiguration> source)
        {DataServiceQuerySingle<Windows10SecureAssessmentConfiguration> q = source.CastTo<Windows10SecureAssessmentConfiguration>(); return new Windows10SecureAssessmentConfigurationSingle(source.Context, q.GetPath(null));}

        /// <summary>
        /// Entity-based cast to the secure assessment type.
        /// </summary>
        public static Windows10SecureAssessmentConfigurationSingle CastToWindows10SecureAssessmentConfiguration(this DataServiceQuerySingle<Entity> source)
        {DataServiceQuerySingle<Windows10SecureAssessmentConfiguration> q = source.CastTo<Windows10SecureAssessmentConfiguration>(); return new Windows10SecureAssessmentConfigurationSingle(source.Context, q.GetPath(null));}
    
        /// <summary>
        /// Dictionary lookup for WindowsPhone81CustomConfiguration, formatted with the source's
        /// context.
        /// </summary>
        public static WindowsPhone81CustomConfigurationSingle ByKey(this DataServiceQuery<WindowsPhone81CustomConfiguration> source, Dictionary<string, object> keys)
        {return new WindowsPhone81CustomConfigurationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));}

        /// <summary>
        /// String-id form for the WindowsPhone81 custom type, wrapping the id under "id".
        /// </summary>
        public static WindowsPhone81CustomConfigurationSingle ByKey(this DataServiceQuery<WindowsPhone81CustomConfiguration> source, string id)
        {Dictionary<string, object> keys = new Dictionary<string, object>(){{ "id", id }}; return new WindowsPhone81CustomConfigurationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));}

        /// <summary>
        /// Casts a DeviceConfiguration query to the WindowsPhone81 custom type and wraps the
        /// resulting path.
        /// </summary>
        public static WindowsPhone81CustomConfigurationSingle CastToWindowsPhone81CustomConfiguration(this DataServiceQuerySingle<DeviceConfiguration> source)
        {DataServiceQuerySingle<WindowsPhone81CustomConfiguration> q = source.CastTo<WindowsPhone81CustomConfiguration>(); return new WindowsPhone81CustomConfigurationSingle(source.Context, q.GetPath(null));}

        /// <summary>
        /// Entity-typed overload of the WindowsPhone81 custom cast.
        /// </summary>
        public static WindowsPhone81CustomConfigurationSingle CastToWindowsPhone81CustomConfiguration(this DataServiceQuerySingle<Entity> source)
        {DataServiceQuerySingle<WindowsPhone81CustomConfiguration> q = source.CastTo<WindowsPhone81CustomConfiguration>(); return new WindowsPhone81CustomConfigurationSingle(source.Context, q.GetPath(null));}
    
        /// <summary>
        /// Dictionary lookup for WindowsUpdateForBusinessConfiguration: GetKeyString, then
        /// GetKeyPath, then a new Single around the source's context.
        /// </summary>
        public static WindowsUpdateForBusinessConfigurationSingle ByKey(this DataServiceQuery<WindowsUpdateForBusinessConfiguration> source, Dictionary<string, object> keys)
        {return new WindowsUpdateForBusinessConfigurationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));}

        /// <summary>
        /// String-id lookup for WindowsUpdateForBusinessConfiguration, with the same one-entry
        /// dictionary and the same keyed-path construction as the other id overloads.
        /// </summary>
        public static WindowsUpdateForBusinessConfigurationSingle ByKey(this DataServiceQuery<WindowsUpdateForBusinessConfiguration> source, string id)
        {Dictionary<string, object> keys = new Dictionary<string, object>(){{ "id", id }}; return new WindowsUpdateForBusinessConfigurationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));}
    }
}

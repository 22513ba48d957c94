namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// This class extends the managed dataservicequery requests provided by odata
    /// </summary>
    public static partial class ExtensionMethods
    {

        /// <summary>
        /// Cast the result to ManagedAndroidLobAppSingle
        /// </summary>
        /// <returns></returns>
        public static ManagedAndroidLobAppSingle CastToManagedAndroidLobApp(this Microsoft.OData.Client.DataServiceQuerySingle<ManagedApp> source)
        {
            // CastTo only builds a path with a type segment for ManagedAndroidLobApp and sends
            // nothing. The service decides whether the stored record is of that type, and only
            // when the returned query is executed.
            var cast = source.CastTo<ManagedAndroidLobApp>();
            // The new query object reuses the source context, so merge options, credentials and
            // entity tracking follow the cast query. Passing null to GetPath appends no property
            // name, so the path ends at the type segment.
            return new ManagedAndroidLobAppSingle(source.Context, cast.GetPath(null));
        }

        /// <summary>
        /// Cast the result to ManagedAndroidLobAppSingle
        /// </summary>
        /// <returns></returns>
        public static ManagedAndroidLobAppSingle CastToManagedAndroidLobApp(this Microsoft.OData.Client.DataServiceQuerySingle<MobileApp> source)
        {
            var cast = source.CastTo<ManagedAndroidLobApp>();
            return new ManagedAndroidLobAppSingle(source.Context, cast.GetPath(null));
        }

        /// <summary>
        /// Cast the result to ManagedAndroidLobAppSingle
        /// </summary>
        /// <returns></returns>
        public static ManagedAndroidLobAppSingle CastToManagedAndroidLobApp(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            var cast = source.CastTo<ManagedAndroidLobApp>();
            return new ManagedAndroidLobAppSingle(source.Context, cast.GetPath(null));
        }

        /// <summary>
        /// Get an entity of type ManagedIOSLobApp using key as segment
        /// </summary>
        /// <returns>A query single object with the specified key.</returns>
        public static ManagedIOSLobAppSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<ManagedIOSLobApp> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // The dictionary is turned into an OData key string by the context's serializer and
            // added to the set's path. Its names must match the entity's key properties and its
            // values must be serializable key types, because nothing here checks them before the
            // request is formed.
            return new ManagedIOSLobAppSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Get an entity of type ManagedIOSLobApp with specified key.
        /// </summary>
        /// <returns>A query single object with the specified key.</returns>
        public static ManagedIOSLobAppSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<ManagedIOSLobApp> source, string id)
        {
            // The key name "id" must match the key property declared for ManagedIOSLobApp in the
            // service model. Renaming it here makes the service address a key that does not exist.
            var keys = new System.Collections.Generic.Dictionary<string, object>() { { "id", id } };
            // This is the same path building as the dictionary overload with a single key. Only an
            // addressable query is created, and any lookup of the record waits until the caller
            // executes it.
            return new ManagedIOSLobAppSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Cast the result to ManagedIOSLobAppSingle
        /// </summary>
        /// <returns></returns>
        public static ManagedIOSLobAppSingle CastToManagedIOSLobApp(this Microsoft.OData.Client.DataServiceQuerySingle<ManagedMobileLobApp> source)
        {
            // The source is typed as the ManagedMobileLobApp base, so this cast narrows one step
            // down the app hierarchy. The type check still happens on the service side when the
            // query runs.
            var cast = source.CastTo<ManagedIOSLobApp>();
            // The source context is shared and not copied, so entities loaded through this query
            // are tracked alongside those of the source query.
            return new ManagedIOSLobAppSingle(source.Context, cast.GetPath(null));
        }

        /// <summary>
        /// Cast the result to ManagedIOSLobAppSingle
        /// </summary>
        /// <returns></returns>
        public static ManagedIOSLobAppSingle CastToManagedIOSLobApp(this Microsoft.OData.Client.DataServiceQuerySingle<ManagedApp> source)
        {
            // This overload accepts a query typed as ManagedApp, so a caller can narrow straight
            // to the iOS line-of-business type without an intermediate cast.
            var cast = source.CastTo<ManagedIOSLobApp>();
            return new ManagedIOSLobAppSingle(source.Context, cast.GetPath(null));
        }

        /// <summary>
        /// Cast the result to ManagedIOSLobAppSingle
        /// </summary>
        /// <returns></returns>
        public static ManagedIOSLobAppSingle CastToManagedIOSLobApp(this Microsoft.OData.Client.DataServiceQuerySingle<MobileApp> source)
        {
            // This is the entry point from the MobileApp base type. It gives the same path as the
            // narrower overloads because only the final type name is added.
            var cast = source.CastTo<ManagedIOSLobApp>();
            return new ManagedIOSLobAppSingle(source.Context, cast.GetPath(null));
        }

        /// <summary>
        /// Cast the result to ManagedIOSLobAppSingle
        /// </summary>
        /// <returns></returns>
        public static ManagedIOSLobAppSingle CastToManagedIOSLobApp(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // Entity is the root type, so this overload compiles for any single-entity query. A
            // query addressing an unrelated record still builds and fails only when it is
            // executed.
            var cast = source.CastTo<ManagedIOSLobApp>();
            return new ManagedIOSLobAppSingle(source.Context, cast.GetPath(null));
        }

        /// <summary>
        /// Get an entity of type MobileLobApp using key as segment
        /// </summary>
        /// <returns>A query single object with the specified key.</returns>
        public static MobileLobAppSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<MobileLobApp> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // The keys are serialized through the source context so that key formatting follows
            // that context's settings.
            return new MobileLobAppSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Get an entity of type MobileLobApp with specified key.
        /// </summary>
        /// <returns>A query single object with the specified key.</returns>
        public static MobileLobAppSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<MobileLobApp> source, string id)
        {
            // A single string key is wrapped as "id" here. Entities keyed by something else cannot
            // use this overload.
            var keys = new System.Collections.Generic.Dictionary<string, object>() { { "id", id } };
            return new MobileLobAppSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Cast the result to MobileLobAppSingle
        /// </summary>
        /// <returns></returns>
        public static MobileLobAppSingle CastToMobileLobApp(this Microsoft.OData.Client.DataServiceQuerySingle<MobileApp> source)
        {
            // This narrows from MobileApp to MobileLobApp. The result can be narrowed further with
            // the WindowsMobileMSI, WindowsUniversalAppX, AndroidLobApp and IosLobApp casts, which
            // take MobileLobApp.
            var cast = source.CastTo<MobileLobApp>();
            return new MobileLobAppSingle(source.Context, cast.GetPath(null));
        }

        /// <summary>
        /// Cast the result to MobileLobAppSingle
        /// </summary>
        /// <returns></returns>
        public static MobileLobAppSingle CastToMobileLobApp(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // This casts from the root Entity. The path gains only the MobileLobApp type segment,
            // so casting an already cast query stacks segments in the order the casts were
            // applied.
            var cast = source.CastTo<MobileLobApp>();
            return new MobileLobAppSingle(source.Context, cast.GetPath(null));
        }

        /// <summary>
        /// Get an entity of type WindowsMobileMSI using key as segment
        /// </summary>
        /// <returns>A query single object with the specified key.</returns>
        public static WindowsMobileMSISingle ByKey(this Microsoft.OData.Client.DataServiceQuery<WindowsMobileMSI> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // The lookup path builds on whatever path the source query already has, so a set
            // reached through navigation keeps its parent segments before the key.
            return new WindowsMobileMSISingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Get an entity of type WindowsMobileMSI with specified key.
        /// </summary>
        /// <returns>A query single object with the specified key.</returns>
        public static WindowsMobileMSISingle ByKey(this Microsoft.OData.Client.DataServiceQuery<WindowsMobileMSI> source, string id)
        {
            // This overload has the same "id" key convention as the other string overloads. It
            // changes together with the service key name.
            var keys = new System.Collections.Generic.Dictionary<string, object>() { { "id", id } };
            return new WindowsMobileMSISingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Cast the result to WindowsMobileMSISingle
        /// </summary>
        /// <returns></returns>
        public static WindowsMobileMSISingle CastToWindowsMobileMSI(this Microsoft.OData.Client.DataServiceQuerySingle<MobileLobApp> source)
        {
            // This narrows from MobileLobApp, the direct base used in this file for the Windows
            // MSI type.
            var cast = source.CastTo<WindowsMobileMSI>();
            return new WindowsMobileMSISingle(source.Context, cast.GetPath(null));
        }

        /// <summary>
        /// Cast the result to WindowsMobileMSISingle
        /// </summary>
        /// <returns></returns>
        public static WindowsMobileMSISingle CastToWindowsMobileMSI(this Microsoft.OData.Client.DataServiceQuerySingle<MobileApp> source)
        {
            // This is a shortcut from MobileApp that skips the MobileLobApp step. It has the same
            // path result and the same deferred type check.
            var cast = source.CastTo<WindowsMobileMSI>();
            return new WindowsMobileMSISingle(source.Context, cast.GetPath(null));
        }

        /// <summary>
        /// Cast the result to WindowsMobileMSISingle
        /// </summary>
        /// <returns></returns>
        public static WindowsMobileMSISingle CastToWindowsMobileMSI(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // This casts from the root Entity. Any single query qualifies at compile time.
            var cast = source.CastTo<WindowsMobileMSI>();
            return new WindowsMobileMSISingle(source.Context, cast.GetPath(null));
        }

        /// <summary>
        /// Get an entity of type WindowsUniversalAppX using key as segment
        /// </summary>
        /// <returns>A query single object with the specified key.</returns>
        public static WindowsUniversalAppXSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<WindowsUniversalAppX> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // This builds the key path for WindowsUniversalAppX. No service call is made here.
            return new WindowsUniversalAppXSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Get an entity of type WindowsUniversalAppX with specified key.
        /// </summary>
        /// <returns>A query single object with the specified key.</returns>
        public static WindowsUniversalAppXSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<WindowsUniversalAppX> source, string id)
        {
            // The string id becomes the sole "id" key entry.
            var keys = new System.Collections.Generic.Dictionary<string, object>() { { "id", id } };
            return new WindowsUniversalAppXSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Cast the result to WindowsUniversalAppXSingle
        /// </summary>
        /// <returns></returns>
        public static WindowsUniversalAppXSingle CastToWindowsUniversalAppX(this Microsoft.OData.Client.DataServiceQuerySingle<MobileLobApp> source)
        {
            // This narrows from MobileLobApp to WindowsUniversalAppX. The request goes out only
            // when the query executes.
            var cast = source.CastTo<WindowsUniversalAppX>();
            return new WindowsUniversalAppXSingle(source.Context, cast.GetPath(null));
        }

        /// <summary>
        /// Cast the result to WindowsUniversalAppXSingle
        /// </summary>
        /// <returns></returns>
        public static WindowsUniversalAppXSingle CastToWindowsUniversalAppX(this Microsoft.OData.Client.DataServiceQuerySingle<MobileApp> source)
        {
            // This casts from MobileApp. The type segment is added to the source path.
            var cast = source.CastTo<WindowsUniversalAppX>();
            return new WindowsUniversalAppXSingle(source.Context, cast.GetPath(null));
        }

        /// <summary>
        /// Cast the result to WindowsUniversalAppXSingle
        /// </summary>
        /// <returns></returns>
        public static WindowsUniversalAppXSingle CastToWindowsUniversalAppX(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // This casts from the root Entity. It has the same result shape as the narrower
            // overloads.
            var cast = source.CastTo<WindowsUniversalAppX>();
            return new WindowsUniversalAppXSingle(source.Context, cast.GetPath(null));
        }

        /// <summary>
        /// Get an entity of type AndroidLobApp using key as segment
        /// </summary>
        /// <returns>A query single object with the specified key.</returns>
        public static AndroidLobAppSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<AndroidLobApp> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // The dictionary keys are serialized using the source context for AndroidLobApp
            // lookups.
            return new AndroidLobAppSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Get an entity of type AndroidLobApp with specified key.
        /// </summary>
        /// <returns>A query single object with the specified key.</returns>
        public static AndroidLobAppSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<AndroidLobApp> source, string id)
        {
            // The string id is wrapped under the "id" key name.
            var keys = new System.Collections.Generic.Dictionary<string, object>() { { "id", id } };
            return new AndroidLobAppSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Cast the result to AndroidLobAppSingle
        /// </summary>
        /// <returns></returns>
        public static AndroidLobAppSingle CastToAndroidLobApp(this Microsoft.OData.Client.DataServiceQuerySingle<MobileLobApp> source)
        {
            // This narrows from MobileLobApp to AndroidLobApp.
            var cast = source.CastTo<AndroidLobApp>();
            return new AndroidLobAppSingle(source.Context, cast.GetPath(null));
        }

        /// <summary>
        /// Cast the result to AndroidLobAppSingle
        /// </summary>
        /// <returns></returns>
        public static AndroidLobAppSingle CastToAndroidLobApp(this Microsoft.OData.Client.DataServiceQuerySingle<MobileApp> source)
        {
            // This casts from MobileApp and reuses the source context.
            var cast = source.CastTo<AndroidLobApp>();
            return new AndroidLobAppSingle(source.Context, cast.GetPath(null));
        }

        /// <summary>
        /// Cast the result to AndroidLobAppSingle
        /// </summary>
        /// <returns></returns>
        public static AndroidLobAppSingle CastToAndroidLobApp(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // This casts from the root Entity. A mismatch shows up only in the service response.
            var cast = source.CastTo<AndroidLobApp>();
            return new AndroidLobAppSingle(source.Context, cast.GetPath(null));
        }

        /// <summary>
        /// Get an entity of type IosLobApp using key as segment
        /// </summary>
        /// <returns>A query single object with the specified key.</returns>
        public static IosLobAppSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<IosLobApp> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // This builds the key path for IosLobApp from the serialized keys.
            return new IosLobAppSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Get an entity of type IosLobApp with specified key.
        /// </summary>
        /// <returns>A query single object with the specified key.</returns>
        public static IosLobAppSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<IosLobApp> source, string id)
        {
            // The string id is wrapped under the "id" key name.
            var keys = new System.Collections.Generic.Dictionary<string, object>() { { "id", id } };
            return new IosLobAppSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Cast the result to IosLobAppSingle
        /// </summary>
        /// <returns></returns>
        public static IosLobAppSingle CastToIosLobApp(this Microsoft.OData.Client.DataServiceQuerySingle<MobileLobApp> source)
        {
            // This narrows from MobileLobApp to IosLobApp.
            var cast = source.CastTo<IosLobApp>();
            return new IosLobAppSingle(source.Context, cast.GetPath(null));
        }

        /// <summary>
        /// Cast the result to IosLobAppSingle
        /// </summary>
        /// <returns></returns>
        public static IosLobAppSingle CastToIosLobApp(this Microsoft.OData.Client.DataServiceQuerySingle<MobileApp> source)
        {
            // This casts from MobileApp to IosLobApp.
            var cast = source.CastTo<IosLobApp>();
            return new IosLobAppSingle(source.Context, cast.GetPath(null));
        }

        /// <summary>
        /// Cast the result to IosLobAppSingle
        /// </summary>
        /// <returns></returns>
        public static IosLobAppSingle CastToIosLobApp(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // This casts from the root Entity to IosLobApp.
            var cast = source.CastTo<IosLobApp>();
            return new IosLobAppSingle(source.Context, cast.GetPath(null));
        }

        /// <summary>
        /// Get an entity of type MicrosoftStoreForBusinessApp using key as segment
        /// </summary>
        /// <returns>A query single object with the specified key.</returns>
        public static MicrosoftStoreForBusinessAppSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<MicrosoftStoreForBusinessApp> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // This builds the key path for MicrosoftStoreForBusinessApp. It has only MobileApp and
            // Entity cast sources here, with no LOB base.
            return new MicrosoftStoreForBusinessAppSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Get an entity of type MicrosoftStoreForBusinessApp with specified key.
        /// </summary>
        /// <returns>A query single object with the specified key.</returns>
        public static MicrosoftStoreForBusinessAppSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<MicrosoftStoreForBusinessApp> source, string id)
        {
            // The string id is wrapped under the "id" key name.
            var keys = new System.Collections.Generic.Dictionary<string, object>() { { "id", id } };
            return new MicrosoftStoreForBusinessAppSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Cast the result to MicrosoftStoreForBusinessAppSingle
        /// </summary>
        /// <returns></returns>
        public static MicrosoftStoreForBusinessAppSingle CastToMicrosoftStoreForBusinessApp(this Microsoft.OData.Client.DataServiceQuerySingle<MobileApp> source)
        {
            // This casts from MobileApp, the only app-level base offered for this type in this
            // file.
            var cast = source.CastTo<MicrosoftStoreForBusinessApp>();
            return new MicrosoftStoreForBusinessAppSingle(source.Context, cast.GetPath(null));
        }

        /// <summary>
        /// Cast the result to MicrosoftStoreForBusinessAppSingle
        /// </summary>
        /// <returns></returns>
        public static MicrosoftStoreForBusinessAppSingle CastToMicrosoftStoreForBusinessApp(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // This casts from the root Entity.
            var cast = source.CastTo<MicrosoftStoreForBusinessApp>();
            return new MicrosoftStoreForBusinessAppSingle(source.Context, cast.GetPath(null));
        }

        /// <summary>
        /// Get an entity of type WebApp using key as segment
        /// </summary>
        /// <returns>A query single object with the specified key.</returns>
        public static WebAppSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<WebApp> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // This builds the key path for WebApp from serialized keys.
            return new WebAppSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Get an entity of type WebApp with specified key.
        /// </summary>
        /// <returns>A query single object with the specified key.</returns>
        public static WebAppSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<WebApp> source, string id)
        {
            // The string id is wrapped under the "id" key name.
            var keys = new System.Collections.Generic.Dictionary<string, object>() { { "id", id } };
            return new WebAppSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Cast the result to WebAppSingle
        /// </summary>
        /// <returns></returns>
        public static WebAppSingle CastToWebApp(this Microsoft.OData.Client.DataServiceQuerySingle<MobileApp> source)
        {
            // This casts from MobileApp to WebApp.
            var cast = source.CastTo<WebApp>();
            return new WebAppSingle(source.Context, cast.GetPath(null));
        }

        /// <summary>
        /// Cast the result to WebAppSingle
        /// </summary>
        /// <returns></returns>
        public static WebAppSingle CastToWebApp(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // This casts from the root Entity to WebApp.
            var cast = source.CastTo<WebApp>();
            return new WebAppSingle(source.Context, cast.GetPath(null));
        }

        /// <summary>
        /// Get an entity of type AndroidStoreApp using key as segment
        /// </summary>
        /// <returns>A query single object with the specified key.</returns>
        public static AndroidStoreAppSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<AndroidStoreApp> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // This builds the key path for AndroidStoreApp.
            return new AndroidStoreAppSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Get an entity of type AndroidStoreApp with specified key.
        /// </summary>
        /// <returns>A query single object with the specified key.</returns>
        public static AndroidStoreAppSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<AndroidStoreApp> source, string id)
        {
            // The string id is wrapped under the "id" key name.
            var keys = new System.Collections.Generic.Dictionary<string, object>() { { "id", id } };
            return new AndroidStoreAppSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Cast the result to AndroidStoreAppSingle
        /// </summary>
        /// <returns></returns>
        public static AndroidStoreAppSingle CastToAndroidStoreApp(this Microsoft.OData.Client.DataServiceQuerySingle<MobileApp> source)
        {
            // This casts from MobileApp to AndroidStoreApp.
            var cast = source.CastTo<AndroidStoreApp>();
            return new AndroidStoreAppSingle(source.Context, cast.GetPath(null));
        }

        /// <summary>
        /// Cast the result to AndroidStoreAppSingle
        /// </summary>
        /// <returns></returns>
        public static AndroidStoreAppSingle CastToAndroidStoreApp(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // This casts from the root Entity to AndroidStoreApp.
            var cast = source.CastTo<AndroidStoreApp>();
            return new AndroidStoreAppSingle(source.Context, cast.GetPath(null));
        }

        /// <summary>
        /// Get an entity of type IosVppApp using key as segment
        /// </summary>
        /// <returns>A query single object with the specified key.</returns>
        public static IosVppAppSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<IosVppApp> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // This builds the key path for IosVppApp.
            return new IosVppAppSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Get an entity of type IosVppApp with specified key.
        /// </summary>
        /// <returns>A query single object with the specified key.</returns>
        public static IosVppAppSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<IosVppApp> source, string id)
        {
            // The string id is wrapped under the "id" key name.
            var keys = new System.Collections.Generic.Dictionary<string, object>() { { "id", id } };
            return new IosVppAppSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Cast the result to IosVppAppSingle
        /// </summary>
        /// <returns></returns>
        public static IosVppAppSingle CastToIosVppApp(this Microsoft.OData.Client.DataServiceQuerySingle<MobileApp> source)
        {
            // This casts from MobileApp to IosVppApp.
            var cast = source.CastTo<IosVppApp>();
            return new IosVppAppSingle(source.Context, cast.GetPath(null));
        }

        /// <summary>
        /// Cast the result to IosVppAppSingle
        /// </summary>
        /// <returns></returns>
        public static IosVppAppSingle CastToIosVppApp(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // This casts from the root Entity to IosVppApp.
            var cast = source.CastTo<IosVppApp>();
            return new IosVppAppSingle(source.Context, cast.GetPath(null));
        }

        /// <summary>
        /// Get an entity of type IosStoreApp using key as segment
        /// </summary>
        /// <returns>A query single object with the specified key.</returns>
        public static IosStoreAppSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<IosStoreApp> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // This builds the key path for IosStoreApp.
            return new IosStoreAppSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Get an entity of type IosStoreApp with specified key.
        /// </summary>
        /// <returns>A query single object with the specified key.</returns>
        public static IosStoreAppSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<IosStoreApp> source, string id)
        {
            // The string id is wrapped under the "id" key name.
            var keys = new System.Collections.Generic.Dictionary<string, object>() { { "id", id } };
            return new IosStoreAppSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Cast the result to IosStoreAppSingle
        /// </summary>
        /// <returns></returns>
        public static IosStoreAppSingle CastToIosStoreApp(this Microsoft.OData.Client.DataServiceQuerySingle<MobileApp> source)
        {
            // This casts from MobileApp to IosStoreApp.
            var cast = source.CastTo<IosStoreApp>();
            return new IosStoreAppSingle(source.Context, cast.GetPath(null));
        }

        /// <summary>
        /// Cast the result to IosStoreAppSingle
        /// </summary>
        /// <returns></returns>
        public static IosStoreAppSingle CastToIosStoreApp(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // This casts from the root Entity to IosStoreApp.
            var cast = source.CastTo<IosStoreApp>();
            return new IosStoreAppSingle(source.Context, cast.GetPath(null));
        }

        /// <summary>
        /// Get an entity of type IosMobileAppConfiguration using key as segment
        /// </summary>
        /// <returns>A query single object with the specified key.</returns>
        public static IosMobileAppConfigurationSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<IosMobileAppConfiguration> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // This builds the key path for IosMobileAppConfiguration. It belongs to the
            // configuration hierarchy, not the app hierarchy.
            return new IosMobileAppConfigurationSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Get an entity of type IosMobileAppConfiguration with specified key.
        /// </summary>
        /// <returns>A query single object with the specified key.</returns>
        public static IosMobileAppConfigurationSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<IosMobileAppConfiguration> source, string id)
        {
            // The string id is wrapped under the "id" key name.
            var keys = new System.Collections.Generic.Dictionary<string, object>() { { "id", id } };
            return new IosMobileAppConfigurationSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Cast the result to IosMobileAppConfigurationSingle
        /// </summary>
        /// <returns></returns>
        public static IosMobileAppConfigurationSingle CastToIosMobileAppConfiguration(this Microsoft.OData.Client.DataServiceQuerySingle<ManagedDeviceMobileAppConfiguration> source)
        {
            // This narrows from ManagedDeviceMobileAppConfiguration, the configuration base, to
            // the iOS configuration type.
            var cast = source.CastTo<IosMobileAppConfiguration>();
            return new IosMobileAppConfigurationSingle(source.Context, cast.GetPath(null));
        }

        /// <summary>
        /// Cast the result to IosMobileAppConfigurationSingle
        /// </summary>
        /// <returns></returns>
        public static IosMobileAppConfigurationSingle CastToIosMobileAppConfiguration(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // This casts from the root Entity to IosMobileAppConfiguration.
            var cast = source.CastTo<IosMobileAppConfiguration>();
            return new IosMobileAppConfigurationSingle(source.Context, cast.GetPath(null));
        }

        /// <summary>
        /// Get an entity of type ManagedEBookAssignment using key as segment
        /// </summary>
        /// <returns>A query single object with the specified key.</returns>
        public static ManagedEBookAssignmentSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<ManagedEBookAssignment> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // This builds the key path for ManagedEBookAssignment.
            return new ManagedEBookAssignmentSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Get an entity of type ManagedEBookAssignment with specified key.
        /// </summary>
        /// <returns>A query single object with the specified key.</returns>
        public static ManagedEBookAssignmentSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<ManagedEBookAssignment> source, string id)
        {
            // The string id is wrapped under the "id" key name.
            var keys = new System.Collections.Generic.Dictionary<string, object>() { { "id", id } };
            return new ManagedEBookAssignmentSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Cast the result to ManagedEBookAssignmentSingle
        /// </summary>
        /// <returns></returns>
        public static ManagedEBookAssignmentSingle CastToManagedEBookAssignment(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // Only the Entity source is offered here, so a typed base query must go through
            // Entity.
            var cast = source.CastTo<ManagedEBookAssignment>();
            return new ManagedEBookAssignmentSingle(source.Context, cast.GetPath(null));
        }

        /// <summary>
        /// Get an entity of type EBookInstallSummary using key as segment
        /// </summary>
        /// <returns>A query single object with the specified key.</returns>
        public static EBookInstallSummarySingle ByKey(this Microsoft.OData.Client.DataServiceQuery<EBookInstallSummary> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // This builds the key path for EBookInstallSummary.
            return new EBookInstallSummarySingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Get an entity of type EBookInstallSummary with specified key.
        /// </summary>
        /// <returns>A query single object with the specified key.</returns>
        public static EBookInstallSummarySingle ByKey(this Microsoft.OData.Client.DataServiceQuery<EBookInstallSummary> source, string id)
        {
            // The string id is wrapped under the "id" key name.
            var keys = new System.Collections.Generic.Dictionary<string, object>() { { "id", id } };
            return new EBookInstallSummarySingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Cast the result to EBookInstallSummarySingle
        /// </summary>
        /// <returns></returns>
        public static EBookInstallSummarySingle CastToEBookInstallSummary(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // This casts from the root Entity to EBookInstallSummary.
            var cast = source.CastTo<EBookInstallSummary>();
            return new EBookInstallSummarySingle(source.Context, cast.GetPath(null));
        }

        /// <summary>
        /// Get an entity of type DeviceInstallState using key as segment
        /// </summary>
        /// <returns>A query single object with the specified key.</returns>
        public static DeviceInstallStateSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<DeviceInstallState> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // This builds the key path for DeviceInstallState.
            return new DeviceInstallStateSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Get an entity of type DeviceInstallState with specified key.
        /// </summary>
        /// <returns>A query single object with the specified key.</returns>
        public static DeviceInstallStateSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<DeviceInstallState> source, string id)
        {
            // The string id is wrapped under the "id" key name.
            var keys = new System.Collections.Generic.Dictionary<string, object>() { { "id", id } };
            return new DeviceInstallStateSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Cast the result to DeviceInstallStateSingle
        /// </summary>
        /// <returns></returns>
        public static DeviceInstallStateSingle CastToDeviceInstallState(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // This casts from the root Entity to DeviceInstallState.
            var cast = source.CastTo<DeviceInstallState>();
            return new DeviceInstallStateSingle(source.Context, cast.GetPath(null));
        }

        /// <summary>
        /// Get an entity of type UserInstallStateSummary using key as segment
        /// </summary>
        /// <returns>A query single object with the specified key.</returns>
        public static UserInstallStateSummarySingle ByKey(this Microsoft.OData.Client.DataServiceQuery<UserInstallStateSummary> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // This builds the key path for UserInstallStateSummary.
            return new UserInstallStateSummarySingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Get an entity of type UserInstallStateSummary with specified key.
        /// </summary>
        /// <returns>A query single object with the specified key.</returns>
        public static UserInstallStateSummarySingle ByKey(this Microsoft.OData.Client.DataServiceQuery<UserInstallStateSummary> source, string id)
        {
            // The string id is wrapped under the "id" key name.
            var keys = new System.Collections.Generic.Dictionary<string, object>() { { "id", id } };
            return new UserInstallStateSummarySingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Cast the result to UserInstallStateSummarySingle
        /// </summary>
        /// <returns></returns>
        public static UserInstallStateSummarySingle CastToUserInstallStateSummary(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // This casts from the root Entity to UserInstallStateSummary.
            var cast = source.CastTo<UserInstallStateSummary>();
            return new UserInstallStateSummarySingle(source.Context, cast.GetPath(null));
        }

        /// <summary>
        /// Get an entity of type IosVppEBookAssignment using key as segment
        /// </summary>
        /// <returns>A query single object with the specified key.</returns>
        public static IosVppEBookAssignmentSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<IosVppEBookAssignment> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // This builds the key path for IosVppEBookAssignment.
            return new IosVppEBookAssignmentSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Get an entity of type IosVppEBookAssignment with specified key.
        /// </summary>
        /// <returns>A query single object with the specified key.</returns>
        public static IosVppEBookAssignmentSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<IosVppEBookAssignment> source, string id)
        {
            // The string id is wrapped under the "id" key name.
            var keys = new System.Collections.Generic.Dictionary<string, object>() { { "id", id } };
            return new IosVppEBookAssignmentSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Cast the result to IosVppEBookAssignmentSingle
        /// </summary>
        /// <returns></returns>
        public static IosVppEBookAssignmentSingle CastToIosVppEBookAssignment(this Microsoft.OData.Client.DataServiceQuerySingle<ManagedEBookAssignment> source)
        {
            // This narrows from ManagedEBookAssignment, its assignment base.
            var cast = source.CastTo<IosVppEBookAssignment>();
            return new IosVppEBookAssignmentSingle(source.Context, cast.GetPath(null));
        }

        /// <summary>
        /// Cast the result to IosVppEBookAssignmentSingle
        /// </summary>
        /// <returns></returns>
        public static IosVppEBookAssignmentSingle CastToIosVppEBookAssignment(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // This casts from the root Entity to IosVppEBookAssignment.
            var cast = source.CastTo<IosVppEBookAssignment>();
            return new IosVppEBookAssignmentSingle(source.Context, cast.GetPath(null));
        }

        /// <summary>
        /// Get an entity of type IosVppEBook using key as segment
        /// </summary>
        /// <returns>A query single object with the specified key.</returns>
        public static IosVppEBookSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<IosVppEBook> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // This builds the key path for IosVppEBook.
            return new IosVppEBookSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Get an entity of type IosVppEBook with specified key.
        /// </summary>
        /// <returns>A query single object with the specified key.</returns>
        public static IosVppEBookSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<IosVppEBook> source, string id)
        {
            // The string id is wrapped under the "id" key name.
            var keys = new System.Collections.Generic.Dictionary<string, object>() { { "id", id } };
            return new IosVppEBookSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Cast the result to IosVppEBookSingle
        /// </summary>
        /// <returns></returns>
        public static IosVppEBookSingle CastToIosVppEBook(this Microsoft.OData.Client.DataServiceQuerySingle<ManagedEBook> source)
        {
            // This narrows from ManagedEBook to IosVppEBook.
            var cast = source.CastTo<IosVppEBook>();
            return new IosVppEBookSingle(source.Context, cast.GetPath(null));
        }

        /// <summary>
        /// Cast the result to IosVppEBookSingle
        /// </summary>
        /// <returns></returns>
        public static IosVppEBookSingle CastToIosVppEBook(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // This casts from the root Entity to IosVppEBook.
            var cast = source.CastTo<IosVppEBook>();
            return new IosVppEBookSingle(source.Context, cast.GetPath(null));
        }

        /// <summary>
        /// Get an entity of type DeviceManagement using key as segment
        /// </summary>
        /// <returns>A query single object with the specified key.</returns>
        public static DeviceManagementSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<DeviceManagement> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // This builds the key path for DeviceManagement from serialized keys.
            return new DeviceManagementSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Get an entity of type DeviceManagement with specified key.
        /// </summary>
        /// <returns>A query single object with the specified key.</returns>
        public static DeviceManagementSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<DeviceManagement> source, string id)
        {
            // The string id is wrapped under the "id" key name.
            var keys = new System.Collections.Generic.Dictionary<string, object>() { { "id", id } };
            return new DeviceManagementSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Cast the result to DeviceManagementSingle
        /// </summary>
        /// <returns></returns>
        public static DeviceManagementSingle CastToDeviceManagement(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // This casts from the root Entity to DeviceManagement.
            var cast = source.CastTo<DeviceManagement>();
            return new DeviceManagementSingle(source.Context, cast.GetPath(null));
        }

        /// <summary>
        /// Get an entity of type TermsAndConditions using key as segment
        /// </summary>
        /// <returns>A query single object with the specified key.</returns>
        public static TermsAndConditionsSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<TermsAndConditions> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // This builds the key path for TermsAndConditions. It has no cast overload in this
            // file.
            return new TermsAndConditionsSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Get an entity of type TermsAndConditions with specified key.
        /// </summary>
        /// <returns>A query single object with the specified key.</returns>
        public static TermsAndConditionsSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<TermsAndConditions> source, string id)
        {
            // The string id is wrapped under the "id" key name. The request waits until the caller
            // executes the query.
            var keys = new System.Collections.Generic.Dictionary<string, object>() { { "id", id } };
            return new TermsAndConditionsSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
    }
}

/*
 * Turns OData client queries into single-entity wrapper objects. For each entity type here, a pair
 * of ByKey methods adds a key segment to the path of a collection query. One overload takes any
 * key dictionary; the other builds a one-entry dictionary under "id". Each CastTo method retypes a
 * single-entity query with the library's CastTo and reads back the path that results. Every method
 * passes the source's DataServiceContext and the new path to the matching wrapper's constructor,
 * and none of them keeps state, so they can be called in any order.
 */
namespace Sage.O365Management.Classes.OData
{
    public static partial class ExtensionMethods
    {
        /// <summary>
        /// Serializer.GetKeyString writes every entry of keys as an OData literal using the
        /// settings of source.Context, and GetKeyPath appends that text to the source query's own
        /// path. Example: with a source path P and keys {"id": "a1"}, the default parentheses
        /// convention gives P('a1').
        /// </summary>
        public static OfficeGraphInsightsSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.OfficeGraphInsights> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // The key text is formatted against source.Context, which is the same context the
            // returned wrapper receives. Key formatting and the wrapper therefore follow one set
            // of URL settings.
            return new Sage.O365Management.Classes.OData.OfficeGraphInsightsSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Shorthand for entities keyed by one property named id. It wraps the value in a
        /// dictionary and then takes exactly the dictionary overload's steps, so both forms give
        /// equal paths for the same id.
        /// </summary>
        public static OfficeGraphInsightsSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.OfficeGraphInsights> source, string id)
        {
            // The key name is fixed as "id" and the value is stored unchanged. Under OData literal
            // rules, a value such as a'b is written as 'a''b', because embedded single quotes are
            // doubled.
            System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object> { { "id", id } ,  };
            // Example: a source path P with id "x7" becomes P('x7'). Only strings reach the
            // wrapper, so nothing from the dictionary is kept after the call.
            return new Sage.O365Management.Classes.OData.OfficeGraphInsightsSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Retypes a query on the Entity base type to OfficeGraphInsights by path alone. CastTo
        /// appends the derived type's qualified name as an extra segment, so P('a1') becomes
        /// P('a1') followed by that type segment.
        /// </summary>
        public static OfficeGraphInsightsSingle CastToOfficeGraphInsights(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Entity> source)
        {
            // The cast query is built only so its path can be read back. It is neither returned
            // nor executed here.
            Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.OfficeGraphInsights> query = source.CastTo<Sage.O365Management.Classes.OData.OfficeGraphInsights>();
            // GetPath(null) returns the cast query's path with no further segment. Passing a name
            // instead would append one more segment after the type segment. The wrapper gets
            // source.Context, the context the cast query was created on.
            return new Sage.O365Management.Classes.OData.OfficeGraphInsightsSingle(source.Context, query.GetPath(null));
        }
        /// <summary>
        /// Same key composition as the OfficeGraphInsights dictionary form, returning a
        /// UserSettingsSingle. The dictionary uses the default ordinal comparer, so "id" and "Id"
        /// are two distinct entries, and the caller's casing is passed on exactly as given.
        /// </summary>
        public static UserSettingsSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.UserSettings> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new Sage.O365Management.Classes.OData.UserSettingsSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// A new one-entry dictionary is built on every call, so no key state is shared between
        /// calls. An id of "u1" on source path P yields P('u1').
        /// </summary>
        public static UserSettingsSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.UserSettings> source, string id)
        {
            System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object> { { "id", id } ,  };
            return new Sage.O365Management.Classes.OData.UserSettingsSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Turns an Entity-typed single query into a UserSettingsSingle. The resulting path is the
        /// source path plus the UserSettings type segment, and the wrapper shares the source's
        /// context.
        /// </summary>
        public static UserSettingsSingle CastToUserSettings(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Entity> source)
        {
            Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.UserSettings> query = source.CastTo<Sage.O365Management.Classes.OData.UserSettings>();
            return new Sage.O365Management.Classes.OData.UserSettingsSingle(source.Context, query.GetPath(null));
        }
        /// <summary>
        /// Key lookup for Onenote collections. Values of any type the serializer can write as an
        /// OData literal may be passed, and each is formatted by its own literal rules, so strings
        /// are quoted and numbers are not.
        /// </summary>
        public static OnenoteSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.Onenote> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new Sage.O365Management.Classes.OData.OnenoteSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Id form for Onenote: P with id "n-1" produces P('n-1'). A hyphen needs no escaping
        /// inside the quoted literal.
        /// </summary>
        public static OnenoteSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.Onenote> source, string id)
        {
            System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object> { { "id", id } ,  };
            return new Sage.O365Management.Classes.OData.OnenoteSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Casts an Entity-typed single query to Onenote. Nothing in this method checks that the
        /// addressed entity really has that type, because the cast exists only as a segment in the
        /// path.
        /// </summary>
        public static OnenoteSingle CastToOnenote(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Entity> source)
        {
            Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Onenote> query = source.CastTo<Sage.O365Management.Classes.OData.Onenote>();
            return new Sage.O365Management.Classes.OData.OnenoteSingle(source.Context, query.GetPath(null));
        }
        /// <summary>
        /// Dictionary form for UserActivity. The dictionary is only read, so the caller may reuse
        /// or change it after the call without touching the returned wrapper.
        /// </summary>
        public static UserActivitySingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.UserActivity> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new Sage.O365Management.Classes.OData.UserActivitySingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Id form for UserActivity. GetKeyPath returns a new string, so the source query's own
        /// path stays as it was and the source can be reused for other keys.
        /// </summary>
        public static UserActivitySingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.UserActivity> source, string id)
        {
            System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object> { { "id", id } ,  };
            return new Sage.O365Management.Classes.OData.UserActivitySingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Cast from Entity to UserActivity. Example: P('ua9') becomes P('ua9') followed by the
        /// qualified UserActivity type name as one more segment.
        /// </summary>
        public static UserActivitySingle CastToUserActivity(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Entity> source)
        {
            Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.UserActivity> query = source.CastTo<Sage.O365Management.Classes.OData.UserActivity>();
            return new Sage.O365Management.Classes.OData.UserActivitySingle(source.Context, query.GetPath(null));
        }
        /// <summary>
        /// Dictionary form for Group. It gives the same path as the id overload when the dictionary
        /// holds exactly the one entry "id".
        /// </summary>
        public static GroupSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.Group> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new Sage.O365Management.Classes.OData.GroupSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Id form for Group. Each call constructs a new GroupSingle, so two calls with the same id
        /// give two distinct wrapper objects over equal paths.
        /// </summary>
        public static GroupSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.Group> source, string id)
        {
            System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object> { { "id", id } ,  };
            return new Sage.O365Management.Classes.OData.GroupSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Group has two cast overloads, one from DirectoryObject and one from Entity, so a caller
        /// holding either base-typed single query reaches a GroupSingle directly. The two bodies
        /// differ only in the source type.
        /// </summary>
        public static GroupSingle CastToGroup(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.DirectoryObject> source)
        {
            Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Group> query = source.CastTo<Sage.O365Management.Classes.OData.Group>();
            return new Sage.O365Management.Classes.OData.GroupSingle(source.Context, query.GetPath(null));
        }
        /// <summary>
        /// C# binds this overload only when the source is statically typed as
        /// DataServiceQuerySingle&lt;Entity&gt;. Generic class types are invariant, so the
        /// DirectoryObject form cannot accept that source.
        /// </summary>
        public static GroupSingle CastToGroup(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Entity> source)
        {
            Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Group> query = source.CastTo<Sage.O365Management.Classes.OData.Group>();
            return new Sage.O365Management.Classes.OData.GroupSingle(source.Context, query.GetPath(null));
        }
        /// <summary>
        /// Dictionary form for IdentityProvider. The key text is appended after whatever the source
        /// path already holds, so a source already narrowed to a navigation property keeps that
        /// prefix before the key.
        /// </summary>
        public static IdentityProviderSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.IdentityProvider> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new Sage.O365Management.Classes.OData.IdentityProviderSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Id form for IdentityProvider: id "ip2" on source path P gives P('ip2').
        /// </summary>
        public static IdentityProviderSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.IdentityProvider> source, string id)
        {
            System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object> { { "id", id } ,  };
            return new Sage.O365Management.Classes.OData.IdentityProviderSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// The cast to IdentityProvider here is declared for Entity-typed sources only. It appends
        /// the IdentityProvider type segment to the source path.
        /// </summary>
        public static IdentityProviderSingle CastToIdentityProvider(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Entity> source)
        {
            Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.IdentityProvider> query = source.CastTo<Sage.O365Management.Classes.OData.IdentityProvider>();
            return new Sage.O365Management.Classes.OData.IdentityProviderSingle(source.Context, query.GetPath(null));
        }
        /// <summary>
        /// Dictionary form for AdministrativeUnit. Under the default convention, a composite key
        /// such as {"a": 1, "b": "x"} is written with names, P(a=1,b='x'), while a single entry is
        /// written without its name.
        /// </summary>
        public static AdministrativeUnitSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.AdministrativeUnit> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new Sage.O365Management.Classes.OData.AdministrativeUnitSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Id form for AdministrativeUnit. Because the single "id" entry is written without its
        /// name, the result is P('au3') rather than P(id='au3').
        /// </summary>
        public static AdministrativeUnitSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.AdministrativeUnit> source, string id)
        {
            System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object> { { "id", id } ,  };
            return new Sage.O365Management.Classes.OData.AdministrativeUnitSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Cast from DirectoryObject to AdministrativeUnit. The derived type segment goes after
        /// whatever key segment the source path already has.
        /// </summary>
        public static AdministrativeUnitSingle CastToAdministrativeUnit(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.DirectoryObject> source)
        {
            Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.AdministrativeUnit> query = source.CastTo<Sage.O365Management.Classes.OData.AdministrativeUnit>();
            return new Sage.O365Management.Classes.OData.AdministrativeUnitSingle(source.Context, query.GetPath(null));
        }
        /// <summary>
        /// Entity-based twin of the cast above. It is kept as a separate overload because generic
        /// invariance stops one method from serving both source types.
        /// </summary>
        public static AdministrativeUnitSingle CastToAdministrativeUnit(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Entity> source)
        {
            Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.AdministrativeUnit> query = source.CastTo<Sage.O365Management.Classes.OData.AdministrativeUnit>();
            return new Sage.O365Management.Classes.OData.AdministrativeUnitSingle(source.Context, query.GetPath(null));
        }
        /// <summary>
        /// Dictionary form for Directory. The source path and the key text are the only inputs, so
        /// equal source paths with equal keys give equal results.
        /// </summary>
        public static DirectorySingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.Directory> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new Sage.O365Management.Classes.OData.DirectorySingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Id form for Directory: id "d" on P gives P('d').
        /// </summary>
        public static DirectorySingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.Directory> source, string id)
        {
            System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object> { { "id", id } ,  };
            return new Sage.O365Management.Classes.OData.DirectorySingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Entity-based cast for Directory: P('d') becomes P('d') with the qualified Directory type
        /// name as a trailing segment.
        /// </summary>
        public static DirectorySingle CastToDirectory(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Entity> source)
        {
            Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Directory> query = source.CastTo<Sage.O365Management.Classes.OData.Directory>();
            return new Sage.O365Management.Classes.OData.DirectorySingle(source.Context, query.GetPath(null));
        }
        /// <summary>
        /// Dictionary form for Device. Numeric values are written unquoted, so {"id": 5} gives P(5)
        /// while {"id": "5"} gives P('5'), and the two paths differ.
        /// </summary>
        public static DeviceSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.Device> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new Sage.O365Management.Classes.OData.DeviceSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Id form for Device. Since id is a string, it is written as a quoted literal, unlike a
        /// numeric value passed through the dictionary form.
        /// </summary>
        public static DeviceSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.Device> source, string id)
        {
            System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object> { { "id", id } ,  };
            return new Sage.O365Management.Classes.OData.DeviceSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Cast from DirectoryObject to Device. The source's own context is handed on rather than a
        /// new one, so the DeviceSingle shares entity tracking with the query it came from.
        /// </summary>
        public static DeviceSingle CastToDevice(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.DirectoryObject> source)
        {
            Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Device> query = source.CastTo<Sage.O365Management.Classes.OData.Device>();
            return new Sage.O365Management.Classes.OData.DeviceSingle(source.Context, query.GetPath(null));
        }
        /// <summary>
        /// Entity-based cast for Device. It gives the same path as the DirectoryObject form when
        /// both sources address the same entity path.
        /// </summary>
        public static DeviceSingle CastToDevice(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Entity> source)
        {
            Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Device> query = source.CastTo<Sage.O365Management.Classes.OData.Device>();
            return new Sage.O365Management.Classes.OData.DeviceSingle(source.Context, query.GetPath(null));
        }
        /// <summary>
        /// Dictionary form for DirectoryObjectPartnerReference. Its key values go through the same
        /// context-aware serializer as the other ByKey methods here.
        /// </summary>
        public static DirectoryObjectPartnerReferenceSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.DirectoryObjectPartnerReference> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new Sage.O365Management.Classes.OData.DirectoryObjectPartnerReferenceSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Id form for DirectoryObjectPartnerReference. A Guid-shaped id passed as a string is
        /// still quoted, not written as an unquoted Guid literal, because the parameter type is
        /// string.
        /// </summary>
        public static DirectoryObjectPartnerReferenceSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.DirectoryObjectPartnerReference> source, string id)
        {
            System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object> { { "id", id } ,  };
            return new Sage.O365Management.Classes.OData.DirectoryObjectPartnerReferenceSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Cast from DirectoryObject to DirectoryObjectPartnerReference. The type segment follows
        /// the source's key segment, so P('r1') is followed by the qualified
        /// DirectoryObjectPartnerReference name.
        /// </summary>
        public static DirectoryObjectPartnerReferenceSingle CastToDirectoryObjectPartnerReference(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.DirectoryObject> source)
        {
            Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.DirectoryObjectPartnerReference> query = source.CastTo<Sage.O365Management.Classes.OData.DirectoryObjectPartnerReference>();
            return new Sage.O365Management.Classes.OData.DirectoryObjectPartnerReferenceSingle(source.Context, query.GetPath(null));
        }
        /// <summary>
        /// Entity-based cast to the same target. Like every cast here, it builds one query object
        /// that is dropped once its path has been read.
        /// </summary>
        public static DirectoryObjectPartnerReferenceSingle CastToDirectoryObjectPartnerReference(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Entity> source)
        {
            Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.DirectoryObjectPartnerReference> query = source.CastTo<Sage.O365Management.Classes.OData.DirectoryObjectPartnerReference>();
            return new Sage.O365Management.Classes.OData.DirectoryObjectPartnerReferenceSingle(source.Context, query.GetPath(null));
        }
        /// <summary>
        /// Dictionary form for DirectoryRole. Any number of entries is passed straight to
        /// GetKeyString, because this method adds no check of its own on the key count.
        /// </summary>
        public static DirectoryRoleSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.DirectoryRole> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new Sage.O365Management.Classes.OData.DirectoryRoleSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Id form for DirectoryRole: P with id "role1" gives P('role1').
        /// </summary>
        public static DirectoryRoleSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.DirectoryRole> source, string id)
        {
            System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object> { { "id", id } ,  };
            return new Sage.O365Management.Classes.OData.DirectoryRoleSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Cast from DirectoryObject to DirectoryRole. Only the static source type differs from the
        /// Entity overload that follows.
        /// </summary>
        public static DirectoryRoleSingle CastToDirectoryRole(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.DirectoryObject> source)
        {
            Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.DirectoryRole> query = source.CastTo<Sage.O365Management.Classes.OData.DirectoryRole>();
            return new Sage.O365Management.Classes.OData.DirectoryRoleSingle(source.Context, query.GetPath(null));
        }
        /// <summary>
        /// Entity-based cast for DirectoryRole. It gives the same wrapper type and the same path
        /// shape as the DirectoryObject form.
        /// </summary>
        public static DirectoryRoleSingle CastToDirectoryRole(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Entity> source)
        {
            Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.DirectoryRole> query = source.CastTo<Sage.O365Management.Classes.OData.DirectoryRole>();
            return new Sage.O365Management.Classes.OData.DirectoryRoleSingle(source.Context, query.GetPath(null));
        }
        /// <summary>
        /// Dictionary form for DirectoryRoleTemplate. It returns a DirectoryRoleTemplateSingle over
        /// the source path with the key text appended.
        /// </summary>
        public static DirectoryRoleTemplateSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.DirectoryRoleTemplate> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new Sage.O365Management.Classes.OData.DirectoryRoleTemplateSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Id form for DirectoryRoleTemplate. The id is not trimmed or validated here, so " t "
        /// keeps its spaces inside the quoted literal.
        /// </summary>
        public static DirectoryRoleTemplateSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.DirectoryRoleTemplate> source, string id)
        {
            System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object> { { "id", id } ,  };
            return new Sage.O365Management.Classes.OData.DirectoryRoleTemplateSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Cast from DirectoryObject to DirectoryRoleTemplate. It appends the qualified type name
        /// and passes the source context to the wrapper.
        /// </summary>
        public static DirectoryRoleTemplateSingle CastToDirectoryRoleTemplate(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.DirectoryObject> source)
        {
            Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.DirectoryRoleTemplate> query = source.CastTo<Sage.O365Management.Classes.OData.DirectoryRoleTemplate>();
            return new Sage.O365Management.Classes.OData.DirectoryRoleTemplateSingle(source.Context, query.GetPath(null));
        }
        /// <summary>
        /// Entity-based cast to DirectoryRoleTemplate. A source typed on Entity binds here, not to
        /// the DirectoryObject overload above.
        /// </summary>
        public static DirectoryRoleTemplateSingle CastToDirectoryRoleTemplate(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Entity> source)
        {
            Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.DirectoryRoleTemplate> query = source.CastTo<Sage.O365Management.Classes.OData.DirectoryRoleTemplate>();
            return new Sage.O365Management.Classes.OData.DirectoryRoleTemplateSingle(source.Context, query.GetPath(null));
        }
        /// <summary>
        /// Dictionary form for Domain. It composes the source path and the serialized key, then
        /// wraps them in a DomainSingle with the source context.
        /// </summary>
        public static DomainSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.Domain> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new Sage.O365Management.Classes.OData.DomainSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Id form for Domain: id "example.org" gives P('example.org'), with the dot kept inside
        /// the quoted literal.
        /// </summary>
        public static DomainSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.Domain> source, string id)
        {
            System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object> { { "id", id } ,  };
            return new Sage.O365Management.Classes.OData.DomainSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Entity-based cast to Domain. It appends the Domain type segment to the source path.
        /// </summary>
        public static DomainSingle CastToDomain(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Entity> source)
        {
            Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Domain> query = source.CastTo<Sage.O365Management.Classes.OData.Domain>();
            return new Sage.O365Management.Classes.OData.DomainSingle(source.Context, query.GetPath(null));
        }
        /// <summary>
        /// Dictionary form for DomainDnsRecord. It uses the same two-step composition, formatting
        /// the key and then appending it to the path.
        /// </summary>
        public static DomainDnsRecordSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.DomainDnsRecord> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new Sage.O365Management.Classes.OData.DomainDnsRecordSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Id form for DomainDnsRecord: P with id "rec1" gives P('rec1').
        /// </summary>
        public static DomainDnsRecordSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.DomainDnsRecord> source, string id)
        {
            System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object> { { "id", id } ,  };
            return new Sage.O365Management.Classes.OData.DomainDnsRecordSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Entity-based cast to DomainDnsRecord. The record-kind casts that follow each also accept
        /// an Entity-typed source directly, so retyping through DomainDnsRecord first is not
        /// required.
        /// </summary>
        public static DomainDnsRecordSingle CastToDomainDnsRecord(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Entity> source)
        {
            Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.DomainDnsRecord> query = source.CastTo<Sage.O365Management.Classes.OData.DomainDnsRecord>();
            return new Sage.O365Management.Classes.OData.DomainDnsRecordSingle(source.Context, query.GetPath(null));
        }
        /// <summary>
        /// Dictionary form for DomainDnsCnameRecord. The key is formatted with the source context
        /// and appended to the source path.
        /// </summary>
        public static DomainDnsCnameRecordSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.DomainDnsCnameRecord> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new Sage.O365Management.Classes.OData.DomainDnsCnameRecordSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Id form for DomainDnsCnameRecord: id "c1" on P gives P('c1').
        /// </summary>
        public static DomainDnsCnameRecordSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.DomainDnsCnameRecord> source, string id)
        {
            System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object> { { "id", id } ,  };
            return new Sage.O365Management.Classes.OData.DomainDnsCnameRecordSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Cast from a DomainDnsRecord-typed single query to DomainDnsCnameRecord. It adds the
        /// derived type segment after the base record's path.
        /// </summary>
        public static DomainDnsCnameRecordSingle CastToDomainDnsCnameRecord(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.DomainDnsRecord> source)
        {
            Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.DomainDnsCnameRecord> query = source.CastTo<Sage.O365Management.Classes.OData.DomainDnsCnameRecord>();
            return new Sage.O365Management.Classes.OData.DomainDnsCnameRecordSingle(source.Context, query.GetPath(null));
        }
        /// <summary>
        /// Entity-based cast to DomainDnsCnameRecord. The body is the same as the DomainDnsRecord
        /// form; only the overload's source type differs.
        /// </summary>
        public static DomainDnsCnameRecordSingle CastToDomainDnsCnameRecord(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Entity> source)
        {
            Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.DomainDnsCnameRecord> query = source.CastTo<Sage.O365Management.Classes.OData.DomainDnsCnameRecord>();
            return new Sage.O365Management.Classes.OData.DomainDnsCnameRecordSingle(source.Context, query.GetPath(null));
        }
        /// <summary>
        /// Dictionary form for DomainDnsMxRecord. It returns a DomainDnsMxRecordSingle sharing the
        /// source context.
        /// </summary>
        public static DomainDnsMxRecordSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.DomainDnsMxRecord> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new Sage.O365Management.Classes.OData.DomainDnsMxRecordSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Id form for DomainDnsMxRecord. The "id" entry is built fresh, formatted as a quoted
        /// string and appended, so id "m2" gives P('m2').
        /// </summary>
        public static DomainDnsMxRecordSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.DomainDnsMxRecord> source, string id)
        {
            System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object> { { "id", id } ,  };
            return new Sage.O365Management.Classes.OData.DomainDnsMxRecordSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Cast from DomainDnsRecord to DomainDnsMxRecord. The path gains the MX record type
        /// segment.
        /// </summary>
        public static DomainDnsMxRecordSingle CastToDomainDnsMxRecord(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.DomainDnsRecord> source)
        {
            Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.DomainDnsMxRecord> query = source.CastTo<Sage.O365Management.Classes.OData.DomainDnsMxRecord>();
            return new Sage.O365Management.Classes.OData.DomainDnsMxRecordSingle(source.Context, query.GetPath(null));
        }
        /// <summary>
        /// Entity-based cast to DomainDnsMxRecord. It is chosen when the source is statically typed
        /// as an Entity single query.
        /// </summary>
        public static DomainDnsMxRecordSingle CastToDomainDnsMxRecord(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Entity> source)
        {
            Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.DomainDnsMxRecord> query = source.CastTo<Sage.O365Management.Classes.OData.DomainDnsMxRecord>();
            return new Sage.O365Management.Classes.OData.DomainDnsMxRecordSingle(source.Context, query.GetPath(null));
        }
        /// <summary>
        /// Dictionary form for DomainDnsSrvRecord. Entries are serialized by the source context and
        /// appended as the key segment.
        /// </summary>
        public static DomainDnsSrvRecordSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.DomainDnsSrvRecord> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new Sage.O365Management.Classes.OData.DomainDnsSrvRecordSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Id form for DomainDnsSrvRecord: id "s3" on P gives P('s3').
        /// </summary>
        public static DomainDnsSrvRecordSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.DomainDnsSrvRecord> source, string id)
        {
            System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object> { { "id", id } ,  };
            return new Sage.O365Management.Classes.OData.DomainDnsSrvRecordSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Cast from DomainDnsRecord to DomainDnsSrvRecord. It appends the derived type segment and
        /// reads the path back with GetPath(null).
        /// </summary>
        public static DomainDnsSrvRecordSingle CastToDomainDnsSrvRecord(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.DomainDnsRecord> source)
        {
            Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.DomainDnsSrvRecord> query = source.CastTo<Sage.O365Management.Classes.OData.DomainDnsSrvRecord>();
            return new Sage.O365Management.Classes.OData.DomainDnsSrvRecordSingle(source.Context, query.GetPath(null));
        }
        /// <summary>
        /// Entity-based cast to DomainDnsSrvRecord. It gives the same path result as the
        /// DomainDnsRecord form for equal source paths.
        /// </summary>
        public static DomainDnsSrvRecordSingle CastToDomainDnsSrvRecord(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Entity> source)
        {
            Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.DomainDnsSrvRecord> query = source.CastTo<Sage.O365Management.Classes.OData.DomainDnsSrvRecord>();
            return new Sage.O365Management.Classes.OData.DomainDnsSrvRecordSingle(source.Context, query.GetPath(null));
        }
        /// <summary>
        /// Dictionary form for DomainDnsTxtRecord. The key text comes from every dictionary entry,
        /// so an extra entry changes the path.
        /// </summary>
        public static DomainDnsTxtRecordSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.DomainDnsTxtRecord> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new Sage.O365Management.Classes.OData.DomainDnsTxtRecordSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Id form for DomainDnsTxtRecord: id "t4" on P gives P('t4').
        /// </summary>
        public static DomainDnsTxtRecordSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.DomainDnsTxtRecord> source, string id)
        {
            System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object> { { "id", id } ,  };
            return new Sage.O365Management.Classes.OData.DomainDnsTxtRecordSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Cast from DomainDnsRecord to DomainDnsTxtRecord. Only the path changes here, and the
        /// source context passes through unchanged.
        /// </summary>
        public static DomainDnsTxtRecordSingle CastToDomainDnsTxtRecord(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.DomainDnsRecord> source)
        {
            Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.DomainDnsTxtRecord> query = source.CastTo<Sage.O365Management.Classes.OData.DomainDnsTxtRecord>();
            return new Sage.O365Management.Classes.OData.DomainDnsTxtRecordSingle(source.Context, query.GetPath(null));
        }
        /// <summary>
        /// Entity-based cast to DomainDnsTxtRecord. It mirrors the DomainDnsRecord overload above
        /// for an Entity-typed source.
        /// </summary>
        public static DomainDnsTxtRecordSingle CastToDomainDnsTxtRecord(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Entity> source)
        {
            Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.DomainDnsTxtRecord> query = source.CastTo<Sage.O365Management.Classes.OData.DomainDnsTxtRecord>();
            return new Sage.O365Management.Classes.OData.DomainDnsTxtRecordSingle(source.Context, query.GetPath(null));
        }
        /// <summary>
        /// Dictionary form for DomainDnsUnavailableRecord. It composes the key path and wraps it in
        /// the matching single-entity type.
        /// </summary>
        public static DomainDnsUnavailableRecordSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.DomainDnsUnavailableRecord> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new Sage.O365Management.Classes.OData.DomainDnsUnavailableRecordSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Id form for DomainDnsUnavailableRecord: id "u5" on P gives P('u5').
        /// </summary>
        public static DomainDnsUnavailableRecordSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.DomainDnsUnavailableRecord> source, string id)
        {
            System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object> { { "id", id } ,  };
            return new Sage.O365Management.Classes.OData.DomainDnsUnavailableRecordSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Cast from DomainDnsRecord to DomainDnsUnavailableRecord. The type segment is appended
        /// after the source path.
        /// </summary>
        public static DomainDnsUnavailableRecordSingle CastToDomainDnsUnavailableRecord(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.DomainDnsRecord> source)
        {
            Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.DomainDnsUnavailableRecord> query = source.CastTo<Sage.O365Management.Classes.OData.DomainDnsUnavailableRecord>();
            return new Sage.O365Management.Classes.OData.DomainDnsUnavailableRecordSingle(source.Context, query.GetPath(null));
        }
        /// <summary>
        /// Entity-based cast to DomainDnsUnavailableRecord. It is the last of the record-kind pairs
        /// and is built the same way.
        /// </summary>
        public static DomainDnsUnavailableRecordSingle CastToDomainDnsUnavailableRecord(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Entity> source)
        {
            Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.DomainDnsUnavailableRecord> query = source.CastTo<Sage.O365Management.Classes.OData.DomainDnsUnavailableRecord>();
            return new Sage.O365Management.Classes.OData.DomainDnsUnavailableRecordSingle(source.Context, query.GetPath(null));
        }
        /// <summary>
        /// Dictionary form for GroupSetting. It returns a GroupSettingSingle whose path is the
        /// source path plus the serialized key.
        /// </summary>
        public static GroupSettingSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.GroupSetting> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new Sage.O365Management.Classes.OData.GroupSettingSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Id form for GroupSetting: id "gs1" on P gives P('gs1').
        /// </summary>
        public static GroupSettingSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.GroupSetting> source, string id)
        {
            System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object> { { "id", id } ,  };
            return new Sage.O365Management.Classes.OData.GroupSettingSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Entity-based cast to GroupSetting. It appends the GroupSetting type segment, and no type
        /// check is made here.
        /// </summary>
        public static GroupSettingSingle CastToGroupSetting(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Entity> source)
        {
            Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.GroupSetting> query = source.CastTo<Sage.O365Management.Classes.OData.GroupSetting>();
            return new Sage.O365Management.Classes.OData.GroupSettingSingle(source.Context, query.GetPath(null));
        }
        /// <summary>
        /// Dictionary form for Conversation. The key is formatted with the source context, so the
        /// conversion follows that context's URL settings.
        /// </summary>
        public static ConversationSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.Conversation> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new Sage.O365Management.Classes.OData.ConversationSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Id form for Conversation: id "cv1" on P gives P('cv1').
        /// </summary>
        public static ConversationSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.Conversation> source, string id)
        {
            System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object> { { "id", id } ,  };
            return new Sage.O365Management.Classes.OData.ConversationSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Entity-based cast to Conversation. It builds the cast query, reads its path and wraps it
        /// with the source context.
        /// </summary>
        public static ConversationSingle CastToConversation(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Entity> source)
        {
            Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Conversation> query = source.CastTo<Sage.O365Management.Classes.OData.Conversation>();
            return new Sage.O365Management.Classes.OData.ConversationSingle(source.Context, query.GetPath(null));
        }
        /// <summary>
        /// Dictionary form for ConversationThread. It applies the same key composition to a thread
        /// collection query.
        /// </summary>
        public static ConversationThreadSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.ConversationThread> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new Sage.O365Management.Classes.OData.ConversationThreadSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Id form for ConversationThread. A source path that already reaches threads under a
        /// conversation keeps that prefix, giving P('th1').
        /// </summary>
        public static ConversationThreadSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.ConversationThread> source, string id)
        {
            System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object> { { "id", id } ,  };
            return new Sage.O365Management.Classes.OData.ConversationThreadSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Entity-based cast to ConversationThread. It appends the thread type segment to the
        /// source path.
        /// </summary>
        public static ConversationThreadSingle CastToConversationThread(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Entity> source)
        {
            Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.ConversationThread> query = source.CastTo<Sage.O365Management.Classes.OData.ConversationThread>();
            return new Sage.O365Management.Classes.OData.ConversationThreadSingle(source.Context, query.GetPath(null));
        }
        /// <summary>
        /// Dictionary form for Site. It returns a SiteSingle over the source path with the
        /// formatted key appended.
        /// </summary>
        public static SiteSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.Site> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new Sage.O365Management.Classes.OData.SiteSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Id form for Site: id "site1" on P gives P('site1').
        /// </summary>
        public static SiteSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.Site> source, string id)
        {
            System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object> { { "id", id } ,  };
            return new Sage.O365Management.Classes.OData.SiteSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Site is cast from a BaseItem-typed single query here, not from DirectoryObject, so a
        /// caller holding a BaseItem query reaches a SiteSingle directly.
        /// </summary>
        public static SiteSingle CastToSite(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.BaseItem> source)
        {
            Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Site> query = source.CastTo<Sage.O365Management.Classes.OData.Site>();
            return new Sage.O365Management.Classes.OData.SiteSingle(source.Context, query.GetPath(null));
        }
        /// <summary>
        /// Entity-based cast to Site. It has the same body as the BaseItem form, and generic
        /// invariance is what makes both overloads necessary.
        /// </summary>
        public static SiteSingle CastToSite(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Entity> source)
        {
            Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Site> query = source.CastTo<Sage.O365Management.Classes.OData.Site>();
            return new Sage.O365Management.Classes.OData.SiteSingle(source.Context, query.GetPath(null));
        }
        /// <summary>
        /// Dictionary form for GroupLifecyclePolicy. It composes the key path and wraps it with the
        /// source context.
        /// </summary>
        public static GroupLifecyclePolicySingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.GroupLifecyclePolicy> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new Sage.O365Management.Classes.OData.GroupLifecyclePolicySingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Id form for GroupLifecyclePolicy: id "p1" on P gives P('p1').
        /// </summary>
        public static GroupLifecyclePolicySingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.GroupLifecyclePolicy> source, string id)
        {
            System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object> { { "id", id } ,  };
            return new Sage.O365Management.Classes.OData.GroupLifecyclePolicySingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Entity-based cast to GroupLifecyclePolicy. The type segment is appended, and the wrapper
        /// gets the source context and the cast path.
        /// </summary>
        public static GroupLifecyclePolicySingle CastToGroupLifecyclePolicy(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Entity> source)
        {
            Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.GroupLifecyclePolicy> query = source.CastTo<Sage.O365Management.Classes.OData.GroupLifecyclePolicy>();
            return new Sage.O365Management.Classes.OData.GroupLifecyclePolicySingle(source.Context, query.GetPath(null));
        }
    }
}

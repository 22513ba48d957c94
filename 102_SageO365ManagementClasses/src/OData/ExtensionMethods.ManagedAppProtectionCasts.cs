/*
 * Builds typed single-entity handles for a set of OData entity types by extending the OData
 * client's collection query DataServiceQuery<T> and single-entity query DataServiceQuerySingle<T>.
 * For each entity type there are two ByKey overloads that address one entity by its key, and one
 * or more CastTo overloads that narrow a single query to a more specific type. Both kinds follow
 * the same steps: derive a URI path from the source query, either by adding a formatted key or a
 * type-cast segment, then pass that path and the source's DataServiceContext to the matching
 * Single type's constructor. The methods keep no state, and each result is built on the caller's
 * context rather than on a new one.
 */
using Microsoft.OData.Client;
using System.Collections.Generic;


namespace Sage.O365Management.Classes.OData
{
	public static partial class ExtensionMethods
	{
		/// <summary>
		/// Turns a collection query into a handle for one ReferenceAttachment chosen by key. The
		/// caller's map of key names to values goes straight to the OData serializer, so its names
		/// and values alone decide the key text; this method adds no checks of its own.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.ReferenceAttachmentSingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.ReferenceAttachment> source, System.Collections.Generic.Dictionary<string, object> keys)
		{
			// GetKeyString formats the key values as URI literals, and GetKeyPath appends them in
			// parentheses to the collection's path. For example, one entry id = "a1" on a query
			// whose path ends in attachments gives a path ending in attachments('a1'). The handle
			// receives source.Context, so it stays tied to the same DataServiceContext as the
			// query it came from.
			return new global::Sage.O365Management.Classes.OData.ReferenceAttachmentSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Shortcut for the single-key case: the value is always sent under the key name id, so
		/// callers pass only the value.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.ReferenceAttachmentSingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.ReferenceAttachment> source, string id)
		{
			// Builds a one-entry map here instead of calling the dictionary overload, because this
			// local is typed IDictionary, which that overload's Dictionary parameter would not
			// accept without a cast. The value is stored as object, so GetKeyString formats it by
			// its runtime type, here a string.
			System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>{ 
			{"id", id}
			};
			// Uses the same key-then-path steps as the dictionary overload, so ByKey("a1") and
			// ByKey with a map holding only id = "a1" produce the same path.
			return new global::Sage.O365Management.Classes.OData.ReferenceAttachmentSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Narrows a single Attachment query to ReferenceAttachment. These lines only compose a
		/// path, and nothing here checks which type the addressed entity really has.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.ReferenceAttachmentSingle CastToReferenceAttachment(this DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Attachment> source)
		{
			// CastTo adds a type-cast segment naming ReferenceAttachment to the source path and
			// gives back a query typed for that derived entity.
			var q = source.CastTo<global::Sage.O365Management.Classes.OData.ReferenceAttachment>();
			// GetPath(null) reads that path back with no navigation segment added, because the
			// null argument names no property to append. For a source path P the result is P
			// followed by a slash and the cast type's name, and it is paired with the source's
			// context.
			return new global::Sage.O365Management.Classes.OData.ReferenceAttachmentSingle(source.Context, q.GetPath(null));
		}

		/// <summary>
		/// This separate overload for Entity sources is needed because
		/// DataServiceQuerySingle&lt;T&gt; is a generic class and so invariant. A
		/// DataServiceQuerySingle&lt;Attachment&gt; does not bind here and a
		/// DataServiceQuerySingle&lt;Entity&gt; does not bind above, so each accepted source type
		/// has its own copy.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.ReferenceAttachmentSingle CastToReferenceAttachment(this DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Entity> source)
		{
			var q = source.CastTo<global::Sage.O365Management.Classes.OData.ReferenceAttachment>();
			return new global::Sage.O365Management.Classes.OData.ReferenceAttachmentSingle(source.Context, q.GetPath(null));
		}

		/// <summary>
		/// Dictionary-keyed lookup for OpenTypeExtension. It runs the same
		/// format-key-then-append-path steps as the ReferenceAttachment version and differs only in
		/// the handle type it builds.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.OpenTypeExtensionSingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.OpenTypeExtension> source, System.Collections.Generic.Dictionary<string, object> keys)
		{
			// The caller's dictionary is passed as given. With more than one entry, GetKeyString
			// writes each entry as name=value separated by commas, so {a = 1, b = 2} becomes
			// a=1,b=2 inside the parentheses.
			return new global::Sage.O365Management.Classes.OData.OpenTypeExtensionSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		public static global::Sage.O365Management.Classes.OData.OpenTypeExtensionSingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.OpenTypeExtension> source, string id)
		{
			// No null or empty check is made on id. A null id still yields a one-entry map, and
			// how it is written is left to GetKeyString.
			System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>{ 
			{"id", id}
			};
			return new global::Sage.O365Management.Classes.OData.OpenTypeExtensionSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Accepts a single Extension query. Together with the Entity overload that follows, these
		/// are the only source types from which this cast can be called.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.OpenTypeExtensionSingle CastToOpenTypeExtension(this DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Extension> source)
		{
			var q = source.CastTo<global::Sage.O365Management.Classes.OData.OpenTypeExtension>();
			return new global::Sage.O365Management.Classes.OData.OpenTypeExtensionSingle(source.Context, q.GetPath(null));
		}

		/// <summary>
		/// Same cast as the Extension overload. Only the declared source type differs, because of
		/// the invariance of DataServiceQuerySingle&lt;T&gt;.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.OpenTypeExtensionSingle CastToOpenTypeExtension(this DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Entity> source)
		{
			var q = source.CastTo<global::Sage.O365Management.Classes.OData.OpenTypeExtension>();
			return new global::Sage.O365Management.Classes.OData.OpenTypeExtensionSingle(source.Context, q.GetPath(null));
		}

		/// <summary>
		/// ByKey for ColumnLink builds the same kind of key path as the types above. The returned
		/// ColumnLinkSingle carries the path and context, and nothing in these lines sends a
		/// request.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.ColumnLinkSingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.ColumnLink> source, System.Collections.Generic.Dictionary<string, object> keys)
		{
			return new global::Sage.O365Management.Classes.OData.ColumnLinkSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		public static global::Sage.O365Management.Classes.OData.ColumnLinkSingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.ColumnLink> source, string id)
		{
			// Because the map has exactly one entry, GetKeyString writes a bare value rather than
			// name=value. For example, id = "c7" yields ('c7') after the collection path.
			System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>{ 
			{"id", id}
			};
			return new global::Sage.O365Management.Classes.OData.ColumnLinkSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// ColumnLink has only this Entity-source cast. A query typed for any other class will not
		/// bind to it, since DataServiceQuerySingle&lt;T&gt; is not covariant.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.ColumnLinkSingle CastToColumnLink(this DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Entity> source)
		{
			var q = source.CastTo<global::Sage.O365Management.Classes.OData.ColumnLink>();
			return new global::Sage.O365Management.Classes.OData.ColumnLinkSingle(source.Context, q.GetPath(null));
		}

		/// <summary>
		/// FieldValueSet lookup by key map. An empty or unusual map is not rejected here, and how
		/// the key text comes out depends only on GetKeyString.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.FieldValueSetSingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.FieldValueSet> source, System.Collections.Generic.Dictionary<string, object> keys)
		{
			return new global::Sage.O365Management.Classes.OData.FieldValueSetSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// The string form fixes the key name to id. Code that addresses FieldValueSet through the
		/// dictionary overload must use the same name to reach the same path.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.FieldValueSetSingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.FieldValueSet> source, string id)
		{
			System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>{ 
			{"id", id}
			};
			return new global::Sage.O365Management.Classes.OData.FieldValueSetSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Casting an Entity-typed single query to FieldValueSet. A source path such as
		/// items('i1')/fields becomes items('i1')/fields followed by a slash and the FieldValueSet
		/// type name.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.FieldValueSetSingle CastToFieldValueSet(this DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Entity> source)
		{
			var q = source.CastTo<global::Sage.O365Management.Classes.OData.FieldValueSet>();
			return new global::Sage.O365Management.Classes.OData.FieldValueSetSingle(source.Context, q.GetPath(null));
		}

		/// <summary>
		/// ItemActivity keyed lookup, which composes the key path in the same way as the earlier
		/// ByKey methods.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.ItemActivitySingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.ItemActivity> source, System.Collections.Generic.Dictionary<string, object> keys)
		{
			return new global::Sage.O365Management.Classes.OData.ItemActivitySingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		public static global::Sage.O365Management.Classes.OData.ItemActivitySingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.ItemActivity> source, string id)
		{
			// The key value is boxed as object in the map, so a caller cannot pass a differently
			// typed key through this overload. Only string ids reach GetKeyString from here.
			System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>{ 
			{"id", id}
			};
			return new global::Sage.O365Management.Classes.OData.ItemActivitySingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Adds a cast segment to an Entity-typed single query. The source query is not changed,
		/// because CastTo returns a separate query object whose path is read here.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.ItemActivitySingle CastToItemActivity(this DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Entity> source)
		{
			var q = source.CastTo<global::Sage.O365Management.Classes.OData.ItemActivity>();
			return new global::Sage.O365Management.Classes.OData.ItemActivitySingle(source.Context, q.GetPath(null));
		}

		/// <summary>
		/// ItemActivityStat handle from a key map. Like the others, it passes the source's context
		/// on unchanged, so later operations on the handle share the query's context.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.ItemActivityStatSingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.ItemActivityStat> source, System.Collections.Generic.Dictionary<string, object> keys)
		{
			return new global::Sage.O365Management.Classes.OData.ItemActivityStatSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		public static global::Sage.O365Management.Classes.OData.ItemActivityStatSingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.ItemActivityStat> source, string id)
		{
			// Wraps the single id in a map so that the string overload can reuse the serializer's
			// key formatting rather than building key text by hand.
			System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>{ 
			{"id", id}
			};
			return new global::Sage.O365Management.Classes.OData.ItemActivityStatSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Entity is the only accepted source type for this cast.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.ItemActivityStatSingle CastToItemActivityStat(this DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Entity> source)
		{
			var q = source.CastTo<global::Sage.O365Management.Classes.OData.ItemActivityStat>();
			return new global::Sage.O365Management.Classes.OData.ItemActivityStatSingle(source.Context, q.GetPath(null));
		}

		/// <summary>
		/// ListItemVersion lookup by key map, which builds the same key-appended path as the other
		/// ByKey overloads.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.ListItemVersionSingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.ListItemVersion> source, System.Collections.Generic.Dictionary<string, object> keys)
		{
			return new global::Sage.O365Management.Classes.OData.ListItemVersionSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		public static global::Sage.O365Management.Classes.OData.ListItemVersionSingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.ListItemVersion> source, string id)
		{
			// One entry named id, formatted by GetKeyString and then wrapped by GetKeyPath. For
			// example, id = "2.0" gives ('2.0') after the collection path.
			System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>{ 
			{"id", id}
			};
			return new global::Sage.O365Management.Classes.OData.ListItemVersionSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Accepts a BaseItemVersion-typed single query, so a query already typed for
		/// BaseItemVersion can be narrowed without first being retyped as Entity.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.ListItemVersionSingle CastToListItemVersion(this DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.BaseItemVersion> source)
		{
			var q = source.CastTo<global::Sage.O365Management.Classes.OData.ListItemVersion>();
			return new global::Sage.O365Management.Classes.OData.ListItemVersionSingle(source.Context, q.GetPath(null));
		}

		/// <summary>
		/// Entity-source version of the same cast. It produces the same path as the BaseItemVersion
		/// overload when both start from the same source path.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.ListItemVersionSingle CastToListItemVersion(this DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Entity> source)
		{
			var q = source.CastTo<global::Sage.O365Management.Classes.OData.ListItemVersion>();
			return new global::Sage.O365Management.Classes.OData.ListItemVersionSingle(source.Context, q.GetPath(null));
		}

		/// <summary>
		/// SharedDriveItem lookup by key map, with the same key-then-path steps.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.SharedDriveItemSingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.SharedDriveItem> source, System.Collections.Generic.Dictionary<string, object> keys)
		{
			return new global::Sage.O365Management.Classes.OData.SharedDriveItemSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		public static global::Sage.O365Management.Classes.OData.SharedDriveItemSingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.SharedDriveItem> source, string id)
		{
			// The literal "id" here is the only key name the string overloads ever use, in every
			// group of this class.
			System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>{ 
			{"id", id}
			};
			return new global::Sage.O365Management.Classes.OData.SharedDriveItemSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// BaseItem-typed single queries can be narrowed to SharedDriveItem through this overload.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.SharedDriveItemSingle CastToSharedDriveItem(this DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.BaseItem> source)
		{
			var q = source.CastTo<global::Sage.O365Management.Classes.OData.SharedDriveItem>();
			return new global::Sage.O365Management.Classes.OData.SharedDriveItemSingle(source.Context, q.GetPath(null));
		}

		/// <summary>
		/// The path is read with GetPath(null), so no property segment follows the cast segment;
		/// any further navigation has to be added by the caller on the returned handle.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.SharedDriveItemSingle CastToSharedDriveItem(this DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Entity> source)
		{
			var q = source.CastTo<global::Sage.O365Management.Classes.OData.SharedDriveItem>();
			return new global::Sage.O365Management.Classes.OData.SharedDriveItemSingle(source.Context, q.GetPath(null));
		}

		/// <summary>
		/// SchemaExtension lookup by key map, which shares the key formatting of the other types.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.SchemaExtensionSingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.SchemaExtension> source, System.Collections.Generic.Dictionary<string, object> keys)
		{
			return new global::Sage.O365Management.Classes.OData.SchemaExtensionSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		public static global::Sage.O365Management.Classes.OData.SchemaExtensionSingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.SchemaExtension> source, string id)
		{
			// The string overload builds its own map instead of delegating, so a change to key
			// handling has to be made in both overloads of every type.
			System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>{ 
			{"id", id}
			};
			return new global::Sage.O365Management.Classes.OData.SchemaExtensionSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Only an Entity source is accepted for the SchemaExtension cast.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.SchemaExtensionSingle CastToSchemaExtension(this DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Entity> source)
		{
			var q = source.CastTo<global::Sage.O365Management.Classes.OData.SchemaExtension>();
			return new global::Sage.O365Management.Classes.OData.SchemaExtensionSingle(source.Context, q.GetPath(null));
		}

		/// <summary>
		/// DeviceAppManagement lookup by key map. The handle gets the collection path plus the
		/// formatted key.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DeviceAppManagementSingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.DeviceAppManagement> source, System.Collections.Generic.Dictionary<string, object> keys)
		{
			return new global::Sage.O365Management.Classes.OData.DeviceAppManagementSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		public static global::Sage.O365Management.Classes.OData.DeviceAppManagementSingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.DeviceAppManagement> source, string id)
		{
			// Single-key form. For example, id = "d1" on a path P gives P('d1').
			System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>{ 
			{"id", id}
			};
			return new global::Sage.O365Management.Classes.OData.DeviceAppManagementSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Cast to DeviceAppManagement from an Entity-typed single query, with a cast segment
		/// appended and the context carried over.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DeviceAppManagementSingle CastToDeviceAppManagement(this DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Entity> source)
		{
			var q = source.CastTo<global::Sage.O365Management.Classes.OData.DeviceAppManagement>();
			return new global::Sage.O365Management.Classes.OData.DeviceAppManagementSingle(source.Context, q.GetPath(null));
		}

		/// <summary>
		/// ManagedEBook keyed lookup. The caller's dictionary is not copied or checked before
		/// formatting.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.ManagedEBookSingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.ManagedEBook> source, System.Collections.Generic.Dictionary<string, object> keys)
		{
			return new global::Sage.O365Management.Classes.OData.ManagedEBookSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		public static global::Sage.O365Management.Classes.OData.ManagedEBookSingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.ManagedEBook> source, string id)
		{
			// Map with the single key name id, so the key is written as a bare value.
			System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>{ 
			{"id", id}
			};
			return new global::Sage.O365Management.Classes.OData.ManagedEBookSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Entity is the only source type for this cast, and the path gains one cast segment.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.ManagedEBookSingle CastToManagedEBook(this DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Entity> source)
		{
			var q = source.CastTo<global::Sage.O365Management.Classes.OData.ManagedEBook>();
			return new global::Sage.O365Management.Classes.OData.ManagedEBookSingle(source.Context, q.GetPath(null));
		}

		/// <summary>
		/// MobileApp keyed lookup, which composes the path in the same way as the other ByKey
		/// methods.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.MobileAppSingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.MobileApp> source, System.Collections.Generic.Dictionary<string, object> keys)
		{
			return new global::Sage.O365Management.Classes.OData.MobileAppSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		public static global::Sage.O365Management.Classes.OData.MobileAppSingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.MobileApp> source, string id)
		{
			// Wraps the id in a one-entry map. Passing an id such as "m1" yields the key text
			// 'm1'.
			System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>{ 
			{"id", id}
			};
			return new global::Sage.O365Management.Classes.OData.MobileAppSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// MobileApp cast from Entity. Nothing here confirms that the addressed entity is a
		/// MobileApp, because only the path is built.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.MobileAppSingle CastToMobileApp(this DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Entity> source)
		{
			var q = source.CastTo<global::Sage.O365Management.Classes.OData.MobileApp>();
			return new global::Sage.O365Management.Classes.OData.MobileAppSingle(source.Context, q.GetPath(null));
		}

		/// <summary>
		/// MobileAppCategory lookup by key map.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.MobileAppCategorySingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.MobileAppCategory> source, System.Collections.Generic.Dictionary<string, object> keys)
		{
			return new global::Sage.O365Management.Classes.OData.MobileAppCategorySingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		public static global::Sage.O365Management.Classes.OData.MobileAppCategorySingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.MobileAppCategory> source, string id)
		{
			// Single id entry; the same formatting as the dictionary form with one entry named id.
			System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>{ 
			{"id", id}
			};
			return new global::Sage.O365Management.Classes.OData.MobileAppCategorySingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Cast from Entity only, adding one type segment to the source path.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.MobileAppCategorySingle CastToMobileAppCategory(this DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Entity> source)
		{
			var q = source.CastTo<global::Sage.O365Management.Classes.OData.MobileAppCategory>();
			return new global::Sage.O365Management.Classes.OData.MobileAppCategorySingle(source.Context, q.GetPath(null));
		}

		/// <summary>
		/// ManagedDeviceMobileAppConfiguration lookup by key map, which builds the collection path
		/// plus key.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationSingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfiguration> source, System.Collections.Generic.Dictionary<string, object> keys)
		{
			return new global::Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		public static global::Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationSingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfiguration> source, string id)
		{
			// One-entry map keyed id. GetKeyString handles quoting of the string value.
			System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>{ 
			{"id", id}
			};
			return new global::Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Entity-source cast for this configuration type.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationSingle CastToManagedDeviceMobileAppConfiguration(this DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Entity> source)
		{
			var q = source.CastTo<global::Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfiguration>();
			return new global::Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationSingle(source.Context, q.GetPath(null));
		}

		/// <summary>
		/// VppToken lookup by key map, with the same path composition as the rest.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.VppTokenSingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.VppToken> source, System.Collections.Generic.Dictionary<string, object> keys)
		{
			return new global::Sage.O365Management.Classes.OData.VppTokenSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		public static global::Sage.O365Management.Classes.OData.VppTokenSingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.VppToken> source, string id)
		{
			// Single id wrapped in a map. For example, id = "v9" gives a path ending in ('v9').
			System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>{ 
			{"id", id}
			};
			return new global::Sage.O365Management.Classes.OData.VppTokenSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Cast from Entity only; the path and context go into the new VppTokenSingle.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.VppTokenSingle CastToVppToken(this DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Entity> source)
		{
			var q = source.CastTo<global::Sage.O365Management.Classes.OData.VppToken>();
			return new global::Sage.O365Management.Classes.OData.VppTokenSingle(source.Context, q.GetPath(null));
		}

		/// <summary>
		/// ManagedAppPolicy lookup by key map. ManagedAppPolicy is also a source type for several
		/// casts further down.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.ManagedAppPolicySingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.ManagedAppPolicy> source, System.Collections.Generic.Dictionary<string, object> keys)
		{
			return new global::Sage.O365Management.Classes.OData.ManagedAppPolicySingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		public static global::Sage.O365Management.Classes.OData.ManagedAppPolicySingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.ManagedAppPolicy> source, string id)
		{
			// One-entry map keyed id, formatted by GetKeyString.
			System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>{ 
			{"id", id}
			};
			return new global::Sage.O365Management.Classes.OData.ManagedAppPolicySingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Only an Entity source is accepted when casting to ManagedAppPolicy.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.ManagedAppPolicySingle CastToManagedAppPolicy(this DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Entity> source)
		{
			var q = source.CastTo<global::Sage.O365Management.Classes.OData.ManagedAppPolicy>();
			return new global::Sage.O365Management.Classes.OData.ManagedAppPolicySingle(source.Context, q.GetPath(null));
		}

		/// <summary>
		/// ManagedAppProtection lookup by key map.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.ManagedAppProtectionSingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.ManagedAppProtection> source, System.Collections.Generic.Dictionary<string, object> keys)
		{
			return new global::Sage.O365Management.Classes.OData.ManagedAppProtectionSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		public static global::Sage.O365Management.Classes.OData.ManagedAppProtectionSingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.ManagedAppProtection> source, string id)
		{
			// The single id becomes the only entry of the map, so the key text is the bare quoted
			// value.
			System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>{ 
			{"id", id}
			};
			return new global::Sage.O365Management.Classes.OData.ManagedAppProtectionSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Narrows a ManagedAppPolicy-typed single query to ManagedAppProtection. A source path
		/// ending in managedAppPolicies('p1') gains one cast segment naming ManagedAppProtection.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.ManagedAppProtectionSingle CastToManagedAppProtection(this DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.ManagedAppPolicy> source)
		{
			var q = source.CastTo<global::Sage.O365Management.Classes.OData.ManagedAppProtection>();
			return new global::Sage.O365Management.Classes.OData.ManagedAppProtectionSingle(source.Context, q.GetPath(null));
		}

		/// <summary>
		/// Entity-source version of the ManagedAppProtection cast.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.ManagedAppProtectionSingle CastToManagedAppProtection(this DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Entity> source)
		{
			var q = source.CastTo<global::Sage.O365Management.Classes.OData.ManagedAppProtection>();
			return new global::Sage.O365Management.Classes.OData.ManagedAppProtectionSingle(source.Context, q.GetPath(null));
		}

		/// <summary>
		/// TargetedManagedAppProtection lookup by key map.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.TargetedManagedAppProtectionSingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.TargetedManagedAppProtection> source, System.Collections.Generic.Dictionary<string, object> keys)
		{
			return new global::Sage.O365Management.Classes.OData.TargetedManagedAppProtectionSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		public static global::Sage.O365Management.Classes.OData.TargetedManagedAppProtectionSingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.TargetedManagedAppProtection> source, string id)
		{
			// One-entry map keyed id, which goes through the same formatting as the other string
			// overloads.
			System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>{ 
			{"id", id}
			};
			return new global::Sage.O365Management.Classes.OData.TargetedManagedAppProtectionSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Three source types are accepted for this cast: ManagedAppProtection, ManagedAppPolicy
		/// and Entity. Each needs its own overload because generic classes are invariant.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.TargetedManagedAppProtectionSingle CastToTargetedManagedAppProtection(this DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.ManagedAppProtection> source)
		{
			var q = source.CastTo<global::Sage.O365Management.Classes.OData.TargetedManagedAppProtection>();
			return new global::Sage.O365Management.Classes.OData.TargetedManagedAppProtectionSingle(source.Context, q.GetPath(null));
		}

		/// <summary>
		/// The ManagedAppPolicy source overload. The result path is the source path plus one cast
		/// segment naming TargetedManagedAppProtection.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.TargetedManagedAppProtectionSingle CastToTargetedManagedAppProtection(this DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.ManagedAppPolicy> source)
		{
			var q = source.CastTo<global::Sage.O365Management.Classes.OData.TargetedManagedAppProtection>();
			return new global::Sage.O365Management.Classes.OData.TargetedManagedAppProtectionSingle(source.Context, q.GetPath(null));
		}

		/// <summary>
		/// Entity source overload of the same cast.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.TargetedManagedAppProtectionSingle CastToTargetedManagedAppProtection(this DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Entity> source)
		{
			var q = source.CastTo<global::Sage.O365Management.Classes.OData.TargetedManagedAppProtection>();
			return new global::Sage.O365Management.Classes.OData.TargetedManagedAppProtectionSingle(source.Context, q.GetPath(null));
		}

		/// <summary>
		/// IosManagedAppProtection lookup by key map.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.IosManagedAppProtectionSingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.IosManagedAppProtection> source, System.Collections.Generic.Dictionary<string, object> keys)
		{
			return new global::Sage.O365Management.Classes.OData.IosManagedAppProtectionSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		public static global::Sage.O365Management.Classes.OData.IosManagedAppProtectionSingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.IosManagedAppProtection> source, string id)
		{
			// Single id in a one-entry map. For example, id = "ios1" yields ('ios1') after the
			// collection path.
			System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>{ 
			{"id", id}
			};
			return new global::Sage.O365Management.Classes.OData.IosManagedAppProtectionSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Four source types reach this cast: TargetedManagedAppProtection, ManagedAppProtection,
		/// ManagedAppPolicy and Entity. From a Targeted source whose path already ends in a
		/// Targeted cast segment, the result carries both segments, since CastTo only appends.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.IosManagedAppProtectionSingle CastToIosManagedAppProtection(this DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.TargetedManagedAppProtection> source)
		{
			var q = source.CastTo<global::Sage.O365Management.Classes.OData.IosManagedAppProtection>();
			return new global::Sage.O365Management.Classes.OData.IosManagedAppProtectionSingle(source.Context, q.GetPath(null));
		}

		/// <summary>
		/// The ManagedAppProtection source overload, which appends the iOS cast segment to that
		/// source path.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.IosManagedAppProtectionSingle CastToIosManagedAppProtection(this DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.ManagedAppProtection> source)
		{
			var q = source.CastTo<global::Sage.O365Management.Classes.OData.IosManagedAppProtection>();
			return new global::Sage.O365Management.Classes.OData.IosManagedAppProtectionSingle(source.Context, q.GetPath(null));
		}

		/// <summary>
		/// The ManagedAppPolicy source overload, which has the same effect on the path.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.IosManagedAppProtectionSingle CastToIosManagedAppProtection(this DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.ManagedAppPolicy> source)
		{
			var q = source.CastTo<global::Sage.O365Management.Classes.OData.IosManagedAppProtection>();
			return new global::Sage.O365Management.Classes.OData.IosManagedAppProtectionSingle(source.Context, q.GetPath(null));
		}

		/// <summary>
		/// The Entity source overload of the iOS cast.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.IosManagedAppProtectionSingle CastToIosManagedAppProtection(this DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Entity> source)
		{
			var q = source.CastTo<global::Sage.O365Management.Classes.OData.IosManagedAppProtection>();
			return new global::Sage.O365Management.Classes.OData.IosManagedAppProtectionSingle(source.Context, q.GetPath(null));
		}

		/// <summary>
		/// AndroidManagedAppProtection lookup by key map.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.AndroidManagedAppProtectionSingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.AndroidManagedAppProtection> source, System.Collections.Generic.Dictionary<string, object> keys)
		{
			return new global::Sage.O365Management.Classes.OData.AndroidManagedAppProtectionSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		public static global::Sage.O365Management.Classes.OData.AndroidManagedAppProtectionSingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.AndroidManagedAppProtection> source, string id)
		{
			// One-entry map keyed id, formatted the same way as the other string overloads.
			System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>{ 
			{"id", id}
			};
			return new global::Sage.O365Management.Classes.OData.AndroidManagedAppProtectionSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// The Android cast accepts the same four source types as the iOS cast, starting with
		/// TargetedManagedAppProtection here.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.AndroidManagedAppProtectionSingle CastToAndroidManagedAppProtection(this DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.TargetedManagedAppProtection> source)
		{
			var q = source.CastTo<global::Sage.O365Management.Classes.OData.AndroidManagedAppProtection>();
			return new global::Sage.O365Management.Classes.OData.AndroidManagedAppProtectionSingle(source.Context, q.GetPath(null));
		}

		/// <summary>
		/// The ManagedAppProtection source overload, which appends one cast segment.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.AndroidManagedAppProtectionSingle CastToAndroidManagedAppProtection(this DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.ManagedAppProtection> source)
		{
			var q = source.CastTo<global::Sage.O365Management.Classes.OData.AndroidManagedAppProtection>();
			return new global::Sage.O365Management.Classes.OData.AndroidManagedAppProtectionSingle(source.Context, q.GetPath(null));
		}

		/// <summary>
		/// The ManagedAppPolicy source overload.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.AndroidManagedAppProtectionSingle CastToAndroidManagedAppProtection(this DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.ManagedAppPolicy> source)
		{
			var q = source.CastTo<global::Sage.O365Management.Classes.OData.AndroidManagedAppProtection>();
			return new global::Sage.O365Management.Classes.OData.AndroidManagedAppProtectionSingle(source.Context, q.GetPath(null));
		}

		/// <summary>
		/// The Entity source overload of the Android cast.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.AndroidManagedAppProtectionSingle CastToAndroidManagedAppProtection(this DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Entity> source)
		{
			var q = source.CastTo<global::Sage.O365Management.Classes.OData.AndroidManagedAppProtection>();
			return new global::Sage.O365Management.Classes.OData.AndroidManagedAppProtectionSingle(source.Context, q.GetPath(null));
		}

		/// <summary>
		/// DefaultManagedAppProtection lookup by key map.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DefaultManagedAppProtectionSingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.DefaultManagedAppProtection> source, System.Collections.Generic.Dictionary<string, object> keys)
		{
			return new global::Sage.O365Management.Classes.OData.DefaultManagedAppProtectionSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		public static global::Sage.O365Management.Classes.OData.DefaultManagedAppProtectionSingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.DefaultManagedAppProtection> source, string id)
		{
			// Single id wrapped in a map keyed id.
			System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>{ 
			{"id", id}
			};
			return new global::Sage.O365Management.Classes.OData.DefaultManagedAppProtectionSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Accepts ManagedAppProtection, ManagedAppPolicy and Entity sources, but unlike the iOS
		/// and Android casts it has no TargetedManagedAppProtection overload, so a Targeted-typed
		/// single query does not bind to it.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DefaultManagedAppProtectionSingle CastToDefaultManagedAppProtection(this DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.ManagedAppProtection> source)
		{
			var q = source.CastTo<global::Sage.O365Management.Classes.OData.DefaultManagedAppProtection>();
			return new global::Sage.O365Management.Classes.OData.DefaultManagedAppProtectionSingle(source.Context, q.GetPath(null));
		}

		/// <summary>
		/// The ManagedAppPolicy source overload of the default cast.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DefaultManagedAppProtectionSingle CastToDefaultManagedAppProtection(this DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.ManagedAppPolicy> source)
		{
			var q = source.CastTo<global::Sage.O365Management.Classes.OData.DefaultManagedAppProtection>();
			return new global::Sage.O365Management.Classes.OData.DefaultManagedAppProtectionSingle(source.Context, q.GetPath(null));
		}

		/// <summary>
		/// The Entity source overload of the default cast.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DefaultManagedAppProtectionSingle CastToDefaultManagedAppProtection(this DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Entity> source)
		{
			var q = source.CastTo<global::Sage.O365Management.Classes.OData.DefaultManagedAppProtection>();
			return new global::Sage.O365Management.Classes.OData.DefaultManagedAppProtectionSingle(source.Context, q.GetPath(null));
		}

		/// <summary>
		/// ManagedAppConfiguration lookup by key map.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.ManagedAppConfigurationSingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.ManagedAppConfiguration> source, System.Collections.Generic.Dictionary<string, object> keys)
		{
			return new global::Sage.O365Management.Classes.OData.ManagedAppConfigurationSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		public static global::Sage.O365Management.Classes.OData.ManagedAppConfigurationSingle ByKey(this DataServiceQuery<global::Sage.O365Management.Classes.OData.ManagedAppConfiguration> source, string id)
		{
			// One-entry map keyed id, formatted by GetKeyString and appended by GetKeyPath.
			System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>{ 
			{"id", id}
			};
			return new global::Sage.O365Management.Classes.OData.ManagedAppConfigurationSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// This is the only cast to ManagedAppConfiguration, and its source is ManagedAppPolicy. It
		/// has no Entity overload, so an Entity-typed single query cannot call it.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.ManagedAppConfigurationSingle CastToManagedAppConfiguration(this DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.ManagedAppPolicy> source)
		{
			var q = source.CastTo<global::Sage.O365Management.Classes.OData.ManagedAppConfiguration>();
			return new global::Sage.O365Management.Classes.OData.ManagedAppConfigurationSingle(source.Context, q.GetPath(null));
		}

	}
}

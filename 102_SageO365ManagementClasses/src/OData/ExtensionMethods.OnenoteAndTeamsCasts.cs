/*
 * Adds fluent extension methods to the OData client's query types. Calling code can use them to
 * address one OneNote, security, Teams-related or operation entity by key, to narrow a
 * single-entity query to a more specific entity type, or to start a delta function query on user
 * and group sets. Every key lookup and every cast follows one pattern: work out a request path
 * from the incoming query, then pass that path and the incoming query's context to the matching
 * ...Single wrapper. The methods keep no state of their own. Each ByKey comes in a dictionary form
 * and a single-string form that fills an "id" entry, and cast overloads exist only for the source
 * types listed with each target.
 */
using Microsoft.OData.Client;
using System;
using System.Collections.Generic;

namespace Sage.O365Management.Classes.OData
{
	/// <summary>
	/// Methods that generate LINQ query for certain operations on OData model.
	/// </summary>
	public static partial class ExtensionMethods
	{
		/// <summary>
		/// Turns a set query into a single-entity query. Serializer.GetKeyString formats the
		/// supplied key/value pairs against the source's context, and GetKeyPath appends the result
		/// to the set's path. The dictionary form lets callers pass keys made of several
		/// properties. Its entries reach the serializer unchanged, because this method does no
		/// checking of its own on empty dictionaries or null values.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.OnenoteEntitySchemaObjectModelSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.OnenoteEntitySchemaObjectModel> source, global::System.Collections.Generic.Dictionary<string, object> keys)
		{
			return new global::Sage.O365Management.Classes.OData.OnenoteEntitySchemaObjectModelSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Overload for a key held in one string. It wraps id in a new one-entry dictionary under
		/// the name "id" and then takes the same GetKeyString/GetKeyPath route as the dictionary
		/// overload, so both forms give the same path for the same dictionary contents.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.OnenoteEntitySchemaObjectModelSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.OnenoteEntitySchemaObjectModel> source, string id)
		{
			// Example: ByKey("abc") builds a dictionary with exactly one entry, "id" → "abc". A
			// new dictionary is made on every call, so calls share nothing. The initializer can
			// only ever hold this single entry.
			System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
			{
				{ "id" , id }
			};
			// The wrapper gets the source's context, so the returned single query uses the same
			// base address and entity tracking as the set query it was derived from.
			return new global::Sage.O365Management.Classes.OData.OnenoteEntitySchemaObjectModelSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Narrows a single-entity query typed on OnenoteEntityBaseModel to
		/// OnenoteEntitySchemaObjectModel. CastTo adds a type segment to the query, and
		/// GetPath(null) reads back the resulting path without appending any further segment.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.OnenoteEntitySchemaObjectModelSingle CastToOnenoteEntitySchemaObjectModel(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.OnenoteEntityBaseModel> source)
		{
			// The cast is written into the request path rather than applied to objects in memory.
			// Whether the addressed entity really is of the target type is decided only when the
			// service handles the request; nothing here checks it.
			global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.OnenoteEntitySchemaObjectModel> query = source.CastTo<global::Sage.O365Management.Classes.OData.OnenoteEntitySchemaObjectModel>();
			// The path comes from the cast query, but the context passed on is source.Context, the
			// one the caller's query was built on.
			return new global::Sage.O365Management.Classes.OData.OnenoteEntitySchemaObjectModelSingle(source.Context, query.GetPath(null));
		}

		/// <summary>
		/// Same cast, starting from a query typed on Entity. DataServiceQuerySingle&lt;T&gt; is a
		/// generic class and so invariant in T, which means a query typed on any other entity type
		/// cannot bind to this overload. That is why each source type needs its own overload.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.OnenoteEntitySchemaObjectModelSingle CastToOnenoteEntitySchemaObjectModel(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Entity> source)
		{
			global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.OnenoteEntitySchemaObjectModel> query = source.CastTo<global::Sage.O365Management.Classes.OData.OnenoteEntitySchemaObjectModel>();
			return new global::Sage.O365Management.Classes.OData.OnenoteEntitySchemaObjectModelSingle(source.Context, query.GetPath(null));
		}

		/// <summary>
		/// Hierarchy-model lookup by key dictionary. The path is the set path plus the formatted
		/// key, built exactly as in the schema-object lookups; only the wrapper type differs.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.OnenoteEntityHierarchyModelSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.OnenoteEntityHierarchyModel> source, global::System.Collections.Generic.Dictionary<string, object> keys)
		{
			return new global::Sage.O365Management.Classes.OData.OnenoteEntityHierarchyModelSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// The key name "id" is fixed here. An entity whose key has a different name, or several
		/// key properties, must go through the dictionary overload.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.OnenoteEntityHierarchyModelSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.OnenoteEntityHierarchyModel> source, string id)
		{
			// One entry per call, holding whatever id was passed, including null; the dictionary
			// itself accepts a null value because only the key name must be non-null.
			System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
			{
				{ "id" , id }
			};
			// The same context object flows from the set query into the returned wrapper, so reads
			// through the wrapper happen on the caller's context.
			return new global::Sage.O365Management.Classes.OData.OnenoteEntityHierarchyModelSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Narrows from the schema-object level to the hierarchy level. Together with the
		/// base-model and Entity overloads that follow, this lets a query typed on any of these
		/// three source types reach OnenoteEntityHierarchyModel in one call.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.OnenoteEntityHierarchyModelSingle CastToOnenoteEntityHierarchyModel(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.OnenoteEntitySchemaObjectModel> source)
		{
			// The type argument given to CastTo decides the type segment added to the path; the
			// source query object itself is not changed, and a new query is returned.
			global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.OnenoteEntityHierarchyModel> query = source.CastTo<global::Sage.O365Management.Classes.OData.OnenoteEntityHierarchyModel>();
			return new global::Sage.O365Management.Classes.OData.OnenoteEntityHierarchyModelSingle(source.Context, query.GetPath(null));
		}

		/// <summary>
		/// Overload for a query typed on OnenoteEntityBaseModel. It is needed because a
		/// DataServiceQuerySingle&lt;OnenoteEntityBaseModel&gt; does not convert to the
		/// schema-object form accepted by the previous overload.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.OnenoteEntityHierarchyModelSingle CastToOnenoteEntityHierarchyModel(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.OnenoteEntityBaseModel> source)
		{
			global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.OnenoteEntityHierarchyModel> query = source.CastTo<global::Sage.O365Management.Classes.OData.OnenoteEntityHierarchyModel>();
			return new global::Sage.O365Management.Classes.OData.OnenoteEntityHierarchyModelSingle(source.Context, query.GetPath(null));
		}

		/// <summary>
		/// Entity-level overload. Its body is the same as the two above, so any change to how casts
		/// are built must be made in each overload.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.OnenoteEntityHierarchyModelSingle CastToOnenoteEntityHierarchyModel(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Entity> source)
		{
			global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.OnenoteEntityHierarchyModel> query = source.CastTo<global::Sage.O365Management.Classes.OData.OnenoteEntityHierarchyModel>();
			return new global::Sage.O365Management.Classes.OData.OnenoteEntityHierarchyModelSingle(source.Context, query.GetPath(null));
		}

		/// <summary>
		/// Notebook lookup by key dictionary. The returned NotebookSingle carries the set path
		/// extended by the serialized key, together with the source context.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.NotebookSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.Notebook> source, global::System.Collections.Generic.Dictionary<string, object> keys)
		{
			return new global::Sage.O365Management.Classes.OData.NotebookSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Single-id Notebook lookup. It builds {"id": id} and defers all formatting and escaping
		/// of the value to Serializer.GetKeyString.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.NotebookSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.Notebook> source, string id)
		{
			System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
			{
				{ "id" , id }
			};
			return new global::Sage.O365Management.Classes.OData.NotebookSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Notebook can be reached by a cast from four source types: the hierarchy model,
		/// schema-object model, base model and Entity. So a caller holding any of these needs no
		/// intermediate cast first.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.NotebookSingle CastToNotebook(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.OnenoteEntityHierarchyModel> source)
		{
			// CastTo<Notebook> produces a new query whose path ends in the Notebook type segment,
			// and the next line reads that path back.
			global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Notebook> query = source.CastTo<global::Sage.O365Management.Classes.OData.Notebook>();
			return new global::Sage.O365Management.Classes.OData.NotebookSingle(source.Context, query.GetPath(null));
		}

		/// <summary>
		/// Schema-object-level overload. Its result is the same kind of NotebookSingle as the
		/// hierarchy-level overload, only reached from a query with a different static type.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.NotebookSingle CastToNotebook(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.OnenoteEntitySchemaObjectModel> source)
		{
			global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Notebook> query = source.CastTo<global::Sage.O365Management.Classes.OData.Notebook>();
			return new global::Sage.O365Management.Classes.OData.NotebookSingle(source.Context, query.GetPath(null));
		}

		/// <summary>
		/// Base-model-level overload. It exists because the generic query type is invariant, not
		/// because the path is built any differently.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.NotebookSingle CastToNotebook(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.OnenoteEntityBaseModel> source)
		{
			global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Notebook> query = source.CastTo<global::Sage.O365Management.Classes.OData.Notebook>();
			return new global::Sage.O365Management.Classes.OData.NotebookSingle(source.Context, query.GetPath(null));
		}

		/// <summary>
		/// Entity-level overload, the most general source accepted for a Notebook cast.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.NotebookSingle CastToNotebook(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Entity> source)
		{
			global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Notebook> query = source.CastTo<global::Sage.O365Management.Classes.OData.Notebook>();
			return new global::Sage.O365Management.Classes.OData.NotebookSingle(source.Context, query.GetPath(null));
		}

		/// <summary>
		/// Section lookup by key dictionary. It follows the shared ByKey pattern: format keys with
		/// the source context, append them to the set path, wrap the result.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.OnenoteSectionSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.OnenoteSection> source, global::System.Collections.Generic.Dictionary<string, object> keys)
		{
			return new global::Sage.O365Management.Classes.OData.OnenoteSectionSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Single-id section lookup. Example: ByKey("s1") gives the dictionary {"id": "s1"} and
		/// then the same path as ByKey(new Dictionary { { "id", "s1" } }).
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.OnenoteSectionSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.OnenoteSection> source, string id)
		{
			System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
			{
				{ "id" , id }
			};
			return new global::Sage.O365Management.Classes.OData.OnenoteSectionSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Section casts accept the same four source types as Notebook, so the overload set for
		/// both targets has the same shape.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.OnenoteSectionSingle CastToOnenoteSection(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.OnenoteEntityHierarchyModel> source)
		{
			// The target type parameter is the only thing that differs from the Notebook cast; the
			// path step and the wrapper step match.
			global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.OnenoteSection> query = source.CastTo<global::Sage.O365Management.Classes.OData.OnenoteSection>();
			return new global::Sage.O365Management.Classes.OData.OnenoteSectionSingle(source.Context, query.GetPath(null));
		}

		/// <summary>
		/// Schema-object-level section cast. A query already typed on OnenoteSection has no
		/// overload here and does not need one, since it is already the target type.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.OnenoteSectionSingle CastToOnenoteSection(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.OnenoteEntitySchemaObjectModel> source)
		{
			global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.OnenoteSection> query = source.CastTo<global::Sage.O365Management.Classes.OData.OnenoteSection>();
			return new global::Sage.O365Management.Classes.OData.OnenoteSectionSingle(source.Context, query.GetPath(null));
		}

		/// <summary>
		/// Base-model-level section cast.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.OnenoteSectionSingle CastToOnenoteSection(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.OnenoteEntityBaseModel> source)
		{
			global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.OnenoteSection> query = source.CastTo<global::Sage.O365Management.Classes.OData.OnenoteSection>();
			return new global::Sage.O365Management.Classes.OData.OnenoteSectionSingle(source.Context, query.GetPath(null));
		}

		/// <summary>
		/// Entity-level section cast. After it, members of OnenoteSectionSingle can be used on a
		/// query that began at the Entity level.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.OnenoteSectionSingle CastToOnenoteSection(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Entity> source)
		{
			global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.OnenoteSection> query = source.CastTo<global::Sage.O365Management.Classes.OData.OnenoteSection>();
			return new global::Sage.O365Management.Classes.OData.OnenoteSectionSingle(source.Context, query.GetPath(null));
		}

		/// <summary>
		/// Section-group lookup by key dictionary. Duplicate key names cannot occur because the
		/// argument is a Dictionary, which holds each name at most once.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.SectionGroupSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.SectionGroup> source, global::System.Collections.Generic.Dictionary<string, object> keys)
		{
			return new global::Sage.O365Management.Classes.OData.SectionGroupSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Single-id section-group lookup using the fixed "id" key name.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.SectionGroupSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.SectionGroup> source, string id)
		{
			System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
			{
				{ "id" , id }
			};
			return new global::Sage.O365Management.Classes.OData.SectionGroupSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Section-group casts are available from the hierarchy, schema-object, base-model and
		/// Entity levels, the same four as sections and notebooks.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.SectionGroupSingle CastToSectionGroup(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.OnenoteEntityHierarchyModel> source)
		{
			// The resulting path addresses the same entity as the source, narrowed to SectionGroup
			// by the type segment.
			global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.SectionGroup> query = source.CastTo<global::Sage.O365Management.Classes.OData.SectionGroup>();
			return new global::Sage.O365Management.Classes.OData.SectionGroupSingle(source.Context, query.GetPath(null));
		}

		/// <summary>
		/// Schema-object-level section-group cast.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.SectionGroupSingle CastToSectionGroup(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.OnenoteEntitySchemaObjectModel> source)
		{
			global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.SectionGroup> query = source.CastTo<global::Sage.O365Management.Classes.OData.SectionGroup>();
			return new global::Sage.O365Management.Classes.OData.SectionGroupSingle(source.Context, query.GetPath(null));
		}

		/// <summary>
		/// Base-model-level section-group cast.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.SectionGroupSingle CastToSectionGroup(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.OnenoteEntityBaseModel> source)
		{
			global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.SectionGroup> query = source.CastTo<global::Sage.O365Management.Classes.OData.SectionGroup>();
			return new global::Sage.O365Management.Classes.OData.SectionGroupSingle(source.Context, query.GetPath(null));
		}

		/// <summary>
		/// Entity-level section-group cast.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.SectionGroupSingle CastToSectionGroup(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Entity> source)
		{
			global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.SectionGroup> query = source.CastTo<global::Sage.O365Management.Classes.OData.SectionGroup>();
			return new global::Sage.O365Management.Classes.OData.SectionGroupSingle(source.Context, query.GetPath(null));
		}

		/// <summary>
		/// Page lookup by key dictionary. It returns an OnenotePageSingle bound to the source's
		/// context.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.OnenotePageSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.OnenotePage> source, global::System.Collections.Generic.Dictionary<string, object> keys)
		{
			return new global::Sage.O365Management.Classes.OData.OnenotePageSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Single-id page lookup. The string goes through the key serializer rather than being
		/// joined into the path directly, so its formatting follows the context's rules.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.OnenotePageSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.OnenotePage> source, string id)
		{
			System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
			{
				{ "id" , id }
			};
			return new global::Sage.O365Management.Classes.OData.OnenotePageSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Pages can be narrowed from the schema-object, base-model and Entity levels only. No
		/// method here accepts a query typed on OnenoteEntityHierarchyModel for this target, so
		/// such a query cannot reach OnenotePage through these casts.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.OnenotePageSingle CastToOnenotePage(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.OnenoteEntitySchemaObjectModel> source)
		{
			global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.OnenotePage> query = source.CastTo<global::Sage.O365Management.Classes.OData.OnenotePage>();
			return new global::Sage.O365Management.Classes.OData.OnenotePageSingle(source.Context, query.GetPath(null));
		}

		/// <summary>
		/// Base-model-level page cast.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.OnenotePageSingle CastToOnenotePage(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.OnenoteEntityBaseModel> source)
		{
			global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.OnenotePage> query = source.CastTo<global::Sage.O365Management.Classes.OData.OnenotePage>();
			return new global::Sage.O365Management.Classes.OData.OnenotePageSingle(source.Context, query.GetPath(null));
		}

		/// <summary>
		/// Entity-level page cast.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.OnenotePageSingle CastToOnenotePage(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Entity> source)
		{
			global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.OnenotePage> query = source.CastTo<global::Sage.O365Management.Classes.OData.OnenotePage>();
			return new global::Sage.O365Management.Classes.OData.OnenotePageSingle(source.Context, query.GetPath(null));
		}

		/// <summary>
		/// Resource lookup by key dictionary.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.OnenoteResourceSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.OnenoteResource> source, global::System.Collections.Generic.Dictionary<string, object> keys)
		{
			return new global::Sage.O365Management.Classes.OData.OnenoteResourceSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Single-id resource lookup, producing the same path as the dictionary overload with one
		/// "id" entry.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.OnenoteResourceSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.OnenoteResource> source, string id)
		{
			System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
			{
				{ "id" , id }
			};
			return new global::Sage.O365Management.Classes.OData.OnenoteResourceSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Resources can be narrowed only from OnenoteEntityBaseModel and Entity. Queries typed on
		/// the schema-object or hierarchy levels have no overload for this target.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.OnenoteResourceSingle CastToOnenoteResource(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.OnenoteEntityBaseModel> source)
		{
			global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.OnenoteResource> query = source.CastTo<global::Sage.O365Management.Classes.OData.OnenoteResource>();
			return new global::Sage.O365Management.Classes.OData.OnenoteResourceSingle(source.Context, query.GetPath(null));
		}

		/// <summary>
		/// Entity-level resource cast.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.OnenoteResourceSingle CastToOnenoteResource(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Entity> source)
		{
			global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.OnenoteResource> query = source.CastTo<global::Sage.O365Management.Classes.OData.OnenoteResource>();
			return new global::Sage.O365Management.Classes.OData.OnenoteResourceSingle(source.Context, query.GetPath(null));
		}

		/// <summary>
		/// Operation lookup by key dictionary.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.OperationSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.Operation> source, global::System.Collections.Generic.Dictionary<string, object> keys)
		{
			return new global::Sage.O365Management.Classes.OData.OperationSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Single-id operation lookup.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.OperationSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.Operation> source, string id)
		{
			System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
			{
				{ "id" , id }
			};
			return new global::Sage.O365Management.Classes.OData.OperationSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Operation can be reached only from an Entity-typed query; it is the one non-Entity
		/// source that OnenoteOperation accepts below.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.OperationSingle CastToOperation(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Entity> source)
		{
			global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Operation> query = source.CastTo<global::Sage.O365Management.Classes.OData.Operation>();
			return new global::Sage.O365Management.Classes.OData.OperationSingle(source.Context, query.GetPath(null));
		}

		/// <summary>
		/// OneNote operation lookup by key dictionary.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.OnenoteOperationSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.OnenoteOperation> source, global::System.Collections.Generic.Dictionary<string, object> keys)
		{
			return new global::Sage.O365Management.Classes.OData.OnenoteOperationSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Single-id OneNote operation lookup.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.OnenoteOperationSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.OnenoteOperation> source, string id)
		{
			System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
			{
				{ "id" , id }
			};
			return new global::Sage.O365Management.Classes.OData.OnenoteOperationSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Casts from Operation to OnenoteOperation. Example: an Entity-typed query can reach
		/// OnenoteOperationSingle either directly through the next overload, or through
		/// CastToOperation and then this method, which adds a second type segment to the path.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.OnenoteOperationSingle CastToOnenoteOperation(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Operation> source)
		{
			// The source already carries the Operation type segment when it came from
			// CastToOperation, and this call adds the OnenoteOperation segment after it.
			global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.OnenoteOperation> query = source.CastTo<global::Sage.O365Management.Classes.OData.OnenoteOperation>();
			return new global::Sage.O365Management.Classes.OData.OnenoteOperationSingle(source.Context, query.GetPath(null));
		}

		/// <summary>
		/// Direct Entity-level cast to OnenoteOperation, giving a path with a single type segment.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.OnenoteOperationSingle CastToOnenoteOperation(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Entity> source)
		{
			global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.OnenoteOperation> query = source.CastTo<global::Sage.O365Management.Classes.OData.OnenoteOperation>();
			return new global::Sage.O365Management.Classes.OData.OnenoteOperationSingle(source.Context, query.GetPath(null));
		}

		/// <summary>
		/// Data-policy operation lookup by key dictionary.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DataPolicyOperationSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.DataPolicyOperation> source, global::System.Collections.Generic.Dictionary<string, object> keys)
		{
			return new global::Sage.O365Management.Classes.OData.DataPolicyOperationSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Single-id data-policy operation lookup.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DataPolicyOperationSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.DataPolicyOperation> source, string id)
		{
			System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
			{
				{ "id" , id }
			};
			return new global::Sage.O365Management.Classes.OData.DataPolicyOperationSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Unlike OnenoteOperation, DataPolicyOperation has no overload taking an Operation-typed
		/// query; the only cast route is from Entity.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.DataPolicyOperationSingle CastToDataPolicyOperation(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Entity> source)
		{
			global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.DataPolicyOperation> query = source.CastTo<global::Sage.O365Management.Classes.OData.DataPolicyOperation>();
			return new global::Sage.O365Management.Classes.OData.DataPolicyOperationSingle(source.Context, query.GetPath(null));
		}

		/// <summary>
		/// Activity history item lookup by key dictionary.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.ActivityHistoryItemSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.ActivityHistoryItem> source, global::System.Collections.Generic.Dictionary<string, object> keys)
		{
			return new global::Sage.O365Management.Classes.OData.ActivityHistoryItemSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Single-id activity history item lookup.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.ActivityHistoryItemSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.ActivityHistoryItem> source, string id)
		{
			System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
			{
				{ "id" , id }
			};
			return new global::Sage.O365Management.Classes.OData.ActivityHistoryItemSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Entity-level cast is the only cast offered for activity history items.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.ActivityHistoryItemSingle CastToActivityHistoryItem(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Entity> source)
		{
			global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.ActivityHistoryItem> query = source.CastTo<global::Sage.O365Management.Classes.OData.ActivityHistoryItem>();
			return new global::Sage.O365Management.Classes.OData.ActivityHistoryItemSingle(source.Context, query.GetPath(null));
		}

		/// <summary>
		/// Security lookup by key dictionary.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.SecuritySingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.Security> source, global::System.Collections.Generic.Dictionary<string, object> keys)
		{
			return new global::Sage.O365Management.Classes.OData.SecuritySingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Single-id Security lookup. The "id" name and the per-call dictionary follow the same
		/// rule as every other single-id overload here.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.SecuritySingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.Security> source, string id)
		{
			System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
			{
				{ "id" , id }
			};
			return new global::Sage.O365Management.Classes.OData.SecuritySingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Entity-level cast to Security, the only cast route for this type.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.SecuritySingle CastToSecurity(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Entity> source)
		{
			global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Security> query = source.CastTo<global::Sage.O365Management.Classes.OData.Security>();
			return new global::Sage.O365Management.Classes.OData.SecuritySingle(source.Context, query.GetPath(null));
		}

		/// <summary>
		/// Alert lookup by key dictionary.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.AlertSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.Alert> source, global::System.Collections.Generic.Dictionary<string, object> keys)
		{
			return new global::Sage.O365Management.Classes.OData.AlertSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Single-id alert lookup.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.AlertSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.Alert> source, string id)
		{
			System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
			{
				{ "id" , id }
			};
			return new global::Sage.O365Management.Classes.OData.AlertSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Entity-level cast to Alert.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.AlertSingle CastToAlert(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Entity> source)
		{
			global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Alert> query = source.CastTo<global::Sage.O365Management.Classes.OData.Alert>();
			return new global::Sage.O365Management.Classes.OData.AlertSingle(source.Context, query.GetPath(null));
		}

		/// <summary>
		/// Secure score control profile lookup by key dictionary.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.SecureScoreControlProfileSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.SecureScoreControlProfile> source, global::System.Collections.Generic.Dictionary<string, object> keys)
		{
			return new global::Sage.O365Management.Classes.OData.SecureScoreControlProfileSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Single-id secure score control profile lookup.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.SecureScoreControlProfileSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.SecureScoreControlProfile> source, string id)
		{
			System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
			{
				{ "id" , id }
			};
			return new global::Sage.O365Management.Classes.OData.SecureScoreControlProfileSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Entity-level cast to SecureScoreControlProfile.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.SecureScoreControlProfileSingle CastToSecureScoreControlProfile(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Entity> source)
		{
			global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.SecureScoreControlProfile> query = source.CastTo<global::Sage.O365Management.Classes.OData.SecureScoreControlProfile>();
			return new global::Sage.O365Management.Classes.OData.SecureScoreControlProfileSingle(source.Context, query.GetPath(null));
		}

		/// <summary>
		/// Secure score lookup by key dictionary.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.SecureScoreSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.SecureScore> source, global::System.Collections.Generic.Dictionary<string, object> keys)
		{
			return new global::Sage.O365Management.Classes.OData.SecureScoreSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Single-id secure score lookup.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.SecureScoreSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.SecureScore> source, string id)
		{
			System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
			{
				{ "id" , id }
			};
			return new global::Sage.O365Management.Classes.OData.SecureScoreSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Entity-level cast to SecureScore.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.SecureScoreSingle CastToSecureScore(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Entity> source)
		{
			global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.SecureScore> query = source.CastTo<global::Sage.O365Management.Classes.OData.SecureScore>();
			return new global::Sage.O365Management.Classes.OData.SecureScoreSingle(source.Context, query.GetPath(null));
		}

		/// <summary>
		/// App catalog lookup by key dictionary. The wrapper type name is plural,
		/// AppCatalogsSingle, matching the entity type AppCatalogs.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.AppCatalogsSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.AppCatalogs> source, global::System.Collections.Generic.Dictionary<string, object> keys)
		{
			return new global::Sage.O365Management.Classes.OData.AppCatalogsSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Single-id app catalog lookup.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.AppCatalogsSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.AppCatalogs> source, string id)
		{
			System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
			{
				{ "id" , id }
			};
			return new global::Sage.O365Management.Classes.OData.AppCatalogsSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Entity-level cast to AppCatalogs.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.AppCatalogsSingle CastToAppCatalogs(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Entity> source)
		{
			global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.AppCatalogs> query = source.CastTo<global::Sage.O365Management.Classes.OData.AppCatalogs>();
			return new global::Sage.O365Management.Classes.OData.AppCatalogsSingle(source.Context, query.GetPath(null));
		}

		/// <summary>
		/// Teams app lookup by key dictionary.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.TeamsAppSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.TeamsApp> source, global::System.Collections.Generic.Dictionary<string, object> keys)
		{
			return new global::Sage.O365Management.Classes.OData.TeamsAppSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Single-id Teams app lookup.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.TeamsAppSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.TeamsApp> source, string id)
		{
			System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
			{
				{ "id" , id }
			};
			return new global::Sage.O365Management.Classes.OData.TeamsAppSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Entity-level cast to TeamsApp. No overload accepts a query typed on AppCatalogs or
		/// another Teams type.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.TeamsAppSingle CastToTeamsApp(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Entity> source)
		{
			global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.TeamsApp> query = source.CastTo<global::Sage.O365Management.Classes.OData.TeamsApp>();
			return new global::Sage.O365Management.Classes.OData.TeamsAppSingle(source.Context, query.GetPath(null));
		}

		/// <summary>
		/// Channel lookup by key dictionary.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.ChannelSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.Channel> source, global::System.Collections.Generic.Dictionary<string, object> keys)
		{
			return new global::Sage.O365Management.Classes.OData.ChannelSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Single-id channel lookup.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.ChannelSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.Channel> source, string id)
		{
			System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
			{
				{ "id" , id }
			};
			return new global::Sage.O365Management.Classes.OData.ChannelSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Entity-level cast to Channel.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.ChannelSingle CastToChannel(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Entity> source)
		{
			global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Channel> query = source.CastTo<global::Sage.O365Management.Classes.OData.Channel>();
			return new global::Sage.O365Management.Classes.OData.ChannelSingle(source.Context, query.GetPath(null));
		}

		/// <summary>
		/// Teams app installation lookup by key dictionary.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.TeamsAppInstallationSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.TeamsAppInstallation> source, global::System.Collections.Generic.Dictionary<string, object> keys)
		{
			return new global::Sage.O365Management.Classes.OData.TeamsAppInstallationSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Single-id Teams app installation lookup.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.TeamsAppInstallationSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.TeamsAppInstallation> source, string id)
		{
			System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
			{
				{ "id" , id }
			};
			return new global::Sage.O365Management.Classes.OData.TeamsAppInstallationSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Entity-level cast to TeamsAppInstallation.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.TeamsAppInstallationSingle CastToTeamsAppInstallation(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Entity> source)
		{
			global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.TeamsAppInstallation> query = source.CastTo<global::Sage.O365Management.Classes.OData.TeamsAppInstallation>();
			return new global::Sage.O365Management.Classes.OData.TeamsAppInstallationSingle(source.Context, query.GetPath(null));
		}

		/// <summary>
		/// Teams async operation lookup by key dictionary.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.TeamsAsyncOperationSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.TeamsAsyncOperation> source, global::System.Collections.Generic.Dictionary<string, object> keys)
		{
			return new global::Sage.O365Management.Classes.OData.TeamsAsyncOperationSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Single-id Teams async operation lookup.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.TeamsAsyncOperationSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.TeamsAsyncOperation> source, string id)
		{
			System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
			{
				{ "id" , id }
			};
			return new global::Sage.O365Management.Classes.OData.TeamsAsyncOperationSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Narrows to TeamsAsyncOperation from Entity only; no Operation-typed overload exists for
		/// this target.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.TeamsAsyncOperationSingle CastToTeamsAsyncOperation(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Entity> source)
		{
			global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.TeamsAsyncOperation> query = source.CastTo<global::Sage.O365Management.Classes.OData.TeamsAsyncOperation>();
			return new global::Sage.O365Management.Classes.OData.TeamsAsyncOperationSingle(source.Context, query.GetPath(null));
		}

		/// <summary>
		/// Teams app definition lookup by key dictionary.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.TeamsAppDefinitionSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.TeamsAppDefinition> source, global::System.Collections.Generic.Dictionary<string, object> keys)
		{
			return new global::Sage.O365Management.Classes.OData.TeamsAppDefinitionSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Single-id Teams app definition lookup.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.TeamsAppDefinitionSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.TeamsAppDefinition> source, string id)
		{
			System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
			{
				{ "id" , id }
			};
			return new global::Sage.O365Management.Classes.OData.TeamsAppDefinitionSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Entity-level cast to TeamsAppDefinition.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.TeamsAppDefinitionSingle CastToTeamsAppDefinition(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Entity> source)
		{
			global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.TeamsAppDefinition> query = source.CastTo<global::Sage.O365Management.Classes.OData.TeamsAppDefinition>();
			return new global::Sage.O365Management.Classes.OData.TeamsAppDefinitionSingle(source.Context, query.GetPath(null));
		}

		/// <summary>
		/// Teams tab lookup by key dictionary.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.TeamsTabSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.TeamsTab> source, global::System.Collections.Generic.Dictionary<string, object> keys)
		{
			return new global::Sage.O365Management.Classes.OData.TeamsTabSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Single-id Teams tab lookup.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.TeamsTabSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.TeamsTab> source, string id)
		{
			System.Collections.Generic.Dictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>
			{
				{ "id" , id }
			};
			return new global::Sage.O365Management.Classes.OData.TeamsTabSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
		}

		/// <summary>
		/// Entity-level cast to TeamsTab, the last cast of this pattern.
		/// </summary>
		public static global::Sage.O365Management.Classes.OData.TeamsTabSingle CastToTeamsTab(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Entity> source)
		{
			global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.TeamsTab> query = source.CastTo<global::Sage.O365Management.Classes.OData.TeamsTab>();
			return new global::Sage.O365Management.Classes.OData.TeamsTabSingle(source.Context, query.GetPath(null));
		}

		/// <summary>
		/// Binds the service function delta to a user set query. OriginalNameAttribute records the
		/// service-side name "delta" for the C# method Delta.
		/// </summary>
		[global::Microsoft.OData.Client.OriginalNameAttribute("delta")]
		public static global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.User> Delta(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.User> source)
		{
			// A function can only be added to a composable query. If the incoming query already
			// ends in a non-composable function, the method throws instead of building on it.
			if (!source.IsComposable)
			{
				throw new global::System.NotSupportedException("The previous function is not composable.");
			}
			// The second argument, false, makes the returned query non-composable. So calling
			// Delta() on the result of Delta() fails at the check above with
			// NotSupportedException. The function is named with its namespace and given no
			// parameters, and the result stays typed on User.
			return source.CreateFunctionQuery<global::Sage.O365Management.Classes.OData.User>("microsoft.graph.delta", false);
		}

		/// <summary>
		/// Group version of the delta function. It has the same composability rule and the same
		/// name mapping as the user version.
		/// </summary>
		[global::Microsoft.OData.Client.OriginalNameAttribute("delta")]
		public static global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.Group> Delta(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.Group> source)
		{
			// Example: a plain group set query is composable and passes this check; a query
			// returned by an earlier Delta() call is not, and is rejected here.
			if (!source.IsComposable)
			{
				throw new global::System.NotSupportedException("The previous function is not composable.");
			}
			// Returns a new non-composable query typed on Group. The source query is not changed,
			// so it can still be used for other queries.
			return source.CreateFunctionQuery<global::Sage.O365Management.Classes.OData.Group>("microsoft.graph.delta", false);
		}
	}
}

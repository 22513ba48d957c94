/*
 * Adds helpers to the OData client query types that turn a collection query into a query for one
 * keyed entity, or turn a single-entity query on a base type into one on a derived type. Each
 * entity type here gets two ByKey overloads and at least one CastTo method, and each returns a
 * typed *Single wrapper built from the source query's Context and a path expression. The ByKey
 * overloads format the key with Serializer.GetKeyString and attach it with GetKeyPath. The CastTo
 * methods call the client's CastTo<T>() and read the resulting path with GetPath(null). Nothing
 * here keeps state between calls, so the helpers can be chained in any order as long as each
 * receives a query of the matching static type.
 */
namespace Sage.O365Management.Classes.OData
{
    using System.Collections.Generic;

    using Microsoft.OData.Client;

    public static partial class ExtensionMethods
    {
        #region public methods

        /// <summary>
        /// Needs a DataServiceQuerySingle&lt;Entity&gt;, and gives back the WorkbookFilter wrapper
        /// for the same entity path.
        /// </summary>
        public static WorkbookFilterSingle CastToWorkbookFilter(this DataServiceQuerySingle<Entity> source)
        {
            // CastTo<WorkbookFilter>() only changes the query expression by adding a type segment,
            // so the entity's real type is not checked at this point.
            var target = source.CastTo<WorkbookFilter>();
            // GetPath(null) returns the cast query's path expression with no navigation property
            // appended; the wrapper gets source.Context rather than the cast query's, which is the
            // same context object because CastTo builds on the source.
            return new WorkbookFilterSingle(source.Context, target.GetPath(null));
        }

        /// <summary>
        /// Looks up one WorkbookFormatProtection by an explicit set of key names and values.
        /// GetKeyString formats the dictionary using the context's settings, and GetKeyPath adds
        /// that key to the collection query's path, so the result points at one entity instead of
        /// the whole set.
        /// </summary>
        public static WorkbookFormatProtectionSingle ByKey(this DataServiceQuery<WorkbookFormatProtection> source, Dictionary<string, object> keys)
        {
            // The dictionary's entries are the only key information used, so its names must match
            // the entity's key properties; the source query itself is left unchanged and can still
            // be reused.
            return new WorkbookFormatProtectionSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Shorthand for the dictionary overload with one entry. ByKey("p1") produces the same path
        /// as ByKey(new Dictionary&lt;string, object&gt; { { "id", "p1" } }). Because string and
        /// Dictionary are unrelated reference types, a bare null argument matches both overloads
        /// and does not compile, so a typed value must be passed.
        /// </summary>
        public static WorkbookFormatProtectionSingle ByKey(this DataServiceQuery<WorkbookFormatProtection> source, string id)
        {
            // The key name is fixed to "id"; an entity keyed by any other property name, or by
            // more than one property, has to go through the dictionary overload instead.
            var keys = new Dictionary<string, object>() { { "id", id } };
            // Repeats the dictionary overload's steps inline with the one-entry dictionary rather
            // than calling it, so both give the same path for the same id.
            return new WorkbookFormatProtectionSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Same cast pattern as CastToWorkbookFilter: the Entity-typed source gains a
        /// WorkbookFormatProtection type segment, and the wrapper is built from that path and the
        /// source context.
        /// </summary>
        public static WorkbookFormatProtectionSingle CastToWorkbookFormatProtection(this DataServiceQuerySingle<Entity> source)
        {
            var target = source.CastTo<WorkbookFormatProtection>();
            return new WorkbookFormatProtectionSingle(source.Context, target.GetPath(null));
        }

        /// <summary>
        /// Dictionary key lookup for WorkbookFunctionResult; the compiler picks this overload by
        /// the query's element type, so each entity type's ByKey stays separate even though they
        /// share a name.
        /// </summary>
        public static WorkbookFunctionResultSingle ByKey(this DataServiceQuery<WorkbookFunctionResult> source, Dictionary<string, object> keys)
        {
            return new WorkbookFunctionResultSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Single "id" key lookup for WorkbookFunctionResult, equivalent to the dictionary overload
        /// with one "id" entry.
        /// </summary>
        public static WorkbookFunctionResultSingle ByKey(this DataServiceQuery<WorkbookFunctionResult> source, string id)
        {
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new WorkbookFunctionResultSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Casts an Entity-typed single query to WorkbookFunctionResult; only the path changes, and
        /// the server decides later whether the entity really is of that type.
        /// </summary>
        public static WorkbookFunctionResultSingle CastToWorkbookFunctionResult(this DataServiceQuerySingle<Entity> source)
        {
            var target = source.CastTo<WorkbookFunctionResult>();
            return new WorkbookFunctionResultSingle(source.Context, target.GetPath(null));
        }

        /// <summary>
        /// Key lookup for one WorkbookPivotTable from a dictionary of key names to values; the key
        /// string is formatted by the context, so the same values can produce different text under
        /// a context with different settings.
        /// </summary>
        public static WorkbookPivotTableSingle ByKey(this DataServiceQuery<WorkbookPivotTable> source, Dictionary<string, object> keys)
        {
            return new WorkbookPivotTableSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Wraps id under the name "id" and resolves one WorkbookPivotTable, for example ByKey("7")
        /// on a pivot table collection query.
        /// </summary>
        public static WorkbookPivotTableSingle ByKey(this DataServiceQuery<WorkbookPivotTable> source, string id)
        {
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new WorkbookPivotTableSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Entity-to-WorkbookPivotTable cast; the returned wrapper carries the cast path, not the
        /// original Entity path.
        /// </summary>
        public static WorkbookPivotTableSingle CastToWorkbookPivotTable(this DataServiceQuerySingle<Entity> source)
        {
            var target = source.CastTo<WorkbookPivotTable>();
            return new WorkbookPivotTableSingle(source.Context, target.GetPath(null));
        }

        /// <summary>
        /// Key lookup for WorkbookRange. GetKeyPath works on the source collection query, so
        /// whatever path that query already has (for example one reached through navigation) is
        /// kept and the key is added after it.
        /// </summary>
        public static WorkbookRangeSingle ByKey(this DataServiceQuery<WorkbookRange> source, Dictionary<string, object> keys)
        {
            return new WorkbookRangeSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// "id"-keyed lookup of one WorkbookRange; q.ByKey("x") on a
        /// DataServiceQuery&lt;WorkbookRange&gt; binds here rather than to any other entity's
        /// ByKey.
        /// </summary>
        public static WorkbookRangeSingle ByKey(this DataServiceQuery<WorkbookRange> source, string id)
        {
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new WorkbookRangeSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Casts a DataServiceQuerySingle&lt;Entity&gt; to WorkbookRange. Only this Entity overload
        /// exists for WorkbookRange, so a single query typed as any other class needs a cast method
        /// for that type instead.
        /// </summary>
        public static WorkbookRangeSingle CastToWorkbookRange(this DataServiceQuerySingle<Entity> source)
        {
            var target = source.CastTo<WorkbookRange>();
            return new WorkbookRangeSingle(source.Context, target.GetPath(null));
        }

        /// <summary>
        /// Dictionary key lookup for WorkbookRangeFormat, built the same way as the other ByKey
        /// helpers: format the key, add it to the path, wrap it with the source context.
        /// </summary>
        public static WorkbookRangeFormatSingle ByKey(this DataServiceQuery<WorkbookRangeFormat> source, Dictionary<string, object> keys)
        {
            return new WorkbookRangeFormatSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Single-id lookup for WorkbookRangeFormat using the fixed key name "id".
        /// </summary>
        public static WorkbookRangeFormatSingle ByKey(this DataServiceQuery<WorkbookRangeFormat> source, string id)
        {
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new WorkbookRangeFormatSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Entity-to-WorkbookRangeFormat cast; GetPath(null) is read from the cast query so the
        /// type segment is part of the wrapper's path.
        /// </summary>
        public static WorkbookRangeFormatSingle CastToWorkbookRangeFormat(this DataServiceQuerySingle<Entity> source)
        {
            var target = source.CastTo<WorkbookRangeFormat>();
            return new WorkbookRangeFormatSingle(source.Context, target.GetPath(null));
        }

        /// <summary>
        /// Dictionary key lookup for WorkbookRangeSort; keys must describe one entity of the
        /// collection the source query points at.
        /// </summary>
        public static WorkbookRangeSortSingle ByKey(this DataServiceQuery<WorkbookRangeSort> source, Dictionary<string, object> keys)
        {
            return new WorkbookRangeSortSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Single-id lookup for WorkbookRangeSort with the name "id".
        /// </summary>
        public static WorkbookRangeSortSingle ByKey(this DataServiceQuery<WorkbookRangeSort> source, string id)
        {
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new WorkbookRangeSortSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Entity-to-WorkbookRangeSort cast, same steps as the other CastTo helpers.
        /// </summary>
        public static WorkbookRangeSortSingle CastToWorkbookRangeSort(this DataServiceQuerySingle<Entity> source)
        {
            var target = source.CastTo<WorkbookRangeSort>();
            return new WorkbookRangeSortSingle(source.Context, target.GetPath(null));
        }

        /// <summary>
        /// Dictionary key lookup for WorkbookRangeBorder; the dictionary is read only while
        /// building the key string, so changing it afterwards does not affect the returned
        /// wrapper's path.
        /// </summary>
        public static WorkbookRangeBorderSingle ByKey(this DataServiceQuery<WorkbookRangeBorder> source, Dictionary<string, object> keys)
        {
            return new WorkbookRangeBorderSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Single-id lookup for WorkbookRangeBorder; a new one-entry dictionary is created on each
        /// call.
        /// </summary>
        public static WorkbookRangeBorderSingle ByKey(this DataServiceQuery<WorkbookRangeBorder> source, string id)
        {
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new WorkbookRangeBorderSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Entity-to-WorkbookRangeBorder cast.
        /// </summary>
        public static WorkbookRangeBorderSingle CastToWorkbookRangeBorder(this DataServiceQuerySingle<Entity> source)
        {
            var target = source.CastTo<WorkbookRangeBorder>();
            return new WorkbookRangeBorderSingle(source.Context, target.GetPath(null));
        }

        /// <summary>
        /// Dictionary key lookup for WorkbookRangeFill, following the GetKeyString then GetKeyPath
        /// order; the key must be formatted before it can be added to the path.
        /// </summary>
        public static WorkbookRangeFillSingle ByKey(this DataServiceQuery<WorkbookRangeFill> source, Dictionary<string, object> keys)
        {
            return new WorkbookRangeFillSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Single-id lookup for WorkbookRangeFill with the fixed "id" name.
        /// </summary>
        public static WorkbookRangeFillSingle ByKey(this DataServiceQuery<WorkbookRangeFill> source, string id)
        {
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new WorkbookRangeFillSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Entity-to-WorkbookRangeFill cast.
        /// </summary>
        public static WorkbookRangeFillSingle CastToWorkbookRangeFill(this DataServiceQuerySingle<Entity> source)
        {
            var target = source.CastTo<WorkbookRangeFill>();
            return new WorkbookRangeFillSingle(source.Context, target.GetPath(null));
        }

        /// <summary>
        /// Dictionary key lookup for WorkbookRangeFont.
        /// </summary>
        public static WorkbookRangeFontSingle ByKey(this DataServiceQuery<WorkbookRangeFont> source, Dictionary<string, object> keys)
        {
            return new WorkbookRangeFontSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Single-id lookup for WorkbookRangeFont; ByKey("f") gives the same path as the dictionary
        /// overload with { "id", "f" }.
        /// </summary>
        public static WorkbookRangeFontSingle ByKey(this DataServiceQuery<WorkbookRangeFont> source, string id)
        {
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new WorkbookRangeFontSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Entity-to-WorkbookRangeFont cast.
        /// </summary>
        public static WorkbookRangeFontSingle CastToWorkbookRangeFont(this DataServiceQuerySingle<Entity> source)
        {
            var target = source.CastTo<WorkbookRangeFont>();
            return new WorkbookRangeFontSingle(source.Context, target.GetPath(null));
        }

        /// <summary>
        /// Dictionary key lookup for WorkbookRangeView.
        /// </summary>
        public static WorkbookRangeViewSingle ByKey(this DataServiceQuery<WorkbookRangeView> source, Dictionary<string, object> keys)
        {
            return new WorkbookRangeViewSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Single-id lookup for WorkbookRangeView under the name "id".
        /// </summary>
        public static WorkbookRangeViewSingle ByKey(this DataServiceQuery<WorkbookRangeView> source, string id)
        {
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new WorkbookRangeViewSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Entity-to-WorkbookRangeView cast.
        /// </summary>
        public static WorkbookRangeViewSingle CastToWorkbookRangeView(this DataServiceQuerySingle<Entity> source)
        {
            var target = source.CastTo<WorkbookRangeView>();
            return new WorkbookRangeViewSingle(source.Context, target.GetPath(null));
        }

        /// <summary>
        /// Dictionary key lookup for WorkbookTableColumn; selects one column entity out of the
        /// collection the source query addresses.
        /// </summary>
        public static WorkbookTableColumnSingle ByKey(this DataServiceQuery<WorkbookTableColumn> source, Dictionary<string, object> keys)
        {
            return new WorkbookTableColumnSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Single-id lookup for WorkbookTableColumn under the name "id".
        /// </summary>
        public static WorkbookTableColumnSingle ByKey(this DataServiceQuery<WorkbookTableColumn> source, string id)
        {
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new WorkbookTableColumnSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Entity-to-WorkbookTableColumn cast.
        /// </summary>
        public static WorkbookTableColumnSingle CastToWorkbookTableColumn(this DataServiceQuerySingle<Entity> source)
        {
            var target = source.CastTo<WorkbookTableColumn>();
            return new WorkbookTableColumnSingle(source.Context, target.GetPath(null));
        }

        /// <summary>
        /// Dictionary key lookup for WorkbookTableRow.
        /// </summary>
        public static WorkbookTableRowSingle ByKey(this DataServiceQuery<WorkbookTableRow> source, Dictionary<string, object> keys)
        {
            return new WorkbookTableRowSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Single-id lookup for WorkbookTableRow under the name "id".
        /// </summary>
        public static WorkbookTableRowSingle ByKey(this DataServiceQuery<WorkbookTableRow> source, string id)
        {
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new WorkbookTableRowSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Entity-to-WorkbookTableRow cast.
        /// </summary>
        public static WorkbookTableRowSingle CastToWorkbookTableRow(this DataServiceQuerySingle<Entity> source)
        {
            var target = source.CastTo<WorkbookTableRow>();
            return new WorkbookTableRowSingle(source.Context, target.GetPath(null));
        }

        /// <summary>
        /// Dictionary key lookup for WorkbookTableSort.
        /// </summary>
        public static WorkbookTableSortSingle ByKey(this DataServiceQuery<WorkbookTableSort> source, Dictionary<string, object> keys)
        {
            return new WorkbookTableSortSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Single-id lookup for WorkbookTableSort under the name "id".
        /// </summary>
        public static WorkbookTableSortSingle ByKey(this DataServiceQuery<WorkbookTableSort> source, string id)
        {
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new WorkbookTableSortSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Entity-to-WorkbookTableSort cast.
        /// </summary>
        public static WorkbookTableSortSingle CastToWorkbookTableSort(this DataServiceQuerySingle<Entity> source)
        {
            var target = source.CastTo<WorkbookTableSort>();
            return new WorkbookTableSortSingle(source.Context, target.GetPath(null));
        }

        /// <summary>
        /// Dictionary key lookup for WorkbookWorksheetProtection.
        /// </summary>
        public static WorkbookWorksheetProtectionSingle ByKey(this DataServiceQuery<WorkbookWorksheetProtection> source, Dictionary<string, object> keys)
        {
            return new WorkbookWorksheetProtectionSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Single-id lookup for WorkbookWorksheetProtection under the name "id".
        /// </summary>
        public static WorkbookWorksheetProtectionSingle ByKey(this DataServiceQuery<WorkbookWorksheetProtection> source, string id)
        {
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new WorkbookWorksheetProtectionSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Entity-to-WorkbookWorksheetProtection cast.
        /// </summary>
        public static WorkbookWorksheetProtectionSingle CastToWorkbookWorksheetProtection(this DataServiceQuerySingle<Entity> source)
        {
            var target = source.CastTo<WorkbookWorksheetProtection>();
            return new WorkbookWorksheetProtectionSingle(source.Context, target.GetPath(null));
        }

        /// <summary>
        /// Dictionary key lookup for OutlookCategory, built exactly like the workbook helpers
        /// above, with only the element and wrapper types changed.
        /// </summary>
        public static OutlookCategorySingle ByKey(this DataServiceQuery<OutlookCategory> source, Dictionary<string, object> keys)
        {
            return new OutlookCategorySingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Single-id lookup for OutlookCategory under the name "id".
        /// </summary>
        public static OutlookCategorySingle ByKey(this DataServiceQuery<OutlookCategory> source, string id)
        {
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new OutlookCategorySingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Entity-to-OutlookCategory cast.
        /// </summary>
        public static OutlookCategorySingle CastToOutlookCategory(this DataServiceQuerySingle<Entity> source)
        {
            var target = source.CastTo<OutlookCategory>();
            return new OutlookCategorySingle(source.Context, target.GetPath(null));
        }

        /// <summary>
        /// Dictionary key lookup for SingleValueLegacyExtendedProperty.
        /// </summary>
        public static SingleValueLegacyExtendedPropertySingle ByKey(this DataServiceQuery<SingleValueLegacyExtendedProperty> source, Dictionary<string, object> keys)
        {
            return new SingleValueLegacyExtendedPropertySingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Single-id lookup for SingleValueLegacyExtendedProperty under the name "id".
        /// </summary>
        public static SingleValueLegacyExtendedPropertySingle ByKey(this DataServiceQuery<SingleValueLegacyExtendedProperty> source, string id)
        {
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new SingleValueLegacyExtendedPropertySingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Entity-to-SingleValueLegacyExtendedProperty cast.
        /// </summary>
        public static SingleValueLegacyExtendedPropertySingle CastToSingleValueLegacyExtendedProperty(this DataServiceQuerySingle<Entity> source)
        {
            var target = source.CastTo<SingleValueLegacyExtendedProperty>();
            return new SingleValueLegacyExtendedPropertySingle(source.Context, target.GetPath(null));
        }

        /// <summary>
        /// Dictionary key lookup for MultiValueLegacyExtendedProperty.
        /// </summary>
        public static MultiValueLegacyExtendedPropertySingle ByKey(this DataServiceQuery<MultiValueLegacyExtendedProperty> source, Dictionary<string, object> keys)
        {
            return new MultiValueLegacyExtendedPropertySingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Single-id lookup for MultiValueLegacyExtendedProperty under the name "id".
        /// </summary>
        public static MultiValueLegacyExtendedPropertySingle ByKey(this DataServiceQuery<MultiValueLegacyExtendedProperty> source, string id)
        {
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new MultiValueLegacyExtendedPropertySingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Entity-to-MultiValueLegacyExtendedProperty cast.
        /// </summary>
        public static MultiValueLegacyExtendedPropertySingle CastToMultiValueLegacyExtendedProperty(this DataServiceQuerySingle<Entity> source)
        {
            var target = source.CastTo<MultiValueLegacyExtendedProperty>();
            return new MultiValueLegacyExtendedPropertySingle(source.Context, target.GetPath(null));
        }

        /// <summary>
        /// Dictionary key lookup for Attachment; the resulting AttachmentSingle is the input the
        /// attachment casts further down accept through their Attachment-typed overloads.
        /// </summary>
        public static AttachmentSingle ByKey(this DataServiceQuery<Attachment> source, Dictionary<string, object> keys)
        {
            return new AttachmentSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Single-id lookup for Attachment under the name "id".
        /// </summary>
        public static AttachmentSingle ByKey(this DataServiceQuery<Attachment> source, string id)
        {
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new AttachmentSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Entity-to-Attachment cast.
        /// </summary>
        public static AttachmentSingle CastToAttachment(this DataServiceQuerySingle<Entity> source)
        {
            var target = source.CastTo<Attachment>();
            return new AttachmentSingle(source.Context, target.GetPath(null));
        }

        /// <summary>
        /// Dictionary key lookup for EventMessage.
        /// </summary>
        public static EventMessageSingle ByKey(this DataServiceQuery<EventMessage> source, Dictionary<string, object> keys)
        {
            return new EventMessageSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Single-id lookup for EventMessage under the name "id".
        /// </summary>
        public static EventMessageSingle ByKey(this DataServiceQuery<EventMessage> source, string id)
        {
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new EventMessageSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Generic classes in C# are invariant, so a DataServiceQuerySingle&lt;Message&gt; cannot
        /// bind to the Entity overload; this overload lets a Message-typed single query be cast to
        /// EventMessage directly.
        /// </summary>
        public static EventMessageSingle CastToEventMessage(this DataServiceQuerySingle<Message> source)
        {
            var target = source.CastTo<EventMessage>();
            return new EventMessageSingle(source.Context, target.GetPath(null));
        }

        /// <summary>
        /// Same cast for a DataServiceQuerySingle&lt;OutlookItem&gt;; the overload is chosen by the
        /// query's static element type, so a Message-typed query goes to the overload above and an
        /// OutlookItem-typed one comes here.
        /// </summary>
        public static EventMessageSingle CastToEventMessage(this DataServiceQuerySingle<OutlookItem> source)
        {
            var target = source.CastTo<EventMessage>();
            return new EventMessageSingle(source.Context, target.GetPath(null));
        }

        /// <summary>
        /// Entity-typed variant of the EventMessage cast; all three overloads run the same two
        /// steps and differ only in the source type they accept.
        /// </summary>
        public static EventMessageSingle CastToEventMessage(this DataServiceQuerySingle<Entity> source)
        {
            var target = source.CastTo<EventMessage>();
            return new EventMessageSingle(source.Context, target.GetPath(null));
        }

        /// <summary>
        /// Dictionary key lookup for MessageRule.
        /// </summary>
        public static MessageRuleSingle ByKey(this DataServiceQuery<MessageRule> source, Dictionary<string, object> keys)
        {
            return new MessageRuleSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Single-id lookup for MessageRule under the name "id".
        /// </summary>
        public static MessageRuleSingle ByKey(this DataServiceQuery<MessageRule> source, string id)
        {
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new MessageRuleSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Entity-to-MessageRule cast.
        /// </summary>
        public static MessageRuleSingle CastToMessageRule(this DataServiceQuerySingle<Entity> source)
        {
            var target = source.CastTo<MessageRule>();
            return new MessageRuleSingle(source.Context, target.GetPath(null));
        }

        /// <summary>
        /// Dictionary key lookup for MailSearchFolder.
        /// </summary>
        public static MailSearchFolderSingle ByKey(this DataServiceQuery<MailSearchFolder> source, Dictionary<string, object> keys)
        {
            return new MailSearchFolderSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Single-id lookup for MailSearchFolder under the name "id".
        /// </summary>
        public static MailSearchFolderSingle ByKey(this DataServiceQuery<MailSearchFolder> source, string id)
        {
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new MailSearchFolderSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Accepts a MailFolder-typed single query; because of generic invariance it needs its own
        /// overload alongside the Entity one.
        /// </summary>
        public static MailSearchFolderSingle CastToMailSearchFolder(this DataServiceQuerySingle<MailFolder> source)
        {
            var target = source.CastTo<MailSearchFolder>();
            return new MailSearchFolderSingle(source.Context, target.GetPath(null));
        }

        /// <summary>
        /// Entity-typed variant of the MailSearchFolder cast.
        /// </summary>
        public static MailSearchFolderSingle CastToMailSearchFolder(this DataServiceQuerySingle<Entity> source)
        {
            var target = source.CastTo<MailSearchFolder>();
            return new MailSearchFolderSingle(source.Context, target.GetPath(null));
        }

        /// <summary>
        /// Dictionary key lookup for InferenceClassificationOverride.
        /// </summary>
        public static InferenceClassificationOverrideSingle ByKey(this DataServiceQuery<InferenceClassificationOverride> source, Dictionary<string, object> keys)
        {
            return new InferenceClassificationOverrideSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Single-id lookup for InferenceClassificationOverride under the name "id".
        /// </summary>
        public static InferenceClassificationOverrideSingle ByKey(this DataServiceQuery<InferenceClassificationOverride> source, string id)
        {
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new InferenceClassificationOverrideSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Entity-to-InferenceClassificationOverride cast.
        /// </summary>
        public static InferenceClassificationOverrideSingle CastToInferenceClassificationOverride(this DataServiceQuerySingle<Entity> source)
        {
            var target = source.CastTo<InferenceClassificationOverride>();
            return new InferenceClassificationOverrideSingle(source.Context, target.GetPath(null));
        }

        /// <summary>
        /// Dictionary key lookup for Post.
        /// </summary>
        public static PostSingle ByKey(this DataServiceQuery<Post> source, Dictionary<string, object> keys)
        {
            return new PostSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Single-id lookup for Post under the name "id".
        /// </summary>
        public static PostSingle ByKey(this DataServiceQuery<Post> source, string id)
        {
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new PostSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Casts an OutlookItem-typed single query to Post; the Entity overload below covers
        /// queries typed as Entity.
        /// </summary>
        public static PostSingle CastToPost(this DataServiceQuerySingle<OutlookItem> source)
        {
            var target = source.CastTo<Post>();
            return new PostSingle(source.Context, target.GetPath(null));
        }

        /// <summary>
        /// Entity-typed variant of the Post cast.
        /// </summary>
        public static PostSingle CastToPost(this DataServiceQuerySingle<Entity> source)
        {
            var target = source.CastTo<Post>();
            return new PostSingle(source.Context, target.GetPath(null));
        }

        /// <summary>
        /// Dictionary key lookup for FileAttachment.
        /// </summary>
        public static FileAttachmentSingle ByKey(this DataServiceQuery<FileAttachment> source, Dictionary<string, object> keys)
        {
            return new FileAttachmentSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Single-id lookup for FileAttachment under the name "id".
        /// </summary>
        public static FileAttachmentSingle ByKey(this DataServiceQuery<FileAttachment> source, string id)
        {
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new FileAttachmentSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Takes an Attachment-typed single query, such as the result type of the Attachment ByKey
        /// helper, and gives back the FileAttachment wrapper for the same entity.
        /// </summary>
        public static FileAttachmentSingle CastToFileAttachment(this DataServiceQuerySingle<Attachment> source)
        {
            var target = source.CastTo<FileAttachment>();
            return new FileAttachmentSingle(source.Context, target.GetPath(null));
        }

        /// <summary>
        /// Entity-typed variant of the FileAttachment cast.
        /// </summary>
        public static FileAttachmentSingle CastToFileAttachment(this DataServiceQuerySingle<Entity> source)
        {
            var target = source.CastTo<FileAttachment>();
            return new FileAttachmentSingle(source.Context, target.GetPath(null));
        }

        /// <summary>
        /// Dictionary key lookup for ItemAttachment.
        /// </summary>
        public static ItemAttachmentSingle ByKey(this DataServiceQuery<ItemAttachment> source, Dictionary<string, object> keys)
        {
            return new ItemAttachmentSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Single-id lookup for ItemAttachment under the name "id".
        /// </summary>
        public static ItemAttachmentSingle ByKey(this DataServiceQuery<ItemAttachment> source, string id)
        {
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new ItemAttachmentSingle(source.Context, source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Attachment-typed cast to ItemAttachment, the counterpart of the FileAttachment cast for
        /// the other attachment subtype.
        /// </summary>
        public static ItemAttachmentSingle CastToItemAttachment(this DataServiceQuerySingle<Attachment> source)
        {
            var target = source.CastTo<ItemAttachment>();
            return new ItemAttachmentSingle(source.Context, target.GetPath(null));
        }

        /// <summary>
        /// Entity-typed variant of the ItemAttachment cast; like every CastTo helper here, it
        /// leaves checking the entity's real type to the server when the query runs.
        /// </summary>
        public static ItemAttachmentSingle CastToItemAttachment(this DataServiceQuerySingle<Entity> source)
        {
            var target = source.CastTo<ItemAttachment>();
            return new ItemAttachmentSingle(source.Context, target.GetPath(null));
        }

        #endregion
    }
}

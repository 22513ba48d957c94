/*
 * Builds single-entity handles for workbook, worksheet, comment, filter and chart resources of an
 * OData service from query objects the caller already holds. Most types get three entry points: a
 * ByKey overload that takes a key dictionary, a ByKey overload that takes a string id, and a
 * CastTo method that narrows a query typed as the base Entity. Each route works the same way. The
 * key or the type cast becomes a request path on the source query, and that path goes, with the
 * source query's own context, into the matching Single wrapper's constructor. The class has no
 * fields, so its methods share no state and need no call order.
 */
using Microsoft.OData.Client;
using Sage.O365Management.Classes.OData;
using System.Collections.Generic;
using _SYS = System.Threading.Tasks;
using ODC = Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData
{
    public static partial class ExtensionMethods
    {
        #region [WorkbookWorksheet]

        /// <summary>
        /// Narrows a query typed as the base Entity to WorkbookWorksheet and rebuilds it as a
        /// WorkbookWorksheetSingle on the same context. This region offers only the cast and no key
        /// lookups.
        /// </summary>
        public static WorkbookWorksheetSingle CastToWorkbookWorksheet(this ODC.DataServiceQuerySingle<Entity> source)
        {
            // CastTo only composes the path with a derived-type segment. Whether the addressed
            // entity really is a worksheet is settled by the service when a request built from
            // this path is executed.
            var casted = source.CastTo<WorkbookWorksheet>();
            // GetPath with a null property name returns the cast query's own path with no
            // navigation property appended. That path becomes the wrapper's address.
            return new WorkbookWorksheetSingle(source.Context, casted.GetPath(null));
        }
        #endregion

		#region [WorkbookComment]

		/// <summary>
		/// Takes the whole key as name/value pairs. The serializer turns them into a key string,
		/// GetKeyPath attaches it to the comment collection's path, and the wrapper gets the source
		/// context so tracking and settings carry over.
		/// </summary>
		public static WorkbookCommentSingle ByKey(this ODC.DataServiceQuery<WorkbookComment> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new WorkbookCommentSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Overload for the single-key case, where the key property is named id. It builds the
        /// dictionary itself and then follows the same path as the overload above.
        /// </summary>
        public  static WorkbookCommentSingle ByKey(this ODC.DataServiceQuery<WorkbookComment> source, string id)
        {
            // The dictionary holds exactly one entry, keyed by the literal property name "id". For
            // an id of "c1" it holds the pair id → "c1", which is serialized and attached as the
            // collection's key.
            var keys = new Dictionary<string, object>() { { "id", id } };
            // Repeats the dictionary overload's body rather than calling it, so a change to how
            // comment keys are built must be made in both places.
            return new WorkbookCommentSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Re-types a generic Entity query as a comment so that comment-specific members on the
        /// returned wrapper become reachable.
        /// </summary>
        public static WorkbookCommentSingle CastToWorkbookComment(this ODC.DataServiceQuerySingle<Entity> source)
        {
            var casted = source.CastTo<WorkbookComment>();
            return new WorkbookCommentSingle(source.Context, casted.GetPath(null));
        }

        #endregion

        #region [WorkbookFunctions]

        /// <summary>
        /// Dictionary key lookup for WorkbookFunctions. The entry names must match the entity's key
        /// properties, because the serializer writes them into the path as given.
        /// </summary>
        public static WorkbookFunctionsSingle ByKey(this ODC.DataServiceQuery<WorkbookFunctions> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new WorkbookFunctionsSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Single-id shortcut for WorkbookFunctions. It wraps the id under the property name "id"
        /// before serializing.
        /// </summary>
        public  static WorkbookFunctionsSingle ByKey(this ODC.DataServiceQuery<WorkbookFunctions> source, string id)
        {
            // One entry means there are no duplicate keys and no composite key. Callers with
            // several key properties need the dictionary overload.
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new WorkbookFunctionsSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Casts a base-Entity query to WorkbookFunctions. The wrapper reuses source.Context, not
        /// the cast query's context, which is normally the same object.
        /// </summary>
        public static WorkbookFunctionsSingle CastToWorkbookFunctions(this ODC.DataServiceQuerySingle<Entity> source)
        {
            var casted = source.CastTo<WorkbookFunctions>();
            return new WorkbookFunctionsSingle(source.Context, casted.GetPath(null));
        }
        #endregion

		#region [WorkbookChart]

		/// <summary>
		/// Chart lookup by a full key dictionary. The returned WorkbookChartSingle addresses one
		/// chart in the collection behind the source query.
		/// </summary>
		public static WorkbookChartSingle ByKey(this ODC.DataServiceQuery<WorkbookChart> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new WorkbookChartSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Chart lookup by id. The id string is passed into the key dictionary without a check, so
        /// its formatting is left to the serializer.
        /// </summary>
        public  static WorkbookChartSingle ByKey(this ODC.DataServiceQuery<WorkbookChart> source, string id)
        {
            // The property name "id" is fixed here. If the chart key were named differently, only
            // the dictionary overload could address it.
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new WorkbookChartSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Narrows a base-Entity query to a chart by appending a type-cast segment, then keeps that
        /// cast path in the wrapper.
        /// </summary>
        public static WorkbookChartSingle CastToWorkbookChart(this ODC.DataServiceQuerySingle<Entity> source)
        {
            var casted = source.CastTo<WorkbookChart>();
            return new WorkbookChartSingle(source.Context, casted.GetPath(null));
        }

        #endregion

		#region [WorkbookChartAxes]

		/// <summary>
		/// Axes key lookup. The key string from GetKeyString is combined with the axes collection's
		/// path by GetKeyPath.
		/// </summary>
		public static WorkbookChartAxesSingle ByKey(this ODC.DataServiceQuery<WorkbookChartAxes> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new WorkbookChartAxesSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Id overload for chart axes. It behaves like the dictionary overload given a single "id"
        /// entry.
        /// </summary>
        public  static WorkbookChartAxesSingle ByKey(this ODC.DataServiceQuery<WorkbookChartAxes> source, string id)
        {
            // Builds the one-entry key used by every string-id overload in this class.
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new WorkbookChartAxesSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Type cast to WorkbookChartAxes. GetPath(null) then gives the cast path itself, without
        /// any property segment.
        /// </summary>
        public static WorkbookChartAxesSingle CastToWorkbookChartAxes(this ODC.DataServiceQuerySingle<Entity> source)
        {
            var casted = source.CastTo<WorkbookChartAxes>();
            return new WorkbookChartAxesSingle(source.Context, casted.GetPath(null));
        }
        #endregion

		#region [WorkbookChartDataLabels]

		/// <summary>
		/// Data-labels key lookup from a dictionary of key names and values, resolved against the
		/// source query's collection.
		/// </summary>
		public static WorkbookChartDataLabelsSingle ByKey(this ODC.DataServiceQuery<WorkbookChartDataLabels> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new WorkbookChartDataLabelsSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Data-labels lookup by id, routed through the same serializer call as the dictionary
        /// form.
        /// </summary>
        public  static WorkbookChartDataLabelsSingle ByKey(this ODC.DataServiceQuery<WorkbookChartDataLabels> source, string id)
        {
            // Wraps the id under "id" so the shared serializer can format it like any other key.
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new WorkbookChartDataLabelsSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Casts a base-Entity query to data labels and wraps the resulting path with the original
        /// context.
        /// </summary>
        public static WorkbookChartDataLabelsSingle CastToWorkbookChartDataLabels(this ODC.DataServiceQuerySingle<Entity> source)
        {
            var casted = source.CastTo<WorkbookChartDataLabels>();
            return new WorkbookChartDataLabelsSingle(source.Context, casted.GetPath(null));
        }
        #endregion

		#region [WorkbookChartAreaFormat]

		/// <summary>
		/// Chart-area-format key lookup. The result is a handle only; the shown code sends nothing
		/// to the service.
		/// </summary>
		public static WorkbookChartAreaFormatSingle ByKey(this ODC.DataServiceQuery<WorkbookChartAreaFormat> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new WorkbookChartAreaFormatSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Id overload for chart-area format, using the fixed key name "id".
        /// </summary>
        public  static WorkbookChartAreaFormatSingle ByKey(this ODC.DataServiceQuery<WorkbookChartAreaFormat> source, string id)
        {
            // Builds the same one-pair dictionary shape as the other id overloads, so all id
            // lookups serialize alike.
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new WorkbookChartAreaFormatSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Narrows a base-Entity query to WorkbookChartAreaFormat by type cast, keeping the
        /// source's context.
        /// </summary>
        public static WorkbookChartAreaFormatSingle CastToWorkbookChartAreaFormat(this ODC.DataServiceQuerySingle<Entity> source)
        {
            var casted = source.CastTo<WorkbookChartAreaFormat>();
            return new WorkbookChartAreaFormatSingle(source.Context, casted.GetPath(null));
        }
        #endregion

		#region [WorkbookChartLegend]

		/// <summary>
		/// Legend lookup by key dictionary. GetKeyPath appends the serialized key to the legend
		/// collection's request path.
		/// </summary>
		public static WorkbookChartLegendSingle ByKey(this ODC.DataServiceQuery<WorkbookChartLegend> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new WorkbookChartLegendSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Legend lookup by a plain id string, wrapped into a key dictionary first.
        /// </summary>
        public  static WorkbookChartLegendSingle ByKey(this ODC.DataServiceQuery<WorkbookChartLegend> source, string id)
        {
            // A single "id" entry. For id "L1" the dictionary is id → "L1" before serialization.
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new WorkbookChartLegendSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Cast from base Entity to legend. The service checks the derived type when the request
        /// runs.
        /// </summary>
        public static WorkbookChartLegendSingle CastToWorkbookChartLegend(this ODC.DataServiceQuerySingle<Entity> source)
        {
            var casted = source.CastTo<WorkbookChartLegend>();
            return new WorkbookChartLegendSingle(source.Context, casted.GetPath(null));
        }
        #endregion

		#region [WorkbookChartSeries]

		/// <summary>
		/// Series lookup by key dictionary, giving a WorkbookChartSeriesSingle bound to the
		/// caller's context.
		/// </summary>
		public static WorkbookChartSeriesSingle ByKey(this ODC.DataServiceQuery<WorkbookChartSeries> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new WorkbookChartSeriesSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Series lookup by id, using the fixed key property name "id".
        /// </summary>
        public  static WorkbookChartSeriesSingle ByKey(this ODC.DataServiceQuery<WorkbookChartSeries> source, string id)
        {
            // Builds the one-entry key; its value object is the caller's string as given.
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new WorkbookChartSeriesSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Casts a base-Entity query to a series and wraps the cast path.
        /// </summary>
        public static WorkbookChartSeriesSingle CastToWorkbookChartSeries(this ODC.DataServiceQuerySingle<Entity> source)
        {
            var casted = source.CastTo<WorkbookChartSeries>();
            return new WorkbookChartSeriesSingle(source.Context, casted.GetPath(null));
        }
        #endregion

		#region [WorkbookChartTitle]

		/// <summary>
		/// Title lookup by key dictionary. The brace placement differs from the other members, but
		/// the behaviour is the same.
		/// </summary>
		public static WorkbookChartTitleSingle ByKey(this ODC.DataServiceQuery<WorkbookChartTitle> source, System.Collections.Generic.Dictionary<string, object> keys) {
            return new WorkbookChartTitleSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Title lookup by id, routed through the same GetKeyString and GetKeyPath pair.
        /// </summary>
        public  static WorkbookChartTitleSingle ByKey(this ODC.DataServiceQuery<WorkbookChartTitle> source, string id)
        {
            // Single "id" entry, so titles keyed by any other property need the dictionary
            // overload.
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new WorkbookChartTitleSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Cast from base Entity to chart title, keeping the source context for the wrapper.
        /// </summary>
        public static WorkbookChartTitleSingle CastToWorkbookChartTitle(this ODC.DataServiceQuerySingle<Entity> source)
        {
            var casted = source.CastTo<WorkbookChartTitle>();
            return new WorkbookChartTitleSingle(source.Context, casted.GetPath(null));
        }
        #endregion

        #region [WorkbookChartFill]

        /// <summary>
        /// Fill lookup by key dictionary against the fill collection's path.
        /// </summary>
        public static WorkbookChartFillSingle ByKey(this ODC.DataServiceQuery<WorkbookChartFill> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new WorkbookChartFillSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Fill lookup by id through a one-entry dictionary.
        /// </summary>
        public static WorkbookChartFillSingle ByKey(this ODC.DataServiceQuery<WorkbookChartFill> source, string id)
        {
            // Builds the key dictionary that the serializer formats into the fill's key segment.
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new WorkbookChartFillSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Narrows a base-Entity query to WorkbookChartFill with a type-cast segment.
        /// </summary>
        public static WorkbookChartFillSingle CastToWorkbookChartFill(this ODC.DataServiceQuerySingle<Entity> source)
        {
            var casted = source.CastTo<WorkbookChartFill>();
            return new WorkbookChartFillSingle(source.Context, casted.GetPath(null));
        }
        #endregion

        #region [WorkbookChartFont]

        /// <summary>
        /// Font lookup by key dictionary. The key names must match the font entity's key
        /// properties.
        /// </summary>
        public static WorkbookChartFontSingle ByKey(this ODC.DataServiceQuery<WorkbookChartFont> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new WorkbookChartFontSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Font lookup by plain id string.
        /// </summary>
        public static WorkbookChartFontSingle ByKey(this ODC.DataServiceQuery<WorkbookChartFont> source, string id)
        {
            // Wraps the id under the literal name "id", as every id overload does.
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new WorkbookChartFontSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Cast to WorkbookChartFont. GetPath(null) returns the cast path without an added
        /// property.
        /// </summary>
        public static WorkbookChartFontSingle CastToWorkbookChartFont(this ODC.DataServiceQuerySingle<Entity> source)
        {
            var casted = source.CastTo<WorkbookChartFont>();
            return new WorkbookChartFontSingle(source.Context, casted.GetPath(null));
        }
        #endregion

        #region [WorkbookChartAxis]

        /// <summary>
        /// Single-axis lookup by key dictionary, distinct from the plural axes lookup above by its
        /// query's element type.
        /// </summary>
        public static WorkbookChartAxisSingle ByKey(this ODC.DataServiceQuery<WorkbookChartAxis> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new WorkbookChartAxisSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Single-axis lookup by id.
        /// </summary>
        public static WorkbookChartAxisSingle ByKey(this ODC.DataServiceQuery<WorkbookChartAxis> source, string id)
        {
            // One "id" entry, serialized with the source context's settings.
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new WorkbookChartAxisSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Casts a base-Entity query to WorkbookChartAxis and wraps the path.
        /// </summary>
        public static WorkbookChartAxisSingle CastToWorkbookChartAxis(this ODC.DataServiceQuerySingle<Entity> source)
        {
            var casted = source.CastTo<WorkbookChartAxis>();
            return new WorkbookChartAxisSingle(source.Context, casted.GetPath(null));
        }
        #endregion

        #region [WorkbookChartAxisFormat]

        /// <summary>
        /// Axis-format lookup by key dictionary.
        /// </summary>
        public static WorkbookChartAxisFormatSingle ByKey(this ODC.DataServiceQuery<WorkbookChartAxisFormat> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new WorkbookChartAxisFormatSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Axis-format lookup by id, using the same two-step serialize-then-attach sequence.
        /// </summary>
        public static WorkbookChartAxisFormatSingle ByKey(this ODC.DataServiceQuery<WorkbookChartAxisFormat> source, string id)
        {
            // Builds the single-pair key dictionary for the axis format.
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new WorkbookChartAxisFormatSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Narrows a base-Entity query to axis format by type cast.
        /// </summary>
        public static WorkbookChartAxisFormatSingle CastToWorkbookChartAxisFormat(this ODC.DataServiceQuerySingle<Entity> source)
        {
            var casted = source.CastTo<WorkbookChartAxisFormat>();
            return new WorkbookChartAxisFormatSingle(source.Context, casted.GetPath(null));
        }
        #endregion

        #region [WorkbookChartGridlines]

        /// <summary>
        /// Gridlines lookup by key dictionary, resolved against the gridlines collection path.
        /// </summary>
        public static WorkbookChartGridlinesSingle ByKey(this ODC.DataServiceQuery<WorkbookChartGridlines> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new WorkbookChartGridlinesSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Gridlines lookup by id string.
        /// </summary>
        public static WorkbookChartGridlinesSingle ByKey(this ODC.DataServiceQuery<WorkbookChartGridlines> source, string id)
        {
            // One "id" entry, so the serialized key carries a single value.
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new WorkbookChartGridlinesSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Cast from base Entity to gridlines with the source context preserved.
        /// </summary>
        public static WorkbookChartGridlinesSingle CastToWorkbookChartGridlines(this ODC.DataServiceQuerySingle<Entity> source)
        {
            var casted = source.CastTo<WorkbookChartGridlines>();
            return new WorkbookChartGridlinesSingle(source.Context, casted.GetPath(null));
        }
        #endregion

        #region [WorkbookChartAxisTitle]

        /// <summary>
        /// Axis-title lookup by key dictionary.
        /// </summary>
        public static WorkbookChartAxisTitleSingle ByKey(this ODC.DataServiceQuery<WorkbookChartAxisTitle> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new WorkbookChartAxisTitleSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Axis-title lookup by id through a one-entry dictionary.
        /// </summary>
        public static WorkbookChartAxisTitleSingle ByKey(this ODC.DataServiceQuery<WorkbookChartAxisTitle> source, string id)
        {
            // Key name "id" is fixed, which matches the convention used throughout this class.
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new WorkbookChartAxisTitleSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Narrows a base-Entity query to axis title and wraps the cast path.
        /// </summary>
        public static WorkbookChartAxisTitleSingle CastToWorkbookChartAxisTitle(this ODC.DataServiceQuerySingle<Entity> source)
        {
            var casted = source.CastTo<WorkbookChartAxisTitle>();
            return new WorkbookChartAxisTitleSingle(source.Context, casted.GetPath(null));
        }
        #endregion

        #region [WorkbookChartLineFormat]

        /// <summary>
        /// Line-format lookup by key dictionary.
        /// </summary>
        public static WorkbookChartLineFormatSingle ByKey(this ODC.DataServiceQuery<WorkbookChartLineFormat> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new WorkbookChartLineFormatSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Line-format lookup by id.
        /// </summary>
        public static WorkbookChartLineFormatSingle ByKey(this ODC.DataServiceQuery<WorkbookChartLineFormat> source, string id)
        {
            // Builds the one-pair key for line format before serialization.
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new WorkbookChartLineFormatSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Cast to WorkbookChartLineFormat with GetPath(null) yielding the cast path itself.
        /// </summary>
        public static WorkbookChartLineFormatSingle CastToWorkbookChartLineFormat(this ODC.DataServiceQuerySingle<Entity> source)
        {
            var casted = source.CastTo<WorkbookChartLineFormat>();
            return new WorkbookChartLineFormatSingle(source.Context, casted.GetPath(null));
        }
        #endregion

        #region [WorkbookChartAxisTitleFormat]

        /// <summary>
        /// Axis-title-format lookup by key dictionary.
        /// </summary>
        public static WorkbookChartAxisTitleFormatSingle ByKey(this ODC.DataServiceQuery<WorkbookChartAxisTitleFormat> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new WorkbookChartAxisTitleFormatSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Axis-title-format lookup by id string.
        /// </summary>
        public static WorkbookChartAxisTitleFormatSingle ByKey(this ODC.DataServiceQuery<WorkbookChartAxisTitleFormat> source, string id)
        {
            // Single "id" entry, serialized like the other id lookups.
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new WorkbookChartAxisTitleFormatSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Casts a base-Entity query to axis-title format, passing source.Context to the wrapper.
        /// </summary>
        public static WorkbookChartAxisTitleFormatSingle CastToWorkbookChartAxisTitleFormat(this ODC.DataServiceQuerySingle<Entity> source)
        {
            var casted = source.CastTo<WorkbookChartAxisTitleFormat>();
            return new WorkbookChartAxisTitleFormatSingle(source.Context, casted.GetPath(null));
        }
        #endregion

        #region [WorkbookChartDataLabelFormat]

        /// <summary>
        /// Data-label-format lookup by key dictionary.
        /// </summary>
        public static WorkbookChartDataLabelFormatSingle ByKey(this ODC.DataServiceQuery<WorkbookChartDataLabelFormat> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new WorkbookChartDataLabelFormatSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Data-label-format lookup by id.
        /// </summary>
        public static WorkbookChartDataLabelFormatSingle ByKey(this ODC.DataServiceQuery<WorkbookChartDataLabelFormat> source, string id)
        {
            // One-entry key dictionary under "id".
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new WorkbookChartDataLabelFormatSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Narrows a base-Entity query to data-label format by type cast.
        /// </summary>
        public static WorkbookChartDataLabelFormatSingle CastToWorkbookChartDataLabelFormat(this ODC.DataServiceQuerySingle<Entity> source)
        {
            var casted = source.CastTo<WorkbookChartDataLabelFormat>();
            return new WorkbookChartDataLabelFormatSingle(source.Context, casted.GetPath(null));
        }
        #endregion

        #region [WorkbookChartGridlinesFormat]

        /// <summary>
        /// Gridlines-format lookup by key dictionary.
        /// </summary>
        public static WorkbookChartGridlinesFormatSingle ByKey(this ODC.DataServiceQuery<WorkbookChartGridlinesFormat> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new WorkbookChartGridlinesFormatSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Gridlines-format lookup by id.
        /// </summary>
        public static WorkbookChartGridlinesFormatSingle ByKey(this ODC.DataServiceQuery<WorkbookChartGridlinesFormat> source, string id)
        {
            // Builds the "id" key pair for the gridlines format.
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new WorkbookChartGridlinesFormatSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Cast to gridlines format, keeping the caller's context.
        /// </summary>
        public static WorkbookChartGridlinesFormatSingle CastToWorkbookChartGridlinesFormat(this ODC.DataServiceQuerySingle<Entity> source)
        {
            var casted = source.CastTo<WorkbookChartGridlinesFormat>();
            return new WorkbookChartGridlinesFormatSingle(source.Context, casted.GetPath(null));
        }
        #endregion

        #region [WorkbookChartLegendFormat]

        /// <summary>
        /// Legend-format lookup by key dictionary.
        /// </summary>
        public static WorkbookChartLegendFormatSingle ByKey(this ODC.DataServiceQuery<WorkbookChartLegendFormat> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new WorkbookChartLegendFormatSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Legend-format lookup by id string.
        /// </summary>
        public static WorkbookChartLegendFormatSingle ByKey(this ODC.DataServiceQuery<WorkbookChartLegendFormat> source, string id)
        {
            // Single "id" entry for the legend format key.
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new WorkbookChartLegendFormatSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Narrows a base-Entity query to legend format and wraps the cast path.
        /// </summary>
        public static WorkbookChartLegendFormatSingle CastToWorkbookChartLegendFormat(this ODC.DataServiceQuerySingle<Entity> source)
        {
            var casted = source.CastTo<WorkbookChartLegendFormat>();
            return new WorkbookChartLegendFormatSingle(source.Context, casted.GetPath(null));
        }
        #endregion

        #region [WorkbookChartPoint]

        /// <summary>
        /// Point lookup by key dictionary. It addresses one data point in the collection behind the
        /// query.
        /// </summary>
        public static WorkbookChartPointSingle ByKey(this ODC.DataServiceQuery<WorkbookChartPoint> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new WorkbookChartPointSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Point lookup by id, wrapped into a one-entry dictionary.
        /// </summary>
        public static WorkbookChartPointSingle ByKey(this ODC.DataServiceQuery<WorkbookChartPoint> source, string id)
        {
            // The "id" pair is serialized with the same context settings as the dictionary
            // overload.
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new WorkbookChartPointSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Cast from base Entity to chart point.
        /// </summary>
        public static WorkbookChartPointSingle CastToWorkbookChartPoint(this ODC.DataServiceQuerySingle<Entity> source)
        {
            var casted = source.CastTo<WorkbookChartPoint>();
            return new WorkbookChartPointSingle(source.Context, casted.GetPath(null));
        }
        #endregion

        #region [WorkbookChartPointFormat]

        /// <summary>
        /// Point-format lookup by key dictionary.
        /// </summary>
        public static WorkbookChartPointFormatSingle ByKey(this ODC.DataServiceQuery<WorkbookChartPointFormat> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new WorkbookChartPointFormatSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Point-format lookup by id.
        /// </summary>
        public static WorkbookChartPointFormatSingle ByKey(this ODC.DataServiceQuery<WorkbookChartPointFormat> source, string id)
        {
            // Builds the one-pair key for point format.
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new WorkbookChartPointFormatSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Narrows a base-Entity query to point format by type cast.
        /// </summary>
        public static WorkbookChartPointFormatSingle CastToWorkbookChartPointFormat(this ODC.DataServiceQuerySingle<Entity> source)
        {
            var casted = source.CastTo<WorkbookChartPointFormat>();
            return new WorkbookChartPointFormatSingle(source.Context, casted.GetPath(null));
        }
        #endregion

        #region [WorkbookChartSeriesFormat]

        /// <summary>
        /// Series-format lookup by key dictionary.
        /// </summary>
        public static WorkbookChartSeriesFormatSingle ByKey(this ODC.DataServiceQuery<WorkbookChartSeriesFormat> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new WorkbookChartSeriesFormatSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Series-format lookup by id string.
        /// </summary>
        public static WorkbookChartSeriesFormatSingle ByKey(this ODC.DataServiceQuery<WorkbookChartSeriesFormat> source, string id)
        {
            // Single "id" entry, as in the other id overloads.
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new WorkbookChartSeriesFormatSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Cast to series format, wrapping the cast path with the source context.
        /// </summary>
        public static WorkbookChartSeriesFormatSingle CastToWorkbookChartSeriesFormat(this ODC.DataServiceQuerySingle<Entity> source)
        {
            var casted = source.CastTo<WorkbookChartSeriesFormat>();
            return new WorkbookChartSeriesFormatSingle(source.Context, casted.GetPath(null));
        }
        #endregion

        #region [WorkbookChartTitleFormat]

        /// <summary>
        /// Title-format lookup by key dictionary.
        /// </summary>
        public static WorkbookChartTitleFormatSingle ByKey(this ODC.DataServiceQuery<WorkbookChartTitleFormat> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new WorkbookChartTitleFormatSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Title-format lookup by id.
        /// </summary>
        public static WorkbookChartTitleFormatSingle ByKey(this ODC.DataServiceQuery<WorkbookChartTitleFormat> source, string id)
        {
            // One-entry "id" dictionary for the title format.
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new WorkbookChartTitleFormatSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Narrows a base-Entity query to title format.
        /// </summary>
        public static WorkbookChartTitleFormatSingle CastToWorkbookChartTitleFormat(this ODC.DataServiceQuerySingle<Entity> source)
        {
            var casted = source.CastTo<WorkbookChartTitleFormat>();
            return new WorkbookChartTitleFormatSingle(source.Context, casted.GetPath(null));
        }
        #endregion

        #region [WorkbookCommentReply]

        /// <summary>
        /// Comment-reply lookup by key dictionary, resolved against the replies collection path of
        /// the source query.
        /// </summary>
        public static WorkbookCommentReplySingle ByKey(this ODC.DataServiceQuery<WorkbookCommentReply> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new WorkbookCommentReplySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Comment-reply lookup by id through a one-entry dictionary.
        /// </summary>
        public static WorkbookCommentReplySingle ByKey(this ODC.DataServiceQuery<WorkbookCommentReply> source, string id)
        {
            // Wraps the reply id under "id" before serialization.
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new WorkbookCommentReplySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Casts a base-Entity query to a comment reply and wraps the path.
        /// </summary>
        public static WorkbookCommentReplySingle CastToWorkbookCommentReply(this ODC.DataServiceQuerySingle<Entity> source)
        {
            var casted = source.CastTo<WorkbookCommentReply>();
            return new WorkbookCommentReplySingle(source.Context, casted.GetPath(null));
        }
        #endregion

        #region [WorkbookFilter]

        /// <summary>
        /// Filter lookup by key dictionary. This region offers key lookups only, so a base-Entity
        /// query has no cast route to a filter here.
        /// </summary>
        public static WorkbookFilterSingle ByKey(this ODC.DataServiceQuery<WorkbookFilter> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new WorkbookFilterSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Filter lookup by id, the last id overload. It builds the same one-entry dictionary as
        /// the others.
        /// </summary>
        public static WorkbookFilterSingle ByKey(this ODC.DataServiceQuery<WorkbookFilter> source, string id)
        {
            // Single "id" entry. For id "f1" the dictionary is id → "f1", serialized and attached
            // to the filter collection path.
            var keys = new Dictionary<string, object>() { { "id", id } };
            return new WorkbookFilterSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        #endregion
    }
}

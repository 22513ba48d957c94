/*
 * Builds deferred action calls in the microsoft.graph namespace on top of existing OData client
 * queries. Each extension method takes a query that already addresses an entity or entity set and
 * checks that the query can still be composed. It appends a namespace-qualified action segment to
 * the query's request URI and wraps that URI, the source's context and the caller's arguments into
 * a DataServiceActionQuery or DataServiceActionQuerySingle. No request is sent here; the returned
 * object is run later through its own execute call, against the same context the source query came
 * from. The methods share no state beyond that context and need no calling order, so
 * CreateSession, the filter methods and the function methods build their requests independently.
 * Overloads with the same name are resolved by the receiver type, for example a collection query
 * of one entity type versus a single-entity query of another.
 */
namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Extension methods for entity types in the namespaces - microsoft.graph
    /// </summary>
    public static partial class ExtensionMethods
    {
        /// <summary>Extension method for the 'validateProperties' member in the entity type 'OData.User'.</summary>
        /// <param name="source">The source entity in the entity set.</param>
        /// <returns></returns>
        [Microsoft.OData.Client.OriginalNameAttribute("validateProperties")]
        public static Microsoft.OData.Client.DataServiceActionQuery ValidateProperties(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.User> source, string entityType, string displayName, string mailNickname, System.Nullable<System.Guid> onBehalfOfUserId)
        {
            // This composability test is the only validation in the method. It runs before
            // anything is built, so a source whose last segment cannot be extended fails here at
            // once. None of the string or Guid arguments are checked, and null or empty values go
            // straight into the body list.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The action name becomes a further path segment of the source URI. A query addressing
            // users therefore turns into users/microsoft.graph.validateProperties, and running it
            // posts the body to that address through the source's context. The four values are
            // keyed by the literal strings below; those strings, not the C# parameter names, are
            // what reaches the service. All four entries are added every time, including a null
            // onBehalfOfUserId.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.validateProperties"), new Microsoft.OData.Client.OperationParameter[]
			{
				new Microsoft.OData.Client.BodyOperationParameter("entityType", entityType),
				new Microsoft.OData.Client.BodyOperationParameter("displayName", displayName),
				new Microsoft.OData.Client.BodyOperationParameter("mailNickname", mailNickname),
				new Microsoft.OData.Client.BodyOperationParameter("onBehalfOfUserId", onBehalfOfUserId)
			});
        }

        /// <summary>Extension method for the 'validateProperties' member in the entity type 'Group'.</summary>
        /// <param name="source">The source entity in the entity set.</param>
        /// <returns></returns>
        [Microsoft.OData.Client.OriginalNameAttribute("validateProperties")]
        public static Microsoft.OData.Client.DataServiceActionQuery ValidateProperties(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.Group> source, string entityType, string displayName, string mailNickname, System.Nullable<System.Guid> onBehalfOfUserId)
        {
            // This overload matches the User one except for its receiver type. C# picks it
            // whenever the source is a DataServiceQuery over Group. A single Group query instead
            // binds to the three-argument overload further down, which has no entityType.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The argument order is the same as every other collection overload of
            // ValidateProperties. Callers can switch the receiver's entity type without reordering
            // arguments. The body members are named, so their position in this array does not
            // change how each value is labelled.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.validateProperties"), new Microsoft.OData.Client.OperationParameter[]
			{
				new Microsoft.OData.Client.BodyOperationParameter("entityType", entityType),
				new Microsoft.OData.Client.BodyOperationParameter("displayName", displayName),
				new Microsoft.OData.Client.BodyOperationParameter("mailNickname", mailNickname),
				new Microsoft.OData.Client.BodyOperationParameter("onBehalfOfUserId", onBehalfOfUserId)
			});
        }

        /// <summary>Extension method for the 'validateProperties' member in the entity type 'AdministrativeUnit'.</summary>
        /// <param name="source">The source entity in the entity set.</param>
        /// <returns></returns>
        [Microsoft.OData.Client.OriginalNameAttribute("validateProperties")]
        public static Microsoft.OData.Client.DataServiceActionQuery ValidateProperties(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.AdministrativeUnit> source, string entityType, string displayName, string mailNickname, System.Nullable<System.Guid> onBehalfOfUserId)
        {
            // As with its siblings, entityType is a caller-supplied string and is not derived from
            // AdministrativeUnit. The value sent is whatever the caller passes, even if it names a
            // different kind of object.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // For an administrative-unit collection query the action URI ends in
            // /microsoft.graph.validateProperties. Executing it sends entityType, displayName,
            // mailNickname and onBehalfOfUserId together in one body.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.validateProperties"), new Microsoft.OData.Client.OperationParameter[]
			{
				new Microsoft.OData.Client.BodyOperationParameter("entityType", entityType),
				new Microsoft.OData.Client.BodyOperationParameter("displayName", displayName),
				new Microsoft.OData.Client.BodyOperationParameter("mailNickname", mailNickname),
				new Microsoft.OData.Client.BodyOperationParameter("onBehalfOfUserId", onBehalfOfUserId)
			});
        }

        /// <summary>Extension method for the 'validateProperties' member in the entity type 'Device'.</summary>
        /// <param name="source">The source entity in the entity set.</param>
        /// <returns></returns>
        [Microsoft.OData.Client.OriginalNameAttribute("validateProperties")]
        public static Microsoft.OData.Client.DataServiceActionQuery ValidateProperties(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.Device> source, string entityType, string displayName, string mailNickname, System.Nullable<System.Guid> onBehalfOfUserId)
        {
            // The receiver type is the only difference from the neighbouring overloads. Changing
            // the parameter list here without changing the others would make the overloads
            // disagree on argument order for the same action name.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The non-generic DataServiceActionQuery carries no result type. Executing it yields
            // the operation response rather than a materialized Device or validation object.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.validateProperties"), new Microsoft.OData.Client.OperationParameter[]
			{
				new Microsoft.OData.Client.BodyOperationParameter("entityType", entityType),
				new Microsoft.OData.Client.BodyOperationParameter("displayName", displayName),
				new Microsoft.OData.Client.BodyOperationParameter("mailNickname", mailNickname),
				new Microsoft.OData.Client.BodyOperationParameter("onBehalfOfUserId", onBehalfOfUserId)
			});
        }

        /// <summary>Extension method for the 'validateProperties' member in the entity type 'DirectoryObjectPartnerReference'.</summary>
        /// <param name="source">The source entity in the entity set.</param>
        /// <returns></returns>
        [Microsoft.OData.Client.OriginalNameAttribute("validateProperties")]
        public static Microsoft.OData.Client.DataServiceActionQuery ValidateProperties(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.DirectoryObjectPartnerReference> source, string entityType, string displayName, string mailNickname, System.Nullable<System.Guid> onBehalfOfUserId)
        {
            // Same guard as the other overloads. A partner-reference query built from a
            // non-composable step throws NotSupportedException with the shared message before any
            // URI is formed.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The segment string is identical across all ValidateProperties overloads. What
            // distinguishes the calls at runtime is the source URI, which here addresses a
            // DirectoryObjectPartnerReference collection.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.validateProperties"), new Microsoft.OData.Client.OperationParameter[]
			{
				new Microsoft.OData.Client.BodyOperationParameter("entityType", entityType),
				new Microsoft.OData.Client.BodyOperationParameter("displayName", displayName),
				new Microsoft.OData.Client.BodyOperationParameter("mailNickname", mailNickname),
				new Microsoft.OData.Client.BodyOperationParameter("onBehalfOfUserId", onBehalfOfUserId)
			});
        }

        /// <summary>Extension method for the 'validateProperties' member in the entity type 'DirectoryRole'.</summary>
        /// <param name="source">The source entity in the entity set.</param>
        /// <returns></returns>
        [Microsoft.OData.Client.OriginalNameAttribute("validateProperties")]
        public static Microsoft.OData.Client.DataServiceActionQuery ValidateProperties(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.DirectoryRole> source, string entityType, string displayName, string mailNickname, System.Nullable<System.Guid> onBehalfOfUserId)
        {
            // Directory-role collections get the same four-argument shape. A caller holding only a
            // single-role query cannot use this overload, because the receiver must be a
            // DataServiceQuery rather than a DataServiceQuerySingle.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The context object passed in is the source's own. Credentials, headers or merge
            // settings configured on that context apply to this action as well.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.validateProperties"), new Microsoft.OData.Client.OperationParameter[]
			{
				new Microsoft.OData.Client.BodyOperationParameter("entityType", entityType),
				new Microsoft.OData.Client.BodyOperationParameter("displayName", displayName),
				new Microsoft.OData.Client.BodyOperationParameter("mailNickname", mailNickname),
				new Microsoft.OData.Client.BodyOperationParameter("onBehalfOfUserId", onBehalfOfUserId)
			});
        }

        /// <summary>Extension method for the 'validateProperties' member in the entity type 'DirectoryRoleTemplate'.</summary>
        /// <param name="source">The source entity in the entity set.</param>
        /// <returns></returns>
        [Microsoft.OData.Client.OriginalNameAttribute("validateProperties")]
        public static Microsoft.OData.Client.DataServiceActionQuery ValidateProperties(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.DirectoryRoleTemplate> source, string entityType, string displayName, string mailNickname, System.Nullable<System.Guid> onBehalfOfUserId)
        {
            // The guard mirrors the other overloads. Because the check reads a property of the
            // source and changes nothing, calling this method repeatedly on one query is harmless
            // and yields separate action objects.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Each call allocates a new parameter array. Two action queries built from the same
            // source share the context but not their parameter lists.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.validateProperties"), new Microsoft.OData.Client.OperationParameter[]
			{
				new Microsoft.OData.Client.BodyOperationParameter("entityType", entityType),
				new Microsoft.OData.Client.BodyOperationParameter("displayName", displayName),
				new Microsoft.OData.Client.BodyOperationParameter("mailNickname", mailNickname),
				new Microsoft.OData.Client.BodyOperationParameter("onBehalfOfUserId", onBehalfOfUserId)
			});
        }

        /// <summary>Extension method for the 'validateProperties' member in the entity type 'Contract'.</summary>
        /// <param name="source">The source entity in the entity set.</param>
        /// <returns></returns>
        [Microsoft.OData.Client.OriginalNameAttribute("validateProperties")]
        public static Microsoft.OData.Client.DataServiceActionQuery ValidateProperties(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.Contract> source, string entityType, string displayName, string mailNickname, System.Nullable<System.Guid> onBehalfOfUserId)
        {
            // Contract collections use the identical four-string-plus-Guid signature. The Guid is
            // nullable, so omitting a caller identity means passing null explicitly.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The returned object is not executed here. Nothing reaches the service until the
            // caller invokes execute on it, so building it and discarding it sends nothing.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.validateProperties"), new Microsoft.OData.Client.OperationParameter[]
			{
				new Microsoft.OData.Client.BodyOperationParameter("entityType", entityType),
				new Microsoft.OData.Client.BodyOperationParameter("displayName", displayName),
				new Microsoft.OData.Client.BodyOperationParameter("mailNickname", mailNickname),
				new Microsoft.OData.Client.BodyOperationParameter("onBehalfOfUserId", onBehalfOfUserId)
			});
        }

        /// <summary>Extension method for the 'validateProperties' member in the entity type 'Organization'.</summary>
        /// <param name="source">The source entity in the entity set.</param>
        /// <returns></returns>
        [Microsoft.OData.Client.OriginalNameAttribute("validateProperties")]
        public static Microsoft.OData.Client.DataServiceActionQuery ValidateProperties(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.Organization> source, string entityType, string displayName, string mailNickname, System.Nullable<System.Guid> onBehalfOfUserId)
        {
            // Organization collections follow the same pattern. The composability check comes
            // first so that no action object is ever created for an unusable source.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The body always holds exactly four named parameters in the order entityType,
            // displayName, mailNickname, onBehalfOfUserId.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.validateProperties"), new Microsoft.OData.Client.OperationParameter[]
			{
				new Microsoft.OData.Client.BodyOperationParameter("entityType", entityType),
				new Microsoft.OData.Client.BodyOperationParameter("displayName", displayName),
				new Microsoft.OData.Client.BodyOperationParameter("mailNickname", mailNickname),
				new Microsoft.OData.Client.BodyOperationParameter("onBehalfOfUserId", onBehalfOfUserId)
			});
        }

        /// <summary>Extension method for the 'validateProperties' member in the entity type 'GroupSettingTemplate'.</summary>
        /// <param name="source">The source entity in the entity set.</param>
        /// <returns></returns>
        [Microsoft.OData.Client.OriginalNameAttribute("validateProperties")]
        public static Microsoft.OData.Client.DataServiceActionQuery ValidateProperties(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.GroupSettingTemplate> source, string entityType, string displayName, string mailNickname, System.Nullable<System.Guid> onBehalfOfUserId)
        {
            // Group setting templates reuse the same action and signature. The overload exists
            // only so the method is offered on a query typed over GroupSettingTemplate.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Like the other collection overloads this returns an untyped action query. Any result
            // the service sends back is not mapped to an entity by this code.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.validateProperties"), new Microsoft.OData.Client.OperationParameter[]
			{
				new Microsoft.OData.Client.BodyOperationParameter("entityType", entityType),
				new Microsoft.OData.Client.BodyOperationParameter("displayName", displayName),
				new Microsoft.OData.Client.BodyOperationParameter("mailNickname", mailNickname),
				new Microsoft.OData.Client.BodyOperationParameter("onBehalfOfUserId", onBehalfOfUserId)
			});
        }

        /// <summary>Extension method for the 'validateProperties' member in the entity type 'OData.Group'.</summary>
        /// <param name="source">The source entity in the entity set.</param>
        /// <returns></returns>
        [Microsoft.OData.Client.OriginalNameAttribute("validateProperties")]
        public static Microsoft.OData.Client.DataServiceActionQuery ValidateProperties(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Group> source, string displayName, string mailNickname, System.Nullable<System.Guid> onBehalfOfUserId)
        {
            // Bound to one Group rather than a set, this overload omits entityType, and only three
            // body parameters are sent. The action is addressed through the entity's own URI, for
            // example groups('id')/microsoft.graph.validateProperties.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // With three entries instead of four, moving a call from the collection overload means
            // dropping the first string. Passing four arguments here would not compile, since no
            // overload takes three strings followed by a Guid on a single Group.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.validateProperties"), new Microsoft.OData.Client.OperationParameter[]
			{
				new Microsoft.OData.Client.BodyOperationParameter("displayName", displayName),
				new Microsoft.OData.Client.BodyOperationParameter("mailNickname", mailNickname),
				new Microsoft.OData.Client.BodyOperationParameter("onBehalfOfUserId", onBehalfOfUserId)
			});
        }

        /// <summary>Extension method for the 'createSession' member in the entity type 'OData.Workbook'.</summary>
        /// <param name="source">The source entity in the entity set.</param>
        /// <returns></returns>
        [Microsoft.OData.Client.OriginalNameAttribute("createSession")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookSessionInfo> CreateSession(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Workbook> source, bool persistChanges)
        {
            // persistChanges is a non-nullable bool, so it is always sent as true or false. Unlike
            // onBehalfOfUserId in the validate calls, it cannot be null.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // DataServiceActionQuerySingle of WorkbookSessionInfo means executing this
            // materializes one WorkbookSessionInfo from the response. Nothing in this class stores
            // it, so the caller keeps whatever it needs from it for later requests.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookSessionInfo>(source.Context, source.AppendRequestUri("microsoft.graph.createSession"), new Microsoft.OData.Client.OperationParameter[]
			{
				new Microsoft.OData.Client.BodyOperationParameter("persistChanges", persistChanges)
			});
        }

        /// <summary>Extension method for the 'closeSession' member in the entity type 'OData.Workbook'.</summary>
        /// <param name="source">The source entity in the entity set.</param>
        /// <returns></returns>
        [Microsoft.OData.Client.OriginalNameAttribute("closeSession")]
        public static Microsoft.OData.Client.DataServiceActionQuery CloseSession(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Workbook> source)
        {
            // CloseSession has no arguments besides the receiver. The guard is therefore the only
            // thing that can fail before the action object exists.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // An empty OperationParameter array means the request carries no body parameters. The
            // workbook addressed by the source query is the only input to the action.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.closeSession"), new Microsoft.OData.Client.OperationParameter[0]);
        }

        /// <summary>Extension method for the 'refreshSession' member in the entity type 'OData.Workbook'.</summary>
        /// <param name="source">The source entity in the entity set.</param>
        /// <returns></returns>
        [Microsoft.OData.Client.OriginalNameAttribute("refreshSession")]
        public static Microsoft.OData.Client.DataServiceActionQuery RefreshSession(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Workbook> source)
        {
            // RefreshSession is built exactly like CloseSession. The two differ only in the
            // segment literal, which must match the service's action name exactly because it is
            // never checked on the client.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Also sent with an empty parameter list. Nothing in this code connects a refresh to a
            // session obtained from CreateSession; the workbook URI alone identifies the target.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.refreshSession"), new Microsoft.OData.Client.OperationParameter[0]);
        }

        /// <summary>Extension method for the 'calculate' member in the entity type 'OData.WorkbookApplication'.</summary>
        /// <param name="source">The source entity in the entity set.</param>
        /// <returns></returns>
        [Microsoft.OData.Client.OriginalNameAttribute("calculate")]
        public static Microsoft.OData.Client.DataServiceActionQuery Calculate(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookApplication> source, string calculationType)
        {
            // calculationType is passed as a free string with no check against allowed values. An
            // unexpected or null value is sent as-is, and the service decides the outcome when the
            // query is executed.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // One body parameter named calculationType is sent. The receiver is a single
            // WorkbookApplication query, so the action is appended to that entity's URI.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.calculate"), new Microsoft.OData.Client.OperationParameter[]
			{
				new Microsoft.OData.Client.BodyOperationParameter("calculationType", calculationType)
			});
        }

        /// <summary>Extension method for the 'setData' member in the entity type 'OData.WorkbookChart'.</summary>
        /// <param name="source">The source entity in the entity set.</param>
        /// <returns></returns>
        [Microsoft.OData.Client.OriginalNameAttribute("setData")]
        public static Microsoft.OData.Client.DataServiceActionQuery SetData(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookChart> source, Sage.O365Management.Classes.OData.Json sourceData, string seriesBy)
        {
            // SetData takes sourceData as a Json value and seriesBy as a string. Both are
            // forwarded without inspection, so their contents are formatted only as the serializer
            // handles the Json type and a string.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The two body entries keep the names sourceData and seriesBy. The same pair appears
            // again in Add, which lets callers reuse the same argument values for both calls.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.setData"), new Microsoft.OData.Client.OperationParameter[]
			{
				new Microsoft.OData.Client.BodyOperationParameter("sourceData", sourceData),
				new Microsoft.OData.Client.BodyOperationParameter("seriesBy", seriesBy)
			});
        }

        /// <summary>Extension method for the 'setPosition' member in the entity type 'OData.WorkbookChart'.</summary>
        /// <param name="source">The source entity in the entity set.</param>
        /// <returns></returns>
        [Microsoft.OData.Client.OriginalNameAttribute("setPosition")]
        public static Microsoft.OData.Client.DataServiceActionQuery SetPosition(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookChart> source, Sage.O365Management.Classes.OData.Json startCell, Sage.O365Management.Classes.OData.Json endCell)
        {
            // SetPosition carries two Json values for the corners of the chart's placement.
            // Swapping the arguments swaps the names they are sent under, since each value is tied
            // to startCell or endCell below.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Both Json values go into the body keyed startCell and endCell. No range or shape
            // check happens on the client.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.setPosition"), new Microsoft.OData.Client.OperationParameter[]
			{
				new Microsoft.OData.Client.BodyOperationParameter("startCell", startCell),
				new Microsoft.OData.Client.BodyOperationParameter("endCell", endCell)
			});
        }

        /// <summary>Extension method for the 'add' member in the entity type 'OData.WorkbookChart'.</summary>
        /// <param name="source">The source entity in the entity set.</param>
        /// <returns></returns>
        [Microsoft.OData.Client.OriginalNameAttribute("add")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookChart> Add(this Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.WorkbookChart> source, string type, Sage.O365Management.Classes.OData.Json sourceData, string seriesBy)
        {
            // Add is the only chart method here bound to a collection query. It takes the chart
            // set as its receiver and returns a DataServiceActionQuerySingle of WorkbookChart, so
            // execution materializes the one chart the service reports back.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Three body parameters are sent: type, sourceData and seriesBy. sourceData and
            // seriesBy have the same names as in SetData; type is an extra string not validated
            // here.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookChart>(source.Context, source.AppendRequestUri("microsoft.graph.add"), new Microsoft.OData.Client.OperationParameter[]
			{
				new Microsoft.OData.Client.BodyOperationParameter("type", type),
				new Microsoft.OData.Client.BodyOperationParameter("sourceData", sourceData),
				new Microsoft.OData.Client.BodyOperationParameter("seriesBy", seriesBy)
			});
        }

        /// <summary>Extension method for the 'clear' member in the entity type 'OData.WorkbookChartFill'.</summary>
        /// <param name="source">The source entity in the entity set.</param>
        /// <returns></returns>
        [Microsoft.OData.Client.OriginalNameAttribute("clear")]
        public static Microsoft.OData.Client.DataServiceActionQuery Clear(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookChartFill> source)
        {
            // Clear appears three times in this class, for WorkbookChartFill,
            // WorkbookChartLineFormat and WorkbookFilter. The compiler selects this one only when
            // the receiver is a single WorkbookChartFill query.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // All Clear overloads append the same microsoft.graph.clear segment with an empty
            // parameter array. Which object is cleared depends entirely on the source URI.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.clear"), new Microsoft.OData.Client.OperationParameter[0]);
        }

        /// <summary>Extension method for the 'setSolidColor' member in the entity type 'OData.WorkbookChartFill'.</summary>
        /// <param name="source">The source entity in the entity set.</param>
        /// <returns></returns>
        [Microsoft.OData.Client.OriginalNameAttribute("setSolidColor")]
        public static Microsoft.OData.Client.DataServiceActionQuery SetSolidColor(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookChartFill> source, string color)
        {
            // color is a plain string forwarded unchanged. Its format is whatever the service
            // accepts, and null is not rejected here.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // A single body parameter named color is sent. The same name is used by
            // ApplyCellColorFilter and ApplyFontColorFilter, but those target a filter rather than
            // a chart fill.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.setSolidColor"), new Microsoft.OData.Client.OperationParameter[]
			{
				new Microsoft.OData.Client.BodyOperationParameter("color", color)
			});
        }

        /// <summary>Extension method for the 'clear' member in the entity type 'OData.WorkbookChartLineFormat'.</summary>
        /// <param name="source">The source entity in the entity set.</param>
        /// <returns></returns>
        [Microsoft.OData.Client.OriginalNameAttribute("clear")]
        public static Microsoft.OData.Client.DataServiceActionQuery Clear(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookChartLineFormat> source)
        {
            // This Clear binds to a line-format query and builds the same parameterless action as
            // the chart-fill version, addressed through the line format's URI.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.clear"), new Microsoft.OData.Client.OperationParameter[0]);
        }

        /// <summary>Extension method for the 'apply' member in the entity type 'OData.WorkbookFilter'.</summary>
        /// <param name="source">The source entity in the entity set.</param>
        /// <returns></returns>
        [Microsoft.OData.Client.OriginalNameAttribute("apply")]
        public static Microsoft.OData.Client.DataServiceActionQuery Apply(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFilter> source, Sage.O365Management.Classes.OData.WorkbookFilterCriteria criteria)
        {
            // Apply takes a WorkbookFilterCriteria object rather than separate values. Every
            // criterion lives inside that one body parameter, and none of its fields are checked
            // on the client.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The criteria object is sent as the single body member named criteria.
            // ApplyDynamicFilter uses the same member name with a plain string instead.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.apply"), new Microsoft.OData.Client.OperationParameter[]
			{
				new Microsoft.OData.Client.BodyOperationParameter("criteria", criteria)
			});
        }

        /// <summary>Extension method for the 'applyBottomItemsFilter' member in the entity type 'OData.WorkbookFilter'.</summary>
        /// <param name="source">The source entity in the entity set.</param>
        /// <returns></returns>
        [Microsoft.OData.Client.OriginalNameAttribute("applyBottomItemsFilter")]
        public static Microsoft.OData.Client.DataServiceActionQuery ApplyBottomItemsFilter(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFilter> source, int count)
        {
            // count is an int with no range check. Zero, negative or very large values are
            // forwarded unchanged, and the service decides how to treat them.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // For example, count 5 produces a body with the single member count set to 5, posted
            // to the filter's URI plus /microsoft.graph.applyBottomItemsFilter.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.applyBottomItemsFilter"), new Microsoft.OData.Client.OperationParameter[]
			{
				new Microsoft.OData.Client.BodyOperationParameter("count", count)
			});
        }

        /// <summary>Extension method for the 'applyBottomPercentFilter' member in the entity type 'OData.WorkbookFilter'.</summary>
        /// <param name="source">The source entity in the entity set.</param>
        /// <returns></returns>
        [Microsoft.OData.Client.OriginalNameAttribute("applyBottomPercentFilter")]
        public static Microsoft.OData.Client.DataServiceActionQuery ApplyBottomPercentFilter(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFilter> source, int percent)
        {
            // percent is likewise an unchecked int. Values outside 0 to 100 are not clamped or
            // rejected here.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Sent as one body member named percent. This mirrors ApplyTopPercentFilter except for
            // the segment string.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.applyBottomPercentFilter"), new Microsoft.OData.Client.OperationParameter[]
			{
				new Microsoft.OData.Client.BodyOperationParameter("percent", percent)
			});
        }

        /// <summary>Extension method for the 'applyCellColorFilter' member in the entity type 'OData.WorkbookFilter'.</summary>
        /// <param name="source">The source entity in the entity set.</param>
        /// <returns></returns>
        [Microsoft.OData.Client.OriginalNameAttribute("applyCellColorFilter")]
        public static Microsoft.OData.Client.DataServiceActionQuery ApplyCellColorFilter(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFilter> source, string color)
        {
            // The color string selects cells by background colour and is passed through as given.
            // Null or an empty string reaches the service unchanged.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The member name color is shared with ApplyFontColorFilter. Only the segment literal
            // tells the two filters apart.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.applyCellColorFilter"), new Microsoft.OData.Client.OperationParameter[]
			{
				new Microsoft.OData.Client.BodyOperationParameter("color", color)
			});
        }

        /// <summary>Extension method for the 'applyCustomFilter' member in the entity type 'OData.WorkbookFilter'.</summary>
        /// <param name="source">The source entity in the entity set.</param>
        /// <returns></returns>
        [Microsoft.OData.Client.OriginalNameAttribute("applyCustomFilter")]
        public static Microsoft.OData.Client.DataServiceActionQuery ApplyCustomFilter(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFilter> source, string criteria1, string criteria2, string oper)
        {
            // All three strings are always sent, even when the caller needs only one criterion. A
            // null criteria2 or oper is still added to the body list.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The body names are criteria1, criteria2 and oper, spelled exactly as shown. The
            // parameter named oper is forwarded without interpretation.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.applyCustomFilter"), new Microsoft.OData.Client.OperationParameter[]
			{
				new Microsoft.OData.Client.BodyOperationParameter("criteria1", criteria1),
				new Microsoft.OData.Client.BodyOperationParameter("criteria2", criteria2),
				new Microsoft.OData.Client.BodyOperationParameter("oper", oper)
			});
        }

        /// <summary>Extension method for the 'applyDynamicFilter' member in the entity type 'OData.WorkbookFilter'.</summary>
        /// <param name="source">The source entity in the entity set.</param>
        /// <returns></returns>
        [Microsoft.OData.Client.OriginalNameAttribute("applyDynamicFilter")]
        public static Microsoft.OData.Client.DataServiceActionQuery ApplyDynamicFilter(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFilter> source, string criteria)
        {
            // criteria is a plain string here, unlike Apply, which takes a WorkbookFilterCriteria
            // object. No mapping between the two forms happens in this class.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // One body member named criteria, appended under microsoft.graph.applyDynamicFilter on
            // the filter's URI.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.applyDynamicFilter"), new Microsoft.OData.Client.OperationParameter[]
			{
				new Microsoft.OData.Client.BodyOperationParameter("criteria", criteria)
			});
        }

        /// <summary>Extension method for the 'applyFontColorFilter' member in the entity type 'OData.WorkbookFilter'.</summary>
        /// <param name="source">The source entity in the entity set.</param>
        /// <returns></returns>
        [Microsoft.OData.Client.OriginalNameAttribute("applyFontColorFilter")]
        public static Microsoft.OData.Client.DataServiceActionQuery ApplyFontColorFilter(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFilter> source, string color)
        {
            // Font colour filtering takes the same single string as the cell-colour variant and
            // forwards it unchanged.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Only the segment differs from ApplyCellColorFilter. Both actions send a lone color
            // member.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.applyFontColorFilter"), new Microsoft.OData.Client.OperationParameter[]
			{
				new Microsoft.OData.Client.BodyOperationParameter("color", color)
			});
        }

        /// <summary>Extension method for the 'applyIconFilter' member in the entity type 'OData.WorkbookFilter'.</summary>
        /// <param name="source">The source entity in the entity set.</param>
        /// <returns></returns>
        [Microsoft.OData.Client.OriginalNameAttribute("applyIconFilter")]
        public static Microsoft.OData.Client.DataServiceActionQuery ApplyIconFilter(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFilter> source, Sage.O365Management.Classes.OData.WorkbookIcon icon)
        {
            // icon is a WorkbookIcon object placed as a single body member. Its fields are
            // serialized by the client library, not inspected here.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Sent as the member icon under microsoft.graph.applyIconFilter.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.applyIconFilter"), new Microsoft.OData.Client.OperationParameter[]
			{
				new Microsoft.OData.Client.BodyOperationParameter("icon", icon)
			});
        }

        /// <summary>Extension method for the 'applyTopItemsFilter' member in the entity type 'OData.WorkbookFilter'.</summary>
        /// <param name="source">The source entity in the entity set.</param>
        /// <returns></returns>
        [Microsoft.OData.Client.OriginalNameAttribute("applyTopItemsFilter")]
        public static Microsoft.OData.Client.DataServiceActionQuery ApplyTopItemsFilter(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFilter> source, int count)
        {
            // As with the bottom-items filter, count is unchecked. Passing 3 sends count 3;
            // passing 0 or a negative number is forwarded as well.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Same body shape as ApplyBottomItemsFilter; the segment literal is the only
            // distinguishing value.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.applyTopItemsFilter"), new Microsoft.OData.Client.OperationParameter[]
			{
				new Microsoft.OData.Client.BodyOperationParameter("count", count)
			});
        }

        /// <summary>Extension method for the 'applyTopPercentFilter' member in the entity type 'OData.WorkbookFilter'.</summary>
        /// <param name="source">The source entity in the entity set.</param>
        /// <returns></returns>
        [Microsoft.OData.Client.OriginalNameAttribute("applyTopPercentFilter")]
        public static Microsoft.OData.Client.DataServiceActionQuery ApplyTopPercentFilter(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFilter> source, int percent)
        {
            // percent is an unchecked int, with the same handling as ApplyBottomPercentFilter.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // One body member named percent under microsoft.graph.applyTopPercentFilter.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.applyTopPercentFilter"), new Microsoft.OData.Client.OperationParameter[]
			{
				new Microsoft.OData.Client.BodyOperationParameter("percent", percent)
			});
        }

        /// <summary>Extension method for the 'applyValuesFilter' member in the entity type 'OData.WorkbookFilter'.</summary>
        /// <param name="source">The source entity in the entity set.</param>
        /// <returns></returns>
        [Microsoft.OData.Client.OriginalNameAttribute("applyValuesFilter")]
        public static Microsoft.OData.Client.DataServiceActionQuery ApplyValuesFilter(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFilter> source, Sage.O365Management.Classes.OData.Json values)
        {
            // values is a Json argument holding the accepted values. It is forwarded as one
            // member, so any list inside it is built by the caller.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The body member is named values; nothing here splits or reformats its contents.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.applyValuesFilter"), new Microsoft.OData.Client.OperationParameter[]
			{
				new Microsoft.OData.Client.BodyOperationParameter("values", values)
			});
        }

        /// <summary>Extension method for the 'clear' member in the entity type 'OData.WorkbookFilter'.</summary>
        /// <param name="source">The source entity in the entity set.</param>
        /// <returns></returns>
        [Microsoft.OData.Client.OriginalNameAttribute("clear")]
        public static Microsoft.OData.Client.DataServiceActionQuery Clear(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFilter> source)
        {
            // This is the filter overload of Clear, chosen when the receiver is a single
            // WorkbookFilter query. It removes nothing on the client; it only builds the request.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Parameterless, like the chart-fill and line-format Clear overloads.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.clear"), new Microsoft.OData.Client.OperationParameter[0]);
        }

        /// <summary>Extension method for the 'abs' member in the entity type 'OData.WorkbookFunctions'.</summary>
        /// <param name="source">The source entity in the entity set.</param>
        /// <returns></returns>
        [Microsoft.OData.Client.OriginalNameAttribute("abs")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Abs(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json number)
        {
            // Every function method below follows this pattern. The receiver is a single
            // WorkbookFunctions query, each argument is a Json value, and the result type is
            // WorkbookFunctionResult, so execution materializes one result object.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Abs sends one body member named number. Any content of that Json value is forwarded
            // as-is.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.abs"), new Microsoft.OData.Client.OperationParameter[]
			{
				new Microsoft.OData.Client.BodyOperationParameter("number", number)
			});
        }

        /// <summary>Extension method for the 'accrInt' member in the entity type 'OData.WorkbookFunctions'.</summary>
        /// <param name="source">The source entity in the entity set.</param>
        /// <returns></returns>
        [Microsoft.OData.Client.OriginalNameAttribute("accrInt")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> AccrInt(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json issue, Sage.O365Management.Classes.OData.Json firstInterest, Sage.O365Management.Classes.OData.Json settlement, Sage.O365Management.Classes.OData.Json rate, Sage.O365Management.Classes.OData.Json par, Sage.O365Management.Classes.OData.Json frequency, Sage.O365Management.Classes.OData.Json basis, Sage.O365Management.Classes.OData.Json calcMethod)
        {
            // AccrInt has eight Json arguments, all of which are always added to the body,
            // including basis and calcMethod when the caller passes null.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The member order issue, firstInterest, settlement, rate, par, frequency, basis,
            // calcMethod follows the C# parameter order. Each value is labelled by its name, so
            // reordering the array would not relabel any value.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.accrInt"), new Microsoft.OData.Client.OperationParameter[]
			{
				new Microsoft.OData.Client.BodyOperationParameter("issue", issue),
				new Microsoft.OData.Client.BodyOperationParameter("firstInterest", firstInterest),
				new Microsoft.OData.Client.BodyOperationParameter("settlement", settlement),
				new Microsoft.OData.Client.BodyOperationParameter("rate", rate),
				new Microsoft.OData.Client.BodyOperationParameter("par", par),
				new Microsoft.OData.Client.BodyOperationParameter("frequency", frequency),
				new Microsoft.OData.Client.BodyOperationParameter("basis", basis),
				new Microsoft.OData.Client.BodyOperationParameter("calcMethod", calcMethod)
			});
        }

        /// <summary>Extension method for the 'accrIntM' member in the entity type 'OData.WorkbookFunctions'.</summary>
        /// <param name="source">The source entity in the entity set.</param>
        /// <returns></returns>
        [Microsoft.OData.Client.OriginalNameAttribute("accrIntM")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> AccrIntM(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json issue, Sage.O365Management.Classes.OData.Json settlement, Sage.O365Management.Classes.OData.Json rate, Sage.O365Management.Classes.OData.Json par, Sage.O365Management.Classes.OData.Json basis)
        {
            // AccrIntM takes five of AccrInt's parameters and omits firstInterest, frequency and
            // calcMethod. Switching between the two methods means dropping or adding those
            // arguments.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The five members sent are issue, settlement, rate, par and basis, under the segment
            // microsoft.graph.accrIntM.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.accrIntM"), new Microsoft.OData.Client.OperationParameter[]
			{
				new Microsoft.OData.Client.BodyOperationParameter("issue", issue),
				new Microsoft.OData.Client.BodyOperationParameter("settlement", settlement),
				new Microsoft.OData.Client.BodyOperationParameter("rate", rate),
				new Microsoft.OData.Client.BodyOperationParameter("par", par),
				new Microsoft.OData.Client.BodyOperationParameter("basis", basis)
			});
        }

        /// <summary>Extension method for the 'acos' member in the entity type 'OData.WorkbookFunctions'.</summary>
        /// <param name="source">The source entity in the entity set.</param>
        /// <returns></returns>
        [Microsoft.OData.Client.OriginalNameAttribute("acos")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Acos(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json number)
        {
            // Acos matches Abs in shape: one Json number in, one WorkbookFunctionResult out,
            // differing only in the segment literal.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The body holds the single member number, posted to the functions URI plus
            // /microsoft.graph.acos.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.acos"), new Microsoft.OData.Client.OperationParameter[]
			{
				new Microsoft.OData.Client.BodyOperationParameter("number", number)
			});
        }

        /// <summary>Extension method for the 'acosh' member in the entity type 'OData.WorkbookFunctions'.</summary>
        /// <param name="source">The source entity in the entity set.</param>
        /// <returns></returns>
        [Microsoft.OData.Client.OriginalNameAttribute("acosh")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Acosh(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json number)
        {
            // Acosh has the same single-argument shape as the other trigonometric helpers. The
            // input is not range-checked on the client.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Sent as number under microsoft.graph.acosh.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.acosh"), new Microsoft.OData.Client.OperationParameter[]
			{
				new Microsoft.OData.Client.BodyOperationParameter("number", number)
			});
        }

        /// <summary>Extension method for the 'acot' member in the entity type 'OData.WorkbookFunctions'.</summary>
        /// <param name="source">The source entity in the entity set.</param>
        /// <returns></returns>
        [Microsoft.OData.Client.OriginalNameAttribute("acot")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Acot(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json number)
        {
            // Acot follows the same one-number pattern, with the segment microsoft.graph.acot
            // selecting the function.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.acot"), new Microsoft.OData.Client.OperationParameter[]
			{
				new Microsoft.OData.Client.BodyOperationParameter("number", number)
			});
        }

        /// <summary>Extension method for the 'acoth' member in the entity type 'OData.WorkbookFunctions'.</summary>
        /// <param name="source">The source entity in the entity set.</param>
        /// <returns></returns>
        [Microsoft.OData.Client.OriginalNameAttribute("acoth")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Acoth(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json number)
        {
            // Acoth is the last of the one-number wrappers. Like the rest, it throws
            // NotSupportedException when the source cannot be composed and otherwise builds the
            // action without contacting the service.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The result is a DataServiceActionQuerySingle of WorkbookFunctionResult whose body
            // holds just the number member.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.acoth"), new Microsoft.OData.Client.OperationParameter[]
			{
				new Microsoft.OData.Client.BodyOperationParameter("number", number)
			});
        }
    }
}

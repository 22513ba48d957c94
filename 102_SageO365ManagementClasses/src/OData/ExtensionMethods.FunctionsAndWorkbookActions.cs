/*
 * Extends OData client query objects for Excel workbook entities with methods that build requests
 * for server-side actions but do not send them. Each method takes a query that already addresses
 * one entity or a collection and checks that the query may be extended. It then appends a
 * namespace-qualified action name to the query's request URI and wraps that URI, the query's own
 * context and any named body parameters in a new action query. Methods returning
 * DataServiceActionQuerySingle<T> produce one typed value when executed, while those returning
 * DataServiceActionQuery carry no result type. Nothing reaches the service until the returned
 * object is executed, so building a request has no network cost.
 */
namespace Sage.O365Management.Classes.OData
{
    using System;
    using Microsoft.OData.Client;
    
    
    /// <summary>
    /// There are no comments for ExtensionMethods in the schema.
    /// </summary>
    public static partial class ExtensionMethods
    {
        
        /// <summary>
        /// There are no comments for MicrosoftGraphWorkbookFunctionResult in the schema.
        /// </summary>
        [OriginalNameAttribute("var_S")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Var_S(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json values)
        {
            // Every method in this class opens with this same guard. A source whose IsComposable
            // is false cannot take another URI segment, so the call fails here with
            // NotSupportedException while the query is still being built, before any action query
            // object exists.
            if ((source.IsComposable == false))
            {
                // The exception comes from the extension call itself, not from a later execution.
                // Callers that chain several of these methods therefore see the failure at the
                // point where they compose the chain.
                throw new NotSupportedException("The previous function is not composable.");
            }
            // The new query takes source.Context, so it runs through that same context and uses
            // its settings. AppendRequestUri adds "microsoft.graph.var_S" as the next path
            // segment, so a source at …/functions becomes …/functions/microsoft.graph.var_S. The
            // single Json argument travels in the body under the key "values".
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.var_S"), new BodyOperationParameter("values", values));
        }
        
        /// <summary>
        /// There are no comments for MicrosoftGraphWorkbookFunctionResult in the schema.
        /// </summary>
        [OriginalNameAttribute("vdb")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Vdb(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json cost, global::Sage.O365Management.Classes.OData.Json salvage, global::Sage.O365Management.Classes.OData.Json life, global::Sage.O365Management.Classes.OData.Json startPeriod, global::Sage.O365Management.Classes.OData.Json endPeriod, global::Sage.O365Management.Classes.OData.Json factor, global::Sage.O365Management.Classes.OData.Json noSwitch)
        {
            // The guard reads only the IsComposable property. A null source therefore fails on
            // that property access with a NullReferenceException rather than with the
            // NotSupportedException below.
            if ((source.IsComposable == false))
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // Seven Json arguments become seven body parameters, each keyed by the string literal
            // written here rather than by the C# parameter name. Renaming a C# parameter changes
            // nothing on the wire, but editing one of these literals changes what the service
            // receives.
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.vdb"), new BodyOperationParameter("cost", cost), new BodyOperationParameter("salvage", salvage), new BodyOperationParameter("life", life), new BodyOperationParameter("startPeriod", startPeriod), new BodyOperationParameter("endPeriod", endPeriod), new BodyOperationParameter("factor", factor), new BodyOperationParameter("noSwitch", noSwitch));
        }
        
        /// <summary>
        /// There are no comments for MicrosoftGraphWorkbookFunctionResult in the schema.
        /// </summary>
        [OriginalNameAttribute("weekNum")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> WeekNum(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json serialNumber, global::Sage.O365Management.Classes.OData.Json returnType)
        {
            if ((source.IsComposable == false))
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // WeekNum and Weekday build identical bodies (serialNumber and returnType). They
            // differ only in the action segment appended, so that segment string alone decides
            // which server function is invoked.
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.weekNum"), new BodyOperationParameter("serialNumber", serialNumber), new BodyOperationParameter("returnType", returnType));
        }
        
        /// <summary>
        /// There are no comments for MicrosoftGraphWorkbookFunctionResult in the schema.
        /// </summary>
        [OriginalNameAttribute("weekday")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Weekday(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json serialNumber, global::Sage.O365Management.Classes.OData.Json returnType)
        {
            if ((source.IsComposable == false))
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // Every wrapper from Var_S through Z_Test returns
            // DataServiceActionQuerySingle<WorkbookFunctionResult>. The value therefore comes back
            // in the same shape whichever function the segment names, and callers read it the same
            // way for each.
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.weekday"), new BodyOperationParameter("serialNumber", serialNumber), new BodyOperationParameter("returnType", returnType));
        }
        
        /// <summary>
        /// There are no comments for MicrosoftGraphWorkbookFunctionResult in the schema.
        /// </summary>
        [OriginalNameAttribute("weibull_Dist")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Weibull_Dist(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json x, global::Sage.O365Management.Classes.OData.Json alpha, global::Sage.O365Management.Classes.OData.Json beta, global::Sage.O365Management.Classes.OData.Json cumulative)
        {
            if ((source.IsComposable == false))
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // cumulative is typed Json like the other inputs rather than bool, so the caller
            // decides how that flag is encoded. Merge further down, by contrast, passes a real
            // bool.
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.weibull_Dist"), new BodyOperationParameter("x", x), new BodyOperationParameter("alpha", alpha), new BodyOperationParameter("beta", beta), new BodyOperationParameter("cumulative", cumulative));
        }
        
        /// <summary>
        /// There are no comments for MicrosoftGraphWorkbookFunctionResult in the schema.
        /// </summary>
        [OriginalNameAttribute("workDay")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> WorkDay(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json startDate, global::Sage.O365Management.Classes.OData.Json days, global::Sage.O365Management.Classes.OData.Json holidays)
        {
            // The guard runs before any argument is looked at. An uncomposable source is rejected
            // even when every Json argument is valid.
            if ((source.IsComposable == false))
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // holidays is handed to BodyOperationParameter like any other value, and no default is
            // supplied here. Whatever the caller passes, including a null reference, reaches the
            // parameter object unchanged.
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.workDay"), new BodyOperationParameter("startDate", startDate), new BodyOperationParameter("days", days), new BodyOperationParameter("holidays", holidays));
        }
        
        /// <summary>
        /// There are no comments for MicrosoftGraphWorkbookFunctionResult in the schema.
        /// </summary>
        [OriginalNameAttribute("workDay_Intl")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> WorkDay_Intl(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json startDate, global::Sage.O365Management.Classes.OData.Json days, global::Sage.O365Management.Classes.OData.Json weekend, global::Sage.O365Management.Classes.OData.Json holidays)
        {
            if ((source.IsComposable == false))
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // WorkDay_Intl adds "weekend" between days and holidays. The segment text matches the
            // OriginalNameAttribute value above exactly, including case and underscore, so keep
            // the two in step when editing either.
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.workDay_Intl"), new BodyOperationParameter("startDate", startDate), new BodyOperationParameter("days", days), new BodyOperationParameter("weekend", weekend), new BodyOperationParameter("holidays", holidays));
        }
        
        /// <summary>
        /// There are no comments for MicrosoftGraphWorkbookFunctionResult in the schema.
        /// </summary>
        [OriginalNameAttribute("xirr")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Xirr(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json values, global::Sage.O365Management.Classes.OData.Json dates, global::Sage.O365Management.Classes.OData.Json guess)
        {
            if ((source.IsComposable == false))
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // values, dates and guess are sent as three independent Json parameters. Nothing here
            // compares the lengths of values and dates, so any mismatch is left to the service to
            // report when the action runs.
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.xirr"), new BodyOperationParameter("values", values), new BodyOperationParameter("dates", dates), new BodyOperationParameter("guess", guess));
        }
        
        /// <summary>
        /// There are no comments for MicrosoftGraphWorkbookFunctionResult in the schema.
        /// </summary>
        [OriginalNameAttribute("xnpv")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Xnpv(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json rate, global::Sage.O365Management.Classes.OData.Json values, global::Sage.O365Management.Classes.OData.Json dates)
        {
            if ((source.IsComposable == false))
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // Xnpv takes rate first, then values and dates, while Xirr takes values, dates and
            // guess. The body is keyed by name, but callers passing positional arguments must
            // follow this signature's order.
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.xnpv"), new BodyOperationParameter("rate", rate), new BodyOperationParameter("values", values), new BodyOperationParameter("dates", dates));
        }
        
        /// <summary>
        /// There are no comments for MicrosoftGraphWorkbookFunctionResult in the schema.
        /// </summary>
        [OriginalNameAttribute("xor")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Xor(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json values)
        {
            if ((source.IsComposable == false))
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // Xor has the same shape as Var_S: one Json parameter named "values" and a
            // WorkbookFunctionResult result. Only the segment "microsoft.graph.xor" tells the two
            // requests apart.
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.xor"), new BodyOperationParameter("values", values));
        }
        
        /// <summary>
        /// There are no comments for MicrosoftGraphWorkbookFunctionResult in the schema.
        /// </summary>
        [OriginalNameAttribute("year")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Year(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json serialNumber)
        {
            if ((source.IsComposable == false))
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // Year sends a single body parameter, serialNumber, which is the same key WeekNum and
            // Weekday use for their first argument.
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.year"), new BodyOperationParameter("serialNumber", serialNumber));
        }
        
        /// <summary>
        /// There are no comments for MicrosoftGraphWorkbookFunctionResult in the schema.
        /// </summary>
        [OriginalNameAttribute("yearFrac")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> YearFrac(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json startDate, global::Sage.O365Management.Classes.OData.Json endDate, global::Sage.O365Management.Classes.OData.Json basis)
        {
            if ((source.IsComposable == false))
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // YearFrac sends startDate, endDate and basis. basis is an ordinary Json argument
            // here, so leaving it out means passing whatever value the caller chooses for it; this
            // method supplies no default.
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.yearFrac"), new BodyOperationParameter("startDate", startDate), new BodyOperationParameter("endDate", endDate), new BodyOperationParameter("basis", basis));
        }
        
        /// <summary>
        /// There are no comments for MicrosoftGraphWorkbookFunctionResult in the schema.
        /// </summary>
        [OriginalNameAttribute("yield")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Yield(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json settlement, global::Sage.O365Management.Classes.OData.Json maturity, global::Sage.O365Management.Classes.OData.Json rate, global::Sage.O365Management.Classes.OData.Json pr, global::Sage.O365Management.Classes.OData.Json redemption, global::Sage.O365Management.Classes.OData.Json frequency, global::Sage.O365Management.Classes.OData.Json basis)
        {
            // The guard behaves the same in each method. Because it runs first, an uncomposable
            // source never reaches the construction of the BodyOperationParameter list below.
            if ((source.IsComposable == false))
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // Yield sends seven parameters, one of which is keyed "pr" exactly as written. The
            // body key is that literal, so it stays "pr" on the wire whatever the C# argument is
            // called.
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.yield"), new BodyOperationParameter("settlement", settlement), new BodyOperationParameter("maturity", maturity), new BodyOperationParameter("rate", rate), new BodyOperationParameter("pr", pr), new BodyOperationParameter("redemption", redemption), new BodyOperationParameter("frequency", frequency), new BodyOperationParameter("basis", basis));
        }
        
        /// <summary>
        /// There are no comments for MicrosoftGraphWorkbookFunctionResult in the schema.
        /// </summary>
        [OriginalNameAttribute("yieldDisc")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> YieldDisc(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json settlement, global::Sage.O365Management.Classes.OData.Json maturity, global::Sage.O365Management.Classes.OData.Json pr, global::Sage.O365Management.Classes.OData.Json redemption, global::Sage.O365Management.Classes.OData.Json basis)
        {
            if ((source.IsComposable == false))
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // YieldDisc sends five of Yield's keys (settlement, maturity, pr, redemption and
            // basis) and has no rate or frequency. Calling the wrong one of the two sends a body
            // whose keys do not fit the named action.
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.yieldDisc"), new BodyOperationParameter("settlement", settlement), new BodyOperationParameter("maturity", maturity), new BodyOperationParameter("pr", pr), new BodyOperationParameter("redemption", redemption), new BodyOperationParameter("basis", basis));
        }
        
        /// <summary>
        /// There are no comments for MicrosoftGraphWorkbookFunctionResult in the schema.
        /// </summary>
        [OriginalNameAttribute("yieldMat")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> YieldMat(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json settlement, global::Sage.O365Management.Classes.OData.Json maturity, global::Sage.O365Management.Classes.OData.Json issue, global::Sage.O365Management.Classes.OData.Json rate, global::Sage.O365Management.Classes.OData.Json pr, global::Sage.O365Management.Classes.OData.Json basis)
        {
            if ((source.IsComposable == false))
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // YieldMat extends the YieldDisc key set with issue and rate and drops redemption. The
            // order written here is settlement, maturity, issue, rate, pr and basis.
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.yieldMat"), new BodyOperationParameter("settlement", settlement), new BodyOperationParameter("maturity", maturity), new BodyOperationParameter("issue", issue), new BodyOperationParameter("rate", rate), new BodyOperationParameter("pr", pr), new BodyOperationParameter("basis", basis));
        }
        
        /// <summary>
        /// There are no comments for MicrosoftGraphWorkbookFunctionResult in the schema.
        /// </summary>
        [OriginalNameAttribute("z_Test")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Z_Test(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json array, global::Sage.O365Management.Classes.OData.Json x, global::Sage.O365Management.Classes.OData.Json sigma)
        {
            if ((source.IsComposable == false))
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // Z_Test is the last function wrapper. Its keys "array", "x" and "sigma" are sent as
            // given, and "x" is the same key Weibull_Dist uses.
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.z_Test"), new BodyOperationParameter("array", array), new BodyOperationParameter("x", x), new BodyOperationParameter("sigma", sigma));
        }
        
        /// <summary>
        /// There are no comments for MicrosoftGraphWorkbookNamedItem in the schema.
        /// </summary>
        [OriginalNameAttribute("add")]
        public static DataServiceActionQuerySingle<WorkbookNamedItem> Add(this DataServiceQuery<WorkbookNamedItem> source, string name, global::Sage.O365Management.Classes.OData.Json reference, string comment)
        {
            // This Add is bound to DataServiceQuery<WorkbookNamedItem>, a collection query, so the
            // action segment follows the collection's URI rather than one item's. The signature
            // mixes types: name and comment are strings, reference is Json.
            if ((source.IsComposable == false))
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // Executing the result yields one WorkbookNamedItem, although the source addressed a
            // collection of them.
            return new DataServiceActionQuerySingle<WorkbookNamedItem>(source.Context, source.AppendRequestUri("microsoft.graph.add"), new BodyOperationParameter("name", name), new BodyOperationParameter("reference", reference), new BodyOperationParameter("comment", comment));
        }
        
        /// <summary>
        /// There are no comments for MicrosoftGraphWorkbookNamedItem in the schema.
        /// </summary>
        [OriginalNameAttribute("addFormulaLocal")]
        public static DataServiceActionQuerySingle<WorkbookNamedItem> AddFormulaLocal(this DataServiceQuery<WorkbookNamedItem> source, string name, string formula, string comment)
        {
            if ((source.IsComposable == false))
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // AddFormulaLocal mirrors Add but sends a string "formula" in place of the Json
            // "reference". The other two keys, name and comment, are unchanged.
            return new DataServiceActionQuerySingle<WorkbookNamedItem>(source.Context, source.AppendRequestUri("microsoft.graph.addFormulaLocal"), new BodyOperationParameter("name", name), new BodyOperationParameter("formula", formula), new BodyOperationParameter("comment", comment));
        }
        
        /// <summary>
        /// There are no comments for Refresh in the schema.
        /// </summary>
        [OriginalNameAttribute("refresh")]
        public static DataServiceActionQuery Refresh(this DataServiceQuerySingle<WorkbookPivotTable> source)
        {
            if ((source.IsComposable == false))
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // Refresh adds no body parameters and returns the untyped DataServiceActionQuery.
            // Executing it produces no entity, and the request consists only of the appended
            // segment.
            return new DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.refresh"));
        }
        
        /// <summary>
        /// There are no comments for RefreshAll in the schema.
        /// </summary>
        [OriginalNameAttribute("refreshAll")]
        public static DataServiceActionQuery RefreshAll(this DataServiceQuery<WorkbookPivotTable> source)
        {
            if ((source.IsComposable == false))
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // RefreshAll is bound to the collection query of pivot tables, while Refresh above is
            // bound to a single pivot table. The source type decides which extension applies.
            return new DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.refreshAll"));
        }
        
        /// <summary>
        /// There are no comments for Clear in the schema.
        /// </summary>
        [OriginalNameAttribute("clear")]
        public static DataServiceActionQuery Clear(this DataServiceQuerySingle<WorkbookRange> source, string applyTo)
        {
            // All three Clear overloads share the name and the segment "microsoft.graph.clear". C#
            // chooses among them by the source's element type, so the same call text sends
            // different bodies for WorkbookRange, WorkbookRangeFill and WorkbookTableSort.
            if ((source.IsComposable == false))
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // Only the WorkbookRange overload sends "applyTo". The fill and table-sort overloads
            // further down send no body parameters at all.
            return new DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.clear"), new BodyOperationParameter("applyTo", applyTo));
        }
        
        /// <summary>
        /// There are no comments for Delete in the schema.
        /// </summary>
        [OriginalNameAttribute("delete")]
        public static DataServiceActionQuery Delete(this DataServiceQuerySingle<WorkbookRange> source, string shift)
        {
            if ((source.IsComposable == false))
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // This Delete appends an action segment named "delete" and is executed like every
            // other action here. It does not go through the context's entity tracking. Its only
            // body parameter is "shift".
            return new DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.delete"), new BodyOperationParameter("shift", shift));
        }
        
        /// <summary>
        /// There are no comments for MicrosoftGraphWorkbookRange in the schema.
        /// </summary>
        [OriginalNameAttribute("insert")]
        public static DataServiceActionQuerySingle<WorkbookRange> Insert(this DataServiceQuerySingle<WorkbookRange> source, string shift)
        {
            if ((source.IsComposable == false))
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // Insert sends the same "shift" key as Delete but returns
            // DataServiceActionQuerySingle<WorkbookRange>. Executing it yields a range object,
            // while Delete yields nothing.
            return new DataServiceActionQuerySingle<WorkbookRange>(source.Context, source.AppendRequestUri("microsoft.graph.insert"), new BodyOperationParameter("shift", shift));
        }
        
        /// <summary>
        /// There are no comments for Merge in the schema.
        /// </summary>
        [OriginalNameAttribute("merge")]
        public static DataServiceActionQuery Merge(this DataServiceQuerySingle<WorkbookRange> source, bool across)
        {
            if ((source.IsComposable == false))
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // across is a bool boxed into BodyOperationParameter. The parameter is added whether
            // across is true or false, so the service always receives an explicit value.
            return new DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.merge"), new BodyOperationParameter("across", across));
        }
        
        /// <summary>
        /// There are no comments for Unmerge in the schema.
        /// </summary>
        [OriginalNameAttribute("unmerge")]
        public static DataServiceActionQuery Unmerge(this DataServiceQuerySingle<WorkbookRange> source)
        {
            if ((source.IsComposable == false))
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // Unmerge is Merge without a body: no parameters and no result type, only the
            // "microsoft.graph.unmerge" segment.
            return new DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.unmerge"));
        }
        
        /// <summary>
        /// There are no comments for Clear in the schema.
        /// </summary>
        [OriginalNameAttribute("clear")]
        public static DataServiceActionQuery Clear(this DataServiceQuerySingle<WorkbookRangeFill> source)
        {
            if ((source.IsComposable == false))
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // This Clear is bound to WorkbookRangeFill and takes no arguments. Unlike the
            // WorkbookRange overload, there is no "applyTo" to choose.
            return new DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.clear"));
        }
        
        /// <summary>
        /// There are no comments for AutofitColumns in the schema.
        /// </summary>
        [OriginalNameAttribute("autofitColumns")]
        public static DataServiceActionQuery AutofitColumns(this DataServiceQuerySingle<WorkbookRangeFormat> source)
        {
            if ((source.IsComposable == false))
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // AutofitColumns and AutofitRows are identical apart from their segment strings. Both
            // are bound to a single WorkbookRangeFormat and carry no body.
            return new DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.autofitColumns"));
        }

        /// <summary>
        /// There are no comments for AutofitRows in the schema.
        /// </summary>
        [OriginalNameAttribute("autofitRows")]
        public static DataServiceActionQuery AutofitRows(this DataServiceQuerySingle<WorkbookRangeFormat> source)
        {
            if ((source.IsComposable == false))
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // As with every untyped action here, executing this returns no WorkbookRangeFormat.
            // Callers wanting the new sizes must query the format afterwards.
            return new DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.autofitRows"));
        }
        
        /// <summary>
        /// There are no comments for Apply in the schema.
        /// </summary>
        [OriginalNameAttribute("apply")]
        public static DataServiceActionQuery Apply(this DataServiceQuerySingle<WorkbookRangeSort> source, System.Collections.Generic.ICollection<WorkbookSortField> fields, bool matchCase, bool hasHeaders, string orientation, string method)
        {
            if ((source.IsComposable == false))
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // fields, an ICollection<WorkbookSortField>, is sent whole as one body parameter, and
            // an empty collection is passed as is. hasHeaders and orientation appear only in this
            // range-sort overload of Apply.
            return new DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.apply"), new BodyOperationParameter("fields", fields), new BodyOperationParameter("matchCase", matchCase), new BodyOperationParameter("hasHeaders", hasHeaders), new BodyOperationParameter("orientation", orientation), new BodyOperationParameter("method", method));
        }
        
        /// <summary>
        /// There are no comments for ClearFilters in the schema.
        /// </summary>
        [OriginalNameAttribute("clearFilters")]
        public static DataServiceActionQuery ClearFilters(this DataServiceQuerySingle<WorkbookTable> source)
        {
            if ((source.IsComposable == false))
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // ClearFilters and ReapplyFilters are bound to a single WorkbookTable and carry no
            // body. They differ only in the appended segment.
            return new DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.clearFilters"));
        }
        
        /// <summary>
        /// There are no comments for MicrosoftGraphWorkbookRange in the schema.
        /// </summary>
        [OriginalNameAttribute("convertToRange")]
        public static DataServiceActionQuerySingle<WorkbookRange> ConvertToRange(this DataServiceQuerySingle<WorkbookTable> source)
        {
            if ((source.IsComposable == false))
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // ConvertToRange is bound to a WorkbookTable but returns
            // DataServiceActionQuerySingle<WorkbookRange>. The result type differs from the source
            // type, so the executed value is a range, not the table.
            return new DataServiceActionQuerySingle<WorkbookRange>(source.Context, source.AppendRequestUri("microsoft.graph.convertToRange"));
        }
        
        /// <summary>
        /// There are no comments for ReapplyFilters in the schema.
        /// </summary>
        [OriginalNameAttribute("reapplyFilters")]
        public static DataServiceActionQuery ReapplyFilters(this DataServiceQuerySingle<WorkbookTable> source)
        {
            if ((source.IsComposable == false))
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            return new DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.reapplyFilters"));
        }
        
        /// <summary>
        /// There are no comments for MicrosoftGraphWorkbookTable in the schema.
        /// </summary>
        [OriginalNameAttribute("add")]
        public static DataServiceActionQuerySingle<WorkbookTable> Add(this DataServiceQuery<WorkbookTable> source, string address, bool hasHeaders)
        {
            if ((source.IsComposable == false))
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // The table Add is bound to the collection of tables and sends a string address plus a
            // bool hasHeaders. Both parameters are added regardless of their values.
            return new DataServiceActionQuerySingle<WorkbookTable>(source.Context, source.AppendRequestUri("microsoft.graph.add"), new BodyOperationParameter("address", address), new BodyOperationParameter("hasHeaders", hasHeaders));
        }
        
        /// <summary>
        /// There are no comments for MicrosoftGraphWorkbookTableColumn in the schema.
        /// </summary>
        [OriginalNameAttribute("add")]
        public static DataServiceActionQuerySingle<WorkbookTableColumn> Add(this DataServiceQuery<WorkbookTableColumn> source, System.Nullable<int> index, global::Sage.O365Management.Classes.OData.Json values, string name)
        {
            if ((source.IsComposable == false))
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // index is Nullable<int>, and a null index is still added as a body parameter keyed
            // "index"; this code does not drop it. The column Add also sends values (Json) and
            // name (string).
            return new DataServiceActionQuerySingle<WorkbookTableColumn>(source.Context, source.AppendRequestUri("microsoft.graph.add"), new BodyOperationParameter("index", index), new BodyOperationParameter("values", values), new BodyOperationParameter("name", name));
        }
        
        /// <summary>
        /// There are no comments for MicrosoftGraphWorkbookTableRow in the schema.
        /// </summary>
        [OriginalNameAttribute("add")]
        public static DataServiceActionQuerySingle<WorkbookTableRow> Add(this DataServiceQuery<WorkbookTableRow> source, System.Nullable<int> index, global::Sage.O365Management.Classes.OData.Json values)
        {
            if ((source.IsComposable == false))
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // The row Add follows the column Add but has no "name" key. It sends only index and
            // values, and executing it yields one WorkbookTableRow.
            return new DataServiceActionQuerySingle<WorkbookTableRow>(source.Context, source.AppendRequestUri("microsoft.graph.add"), new BodyOperationParameter("index", index), new BodyOperationParameter("values", values));
        }
        
        /// <summary>
        /// There are no comments for Apply in the schema.
        /// </summary>
        [OriginalNameAttribute("apply")]
        public static DataServiceActionQuery Apply(this DataServiceQuerySingle<WorkbookTableSort> source, System.Collections.Generic.ICollection<WorkbookSortField> fields, bool matchCase, string method)
        {
            if ((source.IsComposable == false))
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // The table-sort Apply sends fields, matchCase and method. Compared with the
            // range-sort overload, it has no hasHeaders or orientation keys.
            return new DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.apply"), new BodyOperationParameter("fields", fields), new BodyOperationParameter("matchCase", matchCase), new BodyOperationParameter("method", method));
        }
        
        /// <summary>
        /// There are no comments for Clear in the schema.
        /// </summary>
        [OriginalNameAttribute("clear")]
        public static DataServiceActionQuery Clear(this DataServiceQuerySingle<WorkbookTableSort> source)
        {
            if ((source.IsComposable == false))
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // This Clear is the parameterless overload for WorkbookTableSort. It shares the
            // segment "microsoft.graph.clear" with the range and fill overloads.
            return new DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.clear"));
        }
        
        /// <summary>
        /// There are no comments for Reapply in the schema.
        /// </summary>
        [OriginalNameAttribute("reapply")]
        public static DataServiceActionQuery Reapply(this DataServiceQuerySingle<WorkbookTableSort> source)
        {
            if ((source.IsComposable == false))
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // Reapply sends no body and returns no value. It pairs with Apply and Clear on the
            // same table-sort source type.
            return new DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.reapply"));
        }
        
        /// <summary>
        /// There are no comments for MicrosoftGraphWorkbookWorksheet in the schema.
        /// </summary>
        [OriginalNameAttribute("add")]
        public static DataServiceActionQuerySingle<WorkbookWorksheet> Add(this DataServiceQuery<WorkbookWorksheet> source, string name)
        {
            if ((source.IsComposable == false))
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // The worksheet Add is bound to the worksheet collection and sends only "name".
            // Executing it yields the resulting WorkbookWorksheet.
            return new DataServiceActionQuerySingle<WorkbookWorksheet>(source.Context, source.AppendRequestUri("microsoft.graph.add"), new BodyOperationParameter("name", name));
        }
        
        /// <summary>
        /// There are no comments for Protect in the schema.
        /// </summary>
        [OriginalNameAttribute("protect")]
        public static DataServiceActionQuery Protect(this DataServiceQuerySingle<WorkbookWorksheetProtection> source, WorkbookWorksheetProtectionOptions options)
        {
            if ((source.IsComposable == false))
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // options, a WorkbookWorksheetProtectionOptions object, is passed whole as one
            // parameter keyed "options". Its individual settings are not split into separate body
            // parameters here.
            return new DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.protect"), new BodyOperationParameter("options", options));
        }
    }
}

namespace Sage.O365Management.Classes.OData {
    
    
    /// <summary>
    /// Container for extension methods which perform operations.
    /// </summary>
    public static partial class ExtensionMethods {
    
        /// <summary>
        /// There are no comments for Ispmt in the schema.
        /// </summary>
        /// <param name="source">The source query.</param><param name="rate">A JSON serialized Json object.</param><param name="per">A JSON serialized Json object.</param><param name="nper">A JSON serialized Json object.</param><param name="pv">A JSON serialized Json object.</param>
        [global::Microsoft.OData.Client.OriginalNameAttribute("ispmt")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Ispmt(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json rate, global::Sage.O365Management.Classes.OData.Json per, global::Sage.O365Management.Classes.OData.Json nper, global::Sage.O365Management.Classes.OData.Json pv) {
            // This guard runs before anything is built, so a non-composable source fails here with
            // NotSupportedException and no action query exists to execute. Further path segments
            // can only be added to a source that allows them.
            if ((source.IsComposable == false)) {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // Building this object sends nothing. The POST to the ispmt action goes out only when
            // the returned query is executed, through the same context as the source. The strings
            // "rate", "per", "nper" and "pv" become the JSON body keys and must match the
            // service's parameter names exactly. The C# parameter names are not used on the wire.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.ispmt"), new global::Microsoft.OData.Client.BodyOperationParameter("rate", rate), new global::Microsoft.OData.Client.BodyOperationParameter("per", per), new global::Microsoft.OData.Client.BodyOperationParameter("nper", nper), new global::Microsoft.OData.Client.BodyOperationParameter("pv", pv));
        }
        
        /// <summary>
        /// There are no comments for Isref in the schema.
        /// </summary>
        /// <param name="source">The source query.</param><param name="value">A JSON serialized Json object.</param>
        [global::Microsoft.OData.Client.OriginalNameAttribute("isref")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Isref(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json value) {
            // This is the same composability guard as in every method here. If it is removed, the
            // bound action is appended to a path the service will not accept as a base.
            if ((source.IsComposable == false)) {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // The segment is namespace-qualified ("microsoft.graph.isref") and case-sensitive. It
            // is appended to the source's URI, so the call is bound to that workbook functions
            // resource. There is only one body key, "value".
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.isref"), new global::Microsoft.OData.Client.BodyOperationParameter("value", value));
        }
        
        /// <summary>
        /// There are no comments for Kurt in the schema.
        /// </summary>
        /// <param name="source">The source query.</param><param name="values">A JSON serialized Json object.</param>
        [global::Microsoft.OData.Client.OriginalNameAttribute("kurt")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Kurt(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json values) {
            // This guard must stay ahead of AppendRequestUri, so that the failure is a clear local
            // exception and not a malformed request.
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The whole range or list goes in as one Json argument under the key "values". No
            // splitting or counting is done on the client. Empty or invalid input is judged only
            // by the service when the request runs.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.kurt"), new global::Microsoft.OData.Client.BodyOperationParameter("values", values));
        }
        
        /// <summary>
        /// There are no comments for Large in the schema.
        /// </summary>
        /// <param name="source">The source query.</param><param name="array">A JSON serialized Json object.</param><param name="k">A JSON serialized Json object.</param>
        [global::Microsoft.OData.Client.OriginalNameAttribute("large")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Large(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json array, global::Sage.O365Management.Classes.OData.Json k) {
            // The composability check is repeated per method because each extension can be called
            // on any DataServiceQuerySingle of WorkbookFunctions.
            if ((source.IsComposable == false)) {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // Two body parameters are sent, "array" and "k". Their order in this call does not
            // matter on the wire, because each one is named. The key spellings are what the
            // service matches.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.large"), new global::Microsoft.OData.Client.BodyOperationParameter("array", array), new global::Microsoft.OData.Client.BodyOperationParameter("k", k));
        }
        
        /// <summary>
        /// There are no comments for Lcm in the schema.
        /// </summary>
        /// <param name="source">The source query.</param><param name="values">A JSON serialized Json object.</param>
        [global::Microsoft.OData.Client.OriginalNameAttribute("lcm")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Lcm(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json values) {
            // If the source cannot be composed, this throws before any request URI is appended.
            if ((source.IsComposable == false)) {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // "values" carries every operand as a single Json payload. No numeric checks such as
            // zero or negative values happen here. The service reports any error in the returned
            // result or response.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.lcm"), new global::Microsoft.OData.Client.BodyOperationParameter("values", values));
        }
        
        /// <summary>
        /// There are no comments for Left in the schema.
        /// </summary>
        /// <param name="source">The source query.</param><param name="text">A JSON serialized Json object.</param><param name="numChars">A JSON serialized Json object.</param>
        [global::Microsoft.OData.Client.OriginalNameAttribute("left")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Left(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json text, global::Sage.O365Management.Classes.OData.Json numChars) {
            // The same precondition as above applies: the source query must be composable.
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The body key is "numChars", camel-cased as the service expects. "text" and
            // "numChars" are passed through unchanged from the caller's Json objects.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.left"), new global::Microsoft.OData.Client.BodyOperationParameter("text", text), new global::Microsoft.OData.Client.BodyOperationParameter("numChars", numChars));
        }
        
        /// <summary>
        /// There are no comments for Leftb in the schema.
        /// </summary>
        /// <param name="source">The source query.</param><param name="text">A JSON serialized Json object.</param><param name="numBytes">A JSON serialized Json object.</param>
        [global::Microsoft.OData.Client.OriginalNameAttribute("leftb")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Leftb(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json text, global::Sage.O365Management.Classes.OData.Json numBytes) {
            // This stops the call early when the preceding segment cannot take a bound action.
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The key here is "numBytes", not "numChars". Reusing the Left argument name for this
            // action would give the service a parameter it does not expect for leftb.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.leftb"), new global::Microsoft.OData.Client.BodyOperationParameter("text", text), new global::Microsoft.OData.Client.BodyOperationParameter("numBytes", numBytes));
        }
        
        /// <summary>
        /// There are no comments for Len in the schema.
        /// </summary>
        /// <param name="source">The source query.</param><param name="text">A JSON serialized Json object.</param>
        [global::Microsoft.OData.Client.OriginalNameAttribute("len")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Len(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json text) {
            // The composability guard comes before building the action URI.
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // There is a single key, "text". The result comes back as WorkbookFunctionResult only
            // once the query is executed. This method returns a deferred request.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.len"), new global::Microsoft.OData.Client.BodyOperationParameter("text", text));
        }
        
        /// <summary>
        /// There are no comments for Lenb in the schema.
        /// </summary>
        /// <param name="source">The source query.</param><param name="text">A JSON serialized Json object.</param>
        [global::Microsoft.OData.Client.OriginalNameAttribute("lenb")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Lenb(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json text) {
            // As elsewhere, a non-composable source throws NotSupportedException here.
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The action name is "microsoft.graph.lenb", and only the trailing "b" sets it apart
            // from len. A typo in this string points the request at a different function, not at
            // an error.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.lenb"), new global::Microsoft.OData.Client.BodyOperationParameter("text", text));
        }
        
        
        /// <summary>
        /// There are no comments for Ln in the schema.
        /// </summary>
        /// <param name="source">The source query.</param><param name="number">A JSON serialized Json object.</param>
        [global::Microsoft.OData.Client.OriginalNameAttribute("ln")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Ln(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json number) {
            // This guard keeps the appended segment from being built on a source that forbids
            // further composition.
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The value under "number" is sent as given. Domain checks such as zero or negative
            // input for a logarithm are left entirely to the service.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.ln"), new global::Microsoft.OData.Client.BodyOperationParameter("number", number));
        }
        
        /// <summary>
        /// There are no comments for Log in the schema.
        /// </summary>
        /// <param name="source">The source query.</param><param name="number">A JSON serialized Json object.</param><param name="base">A JSON serialized Json object.</param>
        [global::Microsoft.OData.Client.OriginalNameAttribute("log")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Log(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json number, global::Sage.O365Management.Classes.OData.Json @base) {
            // The composability check happens before the parameters are wrapped.
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The C# parameter is written @base only because base is a keyword. The wire name is
            // the plain string "base". Renaming the C# parameter has no effect on the request, but
            // changing the string does.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.log"), new global::Microsoft.OData.Client.BodyOperationParameter("number", number), new global::Microsoft.OData.Client.BodyOperationParameter("base", @base));
        }
        
        /// <summary>
        /// There are no comments for Log10 in the schema.
        /// </summary>
        /// <param name="source">The source query.</param><param name="number">A JSON serialized Json object.</param>
        [global::Microsoft.OData.Client.OriginalNameAttribute("log10")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Log10(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json number) {
            // This throws for a non-composable source, the same as the other actions.
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The digits are part of the action name ("microsoft.graph.log10"). The segment is
            // appended as written, with no escaping done here.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.log10"), new global::Microsoft.OData.Client.BodyOperationParameter("number", number));
        }
        
        /// <summary>
        /// There are no comments for LogNorm_Dist in the schema.
        /// </summary>
        /// <param name="source">The source query.</param><param name="x">A JSON serialized Json object.</param><param name="mean">A JSON serialized Json object.</param><param name="standardDev">A JSON serialized Json object.</param><param name="cumulative">A JSON serialized Json object.</param>
        [global::Microsoft.OData.Client.OriginalNameAttribute("logNorm_Dist")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> LogNorm_Dist(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json x, global::Sage.O365Management.Classes.OData.Json mean, global::Sage.O365Management.Classes.OData.Json standardDev, global::Sage.O365Management.Classes.OData.Json cumulative) {
            // A composable source is required before the bound action segment can be added.
            if ((source.IsComposable == false)) {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // The action name keeps its underscore and lower-case first letter ("logNorm_Dist"),
            // which matches the OriginalNameAttribute above. There are four named body keys: "x",
            // "mean", "standardDev" and "cumulative".
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.logNorm_Dist"), new global::Microsoft.OData.Client.BodyOperationParameter("x", x), new global::Microsoft.OData.Client.BodyOperationParameter("mean", mean), new global::Microsoft.OData.Client.BodyOperationParameter("standardDev", standardDev), new global::Microsoft.OData.Client.BodyOperationParameter("cumulative", cumulative));
        }
        
        /// <summary>
        /// There are no comments for LogNorm_Inv in the schema.
        /// </summary>
        /// <param name="source">The source query.</param><param name="probability">A JSON serialized Json object.</param><param name="mean">A JSON serialized Json object.</param><param name="standardDev">A JSON serialized Json object.</param>
        [global::Microsoft.OData.Client.OriginalNameAttribute("logNorm_Inv")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> LogNorm_Inv(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json probability, global::Sage.O365Management.Classes.OData.Json mean, global::Sage.O365Management.Classes.OData.Json standardDev) {
            // The guard fails fast with the same message text used by all the actions here.
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This sends three keys: "probability", "mean" and "standardDev". The "standardDev"
            // spelling must stay identical to the one in LogNorm_Dist, because the service matches
            // keys exactly.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.logNorm_Inv"), new global::Microsoft.OData.Client.BodyOperationParameter("probability", probability), new global::Microsoft.OData.Client.BodyOperationParameter("mean", mean), new global::Microsoft.OData.Client.BodyOperationParameter("standardDev", standardDev));
        }
        
        /// <summary>
        /// There are no comments for Lookup in the schema.
        /// </summary>
        /// <param name="source">The source query.</param><param name="lookupValue">A JSON serialized Json object.</param><param name="lookupVector">A JSON serialized Json object.</param><param name="resultVector">A JSON serialized Json object.</param>
        [global::Microsoft.OData.Client.OriginalNameAttribute("lookup")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Lookup(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json lookupValue, global::Sage.O365Management.Classes.OData.Json lookupVector, global::Sage.O365Management.Classes.OData.Json resultVector) {
            // This is the composability precondition, checked before anything is appended.
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // "lookupVector" and "resultVector" are separate keys. Each is one Json argument that
            // can hold a whole range. Any size mismatch between them is detected only by the
            // service.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.lookup"), new global::Microsoft.OData.Client.BodyOperationParameter("lookupValue", lookupValue), new global::Microsoft.OData.Client.BodyOperationParameter("lookupVector", lookupVector), new global::Microsoft.OData.Client.BodyOperationParameter("resultVector", resultVector));
        }

        /// <summary>
        /// There are no comments for Lower in the schema.
        /// </summary>
        /// <param name="source">The source query.</param><param name="text">A JSON serialized Json object.</param>
        [global::Microsoft.OData.Client.OriginalNameAttribute("lower")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Lower(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json text) {
            // A non-composable source throws here, and nothing is built.
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // There is a single key, "text". Case conversion happens on the service, so the
            // client-side culture does not change the result.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.lower"), new global::Microsoft.OData.Client.BodyOperationParameter("text", text));
        }

        /// <summary>
        /// There are no comments for Mduration in the schema.
        /// </summary>
        /// <param name="source">The source query.</param><param name="settlement">A JSON serialized Json object.</param><param name="maturity">A JSON serialized Json object.</param><param name="coupon">A JSON serialized Json object.</param><param name="yld">A JSON serialized Json object.</param><param name="frequency">A JSON serialized Json object.</param><param name="basis">A JSON serialized Json object.</param>
        [global::Microsoft.OData.Client.OriginalNameAttribute("mduration")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Mduration(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json settlement, global::Sage.O365Management.Classes.OData.Json maturity, global::Sage.O365Management.Classes.OData.Json coupon, global::Sage.O365Management.Classes.OData.Json yld, global::Sage.O365Management.Classes.OData.Json frequency, global::Sage.O365Management.Classes.OData.Json basis) {
            // The guard must run before AppendRequestUri, like in the other methods.
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Six named keys are sent, including the abbreviated "yld". That abbreviation is the
            // service's parameter name and must not be expanded to "yield" in the string.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.mduration"), new global::Microsoft.OData.Client.BodyOperationParameter("settlement", settlement), new global::Microsoft.OData.Client.BodyOperationParameter("maturity", maturity), new global::Microsoft.OData.Client.BodyOperationParameter("coupon", coupon), new global::Microsoft.OData.Client.BodyOperationParameter("yld", yld), new global::Microsoft.OData.Client.BodyOperationParameter("frequency", frequency), new global::Microsoft.OData.Client.BodyOperationParameter("basis", basis));
        }
        
        /// <summary>
        /// There are no comments for Mirr in the schema.
        /// </summary>
        /// <param name="source">The source query.</param><param name="values">A JSON serialized Json object.</param><param name="financeRate">A JSON serialized Json object.</param><param name="reinvestRate">A JSON serialized Json object.</param>
        [global::Microsoft.OData.Client.OriginalNameAttribute("mirr")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Mirr(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json values, global::Sage.O365Management.Classes.OData.Json financeRate, global::Sage.O365Management.Classes.OData.Json reinvestRate) {
            // This throws NotSupportedException when the source cannot be composed.
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The keys are "values", "financeRate" and "reinvestRate". The cash-flow list travels
            // as one Json value under "values".
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.mirr"), new global::Microsoft.OData.Client.BodyOperationParameter("values", values), new global::Microsoft.OData.Client.BodyOperationParameter("financeRate", financeRate), new global::Microsoft.OData.Client.BodyOperationParameter("reinvestRate", reinvestRate));
        }
        
        /// <summary>
        /// There are no comments for Mround in the schema.
        /// </summary>
        /// <param name="source">The source query.</param><param name="number">A JSON serialized Json object.</param><param name="multiple">A JSON serialized Json object.</param>
        [global::Microsoft.OData.Client.OriginalNameAttribute("mround")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Mround(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json number, global::Sage.O365Management.Classes.OData.Json multiple) {
            // This is the composability precondition, the same as elsewhere.
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The keys are "number" and "multiple". A zero multiple or a sign mismatch is not
            // checked here. Only the service decides the outcome.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.mround"), new global::Microsoft.OData.Client.BodyOperationParameter("number", number), new global::Microsoft.OData.Client.BodyOperationParameter("multiple", multiple));
        }
        
        /// <summary>
        /// There are no comments for Match in the schema.
        /// </summary>
        /// <param name="source">The source query.</param><param name="lookupValue">A JSON serialized Json object.</param><param name="lookupArray">A JSON serialized Json object.</param><param name="matchType">A JSON serialized Json object.</param>
        [global::Microsoft.OData.Client.OriginalNameAttribute("match")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Match(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json lookupValue, global::Sage.O365Management.Classes.OData.Json lookupArray, global::Sage.O365Management.Classes.OData.Json matchType) {
            // This stops early if the source query cannot have a bound action appended.
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // "lookupArray" is used here, whereas Lookup uses "lookupVector". The two actions name
            // their range argument differently, so the strings cannot be shared between them.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.match"), new global::Microsoft.OData.Client.BodyOperationParameter("lookupValue", lookupValue), new global::Microsoft.OData.Client.BodyOperationParameter("lookupArray", lookupArray), new global::Microsoft.OData.Client.BodyOperationParameter("matchType", matchType));
        }
        
        /// <summary>
        /// There are no comments for Max in the schema.
        /// </summary>
        /// <param name="source">The source query.</param><param name="values">A JSON serialized Json object.</param>
        [global::Microsoft.OData.Client.OriginalNameAttribute("max")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Max(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json values) {
            // A non-composable source throws before the request is formed.
            if ((source.IsComposable == false)) {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // All operands go under one "values" key. An empty set is passed through as given, and
            // its result is up to the service.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.max"), new global::Microsoft.OData.Client.BodyOperationParameter("values", values));
        }
        
        /// <summary>
        /// There are no comments for MaxA in the schema.
        /// </summary>
        /// <param name="source">The source query.</param><param name="values">A JSON serialized Json object.</param>
        [global::Microsoft.OData.Client.OriginalNameAttribute("maxA")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> MaxA(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json values) {
            // This is the same composability guard as before.
            if ((source.IsComposable == false)) {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // The capital "A" in "maxA" is part of the service's action name. Lower-casing it
            // would target a different or unknown action.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.maxA"), new global::Microsoft.OData.Client.BodyOperationParameter("values", values));
        }
        
        /// <summary>
        /// There are no comments for Median in the schema.
        /// </summary>
        /// <param name="source">The source query.</param><param name="values">A JSON serialized Json object.</param>
        [global::Microsoft.OData.Client.OriginalNameAttribute("median")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Median(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json values) {
            // The source must be composable. Otherwise NotSupportedException is thrown.
            if ((source.IsComposable == false)) {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // There is a single "values" key. Sorting and the odd or even count handling for the
            // median happen on the service.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.median"), new global::Microsoft.OData.Client.BodyOperationParameter("values", values));
        }
        
        /// <summary>
        /// There are no comments for Mid in the schema.
        /// </summary>
        /// <param name="source">The source query.</param><param name="text">A JSON serialized Json object.</param><param name="startNum">A JSON serialized Json object.</param><param name="numChars">A JSON serialized Json object.</param>
        [global::Microsoft.OData.Client.OriginalNameAttribute("mid")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Mid(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json text, global::Sage.O365Management.Classes.OData.Json startNum, global::Sage.O365Management.Classes.OData.Json numChars) {
            // The guard runs first, so no request object is created for a non-composable source.
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Three keys are sent: "text", "startNum" and "numChars". Range checks on the start
            // position are not done client-side.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.mid"), new global::Microsoft.OData.Client.BodyOperationParameter("text", text), new global::Microsoft.OData.Client.BodyOperationParameter("startNum", startNum), new global::Microsoft.OData.Client.BodyOperationParameter("numChars", numChars));
        }
        
        /// <summary>
        /// There are no comments for Midb in the schema.
        /// </summary>
        /// <param name="source">The source query.</param><param name="text">A JSON serialized Json object.</param><param name="startNum">A JSON serialized Json object.</param><param name="numBytes">A JSON serialized Json object.</param>
        [global::Microsoft.OData.Client.OriginalNameAttribute("midb")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Midb(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json text, global::Sage.O365Management.Classes.OData.Json startNum, global::Sage.O365Management.Classes.OData.Json numBytes) {
            // This throws for a non-composable source, the same as mid.
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This is the byte-based counterpart of Mid. The last key is "numBytes", not
            // "numChars", and must match the midb action.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.midb"), new global::Microsoft.OData.Client.BodyOperationParameter("text", text), new global::Microsoft.OData.Client.BodyOperationParameter("startNum", startNum), new global::Microsoft.OData.Client.BodyOperationParameter("numBytes", numBytes));
        }
        
        /// <summary>
        /// There are no comments for Min in the schema.
        /// </summary>
        /// <param name="source">The source query.</param><param name="values">A JSON serialized Json object.</param>
        [global::Microsoft.OData.Client.OriginalNameAttribute("min")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Min(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json values) {
            // This is the composability precondition for the bound action.
            if ((source.IsComposable == false)) {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // All operands are sent under "values" as one Json argument.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.min"), new global::Microsoft.OData.Client.BodyOperationParameter("values", values));
        }
        
        /// <summary>
        /// There are no comments for MinA in the schema.
        /// </summary>
        /// <param name="source">The source query.</param><param name="values">A JSON serialized Json object.</param>
        [global::Microsoft.OData.Client.OriginalNameAttribute("minA")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> MinA(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json values) {
            // A non-composable source throws before the URI is appended.
            if ((source.IsComposable == false)) {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // "minA" keeps the capital A, in the same way as maxA. The action name string is
            // case-sensitive.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.minA"), new global::Microsoft.OData.Client.BodyOperationParameter("values", values));
        }
        
        /// <summary>
        /// There are no comments for Minute in the schema.
        /// </summary>
        /// <param name="source">The source query.</param><param name="serialNumber">A JSON serialized Json object.</param>
        [global::Microsoft.OData.Client.OriginalNameAttribute("minute")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Minute(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json serialNumber) {
            // The guard must come before AppendRequestUri.
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The key "serialNumber" carries the date-time value as given. Conversion from a
            // serial number happens on the service.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.minute"), new global::Microsoft.OData.Client.BodyOperationParameter("serialNumber", serialNumber));
        }
        
        /// <summary>
        /// There are no comments for Mod in the schema.
        /// </summary>
        /// <param name="source">The source query.</param><param name="number">A JSON serialized Json object.</param><param name="divisor">A JSON serialized Json object.</param>
        [global::Microsoft.OData.Client.OriginalNameAttribute("mod")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Mod(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json number, global::Sage.O365Management.Classes.OData.Json divisor) {
            // This throws NotSupportedException if the source cannot be composed.
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The keys are "number" and "divisor". A zero divisor is not caught here. It is sent,
            // and the service's result reflects the error.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.mod"), new global::Microsoft.OData.Client.BodyOperationParameter("number", number), new global::Microsoft.OData.Client.BodyOperationParameter("divisor", divisor));
        }
        
        /// <summary>
        /// There are no comments for Month in the schema.
        /// </summary>
        /// <param name="source">The source query.</param><param name="serialNumber">A JSON serialized Json object.</param>
        [global::Microsoft.OData.Client.OriginalNameAttribute("month")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Month(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json serialNumber) {
            // This is the same composability guard as elsewhere.
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // A single "serialNumber" key is sent, the same name Minute uses.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.month"), new global::Microsoft.OData.Client.BodyOperationParameter("serialNumber", serialNumber));
        }
        
        /// <summary>
        /// There are no comments for MultiNomial in the schema.
        /// </summary>
        /// <param name="source">The source query.</param><param name="values">A JSON serialized Json object.</param>
        [global::Microsoft.OData.Client.OriginalNameAttribute("multiNomial")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> MultiNomial(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json values) {
            // A non-composable source throws here.
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The action name is "multiNomial" with a capital N, as in the service schema. All
            // operands go under "values".
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.multiNomial"), new global::Microsoft.OData.Client.BodyOperationParameter("values", values));
        }
        
        /// <summary>
        /// There are no comments for N in the schema.
        /// </summary>
        /// <param name="source">The source query.</param><param name="value">A JSON serialized Json object.</param>
        [global::Microsoft.OData.Client.OriginalNameAttribute("n")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> N(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json value) {
            // The guard runs first, the same as in the other actions.
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The action segment is the single letter "n", and it is sent with one key, "value".
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.n"), new global::Microsoft.OData.Client.BodyOperationParameter("value", value));
        }
        
        /// <summary>
        /// There are no comments for Nper in the schema.
        /// </summary>
        /// <param name="source">The source query.</param><param name="rate">A JSON serialized Json object.</param><param name="pmt">A JSON serialized Json object.</param><param name="pv">A JSON serialized Json object.</param><param name="fv">A JSON serialized Json object.</param><param name="type">A JSON serialized Json object.</param>
        [global::Microsoft.OData.Client.OriginalNameAttribute("nper")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Nper(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json rate, global::Sage.O365Management.Classes.OData.Json pmt, global::Sage.O365Management.Classes.OData.Json pv, global::Sage.O365Management.Classes.OData.Json fv, global::Sage.O365Management.Classes.OData.Json type) {
            // This throws before the five parameters are wrapped.
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Five keys are sent: "rate", "pmt", "pv", "fv" and "type". Each value is passed
            // through unchanged, so the caller decides what goes into each one.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.nper"), new global::Microsoft.OData.Client.BodyOperationParameter("rate", rate), new global::Microsoft.OData.Client.BodyOperationParameter("pmt", pmt), new global::Microsoft.OData.Client.BodyOperationParameter("pv", pv), new global::Microsoft.OData.Client.BodyOperationParameter("fv", fv), new global::Microsoft.OData.Client.BodyOperationParameter("type", type));
        }
        
        /// <summary>
        /// There are no comments for Na in the schema.
        /// </summary>
        /// <param name="source">The source query.</param>
        [global::Microsoft.OData.Client.OriginalNameAttribute("na")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Na(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source) {
            // Even this parameterless action requires a composable source.
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // No BodyOperationParameter is passed, so the action is invoked with no named
            // arguments.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.na"));
        }
        
        /// <summary>
        /// There are no comments for NegBinom_Dist in the schema.
        /// </summary>
        /// <param name="source">The source query.</param><param name="numberF">A JSON serialized Json object.</param><param name="numberS">A JSON serialized Json object.</param><param name="probabilityS">A JSON serialized Json object.</param><param name="cumulative">A JSON serialized Json object.</param>
        [global::Microsoft.OData.Client.OriginalNameAttribute("negBinom_Dist")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> NegBinom_Dist(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json numberF, global::Sage.O365Management.Classes.OData.Json numberS, global::Sage.O365Management.Classes.OData.Json probabilityS, global::Sage.O365Management.Classes.OData.Json cumulative) {
            // This is the composability check, done before building the request.
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The keys "numberF", "numberS" and "probabilityS" end in capital letters, and those
            // exact spellings are required by the service.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.negBinom_Dist"), new global::Microsoft.OData.Client.BodyOperationParameter("numberF", numberF), new global::Microsoft.OData.Client.BodyOperationParameter("numberS", numberS), new global::Microsoft.OData.Client.BodyOperationParameter("probabilityS", probabilityS), new global::Microsoft.OData.Client.BodyOperationParameter("cumulative", cumulative));
        }
        
        /// <summary>
        /// There are no comments for NetworkDays in the schema.
        /// </summary>
        /// <param name="source">The source query.</param><param name="startDate">A JSON serialized Json object.</param><param name="endDate">A JSON serialized Json object.</param><param name="holidays">A JSON serialized Json object.</param>
        [global::Microsoft.OData.Client.OriginalNameAttribute("networkDays")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> NetworkDays(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json startDate, global::Sage.O365Management.Classes.OData.Json endDate, global::Sage.O365Management.Classes.OData.Json holidays) {
            // A non-composable source throws NotSupportedException before any URI change.
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // "holidays" is sent as its own key alongside the two dates.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.networkDays"), new global::Microsoft.OData.Client.BodyOperationParameter("startDate", startDate), new global::Microsoft.OData.Client.BodyOperationParameter("endDate", endDate), new global::Microsoft.OData.Client.BodyOperationParameter("holidays", holidays));
        }
        
        /// <summary>
        /// There are no comments for NetworkDays_Intl in the schema.
        /// </summary>
        /// <param name="source">The source query.</param><param name="startDate">A JSON serialized Json object.</param><param name="endDate">A JSON serialized Json object.</param><param name="weekend">A JSON serialized Json object.</param><param name="holidays">A JSON serialized Json object.</param>
        [global::Microsoft.OData.Client.OriginalNameAttribute("networkDays_Intl")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> NetworkDays_Intl(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json startDate, global::Sage.O365Management.Classes.OData.Json endDate, global::Sage.O365Management.Classes.OData.Json weekend, global::Sage.O365Management.Classes.OData.Json holidays) {
            // This guard is the same as in NetworkDays.
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This sends the same keys as NetworkDays plus "weekend", which sits between "endDate"
            // and "holidays".
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.networkDays_Intl"), new global::Microsoft.OData.Client.BodyOperationParameter("startDate", startDate), new global::Microsoft.OData.Client.BodyOperationParameter("endDate", endDate), new global::Microsoft.OData.Client.BodyOperationParameter("weekend", weekend), new global::Microsoft.OData.Client.BodyOperationParameter("holidays", holidays));
        }
        
        /// <summary>
        /// There are no comments for Nominal in the schema.
        /// </summary>
        /// <param name="source">The source query.</param><param name="effectRate">A JSON serialized Json object.</param><param name="npery">A JSON serialized Json object.</param>
        [global::Microsoft.OData.Client.OriginalNameAttribute("nominal")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Nominal(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json effectRate, global::Sage.O365Management.Classes.OData.Json npery) {
            // The source must be composable, or this throws.
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The keys are "effectRate" and "npery". "npery" is the service's own spelling and
            // must be kept exactly as it is.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.nominal"), new global::Microsoft.OData.Client.BodyOperationParameter("effectRate", effectRate), new global::Microsoft.OData.Client.BodyOperationParameter("npery", npery));
        }
    }
}

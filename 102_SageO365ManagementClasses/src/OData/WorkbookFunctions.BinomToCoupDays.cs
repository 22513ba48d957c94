/*
 * Exposes Excel worksheet functions as Microsoft Graph OData actions bound to a tracked
 * WorkbookFunctions entity; no method computes anything locally, each builds a deferred action
 * query. Every method takes the same three steps: look up this entity's descriptor in the
 * context's entity tracker, throw if the entity is not tracked, then append a namespace-qualified
 * action segment to the entity's edit link and wrap each argument as a named body parameter. The
 * returned DataServiceActionQuerySingle holds the same context, so the request goes out only when
 * the caller executes it, and the single WorkbookFunctionResult comes from that execution. The
 * entity must therefore already be attached to, or materialized by, its context before any of
 * these methods is called.
 */
namespace Sage.O365Management.Classes.OData
{
    public partial class WorkbookFunctions : Entity
    {

        /// <summary>
        /// The attribute maps this member to the server name binom_Dist_Range, and the URL segment
        /// below repeats that name as a separate literal. Neither string is derived from the other,
        /// so renaming the action means editing both, and the C# method name has no effect on what
        /// is called.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("binom_Dist_Range")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Binom_Dist_Range(Json trials, Json probabilityS, Json numberS, Json numberS2)
        {
            // The descriptor is the context's record of this instance, and its edit link is the
            // only source of the address the action is bound to. The lookup runs on every call, so
            // an entity detached after an earlier successful call fails here on the next one.
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            // A null descriptor means Context does not track this object, for example one created
            // with new and never attached. The plain System.Exception carries nothing but its
            // message, so callers can only catch it as Exception.
            if (entityDescriptor == null) { throw new System.Exception(@"cannot find entity"); }
            // Trim('/') strips slashes from both ends of the edit link before the segment is
            // appended, so a trailing slash never doubles: an edit link of workbook/functions/
            // gives workbook/functions/microsoft.graph.binom_Dist_Range. A leading slash is
            // removed as well. EditLink is read without a null check, so a descriptor lacking one
            // ends in a NullReferenceException instead of the exception above.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.binom_Dist_Range" ,
                new Microsoft.OData.Client.BodyOperationParameter("trials", trials),
                new Microsoft.OData.Client.BodyOperationParameter("probabilityS", probabilityS),
                new Microsoft.OData.Client.BodyOperationParameter("numberS", numberS),
                new Microsoft.OData.Client.BodyOperationParameter("numberS2", numberS2));
        }

        [Microsoft.OData.Client.OriginalNameAttribute("binom_Inv")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Binom_Inv(Json trials, Json probabilityS, Json alpha)
        {
            // This lookup is repeated in each method rather than shared, so a change to how the
            // entity is located has to be made in every method here to keep them consistent.
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null) { throw new System.Exception(@"cannot find entity"); }
            // The body parameters are named trials, probabilityS and alpha, and the service
            // matches them by these quoted names, not by position. Renaming a C# parameter leaves
            // the request unchanged, while editing a quoted name changes it.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.binom_Inv" ,
                new Microsoft.OData.Client.BodyOperationParameter("trials", trials),
                new Microsoft.OData.Client.BodyOperationParameter("probabilityS", probabilityS),
                new Microsoft.OData.Client.BodyOperationParameter("alpha", alpha));
        }

        /// <summary>
        /// Bitand, Bitor and Bitxor share one two-argument shape, number1 and number2, and differ
        /// only in the action segment they append.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("bitand")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Bitand(Json number1, Json number2)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null) { throw new System.Exception(@"cannot find entity"); }
            // Arguments are forwarded without any check or conversion. Whatever Json values are
            // supplied become the request body, so a bad value goes through this method unchanged
            // and can only show up when the query is executed.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.bitand" ,
                new Microsoft.OData.Client.BodyOperationParameter("number1", number1),
                new Microsoft.OData.Client.BodyOperationParameter("number2", number2));
        }

        /// <summary>
        /// Bitlshift and Bitrshift both take number and shiftAmount. The method name is capitalized
        /// while the wire name bitlshift stays lower-case, which is why the attribute and the
        /// segment, not the method name, decide what is called.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("bitlshift")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Bitlshift(Json number, Json shiftAmount)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null) { throw new System.Exception(@"cannot find entity"); }
            // Only this string decides which server action runs. The segments bitlshift and
            // bitrshift differ by one letter, so a slip here would call the opposite shift with
            // the same arguments and still compile.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.bitlshift" ,
                new Microsoft.OData.Client.BodyOperationParameter("number", number),
                new Microsoft.OData.Client.BodyOperationParameter("shiftAmount", shiftAmount));
        }

        [Microsoft.OData.Client.OriginalNameAttribute("bitor")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Bitor(Json number1, Json number2)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null) { throw new System.Exception(@"cannot find entity"); }
            // Worked case for an entity whose edit link is workbook/functions: the address becomes
            // workbook/functions/microsoft.graph.bitor, and the body holds number1 and number2 in
            // that order.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.bitor" ,
                new Microsoft.OData.Client.BodyOperationParameter("number1", number1),
                new Microsoft.OData.Client.BodyOperationParameter("number2", number2));
        }

        [Microsoft.OData.Client.OriginalNameAttribute("bitrshift")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Bitrshift(Json number, Json shiftAmount)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null) { throw new System.Exception(@"cannot find entity"); }
            // Creating the query object does not contact the service. Each call returns a new
            // DataServiceActionQuerySingle, so calling this twice and executing both results sends
            // two requests.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.bitrshift" ,
                new Microsoft.OData.Client.BodyOperationParameter("number", number),
                new Microsoft.OData.Client.BodyOperationParameter("shiftAmount", shiftAmount));
        }

        [Microsoft.OData.Client.OriginalNameAttribute("bitxor")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Bitxor(Json number1, Json number2)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            // The tracking check runs before any query object exists, so an untracked entity fails
            // at the call site rather than later during execution.
            if (entityDescriptor == null) { throw new System.Exception(@"cannot find entity"); }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.bitxor" ,
                new Microsoft.OData.Client.BodyOperationParameter("number1", number1),
                new Microsoft.OData.Client.BodyOperationParameter("number2", number2));
        }

        /// <summary>
        /// Ceiling_Math sends number, significance and mode, while Ceiling_Precise sends only
        /// number and significance. Each listed BodyOperationParameter is added unconditionally, so
        /// mode is always present in this body.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("ceiling_Math")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Ceiling_Math(Json number, Json significance, Json mode)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null) { throw new System.Exception(@"cannot find entity"); }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.ceiling_Math" ,
                new Microsoft.OData.Client.BodyOperationParameter("number", number),
                new Microsoft.OData.Client.BodyOperationParameter("significance", significance),
                new Microsoft.OData.Client.BodyOperationParameter("mode", mode));
        }

        [Microsoft.OData.Client.OriginalNameAttribute("ceiling_Precise")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Ceiling_Precise(Json number, Json significance)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null) { throw new System.Exception(@"cannot find entity"); }
            // The segment ceiling_Precise keeps the underscore and the capital P from the
            // attribute. OData names are case-sensitive, so the string must be copied exactly.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.ceiling_Precise" ,
                new Microsoft.OData.Client.BodyOperationParameter("number", number),
                new Microsoft.OData.Client.BodyOperationParameter("significance", significance));
        }

        /// <summary>
        /// Naming the method Char does not clash with the keyword char, because C# identifiers are
        /// case-sensitive. Inside this class, however, an unqualified Char.IsDigit would bind to
        /// this method instead of System.Char and fail to compile, so such code must write
        /// System.Char.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("char")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Char(Json number)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null) { throw new System.Exception(@"cannot find entity"); }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.char" ,
                new Microsoft.OData.Client.BodyOperationParameter("number", number));
        }

        /// <summary>
        /// ChiSq_Dist is the only chi-squared method here that sends a cumulative parameter.
        /// ChiSq_Dist_RT drops it and keeps x and degFreedom.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("chiSq_Dist")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> ChiSq_Dist(Json x, Json degFreedom, Json cumulative)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null) { throw new System.Exception(@"cannot find entity"); }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.chiSq_Dist" ,
                new Microsoft.OData.Client.BodyOperationParameter("x", x),
                new Microsoft.OData.Client.BodyOperationParameter("degFreedom", degFreedom),
                new Microsoft.OData.Client.BodyOperationParameter("cumulative", cumulative));
        }

        [Microsoft.OData.Client.OriginalNameAttribute("chiSq_Dist_RT")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> ChiSq_Dist_RT(Json x, Json degFreedom)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null) { throw new System.Exception(@"cannot find entity"); }
            // The suffix _RT is part of the action name, not a separate path segment, so the
            // address ends in microsoft.graph.chiSq_Dist_RT with no slash before it.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.chiSq_Dist_RT" ,
                new Microsoft.OData.Client.BodyOperationParameter("x", x),
                new Microsoft.OData.Client.BodyOperationParameter("degFreedom", degFreedom));
        }

        /// <summary>
        /// ChiSq_Inv and ChiSq_Inv_RT take identical parameters, probability and degFreedom, so the
        /// compiler cannot catch a call to the wrong one. Only the method name and the segment
        /// string tell them apart.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("chiSq_Inv")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> ChiSq_Inv(Json probability, Json degFreedom)
        {
            // TryGetEntityDescriptor returns null for an untracked entity instead of throwing,
            // which is why the explicit check follows.
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null) { throw new System.Exception(@"cannot find entity"); }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.chiSq_Inv" ,
                new Microsoft.OData.Client.BodyOperationParameter("probability", probability),
                new Microsoft.OData.Client.BodyOperationParameter("degFreedom", degFreedom));
        }

        [Microsoft.OData.Client.OriginalNameAttribute("chiSq_Inv_RT")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> ChiSq_Inv_RT(Json probability, Json degFreedom)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null) { throw new System.Exception(@"cannot find entity"); }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.chiSq_Inv_RT" ,
                new Microsoft.OData.Client.BodyOperationParameter("probability", probability),
                new Microsoft.OData.Client.BodyOperationParameter("degFreedom", degFreedom));
        }

        /// <summary>
        /// Choose sends two body parameters, indexNum and values. The whole list of candidates
        /// travels inside the single values argument rather than as separate parameters.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("choose")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Choose(Json indexNum, Json values)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null) { throw new System.Exception(@"cannot find entity"); }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.choose" ,
                new Microsoft.OData.Client.BodyOperationParameter("indexNum", indexNum),
                new Microsoft.OData.Client.BodyOperationParameter("values", values));
        }

        /// <summary>
        /// Clean and Code each send one parameter named text, so their bodies have the same shape
        /// and differ only by the action segment.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("clean")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Clean(Json text)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null) { throw new System.Exception(@"cannot find entity"); }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.clean" ,
                new Microsoft.OData.Client.BodyOperationParameter("text", text));
        }

        [Microsoft.OData.Client.OriginalNameAttribute("code")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Code(Json text)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null) { throw new System.Exception(@"cannot find entity"); }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.code" ,
                new Microsoft.OData.Client.BodyOperationParameter("text", text));
        }

        /// <summary>
        /// Columns sends one parameter named array. The method returns the deferred query, not a
        /// number, and WorkbookFunctionResult is available only after that query is executed.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("columns")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Columns(Json array)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null) { throw new System.Exception(@"cannot find entity"); }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.columns" ,
                new Microsoft.OData.Client.BodyOperationParameter("array", array));
        }

        /// <summary>
        /// Combin and Combina share the parameter names number and numberChosen, and their segments
        /// differ only by a trailing letter. A typo in either string would switch functions without
        /// any compile error.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("combin")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Combin(Json number, Json numberChosen)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null) { throw new System.Exception(@"cannot find entity"); }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.combin" ,
                new Microsoft.OData.Client.BodyOperationParameter("number", number),
                new Microsoft.OData.Client.BodyOperationParameter("numberChosen", numberChosen));
        }

        [Microsoft.OData.Client.OriginalNameAttribute("combina")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Combina(Json number, Json numberChosen)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null) { throw new System.Exception(@"cannot find entity"); }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.combina" ,
                new Microsoft.OData.Client.BodyOperationParameter("number", number),
                new Microsoft.OData.Client.BodyOperationParameter("numberChosen", numberChosen));
        }

        /// <summary>
        /// Complex sends realNum, iNum and suffix in that order and under these exact names. The
        /// lower-case i in iNum is kept on the wire.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("complex")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Complex(Json realNum, Json iNum, Json suffix)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null) { throw new System.Exception(@"cannot find entity"); }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.complex" ,
                new Microsoft.OData.Client.BodyOperationParameter("realNum", realNum),
                new Microsoft.OData.Client.BodyOperationParameter("iNum", iNum),
                new Microsoft.OData.Client.BodyOperationParameter("suffix", suffix));
        }

        /// <summary>
        /// Concatenate takes a single values argument, as Count, CountA and CountIfs below do.
        /// However many items are involved, the caller packs them into that one Json value before
        /// the call.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("concatenate")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Concatenate(Json values)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null) { throw new System.Exception(@"cannot find entity"); }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.concatenate" ,
                new Microsoft.OData.Client.BodyOperationParameter("values", values));
        }

        /// <summary>
        /// Confidence_Norm and Confidence_T have the same three parameters, alpha, standardDev and
        /// size, and build the same body. Only the segment name selects which one the service
        /// evaluates.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("confidence_Norm")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Confidence_Norm(Json alpha, Json standardDev, Json size)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null) { throw new System.Exception(@"cannot find entity"); }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.confidence_Norm" ,
                new Microsoft.OData.Client.BodyOperationParameter("alpha", alpha),
                new Microsoft.OData.Client.BodyOperationParameter("standardDev", standardDev),
                new Microsoft.OData.Client.BodyOperationParameter("size", size));
        }

        [Microsoft.OData.Client.OriginalNameAttribute("confidence_T")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Confidence_T(Json alpha, Json standardDev, Json size)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null) { throw new System.Exception(@"cannot find entity"); }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.confidence_T" ,
                new Microsoft.OData.Client.BodyOperationParameter("alpha", alpha),
                new Microsoft.OData.Client.BodyOperationParameter("standardDev", standardDev),
                new Microsoft.OData.Client.BodyOperationParameter("size", size));
        }

        /// <summary>
        /// Inside WorkbookFunctions the simple name Convert refers to this method. Code added to
        /// this class that needs System.Convert must write it out in full, because an unqualified
        /// Convert.ToInt32 would resolve to this method group and not compile.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("convert")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Convert(Json number, Json fromUnit, Json toUnit)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null) { throw new System.Exception(@"cannot find entity"); }
            // number, fromUnit and toUnit are passed as given, and unit names are not validated
            // here, so an unknown unit goes through this method unchanged.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.convert" ,
                new Microsoft.OData.Client.BodyOperationParameter("number", number),
                new Microsoft.OData.Client.BodyOperationParameter("fromUnit", fromUnit),
                new Microsoft.OData.Client.BodyOperationParameter("toUnit", toUnit));
        }

        /// <summary>
        /// Cos, Cosh, Cot and Coth each send a single parameter named number. Their bodies are
        /// indistinguishable, and only the appended segment decides which function the service
        /// runs.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("cos")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Cos(Json number)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null) { throw new System.Exception(@"cannot find entity"); }
            // With an edit link of workbook/functions, the address is
            // workbook/functions/microsoft.graph.cos and the body has one property, number.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.cos" ,
                new Microsoft.OData.Client.BodyOperationParameter("number", number));
        }

        [Microsoft.OData.Client.OriginalNameAttribute("cosh")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Cosh(Json number)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null) { throw new System.Exception(@"cannot find entity"); }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.cosh" ,
                new Microsoft.OData.Client.BodyOperationParameter("number", number));
        }

        [Microsoft.OData.Client.OriginalNameAttribute("cot")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Cot(Json number)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null) { throw new System.Exception(@"cannot find entity"); }
            // The segments cot and coth differ only by a final h, so each quoted string must match
            // its own attribute exactly.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.cot" ,
                new Microsoft.OData.Client.BodyOperationParameter("number", number));
        }

        [Microsoft.OData.Client.OriginalNameAttribute("coth")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Coth(Json number)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null) { throw new System.Exception(@"cannot find entity"); }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.coth" ,
                new Microsoft.OData.Client.BodyOperationParameter("number", number));
        }

        /// <summary>
        /// Count and CountA post the same single values parameter. The only difference between them
        /// is the segment countA, whose capital A must be kept.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("count")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Count(Json values)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null) { throw new System.Exception(@"cannot find entity"); }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.count" ,
                new Microsoft.OData.Client.BodyOperationParameter("values", values));
        }

        [Microsoft.OData.Client.OriginalNameAttribute("countA")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> CountA(Json values)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null) { throw new System.Exception(@"cannot find entity"); }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.countA" ,
                new Microsoft.OData.Client.BodyOperationParameter("values", values));
        }

        /// <summary>
        /// CountBlank names its one parameter range rather than values, so its body key differs
        /// from Count and CountA even though each takes a single Json argument.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("countBlank")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> CountBlank(Json range)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null) { throw new System.Exception(@"cannot find entity"); }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.countBlank" ,
                new Microsoft.OData.Client.BodyOperationParameter("range", range));
        }

        /// <summary>
        /// CountIf sends two named parameters, range and criteria. CountIfs below carries
        /// everything inside one values argument, so for that method the caller arranges the range
        /// and criteria pairs within that Json value.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("countIf")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> CountIf(Json range, Json criteria)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null) { throw new System.Exception(@"cannot find entity"); }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.countIf" ,
                new Microsoft.OData.Client.BodyOperationParameter("range", range),
                new Microsoft.OData.Client.BodyOperationParameter("criteria", criteria));
        }

        [Microsoft.OData.Client.OriginalNameAttribute("countIfs")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> CountIfs(Json values)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null) { throw new System.Exception(@"cannot find entity"); }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.countIfs" ,
                new Microsoft.OData.Client.BodyOperationParameter("values", values));
        }

        /// <summary>
        /// CoupDayBs and CoupDays send the same four parameters in the same order: settlement,
        /// maturity, frequency and basis. Their bodies are identical, and only the segments
        /// coupDayBs and coupDays separate them.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("coupDayBs")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> CoupDayBs(Json settlement, Json maturity, Json frequency, Json basis)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null) { throw new System.Exception(@"cannot find entity"); }
            // All four parameters are attached on every call, including basis, because each
            // BodyOperationParameter is added without a condition.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.coupDayBs" ,
                new Microsoft.OData.Client.BodyOperationParameter("settlement", settlement),
                new Microsoft.OData.Client.BodyOperationParameter("maturity", maturity),
                new Microsoft.OData.Client.BodyOperationParameter("frequency", frequency),
                new Microsoft.OData.Client.BodyOperationParameter("basis", basis));
        }

        [Microsoft.OData.Client.OriginalNameAttribute("coupDays")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> CoupDays(Json settlement, Json maturity, Json frequency, Json basis)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null) { throw new System.Exception(@"cannot find entity"); }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.coupDays" ,
                new Microsoft.OData.Client.BodyOperationParameter("settlement", settlement),
                new Microsoft.OData.Client.BodyOperationParameter("maturity", maturity),
                new Microsoft.OData.Client.BodyOperationParameter("frequency", frequency),
                new Microsoft.OData.Client.BodyOperationParameter("basis", basis));
        }
    }
}

#pragma warning disable 108, 114, 1591

namespace Sage.O365Management.Classes.OData {
    using System;
    
    
    public partial class WorkbookFunctions : Entity {
        /// <summary>
        /// Invoke action sum
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("sum")]
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Sum(Json values) {
            // TryGetEntityDescriptor returns null when this instance is not tracked by
            // this.Context, for example one created with new and never attached or loaded through
            // that context. The descriptor is the only source of the target address used below.
            global::Microsoft.OData.Client.EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
        // Stops with a plain Exception instead of building a query with no target. Callers cannot
        // tell this case from other failures by exception type; the message text is the only
        // marker.
        if (descriptor == null) { throw new Exception("cannot find entity"); } 
            string actionUri = descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.sum";
            // Only builds the query. The one argument is sent as a body property named "values"
            // when the caller executes it, for example through GetValue or GetValueAsync, and the
            // reply is read as a single WorkbookFunctionResult.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, actionUri, new global::Microsoft.OData.Client.BodyOperationParameter("values", values));
        }
        
        /// <summary>
        /// Invoke action sumIf
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("sumIf")]
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> SumIf(Json range, Json criteria, Json sumRange) {
            global::Microsoft.OData.Client.EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
        if (descriptor == null) { throw new Exception("cannot find entity"); } 
            // The segment after the namespace matches the "sumIf" in OriginalNameAttribute.
            // Renaming the C# method does not change which action is called, but editing this
            // string does.
            string actionUri = descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.sumIf";
            // Three properties go into the request body in this order, each under its literal
            // name. The service matches these strings, not the C# argument names, so "sumRange"
            // must keep its exact casing.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, actionUri, new global::Microsoft.OData.Client.BodyOperationParameter("range", range), 
            new global::Microsoft.OData.Client.BodyOperationParameter("criteria", criteria), 
            new global::Microsoft.OData.Client.BodyOperationParameter("sumRange", sumRange));
        }
        
        /// <summary>
        /// Invoke action sumIfs
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("sumIfs")]
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> SumIfs(Json sumRange, Json values) {
            // The lookup runs again on every call instead of being cached, so each method sees
            // whatever the tracker holds at the moment it is invoked.
            global::Microsoft.OData.Client.EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
        if (descriptor == null) { throw new Exception("cannot find entity"); } 
            string actionUri = descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.sumIfs";
            // Unlike SumIf, sumRange comes first here and is one of only two body properties,
            // followed by values. Both arguments are Json, so swapping them at a call site still
            // compiles and is noticed only in the service's answer.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, actionUri, new global::Microsoft.OData.Client.BodyOperationParameter("sumRange", sumRange), 
            new global::Microsoft.OData.Client.BodyOperationParameter("values", values));
        }
        
        /// <summary>
        /// Invoke action sumSq
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("sumSq")]
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> SumSq(Json values) {
            // Because nothing is cached, an entity detached between two calls makes the second
            // call throw even though the first succeeded.
            global::Microsoft.OData.Client.EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
        if (descriptor == null) { throw new Exception("cannot find entity"); } 
            // The suffix "/microsoft.graph.sumSq" keeps the camel-case spelling from
            // OriginalNameAttribute. An edit link "svc/functions" becomes
            // "svc/functions/microsoft.graph.sumSq".
            string actionUri = descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.sumSq";
            // Sends one property named "values", the same name Sum uses; the two calls differ only
            // in the action segment of the URI.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, actionUri, new global::Microsoft.OData.Client.BodyOperationParameter("values", values));
        }
        
        /// <summary>
        /// Invoke action syd
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("syd")]
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Syd(Json cost, Json salvage, Json life, Json per) {
            global::Microsoft.OData.Client.EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
        if (descriptor == null) { throw new Exception("cannot find entity"); } 
            // With four arguments this is one of the longer calls, but the URI step is the same:
            // trimmed edit link, one slash, then the qualified name "microsoft.graph.syd".
            string actionUri = descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.syd";
            // cost, salvage, life and per are posted as four named properties in that order. All
            // share the Json type, so a positional mix-up compiles silently.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, actionUri, new global::Microsoft.OData.Client.BodyOperationParameter("cost", cost), 
            new global::Microsoft.OData.Client.BodyOperationParameter("salvage", salvage), 
            new global::Microsoft.OData.Client.BodyOperationParameter("life", life), 
            new global::Microsoft.OData.Client.BodyOperationParameter("per", per));
        }
        
        /// <summary>
        /// Invoke action t
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("t")]
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> T(Json value) {
            global::Microsoft.OData.Client.EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
        if (descriptor == null) { throw new Exception("cannot find entity"); } 
            // Appending "/microsoft.graph.t" to a trimmed edit link such as
            // "svc/workbook/functions" yields "svc/workbook/functions/microsoft.graph.t". The
            // one-letter action name is used exactly as OriginalNameAttribute gives it.
            string actionUri = descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.t";
            // One property named "value" is sent; Type below uses the same property name for its
            // single argument.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, actionUri, new global::Microsoft.OData.Client.BodyOperationParameter("value", value));
        }
        
        /// <summary>
        /// Invoke action tbillEq
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("tbillEq")]
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> TbillEq(Json settlement, Json maturity, Json discount) {
            // As in every method here, the descriptor must exist before any parameter is looked
            // at, so an untracked entity throws even if all three arguments are present.
            global::Microsoft.OData.Client.EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
        if (descriptor == null) { throw new Exception("cannot find entity"); } 
            string actionUri = descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.tbillEq";
            // settlement, maturity and discount are posted as three named body properties.
            // TbillPrice below sends the same three names to a different action, so only the URI
            // segment tells the two calls apart.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, actionUri, new global::Microsoft.OData.Client.BodyOperationParameter("settlement", settlement), 
            new global::Microsoft.OData.Client.BodyOperationParameter("maturity", maturity), 
            new global::Microsoft.OData.Client.BodyOperationParameter("discount", discount));
        }
        
        /// <summary>
        /// Invoke action tbillPrice
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("tbillPrice")]
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> TbillPrice(Json settlement, Json maturity, Json discount) {
            global::Microsoft.OData.Client.EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
        if (descriptor == null) { throw new Exception("cannot find entity"); } 
            // Shares its whole parameter list with TbillEq; the "/microsoft.graph.tbillPrice"
            // suffix is the one line that makes this call different.
            string actionUri = descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.tbillPrice";
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, actionUri, new global::Microsoft.OData.Client.BodyOperationParameter("settlement", settlement), 
            new global::Microsoft.OData.Client.BodyOperationParameter("maturity", maturity), 
            new global::Microsoft.OData.Client.BodyOperationParameter("discount", discount));
        }
        
        /// <summary>
        /// Invoke action tbillYield
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("tbillYield")]
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> TbillYield(Json settlement, Json maturity, Json pr) {
            global::Microsoft.OData.Client.EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
        if (descriptor == null) { throw new Exception("cannot find entity"); } 
            string actionUri = descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.tbillYield";
            // Replaces the third property of the tbillEq and tbillPrice calls with one named "pr";
            // settlement and maturity keep the same names and positions.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, actionUri, new global::Microsoft.OData.Client.BodyOperationParameter("settlement", settlement), 
            new global::Microsoft.OData.Client.BodyOperationParameter("maturity", maturity), 
            new global::Microsoft.OData.Client.BodyOperationParameter("pr", pr));
        }
        
        /// <summary>
        /// Invoke action t_Dist
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("t_Dist")]
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> T_Dist(Json x, Json degFreedom, Json cumulative) {
            global::Microsoft.OData.Client.EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
        if (descriptor == null) { throw new Exception("cannot find entity"); } 
            // Underscores in the action name stay as written, giving a segment such as
            // "/microsoft.graph.t_Dist"; they are not turned into dots or dashes.
            string actionUri = descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.t_Dist";
            // The body holds x, degFreedom and cumulative in that order. cumulative is passed as
            // Json like the others, so the client does no boolean check on it.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, actionUri, new global::Microsoft.OData.Client.BodyOperationParameter("x", x), 
            new global::Microsoft.OData.Client.BodyOperationParameter("degFreedom", degFreedom), 
            new global::Microsoft.OData.Client.BodyOperationParameter("cumulative", cumulative));
        }
        
        /// <summary>
        /// Invoke action t_Dist_2T
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("t_Dist_2T")]
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> T_Dist_2T(Json x, Json degFreedom) {
            global::Microsoft.OData.Client.EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
        if (descriptor == null) { throw new Exception("cannot find entity"); } 
            // The "_2T" suffix is part of the action name. Without it, this URI would target the
            // three-parameter t_Dist action while sending only two properties.
            string actionUri = descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.t_Dist_2T";
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, actionUri, new global::Microsoft.OData.Client.BodyOperationParameter("x", x), 
            new global::Microsoft.OData.Client.BodyOperationParameter("degFreedom", degFreedom));
        }
        
        /// <summary>
        /// Invoke action t_Dist_RT
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("t_Dist_RT")]
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> T_Dist_RT(Json x, Json degFreedom) {
            global::Microsoft.OData.Client.EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
        if (descriptor == null) { throw new Exception("cannot find entity"); } 
            string actionUri = descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.t_Dist_RT";
            // Sends the same two properties, x and degFreedom, as T_Dist_2T; the two calls differ
            // only in the URI suffix.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, actionUri, new global::Microsoft.OData.Client.BodyOperationParameter("x", x), 
            new global::Microsoft.OData.Client.BodyOperationParameter("degFreedom", degFreedom));
        }
        
        /// <summary>
        /// Invoke action t_Inv
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("t_Inv")]
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> T_Inv(Json probability, Json degFreedom) {
            // All methods on one instance read the same tracker entry, so every query built from
            // this object targets the same edit link.
            global::Microsoft.OData.Client.EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
        if (descriptor == null) { throw new Exception("cannot find entity"); } 
            string actionUri = descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.t_Inv";
            // The body carries probability and then degFreedom. T_Inv_2T below sends identical
            // names, so only the action segment separates the two.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, actionUri, new global::Microsoft.OData.Client.BodyOperationParameter("probability", probability), 
            new global::Microsoft.OData.Client.BodyOperationParameter("degFreedom", degFreedom));
        }
        
        /// <summary>
        /// Invoke action t_Inv_2T
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("t_Inv_2T")]
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> T_Inv_2T(Json probability, Json degFreedom) {
            global::Microsoft.OData.Client.EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
        if (descriptor == null) { throw new Exception("cannot find entity"); } 
            // Here the "_2T" suffix is again part of the action name, distinguishing this call
            // from t_Inv even though the body is the same.
            string actionUri = descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.t_Inv_2T";
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, actionUri, new global::Microsoft.OData.Client.BodyOperationParameter("probability", probability), 
            new global::Microsoft.OData.Client.BodyOperationParameter("degFreedom", degFreedom));
        }
        
        /// <summary>
        /// Invoke action tan
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("tan")]
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Tan(Json number) {
            global::Microsoft.OData.Client.EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
        if (descriptor == null) { throw new Exception("cannot find entity"); } 
            string actionUri = descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.tan";
            // One property named "number" is sent. Tanh and Unichar use the same name for their
            // single argument, so copying a body between these methods keeps the name correct.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, actionUri, new global::Microsoft.OData.Client.BodyOperationParameter("number", number));
        }
        
        /// <summary>
        /// Invoke action tanh
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("tanh")]
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Tanh(Json number) {
            // The tracker looks the entity up by this object instance. A separately built copy
            // with the same key that was never attached still gets null and throws below.
            global::Microsoft.OData.Client.EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
        if (descriptor == null) { throw new Exception("cannot find entity"); } 
            string actionUri = descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.tanh";
            // Differs from Tan only in the "tanh" segment of the URI; the body is the same single
            // "number" property.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, actionUri, new global::Microsoft.OData.Client.BodyOperationParameter("number", number));
        }
        
        /// <summary>
        /// Invoke action text
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("text")]
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Text(Json value, Json formatText) {
            global::Microsoft.OData.Client.EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
        if (descriptor == null) { throw new Exception("cannot find entity"); } 
            string actionUri = descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.text";
            // value comes before formatText in the body; both are plain Json, and no format
            // checking happens on the client.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, actionUri, new global::Microsoft.OData.Client.BodyOperationParameter("value", value), 
            new global::Microsoft.OData.Client.BodyOperationParameter("formatText", formatText));
        }
        
        /// <summary>
        /// Invoke action time
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("time")]
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Time(Json hour, Json minute, Json second) {
            global::Microsoft.OData.Client.EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
        if (descriptor == null) { throw new Exception("cannot find entity"); } 
            string actionUri = descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.time";
            // hour, minute and second are posted as three separate properties. Nothing here checks
            // or combines them, so out-of-range values reach the service unchanged.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, actionUri, new global::Microsoft.OData.Client.BodyOperationParameter("hour", hour), 
            new global::Microsoft.OData.Client.BodyOperationParameter("minute", minute), 
            new global::Microsoft.OData.Client.BodyOperationParameter("second", second));
        }
        
        /// <summary>
        /// Invoke action timevalue
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("timevalue")]
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Timevalue(Json timeText) {
            global::Microsoft.OData.Client.EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
        if (descriptor == null) { throw new Exception("cannot find entity"); } 
            // The C# method is spelled Timevalue, matching the all-lowercase "timevalue" used both
            // in OriginalNameAttribute and in this URI segment.
            string actionUri = descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.timevalue";
            // The single argument travels as "timeText", in camel case, which differs from the
            // lowercase action name.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, actionUri, new global::Microsoft.OData.Client.BodyOperationParameter("timeText", timeText));
        }
        
        /// <summary>
        /// Invoke action today
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("today")]
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Today() {
            global::Microsoft.OData.Client.EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
        // Even with no arguments this check still applies, because the URI comes from the tracked
        // entity's edit link.
        if (descriptor == null) { throw new Exception("cannot find entity"); } 
            string actionUri = descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.today";
            // No BodyOperationParameter arguments are passed, so the built query carries no
            // parameters at all.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, actionUri);
        }
        
        /// <summary>
        /// Invoke action trim
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("trim")]
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Trim(Json text) {
            global::Microsoft.OData.Client.EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
        if (descriptor == null) { throw new Exception("cannot find entity"); } 
            // Slashes are trimmed before "/microsoft.graph.trim" is appended. An edit link ending
            // in "functions//" loses both slashes, so the result ends in
            // "functions/microsoft.graph.trim" with one separator.
            string actionUri = descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.trim";
            // A single property named "text" is sent, the same name Unicode, Upper and Value use.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, actionUri, new global::Microsoft.OData.Client.BodyOperationParameter("text", text));
        }
        
        /// <summary>
        /// Invoke action trimMean
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("trimMean")]
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> TrimMean(Json array, Json percent) {
            global::Microsoft.OData.Client.EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
        if (descriptor == null) { throw new Exception("cannot find entity"); } 
            string actionUri = descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.trimMean";
            // array and percent are sent in that order as two named properties.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, actionUri, new global::Microsoft.OData.Client.BodyOperationParameter("array", array), 
            new global::Microsoft.OData.Client.BodyOperationParameter("percent", percent));
        }
        
        /// <summary>
        /// Invoke action true
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("true")]
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> True() {
            global::Microsoft.OData.Client.EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
        if (descriptor == null) { throw new Exception("cannot find entity"); } 
            // The segment becomes "microsoft.graph.true". Like Today, the C# method named True
            // takes no arguments and posts no body parameters.
            string actionUri = descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.true";
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, actionUri);
        }
        
        /// <summary>
        /// Invoke action trunc
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("trunc")]
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Trunc(Json number, Json numDigits) {
            global::Microsoft.OData.Client.EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
        if (descriptor == null) { throw new Exception("cannot find entity"); } 
            string actionUri = descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.trunc";
            // number and numDigits form the body. Usdollar also sends "number" first, but pairs it
            // with "decimals" instead.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, actionUri, new global::Microsoft.OData.Client.BodyOperationParameter("number", number), 
            new global::Microsoft.OData.Client.BodyOperationParameter("numDigits", numDigits));
        }
        
        /// <summary>
        /// Invoke action type
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("type")]
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Type(Json value) {
            global::Microsoft.OData.Client.EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
        if (descriptor == null) { throw new Exception("cannot find entity"); } 
            string actionUri = descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.type";
            // The method is named Type but its one body property is "value", so the property name
            // is not taken from the method name.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, actionUri, new global::Microsoft.OData.Client.BodyOperationParameter("value", value));
        }
        
        /// <summary>
        /// Invoke action usdollar
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("usdollar")]
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Usdollar(Json number, Json decimals) {
            global::Microsoft.OData.Client.EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
        if (descriptor == null) { throw new Exception("cannot find entity"); } 
            string actionUri = descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.usdollar";
            // number is followed by decimals. Both are Json, so their order at the call site is
            // not checked by the compiler.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, actionUri, new global::Microsoft.OData.Client.BodyOperationParameter("number", number), 
            new global::Microsoft.OData.Client.BodyOperationParameter("decimals", decimals));
        }
        
        /// <summary>
        /// Invoke action unichar
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("unichar")]
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Unichar(Json number) {
            global::Microsoft.OData.Client.EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
        if (descriptor == null) { throw new Exception("cannot find entity"); } 
            // The URI ends in "/microsoft.graph.unichar"; Unicode below differs by this segment
            // and by sending "text" instead of "number".
            string actionUri = descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.unichar";
            // One property named "number" is sent.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, actionUri, new global::Microsoft.OData.Client.BodyOperationParameter("number", number));
        }
        
        /// <summary>
        /// Invoke action unicode
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("unicode")]
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Unicode(Json text) {
            global::Microsoft.OData.Client.EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
        if (descriptor == null) { throw new Exception("cannot find entity"); } 
            string actionUri = descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.unicode";
            // One property named "text" is sent; swapping this method for Unichar would also need
            // the body property name changed.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, actionUri, new global::Microsoft.OData.Client.BodyOperationParameter("text", text));
        }
        
        /// <summary>
        /// Invoke action upper
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("upper")]
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Upper(Json text) {
            // If no descriptor exists, this throws before the "upper" segment or the text argument
            // are used.
            global::Microsoft.OData.Client.EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
        if (descriptor == null) { throw new Exception("cannot find entity"); } 
            string actionUri = descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.upper";
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, actionUri, new global::Microsoft.OData.Client.BodyOperationParameter("text", text));
        }
        
        /// <summary>
        /// Invoke action vlookup
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("vlookup")]
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Vlookup(Json lookupValue, Json tableArray, Json colIndexNum, Json rangeLookup) {
            global::Microsoft.OData.Client.EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
        if (descriptor == null) { throw new Exception("cannot find entity"); } 
            string actionUri = descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.vlookup";
            // Four properties, lookupValue, tableArray, colIndexNum and rangeLookup, are sent in
            // that order. The signature has no default values, so every call supplies all four.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, actionUri, new global::Microsoft.OData.Client.BodyOperationParameter("lookupValue", lookupValue), 
            new global::Microsoft.OData.Client.BodyOperationParameter("tableArray", tableArray), 
            new global::Microsoft.OData.Client.BodyOperationParameter("colIndexNum", colIndexNum), 
            new global::Microsoft.OData.Client.BodyOperationParameter("rangeLookup", rangeLookup));
        }
        
        /// <summary>
        /// Invoke action value
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("value")]
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Value(Json text) {
            global::Microsoft.OData.Client.EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
        if (descriptor == null) { throw new Exception("cannot find entity"); } 
            string actionUri = descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.value";
            // The method is named Value but sends its argument as "text"; the "value" name appears
            // only in the URI segment.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, actionUri, new global::Microsoft.OData.Client.BodyOperationParameter("text", text));
        }
        
        /// <summary>
        /// Invoke action varA
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("varA")]
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> VarA(Json values) {
            global::Microsoft.OData.Client.EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
        if (descriptor == null) { throw new Exception("cannot find entity"); } 
            // The segment keeps the capital letter of "varA", giving "…/microsoft.graph.varA";
            // only the suffix separates this call from VarPA, Var_P and Var_S.
            string actionUri = descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.varA";
            // One property named "values" is sent, the same single name used by the three variance
            // calls that follow.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, actionUri, new global::Microsoft.OData.Client.BodyOperationParameter("values", values));
        }
        
        /// <summary>
        /// Invoke action varPA
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("varPA")]
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> VarPA(Json values) {
            global::Microsoft.OData.Client.EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
        if (descriptor == null) { throw new Exception("cannot find entity"); } 
            string actionUri = descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.varPA";
            // The body is identical to VarA's; only the "varPA" segment differs.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, actionUri, new global::Microsoft.OData.Client.BodyOperationParameter("values", values));
        }
        
        /// <summary>
        /// Invoke action var_P
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("var_P")]
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Var_P(Json values) {
            global::Microsoft.OData.Client.EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
        if (descriptor == null) { throw new Exception("cannot find entity"); } 
            // The underscore is kept, giving "microsoft.graph.var_P", so this targets a different
            // action from VarPA despite the similar name.
            string actionUri = descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.var_P";
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, actionUri, new global::Microsoft.OData.Client.BodyOperationParameter("values", values));
        }
        
        /// <summary>
        /// Invoke action var_S
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("var_S")]
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Var_S(Json values) {
            global::Microsoft.OData.Client.EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
        if (descriptor == null) { throw new Exception("cannot find entity"); } 
            string actionUri = descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.var_S";
            // Sends the same "values" property as Var_P; the "_S" suffix is the only difference.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, actionUri, new global::Microsoft.OData.Client.BodyOperationParameter("values", values));
        }
        
        /// <summary>
        /// Invoke action vdb
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("vdb")]
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Vdb(Json cost, Json salvage, Json life, Json startPeriod, Json endPeriod, Json factor, Json noSwitch) {
            global::Microsoft.OData.Client.EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
        if (descriptor == null) { throw new Exception("cannot find entity"); } 
            // This call has the longest parameter list here, but its URI is built the same way:
            // trimmed edit link, one slash, then "microsoft.graph.vdb".
            string actionUri = descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.vdb";
            // Seven properties are posted in order: cost, salvage, life, startPeriod, endPeriod,
            // factor and noSwitch. As elsewhere, the service matches them by these literal names.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, actionUri, new global::Microsoft.OData.Client.BodyOperationParameter("cost", cost), 
            new global::Microsoft.OData.Client.BodyOperationParameter("salvage", salvage), 
            new global::Microsoft.OData.Client.BodyOperationParameter("life", life), 
            new global::Microsoft.OData.Client.BodyOperationParameter("startPeriod", startPeriod), 
            new global::Microsoft.OData.Client.BodyOperationParameter("endPeriod", endPeriod), 
            new global::Microsoft.OData.Client.BodyOperationParameter("factor", factor), 
            new global::Microsoft.OData.Client.BodyOperationParameter("noSwitch", noSwitch));
        }
        
        /// <summary>
        /// Invoke action weekNum
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("weekNum")]
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> WeekNum(Json serialNumber, Json returnType) {
            global::Microsoft.OData.Client.EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
        if (descriptor == null) { throw new Exception("cannot find entity"); } 
            // A trimmed edit link "svc/functions" yields "svc/functions/microsoft.graph.weekNum",
            // keeping the camel case from OriginalNameAttribute.
            string actionUri = descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.weekNum";
            // serialNumber is followed by returnType. Both are sent whenever the query is
            // executed; building it here sends nothing.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, actionUri, new global::Microsoft.OData.Client.BodyOperationParameter("serialNumber", serialNumber), 
            new global::Microsoft.OData.Client.BodyOperationParameter("returnType", returnType));
        }
    }
}
#pragma warning restore 108, 114, 1591

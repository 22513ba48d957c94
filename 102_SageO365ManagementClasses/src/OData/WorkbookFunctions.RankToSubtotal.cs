/*
 * Builds deferred calls to server-side workbook actions that are bound to one tracked functions
 * entity, with one public method per action. Each method follows the same path. It asks the
 * context's EntityTracker for this object's descriptor and throws a plain exception if none
 * exists. Otherwise it forms the action address from the descriptor's edit link plus a
 * namespace-qualified action segment and wraps each Json argument as a named body parameter. No
 * state lives here beyond the inherited context, and the entity must be tracked before any method
 * is called. The returned query sends nothing until it is executed, for example through GetValue,
 * which posts the collected parameters.
 */
namespace Sage.O365Management.Classes.OData
{
    using Microsoft.OData.Client;
    
    
    public partial class WorkbookFunctions : Entity
    {
        #region Actions
        /// <summary>
        /// There are no comments for microsoft.graph.rank_Eq in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("rank_Eq")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Rank_Eq(Json number, Json @ref, Json order)
        {
            // The descriptor comes from the context's change tracker, not from a stored field. So
            // the call only works on an instance the context is tracking, such as one materialized
            // by a query or attached beforehand.
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            // A null descriptor means the tracker has no entry for this object. Without this
            // check, the edit link below would be read through a null reference.
            if ((entityDescriptor == null))
            {
                // A base System.Exception carries only this message, so callers cannot catch this
                // case by a narrower type.
                throw new System.Exception("cannot find entity");
            }
            // OriginalString returns the link text as it was given to the Uri, without
            // normalization. Trimming slashes from both ends before adding the segment leaves
            // exactly one separator: "workbook/functions/" becomes
            // "workbook/functions/microsoft.graph.rank_Eq", and a leading slash is dropped as
            // well. The C# parameter @ref goes out under the key "ref" because ref is a reserved
            // word in C#. Three body parameters are queued.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, string.Concat(entityDescriptor.EditLink.OriginalString.Trim(new char[] {
                                '/'}), "/microsoft.graph.rank_Eq"), new Microsoft.OData.Client.BodyOperationParameter("number", number), new Microsoft.OData.Client.BodyOperationParameter("ref", @ref), new Microsoft.OData.Client.BodyOperationParameter("order", order));
        }
        
        /// <summary>
        /// There are no comments for microsoft.graph.rate in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("rate")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Rate(Json nper, Json pmt, Json pv, Json fv, Json type, Json guess)
        {
            // The lookup is repeated here rather than shared, so each method on its own depends on
            // the object being tracked. An instance created with new and never attached fails at
            // this point.
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            // Every action method uses the same null test and the same message, so the failure
            // looks identical whichever method was called.
            if ((entityDescriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            // Six body parameters are queued in the order nper, pmt, pv, fv, type, guess. Each
            // Json argument is passed on as given, with no null or range check on this side, so
            // any validation happens where the action is evaluated.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, string.Concat(entityDescriptor.EditLink.OriginalString.Trim(new char[] {
                                '/'}), "/microsoft.graph.rate"), new Microsoft.OData.Client.BodyOperationParameter("nper", nper), new Microsoft.OData.Client.BodyOperationParameter("pmt", pmt), new Microsoft.OData.Client.BodyOperationParameter("pv", pv), new Microsoft.OData.Client.BodyOperationParameter("fv", fv), new Microsoft.OData.Client.BodyOperationParameter("type", type), new Microsoft.OData.Client.BodyOperationParameter("guess", guess));
        }
        
        /// <summary>
        /// There are no comments for microsoft.graph.received in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("received")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Received(Json settlement, Json maturity, Json investment, Json discount, Json basis)
        {
            // This is the same tracked-entity lookup. A detached instance cannot build the address
            // because the edit link exists only on the descriptor.
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entityDescriptor == null))
            {
                // This message is shared by all the action methods, so a log entry does not show
                // which action was being built.
                throw new System.Exception("cannot find entity");
            }
            // Five parameters are sent under the keys settlement, maturity, investment, discount
            // and basis. The body keys come from these string literals, not from the C#
            // identifiers, so renaming a C# parameter leaves the request unchanged.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, string.Concat(entityDescriptor.EditLink.OriginalString.Trim(new char[] {
                                '/'}), "/microsoft.graph.received"), new Microsoft.OData.Client.BodyOperationParameter("settlement", settlement), new Microsoft.OData.Client.BodyOperationParameter("maturity", maturity), new Microsoft.OData.Client.BodyOperationParameter("investment", investment), new Microsoft.OData.Client.BodyOperationParameter("discount", discount), new Microsoft.OData.Client.BodyOperationParameter("basis", basis));
        }
        
        /// <summary>
        /// There are no comments for microsoft.graph.replace in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("replace")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Replace(Json oldText, Json startNum, Json numChars, Json newText)
        {
            // The descriptor supplies the edit link, which is the only source of the address used
            // below.
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entityDescriptor == null))
            {
                // This throw ends the method before any query object exists, so a failed lookup
                // never yields a half-built request.
                throw new System.Exception("cannot find entity");
            }
            // Four parameters are sent: oldText, startNum, numChars, newText. With an edit link of
            // "functions", the target becomes "functions/microsoft.graph.replace".
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, string.Concat(entityDescriptor.EditLink.OriginalString.Trim(new char[] {
                                '/'}), "/microsoft.graph.replace"), new Microsoft.OData.Client.BodyOperationParameter("oldText", oldText), new Microsoft.OData.Client.BodyOperationParameter("startNum", startNum), new Microsoft.OData.Client.BodyOperationParameter("numChars", numChars), new Microsoft.OData.Client.BodyOperationParameter("newText", newText));
        }
        
        /// <summary>
        /// There are no comments for microsoft.graph.replaceB in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("replaceB")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> ReplaceB(Json oldText, Json startNum, Json numBytes, Json newText)
        {
            // The lookup is repeated, and its result is used only to read the edit link.
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entityDescriptor == null))
            {
                // This throw is reached only when the tracker returned no descriptor for this
                // instance.
                throw new System.Exception("cannot find entity");
            }
            // This differs from Replace only in the segment "replaceB" and the third key
            // "numBytes". The segment text repeats the OriginalNameAttribute value, and the two
            // strings must be changed together or the declared name and the called address will
            // disagree.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, string.Concat(entityDescriptor.EditLink.OriginalString.Trim(new char[] {
                                '/'}), "/microsoft.graph.replaceB"), new Microsoft.OData.Client.BodyOperationParameter("oldText", oldText), new Microsoft.OData.Client.BodyOperationParameter("startNum", startNum), new Microsoft.OData.Client.BodyOperationParameter("numBytes", numBytes), new Microsoft.OData.Client.BodyOperationParameter("newText", newText));
        }
        
        /// <summary>
        /// There are no comments for microsoft.graph.rept in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("rept")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Rept(Json text, Json numberTimes)
        {
            // The descriptor must exist before the address is built, which is the same
            // precondition as every other action here.
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entityDescriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, string.Concat(entityDescriptor.EditLink.OriginalString.Trim(new char[] {
                                '/'}), "/microsoft.graph.rept"), new Microsoft.OData.Client.BodyOperationParameter("text", text), new Microsoft.OData.Client.BodyOperationParameter("numberTimes", numberTimes));
        }
        
        /// <summary>
        /// There are no comments for microsoft.graph.right in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("right")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Right(Json text, Json numChars)
        {
            // A tracked instance is required. For an untracked one the tracker returns null rather
            // than throwing.
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entityDescriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, string.Concat(entityDescriptor.EditLink.OriginalString.Trim(new char[] {
                                '/'}), "/microsoft.graph.right"), new Microsoft.OData.Client.BodyOperationParameter("text", text), new Microsoft.OData.Client.BodyOperationParameter("numChars", numChars));
        }
        
        /// <summary>
        /// There are no comments for microsoft.graph.rightb in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("rightb")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Rightb(Json text, Json numBytes)
        {
            // The lookup runs on every call, so detaching the entity between two calls makes the
            // second call fail here.
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entityDescriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            // The segment is all lowercase ("rightb"), while the method name capitalizes the first
            // letter. The string in the segment is what reaches the server, and it matches the
            // attribute value exactly. The second key is numBytes, not numChars as in Right.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, string.Concat(entityDescriptor.EditLink.OriginalString.Trim(new char[] {
                                '/'}), "/microsoft.graph.rightb"), new Microsoft.OData.Client.BodyOperationParameter("text", text), new Microsoft.OData.Client.BodyOperationParameter("numBytes", numBytes));
        }
        
        /// <summary>
        /// There are no comments for microsoft.graph.roman in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("roman")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Roman(Json number, Json form)
        {
            // The descriptor is fetched fresh on each call, so a changed edit link on the tracked
            // entity is picked up.
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entityDescriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, string.Concat(entityDescriptor.EditLink.OriginalString.Trim(new char[] {
                                '/'}), "/microsoft.graph.roman"), new Microsoft.OData.Client.BodyOperationParameter("number", number), new Microsoft.OData.Client.BodyOperationParameter("form", form));
        }
        
        /// <summary>
        /// There are no comments for microsoft.graph.round in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("round")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Round(Json number, Json numDigits)
        {
            // This uses the same tracked-entity precondition.
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entityDescriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            // Round, RoundDown and RoundUp send the same two keys, number and numDigits, and
            // differ only in the segment text. A mistyped segment would quietly call a different
            // action with identical arguments.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, string.Concat(entityDescriptor.EditLink.OriginalString.Trim(new char[] {
                                '/'}), "/microsoft.graph.round"), new Microsoft.OData.Client.BodyOperationParameter("number", number), new Microsoft.OData.Client.BodyOperationParameter("numDigits", numDigits));
        }
        
        /// <summary>
        /// There are no comments for microsoft.graph.roundDown in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("roundDown")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> RoundDown(Json number, Json numDigits)
        {
            // This is the same lookup as in Round.
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entityDescriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            // Only the segment "roundDown" separates this request from the one built by Round. The
            // body keys are identical.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, string.Concat(entityDescriptor.EditLink.OriginalString.Trim(new char[] {
                                '/'}), "/microsoft.graph.roundDown"), new Microsoft.OData.Client.BodyOperationParameter("number", number), new Microsoft.OData.Client.BodyOperationParameter("numDigits", numDigits));
        }
        
        /// <summary>
        /// There are no comments for microsoft.graph.roundUp in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("roundUp")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> RoundUp(Json number, Json numDigits)
        {
            // This is the same lookup as in Round.
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entityDescriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            // The segment is "roundUp", and the body again carries number and numDigits.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, string.Concat(entityDescriptor.EditLink.OriginalString.Trim(new char[] {
                                '/'}), "/microsoft.graph.roundUp"), new Microsoft.OData.Client.BodyOperationParameter("number", number), new Microsoft.OData.Client.BodyOperationParameter("numDigits", numDigits));
        }
        
        /// <summary>
        /// There are no comments for microsoft.graph.rows in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("rows")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Rows(Json array)
        {
            // The descriptor lookup runs before the single argument is wrapped.
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entityDescriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            // One key, array, is sent, so the body holds a single named parameter.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, string.Concat(entityDescriptor.EditLink.OriginalString.Trim(new char[] {
                                '/'}), "/microsoft.graph.rows"), new Microsoft.OData.Client.BodyOperationParameter("array", array));
        }
        
        /// <summary>
        /// There are no comments for microsoft.graph.rri in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("rri")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Rri(Json nper, Json pv, Json fv)
        {
            // The lookup is repeated because no descriptor is cached on the instance.
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entityDescriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, string.Concat(entityDescriptor.EditLink.OriginalString.Trim(new char[] {
                                '/'}), "/microsoft.graph.rri"), new Microsoft.OData.Client.BodyOperationParameter("nper", nper), new Microsoft.OData.Client.BodyOperationParameter("pv", pv), new Microsoft.OData.Client.BodyOperationParameter("fv", fv));
        }
        
        /// <summary>
        /// There are no comments for microsoft.graph.sec in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("sec")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Sec(Json number)
        {
            // This requires the entity to be tracked, like every method here.
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entityDescriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            // A single key, number, is sent. Sec, Sech, Sign, Sin, Sinh, Sqrt and SqrtPi build the
            // same body shape and differ only by segment.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, string.Concat(entityDescriptor.EditLink.OriginalString.Trim(new char[] {
                                '/'}), "/microsoft.graph.sec"), new Microsoft.OData.Client.BodyOperationParameter("number", number));
        }
        
        /// <summary>
        /// There are no comments for microsoft.graph.sech in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("sech")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Sech(Json number)
        {
            // This is the same lookup as in Sec.
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entityDescriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            // The segment is "sech". The body is identical to the one Sec builds.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, string.Concat(entityDescriptor.EditLink.OriginalString.Trim(new char[] {
                                '/'}), "/microsoft.graph.sech"), new Microsoft.OData.Client.BodyOperationParameter("number", number));
        }
        
        /// <summary>
        /// There are no comments for microsoft.graph.second in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("second")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Second(Json serialNumber)
        {
            // This uses the same tracked-entity precondition.
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entityDescriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            // The only key is serialNumber, which is a different name from the "number" used by
            // the single-argument math actions.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, string.Concat(entityDescriptor.EditLink.OriginalString.Trim(new char[] {
                                '/'}), "/microsoft.graph.second"), new Microsoft.OData.Client.BodyOperationParameter("serialNumber", serialNumber));
        }
        
        /// <summary>
        /// There are no comments for microsoft.graph.seriesSum in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("seriesSum")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> SeriesSum(Json x, Json n, Json m, Json coefficients)
        {
            // The descriptor lookup precedes parameter wrapping. An untracked instance throws
            // before any argument is touched.
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entityDescriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, string.Concat(entityDescriptor.EditLink.OriginalString.Trim(new char[] {
                                '/'}), "/microsoft.graph.seriesSum"), new Microsoft.OData.Client.BodyOperationParameter("x", x), new Microsoft.OData.Client.BodyOperationParameter("n", n), new Microsoft.OData.Client.BodyOperationParameter("m", m), new Microsoft.OData.Client.BodyOperationParameter("coefficients", coefficients));
        }
        
        /// <summary>
        /// There are no comments for microsoft.graph.sheet in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("sheet")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Sheet(Json value)
        {
            // This is the same lookup, and it fails for an untracked instance.
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entityDescriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            // One key, value, is sent to the "sheet" segment.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, string.Concat(entityDescriptor.EditLink.OriginalString.Trim(new char[] {
                                '/'}), "/microsoft.graph.sheet"), new Microsoft.OData.Client.BodyOperationParameter("value", value));
        }
        
        /// <summary>
        /// There are no comments for microsoft.graph.sheets in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("sheets")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Sheets(Json reference)
        {
            // This is the same lookup as in Sheet.
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entityDescriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            // One key is sent, but it is named reference rather than value as in Sheet. The
            // segment is "sheets".
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, string.Concat(entityDescriptor.EditLink.OriginalString.Trim(new char[] {
                                '/'}), "/microsoft.graph.sheets"), new Microsoft.OData.Client.BodyOperationParameter("reference", reference));
        }
        
        /// <summary>
        /// There are no comments for microsoft.graph.sign in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("sign")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Sign(Json number)
        {
            // This is the same tracked-entity lookup.
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entityDescriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            // The number key is sent to the "sign" segment.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, string.Concat(entityDescriptor.EditLink.OriginalString.Trim(new char[] {
                                '/'}), "/microsoft.graph.sign"), new Microsoft.OData.Client.BodyOperationParameter("number", number));
        }
        
        /// <summary>
        /// There are no comments for microsoft.graph.sin in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("sin")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Sin(Json number)
        {
            // This is the same tracked-entity lookup.
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entityDescriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            // The number key is sent to the "sin" segment.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, string.Concat(entityDescriptor.EditLink.OriginalString.Trim(new char[] {
                                '/'}), "/microsoft.graph.sin"), new Microsoft.OData.Client.BodyOperationParameter("number", number));
        }
        
        /// <summary>
        /// There are no comments for microsoft.graph.sinh in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("sinh")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Sinh(Json number)
        {
            // This is the same tracked-entity lookup.
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entityDescriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            // The number key is sent to the "sinh" segment.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, string.Concat(entityDescriptor.EditLink.OriginalString.Trim(new char[] {
                                '/'}), "/microsoft.graph.sinh"), new Microsoft.OData.Client.BodyOperationParameter("number", number));
        }
        
        /// <summary>
        /// There are no comments for microsoft.graph.skew in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("skew")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Skew(Json values)
        {
            // The descriptor lookup runs before the values argument is wrapped.
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entityDescriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            // One key, values, is sent to "skew". The same key is used by Skew_p and the four
            // StDev methods.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, string.Concat(entityDescriptor.EditLink.OriginalString.Trim(new char[] {
                                '/'}), "/microsoft.graph.skew"), new Microsoft.OData.Client.BodyOperationParameter("values", values));
        }
        
        /// <summary>
        /// There are no comments for microsoft.graph.skew_p in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("skew_p")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Skew_p(Json values)
        {
            // This is the same lookup as in Skew.
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entityDescriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            // The underscore in "skew_p" is kept in the segment exactly as in the attribute. Only
            // the segment separates this request from Skew.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, string.Concat(entityDescriptor.EditLink.OriginalString.Trim(new char[] {
                                '/'}), "/microsoft.graph.skew_p"), new Microsoft.OData.Client.BodyOperationParameter("values", values));
        }
        
        /// <summary>
        /// There are no comments for microsoft.graph.sln in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("sln")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Sln(Json cost, Json salvage, Json life)
        {
            // This requires a tracked instance before the address can be formed.
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entityDescriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, string.Concat(entityDescriptor.EditLink.OriginalString.Trim(new char[] {
                                '/'}), "/microsoft.graph.sln"), new Microsoft.OData.Client.BodyOperationParameter("cost", cost), new Microsoft.OData.Client.BodyOperationParameter("salvage", salvage), new Microsoft.OData.Client.BodyOperationParameter("life", life));
        }
        
        /// <summary>
        /// There are no comments for microsoft.graph.small in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("small")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Small(Json array, Json k)
        {
            // This is the same tracked-entity lookup.
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entityDescriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, string.Concat(entityDescriptor.EditLink.OriginalString.Trim(new char[] {
                                '/'}), "/microsoft.graph.small"), new Microsoft.OData.Client.BodyOperationParameter("array", array), new Microsoft.OData.Client.BodyOperationParameter("k", k));
        }
        
        /// <summary>
        /// There are no comments for microsoft.graph.sqrt in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("sqrt")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Sqrt(Json number)
        {
            // This is the same tracked-entity lookup.
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entityDescriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            // The number key is sent to the "sqrt" segment.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, string.Concat(entityDescriptor.EditLink.OriginalString.Trim(new char[] {
                                '/'}), "/microsoft.graph.sqrt"), new Microsoft.OData.Client.BodyOperationParameter("number", number));
        }
        
        /// <summary>
        /// There are no comments for microsoft.graph.sqrtPi in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("sqrtPi")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> SqrtPi(Json number)
        {
            // This is the same lookup as in Sqrt.
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entityDescriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            // The number key is sent to "sqrtPi". The body matches Sqrt exactly, so only the
            // segment decides which action runs.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, string.Concat(entityDescriptor.EditLink.OriginalString.Trim(new char[] {
                                '/'}), "/microsoft.graph.sqrtPi"), new Microsoft.OData.Client.BodyOperationParameter("number", number));
        }
        
        /// <summary>
        /// There are no comments for microsoft.graph.stDevA in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("stDevA")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> StDevA(Json values)
        {
            // The descriptor lookup runs before wrapping the values argument.
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entityDescriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            // The values key is sent to "stDevA". StDevA, StDevPA, StDev_P and StDev_S differ only
            // in this segment string.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, string.Concat(entityDescriptor.EditLink.OriginalString.Trim(new char[] {
                                '/'}), "/microsoft.graph.stDevA"), new Microsoft.OData.Client.BodyOperationParameter("values", values));
        }
        
        /// <summary>
        /// There are no comments for microsoft.graph.stDevPA in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("stDevPA")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> StDevPA(Json values)
        {
            // This is the same lookup as in StDevA.
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entityDescriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            // The segment is "stDevPA", and the body carries the same values key.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, string.Concat(entityDescriptor.EditLink.OriginalString.Trim(new char[] {
                                '/'}), "/microsoft.graph.stDevPA"), new Microsoft.OData.Client.BodyOperationParameter("values", values));
        }
        
        /// <summary>
        /// There are no comments for microsoft.graph.stDev_P in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("stDev_P")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> StDev_P(Json values)
        {
            // This is the same lookup as in StDevA.
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entityDescriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            // The segment "stDev_P" keeps its underscore and capital P. The body is the same
            // single values key.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, string.Concat(entityDescriptor.EditLink.OriginalString.Trim(new char[] {
                                '/'}), "/microsoft.graph.stDev_P"), new Microsoft.OData.Client.BodyOperationParameter("values", values));
        }
        
        /// <summary>
        /// There are no comments for microsoft.graph.stDev_S in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("stDev_S")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> StDev_S(Json values)
        {
            // This is the same lookup as in StDevA.
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entityDescriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            // The segment is "stDev_S", and the body carries the single values key.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, string.Concat(entityDescriptor.EditLink.OriginalString.Trim(new char[] {
                                '/'}), "/microsoft.graph.stDev_S"), new Microsoft.OData.Client.BodyOperationParameter("values", values));
        }
        
        /// <summary>
        /// There are no comments for microsoft.graph.standardize in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("standardize")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Standardize(Json x, Json mean, Json standardDev)
        {
            // This requires a tracked instance, and the lookup happens on each call.
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entityDescriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, string.Concat(entityDescriptor.EditLink.OriginalString.Trim(new char[] {
                                '/'}), "/microsoft.graph.standardize"), new Microsoft.OData.Client.BodyOperationParameter("x", x), new Microsoft.OData.Client.BodyOperationParameter("mean", mean), new Microsoft.OData.Client.BodyOperationParameter("standardDev", standardDev));
        }
        
        /// <summary>
        /// There are no comments for microsoft.graph.substitute in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("substitute")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Substitute(Json text, Json oldText, Json newText, Json instanceNum)
        {
            // This is the same tracked-entity lookup.
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entityDescriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            // The keys are text, oldText, newText and instanceNum. The key set and order differ
            // from Replace, which has no text or instanceNum and puts startNum and numChars
            // between oldText and newText, so the two cannot share argument-building code.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, string.Concat(entityDescriptor.EditLink.OriginalString.Trim(new char[] {
                                '/'}), "/microsoft.graph.substitute"), new Microsoft.OData.Client.BodyOperationParameter("text", text), new Microsoft.OData.Client.BodyOperationParameter("oldText", oldText), new Microsoft.OData.Client.BodyOperationParameter("newText", newText), new Microsoft.OData.Client.BodyOperationParameter("instanceNum", instanceNum));
        }
        
        /// <summary>
        /// There are no comments for microsoft.graph.subtotal in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("subtotal")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Subtotal(Json functionNum, Json values)
        {
            // This is the final use of the same lookup. An untracked instance throws here just as
            // in every other action.
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entityDescriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            // The keys functionNum and values are sent. With an edit link of "functions/", the
            // target is "functions/microsoft.graph.subtotal" after trimming.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, string.Concat(entityDescriptor.EditLink.OriginalString.Trim(new char[] {
                                '/'}), "/microsoft.graph.subtotal"), new Microsoft.OData.Client.BodyOperationParameter("functionNum", functionNum), new Microsoft.OData.Client.BodyOperationParameter("values", values));
        }
        #endregion
    }
}

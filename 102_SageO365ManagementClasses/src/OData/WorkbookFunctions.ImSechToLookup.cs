/*
 * Builds OData action calls against a workbook-functions entity that its context already tracks.
 * Each public method looks up the entity's descriptor in the context's tracker and takes its edit
 * link. It strips slashes from both ends of that link and appends "/microsoft.graph." plus the
 * action name to form the target URI. The method's arguments become named body parameters, in the
 * order the signature lists them, and the method returns a DataServiceActionQuerySingle of
 * WorkbookFunctionResult that sends nothing until the caller executes it. An untracked entity
 * makes every method throw before any query is built. The methods share only the context and its
 * tracker and keep no state of their own.
 */
namespace Sage.O365Management.Classes.OData {
    using System;
    using Microsoft.OData.Client;
    using Sage.O365Management.Classes;

    /// <summary>
    /// There are no comments for WorkbookFunctions in the schema.
    /// </summary>
    /// <KeyProperties>
    /// id
    /// </KeyProperties>
    public partial class WorkbookFunctions : Entity {
        /// <summary>
        /// Invoke action imSech
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("imSech")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> ImSech(Json inumber) {
            // The descriptor exists only when this object is tracked by its context, for example
            // after it was loaded through a query or attached. TryGetEntityDescriptor returns null
            // instead of throwing when the entity is untracked, which is why the following null
            // check is needed.
            EntityDescriptor editLink = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            // Null means the tracker does not know this instance, so there is no edit link to
            // build the action URI from.
            if ((editLink == null)) {
                // A plain System.Exception is thrown, so a caller cannot catch a narrower type for
                // this case and can only tell it apart by the message text.
                throw new System.Exception("cannot find entity");
            }
            // Trim('/') removes slashes at both ends of the edit link before the action segment is
            // added. A link of "workbook/functions/" therefore becomes
            // "workbook/functions/microsoft.graph.imSech", with exactly one separator. The body
            // parameter is named by the string literal "inumber", not by the C# argument name.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, editLink.EditLink.OriginalString.Trim(new char[] {
                        '/'}) + "/microsoft.graph.imSech", new Microsoft.OData.Client.BodyOperationParameter[] {
                        new Microsoft.OData.Client.BodyOperationParameter("inumber", inumber)});
        }
        /// <summary>
        /// Invoke action imSin
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("imSin")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> ImSin(Json inumber) {
            // The descriptor is fetched again on every call, not cached. An entity that is
            // detached from the context after an earlier successful call will throw here on the
            // next call.
            EntityDescriptor editLink = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((editLink == null)) {
                throw new System.Exception("cannot find entity");
            }
            // Constructing this object sends no request. The POST to the "microsoft.graph.imSin"
            // segment happens only when the caller runs GetValue or GetValueAsync on the returned
            // query.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, editLink.EditLink.OriginalString.Trim(new char[] {
                        '/'}) + "/microsoft.graph.imSin", new Microsoft.OData.Client.BodyOperationParameter[] {
                        new Microsoft.OData.Client.BodyOperationParameter("inumber", inumber)});
        }
        /// <summary>
        /// Invoke action imSinh
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("imSinh")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> ImSinh(Json inumber) {
            // Same tracker lookup as the other actions; the only per-method differences are the
            // appended segment and the parameter list.
            EntityDescriptor editLink = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((editLink == null)) {
                throw new System.Exception("cannot find entity");
            }
            // This has the same shape as ImSin and differs only in the segment literal. A typo in
            // that literal would target a different or nonexistent server action, and nothing
            // would report it at compile time.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, editLink.EditLink.OriginalString.Trim(new char[] {
                        '/'}) + "/microsoft.graph.imSinh", new Microsoft.OData.Client.BodyOperationParameter[] {
                        new Microsoft.OData.Client.BodyOperationParameter("inumber", inumber)});
        }
        /// <summary>
        /// Invoke action imSqrt
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("imSqrt")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> ImSqrt(Json inumber) {
            // The lookup needs the same tracked instance that the caller holds; a separate copy of
            // the entity with the same id has no descriptor in this tracker.
            EntityDescriptor editLink = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((editLink == null)) {
                throw new System.Exception("cannot find entity");
            }
            // The wire name "inumber" must match the server's parameter name. Renaming the C#
            // argument changes nothing in the request body, because the body uses this string
            // literal.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, editLink.EditLink.OriginalString.Trim(new char[] {
                        '/'}) + "/microsoft.graph.imSqrt", new Microsoft.OData.Client.BodyOperationParameter[] {
                        new Microsoft.OData.Client.BodyOperationParameter("inumber", inumber)});
        }
        /// <summary>
        /// Invoke action imSub
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("imSub")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> ImSub(Json inumber1, Json inumber2) {
            // Only the entity lookup can fail here, before either argument is looked at, so
            // passing arguments to an untracked entity throws without using them.
            EntityDescriptor editLink = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((editLink == null)) {
                throw new System.Exception("cannot find entity");
            }
            // Two body parameters are sent, built in the order of the signature: "inumber1" first,
            // then "inumber2". The body carries each value under its literal name, so swapping the
            // C# arguments at a call site swaps the values the server receives.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, editLink.EditLink.OriginalString.Trim(new char[] {
                        '/'}) + "/microsoft.graph.imSub", new Microsoft.OData.Client.BodyOperationParameter[] {
                        new Microsoft.OData.Client.BodyOperationParameter("inumber1", inumber1), 
                        new Microsoft.OData.Client.BodyOperationParameter("inumber2", inumber2)});
        }
        /// <summary>
        /// Invoke action imSum
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("imSum")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> ImSum(Json values) {
            // The lookup result is used only for its EditLink; no other descriptor state affects
            // the query.
            EntityDescriptor editLink = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((editLink == null)) {
                throw new System.Exception("cannot find entity");
            }
            // All inputs for this action travel in the single "values" parameter. A caller with
            // several operands has to combine them into one Json value before calling, because the
            // signature offers no second slot.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, editLink.EditLink.OriginalString.Trim(new char[] {
                        '/'}) + "/microsoft.graph.imSum", new Microsoft.OData.Client.BodyOperationParameter[] {
                        new Microsoft.OData.Client.BodyOperationParameter("values", values)});
        }
        /// <summary>
        /// Invoke action imTan
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("imTan")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> ImTan(Json inumber) {
            // Same untracked-entity failure as the other methods; the exception is raised
            // synchronously at call time, not when the query later executes.
            EntityDescriptor editLink = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((editLink == null)) {
                throw new System.Exception("cannot find entity");
            }
            // Worked example: with an edit link of "/workbook/functions/", trimming gives
            // "workbook/functions", and the query targets
            // "workbook/functions/microsoft.graph.imTan" with one "inumber" parameter.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, editLink.EditLink.OriginalString.Trim(new char[] {
                        '/'}) + "/microsoft.graph.imTan", new Microsoft.OData.Client.BodyOperationParameter[] {
                        new Microsoft.OData.Client.BodyOperationParameter("inumber", inumber)});
        }
        /// <summary>
        /// Invoke action imaginary
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("imaginary")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Imaginary(Json inumber) {
            // The C# name Imaginary does not follow the "Im" prefix of the neighbouring methods,
            // but the lookup and failure rules are the same.
            EntityDescriptor editLink = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((editLink == null)) {
                throw new System.Exception("cannot find entity");
            }
            // The segment "microsoft.graph.imaginary" matches the server name given in the
            // OriginalNameAttribute above; both would need to change together if the action name
            // changed.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, editLink.EditLink.OriginalString.Trim(new char[] {
                        '/'}) + "/microsoft.graph.imaginary", new Microsoft.OData.Client.BodyOperationParameter[] {
                        new Microsoft.OData.Client.BodyOperationParameter("inumber", inumber)});
        }
        /// <summary>
        /// Invoke action int
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("int")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Int(Json number) {
            // The method name Int does not collide with the C# keyword int because of its capital
            // letter, so no verbatim identifier is needed.
            EntityDescriptor editLink = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((editLink == null)) {
                throw new System.Exception("cannot find entity");
            }
            // The appended segment is lower-case "int" while the parameter is "number"; both are
            // sent exactly as written.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, editLink.EditLink.OriginalString.Trim(new char[] {
                        '/'}) + "/microsoft.graph.int", new Microsoft.OData.Client.BodyOperationParameter[] {
                        new Microsoft.OData.Client.BodyOperationParameter("number", number)});
        }
        /// <summary>
        /// Invoke action intRate
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("intRate")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> IntRate(Json settlement, Json maturity, Json investment, Json redemption, Json basis) {
            // The lookup runs before any of the five arguments is used, so argument values play no
            // part in whether this throws.
            EntityDescriptor editLink = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((editLink == null)) {
                throw new System.Exception("cannot find entity");
            }
            // Five body parameters go out in signature order: settlement, maturity, investment,
            // redemption, basis. The signature has no optional arguments, so every call must
            // supply all five Json values.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, editLink.EditLink.OriginalString.Trim(new char[] {
                        '/'}) + "/microsoft.graph.intRate", new Microsoft.OData.Client.BodyOperationParameter[] {
                        new Microsoft.OData.Client.BodyOperationParameter("settlement", settlement), 
                        new Microsoft.OData.Client.BodyOperationParameter("maturity", maturity), 
                        new Microsoft.OData.Client.BodyOperationParameter("investment", investment), 
                        new Microsoft.OData.Client.BodyOperationParameter("redemption", redemption), 
                        new Microsoft.OData.Client.BodyOperationParameter("basis", basis)});
        }
        /// <summary>
        /// Invoke action ipmt
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("ipmt")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Ipmt(Json rate, Json per, Json nper, Json pv, Json fv, Json type) {
            // Same tracker requirement; with six arguments this method takes more than any other
            // here.
            EntityDescriptor editLink = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((editLink == null)) {
                throw new System.Exception("cannot find entity");
            }
            // Six named parameters are sent: rate, per, nper, pv, fv and type. The argument name
            // type is not a C# keyword, so it needs no @ prefix, unlike base in Log.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, editLink.EditLink.OriginalString.Trim(new char[] {
                        '/'}) + "/microsoft.graph.ipmt", new Microsoft.OData.Client.BodyOperationParameter[] {
                        new Microsoft.OData.Client.BodyOperationParameter("rate", rate), 
                        new Microsoft.OData.Client.BodyOperationParameter("per", per), 
                        new Microsoft.OData.Client.BodyOperationParameter("nper", nper), 
                        new Microsoft.OData.Client.BodyOperationParameter("pv", pv), 
                        new Microsoft.OData.Client.BodyOperationParameter("fv", fv), 
                        new Microsoft.OData.Client.BodyOperationParameter("type", type)});
        }
        /// <summary>
        /// Invoke action irr
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("irr")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Irr(Json values, Json guess) {
            // The descriptor lookup is the only call on the context before the query object is
            // created.
            EntityDescriptor editLink = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((editLink == null)) {
                throw new System.Exception("cannot find entity");
            }
            // The names "values" and "guess" are sent exactly as written, in that order, to the
            // "microsoft.graph.irr" segment.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, editLink.EditLink.OriginalString.Trim(new char[] {
                        '/'}) + "/microsoft.graph.irr", new Microsoft.OData.Client.BodyOperationParameter[] {
                        new Microsoft.OData.Client.BodyOperationParameter("values", values), 
                        new Microsoft.OData.Client.BodyOperationParameter("guess", guess)});
        }
        /// <summary>
        /// Invoke action isErr
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("isErr")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> IsErr(Json value) {
            // IsErr and IsError below are separate methods with separate segments. Merging them
            // would change which server action a caller reaches.
            EntityDescriptor editLink = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((editLink == null)) {
                throw new System.Exception("cannot find entity");
            }
            // Targets "microsoft.graph.isErr" with one "value" parameter.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, editLink.EditLink.OriginalString.Trim(new char[] {
                        '/'}) + "/microsoft.graph.isErr", new Microsoft.OData.Client.BodyOperationParameter[] {
                        new Microsoft.OData.Client.BodyOperationParameter("value", value)});
        }
        /// <summary>
        /// Invoke action isError
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("isError")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> IsError(Json value) {
            // Same lookup and failure path as IsErr; only the appended segment differs.
            EntityDescriptor editLink = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((editLink == null)) {
                throw new System.Exception("cannot find entity");
            }
            // Targets "microsoft.graph.isError"; the one-letter-longer segment is the only thing
            // that separates this request from IsErr's.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, editLink.EditLink.OriginalString.Trim(new char[] {
                        '/'}) + "/microsoft.graph.isError", new Microsoft.OData.Client.BodyOperationParameter[] {
                        new Microsoft.OData.Client.BodyOperationParameter("value", value)});
        }
        /// <summary>
        /// Invoke action isEven
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("isEven")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> IsEven(Json number) {
            // Tracking is checked on each call, so repeated IsEven calls on the same instance each
            // repeat the lookup.
            EntityDescriptor editLink = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((editLink == null)) {
                throw new System.Exception("cannot find entity");
            }
            // The parameter is named "number" here, not "value" as in the neighbouring Is methods,
            // and it must match what the server expects for this action.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, editLink.EditLink.OriginalString.Trim(new char[] {
                        '/'}) + "/microsoft.graph.isEven", new Microsoft.OData.Client.BodyOperationParameter[] {
                        new Microsoft.OData.Client.BodyOperationParameter("number", number)});
        }
        /// <summary>
        /// Invoke action isFormula
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("isFormula")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> IsFormula(Json reference) {
            // Same untracked-entity check as every other action in the class.
            EntityDescriptor editLink = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((editLink == null)) {
                throw new System.Exception("cannot find entity");
            }
            // This single parameter is named "reference", which differs from the "value" used by
            // most of the Is methods.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, editLink.EditLink.OriginalString.Trim(new char[] {
                        '/'}) + "/microsoft.graph.isFormula", new Microsoft.OData.Client.BodyOperationParameter[] {
                        new Microsoft.OData.Client.BodyOperationParameter("reference", reference)});
        }
        /// <summary>
        /// Invoke action isLogical
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("isLogical")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> IsLogical(Json value) {
            // Lookup failure throws before the query is built, so no partial query object is ever
            // returned.
            EntityDescriptor editLink = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((editLink == null)) {
                throw new System.Exception("cannot find entity");
            }
            // Targets "microsoft.graph.isLogical" with one "value" parameter.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, editLink.EditLink.OriginalString.Trim(new char[] {
                        '/'}) + "/microsoft.graph.isLogical", new Microsoft.OData.Client.BodyOperationParameter[] {
                        new Microsoft.OData.Client.BodyOperationParameter("value", value)});
        }
        /// <summary>
        /// Invoke action isNA
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("isNA")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> IsNA(Json value) {
            // The C# name IsNA keeps the server's casing for the "NA" part.
            EntityDescriptor editLink = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((editLink == null)) {
                throw new System.Exception("cannot find entity");
            }
            // The segment literal uses "isNA" with a lower-case i and upper-case NA, matching the
            // OriginalNameAttribute value exactly.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, editLink.EditLink.OriginalString.Trim(new char[] {
                        '/'}) + "/microsoft.graph.isNA", new Microsoft.OData.Client.BodyOperationParameter[] {
                        new Microsoft.OData.Client.BodyOperationParameter("value", value)});
        }
        /// <summary>
        /// Invoke action isNonText
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("isNonText")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> IsNonText(Json value) {
            // Same per-call descriptor lookup as the rest of the class.
            EntityDescriptor editLink = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((editLink == null)) {
                throw new System.Exception("cannot find entity");
            }
            // Targets "microsoft.graph.isNonText" with one "value" parameter.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, editLink.EditLink.OriginalString.Trim(new char[] {
                        '/'}) + "/microsoft.graph.isNonText", new Microsoft.OData.Client.BodyOperationParameter[] {
                        new Microsoft.OData.Client.BodyOperationParameter("value", value)});
        }
        /// <summary>
        /// Invoke action isNumber
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("isNumber")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> IsNumber(Json value) {
            // No state is read from this object beyond its descriptor; the entity's own properties
            // do not affect the request.
            EntityDescriptor editLink = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((editLink == null)) {
                throw new System.Exception("cannot find entity");
            }
            // Targets "microsoft.graph.isNumber" with one "value" parameter.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, editLink.EditLink.OriginalString.Trim(new char[] {
                        '/'}) + "/microsoft.graph.isNumber", new Microsoft.OData.Client.BodyOperationParameter[] {
                        new Microsoft.OData.Client.BodyOperationParameter("value", value)});
        }
        /// <summary>
        /// Invoke action isOdd
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("isOdd")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> IsOdd(Json number) {
            // Shares its shape with IsEven, including the "number" parameter name.
            EntityDescriptor editLink = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((editLink == null)) {
                throw new System.Exception("cannot find entity");
            }
            // Only the segment "isOdd" separates this request from IsEven's.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, editLink.EditLink.OriginalString.Trim(new char[] {
                        '/'}) + "/microsoft.graph.isOdd", new Microsoft.OData.Client.BodyOperationParameter[] {
                        new Microsoft.OData.Client.BodyOperationParameter("number", number)});
        }
        /// <summary>
        /// Invoke action isText
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("isText")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> IsText(Json value) {
            // Same lookup; the tracker is the only shared dependency between these methods.
            EntityDescriptor editLink = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((editLink == null)) {
                throw new System.Exception("cannot find entity");
            }
            // Targets "microsoft.graph.isText" with one "value" parameter.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, editLink.EditLink.OriginalString.Trim(new char[] {
                        '/'}) + "/microsoft.graph.isText", new Microsoft.OData.Client.BodyOperationParameter[] {
                        new Microsoft.OData.Client.BodyOperationParameter("value", value)});
        }
        /// <summary>
        /// Invoke action isoWeekNum
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("isoWeekNum")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> IsoWeekNum(Json date) {
            // The C# name is IsoWeekNum, but the server name in the attribute and in the segment
            // is "isoWeekNum", with a lower-case i.
            EntityDescriptor editLink = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((editLink == null)) {
                throw new System.Exception("cannot find entity");
            }
            // The single parameter is named "date" and is sent as the Json value the caller
            // supplies.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, editLink.EditLink.OriginalString.Trim(new char[] {
                        '/'}) + "/microsoft.graph.isoWeekNum", new Microsoft.OData.Client.BodyOperationParameter[] {
                        new Microsoft.OData.Client.BodyOperationParameter("date", date)});
        }
        /// <summary>
        /// Invoke action ispmt
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("ispmt")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Ispmt(Json rate, Json per, Json nper, Json pv) {
            // Same untracked-entity failure path as every other method here.
            EntityDescriptor editLink = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((editLink == null)) {
                throw new System.Exception("cannot find entity");
            }
            // Sends rate, per, nper and pv, the first four names that Ipmt also uses. It is still
            // a separate action with its own "ispmt" segment, and it sends no fv or type.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, editLink.EditLink.OriginalString.Trim(new char[] {
                        '/'}) + "/microsoft.graph.ispmt", new Microsoft.OData.Client.BodyOperationParameter[] {
                        new Microsoft.OData.Client.BodyOperationParameter("rate", rate), 
                        new Microsoft.OData.Client.BodyOperationParameter("per", per), 
                        new Microsoft.OData.Client.BodyOperationParameter("nper", nper), 
                        new Microsoft.OData.Client.BodyOperationParameter("pv", pv)});
        }
        /// <summary>
        /// Invoke action isref
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("isref")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Isref(Json value) {
            // The C# name Isref keeps the server's lower-case r.
            EntityDescriptor editLink = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((editLink == null)) {
                throw new System.Exception("cannot find entity");
            }
            // Targets "microsoft.graph.isref" with one "value" parameter.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, editLink.EditLink.OriginalString.Trim(new char[] {
                        '/'}) + "/microsoft.graph.isref", new Microsoft.OData.Client.BodyOperationParameter[] {
                        new Microsoft.OData.Client.BodyOperationParameter("value", value)});
        }
        /// <summary>
        /// Invoke action kurt
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("kurt")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Kurt(Json values) {
            // Lookup and null check as elsewhere; the exception message is the same fixed text in
            // every method.
            EntityDescriptor editLink = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((editLink == null)) {
                throw new System.Exception("cannot find entity");
            }
            // All inputs travel in the one "values" parameter, as they do for ImSum and Lcm.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, editLink.EditLink.OriginalString.Trim(new char[] {
                        '/'}) + "/microsoft.graph.kurt", new Microsoft.OData.Client.BodyOperationParameter[] {
                        new Microsoft.OData.Client.BodyOperationParameter("values", values)});
        }
        /// <summary>
        /// Invoke action large
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("large")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Large(Json array, Json k) {
            // The descriptor is looked up before the two arguments are wrapped into parameters.
            EntityDescriptor editLink = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((editLink == null)) {
                throw new System.Exception("cannot find entity");
            }
            // Two parameters, "array" and "k", are sent in that order to the
            // "microsoft.graph.large" segment.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, editLink.EditLink.OriginalString.Trim(new char[] {
                        '/'}) + "/microsoft.graph.large", new Microsoft.OData.Client.BodyOperationParameter[] {
                        new Microsoft.OData.Client.BodyOperationParameter("array", array), 
                        new Microsoft.OData.Client.BodyOperationParameter("k", k)});
        }
        /// <summary>
        /// Invoke action lcm
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("lcm")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Lcm(Json values) {
            // Same per-call lookup with no caching.
            EntityDescriptor editLink = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((editLink == null)) {
                throw new System.Exception("cannot find entity");
            }
            // Inputs again travel in the single "values" parameter, so several operands must be
            // combined by the caller first.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, editLink.EditLink.OriginalString.Trim(new char[] {
                        '/'}) + "/microsoft.graph.lcm", new Microsoft.OData.Client.BodyOperationParameter[] {
                        new Microsoft.OData.Client.BodyOperationParameter("values", values)});
        }
        /// <summary>
        /// Invoke action left
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("left")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Left(Json text, Json numChars) {
            // Left and Leftb below share their first parameter name but differ in the second.
            EntityDescriptor editLink = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((editLink == null)) {
                throw new System.Exception("cannot find entity");
            }
            // Sends "text" and "numChars" to the "microsoft.graph.left" segment.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, editLink.EditLink.OriginalString.Trim(new char[] {
                        '/'}) + "/microsoft.graph.left", new Microsoft.OData.Client.BodyOperationParameter[] {
                        new Microsoft.OData.Client.BodyOperationParameter("text", text), 
                        new Microsoft.OData.Client.BodyOperationParameter("numChars", numChars)});
        }
        /// <summary>
        /// Invoke action leftb
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("leftb")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Leftb(Json text, Json numBytes) {
            // Same lookup and failure rules as Left.
            EntityDescriptor editLink = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((editLink == null)) {
                throw new System.Exception("cannot find entity");
            }
            // The second parameter is named "numBytes" here, not "numChars". Copying Left's
            // parameter list into this method would send a name this action does not declare.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, editLink.EditLink.OriginalString.Trim(new char[] {
                        '/'}) + "/microsoft.graph.leftb", new Microsoft.OData.Client.BodyOperationParameter[] {
                        new Microsoft.OData.Client.BodyOperationParameter("text", text), 
                        new Microsoft.OData.Client.BodyOperationParameter("numBytes", numBytes)});
        }
        /// <summary>
        /// Invoke action len
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("len")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Len(Json text) {
            // Same tracker requirement as every other method.
            EntityDescriptor editLink = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((editLink == null)) {
                throw new System.Exception("cannot find entity");
            }
            // Targets "microsoft.graph.len" with one "text" parameter.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, editLink.EditLink.OriginalString.Trim(new char[] {
                        '/'}) + "/microsoft.graph.len", new Microsoft.OData.Client.BodyOperationParameter[] {
                        new Microsoft.OData.Client.BodyOperationParameter("text", text)});
        }
        /// <summary>
        /// Invoke action lenb
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("lenb")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Lenb(Json text) {
            // Lenb mirrors Len, differing only in the segment.
            EntityDescriptor editLink = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((editLink == null)) {
                throw new System.Exception("cannot find entity");
            }
            // Targets "microsoft.graph.lenb" with one "text" parameter.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, editLink.EditLink.OriginalString.Trim(new char[] {
                        '/'}) + "/microsoft.graph.lenb", new Microsoft.OData.Client.BodyOperationParameter[] {
                        new Microsoft.OData.Client.BodyOperationParameter("text", text)});
        }
        /// <summary>
        /// Invoke action ln
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("ln")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Ln(Json number) {
            // Lookup as elsewhere; this method adds nothing beyond the shared pattern.
            EntityDescriptor editLink = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((editLink == null)) {
                throw new System.Exception("cannot find entity");
            }
            // Targets "microsoft.graph.ln" with one "number" parameter.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, editLink.EditLink.OriginalString.Trim(new char[] {
                        '/'}) + "/microsoft.graph.ln", new Microsoft.OData.Client.BodyOperationParameter[] {
                        new Microsoft.OData.Client.BodyOperationParameter("number", number)});
        }
        /// <summary>
        /// Invoke action log
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("log")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Log(Json number, Json @base) {
            // The argument is declared as @base because base is a C# keyword. The @ is not part of
            // the name that goes on the wire.
            EntityDescriptor editLink = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((editLink == null)) {
                throw new System.Exception("cannot find entity");
            }
            // The second parameter is sent under the literal name "base", without the @. This
            // shows that the body uses the string literals and not the C# identifiers.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, editLink.EditLink.OriginalString.Trim(new char[] {
                        '/'}) + "/microsoft.graph.log", new Microsoft.OData.Client.BodyOperationParameter[] {
                        new Microsoft.OData.Client.BodyOperationParameter("number", number), 
                        new Microsoft.OData.Client.BodyOperationParameter("base", @base)});
        }
        /// <summary>
        /// Invoke action log10
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("log10")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Log10(Json number) {
            // Same lookup; the digits in the C# name and in the server name are kept as they are.
            EntityDescriptor editLink = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((editLink == null)) {
                throw new System.Exception("cannot find entity");
            }
            // Targets "microsoft.graph.log10" with one "number" parameter.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, editLink.EditLink.OriginalString.Trim(new char[] {
                        '/'}) + "/microsoft.graph.log10", new Microsoft.OData.Client.BodyOperationParameter[] {
                        new Microsoft.OData.Client.BodyOperationParameter("number", number)});
        }
        /// <summary>
        /// Invoke action logNorm_Dist
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("logNorm_Dist")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> LogNorm_Dist(Json x, Json mean, Json standardDev, Json cumulative) {
            // The underscore in LogNorm_Dist appears in the C# name, the attribute and the
            // segment, so all three stay aligned.
            EntityDescriptor editLink = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((editLink == null)) {
                throw new System.Exception("cannot find entity");
            }
            // Four parameters are sent in signature order: x, mean, standardDev, cumulative.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, editLink.EditLink.OriginalString.Trim(new char[] {
                        '/'}) + "/microsoft.graph.logNorm_Dist", new Microsoft.OData.Client.BodyOperationParameter[] {
                        new Microsoft.OData.Client.BodyOperationParameter("x", x), 
                        new Microsoft.OData.Client.BodyOperationParameter("mean", mean), 
                        new Microsoft.OData.Client.BodyOperationParameter("standardDev", standardDev), 
                        new Microsoft.OData.Client.BodyOperationParameter("cumulative", cumulative)});
        }
        /// <summary>
        /// Invoke action logNorm_Inv
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("logNorm_Inv")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> LogNorm_Inv(Json probability, Json mean, Json standardDev) {
            // Same lookup and failure path as LogNorm_Dist.
            EntityDescriptor editLink = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((editLink == null)) {
                throw new System.Exception("cannot find entity");
            }
            // Sends probability, mean and standardDev to the "microsoft.graph.logNorm_Inv"
            // segment, with the underscore kept exactly.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, editLink.EditLink.OriginalString.Trim(new char[] {
                        '/'}) + "/microsoft.graph.logNorm_Inv", new Microsoft.OData.Client.BodyOperationParameter[] {
                        new Microsoft.OData.Client.BodyOperationParameter("probability", probability), 
                        new Microsoft.OData.Client.BodyOperationParameter("mean", mean), 
                        new Microsoft.OData.Client.BodyOperationParameter("standardDev", standardDev)});
        }
        /// <summary>
        /// Invoke action lookup
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("lookup")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Lookup(Json lookupValue, Json lookupVector, Json resultVector) {
            // The final action follows the same tracked-entity requirement as all the others.
            EntityDescriptor editLink = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((editLink == null)) {
                throw new System.Exception("cannot find entity");
            }
            // Three parameters are sent in signature order: lookupValue, lookupVector and
            // resultVector. With an edit link of "workbook/functions", the query targets
            // "workbook/functions/microsoft.graph.lookup".
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, editLink.EditLink.OriginalString.Trim(new char[] {
                        '/'}) + "/microsoft.graph.lookup", new Microsoft.OData.Client.BodyOperationParameter[] {
                        new Microsoft.OData.Client.BodyOperationParameter("lookupValue", lookupValue), 
                        new Microsoft.OData.Client.BodyOperationParameter("lookupVector", lookupVector), 
                        new Microsoft.OData.Client.BodyOperationParameter("resultVector", resultVector)});
        }
    }
}

/*
 * Adds to the partial WorkbookFunctions entity one client method per workbook function, from
 * coupDaysNc through degrees, and each method builds an OData bound-action request without sending
 * it. Every method follows the same path. It looks up the descriptor that the client context keeps
 * for this instance and throws if the instance is not tracked. It then trims slashes from the
 * descriptor's edit link and appends a namespace-qualified action segment. Finally it wraps each
 * Json argument as a named body parameter inside a
 * DataServiceActionQuerySingle<WorkbookFunctionResult>, which posts the action only when the
 * caller executes it.
 */
namespace Sage.O365Management.Classes.OData
{
	using System;
	using Microsoft.OData.Client;
	
	
	/// <summary>
	/// There are no comments for workbookFunctions in the schema.
	/// </summary>
	/// <KeyProperties>
	/// Id
	/// </KeyProperties>
	public partial class WorkbookFunctions : Entity
	{
		/// <summary>
		/// Invoke action coupDaysNc
		/// </summary>
		[Microsoft.OData.Client.OriginalNameAttribute("coupDaysNc")]
		public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> CoupDaysNc(Json settlement, Json maturity, Json frequency, Json basis)
		{
			// Asks the context's entity tracker for the descriptor of this exact instance. A
			// descriptor is found only when the object was loaded through that context or attached
			// to it, and its edit link anchors the action URI built below.
			Microsoft.OData.Client.EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			// A null descriptor means the instance is untracked, so there is no edit link to bind
			// the coupDaysNc action to.
			if ((entity == null))
			{
				// A plain System.Exception is thrown, so callers cannot catch a narrower type to
				// tell this case apart from others. The check runs before any request object is
				// created.
				throw new System.Exception("cannot find entity");
			}
			// OriginalString keeps any trailing slash the edit link was built with, and Trim
			// removes every leading and trailing '/', so the appended segment gets exactly one
			// separator. For example, an edit link string "items/7/" becomes
			// "items/7/microsoft.graph.coupDaysNc". The four arguments become named body
			// parameters, and nothing is sent until the returned query is executed.
			return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entity.EditLink.OriginalString.Trim(new char[] {
								'/'}) + "/microsoft.graph.coupDaysNc", new Microsoft.OData.Client.BodyOperationParameter("settlement", settlement), new Microsoft.OData.Client.BodyOperationParameter("maturity", maturity), new Microsoft.OData.Client.BodyOperationParameter("frequency", frequency), new Microsoft.OData.Client.BodyOperationParameter("basis", basis));
		}
		
		/// <summary>
		/// Invoke action coupNcd
		/// </summary>
		[Microsoft.OData.Client.OriginalNameAttribute("coupNcd")]
		public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> CoupNcd(Json settlement, Json maturity, Json frequency, Json basis)
		{
			// The tracked instance's edit link is the base for the coupNcd request, so this lookup
			// has to succeed before anything else is built.
			Microsoft.OData.Client.EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if ((entity == null))
			{
				throw new System.Exception("cannot find entity");
			}
			// The target is the slash-trimmed edit link plus "/microsoft.graph.coupNcd". The body
			// is keyed by name, not position, so "settlement", "maturity", "frequency" and "basis"
			// must match the server's parameter names exactly.
			return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entity.EditLink.OriginalString.Trim(new char[] {
								'/'}) + "/microsoft.graph.coupNcd", new Microsoft.OData.Client.BodyOperationParameter("settlement", settlement), new Microsoft.OData.Client.BodyOperationParameter("maturity", maturity), new Microsoft.OData.Client.BodyOperationParameter("frequency", frequency), new Microsoft.OData.Client.BodyOperationParameter("basis", basis));
		}
		
		/// <summary>
		/// Invoke action coupNum
		/// </summary>
		[Microsoft.OData.Client.OriginalNameAttribute("coupNum")]
		public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> CoupNum(Json settlement, Json maturity, Json frequency, Json basis)
		{
			// The descriptor is fetched again on every call instead of being kept, so an instance
			// detached from its context after an earlier call makes this call throw.
			Microsoft.OData.Client.EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if ((entity == null))
			{
				throw new System.Exception("cannot find entity");
			}
			// The parameter list is the same as coupNcd and only the action segment differs. An
			// edit link "a//" trims to "a" and yields "a/microsoft.graph.coupNum".
			return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entity.EditLink.OriginalString.Trim(new char[] {
								'/'}) + "/microsoft.graph.coupNum", new Microsoft.OData.Client.BodyOperationParameter("settlement", settlement), new Microsoft.OData.Client.BodyOperationParameter("maturity", maturity), new Microsoft.OData.Client.BodyOperationParameter("frequency", frequency), new Microsoft.OData.Client.BodyOperationParameter("basis", basis));
		}
		
		/// <summary>
		/// Invoke action coupPcd
		/// </summary>
		[Microsoft.OData.Client.OriginalNameAttribute("coupPcd")]
		public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> CoupPcd(Json settlement, Json maturity, Json frequency, Json basis)
		{
			// The lookup uses this.Context, so the method works only on an instance the context is
			// tracking, not on one created with new and never attached.
			Microsoft.OData.Client.EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if ((entity == null))
			{
				throw new System.Exception("cannot find entity");
			}
			// The returned query is typed Single, so executing it materializes one
			// WorkbookFunctionResult from the coupPcd response rather than a collection.
			return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entity.EditLink.OriginalString.Trim(new char[] {
								'/'}) + "/microsoft.graph.coupPcd", new Microsoft.OData.Client.BodyOperationParameter("settlement", settlement), new Microsoft.OData.Client.BodyOperationParameter("maturity", maturity), new Microsoft.OData.Client.BodyOperationParameter("frequency", frequency), new Microsoft.OData.Client.BodyOperationParameter("basis", basis));
		}
		
		/// <summary>
		/// Invoke action csc
		/// </summary>
		[Microsoft.OData.Client.OriginalNameAttribute("csc")]
		public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Csc(Json number)
		{
			// Csc takes one argument, but it still needs the tracked descriptor, because the
			// action is bound to this entity's URI.
			Microsoft.OData.Client.EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if ((entity == null))
			{
				throw new System.Exception("cannot find entity");
			}
			// The body carries a single member named "number". The Json value is handed over
			// unchanged and is serialized only when the query runs.
			return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entity.EditLink.OriginalString.Trim(new char[] {
								'/'}) + "/microsoft.graph.csc", new Microsoft.OData.Client.BodyOperationParameter("number", number));
		}
		
		/// <summary>
		/// Invoke action csch
		/// </summary>
		[Microsoft.OData.Client.OriginalNameAttribute("csch")]
		public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Csch(Json number)
		{
			// Same precondition as the other actions: an untracked instance makes the tracker
			// return null and the call fails before a query exists.
			Microsoft.OData.Client.EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if ((entity == null))
			{
				throw new System.Exception("cannot find entity");
			}
			// Only the action segment "microsoft.graph.csch" distinguishes this request from csc;
			// both send one "number" body parameter.
			return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entity.EditLink.OriginalString.Trim(new char[] {
								'/'}) + "/microsoft.graph.csch", new Microsoft.OData.Client.BodyOperationParameter("number", number));
		}
		
		/// <summary>
		/// Invoke action cumIPmt
		/// </summary>
		[Microsoft.OData.Client.OriginalNameAttribute("cumIPmt")]
		public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> CumIPmt(Json rate, Json nper, Json pv, Json startPeriod, Json endPeriod, Json type)
		{
			// CumIPmt has the longest body in this part, but the edit-link lookup still comes
			// first, so a missing descriptor is reported before any argument is wrapped.
			Microsoft.OData.Client.EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if ((entity == null))
			{
				throw new System.Exception("cannot find entity");
			}
			// Six body parameters are written in the order rate, nper, pv, startPeriod, endPeriod,
			// type. The camel-case names "startPeriod" and "endPeriod" are sent exactly as typed,
			// so renaming the C# parameters does not change the wire names.
			return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entity.EditLink.OriginalString.Trim(new char[] {
								'/'}) + "/microsoft.graph.cumIPmt", new Microsoft.OData.Client.BodyOperationParameter("rate", rate), new Microsoft.OData.Client.BodyOperationParameter("nper", nper), new Microsoft.OData.Client.BodyOperationParameter("pv", pv), new Microsoft.OData.Client.BodyOperationParameter("startPeriod", startPeriod), new Microsoft.OData.Client.BodyOperationParameter("endPeriod", endPeriod), new Microsoft.OData.Client.BodyOperationParameter("type", type));
		}
		
		/// <summary>
		/// Invoke action cumPrinc
		/// </summary>
		[Microsoft.OData.Client.OriginalNameAttribute("cumPrinc")]
		public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> CumPrinc(Json rate, Json nper, Json pv, Json startPeriod, Json endPeriod, Json type)
		{
			// Uses the same tracker lookup as cumIPmt, so both fail in the same way on a detached
			// instance.
			Microsoft.OData.Client.EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if ((entity == null))
			{
				throw new System.Exception("cannot find entity");
			}
			// The body parameters are identical to cumIPmt's and only the appended action name
			// differs. Copying one method to make another therefore needs just the segment string
			// and the OriginalNameAttribute changed.
			return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entity.EditLink.OriginalString.Trim(new char[] {
								'/'}) + "/microsoft.graph.cumPrinc", new Microsoft.OData.Client.BodyOperationParameter("rate", rate), new Microsoft.OData.Client.BodyOperationParameter("nper", nper), new Microsoft.OData.Client.BodyOperationParameter("pv", pv), new Microsoft.OData.Client.BodyOperationParameter("startPeriod", startPeriod), new Microsoft.OData.Client.BodyOperationParameter("endPeriod", endPeriod), new Microsoft.OData.Client.BodyOperationParameter("type", type));
		}
		
		/// <summary>
		/// Invoke action daverage
		/// </summary>
		[Microsoft.OData.Client.OriginalNameAttribute("daverage")]
		public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Daverage(Json database, Json field, Json criteria)
		{
			// Daverage begins the group of methods that take database, field and criteria. Each of
			// them resolves the descriptor in the same way before building its query.
			Microsoft.OData.Client.EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if ((entity == null))
			{
				throw new System.Exception("cannot find entity");
			}
			// The three Json arguments are wrapped as body parameters named "database", "field"
			// and "criteria". The action segment "microsoft.graph.daverage" is appended to the
			// trimmed edit link.
			return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entity.EditLink.OriginalString.Trim(new char[] {
								'/'}) + "/microsoft.graph.daverage", new Microsoft.OData.Client.BodyOperationParameter("database", database), new Microsoft.OData.Client.BodyOperationParameter("field", field), new Microsoft.OData.Client.BodyOperationParameter("criteria", criteria));
		}
		
		/// <summary>
		/// Invoke action dcount
		/// </summary>
		[Microsoft.OData.Client.OriginalNameAttribute("dcount")]
		public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Dcount(Json database, Json field, Json criteria)
		{
			// If the instance has been detached or was never attached, this returns null and the
			// dcount call below is never built.
			Microsoft.OData.Client.EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if ((entity == null))
			{
				throw new System.Exception("cannot find entity");
			}
			// With an edit link "x/", the target becomes "x/microsoft.graph.dcount". The request
			// is posted only when the caller executes the returned query.
			return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entity.EditLink.OriginalString.Trim(new char[] {
								'/'}) + "/microsoft.graph.dcount", new Microsoft.OData.Client.BodyOperationParameter("database", database), new Microsoft.OData.Client.BodyOperationParameter("field", field), new Microsoft.OData.Client.BodyOperationParameter("criteria", criteria));
		}
		
		/// <summary>
		/// Invoke action dcountA
		/// </summary>
		[Microsoft.OData.Client.OriginalNameAttribute("dcountA")]
		public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> DcountA(Json database, Json field, Json criteria)
		{
			// The descriptor is looked up for this instance specifically; another tracked
			// WorkbookFunctions object would give a different edit link.
			Microsoft.OData.Client.EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if ((entity == null))
			{
				throw new System.Exception("cannot find entity");
			}
			// The segment "microsoft.graph.dcountA" is sent exactly as written, including the
			// capital A, which is what distinguishes it from dcount.
			return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entity.EditLink.OriginalString.Trim(new char[] {
								'/'}) + "/microsoft.graph.dcountA", new Microsoft.OData.Client.BodyOperationParameter("database", database), new Microsoft.OData.Client.BodyOperationParameter("field", field), new Microsoft.OData.Client.BodyOperationParameter("criteria", criteria));
		}
		
		/// <summary>
		/// Invoke action dget
		/// </summary>
		[Microsoft.OData.Client.OriginalNameAttribute("dget")]
		public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Dget(Json database, Json field, Json criteria)
		{
			// A null descriptor stops dget before any parameters are wrapped, so no partial query
			// object is ever returned.
			Microsoft.OData.Client.EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if ((entity == null))
			{
				throw new System.Exception("cannot find entity");
			}
			// This uses the same three body parameter names as the other database-style actions.
			// Only the "microsoft.graph.dget" segment changes the server operation.
			return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entity.EditLink.OriginalString.Trim(new char[] {
								'/'}) + "/microsoft.graph.dget", new Microsoft.OData.Client.BodyOperationParameter("database", database), new Microsoft.OData.Client.BodyOperationParameter("field", field), new Microsoft.OData.Client.BodyOperationParameter("criteria", criteria));
		}
		
		/// <summary>
		/// Invoke action dmax
		/// </summary>
		[Microsoft.OData.Client.OriginalNameAttribute("dmax")]
		public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Dmax(Json database, Json field, Json criteria)
		{
			// Uses the same tracked-instance precondition as the rest of the class; the exception
			// message does not name the action that failed.
			Microsoft.OData.Client.EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if ((entity == null))
			{
				throw new System.Exception("cannot find entity");
			}
			// The trim runs on every call, so a trailing slash on the edit link never leaks into
			// the "microsoft.graph.dmax" path as a double slash.
			return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entity.EditLink.OriginalString.Trim(new char[] {
								'/'}) + "/microsoft.graph.dmax", new Microsoft.OData.Client.BodyOperationParameter("database", database), new Microsoft.OData.Client.BodyOperationParameter("field", field), new Microsoft.OData.Client.BodyOperationParameter("criteria", criteria));
		}
		
		/// <summary>
		/// Invoke action dmin
		/// </summary>
		[Microsoft.OData.Client.OriginalNameAttribute("dmin")]
		public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Dmin(Json database, Json field, Json criteria)
		{
			// Resolves the entity descriptor again instead of reusing one from an earlier call.
			Microsoft.OData.Client.EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if ((entity == null))
			{
				throw new System.Exception("cannot find entity");
			}
			// The method returns the unexecuted query, so the caller chooses when the dmin request
			// is sent and can still discard it unsent.
			return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entity.EditLink.OriginalString.Trim(new char[] {
								'/'}) + "/microsoft.graph.dmin", new Microsoft.OData.Client.BodyOperationParameter("database", database), new Microsoft.OData.Client.BodyOperationParameter("field", field), new Microsoft.OData.Client.BodyOperationParameter("criteria", criteria));
		}
		
		/// <summary>
		/// Invoke action dproduct
		/// </summary>
		[Microsoft.OData.Client.OriginalNameAttribute("dproduct")]
		public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Dproduct(Json database, Json field, Json criteria)
		{
			// The descriptor's edit link, not any key value held on this object, decides which
			// entity the dproduct action is bound to.
			Microsoft.OData.Client.EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if ((entity == null))
			{
				throw new System.Exception("cannot find entity");
			}
			// Body parameters keep the names database, field and criteria, and the segment is
			// "microsoft.graph.dproduct".
			return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entity.EditLink.OriginalString.Trim(new char[] {
								'/'}) + "/microsoft.graph.dproduct", new Microsoft.OData.Client.BodyOperationParameter("database", database), new Microsoft.OData.Client.BodyOperationParameter("field", field), new Microsoft.OData.Client.BodyOperationParameter("criteria", criteria));
		}
		
		/// <summary>
		/// Invoke action dstDev
		/// </summary>
		[Microsoft.OData.Client.OriginalNameAttribute("dstDev")]
		public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> DstDev(Json database, Json field, Json criteria)
		{
			// Same lookup as dstDevP; the two methods differ only in the action name they append.
			Microsoft.OData.Client.EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if ((entity == null))
			{
				throw new System.Exception("cannot find entity");
			}
			// "microsoft.graph.dstDev" is concatenated after the trimmed link with a single '/',
			// so the result has no double slash.
			return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entity.EditLink.OriginalString.Trim(new char[] {
								'/'}) + "/microsoft.graph.dstDev", new Microsoft.OData.Client.BodyOperationParameter("database", database), new Microsoft.OData.Client.BodyOperationParameter("field", field), new Microsoft.OData.Client.BodyOperationParameter("criteria", criteria));
		}
		
		/// <summary>
		/// Invoke action dstDevP
		/// </summary>
		[Microsoft.OData.Client.OriginalNameAttribute("dstDevP")]
		public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> DstDevP(Json database, Json field, Json criteria)
		{
			// An untracked instance throws here rather than producing a request with no base URI.
			Microsoft.OData.Client.EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if ((entity == null))
			{
				throw new System.Exception("cannot find entity");
			}
			// The trailing "P" in "microsoft.graph.dstDevP" is the only difference from dstDev in
			// the generated request.
			return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entity.EditLink.OriginalString.Trim(new char[] {
								'/'}) + "/microsoft.graph.dstDevP", new Microsoft.OData.Client.BodyOperationParameter("database", database), new Microsoft.OData.Client.BodyOperationParameter("field", field), new Microsoft.OData.Client.BodyOperationParameter("criteria", criteria));
		}
		
		/// <summary>
		/// Invoke action dsum
		/// </summary>
		[Microsoft.OData.Client.OriginalNameAttribute("dsum")]
		public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Dsum(Json database, Json field, Json criteria)
		{
			// Dsum follows the same descriptor-first pattern, so its failure mode matches the
			// other database-style actions.
			Microsoft.OData.Client.EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if ((entity == null))
			{
				throw new System.Exception("cannot find entity");
			}
			// The three Json values go into the body by name. Passing them in a different C#
			// argument order would silently change which value the server treats as field or
			// criteria.
			return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entity.EditLink.OriginalString.Trim(new char[] {
								'/'}) + "/microsoft.graph.dsum", new Microsoft.OData.Client.BodyOperationParameter("database", database), new Microsoft.OData.Client.BodyOperationParameter("field", field), new Microsoft.OData.Client.BodyOperationParameter("criteria", criteria));
		}
		
		/// <summary>
		/// Invoke action dvar
		/// </summary>
		[Microsoft.OData.Client.OriginalNameAttribute("dvar")]
		public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Dvar(Json database, Json field, Json criteria)
		{
			// Like every method here, dvar fetches the descriptor before building the URI.
			Microsoft.OData.Client.EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if ((entity == null))
			{
				throw new System.Exception("cannot find entity");
			}
			// Appends "microsoft.graph.dvar" to the trimmed edit link and wraps the same three
			// named parameters.
			return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entity.EditLink.OriginalString.Trim(new char[] {
								'/'}) + "/microsoft.graph.dvar", new Microsoft.OData.Client.BodyOperationParameter("database", database), new Microsoft.OData.Client.BodyOperationParameter("field", field), new Microsoft.OData.Client.BodyOperationParameter("criteria", criteria));
		}
		
		/// <summary>
		/// Invoke action dvarP
		/// </summary>
		[Microsoft.OData.Client.OriginalNameAttribute("dvarP")]
		public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> DvarP(Json database, Json field, Json criteria)
		{
			// The lookup is repeated per call, so tracking state at call time decides whether
			// dvarP succeeds.
			Microsoft.OData.Client.EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if ((entity == null))
			{
				throw new System.Exception("cannot find entity");
			}
			// The segment "microsoft.graph.dvarP" differs from dvar only by its final letter, and
			// the parameters are identical.
			return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entity.EditLink.OriginalString.Trim(new char[] {
								'/'}) + "/microsoft.graph.dvarP", new Microsoft.OData.Client.BodyOperationParameter("database", database), new Microsoft.OData.Client.BodyOperationParameter("field", field), new Microsoft.OData.Client.BodyOperationParameter("criteria", criteria));
		}
		
		/// <summary>
		/// Invoke action date
		/// </summary>
		[Microsoft.OData.Client.OriginalNameAttribute("date")]
		public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Date(Json year, Json month, Json day)
		{
			// Date needs a tracked instance even though its inputs are only year, month and day,
			// because it is invoked as a bound action.
			Microsoft.OData.Client.EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if ((entity == null))
			{
				throw new System.Exception("cannot find entity");
			}
			// Three body parameters are written in the order "year", "month", "day", and the
			// target ends in "microsoft.graph.date".
			return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entity.EditLink.OriginalString.Trim(new char[] {
								'/'}) + "/microsoft.graph.date", new Microsoft.OData.Client.BodyOperationParameter("year", year), new Microsoft.OData.Client.BodyOperationParameter("month", month), new Microsoft.OData.Client.BodyOperationParameter("day", day));
		}
		
		/// <summary>
		/// Invoke action datevalue
		/// </summary>
		[Microsoft.OData.Client.OriginalNameAttribute("datevalue")]
		public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Datevalue(Json dateText)
		{
			// The tracked descriptor supplies the base URI for datevalue, as it does for the other
			// actions.
			Microsoft.OData.Client.EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if ((entity == null))
			{
				throw new System.Exception("cannot find entity");
			}
			// The single body member is named "dateText", in camel case, and the value is passed
			// through as a Json object.
			return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entity.EditLink.OriginalString.Trim(new char[] {
								'/'}) + "/microsoft.graph.datevalue", new Microsoft.OData.Client.BodyOperationParameter("dateText", dateText));
		}
		
		/// <summary>
		/// Invoke action day
		/// </summary>
		[Microsoft.OData.Client.OriginalNameAttribute("day")]
		public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Day(Json serialNumber)
		{
			// Fails with the shared "cannot find entity" message when the context does not track
			// this instance.
			Microsoft.OData.Client.EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if ((entity == null))
			{
				throw new System.Exception("cannot find entity");
			}
			// The one argument is sent under "serialNumber"; the action name is
			// "microsoft.graph.day".
			return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entity.EditLink.OriginalString.Trim(new char[] {
								'/'}) + "/microsoft.graph.day", new Microsoft.OData.Client.BodyOperationParameter("serialNumber", serialNumber));
		}
		
		/// <summary>
		/// Invoke action days
		/// </summary>
		[Microsoft.OData.Client.OriginalNameAttribute("days")]
		public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Days(Json endDate, Json startDate)
		{
			// Days resolves the descriptor in the same way as days360 below, though the two differ
			// in argument order.
			Microsoft.OData.Client.EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if ((entity == null))
			{
				throw new System.Exception("cannot find entity");
			}
			// The body order is endDate first, then startDate, the reverse of days360. Positional
			// callers that pass a start date first will have it sent as "endDate".
			return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entity.EditLink.OriginalString.Trim(new char[] {
								'/'}) + "/microsoft.graph.days", new Microsoft.OData.Client.BodyOperationParameter("endDate", endDate), new Microsoft.OData.Client.BodyOperationParameter("startDate", startDate));
		}
		
		/// <summary>
		/// Invoke action days360
		/// </summary>
		[Microsoft.OData.Client.OriginalNameAttribute("days360")]
		public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Days360(Json startDate, Json endDate, Json method)
		{
			// Same untracked-instance check; nothing is built when the descriptor is missing.
			Microsoft.OData.Client.EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if ((entity == null))
			{
				throw new System.Exception("cannot find entity");
			}
			// The parameters are sent in the order startDate, endDate, method, to
			// "microsoft.graph.days360". Note that startDate comes first here, unlike in days.
			return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entity.EditLink.OriginalString.Trim(new char[] {
								'/'}) + "/microsoft.graph.days360", new Microsoft.OData.Client.BodyOperationParameter("startDate", startDate), new Microsoft.OData.Client.BodyOperationParameter("endDate", endDate), new Microsoft.OData.Client.BodyOperationParameter("method", method));
		}
		
		/// <summary>
		/// Invoke action db
		/// </summary>
		[Microsoft.OData.Client.OriginalNameAttribute("db")]
		public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Db(Json cost, Json salvage, Json life, Json period, Json month)
		{
			// Db, like the other methods, must resolve the descriptor before its five parameters
			// can be wrapped.
			Microsoft.OData.Client.EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if ((entity == null))
			{
				throw new System.Exception("cannot find entity");
			}
			// cost, salvage, life, period and month are each wrapped under their own body name,
			// and the segment is "microsoft.graph.db".
			return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entity.EditLink.OriginalString.Trim(new char[] {
								'/'}) + "/microsoft.graph.db", new Microsoft.OData.Client.BodyOperationParameter("cost", cost), new Microsoft.OData.Client.BodyOperationParameter("salvage", salvage), new Microsoft.OData.Client.BodyOperationParameter("life", life), new Microsoft.OData.Client.BodyOperationParameter("period", period), new Microsoft.OData.Client.BodyOperationParameter("month", month));
		}
		
		/// <summary>
		/// Invoke action dbcs
		/// </summary>
		[Microsoft.OData.Client.OriginalNameAttribute("dbcs")]
		public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Dbcs(Json text)
		{
			// The lookup guards dbcs in the same way as every other action in this part.
			Microsoft.OData.Client.EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if ((entity == null))
			{
				throw new System.Exception("cannot find entity");
			}
			// Sends one body member named "text" to "microsoft.graph.dbcs".
			return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entity.EditLink.OriginalString.Trim(new char[] {
								'/'}) + "/microsoft.graph.dbcs", new Microsoft.OData.Client.BodyOperationParameter("text", text));
		}
		
		/// <summary>
		/// Invoke action ddb
		/// </summary>
		[Microsoft.OData.Client.OriginalNameAttribute("ddb")]
		public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Ddb(Json cost, Json salvage, Json life, Json period, Json factor)
		{
			// Ddb shares db's first four parameter names, but it needs the same tracked descriptor
			// before any of them is used.
			Microsoft.OData.Client.EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if ((entity == null))
			{
				throw new System.Exception("cannot find entity");
			}
			// The fifth body parameter is "factor" where db sends "month"; the rest of the request
			// shape matches db.
			return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entity.EditLink.OriginalString.Trim(new char[] {
								'/'}) + "/microsoft.graph.ddb", new Microsoft.OData.Client.BodyOperationParameter("cost", cost), new Microsoft.OData.Client.BodyOperationParameter("salvage", salvage), new Microsoft.OData.Client.BodyOperationParameter("life", life), new Microsoft.OData.Client.BodyOperationParameter("period", period), new Microsoft.OData.Client.BodyOperationParameter("factor", factor));
		}
		
		/// <summary>
		/// Invoke action dec2Bin
		/// </summary>
		[Microsoft.OData.Client.OriginalNameAttribute("dec2Bin")]
		public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Dec2Bin(Json number, Json places)
		{
			// Dec2Bin, dec2Hex and dec2Oct all start with this descriptor lookup and throw the
			// same exception when it fails.
			Microsoft.OData.Client.EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if ((entity == null))
			{
				throw new System.Exception("cannot find entity");
			}
			// Two body members, "number" and "places", are posted to "microsoft.graph.dec2Bin".
			return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entity.EditLink.OriginalString.Trim(new char[] {
								'/'}) + "/microsoft.graph.dec2Bin", new Microsoft.OData.Client.BodyOperationParameter("number", number), new Microsoft.OData.Client.BodyOperationParameter("places", places));
		}
		
		/// <summary>
		/// Invoke action dec2Hex
		/// </summary>
		[Microsoft.OData.Client.OriginalNameAttribute("dec2Hex")]
		public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Dec2Hex(Json number, Json places)
		{
			// The check runs before the query is constructed, so a failure never returns a
			// half-built request.
			Microsoft.OData.Client.EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if ((entity == null))
			{
				throw new System.Exception("cannot find entity");
			}
			// The only change from dec2Bin is the "microsoft.graph.dec2Hex" segment; the
			// parameters are the same.
			return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entity.EditLink.OriginalString.Trim(new char[] {
								'/'}) + "/microsoft.graph.dec2Hex", new Microsoft.OData.Client.BodyOperationParameter("number", number), new Microsoft.OData.Client.BodyOperationParameter("places", places));
		}
		
		/// <summary>
		/// Invoke action dec2Oct
		/// </summary>
		[Microsoft.OData.Client.OriginalNameAttribute("dec2Oct")]
		public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Dec2Oct(Json number, Json places)
		{
			// Uses the same tracked-instance requirement as its two siblings above.
			Microsoft.OData.Client.EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if ((entity == null))
			{
				throw new System.Exception("cannot find entity");
			}
			// Posts "number" and "places" to the slash-trimmed edit link plus
			// "/microsoft.graph.dec2Oct".
			return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entity.EditLink.OriginalString.Trim(new char[] {
								'/'}) + "/microsoft.graph.dec2Oct", new Microsoft.OData.Client.BodyOperationParameter("number", number), new Microsoft.OData.Client.BodyOperationParameter("places", places));
		}
		
		/// <summary>
		/// Invoke action decimal
		/// </summary>
		[Microsoft.OData.Client.OriginalNameAttribute("decimal")]
		public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Decimal(Json number, Json radix)
		{
			// Decimal resolves the descriptor first, like every other method in this part.
			Microsoft.OData.Client.EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if ((entity == null))
			{
				throw new System.Exception("cannot find entity");
			}
			// The second body member is named "radix", not "places". With an edit link "w/", the
			// target becomes "w/microsoft.graph.decimal".
			return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entity.EditLink.OriginalString.Trim(new char[] {
								'/'}) + "/microsoft.graph.decimal", new Microsoft.OData.Client.BodyOperationParameter("number", number), new Microsoft.OData.Client.BodyOperationParameter("radix", radix));
		}
		
		/// <summary>
		/// Invoke action degrees
		/// </summary>
		[Microsoft.OData.Client.OriginalNameAttribute("degrees")]
		public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Degrees(Json angle)
		{
			// Degrees, the last action here, keeps the same precondition: this instance must be
			// tracked by its context.
			Microsoft.OData.Client.EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if ((entity == null))
			{
				throw new System.Exception("cannot find entity");
			}
			// Wraps "angle" as the single body parameter and appends "microsoft.graph.degrees".
			// The request goes out only when the returned query is executed.
			return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entity.EditLink.OriginalString.Trim(new char[] {
								'/'}) + "/microsoft.graph.degrees", new Microsoft.OData.Client.BodyOperationParameter("angle", angle));
		}
	}
}

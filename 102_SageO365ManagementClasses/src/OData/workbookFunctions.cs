/*
 * Client-side proxy for one workbook functions entity in an OData service: each instance method
 * turns one named server action into a deferred query that returns a single
 * WorkbookFunctionResult. Every action method takes the same path: it asks the entity's Context
 * for the tracker's descriptor of this instance and throws if the instance is not tracked. It then
 * builds the request address from the descriptor's edit link plus a namespace-qualified action
 * segment, and packs its Json arguments as named body parameters. The context and its entity
 * tracker are the only shared state, so an instance must be tracked by that context before any
 * action is called. Nothing is sent here; the returned query runs only when the caller executes
 * it.
 */
namespace Sage.O365Management.Classes.OData
{
	/// <summary>
	/// There are no comments for workbookFunctions in the schema.
	/// </summary>
	/// <KeyProperties>
	/// Id
	/// </KeyProperties>
	[global::Microsoft.OData.Client.Key("id")]
	[global::Microsoft.OData.Client.OriginalName("workbookFunctions")]
	public partial class WorkbookFunctions : Entity
	{
		/// <summary>
		/// Create a new workbookFunctions
		/// </summary>
		/// <returns>
		/// Initialized workbookFunctions.
		/// </returns>
		[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		public static Sage.O365Management.Classes.OData.WorkbookFunctions CreateWorkbookFunctions(string ID)
		{
			// Only Id is set. This method does not register the new object with any context's
			// entity tracker, and the action methods below depend on the instance being tracked.
			// Until it is attached to, or materialized through, a context, their descriptor lookup
			// has nothing to find.
			return new Sage.O365Management.Classes.OData.WorkbookFunctions
			{
				Id = ID
			};
		}
		/// <summary>
		/// Invoke action abs
		/// </summary>
		[global::Microsoft.OData.Client.OriginalName("abs")]
		public global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Abs(Sage.O365Management.Classes.OData.Json number)
		{
			// The descriptor is the tracker's record of this instance, including the edit link
			// that addresses it on the service. TryGetEntityDescriptor returns null instead of
			// throwing when the context is not tracking this object, for example for a
			// WorkbookFunctions made with CreateWorkbookFunctions and never attached.
			var descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			// Without a descriptor there is no edit link to build the action address from, so the
			// method cannot continue.
			if (descriptor == null)
			{
				// A plain System.Exception is thrown, so a caller that wants to handle an
				// untracked entity has to catch the base exception type. Every action method in
				// this class throws this same message for this case.
				throw new global::System.Exception("cannot find entity");
			}
					
			// The address is the edit link's original string with leading and trailing slashes
			// trimmed, followed by "/microsoft.graph.abs". For example, an edit link string of
			// "workbook/functions/" becomes "workbook/functions/microsoft.graph.abs"; trimming
			// first prevents a doubled slash. The one Json argument travels in the request body
			// under the name "number". Constructing the query sends nothing; it executes when the
			// caller asks for its value.
			return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(this.Context, descriptor.EditLink.OriginalString.Trim(new char[] { '/' }) + "/microsoft.graph.abs",
				new global::Microsoft.OData.Client.BodyOperationParameter[]
				{
					new global::Microsoft.OData.Client.BodyOperationParameter("number", number),
				});
		}
		/// <summary>
		/// Invoke action accrInt
		/// </summary>
		[global::Microsoft.OData.Client.OriginalName("accrInt")]
		public global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> AccrInt(Sage.O365Management.Classes.OData.Json issue, Sage.O365Management.Classes.OData.Json firstInterest, Sage.O365Management.Classes.OData.Json settlement, Sage.O365Management.Classes.OData.Json rate, Sage.O365Management.Classes.OData.Json par, Sage.O365Management.Classes.OData.Json frequency, Sage.O365Management.Classes.OData.Json basis, Sage.O365Management.Classes.OData.Json calcMethod)
		{
			// This repeats the tracker lookup from Abs rather than sharing it, so a change to the
			// lookup or its error message has to be made in every action method.
			var descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if (descriptor == null)
			{
				// Nothing has been sent or queued at this point, so this failure leaves the
				// context as it was.
				throw new global::System.Exception("cannot find entity");
			}
					
			// Eight body parameters go to "microsoft.graph.accrInt": issue, firstInterest,
			// settlement, rate, par, frequency, basis and calcMethod. The service sees the string
			// names, not the C# parameter names. Renaming a C# parameter changes no request, but
			// editing one of these strings does.
			return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(this.Context, descriptor.EditLink.OriginalString.Trim(new char[] { '/' }) + "/microsoft.graph.accrInt",
				new global::Microsoft.OData.Client.BodyOperationParameter[]
				{
					new global::Microsoft.OData.Client.BodyOperationParameter("issue", issue),
					new global::Microsoft.OData.Client.BodyOperationParameter("firstInterest", firstInterest),
					new global::Microsoft.OData.Client.BodyOperationParameter("settlement", settlement),
					new global::Microsoft.OData.Client.BodyOperationParameter("rate", rate),
					new global::Microsoft.OData.Client.BodyOperationParameter("par", par),
					new global::Microsoft.OData.Client.BodyOperationParameter("frequency", frequency),
					new global::Microsoft.OData.Client.BodyOperationParameter("basis", basis),
					new global::Microsoft.OData.Client.BodyOperationParameter("calcMethod", calcMethod),
				});
		}
		/// <summary>
		/// Invoke action accrIntM
		/// </summary>
		[global::Microsoft.OData.Client.OriginalName("accrIntM")]
		public global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> AccrIntM(Sage.O365Management.Classes.OData.Json issue, Sage.O365Management.Classes.OData.Json settlement, Sage.O365Management.Classes.OData.Json rate, Sage.O365Management.Classes.OData.Json par, Sage.O365Management.Classes.OData.Json basis)
		{
			// The edit link used below comes from the tracker's record, not from Id, so setting Id
			// alone does not give the instance an address.
			var descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if (descriptor == null)
			{
				throw new global::System.Exception("cannot find entity");
			}
					
			// Five parameters go to "microsoft.graph.accrIntM": issue, settlement, rate, par and
			// basis. Unlike AccrInt, the array has no firstInterest, frequency or calcMethod
			// entries, so the body carries only these five names.
			return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(this.Context, descriptor.EditLink.OriginalString.Trim(new char[] { '/' }) + "/microsoft.graph.accrIntM",
				new global::Microsoft.OData.Client.BodyOperationParameter[]
				{
					new global::Microsoft.OData.Client.BodyOperationParameter("issue", issue),
					new global::Microsoft.OData.Client.BodyOperationParameter("settlement", settlement),
					new global::Microsoft.OData.Client.BodyOperationParameter("rate", rate),
					new global::Microsoft.OData.Client.BodyOperationParameter("par", par),
					new global::Microsoft.OData.Client.BodyOperationParameter("basis", basis),
				});
		}
		/// <summary>
		/// Invoke action acos
		/// </summary>
		[global::Microsoft.OData.Client.OriginalName("acos")]
		public global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Acos(Sage.O365Management.Classes.OData.Json number)
		{
			var descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if (descriptor == null)
			{
				throw new global::System.Exception("cannot find entity");
			}
					
			// The single "number" parameter goes to "microsoft.graph.acos". With an edit link
			// string of "/a/b", the trim drops the leading slash, giving
			// "a/b/microsoft.graph.acos". Trim only touches the ends, so slashes inside the link
			// are kept.
			return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(this.Context, descriptor.EditLink.OriginalString.Trim(new char[] { '/' }) + "/microsoft.graph.acos",
				new global::Microsoft.OData.Client.BodyOperationParameter[]
				{
					new global::Microsoft.OData.Client.BodyOperationParameter("number", number),
				});
		}
		/// <summary>
		/// Invoke action acosh
		/// </summary>
		[global::Microsoft.OData.Client.OriginalName("acosh")]
		public global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Acosh(Sage.O365Management.Classes.OData.Json number)
		{
			// The lookup uses this.Context, the same context passed to the query below. The query
			// therefore runs through the context that tracks this instance.
			var descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if (descriptor == null)
			{
				throw new global::System.Exception("cannot find entity");
			}
					
			// Same shape as Acos, with only the appended segment "microsoft.graph.acosh" changed.
			// Copying one of these methods for another action means changing the OriginalName
			// attribute, the segment string and the parameter array together.
			return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(this.Context, descriptor.EditLink.OriginalString.Trim(new char[] { '/' }) + "/microsoft.graph.acosh",
				new global::Microsoft.OData.Client.BodyOperationParameter[]
				{
					new global::Microsoft.OData.Client.BodyOperationParameter("number", number),
				});
		}
		/// <summary>
		/// Invoke action acot
		/// </summary>
		[global::Microsoft.OData.Client.OriginalName("acot")]
		public global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Acot(Sage.O365Management.Classes.OData.Json number)
		{
			var descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if (descriptor == null)
			{
				throw new global::System.Exception("cannot find entity");
			}
					
			// The generic argument of DataServiceActionQuerySingle sets the type the response is
			// materialized into when the query runs, here one WorkbookFunctionResult. The body
			// holds "number" and the segment is "microsoft.graph.acot".
			return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(this.Context, descriptor.EditLink.OriginalString.Trim(new char[] { '/' }) + "/microsoft.graph.acot",
				new global::Microsoft.OData.Client.BodyOperationParameter[]
				{
					new global::Microsoft.OData.Client.BodyOperationParameter("number", number),
				});
		}
		/// <summary>
		/// Invoke action acoth
		/// </summary>
		[global::Microsoft.OData.Client.OriginalName("acoth")]
		public global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Acoth(Sage.O365Management.Classes.OData.Json number)
		{
			// The lookup runs on every call. If the entity is detached from the context between
			// calls, a later call throws even though an earlier one succeeded.
			var descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if (descriptor == null)
			{
				throw new global::System.Exception("cannot find entity");
			}
					
			// Posts "number" to the trimmed edit link followed by "/microsoft.graph.acoth".
			return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(this.Context, descriptor.EditLink.OriginalString.Trim(new char[] { '/' }) + "/microsoft.graph.acoth",
				new global::Microsoft.OData.Client.BodyOperationParameter[]
				{
					new global::Microsoft.OData.Client.BodyOperationParameter("number", number),
				});
		}
		/// <summary>
		/// Invoke action amorDegrc
		/// </summary>
		[global::Microsoft.OData.Client.OriginalName("amorDegrc")]
		public global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> AmorDegrc(Sage.O365Management.Classes.OData.Json cost, Sage.O365Management.Classes.OData.Json datePurchased, Sage.O365Management.Classes.OData.Json firstPeriod, Sage.O365Management.Classes.OData.Json salvage, Sage.O365Management.Classes.OData.Json period, Sage.O365Management.Classes.OData.Json rate, Sage.O365Management.Classes.OData.Json basis)
		{
			// EditLink.OriginalString keeps the link exactly as it was given, absolute or
			// relative, so the action address inherits whatever form the tracker stored.
			var descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if (descriptor == null)
			{
				throw new global::System.Exception("cannot find entity");
			}
					
			// Seven parameters go to "microsoft.graph.amorDegrc", in signature order: cost,
			// datePurchased, firstPeriod, salvage, period, rate, basis. Each value is carried
			// under its own name.
			return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(this.Context, descriptor.EditLink.OriginalString.Trim(new char[] { '/' }) + "/microsoft.graph.amorDegrc",
				new global::Microsoft.OData.Client.BodyOperationParameter[]
				{
					new global::Microsoft.OData.Client.BodyOperationParameter("cost", cost),
					new global::Microsoft.OData.Client.BodyOperationParameter("datePurchased", datePurchased),
					new global::Microsoft.OData.Client.BodyOperationParameter("firstPeriod", firstPeriod),
					new global::Microsoft.OData.Client.BodyOperationParameter("salvage", salvage),
					new global::Microsoft.OData.Client.BodyOperationParameter("period", period),
					new global::Microsoft.OData.Client.BodyOperationParameter("rate", rate),
					new global::Microsoft.OData.Client.BodyOperationParameter("basis", basis),
				});
		}
		/// <summary>
		/// Invoke action amorLinc
		/// </summary>
		[global::Microsoft.OData.Client.OriginalName("amorLinc")]
		public global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> AmorLinc(Sage.O365Management.Classes.OData.Json cost, Sage.O365Management.Classes.OData.Json datePurchased, Sage.O365Management.Classes.OData.Json firstPeriod, Sage.O365Management.Classes.OData.Json salvage, Sage.O365Management.Classes.OData.Json period, Sage.O365Management.Classes.OData.Json rate, Sage.O365Management.Classes.OData.Json basis)
		{
			var descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if (descriptor == null)
			{
				throw new global::System.Exception("cannot find entity");
			}
					
			// Same seven names in the same order as AmorDegrc; only the segment differs,
			// "microsoft.graph.amorLinc". A call to the wrong one of the pair still produces a
			// well-formed request, but to the other action.
			return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(this.Context, descriptor.EditLink.OriginalString.Trim(new char[] { '/' }) + "/microsoft.graph.amorLinc",
				new global::Microsoft.OData.Client.BodyOperationParameter[]
				{
					new global::Microsoft.OData.Client.BodyOperationParameter("cost", cost),
					new global::Microsoft.OData.Client.BodyOperationParameter("datePurchased", datePurchased),
					new global::Microsoft.OData.Client.BodyOperationParameter("firstPeriod", firstPeriod),
					new global::Microsoft.OData.Client.BodyOperationParameter("salvage", salvage),
					new global::Microsoft.OData.Client.BodyOperationParameter("period", period),
					new global::Microsoft.OData.Client.BodyOperationParameter("rate", rate),
					new global::Microsoft.OData.Client.BodyOperationParameter("basis", basis),
				});
		}
		/// <summary>
		/// Invoke action and
		/// </summary>
		[global::Microsoft.OData.Client.OriginalName("and")]
		public global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> And(Sage.O365Management.Classes.OData.Json values)
		{
			// An untracked instance fails here before any argument is looked at, so a null or
			// malformed values argument is never reached in that case.
			var descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if (descriptor == null)
			{
				throw new global::System.Exception("cannot find entity");
			}
					
			// The single "values" parameter is one Json value, so several inputs have to be
			// combined into that one value before the call. The segment is "microsoft.graph.and".
			return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(this.Context, descriptor.EditLink.OriginalString.Trim(new char[] { '/' }) + "/microsoft.graph.and",
				new global::Microsoft.OData.Client.BodyOperationParameter[]
				{
					new global::Microsoft.OData.Client.BodyOperationParameter("values", values),
				});
		}
		/// <summary>
		/// Invoke action arabic
		/// </summary>
		[global::Microsoft.OData.Client.OriginalName("arabic")]
		public global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Arabic(Sage.O365Management.Classes.OData.Json text)
		{
			var descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if (descriptor == null)
			{
				throw new global::System.Exception("cannot find entity");
			}
					
			// Sends the body name "text", not "number", to "microsoft.graph.arabic". The body name
			// has to match what the service action declares, whatever the Json holds.
			return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(this.Context, descriptor.EditLink.OriginalString.Trim(new char[] { '/' }) + "/microsoft.graph.arabic",
				new global::Microsoft.OData.Client.BodyOperationParameter[]
				{
					new global::Microsoft.OData.Client.BodyOperationParameter("text", text),
				});
		}
		/// <summary>
		/// Invoke action areas
		/// </summary>
		[global::Microsoft.OData.Client.OriginalName("areas")]
		public global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Areas(Sage.O365Management.Classes.OData.Json reference)
		{
			var descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if (descriptor == null)
			{
				throw new global::System.Exception("cannot find entity");
			}
					
			// The body parameter is "reference" and the segment is "microsoft.graph.areas".
			return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(this.Context, descriptor.EditLink.OriginalString.Trim(new char[] { '/' }) + "/microsoft.graph.areas",
				new global::Microsoft.OData.Client.BodyOperationParameter[]
				{
					new global::Microsoft.OData.Client.BodyOperationParameter("reference", reference),
				});
		}
		/// <summary>
		/// Invoke action asc
		/// </summary>
		[global::Microsoft.OData.Client.OriginalName("asc")]
		public global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Asc(Sage.O365Management.Classes.OData.Json text)
		{
			var descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if (descriptor == null)
			{
				// This is the same message as every other method, so the text alone does not tell
				// which action was being invoked.
				throw new global::System.Exception("cannot find entity");
			}
					
			// The body parameter is "text" and the segment is "microsoft.graph.asc". Like the
			// other single-argument methods, it builds a one-element parameter array.
			return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(this.Context, descriptor.EditLink.OriginalString.Trim(new char[] { '/' }) + "/microsoft.graph.asc",
				new global::Microsoft.OData.Client.BodyOperationParameter[]
				{
					new global::Microsoft.OData.Client.BodyOperationParameter("text", text),
				});
		}
		/// <summary>
		/// Invoke action asin
		/// </summary>
		[global::Microsoft.OData.Client.OriginalName("asin")]
		public global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Asin(Sage.O365Management.Classes.OData.Json number)
		{
			var descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if (descriptor == null)
			{
				throw new global::System.Exception("cannot find entity");
			}
					
			// Sends "number" to "microsoft.graph.asin".
			return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(this.Context, descriptor.EditLink.OriginalString.Trim(new char[] { '/' }) + "/microsoft.graph.asin",
				new global::Microsoft.OData.Client.BodyOperationParameter[]
				{
					new global::Microsoft.OData.Client.BodyOperationParameter("number", number),
				});
		}
		/// <summary>
		/// Invoke action asinh
		/// </summary>
		[global::Microsoft.OData.Client.OriginalName("asinh")]
		public global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Asinh(Sage.O365Management.Classes.OData.Json number)
		{
			var descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if (descriptor == null)
			{
				throw new global::System.Exception("cannot find entity");
			}
					
			// Sends "number" to "microsoft.graph.asinh". It differs from Asin only by the trailing
			// "h" in the segment.
			return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(this.Context, descriptor.EditLink.OriginalString.Trim(new char[] { '/' }) + "/microsoft.graph.asinh",
				new global::Microsoft.OData.Client.BodyOperationParameter[]
				{
					new global::Microsoft.OData.Client.BodyOperationParameter("number", number),
				});
		}
		/// <summary>
		/// Invoke action atan
		/// </summary>
		[global::Microsoft.OData.Client.OriginalName("atan")]
		public global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Atan(Sage.O365Management.Classes.OData.Json number)
		{
			var descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if (descriptor == null)
			{
				throw new global::System.Exception("cannot find entity");
			}
					
			// Sends "number" to "microsoft.graph.atan".
			return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(this.Context, descriptor.EditLink.OriginalString.Trim(new char[] { '/' }) + "/microsoft.graph.atan",
				new global::Microsoft.OData.Client.BodyOperationParameter[]
				{
					new global::Microsoft.OData.Client.BodyOperationParameter("number", number),
				});
		}
		/// <summary>
		/// Invoke action atan2
		/// </summary>
		[global::Microsoft.OData.Client.OriginalName("atan2")]
		public global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Atan2(Sage.O365Management.Classes.OData.Json xNum, Sage.O365Management.Classes.OData.Json yNum)
		{
			var descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if (descriptor == null)
			{
				throw new global::System.Exception("cannot find entity");
			}
					
			// Two parameters, "xNum" then "yNum", follow the C# argument order. Both are typed
			// Json, so the compiler cannot catch a call site that passes them in swapped order;
			// the values would simply travel under each other's names. The segment is
			// "microsoft.graph.atan2".
			return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(this.Context, descriptor.EditLink.OriginalString.Trim(new char[] { '/' }) + "/microsoft.graph.atan2",
				new global::Microsoft.OData.Client.BodyOperationParameter[]
				{
					new global::Microsoft.OData.Client.BodyOperationParameter("xNum", xNum),
					new global::Microsoft.OData.Client.BodyOperationParameter("yNum", yNum),
				});
		}
		/// <summary>
		/// Invoke action atanh
		/// </summary>
		[global::Microsoft.OData.Client.OriginalName("atanh")]
		public global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Atanh(Sage.O365Management.Classes.OData.Json number)
		{
			var descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if (descriptor == null)
			{
				throw new global::System.Exception("cannot find entity");
			}
					
			// Sends "number" to "microsoft.graph.atanh".
			return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(this.Context, descriptor.EditLink.OriginalString.Trim(new char[] { '/' }) + "/microsoft.graph.atanh",
				new global::Microsoft.OData.Client.BodyOperationParameter[]
				{
					new global::Microsoft.OData.Client.BodyOperationParameter("number", number),
				});
		}
		/// <summary>
		/// Invoke action aveDev
		/// </summary>
		[global::Microsoft.OData.Client.OriginalName("aveDev")]
		public global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> AveDev(Sage.O365Management.Classes.OData.Json values)
		{
			var descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if (descriptor == null)
			{
				throw new global::System.Exception("cannot find entity");
			}
					
			// Sends the one Json "values" to "microsoft.graph.aveDev".
			return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(this.Context, descriptor.EditLink.OriginalString.Trim(new char[] { '/' }) + "/microsoft.graph.aveDev",
				new global::Microsoft.OData.Client.BodyOperationParameter[]
				{
					new global::Microsoft.OData.Client.BodyOperationParameter("values", values),
				});
		}
		/// <summary>
		/// Invoke action average
		/// </summary>
		[global::Microsoft.OData.Client.OriginalName("average")]
		public global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Average(Sage.O365Management.Classes.OData.Json values)
		{
			var descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if (descriptor == null)
			{
				throw new global::System.Exception("cannot find entity");
			}
					
			// Sends "values" to "microsoft.graph.average".
			return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(this.Context, descriptor.EditLink.OriginalString.Trim(new char[] { '/' }) + "/microsoft.graph.average",
				new global::Microsoft.OData.Client.BodyOperationParameter[]
				{
					new global::Microsoft.OData.Client.BodyOperationParameter("values", values),
				});
		}
		/// <summary>
		/// Invoke action averageA
		/// </summary>
		[global::Microsoft.OData.Client.OriginalName("averageA")]
		public global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> AverageA(Sage.O365Management.Classes.OData.Json values)
		{
			var descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if (descriptor == null)
			{
				throw new global::System.Exception("cannot find entity");
			}
					
			// Sends "values" to "microsoft.graph.averageA". The segment keeps the capital A
			// exactly as written, since it is appended verbatim.
			return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(this.Context, descriptor.EditLink.OriginalString.Trim(new char[] { '/' }) + "/microsoft.graph.averageA",
				new global::Microsoft.OData.Client.BodyOperationParameter[]
				{
					new global::Microsoft.OData.Client.BodyOperationParameter("values", values),
				});
		}
		/// <summary>
		/// Invoke action averageIf
		/// </summary>
		[global::Microsoft.OData.Client.OriginalName("averageIf")]
		public global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> AverageIf(Sage.O365Management.Classes.OData.Json range, Sage.O365Management.Classes.OData.Json criteria, Sage.O365Management.Classes.OData.Json averageRange)
		{
			var descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if (descriptor == null)
			{
				throw new global::System.Exception("cannot find entity");
			}
					
			// Three named parameters go to "microsoft.graph.averageIf": range, criteria and
			// averageRange.
			return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(this.Context, descriptor.EditLink.OriginalString.Trim(new char[] { '/' }) + "/microsoft.graph.averageIf",
				new global::Microsoft.OData.Client.BodyOperationParameter[]
				{
					new global::Microsoft.OData.Client.BodyOperationParameter("range", range),
					new global::Microsoft.OData.Client.BodyOperationParameter("criteria", criteria),
					new global::Microsoft.OData.Client.BodyOperationParameter("averageRange", averageRange),
				});
		}
		/// <summary>
		/// Invoke action averageIfs
		/// </summary>
		[global::Microsoft.OData.Client.OriginalName("averageIfs")]
		public global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> AverageIfs(Sage.O365Management.Classes.OData.Json averageRange, Sage.O365Management.Classes.OData.Json values)
		{
			var descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if (descriptor == null)
			{
				throw new global::System.Exception("cannot find entity");
			}
					
			// There are only two parameters, averageRange and values, both sent to
			// "microsoft.graph.averageIfs". Any further inputs have to travel inside one of these
			// two Json values, as the method has no other slot for them.
			return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(this.Context, descriptor.EditLink.OriginalString.Trim(new char[] { '/' }) + "/microsoft.graph.averageIfs",
				new global::Microsoft.OData.Client.BodyOperationParameter[]
				{
					new global::Microsoft.OData.Client.BodyOperationParameter("averageRange", averageRange),
					new global::Microsoft.OData.Client.BodyOperationParameter("values", values),
				});
		}
		/// <summary>
		/// Invoke action bahtText
		/// </summary>
		[global::Microsoft.OData.Client.OriginalName("bahtText")]
		public global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> BahtText(Sage.O365Management.Classes.OData.Json number)
		{
			var descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if (descriptor == null)
			{
				throw new global::System.Exception("cannot find entity");
			}
					
			// Sends "number" to "microsoft.graph.bahtText".
			return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(this.Context, descriptor.EditLink.OriginalString.Trim(new char[] { '/' }) + "/microsoft.graph.bahtText",
				new global::Microsoft.OData.Client.BodyOperationParameter[]
				{
					new global::Microsoft.OData.Client.BodyOperationParameter("number", number),
				});
		}
		/// <summary>
		/// Invoke action base
		/// </summary>
		[global::Microsoft.OData.Client.OriginalName("base")]
		public global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Base(Sage.O365Management.Classes.OData.Json number, Sage.O365Management.Classes.OData.Json radix, Sage.O365Management.Classes.OData.Json minLength)
		{
			// Base is a legal method name because C# keywords are case-sensitive and only
			// lowercase base is reserved. The lookup itself is the same as in the other methods.
			var descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if (descriptor == null)
			{
				throw new global::System.Exception("cannot find entity");
			}
					
			// Three parameters go to "microsoft.graph.base": number, radix and minLength.
			return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(this.Context, descriptor.EditLink.OriginalString.Trim(new char[] { '/' }) + "/microsoft.graph.base",
				new global::Microsoft.OData.Client.BodyOperationParameter[]
				{
					new global::Microsoft.OData.Client.BodyOperationParameter("number", number),
					new global::Microsoft.OData.Client.BodyOperationParameter("radix", radix),
					new global::Microsoft.OData.Client.BodyOperationParameter("minLength", minLength),
				});
		}
		/// <summary>
		/// Invoke action besselI
		/// </summary>
		[global::Microsoft.OData.Client.OriginalName("besselI")]
		public global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> BesselI(Sage.O365Management.Classes.OData.Json x, Sage.O365Management.Classes.OData.Json n)
		{
			var descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if (descriptor == null)
			{
				throw new global::System.Exception("cannot find entity");
			}
					
			// Two parameters, "x" then "n", go to "microsoft.graph.besselI".
			return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(this.Context, descriptor.EditLink.OriginalString.Trim(new char[] { '/' }) + "/microsoft.graph.besselI",
				new global::Microsoft.OData.Client.BodyOperationParameter[]
				{
					new global::Microsoft.OData.Client.BodyOperationParameter("x", x),
					new global::Microsoft.OData.Client.BodyOperationParameter("n", n),
				});
		}
		/// <summary>
		/// Invoke action besselJ
		/// </summary>
		[global::Microsoft.OData.Client.OriginalName("besselJ")]
		public global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> BesselJ(Sage.O365Management.Classes.OData.Json x, Sage.O365Management.Classes.OData.Json n)
		{
			var descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if (descriptor == null)
			{
				throw new global::System.Exception("cannot find entity");
			}
					
			// The same "x" and "n" pair goes to "microsoft.graph.besselJ". The four Bessel methods
			// differ only in the final letter of the segment.
			return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(this.Context, descriptor.EditLink.OriginalString.Trim(new char[] { '/' }) + "/microsoft.graph.besselJ",
				new global::Microsoft.OData.Client.BodyOperationParameter[]
				{
					new global::Microsoft.OData.Client.BodyOperationParameter("x", x),
					new global::Microsoft.OData.Client.BodyOperationParameter("n", n),
				});
		}
		/// <summary>
		/// Invoke action besselK
		/// </summary>
		[global::Microsoft.OData.Client.OriginalName("besselK")]
		public global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> BesselK(Sage.O365Management.Classes.OData.Json x, Sage.O365Management.Classes.OData.Json n)
		{
			var descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if (descriptor == null)
			{
				throw new global::System.Exception("cannot find entity");
			}
					
			// The "x" and "n" pair goes to "microsoft.graph.besselK".
			return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(this.Context, descriptor.EditLink.OriginalString.Trim(new char[] { '/' }) + "/microsoft.graph.besselK",
				new global::Microsoft.OData.Client.BodyOperationParameter[]
				{
					new global::Microsoft.OData.Client.BodyOperationParameter("x", x),
					new global::Microsoft.OData.Client.BodyOperationParameter("n", n),
				});
		}
		/// <summary>
		/// Invoke action besselY
		/// </summary>
		[global::Microsoft.OData.Client.OriginalName("besselY")]
		public global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> BesselY(Sage.O365Management.Classes.OData.Json x, Sage.O365Management.Classes.OData.Json n)
		{
			var descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if (descriptor == null)
			{
				throw new global::System.Exception("cannot find entity");
			}
					
			// The "x" and "n" pair goes to "microsoft.graph.besselY".
			return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(this.Context, descriptor.EditLink.OriginalString.Trim(new char[] { '/' }) + "/microsoft.graph.besselY",
				new global::Microsoft.OData.Client.BodyOperationParameter[]
				{
					new global::Microsoft.OData.Client.BodyOperationParameter("x", x),
					new global::Microsoft.OData.Client.BodyOperationParameter("n", n),
				});
		}
		/// <summary>
		/// Invoke action beta_Dist
		/// </summary>
		[global::Microsoft.OData.Client.OriginalName("beta_Dist")]
		public global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Beta_Dist(Sage.O365Management.Classes.OData.Json x, Sage.O365Management.Classes.OData.Json alpha, Sage.O365Management.Classes.OData.Json beta, Sage.O365Management.Classes.OData.Json cumulative, Sage.O365Management.Classes.OData.Json A, Sage.O365Management.Classes.OData.Json B)
		{
			var descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if (descriptor == null)
			{
				throw new global::System.Exception("cannot find entity");
			}
					
			// Six parameters go to "microsoft.graph.beta_Dist": x, alpha, beta, cumulative, A and
			// B. The uppercase names "A" and "B" and the underscore in the segment are sent
			// exactly as written, because names and segment are used verbatim.
			return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(this.Context, descriptor.EditLink.OriginalString.Trim(new char[] { '/' }) + "/microsoft.graph.beta_Dist",
				new global::Microsoft.OData.Client.BodyOperationParameter[]
				{
					new global::Microsoft.OData.Client.BodyOperationParameter("x", x),
					new global::Microsoft.OData.Client.BodyOperationParameter("alpha", alpha),
					new global::Microsoft.OData.Client.BodyOperationParameter("beta", beta),
					new global::Microsoft.OData.Client.BodyOperationParameter("cumulative", cumulative),
					new global::Microsoft.OData.Client.BodyOperationParameter("A", A),
					new global::Microsoft.OData.Client.BodyOperationParameter("B", B),
				});
		}
		/// <summary>
		/// Invoke action beta_Inv
		/// </summary>
		[global::Microsoft.OData.Client.OriginalName("beta_Inv")]
		public global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Beta_Inv(Sage.O365Management.Classes.OData.Json probability, Sage.O365Management.Classes.OData.Json alpha, Sage.O365Management.Classes.OData.Json beta, Sage.O365Management.Classes.OData.Json A, Sage.O365Management.Classes.OData.Json B)
		{
			var descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if (descriptor == null)
			{
				throw new global::System.Exception("cannot find entity");
			}
					
			// Five parameters go to "microsoft.graph.beta_Inv": probability, alpha, beta, A and B.
			// Compared with Beta_Dist, x is replaced by probability and there is no cumulative
			// entry.
			return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(this.Context, descriptor.EditLink.OriginalString.Trim(new char[] { '/' }) + "/microsoft.graph.beta_Inv",
				new global::Microsoft.OData.Client.BodyOperationParameter[]
				{
					new global::Microsoft.OData.Client.BodyOperationParameter("probability", probability),
					new global::Microsoft.OData.Client.BodyOperationParameter("alpha", alpha),
					new global::Microsoft.OData.Client.BodyOperationParameter("beta", beta),
					new global::Microsoft.OData.Client.BodyOperationParameter("A", A),
					new global::Microsoft.OData.Client.BodyOperationParameter("B", B),
				});
		}
		/// <summary>
		/// Invoke action bin2Dec
		/// </summary>
		[global::Microsoft.OData.Client.OriginalName("bin2Dec")]
		public global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Bin2Dec(Sage.O365Management.Classes.OData.Json number)
		{
			var descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if (descriptor == null)
			{
				throw new global::System.Exception("cannot find entity");
			}
					
			// Sends "number" alone to "microsoft.graph.bin2Dec".
			return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(this.Context, descriptor.EditLink.OriginalString.Trim(new char[] { '/' }) + "/microsoft.graph.bin2Dec",
				new global::Microsoft.OData.Client.BodyOperationParameter[]
				{
					new global::Microsoft.OData.Client.BodyOperationParameter("number", number),
				});
		}
		/// <summary>
		/// Invoke action bin2Hex
		/// </summary>
		[global::Microsoft.OData.Client.OriginalName("bin2Hex")]
		public global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Bin2Hex(Sage.O365Management.Classes.OData.Json number, Sage.O365Management.Classes.OData.Json places)
		{
			var descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if (descriptor == null)
			{
				throw new global::System.Exception("cannot find entity");
			}
					
			// "number" and "places" go to "microsoft.graph.bin2Hex".
			return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(this.Context, descriptor.EditLink.OriginalString.Trim(new char[] { '/' }) + "/microsoft.graph.bin2Hex",
				new global::Microsoft.OData.Client.BodyOperationParameter[]
				{
					new global::Microsoft.OData.Client.BodyOperationParameter("number", number),
					new global::Microsoft.OData.Client.BodyOperationParameter("places", places),
				});
		}
		/// <summary>
		/// Invoke action bin2Oct
		/// </summary>
		[global::Microsoft.OData.Client.OriginalName("bin2Oct")]
		public global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Bin2Oct(Sage.O365Management.Classes.OData.Json number, Sage.O365Management.Classes.OData.Json places)
		{
			var descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if (descriptor == null)
			{
				throw new global::System.Exception("cannot find entity");
			}
					
			// "number" and "places" go to "microsoft.graph.bin2Oct". This matches Bin2Hex except
			// for the segment.
			return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(this.Context, descriptor.EditLink.OriginalString.Trim(new char[] { '/' }) + "/microsoft.graph.bin2Oct",
				new global::Microsoft.OData.Client.BodyOperationParameter[]
				{
					new global::Microsoft.OData.Client.BodyOperationParameter("number", number),
					new global::Microsoft.OData.Client.BodyOperationParameter("places", places),
				});
		}
		/// <summary>
		/// Invoke action binom_Dist
		/// </summary>
		[global::Microsoft.OData.Client.OriginalName("binom_Dist")]
		public global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Binom_Dist(Sage.O365Management.Classes.OData.Json numberS, Sage.O365Management.Classes.OData.Json trials, Sage.O365Management.Classes.OData.Json probabilityS, Sage.O365Management.Classes.OData.Json cumulative)
		{
			// Like every method here, the lookup must succeed before the four arguments are
			// packed, so argument values play no part in whether this call throws.
			var descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
			if (descriptor == null)
			{
				throw new global::System.Exception("cannot find entity");
			}
					
			// Four parameters go to "microsoft.graph.binom_Dist": numberS, trials, probabilityS
			// and cumulative. The capital S in two of the names is part of the name the service
			// receives.
			return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(this.Context, descriptor.EditLink.OriginalString.Trim(new char[] { '/' }) + "/microsoft.graph.binom_Dist",
				new global::Microsoft.OData.Client.BodyOperationParameter[]
				{
					new global::Microsoft.OData.Client.BodyOperationParameter("numberS", numberS),
					new global::Microsoft.OData.Client.BodyOperationParameter("trials", trials),
					new global::Microsoft.OData.Client.BodyOperationParameter("probabilityS", probabilityS),
					new global::Microsoft.OData.Client.BodyOperationParameter("cumulative", cumulative),
				});
		}
	}
}

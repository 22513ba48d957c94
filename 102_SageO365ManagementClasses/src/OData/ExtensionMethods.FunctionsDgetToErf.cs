/*
 * Turns a composable single-result query for a workbook's functions object into deferred calls of
 * individual spreadsheet functions, from dget through erf_Precise. Every method follows one path:
 * it rejects a source whose IsComposable is false, then builds a
 * DataServiceActionQuerySingle<WorkbookFunctionResult>. That query reuses the source's context,
 * appends a microsoft.graph-qualified segment to the source request URI, and carries each Json
 * argument as a named BodyOperationParameter. Nothing is sent while the query is built; the caller
 * executes the returned query later, and the arguments pass through unchanged.
 */
namespace Sage.O365Management.Classes.OData
{
    using System;
    using Microsoft.OData.Client;
    using Microsoft.OData.Edm;

    #region Sub-function Invocation Builders for Microsoft.Graph
    /// <summary>
    /// There are no comments for Microsoft.Graph.
    /// </summary>
    public static partial class ExtensionMethods
    {
        /// <summary>
        /// There are no comments for dget in the schema.
        /// </summary>
        [OriginalNameAttribute("dget")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Dget(this Microsoft.OData.Client.DataServiceQuerySingle<WorkbookFunctions> source, Json database, Json @field, Json criteria)
        {
            // A segment can only be appended to a composable source, so the check comes before
            // anything else is built. A chain that cannot be extended fails immediately, while the
            // query is being assembled, rather than when it is executed.
            if (!source.IsComposable)
            {
                // The message blames the previous function because the fault is in the source
                // query handed to Dget, not in the database, field or criteria arguments.
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The new query shares source.Context, so the same client tracks and executes it. The
            // URI gains one segment: a source ending in /functions becomes
            // /functions/microsoft.graph.dget. The strings database, field and criteria become the
            // keys in the request body and must match the service's parameter names exactly. The @
            // in @field is only C# verbatim-identifier syntax and never reaches the body.
            Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> query = new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri(@"microsoft.graph.dget"), new Microsoft.OData.Client.BodyOperationParameter("database", database), new Microsoft.OData.Client.BodyOperationParameter("field", @field), new Microsoft.OData.Client.BodyOperationParameter("criteria", criteria));
            // The query is returned without being run; the call happens only when the caller
            // executes it, for example through GetValue or GetValueAsync.
            return query;
        }

        /// <summary>
        /// There are no comments for dmax in the schema.
        /// </summary>
        [OriginalNameAttribute("dmax")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Dmax(this Microsoft.OData.Client.DataServiceQuerySingle<WorkbookFunctions> source, Json database, Json @field, Json criteria)
        {
            // This is the same guard as in Dget. Every builder in this class runs it first, so no
            // query is ever constructed on top of a non-composable source.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Apart from the segment microsoft.graph.dmax, this matches Dget. The three body keys
            // and their order are the same, so a caller can switch among the database functions by
            // changing only the method called.
            Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> query = new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri(@"microsoft.graph.dmax"), new Microsoft.OData.Client.BodyOperationParameter("database", database), new Microsoft.OData.Client.BodyOperationParameter("field", @field), new Microsoft.OData.Client.BodyOperationParameter("criteria", criteria));
            return query;
        }

        /// <summary>
        /// There are no comments for dmin in the schema.
        /// </summary>
        [OriginalNameAttribute("dmin")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Dmin(this Microsoft.OData.Client.DataServiceQuerySingle<WorkbookFunctions> source, Json database, Json @field, Json criteria)
        {
            // IsComposable is read from the source query only. Neither source nor the Json
            // arguments are otherwise inspected before the exception decision.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This targets microsoft.graph.dmin with the same database, field and criteria body
            // parameters. Each Json argument goes to BodyOperationParameter as given, with no
            // check of its content here.
            Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> query = new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri(@"microsoft.graph.dmin"), new Microsoft.OData.Client.BodyOperationParameter("database", database), new Microsoft.OData.Client.BodyOperationParameter("field", @field), new Microsoft.OData.Client.BodyOperationParameter("criteria", criteria));
            return query;
        }

        /// <summary>
        /// There are no comments for dproduct in the schema.
        /// </summary>
        [OriginalNameAttribute("dproduct")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Dproduct(this Microsoft.OData.Client.DataServiceQuerySingle<WorkbookFunctions> source, Json database, Json @field, Json criteria)
        {
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This appends microsoft.graph.dproduct. No argument is validated, so an empty or
            // malformed Json value is not caught here; any problem surfaces only when the query is
            // executed.
            Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> query = new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri(@"microsoft.graph.dproduct"), new Microsoft.OData.Client.BodyOperationParameter("database", database), new Microsoft.OData.Client.BodyOperationParameter("field", @field), new Microsoft.OData.Client.BodyOperationParameter("criteria", criteria));
            return query;
        }

        /// <summary>
        /// There are no comments for dstDev in the schema.
        /// </summary>
        [OriginalNameAttribute("dstDev")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> DstDev(this Microsoft.OData.Client.DataServiceQuerySingle<WorkbookFunctions> source, Json database, Json @field, Json criteria)
        {
            // When the source is not composable, the NotSupportedException propagates straight to
            // the caller and no query object is created.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The segment keeps the mixed case dstDev, the OriginalNameAttribute value, not the C#
            // method name DstDev. OData operation names are case-sensitive, so changing the letter
            // case would name a different operation.
            Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> query = new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri(@"microsoft.graph.dstDev"), new Microsoft.OData.Client.BodyOperationParameter("database", database), new Microsoft.OData.Client.BodyOperationParameter("field", @field), new Microsoft.OData.Client.BodyOperationParameter("criteria", criteria));
            return query;
        }

        /// <summary>
        /// There are no comments for dstDevP in the schema.
        /// </summary>
        [OriginalNameAttribute("dstDevP")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> DstDevP(this Microsoft.OData.Client.DataServiceQuerySingle<WorkbookFunctions> source, Json database, Json @field, Json criteria)
        {
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This differs from DstDev only in the trailing P of the segment
            // microsoft.graph.dstDevP. The parameter list is the same three-key database form.
            Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> query = new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri(@"microsoft.graph.dstDevP"), new Microsoft.OData.Client.BodyOperationParameter("database", database), new Microsoft.OData.Client.BodyOperationParameter("field", @field), new Microsoft.OData.Client.BodyOperationParameter("criteria", criteria));
            return query;
        }

        /// <summary>
        /// There are no comments for dsum in the schema.
        /// </summary>
        [OriginalNameAttribute("dsum")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Dsum(this Microsoft.OData.Client.DataServiceQuerySingle<WorkbookFunctions> source, Json database, Json @field, Json criteria)
        {
            // The guard sits before the constructor call, so the NotSupportedException is raised
            // before any BodyOperationParameter is created.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This builds the microsoft.graph.dsum call. Like every method here, it returns a
            // WorkbookFunctionResult, so after execution the caller reads the outcome from that
            // single object.
            Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> query = new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri(@"microsoft.graph.dsum"), new Microsoft.OData.Client.BodyOperationParameter("database", database), new Microsoft.OData.Client.BodyOperationParameter("field", @field), new Microsoft.OData.Client.BodyOperationParameter("criteria", criteria));
            return query;
        }

        /// <summary>
        /// There are no comments for dvar in the schema.
        /// </summary>
        [OriginalNameAttribute("dvar")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Dvar(this Microsoft.OData.Client.DataServiceQuerySingle<WorkbookFunctions> source, Json database, Json @field, Json criteria)
        {
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This is the microsoft.graph.dvar form, with the same database, field and criteria
            // keys as Dget.
            Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> query = new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri(@"microsoft.graph.dvar"), new Microsoft.OData.Client.BodyOperationParameter("database", database), new Microsoft.OData.Client.BodyOperationParameter("field", @field), new Microsoft.OData.Client.BodyOperationParameter("criteria", criteria));
            return query;
        }

        /// <summary>
        /// There are no comments for dvarP in the schema.
        /// </summary>
        [OriginalNameAttribute("dvarP")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> DvarP(this Microsoft.OData.Client.DataServiceQuerySingle<WorkbookFunctions> source, Json database, Json @field, Json criteria)
        {
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This is the microsoft.graph.dvarP form and differs from Dvar only in the final P of
            // the segment; the body keys are unchanged.
            Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> query = new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri(@"microsoft.graph.dvarP"), new Microsoft.OData.Client.BodyOperationParameter("database", database), new Microsoft.OData.Client.BodyOperationParameter("field", @field), new Microsoft.OData.Client.BodyOperationParameter("criteria", criteria));
            return query;
        }

        /// <summary>
        /// There are no comments for date in the schema.
        /// </summary>
        [OriginalNameAttribute("date")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Date(this Microsoft.OData.Client.DataServiceQuerySingle<WorkbookFunctions> source, Json year, Json month, Json day)
        {
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The body keys are year, month and day, each a Json value. The constructor order
            // follows the method signature, but in the body it is the keys, not the positions,
            // that name the values.
            Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> query = new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri(@"microsoft.graph.date"), new Microsoft.OData.Client.BodyOperationParameter("year", year), new Microsoft.OData.Client.BodyOperationParameter("month", month), new Microsoft.OData.Client.BodyOperationParameter("day", day));
            return query;
        }

        /// <summary>
        /// There are no comments for datevalue in the schema.
        /// </summary>
        [OriginalNameAttribute("datevalue")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Datevalue(this Microsoft.OData.Client.DataServiceQuerySingle<WorkbookFunctions> source, Json dateText)
        {
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // In this single-argument form, only dateText goes into the body, under the key
            // dateText.
            Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> query = new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri(@"microsoft.graph.datevalue"), new Microsoft.OData.Client.BodyOperationParameter("dateText", dateText));
            return query;
        }

        /// <summary>
        /// There are no comments for day in the schema.
        /// </summary>
        [OriginalNameAttribute("day")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Day(this Microsoft.OData.Client.DataServiceQuerySingle<WorkbookFunctions> source, Json serialNumber)
        {
            // For Day, as everywhere here, the guard is the only check performed; serialNumber is
            // not inspected.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // serialNumber is sent under exactly that key. The method does not convert between
            // dates and serial numbers itself; the Json value goes through as given.
            Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> query = new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri(@"microsoft.graph.day"), new Microsoft.OData.Client.BodyOperationParameter("serialNumber", serialNumber));
            return query;
        }

        /// <summary>
        /// There are no comments for days in the schema.
        /// </summary>
        [OriginalNameAttribute("days")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Days(this Microsoft.OData.Client.DataServiceQuerySingle<WorkbookFunctions> source, Json endDate, Json startDate)
        {
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The signature takes endDate before startDate, the reverse of Days360 and Edate. The
            // body keys carry the names, so a caller using positional arguments must follow this
            // order or the two dates end up swapped.
            Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> query = new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri(@"microsoft.graph.days"), new Microsoft.OData.Client.BodyOperationParameter("endDate", endDate), new Microsoft.OData.Client.BodyOperationParameter("startDate", startDate));
            return query;
        }

        /// <summary>
        /// There are no comments for days360 in the schema.
        /// </summary>
        [OriginalNameAttribute("days360")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Days360(this Microsoft.OData.Client.DataServiceQuerySingle<WorkbookFunctions> source, Json startDate, Json endDate, Json method)
        {
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The body keys are startDate, endDate and method. Every parameter is required in the
            // C# signature and none has a default, so the caller must supply a Json value for
            // method as well.
            Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> query = new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri(@"microsoft.graph.days360"), new Microsoft.OData.Client.BodyOperationParameter("startDate", startDate), new Microsoft.OData.Client.BodyOperationParameter("endDate", endDate), new Microsoft.OData.Client.BodyOperationParameter("method", method));
            return query;
        }

        /// <summary>
        /// There are no comments for db in the schema.
        /// </summary>
        [OriginalNameAttribute("db")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Db(this Microsoft.OData.Client.DataServiceQuerySingle<WorkbookFunctions> source, Json cost, Json salvage, Json life, Json period, Json month)
        {
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // There are five body keys: cost, salvage, life, period and month. The fifth key here
            // is month, whereas Ddb puts factor in that position.
            Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> query = new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri(@"microsoft.graph.db"), new Microsoft.OData.Client.BodyOperationParameter("cost", cost), new Microsoft.OData.Client.BodyOperationParameter("salvage", salvage), new Microsoft.OData.Client.BodyOperationParameter("life", life), new Microsoft.OData.Client.BodyOperationParameter("period", period), new Microsoft.OData.Client.BodyOperationParameter("month", month));
            return query;
        }

        /// <summary>
        /// There are no comments for dbcs in the schema.
        /// </summary>
        [OriginalNameAttribute("dbcs")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Dbcs(this Microsoft.OData.Client.DataServiceQuerySingle<WorkbookFunctions> source, Json text)
        {
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Only the key text is sent, under the segment microsoft.graph.dbcs.
            Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> query = new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri(@"microsoft.graph.dbcs"), new Microsoft.OData.Client.BodyOperationParameter("text", text));
            return query;
        }

        /// <summary>
        /// There are no comments for ddb in the schema.
        /// </summary>
        [OriginalNameAttribute("ddb")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Ddb(this Microsoft.OData.Client.DataServiceQuerySingle<WorkbookFunctions> source, Json cost, Json salvage, Json life, Json period, Json factor)
        {
            // Ddb shares this guard. A source that cannot take another segment stops the build
            // before the five arguments are wrapped.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The keys are cost, salvage, life, period and factor. The first four match Db
            // exactly, so only the segment and the fifth key separate the two calls.
            Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> query = new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri(@"microsoft.graph.ddb"), new Microsoft.OData.Client.BodyOperationParameter("cost", cost), new Microsoft.OData.Client.BodyOperationParameter("salvage", salvage), new Microsoft.OData.Client.BodyOperationParameter("life", life), new Microsoft.OData.Client.BodyOperationParameter("period", period), new Microsoft.OData.Client.BodyOperationParameter("factor", factor));
            return query;
        }

        /// <summary>
        /// There are no comments for dec2Bin in the schema.
        /// </summary>
        [OriginalNameAttribute("dec2Bin")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Dec2Bin(this Microsoft.OData.Client.DataServiceQuerySingle<WorkbookFunctions> source, Json number, Json places)
        {
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // number and places go into the body. Dec2Hex and Dec2Oct have exactly this shape and
            // differ only in the appended segment.
            Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> query = new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri(@"microsoft.graph.dec2Bin"), new Microsoft.OData.Client.BodyOperationParameter("number", number), new Microsoft.OData.Client.BodyOperationParameter("places", places));
            return query;
        }

        /// <summary>
        /// There are no comments for dec2Hex in the schema.
        /// </summary>
        [OriginalNameAttribute("dec2Hex")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Dec2Hex(this Microsoft.OData.Client.DataServiceQuerySingle<WorkbookFunctions> source, Json number, Json places)
        {
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This is the hexadecimal form: same number and places keys as Dec2Bin, with the
            // segment microsoft.graph.dec2Hex.
            Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> query = new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri(@"microsoft.graph.dec2Hex"), new Microsoft.OData.Client.BodyOperationParameter("number", number), new Microsoft.OData.Client.BodyOperationParameter("places", places));
            return query;
        }

        /// <summary>
        /// There are no comments for dec2Oct in the schema.
        /// </summary>
        [OriginalNameAttribute("dec2Oct")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Dec2Oct(this Microsoft.OData.Client.DataServiceQuerySingle<WorkbookFunctions> source, Json number, Json places)
        {
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This is the octal form, with the segment microsoft.graph.dec2Oct; the keys are again
            // number and places.
            Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> query = new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri(@"microsoft.graph.dec2Oct"), new Microsoft.OData.Client.BodyOperationParameter("number", number), new Microsoft.OData.Client.BodyOperationParameter("places", places));
            return query;
        }

        /// <summary>
        /// There are no comments for decimal in the schema.
        /// </summary>
        [OriginalNameAttribute("decimal")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Decimal(this Microsoft.OData.Client.DataServiceQuerySingle<WorkbookFunctions> source, Json number, Json radix)
        {
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The segment is microsoft.graph.decimal, while the C# method is named Decimal; its
            // two keys are number and radix.
            Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> query = new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri(@"microsoft.graph.decimal"), new Microsoft.OData.Client.BodyOperationParameter("number", number), new Microsoft.OData.Client.BodyOperationParameter("radix", radix));
            return query;
        }

        /// <summary>
        /// There are no comments for degrees in the schema.
        /// </summary>
        [OriginalNameAttribute("degrees")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Degrees(this Microsoft.OData.Client.DataServiceQuerySingle<WorkbookFunctions> source, Json angle)
        {
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // angle is the only body key.
            Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> query = new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri(@"microsoft.graph.degrees"), new Microsoft.OData.Client.BodyOperationParameter("angle", angle));
            return query;
        }

        /// <summary>
        /// There are no comments for delta in the schema.
        /// </summary>
        [OriginalNameAttribute("delta")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Delta(this Microsoft.OData.Client.DataServiceQuerySingle<WorkbookFunctions> source, Json number1, Json number2)
        {
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // number1 and number2 become two separate body keys, and the digits are part of the
            // key names.
            Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> query = new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri(@"microsoft.graph.delta"), new Microsoft.OData.Client.BodyOperationParameter("number1", number1), new Microsoft.OData.Client.BodyOperationParameter("number2", number2));
            return query;
        }

        /// <summary>
        /// There are no comments for devSq in the schema.
        /// </summary>
        [OriginalNameAttribute("devSq")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> DevSq(this Microsoft.OData.Client.DataServiceQuerySingle<WorkbookFunctions> source, Json values)
        {
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // values is passed as one Json argument under the key values. Whatever collection the
            // caller puts in it travels inside that single value, not as separate parameters.
            Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> query = new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri(@"microsoft.graph.devSq"), new Microsoft.OData.Client.BodyOperationParameter("values", values));
            return query;
        }

        /// <summary>
        /// There are no comments for disc in the schema.
        /// </summary>
        [OriginalNameAttribute("disc")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Disc(this Microsoft.OData.Client.DataServiceQuerySingle<WorkbookFunctions> source, Json settlement, Json maturity, Json pr, Json redemption, Json basis)
        {
            // Disc checks composability before it touches any of its five arguments, as every
            // builder here does.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The five keys are settlement, maturity, pr, redemption and basis, in the signature's
            // order. pr is sent under that name as it stands.
            Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> query = new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri(@"microsoft.graph.disc"), new Microsoft.OData.Client.BodyOperationParameter("settlement", settlement), new Microsoft.OData.Client.BodyOperationParameter("maturity", maturity), new Microsoft.OData.Client.BodyOperationParameter("pr", pr), new Microsoft.OData.Client.BodyOperationParameter("redemption", redemption), new Microsoft.OData.Client.BodyOperationParameter("basis", basis));
            return query;
        }

        /// <summary>
        /// There are no comments for dollar in the schema.
        /// </summary>
        [OriginalNameAttribute("dollar")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Dollar(this Microsoft.OData.Client.DataServiceQuerySingle<WorkbookFunctions> source, Json number, Json decimals)
        {
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The keys are number and decimals, with the segment microsoft.graph.dollar.
            Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> query = new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri(@"microsoft.graph.dollar"), new Microsoft.OData.Client.BodyOperationParameter("number", number), new Microsoft.OData.Client.BodyOperationParameter("decimals", decimals));
            return query;
        }

        /// <summary>
        /// There are no comments for dollarDe in the schema.
        /// </summary>
        [OriginalNameAttribute("dollarDe")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> DollarDe(this Microsoft.OData.Client.DataServiceQuerySingle<WorkbookFunctions> source, Json fractionalDollar, Json fraction)
        {
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // DollarDe sends fractionalDollar and fraction. DollarFr below uses decimalDollar
            // instead, so the first key as well as the segment tells the two calls apart.
            Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> query = new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri(@"microsoft.graph.dollarDe"), new Microsoft.OData.Client.BodyOperationParameter("fractionalDollar", fractionalDollar), new Microsoft.OData.Client.BodyOperationParameter("fraction", fraction));
            return query;
        }

        /// <summary>
        /// There are no comments for dollarFr in the schema.
        /// </summary>
        [OriginalNameAttribute("dollarFr")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> DollarFr(this Microsoft.OData.Client.DataServiceQuerySingle<WorkbookFunctions> source, Json decimalDollar, Json fraction)
        {
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The keys are decimalDollar and fraction, under the segment microsoft.graph.dollarFr;
            // otherwise it has the same two-argument shape as DollarDe.
            Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> query = new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri(@"microsoft.graph.dollarFr"), new Microsoft.OData.Client.BodyOperationParameter("decimalDollar", decimalDollar), new Microsoft.OData.Client.BodyOperationParameter("fraction", fraction));
            return query;
        }

        /// <summary>
        /// There are no comments for duration in the schema.
        /// </summary>
        [OriginalNameAttribute("duration")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Duration(this Microsoft.OData.Client.DataServiceQuerySingle<WorkbookFunctions> source, Json settlement, Json maturity, Json coupon, Json yld, Json frequency, Json basis)
        {
            // Duration follows the same rule: it refuses to compose on a non-composable source
            // before building anything.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // With six keys (settlement, maturity, coupon, yld, frequency and basis), this builder
            // takes the most arguments in this class. yld is sent under that exact name.
            Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> query = new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri(@"microsoft.graph.duration"), new Microsoft.OData.Client.BodyOperationParameter("settlement", settlement), new Microsoft.OData.Client.BodyOperationParameter("maturity", maturity), new Microsoft.OData.Client.BodyOperationParameter("coupon", coupon), new Microsoft.OData.Client.BodyOperationParameter("yld", yld), new Microsoft.OData.Client.BodyOperationParameter("frequency", frequency), new Microsoft.OData.Client.BodyOperationParameter("basis", basis));
            return query;
        }

        /// <summary>
        /// There are no comments for ecma_Ceiling in the schema.
        /// </summary>
        [OriginalNameAttribute("ecma_Ceiling")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Ecma_Ceiling(this Microsoft.OData.Client.DataServiceQuerySingle<WorkbookFunctions> source, Json number, Json significance)
        {
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The segment keeps the underscore in ecma_Ceiling, matching the OriginalNameAttribute
            // value; the body keys are number and significance.
            Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> query = new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri(@"microsoft.graph.ecma_Ceiling"), new Microsoft.OData.Client.BodyOperationParameter("number", number), new Microsoft.OData.Client.BodyOperationParameter("significance", significance));
            return query;
        }

        /// <summary>
        /// There are no comments for edate in the schema.
        /// </summary>
        [OriginalNameAttribute("edate")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Edate(this Microsoft.OData.Client.DataServiceQuerySingle<WorkbookFunctions> source, Json startDate, Json months)
        {
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The keys are startDate and months, under the segment microsoft.graph.edate.
            Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> query = new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri(@"microsoft.graph.edate"), new Microsoft.OData.Client.BodyOperationParameter("startDate", startDate), new Microsoft.OData.Client.BodyOperationParameter("months", months));
            return query;
        }

        /// <summary>
        /// There are no comments for effect in the schema.
        /// </summary>
        [OriginalNameAttribute("effect")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Effect(this Microsoft.OData.Client.DataServiceQuerySingle<WorkbookFunctions> source, Json nominalRate, Json npery)
        {
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The keys are nominalRate and npery, in that order; both names are sent exactly as
            // written.
            Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> query = new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri(@"microsoft.graph.effect"), new Microsoft.OData.Client.BodyOperationParameter("nominalRate", nominalRate), new Microsoft.OData.Client.BodyOperationParameter("npery", npery));
            return query;
        }

        /// <summary>
        /// There are no comments for eoMonth in the schema.
        /// </summary>
        [OriginalNameAttribute("eoMonth")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> EoMonth(this Microsoft.OData.Client.DataServiceQuerySingle<WorkbookFunctions> source, Json startDate, Json months)
        {
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This uses the same startDate and months keys as Edate; only the segment
            // microsoft.graph.eoMonth differs, so the two are easy to confuse when editing.
            Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> query = new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri(@"microsoft.graph.eoMonth"), new Microsoft.OData.Client.BodyOperationParameter("startDate", startDate), new Microsoft.OData.Client.BodyOperationParameter("months", months));
            return query;
        }

        /// <summary>
        /// There are no comments for erf in the schema.
        /// </summary>
        [OriginalNameAttribute("erf")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Erf(this Microsoft.OData.Client.DataServiceQuerySingle<WorkbookFunctions> source, Json lowerLimit, Json upperLimit)
        {
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // lowerLimit and upperLimit go into the body as two separate keys, under the segment
            // microsoft.graph.erf.
            Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> query = new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri(@"microsoft.graph.erf"), new Microsoft.OData.Client.BodyOperationParameter("lowerLimit", lowerLimit), new Microsoft.OData.Client.BodyOperationParameter("upperLimit", upperLimit));
            return query;
        }

        /// <summary>
        /// There are no comments for erfC in the schema.
        /// </summary>
        [OriginalNameAttribute("erfC")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> ErfC(this Microsoft.OData.Client.DataServiceQuerySingle<WorkbookFunctions> source, Json x)
        {
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The single key is lowercase x.
            Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> query = new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri(@"microsoft.graph.erfC"), new Microsoft.OData.Client.BodyOperationParameter("x", x));
            return query;
        }

        /// <summary>
        /// There are no comments for erfC_Precise in the schema.
        /// </summary>
        [OriginalNameAttribute("erfC_Precise")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> ErfC_Precise(this Microsoft.OData.Client.DataServiceQuerySingle<WorkbookFunctions> source, Json X)
        {
            // The guard is the same here as in all the other builders, so the class consistently
            // fails early on a non-composable source.
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The key is uppercase X, unlike the lowercase x in ErfC. JSON property names are
            // case-sensitive, so the two spellings produce different body properties and must not
            // be normalized.
            Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> query = new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri(@"microsoft.graph.erfC_Precise"), new Microsoft.OData.Client.BodyOperationParameter("X", X));
            return query;
        }

        /// <summary>
        /// There are no comments for erf_Precise in the schema.
        /// </summary>
        [OriginalNameAttribute("erf_Precise")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Erf_Precise(this Microsoft.OData.Client.DataServiceQuerySingle<WorkbookFunctions> source, Json X)
        {
            if (!source.IsComposable)
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The segment is microsoft.graph.erf_Precise, with the same uppercase X key as
            // ErfC_Precise.
            Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> query = new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri(@"microsoft.graph.erf_Precise"), new Microsoft.OData.Client.BodyOperationParameter("X", X));
            // As with every builder here, the returned query stays unexecuted until the caller
            // runs it through the shared context.
            return query;
        }
    }
    #endregion
}

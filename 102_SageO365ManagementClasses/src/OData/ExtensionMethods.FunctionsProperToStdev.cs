/*
 * Builds requests for named functions on a single WorkbookFunctions query, one extension method
 * per function, so a caller can chain a call such as Round(number, numDigits) onto an existing
 * DataServiceQuerySingle. Every method takes the same three steps. It checks that the source query
 * still accepts another URI segment. It appends a segment of the form microsoft.graph.<name> to
 * the source request URI. It then wraps that URI, the source context and the arguments, as named
 * body parameters, in a DataServiceActionQuerySingle typed to WorkbookFunctionResult. Constructing
 * that object sends nothing; the request goes out only when the caller executes the returned
 * query.
 */
using Microsoft.OData.Client;
using System;
namespace Sage.O365Management.Classes.OData
{
    public static partial class ExtensionMethods
    {
        /// <summary>
        /// OriginalNameAttribute ties the C# name Proper to the service name proper. The segment
        /// string appended below repeats that name after the microsoft.graph. prefix. Both strings
        /// have to change together, or the attribute and the request URI will name different
        /// functions.
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("proper")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Proper(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json text)
        {
            // This guard is the same in every method here. If the source cannot take another
            // segment, the call stops before any URI or body is built. A null source fails one
            // step earlier with NullReferenceException, because IsComposable is read directly
            // through it.
            if (!source.IsComposable)
            {
                // Every method throws this same message text, so the exception alone does not say
                // which function was being appended; the stack trace does.
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // For example, if source addresses .../workbook/functions, the result addresses that
            // URI with microsoft.graph.proper appended, and its body holds one parameter keyed
            // text. Passing source.Context along makes the new query run against the same context
            // as the query it extends.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.proper"), new BodyOperationParameter("text", text));
        }
        
        /// <summary>
        /// Takes five Json arguments and forwards all of them. The body entries follow the C#
        /// parameter order: rate, nper, pmt, fv, type. This method neither checks nor converts any
        /// argument.
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("pv")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Pv(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json rate, global::Sage.O365Management.Classes.OData.Json nper, global::Sage.O365Management.Classes.OData.Json pmt, global::Sage.O365Management.Classes.OData.Json fv, global::Sage.O365Management.Classes.OData.Json type)
        {
            if (!source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // Each BodyOperationParameter pairs a string key with an argument. The string, not the
            // C# parameter name, sets the body key, so renaming a C# parameter leaves the request
            // unchanged, while editing a string changes what the service receives.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.pv"), new BodyOperationParameter("rate", rate), new BodyOperationParameter("nper", nper), new BodyOperationParameter("pmt", pmt), new BodyOperationParameter("fv", fv), new BodyOperationParameter("type", type));
        }
        
        /// <summary>
        /// Quartile_Exc and Quartile_Inc send the same two keys, array then quart, and differ only
        /// in the appended segment. The underscore and capital E in quartile_Exc are kept exactly,
        /// because the segment must match the attribute name character for character.
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("quartile_Exc")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Quartile_Exc(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json array, global::Sage.O365Management.Classes.OData.Json quart)
        {
            if (!source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // The result addresses the source URI plus microsoft.graph.quartile_Exc, and its body
            // carries two entries in argument order.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.quartile_Exc"), new BodyOperationParameter("array", array), new BodyOperationParameter("quart", quart));
        }
        
        [global::Microsoft.OData.Client.OriginalNameAttribute("quartile_Inc")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Quartile_Inc(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json array, global::Sage.O365Management.Classes.OData.Json quart)
        {
            if (!source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.quartile_Inc"), new BodyOperationParameter("array", array), new BodyOperationParameter("quart", quart));
        }
        
        /// <summary>
        /// Sends numerator and denominator as two separate body parameters. A zero or missing
        /// denominator is not checked here and goes into the request as given.
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("quotient")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Quotient(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json numerator, global::Sage.O365Management.Classes.OData.Json denominator)
        {
            if (!source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // The key order, numerator before denominator, follows the C# parameter order, so
            // swapping the arguments in a call swaps the values sent under each key.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.quotient"), new BodyOperationParameter("numerator", numerator), new BodyOperationParameter("denominator", denominator));
        }
        
        /// <summary>
        /// Single-argument form with one body parameter keyed angle. Apart from the segment name,
        /// it follows the same guard-then-build steps as every other method here.
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("radians")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Radians(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json angle)
        {
            if (!source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.radians"), new BodyOperationParameter("angle", angle));
        }
        
        /// <summary>
        /// Rand is the only method in this set that takes no argument besides source. The guard
        /// still runs, so even a call with no arguments fails on a non-composable source.
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("rand")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Rand(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source)
        {
            if (!source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // No BodyOperationParameter is passed, so the params array the constructor receives is
            // empty, and the action is defined by its context and URI alone.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.rand"));
        }
        
        /// <summary>
        /// Sends bottom and top in that order. The method does not compare them, so a bottom
        /// greater than top is passed on exactly as given.
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("randBetween")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> RandBetween(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json bottom, global::Sage.O365Management.Classes.OData.Json top)
        {
            if (!source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // Two body keys, bottom and top, added under the segment microsoft.graph.randBetween
            // with the camel-case spelling of the attribute.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.randBetween"), new BodyOperationParameter("bottom", bottom), new BodyOperationParameter("top", top));
        }
        
        [global::Microsoft.OData.Client.OriginalNameAttribute("rank_Avg")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Rank_Avg(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json number, global::Sage.O365Management.Classes.OData.Json @ref, global::Sage.O365Management.Classes.OData.Json order)
        {
            if (!source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // Three body parameters in order: number, ref, order. The @ref argument is passed by
            // value like the others; the @ only escapes the keyword.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.rank_Avg"), new BodyOperationParameter("number", number), new BodyOperationParameter("ref", @ref), new BodyOperationParameter("order", order));
        }
        
        [global::Microsoft.OData.Client.OriginalNameAttribute("rank_Eq")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Rank_Eq(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json number, global::Sage.O365Management.Classes.OData.Json @ref, global::Sage.O365Management.Classes.OData.Json order)
        {
            if (!source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // Body keys number, ref and order match those of Rank_Avg exactly, so code that builds
            // arguments for one can call the other unchanged.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.rank_Eq"), new BodyOperationParameter("number", number), new BodyOperationParameter("ref", @ref), new BodyOperationParameter("order", order));
        }
        
        /// <summary>
        /// Rate has the longest argument list in this set, six Json values: nper, pmt, pv, fv, type
        /// and guess. All six are always added to the body, and there is no shorter overload, so a
        /// caller must supply an argument for guess and type even when not interested in them.
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("rate")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Rate(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json nper, global::Sage.O365Management.Classes.OData.Json pmt, global::Sage.O365Management.Classes.OData.Json pv, global::Sage.O365Management.Classes.OData.Json fv, global::Sage.O365Management.Classes.OData.Json type, global::Sage.O365Management.Classes.OData.Json guess)
        {
            if (!source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // Six BodyOperationParameter entries are built in declaration order. Note that pv and
            // fv here sit third and fourth, while Pv puts fv fourth after rate, nper and pmt, so
            // positional calls should follow each method's own signature.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.rate"), new BodyOperationParameter("nper", nper), new BodyOperationParameter("pmt", pmt), new BodyOperationParameter("pv", pv), new BodyOperationParameter("fv", fv), new BodyOperationParameter("type", type), new BodyOperationParameter("guess", guess));
        }
        
        /// <summary>
        /// Five body parameters, sent in the declared order: settlement, maturity, investment,
        /// discount and basis. None is checked or reordered in this method.
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("received")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Received(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json settlement, global::Sage.O365Management.Classes.OData.Json maturity, global::Sage.O365Management.Classes.OData.Json investment, global::Sage.O365Management.Classes.OData.Json discount, global::Sage.O365Management.Classes.OData.Json basis)
        {
            if (!source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // The appended segment is microsoft.graph.received, matching the attribute string
            // above character for character.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.received"), new BodyOperationParameter("settlement", settlement), new BodyOperationParameter("maturity", maturity), new BodyOperationParameter("investment", investment), new BodyOperationParameter("discount", discount), new BodyOperationParameter("basis", basis));
        }
        
        /// <summary>
        /// Replace and ReplaceB take four arguments in the same positions. The third is numChars
        /// here and numBytes in ReplaceB, and that name becomes the body key, so the two requests
        /// differ in both segment and one key.
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("replace")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Replace(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json oldText, global::Sage.O365Management.Classes.OData.Json startNum, global::Sage.O365Management.Classes.OData.Json numChars, global::Sage.O365Management.Classes.OData.Json newText)
        {
            if (!source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // Keys in order: oldText, startNum, numChars, newText. The first and last carry text
            // and the middle two carry positions, all typed as Json.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.replace"), new BodyOperationParameter("oldText", oldText), new BodyOperationParameter("startNum", startNum), new BodyOperationParameter("numChars", numChars), new BodyOperationParameter("newText", newText));
        }
        
        /// <summary>
        /// The segment string uses a capital B, replaceB, while Rightb below uses a lowercase b.
        /// Each segment must match its own attribute exactly, so neither casing should be
        /// normalised to the other.
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("replaceB")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> ReplaceB(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json oldText, global::Sage.O365Management.Classes.OData.Json startNum, global::Sage.O365Management.Classes.OData.Json numBytes, global::Sage.O365Management.Classes.OData.Json newText)
        {
            if (!source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // Body keys oldText, startNum, numBytes and newText. Only the third key and the
            // segment set this apart from Replace.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.replaceB"), new BodyOperationParameter("oldText", oldText), new BodyOperationParameter("startNum", startNum), new BodyOperationParameter("numBytes", numBytes), new BodyOperationParameter("newText", newText));
        }
        
        /// <summary>
        /// Sends text and numberTimes. This method enforces no bound on numberTimes and passes zero
        /// or negative values on unchanged.
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("rept")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Rept(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json text, global::Sage.O365Management.Classes.OData.Json numberTimes)
        {
            if (!source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // For example, Rept(t, n) yields a URI ending in microsoft.graph.rept with body keys
            // text and numberTimes holding t and n.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.rept"), new BodyOperationParameter("text", text), new BodyOperationParameter("numberTimes", numberTimes));
        }
        
        /// <summary>
        /// Two body parameters, text and numChars. The method pairs with Rightb, which sends the
        /// same first key but numBytes as the second.
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("right")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Right(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json text, global::Sage.O365Management.Classes.OData.Json numChars)
        {
            if (!source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // The segment is microsoft.graph.right; the second key numChars is what sets this
            // request apart from Rightb's numBytes.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.right"), new BodyOperationParameter("text", text), new BodyOperationParameter("numChars", numChars));
        }
        
        /// <summary>
        /// The C# name Rightb follows the lowercase attribute rightb. The appended segment is
        /// microsoft.graph.rightb, and the second body key is numBytes.
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("rightb")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Rightb(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json text, global::Sage.O365Management.Classes.OData.Json numBytes)
        {
            if (!source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // As in ReplaceB, the byte-count parameter is keyed numBytes. Only the segment casing,
            // rightb against replaceB, differs in style.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.rightb"), new BodyOperationParameter("text", text), new BodyOperationParameter("numBytes", numBytes));
        }
        
        /// <summary>
        /// Sends number and form in that order. Neither argument is checked here, so any Json
        /// value, including one a caller leaves unset, goes into the body as passed.
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("roman")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Roman(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json number, global::Sage.O365Management.Classes.OData.Json form)
        {
            if (!source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.roman"), new BodyOperationParameter("number", number), new BodyOperationParameter("form", form));
        }
        
        /// <summary>
        /// Round, RoundDown and RoundUp share one signature, number and numDigits. They differ only
        /// in the segment appended: round, roundDown or roundUp.
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("round")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Round(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json number, global::Sage.O365Management.Classes.OData.Json numDigits)
        {
            if (!source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // Two body keys, number and numDigits. For a call Round(a, b), the body pairs number
            // with a and numDigits with b.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.round"), new BodyOperationParameter("number", number), new BodyOperationParameter("numDigits", numDigits));
        }
        
        /// <summary>
        /// Builds the same body as Round. A call RoundDown(a, b) yields a URI ending in
        /// microsoft.graph.roundDown with keys number and numDigits.
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("roundDown")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> RoundDown(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json number, global::Sage.O365Management.Classes.OData.Json numDigits)
        {
            if (!source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.roundDown"), new BodyOperationParameter("number", number), new BodyOperationParameter("numDigits", numDigits));
        }
        
        /// <summary>
        /// Third of the rounding trio. Its segment is microsoft.graph.roundUp, with the same
        /// camel-case capital U as the attribute.
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("roundUp")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> RoundUp(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json number, global::Sage.O365Management.Classes.OData.Json numDigits)
        {
            if (!source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.roundUp"), new BodyOperationParameter("number", number), new BodyOperationParameter("numDigits", numDigits));
        }
        
        /// <summary>
        /// One body parameter keyed array. Its segment is microsoft.graph.rows, lower case to match
        /// the attribute.
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("rows")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Rows(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json array)
        {
            if (!source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.rows"), new BodyOperationParameter("array", array));
        }
        
        /// <summary>
        /// Three body parameters: nper, pv and fv. Unlike Pv and Rate, there is no rate, pmt, type
        /// or guess argument here.
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("rri")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Rri(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json nper, global::Sage.O365Management.Classes.OData.Json pv, global::Sage.O365Management.Classes.OData.Json fv)
        {
            if (!source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // The order nper, pv, fv in the body follows the C# signature, and the segment is
            // microsoft.graph.rri.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.rri"), new BodyOperationParameter("nper", nper), new BodyOperationParameter("pv", pv), new BodyOperationParameter("fv", fv));
        }
        
        /// <summary>
        /// Sec is the first of seven single-argument methods in this set whose only body key is
        /// number. The others are Sech, Sign, Sin, Sinh, Sqrt and SqrtPi, and they differ only in
        /// their segment.
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("sec")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Sec(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json number)
        {
            if (!source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.sec"), new BodyOperationParameter("number", number));
        }
        
        /// <summary>
        /// Same body as Sec, one key number. The segment microsoft.graph.sech differs from Sec's by
        /// a single trailing letter, so a typo here would silently call the other function.
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("sech")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Sech(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json number)
        {
            if (!source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.sech"), new BodyOperationParameter("number", number));
        }
        
        /// <summary>
        /// The only body key is serialNumber, not number, unlike the single-argument methods around
        /// it. Renaming it to number would change what the service receives.
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("second")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Second(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json serialNumber)
        {
            if (!source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.second"), new BodyOperationParameter("serialNumber", serialNumber));
        }
        
        /// <summary>
        /// The C# parameters x, n, m and coefficients map one to one onto body keys with the same
        /// spelling, in that order. There are four entries in all.
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("seriesSum")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> SeriesSum(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json x, global::Sage.O365Management.Classes.OData.Json n, global::Sage.O365Management.Classes.OData.Json m, global::Sage.O365Management.Classes.OData.Json coefficients)
        {
            if (!source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // The four BodyOperationParameter entries follow the signature exactly. Reordering the
            // C# parameters would not change the keys but would change which argument lands under
            // each.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.seriesSum"), new BodyOperationParameter("x", x), new BodyOperationParameter("n", n), new BodyOperationParameter("m", m), new BodyOperationParameter("coefficients", coefficients));
        }
        
        /// <summary>
        /// Sheet sends one body parameter keyed value. Sheets below sends one keyed reference, so
        /// the two differ in both segment and key.
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("sheet")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Sheet(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json value)
        {
            if (!source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.sheet"), new BodyOperationParameter("value", value));
        }
        
        /// <summary>
        /// One body parameter keyed reference. The segment is microsoft.graph.sheets, plural, which
        /// sets it apart from Sheet's microsoft.graph.sheet.
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("sheets")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Sheets(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json reference)
        {
            if (!source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.sheets"), new BodyOperationParameter("reference", reference));
        }
        
        /// <summary>
        /// Single key number, as in Sec. The segment microsoft.graph.sign is the only thing that
        /// sets this request apart from the other number-only methods.
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("sign")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Sign(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json number)
        {
            if (!source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.sign"), new BodyOperationParameter("number", number));
        }
        
        /// <summary>
        /// Sin and Sinh send the same key, number, and their segments differ only by the trailing
        /// h. The guard and build steps are unchanged.
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("sin")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Sin(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json number)
        {
            if (!source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.sin"), new BodyOperationParameter("number", number));
        }
        
        /// <summary>
        /// Body key number under the segment microsoft.graph.sinh, matching the lowercase
        /// attribute.
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("sinh")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Sinh(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json number)
        {
            if (!source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.sinh"), new BodyOperationParameter("number", number));
        }
        
        /// <summary>
        /// Skew and Skew_p both send a single key, values. Their segments differ by the suffix _p,
        /// which Skew_p keeps, lowercase, exactly as in its attribute.
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("skew")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Skew(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json values)
        {
            if (!source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.skew"), new BodyOperationParameter("values", values));
        }
        
        /// <summary>
        /// Segment microsoft.graph.skew_p with body key values. Only the underscore suffix sets it
        /// apart from Skew.
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("skew_p")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Skew_p(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json values)
        {
            if (!source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.skew_p"), new BodyOperationParameter("values", values));
        }
        
        /// <summary>
        /// Three body parameters, cost, salvage and life, sent in the declared order and not
        /// checked against one another.
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("sln")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Sln(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json cost, global::Sage.O365Management.Classes.OData.Json salvage, global::Sage.O365Management.Classes.OData.Json life)
        {
            if (!source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // For example, Sln(c, s, l) yields a body of three keyed entries, cost with c, salvage
            // with s and life with l, under microsoft.graph.sln.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.sln"), new BodyOperationParameter("cost", cost), new BodyOperationParameter("salvage", salvage), new BodyOperationParameter("life", life));
        }
        
        /// <summary>
        /// Sends array and k. There is no check that k lies within the array's size, so any value
        /// goes into the request as passed.
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("small")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Small(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json array, global::Sage.O365Management.Classes.OData.Json k)
        {
            if (!source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.small"), new BodyOperationParameter("array", array), new BodyOperationParameter("k", k));
        }
        
        /// <summary>
        /// Sqrt and SqrtPi share the single key number and differ only in the segment, sqrt against
        /// sqrtPi.
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("sqrt")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> Sqrt(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json number)
        {
            if (!source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.sqrt"), new BodyOperationParameter("number", number));
        }
        
        /// <summary>
        /// The segment keeps the camel-case capital P of the attribute sqrtPi. The body holds one
        /// entry keyed number.
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("sqrtPi")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> SqrtPi(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json number)
        {
            if (!source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.sqrtPi"), new BodyOperationParameter("number", number));
        }
        
        /// <summary>
        /// The last method here sends a single key, values, like Skew. Its segment
        /// microsoft.graph.stDevA keeps the mixed casing of the attribute stDevA, with capital D
        /// and A.
        /// </summary>
        [global::Microsoft.OData.Client.OriginalNameAttribute("stDevA")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult> StDevA(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json values)
        {
            if (!source.IsComposable)
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // As in every method above, the result is a new DataServiceActionQuerySingle built
            // from the source context, the extended URI and the body entries. Nothing is sent
            // until the caller executes it.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.stDevA"), new BodyOperationParameter("values", values));
        }
    }
}

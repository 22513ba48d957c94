/*
 * Builds calls to spreadsheet worksheet functions as OData actions on a WorkbookFunctions entity.
 * Each extension method first checks that the source query can still be extended. It then appends
 * the namespace-qualified action name to the source's request URI and wraps the caller's Json
 * arguments as named body parameters. These go into a DataServiceActionQuerySingle of
 * WorkbookFunctionResult bound to the source's context, so nothing is sent until the caller
 * executes the returned query. The OriginalName attribute keeps the exact service name, which
 * matches the text after "microsoft.graph." in the segment, since the C# names are Pascal-cased.
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData
{
    // Local (previously generated) constructors/methods for the graph data source.
    public static partial class ExtensionMethods
    {
        #region Excel extension methods

        /// <summary>
        /// Keeps the underscore of its service name iso_Ceiling. The composability guard runs
        /// before any URI is built, so a non-extendable source fails with NotSupportedException and
        /// no query object is created. The two arguments are sent in the body under the keys
        /// "number" and "significance".
        /// </summary>
        [OriginalName("iso_Ceiling")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Iso_Ceiling(this DataServiceQuerySingle<WorkbookFunctions> source, Json number, Json significance) { if (!source.IsComposable) { throw new System.NotSupportedException("The previous function is not composable."); } return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.iso_Ceiling"), new BodyOperationParameter("number", number), new BodyOperationParameter("significance", significance)); }
        /// <summary>
        /// Named If because "if" is a C# keyword, and the attribute carries the lower-case service
        /// name. The body keys logicalTest, valueIfTrue and valueIfFalse must keep exactly this
        /// spelling, because action parameters travel as members of a JSON object and are matched
        /// by name, not by position.
        /// </summary>
        [OriginalName("if")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> If(this DataServiceQuerySingle<WorkbookFunctions> source, Json logicalTest, Json valueIfTrue, Json valueIfFalse) { if (!source.IsComposable) { throw new System.NotSupportedException("The previous function is not composable."); } return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.if"), new BodyOperationParameter("logicalTest", logicalTest), new BodyOperationParameter("valueIfTrue", valueIfTrue), new BodyOperationParameter("valueIfFalse", valueIfFalse)); }
        /// <summary>
        /// A single-argument complex-number call whose body holds one member, "inumber". Like every
        /// method here, it passes source.Context to the new query, so the same DataServiceContext
        /// that owns the source tracks and executes the action.
        /// </summary>
        [OriginalName("imAbs")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> ImAbs(this DataServiceQuerySingle<WorkbookFunctions> source, Json inumber) { if (!source.IsComposable) { throw new System.NotSupportedException("The previous function is not composable."); } return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.imAbs"), new BodyOperationParameter("inumber", inumber)); }
        /// <summary>
        /// Has the same shape as ImAbs, and only the segment and attribute differ. To add a
        /// function in this pattern, change the attribute, the segment suffix and the parameter key
        /// together, because nothing in the code checks that they agree.
        /// </summary>
        [OriginalName("imArgument")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> ImArgument(this DataServiceQuerySingle<WorkbookFunctions> source, Json inumber) { if (!source.IsComposable) { throw new System.NotSupportedException("The previous function is not composable."); } return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.imArgument"), new BodyOperationParameter("inumber", inumber)); }
        /// <summary>
        /// If the source URI ends in .../functions, the built request targets
        /// .../functions/microsoft.graph.imConjugate, with a body of one member, "inumber".
        /// </summary>
        [OriginalName("imConjugate")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> ImConjugate(this DataServiceQuerySingle<WorkbookFunctions> source, Json inumber) { if (!source.IsComposable) { throw new System.NotSupportedException("The previous function is not composable."); } return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.imConjugate"), new BodyOperationParameter("inumber", inumber)); }
        /// <summary>
        /// The Json argument is handed to BodyOperationParameter without inspection. Any validation
        /// of the complex-number value is therefore left to the service when the query runs.
        /// </summary>
        [OriginalName("imCos")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> ImCos(this DataServiceQuerySingle<WorkbookFunctions> source, Json inumber) { if (!source.IsComposable) { throw new System.NotSupportedException("The previous function is not composable."); } return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.imCos"), new BodyOperationParameter("inumber", inumber)); }
        /// <summary>
        /// Differs from ImCos only in the segment text. Swapping the two strings would still
        /// compile and would quietly call the other function.
        /// </summary>
        [OriginalName("imCosh")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> ImCosh(this DataServiceQuerySingle<WorkbookFunctions> source, Json inumber) { if (!source.IsComposable) { throw new System.NotSupportedException("The previous function is not composable."); } return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.imCosh"), new BodyOperationParameter("inumber", inumber)); }
        /// <summary>
        /// Each call returns a new action query object, so several functions composed from one
        /// source can be built and executed independently.
        /// </summary>
        [OriginalName("imCot")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> ImCot(this DataServiceQuerySingle<WorkbookFunctions> source, Json inumber) { if (!source.IsComposable) { throw new System.NotSupportedException("The previous function is not composable."); } return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.imCot"), new BodyOperationParameter("inumber", inumber)); }
        /// <summary>
        /// The IsComposable check stops a segment from being appended after a call that cannot be
        /// extended. Without it, the code would build a path that cannot be valid and the error
        /// would only surface later, on the server.
        /// </summary>
        [OriginalName("imCsc")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> ImCsc(this DataServiceQuerySingle<WorkbookFunctions> source, Json inumber) { if (!source.IsComposable) { throw new System.NotSupportedException("The previous function is not composable."); } return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.imCsc"), new BodyOperationParameter("inumber", inumber)); }
        /// <summary>
        /// Follows the one-parameter pattern. The segment and the OriginalName value must stay
        /// identical apart from the "microsoft.graph." prefix.
        /// </summary>
        [OriginalName("imCsch")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> ImCsch(this DataServiceQuerySingle<WorkbookFunctions> source, Json inumber) { if (!source.IsComposable) { throw new System.NotSupportedException("The previous function is not composable."); } return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.imCsch"), new BodyOperationParameter("inumber", inumber)); }
        /// <summary>
        /// Sends two body members, "inumber1" and "inumber2", taken in the order of the C#
        /// parameters. Passing the arguments the other way round swaps the dividend and the
        /// divisor, and so inverts the quotient.
        /// </summary>
        [OriginalName("imDiv")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> ImDiv(this DataServiceQuerySingle<WorkbookFunctions> source, Json inumber1, Json inumber2) { if (!source.IsComposable) { throw new System.NotSupportedException("The previous function is not composable."); } return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.imDiv"), new BodyOperationParameter("inumber1", inumber1), new BodyOperationParameter("inumber2", inumber2)); }
        /// <summary>
        /// Takes one operand under the key "inumber". The method does no arithmetic, and the result
        /// arrives only as the WorkbookFunctionResult of the executed query.
        /// </summary>
        [OriginalName("imExp")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> ImExp(this DataServiceQuerySingle<WorkbookFunctions> source, Json inumber) { if (!source.IsComposable) { throw new System.NotSupportedException("The previous function is not composable."); } return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.imExp"), new BodyOperationParameter("inumber", inumber)); }
        /// <summary>
        /// Same request shape as ImExp with segment microsoft.graph.imLn. The argument key stays
        /// "inumber" for every single-operand complex function in this file.
        /// </summary>
        [OriginalName("imLn")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> ImLn(this DataServiceQuerySingle<WorkbookFunctions> source, Json inumber) { if (!source.IsComposable) { throw new System.NotSupportedException("The previous function is not composable."); } return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.imLn"), new BodyOperationParameter("inumber", inumber)); }
        /// <summary>
        /// The digits in the name are part of the service name. The attribute value "imLog10" and
        /// the segment must both keep them exactly.
        /// </summary>
        [OriginalName("imLog10")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> ImLog10(this DataServiceQuerySingle<WorkbookFunctions> source, Json inumber) { if (!source.IsComposable) { throw new System.NotSupportedException("The previous function is not composable."); } return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.imLog10"), new BodyOperationParameter("inumber", inumber)); }
        /// <summary>
        /// Like ImLog10, the name embeds the base, here "imLog2". Nothing derives the base from a
        /// parameter; it is fixed by the segment.
        /// </summary>
        [OriginalName("imLog2")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> ImLog2(this DataServiceQuerySingle<WorkbookFunctions> source, Json inumber) { if (!source.IsComposable) { throw new System.NotSupportedException("The previous function is not composable."); } return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.imLog2"), new BodyOperationParameter("inumber", inumber)); }
        /// <summary>
        /// Mixes key styles: the complex base goes under "inumber" and the exponent under "number".
        /// These are two distinct body members, sent in the order of the parameters.
        /// </summary>
        [OriginalName("imPower")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> ImPower(this DataServiceQuerySingle<WorkbookFunctions> source, Json inumber, Json number) { if (!source.IsComposable) { throw new System.NotSupportedException("The previous function is not composable."); } return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.imPower"), new BodyOperationParameter("inumber", inumber), new BodyOperationParameter("number", number)); }
        /// <summary>
        /// Takes all operands as one Json under "values" rather than a variable argument list. The
        /// caller must therefore pack every factor into that single value before calling.
        /// </summary>
        [OriginalName("imProduct")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> ImProduct(this DataServiceQuerySingle<WorkbookFunctions> source, Json values) { if (!source.IsComposable) { throw new System.NotSupportedException("The previous function is not composable."); } return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.imProduct"), new BodyOperationParameter("values", values)); }
        /// <summary>
        /// Sends one "inumber" member to the imReal action. The returned query is typed to
        /// WorkbookFunctionResult like every other method here.
        /// </summary>
        [OriginalName("imReal")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> ImReal(this DataServiceQuerySingle<WorkbookFunctions> source, Json inumber) { if (!source.IsComposable) { throw new System.NotSupportedException("The previous function is not composable."); } return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.imReal"), new BodyOperationParameter("inumber", inumber)); }
        /// <summary>
        /// Follows the one-operand pattern with segment microsoft.graph.imSec. The guard and the
        /// construction order are the same as in the neighbouring methods.
        /// </summary>
        [OriginalName("imSec")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> ImSec(this DataServiceQuerySingle<WorkbookFunctions> source, Json inumber) { if (!source.IsComposable) { throw new System.NotSupportedException("The previous function is not composable."); } return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.imSec"), new BodyOperationParameter("inumber", inumber)); }
        /// <summary>
        /// Differs from ImSec only by the trailing "h" in the segment and the attribute. Both must
        /// change together if either is edited.
        /// </summary>
        [OriginalName("imSech")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> ImSech(this DataServiceQuerySingle<WorkbookFunctions> source, Json inumber) { if (!source.IsComposable) { throw new System.NotSupportedException("The previous function is not composable."); } return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.imSech"), new BodyOperationParameter("inumber", inumber)); }
        /// <summary>
        /// Sends its operand under "inumber" to the imSin action, on the same context as the
        /// source.
        /// </summary>
        [OriginalName("imSin")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> ImSin(this DataServiceQuerySingle<WorkbookFunctions> source, Json inumber) { if (!source.IsComposable) { throw new System.NotSupportedException("The previous function is not composable."); } return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.imSin"), new BodyOperationParameter("inumber", inumber)); }
        /// <summary>
        /// Hyperbolic counterpart of ImSin, distinguished only by its segment text.
        /// </summary>
        [OriginalName("imSinh")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> ImSinh(this DataServiceQuerySingle<WorkbookFunctions> source, Json inumber) { if (!source.IsComposable) { throw new System.NotSupportedException("The previous function is not composable."); } return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.imSinh"), new BodyOperationParameter("inumber", inumber)); }
        /// <summary>
        /// A one-operand call whose body holds "inumber". As with the others, an invalid operand is
        /// reported by the service at execution, not by this method.
        /// </summary>
        [OriginalName("imSqrt")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> ImSqrt(this DataServiceQuerySingle<WorkbookFunctions> source, Json inumber) { if (!source.IsComposable) { throw new System.NotSupportedException("The previous function is not composable."); } return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.imSqrt"), new BodyOperationParameter("inumber", inumber)); }
        /// <summary>
        /// Sends "inumber1" and "inumber2" in parameter order. With the arguments 5+2i and 1+1i,
        /// the body carries those values under those keys, and the service subtracts the second
        /// from the first.
        /// </summary>
        [OriginalName("imSub")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> ImSub(this DataServiceQuerySingle<WorkbookFunctions> source, Json inumber1, Json inumber2) { if (!source.IsComposable) { throw new System.NotSupportedException("The previous function is not composable."); } return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.imSub"), new BodyOperationParameter("inumber1", inumber1), new BodyOperationParameter("inumber2", inumber2)); }
        /// <summary>
        /// Like ImProduct, takes a single "values" Json holding every addend, rather than separate
        /// arguments.
        /// </summary>
        [OriginalName("imSum")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> ImSum(this DataServiceQuerySingle<WorkbookFunctions> source, Json values) { if (!source.IsComposable) { throw new System.NotSupportedException("The previous function is not composable."); } return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.imSum"), new BodyOperationParameter("values", values)); }
        /// <summary>
        /// The last of the complex trigonometric calls. It uses the same one-member body and
        /// composability guard as the others.
        /// </summary>
        [OriginalName("imTan")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> ImTan(this DataServiceQuerySingle<WorkbookFunctions> source, Json inumber) { if (!source.IsComposable) { throw new System.NotSupportedException("The previous function is not composable."); } return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.imTan"), new BodyOperationParameter("inumber", inumber)); }
        /// <summary>
        /// Unlike the other complex functions, its service name has no "im" prefix: it is
        /// "imaginary". The attribute and the segment both spell it that way, with the usual
        /// "inumber" key.
        /// </summary>
        [OriginalName("imaginary")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Imaginary(this DataServiceQuerySingle<WorkbookFunctions> source, Json inumber) { if (!source.IsComposable) { throw new System.NotSupportedException("The previous function is not composable."); } return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.imaginary"), new BodyOperationParameter("inumber", inumber)); }
        /// <summary>
        /// Named Int because "int" is a C# keyword. The attribute and the segment keep the
        /// lower-case service name, and the one argument goes under "number".
        /// </summary>
        [OriginalName("int")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Int(this DataServiceQuerySingle<WorkbookFunctions> source, Json number) { if (!source.IsComposable) { throw new System.NotSupportedException("The previous function is not composable."); } return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.int"), new BodyOperationParameter("number", number)); }
        /// <summary>
        /// Builds five body members, in this order: settlement, maturity, investment, redemption
        /// and basis. Each key is spelled exactly like its C# parameter, so renaming a parameter
        /// here does not change the request, but editing a key string does.
        /// </summary>
        [OriginalName("intRate")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> IntRate(this DataServiceQuerySingle<WorkbookFunctions> source, Json settlement, Json maturity, Json investment, Json redemption, Json basis) { if (!source.IsComposable) { throw new System.NotSupportedException("The previous function is not composable."); } return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.intRate"), new BodyOperationParameter("settlement", settlement), new BodyOperationParameter("maturity", maturity), new BodyOperationParameter("investment", investment), new BodyOperationParameter("redemption", redemption), new BodyOperationParameter("basis", basis)); }
        /// <summary>
        /// Carries six members: rate, per, nper, pv, fv and type. The key "type" is an ordinary
        /// body member name and has no special meaning to the OData client.
        /// </summary>
        [OriginalName("ipmt")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Ipmt(this DataServiceQuerySingle<WorkbookFunctions> source, Json rate, Json per, Json nper, Json pv, Json fv, Json type) { if (!source.IsComposable) { throw new System.NotSupportedException("The previous function is not composable."); } return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.ipmt"), new BodyOperationParameter("rate", rate), new BodyOperationParameter("per", per), new BodyOperationParameter("nper", nper), new BodyOperationParameter("pv", pv), new BodyOperationParameter("fv", fv), new BodyOperationParameter("type", type)); }
        /// <summary>
        /// Sends the cash flows under "values" and the starting estimate under "guess", as two
        /// separate body members.
        /// </summary>
        [OriginalName("irr")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Irr(this DataServiceQuerySingle<WorkbookFunctions> source, Json values, Json guess) { if (!source.IsComposable) { throw new System.NotSupportedException("The previous function is not composable."); } return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.irr"), new BodyOperationParameter("values", values), new BodyOperationParameter("guess", guess)); }
        /// <summary>
        /// IsErr and IsError are distinct actions with different segments. The attribute on each
        /// must keep its own spelling so they are not merged or confused.
        /// </summary>
        [OriginalName("isErr")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> IsErr(this DataServiceQuerySingle<WorkbookFunctions> source, Json value) { if (!source.IsComposable) { throw new System.NotSupportedException("The previous function is not composable."); } return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.isErr"), new BodyOperationParameter("value", value)); }
        /// <summary>
        /// Sends one "value" member to microsoft.graph.isError, and is otherwise identical in shape
        /// to IsErr.
        /// </summary>
        [OriginalName("isError")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> IsError(this DataServiceQuerySingle<WorkbookFunctions> source, Json value) { if (!source.IsComposable) { throw new System.NotSupportedException("The previous function is not composable."); } return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.isError"), new BodyOperationParameter("value", value)); }
        /// <summary>
        /// Uses the key "number", not "value" as the type tests around it do. The key must match
        /// the service parameter name exactly.
        /// </summary>
        [OriginalName("isEven")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> IsEven(this DataServiceQuerySingle<WorkbookFunctions> source, Json number) { if (!source.IsComposable) { throw new System.NotSupportedException("The previous function is not composable."); } return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.isEven"), new BodyOperationParameter("number", number)); }
        /// <summary>
        /// Takes a "reference" argument, the only use of that key in this file. The caller supplies
        /// the cell reference as Json.
        /// </summary>
        [OriginalName("isFormula")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> IsFormula(this DataServiceQuerySingle<WorkbookFunctions> source, Json reference) { if (!source.IsComposable) { throw new System.NotSupportedException("The previous function is not composable."); } return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.isFormula"), new BodyOperationParameter("reference", reference)); }
        /// <summary>
        /// Sends one "value" member to isLogical, built the same way as the other type tests.
        /// </summary>
        [OriginalName("isLogical")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> IsLogical(this DataServiceQuerySingle<WorkbookFunctions> source, Json value) { if (!source.IsComposable) { throw new System.NotSupportedException("The previous function is not composable."); } return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.isLogical"), new BodyOperationParameter("value", value)); }
        /// <summary>
        /// The service name capitalises both letters of "NA". The attribute and the segment both
        /// keep "isNA".
        /// </summary>
        [OriginalName("isNA")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> IsNA(this DataServiceQuerySingle<WorkbookFunctions> source, Json value) { if (!source.IsComposable) { throw new System.NotSupportedException("The previous function is not composable."); } return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.isNA"), new BodyOperationParameter("value", value)); }
        /// <summary>
        /// A one-member type test that sends its operand under "value".
        /// </summary>
        [OriginalName("isNonText")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> IsNonText(this DataServiceQuerySingle<WorkbookFunctions> source, Json value) { if (!source.IsComposable) { throw new System.NotSupportedException("The previous function is not composable."); } return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.isNonText"), new BodyOperationParameter("value", value)); }
        /// <summary>
        /// Sends "value" to isNumber. As with every method here, the composability check comes
        /// first.
        /// </summary>
        [OriginalName("isNumber")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> IsNumber(this DataServiceQuerySingle<WorkbookFunctions> source, Json value) { if (!source.IsComposable) { throw new System.NotSupportedException("The previous function is not composable."); } return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.isNumber"), new BodyOperationParameter("value", value)); }
        /// <summary>
        /// Like IsEven, keys its operand as "number" rather than "value".
        /// </summary>
        [OriginalName("isOdd")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> IsOdd(this DataServiceQuerySingle<WorkbookFunctions> source, Json number) { if (!source.IsComposable) { throw new System.NotSupportedException("The previous function is not composable."); } return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.isOdd"), new BodyOperationParameter("number", number)); }
        /// <summary>
        /// Sends one "value" member to isText. Its segment differs from IsNonText only in the
        /// missing "Non".
        /// </summary>
        [OriginalName("isText")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> IsText(this DataServiceQuerySingle<WorkbookFunctions> source, Json value) { if (!source.IsComposable) { throw new System.NotSupportedException("The previous function is not composable."); } return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.isText"), new BodyOperationParameter("value", value)); }
        /// <summary>
        /// Sends its single argument under "date". The lower-case "iso" prefix here differs from
        /// the "Iso_" style of Iso_Ceiling, and each attribute preserves its own form.
        /// </summary>
        [OriginalName("isoWeekNum")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> IsoWeekNum(this DataServiceQuerySingle<WorkbookFunctions> source, Json date) { if (!source.IsComposable) { throw new System.NotSupportedException("The previous function is not composable."); } return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.isoWeekNum"), new BodyOperationParameter("date", date)); }
        #endregion
    }
}

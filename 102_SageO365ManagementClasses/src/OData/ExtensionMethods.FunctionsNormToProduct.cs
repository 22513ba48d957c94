/*
 * Builds Microsoft Graph workbook-function action requests as extension methods on a single-valued
 * WorkbookFunctions query, covering the alphabetical run from norm_Dist to product. Each method
 * takes the same path: it refuses a source that is not composable, appends a
 * microsoft.graph-qualified action segment to the source's request URI, and wraps each argument in
 * a BodyOperationParameter keyed by the service's parameter name. The returned
 * DataServiceActionQuerySingle of WorkbookFunctionResult reuses the source's context, and nothing
 * is sent until the caller executes it. The methods read no shared state, so they can be called in
 * any order and on the same source more than once.
 */
using System;
using Microsoft.OData.Client;


namespace Sage.O365Management.Classes.OData
{
    public static partial class ExtensionMethods
    {
        /// <summary>
        /// OriginalName keeps the service's camelCase action name beside the PascalCase C# method.
        /// The URI segment and the body keys below must match what the service expects exactly,
        /// because they are sent as written. Renaming the C# method is harmless, but editing these
        /// strings changes the request.
        /// </summary>
        [OriginalName("norm_Dist")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Norm_Dist(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json x, global::Sage.O365Management.Classes.OData.Json mean, global::Sage.O365Management.Classes.OData.Json standardDev, global::Sage.O365Management.Classes.OData.Json cumulative)
        {
            // This check runs before any URI is built. A source that came from a non-composable
            // function cannot take another path segment, so appending one would give a request the
            // service cannot resolve. The NotSupportedException surfaces that at build time rather
            // than as a failed call.
            if (!source.IsComposable)
                throw new System.NotSupportedException("The previous function is not composable.");
            // AppendRequestUri adds the qualified action name as a new segment. For example, a
            // source addressing .../workbook/functions becomes
            // .../workbook/functions/microsoft.graph.norm_Dist. The four arguments go into the
            // POST body as JSON members named x, mean, standardDev and cumulative, each carrying
            // its Json value unchanged.
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.norm_Dist"),
                    new BodyOperationParameter("x", x),
                    new BodyOperationParameter("mean", mean),
                    new BodyOperationParameter("standardDev", standardDev),
                    new BodyOperationParameter("cumulative", cumulative));
        }
        /// <summary>
        /// Same build path as Norm_Dist, but the segment is norm_Inv and there are three body
        /// members: probability, mean and standardDev. There is no cumulative member here, so
        /// callers moving between the two methods must drop that argument rather than pass it as
        /// null.
        /// </summary>
        [OriginalName("norm_Inv")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Norm_Inv(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json probability, global::Sage.O365Management.Classes.OData.Json mean, global::Sage.O365Management.Classes.OData.Json standardDev)
        {
            // Same guard as every method here: a non-composable source throws before the new query
            // object is created, so the source is left untouched.
            if (!source.IsComposable)
                throw new System.NotSupportedException("The previous function is not composable.");
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.norm_Inv"),
                    new BodyOperationParameter("probability", probability),
                    new BodyOperationParameter("mean", mean),
                    new BodyOperationParameter("standardDev", standardDev));
        }
        /// <summary>
        /// Two-argument variant with members z and cumulative. Unlike Norm_Dist, it sends no mean
        /// or standardDev member, so the service applies its own fixed values for those.
        /// </summary>
        [OriginalName("norm_S_Dist")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Norm_S_Dist(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json z, global::Sage.O365Management.Classes.OData.Json cumulative)
        {
            if (!source.IsComposable)
                throw new System.NotSupportedException("The previous function is not composable.");
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.norm_S_Dist"),
                    new BodyOperationParameter("z", z),
                    new BodyOperationParameter("cumulative", cumulative));
        }
        /// <summary>
        /// Single-member action. Only probability is placed in the body, under the segment
        /// microsoft.graph.norm_S_Inv.
        /// </summary>
        [OriginalName("norm_S_Inv")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Norm_S_Inv(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json probability)
        {
            if (!source.IsComposable)
                throw new System.NotSupportedException("The previous function is not composable.");
            // One BodyOperationParameter still makes this an action with a JSON body, unlike Now
            // and Pi, which send none.
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.norm_S_Inv"),
                    new BodyOperationParameter("probability", probability));
        }
        /// <summary>
        /// Wraps the single logical argument as the body member named logical. The C# name Not is
        /// allowed because it is not a reserved word in C#.
        /// </summary>
        [OriginalName("not")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Not(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json logical)
        {
            if (!source.IsComposable)
                throw new System.NotSupportedException("The previous function is not composable.");
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.not"),
                    new BodyOperationParameter("logical", logical));
        }
        /// <summary>
        /// Takes no arguments besides the source, so the action is built with no
        /// BodyOperationParameter at all. Each execution of the returned query asks the service
        /// again, so two executions can return different values.
        /// </summary>
        [OriginalName("now")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Now(this DataServiceQuerySingle<WorkbookFunctions> source)
        {
            if (!source.IsComposable)
                throw new System.NotSupportedException("The previous function is not composable.");
            // Only the context and the extended URI are passed. The constructor's params list of
            // operation parameters is left empty.
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.now"));
        }
        /// <summary>
        /// Sends rate and values as two members. values is a single Json argument, so any list of
        /// cash flows must already be packed into that one value by the caller. This method does
        /// not spread several arguments into the body.
        /// </summary>
        [OriginalName("npv")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Npv(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json rate, global::Sage.O365Management.Classes.OData.Json values)
        {
            if (!source.IsComposable)
                throw new System.NotSupportedException("The previous function is not composable.");
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.npv"),
                    new BodyOperationParameter("rate", rate),
                    new BodyOperationParameter("values", values));
        }
        /// <summary>
        /// Three members in the order text, decimalSeparator, groupSeparator. All three are always
        /// sent, even when the caller means to rely on a default, because the method has no
        /// optional parameters.
        /// </summary>
        [OriginalName("numberValue")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> NumberValue(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json text, global::Sage.O365Management.Classes.OData.Json decimalSeparator, global::Sage.O365Management.Classes.OData.Json groupSeparator)
        {
            if (!source.IsComposable)
                throw new System.NotSupportedException("The previous function is not composable.");
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.numberValue"),
                    new BodyOperationParameter("text", text),
                    new BodyOperationParameter("decimalSeparator", decimalSeparator),
                    new BodyOperationParameter("groupSeparator", groupSeparator));
        }
        /// <summary>
        /// Members number and places. Oct2Hex has the identical parameter list, so the segment
        /// string is the only thing that tells the two requests apart.
        /// </summary>
        [OriginalName("oct2Bin")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Oct2Bin(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json number, global::Sage.O365Management.Classes.OData.Json places)
        {
            if (!source.IsComposable)
                throw new System.NotSupportedException("The previous function is not composable.");
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.oct2Bin"),
                    new BodyOperationParameter("number", number),
                    new BodyOperationParameter("places", places));
        }
        /// <summary>
        /// Unlike Oct2Bin and Oct2Hex, this action takes no places member, only number.
        /// </summary>
        [OriginalName("oct2Dec")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Oct2Dec(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json number)
        {
            if (!source.IsComposable)
                throw new System.NotSupportedException("The previous function is not composable.");
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.oct2Dec"),
                    new BodyOperationParameter("number", number));
        }
        /// <summary>
        /// Identical in shape to Oct2Bin; only the segment microsoft.graph.oct2Hex differs. A wrong
        /// segment string here would silently call the other conversion.
        /// </summary>
        [OriginalName("oct2Hex")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Oct2Hex(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json number, global::Sage.O365Management.Classes.OData.Json places)
        {
            if (!source.IsComposable)
                throw new System.NotSupportedException("The previous function is not composable.");
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.oct2Hex"),
                    new BodyOperationParameter("number", number),
                    new BodyOperationParameter("places", places));
        }
        /// <summary>
        /// Single-member action with number as its only body member.
        /// </summary>
        [OriginalName("odd")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Odd(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json number)
        {
            if (!source.IsComposable)
                throw new System.NotSupportedException("The previous function is not composable.");
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.odd"),
                    new BodyOperationParameter("number", number));
        }
        /// <summary>
        /// The longest body in this group: nine members from settlement to basis. The sixth member
        /// is yld, which is the one difference from OddFYield, where that slot is pr. Arguments are
        /// matched to members by position in the C# call, so swapping two Json arguments of the
        /// same type compiles without complaint but sends them under the wrong keys.
        /// </summary>
        [OriginalName("oddFPrice")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> OddFPrice(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json settlement, global::Sage.O365Management.Classes.OData.Json maturity, global::Sage.O365Management.Classes.OData.Json issue, global::Sage.O365Management.Classes.OData.Json firstCoupon, global::Sage.O365Management.Classes.OData.Json rate, global::Sage.O365Management.Classes.OData.Json yld, global::Sage.O365Management.Classes.OData.Json redemption, global::Sage.O365Management.Classes.OData.Json frequency, global::Sage.O365Management.Classes.OData.Json basis)
        {
            if (!source.IsComposable)
                throw new System.NotSupportedException("The previous function is not composable.");
            // The members are listed in the same order as the method parameters, so settlement is
            // the first member and basis is the last.
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.oddFPrice"),
                    new BodyOperationParameter("settlement", settlement),
                    new BodyOperationParameter("maturity", maturity),
                    new BodyOperationParameter("issue", issue),
                    new BodyOperationParameter("firstCoupon", firstCoupon),
                    new BodyOperationParameter("rate", rate),
                    new BodyOperationParameter("yld", yld),
                    new BodyOperationParameter("redemption", redemption),
                    new BodyOperationParameter("frequency", frequency),
                    new BodyOperationParameter("basis", basis));
        }
        /// <summary>
        /// Mirrors OddFPrice, but sends pr in place of yld. The other eight members and their order
        /// are the same.
        /// </summary>
        [OriginalName("oddFYield")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> OddFYield(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json settlement, global::Sage.O365Management.Classes.OData.Json maturity, global::Sage.O365Management.Classes.OData.Json issue, global::Sage.O365Management.Classes.OData.Json firstCoupon, global::Sage.O365Management.Classes.OData.Json rate, global::Sage.O365Management.Classes.OData.Json pr, global::Sage.O365Management.Classes.OData.Json redemption, global::Sage.O365Management.Classes.OData.Json frequency, global::Sage.O365Management.Classes.OData.Json basis)
        {
            if (!source.IsComposable)
                throw new System.NotSupportedException("The previous function is not composable.");
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.oddFYield"),
                    new BodyOperationParameter("settlement", settlement),
                    new BodyOperationParameter("maturity", maturity),
                    new BodyOperationParameter("issue", issue),
                    new BodyOperationParameter("firstCoupon", firstCoupon),
                    new BodyOperationParameter("rate", rate),
                    new BodyOperationParameter("pr", pr),
                    new BodyOperationParameter("redemption", redemption),
                    new BodyOperationParameter("frequency", frequency),
                    new BodyOperationParameter("basis", basis));
        }
        /// <summary>
        /// Eight members. Compared with OddFPrice, it has no issue or firstCoupon member and adds
        /// lastInterest after maturity.
        /// </summary>
        [OriginalName("oddLPrice")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> OddLPrice(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json settlement, global::Sage.O365Management.Classes.OData.Json maturity, global::Sage.O365Management.Classes.OData.Json lastInterest, global::Sage.O365Management.Classes.OData.Json rate, global::Sage.O365Management.Classes.OData.Json yld, global::Sage.O365Management.Classes.OData.Json redemption, global::Sage.O365Management.Classes.OData.Json frequency, global::Sage.O365Management.Classes.OData.Json basis)
        {
            if (!source.IsComposable)
                throw new System.NotSupportedException("The previous function is not composable.");
            // The body holds settlement, maturity, lastInterest, rate, yld, redemption, frequency
            // and basis, with the names fixed by these string literals.
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.oddLPrice"),
                    new BodyOperationParameter("settlement", settlement),
                    new BodyOperationParameter("maturity", maturity),
                    new BodyOperationParameter("lastInterest", lastInterest),
                    new BodyOperationParameter("rate", rate),
                    new BodyOperationParameter("yld", yld),
                    new BodyOperationParameter("redemption", redemption),
                    new BodyOperationParameter("frequency", frequency),
                    new BodyOperationParameter("basis", basis));
        }
        /// <summary>
        /// Counterpart of OddLPrice that sends pr where OddLPrice sends yld. All other members
        /// match.
        /// </summary>
        [OriginalName("oddLYield")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> OddLYield(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json settlement, global::Sage.O365Management.Classes.OData.Json maturity, global::Sage.O365Management.Classes.OData.Json lastInterest, global::Sage.O365Management.Classes.OData.Json rate, global::Sage.O365Management.Classes.OData.Json pr, global::Sage.O365Management.Classes.OData.Json redemption, global::Sage.O365Management.Classes.OData.Json frequency, global::Sage.O365Management.Classes.OData.Json basis)
        {
            if (!source.IsComposable)
                throw new System.NotSupportedException("The previous function is not composable.");
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.oddLYield"),
                    new BodyOperationParameter("settlement", settlement),
                    new BodyOperationParameter("maturity", maturity),
                    new BodyOperationParameter("lastInterest", lastInterest),
                    new BodyOperationParameter("rate", rate),
                    new BodyOperationParameter("pr", pr),
                    new BodyOperationParameter("redemption", redemption),
                    new BodyOperationParameter("frequency", frequency),
                    new BodyOperationParameter("basis", basis));
        }
        /// <summary>
        /// Takes a single values argument, like Product. A C# method named Or is legal because the
        /// keyword is only the operator ||, not the word or in this position.
        /// </summary>
        [OriginalName("or")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Or(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json values)
        {
            if (!source.IsComposable)
                throw new System.NotSupportedException("The previous function is not composable.");
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.or"),
                    new BodyOperationParameter("values", values));
        }
        /// <summary>
        /// Three members: rate, pv and fv, in that order, under the segment
        /// microsoft.graph.pduration.
        /// </summary>
        [OriginalName("pduration")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Pduration(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json rate, global::Sage.O365Management.Classes.OData.Json pv, global::Sage.O365Management.Classes.OData.Json fv)
        {
            if (!source.IsComposable)
                throw new System.NotSupportedException("The previous function is not composable.");
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.pduration"),
                    new BodyOperationParameter("rate", rate),
                    new BodyOperationParameter("pv", pv),
                    new BodyOperationParameter("fv", fv));
        }
        /// <summary>
        /// Members array, x and significance. PercentRank_Inc builds exactly the same body, so only
        /// this segment selects the exclusive variant.
        /// </summary>
        [OriginalName("percentRank_Exc")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> PercentRank_Exc(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json array, global::Sage.O365Management.Classes.OData.Json x, global::Sage.O365Management.Classes.OData.Json significance)
        {
            if (!source.IsComposable)
                throw new System.NotSupportedException("The previous function is not composable.");
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.percentRank_Exc"),
                    new BodyOperationParameter("array", array),
                    new BodyOperationParameter("x", x),
                    new BodyOperationParameter("significance", significance));
        }
        /// <summary>
        /// Same three members as PercentRank_Exc. Keep the two segment strings distinct when
        /// editing, because the compiler cannot catch a swap.
        /// </summary>
        [OriginalName("percentRank_Inc")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> PercentRank_Inc(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json array, global::Sage.O365Management.Classes.OData.Json x, global::Sage.O365Management.Classes.OData.Json significance)
        {
            if (!source.IsComposable)
                throw new System.NotSupportedException("The previous function is not composable.");
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.percentRank_Inc"),
                    new BodyOperationParameter("array", array),
                    new BodyOperationParameter("x", x),
                    new BodyOperationParameter("significance", significance));
        }
        /// <summary>
        /// Two members, array and k. This method and Percentile_Inc differ only in the _Exc or _Inc
        /// suffix of the segment.
        /// </summary>
        [OriginalName("percentile_Exc")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Percentile_Exc(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json array, global::Sage.O365Management.Classes.OData.Json k)
        {
            if (!source.IsComposable)
                throw new System.NotSupportedException("The previous function is not composable.");
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.percentile_Exc"),
                    new BodyOperationParameter("array", array),
                    new BodyOperationParameter("k", k));
        }
        /// <summary>
        /// The inclusive counterpart of Percentile_Exc. The body is built the same way and only the
        /// segment differs.
        /// </summary>
        [OriginalName("percentile_Inc")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Percentile_Inc(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json array, global::Sage.O365Management.Classes.OData.Json k)
        {
            if (!source.IsComposable)
                throw new System.NotSupportedException("The previous function is not composable.");
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.percentile_Inc"),
                    new BodyOperationParameter("array", array),
                    new BodyOperationParameter("k", k));
        }
        /// <summary>
        /// Members number and numberChosen. Permutationa takes the same pair, so the segment alone
        /// decides which action runs.
        /// </summary>
        [OriginalName("permut")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Permut(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json number, global::Sage.O365Management.Classes.OData.Json numberChosen)
        {
            if (!source.IsComposable)
                throw new System.NotSupportedException("The previous function is not composable.");
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.permut"),
                    new BodyOperationParameter("number", number),
                    new BodyOperationParameter("numberChosen", numberChosen));
        }
        /// <summary>
        /// Same two members as Permut, sent under microsoft.graph.permutationa. The C# name is
        /// PascalCase, while the service name stays all lowercase.
        /// </summary>
        [OriginalName("permutationa")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Permutationa(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json number, global::Sage.O365Management.Classes.OData.Json numberChosen)
        {
            if (!source.IsComposable)
                throw new System.NotSupportedException("The previous function is not composable.");
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.permutationa"),
                    new BodyOperationParameter("number", number),
                    new BodyOperationParameter("numberChosen", numberChosen));
        }
        /// <summary>
        /// Single member x. It shares that key name with Norm_Dist and Poisson_Dist, but each
        /// request carries only its own body.
        /// </summary>
        [OriginalName("phi")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Phi(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json x)
        {
            if (!source.IsComposable)
                throw new System.NotSupportedException("The previous function is not composable.");
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.phi"),
                    new BodyOperationParameter("x", x));
        }
        /// <summary>
        /// Like Now, this action has no arguments, so the request is the extended URI with no body
        /// parameters.
        /// </summary>
        [OriginalName("pi")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Pi(this DataServiceQuerySingle<WorkbookFunctions> source)
        {
            if (!source.IsComposable)
                throw new System.NotSupportedException("The previous function is not composable.");
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.pi"));
        }
        /// <summary>
        /// Five members: rate, nper, pv, fv and type. Ppmt uses the same members with per inserted
        /// after rate. Keep that in mind when moving call sites between the two, because every
        /// later positional argument shifts by one.
        /// </summary>
        [OriginalName("pmt")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Pmt(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json rate, global::Sage.O365Management.Classes.OData.Json nper, global::Sage.O365Management.Classes.OData.Json pv, global::Sage.O365Management.Classes.OData.Json fv, global::Sage.O365Management.Classes.OData.Json type)
        {
            if (!source.IsComposable)
                throw new System.NotSupportedException("The previous function is not composable.");
            // type is sent under the literal key "type". The C# parameter name is only a local
            // name and has no effect on the request.
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.pmt"),
                    new BodyOperationParameter("rate", rate),
                    new BodyOperationParameter("nper", nper),
                    new BodyOperationParameter("pv", pv),
                    new BodyOperationParameter("fv", fv),
                    new BodyOperationParameter("type", type));
        }
        /// <summary>
        /// Three members: x, mean and cumulative. There is no standardDev member, unlike Norm_Dist.
        /// </summary>
        [OriginalName("poisson_Dist")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Poisson_Dist(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json x, global::Sage.O365Management.Classes.OData.Json mean, global::Sage.O365Management.Classes.OData.Json cumulative)
        {
            if (!source.IsComposable)
                throw new System.NotSupportedException("The previous function is not composable.");
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.poisson_Dist"),
                    new BodyOperationParameter("x", x),
                    new BodyOperationParameter("mean", mean),
                    new BodyOperationParameter("cumulative", cumulative));
        }
        /// <summary>
        /// Members number and power. The second parameter shares its name with the method, which C#
        /// allows. Inside the body it is simply the key power.
        /// </summary>
        [OriginalName("power")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Power(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json number, global::Sage.O365Management.Classes.OData.Json power)
        {
            if (!source.IsComposable)
                throw new System.NotSupportedException("The previous function is not composable.");
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.power"),
                    new BodyOperationParameter("number", number),
                    new BodyOperationParameter("power", power));
        }
        /// <summary>
        /// Six members, with per placed between rate and nper. A call written for Pmt that is
        /// converted to Ppmt must insert the extra argument in that second position.
        /// </summary>
        [OriginalName("ppmt")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Ppmt(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json rate, global::Sage.O365Management.Classes.OData.Json per, global::Sage.O365Management.Classes.OData.Json nper, global::Sage.O365Management.Classes.OData.Json pv, global::Sage.O365Management.Classes.OData.Json fv, global::Sage.O365Management.Classes.OData.Json type)
        {
            if (!source.IsComposable)
                throw new System.NotSupportedException("The previous function is not composable.");
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.ppmt"),
                    new BodyOperationParameter("rate", rate),
                    new BodyOperationParameter("per", per),
                    new BodyOperationParameter("nper", nper),
                    new BodyOperationParameter("pv", pv),
                    new BodyOperationParameter("fv", fv),
                    new BodyOperationParameter("type", type));
        }
        /// <summary>
        /// Seven members from settlement to basis. It has neither issue nor firstCoupon, so it is
        /// the plainest of the price-building methods here.
        /// </summary>
        [OriginalName("price")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Price(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json settlement, global::Sage.O365Management.Classes.OData.Json maturity, global::Sage.O365Management.Classes.OData.Json rate, global::Sage.O365Management.Classes.OData.Json yld, global::Sage.O365Management.Classes.OData.Json redemption, global::Sage.O365Management.Classes.OData.Json frequency, global::Sage.O365Management.Classes.OData.Json basis)
        {
            if (!source.IsComposable)
                throw new System.NotSupportedException("The previous function is not composable.");
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.price"),
                    new BodyOperationParameter("settlement", settlement),
                    new BodyOperationParameter("maturity", maturity),
                    new BodyOperationParameter("rate", rate),
                    new BodyOperationParameter("yld", yld),
                    new BodyOperationParameter("redemption", redemption),
                    new BodyOperationParameter("frequency", frequency),
                    new BodyOperationParameter("basis", basis));
        }
        /// <summary>
        /// Five members: settlement, maturity, discount, redemption and basis. discount takes the
        /// place where Price sends rate and yld.
        /// </summary>
        [OriginalName("priceDisc")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> PriceDisc(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json settlement, global::Sage.O365Management.Classes.OData.Json maturity, global::Sage.O365Management.Classes.OData.Json discount, global::Sage.O365Management.Classes.OData.Json redemption, global::Sage.O365Management.Classes.OData.Json basis)
        {
            if (!source.IsComposable)
                throw new System.NotSupportedException("The previous function is not composable.");
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.priceDisc"),
                    new BodyOperationParameter("settlement", settlement),
                    new BodyOperationParameter("maturity", maturity),
                    new BodyOperationParameter("discount", discount),
                    new BodyOperationParameter("redemption", redemption),
                    new BodyOperationParameter("basis", basis));
        }
        /// <summary>
        /// Six members. issue comes third, and there is no redemption or frequency member, unlike
        /// Price.
        /// </summary>
        [OriginalName("priceMat")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> PriceMat(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json settlement, global::Sage.O365Management.Classes.OData.Json maturity, global::Sage.O365Management.Classes.OData.Json issue, global::Sage.O365Management.Classes.OData.Json rate, global::Sage.O365Management.Classes.OData.Json yld, global::Sage.O365Management.Classes.OData.Json basis)
        {
            if (!source.IsComposable)
                throw new System.NotSupportedException("The previous function is not composable.");
            // The body ends with yld followed by basis. The order of members matches the parameter
            // order of the method.
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.priceMat"),
                    new BodyOperationParameter("settlement", settlement),
                    new BodyOperationParameter("maturity", maturity),
                    new BodyOperationParameter("issue", issue),
                    new BodyOperationParameter("rate", rate),
                    new BodyOperationParameter("yld", yld),
                    new BodyOperationParameter("basis", basis));
        }
        /// <summary>
        /// Last action in this group. It sends one values member, like Or, so every operand must be
        /// packed by the caller into that single Json argument.
        /// </summary>
        [OriginalName("product")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Product(this DataServiceQuerySingle<WorkbookFunctions> source, global::Sage.O365Management.Classes.OData.Json values)
        {
            if (!source.IsComposable)
                throw new System.NotSupportedException("The previous function is not composable.");
            // As in every method here, the new query shares source.Context. Executing it therefore
            // uses that context's settings and credentials, and the source query is not changed.
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.product"),
                    new BodyOperationParameter("values", values));
        }
    }
}

/*
 * Builds deferred OData action requests against a single workbook functions resource. Each
 * extension method takes a DataServiceQuerySingle<WorkbookFunctions> and throws if that source is
 * not composable. Otherwise it returns a DataServiceActionQuerySingle<WorkbookFunctionResult> that
 * reuses the source's context, extends the source's request URI with a
 * "microsoft.graph."-qualified action segment, and carries the method's arguments as named body
 * parameters. Nothing is sent here: the caller runs the returned query later through the OData
 * client. The methods keep no state of their own beyond the context they pass along, so they can
 * be called in any order.
 */
using Microsoft.OData.Client;
using System;

namespace Sage.O365Management.Classes.OData
{
    public static partial class ExtensionMethods
    {
        /// <summary>
        /// The attribute records the service-side name "stDevPA", which is also the text after
        /// "microsoft.graph." in the URI below. The C# name differs only by its leading capital.
        /// Renaming the method leaves the request unchanged, but editing the URI string changes
        /// which action the service is asked to run.
        /// </summary>
        [OriginalNameAttribute("stDevPA")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> StDevPA(this DataServiceQuerySingle<WorkbookFunctions> source, Json values)
        {
            // Every method in this class opens with this same guard, before any URI is built, so a
            // chain that cannot take another segment fails here and no action query object is
            // created.
            if (!source.IsComposable)
            {
                // The message refers to the source query, meaning the segment the caller built
                // before this one.
                throw new NotSupportedException("The previous function is not composable.");
            }
            // Worked trace: if the source URI ends in ".../functions", the result ends in
            // ".../functions/microsoft.graph.stDevPA". The body holds exactly one parameter, named
            // "values". Passing source.Context keeps the new query bound to the same context as
            // the source.
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.stDevPA"), new BodyOperationParameter[] { new BodyOperationParameter("values", values) });
        }

        /// <summary>
        /// The underscore in "stDev_P" is part of the service name and is kept in both the C# name
        /// and the URI segment.
        /// </summary>
        [OriginalNameAttribute("stDev_P")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> StDev_P(this DataServiceQuerySingle<WorkbookFunctions> source, Json values)
        {
            if (!source.IsComposable)
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // Same shape as StDevPA. Only the appended segment "microsoft.graph.stDev_P" differs,
            // so the two requests share their body layout but target different actions.
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.stDev_P"), new BodyOperationParameter[] { new BodyOperationParameter("values", values) });
        }

        /// <summary>
        /// The service name "stDev_S" differs from the StDev_P method's name by one letter. Copying
        /// a method without updating both the attribute and the URI string would silently send the
        /// other action.
        /// </summary>
        [OriginalNameAttribute("stDev_S")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> StDev_S(this DataServiceQuerySingle<WorkbookFunctions> source, Json values)
        {
            if (!source.IsComposable)
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.stDev_S"), new BodyOperationParameter[] { new BodyOperationParameter("values", values) });
        }

        /// <summary>
        /// This method takes three arguments, and each becomes its own body parameter rather than
        /// being packed into one value.
        /// </summary>
        [OriginalNameAttribute("standardize")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Standardize(this DataServiceQuerySingle<WorkbookFunctions> source, Json x, Json mean, Json standardDev)
        {
            if (!source.IsComposable)
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // The body parameters are "x", "mean" and "standardDev", in that order. Each name is a
            // string literal, so renaming a C# parameter does not change the wire name, while
            // editing a literal does.
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.standardize"), new BodyOperationParameter[] { new BodyOperationParameter("x", x), new BodyOperationParameter("mean", mean), new BodyOperationParameter("standardDev", standardDev) });
        }

        /// <summary>
        /// Four arguments map one-to-one to four body parameters, from "text" through
        /// "instanceNum".
        /// </summary>
        [OriginalNameAttribute("substitute")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Substitute(this DataServiceQuerySingle<WorkbookFunctions> source, Json text, Json oldText, Json newText, Json instanceNum)
        {
            if (!source.IsComposable)
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // Trace: calling Substitute(a, b, c, d) yields a body whose "text" is a, "oldText" is
            // b, "newText" is c and "instanceNum" is d. Swapping two C# arguments swaps their
            // roles on the service side.
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.substitute"), new BodyOperationParameter[] { new BodyOperationParameter("text", text), new BodyOperationParameter("oldText", oldText), new BodyOperationParameter("newText", newText), new BodyOperationParameter("instanceNum", instanceNum) });
        }

        /// <summary>
        /// The first argument is sent as "functionNum" and the second as "values". Both are Json
        /// like every other argument here, so nothing is checked locally.
        /// </summary>
        [OriginalNameAttribute("subtotal")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Subtotal(this DataServiceQuerySingle<WorkbookFunctions> source, Json functionNum, Json values)
        {
            if (!source.IsComposable)
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // The appended segment is "microsoft.graph.subtotal", and the body holds the two
            // parameters in declaration order.
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.subtotal"), new BodyOperationParameter[] { new BodyOperationParameter("functionNum", functionNum), new BodyOperationParameter("values", values) });
        }

        /// <summary>
        /// The service-side name is the lowercase "sum"; the C# method is Sum.
        /// </summary>
        [OriginalNameAttribute("sum")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Sum(this DataServiceQuerySingle<WorkbookFunctions> source, Json values)
        {
            if (!source.IsComposable)
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // Trace: a source URI ending in ".../functions" becomes
            // ".../functions/microsoft.graph.sum", with one body parameter "values".
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.sum"), new BodyOperationParameter[] { new BodyOperationParameter("values", values) });
        }

        /// <summary>
        /// Three arguments become "range", "criteria" and "sumRange". SumIfs below also takes a
        /// "sumRange", but as its first parameter, not its last.
        /// </summary>
        [OriginalNameAttribute("sumIf")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> SumIf(this DataServiceQuerySingle<WorkbookFunctions> source, Json range, Json criteria, Json sumRange)
        {
            if (!source.IsComposable)
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // No argument is marked optional. All three body parameters are always added, whatever
            // values the caller passes.
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.sumIf"), new BodyOperationParameter[] { new BodyOperationParameter("range", range), new BodyOperationParameter("criteria", criteria), new BodyOperationParameter("sumRange", sumRange) });
        }

        /// <summary>
        /// Only two parameters are sent: "sumRange" first, then a single "values" argument.
        /// </summary>
        [OriginalNameAttribute("sumIfs")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> SumIfs(this DataServiceQuerySingle<WorkbookFunctions> source, Json sumRange, Json values)
        {
            if (!source.IsComposable)
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // Returns an unexecuted query. The request goes out only when the caller runs it
            // through the OData client.
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.sumIfs"), new BodyOperationParameter[] { new BodyOperationParameter("sumRange", sumRange), new BodyOperationParameter("values", values) });
        }

        /// <summary>
        /// The C# name SumSq keeps the service name "sumSq" apart from a leading capital.
        /// </summary>
        [OriginalNameAttribute("sumSq")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> SumSq(this DataServiceQuerySingle<WorkbookFunctions> source, Json values)
        {
            if (!source.IsComposable)
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // Uses the one-parameter body shape: "values" only.
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.sumSq"), new BodyOperationParameter[] { new BodyOperationParameter("values", values) });
        }

        /// <summary>
        /// Takes four arguments, sent in the order "cost", "salvage", "life", "per".
        /// </summary>
        [OriginalNameAttribute("syd")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Syd(this DataServiceQuerySingle<WorkbookFunctions> source, Json cost, Json salvage, Json life, Json per)
        {
            if (!source.IsComposable)
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // The body array is built fresh on each call, so one returned query does not share its
            // parameter list with another.
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.syd"), new BodyOperationParameter[] { new BodyOperationParameter("cost", cost), new BodyOperationParameter("salvage", salvage), new BodyOperationParameter("life", life), new BodyOperationParameter("per", per) });
        }

        /// <summary>
        /// The action's service name is the single letter "t". The C# method is T, and its one
        /// argument goes out as "value".
        /// </summary>
        [OriginalNameAttribute("t")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> T(this DataServiceQuerySingle<WorkbookFunctions> source, Json value)
        {
            if (!source.IsComposable)
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // The appended segment is "microsoft.graph.t".
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.t"), new BodyOperationParameter[] { new BodyOperationParameter("value", value) });
        }

        /// <summary>
        /// Shares its first two parameter names, "settlement" and "maturity", with TbillPrice and
        /// TbillYield. The three methods differ in the segment they append and, for TbillYield, in
        /// the third parameter's name.
        /// </summary>
        [OriginalNameAttribute("tbillEq")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> TbillEq(this DataServiceQuerySingle<WorkbookFunctions> source, Json settlement, Json maturity, Json discount)
        {
            if (!source.IsComposable)
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // The body is "settlement", "maturity", "discount", under the segment
            // "microsoft.graph.tbillEq".
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.tbillEq"), new BodyOperationParameter[] { new BodyOperationParameter("settlement", settlement), new BodyOperationParameter("maturity", maturity), new BodyOperationParameter("discount", discount) });
        }

        /// <summary>
        /// Has the same parameter list as TbillEq, so only the action segment tells the two
        /// requests apart.
        /// </summary>
        [OriginalNameAttribute("tbillPrice")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> TbillPrice(this DataServiceQuerySingle<WorkbookFunctions> source, Json settlement, Json maturity, Json discount)
        {
            if (!source.IsComposable)
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // The appended segment is "microsoft.graph.tbillPrice", with the same three-parameter
            // body as TbillEq.
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.tbillPrice"), new BodyOperationParameter[] { new BodyOperationParameter("settlement", settlement), new BodyOperationParameter("maturity", maturity), new BodyOperationParameter("discount", discount) });
        }

        /// <summary>
        /// The third argument is sent as "pr", not "discount", unlike the two methods above.
        /// </summary>
        [OriginalNameAttribute("tbillYield")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> TbillYield(this DataServiceQuerySingle<WorkbookFunctions> source, Json settlement, Json maturity, Json pr)
        {
            if (!source.IsComposable)
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // Trace: TbillYield(s, m, p) sends body parameters "settlement"=s, "maturity"=m,
            // "pr"=p to ".../microsoft.graph.tbillYield".
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.tbillYield"), new BodyOperationParameter[] { new BodyOperationParameter("settlement", settlement), new BodyOperationParameter("maturity", maturity), new BodyOperationParameter("pr", pr) });
        }

        /// <summary>
        /// Begins a group of methods whose service names all start with "t_"; each one targets its
        /// own action segment.
        /// </summary>
        [OriginalNameAttribute("t_Dist")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> T_Dist(this DataServiceQuerySingle<WorkbookFunctions> source, Json x, Json degFreedom, Json cumulative)
        {
            if (!source.IsComposable)
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // Three body parameters: "x", "degFreedom", "cumulative".
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.t_Dist"), new BodyOperationParameter[] { new BodyOperationParameter("x", x), new BodyOperationParameter("degFreedom", degFreedom), new BodyOperationParameter("cumulative", cumulative) });
        }

        /// <summary>
        /// Service name "t_Dist_2T". Its parameters are the first two of T_Dist, without
        /// "cumulative".
        /// </summary>
        [OriginalNameAttribute("t_Dist_2T")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> T_Dist_2T(this DataServiceQuerySingle<WorkbookFunctions> source, Json x, Json degFreedom)
        {
            if (!source.IsComposable)
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // Sends "x" and "degFreedom" to "microsoft.graph.t_Dist_2T".
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.t_Dist_2T"), new BodyOperationParameter[] { new BodyOperationParameter("x", x), new BodyOperationParameter("degFreedom", degFreedom) });
        }

        /// <summary>
        /// Same argument list as T_Dist_2T; only the suffix "_RT" in the segment differs.
        /// </summary>
        [OriginalNameAttribute("t_Dist_RT")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> T_Dist_RT(this DataServiceQuerySingle<WorkbookFunctions> source, Json x, Json degFreedom)
        {
            if (!source.IsComposable)
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // The segment is "microsoft.graph.t_Dist_RT".
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.t_Dist_RT"), new BodyOperationParameter[] { new BodyOperationParameter("x", x), new BodyOperationParameter("degFreedom", degFreedom) });
        }

        /// <summary>
        /// Here the first argument is named "probability" rather than "x"; the second is still
        /// "degFreedom".
        /// </summary>
        [OriginalNameAttribute("t_Inv")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> T_Inv(this DataServiceQuerySingle<WorkbookFunctions> source, Json probability, Json degFreedom)
        {
            if (!source.IsComposable)
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // Sends "probability" and "degFreedom" to "microsoft.graph.t_Inv".
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.t_Inv"), new BodyOperationParameter[] { new BodyOperationParameter("probability", probability), new BodyOperationParameter("degFreedom", degFreedom) });
        }

        /// <summary>
        /// Same parameters as T_Inv, under the service name "t_Inv_2T".
        /// </summary>
        [OriginalNameAttribute("t_Inv_2T")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> T_Inv_2T(this DataServiceQuerySingle<WorkbookFunctions> source, Json probability, Json degFreedom)
        {
            if (!source.IsComposable)
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // Only the segment differs from T_Inv.
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.t_Inv_2T"), new BodyOperationParameter[] { new BodyOperationParameter("probability", probability), new BodyOperationParameter("degFreedom", degFreedom) });
        }

        /// <summary>
        /// Single-argument method, sent as "number".
        /// </summary>
        [OriginalNameAttribute("tan")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Tan(this DataServiceQuerySingle<WorkbookFunctions> source, Json number)
        {
            if (!source.IsComposable)
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // The segment is "microsoft.graph.tan".
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.tan"), new BodyOperationParameter[] { new BodyOperationParameter("number", number) });
        }

        /// <summary>
        /// Same body shape as Tan; only the service name "tanh" differs.
        /// </summary>
        [OriginalNameAttribute("tanh")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Tanh(this DataServiceQuerySingle<WorkbookFunctions> source, Json number)
        {
            if (!source.IsComposable)
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // Tan and Tanh produce identical bodies for the same argument and differ only by the
            // trailing "h" in the segment.
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.tanh"), new BodyOperationParameter[] { new BodyOperationParameter("number", number) });
        }

        /// <summary>
        /// Two arguments: "value", then "formatText".
        /// </summary>
        [OriginalNameAttribute("text")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Text(this DataServiceQuerySingle<WorkbookFunctions> source, Json value, Json formatText)
        {
            if (!source.IsComposable)
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // The segment is "microsoft.graph.text", and the body holds the two parameters in that
            // order.
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.text"), new BodyOperationParameter[] { new BodyOperationParameter("value", value), new BodyOperationParameter("formatText", formatText) });
        }

        /// <summary>
        /// Three arguments become "hour", "minute" and "second".
        /// </summary>
        [OriginalNameAttribute("time")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Time(this DataServiceQuerySingle<WorkbookFunctions> source, Json hour, Json minute, Json second)
        {
            if (!source.IsComposable)
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // All three are sent as separate body parameters under "microsoft.graph.time".
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.time"), new BodyOperationParameter[] { new BodyOperationParameter("hour", hour), new BodyOperationParameter("minute", minute), new BodyOperationParameter("second", second) });
        }

        /// <summary>
        /// The service name is all lowercase, "timevalue", and the C# name only capitalises its
        /// first letter.
        /// </summary>
        [OriginalNameAttribute("timevalue")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Timevalue(this DataServiceQuerySingle<WorkbookFunctions> source, Json timeText)
        {
            if (!source.IsComposable)
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // Sends one body parameter, "timeText".
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.timevalue"), new BodyOperationParameter[] { new BodyOperationParameter("timeText", timeText) });
        }

        /// <summary>
        /// Takes no argument besides the source, so the composability check is the only input it
        /// looks at.
        /// </summary>
        [OriginalNameAttribute("today")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Today(this DataServiceQuerySingle<WorkbookFunctions> source)
        {
            if (!source.IsComposable)
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // The parameter array is empty, so the action is requested with no body parameters at
            // all. Only the segment "microsoft.graph.today" identifies the request.
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.today"), new BodyOperationParameter[] {  });
        }

        /// <summary>
        /// One argument, sent as "text".
        /// </summary>
        [OriginalNameAttribute("trim")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Trim(this DataServiceQuerySingle<WorkbookFunctions> source, Json text)
        {
            if (!source.IsComposable)
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // The segment is "microsoft.graph.trim".
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.trim"), new BodyOperationParameter[] { new BodyOperationParameter("text", text) });
        }

        /// <summary>
        /// Two arguments: "array", then "percent".
        /// </summary>
        [OriginalNameAttribute("trimMean")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> TrimMean(this DataServiceQuerySingle<WorkbookFunctions> source, Json array, Json percent)
        {
            if (!source.IsComposable)
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // Sends both under "microsoft.graph.trimMean".
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.trimMean"), new BodyOperationParameter[] { new BodyOperationParameter("array", array), new BodyOperationParameter("percent", percent) });
        }

        /// <summary>
        /// The service name is "true", a C# keyword in lowercase. The method is therefore exposed
        /// as True, while the URI string keeps "true".
        /// </summary>
        [OriginalNameAttribute("true")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> True(this DataServiceQuerySingle<WorkbookFunctions> source)
        {
            if (!source.IsComposable)
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // Like Today, this builds an empty parameter array, so only the segment carries the
            // request.
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.true"), new BodyOperationParameter[] {  });
        }

        /// <summary>
        /// Two arguments: "number", then "numDigits".
        /// </summary>
        [OriginalNameAttribute("trunc")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Trunc(this DataServiceQuerySingle<WorkbookFunctions> source, Json number, Json numDigits)
        {
            if (!source.IsComposable)
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // The segment is "microsoft.graph.trunc".
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.trunc"), new BodyOperationParameter[] { new BodyOperationParameter("number", number), new BodyOperationParameter("numDigits", numDigits) });
        }

        /// <summary>
        /// The method is named Type and takes one argument, sent as "value".
        /// </summary>
        [OriginalNameAttribute("type")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Type(this DataServiceQuerySingle<WorkbookFunctions> source, Json value)
        {
            if (!source.IsComposable)
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // Its segment is "microsoft.graph.type".
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.type"), new BodyOperationParameter[] { new BodyOperationParameter("value", value) });
        }

        /// <summary>
        /// The service name is "usdollar". The arguments are "number" and "decimals".
        /// </summary>
        [OriginalNameAttribute("usdollar")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Usdollar(this DataServiceQuerySingle<WorkbookFunctions> source, Json number, Json decimals)
        {
            if (!source.IsComposable)
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // Sends both parameters under "microsoft.graph.usdollar".
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.usdollar"), new BodyOperationParameter[] { new BodyOperationParameter("number", number), new BodyOperationParameter("decimals", decimals) });
        }

        /// <summary>
        /// One argument, sent as "number".
        /// </summary>
        [OriginalNameAttribute("unichar")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Unichar(this DataServiceQuerySingle<WorkbookFunctions> source, Json number)
        {
            if (!source.IsComposable)
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // The segment is "microsoft.graph.unichar".
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.unichar"), new BodyOperationParameter[] { new BodyOperationParameter("number", number) });
        }

        /// <summary>
        /// One argument, sent as "text". Unichar above sends "number" instead, so the two are not
        /// interchangeable.
        /// </summary>
        [OriginalNameAttribute("unicode")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Unicode(this DataServiceQuerySingle<WorkbookFunctions> source, Json text)
        {
            if (!source.IsComposable)
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // The segment is "microsoft.graph.unicode".
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.unicode"), new BodyOperationParameter[] { new BodyOperationParameter("text", text) });
        }

        /// <summary>
        /// One argument, sent as "text".
        /// </summary>
        [OriginalNameAttribute("upper")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Upper(this DataServiceQuerySingle<WorkbookFunctions> source, Json text)
        {
            if (!source.IsComposable)
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // The segment is "microsoft.graph.upper".
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.upper"), new BodyOperationParameter[] { new BodyOperationParameter("text", text) });
        }

        /// <summary>
        /// The widest call here after Substitute and Syd, with four arguments.
        /// </summary>
        [OriginalNameAttribute("vlookup")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Vlookup(this DataServiceQuerySingle<WorkbookFunctions> source, Json lookupValue, Json tableArray, Json colIndexNum, Json rangeLookup)
        {
            if (!source.IsComposable)
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // Trace: Vlookup(a, b, c, d) sends "lookupValue"=a, "tableArray"=b, "colIndexNum"=c,
            // "rangeLookup"=d to ".../microsoft.graph.vlookup".
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.vlookup"), new BodyOperationParameter[] { new BodyOperationParameter("lookupValue", lookupValue), new BodyOperationParameter("tableArray", tableArray), new BodyOperationParameter("colIndexNum", colIndexNum), new BodyOperationParameter("rangeLookup", rangeLookup) });
        }

        /// <summary>
        /// The method is named Value, but its one argument goes out as "text", not "value".
        /// </summary>
        [OriginalNameAttribute("value")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Value(this DataServiceQuerySingle<WorkbookFunctions> source, Json text)
        {
            if (!source.IsComposable)
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // The segment is "microsoft.graph.value".
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.value"), new BodyOperationParameter[] { new BodyOperationParameter("text", text) });
        }

        /// <summary>
        /// Begins the closing group of one-argument methods that each send "values" and differ only
        /// in the service name.
        /// </summary>
        [OriginalNameAttribute("varA")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> VarA(this DataServiceQuerySingle<WorkbookFunctions> source, Json values)
        {
            if (!source.IsComposable)
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // The segment is "microsoft.graph.varA".
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.varA"), new BodyOperationParameter[] { new BodyOperationParameter("values", values) });
        }

        /// <summary>
        /// The service name is "varPA".
        /// </summary>
        [OriginalNameAttribute("varPA")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> VarPA(this DataServiceQuerySingle<WorkbookFunctions> source, Json values)
        {
            if (!source.IsComposable)
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // The segment is "microsoft.graph.varPA", with the same body as VarA.
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.varPA"), new BodyOperationParameter[] { new BodyOperationParameter("values", values) });
        }

        /// <summary>
        /// Keeps the underscore of "var_P", like StDev_P above.
        /// </summary>
        [OriginalNameAttribute("var_P")]
        public static DataServiceActionQuerySingle<WorkbookFunctionResult> Var_P(this DataServiceQuerySingle<WorkbookFunctions> source, Json values)
        {
            if (!source.IsComposable)
            {
                throw new NotSupportedException("The previous function is not composable.");
            }
            // The segment is "microsoft.graph.var_P". The body is the single "values" parameter,
            // as in the two methods before it.
            return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.var_P"), new BodyOperationParameter[] { new BodyOperationParameter("values", values) });
        }
    }
}

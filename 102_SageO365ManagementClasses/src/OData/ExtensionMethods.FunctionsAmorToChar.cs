/*
 * Extends a single-result query over WorkbookFunctions with one chainable call per
 * spreadsheet-style function, and each call turns into a Microsoft Graph action request that
 * yields a WorkbookFunctionResult. Every method follows the same path. It first rejects a source
 * whose IsComposable is false. It then appends a "microsoft.graph." action segment to the source's
 * request URI. Finally it wraps each argument as a named body parameter in a new action query that
 * shares the source's Context. Nothing is sent while the query is being built; the request goes
 * out only when the caller executes the returned query through that context.
 */
namespace Sage.O365Management.Classes.OData
{
    using System;
    using System.CodeDom.Compiler;
    using Microsoft.OData.Client;
    
    
    public static partial class ExtensionMethods
    {
        
        /// <summary>
        /// AmorDegrc takes seven Json arguments. OriginalNameAttribute ties the C# name to the
        /// service name "amorDegrc", which differs only by the case of its first letter. The
        /// attribute string and the segment string in the return statement name the same action. If
        /// only one of them is edited, the name the client reports and the action it requests no
        /// longer match.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("amorDegrc")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> AmorDegrc(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json cost, Sage.O365Management.Classes.OData.Json datePurchased, Sage.O365Management.Classes.OData.Json firstPeriod, Sage.O365Management.Classes.OData.Json salvage, Sage.O365Management.Classes.OData.Json period, Sage.O365Management.Classes.OData.Json rate, Sage.O365Management.Classes.OData.Json basis)
        {
            // The guard runs before any URI or body parameter is built, so a non-composable source
            // fails at once and no query object is created. If source is null, reading
            // IsComposable throws NullReferenceException instead, because an extension method can
            // be invoked on a null receiver. Each method repeats this check inline rather than
            // sharing a helper, so a change to it must be made in every method.
            if ((source.IsComposable == false))
            {
                // This NotSupportedException is the only failure path inside the method. None of
                // the argument values are inspected, so a bad cost, rate or basis is not caught
                // here and only shows up once the service processes the request.
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Passing source.Context makes the action execute through the same context as the
            // source. AppendRequestUri adds the segment after the source URI, so a URI ending in
            // .../functions becomes .../functions/microsoft.graph.amorDegrc. The seven
            // BodyOperationParameter entries put cost, datePurchased, firstPeriod, salvage,
            // period, rate and basis into the body under exactly those strings. Renaming a C#
            // parameter leaves the request unchanged, but editing a string changes what the
            // service receives.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.amorDegrc"), new Microsoft.OData.Client.BodyOperationParameter("cost", cost), new Microsoft.OData.Client.BodyOperationParameter("datePurchased", datePurchased), new Microsoft.OData.Client.BodyOperationParameter("firstPeriod", firstPeriod), new Microsoft.OData.Client.BodyOperationParameter("salvage", salvage), new Microsoft.OData.Client.BodyOperationParameter("period", period), new Microsoft.OData.Client.BodyOperationParameter("rate", rate), new Microsoft.OData.Client.BodyOperationParameter("basis", basis));
        }
        
        /// <summary>
        /// AmorLinc has exactly the same seven-argument signature and parameter order as AmorDegrc
        /// and differs only in the action it names. A call site can switch between the two by
        /// changing the method name alone, and the compiler cannot tell which one was meant.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("amorLinc")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> AmorLinc(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json cost, Sage.O365Management.Classes.OData.Json datePurchased, Sage.O365Management.Classes.OData.Json firstPeriod, Sage.O365Management.Classes.OData.Json salvage, Sage.O365Management.Classes.OData.Json period, Sage.O365Management.Classes.OData.Json rate, Sage.O365Management.Classes.OData.Json basis)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // With the same .../functions source, the URI ends in /microsoft.graph.amorLinc. The
            // body carries the same seven property names, in the same order, as AmorDegrc.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.amorLinc"), new Microsoft.OData.Client.BodyOperationParameter("cost", cost), new Microsoft.OData.Client.BodyOperationParameter("datePurchased", datePurchased), new Microsoft.OData.Client.BodyOperationParameter("firstPeriod", firstPeriod), new Microsoft.OData.Client.BodyOperationParameter("salvage", salvage), new Microsoft.OData.Client.BodyOperationParameter("period", period), new Microsoft.OData.Client.BodyOperationParameter("rate", rate), new Microsoft.OData.Client.BodyOperationParameter("basis", basis));
        }
        
        /// <summary>
        /// And takes a single Json named values, so every input the action is to combine must
        /// already be packed into that one object by the caller. This method does not split, count
        /// or check it.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("and")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> And(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json values)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The body has exactly one property, "values". With a source ending in .../functions,
            // the request goes to .../functions/microsoft.graph.and.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.and"), new Microsoft.OData.Client.BodyOperationParameter("values", values));
        }
        
        /// <summary>
        /// Arabic sends one argument, text. The C# name is capitalized while OriginalNameAttribute
        /// keeps the lower-case "arabic" that the service sees.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("arabic")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Arabic(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json text)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // With a source ending in .../functions, the result is
            // .../functions/microsoft.graph.arabic, with a body holding only the text property.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.arabic"), new Microsoft.OData.Client.BodyOperationParameter("text", text));
        }
        
        /// <summary>
        /// Areas forwards its single reference argument untouched. The whole request therefore
        /// depends on what that one Json value contains, and an empty or null value is passed on as
        /// given.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("areas")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Areas(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json reference)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The body property name "reference" matches the C# parameter name here. Keeping the
            // two in step is a convention only; the string literal alone decides the wire name.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.areas"), new Microsoft.OData.Client.BodyOperationParameter("reference", reference));
        }
        
        /// <summary>
        /// Asc has the same shape as Arabic, a single text parameter. If the two segment strings
        /// were swapped, each method would silently call the other action, since their signatures
        /// and body names are identical.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("asc")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Asc(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json text)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The segment appended here is "microsoft.graph.asc", and the only body property is
            // text.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.asc"), new Microsoft.OData.Client.BodyOperationParameter("text", text));
        }
        
        /// <summary>
        /// Asin, Asinh, Atan and Atanh all share the signature (source, number) and send one body
        /// property named "number". The appended segment is the only thing that tells them apart on
        /// the wire.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("asin")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Asin(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json number)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // With a .../functions source, the request targets .../functions/microsoft.graph.asin
            // and carries a single number property.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.asin"), new Microsoft.OData.Client.BodyOperationParameter("number", number));
        }
        
        /// <summary>
        /// Asinh differs from Asin only by the trailing "h" in both the attribute and the segment
        /// string. A typo in either would still compile and would reach a different action or a
        /// name the service does not know.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("asinh")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Asinh(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json number)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The segment "microsoft.graph.asinh" is appended, and number is the sole body
            // parameter.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.asinh"), new Microsoft.OData.Client.BodyOperationParameter("number", number));
        }
        
        /// <summary>
        /// Atan sends one number argument. Its two-argument relative Atan2 is a separate method
        /// with its own segment, not an overload of this one.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("atan")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Atan(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json number)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // With a .../functions source, the request goes to .../functions/microsoft.graph.atan
            // with a single number property.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.atan"), new Microsoft.OData.Client.BodyOperationParameter("number", number));
        }
        
        /// <summary>
        /// Atan2 takes xNum and then yNum, and both are typed Json. A call that passes them in the
        /// wrong order still compiles and sends swapped values under the correct names, because the
        /// names are fixed here and not taken from the caller.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("atan2")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Atan2(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json xNum, Sage.O365Management.Classes.OData.Json yNum)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The body gets "xNum" first and "yNum" second, following the order of the
            // BodyOperationParameter arguments.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.atan2"), new Microsoft.OData.Client.BodyOperationParameter("xNum", xNum), new Microsoft.OData.Client.BodyOperationParameter("yNum", yNum));
        }
        
        /// <summary>
        /// Atanh mirrors Atan with an extra "h" in the action name. The signature, the guard and
        /// the single number parameter are otherwise the same.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("atanh")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Atanh(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json number)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The segment appended is "microsoft.graph.atanh", and number is the only body
            // property.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.atanh"), new Microsoft.OData.Client.BodyOperationParameter("number", number));
        }
        
        /// <summary>
        /// AveDev, Average and AverageA each accept one Json named values. As with And, any list of
        /// inputs has to be packed into that single object before the call.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("aveDev")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> AveDev(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json values)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The request path ends in /microsoft.graph.aveDev, and the body holds one "values"
            // property.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.aveDev"), new Microsoft.OData.Client.BodyOperationParameter("values", values));
        }
        
        /// <summary>
        /// Average is the plain member of this one-argument group. Only the segment string
        /// separates it from AveDev and AverageA.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("average")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Average(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json values)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // With a .../functions source, the URI becomes .../functions/microsoft.graph.average.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.average"), new Microsoft.OData.Client.BodyOperationParameter("values", values));
        }
        
        /// <summary>
        /// AverageA keeps the capital "A" in its service name "averageA". The attribute and the
        /// segment string must both use that exact spelling.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("averageA")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> AverageA(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json values)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The body is a single "values" property, and the segment is
            // "microsoft.graph.averageA".
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.averageA"), new Microsoft.OData.Client.BodyOperationParameter("values", values));
        }
        
        /// <summary>
        /// AverageIf takes three arguments in the order range, criteria, averageRange. averageRange
        /// comes last here, which matters when moving a call between this method and AverageIfs.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("averageIf")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> AverageIf(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json range, Sage.O365Management.Classes.OData.Json criteria, Sage.O365Management.Classes.OData.Json averageRange)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The three body properties are added in argument order: "range", "criteria",
            // "averageRange".
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.averageIf"), new Microsoft.OData.Client.BodyOperationParameter("range", range), new Microsoft.OData.Client.BodyOperationParameter("criteria", criteria), new Microsoft.OData.Client.BodyOperationParameter("averageRange", averageRange));
        }
        
        /// <summary>
        /// AverageIfs takes averageRange first and then values, which reverses the position
        /// averageRange has in AverageIf. All further criteria must travel inside the single values
        /// object.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("averageIfs")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> AverageIfs(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json averageRange, Sage.O365Management.Classes.OData.Json values)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Two body properties, "averageRange" and "values", go to the segment
            // "microsoft.graph.averageIfs".
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.averageIfs"), new Microsoft.OData.Client.BodyOperationParameter("averageRange", averageRange), new Microsoft.OData.Client.BodyOperationParameter("values", values));
        }
        
        /// <summary>
        /// BahtText sends one argument, number, under the service name "bahtText". The capital T is
        /// kept in both the attribute and the segment.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("bahtText")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> BahtText(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json number)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // With a .../functions source, the request targets
            // .../functions/microsoft.graph.bahtText with a single number property.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.bahtText"), new Microsoft.OData.Client.BodyOperationParameter("number", number));
        }
        
        /// <summary>
        /// Base takes number, radix and minLength. Its C# name differs from the keyword base only
        /// by case, and OriginalNameAttribute restores the lower-case "base" used on the wire.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("base")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Base(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json number, Sage.O365Management.Classes.OData.Json radix, Sage.O365Management.Classes.OData.Json minLength)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Three body properties are added in order: "number", "radix", "minLength". Leaving
            // out minLength at the call site is not possible, because every parameter is required
            // by the signature.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.base"), new Microsoft.OData.Client.BodyOperationParameter("number", number), new Microsoft.OData.Client.BodyOperationParameter("radix", radix), new Microsoft.OData.Client.BodyOperationParameter("minLength", minLength));
        }
        
        /// <summary>
        /// BesselI, BesselJ, BesselK and BesselY share the signature (source, x, n) and send body
        /// properties "x" and "n". Only the final letter of the action name differs between them.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("besselI")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> BesselI(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json x, Sage.O365Management.Classes.OData.Json n)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The segment is "microsoft.graph.besselI", followed by x and then n in the body.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.besselI"), new Microsoft.OData.Client.BodyOperationParameter("x", x), new Microsoft.OData.Client.BodyOperationParameter("n", n));
        }
        
        /// <summary>
        /// BesselJ has the same two-argument shape as BesselI. An edit to the final letter of
        /// either string would redirect the call to a sibling action without any compile error.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("besselJ")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> BesselJ(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json x, Sage.O365Management.Classes.OData.Json n)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // With a .../functions source, the URI becomes .../functions/microsoft.graph.besselJ,
            // carrying x and n.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.besselJ"), new Microsoft.OData.Client.BodyOperationParameter("x", x), new Microsoft.OData.Client.BodyOperationParameter("n", n));
        }
        
        /// <summary>
        /// BesselK forwards x and n unchanged, and neither value is checked here before sending.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("besselK")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> BesselK(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json x, Sage.O365Management.Classes.OData.Json n)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The appended segment is "microsoft.graph.besselK", and the body has two properties,
            // x then n.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.besselK"), new Microsoft.OData.Client.BodyOperationParameter("x", x), new Microsoft.OData.Client.BodyOperationParameter("n", n));
        }
        
        /// <summary>
        /// BesselY is the last of the four Bessel methods. Its body layout is identical to the
        /// other three.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("besselY")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> BesselY(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json x, Sage.O365Management.Classes.OData.Json n)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The request path ends in /microsoft.graph.besselY, and the body holds x and n.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.besselY"), new Microsoft.OData.Client.BodyOperationParameter("x", x), new Microsoft.OData.Client.BodyOperationParameter("n", n));
        }
        
        /// <summary>
        /// Beta_Dist takes six arguments. The underscore in its name is carried into the wire name
        /// "beta_Dist". Its last two body names are the single upper-case letters "A" and "B",
        /// unlike the camel-case names used elsewhere in this file.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("beta_Dist")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Beta_Dist(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json x, Sage.O365Management.Classes.OData.Json alpha, Sage.O365Management.Classes.OData.Json beta, Sage.O365Management.Classes.OData.Json cumulative, Sage.O365Management.Classes.OData.Json A, Sage.O365Management.Classes.OData.Json B)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Six body properties are added in order: x, alpha, beta, cumulative, A, B. The C#
            // parameters A and B map directly to those upper-case strings.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.beta_Dist"), new Microsoft.OData.Client.BodyOperationParameter("x", x), new Microsoft.OData.Client.BodyOperationParameter("alpha", alpha), new Microsoft.OData.Client.BodyOperationParameter("beta", beta), new Microsoft.OData.Client.BodyOperationParameter("cumulative", cumulative), new Microsoft.OData.Client.BodyOperationParameter("A", A), new Microsoft.OData.Client.BodyOperationParameter("B", B));
        }
        
        /// <summary>
        /// Beta_Inv takes five arguments. Compared with Beta_Dist it has probability in place of x
        /// and no cumulative argument, and it keeps the same upper-case "A" and "B" body names.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("beta_Inv")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Beta_Inv(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json probability, Sage.O365Management.Classes.OData.Json alpha, Sage.O365Management.Classes.OData.Json beta, Sage.O365Management.Classes.OData.Json A, Sage.O365Management.Classes.OData.Json B)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The body receives probability, alpha, beta, A and B in that order, sent to the
            // segment "microsoft.graph.beta_Inv".
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.beta_Inv"), new Microsoft.OData.Client.BodyOperationParameter("probability", probability), new Microsoft.OData.Client.BodyOperationParameter("alpha", alpha), new Microsoft.OData.Client.BodyOperationParameter("beta", beta), new Microsoft.OData.Client.BodyOperationParameter("A", A), new Microsoft.OData.Client.BodyOperationParameter("B", B));
        }
        
        /// <summary>
        /// Bin2Dec takes only number, while Bin2Hex and Bin2Oct also take places. The digit 2 is
        /// part of each service name and is kept in both strings.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("bin2Dec")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Bin2Dec(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json number)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // With a .../functions source, the request targets
            // .../functions/microsoft.graph.bin2Dec with one number property.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.bin2Dec"), new Microsoft.OData.Client.BodyOperationParameter("number", number));
        }
        
        /// <summary>
        /// Bin2Hex sends number and then places. places is required by this signature, so a caller
        /// must supply a Json value for it even when they have no preference.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("bin2Hex")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Bin2Hex(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json number, Sage.O365Management.Classes.OData.Json places)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Two body properties, "number" and "places", go to the segment
            // "microsoft.graph.bin2Hex".
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.bin2Hex"), new Microsoft.OData.Client.BodyOperationParameter("number", number), new Microsoft.OData.Client.BodyOperationParameter("places", places));
        }
        
        /// <summary>
        /// Bin2Oct matches Bin2Hex exactly apart from the action name, so the two can be swapped at
        /// a call site without any compile error.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("bin2Oct")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Bin2Oct(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json number, Sage.O365Management.Classes.OData.Json places)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The appended segment is "microsoft.graph.bin2Oct", with number and places in the
            // body.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.bin2Oct"), new Microsoft.OData.Client.BodyOperationParameter("number", number), new Microsoft.OData.Client.BodyOperationParameter("places", places));
        }
        
        /// <summary>
        /// Binom_Dist takes numberS, trials, probabilityS and cumulative, in that order. The
        /// trailing capital S is part of the body names "numberS" and "probabilityS".
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("binom_Dist")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Binom_Dist(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json numberS, Sage.O365Management.Classes.OData.Json trials, Sage.O365Management.Classes.OData.Json probabilityS, Sage.O365Management.Classes.OData.Json cumulative)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Four body properties are added in argument order, and the segment is
            // "microsoft.graph.binom_Dist".
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.binom_Dist"), new Microsoft.OData.Client.BodyOperationParameter("numberS", numberS), new Microsoft.OData.Client.BodyOperationParameter("trials", trials), new Microsoft.OData.Client.BodyOperationParameter("probabilityS", probabilityS), new Microsoft.OData.Client.BodyOperationParameter("cumulative", cumulative));
        }
        
        /// <summary>
        /// Binom_Dist_Range takes trials, probabilityS, numberS and numberS2. Here numberS is
        /// third, while Binom_Dist puts it first, so positional calls cannot be copied between the
        /// two methods unchanged.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("binom_Dist_Range")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Binom_Dist_Range(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json trials, Sage.O365Management.Classes.OData.Json probabilityS, Sage.O365Management.Classes.OData.Json numberS, Sage.O365Management.Classes.OData.Json numberS2)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The body carries "trials", "probabilityS", "numberS" and "numberS2" in that order to
            // the segment "microsoft.graph.binom_Dist_Range".
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.binom_Dist_Range"), new Microsoft.OData.Client.BodyOperationParameter("trials", trials), new Microsoft.OData.Client.BodyOperationParameter("probabilityS", probabilityS), new Microsoft.OData.Client.BodyOperationParameter("numberS", numberS), new Microsoft.OData.Client.BodyOperationParameter("numberS2", numberS2));
        }
        
        /// <summary>
        /// Binom_Inv takes trials, probabilityS and alpha. The body name "alpha" is the same string
        /// that Beta_Dist and Beta_Inv use.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("binom_Inv")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Binom_Inv(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json trials, Sage.O365Management.Classes.OData.Json probabilityS, Sage.O365Management.Classes.OData.Json alpha)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Three body properties are sent, in argument order, to the segment
            // "microsoft.graph.binom_Inv".
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.binom_Inv"), new Microsoft.OData.Client.BodyOperationParameter("trials", trials), new Microsoft.OData.Client.BodyOperationParameter("probabilityS", probabilityS), new Microsoft.OData.Client.BodyOperationParameter("alpha", alpha));
        }
        
        /// <summary>
        /// Bitand, Bitor and Bitxor share the signature (source, number1, number2) and the body
        /// names "number1" and "number2". Only the action name tells them apart.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("bitand")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Bitand(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json number1, Sage.O365Management.Classes.OData.Json number2)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // With a .../functions source, the URI becomes .../functions/microsoft.graph.bitand,
            // and the body carries number1 then number2.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.bitand"), new Microsoft.OData.Client.BodyOperationParameter("number1", number1), new Microsoft.OData.Client.BodyOperationParameter("number2", number2));
        }
        
        /// <summary>
        /// Bitlshift and Bitrshift both take number and shiftAmount. The single letter l or r in
        /// the action name is the only thing that separates them.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("bitlshift")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Bitlshift(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json number, Sage.O365Management.Classes.OData.Json shiftAmount)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The segment is "microsoft.graph.bitlshift", and the body properties are "number"
            // then "shiftAmount".
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.bitlshift"), new Microsoft.OData.Client.BodyOperationParameter("number", number), new Microsoft.OData.Client.BodyOperationParameter("shiftAmount", shiftAmount));
        }
        
        /// <summary>
        /// Bitor has the same two-parameter layout as Bitand and Bitxor. An edit to its segment
        /// string alone would still compile and would send the call elsewhere.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("bitor")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Bitor(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json number1, Sage.O365Management.Classes.OData.Json number2)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The request path ends in /microsoft.graph.bitor, with number1 and number2 in the
            // body.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.bitor"), new Microsoft.OData.Client.BodyOperationParameter("number1", number1), new Microsoft.OData.Client.BodyOperationParameter("number2", number2));
        }
        
        /// <summary>
        /// Bitrshift mirrors Bitlshift in its argument names and order. Neither method checks the
        /// sign or size of shiftAmount before sending it.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("bitrshift")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Bitrshift(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json number, Sage.O365Management.Classes.OData.Json shiftAmount)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The segment "microsoft.graph.bitrshift" is appended, and number and shiftAmount
            // follow in the body.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.bitrshift"), new Microsoft.OData.Client.BodyOperationParameter("number", number), new Microsoft.OData.Client.BodyOperationParameter("shiftAmount", shiftAmount));
        }
        
        /// <summary>
        /// Bitxor completes the three-method group with number1 and number2, which are sent exactly
        /// as they are passed.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("bitxor")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Bitxor(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json number1, Sage.O365Management.Classes.OData.Json number2)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // With a .../functions source, the request targets
            // .../functions/microsoft.graph.bitxor.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.bitxor"), new Microsoft.OData.Client.BodyOperationParameter("number1", number1), new Microsoft.OData.Client.BodyOperationParameter("number2", number2));
        }
        
        /// <summary>
        /// Ceiling_Math takes number, significance and mode. Ceiling_Precise takes the first two of
        /// these under the same body names.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("ceiling_Math")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Ceiling_Math(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json number, Sage.O365Management.Classes.OData.Json significance, Sage.O365Management.Classes.OData.Json mode)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Three body properties, "number", "significance" and "mode", go to the segment
            // "microsoft.graph.ceiling_Math".
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.ceiling_Math"), new Microsoft.OData.Client.BodyOperationParameter("number", number), new Microsoft.OData.Client.BodyOperationParameter("significance", significance), new Microsoft.OData.Client.BodyOperationParameter("mode", mode));
        }
        
        /// <summary>
        /// Ceiling_Precise has no mode argument, so its body holds only number and significance.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("ceiling_Precise")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Ceiling_Precise(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json number, Sage.O365Management.Classes.OData.Json significance)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The appended segment is "microsoft.graph.ceiling_Precise", with two body properties.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.ceiling_Precise"), new Microsoft.OData.Client.BodyOperationParameter("number", number), new Microsoft.OData.Client.BodyOperationParameter("significance", significance));
        }
        
        /// <summary>
        /// The C# name Char differs from the keyword char only by case, and OriginalNameAttribute
        /// supplies the lower-case "char" the service expects. The file qualifies every type by
        /// namespace, so this method name does not clash with System.Char in any signature.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("char")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult> Char(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctions> source, Sage.O365Management.Classes.OData.Json number)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // With a .../functions source, the URI becomes .../functions/microsoft.graph.char, and
            // the body holds a single number property.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.char"), new Microsoft.OData.Client.BodyOperationParameter("number", number));
        }
    }
}

/*
 * Builds Microsoft Graph workbook function calls, from error_Type through hyperlink, as chainable
 * OData client queries over a single WorkbookFunctions resource. Each extension method first
 * checks that the incoming query can still take another segment, and throws NotSupportedException
 * if it cannot. It then appends the qualified function name to the source query's request URI:
 * "microsoft.graph." followed by the name in OriginalName. It wraps that URI, the source's context
 * and one named body parameter per Json argument in a DataServiceActionQuerySingle typed to
 * WorkbookFunctionResult. Nothing is sent here; the caller runs the returned query later through
 * the shared context.
 */
using System;
using System.Linq.Expressions;
using Microsoft.OData.Client;
namespace Sage.O365Management.Classes.OData {
        /// <summary>
        /// Extension methods for workbook functions.
        /// </summary>
        public  static partial class ExtensionMethods {

            /// <summary>
            /// Invokes the error_Type function.
            /// </summary>
            [OriginalName("error_Type")]
            public static DataServiceActionQuerySingle<WorkbookFunctionResult> Error_Type(this DataServiceQuerySingle<WorkbookFunctions> source, Json errorVal)  {
                // The composability check runs before any URI is built, so a source that reports
                // it cannot be extended never gets a segment appended. A null source fails at this
                // property read with a NullReferenceException, because an extension method does
                // not guard its receiver.
                if (!(source.IsComposable))
                {
                    // The throw comes before construction, so no action query exists for a
                    // rejected source. Nothing has been appended, so a caller that catches this
                    // can still use the source query as it was.
                    throw new NotSupportedException("The previous function is not composable.");
                }
                // If source addresses a functions resource, the action URI gains the segment
                // microsoft.graph.error_Type. The string given to BodyOperationParameter, here
                // "errorVal", is the key written into the request body. Renaming the C# parameter
                // therefore leaves the payload unchanged, while editing the string changes what
                // the service receives.
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.error_Type"), new BodyOperationParameter("errorVal", errorVal));
            }
            /// <summary>
            /// Invokes the even function.
            /// </summary>
            [OriginalName("even")]
            public static DataServiceActionQuerySingle<WorkbookFunctionResult> Even(this DataServiceQuerySingle<WorkbookFunctions> source, Json number)
            {
                // Each method in this class repeats this same guard inline instead of sharing a
                // helper, so a change to the composability rule has to be made in every method
                // separately.
                if (!(source.IsComposable))
                {
                    throw new NotSupportedException("The previous function is not composable.");
                }
                // The segment keeps the service's lowercase "even" from OriginalName, while the C#
                // method is Even. The segment text must match the service's spelling and casing
                // exactly, or the request will target a different name.
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.even"), new BodyOperationParameter("number", number));
            }

            /// <summary>
            /// Invokes the exact function.
            /// </summary>
            [OriginalName("exact")]
            public static DataServiceActionQuerySingle<WorkbookFunctionResult> Exact(this DataServiceQuerySingle<WorkbookFunctions> source, Json text1, Json text2)
            {
                if (!(source.IsComposable))
                {
                    throw new NotSupportedException("The previous function is not composable.");
                }
                // Both text1 and text2 are always attached, in that order, as separate body
                // parameters. The method does not inspect either value, so any checking of their
                // contents is left to the service.
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.exact"), new BodyOperationParameter("text1", text1), new BodyOperationParameter("text2", text2));
            }

            /// <summary>
            /// Invokes the exp function.
            /// </summary>
            [OriginalName("exp")]
            public static DataServiceActionQuerySingle<WorkbookFunctionResult> Exp(this DataServiceQuerySingle<WorkbookFunctions> source, Json number)
            {
                if (!(source.IsComposable))
                {
                    throw new NotSupportedException("The previous function is not composable.");
                }
                // Exp carries one body key, "number", the same key used by Even, Fact, FactDouble
                // and Hex2Dec. Only the appended segment tells these calls apart.
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.exp"), new BodyOperationParameter("number", number));
            }

            /// <summary>
            /// Invokes the expon_Dist function.
            /// </summary>
            [OriginalName("expon_Dist")]
            public static DataServiceActionQuerySingle<WorkbookFunctionResult> Expon_Dist(this DataServiceQuerySingle<WorkbookFunctions> source, Json x, Json lambda, Json cumulative)
            {
                if (!(source.IsComposable))
                {
                    throw new NotSupportedException("The previous function is not composable.");
                }
                // All three values travel as Json, including cumulative. A caller must wrap a flag
                // as Json before passing it, and the method adds no conversion or default.
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.expon_Dist"), new BodyOperationParameter("x", x), new BodyOperationParameter("lambda", lambda), new BodyOperationParameter("cumulative", cumulative));
            }

            /// <summary>
            /// Invokes the fvschedule function.
            /// </summary>
            [OriginalName("fvschedule")]
            public static DataServiceActionQuerySingle<WorkbookFunctionResult> Fvschedule(this DataServiceQuerySingle<WorkbookFunctions> source, Json principal, Json schedule)
            {
                if (!(source.IsComposable))
                {
                    throw new NotSupportedException("The previous function is not composable.");
                }
                // schedule is passed as one Json value, just like principal. The method neither
                // looks inside it nor splits it into several parameters, so whatever shape the
                // caller builds goes into the body unchanged.
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.fvschedule"), new BodyOperationParameter("principal", principal), new BodyOperationParameter("schedule", schedule));
            }
            /// <summary>
            /// Invokes the f_Dist function.
            /// </summary>
            [OriginalName("f_Dist")]
            public static DataServiceActionQuerySingle<WorkbookFunctionResult> F_Dist(this DataServiceQuerySingle<WorkbookFunctions> source, Json x, Json degFreedom1, Json degFreedom2, Json cumulative)
            {
                if (!(source.IsComposable))
                {
                    throw new NotSupportedException("The previous function is not composable.");
                }
                // F_Dist sends four keys: x, degFreedom1, degFreedom2 and cumulative. Because the
                // keys are plain strings, a typo such as a wrong digit suffix would still compile
                // and only surface when the service reads the body.
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.f_Dist"), new BodyOperationParameter("x", x), new BodyOperationParameter("degFreedom1", degFreedom1), new BodyOperationParameter("degFreedom2", degFreedom2), new BodyOperationParameter("cumulative", cumulative));
            }

            /// <summary>
            /// Invokes the f_Dist_RT function.
            /// </summary>
            [OriginalName("f_Dist_RT")]
            public static DataServiceActionQuerySingle<WorkbookFunctionResult> F_Dist_RT(this DataServiceQuerySingle<WorkbookFunctions> source, Json x, Json degFreedom1, Json degFreedom2)
            {
                if (!(source.IsComposable))
                {
                    throw new NotSupportedException("The previous function is not composable.");
                }
                // F_Dist_RT differs from F_Dist only by dropping cumulative and by its segment
                // name. If the segment string were copied unchanged from F_Dist, the request would
                // silently target the other function with one parameter fewer.
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.f_Dist_RT"), new BodyOperationParameter("x", x), new BodyOperationParameter("degFreedom1", degFreedom1), new BodyOperationParameter("degFreedom2", degFreedom2));
            }

            /// <summary>
            /// Invokes the f_Inv function.
            /// </summary>
            [OriginalName("f_Inv")]
            public static DataServiceActionQuerySingle<WorkbookFunctionResult> F_Inv(this DataServiceQuerySingle<WorkbookFunctions> source, Json probability, Json degFreedom1, Json degFreedom2)
            {
                if (!(source.IsComposable))
                {
                    throw new NotSupportedException("The previous function is not composable.");
                }
                // F_Inv takes probability in place of x but shares the degFreedom1 and degFreedom2
                // keys with the F_Dist calls. The three body parameters are attached in argument
                // order.
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.f_Inv"), new BodyOperationParameter("probability", probability), new BodyOperationParameter("degFreedom1", degFreedom1), new BodyOperationParameter("degFreedom2", degFreedom2));
            }

            /// <summary>
            /// Invokes the f_Inv_RT function.
            /// </summary>
            [OriginalName("f_Inv_RT")]
            public static DataServiceActionQuerySingle<WorkbookFunctionResult> F_Inv_RT(this DataServiceQuerySingle<WorkbookFunctions> source, Json probability, Json degFreedom1, Json degFreedom2)
            {
                if (!(source.IsComposable))
                {
                    throw new NotSupportedException("The previous function is not composable.");
                }
                // F_Inv and F_Inv_RT build identical bodies; only the "_RT" suffix in the appended
                // segment selects the other service function.
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.f_Inv_RT"), new BodyOperationParameter("probability", probability), new BodyOperationParameter("degFreedom1", degFreedom1), new BodyOperationParameter("degFreedom2", degFreedom2));
            }

            /// <summary>
            /// Invokes the fact function.
            /// </summary>
            [OriginalName("fact")]
            public static DataServiceActionQuerySingle<WorkbookFunctionResult> Fact(this DataServiceQuerySingle<WorkbookFunctions> source, Json number)
            {
                if (!(source.IsComposable))
                {
                    throw new NotSupportedException("The previous function is not composable.");
                }
                // Fact appends microsoft.graph.fact with one "number" key. The result is typed
                // WorkbookFunctionResult like every other method here, so the caller has to read
                // the returned value from that result type.
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.fact"), new BodyOperationParameter("number", number));
            }

            /// <summary>
            /// Invokes the factDouble function.
            /// </summary>
            [OriginalName("factDouble")]
            public static DataServiceActionQuerySingle<WorkbookFunctionResult> FactDouble(this DataServiceQuerySingle<WorkbookFunctions> source, Json number)
            {
                if (!(source.IsComposable))
                {
                    throw new NotSupportedException("The previous function is not composable.");
                }
                // FactDouble is a separate segment ("factDouble", camel-cased as in OriginalName)
                // with the same single "number" body key as Fact.
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.factDouble"), new BodyOperationParameter("number", number));
            }
            
            /// <summary>
            /// Invokes the false function.
            /// </summary>
            [OriginalName("false")]
            public static DataServiceActionQuerySingle<WorkbookFunctionResult> False(this DataServiceQuerySingle<WorkbookFunctions> source)
            {
                // Even with no arguments to send, the composability check still applies, so False
                // cannot be appended to a source that refuses further segments.
                if (!(source.IsComposable))
                {
                    throw new NotSupportedException("The previous function is not composable.");
                }
                // No BodyOperationParameter is passed, so the params array is empty and the action
                // carries no named values. This is the only method in this class built without
                // any.
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.false"));
            }
            
            /// <summary>
            /// Invokes the find function.
            /// </summary>
            [OriginalName("find")]
            public static DataServiceActionQuerySingle<WorkbookFunctionResult> Find(this DataServiceQuerySingle<WorkbookFunctions> source, Json findText, Json withinText, Json startNum)
            {
                if (!(source.IsComposable))
                {
                    throw new NotSupportedException("The previous function is not composable.");
                }
                // Find sends findText, withinText and startNum. startNum is never optional or
                // defaulted here, so a caller that wants the service's default still has to supply
                // a Json value for it.
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.find"), new BodyOperationParameter("findText", findText), new BodyOperationParameter("withinText", withinText), new BodyOperationParameter("startNum", startNum));
            }

            /// <summary>
            /// Invokes the findB function.
            /// </summary>
            [OriginalName("findB")]
            public static DataServiceActionQuerySingle<WorkbookFunctionResult> FindB(this DataServiceQuerySingle<WorkbookFunctions> source, Json findText, Json withinText, Json startNum)
            {
                if (!(source.IsComposable))
                {
                    throw new NotSupportedException("The previous function is not composable.");
                }
                // FindB has exactly the same three keys as Find; only the "findB" segment
                // distinguishes the two requests.
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.findB"), new BodyOperationParameter("findText", findText), new BodyOperationParameter("withinText", withinText), new BodyOperationParameter("startNum", startNum));
            }

            /// <summary>
            /// Invokes the fisher function.
            /// </summary>
            [OriginalName("fisher")]
            public static DataServiceActionQuerySingle<WorkbookFunctionResult> Fisher(this DataServiceQuerySingle<WorkbookFunctions> source, Json x)
            {
                if (!(source.IsComposable))
                {
                    throw new NotSupportedException("The previous function is not composable.");
                }
                // Fisher sends a single key named "x".
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.fisher"), new BodyOperationParameter("x", x));
            }

            /// <summary>
            /// Invokes the fisherInv function.
            /// </summary>
            [OriginalName("fisherInv")]
            public static DataServiceActionQuerySingle<WorkbookFunctionResult> FisherInv(this DataServiceQuerySingle<WorkbookFunctions> source, Json y)
            {
                if (!(source.IsComposable))
                {
                    throw new NotSupportedException("The previous function is not composable.");
                }
                // FisherInv names its single key "y", not "x" as in Fisher, so swapping the key
                // strings between these two methods would break both calls.
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.fisherInv"), new BodyOperationParameter("y", y));
            }
            
            /// <summary>
            /// Invokes the fixed function.
            /// </summary>
            [OriginalName("fixed")]
            public static DataServiceActionQuerySingle<WorkbookFunctionResult> Fixed(this DataServiceQuerySingle<WorkbookFunctions> source, Json number, Json decimals, Json noCommas)
            {
                if (!(source.IsComposable))
                {
                    throw new NotSupportedException("The previous function is not composable.");
                }
                // Fixed attaches number, decimals and noCommas in that order; noCommas is passed
                // through as Json, like every other argument.
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.fixed"), new BodyOperationParameter("number", number), new BodyOperationParameter("decimals", decimals), new BodyOperationParameter("noCommas", noCommas));
            }

            /// <summary>
            /// Invokes the floor_Math function.
            /// </summary>
            [OriginalName("floor_Math")]
            public static DataServiceActionQuerySingle<WorkbookFunctionResult> Floor_Math(this DataServiceQuerySingle<WorkbookFunctions> source, Json number, Json significance, Json mode)
            {
                if (!(source.IsComposable))
                {
                    throw new NotSupportedException("The previous function is not composable.");
                }
                // Floor_Math sends a third key, "mode", in addition to the number and significance
                // keys that Floor_Precise uses.
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.floor_Math"), new BodyOperationParameter("number", number), new BodyOperationParameter("significance", significance), new BodyOperationParameter("mode", mode));
            }

            /// <summary>
            /// Invokes the floor_Precise function.
            /// </summary>
            [OriginalName("floor_Precise")]
            public static DataServiceActionQuerySingle<WorkbookFunctionResult> Floor_Precise(this DataServiceQuerySingle<WorkbookFunctions> source, Json number, Json significance)
            {
                if (!(source.IsComposable))
                {
                    throw new NotSupportedException("The previous function is not composable.");
                }
                // Floor_Precise has only number and significance, so it is not a copy of
                // Floor_Math with the segment renamed; its body is one key shorter.
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.floor_Precise"), new BodyOperationParameter("number", number), new BodyOperationParameter("significance", significance));
            }
            
            /// <summary>
            /// Invokes the fv function.
            /// </summary>
            [OriginalName("fv")]
            public static DataServiceActionQuerySingle<WorkbookFunctionResult> Fv(this DataServiceQuerySingle<WorkbookFunctions> source, Json rate, Json nper, Json pmt, Json pv, Json type)
            {
                if (!(source.IsComposable))
                {
                    throw new NotSupportedException("The previous function is not composable.");
                }
                // Fv attaches five keys in order: rate, nper, pmt, pv, type. Here "type" is only a
                // body key string and has nothing to do with any C# type.
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.fv"), new BodyOperationParameter("rate", rate), new BodyOperationParameter("nper", nper), new BodyOperationParameter("pmt", pmt), new BodyOperationParameter("pv", pv), new BodyOperationParameter("type", type));
            }

            /// <summary>
            /// Invokes the gamma function.
            /// </summary>
            [OriginalName("gamma")]
            public static DataServiceActionQuerySingle<WorkbookFunctionResult> Gamma(this DataServiceQuerySingle<WorkbookFunctions> source, Json x)
            {
                if (!(source.IsComposable))
                {
                    throw new NotSupportedException("The previous function is not composable.");
                }
                // Gamma, GammaLn and GammaLn_Precise all send one key "x"; the segment text alone
                // selects among them.
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.gamma"), new BodyOperationParameter("x", x));
            }

            /// <summary>
            /// Invokes the gammaLn function.
            /// </summary>
            [OriginalName("gammaLn")]
            public static DataServiceActionQuerySingle<WorkbookFunctionResult> GammaLn(this DataServiceQuerySingle<WorkbookFunctions> source, Json x)
            {
                if (!(source.IsComposable))
                {
                    throw new NotSupportedException("The previous function is not composable.");
                }
                // GammaLn appends microsoft.graph.gammaLn; the camel case in the segment comes
                // straight from OriginalName.
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.gammaLn"), new BodyOperationParameter("x", x));
            }

            /// <summary>
            /// Invokes the gammaLn_Precise function.
            /// </summary>
            [OriginalName("gammaLn_Precise")]
            public static DataServiceActionQuerySingle<WorkbookFunctionResult> GammaLn_Precise(this DataServiceQuerySingle<WorkbookFunctions> source, Json x)
            {
                if (!(source.IsComposable))
                {
                    throw new NotSupportedException("The previous function is not composable.");
                }
                // GammaLn_Precise keeps the underscore in its segment, matching the service name
                // rather than a C# naming style.
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.gammaLn_Precise"), new BodyOperationParameter("x", x));
            }

            /// <summary>
            /// Invokes the gamma_Dist function.
            /// </summary>
            [OriginalName("gamma_Dist")]
            public static DataServiceActionQuerySingle<WorkbookFunctionResult> Gamma_Dist(this DataServiceQuerySingle<WorkbookFunctions> source, Json x, Json alpha, Json beta, Json cumulative)
            {
                if (!(source.IsComposable))
                {
                    throw new NotSupportedException("The previous function is not composable.");
                }
                // Gamma_Dist sends x, alpha, beta and cumulative, which is four keys to
                // Gamma_Inv's three.
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.gamma_Dist"), new BodyOperationParameter("x", x), new BodyOperationParameter("alpha", alpha), new BodyOperationParameter("beta", beta), new BodyOperationParameter("cumulative", cumulative));
            }

            /// <summary>
            /// Invokes the gamma_Inv function.
            /// </summary>
            [OriginalName("gamma_Inv")]
            public static DataServiceActionQuerySingle<WorkbookFunctionResult> Gamma_Inv(this DataServiceQuerySingle<WorkbookFunctions> source, Json probability, Json alpha, Json beta)
            {
                if (!(source.IsComposable))
                {
                    throw new NotSupportedException("The previous function is not composable.");
                }
                // Gamma_Inv replaces x with probability and has no cumulative key, but reuses
                // alpha and beta.
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.gamma_Inv"), new BodyOperationParameter("probability", probability), new BodyOperationParameter("alpha", alpha), new BodyOperationParameter("beta", beta));
            }

            /// <summary>
            /// Invokes the gauss function.
            /// </summary>
            [OriginalName("gauss")]
            public static DataServiceActionQuerySingle<WorkbookFunctionResult> Gauss(this DataServiceQuerySingle<WorkbookFunctions> source, Json x)
            {
                if (!(source.IsComposable))
                {
                    throw new NotSupportedException("The previous function is not composable.");
                }
                // Gauss sends one key, "x", and appends microsoft.graph.gauss.
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.gauss"), new BodyOperationParameter("x", x));
            }

            /// <summary>
            /// Invokes the gcd function.
            /// </summary>
            [OriginalName("gcd")]
            public static DataServiceActionQuerySingle<WorkbookFunctionResult> Gcd(this DataServiceQuerySingle<WorkbookFunctions> source, Json values)
            {
                if (!(source.IsComposable))
                {
                    throw new NotSupportedException("The previous function is not composable.");
                }
                // Gcd receives all its inputs through one Json argument sent under the single key
                // "values". The method never splits them into separate parameters, so how many
                // values go in is decided entirely by the caller's Json.
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.gcd"), new BodyOperationParameter("values", values));
            }

            /// <summary>
            /// Invokes the geStep function.
            /// </summary>
            [OriginalName("geStep")]
            public static DataServiceActionQuerySingle<WorkbookFunctionResult> GeStep(this DataServiceQuerySingle<WorkbookFunctions> source, Json number, Json step)
            {
                if (!(source.IsComposable))
                {
                    throw new NotSupportedException("The previous function is not composable.");
                }
                // GeStep attaches number and then step; both keys are lowercase strings that must
                // match the service's names.
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.geStep"), new BodyOperationParameter("number", number), new BodyOperationParameter("step", step));
            }

            /// <summary>
            /// Invokes the geoMean function.
            /// </summary>
            [OriginalName("geoMean")]
            public static DataServiceActionQuerySingle<WorkbookFunctionResult> GeoMean(this DataServiceQuerySingle<WorkbookFunctions> source, Json values)
            {
                if (!(source.IsComposable))
                {
                    throw new NotSupportedException("The previous function is not composable.");
                }
                // GeoMean uses the same single "values" key as Gcd and HarMean.
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.geoMean"), new BodyOperationParameter("values", values));
            }
            
            /// <summary>
            /// Invokes the hlookup function.
            /// </summary>
            [OriginalName("hlookup")]
            public static DataServiceActionQuerySingle<WorkbookFunctionResult> Hlookup(this DataServiceQuerySingle<WorkbookFunctions> source, Json lookupValue, Json tableArray, Json rowIndexNum, Json rangeLookup)
            {
                if (!(source.IsComposable))
                {
                    throw new NotSupportedException("The previous function is not composable.");
                }
                // Hlookup attaches four keys: lookupValue, tableArray, rowIndexNum and
                // rangeLookup. tableArray travels as one Json value like the scalar arguments, so
                // the method gives no special handling to range-like input.
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.hlookup"), new BodyOperationParameter("lookupValue", lookupValue), new BodyOperationParameter("tableArray", tableArray), new BodyOperationParameter("rowIndexNum", rowIndexNum), new BodyOperationParameter("rangeLookup", rangeLookup));
            }

            /// <summary>
            /// Invokes the harMean function.
            /// </summary>
            [OriginalName("harMean")]
            public static DataServiceActionQuerySingle<WorkbookFunctionResult> HarMean(this DataServiceQuerySingle<WorkbookFunctions> source, Json values)
            {
                if (!(source.IsComposable))
                {
                    throw new NotSupportedException("The previous function is not composable.");
                }
                // HarMean's body is shaped like GeoMean's, a single "values" key; only the harMean
                // segment differs.
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.harMean"), new BodyOperationParameter("values", values));
            }

            /// <summary>
            /// Invokes the hex2Bin function.
            /// </summary>
            [OriginalName("hex2Bin")]
            public static DataServiceActionQuerySingle<WorkbookFunctionResult> Hex2Bin(this DataServiceQuerySingle<WorkbookFunctions> source, Json number, Json places)
            {
                if (!(source.IsComposable))
                {
                    throw new NotSupportedException("The previous function is not composable.");
                }
                // Hex2Bin sends number and places. Hex2Oct builds an identical body, so the
                // segment is the only difference between them.
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.hex2Bin"), new BodyOperationParameter("number", number), new BodyOperationParameter("places", places));
            }

            /// <summary>
            /// Invokes the hex2Dec function.
            /// </summary>
            [OriginalName("hex2Dec")]
            public static DataServiceActionQuerySingle<WorkbookFunctionResult> Hex2Dec(this DataServiceQuerySingle<WorkbookFunctions> source, Json number)
            {
                if (!(source.IsComposable))
                {
                    throw new NotSupportedException("The previous function is not composable.");
                }
                // Hex2Dec takes only "number" and no "places" key, unlike its two hex siblings.
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.hex2Dec"), new BodyOperationParameter("number", number));
            }

            /// <summary>
            /// Invokes the hex2Oct function.
            /// </summary>
            [OriginalName("hex2Oct")]
            public static DataServiceActionQuerySingle<WorkbookFunctionResult> Hex2Oct(this DataServiceQuerySingle<WorkbookFunctions> source, Json number, Json places)
            {
                if (!(source.IsComposable))
                {
                    throw new NotSupportedException("The previous function is not composable.");
                }
                // Hex2Oct attaches number and places in the same order as Hex2Bin.
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.hex2Oct"), new BodyOperationParameter("number", number), new BodyOperationParameter("places", places));
            }
            
            /// <summary>
            /// Invokes the hour function.
            /// </summary>
            [OriginalName("hour")]
            public static DataServiceActionQuerySingle<WorkbookFunctionResult> Hour(this DataServiceQuerySingle<WorkbookFunctions> source, Json serialNumber)
            {
                if (!(source.IsComposable))
                {
                    throw new NotSupportedException("The previous function is not composable.");
                }
                // Hour sends one key, "serialNumber", and does not convert the value in any way
                // before adding it to the body.
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.hour"), new BodyOperationParameter("serialNumber", serialNumber));
            }

            /// <summary>
            /// Invokes the hypGeom_Dist function.
            /// </summary>
            [OriginalName("hypGeom_Dist")]
            public static DataServiceActionQuerySingle<WorkbookFunctionResult> HypGeom_Dist(this DataServiceQuerySingle<WorkbookFunctions> source, Json sampleS, Json numberSample, Json populationS, Json numberPop, Json cumulative)
            {
                if (!(source.IsComposable))
                {
                    throw new NotSupportedException("The previous function is not composable.");
                }
                // HypGeom_Dist carries five keys: sampleS, numberSample, populationS, numberPop
                // and cumulative. That ties Fv for the largest body built in this class, and the
                // keys are attached in exactly this order.
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.hypGeom_Dist"), new BodyOperationParameter("sampleS", sampleS), new BodyOperationParameter("numberSample", numberSample), new BodyOperationParameter("populationS", populationS), new BodyOperationParameter("numberPop", numberPop), new BodyOperationParameter("cumulative", cumulative));
            }
            
            /// <summary>
            /// Invokes the hyperlink function.
            /// </summary>
            [OriginalName("hyperlink")]
            public static DataServiceActionQuerySingle<WorkbookFunctionResult> Hyperlink(this DataServiceQuerySingle<WorkbookFunctions> source, Json linkLocation, Json friendlyName)
            {
                // The guard behaves exactly as in every other method here, so calling Hyperlink on
                // a source that cannot take another segment throws before any URI is built.
                if (!(source.IsComposable))
                {
                    throw new NotSupportedException("The previous function is not composable.");
                }
                // Hyperlink sends linkLocation and friendlyName as two separate body keys. The
                // returned action query still has to be executed by the caller before the service
                // computes anything.
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.hyperlink"), new BodyOperationParameter("linkLocation", linkLocation), new BodyOperationParameter("friendlyName", friendlyName));
            }
        }
}

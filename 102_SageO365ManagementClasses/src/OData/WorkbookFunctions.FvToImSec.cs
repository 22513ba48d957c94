/*
 * Builds one OData action request for each of a set of spreadsheet functions, from fv through
 * imSec, each bound to this WorkbookFunctions entity. Every method follows the same sequence. It
 * looks up the entity's descriptor in the context's entity tracker and fails if the entity is not
 * tracked. It then forms the action URL from the descriptor's edit link plus a "microsoft.graph."
 * segment and wraps each Json argument as a named body parameter. The returned
 * DataServiceActionQuerySingle only describes the call: the request goes out, and a
 * WorkbookFunctionResult comes back, when the caller executes it. The entity must therefore be
 * tracked by its context before any method here is called.
 */
namespace Sage.O365Management.Classes.OData
{
    using System;
    using Microsoft.OData.Client;

    public partial class WorkbookFunctions : Entity
    {
        /// <summary>
        /// OriginalName ties the C# name Fv to the service name fv. The URL segment and the body
        /// parameter names are the string literals below, so renaming the method or its C#
        /// parameters changes nothing on the wire, while editing the literals does.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("fv")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Fv(Json rate, Json nper, Json pmt, Json pv, Json type)
        {
            // The tracker has descriptors only for entities attached to or materialized by this
            // context, so a WorkbookFunctions created with new and never attached yields null
            // here. If Context itself is null, this line throws NullReferenceException before the
            // check is reached.
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            // Without this check, the next statement would dereference a null descriptor; checking
            // here turns that into an explicit failure with a message.
            if (entityDescriptor == null)
            {
                // This is a plain System.Exception, so callers can tell this case apart only by
                // its message text.
                throw new System.Exception("cannot find entity");
            }
            // Example: an edit link of "workbook/functions/" trims to "workbook/functions" and
            // becomes "workbook/functions/microsoft.graph.fv". Without Trim, the trailing slash
            // would produce a double slash. The five body parameters are added in the order rate,
            // nper, pmt, pv, type.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.fv", new Microsoft.OData.Client.BodyOperationParameter("rate", rate), new Microsoft.OData.Client.BodyOperationParameter("nper", nper), new Microsoft.OData.Client.BodyOperationParameter("pmt", pmt), new Microsoft.OData.Client.BodyOperationParameter("pv", pv), new Microsoft.OData.Client.BodyOperationParameter("type", type));
        }

        /// <summary>
        /// This is the single-argument form: only "x" goes into the body, and the action segment is
        /// microsoft.graph.gamma. The descriptor lookup and failure path match Fv.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("gamma")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Gamma(Json x)
        {
            // The descriptor is looked up on each call rather than cached, so each call reflects
            // whether the entity is tracked at that moment.
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null)
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.gamma", new Microsoft.OData.Client.BodyOperationParameter("x", x));
        }

        /// <summary>
        /// Differs from Gamma only in the segment microsoft.graph.gammaLn. The argument is again
        /// named "x", and the caller's Json object is handed to BodyOperationParameter with no
        /// local conversion.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("gammaLn")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> GammaLn(Json x)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null)
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.gammaLn", new Microsoft.OData.Client.BodyOperationParameter("x", x));
        }

        /// <summary>
        /// The underscore in gammaLn_Precise is part of the service name and is kept in the URL,
        /// giving the segment microsoft.graph.gammaLn_Precise.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("gammaLn_Precise")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> GammaLn_Precise(Json x)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null)
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.gammaLn_Precise", new Microsoft.OData.Client.BodyOperationParameter("x", x));
        }

        /// <summary>
        /// Sends four body parameters in this order: x, alpha, beta, cumulative. Cumulative is a
        /// Json like the others, so no boolean type is enforced on the client side.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("gamma_Dist")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Gamma_Dist(Json x, Json alpha, Json beta, Json cumulative)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null)
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.gamma_Dist", new Microsoft.OData.Client.BodyOperationParameter("x", x), new Microsoft.OData.Client.BodyOperationParameter("alpha", alpha), new Microsoft.OData.Client.BodyOperationParameter("beta", beta), new Microsoft.OData.Client.BodyOperationParameter("cumulative", cumulative));
        }

        /// <summary>
        /// Takes probability in place of x. The three parameters probability, alpha and beta are
        /// wrapped in the order shown and sent to microsoft.graph.gamma_Inv.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("gamma_Inv")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Gamma_Inv(Json probability, Json alpha, Json beta)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null)
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.gamma_Inv", new Microsoft.OData.Client.BodyOperationParameter("probability", probability), new Microsoft.OData.Client.BodyOperationParameter("alpha", alpha), new Microsoft.OData.Client.BodyOperationParameter("beta", beta));
        }

        /// <summary>
        /// No local range check is made on x. Any input is judged only by the service, when the
        /// query runs.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("gauss")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Gauss(Json x)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null)
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.gauss", new Microsoft.OData.Client.BodyOperationParameter("x", x));
        }

        /// <summary>
        /// All inputs travel in a single Json under the name "values", so the caller assembles them
        /// inside that one dictionary rather than passing several arguments.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("gcd")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Gcd(Json values)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null)
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.gcd", new Microsoft.OData.Client.BodyOperationParameter("values", values));
        }

        /// <summary>
        /// Number comes before step in the body. Both names must match the service's parameter
        /// names exactly, since they are sent as these literal strings.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("geStep")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> GeStep(Json number, Json step)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null)
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.geStep", new Microsoft.OData.Client.BodyOperationParameter("number", number), new Microsoft.OData.Client.BodyOperationParameter("step", step));
        }

        /// <summary>
        /// Has the same single "values" shape as Gcd. An empty or null Json is not rejected here
        /// and is left for the service to handle when the query executes.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("geoMean")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> GeoMean(Json values)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null)
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.geoMean", new Microsoft.OData.Client.BodyOperationParameter("values", values));
        }

        /// <summary>
        /// Carries four arguments: lookupValue, tableArray, rowIndexNum and rangeLookup. These
        /// camelCase literals are the wire names and must keep their exact casing.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("hlookup")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Hlookup(Json lookupValue, Json tableArray, Json rowIndexNum, Json rangeLookup)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null)
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.hlookup", new Microsoft.OData.Client.BodyOperationParameter("lookupValue", lookupValue), new Microsoft.OData.Client.BodyOperationParameter("tableArray", tableArray), new Microsoft.OData.Client.BodyOperationParameter("rowIndexNum", rowIndexNum), new Microsoft.OData.Client.BodyOperationParameter("rangeLookup", rangeLookup));
        }

        /// <summary>
        /// Takes one "values" Json, like Gcd and GeoMean. The result arrives as a
        /// WorkbookFunctionResult only after the returned query is executed.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("harMean")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> HarMean(Json values)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null)
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.harMean", new Microsoft.OData.Client.BodyOperationParameter("values", values));
        }

        /// <summary>
        /// Sends number and places. Places is always built as a body parameter, because there is no
        /// overload without it, so callers pass a Json for it even when they have no value.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("hex2Bin")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Hex2Bin(Json number, Json places)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null)
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.hex2Bin", new Microsoft.OData.Client.BodyOperationParameter("number", number), new Microsoft.OData.Client.BodyOperationParameter("places", places));
        }

        /// <summary>
        /// Unlike Hex2Bin and Hex2Oct, this action takes only number, so no places parameter is
        /// built.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("hex2Dec")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Hex2Dec(Json number)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null)
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.hex2Dec", new Microsoft.OData.Client.BodyOperationParameter("number", number));
        }

        /// <summary>
        /// Has the same two-parameter shape as Hex2Bin (number, then places) and differs only in
        /// the segment microsoft.graph.hex2Oct.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("hex2Oct")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Hex2Oct(Json number, Json places)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null)
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.hex2Oct", new Microsoft.OData.Client.BodyOperationParameter("number", number), new Microsoft.OData.Client.BodyOperationParameter("places", places));
        }

        /// <summary>
        /// The single argument is named serialNumber on the wire. No date conversion happens here;
        /// the caller's Json is sent as given.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("hour")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Hour(Json serialNumber)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null)
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.hour", new Microsoft.OData.Client.BodyOperationParameter("serialNumber", serialNumber));
        }

        /// <summary>
        /// Sends five body parameters in this order: sampleS, numberSample, populationS, numberPop,
        /// cumulative. The capital S in sampleS and populationS is part of the names sent.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("hypGeom_Dist")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> HypGeom_Dist(Json sampleS, Json numberSample, Json populationS, Json numberPop, Json cumulative)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null)
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.hypGeom_Dist", new Microsoft.OData.Client.BodyOperationParameter("sampleS", sampleS), new Microsoft.OData.Client.BodyOperationParameter("numberSample", numberSample), new Microsoft.OData.Client.BodyOperationParameter("populationS", populationS), new Microsoft.OData.Client.BodyOperationParameter("numberPop", numberPop), new Microsoft.OData.Client.BodyOperationParameter("cumulative", cumulative));
        }

        /// <summary>
        /// Packs linkLocation and friendlyName into the body for microsoft.graph.hyperlink. Nothing
        /// about the link is opened or validated locally.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("hyperlink")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Hyperlink(Json linkLocation, Json friendlyName)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null)
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.hyperlink", new Microsoft.OData.Client.BodyOperationParameter("linkLocation", linkLocation), new Microsoft.OData.Client.BodyOperationParameter("friendlyName", friendlyName));
        }

        /// <summary>
        /// As with gammaLn_Precise, the underscore stays in the segment
        /// microsoft.graph.iso_Ceiling. The two parameters are number, then significance.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("iso_Ceiling")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Iso_Ceiling(Json number, Json significance)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null)
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.iso_Ceiling", new Microsoft.OData.Client.BodyOperationParameter("number", number), new Microsoft.OData.Client.BodyOperationParameter("significance", significance));
        }

        /// <summary>
        /// The lowercase name "if" is a C# keyword, so the method is If and OriginalName supplies
        /// "if" for the segment microsoft.graph.if. All three of logicalTest, valueIfTrue and
        /// valueIfFalse are always sent; nothing is evaluated on the client.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("if")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> If(Json logicalTest, Json valueIfTrue, Json valueIfFalse)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null)
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.if", new Microsoft.OData.Client.BodyOperationParameter("logicalTest", logicalTest), new Microsoft.OData.Client.BodyOperationParameter("valueIfTrue", valueIfTrue), new Microsoft.OData.Client.BodyOperationParameter("valueIfFalse", valueIfFalse));
        }

        /// <summary>
        /// First of the actions prefixed "im" that take one argument named "inumber". Each differs
        /// only in its segment, here microsoft.graph.imAbs.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("imAbs")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> ImAbs(Json inumber)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null)
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.imAbs", new Microsoft.OData.Client.BodyOperationParameter("inumber", inumber));
        }

        /// <summary>
        /// Sends inumber to microsoft.graph.imArgument. A call made after the entity has been
        /// detached from its context finds no descriptor and throws the "cannot find entity"
        /// exception.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("imArgument")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> ImArgument(Json inumber)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null)
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.imArgument", new Microsoft.OData.Client.BodyOperationParameter("inumber", inumber));
        }

        /// <summary>
        /// Each call returns a new query object, and nothing is sent until it is executed, so a
        /// query that is never run causes no request.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("imConjugate")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> ImConjugate(Json inumber)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null)
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.imConjugate", new Microsoft.OData.Client.BodyOperationParameter("inumber", inumber));
        }

        /// <summary>
        /// Sends inumber to microsoft.graph.imCos. This method can be called repeatedly on one
        /// entity, and each returned query issues its own request when executed.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("imCos")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> ImCos(Json inumber)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null)
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.imCos", new Microsoft.OData.Client.BodyOperationParameter("inumber", inumber));
        }

        /// <summary>
        /// The edit link is read when the query is built and copied into the URL string. A later
        /// change to the descriptor's edit link therefore affects only queries built afterwards.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("imCosh")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> ImCosh(Json inumber)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null)
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.imCosh", new Microsoft.OData.Client.BodyOperationParameter("inumber", inumber));
        }

        /// <summary>
        /// Targets microsoft.graph.imCot with inumber. The URL is plain string concatenation, so
        /// the edit link's characters are kept as they are, apart from the stripped leading and
        /// trailing slashes.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("imCot")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> ImCot(Json inumber)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null)
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.imCot", new Microsoft.OData.Client.BodyOperationParameter("inumber", inumber));
        }

        /// <summary>
        /// Sends inumber to microsoft.graph.imCsc. Apart from a null Context, the only failure
        /// raised here is the untracked-entity exception.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("imCsc")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> ImCsc(Json inumber)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null)
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.imCsc", new Microsoft.OData.Client.BodyOperationParameter("inumber", inumber));
        }

        /// <summary>
        /// The trailing h in imCsch is all that separates this segment from imCsc, so a slip in
        /// this literal would target a different or unknown action.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("imCsch")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> ImCsch(Json inumber)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null)
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.imCsch", new Microsoft.OData.Client.BodyOperationParameter("inumber", inumber));
        }

        /// <summary>
        /// Two operands are sent, inumber1 and then inumber2. Swapping the Json arguments at the
        /// call site swaps which value is sent under which name.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("imDiv")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> ImDiv(Json inumber1, Json inumber2)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null)
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.imDiv", new Microsoft.OData.Client.BodyOperationParameter("inumber1", inumber1), new Microsoft.OData.Client.BodyOperationParameter("inumber2", inumber2));
        }

        /// <summary>
        /// Sends a single inumber to microsoft.graph.imExp.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("imExp")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> ImExp(Json inumber)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null)
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.imExp", new Microsoft.OData.Client.BodyOperationParameter("inumber", inumber));
        }

        /// <summary>
        /// Sends inumber to microsoft.graph.imLn. Any input the service cannot evaluate surfaces
        /// only when the query executes, not when this method returns.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("imLn")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> ImLn(Json inumber)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null)
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.imLn", new Microsoft.OData.Client.BodyOperationParameter("inumber", inumber));
        }

        /// <summary>
        /// The digits are part of the action name, giving the segment microsoft.graph.imLog10.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("imLog10")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> ImLog10(Json inumber)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null)
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.imLog10", new Microsoft.OData.Client.BodyOperationParameter("inumber", inumber));
        }

        /// <summary>
        /// Matches ImLog10 except for the segment microsoft.graph.imLog2.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("imLog2")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> ImLog2(Json inumber)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null)
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.imLog2", new Microsoft.OData.Client.BodyOperationParameter("inumber", inumber));
        }

        /// <summary>
        /// Mixes the two naming styles: the first argument goes as inumber and the second as
        /// number, in that order.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("imPower")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> ImPower(Json inumber, Json number)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null)
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.imPower", new Microsoft.OData.Client.BodyOperationParameter("inumber", inumber), new Microsoft.OData.Client.BodyOperationParameter("number", number));
        }

        /// <summary>
        /// Unlike the other im actions, this takes a single "values" Json rather than inumber, so
        /// all inputs must be packed into that one dictionary.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("imProduct")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> ImProduct(Json values)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null)
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.imProduct", new Microsoft.OData.Client.BodyOperationParameter("values", values));
        }

        /// <summary>
        /// Sends inumber to microsoft.graph.imReal.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("imReal")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> ImReal(Json inumber)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null)
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.imReal", new Microsoft.OData.Client.BodyOperationParameter("inumber", inumber));
        }

        /// <summary>
        /// Sends inumber to microsoft.graph.imSec and, like the other methods here, returns the
        /// query without executing it.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("imSec")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> ImSec(Json inumber)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null)
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.imSec", new Microsoft.OData.Client.BodyOperationParameter("inumber", inumber));
        }
    }
}

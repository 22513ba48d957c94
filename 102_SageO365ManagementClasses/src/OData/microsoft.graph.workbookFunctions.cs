/*
 * Builds client-side requests that ask the service to evaluate named workbook functions for one
 * WorkbookFunctions entity tracked by the data service context. Each method looks up the entity's
 * descriptor in the context's entity tracker and throws if the entity is not tracked. It then
 * packs its arguments into named body parameters and returns a single-result action query. That
 * query's URI is the entity's edit link plus a namespaced action segment. No state is kept between
 * calls; the context and its tracker are the only shared input, so the entity must already be
 * tracked before any method here is called. Nothing is sent until the caller executes the returned
 * query, which then yields a WorkbookFunctionResult.
 */
namespace Sage.O365Management.Classes.OData
{
    using Microsoft.OData.Client;
    using System;
    
    public partial class WorkbookFunctions : Entity
    {
        /// <summary>
        /// Invoke action oddFPrice
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("oddFPrice")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> OddFPrice(Json settlement, Json maturity, Json issue, Json firstCoupon, Json rate, Json yld, Json redemption, Json frequency, Json basis)
        {
            // The edit link comes from the tracker's descriptor for this instance, not from a
            // field on the entity itself. An instance the context does not track gets null here,
            // and every method in this class then fails the same way.
            EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            // Stop before building anything: without a descriptor there is no edit link to address
            // the action to.
            if ((entity == null))
            {
                // A plain Exception is thrown, so callers cannot catch this case by a narrower
                // exception type; the message text is its only distinguishing mark.
                throw new Exception("cannot find entity");
            }
            // The array length must equal the number of slots filled below; a slot left unfilled
            // stays null and is handed to the query constructor as a null entry. Nine arguments
            // here fill indices 0 through 8.
            BodyOperationParameter[] bodyParameters = new BodyOperationParameter[9];
            // The string literal is the argument's wire name in the request body and must match
            // the service's parameter name, independently of the C# parameter name.
            bodyParameters[0] = new BodyOperationParameter("settlement", settlement);
            bodyParameters[1] = new BodyOperationParameter("maturity", maturity);
            bodyParameters[2] = new BodyOperationParameter("issue", issue);
            bodyParameters[3] = new BodyOperationParameter("firstCoupon", firstCoupon);
            bodyParameters[4] = new BodyOperationParameter("rate", rate);
            bodyParameters[5] = new BodyOperationParameter("yld", yld);
            bodyParameters[6] = new BodyOperationParameter("redemption", redemption);
            bodyParameters[7] = new BodyOperationParameter("frequency", frequency);
            bodyParameters[8] = new BodyOperationParameter("basis", basis);
            // Trim('/') strips slashes from both ends of the edit link before the action segment
            // is appended. For example, workbook/functions/ becomes
            // workbook/functions/microsoft.graph.oddFPrice rather than getting a doubled slash. A
            // leading slash is removed too, so /workbook/functions would lose its first character.
            // The query object is only constructed here; executing it is left to the caller.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, (entity.EditLink.OriginalString.Trim('/') + ("/microsoft.graph.oddFPrice")), bodyParameters);
        }

        /// <summary>
        /// Invoke action oddFYield
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("oddFYield")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> OddFYield(Json settlement, Json maturity, Json issue, Json firstCoupon, Json rate, Json pr, Json redemption, Json frequency, Json basis)
        {
            // Follows the same lookup-then-build sequence as OddFPrice and takes the same nine
            // arguments. The differences are that slot 5 carries pr where that method sends yld,
            // and that a different action segment is appended.
            EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entity == null))
            {
                throw new Exception("cannot find entity");
            }
            // Nine slots again; if an argument is added or removed, the size here must change with
            // the assignments.
            BodyOperationParameter[] bodyParameters = new BodyOperationParameter[9];
            bodyParameters[0] = new BodyOperationParameter("settlement", settlement);
            bodyParameters[1] = new BodyOperationParameter("maturity", maturity);
            bodyParameters[2] = new BodyOperationParameter("issue", issue);
            bodyParameters[3] = new BodyOperationParameter("firstCoupon", firstCoupon);
            bodyParameters[4] = new BodyOperationParameter("rate", rate);
            // pr goes in slot 5 under the wire name pr; every other slot lines up with OddFPrice.
            bodyParameters[5] = new BodyOperationParameter("pr", pr);
            bodyParameters[6] = new BodyOperationParameter("redemption", redemption);
            bodyParameters[7] = new BodyOperationParameter("frequency", frequency);
            bodyParameters[8] = new BodyOperationParameter("basis", basis);
            // The action segment is appended verbatim as literal text, so its spelling and casing
            // must be exactly what the service declares.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, (entity.EditLink.OriginalString.Trim('/') + ("/microsoft.graph.oddFYield")), bodyParameters);
        }

        /// <summary>
        /// Invoke action oddLPrice
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("oddLPrice")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> OddLPrice(Json settlement, Json maturity, Json lastInterest, Json rate, Json yld, Json redemption, Json frequency, Json basis)
        {
            // Takes eight arguments: this variant has no issue or firstCoupon and takes
            // lastInterest instead, so the body array shrinks by one.
            EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entity == null))
            {
                throw new Exception("cannot find entity");
            }
            // Size 8 covers indices 0 through 7.
            BodyOperationParameter[] bodyParameters = new BodyOperationParameter[8];
            bodyParameters[0] = new BodyOperationParameter("settlement", settlement);
            bodyParameters[1] = new BodyOperationParameter("maturity", maturity);
            // lastInterest occupies slot 2, so rate, yld, redemption, frequency and basis each sit
            // one position earlier than in the nine-argument OddFPrice.
            bodyParameters[2] = new BodyOperationParameter("lastInterest", lastInterest);
            bodyParameters[3] = new BodyOperationParameter("rate", rate);
            bodyParameters[4] = new BodyOperationParameter("yld", yld);
            bodyParameters[5] = new BodyOperationParameter("redemption", redemption);
            bodyParameters[6] = new BodyOperationParameter("frequency", frequency);
            bodyParameters[7] = new BodyOperationParameter("basis", basis);
            // With an edit link of workbook/functions, the resulting request URI string is
            // workbook/functions/microsoft.graph.oddLPrice.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, (entity.EditLink.OriginalString.Trim('/') + ("/microsoft.graph.oddLPrice")), bodyParameters);
        }

        /// <summary>
        /// Invoke action oddLYield
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("oddLYield")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> OddLYield(Json settlement, Json maturity, Json lastInterest, Json rate, Json pr, Json redemption, Json frequency, Json basis)
        {
            // Mirrors OddLPrice with the same eight slots, except that pr takes slot 4 in place of
            // yld.
            EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entity == null))
            {
                throw new Exception("cannot find entity");
            }
            // Eight slots, matching the eight assignments below.
            BodyOperationParameter[] bodyParameters = new BodyOperationParameter[8];
            bodyParameters[0] = new BodyOperationParameter("settlement", settlement);
            bodyParameters[1] = new BodyOperationParameter("maturity", maturity);
            bodyParameters[2] = new BodyOperationParameter("lastInterest", lastInterest);
            bodyParameters[3] = new BodyOperationParameter("rate", rate);
            // pr replaces yld here; the rest of the body matches OddLPrice.
            bodyParameters[4] = new BodyOperationParameter("pr", pr);
            bodyParameters[5] = new BodyOperationParameter("redemption", redemption);
            bodyParameters[6] = new BodyOperationParameter("frequency", frequency);
            bodyParameters[7] = new BodyOperationParameter("basis", basis);
            // Only this trailing segment separates the request from the oddLPrice one built from
            // the same edit link.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, (entity.EditLink.OriginalString.Trim('/') + ("/microsoft.graph.oddLYield")), bodyParameters);
        }

        /// <summary>
        /// Invoke action or
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("or")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Or(Json values)
        {
            // Takes a single values argument, which may itself hold several values inside the Json
            // wrapper. The method passes it through without inspecting or splitting it.
            EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entity == null))
            {
                throw new Exception("cannot find entity");
            }
            // With one argument no array is allocated. The single BodyOperationParameter is passed
            // straight to the constructor's parameter list, which is equivalent to a one-element
            // array.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, (entity.EditLink.OriginalString.Trim('/') + ("/microsoft.graph.or")), new BodyOperationParameter("values", values));
        }

        /// <summary>
        /// Invoke action pduration
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("pduration")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Pduration(Json rate, Json pv, Json fv)
        {
            // Sends three named arguments in the order rate, pv, fv.
            EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entity == null))
            {
                throw new Exception("cannot find entity");
            }
            // Length 3 matches the three assignments that follow.
            BodyOperationParameter[] bodyParameters = new BodyOperationParameter[3];
            bodyParameters[0] = new BodyOperationParameter("rate", rate);
            bodyParameters[1] = new BodyOperationParameter("pv", pv);
            bodyParameters[2] = new BodyOperationParameter("fv", fv);
            // The segment is all lower case, pduration, and it matches the OriginalName attribute
            // on the method.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, (entity.EditLink.OriginalString.Trim('/') + ("/microsoft.graph.pduration")), bodyParameters);
        }

        /// <summary>
        /// Invoke action percentRank_Exc
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("percentRank_Exc")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> PercentRank_Exc(Json array, Json x, Json significance)
        {
            // The action name keeps its underscore, percentRank_Exc, both in the OriginalName
            // attribute and in the URI segment, and the C# method name mirrors it.
            EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entity == null))
            {
                throw new Exception("cannot find entity");
            }
            // Three slots: array, x and significance.
            BodyOperationParameter[] bodyParameters = new BodyOperationParameter[3];
            // The arguments are forwarded as they are; any checking of their contents happens on
            // the service when the query runs, not in this method.
            bodyParameters[0] = new BodyOperationParameter("array", array);
            bodyParameters[1] = new BodyOperationParameter("x", x);
            bodyParameters[2] = new BodyOperationParameter("significance", significance);
            // The segment text is the only thing that routes this request to the exclusive rank
            // action rather than the inclusive one.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, (entity.EditLink.OriginalString.Trim('/') + ("/microsoft.graph.percentRank_Exc")), bodyParameters);
        }

        /// <summary>
        /// Invoke action percentRank_Inc
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("percentRank_Inc")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> PercentRank_Inc(Json array, Json x, Json significance)
        {
            // Has the same body layout as PercentRank_Exc. The final URI segment alone selects
            // between the two actions, so a copied method must have that string changed as well.
            EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entity == null))
            {
                throw new Exception("cannot find entity");
            }
            // Three slots with the same wire names as the exclusive variant.
            BodyOperationParameter[] bodyParameters = new BodyOperationParameter[3];
            bodyParameters[0] = new BodyOperationParameter("array", array);
            bodyParameters[1] = new BodyOperationParameter("x", x);
            bodyParameters[2] = new BodyOperationParameter("significance", significance);
            // The trailing segment percentRank_Inc is what distinguishes this request.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, (entity.EditLink.OriginalString.Trim('/') + ("/microsoft.graph.percentRank_Inc")), bodyParameters);
        }

        /// <summary>
        /// Invoke action percentile_Exc
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("percentile_Exc")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Percentile_Exc(Json array, Json k)
        {
            // Takes two arguments, array and k, both forwarded without client-side checks.
            EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entity == null))
            {
                throw new Exception("cannot find entity");
            }
            // Length 2, one slot each for array and k.
            BodyOperationParameter[] bodyParameters = new BodyOperationParameter[2];
            bodyParameters[0] = new BodyOperationParameter("array", array);
            bodyParameters[1] = new BodyOperationParameter("k", k);
            // The appended segment is percentile_Exc, with its underscore kept.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, (entity.EditLink.OriginalString.Trim('/') + ("/microsoft.graph.percentile_Exc")), bodyParameters);
        }

        /// <summary>
        /// Invoke action percentile_Inc
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("percentile_Inc")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Percentile_Inc(Json array, Json k)
        {
            // Differs from Percentile_Exc only in the appended action segment; the wire names and
            // slot order are the same.
            EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entity == null))
            {
                throw new Exception("cannot find entity");
            }
            // Two slots, matching Percentile_Exc.
            BodyOperationParameter[] bodyParameters = new BodyOperationParameter[2];
            bodyParameters[0] = new BodyOperationParameter("array", array);
            bodyParameters[1] = new BodyOperationParameter("k", k);
            // Only percentile_Inc here separates the request from the exclusive form.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, (entity.EditLink.OriginalString.Trim('/') + ("/microsoft.graph.percentile_Inc")), bodyParameters);
        }

        /// <summary>
        /// Invoke action permut
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("permut")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Permut(Json number, Json numberChosen)
        {
            // Two arguments; numberChosen is sent under that exact camel-case wire name.
            EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entity == null))
            {
                throw new Exception("cannot find entity");
            }
            // Slot 0 holds number and slot 1 holds numberChosen.
            BodyOperationParameter[] bodyParameters = new BodyOperationParameter[2];
            bodyParameters[0] = new BodyOperationParameter("number", number);
            bodyParameters[1] = new BodyOperationParameter("numberChosen", numberChosen);
            // The segment permut is appended after the trimmed edit link.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, (entity.EditLink.OriginalString.Trim('/') + ("/microsoft.graph.permut")), bodyParameters);
        }

        /// <summary>
        /// Invoke action permutationa
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("permutationa")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Permutationa(Json number, Json numberChosen)
        {
            // Uses the same two wire names and slots as Permut, so the action segment alone
            // selects the other function.
            EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entity == null))
            {
                throw new Exception("cannot find entity");
            }
            // Two slots, ordered as in Permut.
            BodyOperationParameter[] bodyParameters = new BodyOperationParameter[2];
            bodyParameters[0] = new BodyOperationParameter("number", number);
            bodyParameters[1] = new BodyOperationParameter("numberChosen", numberChosen);
            // Only permutationa in this segment differs from the Permut request.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, (entity.EditLink.OriginalString.Trim('/') + ("/microsoft.graph.permutationa")), bodyParameters);
        }

        /// <summary>
        /// Invoke action phi
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("phi")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Phi(Json x)
        {
            // A single-argument action, so x goes straight into the query constructor without an
            // array.
            EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entity == null))
            {
                throw new Exception("cannot find entity");
            }
            // The body holds exactly one parameter, named x.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, (entity.EditLink.OriginalString.Trim('/') + ("/microsoft.graph.phi")), new BodyOperationParameter("x", x));
        }

        /// <summary>
        /// Invoke action pi
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("pi")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Pi()
        {
            // Takes no arguments, but the entity lookup still runs because the request URI is
            // derived from the tracked entity's edit link.
            EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entity == null))
            {
                throw new Exception("cannot find entity");
            }
            // An empty array is passed rather than null, so the query is built with zero body
            // parameters.
            BodyOperationParameter[] bodyParameters = new BodyOperationParameter[0];
            // The URI is the trimmed edit link plus microsoft.graph.pi.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, (entity.EditLink.OriginalString.Trim('/') + ("/microsoft.graph.pi")), bodyParameters);
        }

        /// <summary>
        /// Invoke action pmt
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("pmt")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Pmt(Json rate, Json nper, Json pv, Json fv, Json type)
        {
            // Takes five arguments: rate, nper, pv, fv and type.
            EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entity == null))
            {
                throw new Exception("cannot find entity");
            }
            // Length 5 matches the five assignments below.
            BodyOperationParameter[] bodyParameters = new BodyOperationParameter[5];
            bodyParameters[0] = new BodyOperationParameter("rate", rate);
            bodyParameters[1] = new BodyOperationParameter("nper", nper);
            bodyParameters[2] = new BodyOperationParameter("pv", pv);
            bodyParameters[3] = new BodyOperationParameter("fv", fv);
            // type is a contextual name in C#, not a reserved keyword, so it needs no @ escape,
            // unlike ref in Rank_Avg.
            bodyParameters[4] = new BodyOperationParameter("type", type);
            // The segment pmt is appended to the trimmed edit link.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, (entity.EditLink.OriginalString.Trim('/') + ("/microsoft.graph.pmt")), bodyParameters);
        }

        /// <summary>
        /// Invoke action poisson_Dist
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("poisson_Dist")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Poisson_Dist(Json x, Json mean, Json cumulative)
        {
            // Takes three arguments: x, mean and cumulative.
            EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entity == null))
            {
                throw new Exception("cannot find entity");
            }
            // Three slots, filled in declaration order.
            BodyOperationParameter[] bodyParameters = new BodyOperationParameter[3];
            bodyParameters[0] = new BodyOperationParameter("x", x);
            bodyParameters[1] = new BodyOperationParameter("mean", mean);
            // cumulative is forwarded as Json; the client does not coerce or check it as a
            // boolean.
            bodyParameters[2] = new BodyOperationParameter("cumulative", cumulative);
            // The underscore in poisson_Dist is kept in the URI segment.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, (entity.EditLink.OriginalString.Trim('/') + ("/microsoft.graph.poisson_Dist")), bodyParameters);
        }

        /// <summary>
        /// Invoke action power
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("power")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Power(Json number, Json power)
        {
            // The parameter named power shares its text with the action. Inside the method the
            // name refers to the argument, and the argument is sent under the wire name power.
            EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entity == null))
            {
                throw new Exception("cannot find entity");
            }
            // Two slots: number first, then power.
            BodyOperationParameter[] bodyParameters = new BodyOperationParameter[2];
            bodyParameters[0] = new BodyOperationParameter("number", number);
            bodyParameters[1] = new BodyOperationParameter("power", power);
            // The segment power is appended verbatim.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, (entity.EditLink.OriginalString.Trim('/') + ("/microsoft.graph.power")), bodyParameters);
        }

        /// <summary>
        /// Invoke action ppmt
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("ppmt")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Ppmt(Json rate, Json per, Json nper, Json pv, Json fv, Json type)
        {
            // Takes six arguments. per sits between rate and nper, so nper, pv, fv and type each
            // occupy a slot one higher than in Pmt.
            EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entity == null))
            {
                throw new Exception("cannot find entity");
            }
            // Length 6 covers indices 0 through 5.
            BodyOperationParameter[] bodyParameters = new BodyOperationParameter[6];
            bodyParameters[0] = new BodyOperationParameter("rate", rate);
            bodyParameters[1] = new BodyOperationParameter("per", per);
            bodyParameters[2] = new BodyOperationParameter("nper", nper);
            bodyParameters[3] = new BodyOperationParameter("pv", pv);
            bodyParameters[4] = new BodyOperationParameter("fv", fv);
            bodyParameters[5] = new BodyOperationParameter("type", type);
            // The segment ppmt is appended to the trimmed edit link.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, (entity.EditLink.OriginalString.Trim('/') + ("/microsoft.graph.ppmt")), bodyParameters);
        }

        /// <summary>
        /// Invoke action price
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("price")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Price(Json settlement, Json maturity, Json rate, Json yld, Json redemption, Json frequency, Json basis)
        {
            // Takes seven arguments; unlike the odd-period methods it has no issue, firstCoupon or
            // lastInterest slot.
            EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entity == null))
            {
                throw new Exception("cannot find entity");
            }
            // Seven slots, from settlement at index 0 to basis at index 6.
            BodyOperationParameter[] bodyParameters = new BodyOperationParameter[7];
            bodyParameters[0] = new BodyOperationParameter("settlement", settlement);
            bodyParameters[1] = new BodyOperationParameter("maturity", maturity);
            bodyParameters[2] = new BodyOperationParameter("rate", rate);
            bodyParameters[3] = new BodyOperationParameter("yld", yld);
            bodyParameters[4] = new BodyOperationParameter("redemption", redemption);
            bodyParameters[5] = new BodyOperationParameter("frequency", frequency);
            bodyParameters[6] = new BodyOperationParameter("basis", basis);
            // The segment price is appended after the trimmed edit link.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, (entity.EditLink.OriginalString.Trim('/') + ("/microsoft.graph.price")), bodyParameters);
        }

        /// <summary>
        /// Invoke action priceDisc
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("priceDisc")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> PriceDisc(Json settlement, Json maturity, Json discount, Json redemption, Json basis)
        {
            // discount stands in for rate and yld, and there is no frequency slot, so basis lands
            // in slot 4.
            EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entity == null))
            {
                throw new Exception("cannot find entity");
            }
            // Five slots, matching the five assignments.
            BodyOperationParameter[] bodyParameters = new BodyOperationParameter[5];
            bodyParameters[0] = new BodyOperationParameter("settlement", settlement);
            bodyParameters[1] = new BodyOperationParameter("maturity", maturity);
            bodyParameters[2] = new BodyOperationParameter("discount", discount);
            bodyParameters[3] = new BodyOperationParameter("redemption", redemption);
            bodyParameters[4] = new BodyOperationParameter("basis", basis);
            // The segment priceDisc keeps its internal capital letter.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, (entity.EditLink.OriginalString.Trim('/') + ("/microsoft.graph.priceDisc")), bodyParameters);
        }

        /// <summary>
        /// Invoke action priceMat
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("priceMat")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> PriceMat(Json settlement, Json maturity, Json issue, Json rate, Json yld, Json basis)
        {
            // issue appears in slot 2, and there is no redemption or frequency slot, which gives
            // six slots in all.
            EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entity == null))
            {
                throw new Exception("cannot find entity");
            }
            // Length 6, ending with basis at index 5.
            BodyOperationParameter[] bodyParameters = new BodyOperationParameter[6];
            bodyParameters[0] = new BodyOperationParameter("settlement", settlement);
            bodyParameters[1] = new BodyOperationParameter("maturity", maturity);
            bodyParameters[2] = new BodyOperationParameter("issue", issue);
            bodyParameters[3] = new BodyOperationParameter("rate", rate);
            bodyParameters[4] = new BodyOperationParameter("yld", yld);
            bodyParameters[5] = new BodyOperationParameter("basis", basis);
            // The segment priceMat is appended verbatim.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, (entity.EditLink.OriginalString.Trim('/') + ("/microsoft.graph.priceMat")), bodyParameters);
        }

        /// <summary>
        /// Invoke action product
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("product")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Product(Json values)
        {
            // Like Or, this method takes one values argument and forwards it unopened.
            EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entity == null))
            {
                throw new Exception("cannot find entity");
            }
            // A single parameter is passed directly rather than wrapped in an array.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, (entity.EditLink.OriginalString.Trim('/') + ("/microsoft.graph.product")), new BodyOperationParameter("values", values));
        }

        /// <summary>
        /// Invoke action proper
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("proper")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Proper(Json text)
        {
            // Sends one argument under the wire name text.
            EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entity == null))
            {
                throw new Exception("cannot find entity");
            }
            // The body holds only the text parameter.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, (entity.EditLink.OriginalString.Trim('/') + ("/microsoft.graph.proper")), new BodyOperationParameter("text", text));
        }

        /// <summary>
        /// Invoke action pv
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("pv")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Pv(Json rate, Json nper, Json pmt, Json fv, Json type)
        {
            // Takes five arguments, with pmt in slot 2 where Pmt places pv.
            EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entity == null))
            {
                throw new Exception("cannot find entity");
            }
            // Five slots: rate, nper, pmt, fv, type.
            BodyOperationParameter[] bodyParameters = new BodyOperationParameter[5];
            bodyParameters[0] = new BodyOperationParameter("rate", rate);
            bodyParameters[1] = new BodyOperationParameter("nper", nper);
            bodyParameters[2] = new BodyOperationParameter("pmt", pmt);
            bodyParameters[3] = new BodyOperationParameter("fv", fv);
            bodyParameters[4] = new BodyOperationParameter("type", type);
            // The segment pv is appended to the trimmed edit link.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, (entity.EditLink.OriginalString.Trim('/') + ("/microsoft.graph.pv")), bodyParameters);
        }

        /// <summary>
        /// Invoke action quartile_Exc
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("quartile_Exc")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Quartile_Exc(Json array, Json quart)
        {
            // Takes two arguments, array and quart, forwarded without client-side range checks.
            EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entity == null))
            {
                throw new Exception("cannot find entity");
            }
            // Two slots, array before quart.
            BodyOperationParameter[] bodyParameters = new BodyOperationParameter[2];
            bodyParameters[0] = new BodyOperationParameter("array", array);
            bodyParameters[1] = new BodyOperationParameter("quart", quart);
            // The underscore in quartile_Exc is part of the segment.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, (entity.EditLink.OriginalString.Trim('/') + ("/microsoft.graph.quartile_Exc")), bodyParameters);
        }

        /// <summary>
        /// Invoke action quartile_Inc
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("quartile_Inc")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Quartile_Inc(Json array, Json quart)
        {
            // Has the same layout as Quartile_Exc; only the appended segment differs.
            EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entity == null))
            {
                throw new Exception("cannot find entity");
            }
            // Two slots, in the same order as the exclusive variant.
            BodyOperationParameter[] bodyParameters = new BodyOperationParameter[2];
            bodyParameters[0] = new BodyOperationParameter("array", array);
            bodyParameters[1] = new BodyOperationParameter("quart", quart);
            // quartile_Inc here is the only difference from the exclusive request.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, (entity.EditLink.OriginalString.Trim('/') + ("/microsoft.graph.quartile_Inc")), bodyParameters);
        }

        /// <summary>
        /// Invoke action quotient
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("quotient")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Quotient(Json numerator, Json denominator)
        {
            // numerator and denominator are sent as given. A zero denominator is not checked on
            // the client; how it is handled is up to the service.
            EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entity == null))
            {
                throw new Exception("cannot find entity");
            }
            // Two slots, numerator first.
            BodyOperationParameter[] bodyParameters = new BodyOperationParameter[2];
            bodyParameters[0] = new BodyOperationParameter("numerator", numerator);
            bodyParameters[1] = new BodyOperationParameter("denominator", denominator);
            // The segment quotient is appended verbatim.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, (entity.EditLink.OriginalString.Trim('/') + ("/microsoft.graph.quotient")), bodyParameters);
        }

        /// <summary>
        /// Invoke action radians
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("radians")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Radians(Json angle)
        {
            // A single-argument action; angle is passed directly without an array.
            EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entity == null))
            {
                throw new Exception("cannot find entity");
            }
            // The body holds only the angle parameter.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, (entity.EditLink.OriginalString.Trim('/') + ("/microsoft.graph.radians")), new BodyOperationParameter("angle", angle));
        }

        /// <summary>
        /// Invoke action rand
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("rand")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Rand()
        {
            // Takes no arguments, like Pi. The tracked entity is needed only to form the URI, and
            // an empty parameter array is supplied.
            EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entity == null))
            {
                throw new Exception("cannot find entity");
            }
            // The array is empty rather than null, matching Pi.
            BodyOperationParameter[] bodyParameters = new BodyOperationParameter[0];
            // The segment rand is appended to the trimmed edit link.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, (entity.EditLink.OriginalString.Trim('/') + ("/microsoft.graph.rand")), bodyParameters);
        }

        /// <summary>
        /// Invoke action randBetween
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("randBetween")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> RandBetween(Json bottom, Json top)
        {
            // bottom and top are sent in that order. The client does not compare them, so the
            // ordering of the bounds is not enforced here.
            EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entity == null))
            {
                throw new Exception("cannot find entity");
            }
            // Two slots, bottom at index 0 and top at index 1.
            BodyOperationParameter[] bodyParameters = new BodyOperationParameter[2];
            bodyParameters[0] = new BodyOperationParameter("bottom", bottom);
            bodyParameters[1] = new BodyOperationParameter("top", top);
            // The segment randBetween keeps its internal capital letter.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, (entity.EditLink.OriginalString.Trim('/') + ("/microsoft.graph.randBetween")), bodyParameters);
        }

        /// <summary>
        /// Invoke action rank_Avg
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("rank_Avg")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Rank_Avg(Json number, Json @ref, Json order)
        {
            // The C# parameter is written @ref because ref is a keyword; the @ is only source
            // syntax.
            EntityDescriptor entity = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entity == null))
            {
                throw new Exception("cannot find entity");
            }
            // Three slots: number, ref, order.
            BodyOperationParameter[] bodyParameters = new BodyOperationParameter[3];
            bodyParameters[0] = new BodyOperationParameter("number", number);
            // The literal ref is the name the service sees; the @ prefix never reaches the request
            // body.
            bodyParameters[1] = new BodyOperationParameter("ref", @ref);
            bodyParameters[2] = new BodyOperationParameter("order", order);
            // The segment rank_Avg keeps its underscore, and the returned query is left for the
            // caller to execute.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, (entity.EditLink.OriginalString.Trim('/') + ("/microsoft.graph.rank_Avg")), bodyParameters);
        }
    }
}

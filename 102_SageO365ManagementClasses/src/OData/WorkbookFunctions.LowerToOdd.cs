/*
 * Builds OData action requests that ask the service to evaluate single workbook functions against
 * this WorkbookFunctions entity, with one method per function from lower through odd. Every method
 * follows the same path. It looks up this instance's tracking descriptor in the shared Context and
 * throws a plain Exception if the entity is not tracked there. Otherwise it appends a fixed
 * "microsoft.graph.<name>" segment to the entity's edit link and wraps the Json arguments as named
 * body parameters. The returned DataServiceActionQuerySingle only describes the request; the
 * client library sends nothing until the caller executes it, and then expects one
 * WorkbookFunctionResult back. The instance must therefore have been loaded or attached through
 * Context before any of these methods is called.
 */
namespace Sage.O365Management.Classes.OData
{
    using System;
    using Microsoft.OData.Client;

    public partial class WorkbookFunctions : Entity
    {
        /// <summary>
        /// Builds the lower action with one body parameter named text. OriginalName links this C#
        /// name to the model name, but the URL segment in the return statement is a separate
        /// literal. A rename must update both, or the attribute and the request address will
        /// disagree.
        /// </summary>
        [OriginalName("lower")]
        public DataServiceActionQuerySingle<WorkbookFunctionResult> Lower(Json text)
        {
            // TryGetEntityDescriptor returns null instead of throwing when this object is not
            // tracked by Context, for example an instance created with new and never attached.
            // Every method below needs the descriptor's edit link as its base address, so the null
            // check comes first in each one.
            EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (descriptor == null)
            {
                // Each method here throws a bare System.Exception with this same message. Callers
                // can only tell the untracked case apart from other failures by catching the
                // general type and reading the message.
                throw new Exception("cannot find entity");
            }
            else
            {
                // Trim('/') strips slashes from both ends of the edit link before the action
                // segment is appended. An edit link ending in "functions/" becomes
                // "functions/microsoft.graph.lower", with no doubled slash. A relative edit link
                // that starts with a slash loses that leading slash as well.
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.lower",
                    new BodyOperationParameter("text",text));
            }
        }

        /// <summary>
        /// Builds the mduration action with six body parameters. The strings settlement, maturity,
        /// coupon, yld, frequency and basis are the names the service receives, so they must keep
        /// their exact spelling even though yld is abbreviated.
        /// </summary>
        [OriginalName("mduration")]
        public DataServiceActionQuerySingle<WorkbookFunctionResult> Mduration(Json settlement,Json maturity,Json coupon,Json yld,Json frequency,Json basis)
        {
            EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (descriptor == null)
            {
                throw new Exception("cannot find entity");
            }
            else
            {
                // OData action parameters travel as named members of the request body, so the
                // service matches them by name rather than by position. The argument order here
                // only mirrors the C# signature.
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.mduration",
                    new BodyOperationParameter("settlement",settlement),
                    new BodyOperationParameter("maturity",maturity),
                    new BodyOperationParameter("coupon",coupon),
                    new BodyOperationParameter("yld",yld),
                    new BodyOperationParameter("frequency",frequency),
                    new BodyOperationParameter("basis",basis));
            }
        }

        /// <summary>
        /// Builds the mirr action from a values argument and two rates, financeRate and
        /// reinvestRate. Each rate is sent under its own camel-case name; the two rates are not
        /// packed together.
        /// </summary>
        [OriginalName("mirr")]
        public DataServiceActionQuerySingle<WorkbookFunctionResult> Mirr(Json values,Json financeRate,Json reinvestRate)
        {
            EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (descriptor == null)
            {
                throw new Exception("cannot find entity");
            }
            else
            {
                // The values argument is passed as one Json body parameter, so a whole set of cash
                // flows goes in a single value rather than as a variable number of arguments.
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.mirr",
                    new BodyOperationParameter("values",values),
                    new BodyOperationParameter("financeRate",financeRate),
                    new BodyOperationParameter("reinvestRate",reinvestRate));
            }
        }

        /// <summary>
        /// Builds the mround action with number and multiple. Nothing is validated locally, so a
        /// zero or empty multiple reaches the service unchanged, and any error shows up only when
        /// the query is executed.
        /// </summary>
        [OriginalName("mround")]
        public DataServiceActionQuerySingle<WorkbookFunctionResult> Mround(Json number,Json multiple)
        {
            EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (descriptor == null)
            {
                throw new Exception("cannot find entity");
            }
            else
            {
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.mround",
                    new BodyOperationParameter("number",number),
                    new BodyOperationParameter("multiple",multiple));
            }
        }

        /// <summary>
        /// Builds the match action from lookupValue, lookupArray and matchType, each as its own
        /// body parameter. The method does not check whether matchType is present or in range.
        /// </summary>
        [OriginalName("match")]
        public DataServiceActionQuerySingle<WorkbookFunctionResult> Match(Json lookupValue,Json lookupArray,Json matchType)
        {
            EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (descriptor == null)
            {
                throw new Exception("cannot find entity");
            }
            else
            {
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.match",
                    new BodyOperationParameter("lookupValue",lookupValue),
                    new BodyOperationParameter("lookupArray",lookupArray),
                    new BodyOperationParameter("matchType",matchType));
            }
        }

        /// <summary>
        /// Builds the max action with a single values parameter that carries the whole set to
        /// evaluate.
        /// </summary>
        [OriginalName("max")]
        public DataServiceActionQuerySingle<WorkbookFunctionResult> Max(Json values)
        {
            EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (descriptor == null)
            {
                throw new Exception("cannot find entity");
            }
            else
            {
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.max",
                    new BodyOperationParameter("values",values));
            }
        }

        /// <summary>
        /// Same shape as Max but targets maxA. The capital A must be kept in both the attribute and
        /// the URL segment, because the segment text is what the service resolves.
        /// </summary>
        [OriginalName("maxA")]
        public DataServiceActionQuerySingle<WorkbookFunctionResult> MaxA(Json values)
        {
            EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (descriptor == null)
            {
                throw new Exception("cannot find entity");
            }
            else
            {
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.maxA",
                    new BodyOperationParameter("values",values));
            }
        }

        /// <summary>
        /// Builds the median action with a single values body parameter. The pattern is identical
        /// to Max and Min; only the segment name differs.
        /// </summary>
        [OriginalName("median")]
        public DataServiceActionQuerySingle<WorkbookFunctionResult> Median(Json values)
        {
            EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (descriptor == null)
            {
                throw new Exception("cannot find entity");
            }
            else
            {
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.median",
                    new BodyOperationParameter("values",values));
            }
        }

        /// <summary>
        /// Builds the mid action from text, startNum and numChars. The two numeric arguments are
        /// sent as Json like every other argument, so no local conversion or range check happens.
        /// </summary>
        [OriginalName("mid")]
        public DataServiceActionQuerySingle<WorkbookFunctionResult> Mid(Json text,Json startNum,Json numChars)
        {
            EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (descriptor == null)
            {
                throw new Exception("cannot find entity");
            }
            else
            {
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.mid",
                    new BodyOperationParameter("text",text),
                    new BodyOperationParameter("startNum",startNum),
                    new BodyOperationParameter("numChars",numChars));
            }
        }

        /// <summary>
        /// Differs from Mid only in its segment and in naming the third parameter numBytes instead
        /// of numChars. Because the body parameter name is what the service reads, changing only
        /// the segment of one method would not turn it into the other.
        /// </summary>
        [OriginalName("midb")]
        public DataServiceActionQuerySingle<WorkbookFunctionResult> Midb(Json text,Json startNum,Json numBytes)
        {
            EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (descriptor == null)
            {
                throw new Exception("cannot find entity");
            }
            else
            {
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.midb",
                    new BodyOperationParameter("text",text),
                    new BodyOperationParameter("startNum",startNum),
                    new BodyOperationParameter("numBytes",numBytes));
            }
        }

        /// <summary>
        /// Builds the min action with a single values body parameter, mirroring Max.
        /// </summary>
        [OriginalName("min")]
        public DataServiceActionQuerySingle<WorkbookFunctionResult> Min(Json values)
        {
            EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (descriptor == null)
            {
                throw new Exception("cannot find entity");
            }
            else
            {
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.min",
                    new BodyOperationParameter("values",values));
            }
        }

        /// <summary>
        /// Builds the minA action. As with MaxA, the segment keeps its capital A, and a lower-case
        /// spelling would address a different operation name.
        /// </summary>
        [OriginalName("minA")]
        public DataServiceActionQuerySingle<WorkbookFunctionResult> MinA(Json values)
        {
            EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (descriptor == null)
            {
                throw new Exception("cannot find entity");
            }
            else
            {
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.minA",
                    new BodyOperationParameter("values",values));
            }
        }

        /// <summary>
        /// Builds the minute action from one serialNumber parameter. The argument is forwarded as
        /// given, so any date or time encoding is left to the caller and the service.
        /// </summary>
        [OriginalName("minute")]
        public DataServiceActionQuerySingle<WorkbookFunctionResult> Minute(Json serialNumber)
        {
            EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (descriptor == null)
            {
                throw new Exception("cannot find entity");
            }
            else
            {
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.minute",
                    new BodyOperationParameter("serialNumber",serialNumber));
            }
        }

        /// <summary>
        /// Builds the mod action with number and divisor. A zero divisor is not intercepted here;
        /// whatever the service returns for it arrives in the WorkbookFunctionResult or as a
        /// request failure on execution.
        /// </summary>
        [OriginalName("mod")]
        public DataServiceActionQuerySingle<WorkbookFunctionResult> Mod(Json number,Json divisor)
        {
            EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (descriptor == null)
            {
                throw new Exception("cannot find entity");
            }
            else
            {
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.mod",
                    new BodyOperationParameter("number",number),
                    new BodyOperationParameter("divisor",divisor));
            }
        }

        /// <summary>
        /// Builds the month action from a single serialNumber parameter, using the same parameter
        /// name as Minute.
        /// </summary>
        [OriginalName("month")]
        public DataServiceActionQuerySingle<WorkbookFunctionResult> Month(Json serialNumber)
        {
            EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (descriptor == null)
            {
                throw new Exception("cannot find entity");
            }
            else
            {
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.month",
                    new BodyOperationParameter("serialNumber",serialNumber));
            }
        }

        /// <summary>
        /// Builds the multiNomial action. The segment keeps the mixed case "multiNomial" exactly,
        /// matching the attribute, because the service resolves the segment text as given.
        /// </summary>
        [OriginalName("multiNomial")]
        public DataServiceActionQuerySingle<WorkbookFunctionResult> MultiNomial(Json values)
        {
            EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (descriptor == null)
            {
                throw new Exception("cannot find entity");
            }
            else
            {
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.multiNomial",
                    new BodyOperationParameter("values",values));
            }
        }

        /// <summary>
        /// Builds the n action, sending its one argument under the body parameter name value.
        /// </summary>
        [OriginalName("n")]
        public DataServiceActionQuerySingle<WorkbookFunctionResult> N(Json value)
        {
            EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (descriptor == null)
            {
                throw new Exception("cannot find entity");
            }
            else
            {
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.n",
                    new BodyOperationParameter("value",value));
            }
        }

        /// <summary>
        /// Builds the nper action with five body parameters: rate, pmt, pv, fv and type. Every one
        /// is required by this signature, so callers who have no value for fv or type must still
        /// pass a Json value for them.
        /// </summary>
        [OriginalName("nper")]
        public DataServiceActionQuerySingle<WorkbookFunctionResult> Nper(Json rate,Json pmt,Json pv,Json fv,Json type)
        {
            EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (descriptor == null)
            {
                throw new Exception("cannot find entity");
            }
            else
            {
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.nper",
                    new BodyOperationParameter("rate",rate),
                    new BodyOperationParameter("pmt",pmt),
                    new BodyOperationParameter("pv",pv),
                    new BodyOperationParameter("fv",fv),
                    new BodyOperationParameter("type",type));
            }
        }

        /// <summary>
        /// Builds the na action, which takes no arguments.
        /// </summary>
        [OriginalName("na")]
        public DataServiceActionQuerySingle<WorkbookFunctionResult> Na()
        {
            EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (descriptor == null)
            {
                throw new Exception("cannot find entity");
            }
            else
            {
                // The constructor gets only the context and the address, with no
                // BodyOperationParameter entries, so the request carries no named parameters.
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.na");
            }
        }

        /// <summary>
        /// Builds the negBinom_Dist action with numberF, numberS, probabilityS and cumulative. The
        /// underscore in the C# name is carried into both the attribute and the segment.
        /// </summary>
        [OriginalName("negBinom_Dist")]
        public DataServiceActionQuerySingle<WorkbookFunctionResult> NegBinom_Dist(Json numberF,Json numberS,Json probabilityS,Json cumulative)
        {
            EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (descriptor == null)
            {
                throw new Exception("cannot find entity");
            }
            else
            {
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.negBinom_Dist",
                    new BodyOperationParameter("numberF",numberF),
                    new BodyOperationParameter("numberS",numberS),
                    new BodyOperationParameter("probabilityS",probabilityS),
                    new BodyOperationParameter("cumulative",cumulative));
            }
        }

        /// <summary>
        /// Builds the networkDays action from startDate, endDate and holidays. No overload leaves
        /// holidays out, so it is always sent as a body parameter, even when the caller has none to
        /// supply.
        /// </summary>
        [OriginalName("networkDays")]
        public DataServiceActionQuerySingle<WorkbookFunctionResult> NetworkDays(Json startDate,Json endDate,Json holidays)
        {
            EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (descriptor == null)
            {
                throw new Exception("cannot find entity");
            }
            else
            {
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.networkDays",
                    new BodyOperationParameter("startDate",startDate),
                    new BodyOperationParameter("endDate",endDate),
                    new BodyOperationParameter("holidays",holidays));
            }
        }

        /// <summary>
        /// Like NetworkDays, but targets networkDays_Intl and inserts a weekend parameter between
        /// endDate and holidays. The four names are sent exactly as spelled here.
        /// </summary>
        [OriginalName("networkDays_Intl")]
        public DataServiceActionQuerySingle<WorkbookFunctionResult> NetworkDays_Intl(Json startDate,Json endDate,Json weekend,Json holidays)
        {
            EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (descriptor == null)
            {
                throw new Exception("cannot find entity");
            }
            else
            {
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.networkDays_Intl",
                    new BodyOperationParameter("startDate",startDate),
                    new BodyOperationParameter("endDate",endDate),
                    new BodyOperationParameter("weekend",weekend),
                    new BodyOperationParameter("holidays",holidays));
            }
        }

        /// <summary>
        /// Builds the nominal action from effectRate and npery. Both are sent under these exact
        /// names, including the lower-case npery.
        /// </summary>
        [OriginalName("nominal")]
        public DataServiceActionQuerySingle<WorkbookFunctionResult> Nominal(Json effectRate,Json npery)
        {
            EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (descriptor == null)
            {
                throw new Exception("cannot find entity");
            }
            else
            {
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.nominal",
                    new BodyOperationParameter("effectRate",effectRate),
                    new BodyOperationParameter("npery",npery));
            }
        }

        /// <summary>
        /// Builds the norm_Dist action with x, mean, standardDev and cumulative. The single-letter
        /// parameter name x is the literal body name and must stay as it is.
        /// </summary>
        [OriginalName("norm_Dist")]
        public DataServiceActionQuerySingle<WorkbookFunctionResult> Norm_Dist(Json x,Json mean,Json standardDev,Json cumulative)
        {
            EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (descriptor == null)
            {
                throw new Exception("cannot find entity");
            }
            else
            {
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.norm_Dist",
                    new BodyOperationParameter("x",x),
                    new BodyOperationParameter("mean",mean),
                    new BodyOperationParameter("standardDev",standardDev),
                    new BodyOperationParameter("cumulative",cumulative));
            }
        }

        /// <summary>
        /// Builds the norm_Inv action from probability, mean and standardDev. It shares the mean
        /// and standardDev names with Norm_Dist but omits x and cumulative.
        /// </summary>
        [OriginalName("norm_Inv")]
        public DataServiceActionQuerySingle<WorkbookFunctionResult> Norm_Inv(Json probability,Json mean,Json standardDev)
        {
            EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (descriptor == null)
            {
                throw new Exception("cannot find entity");
            }
            else
            {
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.norm_Inv",
                    new BodyOperationParameter("probability",probability),
                    new BodyOperationParameter("mean",mean),
                    new BodyOperationParameter("standardDev",standardDev));
            }
        }

        /// <summary>
        /// Builds the norm_S_Dist action with z and cumulative. Unlike Norm_Dist, it sends no mean
        /// or standardDev parameters.
        /// </summary>
        [OriginalName("norm_S_Dist")]
        public DataServiceActionQuerySingle<WorkbookFunctionResult> Norm_S_Dist(Json z,Json cumulative)
        {
            EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (descriptor == null)
            {
                throw new Exception("cannot find entity");
            }
            else
            {
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.norm_S_Dist",
                    new BodyOperationParameter("z",z),
                    new BodyOperationParameter("cumulative",cumulative));
            }
        }

        /// <summary>
        /// Builds the norm_S_Inv action with one probability parameter. It is the single-argument
        /// counterpart of Norm_Inv.
        /// </summary>
        [OriginalName("norm_S_Inv")]
        public DataServiceActionQuerySingle<WorkbookFunctionResult> Norm_S_Inv(Json probability)
        {
            EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (descriptor == null)
            {
                throw new Exception("cannot find entity");
            }
            else
            {
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.norm_S_Inv",
                    new BodyOperationParameter("probability",probability));
            }
        }

        /// <summary>
        /// Builds the not action with one parameter named logical. Not is an ordinary C# identifier
        /// here, so it needs no escaping, while the segment uses the lower-case "not".
        /// </summary>
        [OriginalName("not")]
        public DataServiceActionQuerySingle<WorkbookFunctionResult> Not(Json logical)
        {
            EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (descriptor == null)
            {
                throw new Exception("cannot find entity");
            }
            else
            {
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.not",
                    new BodyOperationParameter("logical",logical));
            }
        }

        /// <summary>
        /// Builds the now action with no parameters, following the same construction as Na.
        /// </summary>
        [OriginalName("now")]
        public DataServiceActionQuerySingle<WorkbookFunctionResult> Now()
        {
            EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (descriptor == null)
            {
                throw new Exception("cannot find entity");
            }
            else
            {
                // Because the returned query is only a description, the request, and therefore the
                // service's evaluation, happens when the caller executes it, not when this method
                // returns. Executing the same query object again issues a new request.
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.now");
            }
        }

        /// <summary>
        /// Builds the npv action with rate followed by values. The values argument carries the full
        /// series as one Json value.
        /// </summary>
        [OriginalName("npv")]
        public DataServiceActionQuerySingle<WorkbookFunctionResult> Npv(Json rate,Json values)
        {
            EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (descriptor == null)
            {
                throw new Exception("cannot find entity");
            }
            else
            {
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.npv",
                    new BodyOperationParameter("rate",rate),
                    new BodyOperationParameter("values",values));
            }
        }

        /// <summary>
        /// Builds the numberValue action from text, decimalSeparator and groupSeparator. Both
        /// separators are always sent; the method has no variant that leaves them to service
        /// defaults.
        /// </summary>
        [OriginalName("numberValue")]
        public DataServiceActionQuerySingle<WorkbookFunctionResult> NumberValue(Json text,Json decimalSeparator,Json groupSeparator)
        {
            EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (descriptor == null)
            {
                throw new Exception("cannot find entity");
            }
            else
            {
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.numberValue",
                    new BodyOperationParameter("text",text),
                    new BodyOperationParameter("decimalSeparator",decimalSeparator),
                    new BodyOperationParameter("groupSeparator",groupSeparator));
            }
        }

        /// <summary>
        /// Builds the oct2Bin action from number and places. The places argument is always included
        /// in the body, whatever value the caller passes.
        /// </summary>
        [OriginalName("oct2Bin")]
        public DataServiceActionQuerySingle<WorkbookFunctionResult> Oct2Bin(Json number,Json places)
        {
            EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (descriptor == null)
            {
                throw new Exception("cannot find entity");
            }
            else
            {
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.oct2Bin",
                    new BodyOperationParameter("number",number),
                    new BodyOperationParameter("places",places));
            }
        }

        /// <summary>
        /// Builds the oct2Dec action with a single number parameter. Unlike Oct2Bin and Oct2Hex, it
        /// has no places argument.
        /// </summary>
        [OriginalName("oct2Dec")]
        public DataServiceActionQuerySingle<WorkbookFunctionResult> Oct2Dec(Json number)
        {
            EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (descriptor == null)
            {
                throw new Exception("cannot find entity");
            }
            else
            {
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.oct2Dec",
                    new BodyOperationParameter("number",number));
            }
        }

        /// <summary>
        /// Builds the oct2Hex action from number and places, in the same shape as Oct2Bin; only the
        /// segment name differs.
        /// </summary>
        [OriginalName("oct2Hex")]
        public DataServiceActionQuerySingle<WorkbookFunctionResult> Oct2Hex(Json number,Json places)
        {
            EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (descriptor == null)
            {
                throw new Exception("cannot find entity");
            }
            else
            {
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.oct2Hex",
                    new BodyOperationParameter("number",number),
                    new BodyOperationParameter("places",places));
            }
        }

        /// <summary>
        /// Builds the odd action with a single number parameter. Like every other method here, it
        /// depends on this instance being tracked by Context, and it returns an unexecuted query
        /// for one WorkbookFunctionResult.
        /// </summary>
        [OriginalName("odd")]
        public DataServiceActionQuerySingle<WorkbookFunctionResult> Odd(Json number)
        {
            EntityDescriptor descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (descriptor == null)
            {
                throw new Exception("cannot find entity");
            }
            else
            {
                return new DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.odd",
                    new BodyOperationParameter("number",number));
            }
        }
    }
}

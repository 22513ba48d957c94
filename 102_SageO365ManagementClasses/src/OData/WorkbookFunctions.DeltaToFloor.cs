/*
 * Builds deferred OData action calls against a tracked workbook functions entity, one method per
 * service function, from delta through floor_Precise. Each method follows the same path. It asks
 * the Context's entity tracker for this instance's descriptor and throws if there is none. It then
 * joins the descriptor's edit link to a "microsoft.graph.<name>" segment and wraps that address
 * and the named arguments in a DataServiceActionQuerySingle. No request is sent here: the returned
 * query runs only when the caller executes it, and its single result is read as a
 * WorkbookFunctionResult. The only shared state is the Context and its tracker, so the instance
 * must be tracked before any method is called.
 */
using System;
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData
{
  public partial class WorkbookFunctions : Entity
  {

    /// <summary>
    /// Maps the C# method name back to the service action name "delta". The same string is repeated
    /// by hand in the URL segment below, so renaming one without the other makes the attribute and
    /// the address disagree. Both arguments are forwarded unchanged, with no conversion or
    /// validation.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("delta")]
    public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Delta(Json number1, Json number2)
    {
      // The descriptor is the tracker's record for this instance, and it carries the edit link
      // that the action address is built from. An instance that this Context does not track has no
      // descriptor, so the lookup yields null instead of throwing.
      var t = Context.EntityTracker.TryGetEntityDescriptor(this);
      // The check runs before any query object is built. Without it, reading EditLink from a null
      // descriptor would raise a NullReferenceException instead of this message.
      if (null == t)
      {
        // This throws a plain System.Exception, so a caller that wants to catch it needs a handler
        // for Exception itself. Every method in this file throws the same message for the same
        // reason.
        throw new Exception("cannot find entity");
      }

      // Trim('/') strips slashes from both ends of the edit link text before the segment is
      // appended. For an edit link of "workbook/functions/", the trimmed text is
      // "workbook/functions", giving "workbook/functions/microsoft.graph.delta"; without the trim
      // it would read "functions//microsoft.graph.delta". A leading slash is removed as well, so
      // "/workbook/functions" yields the same result. The body parameter names are sent as the
      // argument names, so "number1" and "number2" must keep the service's spelling and case.
      return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, $"{t.EditLink.OriginalString.Trim('/')}/microsoft.graph.delta", new Microsoft.OData.Client.BodyOperationParameter("number1", number1), new Microsoft.OData.Client.BodyOperationParameter("number2", number2));
    }

    /// <summary>
    /// Takes one argument. The whole set of values travels as a single Json body parameter named
    /// "values", not as separate parameters.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("devSq")]
    public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> DevSq(Json values)
    {
      var t = Context.EntityTracker.TryGetEntityDescriptor(this);
      if (null == t)
      {
        throw new Exception("cannot find entity");
      }

      // The query object is only a description of the call. Executing it, for example with
      // GetValue or GetValueAsync, is what posts the body and reads back one
      // WorkbookFunctionResult.
      return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, $"{t.EditLink.OriginalString.Trim('/')}/microsoft.graph.devSq", new Microsoft.OData.Client.BodyOperationParameter("values", values));
    }

    /// <summary>
    /// Forwards five arguments. OData action parameters in a request body are matched by name, so
    /// each name string must equal the action's parameter name exactly; "pr" is sent as spelled.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("disc")]
    public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Disc(Json settlement, Json maturity, Json pr, Json redemption, Json basis)
    {
      var t = Context.EntityTracker.TryGetEntityDescriptor(this);
      if (null == t)
      {
        throw new Exception("cannot find entity");
      }

      return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, $"{t.EditLink.OriginalString.Trim('/')}/microsoft.graph.disc", new Microsoft.OData.Client.BodyOperationParameter("settlement", settlement), new Microsoft.OData.Client.BodyOperationParameter("maturity", maturity), new Microsoft.OData.Client.BodyOperationParameter("pr", pr), new Microsoft.OData.Client.BodyOperationParameter("redemption", redemption), new Microsoft.OData.Client.BodyOperationParameter("basis", basis));
    }

    /// <summary>
    /// The lookup, exception, trim and namespace prefix are written out again in this method and in
    /// every method after it, not shared through a helper. A change to that pattern has to be
    /// repeated in each one.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("dollar")]
    public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Dollar(Json number, Json decimals)
    {
      var t = Context.EntityTracker.TryGetEntityDescriptor(this);
      if (null == t)
      {
        throw new Exception("cannot find entity");
      }

      // A new query object is built on each call, and nothing is cached on the instance. Calling
      // this twice and executing both queries sends two requests.
      return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, $"{t.EditLink.OriginalString.Trim('/')}/microsoft.graph.dollar", new Microsoft.OData.Client.BodyOperationParameter("number", number), new Microsoft.OData.Client.BodyOperationParameter("decimals", decimals));
    }

    /// <summary>
    /// DollarDe and DollarFr both send a parameter named "fraction". They pair it with differently
    /// named first arguments: fractionalDollar here, decimalDollar in DollarFr.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("dollarDe")]
    public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> DollarDe(Json fractionalDollar, Json fraction)
    {
      var t = Context.EntityTracker.TryGetEntityDescriptor(this);
      if (null == t)
      {
        throw new Exception("cannot find entity");
      }

      return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, $"{t.EditLink.OriginalString.Trim('/')}/microsoft.graph.dollarDe", new Microsoft.OData.Client.BodyOperationParameter("fractionalDollar", fractionalDollar), new Microsoft.OData.Client.BodyOperationParameter("fraction", fraction));
    }

    /// <summary>
    /// Apart from the segment "microsoft.graph.dollarFr", the only difference from DollarDe is the
    /// first body parameter name, decimalDollar. Swapping the two methods would change which name
    /// the service receives.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("dollarFr")]
    public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> DollarFr(Json decimalDollar, Json fraction)
    {
      var t = Context.EntityTracker.TryGetEntityDescriptor(this);
      if (null == t)
      {
        throw new Exception("cannot find entity");
      }

      return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, $"{t.EditLink.OriginalString.Trim('/')}/microsoft.graph.dollarFr", new Microsoft.OData.Client.BodyOperationParameter("decimalDollar", decimalDollar), new Microsoft.OData.Client.BodyOperationParameter("fraction", fraction));
    }

    /// <summary>
    /// Six body parameters, the widest call in this file. The names settlement, maturity and basis
    /// are the same as in Disc, and yld is kept exactly as the service spells it.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("duration")]
    public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Duration(Json settlement, Json maturity, Json coupon, Json yld, Json frequency, Json basis)
    {
      var t = Context.EntityTracker.TryGetEntityDescriptor(this);
      if (null == t)
      {
        throw new Exception("cannot find entity");
      }

      return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, $"{t.EditLink.OriginalString.Trim('/')}/microsoft.graph.duration", new Microsoft.OData.Client.BodyOperationParameter("settlement", settlement), new Microsoft.OData.Client.BodyOperationParameter("maturity", maturity), new Microsoft.OData.Client.BodyOperationParameter("coupon", coupon), new Microsoft.OData.Client.BodyOperationParameter("yld", yld), new Microsoft.OData.Client.BodyOperationParameter("frequency", frequency), new Microsoft.OData.Client.BodyOperationParameter("basis", basis));
    }

    /// <summary>
    /// The underscore and capital C come from the service name "ecma_Ceiling". That name is copied
    /// into the URL unchanged, so the address ends in "microsoft.graph.ecma_Ceiling".
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("ecma_Ceiling")]
    public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Ecma_Ceiling(Json number, Json significance)
    {
      var t = Context.EntityTracker.TryGetEntityDescriptor(this);
      if (null == t)
      {
        throw new Exception("cannot find entity");
      }

      return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, $"{t.EditLink.OriginalString.Trim('/')}/microsoft.graph.ecma_Ceiling", new Microsoft.OData.Client.BodyOperationParameter("number", number), new Microsoft.OData.Client.BodyOperationParameter("significance", significance));
    }

    /// <summary>
    /// Edate and EoMonth send the same two parameter names, startDate and months. They differ only
    /// in the action segment they append.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("edate")]
    public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Edate(Json startDate, Json months)
    {
      var t = Context.EntityTracker.TryGetEntityDescriptor(this);
      if (null == t)
      {
        throw new Exception("cannot find entity");
      }

      return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, $"{t.EditLink.OriginalString.Trim('/')}/microsoft.graph.edate", new Microsoft.OData.Client.BodyOperationParameter("startDate", startDate), new Microsoft.OData.Client.BodyOperationParameter("months", months));
    }

    /// <summary>
    /// "npery" is forwarded under exactly that name. Like nominalRate, it is passed to
    /// BodyOperationParameter as given.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("effect")]
    public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Effect(Json nominalRate, Json npery)
    {
      var t = Context.EntityTracker.TryGetEntityDescriptor(this);
      if (null == t)
      {
        throw new Exception("cannot find entity");
      }

      return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, $"{t.EditLink.OriginalString.Trim('/')}/microsoft.graph.effect", new Microsoft.OData.Client.BodyOperationParameter("nominalRate", nominalRate), new Microsoft.OData.Client.BodyOperationParameter("npery", npery));
    }

    /// <summary>
    /// Same argument names as Edate. The segment keeps the service's casing, "eoMonth", with a
    /// capital M.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("eoMonth")]
    public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> EoMonth(Json startDate, Json months)
    {
      var t = Context.EntityTracker.TryGetEntityDescriptor(this);
      if (null == t)
      {
        throw new Exception("cannot find entity");
      }

      return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, $"{t.EditLink.OriginalString.Trim('/')}/microsoft.graph.eoMonth", new Microsoft.OData.Client.BodyOperationParameter("startDate", startDate), new Microsoft.OData.Client.BodyOperationParameter("months", months));
    }

    /// <summary>
    /// Takes two arguments, lowerLimit and upperLimit. Erf_Precise takes a single X, so the two are
    /// separate service actions rather than overloads of one.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("erf")]
    public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Erf(Json lowerLimit, Json upperLimit)
    {
      var t = Context.EntityTracker.TryGetEntityDescriptor(this);
      if (null == t)
      {
        throw new Exception("cannot find entity");
      }

      return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, $"{t.EditLink.OriginalString.Trim('/')}/microsoft.graph.erf", new Microsoft.OData.Client.BodyOperationParameter("lowerLimit", lowerLimit), new Microsoft.OData.Client.BodyOperationParameter("upperLimit", upperLimit));
    }

    /// <summary>
    /// The body parameter here is a lowercase "x". ErfC_Precise and Erf_Precise send an uppercase
    /// "X". OData parameter names are case-sensitive, so each must stay as written.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("erfC")]
    public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> ErfC(Json x)
    {
      var t = Context.EntityTracker.TryGetEntityDescriptor(this);
      if (null == t)
      {
        throw new Exception("cannot find entity");
      }

      return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, $"{t.EditLink.OriginalString.Trim('/')}/microsoft.graph.erfC", new Microsoft.OData.Client.BodyOperationParameter("x", x));
    }

    /// <summary>
    /// The uppercase X is both the C# parameter name and the body parameter name sent to
    /// "erfC_Precise".
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("erfC_Precise")]
    public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> ErfC_Precise(Json X)
    {
      var t = Context.EntityTracker.TryGetEntityDescriptor(this);
      if (null == t)
      {
        throw new Exception("cannot find entity");
      }

      return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, $"{t.EditLink.OriginalString.Trim('/')}/microsoft.graph.erfC_Precise", new Microsoft.OData.Client.BodyOperationParameter("X", X));
    }

    /// <summary>
    /// Same single uppercase X argument as ErfC_Precise, posted to the "erf_Precise" segment.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("erf_Precise")]
    public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Erf_Precise(Json X)
    {
      var t = Context.EntityTracker.TryGetEntityDescriptor(this);
      if (null == t)
      {
        throw new Exception("cannot find entity");
      }

      return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, $"{t.EditLink.OriginalString.Trim('/')}/microsoft.graph.erf_Precise", new Microsoft.OData.Client.BodyOperationParameter("X", X));
    }

    /// <summary>
    /// The segment "error_Type" keeps its underscore and capital T. The single argument errorVal
    /// goes into the body under that name.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("error_Type")]
    public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Error_Type(Json errorVal)
    {
      var t = Context.EntityTracker.TryGetEntityDescriptor(this);
      if (null == t)
      {
        throw new Exception("cannot find entity");
      }

      return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, $"{t.EditLink.OriginalString.Trim('/')}/microsoft.graph.error_Type", new Microsoft.OData.Client.BodyOperationParameter("errorVal", errorVal));
    }

    /// <summary>
    /// A one-argument call whose only body parameter is named "number".
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("even")]
    public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Even(Json number)
    {
      var t = Context.EntityTracker.TryGetEntityDescriptor(this);
      if (null == t)
      {
        throw new Exception("cannot find entity");
      }

      return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, $"{t.EditLink.OriginalString.Trim('/')}/microsoft.graph.even", new Microsoft.OData.Client.BodyOperationParameter("number", number));
    }

    /// <summary>
    /// text1 and text2 are sent as two separate named body parameters, not as one combined value.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("exact")]
    public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Exact(Json text1, Json text2)
    {
      var t = Context.EntityTracker.TryGetEntityDescriptor(this);
      if (null == t)
      {
        throw new Exception("cannot find entity");
      }

      return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, $"{t.EditLink.OriginalString.Trim('/')}/microsoft.graph.exact", new Microsoft.OData.Client.BodyOperationParameter("text1", text1), new Microsoft.OData.Client.BodyOperationParameter("text2", text2));
    }

    [Microsoft.OData.Client.OriginalNameAttribute("exp")]
    public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Exp(Json number)
    {
      var t = Context.EntityTracker.TryGetEntityDescriptor(this);
      if (null == t)
      {
        throw new Exception("cannot find entity");
      }

      return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, $"{t.EditLink.OriginalString.Trim('/')}/microsoft.graph.exp", new Microsoft.OData.Client.BodyOperationParameter("number", number));
    }

    /// <summary>
    /// cumulative is typed as Json like every other argument. No conversion to a boolean happens
    /// here; the value goes to BodyOperationParameter as the caller supplied it.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("expon_Dist")]
    public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Expon_Dist(Json x, Json lambda, Json cumulative)
    {
      var t = Context.EntityTracker.TryGetEntityDescriptor(this);
      if (null == t)
      {
        throw new Exception("cannot find entity");
      }

      return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, $"{t.EditLink.OriginalString.Trim('/')}/microsoft.graph.expon_Dist", new Microsoft.OData.Client.BodyOperationParameter("x", x), new Microsoft.OData.Client.BodyOperationParameter("lambda", lambda), new Microsoft.OData.Client.BodyOperationParameter("cumulative", cumulative));
    }

    /// <summary>
    /// The service name "fvschedule" is all lowercase, unlike the camel-cased names around it, and
    /// is copied into the segment that way.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("fvschedule")]
    public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Fvschedule(Json principal, Json schedule)
    {
      var t = Context.EntityTracker.TryGetEntityDescriptor(this);
      if (null == t)
      {
        throw new Exception("cannot find entity");
      }

      return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, $"{t.EditLink.OriginalString.Trim('/')}/microsoft.graph.fvschedule", new Microsoft.OData.Client.BodyOperationParameter("principal", principal), new Microsoft.OData.Client.BodyOperationParameter("schedule", schedule));
    }

    /// <summary>
    /// Sends four body parameters. F_Dist_RT sends only x, degFreedom1 and degFreedom2, with no
    /// cumulative argument.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("f_Dist")]
    public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> F_Dist(Json x, Json degFreedom1, Json degFreedom2, Json cumulative)
    {
      var t = Context.EntityTracker.TryGetEntityDescriptor(this);
      if (null == t)
      {
        throw new Exception("cannot find entity");
      }

      return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, $"{t.EditLink.OriginalString.Trim('/')}/microsoft.graph.f_Dist", new Microsoft.OData.Client.BodyOperationParameter("x", x), new Microsoft.OData.Client.BodyOperationParameter("degFreedom1", degFreedom1), new Microsoft.OData.Client.BodyOperationParameter("degFreedom2", degFreedom2), new Microsoft.OData.Client.BodyOperationParameter("cumulative", cumulative));
    }

    /// <summary>
    /// Same first three parameter names as F_Dist, posted to "f_Dist_RT". The "_RT" suffix is part
    /// of the action name, and nothing extra is added on this side.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("f_Dist_RT")]
    public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> F_Dist_RT(Json x, Json degFreedom1, Json degFreedom2)
    {
      var t = Context.EntityTracker.TryGetEntityDescriptor(this);
      if (null == t)
      {
        throw new Exception("cannot find entity");
      }

      return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, $"{t.EditLink.OriginalString.Trim('/')}/microsoft.graph.f_Dist_RT", new Microsoft.OData.Client.BodyOperationParameter("x", x), new Microsoft.OData.Client.BodyOperationParameter("degFreedom1", degFreedom1), new Microsoft.OData.Client.BodyOperationParameter("degFreedom2", degFreedom2));
    }

    /// <summary>
    /// F_Inv and F_Inv_RT send the same three names: probability, degFreedom1 and degFreedom2. Only
    /// the appended segment differs.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("f_Inv")]
    public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> F_Inv(Json probability, Json degFreedom1, Json degFreedom2)
    {
      var t = Context.EntityTracker.TryGetEntityDescriptor(this);
      if (null == t)
      {
        throw new Exception("cannot find entity");
      }

      return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, $"{t.EditLink.OriginalString.Trim('/')}/microsoft.graph.f_Inv", new Microsoft.OData.Client.BodyOperationParameter("probability", probability), new Microsoft.OData.Client.BodyOperationParameter("degFreedom1", degFreedom1), new Microsoft.OData.Client.BodyOperationParameter("degFreedom2", degFreedom2));
    }

    /// <summary>
    /// Identical to F_Inv apart from the "f_Inv_RT" segment. Mixing up the two segments would
    /// silently call the other action with valid-looking arguments.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("f_Inv_RT")]
    public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> F_Inv_RT(Json probability, Json degFreedom1, Json degFreedom2)
    {
      var t = Context.EntityTracker.TryGetEntityDescriptor(this);
      if (null == t)
      {
        throw new Exception("cannot find entity");
      }

      return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, $"{t.EditLink.OriginalString.Trim('/')}/microsoft.graph.f_Inv_RT", new Microsoft.OData.Client.BodyOperationParameter("probability", probability), new Microsoft.OData.Client.BodyOperationParameter("degFreedom1", degFreedom1), new Microsoft.OData.Client.BodyOperationParameter("degFreedom2", degFreedom2));
    }

    /// <summary>
    /// Fact and FactDouble each send a single "number" parameter and differ only in the action
    /// segment.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("fact")]
    public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Fact(Json number)
    {
      var t = Context.EntityTracker.TryGetEntityDescriptor(this);
      if (null == t)
      {
        throw new Exception("cannot find entity");
      }

      return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, $"{t.EditLink.OriginalString.Trim('/')}/microsoft.graph.fact", new Microsoft.OData.Client.BodyOperationParameter("number", number));
    }

    /// <summary>
    /// Posts "number" to the "factDouble" segment, keeping the service's camel case.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("factDouble")]
    public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> FactDouble(Json number)
    {
      var t = Context.EntityTracker.TryGetEntityDescriptor(this);
      if (null == t)
      {
        throw new Exception("cannot find entity");
      }

      return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, $"{t.EditLink.OriginalString.Trim('/')}/microsoft.graph.factDouble", new Microsoft.OData.Client.BodyOperationParameter("number", number));
    }

    /// <summary>
    /// The only method here with no arguments. The query is built from the address alone, so the
    /// action is posted with no body parameters. The tracker lookup and exception still apply, so
    /// even this call needs a tracked instance.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("false")]
    public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> False()
    {
      var t = Context.EntityTracker.TryGetEntityDescriptor(this);
      if (null == t)
      {
        throw new Exception("cannot find entity");
      }

      return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, $"{t.EditLink.OriginalString.Trim('/')}/microsoft.graph.false");
    }

    /// <summary>
    /// Find and FindB send the same three names: findText, withinText and startNum. Only the
    /// segment differs, "find" here and "findB" in the next method.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("find")]
    public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Find(Json findText, Json withinText, Json startNum)
    {
      var t = Context.EntityTracker.TryGetEntityDescriptor(this);
      if (null == t)
      {
        throw new Exception("cannot find entity");
      }

      return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, $"{t.EditLink.OriginalString.Trim('/')}/microsoft.graph.find", new Microsoft.OData.Client.BodyOperationParameter("findText", findText), new Microsoft.OData.Client.BodyOperationParameter("withinText", withinText), new Microsoft.OData.Client.BodyOperationParameter("startNum", startNum));
    }

    /// <summary>
    /// Same arguments as Find, posted to the "findB" segment, with the capital B as the service
    /// spells it.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("findB")]
    public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> FindB(Json findText, Json withinText, Json startNum)
    {
      var t = Context.EntityTracker.TryGetEntityDescriptor(this);
      if (null == t)
      {
        throw new Exception("cannot find entity");
      }

      return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, $"{t.EditLink.OriginalString.Trim('/')}/microsoft.graph.findB", new Microsoft.OData.Client.BodyOperationParameter("findText", findText), new Microsoft.OData.Client.BodyOperationParameter("withinText", withinText), new Microsoft.OData.Client.BodyOperationParameter("startNum", startNum));
    }

    /// <summary>
    /// Fisher sends a parameter named "x", and FisherInv sends one named "y". Keep the names
    /// distinct when editing either method.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("fisher")]
    public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Fisher(Json x)
    {
      var t = Context.EntityTracker.TryGetEntityDescriptor(this);
      if (null == t)
      {
        throw new Exception("cannot find entity");
      }

      return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, $"{t.EditLink.OriginalString.Trim('/')}/microsoft.graph.fisher", new Microsoft.OData.Client.BodyOperationParameter("x", x));
    }

    /// <summary>
    /// A single argument, "y", posted to the "fisherInv" segment.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("fisherInv")]
    public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> FisherInv(Json y)
    {
      var t = Context.EntityTracker.TryGetEntityDescriptor(this);
      if (null == t)
      {
        throw new Exception("cannot find entity");
      }

      return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, $"{t.EditLink.OriginalString.Trim('/')}/microsoft.graph.fisherInv", new Microsoft.OData.Client.BodyOperationParameter("y", y));
    }

    /// <summary>
    /// Three parameters. noCommas is passed as Json like the others, with its camel-cased name kept
    /// for the body.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("fixed")]
    public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Fixed(Json number, Json decimals, Json noCommas)
    {
      var t = Context.EntityTracker.TryGetEntityDescriptor(this);
      if (null == t)
      {
        throw new Exception("cannot find entity");
      }

      return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, $"{t.EditLink.OriginalString.Trim('/')}/microsoft.graph.fixed", new Microsoft.OData.Client.BodyOperationParameter("number", number), new Microsoft.OData.Client.BodyOperationParameter("decimals", decimals), new Microsoft.OData.Client.BodyOperationParameter("noCommas", noCommas));
    }

    /// <summary>
    /// Sends number, significance and mode. Floor_Precise sends only the first two.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("floor_Math")]
    public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Floor_Math(Json number, Json significance, Json mode)
    {
      var t = Context.EntityTracker.TryGetEntityDescriptor(this);
      if (null == t)
      {
        throw new Exception("cannot find entity");
      }

      return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, $"{t.EditLink.OriginalString.Trim('/')}/microsoft.graph.floor_Math", new Microsoft.OData.Client.BodyOperationParameter("number", number), new Microsoft.OData.Client.BodyOperationParameter("significance", significance), new Microsoft.OData.Client.BodyOperationParameter("mode", mode));
    }

    /// <summary>
    /// The last method in the file. It sends number and significance without mode, so it maps to a
    /// separate action rather than to Floor_Math with a default.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("floor_Precise")]
    public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Floor_Precise(Json number, Json significance)
    {
      var t = Context.EntityTracker.TryGetEntityDescriptor(this);
      if (null == t)
      {
        throw new Exception("cannot find entity");
      }

      // As with every method here, the result is an unexecuted query bound to this.Context. It
      // must be executed through that same context to reach the service.
      return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(this.Context, $"{t.EditLink.OriginalString.Trim('/')}/microsoft.graph.floor_Precise", new Microsoft.OData.Client.BodyOperationParameter("number", number), new Microsoft.OData.Client.BodyOperationParameter("significance", significance));
    }
  }
}

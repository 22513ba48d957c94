/*
 * Turns a pending request for the workbook-functions resource into a request for one named
 * spreadsheet function, with one extension method per function. Each method takes a
 * DataServiceQuerySingle<WorkbookFunctions> and throws NotSupportedException when IsComposable is
 * false. Otherwise it returns a DataServiceActionQuerySingle<WorkbookFunctionResult> that shares
 * the source's Context, whose URI is the source URI plus a "microsoft.graph."-prefixed segment,
 * and whose body holds one BodyOperationParameter per Json argument. Nothing is sent here: the
 * caller first obtains the source query, then calls one method, then runs the returned object. The
 * methods keep no state and never call one another.
 */
using System;
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData
{
  public static partial class ExtensionMethods
  {
    /// <summary>
    /// OriginalName records the service-side spelling, and in every method here it equals the text
    /// after "microsoft.graph." in the appended segment. Keep the two in step when renaming either.
    /// Body keys come from the C# parameter names, so renaming a parameter also renames what goes
    /// over the wire.
    /// </summary>
    [OriginalName("chiSq_Dist")]
    public static DataServiceActionQuerySingle<WorkbookFunctionResult> ChiSq_Dist(this DataServiceQuerySingle<WorkbookFunctions> source, Json x, Json degFreedom, Json cumulative)
    {
      // The check runs before anything is built, so a non-composable source never yields an action
      // query. A null source is not caught here: an extension method can be invoked on a null
      // reference, and reading IsComposable on it then throws NullReferenceException.
      if (!source.IsComposable)
        throw new NotSupportedException("The previous function is not composable.");
      // For a source whose request URI ends in .../functions, AppendRequestUri gives
      // .../functions/microsoft.graph.chiSq_Dist. The array length 3 must equal the number of
      // initializers or the code does not compile. The key "x" is a literal while the others use
      // nameof; both yield the parameter's own name, but only the nameof keys follow a rename.
      return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.chiSq_Dist"), new BodyOperationParameter[3]
      {
        new BodyOperationParameter("x", x),
        new BodyOperationParameter(nameof (degFreedom), degFreedom),
        new BodyOperationParameter(nameof (cumulative), cumulative)
      });
    }

    /// <summary>
    /// Same shape as ChiSq_Dist without the cumulative argument. It sends two body entries, x and
    /// degFreedom, under the segment microsoft.graph.chiSq_Dist_RT.
    /// </summary>
    [OriginalName("chiSq_Dist_RT")]
    public static DataServiceActionQuerySingle<WorkbookFunctionResult> ChiSq_Dist_RT(this DataServiceQuerySingle<WorkbookFunctions> source, Json x, Json degFreedom)
    {
      // Every method in this class opens with this identical guard and message text. Editing the
      // message in one method leaves all the others unchanged.
      if (!source.IsComposable)
        throw new NotSupportedException("The previous function is not composable.");
      // "x" is again a string literal, so renaming the C# parameter x would leave this body key as
      // it is, unlike degFreedom, which tracks its parameter through nameof.
      return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.chiSq_Dist_RT"), new BodyOperationParameter[2]
      {
        new BodyOperationParameter("x", x),
        new BodyOperationParameter(nameof (degFreedom), degFreedom)
      });
    }

    /// <summary>
    /// Takes probability and degFreedom instead of x. The body keys are exactly those two names, in
    /// declaration order.
    /// </summary>
    [OriginalName("chiSq_Inv")]
    public static DataServiceActionQuerySingle<WorkbookFunctionResult> ChiSq_Inv(this DataServiceQuerySingle<WorkbookFunctions> source, Json probability, Json degFreedom)
    {
      if (!source.IsComposable)
        throw new NotSupportedException("The previous function is not composable.");
      // The arguments are forwarded exactly as given. No null, range or type check is made on them
      // before they go into the body.
      return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.chiSq_Inv"), new BodyOperationParameter[2]
      {
        new BodyOperationParameter(nameof (probability), probability),
        new BodyOperationParameter(nameof (degFreedom), degFreedom)
      });
    }

    /// <summary>
    /// Has the same inputs as ChiSq_Inv. Only the appended segment, chiSq_Inv_RT, differs, and that
    /// segment is what picks the function on the service side.
    /// </summary>
    [OriginalName("chiSq_Inv_RT")]
    public static DataServiceActionQuerySingle<WorkbookFunctionResult> ChiSq_Inv_RT(this DataServiceQuerySingle<WorkbookFunctions> source, Json probability, Json degFreedom)
    {
      if (!source.IsComposable)
        throw new NotSupportedException("The previous function is not composable.");
      // Each call constructs a new DataServiceActionQuerySingle. The source is only read here,
      // through Context, IsComposable and AppendRequestUri.
      return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.chiSq_Inv_RT"), new BodyOperationParameter[2]
      {
        new BodyOperationParameter(nameof (probability), probability),
        new BodyOperationParameter(nameof (degFreedom), degFreedom)
      });
    }

    /// <summary>
    /// indexNum and values travel as two separate body entries. The method neither combines nor
    /// indexes them itself.
    /// </summary>
    [OriginalName("choose")]
    public static DataServiceActionQuerySingle<WorkbookFunctionResult> Choose(this DataServiceQuerySingle<WorkbookFunctions> source, Json indexNum, Json values)
    {
      if (!source.IsComposable)
        throw new NotSupportedException("The previous function is not composable.");
      // The result is typed with WorkbookFunctionResult rather than WorkbookFunctions, so these
      // extensions cannot be chained onto one another. Each further function call must start again
      // from a DataServiceQuerySingle<WorkbookFunctions>.
      return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.choose"), new BodyOperationParameter[2]
      {
        new BodyOperationParameter(nameof (indexNum), indexNum),
        new BodyOperationParameter(nameof (values), values)
      });
    }

    /// <summary>
    /// Single-argument form: the body carries one entry, keyed text.
    /// </summary>
    [OriginalName("clean")]
    public static DataServiceActionQuerySingle<WorkbookFunctionResult> Clean(this DataServiceQuerySingle<WorkbookFunctions> source, Json text)
    {
      if (!source.IsComposable)
        throw new NotSupportedException("The previous function is not composable.");
      // With a one-element array the body holds only the text entry. Adding a parameter means
      // growing both the array length and the initializer list.
      return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.clean"), new BodyOperationParameter[1]
      {
        new BodyOperationParameter(nameof (text), text)
      });
    }

    /// <summary>
    /// Builds the same body as Clean. Only the segment microsoft.graph.code differs.
    /// </summary>
    [OriginalName("code")]
    public static DataServiceActionQuerySingle<WorkbookFunctionResult> Code(this DataServiceQuerySingle<WorkbookFunctions> source, Json text)
    {
      if (!source.IsComposable)
        throw new NotSupportedException("The previous function is not composable.");
      return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.code"), new BodyOperationParameter[1]
      {
        new BodyOperationParameter(nameof (text), text)
      });
    }

    /// <summary>
    /// The parameter is named array, so through nameof the body key is the literal string "array".
    /// </summary>
    [OriginalName("columns")]
    public static DataServiceActionQuerySingle<WorkbookFunctionResult> Columns(this DataServiceQuerySingle<WorkbookFunctions> source, Json array)
    {
      if (!source.IsComposable)
        throw new NotSupportedException("The previous function is not composable.");
      return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.columns"), new BodyOperationParameter[1]
      {
        new BodyOperationParameter(nameof (array), array)
      });
    }

    /// <summary>
    /// number and numberChosen are sent under those exact names. Combina builds an identical body
    /// and differs only in its segment.
    /// </summary>
    [OriginalName("combin")]
    public static DataServiceActionQuerySingle<WorkbookFunctionResult> Combin(this DataServiceQuerySingle<WorkbookFunctions> source, Json number, Json numberChosen)
    {
      if (!source.IsComposable)
        throw new NotSupportedException("The previous function is not composable.");
      return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.combin"), new BodyOperationParameter[2]
      {
        new BodyOperationParameter(nameof (number), number),
        new BodyOperationParameter(nameof (numberChosen), numberChosen)
      });
    }

    /// <summary>
    /// Shares Combin's two parameters. The segment microsoft.graph.combina is what selects this
    /// variant.
    /// </summary>
    [OriginalName("combina")]
    public static DataServiceActionQuerySingle<WorkbookFunctionResult> Combina(this DataServiceQuerySingle<WorkbookFunctions> source, Json number, Json numberChosen)
    {
      if (!source.IsComposable)
        throw new NotSupportedException("The previous function is not composable.");
      return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.combina"), new BodyOperationParameter[2]
      {
        new BodyOperationParameter(nameof (number), number),
        new BodyOperationParameter(nameof (numberChosen), numberChosen)
      });
    }

    /// <summary>
    /// Sends three entries in declaration order: realNum, iNum, suffix. nameof carries the iNum
    /// spelling to the body key unchanged, including its capital N.
    /// </summary>
    [OriginalName("complex")]
    public static DataServiceActionQuerySingle<WorkbookFunctionResult> Complex(this DataServiceQuerySingle<WorkbookFunctions> source, Json realNum, Json iNum, Json suffix)
    {
      if (!source.IsComposable)
        throw new NotSupportedException("The previous function is not composable.");
      return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.complex"), new BodyOperationParameter[3]
      {
        new BodyOperationParameter(nameof (realNum), realNum),
        new BodyOperationParameter(nameof (iNum), iNum),
        new BodyOperationParameter(nameof (suffix), suffix)
      });
    }

    /// <summary>
    /// Takes a single Json named values and places it in the body as one entry. The method does not
    /// split or inspect it.
    /// </summary>
    [OriginalName("concatenate")]
    public static DataServiceActionQuerySingle<WorkbookFunctionResult> Concatenate(this DataServiceQuerySingle<WorkbookFunctions> source, Json values)
    {
      if (!source.IsComposable)
        throw new NotSupportedException("The previous function is not composable.");
      // For a source URI ending in .../functions this yields
      // .../functions/microsoft.graph.concatenate, with a body holding just values.
      return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.concatenate"), new BodyOperationParameter[1]
      {
        new BodyOperationParameter(nameof (values), values)
      });
    }

    /// <summary>
    /// alpha, standardDev and size form the body. Confidence_T takes the same three parameters and
    /// differs only in its segment.
    /// </summary>
    [OriginalName("confidence_Norm")]
    public static DataServiceActionQuerySingle<WorkbookFunctionResult> Confidence_Norm(this DataServiceQuerySingle<WorkbookFunctions> source, Json alpha, Json standardDev, Json size)
    {
      if (!source.IsComposable)
        throw new NotSupportedException("The previous function is not composable.");
      return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.confidence_Norm"), new BodyOperationParameter[3]
      {
        new BodyOperationParameter(nameof (alpha), alpha),
        new BodyOperationParameter(nameof (standardDev), standardDev),
        new BodyOperationParameter(nameof (size), size)
      });
    }

    /// <summary>
    /// Same three entries as Confidence_Norm. Only the segment microsoft.graph.confidence_T tells
    /// them apart.
    /// </summary>
    [OriginalName("confidence_T")]
    public static DataServiceActionQuerySingle<WorkbookFunctionResult> Confidence_T(this DataServiceQuerySingle<WorkbookFunctions> source, Json alpha, Json standardDev, Json size)
    {
      if (!source.IsComposable)
        throw new NotSupportedException("The previous function is not composable.");
      return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.confidence_T"), new BodyOperationParameter[3]
      {
        new BodyOperationParameter(nameof (alpha), alpha),
        new BodyOperationParameter(nameof (standardDev), standardDev),
        new BodyOperationParameter(nameof (size), size)
      });
    }

    /// <summary>
    /// Inside ExtensionMethods this method's name hides System.Convert, even with using System in
    /// scope, because simple-name lookup finds members of the enclosing class before imported
    /// types. Any code added to this class must write System.Convert in full to reach the framework
    /// type.
    /// </summary>
    [OriginalName("convert")]
    public static DataServiceActionQuerySingle<WorkbookFunctionResult> Convert(this DataServiceQuerySingle<WorkbookFunctions> source, Json number, Json fromUnit, Json toUnit)
    {
      if (!source.IsComposable)
        throw new NotSupportedException("The previous function is not composable.");
      // The keys are number, fromUnit and toUnit, in that order. Because they come from nameof,
      // renaming fromUnit or toUnit here changes the body the service receives.
      return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.convert"), new BodyOperationParameter[3]
      {
        new BodyOperationParameter(nameof (number), number),
        new BodyOperationParameter(nameof (fromUnit), fromUnit),
        new BodyOperationParameter(nameof (toUnit), toUnit)
      });
    }

    /// <summary>
    /// One of a run of single-number wrappers (Cos, Cosh, Cot, Coth, Csc, Csch) that build
    /// identical bodies keyed number and differ only in their segment.
    /// </summary>
    [OriginalName("cos")]
    public static DataServiceActionQuerySingle<WorkbookFunctionResult> Cos(this DataServiceQuerySingle<WorkbookFunctions> source, Json number)
    {
      if (!source.IsComposable)
        throw new NotSupportedException("The previous function is not composable.");
      // For example, a source URI ending in .../functions becomes
      // .../functions/microsoft.graph.cos, and the body has the single entry number.
      return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.cos"), new BodyOperationParameter[1]
      {
        new BodyOperationParameter(nameof (number), number)
      });
    }

    /// <summary>
    /// Same body as Cos. The segment is microsoft.graph.cosh.
    /// </summary>
    [OriginalName("cosh")]
    public static DataServiceActionQuerySingle<WorkbookFunctionResult> Cosh(this DataServiceQuerySingle<WorkbookFunctions> source, Json number)
    {
      if (!source.IsComposable)
        throw new NotSupportedException("The previous function is not composable.");
      return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.cosh"), new BodyOperationParameter[1]
      {
        new BodyOperationParameter(nameof (number), number)
      });
    }

    /// <summary>
    /// Same one-entry body keyed number. The segment is microsoft.graph.cot.
    /// </summary>
    [OriginalName("cot")]
    public static DataServiceActionQuerySingle<WorkbookFunctionResult> Cot(this DataServiceQuerySingle<WorkbookFunctions> source, Json number)
    {
      if (!source.IsComposable)
        throw new NotSupportedException("The previous function is not composable.");
      return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.cot"), new BodyOperationParameter[1]
      {
        new BodyOperationParameter(nameof (number), number)
      });
    }

    /// <summary>
    /// Identical to Cot apart from the segment microsoft.graph.coth.
    /// </summary>
    [OriginalName("coth")]
    public static DataServiceActionQuerySingle<WorkbookFunctionResult> Coth(this DataServiceQuerySingle<WorkbookFunctions> source, Json number)
    {
      if (!source.IsComposable)
        throw new NotSupportedException("The previous function is not composable.");
      return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.coth"), new BodyOperationParameter[1]
      {
        new BodyOperationParameter(nameof (number), number)
      });
    }

    /// <summary>
    /// Count and CountA each take a single values entry. Only the segment, count versus countA,
    /// distinguishes them.
    /// </summary>
    [OriginalName("count")]
    public static DataServiceActionQuerySingle<WorkbookFunctionResult> Count(this DataServiceQuerySingle<WorkbookFunctions> source, Json values)
    {
      if (!source.IsComposable)
        throw new NotSupportedException("The previous function is not composable.");
      return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.count"), new BodyOperationParameter[1]
      {
        new BodyOperationParameter(nameof (values), values)
      });
    }

    /// <summary>
    /// OriginalName keeps the capital A exactly as the segment spells it, so any change must match
    /// in both places.
    /// </summary>
    [OriginalName("countA")]
    public static DataServiceActionQuerySingle<WorkbookFunctionResult> CountA(this DataServiceQuerySingle<WorkbookFunctions> source, Json values)
    {
      if (!source.IsComposable)
        throw new NotSupportedException("The previous function is not composable.");
      return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.countA"), new BodyOperationParameter[1]
      {
        new BodyOperationParameter(nameof (values), values)
      });
    }

    /// <summary>
    /// Its single key is range, not values as in Count and CountA. The body therefore differs even
    /// though the argument count is the same.
    /// </summary>
    [OriginalName("countBlank")]
    public static DataServiceActionQuerySingle<WorkbookFunctionResult> CountBlank(this DataServiceQuerySingle<WorkbookFunctions> source, Json range)
    {
      if (!source.IsComposable)
        throw new NotSupportedException("The previous function is not composable.");
      return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.countBlank"), new BodyOperationParameter[1]
      {
        new BodyOperationParameter(nameof (range), range)
      });
    }

    /// <summary>
    /// Sends two entries, range then criteria.
    /// </summary>
    [OriginalName("countIf")]
    public static DataServiceActionQuerySingle<WorkbookFunctionResult> CountIf(this DataServiceQuerySingle<WorkbookFunctions> source, Json range, Json criteria)
    {
      if (!source.IsComposable)
        throw new NotSupportedException("The previous function is not composable.");
      return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.countIf"), new BodyOperationParameter[2]
      {
        new BodyOperationParameter(nameof (range), range),
        new BodyOperationParameter(nameof (criteria), criteria)
      });
    }

    /// <summary>
    /// Unlike CountIf, this method has no separate range or criteria parameter. Everything goes
    /// into the one values entry.
    /// </summary>
    [OriginalName("countIfs")]
    public static DataServiceActionQuerySingle<WorkbookFunctionResult> CountIfs(this DataServiceQuerySingle<WorkbookFunctions> source, Json values)
    {
      if (!source.IsComposable)
        throw new NotSupportedException("The previous function is not composable.");
      return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.countIfs"), new BodyOperationParameter[1]
      {
        new BodyOperationParameter(nameof (values), values)
      });
    }

    /// <summary>
    /// The Coup* methods (CoupDayBs, CoupDays, CoupDaysNc, CoupNcd, CoupNum, CoupPcd) all build the
    /// same four-entry body: settlement, maturity, frequency, basis. Only the segment differs, so a
    /// change to that parameter list has to be repeated in each of them.
    /// </summary>
    [OriginalName("coupDayBs")]
    public static DataServiceActionQuerySingle<WorkbookFunctionResult> CoupDayBs(this DataServiceQuerySingle<WorkbookFunctions> source, Json settlement, Json maturity, Json frequency, Json basis)
    {
      if (!source.IsComposable)
        throw new NotSupportedException("The previous function is not composable.");
      // The array length 4 matches the four initializers.
      return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.coupDayBs"), new BodyOperationParameter[4]
      {
        new BodyOperationParameter(nameof (settlement), settlement),
        new BodyOperationParameter(nameof (maturity), maturity),
        new BodyOperationParameter(nameof (frequency), frequency),
        new BodyOperationParameter(nameof (basis), basis)
      });
    }

    /// <summary>
    /// Same four entries as CoupDayBs. The segment is microsoft.graph.coupDays.
    /// </summary>
    [OriginalName("coupDays")]
    public static DataServiceActionQuerySingle<WorkbookFunctionResult> CoupDays(this DataServiceQuerySingle<WorkbookFunctions> source, Json settlement, Json maturity, Json frequency, Json basis)
    {
      if (!source.IsComposable)
        throw new NotSupportedException("The previous function is not composable.");
      return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.coupDays"), new BodyOperationParameter[4]
      {
        new BodyOperationParameter(nameof (settlement), settlement),
        new BodyOperationParameter(nameof (maturity), maturity),
        new BodyOperationParameter(nameof (frequency), frequency),
        new BodyOperationParameter(nameof (basis), basis)
      });
    }

    /// <summary>
    /// Same four entries again. The segment microsoft.graph.coupDaysNc selects the function.
    /// </summary>
    [OriginalName("coupDaysNc")]
    public static DataServiceActionQuerySingle<WorkbookFunctionResult> CoupDaysNc(this DataServiceQuerySingle<WorkbookFunctions> source, Json settlement, Json maturity, Json frequency, Json basis)
    {
      if (!source.IsComposable)
        throw new NotSupportedException("The previous function is not composable.");
      return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.coupDaysNc"), new BodyOperationParameter[4]
      {
        new BodyOperationParameter(nameof (settlement), settlement),
        new BodyOperationParameter(nameof (maturity), maturity),
        new BodyOperationParameter(nameof (frequency), frequency),
        new BodyOperationParameter(nameof (basis), basis)
      });
    }

    /// <summary>
    /// Same settlement, maturity, frequency and basis body. The segment is microsoft.graph.coupNcd.
    /// </summary>
    [OriginalName("coupNcd")]
    public static DataServiceActionQuerySingle<WorkbookFunctionResult> CoupNcd(this DataServiceQuerySingle<WorkbookFunctions> source, Json settlement, Json maturity, Json frequency, Json basis)
    {
      if (!source.IsComposable)
        throw new NotSupportedException("The previous function is not composable.");
      return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.coupNcd"), new BodyOperationParameter[4]
      {
        new BodyOperationParameter(nameof (settlement), settlement),
        new BodyOperationParameter(nameof (maturity), maturity),
        new BodyOperationParameter(nameof (frequency), frequency),
        new BodyOperationParameter(nameof (basis), basis)
      });
    }

    /// <summary>
    /// Same four-entry body. The segment is microsoft.graph.coupNum.
    /// </summary>
    [OriginalName("coupNum")]
    public static DataServiceActionQuerySingle<WorkbookFunctionResult> CoupNum(this DataServiceQuerySingle<WorkbookFunctions> source, Json settlement, Json maturity, Json frequency, Json basis)
    {
      if (!source.IsComposable)
        throw new NotSupportedException("The previous function is not composable.");
      return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.coupNum"), new BodyOperationParameter[4]
      {
        new BodyOperationParameter(nameof (settlement), settlement),
        new BodyOperationParameter(nameof (maturity), maturity),
        new BodyOperationParameter(nameof (frequency), frequency),
        new BodyOperationParameter(nameof (basis), basis)
      });
    }

    /// <summary>
    /// Last of the Coup* group, with the same body and the segment microsoft.graph.coupPcd.
    /// </summary>
    [OriginalName("coupPcd")]
    public static DataServiceActionQuerySingle<WorkbookFunctionResult> CoupPcd(this DataServiceQuerySingle<WorkbookFunctions> source, Json settlement, Json maturity, Json frequency, Json basis)
    {
      if (!source.IsComposable)
        throw new NotSupportedException("The previous function is not composable.");
      return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.coupPcd"), new BodyOperationParameter[4]
      {
        new BodyOperationParameter(nameof (settlement), settlement),
        new BodyOperationParameter(nameof (maturity), maturity),
        new BodyOperationParameter(nameof (frequency), frequency),
        new BodyOperationParameter(nameof (basis), basis)
      });
    }

    /// <summary>
    /// Single-number wrapper keyed number. The segment is microsoft.graph.csc.
    /// </summary>
    [OriginalName("csc")]
    public static DataServiceActionQuerySingle<WorkbookFunctionResult> Csc(this DataServiceQuerySingle<WorkbookFunctions> source, Json number)
    {
      if (!source.IsComposable)
        throw new NotSupportedException("The previous function is not composable.");
      return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.csc"), new BodyOperationParameter[1]
      {
        new BodyOperationParameter(nameof (number), number)
      });
    }

    /// <summary>
    /// Same as Csc except for the segment microsoft.graph.csch.
    /// </summary>
    [OriginalName("csch")]
    public static DataServiceActionQuerySingle<WorkbookFunctionResult> Csch(this DataServiceQuerySingle<WorkbookFunctions> source, Json number)
    {
      if (!source.IsComposable)
        throw new NotSupportedException("The previous function is not composable.");
      return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.csch"), new BodyOperationParameter[1]
      {
        new BodyOperationParameter(nameof (number), number)
      });
    }

    /// <summary>
    /// Sends six entries, the most of any method here: rate, nper, pv, startPeriod, endPeriod,
    /// type. The keys are the C# parameter names, so nper and pv go out exactly as spelled.
    /// </summary>
    [OriginalName("cumIPmt")]
    public static DataServiceActionQuerySingle<WorkbookFunctionResult> CumIPmt(this DataServiceQuerySingle<WorkbookFunctions> source, Json rate, Json nper, Json pv, Json startPeriod, Json endPeriod, Json type)
    {
      if (!source.IsComposable)
        throw new NotSupportedException("The previous function is not composable.");
      // The array length 6 must stay equal to the six initializers. Their order follows the
      // parameter list.
      return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.cumIPmt"), new BodyOperationParameter[6]
      {
        new BodyOperationParameter(nameof (rate), rate),
        new BodyOperationParameter(nameof (nper), nper),
        new BodyOperationParameter(nameof (pv), pv),
        new BodyOperationParameter(nameof (startPeriod), startPeriod),
        new BodyOperationParameter(nameof (endPeriod), endPeriod),
        new BodyOperationParameter(nameof (type), type)
      });
    }

    /// <summary>
    /// Takes the same six parameters as CumIPmt. The segment microsoft.graph.cumPrinc selects the
    /// function.
    /// </summary>
    [OriginalName("cumPrinc")]
    public static DataServiceActionQuerySingle<WorkbookFunctionResult> CumPrinc(this DataServiceQuerySingle<WorkbookFunctions> source, Json rate, Json nper, Json pv, Json startPeriod, Json endPeriod, Json type)
    {
      if (!source.IsComposable)
        throw new NotSupportedException("The previous function is not composable.");
      return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.cumPrinc"), new BodyOperationParameter[6]
      {
        new BodyOperationParameter(nameof (rate), rate),
        new BodyOperationParameter(nameof (nper), nper),
        new BodyOperationParameter(nameof (pv), pv),
        new BodyOperationParameter(nameof (startPeriod), startPeriod),
        new BodyOperationParameter(nameof (endPeriod), endPeriod),
        new BodyOperationParameter(nameof (type), type)
      });
    }

    /// <summary>
    /// database, field and criteria make up the body. Dcount and DcountA build the same three
    /// entries.
    /// </summary>
    [OriginalName("daverage")]
    public static DataServiceActionQuerySingle<WorkbookFunctionResult> Daverage(this DataServiceQuerySingle<WorkbookFunctions> source, Json database, Json field, Json criteria)
    {
      if (!source.IsComposable)
        throw new NotSupportedException("The previous function is not composable.");
      // A source URI ending in .../functions becomes .../functions/microsoft.graph.daverage.
      return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.daverage"), new BodyOperationParameter[3]
      {
        new BodyOperationParameter(nameof (database), database),
        new BodyOperationParameter(nameof (field), field),
        new BodyOperationParameter(nameof (criteria), criteria)
      });
    }

    /// <summary>
    /// The C# name is Dcount, while OriginalName and the segment both use lower-case dcount. The
    /// service-side spelling lives in those two strings, not in the method name.
    /// </summary>
    [OriginalName("dcount")]
    public static DataServiceActionQuerySingle<WorkbookFunctionResult> Dcount(this DataServiceQuerySingle<WorkbookFunctions> source, Json database, Json field, Json criteria)
    {
      if (!source.IsComposable)
        throw new NotSupportedException("The previous function is not composable.");
      return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.dcount"), new BodyOperationParameter[3]
      {
        new BodyOperationParameter(nameof (database), database),
        new BodyOperationParameter(nameof (field), field),
        new BodyOperationParameter(nameof (criteria), criteria)
      });
    }

    /// <summary>
    /// Same three-entry body as Dcount. The segment microsoft.graph.dcountA picks this variant.
    /// </summary>
    [OriginalName("dcountA")]
    public static DataServiceActionQuerySingle<WorkbookFunctionResult> DcountA(this DataServiceQuerySingle<WorkbookFunctions> source, Json database, Json field, Json criteria)
    {
      if (!source.IsComposable)
        throw new NotSupportedException("The previous function is not composable.");
      // For a source URI ending in .../functions this becomes
      // .../functions/microsoft.graph.dcountA, sent with database, field and criteria in the body
      // only when the returned query is executed.
      return new DataServiceActionQuerySingle<WorkbookFunctionResult>(source.Context, source.AppendRequestUri("microsoft.graph.dcountA"), new BodyOperationParameter[3]
      {
        new BodyOperationParameter(nameof (database), database),
        new BodyOperationParameter(nameof (field), field),
        new BodyOperationParameter(nameof (criteria), criteria)
      });
    }
  }
}

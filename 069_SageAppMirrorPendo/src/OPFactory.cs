/*
 * COM-creatable entry point that builds account, user and settings objects and starts an OPWorker
 * through a fluent chain. CreateWorker stores the account, SetUser or SetAnonymous stores the
 * user, and Run or RunSettings creates a new worker from both. Because the account and user live
 * in instance fields, the chain has to be called in that order on the same factory, and a later
 * CreateWorker or SetUser replaces what subsequent runs use. The static RunWorker overloads bypass
 * that stored state. The static trace helpers write one tab-separated line per entry to
 * System.Diagnostics.Trace, with a timestamp first.
 */
using System;
using Sage.AppMirror.Pendo;
using System.Windows.Forms;
using System.Diagnostics;
using IDictEntry = System.Collections.IDictionaryEnumerator;
using System.Runtime.InteropServices;

namespace Sage.AppMirror.Pendo
{
  /// <summary>
  /// A COM object which creates App Mirror instances to use with web application.
  /// </summary>
  [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.None)]
  [ComDefaultInterface(typeof(IOPFactory))]
  [ProgId("SageAppMirrorPendo10.Factory")]
  [Guid("F6BB82B2-7705-4BAA-9103-D4B3DA751015")]
  public sealed class OPFactory : IOPFactory, IOPWorkerInitializer, IOPWorkerContext
  {
    /// <summary>
    /// Header name that Extensions.IsInvalid looks for to flag WebView2 requests that lack the API
    /// key.
    /// </summary>
    public static string HEADER_API_KEY_NAME { get; } = "x-app-mirror-apikey";

    /// <summary>
    /// Its level can come from an application-configuration switch of the same name.
    /// </summary>
    internal static TraceSwitch TraceLevelSwitch { get; } = new TraceSwitch("TraceLevelSwitch", "Application Trace Level Switch");

    OPAccount _account;
    OPUser _user;

    OPAccount IOPFactory.CreateAccount(string apiKey, string accountId, string product, string app, int version, string country, string plan, int expires)
    {
      return new OPAccount(apiKey, accountId, product, app, version, country, plan, expires);
    }

    OPUser IOPFactory.CreateUser(string id, bool isDemo, bool isNew, bool hasAnalyticsConsent, bool hasMarketingConsent)
    {
      return new OPUser(id, isDemo, isNew, hasAnalyticsConsent, hasMarketingConsent);
    }

    OPSettings IOPFactory.CreateSettings()
    {
      return new OPSettings();
    }

    // IOPWorkerInitializer, IOPWorkerContext implementations
    IOPWorkerInitializer IOPFactory.CreateWorker(OPAccount account)
    {
      _account = account;
      // Returning the factory itself lets the one object serve as both IOPWorkerInitializer and
      // IOPWorkerContext for the rest of the chain.
      return this;
    }

    IOPWorkerContext IOPWorkerInitializer.SetUser(OPUser user)
    {
      _user = user;
      return this;
    }

    IOPWorkerContext IOPWorkerInitializer.SetAnonymous()
    {
      // Replaces any user stored earlier with the anonymous user from OPUser.CreateAnonymous.
      _user = OPUser.CreateAnonymous();
      return this;
    }

    OPWorker IOPWorkerContext.Run()
    {
      // Uses whatever CreateWorker and SetUser last stored, and runs with null settings.
      return OPWorker.Create(_account)
                      .SetUser(_user)
                      .Run(null);
    }

    OPWorker IOPWorkerContext.RunSettings(OPSettings settings)
    {
      return OPWorker.Create(_account)
                      .SetUser(_user)
                      .Run(settings);
    }

    // --------------------- Alternate Run Options --------------------- //
    public static OPWorker RunWorker(OPAccount account, OPUser user = null, OPSettings settings = null)
    {
      // A null user or null settings is passed straight through to the worker.
      return OPWorker.Create(account)
                      .SetUser(user)
                      .Run(settings);
    }

    public static OPWorker RunWorker(OPWorker instance, OPUser user = null, OPSettings settings = null)
    {
      // Reuses the given worker instead of creating one, so its existing account is kept.
      return instance.SetUser(user)
                 .Run(settings);
    }

    internal static IOPMirrorView CreateMirrorRender(OPWorker worker)
    {
      return new EdgeMirrorForm(worker);
    }

    /// <summary>
    /// A helper method to write an information entry to the current trace log.
    /// </summary>
    /// <param name="ctx"></param>
    /// <param name="evt"></param>
    /// <param name="data"></param>
    public static void TraceInformation(OPGuideEventArgs args, string ctx, string evt, string data = "")
    {
      // Columns are timestamp, session, guide name, guide id, context, event and data; a null args
      // leaves the three guide columns empty.
      System.Diagnostics.Trace.TraceInformation($"{DateTime.Now.ToAppMirrorLogger()}\t{args?.Session}\t{args?.Name}\t{args?.Id}\t{ctx}\t{evt}\t{data}");
    }

    /// <summary>
    /// A helper method to write an error entry to the current trace log.
    /// </summary>
    /// <param name="ctx"></param>
    /// <param name="evt"></param>
    /// <param name="data"></param>
    public static void TraceError(OPGuideEventArgs args, string ctx, string evt, string data = "")
    {
      System.Diagnostics.Trace.TraceError($"{DateTime.Now.ToAppMirrorLogger()}\t{args?.Session}\t{args?.Name}\t{args?.Id}\t{ctx}\t{evt}\t{data}");
    }

    internal static void TraceInteraction(string session, string module, string feature, string ctx, string evt, string data = "")
    {
      // Same column layout as TraceInformation, but columns three and four carry module and
      // feature instead of guide name and id.
      System.Diagnostics.Trace.TraceInformation($"{DateTime.Now.ToAppMirrorLogger()}\t{session}\t{module}\t{feature}\t{ctx}\t{evt}\t{data}");
    }

    internal static void TraceWriteLineIf(bool condition, OPGuideEventArgs args, string ctx, string evt, string data = "")
    {
      // Writes through TraceInformation only when condition is true, though the caller has already
      // built data.
      if (condition)
      {
        TraceInformation(args, ctx, evt, data);
      }
    }
  }
}

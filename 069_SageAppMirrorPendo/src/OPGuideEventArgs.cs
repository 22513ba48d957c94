/*
 * Carries one guide's state between the worker, its view and COM scripts. It is built either
 * directly or from a custom-scheme URL, whose path segments give module and feature and whose
 * query fills the OPGuide with name, kind, steps, size and var_ values. The On methods store the
 * incoming value in a property and then raise the matching event, tracing any handler exception
 * instead of passing it back to the caller. Key, built from module and feature, is how
 * OPGuideEvents and OPWorkerCIDs index instances.
 */
using System;
using System.Collections;
using IDictEntry = System.Collections.IDictionaryEnumerator;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Opdictionary = Sage.AppMirror.Pendo.OPDictionary<string, string>;
using System.Web;

namespace Sage.AppMirror.Pendo
{
  /// <summary>
  /// <c>EventArgs</c> called when a framework event has fired with app guide 
  /// information to use to assess action to take with UI/UX.
  /// </summary>
  [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.None)]
  [ComDefaultInterface(typeof(IOPGuideEventArgs))]
  [Guid("AC27DDC1-8DB7-4596-9C2D-A673956DF312")]
  public sealed class OPGuideEventArgs : EventArgs, IOPGuideEventArgs
  {
    private const string EMPTY_STRING = "";
    private const string GUIDE_TYPE_WALKTHROUGH = "Walkthrough";
    private const string URL_SEGMENT_SEPARATOR = "/";

    /// <summary>
    /// These forwarding properties fall back to an empty string, 0 or false whenever Guide is null.
    /// </summary>
    public string Id => this.Guide?.Id ?? EMPTY_STRING;
    public string Module => this.Guide?.Module ?? EMPTY_STRING;
    public string Feature => this.Guide?.Feature ?? EMPTY_STRING;
    public string Name => this.Guide?.Name ?? EMPTY_STRING;
    public string Kind => this.Guide?.Kind ?? EMPTY_STRING;
    public int Steps => this.Guide?.Steps ?? 0;
    public string LaunchMethod => this.Guide?.LaunchMethod ?? EMPTY_STRING;
    public bool AutoHeight => this.Guide?.AutoHeight ?? false;
    public int Width => this.Guide?.Width ?? 0;
    public int Height => this.Guide?.Height ?? 0;
    
    public string TryGetValue(string name) => this.Guide?.TryGetValue(name) ?? EMPTY_STRING;
    /// <summary>
    /// 0 when no client window has been set.
    /// </summary>
    public int ClientWindowHandle => this.ClientWindow?.Handle.ToInt32() ?? 0;

    public static OPGuideEventArgs Create(OPWorker worker, string guideId, string module, string feature = EMPTY_STRING, Uri url = null)
    {
      return new OPGuideEventArgs(worker, guideId, module, feature, url);
    }

    internal static string CreateKey(string module, string feature)
    {
      // Module "sales" with feature "invoice" gives "sales+invoice"; an empty or null feature
      // gives just "sales".
      return !String.IsNullOrEmpty(feature) ? module + '+' + feature : module;
    }

    internal static OPGuideEventArgs Create(OPWorker worker, Uri url, bool isReplay = false)
    {
      var module = url.Segments.Length >= 2 ? url.Segments[1].Replace(URL_SEGMENT_SEPARATOR, EMPTY_STRING) : EMPTY_STRING;
      var feature = url.Segments.Length >= 3 ? url.Segments[2].Replace(URL_SEGMENT_SEPARATOR, EMPTY_STRING) : EMPTY_STRING;
      // Missing query names fall back through the NameValueCollection helpers to "", 0 or false
      // rather than throwing.
      var args = HttpUtility.ParseQueryString(url.Query);
      var session = args.TryGetValue("pendo");
      var name = args.TryGetValue("name");
      var kind = args.TryGetValue("kind");
      var launch = args.TryGetValue("launch_method");
      var height = args.TryGetBoolValue("auto_height");
      var steps = args.TryGetIntValue("steps");
      var heightValue = args.TryGetIntValue("height");
      var width = args.TryGetIntValue("width");
      // The "pendo" query value is passed as the guide identifier, so it becomes Guide.Id.
      var openargs = OPGuideEventArgs.Create(worker, session, module, feature, url);

      // Each setter goes through OPDictionary.Add, which replaces any value already stored under
      // the same key.
      openargs.Guide.Name = name;
      openargs.Guide.Kind = kind;
      openargs.Guide.Steps = steps;
      openargs.Guide.LaunchMethod = launch;
      openargs.Guide.AutoHeight = height;
      openargs.Guide.Width = width;
      openargs.Guide.Height = heightValue;

      // Matching is case-insensitive and drops the four-character prefix, so
      // var_app_data_modeless=1 is stored as guide_app_data_modeless and is later read by
      // ModelessGuideRequested; a var_id would replace the Id set above.
      foreach (var key in args.FindKeyStartsWith("var_"))
      {
        openargs.Guide.Add(key.Substring("var_".Length), args.TryGetValue(key));
      }

      // These must come after the var_ loop because they read keys that it adds.
      openargs.WindowTitle = openargs.Guide.WindowTitle;
      openargs.WindowModeless = openargs.Guide.ModelessGuideRequested;
      openargs.WindowSizable = openargs.Guide.SizableGuideRequested; 
      openargs.IsReplay = isReplay;
      return openargs;
    }

    private OPGuideEventArgs(OPWorker worker, string guideId, string module, string feature = EMPTY_STRING, Uri url = null)
    {
      // A null worker leaves ApiKey and Session null.
      this.ApiKey = worker?.ApiKey;
      this.Session = worker?.Session;
      this.RequestUrl = this.Url = url != null ? url.ToString() : null;
      this.Guide = new OPGuide(guideId, module, feature);
    }

    public event EventHandler GuideAction;
    public event EventHandler GuideDismiss;
    public event EventHandler GuideReady;
    public event EventHandler GuideStep;
    public event EventHandler WindowMoved;
    public event EventHandler WindowResized;
    public event EventHandler MoveWindow;
    public event EventHandler SizeWindow;

    /// <summary>
    /// Set by OnGuideDismiss, cleared by OnGuideReady and copied onto stored entries by
    /// OPGuideEvents.SyncWith.
    /// </summary>
    public bool Dismissed { get; internal set; }
    public string RequestUrl { get; private set; }
    public string Url { get; private set; }
    public string Action { get; private set; }
    public int Step { get; private set; }
    public OPGuide Guide { get; private set; }
    public string WindowTitle { get; set; }
    public bool WindowSizable { get; set; }
    public bool WindowModeless { get; set; }
    public int WindowLocationX { get; private set; }
    public int WindowLocationY { get; private set; }

    /// <summary>
    /// SetWindowLocation and SetWindowSize are requests that raise MoveWindow and SizeWindow, while
    /// OnWindowMoved and OnWindowResized report changes through WindowMoved and WindowResized; both
    /// paths write the same location and size properties.
    /// </summary>
    public void SetWindowLocation(int x, int y)
    {
      this.OnMoveWindow(x, y);
    }

    public int WindowSizeWidth { get; private set; }
    public int WindowSizeHeight { get; private set; }

    public void SetWindowSize(int w, int h)
    {
      this.OnSizeWindow(w, h);
    }

    /// <summary>
    /// Steps of 3, or Kind "walkthrough" in any case, makes this a walkthrough; a one-step guide of
    /// another kind is not.
    /// </summary>
    public bool IsWalkthrough => this.Guide.Steps > 1 || this.Guide.Kind.EqualsInvariant(GUIDE_TYPE_WALKTHROUGH);
    public string Key => OPGuideEventArgs.CreateKey(this.Module, this.Feature);
    public string ApiKey { get; }
    public IWin32Window ClientWindow { get; set; }
    public bool HasClientWindowHandle => this.ClientWindow != null && this.ClientWindow.Handle != IntPtr.Zero;
    public IWin32Window OwnerWindow { get; set; }
    public bool HasOwnerHandle => this.OwnerWindow != null && this.OwnerWindow.Handle != IntPtr.Zero;
    public string CId { get; set; }
    public bool IsIPD { get; set; } = false;
    public bool IsReplay { get; internal set; }
    public string Session { get; }

    public override string ToString() 
    {
      return this.Url;
    }

    public void OnGuideDismiss(bool dontShowAgain)
    { 
      try
      {
        // Dismissed holds only the dontShowAgain flag, so a plain close leaves it false.
        this.Dismissed = dontShowAgain;
        this.GuideDismiss?.Invoke(this, EventArgs.Empty);
      }
      catch (Exception ex)
      {
        System.Diagnostics.Trace.TraceError(ex.ToString());
      }
    }

    public void OnGuideReady()
    {
      try
      {
        // A guide that becomes ready again is no longer treated as dismissed.
        this.Dismissed = false;
        this.GuideReady?.Invoke(this, EventArgs.Empty);
      }
      catch (Exception ex)
      {
        System.Diagnostics.Trace.TraceError(ex.ToString());
      }
    }

    public void OnGuideAction(string action)
    {
      try
      {
        this.Action = action;
        this.GuideAction?.Invoke(this, EventArgs.Empty);
      }
      catch (Exception ex) 
      { 
        System.Diagnostics.Trace.TraceError(ex.ToString());
      }
    }

    public void OnWindowMoved(int x, int y)
    {   
      try
      {
        this.WindowLocationX = x;
        this.WindowLocationY = y;
        this.WindowMoved?.Invoke(this, EventArgs.Empty);
      }
      catch (Exception ex) 
      { 
        System.Diagnostics.Trace.TraceError(ex.ToString());
      }
    }

    public void OnWindowResized(int w, int h)
    {   
      try
      {
        this.WindowSizeWidth = w;
        this.WindowSizeHeight = h;
        this.WindowResized?.Invoke(this, EventArgs.Empty);
      }
      catch (Exception ex) 
      { 
        System.Diagnostics.Trace.TraceError(ex.ToString());
      }
    }

    public void OnMoveWindow(int x, int y)
    {
      try
      {
        this.WindowLocationX = x;
        this.WindowLocationY = y;
        this.MoveWindow?.Invoke(this, EventArgs.Empty);
      }
      catch (Exception ex) 
      { 
        System.Diagnostics.Trace.TraceError(ex.ToString());
      }
    }

    public void OnSizeWindow(int w, int h)
    {
      try
      {
        this.WindowSizeWidth = w;
        this.WindowSizeHeight = h;
        this.SizeWindow?.Invoke(this, EventArgs.Empty);
      }
      catch (Exception ex) 
      { 
        System.Diagnostics.Trace.TraceError(ex.ToString());
      }
    }

    public void OnGuideStep(int step)
    {
      try
      {
        this.Step = step;
        this.GuideStep?.Invoke(this, EventArgs.Empty);
      }
      catch (Exception ex) 
      { 
        System.Diagnostics.Trace.TraceError(ex.ToString());
      }
    }

    internal OPGuideEventArgs UpdateUrl(Uri url)
    {
      // Only Url changes; RequestUrl keeps the URL given at construction.
      this.Url = url.ToString();
      return this;
    }

    internal bool IsGuideAction => this.Action.Something();

    /// <summary>
    /// A non-empty Action turns a request into an action, so once OnGuideAction stores one, this
    /// args stops counting as a guide request.
    /// </summary>
    internal bool IsGuideRequest => this.Id.Something() && !this.IsGuideAction;
  }
}

/*
 * Coordinates the guide flow for one account: it collects interactions and guide requests, queues
 * them, and once running drains the queue either into the mirror view as page URLs or into
 * ShowGuide events. Callers create it with an account and call SetUser, then Run with optional
 * settings; Run wires nothing unless both the account and the user have ids. Three stores connect
 * the paths: the event queue, a CID registry, and IPDGuides, which holds guides received through
 * OnIPDGuide so that a later matching interaction replays its guide in place of a page visit. For
 * every guide it shows, the worker subscribes to the guide's action, step, dismiss, move and
 * resize events and relays them through its own COM events.
 */
using Microsoft.Win32;
using Sage.AppMirror.Pendo.Properties;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Sage.AppMirror.Pendo
{
    /// <summary>
    /// OPWorker class
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(IOPWorker))]
    [ComVisible(true)]
    [Guid("43AE9890-523C-4086-A0CC-6E9B08305C0A")]
    [ComSourceInterfaces(typeof(IOPWorkerEvents))]
    public sealed class OPWorker : IOPWorker, IDisposable
    {
        /// <summary>
        /// The only way to construct a worker; the account is fixed for the worker's lifetime.
        /// </summary>
        public static OPWorker Create(OPAccount account)
        {
            return new OPWorker(account);
        }

        private const string EMPTY_STRING = "";

        /// <summary>
        /// Pending events, drained by the Changed handler that AppMirror_DoWork attaches.
        /// </summary>
        private OPWorkerQueue WorkerQueue { get; }
        /// <summary>
        /// Valid queued events register here, shown guides are synced with it, and dismissed guides
        /// are unregistered from it.
        /// </summary>
        private OPWorkerCIDs WorkerCIDs { get; }
        /// <summary>
        /// Guides from OnIPDGuide, keyed by event key; QueueInteraction checks it before queuing
        /// each plain interaction.
        /// </summary>
        public OPGuideEvents IPDGuides { get; } = new OPGuideEvents();

        /// <summary>
        /// User stays null here, so Run does nothing until SetUser has been called.
        /// </summary>
        private OPWorker(OPAccount account)
        {
            Account = account;
            WorkerQueue = new OPWorkerQueue(this);
            WorkerCIDs = new OPWorkerCIDs();
        }

        /// <summary>
        /// Null until Run is called; IsDebug, IsStaged and Mode fall back to false or empty while
        /// it is null.
        /// </summary>
        private OPSettings _Settings;
        /// <summary>
        /// Filled on the first read of AppMirrorHost and never recomputed afterwards.
        /// </summary>
        private string _AppMirrorHost;

        /// <summary>
        /// Each event is raised by its matching On method inside a try block, so an exception from
        /// a subscriber is traced and not passed on.
        /// </summary>
        public event GuideEventHandler ShowGuide;
        public event GuideEventHandler IPDGuide;
        public event GuideEventHandler GuideAction;
        public event GuideEventHandler GuideStep;
        public event GuideEventHandler GuideDismiss;
        public event GuideEventHandler GuideMove;
        public event GuideEventHandler GuideResize;

        public int ParentHWnd { get; private set; }

        /// <summary>
        /// Maps to <see cref="IOPWorker.Account" />
        /// </summary>
        public OPAccount Account { get; }

        /// <summary>
        /// Maps to <see cref="IOPWorker.User" />
        /// </summary>
        public OPUser User { get; private set; }

        /// <summary>
        /// Maps to <see cref="IOPWorker.SetUser(OPUser)" />
        /// </summary>
        /// <param name="user">An <see cref="OPUser" />. If null, OPUser rendered in anonymous mode</param>
        /// <returns><see cref="OPWorker" /></returns>
        public OPWorker SetUser(OPUser user)
        {
            // A null user becomes the anonymous user, so User is never null after this call;
            // stored IPD guides and registered CIDs from the previous user are cleared.
            User = user ?? OPUser.CreateAnonymous();
            IPDGuides.Clear(true);
            WorkerCIDs.Clear();
            return this;
        }

        /// <summary>
        /// Maps to <see cref="IOPWorker.SetUser(OPUser, bool)" />
        /// </summary>
        /// <param name="user">An <see cref="OPUser" />. If null, OPUser rendered in anonymous mode</param>
        /// <param name="resetWithIPD">True to reset with in-product data</param>
        /// <returns><see cref="OPWorker" /></returns>
        public OPWorker SetUser(OPUser user, bool resetWithIPD)
        {
            // The queue is cleared after the user swap, with resetWithIPD passed through to its
            // Clear.
            SetUser(user);
            WorkerQueue.Clear(resetWithIPD);
            return this;
        }

        /// <summary>
        /// Maps to <see cref="IOPWorker.SetParentHWnd(int)" />
        /// </summary>
        /// <param name="parentHWnd">An instance of <see cref="IntPtr.ToInt32" /></param>
        /// <returns><see cref="OPWorker" /></returns>
        public OPWorker SetParentHWnd(int parentHWnd)
        {
            // Returns the worker so setup calls can be chained.
            ParentHWnd = parentHWnd;
            return this;
        }

        /// <summary>
        /// Maps to <see cref="IOPWorker.QueueInteraction(string)" />
        /// </summary>
        /// <param name="module">An <see cref="OPEvent" /> Module scheduled to start</param>
        public void QueueInteraction(string module)
        {
            // Both overloads route through the CID-taking methods with an empty CID.
            QueueModuleInteraction(module, EMPTY_STRING);
        }

        /// <summary>
        /// Maps to <see cref="IOPWorker.QueueInteraction(string, string)" />
        /// </summary>
        /// <param name="module">An <see cref="OPEvent" /> Module scheduled to start</param>
        /// <param name="feature">An <see cref="OPEvent" /> Feature scheduled to start</param>
        public void QueueInteraction(string module, string feature)
        {
            QueueFeatureInteraction(module, feature, EMPTY_STRING);
        }

        /// <summary>
        /// Queues a module interaction which accepts an optional CID
        /// </summary>
        /// <param name="module">An <see cref="OPEvent" /> Module scheduled to start</param>
        /// <param name="cid">An <see cref="OPEvent" /> CID is to determine the applicability of the interaction.</param>
        public void QueueModuleInteraction(string module, string cid = EMPTY_STRING)
        {
            QueueInteraction(CreateEvent(module, EMPTY_STRING, cid));
        }

        /// <summary>
        /// Queues a module interaction which accepts an optional CID and tracking pair
        /// </summary>
        /// <param name="module">An <see cref="OPEvent" /> Module scheduled to start</param>
        /// <param name="cid">An <see cref="OPEvent" /> CID is to determine the applicability of the interaction.</param>
        public void QueueModuleInteractionWithTracking(
            string module,
            string cid,
            string trackingName,
            string key0 = "",
            string value0 = "",
            string key1 = "",
            string value1 = "",
            string key2 = "",
            string value2 = "",
            string key3 = "",
            string value3 = "",
            string key4 = "",
            string value4 = "",
            string key5 = "",
            string value5 = "",
            string key6 = "",
            string value6 = "",
            string key7 = "",
            string value7 = "",
            string key8 = "",
            string value8 = "",
            string key9 = "",
            string value9 = ""
            )
        {
            // Tracking is attached before queuing because CreateUrl reads it only when the queue
            // is drained.
            var interaction = CreateEvent(module, EMPTY_STRING, cid);
            AddTracking(interaction, trackingName, key0, value0, key1, value1, key2, value2, key3, value3, key4, value4, key5, value5, key6, value6, key7, value7, key8, value8, key9, value9);
            QueueInteraction(interaction);
        }

        /// <summary>
        /// Queues a feature interaction
        /// </summary>
        /// <param name="module">An <see cref="OPEvent" /> Module scheduled to start</param>
        /// <param name="feature">An <see cref="OPEvent" /> Feature scheduled to start</param>
        /// <param name="cid">An <see cref="OPEvent" /> CID is to determine the applicability of the interaction.</param>
        public void QueueFeatureInteraction(string module, string feature, string cid = EMPTY_STRING)
        {
            QueueInteraction(CreateEvent(module, feature, cid));
        }

        /// <summary>
        /// Queues a feature interaction which accepts an optional CID and tracking pair
        /// </summary>
        /// <param name="module">An <see cref="OPEvent" /> Module scheduled to start</param>
        /// <param name="feature">An <see cref="OPEvent" /> Feature scheduled to start</param>
        /// <param name="cid">An <see cref="OPEvent" /> CID is to determine the applicability of the interaction.</param>
        public void QueueFeatureInteractionWithTracking(
            string module,
            string feature,
            string cid,
            string trackingName,
            string key0 = "",
            string value0 = "",
            string key1 = "",
            string value1 = "",
            string key2 = "",
            string value2 = "",
            string key3 = "",
            string value3 = "",
            string key4 = "",
            string value4 = "",
            string key5 = "",
            string value5 = "",
            string key6 = "",
            string value6 = "",
            string key7 = "",
            string value7 = "",
            string key8 = "",
            string value8 = "",
            string key9 = "",
            string value9 = ""
            )
        {
            var interaction = CreateEvent(module, feature, cid);
            AddTracking(interaction, trackingName, key0, value0, key1, value1, key2, value2, key3, value3, key4, value4, key5, value5, key6, value6, key7, value7, key8, value8, key9, value9);
            QueueInteraction(interaction);
        }

        #region Replay

        /// <summary>
        /// Maps to <see cref="IOPWorker.QueueInteraction(OPEvent)" />
        /// </summary>
        /// <param name="evt"><see cref="OPEvent" /></param>
        public void QueueInteraction(OPEvent evt)
        {
            // Invalid events are dropped without notice. A valid event registers its CID first,
            // then either replays a stored, undismissed IPD guide for its key or joins the queue
            // as a page interaction.
            if (evt.IsValid)
            {
                WorkerCIDs.Register(evt);
                if (TryFromIPDGuides(evt, out OPGuideEventArgs args))
                {
                    OPFactory.TraceInteraction(evt.Session, evt.Module, evt.Feature, "OPWorker", "TryFromIPDGuides", EMPTY_STRING);

                    QueueGuide(args);
                }
                else
                {
                    WorkerQueue.Enqueue(evt);
                }
            }
        }

        /// <summary>
        /// Maps to <see cref="IOPWorker.QueueReplay(string)" />
        /// </summary>
        /// <param name="url"></param>
        public void QueueReplay(string url)
        {
            // A malformed url throws UriFormatException here; a URL that fails IsFromAppMirror is
            // ignored.
            var uri = new Uri(url);

            if (uri.IsFromAppMirror())
            {
                var args = OPGuideEventArgs.Create(this, uri, true);
                OPFactory.TraceInformation(args, "OPWorker", "QueueReplay", EMPTY_STRING);

                QueueGuide(args);
            }
        }

        /// <summary>
        /// Maps to <see cref="IOPWorker.QueueGuide(string, string, string)" />
        /// </summary>
        /// <param name="guideId"></param>
        /// <param name="module"></param>
        /// <param name="feature"></param>
        public void QueueGuide(string guideId, string module = EMPTY_STRING, string feature = EMPTY_STRING)
        {
            QueueGuide(OPGuideEventArgs.Create(this, guideId, module, feature, null));
        }

        #endregion

        /// <summary>
        /// Initialize and run the worker instance
        /// </summary>
        /// <param name="settings"><see cref="OPSettings" />. If null, settings are read from the current user</param>
        /// <returns><see cref="OPWorker" /></returns>
        public OPWorker Run(OPSettings settings = null)
        {
            // With no settings given, the debug, staged and mode values are read through
            // Extensions.FromCurrentUser under the resource-named key.
            _Settings = settings ?? new OPSettings(DEBUG(), STAGED(), MODE());

            // Processing starts only when both account and user have ids. Each call that passes
            // this check attaches another Changed handler to the queue.
            if (Account != null && Account.Id.Something()
                && User != null && User.Id.Something())
            {
                AppMirror_DoWork(OPFactory.CreateMirrorRender(this));
            }

            return this;
        }

        /// <summary>
        /// Creates an instance of <see cref="OPEvent" />
        /// </summary>
        /// <param name="module">An <see cref="OPEvent" /> Module scheduled to start</param>
        /// <param name="feature">An <see cref="OPEvent" /> Feature scheduled to start</param>
        /// <param name="cid">An <see cref="OPEvent" /> CID is to determine the applicability of the interaction.</param>
        /// <returns><see cref="OPEvent" /></returns>
        public OPEvent CreateEvent(string module, string feature = EMPTY_STRING, string cid = EMPTY_STRING)
        {
            return OPEvent.Create(this, module, feature, cid);
        }

        /// <param name="args"></param>
        internal void QueueGuide(OPGuideEventArgs args)
        {
            // Guide events go through the same queue as page interactions, so they are handled in
            // order by the drain loop.
            WorkerQueue.Enqueue(CreateEvent(args));
        }

        internal void QueueGuide(string url)
        {
            // Parses the URL into guide arguments and queues them; a malformed url throws.
            QueueGuide(OPGuideEventArgs.Create(this, new Uri(url), false));
        }

        internal OPEvent CreateEvent(Uri url)
        {
            return OPEvent.Create(this, OPGuideEventArgs.Create(this, url, false));
        }

        internal string AppMirrorHost
        {
            get
            {
                if (_AppMirrorHost.Nothing())
                {
                    var staged = IsStaged ? Resources.STAGED_URL_PREFIX : EMPTY_STRING;
                    var mode = Mode.Something() ? Mode.ToLowerInvariant() + '-' : EMPTY_STRING;
                    var url = "https://{staged}{mode}" + Resources.APP_MIRROR_URL_DOMAIN;
                    url = url.Replace("{staged}", staged).Replace("{mode}", mode);
                    _AppMirrorHost = LOCAL().Something() ? LOCAL() : url;
                }

                return _AppMirrorHost;
            }
        }

        /// <summary>
        /// A public IOPWorker.Account.ApiKey property for internal use only
        /// </summary>
        internal string ApiKey => Account?.ApiKey;

        /// <summary>
        /// A public IOPWorker.Session property for internal use only
        /// </summary>
        internal string Session => User?.Session;

        /// <summary>
        /// False before Run; CreateUrl uses it to decide whether to include the API key.
        /// </summary>
        internal bool IsDebug => _Settings?.IsDebug ?? false;

        /// <summary>
        /// Observers are attached before ShowGuide is raised so that later actions of the shown
        /// guide reach this worker; subscribers receive the args after SyncWith has been applied
        /// from the CID registry. The trace is written whether or not a subscriber throws.
        /// </summary>
        internal void OnShowGuide(OPGuideEventArgs args)
        {
            try
            {
                LoadGuideObservers(args);
                ShowGuide?.Invoke(this, WorkerCIDs.SyncWith(args));
            }
            catch (Exception e)
            {
                Trace.TraceError(e.ToString());
            }
            finally
            {
                OPFactory.TraceInformation(args, "OPWorker", "OnShowGuide", EMPTY_STRING);
            }
        }

        /// <summary>
        /// Stores and raises a guide only when the URL is a guide request whose key is not already
        /// in IPDGuides; repeats are ignored.
        /// </summary>
        internal void OnIPDGuide(string url)
        {
            var interaction = CreateEvent(new Uri(url));
            if (interaction.IsGuideRequest && !IPDGuides.TryGetValue(interaction.Key, out _))
            {
                // Rebuilds the guide's URL with this worker's user, account and settings before
                // the guide is stored.
                interaction.UpdateGuideUrl(this);
                try
                {
                    // Storing happens before IPDGuide is raised, so a subscriber that throws does
                    // not stop the guide from being stored.
                    IPDGuides.Add(interaction.Guide);
                    IPDGuide?.Invoke(this, interaction.Guide);
                }
                catch (Exception e)
                {
                    OPFactory.TraceError(interaction.Guide, "OPWorker", "OnIPDGuide", e.ToString());
                }
                finally
                {
                    OPFactory.TraceInformation(interaction.Guide, "OPWorker", "OnIPDGuide", EMPTY_STRING);
                }
            }
        }

        internal void OnGuideAction(OPGuideEventArgs args)
        {

            // Actions of the form queue-interaction/module[/feature] are handled by the worker
            // itself and are not forwarded to GuideAction.
            if (IsWorkerAction(args))
            {
                OPFactory.TraceInformation(args, "OPWorker", "IsWorkerAction", args.Action);
                return;
            }

            try
            {
                GuideAction?.Invoke(this, args);
            }
            catch (Exception e)
            {
                Trace.TraceError(e.ToString());
            }
            finally
            {
                OPFactory.TraceInformation(args, "OPWorker", "OnGuideAction", args.Action);
            }
        }

        internal void OnGuideStep(OPGuideEventArgs args)
        {
            try
            {
                GuideStep?.Invoke(this, args);
            }
            catch (Exception e)
            {
                Trace.TraceError(e.ToString());
            }
            finally
            {
                OPFactory.TraceInformation(args, "OPWorker", "OnGuideStep", args.Step.ToString());
            }
        }

        internal void OnGuideDismiss(OPGuideEventArgs args)
        {
            // Both stores are updated before subscribers run, so the dismissal is recorded even if
            // a subscriber throws; detaching observers stops further relays from this guide.
            IPDGuides.SyncWith(args);
            WorkerCIDs.UnRegister(args);
            try
            {
                UnloadGuideObservers(args);
                GuideDismiss?.Invoke(this, args);
            }
            catch (Exception e)
            {
                Trace.TraceError(e.ToString());
            }
            finally
            {
                OPFactory.TraceInformation(args, "OPWorker", "OnGuideDismiss", $"{nameof(args.Dismissed)}:{args.Dismissed}");
            }
        }

        internal void OnGuideMove(OPGuideEventArgs args)
        {
            try
            {
                GuideMove?.Invoke(this, args);
            }
            catch (Exception e)
            {
                Trace.TraceError(e.ToString());
            }
            finally
            {
                // Move and resize are traced only when the verbose trace level is on.
                OPFactory.TraceWriteLineIf(OPFactory.TraceLevelSwitch.TraceVerbose, args, "OPWorker", "OnGuideMove", $"{args.WindowLocationX},{args.WindowLocationY}");
            }
        }

        internal void OnGuideResize(OPGuideEventArgs args)
        {
            try
            {
                GuideResize?.Invoke(this, args);
            }
            catch (Exception e)
            {
                Trace.TraceError(e.ToString());
            }
            finally
            {
                OPFactory.TraceWriteLineIf(OPFactory.TraceLevelSwitch.TraceVerbose, args, "OPWorker", "OnGuideResize", $"{args.WindowSizeWidth},{args.WindowSizeHeight}");
            }
        }

        private bool TryFromIPDGuides(OPEvent evt, out OPGuideEventArgs args)
        {
            // Returns true only for a guide that is not dismissed, which is flagged as IPD before
            // being queued.
            if (IPDGuides.TryGetValue(evt.Key, out args)
                && !args.Dismissed)
            {
                args.IsIPD = true;
            }

            // A stored but dismissed guide returns false, so the event is queued as a plain
            // interaction even though args is set.
            return args != null && !args.Dismissed;
        }

        /// <summary>
        /// Sources for Run's default settings; LOCAL supplies the host override read by
        /// AppMirrorHost.
        /// </summary>
        private static string LOCAL() { return null; }
        private static string MODE() { return Extensions.TryGetValue(Extensions.FromCurrentUser(Resources.HKEY_PENDO), Resources.HKEY_PENDO_VALUE_MODE); }
        private static bool DEBUG() { return Extensions.FromCurrentUser(Resources.HKEY_PENDO).Something(Resources.HKEY_PENDO_VALUE_DEBUG); }
        private static bool STAGED() { return Extensions.FromCurrentUser(Resources.HKEY_PENDO).Something(Resources.HKEY_PENDO_VALUE_STAGED); }

        private bool IsStaged => _Settings?.IsStaged ?? false;
        private string Mode => _Settings?.Mode ?? EMPTY_STRING;

        /// <summary>
        /// These adapters expect the sender to be the OPGuideEventArgs; any other sender reaches
        /// the On methods as null.
        /// </summary>
        private void WindowResizedHandler(object sender, EventArgs e)
        {
            OnGuideResize(sender as OPGuideEventArgs);
        }

        private void WindowMovedHandler(object sender, EventArgs e)
        {
            OnGuideMove(sender as OPGuideEventArgs);
        }

        private void GuideDismissHandler(object sender, EventArgs e)
        {
            OnGuideDismiss(sender as OPGuideEventArgs);
        }

        private void GuideStepHandler(object sender, EventArgs e)
        {
            OnGuideStep(sender as OPGuideEventArgs);
        }

        private void GuideActionHandler(object sender, EventArgs e)
        {
            OnGuideAction(sender as OPGuideEventArgs);
        }

        private void LoadGuideObservers(OPGuideEventArgs args)
        {
            // Detaching first keeps a guide that is shown again from getting a second set of
            // handlers; removing a handler that was never added has no effect.
            UnloadGuideObservers(args);
            args.GuideAction += GuideActionHandler;
            args.GuideStep += GuideStepHandler;
            args.GuideDismiss += GuideDismissHandler;
            args.WindowMoved += WindowMovedHandler;
            args.WindowResized += WindowResizedHandler;
        }

        private void UnloadGuideObservers(OPGuideEventArgs args)
        {
            args.GuideAction -= GuideActionHandler;
            args.GuideStep -= GuideStepHandler;
            args.GuideDismiss -= GuideDismissHandler;
            args.WindowMoved -= WindowMovedHandler;
            args.WindowResized -= WindowResizedHandler;
        }

        /// <summary>
        /// Trace: 'queue-interaction/Sales/Invoice' splits into three parts and queues module Sales
        /// with feature Invoice; 'queue-interaction/Sales' queues module Sales only; a bare
        /// 'queue-interaction' gives one part, returns false and goes on to GuideAction.
        /// </summary>
        private bool IsWorkerAction(OPGuideEventArgs args)
        {
            if (args.Action.StartsWithInvariant("queue-interaction"))
            {
                var parts = args.Action.Split('/');

                if (parts.Length >= 2)
                {
                    var module = parts[1];
                    if (parts.Length >= 3)
                    {
                        var feature = parts[2];
                        QueueInteraction(module, feature);
                    }
                    else
                    {
                        QueueInteraction(module);
                    }

                    return true;
                }
            }

            return false;
        }

        private void AddTracking(OPEvent interaction, string trackingName,
            string key0 = "", string value0 = "", string key1 = "", string value1 = "", string key2 = "", string value2 = "", string key3 = "", string value3 = "", string key4 = "", string value4 = "", string key5 = "", string value5 = "", string key6 = "", string value6 = "", string key7 = "", string value7 = "", string key8 = "", string value8 = "", string key9 = "", string value9 = "")
        {

            // With no tracking name, the event key becomes the track id, which OPTrack then
            // lower-cases.
            var track = new OPTrack(trackingName.Something() ? trackingName : interaction.Key);

            // A pair is added only when its key passes Something(); a value whose key is empty is
            // dropped, and pairs are added in order 0 to 9.
            if (key0.Something()) { track.Add(key0, value0); }
            if (key1.Something()) { track.Add(key1, value1); }
            if (key2.Something()) { track.Add(key2, value2); }
            if (key3.Something()) { track.Add(key3, value3); }
            if (key4.Something()) { track.Add(key4, value4); }
            if (key5.Something()) { track.Add(key5, value5); }
            if (key6.Something()) { track.Add(key6, value6); }
            if (key7.Something()) { track.Add(key7, value7); }
            if (key8.Something()) { track.Add(key8, value8); }
            if (key9.Something()) { track.Add(key9, value9); }

            interaction.AddTracking(track);
        }

        private OPEvent CreateEvent(OPGuideEventArgs args)
        {
            return OPEvent.Create(this, args);
        }

        private void AppMirror_DoWork(IOPMirrorView render)
        {
            // Each Changed notification drains the whole queue. Every event is handled in its own
            // try block, so one failure is traced and the loop carries on. Guide requests go to
            // OnShowGuide with a rebuilt URL; other events go to the render as page URLs.
            WorkerQueue.Changed += (s, a) =>
            {
                while (WorkerQueue.Count != 0)
                {
                    try
                    {
                        OPEvent interaction;

                        if (WorkerQueue.TryDequeue(out interaction))
                        {
                            if (interaction.IsGuideRequest)
                            {
                                OnShowGuide(interaction.UpdateGuideUrl(this));
                            }
                            else
                            {
                                render.Process(interaction.CreateUrl(this));
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Trace.TraceError(e.ToString());
                    }
                }
            };

            // Fired once straight away so that events queued before Run are processed.
            WorkerQueue.OnChanged();
        }

        #region IDisposable Support

        /// <summary>
        /// Dispose all managed resources
        /// </summary>
        public void Dispose()
        {
            // Unlike SetUser, this clears IPDGuides with the parameterless overload.
            WorkerQueue?.Clear();
            IPDGuides?.Clear();
            WorkerCIDs?.Clear();
        }

        #endregion
    }
}

/*
 * Builds the interaction events the worker queues and turns each one into the URI that is sent to
 * the mirror view. An event is made either from a module, feature and CID or from guide arguments,
 * and at construction it captures the worker's current session and a key from
 * OPGuideEventArgs.CreateKey. Optional OPTrack groups are attached through AddTracking into a
 * per-event OPTracking collection. CreateUrl then writes the worker's user and account, the guide
 * or timestamp parameters, the escaped module and feature fragment and the tracking groups into
 * one URI.
 */
using Sage.AppMirror.Pendo.Properties;
using System;
using System.Text;

namespace Sage.AppMirror.Pendo
{
    /// <summary>
    /// Exposes a single named interaction event
    /// </summary>
    public sealed class OPEvent
    {
        /// <summary>
        /// The constructors are private, so events are built only through these two factory
        /// overloads, which OPWorker calls.
        /// </summary>
        internal static OPEvent Create(
            OPWorker worker,
            string module,
            string feature = "",
            string cid = "")
        {
            return new OPEvent(worker, module, feature, cid);
        }

        internal static OPEvent Create(OPWorker worker, OPGuideEventArgs args)
        {
            return new OPEvent(worker, args);
        }

        /// <summary>
        /// Starts empty, so CreateUrl appends nothing for tracking unless AddTracking has been
        /// called.
        /// </summary>
        private OPTracking Tracking { get; } = new OPTracking();

        private OPEvent
            (OPWorker worker, string module, string feature = "", string cid = "")
        {
            // The session is read from the worker's user when the event is created, so an event
            // built before SetUser replaces the user keeps the earlier session.
            Session = worker.Session;
            Key = OPGuideEventArgs.CreateKey(module, feature);
            Module = module;
            Feature = feature;
            CId = cid;
            // Creation time in UTC; CreateUrl does not use it, because the timestamp parameter
            // there takes DateTime.UtcNow at the moment the URL is built.
            DateTime = DateTime.UtcNow;
        }

        /// <summary>
        /// Chains to the main constructor with the guide's module, feature and CID, so a guide
        /// event gets the same Key as a plain event with that module and feature; OPWorker relies
        /// on this to match them in IPDGuides.
        /// </summary>
        private OPEvent(OPWorker worker, OPGuideEventArgs guide)
            : this(worker, guide.Module, guide.Feature, guide.CId)
        {
            Guide = guide;
        }

        public string Key { get; }
        public string Module { get; }
        public string Feature { get; }
        public DateTime DateTime { get; }
        public string CId { get; }
        public string Session { get; }

        /// <summary>
        /// Tracks a name object
        /// </summary>
        /// <param name="track"></param>
        /// <returns>The same instance of OPEvent</returns>
        public OPEvent AddTracking(OPTrack track)
        {
            // Tracks are keyed by their lower-cased Id; returning this lets calls be chained.
            Tracking.Add(track.Id, track);
            return this;
        }

        /// <summary>
        /// OPWorker.QueueInteraction drops any event whose module fails this check.
        /// </summary>
        internal bool IsValid { get { return Module.Something(); } }

        internal OPGuideEventArgs Guide { get; }

        /// <summary>
        /// False both for plain interactions, which have no Guide, and for guide arguments that are
        /// not flagged as requests.
        /// </summary>
        internal bool IsGuideRequest { get { return Guide?.IsGuideRequest ?? false; } }

        internal OPGuideEventArgs UpdateGuideUrl(OPWorker worker)
        {
            // Guide is dereferenced without a check, so callers test IsGuideRequest first.
            return Guide.UpdateUrl(CreateUrl(worker));
        }

        internal Uri CreateUrl(OPWorker worker)
        {
            // Result shape: host/v1/page/? then an optional apiKey, then user&account, then guide
            // parameters or a timestamp, then #module/feature/ or #module//, then the tracking
            // text.
            var url = new StringBuilder(worker.AppMirrorHost + "/v1/page/?");

            if (worker.IsDebug)
            {
                // The API key is added only in debug mode, escaped and followed by '&' so that the
                // user text can follow it.
                url.Append("apiKey=" + Uri.EscapeDataString(worker.Account.ApiKey) + "&");
            }

            // User and account are appended through their string form, which comes from
            // OPDictionary with the user_ and account_ key prefixes.
            url.Append(worker.User).Append('&').Append(worker.Account);

            if (IsGuideRequest)
            {
                // Guide URLs carry the guide's IPD flag under a resource-defined parameter name,
                // followed by the guide id.
                url.Append(string.Format("&{0}={1}", Resources.DEFAULT_IPD_MODULE, Guide.IsIPD))
                    .Append("&pendo=" + Guide.Id);
            }
            else
            {
                // Page URLs get the current UTC time as HHmmssfff; for example 14:05:09.123
                // becomes timestamp=140509123.
                url.Append(string.Format("&timestamp={0:HHmmssfff}", DateTime.UtcNow));
            }

            // Module and feature sit after '#', so they form the URI fragment and not the query.
            url.Append("#" + Uri.EscapeDataString(Module) + "/");

            // An empty feature still yields '//', so the fragment always has two slash-terminated
            // segments.
            if (Feature.Something())
            {
                url.Append(Uri.EscapeDataString(Feature) + "/");
            }
            else
            {
                url.Append('/');
            }

            // Tracking text follows the last '/' directly, with no separator.
            if (Tracking.Count != 0)
            {
                url.Append(Tracking.ToString());
            }

            return new Uri(url.ToString());
        }
    }

    /// <summary>
    /// Joins the string form of each track with '&amp;', in enumeration order.
    /// </summary>
    internal class OPTracking : OPDictionary<string, OPTrack>
    {
        public override string ToString()
        {
            var s = new StringBuilder();
            foreach (var q in this)
            {
                if (s.Length != 0)
                {
                    s.Append('&');
                }
                s.Append(q.Value);
            }

            return s.ToString();
        }
    }

    /// <summary>
    /// Exposes a named track
    /// </summary>
    public sealed class OPTrack : OPDictionary<string, string>
    {
        /// <summary>
        /// Lower-casing with the invariant culture makes 'Sales' and 'sales' the same key in
        /// OPTracking.
        /// </summary>
        public OPTrack(string id)
        {
            Id = id.ToLowerInvariant();
        }

        public string Id { get; }

        /// <summary>
        /// Each field key is prefixed with the track Id and '+', so fields of different tracks stay
        /// distinct in the URL.
        /// </summary>
        internal override string CreateKey(string name) =>
            Id + "+" + base.CreateKey(name);
    }
}

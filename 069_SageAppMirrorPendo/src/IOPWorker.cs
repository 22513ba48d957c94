/*
 * COM-visible contract of a running worker, as returned by IOPWorkerContext.Run or RunSettings.
 * Callers queue module and feature interactions, guides and replays, can switch the user with
 * SetUser, and call Dispose when finished.
 */
using Sage.AppMirror.Pendo;
using System;

namespace Sage.AppMirror.Pendo
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("78A7B2AE-5118-4F5A-BD67-49494956797A")]
    public interface IOPWorker
    {
        void Dispose();

        /// <summary>
        /// Optional parameters default to empty strings, so an omitted feature or cid arrives as ""
        /// rather than null.
        /// </summary>
        void QueueInteraction(string module, string feature = "");

        void QueueGuide(string guideId, string module = "", string feature = "");

        OPWorker SetUser(OPUser user);

        void QueueReplay(string url);

        void QueueModuleInteraction(string module, string cid = "");
        void QueueFeatureInteraction(string module, string feature, string cid = "");
        /// <summary>
        /// Tracking data goes in up to ten fixed pairs, key0/value0 through key9/value9, each
        /// defaulting to an empty string when not given.
        /// </summary>
        void QueueModuleInteractionWithTracking(string module, string cid = "", string trackingName = "", string key0 = "", string value0 = "", string key1 = "", string value1 = "", string key2 = "", string value2 = "", string key3 = "", string value3 = "", string key4 = "", string value4 = "", string key5 = "", string value5 = "", string key6 = "", string value6 = "", string key7 = "", string value7 = "", string key8 = "", string value8 = "", string key9 = "", string value9 = "");
        void QueueFeatureInteractionWithTracking(string module, string feature, string cid = "", string trackingName = "", string key0 = "", string value0 = "", string key1 = "", string value1 = "", string key2 = "", string value2 = "", string key3 = "", string value3 = "", string key4 = "", string value4 = "", string key5 = "", string value5 = "", string key6 = "", string value6 = "", string key7 = "", string value7 = "", string key8 = "", string value8 = "", string key9 = "", string value9 = "");
    }
}

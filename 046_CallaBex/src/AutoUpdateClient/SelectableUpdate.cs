/*
 * Pairs an update's version text with its UpdateType in public fields.
 */
using CallaBex.AutoUpdateClient.Enums.Notifications;

namespace CallaBex.AutoUpdateClient
{
    public class SelectableUpdate
    {
        public string version;
        public UpdateType updateType;
    }

}

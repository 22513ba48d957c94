/*
 * Adds to IKnowHowToHandle a filter that chooses updates for a product and source version.
 */
using System.Collections.Generic;

namespace CallaBex.AutoUpdateClient.Interfaces
{
    public interface ISelectUpdates : CallaBex.AutoUpdateClient.Interfaces.Plugins.IKnowHowToHandle
    {
        List<string> SelectAvailableUdpates(string productId, string sourceVersion, List<string> updates);
    }
}

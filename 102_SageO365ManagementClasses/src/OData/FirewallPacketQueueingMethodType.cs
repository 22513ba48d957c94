/*
 * Enum of firewall packet queueing methods for the OData client; each OriginalName attribute gives
 * the camel-case name used on the wire, such as "queueBoth".
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData {
    [OriginalName("firewallPacketQueueingMethodType")]
    public enum FirewallPacketQueueingMethodType
    {
        [OriginalName("deviceDefault")]
        DeviceDefault,
        [OriginalName("disabled")]
        Disabled,
        [OriginalName("queueInbound")]
        QueueInbound,
        [OriginalName("queueOutbound")]
        QueueOutbound,
        [OriginalName("queueBoth")]
        QueueBoth,
    }
}

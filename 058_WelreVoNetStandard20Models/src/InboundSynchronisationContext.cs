/*
 * State for one inbound sync run: the dataset, a last timestamp and the connection to use.
 */
using System;

namespace WelreVo.NetStandard20.Models
{
    public class InboundSynchronisationContext
    {
        public Guid DatasetId { get; set; }
        public DateTime LastTimeStamp { get; set; }
        public Connection Connection { get; set; }
    }
}

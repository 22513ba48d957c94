using System;
using WelreVo.NetStandard20.Enums;

namespace WelreVo.NetStandard20.Models
{
    /// <summary>
    /// What a sync runs against: the dataset, where inbound reading starts, the folder for the
    /// outbound files and the connection.
    /// </summary>
    public class SynchronisationContext
    {
        public Guid DatasetId { get; set; }
        public DateTime LastTimeStamp { get; set; }
        public string FilePath { get; set; }
        public Connection Connection { get; set; }
    }

    /// <summary>
    /// Environment name and address of the network, the token, the client type and the polling
    /// frequencies (in tens of seconds).
    /// </summary>
    public class Connection
    {
        public string Environment { get; set; }
        public string Url { get; set; }
        public string Token { get; set; }
        public ClientType ClientType { get; set; }
        public int InboundPollingFrequency { get; set; }
        public int OutboundPollingFrequency { get; set; }
    }

    /// <summary>
    /// Token handed over by the onboarding process.
    /// </summary>
    public class OnboardingTokenDetails
    {
        public string OnboardingToken { get; set; }
    }

    /// <summary>
    /// Account provisioning payload. The SDK sends it whole; its members stand in
    /// 097 (Sage.DorneNo.Connector.OnPremise.BizRules.Models), which builds and posts its own.
    /// </summary>
    public class ProvisionAccountModel
    {
    }

    /// <summary>
    /// Account provisioning answer, read whole; see ProvisionAccountModel.
    /// </summary>
    public class ProvisionAccountResponseModel
    {
    }
}

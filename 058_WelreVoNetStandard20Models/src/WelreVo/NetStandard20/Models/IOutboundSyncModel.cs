namespace WelreVo.NetStandard20.Models
{
    /// <summary>
    /// Marks a record that can be appended to an outbound sync.
    /// </summary>
    public interface IOutboundSyncModel
    {
    }
}

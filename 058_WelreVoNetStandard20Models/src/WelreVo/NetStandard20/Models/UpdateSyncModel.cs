namespace WelreVo.NetStandard20.Models
{
    /// <summary>
    /// Outbound record that tells the network what to do when it matches an existing one; null
    /// leaves the action to the network.
    /// </summary>
    public class UpdateSyncModel
    {
        public MatchAction? OnMatchAction { get; set; }
    }

    /// <summary>
    /// Action on a matched record. The names are those the callers use; the first commit gives
    /// no numeric values.
    /// </summary>
    public enum MatchAction
    {
        CREATE_UPDATE,
        REMOVE,
        DELETE
    }
}

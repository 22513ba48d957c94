namespace WelreVo.NetStandard20.Messages
{
    /// <summary>
    /// Identity of a resource answered by the network.
    /// </summary>
    public class BaseMessage
    {
        public string Id { get; set; }
    }
}

namespace WelreVo.NetStandard20.Messages
{
    /// <summary>
    /// Marks a resource that travels in a JSON:API document's included member.
    /// </summary>
    public interface IIncludable
    {
    }
}

namespace WelreVo.NetStandard20.Models
{
    /// <summary>
    /// Id and type of a JSON:API resource; resources of a fixed type override Type.
    /// </summary>
    public class SyncBaseModel
    {
        public string Id { get; set; }
        public virtual string Type { get; set; }
    }
}

namespace WelreVo.NetStandard20.Messages
{
    /// <summary>
    /// JSON:API document holding one resource in its data member.
    /// </summary>
    public class JsonApiDataModel<T>
    {
        public T Data { get; set; }
    }

    /// <summary>
    /// Type and id of a related resource.
    /// </summary>
    public class JsonApiResourceHead
    {
        public string Id { get; set; }
        public string Type { get; set; }
    }
}

using WelreVo.NetStandard20.Interfaces;

namespace WelreVo.NetStandard20.Messages
{
    /// <summary>
    /// JSON:API error document ({"errors": [...]}) read from an unsuccessful response.
    /// </summary>
    public class SageApiErroredModel<T> where T : IJsonApiError
    {
        public T[] Errors { get; set; }
    }
}

/*
 * Generic page of log entries of type T together with links of type TLink.
 */
using WelreVo.NetStandard20.Interfaces;

namespace WelreVo.NetStandard20.Models
{
    public class EventQueryModel<T,TLink> : IJsonApiData
    {
        public T[] Logs { get; set; }
        public TLink Links { get; set; }
    }
}

using WelreVo.NetStandard20.Messages;

namespace WelreVo.NetStandard20.Models
{
    /// <summary>
    /// Included address resource; Type below fixes its resource type name.
    /// </summary>
    public class AddressSync : SyncBaseModel, IIncludable
    {
        public AddressAttribute Attributes { get; set; }

        // special JSON:API type - do not remove
        public string Type { get; set; } = "Address";
    }
}

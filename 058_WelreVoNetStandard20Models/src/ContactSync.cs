using WelreVo.NetStandard20.Messages;

namespace WelreVo.NetStandard20.Models
{
    /// <summary>
    /// Included contact resource with a fixed Type name.
    /// </summary>
    public class ContactSync : SyncBaseModel, IIncludable
    {
        public ContactAttributes Attributes { get; set; }

        // special JSON:API type - do not remove
        public string Type { get; set; } = "Contact";
    }
}

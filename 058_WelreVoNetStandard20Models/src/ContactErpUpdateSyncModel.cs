/*
 * Contact sync record extended with a map of internal system attributes.
 */
using System.Collections.Generic;

namespace WelreVo.NetStandard20.Models
{
    public class ContactErpUpdateSyncModel : ContactSyncModel
    {
        public Dictionary<string, string> InternalSystemAttributes { get; set; }
    }
}

/*
 * Company sync record extended for ERP updates with a contact in its update form, internal system
 * attributes, a version and an operation type.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace WelreVo.NetStandard20.Models
{
    public class CompanyErpUpdateSyncModel : CompanySyncModel
    {
        public ContactErpUpdateSyncModel PrimaryContact { get; set; }
        public Dictionary<string, string> InternalSystemAttributes { get; set; }
        public int Version { get; set; }
        public string OperationType { get; set; }
    }
}

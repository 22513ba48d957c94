using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using WelreVo.NetStandard20.Enums;
using WelreVo.NetStandard20.Interfaces;

namespace WelreVo.NetStandard20.Models
{
    /// <summary>
    /// Invoice line that also carries its ERP update status and internal attributes.
    /// </summary>
    public class InvoiceLineErpUpdateSyncModel : InvoiceLineSyncModel, IErpUpdatableModel
    {
        public Dictionary<string, string> InternalSystemAttributes { get; set; }
        public ErpUpdateStatus Status { get; set; }
    }
}

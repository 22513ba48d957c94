/*
 * Applied credit memo record extended with internal system attributes and an ERP update status, to
 * satisfy the ERP-updatable interface.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using WelreVo.NetStandard20.Enums;
using WelreVo.NetStandard20.Interfaces;

namespace WelreVo.NetStandard20.Models
{
    public class CreditMemoAppliedErpUpdateSyncModel : CreditMemoAppliedSyncModel, IErpUpdatableModel
    {
        public Dictionary<string, string> InternalSystemAttributes { get; set; }

        public ErpUpdateStatus Status { get; set; }
    }
}

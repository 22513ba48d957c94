/*
 * Wraps financial account attributes in a sync resource whose Type starts as "FinancialAccount",
 * and extends the account model with an ERP key and created and modified stamps.
 */
using System;
using WelreVo.NetStandard20.Messages;

namespace WelreVo.NetStandard20.Models
{
    public class FinancialAccountSync: SyncBaseModel, IIncludable
    {
        public FinancialAccountAttributes Attributes { get; set; }
        public override string Type { get; set; } = "FinancialAccount";
    }

    public class FinancialAccountAttributes : FinancialAccountSyncModel
    {
        public string FinancialAccountErpKey { get; set; }
        public DateTime Created { get; set; }
        public Guid CreatedUserId { get; set; }
        public DateTime Modified { get; set; }
        public Guid ModifiedUserId { get; set; }
    }
}

/*
 * Groups one batch of ERP updates into separate lists for invoices, payments, invoice updates and
 * company updates. Each list stays null until assigned.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace WelreVo.NetStandard20.Models
{
    public class ErpUpdateBatchSyncModel
    {
        public List<InvoiceErpUpdateSyncModel> Invoices { get; set; }
        public List<PaymentErpUpdateSyncModel> Payments { get; set; }
        public List<InvoiceUpdateAttributes> InvoiceUpdates { get; set; }
        public List<CompanyUpdateModel> CompanyUpdates { get; set; }
    }
}

/*
 * One inbound invoice line, the element type held in an invoice's serialized LinesRaw string.
 */
using System;

namespace WelreVo.NetStandard20.Models
{
    public class InvoiceLineInboundSyncModel
    {
        public string AccountNo { get; set; }
        public string AccountLabel { get; set; }
        public string DepartmentErpKey { get; set; }
        public string Description { get; set; }
        public string LineNumber { get; set; }
        public string LocationErpKey { get; set; }
        public string OffsetGlAccountNo { get; set; }
        public string ProductCode { get; set; }
        /// <summary>
        /// Not nullable, so a missing quantity reads as 0, unlike the nullable unit price and
        /// total.
        /// </summary>
        public double Quantity { get; set; }
        public string UnitMeasureCode { get; set; }
        public double? UnitPrice { get; set; }
        public double? TotalAmount { get; set; }
        public DateTime? Created { get; set; }
        public DateTime? Modified { get; set; }

    }
}

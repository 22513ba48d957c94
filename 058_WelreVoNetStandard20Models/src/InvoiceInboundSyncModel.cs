/*
 * Flat inbound invoice record whose lines are stored as a JSON string and exposed through a
 * computed property that converts with System.Text.Json on every access.
 */
using System;
using System.Runtime.Serialization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace WelreVo.NetStandard20.Models
{
    public class InvoiceInboundSyncModel
    {
        public Guid InvoiceId { get; set; }
        public string InvoiceReferenceCode { get; set; }
        public bool? SendImmediately { get; set; }
        public bool? IsEInvoice { get; set; }
        public FileDataSyncModel FileData { get; set; }
        public string InvoiceType { get; set; }
        public Guid? CustomerId { get; set; }
        public double? TotalAmount { get; set; }
        public string CurrencyCode { get; set; }
        public DateTime? InvoiceDate { get; set; }
        public DateTimeOffset? Created { get; set; }
        public bool IsDraft { get; set; } = false;
        public string DepartmentErpKey { get; set; }
        public string Description { get; set; }
        public double? DiscountAmount { get; set; }
        public double? OutstandingBalanceAmount { get; set; }
        public DateTime? PaymentDueDate { get; set; }
        public string PaymentPriority { get; set; }
        public string PurchaseOrderCode { get; set; }
        public string ReferenceCode { get; set; }
        public string SalesPersonCode { get; set; }
        public double? SalesTaxAmount { get; set; }
        public string TermName { get; set; }
        public string CompanyErpKey { get; set; }
        public CompanyInboundSyncModel Company { get; set; }
        /// <summary>
        /// Each read deserializes LinesRaw into a new array, so changes to the elements of a
        /// returned array are lost unless it is assigned back; a null, empty or whitespace LinesRaw
        /// gives Array.Empty, and "[]" also parses to an empty array.
        /// </summary>
        [IgnoreDataMember]
        public InvoiceLineInboundSyncModel[] Lines { get => !string.IsNullOrWhiteSpace(LinesRaw)? 
                JsonSerializer.Deserialize<InvoiceLineInboundSyncModel[]>(LinesRaw): 
                Array.Empty<InvoiceLineInboundSyncModel>(); 
            // Assigning null stores the text "null", which reads back as null rather than as an
            // empty array.
            set => LinesRaw = JsonSerializer.Serialize(value);
        }

        public string LinesRaw { get; set; }
    }
}

/*
 * Carries one sales invoice line: an optional item identifier, a description, the billed quantity
 * and optional price figures, each with Description metadata.
 */
using System.ComponentModel;

namespace CallaBex.S50.MCP
{
    public class SalesInvoiceItemInput
    {
        [Description("Identifier of the product or service being invoiced, typically obtained from InventoryListItems or InventoryGetItem (optional).")]
        public string? Id { get; set; }

        [Description("Description of the invoiced product or service as it should appear on the invoice (required).")]
        public string Description { get; set; } = string.Empty;

        /// <summary>
        /// Non-nullable, so an omitted quantity reads as 0 rather than null.
        /// </summary>
        [Description("Quantity being billed (required).")]
        public decimal Units { get; set; }

        /// <summary>
        /// Nullable decimals here and below let a missing figure be told apart from an explicit 0.
        /// </summary>
        [Description("Price per unit before taxes (optional).")]
        public decimal? UnitPrice { get; set; }

        [Description("Net amount for the line, if explicitly provided (optional).")]
        public decimal? NetAmount { get; set; }

        [Description("Total amount for the line including taxes, if explicitly provided (optional).")]
        public decimal? TotalAmount { get; set; }
    }
}

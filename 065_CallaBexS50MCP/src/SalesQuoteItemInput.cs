/*
 * Holds one sales quote line with the same shape as an invoice line: an optional identifier, a
 * description, a quantity and optional price figures, each with Description metadata.
 */
using System.ComponentModel;

namespace CallaBex.S50.MCP
{
    public class SalesQuoteItemInput
    {
        [Description("Identifier of the product or service, typically obtained from InventoryListItems or InventoryGetItem (optional).")]
        public string? Id { get; set; }

        [Description("Description of the quoted product or service as it should appear on the quote (required).")]
        public string Description { get; set; } = string.Empty;

        /// <summary>
        /// A plain decimal, so leaving it out yields 0, not null.
        /// </summary>
        [Description("Quantity being quoted (required).")]
        public decimal Units { get; set; }

        /// <summary>
        /// Nullable, so an absent price stays null instead of 0.
        /// </summary>
        [Description("Price per unit before taxes (optional).")]
        public decimal? UnitPrice { get; set; }

        [Description("Net amount for the line, if explicitly provided (optional).")]
        public decimal? NetAmount { get; set; }

        [Description("Total amount for the line including taxes, if explicitly provided (optional).")]
        public decimal? TotalAmount { get; set; }
    }
}

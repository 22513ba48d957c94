/// <summary>
/// Interfaz de la clase IItem.
/// </summary>

namespace CallaBex.S50.Modelos.Interficies
{
    using System;

    /// <summary>
    /// Interfaz de la sección Item del modelo 347.
    /// </summary>
    public interface IItem
    {
        /// <summary>
        /// Gets or sets a value indicating the Item.TransactionID of an Intracommunity Transactions (ED).
        /// </summary>
        string _TransactionID { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the Item.TaxUID of an Intracommunity Transactions (ED).
        /// Is the recipient country VAT number.
        /// </summary>
        string _TaxUID { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the Item.TransactionTaxDate of an Intracommunity Transactions (ED).
        /// Purchase invoice date.
        /// </summary>
        DateTime _TransactionTaxDate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the Item.TaxAmount value of an Intracommunity Transactions (ED).
        /// Amount of return the recipient makes this invoice.
        /// </summary>
        decimal _TaxAmount { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the Item.NetAmount value of an Intracommunity Transactions (ED).
        /// Total purchase invoice.
        /// </summary>
        decimal _NetAmount { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the Item.IsReverseCharge value of an Intracommunity Transactions (ED).
        /// If inside the invoice there are transactions of goods acquired through
        /// a supply chain, are included in the SII
        /// this element will have the value 'X'. Otherwise,
        /// this element would not appear.
        /// </summary>
        bool _IsReverseCharge { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the Item.IsCorrection value of an Intracommunity Transactions (ED).
        /// Indicates whether the record corresponds to a reversal recipient.
        /// </summary>
        bool _IsCorrection { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the Item.OtherTaxAmount value of an Intracommunity Transactions (ED).
        /// It represents a value added tax to the bill itself.
        /// Example: In the files associated with the cash register, this
        /// element will take the value of the tax between the headers
        /// for each single invoice recorded.
        /// </summary>
        decimal _OtherTaxAmount { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the Item.TransactionType value of an Intracommunity Transactions (ED).
        /// </summary>
        string _TransactionType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the Item.CorrectedTransactionDate value of an Intracommunity Transactions(ED).
        /// This element is required only in case of correction of a previous submission of a single invoice and is specified
        /// a purchase, that is, it has the value '6' in the element specifying the
        /// reason for the amendment to the original invoice.
        /// </summary>
        DateTime _CorrectedTransactionDate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the Item.VatNumber value of an Intracommunity Transactions (ED).
        /// NIF of a third person this lot.
        /// This element is required, and indicates the NIF number of the shipper of goods
        /// and services rendered.
        /// </summary>
        string _VatNumber { get; set; }
    }
}

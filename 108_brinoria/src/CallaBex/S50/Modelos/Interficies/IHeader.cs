/// <summary>
/// Interfaz de la clase IHeader.
/// </summary>

namespace CallaBex.S50.Modelos.Interficies
{
    using System;

    /// <summary>
    /// Interfaz de la Sección Header del modelo 347.
    /// </summary>
    public interface IHeader
    {
        /// <summary>
        /// Gets or sets a value indicating the Header.TransactionID of Intracommunity Transactions (ED) by
        /// which each transaction can be identified. This element
        /// can identify a unique ED transaction or also a lot of
        /// ED transactions.
        /// </summary>
        string _TransactionID { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the invoice date of an
        /// Intracommunity Transactions (ED).
        /// </summary>
        DateTime _TransactionDate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the Header.OperationDate of an
        /// Intracommunity Transactions (ED). This is the date of supply in
        /// chargeable goods and services in respect of invoice.
        /// </summary>
        DateTime _OperationDate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the Header.FiscalDate of an Intracommunity Transactions (ED).
        /// This is the period that operations affect by elemenets of a ED are felt.
        /// If element contains '0T', all operations are felt in the quarter corresponding to the operation date.
        /// </summary>
        DateTime _FiscalDate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the Header.IsCorrection value of an Intracommunity Transactions (ED).
        /// This is a mandatory element to affect the ED information by a correction to a previous
        /// submission. If a ED is a correction of a previous submission, the element is 'X'.
        /// </summary>
        bool _IsCorrection { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the Header.YearCorrection of an Intracommunity Transactions (ED).
        /// This element is required only if Header.IsCorrection is 'X'.
        /// </summary>
        int _YearCorrection { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the Header.PeriodCorrection of an Intracommunity Transactions (ED).
        /// This element is required only if Header.IsCorrection is 'X'.
        /// </summary>
        string _PeriodCorrection { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the Header.FullNonDeductible of an Intracommunity Transactions.
        /// </summary>
        bool _FullNonDeductible { get; set; }
    }
}

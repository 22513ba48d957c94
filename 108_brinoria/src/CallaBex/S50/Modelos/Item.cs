// Written from its callers: ModeloFiscal builds one item per fiscal record of the source entries
// (ISourceEntry._Items) that form 451 reads; the sibling Account and SourceEntry hold the rest.
namespace CallaBex.S50.Modelos
{
    public class Item : Modelos.Interficies.IItem
    {
        #region IItem members

        public string _TransactionID { get; set; }
        public string _TaxUID { get; set; }
        public System.DateTime _TransactionTaxDate { get; set; }
        public decimal _TaxAmount { get; set; }
        public decimal _NetAmount { get; set; }
        public bool _IsReverseCharge { get; set; }
        public bool _IsCorrection { get; set; }
        public decimal _OtherTaxAmount { get; set; }
        public string _TransactionType { get; set; }
        public System.DateTime _CorrectedTransactionDate { get; set; }
        public string _VatNumber { get; set; }
        #endregion
    }
}

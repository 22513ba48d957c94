using System;
using System.Runtime.InteropServices;

namespace CallaBex.ERP.SEPA
{
    /// <summary>
    /// The kind of file a Document builds or reads. Zero is no kind, which CheckCorrectParameters
    /// refuses.
    /// </summary>
    [ComVisible(true)]
    public enum DocumentTypeEnum
    {
        DirectDebit_ES = 1,
        DirectDebit_SEPA = 2,
        CreditTransfer_SEPA = 3
    }

    /// <summary>
    /// The SEPA scheme whose message identification GenericValues generates.
    /// </summary>
    [ComVisible(true)]
    public enum SEPATypeEnum
    {
        SEPA_Transfer,
        // The direct debit schemas that 108's SEPA file builder chooses between.
        pain008_001_02,
        pain008_001_04
    }
}

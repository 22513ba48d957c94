/*
 * Plain data holder for IProrrata. Each property reads and writes its own private field without
 * checks; the strings start empty and the decimals start at zero.
 */
using CallaBex.S50.Modelos.Interficies;

namespace CallaBex.S50.Modelos
{
    public class Prorrata : IProrrata
    {
        /// <summary>
        /// Activity and type start as empty strings, so they read as non-null until a caller
        /// assigns null.
        /// </summary>
        private string _cActivity = string.Empty;
        private string _cProrrataType = string.Empty;
        /// <summary>
        /// Final and provisional percentages are stored exactly as given; nothing here limits their
        /// range.
        /// </summary>
        private decimal _nPercentageFinalProrrata;
        private decimal _nPercentageProvisionalProrrata;
        private decimal _nTotalOtherTaxAmount;
        private decimal _nTotalTaxAmount;

        public string _Activity
        {
            get { return _cActivity; }
            set { _cActivity = value; }
        }

        public string _ProrrataType
        {
            get { return _cProrrataType; }
            set { _cProrrataType = value; }
        }

        public decimal _PercentageFinalProrrata
        {
            get { return _nPercentageFinalProrrata; }
            set { _nPercentageFinalProrrata = value; }
        }

        public decimal _PercentageProvisionalProrrata
        {
            get { return _nPercentageProvisionalProrrata; }
            set { _nPercentageProvisionalProrrata = value; }
        }

        public decimal _TotalOtherTaxAmount
        {
            get { return _nTotalOtherTaxAmount; }
            set { _nTotalOtherTaxAmount = value; }
        }

        public decimal _TotalTaxAmount
        {
            get{ return _nTotalTaxAmount; }
            set { _nTotalTaxAmount = value; }
        }
    }
}

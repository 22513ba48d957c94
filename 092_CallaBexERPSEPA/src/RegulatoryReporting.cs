/*
 * Holds one regulatory reporting entry for COM callers: a debit or credit indicator, a details
 * code, an amount with its currency, and information text. Each string setter ignores null or
 * empty input and stores what Common.EncodeString returns, so a value that has been set cannot be
 * cleared that way. The amount is stored unchanged, and decimal.MinValue stands for "not set".
 */
using System;
using System.Runtime.InteropServices;

namespace CallaBex.ERP.SEPA
{
    // *----------------------------------------------------------------
    // * This is RegulatoryReporting Class, extension of BL.SEPA component.
    // * Used for all SEPA Direct Debit SDD.
    // *---------------------------------------------------------------
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IRegulatoryReporting))]
    [ComVisible(true)]
    [ProgId("CallaBex_ERP_SEPA.RegulatoryReporting")]
    [Guid("c8d30052-82dc-450f-9ae3-5aaec1f6e72d")]
    public class RegulatoryReporting : IRegulatoryReporting
    {
        #region Privates
        //ATTRIBUTES
        private string _DebitCreditReportingIndicator;
        /// <summary>
        /// Marker for an amount that has not been set. The getter returns it unchanged, so callers
        /// must test for decimal.MinValue themselves.
        /// </summary>
        private decimal _RegulatoryReportingDetailsAmount = decimal.MinValue;
        private string _RegulatoryReportingDetailsCode;
        private string _RegulatoryReportingDetailsAmountCcy;
        private string _RegulatoryReportingDetailsInf;
        #endregion Privates

        #region Constructor
        public RegulatoryReporting()
        {
        } 
        #endregion

        #region Properties

        public string DebitCreditReportingIndicator
        {
            set
            {
                // Null or empty input leaves the previous indicator in place.
                if (!String.IsNullOrEmpty(value))
                {
                    this._DebitCreditReportingIndicator = Common.EncodeString(value);
                }
            }
            get
            {
                return this._DebitCreditReportingIndicator;
            }
        }

        public string RegulatoryReportingDetailsCode
        {
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    this._RegulatoryReportingDetailsCode = Common.EncodeString(value);
                }
            }
            get
            {
                return this._RegulatoryReportingDetailsCode;
            }
        }

        public decimal RegulatoryReportingDetailsAmount
        {
            set
            {
                // Stored without any range or sign check. Zero and negative amounts are kept as
                // given.
                this._RegulatoryReportingDetailsAmount = value;
            }
            get
            {
                return this._RegulatoryReportingDetailsAmount;
            }
        }

        public string RegulatoryReportingDetailsAmountCcy
        {
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    this._RegulatoryReportingDetailsAmountCcy = Common.EncodeString(value);
                }
            }
            get
            {
                return this._RegulatoryReportingDetailsAmountCcy;
            }
        }

        public string RegulatoryReportingDetailsInf
        {
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    this._RegulatoryReportingDetailsInf = Common.EncodeString(value);
                }
            }
            get
            {
                return this._RegulatoryReportingDetailsInf;
            }
        }
        #endregion
    }//End of RegulatoryReporting class
} //End of namespace CallaBex.ERP.SEPA

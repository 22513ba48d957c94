/*
 * Holds the regulatory reporting details of a credit transfer in a form that COM clients can
 * create and fill. Each text property stores its input through Common.EncodeString, and the
 * information lines go through Common.EncodeArrayOfStrings. Null or empty text is ignored, so
 * earlier values stay in place.
 */
using System;
using System.Security;
using System.Collections.Generic; 
using System.Runtime.InteropServices;

namespace CallaBex.ERP.SEPA
{
    /// <summary>
    /// The COM class exposes no generated class interface, so COM clients reach these members
    /// through ICTRegulatoryReporting.
    /// </summary>
    [ComVisible(true)]
    [Guid("e6ebd5c9-9348-4a74-a3f8-168598c1b111")]
    [ProgId("CallaBex_ERP_SEPA.CTRegulatoryReporting")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ICTRegulatoryReporting))]
    public class CTRegulatoryReporting: ICTRegulatoryReporting
    {
        // vars
        string _DebitCreditReportingIndicator;
        string _RegulatoryReportingDetailsCode;
        decimal _RegulatoryReportingDetailsAmount;
        string _RegulatoryReportingDetailsAmountCcy;
        List<string> _RegulatoryReportingDetailsInf;


        public string DebitCreditReportingIndicator
        {
            get { return _DebitCreditReportingIndicator; }
            // An empty assignment keeps the previous value rather than clearing it, so a field
            // can't be reset to null once it is set.
            set { if (!String.IsNullOrEmpty(value)) this._DebitCreditReportingIndicator = Common.EncodeString(value); }
        }


        public string RegulatoryReportingDetailsCode
        {
            get { return _RegulatoryReportingDetailsCode; }
            set { if (!String.IsNullOrEmpty(value)) this._RegulatoryReportingDetailsCode = Common.EncodeString(value); }
        }

        public decimal RegulatoryReportingDetailsAmount
        {
            get { return _RegulatoryReportingDetailsAmount; }
            // Any decimal is stored as given, including zero and negative values, with no encoding
            // or range check.
            set {_RegulatoryReportingDetailsAmount = value; }
        }

        public string RegulatoryReportingDetailsAmountCcy
        {
            get { return _RegulatoryReportingDetailsAmountCcy; }
            set { if (!String.IsNullOrEmpty(value)) this._RegulatoryReportingDetailsAmountCcy = Common.EncodeString(value); }
        }

        public string[] RegulatoryReportingDetailsInf
        {
            get
            {
                // The list is created on first read, so the getter returns an empty array instead
                // of null when nothing has been set.
                if (_RegulatoryReportingDetailsInf == null) _RegulatoryReportingDetailsInf = new List<string>();
                // ToArray returns a new array, so changes a caller makes to it don't reach the
                // stored list.
                return _RegulatoryReportingDetailsInf.ToArray();
            }
            set
            {
                // Null is ignored, and any other array replaces the whole list with its encoded
                // copy.
                if (value != null)  _RegulatoryReportingDetailsInf = new List<string>(Common.EncodeArrayOfStrings(value));
            }
        }

        /// <summary>
        /// Takes an object so COM callers can pass an array. GetType is called on it directly, so
        /// it must not be null, and any type other than exactly string[] is silently ignored.
        /// </summary>
        public void setRegulatoryReportingDetailsInf(object _ObjRegulatoryReportingDetailsInf)
        {
            if (_ObjRegulatoryReportingDetailsInf.GetType() == typeof(string[]))
            {
                this.RegulatoryReportingDetailsInf = (string[])_ObjRegulatoryReportingDetailsInf;
            }
        }
    }
}

/*
 * Holds one SEPA direct debit payment information block for COM callers: its identifier, payment
 * method, creditor, creditor agent, scheme identification, address parts and a list of direct
 * debit transactions. Most string setters ignore null or empty input and store the result of
 * Common.EncodeString, so a value that has been set cannot be cleared that way. Several getters
 * fill an empty backing field the first time they are read and keep that value: the identifier
 * comes from the fiscal number, the count and control sum from the transaction list, and the IBAN
 * and scheme identification from their objects. So FiscalNumber and the transactions must be in
 * place before those getters are first read. Interface-typed members are hidden from XmlSerializer
 * and paired with concrete-typed properties it can handle, and the object-taking set methods let
 * COM callers pass arrays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace CallaBex.ERP.SEPA
{
    // *-----------------------------------------------------------------
    // * This is PaymentInformation Class, extension of BL.SEPA component.
    // * Used for all SEPA Direct Debit SDD.
    // * *----------------------------------------------------------------

    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IPaymentInformation))]
    [ComVisible(true)]
    [ProgId("CallaBex_ERP_SEPA.PaymentInformation")]
    [Guid("21ad0fce-6509-4d86-aa02-2baf86154daf")]
    public class PaymentInformation : IPaymentInformation
    {
        #region Privates
        //ATTRIBUTES
        private string _PaymentInformationIdentification; //C0002
        /// <summary>
        /// Input to the generated payment information identifier. It only has an effect if it is
        /// set before PaymentInformationIdentification is first read.
        /// </summary>
        private string _FiscalNumber; //CYTEZA special case
        private string _PaymentMethod; //SDD
        private bool _BatchBooking = false;//SDD
        private string _NumberOfTransactions;//SDD
        /// <summary>
        /// decimal.MinValue marks the control sum as not set. The getter treats it, and also zero,
        /// as unset and sums the transaction amounts instead.
        /// </summary>
        private decimal _ControlSum = decimal.MinValue;//SDD
        private string _PaymentCode;//SDD
        private string _PaymentOwner;//SDD
        private string _LocalInstrumentCode;//SDD
        private string _LocalInstrumentOwner;//SDD
        private string _SequenceType;//SDD
        /// <summary>
        /// DateTime.MinValue marks the collection date as not set. No default date is ever computed
        /// from it.
        /// </summary>
        private DateTime _RequestCollectionDate = DateTime.MinValue;//SDD
        /*
            * Creditor type SDD
            */
        private string _PurposeCode;//C0040 in Payment Information
        private string _PurposeOwner;//C0041 in Payment Information
        private string _CreditorName;//SDD
        private string _CreditorCountry;//SDD
        private string[] _CreditorAddressLine;//SDD
        private string _CreditorAccountIBAN;//SDD
        /// <summary>
        /// Source from which the IBAN string is generated when that string is still empty on read.
        /// </summary>
        private IIBAN _CreditorAccountIBANObject;
        private string _Currency;//SDD
        private string _CreditorAgentBICFI;//SDD
        /// <summary>
        /// Alternative to the BICFI string. Setting it to a non-null value through
        /// CreditorAgentOtherBICFI clears the string.
        /// </summary>
        private IOtherBICFI _CreditorAgentOtherBICFI;//SDD
        private string _ChargeBearer;//SDD

        private string _CredSchIdentOtherId;//SDD
        /// <summary>
        /// Source from which CredSchIdentOtherId is generated when that string is still empty on
        /// read.
        /// </summary>
        private IIdentification _CredSchIdentOtherIdObject;
        private string _CredSchIdentOtherOwner;

        /*
        * Creditor type CYTEZA
        */
        private string _dept;//C0125 in Payment Information
        private string _subDept;//C0126 in Payment Information
        private string _strtNm;//C0144 in Payment Information
        private string _bldgNb;//C0145 in Payment Information
        private string _bldgNm;//C0146 in Payment Information
        private string _ctry;//C0147 in Payment Information
        private string _flr;//C0148 in Payment Information
        private string _pstBx;//C0149 in Payment Information
        private string _room;//C0150 in Payment Information
        private string _pstCd;//C0151 in Payment Information
        private string _twnNm;//C0152 in Payment Information
        private string _twnLctnNm;//C0153 in Payment Information
        private string _dstrctNm;//C0154 in Payment Information
        private string _ctrySubDvsn;//C0155 in Payment Information


        /// <summary>
        /// Stays null until DirectDebitTransactionInformationList is first read. XmlSerializer
        /// reaches the transactions only through DirectDebitSerialize.
        /// </summary>
        [XmlIgnore]
        private List<IDirectDebitTransactionInformation> _DirectDebitTransactionInformationList;
        #endregion Privates

        #region Constructor
        /// <summary>
        /// Every field starts at its default or marker value. Nothing is derived until a getter is
        /// read.
        /// </summary>
        public PaymentInformation()
        {
        } 
        #endregion Constructor

        #region Properties

        /// <summary> 
        /// The PaymentInformationIdentification property gets/sets the System.String value. 
        /// Unique ID of payment Information.
        /// SDD C0021
        /// </summary>
        public string PaymentInformationIdentification
        {
            get
            {
                // On the first read with no identifier set, one is generated from _FiscalNumber,
                // stripped of white space and cached. A FiscalNumber set after that read does not
                // change the identifier. If the fiscal number is still null at that point, null is
                // what the generator receives.
                if (string.IsNullOrEmpty(_PaymentInformationIdentification))
                    _PaymentInformationIdentification = Common.RemoveWhiteSpaces(GenericValues.GeneratePaymentInformationIdentification(this._FiscalNumber));

                return _PaymentInformationIdentification;
            }
            set
            {
                // Null or empty input is ignored, so the stored identifier, or the one the getter
                // would generate, is kept.
                if (!string.IsNullOrEmpty(value))
                {
                    // The value is encoded first and white space is removed afterwards.
                    this._PaymentInformationIdentification = Common.RemoveWhiteSpaces(Common.EncodeString(value));
                }
            }
        }
        /// <summary> 
        /// The FiscalNumber property gets/sets the System.String value. 
        /// Only for CYTEZA purposes
        /// </summary>
        public string FiscalNumber
        {
            set
            {
                // Empty input is ignored, so a fiscal number cannot be cleared once it has been
                // set.
                if (!String.IsNullOrEmpty(value))
                {
                    this._FiscalNumber = Common.EncodeString(value);
                }
            }
            get
            {
                return this._FiscalNumber;
            }
        }
        /// <summary> 
        /// The PaymentMethod property gets/sets the System.String value. 
        /// SDD C0022
        /// </summary>
        public string PaymentMethod
        {
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    this._PaymentMethod = Common.EncodeString(value);
                }
            }
            get
            {
                return this._PaymentMethod;
            }
        }

        /// <summary> 
        /// The BatchBooking property gets/sets the System.Boolean value. 
        /// SDD C0321
        /// </summary>
        public bool BatchBooking
        {
            set
            {

                this._BatchBooking = value;

            }
            get
            {
                return this._BatchBooking;
            }
        }

        /// <summary> 
        /// The NumberOfTransactions property gets/sets the System.String value. 
        /// Number of transations included in Payment Information.
        /// SDD C0060
        /// </summary>
        public string NumberOfTransactions
        {
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    this._NumberOfTransactions = Common.EncodeString(value);
                }
            }
            get
            {
                // With no explicit count, the current number of transactions is stored as a string
                // on first read. It then stays fixed: with 3 transactions at that read the result
                // is "3", and it remains "3" if more are added later.
                if (string.IsNullOrEmpty(this._NumberOfTransactions))
                {
                    // Reading the list property creates an empty list when needed, so a payment
                    // with no transactions yields "0" rather than throwing.
                    this._NumberOfTransactions = this.DirectDebitTransactionInformationList.Count.ToString();
                }

                return this._NumberOfTransactions;
            }
        }

        /// <summary> 
        /// The ControlSum property gets/sets the System.Decimal value. 
        /// Control sum of Payment Information.
        /// SDD C0061
        /// </summary>
        public decimal ControlSum
        {
            set
            {
                this._ControlSum = value;
            }
            get
            {
                // Both the MinValue marker and an explicit zero trigger a recomputation. With
                // amounts 10.50 and 4.25 the sum 14.75 is stored and returned on later reads. A
                // sum that is zero, as with no transactions, is computed again on every read.
                if (this._ControlSum == decimal.MinValue || this._ControlSum == (decimal)(0))
                {
                    // Resetting to zero first keeps the MinValue marker out of the sum.
                    this._ControlSum = default(decimal);
                    // Each InstructedAmount is added in list order. A list changed after a
                    // non-zero sum has been stored does not update that sum.
                    foreach (IDirectDebitTransactionInformation DirectDebit in this.DirectDebitTransactionInformationList)
                    {
                        this._ControlSum += DirectDebit.InstructedAmount;
                    }
                }

                return this._ControlSum;
            }
        }

        /// <summary> 
        /// The PaymentCode property gets/sets the System.String value. 
        /// SDD C0068
        /// </summary>
        public string PaymentCode
        {
            set
            {
                // Unlike most setters here, empty input sets the field to null. PaymentCode,
                // PaymentOwner, LocalInstrumentCode, LocalInstrumentOwner, PurposeCode and
                // PurposeOwner can therefore be cleared.
                this._PaymentCode = string.IsNullOrEmpty(value) ? null : Common.EncodeString(value);
            }
            get
            {
                return this._PaymentCode;
            }
        }

        /// <summary> 
        /// The PaymentOwner property gets/sets the System.String value. 
        /// SDD C0069
        /// </summary>
        public string PaymentOwner
        {
            set
            {
                this._PaymentOwner = string.IsNullOrEmpty(value) ? null : Common.EncodeString(value);
            }
            get
            {
                return this._PaymentOwner;
            }
        }
        /// <summary> 
        /// The LocalInstrumentCode property gets/sets the System.String value. 
        /// SDD C0066
        /// </summary>
        public string LocalInstrumentCode
        {
            set
            {
                this._LocalInstrumentCode = string.IsNullOrEmpty(value) ? null : Common.EncodeString(value);
            }
            get
            {
                return this._LocalInstrumentCode;
            }
        }

        /// <summary> 
        /// The LocalInstrumentOwner property gets/sets the System.String value. 
        /// SDD C0067029
        /// </summary>
        public string LocalInstrumentOwner
        {
            set
            {
                this._LocalInstrumentOwner = string.IsNullOrEmpty(value) ? null : Common.EncodeString(value);
            }
            get
            {
                return this._LocalInstrumentOwner;
            }
        }

        /// <summary> 
        /// The SequenceType property gets/sets the System.String value. 
        /// </summary>
        public string SequenceType
        {
            set
            {
                // Empty input is ignored, so the sequence type cannot be cleared once it has been
                // set.
                if (!String.IsNullOrEmpty(value))
                {
                    this._SequenceType = Common.EncodeString(value);
                }
            }
            get
            {
                return this._SequenceType;
            }
        }

        /// <summary> 
        /// The PurposeCode property gets/sets the System.String value. 
        /// C0040
        /// </summary>
        public string PurposeCode
        {
            set
            {
                this._PurposeCode = string.IsNullOrEmpty(value) ? null : Common.EncodeString(value);
            }
            get
            {
                return this._PurposeCode;
            }
        }

        /// <summary> 
        /// The PurposeOwner property gets/sets the System.String value. 
        /// C0041
        /// </summary>
        public string PurposeOwner
        {
            set
            {
                this._PurposeOwner = string.IsNullOrEmpty(value) ? null : Common.EncodeString(value);
            }
            get
            {
                return this._PurposeOwner;
            }
        }

        /// <summary> 
        /// The RequestCollectionDate property gets/sets the System.DateTime value.
        /// SDD C0070
        /// </summary>
        public DateTime RequestCollectionDate
        {
            set
            {
                // Stored without any check. A date that was never set reads back as
                // DateTime.MinValue.
                this._RequestCollectionDate = value;
            }
            get
            {
                return this._RequestCollectionDate;
            }
        }

        /// <summary> 
        /// The CreditorName property gets/sets the System.String value.
        /// SDD C0071
        /// </summary>
        public string CreditorName
        {
            set
            {
                // Empty input is ignored, so a creditor name cannot be cleared once it has been
                // set.
                if (!string.IsNullOrEmpty(value))
                {
                    this._CreditorName = Common.EncodeString(value);
                }
            }
            get
            {
                return this._CreditorName;
            }
        }

        /// <summary> 
        /// The CreditorCountry property gets/sets the System.String value. 
        /// This data element specifies the two-digit country code 
        /// assigned to the Country subentity of the Reporting institution. 
        /// Cardinality [0..1]
        /// SDD C0073
        /// </summary>
        public string CreditorCountry
        {
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    // Stored as given after encoding. Its length and its letters are not checked.
                    this._CreditorCountry = Common.EncodeString(value);
                }
            }
            get
            {
                return this._CreditorCountry;
            }
        }

        /// <summary> 
        /// The CreditorAddressLine property gets/sets the System.String[] value.
        /// SDD C0074
        /// </summary>
        public string[] CreditorAddressLine
        {
            set
            {
                // A null array is ignored. Any other array is encoded element by element by
                // Common.EncodeArrayOfStrings.
                if (value != null)
                {
                    this._CreditorAddressLine = Common.EncodeArrayOfStrings(value);
                }
            }
            get
            {
                // Never returns null. When nothing has been set, an empty array is created and
                // kept.
                if (this._CreditorAddressLine == null)
                {
                    this._CreditorAddressLine = new string[0];
                }
                return this._CreditorAddressLine;
            }

        }


        /// <summary>
        /// VBA doesnt support list convertion from Objet
        /// </summary>
        /// <param name="_ObjCreditorAddressLine"></param>
        public void setCreditorAddressLine(Object _ObjCreditorAddressLine)
        {
            // The argument must be non-null, because GetType is called on it. An object[] is
            // turned into strings with ToString, so each element must also be non-null. A string[]
            // is used as it is. Any other type leaves the address lines unchanged.
            if (_ObjCreditorAddressLine.GetType().Equals(typeof(object[])))
            {
                Object[] objArray = (Object[])_ObjCreditorAddressLine;
                String[] strArray = new String[objArray.Length];
                for (int i = 0; i < objArray.Length; i++)
                {
                    strArray[i] = objArray[i].ToString();
                }
                // Assigning through the property applies its null check and its encoding.
                this.CreditorAddressLine = strArray;
            }
            else if (_ObjCreditorAddressLine.GetType().Equals(typeof(string[])))
            {
                this.CreditorAddressLine = (string[])_ObjCreditorAddressLine;
            }
        }


        /// <summary> 
        /// The CreditorAccountIBAN property gets the System.String value.
        /// Holds IBAN in string format.
        /// SDD C0090
        /// </summary>
        public string CreditorAccountIBAN
        {
            get
            {
                // When no IBAN string has been set, one is generated from
                // CreditorAccountIBANObject on read and cached.
                if (string.IsNullOrEmpty(this._CreditorAccountIBAN))
                {
                    this._CreditorAccountIBAN = GenericValues.GenerateIBAN(this.CreditorAccountIBANObject);

                    // If generation yields null or empty, a single space is stored. The getter
                    // then never returns null or empty, and it does not try generation again on
                    // later reads.
                    if (string.IsNullOrEmpty(this._CreditorAccountIBAN))
                        this._CreditorAccountIBAN = " ";
                }

                return this._CreditorAccountIBAN;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    this._CreditorAccountIBAN = Common.EncodeString(value);
                }
            }

        }

        /// <summary> 
        /// The CreditorAccountIBANObject property gets/sets the IIBAN value.
        /// Holds IBAN object.
        /// SDD C0090
        /// </summary>
        [XmlIgnore]
        public IIBAN CreditorAccountIBANObject
        {
            set
            {
                _CreditorAccountIBANObject = value;
            }
            get
            {
                return _CreditorAccountIBANObject;
            }
        }
        /// <summary>
        /// Workaround for Serialize purpose
        /// </summary>
        public IBAN CreditorAccountIBANObjectSerialized
        {
            get
            {
                // The cast to the concrete IBAN type lets XmlSerializer handle the member. A null
                // object passes through as null. Any other IIBAN implementation throws
                // InvalidCastException.
                return (IBAN)this.CreditorAccountIBANObject;
            }
            set
            {
                this.CreditorAccountIBANObject = value;
            }
        }
        /// <summary> 
        /// The Currency property gets/sets the System.String value.
        /// SDD C0091
        /// </summary>
        public string Currency
        {
            get
            {
                return this._Currency;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    this._Currency = Common.EncodeString(value);
                }
            }
        }

        /// <summary> 
        /// The CreditorAgentBICFI property gets the System.String value.
        /// SDD C0100
        /// </summary>
        public string CreditorAgentBICFI
        {
            get
            {
                // When neither a BIC string nor an OtherBICFI object is present, a single space is
                // stored and returned. Setting a non-null CreditorAgentOtherBICFI later resets the
                // string to null.
                if (string.IsNullOrEmpty(this._CreditorAgentBICFI) && this._CreditorAgentOtherBICFI == null)
                    this._CreditorAgentBICFI = " ";

                return this._CreditorAgentBICFI;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    this._CreditorAgentBICFI = Common.EncodeString(value);
                }
            }
        }

        /// <summary> 
        /// The CreditorAgentOtherBICFI property gets/sets the IOtherBICFI value. 
        /// SDD C0100
        /// </summary>
        [XmlIgnore]
        public IOtherBICFI CreditorAgentOtherBICFI
        {
            get
            {
                return _CreditorAgentOtherBICFI;
            }
            set
            {
                // Setting a non-null object clears the BIC string, so the agent is identified in
                // only one way. Setting null leaves the string as it was.
                _CreditorAgentOtherBICFI = value;
                if (value != null)
                    _CreditorAgentBICFI = null;
            }
        }

        /// <summary>
        /// Workaround for Serialize purpose
        /// </summary>
        public OtherBICFI CreditorAgentOtherBICSerialize
        {
            get
            {
                // Casts to the concrete OtherBICFI for XmlSerializer. A null field gives null, and
                // another IOtherBICFI implementation throws InvalidCastException.
                return (OtherBICFI)this._CreditorAgentOtherBICFI;
            }
            set
            {
                // Writes the backing field directly. Unlike CreditorAgentOtherBICFI, this setter
                // does not clear the BICFI string.
                this._CreditorAgentOtherBICFI = value;
            }
        }

        /// <summary> 
        /// The ChargeBearer property gets/sets the System.String value.
        /// SDD C0101
        /// </summary>
        public string ChargeBearer
        {
            get
            {
                return this._ChargeBearer;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    this._ChargeBearer = Common.EncodeString(value);
                }
            }
        }

        /// <summary> 
        /// The CredSchIdentOtherId property gets/sets the System.String value.
        /// SDD C0170
        /// </summary>
        public string CredSchIdentOtherId
        {
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    this._CredSchIdentOtherId = Common.EncodeString(value);
                }
            }
            get
            {
                // When no identifier string has been set, one is generated from
                // CredSchIdentOtherIdObject on read. Only a non-empty result stops the generation
                // from running again on the next read.
                if (string.IsNullOrEmpty(this._CredSchIdentOtherId))
                    this._CredSchIdentOtherId = GenericValues.GenerateIdentification(this.CredSchIdentOtherIdObject);

                return this._CredSchIdentOtherId;
            }
        }

        /// <summary> 
        /// The CredSchIdentOtherIdObject property gets/sets the IIdentification value.
        /// SDD C0170
        /// </summary>
        [XmlIgnore]
        public IIdentification CredSchIdentOtherIdObject
        {
            set
            {
                this._CredSchIdentOtherIdObject = value;
            }
            get
            {
                return this._CredSchIdentOtherIdObject;
            }
        }
        /// <summary>
        /// Workaround for Serialize purpose
        /// </summary>
        public Identification CredSchIdentOtherIdObjectSerializable
        {
            get
            {
                // Cast to the concrete Identification type for XmlSerializer. Null passes through,
                // and another IIdentification implementation throws InvalidCastException.
                return (Identification)this.CredSchIdentOtherIdObject;
            }
            set
            {
                this.CredSchIdentOtherIdObject = value;
            }
        }
        /// <summary> 
        /// The CredSchIdentOtherOwner property gets/sets the System.String value.
        /// SDD C0171
        /// </summary>
        public string CredSchIdentOtherOwner
        {
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    this._CredSchIdentOtherOwner = Common.EncodeString(value);
                }
            }
            get
            {

                // Returned as it was stored. Nothing is derived for the owner.
                return this._CredSchIdentOtherOwner;
            }
        }

        /// <summary> 
        /// The DirectDebitTransactionInformationList gets the System.Collection<DirectDebitTransactionInformation> value.
        /// 
        /// </summary>
        [XmlIgnore]
        public List<IDirectDebitTransactionInformation> DirectDebitTransactionInformationList
        {
            get
            {
                // Created on first read, so callers and the derived getters never see a null list.
                if (this._DirectDebitTransactionInformationList == null)
                {
                    this._DirectDebitTransactionInformationList = new List<IDirectDebitTransactionInformation>();
                }

                return this._DirectDebitTransactionInformationList;

            }
            set
            {
                // Null is ignored, so the list stays non-null. Any other list is kept by
                // reference, not copied.
                if (value != null)
                {
                    this._DirectDebitTransactionInformationList = value;
                }
            }
        }

        /// <summary>
        /// Workaround to serialize DirectDebitTransactionInformationList
        /// </summary>
        public DirectDebitTransactionInformation[] DirectDebitSerialize
        {
            get
            {
                // Builds an array of the concrete type for XmlSerializer. An empty list gives an
                // empty array, not null.
                if (this.DirectDebitTransactionInformationList.Count > 0)
                {
                    List<DirectDebitTransactionInformation> _DirectDebitTransactionInformationList = new List<DirectDebitTransactionInformation>();
                    foreach (IDirectDebitTransactionInformation _DirectDebitTransaction in this.DirectDebitTransactionInformationList)
                    {
                        // Each entry must be a DirectDebitTransactionInformation. Any other
                        // implementation of the interface throws InvalidCastException here.
                        _DirectDebitTransactionInformationList.Add((DirectDebitTransactionInformation)_DirectDebitTransaction);
                    }

                    return _DirectDebitTransactionInformationList.ToArray();
                }
                else
                {
                    return new DirectDebitTransactionInformation[0];
                }
            }
            set
            {
                // The incoming array must be non-null, because its Length is read.
                if (value.Length > 0)
                {
                    List<IDirectDebitTransactionInformation> _DirectDebitTransactionInformationList = new List<IDirectDebitTransactionInformation>();
                    foreach (DirectDebitTransactionInformation _DirectDebitTransaction in value)
                    {
                        // Transactions are appended to the current list rather than replacing it.
                        // Deserializing into an object that already holds transactions therefore
                        // adds to them.
                        this.DirectDebitTransactionInformationList.Add(_DirectDebitTransaction);
                    }
                }
            }

        }

        /// <summary>
        /// The setter replaces the list with a new list built from the given array, and null is
        /// ignored. The getter returns a fresh array, so changes to that array do not reach the
        /// list.
        /// </summary>
        [XmlIgnore]
        public IDirectDebitTransactionInformation[] DirectDebitTransactionInformationArray
        {
            set
            {
                if (value != null)
                {
                    this.DirectDebitTransactionInformationList = new List<IDirectDebitTransactionInformation>(value);
                }
            }
            get
            {
                return this.DirectDebitTransactionInformationList.ToArray();
            }
        }
        /// <summary>
        /// VBA doesnt support list convertion from Objet
        /// </summary>
        /// <param name="_DirectDebitTransactionInformationArray"></param>
        public void setDirectDebitTransactionInformationArray(Object _DirectDebitTransactionInformationArray)
        {
            // Only an object[] is handled, and any other type is ignored. Its elements are
            // appended to the existing list, and each must be a DirectDebitTransactionInformation
            // or the cast throws.
            if (_DirectDebitTransactionInformationArray.GetType().Equals(typeof(object[])))
            {
                foreach (object obj in (Object[])_DirectDebitTransactionInformationArray)
                {
                    this.DirectDebitTransactionInformationList.Add((DirectDebitTransactionInformation)obj);
                }
            }
        }
        #region CYTEZA_Aditional_Properties
        /// <summary>
        /// CYTEZA ADD - Begin region
        /// </summary>
        public string Dept
        {
            // The address parts from here on ignore null or empty input and store the encoded
            // text. None of them is derived or checked against another field.
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    this._dept = Common.EncodeString(value);
                }
            }
            get
            {
                return this._dept;
            }
        }
        public string SubDept
        {
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    this._subDept = Common.EncodeString(value);
                }
            }
            get
            {
                return this._subDept;
            }
        }

        /// <summary>
        /// Kept apart from CreditorAddressLine. Setting one does not change the other.
        /// </summary>
        public string StrtNm
        {
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    this._strtNm = Common.EncodeString(value);
                }
            }
            get
            {
                return this._strtNm;
            }
        }
        public string BldgNb
        {
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    this._bldgNb = Common.EncodeString(value);
                }
            }
            get
            {
                return this._bldgNb;
            }
        }
        public string BldgNm
        {
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    this._bldgNm = Common.EncodeString(value);
                }
            }
            get
            {
                return this._bldgNm;
            }
        }
        /// <summary>
        /// Kept apart from CreditorCountry. Both can hold different values at the same time.
        /// </summary>
        public string Ctry
        {
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    this._ctry = Common.EncodeString(value);
                }
            }
            get
            {
                return this._ctry;
            }
        }
        public string Flr
        {
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    this._flr = Common.EncodeString(value);
                }
            }
            get
            {
                return this._flr;
            }
        }
        public string PstBx
        {
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    this._pstBx = Common.EncodeString(value);
                }
            }
            get
            {
                return this._pstBx;
            }
        }
        public string Room
        {
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    this._room = Common.EncodeString(value);
                }
            }
            get
            {
                return this._room;
            }
        }
        public string PstCd
        {
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    this._pstCd = Common.EncodeString(value);
                }
            }
            get
            {
                return this._pstCd;
            }
        }
        public string TwnNm
        {
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    this._twnNm = Common.EncodeString(value);
                }
            }
            get
            {
                return this._twnNm;
            }
        }
        public string TwnLctnNm
        {
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    this._twnLctnNm = Common.EncodeString(value);
                }
            }
            get
            {
                return this._twnLctnNm;
            }
        }
        public string DstrctNm
        {
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    this._dstrctNm = Common.EncodeString(value);
                }
            }
            get
            {
                return this._dstrctNm;
            }
        }
        public string CtrySubDvsn
        {
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    this._ctrySubDvsn = Common.EncodeString(value);
                }
            }
            get
            {
                return this._ctrySubDvsn;
            }
        }
        #endregion
        #endregion Properties
    } //End of PaymentInformation class
} //End of namespace CallaBex.ERP.SEPA

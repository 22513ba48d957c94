/*
 * Holds one credit-transfer transaction for the SEPA payment code as a COM-visible object. Callers
 * fill it through properties, and the data also round-trips through XmlSerializer. Almost every
 * string setter passes input through Common.EncodeString and ignores null or empty input, so the
 * earlier value stays. A few code fields instead clear to null on empty input. Interface-typed
 * members are marked XmlIgnore and paired with concrete-typed "...Serialized" properties that the
 * serializer can handle. Some getters consult the parent payment information's PaymentMethod, so
 * CTPaymentInfomationParent must be assigned before those getters run on an empty value.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace CallaBex.ERP.SEPA
{
    [Guid("e6ebd5c9-9348-4a74-a3f8-168598c1b114")]
    [ProgId("CallaBex_ERP_SEPA.CreditorTransferInformation")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ICreditorTransferInformation))]
    [ComVisible(true)]
    public class CreditorTransferInformation : ICreditorTransferInformation
    {
        #region Private Variables
        // Variable Parent Payment Information in case it is needed to be accesed from current element
        private ICTPaymentInformation _CTPaymentInfomationParent;

        //Variables for CT Transaction Information Class
        private string _InstructionIdentification;
        /// <summary>
        /// Most string fields below start null and are written only by their setters, and only with
        /// encoded, non-empty text.
        /// </summary>
        private string _EndToEndIdentification;
        private string _PaymentInstructionPriority;
        private string _PaymentCode;
        private string _LocalInstrumentCode;
        private string _LocalInstrumentOwner;
        private string _CategoryPurposeCode;
        private decimal _InstructedAmount;
        private string _InstructedAmountCcy;
        private string _ChargeBearer;
        private string _ChequeType;
        private string _DeliveryMethodCode;
        private string _ChequeInstructionPriority;
        private string _PrintLocation;
        private string _UltDebtorName;
        private string _UltDebtorCountry;
        private string[] _UltDebtorAddressLine;
        private string _UltDebtorInitiatingPartyId;
        private string _UltDebtorBIC;
        /// <summary>
        /// Lazily created by the UltDebtorOtherInfo getter, so code inside this class should read
        /// it through the property and not through the field when a non-null object is needed.
        /// </summary>
        [XmlIgnore]
        private IOtherInformation _UltDebtorOtherInfo;
        [XmlIgnore]
        private IDateAndPlaceOfBirth _UltDebtorDtAndPlcOfBirth;
        /// <summary>
        /// Starts as an empty string rather than null, so CreditorAgentBIC returns "" until a
        /// non-empty value is set.
        /// </summary>
        private string _CreditorAgentBIC = "";
        private string _CreditorAgentBICFI;

        /// <summary>
        /// Alternative to _CreditorAgentBICFI: setting a non-null value through
        /// CreditorAgentOtherBICFI empties the BICFI string, and its presence stops the BICFI
        /// getter from substituting a blank.
        /// </summary>
        private IOtherBICFI _CreditorAgentOtherBICFI;
        private string _CreditorName;
        private string _dept;
        private string _subDept;
        private string _strtNm;
        private string _bldgNb;
        private string _bldgNm;
        private string _ctry;
        private string _flr;
        private string _pstBx;
        private string _room;
        private string _pstCd;
        private string _twnNm;
        private string _twnLctnNm;
        private string _dstrctNm;
        private string _ctrySubDvsn;
        private string[] _CreditorAddressLine;
        private string _CreditorInitiatingPartyId;
        private string _CreditorBIC;
        [XmlIgnore]
        private IOtherInformation _CreditorOtherInfo ;
        [XmlIgnore]
        private IDateAndPlaceOfBirth _DtAndPlcOfBirth;
        private string _CountryOfResidence;
        private string _CreditorAccountIBAN;
        /// <summary>
        /// Source for CreditorAccountIBAN when no IBAN string was set; the getter builds the string
        /// from this object only while the string field is still empty.
        /// </summary>
        private IIBAN _CreditorAccountIBANObject;
        private string _CrdAcctOtherId;
        private string _UltCreditorName;
        private string _UltCreditorCountry;
        private string[] _UltCreditorAddressLine;
        private string _UltCreditorInitiatingPartyId;
        private string _UltCreditorBIC;
        [XmlIgnore]
        private IOtherInformation _UltCreditorOtherInfo;
        [XmlIgnore]
        private IDateAndPlaceOfBirth _UltCreditorDtAndPlcOfBirth;
        private string _PurposeCode;
        //CTRegulatoryReporting Array is created but empty until we may need it
        [XmlIgnore]
        private ICTRegulatoryReporting [] _CTRegulatoryReportingArray;
        /// <summary>
        /// Lazily created by the CTRemmittanceInformation getter; a null assignment is accepted and
        /// replaced by a fresh default object on the next read.
        /// </summary>
        [XmlIgnore]
        private ICTRemmittanceInformation _CTRemmittanceInformation;

        private string _UltDebtorAnyBIC;
        private string _UltDebtorLEI;
        private string _CreditorAgentLEI;

        /// <summary>
        /// Kept separate from _CreditorAgentOtherBICFI, and its setter has no effect on the BICFI
        /// string.
        /// </summary>
        private IOtherBICFI _CreditorAgentOtherBIC;
        private string _CreditorAnyBIC;
        private string _CreditorLEI;
        private string _UltCreditorAnyBIC;
        private string _UltCreditorLEI;
        #endregion Private Variables

        #region Properties

        #region CTPaymentInfomationParent
        /// <summary>
        /// Back-reference to the owning payment information. It is hidden from COM and left out of
        /// XML, so after deserialization it stays null until the owner assigns it again.
        /// CreditorAgentBICFI and CreditorAccountIBAN dereference it whenever their own value is
        /// empty.
        /// </summary>
        [ComVisible(false)]
        [XmlIgnore]
        public ICTPaymentInformation CTPaymentInfomationParent
        {
            set
            {
                _CTPaymentInfomationParent = value;
            }

            get
            {
                return _CTPaymentInfomationParent;
            }
        }
        #endregion CTPaymentInfomationParent

        #region InstructionIdentification
        public string InstructionIdentification
        {
            get
            {
                
                return _InstructionIdentification;
            }

            set
            {
                // Empty input is ignored, so an identification once set cannot be cleared through
                // this setter.
                if (!string.IsNullOrEmpty(value))
                {
                    // Encoding happens before whitespace is stripped, so any whitespace present
                    // after encoding is also removed; for example, "INV 0012" is stored without
                    // its space.
                    _InstructionIdentification = Common.RemoveWhiteSpaces(Common.EncodeString(value));   
                }
            }
        }
        #endregion InstructionIdentification

        #region EndToEndIdentification
        public string EndToEndIdentification
        {
            get
            {
                // When nothing was set, the getter stores and returns a single space. The field
                // therefore is never empty after the first read, and later empty assignments are
                // still ignored.
                if (string.IsNullOrEmpty(_EndToEndIdentification))
                {
                    _EndToEndIdentification = " ";
                }

                return _EndToEndIdentification;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    // Uses the same encode-then-strip-whitespace treatment as
                    // InstructionIdentification.
                    _EndToEndIdentification = Common.RemoveWhiteSpaces(Common.EncodeString(value));
                }

            }
        }
        #endregion EndToEndIdentification

        #region PaymentInstructionPriority
        public string PaymentInstructionPriority
        {
            get
            {
                return _PaymentInstructionPriority;
            }

            set
            {
                // Same pattern as most string setters in this class: null or empty input leaves
                // the current value unchanged.
                if (!string.IsNullOrEmpty(value))
                {
                    _PaymentInstructionPriority = Common.EncodeString(value);
                }

            }
        }
        #endregion PaymentInstructionPriority

        #region PaymentCode
        public string PaymentCode
        {
            get
            {
                return _PaymentCode;
            }

            set
            {
                // Unlike the keep-old-value setters, empty input resets the field to null. This
                // makes the code optional and lets a caller remove it. LocalInstrumentCode,
                // LocalInstrumentOwner, CategoryPurposeCode and PurposeCode behave the same way.
                _PaymentCode = (string.IsNullOrEmpty(value)) ? null : Common.EncodeString(value);

            }
        }
        #endregion PaymentCode

        #region LocalInstrumentCode
        public string LocalInstrumentCode
        {
            get
            {
                return _LocalInstrumentCode;
            }

            set
            {
                _LocalInstrumentCode = (string.IsNullOrEmpty(value)) ? null : Common.EncodeString(value);
            }
        }
        #endregion LocalInstrumentCode

        #region LocalInstrumentOwner
        public string LocalInstrumentOwner
        {
            get
            {
                return _LocalInstrumentOwner;
            }

            set
            {
                _LocalInstrumentOwner = (string.IsNullOrEmpty(value)) ? null : Common.EncodeString(value);
            }
        }
        #endregion LocalInstrumentOwner

        #region CategoryPurposeCode
        public string CategoryPurposeCode
        {
            get
            {
                return _CategoryPurposeCode;

            }

            set
            {
                _CategoryPurposeCode = (string.IsNullOrEmpty(value)) ? null : Common.EncodeString(value);

            }
        }
        #endregion CategoryPurposeCode

        #region InstructedAmount
        /// <summary>
        /// Stored as given, with no rounding, sign or range check here; its currency is held
        /// separately in InstructedAmountCcy.
        /// </summary>
        public decimal InstructedAmount
        {
            get
            {
                return _InstructedAmount;
            }

            set
            {
                _InstructedAmount = value;

            }
        }
        #endregion InstructedAmount

        #region InstructedAmountCcy
        public string InstructedAmountCcy
        {
            get
            {
                // A missing currency reads back as a single space, which is then kept in the
                // field; for example, a new object returns " " and not null.
                if (string.IsNullOrEmpty(_InstructedAmountCcy))
                {
                    _InstructedAmountCcy = " ";
                }
                return _InstructedAmountCcy;
            }

            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _InstructedAmountCcy = Common.EncodeString(value);
                }

            }
        }
        #endregion InstructedAmountCcy

        #region ChargeBearer
        /// <summary>
        /// Null or empty input keeps the previous charge bearer; there is no way to reset it to
        /// null once set.
        /// </summary>
        public string ChargeBearer
        {
            get
            {
                return _ChargeBearer;
            }

            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _ChargeBearer = Common.EncodeString(value);
                }
            }
        }
        #endregion ChargeBearer

        #region ChequeType
        /// <summary>
        /// The cheque-related fields below all keep their previous value on empty input and only
        /// store encoded text.
        /// </summary>
        public string ChequeType
        {
            get
            {
                return _ChequeType;
            }

            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _ChequeType = Common.EncodeString(value);
                }
            }
        }
        #endregion ChequeType

        #region DeliveryMethodCode
        public string DeliveryMethodCode
        {
            get
            {
                return _DeliveryMethodCode;

            }

            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _DeliveryMethodCode = Common.EncodeString(value);
                }
            }
        }
        #endregion DeliveryMethodCode

        #region ChequeInstructionPriority
        public string ChequeInstructionPriority
        {
            get
            {
                return _ChequeInstructionPriority;

            }

            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _ChequeInstructionPriority = Common.EncodeString(value);
                }
            }
        }
        #endregion ChequeInstructionPriority

        #region PrintLocation
        public string PrintLocation
        {
            get
            {
                return _PrintLocation;

            }

            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _PrintLocation = Common.EncodeString(value);
                }
            }
        }
        #endregion PrintLocation

        #region UltDebtorName
        /// <summary>
        /// The ultimate-debtor name and country use the keep-on-empty, encode-on-set rule.
        /// </summary>
        public string UltDebtorName
        {
            get
            {
                return _UltDebtorName;
            }

            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _UltDebtorName = Common.EncodeString(value);
                }

            }
        }
        #endregion UltDebtorName

        #region UltDebtorCountry
        public string UltDebtorCountry
        {
            get
            {
                return _UltDebtorCountry;

            }

            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _UltDebtorCountry = Common.EncodeString(value);
                }

            }
        }
        #endregion UltDebtorCountry

        #region UltDebtorAddressLine
        public string[] UltDebtorAddressLine
        {
            get
            {
                return _UltDebtorAddressLine;

            }

            // A null array is ignored; a non-null array is replaced by the result of
            // Common.EncodeArrayOfStrings, not stored as passed.
            set
            {
                if (value != null)
                {
                    _UltDebtorAddressLine = Common.EncodeArrayOfStrings(value);
                }
            }
        }
        /// <summary>
        /// Accepts either an object[] or a string[] and routes both through the
        /// UltDebtorAddressLine setter so encoding is applied. Any other runtime type is ignored
        /// without error. The argument itself must not be null, because GetType is called on it.
        /// </summary>
        public void setUltDebtorAddressLine(Object _ObjUltDebtorAddressLine)
        {
            // An exact type comparison, so only a plain object[] matches here; typed arrays other
            // than string[] fall through and are dropped.
            if (_ObjUltDebtorAddressLine.GetType() == typeof(Object[]))
            {
                object[] _Table = (object[])_ObjUltDebtorAddressLine;
                string[] _TableNew = new string[_Table.Length];
                int _Contador;
                for (_Contador = 0; _Contador < _Table.Length; _Contador++)
                {
                    // Each element is turned into text with ToString, so a numeric line such as 12
                    // becomes "12"; every element must be non-null for this call to succeed.
                    _TableNew[_Contador] = (_Table[_Contador]).ToString();
                }
                UltDebtorAddressLine = _TableNew;
            }
            else
            {
                // A string[] is passed straight to the property setter, which encodes it.
                if (_ObjUltDebtorAddressLine.GetType() == typeof(string[]))
                {
                    UltDebtorAddressLine = (string[])_ObjUltDebtorAddressLine;
                }
            }
        }
        #endregion UltDebtorAddressLine

        #region UltDebtorInitiatingPartyId
        /// <summary>
        /// Identification fields for the ultimate debtor follow the keep-on-empty rule, so once set
        /// they cannot be cleared through these setters.
        /// </summary>
        public string UltDebtorInitiatingPartyId
        {
            get
            {
                return _UltDebtorInitiatingPartyId;

            }

            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _UltDebtorInitiatingPartyId = Common.EncodeString(value);
                }
            }
        }
        #endregion UltDebtorInitiatingPartyId

        #region UltDebtorBIC
        public string UltDebtorBIC
        {
            get
            {
                return _UltDebtorBIC;

            }

            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _UltDebtorBIC = Common.EncodeString(value);
                }
            }
        }
        #endregion UltDebtorBIC

        #region UltDebtorOtherInfo
        /// <summary>
        /// Excluded from XML because the serializer cannot handle the interface type;
        /// UltOtherSerialized carries the same object in XML.
        /// </summary>
        [XmlIgnore]
        public IOtherInformation UltDebtorOtherInfo
        {
            #region UltDebtorOtherInformation
            set
            {
                if (value != null)
                {
                    _UltDebtorOtherInfo = value;
                }
            }

            get
            {
                // The getter never returns null. A default OtherInformation is created on first
                // read and kept, so reading it also changes state.
                if (_UltDebtorOtherInfo == null)
                {
                    _UltDebtorOtherInfo = new OtherInformation();
                }
                return _UltDebtorOtherInfo;
            }
            #endregion UltDebtorOtherInformation
        }

        /// <summary>
        /// Concrete-typed view for XmlSerializer. The cast succeeds only while the stored object is
        /// an OtherInformation; an assigned IOtherInformation of another class makes the getter
        /// throw an InvalidCastException.
        /// </summary>
        public OtherInformation UltOtherSerialized
        {
            get
            {
                return (OtherInformation)UltDebtorOtherInfo;
            }

            set
            {
                // Goes through the interface setter, so a null value from deserialization leaves
                // the current object in place.
                UltDebtorOtherInfo = value;
            }
        }
        #endregion UltDebtorOtherInfo

        #region UltDebtorDtAndPlcOfBirth
        /// <summary>
        /// Same lazy-default and null-ignoring scheme as UltDebtorOtherInfo, with
        /// UltDebtorDateSerialized as its XML-visible twin.
        /// </summary>
        [XmlIgnore]
        public IDateAndPlaceOfBirth UltDebtorDtAndPlcOfBirth
        {
            #region UltDebtorDateAndPlaceBirth
            set
            {
                if (value != null)
                {
                    _UltDebtorDtAndPlcOfBirth = value;

                }

            }

            get
            {
                if (_UltDebtorDtAndPlcOfBirth == null)
                {
                    _UltDebtorDtAndPlcOfBirth = new DateAndPlaceOfBirth();
                }

                return _UltDebtorDtAndPlcOfBirth;
            }
            #endregion UltDebtorDateAndPlaceBirth
        }

        /// <summary>
        /// The cast requires the stored object to be a DateAndPlaceOfBirth.
        /// </summary>
        public DateAndPlaceOfBirth UltDebtorDateSerialized
        {
            get
            {
                return (DateAndPlaceOfBirth)UltDebtorDtAndPlcOfBirth;
            }

            set
            {
                UltDebtorDtAndPlcOfBirth = value;
            }
        }
        #endregion UltDebtorDtAndPlcOfBirth

        #region CreditorAgentBicFI
        public string CreditorAgentBICFI
        {
            get
            {
                // The blank is substituted only when four conditions all hold: no BICFI was set,
                // the parent has a payment method, that method is not "CHK", and no other-BICFI
                // identification is present. For example, with method "CHK" or with an other-BICFI
                // object, the getter returns null. The parent must be assigned whenever the field
                // is empty, or the check throws.
                if (string.IsNullOrEmpty(_CreditorAgentBICFI) && 
                    !string.IsNullOrEmpty(CTPaymentInfomationParent.PaymentMethod) &&
                    !(CTPaymentInfomationParent.PaymentMethod.Equals("CHK")) &&
                    _CreditorAgentOtherBICFI == null)
                {
                    // The space is stored, so later reads skip the check even if the parent's
                    // payment method or the other-BICFI changes.
                    _CreditorAgentBICFI = " ";
                }

                return _CreditorAgentBICFI;
            }

            set
            {
                // Setting a BICFI does not clear _CreditorAgentOtherBICFI, so setting the two in
                // the opposite order leaves both populated.
                if (!string.IsNullOrEmpty(value))
                {
                    _CreditorAgentBICFI = Common.EncodeString(value);
                }
            }
        }
        #endregion CreditorAgentBicFI

        #region CreditorAgentOtherBICFI
        [XmlIgnore]
        public IOtherBICFI CreditorAgentOtherBICFI
        {

            // A null value clears the other-BICFI identification. The BICFI string is left as it
            // was.
            set
            {
                _CreditorAgentOtherBICFI = value;

                // A non-null other-BICFI wipes any BICFI string, so the two creditor-agent
                // identifications do not both hold values when this setter runs last.
                if (value != null)
                {
                    _CreditorAgentBICFI = null;
                }
            }

            get
            {
                return _CreditorAgentOtherBICFI;

            }

        }

        /// <summary>
        /// XML twin of CreditorAgentOtherBICFI. Its setter writes the field directly, so
        /// deserializing an other-BICFI does not null the BICFI string the way the interface setter
        /// does.
        /// </summary>
        public OtherBICFI CreditorAgentOtherBICFISerialize
        {
            get
            {
                // The cast throws if an IOtherBICFI of a class other than OtherBICFI was assigned
                // through the interface property.
                return (OtherBICFI)_CreditorAgentOtherBICFI;
            }
            set
            {
                _CreditorAgentOtherBICFI = value;
            }
        }

        #endregion CreditorAgentOtherBICFI

        #region CreditorName
        public string CreditorName
        {
            get
            {
                // Like EndToEndIdentification, a missing creditor name reads back as one space,
                // and that space is stored in the field.
                if (string.IsNullOrEmpty(_CreditorName))
                {
                    _CreditorName = " ";
                }
                return _CreditorName;
            }

            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _CreditorName = Common.EncodeString(value);
                }
            }
        }
        #endregion CreditorName

        #region Dept
        /// <summary>
        /// The structured postal-address parts that follow (department through country subdivision)
        /// each store encoded text and ignore empty input, so none of them can be blanked after
        /// being set.
        /// </summary>
        public string Dept
        {
            get
            {
                return _dept;
            }

            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _dept = Common.EncodeString(value);
                }

            }
        }
        #endregion Dept

        #region SubDept
        public string SubDept
        {
            get
            {
                return _subDept;
            }

            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _subDept = Common.EncodeString(value);
                }
            }
        }
        #endregion SubDept

        #region StrtNm
        public string StrtNm
        {
            get
            {
                return _strtNm;
            }

            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _strtNm =  Common.EncodeString(value);
                }

            }
        }
        #endregion StrtNm

        #region BldgNb
        public string BldgNb
        {
            get
            {
                return _bldgNb;
            }

            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _bldgNb = Common.EncodeString(value);
                }

            }
        }
        #endregion BldgNb

        #region BldgNm
        public string BldgNm
        {
            get
            {
                return _bldgNm;
            }

            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _bldgNm = Common.EncodeString(value);
                }

            }
        }
        #endregion BldgNm

        #region Ctry
        public string Ctry
        {
            get
            {
                return _ctry;
            }

            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _ctry = Common.EncodeString(value);
                }

            }
        }
        #endregion Ctry

        #region Flr
        public string Flr
        {
            get
            {
                return _flr;
            }

            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _flr = Common.EncodeString(value);
                }

            }
        }
        #endregion Flr

        #region PstBx
        public string PstBx
        {
            get
            {
                return _pstBx;
            }

            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _pstBx = Common.EncodeString(value);
                }

            }
        }
        #endregion PstBx

        #region Room
        public string Room
        {
            get
            {
                return _room;
            }

            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _room = Common.EncodeString(value);
                }

            }
        }
        #endregion Room

        #region PstCd
        public string PstCd
        {
            get
            {
                return _pstCd;
            }

            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _pstCd = Common.EncodeString(value);
                }

            }
        }
        #endregion PstCd

        #region TwnNm
        public string TwnNm
        {
            get
            {
                return _twnNm;
            }

            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _twnNm =  Common.EncodeString(value);
                }

            }
        }
        #endregion TwnNm

        #region TwnLctnNm
        public string TwnLctnNm
        {
            get
            {
                return _twnLctnNm;
            }

            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _twnLctnNm = Common.EncodeString(value);
                }

            }
        }
        #endregion TwnLctnNm

        #region DstrctNm
        public string DstrctNm
        {
            get
            {
                return _dstrctNm;
            }

            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _dstrctNm = Common.EncodeString(value);
                }

            }
        }
        #endregion DstrctNm

        #region CtrySubDvsn
        public string CtrySubDvsn
        {
            get
            {
                return _ctrySubDvsn;
            }

            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _ctrySubDvsn = Common.EncodeString(value);
                }

            }
        }
        #endregion CtrySubDvsn

        #region CreditorAddressLine
        /// <summary>
        /// Null input is ignored; non-null arrays are stored in the form produced by
        /// Common.EncodeArrayOfStrings.
        /// </summary>
        public string[] CreditorAddressLine
        {
            get
            {
                return _CreditorAddressLine;

            }

            set
            {
                if (value != null)
                {
                    _CreditorAddressLine = Common.EncodeArrayOfStrings(value);
                }
            }
        }
        /// <summary>
        /// Same conversion as setUltDebtorAddressLine: object[] elements are turned to text with
        /// ToString, a string[] is passed through, and any other type is silently ignored.
        /// </summary>
        public void setCreditorAddressLine(Object _ObjCreditorAddressLine)
        {
            if (_ObjCreditorAddressLine.GetType() == typeof(Object[]))
            {
                object[] _Table = (object[])_ObjCreditorAddressLine;
                string[] _TableNew = new string[_Table.Length];
                int _Counter;
                for (_Counter = 0; _Counter < _Table.Length; _Counter++)
                {
                    _TableNew[_Counter] = (_Table[_Counter]).ToString();
                }
                CreditorAddressLine = _TableNew;
            }
            else
            {
                if (_ObjCreditorAddressLine.GetType() == typeof(string[]))
                {
                    CreditorAddressLine = (string[])_ObjCreditorAddressLine;
                }
            }

        }
        #endregion CreditorAddressLine

        #region CreditorInitiatingPartyId
        /// <summary>
        /// Creditor identification fields follow the usual keep-on-empty, encode-on-set rule.
        /// </summary>
        public string CreditorInitiatingPartyId
        {
            get
            {
                return _CreditorInitiatingPartyId;
            }

            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _CreditorInitiatingPartyId = Common.EncodeString(value);
                }

            }
        }
        #endregion CreditorInitiatingPartyId

        #region CreditorBIC
        public string CreditorBIC
        {
            get
            {
                return _CreditorBIC;
            }

            set
            {
                if (!string.IsNullOrEmpty(value))
                {

                    _CreditorBIC =  Common.EncodeString(value);
                }

            }
        }
        #endregion CreditorBIC

        #region CreditorOtherInfo
        /// <summary>
        /// Lazy default, like UltDebtorOtherInfo, except that the object created here differs as
        /// shown below.
        /// </summary>
        [XmlIgnore]
        public IOtherInformation CreditorOtherInfo
        {
            #region CreditorOtherInformation
            set
            {
                if (value != null)
                {
                    _CreditorOtherInfo = value;
                }
            }

            get
            {
                if (_CreditorOtherInfo == null)
                {
                    // Unlike the ultimate-party variants, the default is built with the
                    // constructor argument true.
                    _CreditorOtherInfo = new OtherInformation(true);
                }
                return _CreditorOtherInfo;
            }
            #endregion CreditorOtherInformation
        }

        /// <summary>
        /// The cast throws when a non-OtherInformation implementation was assigned through
        /// CreditorOtherInfo.
        /// </summary>
        public OtherInformation CreditorOtherSerialized
        {
            get
            {
                return (OtherInformation)CreditorOtherInfo;
            }

            set
            {
                CreditorOtherInfo = value;
            }
        }
        #endregion CreditorOtherInfo

        #region DtAndPlcOfBirth
        /// <summary>
        /// Date and place of birth for the creditor; null assignments are ignored and a default
        /// object is created on first read.
        /// </summary>
        [XmlIgnore]
        public IDateAndPlaceOfBirth DtAndPlcOfBirth
        {
            #region DateAndPlaceBirth
            set
            {
                if (value != null)
                {
                    _DtAndPlcOfBirth = value;
                }
            }

            get
            {
                if (_DtAndPlcOfBirth == null)
                {
                    _DtAndPlcOfBirth = new DateAndPlaceOfBirth();
                }

                return _DtAndPlcOfBirth;
            }
            #endregion DateAndPlaceBirth
        }

        /// <summary>
        /// XML twin of DtAndPlcOfBirth; reading it creates the default object if none exists yet.
        /// </summary>
        public DateAndPlaceOfBirth DtAndPlcSerialized
        {
            get
            {
                return (DateAndPlaceOfBirth)DtAndPlcOfBirth;
            }

            set
            {
                DtAndPlcOfBirth = value;
            }
        }
        #endregion DtAndPlcOfBirth

        #region CountryOfResidence
        public string CountryOfResidence
        {
            get
            {
                return _CountryOfResidence;
            }

            set
            {
                if (!string.IsNullOrEmpty(value))
                {

                    _CountryOfResidence = Common.EncodeString(value);
                }
            }
        }
        #endregion CountryOfResidence

        #region CreditorAccountIBAN
        public string CreditorAccountIBAN
        {
            get
            {
                if (string.IsNullOrEmpty(_CreditorAccountIBAN))
                {
                    // Builds the IBAN text from the account object only while no string is stored.
                    // The result is cached in the field, so later changes to
                    // CreditorAccountIBANObject are not reflected once a non-empty value was
                    // produced.
                    _CreditorAccountIBAN = GenericValues.GenerateIBAN(_CreditorAccountIBANObject);
                    // If generation yields nothing, a blank is stored unless the parent's method
                    // is empty or "CHK". For cheques the getter can therefore return null or
                    // empty. Reaching this check needs a non-null parent.
                    if (string.IsNullOrEmpty(_CreditorAccountIBAN) &&
                    !string.IsNullOrEmpty(CTPaymentInfomationParent.PaymentMethod) &&
                    !(CTPaymentInfomationParent.PaymentMethod.Equals("CHK")))
                    {
                        _CreditorAccountIBAN = " ";
                    }
                }

                return _CreditorAccountIBAN;
            }

            set
            {
                // An explicitly set IBAN string takes precedence over the account object, because
                // the getter generates only when this field is empty.
                if (!string.IsNullOrEmpty(value))
                {
                    _CreditorAccountIBAN = Common.EncodeString(value);
                }

            }
        }
        #endregion CreditorAccountIBAN

        #region CreditorAccount
        /// <summary>
        /// Holds the structured account object. Changing it after CreditorAccountIBAN was read
        /// produces no new IBAN string, because that string is cached.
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
        /// Concrete-typed XML view of the account object; the cast requires an IBAN instance.
        /// </summary>
        public IBAN CreditorAccountIBANObjectSerialized
        {
            get
            {
                return (IBAN)CreditorAccountIBANObject;
            }

            set
            {
                CreditorAccountIBANObject = value;
            }
        }
        #endregion CreditorAccount

        #region  CrdAcctOtherId
        /// <summary>
        /// Other account identification, stored encoded; empty input keeps the current value.
        /// </summary>
        public string CrdAcctOtherId
        {
            get
            {
                return _CrdAcctOtherId;
            }

            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _CrdAcctOtherId = Common.EncodeString(value);
                }

            }
        }
        #endregion CrdAcctOtherId

        #region UltCreditorName
        /// <summary>
        /// Ultimate-creditor name and country keep their value on empty input.
        /// </summary>
        public string UltCreditorName
        {
            get
            {
                return _UltCreditorName;
            }

            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _UltCreditorName =  Common.EncodeString(value);
                }

            }
        }
        #endregion UltCreditorName

        #region UltCreditorCountry
        public string UltCreditorCountry
        {
            get
            {
                return _UltCreditorCountry;

            }

            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _UltCreditorCountry = Common.EncodeString(value);
                }

            }
        }
        #endregion UltCreditorCountry

        #region UltCreditorAddressLine
        public string[] UltCreditorAddressLine
        {
            get
            {
                return _UltCreditorAddressLine;
            }

            set
            {
                if (value != null)
                {
                    _UltCreditorAddressLine = Common.EncodeArrayOfStrings(value);
                }

            }
        }
        /// <summary>
        /// Mirrors setCreditorAddressLine for the ultimate creditor; it requires a non-null
        /// argument and ignores types other than object[] and string[].
        /// </summary>
        public void setUltCreditorAddressLine(Object _ObjUltCreditorAddressLine)
        {
            if (_ObjUltCreditorAddressLine.GetType() == typeof(Object[]))
            {
                object[] _Table = (object[])_ObjUltCreditorAddressLine;
                string[] _TableNew = new string[_Table.Length];
                int _Counter;
                for (_Counter = 0; _Counter < _Table.Length; _Counter++)
                {
                    _TableNew[_Counter] = (_Table[_Counter]).ToString();
                }
                UltCreditorAddressLine = _TableNew;
            }
            else
            {
                if (_ObjUltCreditorAddressLine.GetType() == typeof(string[]))
                {
                    UltCreditorAddressLine = (string[])_ObjUltCreditorAddressLine;
                }
            }
        }
        #endregion UltCreditorAddressLine

        #region UltCreditorInitiatingPartyId
        public string UltCreditorInitiatingPartyId
        {
            get
            {
                return _UltCreditorInitiatingPartyId;
            }

            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _UltCreditorInitiatingPartyId = Common.EncodeString(value);
                }

            }
        }
        #endregion UltCreditorInitiatingPartyId

        #region UltCreditorBIC
        public string UltCreditorBIC
        {
            get
            {
                return _UltCreditorBIC;
            }

            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _UltCreditorBIC = Common.EncodeString(value);
                }

            }
        }
        #endregion UltCreditorBIC

        #region UltCreditorOtherInfo
        /// <summary>
        /// Lazy default OtherInformation built with the parameterless constructor, unlike
        /// CreditorOtherInfo; null assignments are ignored.
        /// </summary>
        [XmlIgnore]
        public IOtherInformation UltCreditorOtherInfo
        {
            #region UltCreditorOtherInformation
            set
            {
                if (value != null)
                {
                    _UltCreditorOtherInfo = value;
                }

            }

            get
            {
                if (_UltCreditorOtherInfo == null)
                {
                    _UltCreditorOtherInfo = new OtherInformation();
                }

                return _UltCreditorOtherInfo;
            }
            #endregion UltCreditorOtherInformation
        }
        public OtherInformation UltCreditorOtherSerialized
        {
            get
            {
                return (OtherInformation)UltCreditorOtherInfo;
            }

            set
            {
                UltCreditorOtherInfo = value;
            }
        }
        #endregion UltCreditorOtherInfo

        #region UltCreditorDtAndPlcOfBirth
        /// <summary>
        /// Same lazy-default rule, with UltCreditorDateSerialized as the XML-visible counterpart.
        /// </summary>
        [XmlIgnore]
        public IDateAndPlaceOfBirth UltCreditorDtAndPlcOfBirth
        {
            #region UltCreditorDateAndPlaceBirth
            set
            {
                if (value != null)
                {
                    _UltCreditorDtAndPlcOfBirth = value;

                }
            }

            get
            {
                if (_UltCreditorDtAndPlcOfBirth == null)
                {
                    _UltCreditorDtAndPlcOfBirth = new DateAndPlaceOfBirth();
                }

                return _UltCreditorDtAndPlcOfBirth;
            }
            #endregion UltCreditorDateAndPlaceBirth
        }
        public DateAndPlaceOfBirth UltCreditorDateSerialized
        {
            get
            {
                return (DateAndPlaceOfBirth)UltCreditorDtAndPlcOfBirth;
            }

            set
            {
                UltCreditorDtAndPlcOfBirth = value;
            }
        }
        #endregion UltCreditorDtAndPlcOfBirth

        #region PurposeCode
        public string PurposeCode
        {
            get
            {
                return _PurposeCode;
            }

            set
            {

                // Empty input resets the purpose code to null, so it can be removed after being
                // set.
                _PurposeCode = (string.IsNullOrEmpty(value)) ? null : Common.EncodeString(value);

            }
        }
        #endregion PurposeCode

        #region CTRegulatoryReportingArray 
        [XmlIgnore]
        public ICTRegulatoryReporting[] CTRegulatoryReportingArray
        {
            set
            {
                if (value != null)
                {
                    _CTRegulatoryReportingArray = value;
                }
            }

            get
            {
                // Never returns null: a zero-length array is created and kept on first read, so
                // callers can check Length directly.
                if (_CTRegulatoryReportingArray == null)
                {
                    _CTRegulatoryReportingArray = new CTRegulatoryReporting[0];
                }
                return _CTRegulatoryReportingArray;
            }
        }
        /// <summary>
        /// Converts a COM-style object[] into a typed array before storing it. Every element must
        /// be a CTRegulatoryReporting, or the cast throws InvalidCastException. Input of any other
        /// runtime type, including an ICTRegulatoryReporting[], is ignored by this method.
        /// </summary>
        public void setCTRegulatoryReportingArray(Object _CTRegulatoryReportingArray)
        {
            if (_CTRegulatoryReportingArray.GetType() == typeof(Object[]))
            {
                object[] _Table = (object[])_CTRegulatoryReportingArray;
                CTRegulatoryReporting[] _TableNew = new CTRegulatoryReporting[_Table.Length];
                int _Counter;
                for (_Counter = 0; _Counter < _Table.Length; _Counter++)
                {
                    _TableNew[_Counter] = (CTRegulatoryReporting)(_Table[_Counter]);

                }
                this.CTRegulatoryReportingArray = _TableNew;
            }
        }

        public CTRegulatoryReporting[] CTRegulatoryReportingSerialize
        {
            get
            {
                // Reading the property first ensures the field is non-null, so the loop below can
                // safely use the field directly.
                if (CTRegulatoryReportingArray.Length > 0)
                {
                    List<CTRegulatoryReporting> _LocalList = new List<CTRegulatoryReporting>();
                    // The foreach casts each stored element to CTRegulatoryReporting, so an
                    // interface implementation of another class placed via
                    // CTRegulatoryReportingArray makes this getter throw. The result is a new
                    // array, not the stored one.
                    foreach (CTRegulatoryReporting _Object in _CTRegulatoryReportingArray)
                    {
                        _LocalList.Add(_Object);
                    }

                    return _LocalList.ToArray();
                }
                else
                {
                    return new CTRegulatoryReporting[0];
                }
            }

            set
            {
                // Only a non-empty array replaces the stored one; an empty array leaves the
                // existing entries untouched. A null value makes the Length check throw.
                if (value.Length>0)
                {
                    List<ICTRegulatoryReporting> _LocalList = new List<ICTRegulatoryReporting>();
                    foreach (CTRegulatoryReporting _Object in value)
                    {
                        _LocalList.Add(_Object);
                    }

                    CTRegulatoryReportingArray = _LocalList.ToArray();
                }
                

                }

        }
        #endregion CTRegulatoryReportingArray 

        #region CTRemmittanceInformation 
        [XmlIgnore]
        public ICTRemmittanceInformation CTRemmittanceInformation
        {
            #region CTRemmitanceInformation
            set
            {
                // Null is accepted here, unlike the other object setters; the next read then
                // creates a new default remittance object.
                _CTRemmittanceInformation = value;
            }

            get
            {
                if (_CTRemmittanceInformation == null)
                {
                    _CTRemmittanceInformation = new CTRemmittanceInformation();

                }
                return _CTRemmittanceInformation;
            }
            #endregion CTRemmitanceInformation
        }
        /// <summary>
        /// XML twin of CTRemmittanceInformation; reading it creates the default object if none
        /// exists, and the cast requires a CTRemmittanceInformation instance.
        /// </summary>
        public CTRemmittanceInformation CTRemmittanceSerialized
        {
            get
            {
                return (CTRemmittanceInformation)this.CTRemmittanceInformation;
            }

            set
            {
                this.CTRemmittanceInformation = value;
            }
        }
        #endregion CTRemmittanceInformation

        #region UltDebtorAnyBIC
        /// <summary>
        /// The BIC and LEI identifiers for the ultimate debtor store encoded text and keep their
        /// value on empty input.
        /// </summary>
        public string UltDebtorAnyBIC
        {
            get
            {
                return _UltDebtorAnyBIC;
            }

            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _UltDebtorAnyBIC = Common.EncodeString(value);
                }

            }
        }
        #endregion UltDebtorAnyBIC

        #region UltDebtorLEI
        public string UltDebtorLEI
        {
            get
            {
                return _UltDebtorLEI;
            }

            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _UltDebtorLEI = Common.EncodeString(value);
                }

            }
        }
        #endregion UltDebtorLEI

        #region CreditorAgentBIC
        public string CreditorAgentBIC
        {
            get
            {
                // Returns "" and not null when nothing was set, because the field is initialised
                // to an empty string.
                return _CreditorAgentBIC;
            }

            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _CreditorAgentBIC = Common.EncodeString(value);
                }

            }
        }
        #endregion CreditorAgentBIC

        #region CreditorAgentLEI
        public string CreditorAgentLEI
        {
            get
            {
                return _CreditorAgentLEI;
            }

            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _CreditorAgentLEI = Common.EncodeString(value);
                }

            }
        }
        #endregion CreditorAgentLEI

        #region CreditorAgentOtherBIC
        [XmlIgnore]
        public IOtherBICFI CreditorAgentOtherBIC
        {

            set
            {
                // Null is ignored, so once set this identification cannot be cleared through the
                // property. Being XmlIgnore with no concrete twin in this class, it does not
                // appear in the serialized XML.
                if (value != null)
                {
                    _CreditorAgentOtherBIC = value;
                }
            }

            get
            {
                return _CreditorAgentOtherBIC;

            }

        }

        #endregion CreditorAgentOtherBIC

        #region CreditorAnyBIC
        /// <summary>
        /// Creditor BIC and LEI identifiers store encoded text; null or empty input leaves the
        /// current value.
        /// </summary>
        public string CreditorAnyBIC
        {
            get
            {
                return _CreditorAnyBIC;
            }

            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _CreditorAnyBIC = Common.EncodeString(value);
                }
            }
        }

        #endregion CreditorAnyBIC

        #region CreditorLEI
        public string CreditorLEI
        {
            get
            {
                return _CreditorLEI;
            }

            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _CreditorLEI = Common.EncodeString(value);
                }
            }
        }
        #endregion CreditorLEI

        #region UltCreditorAnyBIC
        /// <summary>
        /// The ultimate-creditor identifiers follow the same encode-on-set and keep-on-empty rule
        /// as the other identifier fields.
        /// </summary>
        public string UltCreditorAnyBIC
        {
            get
            {
                return _UltCreditorAnyBIC;
            }

            set
            {
                if (!string.IsNullOrEmpty(value))
                {

                    _UltCreditorAnyBIC = Common.EncodeString(value);
                }

            }
        }
        #endregion UltCreditorAnyBIC

        #region UltCreditorLEI
        public string UltCreditorLEI
        {
            get
            {
                return _UltCreditorLEI;
            }

            set
            {
                if (!string.IsNullOrEmpty(value))
                {

                    _UltCreditorLEI = Common.EncodeString(value);
                }

            }
        }
        #endregion UltCreditorLEI

        #endregion Properties
    }
}

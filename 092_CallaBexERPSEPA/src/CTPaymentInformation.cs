using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;
using System.Runtime.InteropServices;

namespace CallaBex.ERP.SEPA
{
    /// <summary>
    /// Contiene los datos del ordenante de un bloque de información de pago del fichero SEPA de Transferencias
    /// y la lista de transferencias que incluye.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ICTPaymentInformation))]
    [ComVisible(true)]
    [ProgId("CallaBex_ERP_SEPA.CTPaymentInformation")]
    [Guid("e6ebd5c9-9348-4a74-a3f8-168598c1b112")]
    public class CTPaymentInformation : ICTPaymentInformation
    {
        /// <summary>
        /// Sin esta referencia no podriamos conocer datos referentes a la lista que contiene a este objeto, y por ejemplo sincronizar 
        /// propiedades entre la cabecera y su información de agrupación de pagos
        /// </summary>
        private ICTGroupHeader _CTGroupHeaderParent;
        /// <summary>
        /// COM and XML are both excluded here, and XML exclusion matters because this
        /// back-reference to the header would form a cycle that XmlSerializer cannot follow. The
        /// parent is filled in lazily by the header's list getter.
        /// </summary>
        [ComVisible(false)]
        [XmlIgnore]
        public ICTGroupHeader CTGroupHeaderParent { get { return _CTGroupHeaderParent; } set { _CTGroupHeaderParent = value; } }

        /// <summary>
        /// Identification of the payment information block. If not set, it is generated from FiscalNumber.
        /// </summary>
        private string _PaymentInformationIdentification;
        /// <summary>
        /// This is generated from the raw _FiscalNumber field, so FiscalNumber should be set before
        /// the first read. After generation the value is cached and no longer follows FiscalNumber.
        /// Unlike the setter path, the generated value is not passed through EncodeString.
        /// </summary>
        public string PaymentInformationIdentification { get { if (string.IsNullOrEmpty(_PaymentInformationIdentification)) { _PaymentInformationIdentification = Common.RemoveWhiteSpaces(GenericValues.GeneratePaymentInformationIdentification(_FiscalNumber)); } return _PaymentInformationIdentification; } set { if (!string.IsNullOrEmpty(value)) { _PaymentInformationIdentification = Common.RemoveWhiteSpaces(Common.EncodeString(value)); } } }

        /// <summary>
        /// Fiscal number of the debtor. Used to generate the PaymentInformationIdentification.
        /// </summary>
        private string _FiscalNumber;
        public string FiscalNumber { get { return _FiscalNumber; } set { if (!string.IsNullOrEmpty(value)) { _FiscalNumber = Common.EncodeString(value); } } }

        /// <summary>
        /// Payment method of the payment information block
        /// </summary>
        private string _PaymentMethod;
        public string PaymentMethod { get { return _PaymentMethod; } set { if (!string.IsNullOrEmpty(value)) { _PaymentMethod = Common.EncodeString(value); } } }

        /// <summary>
        /// Batch booking of the payment information block
        /// </summary>
        private bool _BatchBooking;
        public bool BatchBooking { get { return _BatchBooking; } set { _BatchBooking = value; } }

        /// <summary>
        /// Number of transactions. If not set, the number of credit transfers in the list is returned
        /// </summary>
        private string _NumberOfTransactions;
        /// <summary>
        /// The computed count is not cached. An empty list yields "0", while the header yields an
        /// empty string when it has no blocks.
        /// </summary>
        public string NumberOfTransactions { get { if (string.IsNullOrEmpty(_NumberOfTransactions)) { return CreditorTransferInformationList.Count.ToString(); } return _NumberOfTransactions; } set { if (!string.IsNullOrEmpty(value)) { _NumberOfTransactions = Common.EncodeString(value); } } }

        /// <summary>
        /// Control sum. If not set, or zero, it is the sum of the instructed amounts of all credit transfers of this block
        /// </summary>
        private decimal _ControlSum = decimal.MinValue;
        /// <summary>
        /// This works like the header's ControlSum: both MinValue and zero trigger recomputation
        /// from the instructed amounts, and a nonzero result is cached. Because of that caching,
        /// amounts added after the first nonzero read are not reflected.
        /// </summary>
        public decimal ControlSum { get { if (_ControlSum == decimal.MinValue || _ControlSum == 0M) { _ControlSum = 0M; foreach (ICreditorTransferInformation ctInfo in this.CreditorTransferInformationList) { _ControlSum += ctInfo.InstructedAmount; } } return _ControlSum; } set { _ControlSum = value; } }

        /// <summary>
        /// Instruction priority
        /// </summary>
        private string _InstructionPriority;
        public string InstructionPriority { get { return _InstructionPriority; } set { if (!string.IsNullOrEmpty(value)) { _InstructionPriority = Common.EncodeString(value); } } }

        /// <summary>
        /// Priority code of the instruction. Null if empty
        /// </summary>
        private string _InstPriorityCode;
        /// <summary>
        /// Unlike most setters here, null or empty clears the field to null, presumably so the
        /// element is omitted from the XML. The same applies to the five properties that follow.
        /// </summary>
        public string InstPriorityCode { get { return _InstPriorityCode; } set { _InstPriorityCode = string.IsNullOrEmpty(value) ? null : Common.EncodeString(value); } }

        /// <summary>
        /// Proprietary priority owner of the instruction. Null if empty
        /// </summary>
        private string _InstPriorityOwner;
        public string InstPriorityOwner { get { return _InstPriorityOwner; } set { _InstPriorityOwner = string.IsNullOrEmpty(value) ? null : Common.EncodeString(value); } }

        /// <summary>
        /// Local instrument code. Null if empty
        /// </summary>
        private string _InstPriorLocalInstrumentCode;
        public string InstPriorLocalInstrumentCode { get { return _InstPriorLocalInstrumentCode; } set { _InstPriorLocalInstrumentCode = string.IsNullOrEmpty(value) ? null : Common.EncodeString(value); } }

        /// <summary>
        /// Proprietary local instrument owner. Null if empty
        /// </summary>
        private string _InstPriorLocalInstrumentOwner;
        public string InstPriorLocalInstrumentOwner { get { return _InstPriorLocalInstrumentOwner; } set { _InstPriorLocalInstrumentOwner = string.IsNullOrEmpty(value) ? null : Common.EncodeString(value); } }

        /// <summary>
        /// Code of the category purpose. Null if empty
        /// </summary>
        private string _CategoryPurposeCode;
        public string CategoryPurposeCode { get { return _CategoryPurposeCode; } set { _CategoryPurposeCode = string.IsNullOrEmpty(value) ? null : Common.EncodeString(value); } }

        /// <summary>
        /// Proprietary owner of the category purpose. Null if empty
        /// </summary>
        private string _CategoryPurposeOwner;
        public string CategoryPurposeOwner { get { return _CategoryPurposeOwner; } set { _CategoryPurposeOwner = string.IsNullOrEmpty(value) ? null : Common.EncodeString(value); } }

        /// <summary>
        /// Corresponds to REQUESTED EXECUTION DATE (reqdxctndt)
        /// </summary>
        private DateTime _RequestedExecutionDate = DateTime.MinValue;
        /// <summary>
        /// MinValue is kept as is, and no default date is substituted.
        /// </summary>
        public DateTime RequestedExecutionDate { get { return _RequestedExecutionDate; } set { _RequestedExecutionDate = value; } }

        /// <summary>
        /// Corresponds to NAME (nm) in tag Debtor
        /// A blank is returned if not set
        /// </summary>
        private string _DebtorName;
        /// <summary>
        /// A single blank is stored and returned when no name is set, so the Debtor name is never
        /// null or empty.
        /// </summary>
        public string DebtorName { get { if (string.IsNullOrEmpty(_DebtorName)) { _DebtorName = " "; } return _DebtorName; } set { if (!string.IsNullOrEmpty(value)) { _DebtorName = Common.EncodeString(value); } } }

        /// <summary>
        /// Corresponds to PstlAdr/AdrLine (address lines) in tag Debtor
        /// </summary>
        private string[] _DebtorAddressLine;
        /// <summary>
        /// A null array is ignored. Otherwise each line goes through EncodeArrayOfStrings.
        /// </summary>
        public string[] DebtorAddressLine { get { return _DebtorAddressLine; } set { if (value != null) { _DebtorAddressLine = Common.EncodeArrayOfStrings(value); } } }
        /// <summary>
        /// Este método es utilizado para sobrecargar el array
        /// </summary>
        public void setDebtorAddressLine(object _ObjDebtorAddressLine)
        {
            // COM clients pass variant arrays as object[], so each element is converted with
            // ToString. A null element throws, and a null argument throws on GetType.
            if (_ObjDebtorAddressLine.GetType() == typeof(object[]))
            {
                object[] auxObject = (object[])_ObjDebtorAddressLine;
                string[] variable = new string[auxObject.Length];

                for (int i = 0; i < auxObject.Length; i++)
                {
                    variable[i] = auxObject[i].ToString();
                }

                this.DebtorAddressLine = variable;
            }
            else if (_ObjDebtorAddressLine.GetType() == typeof(string[]))
            {
                // Input that is neither object[] nor string[] is silently ignored.
                this.DebtorAddressLine = (string[])_ObjDebtorAddressLine;
            }
        }

        /// <summary>
        /// Corresponds to Id/OrgId/Othr/Id (NIF) in tag Debtor
        /// </summary>
        private string _DebtorInitiatingPartyId;
        public string DebtorInitiatingPartyId { get { return _DebtorInitiatingPartyId; } set { if (!string.IsNullOrEmpty(value)) { _DebtorInitiatingPartyId = Common.EncodeString(value); } } }

        /// <summary>
        /// Corresponds to FinInstnId/BIC in tag DebtorAgent (Financial organization for  the Debtor)
        /// </summary>
        private string _DebtorBIC;
        public string DebtorBIC { get { return _DebtorBIC; } set { if (!string.IsNullOrEmpty(value)) { _DebtorBIC = Common.EncodeString(value); } } }

        /// <summary>
        /// Corresponds to Id/PrvtId/Othr/Id (identification) in tag Debtor
        /// </summary>
        private IOtherInformation _DebtorOtherInfo;
        [XmlIgnore]
        public IOtherInformation DebtorOtherInfo { get { if (_DebtorOtherInfo == null) { _DebtorOtherInfo = new OtherInformation(true); } return _DebtorOtherInfo; } set { if (value != null) { _DebtorOtherInfo = value; } } }
        public OtherInformation DebtorOtherSerialized { get { return (OtherInformation)this.DebtorOtherInfo; } set { this.DebtorOtherInfo = value; } }

        /// <summary>
        /// Corresponds to Id/PrvtId/DtAndPlcOfBirth in tag Debtor
        /// </summary>
        private IDateAndPlaceOfBirth _DebtorDtAndPlcOfBirth;
        [XmlIgnore]
        public IDateAndPlaceOfBirth DebtorDtAndPlcOfBirth { get { if (_DebtorDtAndPlcOfBirth == null) { _DebtorDtAndPlcOfBirth = new DateAndPlaceOfBirth(); } return _DebtorDtAndPlcOfBirth; } set { if (value != null) { _DebtorDtAndPlcOfBirth = value; } } }
        public DateAndPlaceOfBirth DebtorDtSerialized { get { return (DateAndPlaceOfBirth)this.DebtorDtAndPlcOfBirth; } set { this.DebtorDtAndPlcOfBirth = value; } }

        /// <summary>
        /// Corresponds to Id/IBAN in tag DebtorAcct
        /// If not set, it is generated from DebtorAccountIBANObject; a blank is returned if that is not possible
        /// </summary>
        private string _DebtorAccountIBAN;
        /// <summary>
        /// The IBAN is built from the IBAN object on first read and cached. If generation yields
        /// nothing, a single blank is cached, and later changes to DebtorAccountIBANObject are then
        /// ignored.
        /// </summary>
        public string DebtorAccountIBAN { get { if (string.IsNullOrEmpty(_DebtorAccountIBAN)) { _DebtorAccountIBAN = GenericValues.GenerateIBAN(this._DebtorAccountIBANObject); if (string.IsNullOrEmpty(_DebtorAccountIBAN)) { _DebtorAccountIBAN = " "; } } return _DebtorAccountIBAN; }
            set { if (!string.IsNullOrEmpty(value)) { _DebtorAccountIBAN = Common.EncodeString(value); } }
        }

        /// <summary>
        /// IBAN object
        /// </summary>
        private IIBAN _DebtorAccountIBANObject;
        [XmlIgnore]
        public IIBAN DebtorAccountIBANObject { get { return _DebtorAccountIBANObject; } set { _DebtorAccountIBANObject = value; } }
        /// <summary>
        /// This cast requires the concrete IBAN class. A null object serializes as null.
        /// </summary>
        public IBAN DebtorAccountIBANObjectSerialize { get { return (IBAN)this.DebtorAccountIBANObject; } set { this.DebtorAccountIBANObject = value; } }

        /// <summary>
        /// Corresponds to Ccy in tag DebtorAcct
        /// </summary>
        private string _DebtorAccountCcy;
        public string DebtorAccountCcy { get { return _DebtorAccountCcy; } set { if (!string.IsNullOrEmpty(value)) { _DebtorAccountCcy = Common.EncodeString(value); } } }

        /// <summary>
        /// Corresponds to FinInstnId/BIC in tag DebtorAgent
        /// A blank is returned if neither this value nor DebtorAgentOtherBICFI is set
        /// </summary>
        private string _DebtorAgentBICFI;
        /// <summary>
        /// The BIC and the alternative identifier are mutually exclusive. A blank is returned, and
        /// cached, only when neither is set. Once the blank is cached, setting
        /// DebtorAgentOtherBICFI later clears it back to null.
        /// </summary>
        public string DebtorAgentBICFI { get { if ((_DebtorAgentBICFI == string.Empty || _DebtorAgentBICFI == null) && _DebtorAgentOtherBICFI == null) { _DebtorAgentBICFI = " "; } return _DebtorAgentBICFI; } set { if (!string.IsNullOrEmpty(value)) { _DebtorAgentBICFI = Common.EncodeString(value); } } }

        /// <summary>
        /// Corresponds to [FinInstnId/Othr (Id)] of DebtorAgent Element 
        /// Setting a value clears DebtorAgentBICFI
        /// </summary>
        private IOtherBICFI _DebtorAgentOtherBICFI;
        [XmlIgnore]
        public IOtherBICFI DebtorAgentOtherBICFI { get { return _DebtorAgentOtherBICFI; } set { _DebtorAgentOtherBICFI = value; if (value != null) { _DebtorAgentBICFI = null; } } }
        /// <summary>
        /// This setter writes the field directly and skips the BIC-clearing step in
        /// DebtorAgentOtherBICFI. A deserialized object can therefore hold both values, and the BIC
        /// wins in the getter only if it is non-empty.
        /// </summary>
        public OtherBICFI DebtorAgentOtherBIFICSerialize { get { return (OtherBICFI)_DebtorAgentOtherBICFI; } set { _DebtorAgentOtherBICFI = value; } }

        /// <summary>
        /// Corresponds to nm of the UltmtDebtr tag
        /// </summary>
        private string _UltDebtorName;
        public string UltDebtorName { get { return _UltDebtorName; } set { if (!string.IsNullOrEmpty(value)) { _UltDebtorName = Common.EncodeString(value); } } }

        /// <summary>
        /// Country of the UltmtDebtr tag
        /// </summary>
        private string _UltDebtorCountry;
        public string UltDebtorCountry { get { return _UltDebtorCountry; } set { if (!string.IsNullOrEmpty(value)) { _UltDebtorCountry = Common.EncodeString(value); } } }

        /// <summary>
        /// Corresponds to PstnlAdr/AdrLine (adrLine) of the UltmtDebtr tag
        /// </summary>
        private string[] _UltDebtorAddressLine;
        public string[] UltDebtorAddressLine { get { return _UltDebtorAddressLine; } set { if (value != null) { _UltDebtorAddressLine = Common.EncodeArrayOfStrings(value); } } }
        /// <summary>
        /// Este método es utilizado para sobrecargar el array
        /// </summary>
        public void setUltDebtorAddressLine(object _ObjUltDebtorAddressLine)
        {
            if (_ObjUltDebtorAddressLine.GetType() == typeof(object[]))
            {
                object[] auxObject = (object[])_ObjUltDebtorAddressLine;
                string[] variable = new string[auxObject.Length];

                for (int i = 0; i < auxObject.Length; i++)
                {
                    variable[i] = auxObject[i].ToString();
                }

                this.UltDebtorAddressLine = variable;
            }
            else if (_ObjUltDebtorAddressLine.GetType() == typeof(string[]))
            {
                this.UltDebtorAddressLine = (string[])_ObjUltDebtorAddressLine;
            }
        }

        /// <summary>
        /// Corresponds to Id/OrgId/Othr/id (id) of the UltmtDebtr tag
        /// </summary>
        private string _UltDebtorInitiatingPartyId;
        public string UltDebtorInitiatingPartyId { get { return _UltDebtorInitiatingPartyId; } set { if (!string.IsNullOrEmpty(value)) { _UltDebtorInitiatingPartyId = Common.EncodeString(value); } } }

        /// <summary>
        /// Corresponds to FinInstnId/BIC of the UltmtDebtr tag
        /// </summary>
        private string _UltDebtorBIC;
        public string UltDebtorBIC { get { return _UltDebtorBIC; } set { if (!string.IsNullOrEmpty(value)) { _UltDebtorBIC = Common.EncodeString(value); } } }

        /// <summary>
        /// Corresponds to Id/PrvtId/Othr/Id of the UltmtDebtr tag
        /// </summary>
        private IOtherInformation _UltDebtorOtherInfo;
        [XmlIgnore]
        public IOtherInformation UltDebtorOtherInfo { get { if (_UltDebtorOtherInfo == null) { _UltDebtorOtherInfo = new OtherInformation(); } return _UltDebtorOtherInfo; } set { if (value != null) { _UltDebtorOtherInfo = value; } } }
        public OtherInformation UltOtherSerialized { get { return (OtherInformation)this.UltDebtorOtherInfo; } set { this.UltDebtorOtherInfo = value; } }

        /// <summary>
        /// Corresponds to Id/PrvtId/DtAndPlcOfBirth of the UltmtDebtr tag
        /// </summary>
        private IDateAndPlaceOfBirth _UltDebtorDtAndPlcOfBirth;
        [XmlIgnore]
        public IDateAndPlaceOfBirth UltDebtorDtAndPlcOfBirth { get { if (_UltDebtorDtAndPlcOfBirth == null) { _UltDebtorDtAndPlcOfBirth = new DateAndPlaceOfBirth(); } return _UltDebtorDtAndPlcOfBirth; } set { if (value != null) { _UltDebtorDtAndPlcOfBirth = value; } } }
        public DateAndPlaceOfBirth UltDebtorDtSerialized { get { return (DateAndPlaceOfBirth)this.UltDebtorDtAndPlcOfBirth; } set { this.UltDebtorDtAndPlcOfBirth = value; } }

        /// <summary>
        /// Corresponds to ChrgBr of the tag ChrgBr
        /// </summary>
        private string _DebtorAgentChargeBearer;
        public string DebtorAgentChargeBearer { get { return _DebtorAgentChargeBearer; } set { if (!string.IsNullOrEmpty(value)) { _DebtorAgentChargeBearer = Common.EncodeString(value); } } }

        /// <summary>
        /// Corresponds to CdtTrfTxInf
        /// </summary>
        private List<ICreditorTransferInformation> _CreditorTransferInformationList;
        [XmlIgnore]
        public List<ICreditorTransferInformation> CreditorTransferInformationList { get { if (_CreditorTransferInformationList == null) { _CreditorTransferInformationList = new List<ICreditorTransferInformation>(); } else { foreach (ICreditorTransferInformation ctInfo in _CreditorTransferInformationList) { if (ctInfo.CTPaymentInfomationParent == null) { ctInfo.CTPaymentInfomationParent = this; } } } return _CreditorTransferInformationList; } set { if (value != null) { _CreditorTransferInformationList = value; } } }
        /// <summary>
        /// The XmlSerializer setter appends to the list and throws on a null array. The getter
        /// requires the concrete CreditorTransferInformation class.
        /// </summary>
        public CreditorTransferInformation[] CreditorTransferInformationSerialize { get { if (CreditorTransferInformationList.Count > 0) { List<CreditorTransferInformation> creditorTransferInformationSerialize = new List<CreditorTransferInformation>(); foreach (ICreditorTransferInformation cci in CreditorTransferInformationList) { creditorTransferInformationSerialize.Add((CreditorTransferInformation)cci); } return creditorTransferInformationSerialize.ToArray(); } else { return new CreditorTransferInformation[] { }; } } set { if (value.Length > 0) { CreditorTransferInformationList.AddRange(value); } } }

        [XmlIgnore]
        public ICreditorTransferInformation[] CreditorTransferInformationArray { get { return this.CreditorTransferInformationList.ToArray(); } set { if (value != null) { _CreditorTransferInformationList = new List<ICreditorTransferInformation>(value); } } }
        /// <summary>
        /// Este método es utilizado para sobrecargar el array
        /// </summary>
        public void setCreditorTransferInformationArray(object _CreditorTransferInformationArray) { if (_CreditorTransferInformationArray.GetType() == typeof(object[])) { foreach (object cci in (object[])_CreditorTransferInformationArray) { this.CreditorTransferInformationList.Add((CreditorTransferInformation)cci); } } }

        /// <summary>
        /// Department from tag Dept (PstlAdr)
        /// </summary>
        private string _dept;
        public string Dept { get { return _dept; } set { if (!string.IsNullOrEmpty(value)) { _dept = Common.EncodeString(value); } } }

        /// <summary>
        /// Sub Department from tag SubDept (PstlAdr)
        /// </summary>
        private string _subDept;
        public string SubDept { get { return _subDept; } set { if (!string.IsNullOrEmpty(value)) { _subDept = Common.EncodeString(value); } } }

        /// <summary>
        /// Street name from tag StrtNm (PstlAdr)
        /// </summary>
        private string _strtNm;
        public string StrtNm { get { return _strtNm; } set { if (!string.IsNullOrEmpty(value)) { _strtNm = Common.EncodeString(value); } } }

        /// <summary>
        /// Building number from tag BldgNb (PstlAdr)
        /// </summary>
        private string _bldgNb;
        public string BldgNb { get { return _bldgNb; } set { if (!string.IsNullOrEmpty(value)) { _bldgNb = Common.EncodeString(value); } } }

        /// <summary>
        /// Building name from tag BldgNm (PstlAdr)
        /// </summary>
        private string _bldgNm;
        public string BldgNm { get { return _bldgNm; } set { if (!string.IsNullOrEmpty(value)) { _bldgNm = Common.EncodeString(value); } } }

        /// <summary>
        /// Coutry from tag Ctry (PstlAdr)
        /// </summary>
        private string _ctry;
        public string Ctry { get { return _ctry; } set { if (!string.IsNullOrEmpty(value)) { _ctry = Common.EncodeString(value); } } }

        /// <summary>
        /// Floor from tag Flr (PstlAdr)
        /// </summary>
        private string _flr;
        public string Flr { get { return _flr; } set { if (!string.IsNullOrEmpty(value)) { _flr = Common.EncodeString(value); } } }

        /// <summary>
        /// Post box from tag PstBx (PstlAdr)
        /// </summary>
        private string _pstBx;
        public string PstBx { get { return _pstBx; } set { if (!string.IsNullOrEmpty(value)) { _pstBx = Common.EncodeString(value); } } }

        /// <summary>
        /// Room from tag Room (PstlAdr)
        /// </summary>
        private string _room;
        public string Room { get { return _room; } set { if (!string.IsNullOrEmpty(value)) { _room = Common.EncodeString(value); } } }

        /// <summary>
        /// Post code name from tag PstCd (PstlAdr)
        /// </summary>
        private string _pstCd;
        public string PstCd { get { return _pstCd; } set { if (!string.IsNullOrEmpty(value)) { _pstCd = Common.EncodeString(value); } } }

        /// <summary>
        /// Town name from tag TwnNm (PstlAdr)
        /// </summary>
        private string _twnNm;
        public string TwnNm { get { return _twnNm; } set { if (!string.IsNullOrEmpty(value)) { _twnNm = Common.EncodeString(value); } } }

        /// <summary>
        /// Town location name from tag TwnLctnNm (PstlAdr)
        /// </summary>
        private string _twnLctnNm;
        public string TwnLctnNm { get { return _twnLctnNm; } set { if (!string.IsNullOrEmpty(value)) { _twnLctnNm = Common.EncodeString(value); } } }

        /// <summary>
        /// District name from tag DstrctNm (PstlAdr)
        /// </summary>
        private string _dstrctNm;
        public string DstrctNm { get { return _dstrctNm; } set { if (!string.IsNullOrEmpty(value)) { _dstrctNm = Common.EncodeString(value); } } }

        /// <summary>
        /// Country sub division from tag CtrySubDvsn (PstlAdr)
        /// </summary>
        private string _ctrySubDvsn;
        public string CtrySubDvsn { get { return _ctrySubDvsn; } set { if (!string.IsNullOrEmpty(value)) { _ctrySubDvsn = Common.EncodeString(value); } } }

        /// <summary>
        /// AnyBic of Debtor. AnyBIC of the Debtor has to be the full 11-character BIC code (-XXX terminator code is mandatory).
        /// </summary>
        private string _DebtorAnyBIC;
        public string DebtorAnyBIC { get { return _DebtorAnyBIC; } set { if (!string.IsNullOrEmpty(value)) { _DebtorAnyBIC = Common.EncodeString(value); } } }

        /// <summary>
        /// LEI of Debtor. LEI of the Debtor has to be the full 20-character LEI code.
        /// </summary>
        private string _DebtorLEI;
        public string DebtorLEI { get { return _DebtorLEI; } set { if (!string.IsNullOrEmpty(value)) { _DebtorLEI = Common.EncodeString(value); } } }

        /// <summary>
        /// LEI of Debtor Agent. LEI of the Debtor Agent has to be the full 20-character LEI code.
        /// </summary>
        private string _DebtorAgentLEI;
        public string DebtorAgentLEI { get { return _DebtorAgentLEI; } set { if (!string.IsNullOrEmpty(value)) { _DebtorAgentLEI = Common.EncodeString(value); } } }

        /// <summary>
        /// AnyBic of UltimateDebtorAccount. AnyBIC of the UltimateDebtorAccount has to be the full 11-character BIC code (-XXX terminator code is mandatory).
        /// </summary>
        private string _UltDebtorAnyBIC;
        public string UltDebtorAnyBIC { get { return _UltDebtorAnyBIC; } set { if (!string.IsNullOrEmpty(value)) { _UltDebtorAnyBIC = Common.EncodeString(value); } } }

        /// <summary>
        /// LEI of UltimateDebtorAccount. LEI of the UltimateDebtorAccount has to be the full 20-character LEI code.
        /// </summary>
        private string _UltDebtorLEI;
        public string UltDebtorLEI { get { return _UltDebtorLEI; } set { if (!string.IsNullOrEmpty(value)) { _UltDebtorLEI = Common.EncodeString(value); } } }

        /// <summary>
        /// Proxy ID of Debtor
        /// </summary>
        private string _prxID;
        public string prxID { get { return _prxID; } set { if (!string.IsNullOrEmpty(value)) { _prxID = Common.EncodeString(value); } } }

        /// <summary>
        /// Proxy Code of Debtor
        /// </summary>
        private string _prxCd;
        public string prxCd { get { return _prxCd; } set { if (!string.IsNullOrEmpty(value)) { _prxCd = Common.EncodeString(value); } } }

        /// <summary>
        /// Proxy Propietary of Debtor
        /// </summary>
        private string _prxPrtry;
        public string prxPrtry { get { return _prxPrtry; } set { if (!string.IsNullOrEmpty(value)) { _prxPrtry = Common.EncodeString(value); } } }

        /// <summary>
        /// Proxy Type Name Element of Debtor
        /// </summary>
        private string _prxItemElementName;
        public string prxItemElementName { get { return _prxItemElementName; } set { if (!string.IsNullOrEmpty(value)) { _prxItemElementName = Common.EncodeString(value); } } }

    }
}

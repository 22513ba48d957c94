/*
 * Holds one direct-debit transaction's fields as a COM-visible object that XmlSerializer can also
 * read and write. Every string setter ignores null or empty input, so that setter can never clear
 * a field, and it passes other values through Common.EncodeString before storing them. Several
 * getters fill in a value when read: a single space for some fields left unset, or a string built
 * by GenericValues from a companion interface-typed object. Each interface-typed member is hidden
 * from XML with XmlIgnore and paired with a public property of the concrete class that casts to
 * and from it. The serializer works through those concrete properties while COM callers use the
 * interfaces. Two set methods take untyped arrays as they arrive over COM and convert them into
 * the typed arrays.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

// ReSharper disable once CheckNamespace
namespace CallaBex.ERP.SEPA
{
  /// <summary>
  /// With ClassInterfaceType.None no class interface is generated, so COM clients reach the members
  /// only through the interfaces the class implements; ProgId and Guid are the identities under
  /// which it is registered for COM.
  /// </summary>
  [System.Serializable]
  [ClassInterface(ClassInterfaceType.None)]
  [ComSourceInterfaces(typeof (IDirectDebitTransactionInformation))]
  [ComVisible(true)]
  [ProgId("CallaBex_ERP_SEPA.DirectDebitTransactionInformation")]
  [Guid("b63e96ff-4eec-49b1-b183-a07002ddc0ce")]
  public class DirectDebitTransactionInformation : IDirectDebitTransactionInformation
  {
    #region Properties

    private string _InstructionIdentification;

    /// <summary>
    /// The setter runs the value through EncodeString and then RemoveWhiteSpaces. Null or empty
    /// input is dropped, so assigning "" after "ABC" still leaves "ABC".
    /// </summary>
    public string InstructionIdentification
    {
      get { return _InstructionIdentification; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _InstructionIdentification = Common.RemoveWhiteSpaces(Common.EncodeString(value)); }
      }
    }

    private string _EndToEndIdentification;

    /// <summary>
    /// The getter turns a null field into a single space and stores it, so the first read changes
    /// the object's state. Later reads return that space until a non-empty value is assigned.
    /// </summary>
    public string EndToEndIdentification
    {
      //Campo Obligatorio - Si el campo queda vacío, se indica al banco que se ignore el campo
      get { if (_EndToEndIdentification == null) { _EndToEndIdentification = " "; } return _EndToEndIdentification; } 
      // It is processed the same way as InstructionIdentification, with encoding followed by
      // whitespace removal. Empty input is dropped, so a stored space can only be replaced by real
      // text.
      set
      {
        if (!string.IsNullOrEmpty(value)) { _EndToEndIdentification = Common.RemoveWhiteSpaces(Common.EncodeString(value)); }
      }
    }

    private decimal _InstructedAmount;

    /// <summary>
    /// Stored exactly as given, with no check on sign, scale or zero.
    /// </summary>
    public decimal InstructedAmount
    {
      get { return _InstructedAmount; }
      set { _InstructedAmount = value; }
    }

    private string _InstructedAmountCcy;

    public string InstructedAmountCcy
    {
      get { return _InstructedAmountCcy; }
      // Only encoded, with no whitespace removal.
      set
      {
        if (!string.IsNullOrEmpty(value)) { _InstructedAmountCcy = Common.EncodeString(value); }
      }
    }

    private string _ChargeBearer;

    public string ChargeBearer
    {
      get { return _ChargeBearer; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _ChargeBearer = Common.EncodeString(value); }
      }
    }

    private string _MandateIdentification;

    /// <summary>
    /// Unlike EndToEndIdentification, the getter also replaces an empty string with a space. The
    /// setter encodes but keeps inner whitespace.
    /// </summary>
    public string MandateIdentification
    {
      //Campo Obligatorio - Si el campo queda vacío, se indica al banco que se ignore el campo
      get { if (string.IsNullOrEmpty(_MandateIdentification)) { _MandateIdentification = " "; } return _MandateIdentification; }
      set { if (!string.IsNullOrEmpty(value)) { _MandateIdentification = Common.EncodeString(value); } }
    }

    /// <summary>
    /// DateTime.MinValue equals default(DateTime), so a date never assigned reads as MinValue.
    /// </summary>
    private System.DateTime _DateOfSignature = System.DateTime.MinValue;

    public System.DateTime DateOfSignature
    {
      get { return _DateOfSignature; }
      set { _DateOfSignature = value; }
    }

    private bool _AmendmentIndicator;

    /// <summary>
    /// Plain flag, false until set.
    /// </summary>
    public bool AmendmentIndicator
    {
      get { return _AmendmentIndicator; }
      set { _AmendmentIndicator = value; }
    }

    private string _OriginalMandateIdentification;

    /// <summary>
    /// The original-mandate and original-creditor-scheme strings below keep the usual rule: empty
    /// input is dropped and anything else is encoded.
    /// </summary>
    public string OriginalMandateIdentification
    {
      get { return _OriginalMandateIdentification; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _OriginalMandateIdentification = Common.EncodeString(value); }
      }
    }

    private string _OrigCredSchIdentName;

    public string OrigCredSchIdentName
    {
      get { return _OrigCredSchIdentName; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _OrigCredSchIdentName = Common.EncodeString(value); }
      }
    }

    private string _OrigCredSchIdOtherIdent;

    public string OrigCredSchIdOtherIdent
    {
      get { return _OrigCredSchIdOtherIdent; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _OrigCredSchIdOtherIdent = Common.EncodeString(value); }
      }
    }

    private string _OrigCredSchIdOtherOwner;

    public string OrigCredSchIdOtherOwner
    {
      get { return _OrigCredSchIdOtherOwner; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _OrigCredSchIdOtherOwner = Common.EncodeString(value); }
      }
    }

    private string _OriginalDebtorAccountIBAN;

    /// <summary>
    /// An explicitly set string takes precedence. Only when it is null or empty does the getter
    /// build one from _OriginalDebtorAccountIBANObject through GenericValues.GenerateIBAN and cache
    /// it. Unlike DebtorIBAN, there is no fallback to a space.
    /// </summary>
    public string OriginalDebtorAccountIBAN
    {
      get
      {
        if (string.IsNullOrEmpty(_OriginalDebtorAccountIBAN)) { _OriginalDebtorAccountIBAN = GenericValues.GenerateIBAN(_OriginalDebtorAccountIBANObject); }
        return _OriginalDebtorAccountIBAN;
      }
      // Because empty input is ignored, a cached generated value cannot be reset here. A later
      // change to the IBAN object therefore does not show up on later reads.
      set
      {
        if (!string.IsNullOrEmpty(value)) { _OriginalDebtorAccountIBAN = Common.EncodeString(value); }
      }
    }

    private IIBAN _OriginalDebtorAccountIBANObject;

    /// <summary>
    /// XmlSerializer cannot handle interface-typed members, so this one is excluded and serialized
    /// through the concrete property below.
    /// </summary>
    [XmlIgnore]
    public IIBAN OriginalDebtorAccountIBANObject
    {
      get { return _OriginalDebtorAccountIBANObject; }
      set { _OriginalDebtorAccountIBANObject = value; }
    }

    /// <summary>
    /// The getter casts to IBAN. A null object yields null, and an IIBAN implemented by any other
    /// class throws InvalidCastException during serialization.
    /// </summary>
    public IBAN OriginalDebtorAccountIBANObjectSerialize
    {
      get { return (IBAN) OriginalDebtorAccountIBANObject; }
      set { OriginalDebtorAccountIBANObject = value; }
    }

    private string _OriDebtAcctOthIdentification;

    /// <summary>
    /// These original-debtor account and agent identifiers have no generated fallback and are just
    /// encoded.
    /// </summary>
    public string OriDebtAcctOthIdentification
    {
      get { return _OriDebtAcctOthIdentification; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _OriDebtAcctOthIdentification = Common.EncodeString(value); }
      }
    }

    private string _OriDebtAgOthIdentification;

    public string OriDebtAgOthIdentification
    {
      get { return _OriDebtAgOthIdentification; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _OriDebtAgOthIdentification = Common.EncodeString(value); }
      }
    }

    private string _OrgnlDbtrAgtBIC;

    public string OrgnlDbtrAgtBIC
    {
      get { return _OrgnlDbtrAgtBIC; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _OrgnlDbtrAgtBIC = Common.EncodeString(value); }
      }
    }

    private string _ElectronicSignature;

    /// <summary>
    /// Encoded like the other text fields. The setter does not validate the signature's content.
    /// </summary>
    public string ElectronicSignature
    {
      get { return _ElectronicSignature; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _ElectronicSignature = Common.EncodeString(value); }
      }
    }

    private string _CredSchdentOthIdentification;

    public string CredSchdentOthIdentification
    {
      get { return _CredSchdentOthIdentification; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _CredSchdentOthIdentification = Common.EncodeString(value); }
      }
    }

    private string _CredSchdentOthOwner;

    public string CredSchdentOthOwner
    {
      get { return _CredSchdentOthOwner; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _CredSchdentOthOwner = Common.EncodeString(value); }
      }
    }

    private string _DebtorAgentBICFI;

    /// <summary>
    /// The single-space fallback applies only when there is neither a BIC string nor a
    /// DebtorAgentOtherBICFI object. When the object is set, the getter returns null, which
    /// XmlSerializer omits.
    /// </summary>
    public string DebtorAgentBICFI
    {
      get
      {
        if (string.IsNullOrEmpty(_DebtorAgentBICFI) && _DebtorAgentOtherBICFI == null)
        {
          _DebtorAgentBICFI = " ";
        }
        return _DebtorAgentBICFI;
      }
      set
      {
        // Setting a BIC does not clear DebtorAgentOtherBICFI, so assigning the object first and
        // the string second leaves both populated.
        if (!string.IsNullOrEmpty(value)) { _DebtorAgentBICFI = Common.EncodeString(value); }
      }
    }

    private IOtherBICFI _DebtorAgentOtherBICFI;

    [XmlIgnore]
    public IOtherBICFI DebtorAgentOtherBICFI
    {
      get { return _DebtorAgentOtherBICFI; }
      set
      {
        // Assigning a non-null object clears the BIC string so that only one form of agent
        // identification remains. Assigning null keeps the current string.
        _DebtorAgentOtherBICFI = value;
        if (value != null)
        {
          _DebtorAgentBICFI = null;
        }
      }
    }

    /// <summary>
    /// This property is public despite its underscore name, so XmlSerializer uses it as the element
    /// name. Its setter writes the field directly and, unlike DebtorAgentOtherBICFI, does not clear
    /// _DebtorAgentBICFI.
    /// </summary>
    public OtherBICFI _DebtorAgentOtherBICFISerialize
    {
      get { return (OtherBICFI)_DebtorAgentOtherBICFI; }
      set { _DebtorAgentOtherBICFI = value; }
    }

    private string _DebtorName;

    /// <summary>
    /// The debtor name and the structured address fields below follow the common pattern: empty
    /// input is ignored and anything else is encoded.
    /// </summary>
    public string DebtorName
    {
      get { return _DebtorName; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _DebtorName = Common.EncodeString(value); }
      }
    }

    //Address string fields
    private string _dept;

    public string Dept
    {
      get { return _dept; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _dept = Common.EncodeString(value); }
      }
    }

    private string _subDept;

    public string SubDept
    {
      get { return _subDept; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _subDept = Common.EncodeString(value); }
      }
    }

    private string _strtNm;

    public string StrtNm
    {
      get { return _strtNm; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _strtNm = Common.EncodeString(value); }
      }
    }

    private string _bldgNb;

    public string BldgNb
    {
      get { return _bldgNb; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _bldgNb = Common.EncodeString(value); }
      }
    }

    private string _bldgNm;

    public string BldgNm
    {
      get { return _bldgNm; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _bldgNm = Common.EncodeString(value); }
      }
    }

    private string _ctry;

    /// <summary>
    /// Stored after encoding like the neighbouring address parts, with no check on length or letter
    /// case.
    /// </summary>
    public string Ctry
    {
      get { return _ctry; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _ctry = Common.EncodeString(value); }
      }
    }

    private string _flr;

    public string Flr
    {
      get { return _flr; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _flr = Common.EncodeString(value); }
      }
    }

    private string _pstBx;

    public string PstBx
    {
      get { return _pstBx; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _pstBx = Common.EncodeString(value); }
      }
    }

    private string _room;

    public string Room
    {
      get { return _room; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _room = Common.EncodeString(value); }
      }
    }

    private string _pstCd;

    public string PstCd
    {
      get { return _pstCd; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _pstCd = Common.EncodeString(value); }
      }
    }

    private string _twnNm;

    public string TwnNm
    {
      get { return _twnNm; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _twnNm = Common.EncodeString(value); }
      }
    }

    private string _twnLctnNm;

    public string TwnLctnNm
    {
      get { return _twnLctnNm; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _twnLctnNm = Common.EncodeString(value); }
      }
    }

    private string _dstrctNm;

    public string DstrctNm
    {
      get { return _dstrctNm; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _dstrctNm = Common.EncodeString(value); }
      }
    }


    private string _ctrySubDvsn;

    public string CtrySubDvsn
    {
      get { return _ctrySubDvsn; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _ctrySubDvsn = Common.EncodeString(value); }
      }
    }

    private string[] _DebtorAddressLine;

    public string[] DebtorAddressLine
    {
      // A null array is replaced by a stored zero-length array, so callers and the serializer
      // never receive null here.
      get
      {
        if (_DebtorAddressLine == null) { _DebtorAddressLine = new string[0]; }
        return _DebtorAddressLine;
      }
      set
      {
        // Null is ignored. Any other array is passed whole to Common.EncodeArrayOfStrings, whose
        // result replaces the stored lines.
        if (value != null) { _DebtorAddressLine = Common.EncodeArrayOfStrings(value); }
      }
    }

    // ReSharper disable once UnusedMember.Global
    public void setDebtorAddressLine(object _ObjDebtorAddressLine)
    {
      // GetType on a null argument throws NullReferenceException. A null element inside the
      // object[] throws the same way at ToString.
      if (_ObjDebtorAddressLine.GetType() == typeof (object[]))
      {
        object[] objArray = (object[]) _ObjDebtorAddressLine;
        string[] strArray = new string[objArray.Length];
        for (int index = 0; index < objArray.Length; ++index)
        {
          strArray[index] = objArray[index].ToString();
        }
        // Going through the property, rather than the field, applies the same encoding as the
        // typed setter.
        DebtorAddressLine = strArray;
      }
      else
      {
        if (_ObjDebtorAddressLine.GetType() != typeof(string[])) return;
        DebtorAddressLine = (string[])_ObjDebtorAddressLine;
      }
    }

    private string _DebtorInitiatingPartyId;

    public string DebtorInitiatingPartyId
    {
      get { return _DebtorInitiatingPartyId; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _DebtorInitiatingPartyId = Common.EncodeString(value); }
      }
    }

    private string _DebtorBIC;

    public string DebtorBIC
    {
      get { return _DebtorBIC; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _DebtorBIC = Common.EncodeString(value); }
      }
    }

    private string _DebIdentOthIdentification;

    /// <summary>
    /// An explicitly set string wins. Otherwise GenericValues.GenerateIdentification builds one
    /// from _DebIdentOthIdentificationObject, and the result is cached in the field.
    /// </summary>
    public string DebIdentOthIdentification
    {
      get
      {
        if (string.IsNullOrEmpty(_DebIdentOthIdentification))
        {
          _DebIdentOthIdentification = GenericValues.GenerateIdentification(_DebIdentOthIdentificationObject);
        }

        return _DebIdentOthIdentification;
      }
      set
      {
        // Because empty input is ignored, a cached generated value cannot be cleared. Later
        // changes to the identification object are then not picked up.
        if (!string.IsNullOrEmpty(value)) { _DebIdentOthIdentification = Common.EncodeString(value); }
      }
    }

    private IIdentification _DebIdentOthIdentificationObject;

    [XmlIgnore]
    public IIdentification DebIdentOthIdentificationObject
    {
      get { return _DebIdentOthIdentificationObject; }
      set { _DebIdentOthIdentificationObject = value; }
    }

    /// <summary>
    /// The cast fails with InvalidCastException for an IIdentification implemented by any other
    /// class. A null object passes through as null.
    /// </summary>
    public Identification DebIdentOthIdentificationObjectSerializable
    {
      get { return (Identification) DebIdentOthIdentificationObject; }
      set { DebIdentOthIdentificationObject = value; }
    }

    private string _DebIdentOthCode;

    public string DebIdentOthCode
    {
      get { return _DebIdentOthCode; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _DebIdentOthCode = Common.EncodeString(value); }
      }
    }

    /// <summary>
    /// Starts as "SEPA", and since empty assignments are ignored, this default stays until a
    /// non-empty value replaces it.
    /// </summary>
    private string _DebIdentOthOwner = "SEPA";

    public string DebIdentOthOwner
    {
      get { return _DebIdentOthOwner; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _DebIdentOthOwner = Common.EncodeString(value); }
      }
    }

    /// <summary>
    /// Defaults to "ISO" under the same rule as the owner field above.
    /// </summary>
    private string _DebIdentOthIssuer = "ISO";

    public string DebIdentOthIssuer
    {
      get { return _DebIdentOthIssuer; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _DebIdentOthIssuer = Common.EncodeString(value); }
      }
    }

    private System.DateTime _DebtorDateOfBirth = System.DateTime.MinValue;

    /// <summary>
    /// MinValue, the default, is what an unassigned birth date reads as.
    /// </summary>
    public System.DateTime DebtorDateOfBirth
    {
      get { return _DebtorDateOfBirth; }
      set { _DebtorDateOfBirth = value; }
    }

    private string _DebtorProvince;

    public string DebtorProvince
    {
      get { return _DebtorProvince; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _DebtorProvince = Common.EncodeString(value); }
      }
    }

    private string _DebtorCityOfBirth;

    public string DebtorCityOfBirth
    {
      get { return _DebtorCityOfBirth; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _DebtorCityOfBirth = Common.EncodeString(value); }
      }
    }

    private string _DebtorCountryOfBirth;

    public string DebtorCountryOfBirth
    {
      get { return _DebtorCountryOfBirth; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _DebtorCountryOfBirth = Common.EncodeString(value); }
      }
    }

    private string _DebtorIBAN;

    public string DebtorIBAN
    {
      // Resolution order is the explicit string, then an IBAN generated from _DebtorIBANObject,
      // then a single space. For example, with neither set, the first read stores " ". Because " "
      // is not empty, setting DebtorIBANObject afterwards no longer changes what this returns.
      get
      {
        if (string.IsNullOrEmpty(_DebtorIBAN))
        {
          _DebtorIBAN = GenericValues.GenerateIBAN(_DebtorIBANObject);
          if (string.IsNullOrEmpty(_DebtorIBAN)) { _DebtorIBAN = " "; }
        }

        return _DebtorIBAN;
      }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _DebtorIBAN = Common.EncodeString(value); }
      }
    }

    private IIBAN _DebtorIBANObject;

    [XmlIgnore]
    public IIBAN DebtorIBANObject
    {
      get { return _DebtorIBANObject; }
      set { _DebtorIBANObject = value; }
    }

    /// <summary>
    /// The getter casts to IBAN, which throws for any other IIBAN implementation and returns null
    /// when no object is set.
    /// </summary>
    public IBAN DebtorIBANObjectSerialize
    {
      get { return (IBAN) DebtorIBANObject; }
      set { DebtorIBANObject = value; }
    }

    private string _UltimateDebtorName;

    /// <summary>
    /// The ultimate-debtor fields that follow have no generated values or space fallbacks. Each
    /// keeps the last non-empty value, encoded.
    /// </summary>
    public string UltimateDebtorName
    {
      get { return _UltimateDebtorName; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _UltimateDebtorName = Common.EncodeString(value); }
      }
    }

    private string _UltimateInitiatingPartyId;

    public string UltimateInitiatingPartyId
    {
      get { return _UltimateInitiatingPartyId; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _UltimateInitiatingPartyId = Common.EncodeString(value); }
      }
    }

    private string _UltimateDebtorBIC;

    public string UltimateDebtorBIC
    {
      get { return _UltimateDebtorBIC; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _UltimateDebtorBIC = Common.EncodeString(value); }
      }
    }

    private string _UltimateDebtorIdentification;

    public string UltimateDebtorIdentification
    {
      get { return _UltimateDebtorIdentification; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _UltimateDebtorIdentification = Common.EncodeString(value); }
      }
    }

    private string _UltimateDebtorCode;

    public string UltimateDebtorCode
    {
      get { return _UltimateDebtorCode; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _UltimateDebtorCode = Common.EncodeString(value); }
      }
    }

    private string _UltimateDebtorOwner;

    public string UltimateDebtorOwner
    {
      get { return _UltimateDebtorOwner; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _UltimateDebtorOwner = Common.EncodeString(value); }
      }
    }

    private string _UltimateDebtorIssuer;

    public string UltimateDebtorIssuer
    {
      get { return _UltimateDebtorIssuer; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _UltimateDebtorIssuer = Common.EncodeString(value); }
      }
    }

    private System.DateTime _UltDebtorDateOfBirth = System.DateTime.MinValue;

    /// <summary>
    /// Like the other dates, this reads as DateTime.MinValue until assigned.
    /// </summary>
    public System.DateTime UltDebtorDateOfBirth
    {
      get { return _UltDebtorDateOfBirth; }
      set { _UltDebtorDateOfBirth = value; }
    }

    private string _UltDebtorProvince;

    public string UltDebtorProvince
    {
      get { return _UltDebtorProvince; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _UltDebtorProvince = Common.EncodeString(value); }
      }
    }

    private string _UltDebtorCityOfBirth;

    public string UltDebtorCityOfBirth
    {
      get { return _UltDebtorCityOfBirth; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _UltDebtorCityOfBirth = Common.EncodeString(value); }
      }
    }

    private string _UltDebtorCountryOfBirth;

    public string UltDebtorCountryOfBirth
    {
      get { return _UltDebtorCountryOfBirth; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _UltDebtorCountryOfBirth = Common.EncodeString(value); }
      }
    }

    private string _UltDebtorOtherIdentification;

    public string UltDebtorOtherIdentification
    {
      get { return _UltDebtorOtherIdentification; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _UltDebtorOtherIdentification = Common.EncodeString(value); }
      }
    }

    private string _UltDebtorOtherCode;

    public string UltDebtorOtherCode
    {
      get { return _UltDebtorOtherCode; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _UltDebtorOtherCode = Common.EncodeString(value); }
      }
    }

    private string _UltDebtorOtherOwner;

    public string UltDebtorOtherOwner
    {
      get { return _UltDebtorOtherOwner; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _UltDebtorOtherOwner = Common.EncodeString(value); }
      }
    }

    private string _UltDebtorOtherIssuer;

    public string UltDebtorOtherIssuer
    {
      get { return _UltDebtorOtherIssuer; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _UltDebtorOtherIssuer = Common.EncodeString(value); }
      }
    }

    private string _UltDebtorPurposeCode;

    public string UltDebtorPurposeCode
    {
      get { return _UltDebtorPurposeCode; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _UltDebtorPurposeCode = Common.EncodeString(value); }
      }
    }

    [XmlIgnore]
    private IRegulatoryReporting[] _RegulatoryReportingArray;

    [XmlIgnore]
    public IRegulatoryReporting[] RegulatoryReportingArray
    {
      // A null array is replaced by a stored empty RegulatoryReporting[], which array covariance
      // lets stand as IRegulatoryReporting[]. The setter ignores null, so the array cannot be
      // cleared through it.
      get { if (_RegulatoryReportingArray == null) _RegulatoryReportingArray = new RegulatoryReporting[0]; return _RegulatoryReportingArray; }
      set { if (value != null) _RegulatoryReportingArray = value; }
    }

    public RegulatoryReporting[] RegulatorySerialize
    {
      // Each read builds a new array by casting every element to RegulatoryReporting. A different
      // IRegulatoryReporting implementation throws InvalidCastException, and edits made to the
      // returned array do not reach the stored one.
      get
      {
        if (RegulatoryReportingArray.Length > 0)
        {
          List<RegulatoryReporting> regulatoryReportings = new List<RegulatoryReporting>();
          foreach (IRegulatoryReporting regulatoryReporting in RegulatoryReportingArray)
          {
            regulatoryReportings.Add((RegulatoryReporting) regulatoryReporting);
          }

          return regulatoryReportings.ToArray();
        }
        return new RegulatoryReporting[0];
      }
      set
      {
        // A null value throws on Length. An empty array leaves the existing entries in place
        // instead of clearing them.
        if (value.Length > 0)
        {
          List<IRegulatoryReporting> regulatoryReportings = new List<IRegulatoryReporting>();
          foreach (RegulatoryReporting regulatoryReporting in value)
          {
            regulatoryReportings.Add(regulatoryReporting);
          }

          RegulatoryReportingArray = regulatoryReportings.ToArray();
        }
      }
    }


    /// <summary>
    /// Only an exact object[] is handled, with each element cast to RegulatoryReporting. Any other
    /// argument type, including a typed RegulatoryReporting[], is ignored.
    /// </summary>
    public void setRegulatoryReportinArray(object _RegulatoryReportingArray)
    {
      if (_RegulatoryReportingArray.GetType() == typeof (object[]))
      {
        object[] oRegulatoryReportings = (object[]) _RegulatoryReportingArray;
        RegulatoryReporting[] regulatoryReportings = new RegulatoryReporting[oRegulatoryReportings.Length];
        for (int i = 0; i < oRegulatoryReportings.Length; i++)
        {
          // An element that is not a RegulatoryReporting throws InvalidCastException. A null
          // element is stored as null, and a null argument already throws NullReferenceException
          // at GetType.
          regulatoryReportings[i] = (RegulatoryReporting) oRegulatoryReportings[i];
        }


        // Writes the field directly, bypassing the property setter, although the array built here
        // is never null.
        this._RegulatoryReportingArray = regulatoryReportings;
      }
    }

    private IRemmittanceInformation _RemmittanceInformation;

    [XmlIgnore]
    public IRemmittanceInformation RemmittanceInformation
    {
      get { return _RemmittanceInformation; }
      // Null is ignored, so once remittance information has been set it cannot be removed through
      // this property.
      set { if (value != null) _RemmittanceInformation = value; }
    }

    public RemmittanceInformation RemmittanceSerialize
    {
      // The cast throws for any other IRemmittanceInformation implementation and yields null when
      // nothing was set.
      get { return (RemmittanceInformation)RemmittanceInformation; }
      set { RemmittanceInformation = value; }
    }

    private string _DebtorAnyBIC;

    public string DebtorAnyBIC
    {
      get { return _DebtorAnyBIC; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _DebtorAnyBIC = Common.EncodeString(value); }
      }
    }

    private string _DebtorLEI;

    /// <summary>
    /// The debtor and ultimate-debtor BIC and LEI fields below follow the common pattern: empty
    /// input is dropped and other values are encoded.
    /// </summary>
    public string DebtorLEI
    {
      get { return _DebtorLEI; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _DebtorLEI = Common.EncodeString(value); }
      }
    }

    private string _UltimateDebtorAnyBIC;

    public string UltimateDebtorAnyBIC
    {
      get { return _UltimateDebtorAnyBIC; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _UltimateDebtorAnyBIC = Common.EncodeString(value); }
      }
    }

    private string _UltimateDebtorLei;

    public string UltimateDebtorLei
    {
      get { return _UltimateDebtorLei; }
      set
      {
        if (!string.IsNullOrEmpty(value)) { _UltimateDebtorLei = Common.EncodeString(value); }
      }
    }


    #endregion
  }
}

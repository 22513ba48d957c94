/*
 * Holds the group-level data of a SEPA direct-debit document, with its list of payment information
 * blocks, as a COM-visible and XML-serializable object. String setters pass text through
 * Common.EncodeString and ignore null or empty input, so a stored value cannot be cleared through
 * its property. Several getters fill in defaults on read: the creation time, a generated message
 * identification and identification, and the transaction count and control sum totalled from the
 * payment blocks. Interface-typed members are hidden from XmlSerializer and exposed through
 * concrete-typed twins, and set methods taking Object let COM callers pass arrays.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using CallaBex.ERP.SEPA.Properties;
using System.Collections.Generic;

namespace CallaBex.ERP.SEPA
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IGroupHeader))]
    [ComVisible(true), ProgId("CallaBex_ERP_SEPA.GroupHeader")]
    [Guid("eff0853c-4741-4d64-ad5e-62f5a66fc7a2")]
    [Serializable]
    public class GroupHeader : IGroupHeader
    {
        #region Private Variables
        private String _MessageIdentification;
        /// <summary>
        /// DateTime.MinValue and Decimal.MinValue mark unset values, so the getters below compute a
        /// default instead of returning them.
        /// </summary>
        private DateTime _CreationDateTime = DateTime.MinValue;
        private String[] _AuthoritationCode;
        private String[] _AuthoritationOwner;
        private String _NumberOfTransactions;
        private Decimal _ControlSum = Decimal.MinValue;
        private String _InitiatingPartyName;
        private String _InitiatingPartyIdentification;
        private String _BICOrBEI;
        private String _Identification;
        private IIdentification _IdentificationObject;
        private String _Code;
        private String _Owner;
        private String _Issuer;
        private DateTime _BirthOfDate = DateTime.MinValue;
        private String _Province;
        private String _CityOfBirth;
        private String _Country;
        private String _CountryOfResidence;
        [XmlIgnore]
        private List<IPaymentInformation> _PaymentInformationList;
        private String _AnyBIC;
        private String _LEI;
        #endregion

        public GroupHeader()
        {
        }

        /// <summary>
        /// Generated from CreationDateTime on the first read while empty, then cached. Because
        /// CreationDateTime is also fixed on first read, later reads return the same identifier.
        /// Spaces are removed from both generated and assigned values.
        /// </summary>
        public String MessageIdentification
        {
            get
            {
                if (String.IsNullOrEmpty(_MessageIdentification))
                {
                    _MessageIdentification = Common.RemoveWhiteSpaces(Common.EncodeString(GenericValues.GenerateMessageIdentification(CreationDateTime)));
                }
                return _MessageIdentification;
            }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _MessageIdentification = Common.RemoveWhiteSpaces(Common.EncodeString(value));
                }
            }
        }
        public DateTime CreationDateTime
        {
            get
            {
                // The first read fixes the value to the current local time without fractions of a
                // second, e.g. 10:15:30.742 becomes 10:15:30. Assigning DateTime.MinValue makes
                // the next read take the time again.
                if (_CreationDateTime == DateTime.MinValue)
                {
                    DateTime dtNow = DateTime.Now;
                    _CreationDateTime = new DateTime(dtNow.Year, dtNow.Month, dtNow.Day, dtNow.Hour, dtNow.Minute, dtNow.Second);
                }
                return _CreationDateTime;
            }
            set
            {
                _CreationDateTime = value;
            }
        }
        /// <summary>
        /// Never returns null; an assigned array has each element encoded through
        /// Common.EncodeArrayOfStrings, and a null assignment is ignored.
        /// </summary>
        public String[] AuthoritationCode
        {
            get
            {
                if (_AuthoritationCode == null)
                {
                    _AuthoritationCode = new String[] { };
                }
                return _AuthoritationCode;
            }
            set
            {
                if (value != null)
                {
                    _AuthoritationCode = Common.EncodeArrayOfStrings(value);
                }
            }
        }
        /// <summary>
        /// Takes the value as Object for COM callers and applies it only when it is exactly a
        /// String[]; any other type is silently ignored.
        /// </summary>
        public void setAuthoritationCode(Object _ObjAuthoritationCode)
        {
            if (_ObjAuthoritationCode.GetType() == typeof(String[]))
            {
                AuthoritationCode = (String[])_ObjAuthoritationCode;
            }
        }
        public String[] AuthoritationOwner
        {
            get
            {
                if (_AuthoritationOwner == null)
                {
                    _AuthoritationOwner = new String[] { };
                }
                return _AuthoritationOwner;
            }
            set
            {
                if (value != null)
                {
                    _AuthoritationOwner = Common.EncodeArrayOfStrings(value);
                }
            }
        }
        public void setAuthoritationOwner(Object _ObjAuthoritationOwner)
        {
            if (_ObjAuthoritationOwner.GetType() == typeof(String[]))
            {
                AuthoritationOwner = (String[])_ObjAuthoritationOwner;
            }
        }
        /// <summary>
        /// An explicitly set value wins. Otherwise each block contributes its own
        /// NumberOfTransactions when that parses as an int, else the count of its direct-debit
        /// transactions. Blocks reporting "3" and "" with two transactions give "5"; no blocks give
        /// an empty string.
        /// </summary>
        public String NumberOfTransactions
        {
            get
            {
                if (String.IsNullOrEmpty(_NumberOfTransactions))
                {
                    if (PaymentInformationList.Count > 0)
                    {
                        int iResult = 0;
                        foreach (IPaymentInformation pmInfo in PaymentInformationList)
                        {
                            int number;
                            if (int.TryParse(pmInfo.NumberOfTransactions, out number))
                            {
                                iResult += number;
                            }
                            else
                            {
                                iResult += pmInfo.DirectDebitTransactionInformationList.Count;
                            }
                            
                        }
                        // The computed total is not cached, so payment blocks added after the
                        // first read are counted.
                        return iResult.ToString();
                    }
                    else
                    {
                        return String.Empty;
                    }
                }
                return _NumberOfTransactions;
            }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _NumberOfTransactions = Common.EncodeString(value);
                }
            }
        }
        /// <summary>
        /// Example: blocks with control sums of 100.50 and 20 give 120.50, and no blocks give 0.
        /// </summary>
        public Decimal ControlSum
        {
            get
            {
                // Zero is treated the same as unset, so an explicit 0 is always recomputed from
                // the payment blocks. A computed total is not cached and is recomputed on every read.
                if (_ControlSum == Decimal.MinValue || _ControlSum == 0)
                {
                    Decimal dSum = 0;
                    foreach (IPaymentInformation pmInfo in PaymentInformationList)
                    {
                        dSum += pmInfo.ControlSum;
                    }
                    return dSum;
                }
                return _ControlSum;
            }
            set
            {
                _ControlSum = value;
            }
        }
        /// <summary>
        /// As with every string setter here, null or empty input is ignored and other input is
        /// stored after Common.EncodeString, so this getter returns the encoded form.
        /// </summary>
        public String InitiatingPartyName
        {
            get { return _InitiatingPartyName; }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _InitiatingPartyName = Common.EncodeString(value);
                }
            }
        }
        /// <summary>
        /// Returns an empty string rather than null when unset.
        /// </summary>
        public String InitiatingPartyIdentification
        {
            get
            {
                if (_InitiatingPartyIdentification == null)
                {
                    _InitiatingPartyIdentification = String.Empty;
                }
                return _InitiatingPartyIdentification;
            }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _InitiatingPartyIdentification = Common.EncodeString(value);
                }
            }
        }
        public String BICOrBEI
        {
            get { return _BICOrBEI; }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _BICOrBEI = Common.EncodeString(value);
                }
            }
        }
        /// <summary>
        /// When empty, the getter generates the value from IdentificationObject through
        /// GenericValues and caches it; an empty result is generated again on the next read.
        /// </summary>
        public String Identification
        {
            get
            {
                if (String.IsNullOrEmpty(_Identification))
                {
                    _Identification = GenericValues.GenerateIdentification(_IdentificationObject);
                }
                return _Identification;
            }
            set 
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _Identification = Common.EncodeString(value); 
                }
            }
        }

        /// <summary>
        /// Hidden from XmlSerializer because it is interface-typed;
        /// IdentificationObjectSerializable carries the same object as the concrete Identification
        /// type.
        /// </summary>
        [XmlIgnore]
        public IIdentification IdentificationObject
        {
            get { return _IdentificationObject; }
            set { _IdentificationObject = value; }
        }
        public Identification IdentificationObjectSerializable
        {
            // The cast throws InvalidCastException for an IIdentification that is not an
            // Identification; null passes through.
            get { return (Identification)IdentificationObject; }
            set { IdentificationObject = value; }
        }

        public String Code
        {
            // Unlike the other getters, Code decodes the stored encoded value before returning it.
            get { return Common.DecodeString(_Code); }
            set 
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _Code = Common.EncodeString(value);
                }
            }
        }
        public String Owner
        {
            get { return _Owner; }
            set 
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _Owner = Common.EncodeString(value);
                }
            }
        }
        public String Issuer
        {
            get { return _Issuer; }
            set 
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _Issuer = Common.EncodeString(value);
                }
            }
        }
        /// <summary>
        /// No encoding and no default here: an unset value stays DateTime.MinValue.
        /// </summary>
        public DateTime BirthOfDate
        {
            get { return _BirthOfDate; }
            set { _BirthOfDate = value; }
        }
        public String Province
        {
            get { return _Province; }
            set 
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _Province = Common.EncodeString(value);
                }
            }
        }
        public String CityOfBirth
        {
            get { return _CityOfBirth; }
            set 
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _CityOfBirth = Common.EncodeString(value);
                }
            }
        }
        public String Country
        {
            get { return _Country; }
            set 
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _Country = Common.EncodeString(value);
                }
            }
        }
        public String CountryOfResidence
        {
            get { return _CountryOfResidence; }
            set 
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _CountryOfResidence = Common.EncodeString(value);
                }
            }
        }

        /// <summary>
        /// Created on first read and never null; assigning null is ignored. The totals above walk
        /// this list on every access.
        /// </summary>
        [XmlIgnore]
        public List<IPaymentInformation> PaymentInformationList
        {
            get
            {
                if (_PaymentInformationList == null)
                {
                    _PaymentInformationList = new List<IPaymentInformation>();
                }
                return _PaymentInformationList;
            }
            set
            {
                if (value != null)
                {
                    _PaymentInformationList = value;
                }
            }
        }
        /// <summary>
        /// XML form of the list. The getter casts each block to the concrete PaymentInformation.
        /// The setter appends the given blocks to the existing list instead of replacing it, so
        /// blocks already present are kept.
        /// </summary>
        public PaymentInformation[] PaymentInformationSerialize
        {
            get
            {
                if (PaymentInformationList.Count > 0)
                {
                    List<PaymentInformation> lstConverted = new List<PaymentInformation>();
                    foreach (IPaymentInformation pmInfo in PaymentInformationList)
                    {
                        lstConverted.Add((PaymentInformation)pmInfo);
                    }
                    return lstConverted.ToArray();
                }
                return new PaymentInformation[] { };
            }
            set
            {
                if (value.Length != 0)
                {
                    foreach (PaymentInformation pmInfo in value)
                    {
                        PaymentInformationList.Add(pmInfo);
                    }
                }
            }
        }

        [XmlIgnore]
        public IPaymentInformation[] PaymentInformationArray
        {
            // The getter returns a new array, so resizing it leaves the list unchanged, though the
            // block objects are shared. The setter replaces the list with a copy of the array and
            // ignores null.
            get { return PaymentInformationList.ToArray(); }
            set 
            {
                if (value != null)
                {
                    _PaymentInformationList = new List<IPaymentInformation>(value);
                }
            }

        }
        /// <summary>
        /// COM entry point that appends each element of an Object[] to the list; every element must
        /// be a PaymentInformation, and an argument of any other type is ignored.
        /// </summary>
        public void setPaymentInformationArray(Object _PaymentInformationArray)
        {
            if (_PaymentInformationArray.GetType() == typeof(Object[]))
            {
                foreach (Object elem in (Object[])_PaymentInformationArray)
                {
                    PaymentInformationList.Add((IPaymentInformation)(PaymentInformation)elem);
                }
            }
        }
        
        /// <summary>
        /// AnyBIC and LEI follow the same rule as the other strings: empty input is ignored and
        /// other input is stored encoded.
        /// </summary>
        public String AnyBIC
        {
            get { return _AnyBIC; }
            set 
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _AnyBIC = Common.EncodeString(value);
                }
            }
        }
        public String LEI
        {
            get { return _LEI; }
            set 
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _LEI = Common.EncodeString(value);
                }
            }
        }
    }
}

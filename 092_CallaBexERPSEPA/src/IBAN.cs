#region Comentarios

/*
 * 26/07/2016
 * 
 * */

#endregion
using System;
using System.Runtime.InteropServices;

namespace CallaBex.ERP.SEPA
{
    /// <summary>
    /// COM-visible holder of an IBAN's country code, control digit and account number, which
    /// GenericValues.GenerateIBAN joins in that order.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("637B5CEC-8F79-4B34-9818-292558FA7B1B")]
    [ProgId("CallaBex_ERP_SEPA.IIBAN")]
    [ComSourceInterfaces(typeof(IIBAN))]
    [Serializable]
    public class IBAN: IIBAN
    {
        #region Variables privadas

        private string _CountryCode;
        private string _ControlDigit;
        /// <summary>
        /// The account number starts as null, so IsNullIdentification returns true while no
        /// value has been set.
        /// </summary>
        private string _AccountNumber;

        #endregion

        #region Propiedades
        public string CountryCode
        {
            get { return _CountryCode ;}
            set
            {
                // Null or empty values are ignored here and in AccountNumber, so once set these
                // two cannot be cleared through the properties.
                if (!String.IsNullOrEmpty(value))
                {
                    _CountryCode = Common.EncodeString(value);
                }
            }
        }

        public string ControlDigit
        {
            get { return _ControlDigit ;}
            set 
            {
                // An empty assignment stores an empty string, which GenerateIBAN treats as missing
                // and recomputes when country and account are set.
                if (!String.IsNullOrEmpty(value))
                {
                    _ControlDigit = Common.EncodeString(value);
                }
                else
                {
                    _ControlDigit = String.Empty;
                }
            }
        }

        public string AccountNumber
        {
            get { return _AccountNumber;}
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _AccountNumber = Common.EncodeString(value);
                }
            }
        }
        #endregion

        #region Public methods
        
        public bool IsNullIdentification()
        {
            // True only while no property has been given a value. Assigning even an empty control
            // digit makes it false, since that field then holds an empty string instead of null.
            if (this._CountryCode == null && this._AccountNumber == null && this._ControlDigit == null)
                return true;

            return false;
        }

        
        public bool IsAllValuesInformed()
        {
            // The control digit is not required because GenerateIBAN can compute it from the other
            // two.
            if (String.IsNullOrEmpty(this._CountryCode) || string.IsNullOrEmpty(this._AccountNumber))
                return false;

            return true;
        }
        #endregion
    }
}

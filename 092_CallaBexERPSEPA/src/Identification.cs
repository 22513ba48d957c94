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
    /// COM-visible identifier parts read by GenericValues. In normal mode country code, suffix and
    /// fiscal number all matter, while transfer mode needs only the fiscal number.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("93299755-129A-46C5-9441-69E55FBAD523")]
    [ProgId("CallaBex_ERP_SEPA.Identification")]
    [ComSourceInterfaces(typeof(IIdentification))]
    [Serializable]
    public class Identification: IIdentification
    {
        #region Variables privadas
        
        /// <summary>
        /// Set by the constructor, the IsTransfer property or
        /// ComIdentification.GenerateIdentificationTransfer; it decides what both check methods
        /// require.
        /// </summary>
        private bool _IsTransfer = false;
        private string _CountryCode;
        private string _Suffix;
        private string _FiscalNumber;
        private string _ControlDigit;
        #endregion

        #region Constructores

        public Identification()
        {
        }

        public Identification(bool _IsTransfer)
        {
            this._IsTransfer = _IsTransfer;
        }
        #endregion

        #region Propiedades

        public string CountryCode
        {
            get { return _CountryCode;}
            set
            {
                // Null or empty values are ignored here and in Suffix and FiscalNumber, so these
                // fields keep whatever they held before.
                if(!String.IsNullOrEmpty(value))
                {
                    _CountryCode = Common.EncodeString(value);
                }
            }
        }


        public string Suffix
        {
            get { return _Suffix; }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _Suffix = Common.EncodeString(value);
                }
            }
        }

        public string FiscalNumber
        {
            get { return _FiscalNumber; }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _FiscalNumber = Common.EncodeString(value);
                }
            }
        }

        public string ControlDigit
        {
            get { return _ControlDigit; }
            set
            {
                // An empty assignment stores an empty string, which GenerateIdentification treats
                // as missing and recomputes when the other parts are set.
                if (!string.IsNullOrEmpty(value))
                {
                    _ControlDigit = Common.EncodeString(value);
                }
                else
                {
                    _ControlDigit = String.Empty;
                }
            }
        }

        #endregion

        #region Public methods

       public bool IsNullIdentification()
        {
            if (_IsTransfer == true)
            {
                // In transfer mode only a null fiscal number counts as empty, whatever the other
                // fields hold.
                if (_FiscalNumber == null)
                    return true;
            }
            else
            {
                // Normal mode needs all four fields null; an empty control digit string already
                // makes this false.
                if (this._CountryCode == null && this._Suffix == null && this._FiscalNumber == null && this._ControlDigit == null)
                    return true;
            }
            return false;
        }

        
        public bool IsAllValuesInformed()
        {
            if (_IsTransfer == true)
            {
                // The control digit is never required. For example, in normal mode a set country
                // code and fiscal number with no suffix returns false, while in transfer mode the
                // fiscal number alone returns true.
                if (String.IsNullOrEmpty(_FiscalNumber))
                    return false;
            }
            else
            {
                if (String.IsNullOrEmpty(this._CountryCode) || String.IsNullOrEmpty(this._Suffix) || String.IsNullOrEmpty(this._FiscalNumber))
                    return false;
            }

            return true;
        }

        public bool IsTransfer
        {
            get { return _IsTransfer; }
            set { _IsTransfer = value; }
        }
        #endregion
    }
}

/*
 * Holds a payer's or creditor's birth date and place for COM clients and XML serialization. The
 * three place strings are stored as produced by Common.EncodeString and pass through
 * Common.DecodeString on read, while the date is stored as given. IsNullDateAndPlaceOfBirth
 * reports whether anything was ever assigned, relying on the default values of the backing fields.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace CallaBex.ERP.SEPA {

    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("b63e96ff-4eec-49b1-b183-a07002ddc0c0")]
    [ComSourceInterfaces(typeof(IDateAndPlaceOfBirth))]
    [ProgId("CallaBex_ERP_SEPA.DateAndPlaceOfBirth")]
    [ComVisible(true)]
    public class DateAndPlaceOfBirth : IDateAndPlaceOfBirth {

        /// <summary>
        /// DateTime.MinValue serves as the "no date" marker that IsNullDateAndPlaceOfBirth tests
        /// for.
        /// </summary>
        private DateTime _BirthDate = DateTime.MinValue;
        private string _ProvinceOfBirth;
        private string _CityOfBirth;
        private string _CountryOfBirth;


        /// <summary>
        /// Fecha de nacimiento del pagador o acreedor.
        /// </summary>
        public DateTime BirthDate {
            get { return _BirthDate; }
            set { _BirthDate = value; }
        }


        /// <summary>
        /// Provincia de nacimiento del pagador o acreedor.
        /// </summary>
        public string ProvinceOfBirth {
            // A null or empty stored value is returned as it is, without decoding. The setter
            // ignores null and empty input, so once a value is set it cannot be cleared through
            // this property.
            get { return string.IsNullOrEmpty(_ProvinceOfBirth) ? _ProvinceOfBirth : Common.DecodeString(_ProvinceOfBirth); }
            set { if (!string.IsNullOrEmpty(value)) _ProvinceOfBirth = Common.EncodeString(value); }
        }


        /// <summary>
        /// Ciudad de nacimiento del pagador o acreedor.
        /// </summary>
        public string CityOfBirth {
            get { return string.IsNullOrEmpty(_CityOfBirth) ? _CityOfBirth : Common.DecodeString(_CityOfBirth); }
            set { if (!string.IsNullOrEmpty(value)) _CityOfBirth = Common.EncodeString(value); }
        }


        /// <summary>
        /// Pais de nacimiento del pagador o acreedor.
        /// </summary>
        public string CountryOfBirth {
            get { return string.IsNullOrEmpty(_CountryOfBirth) ? _CountryOfBirth : Common.DecodeString(_CountryOfBirth); }
            set { if (!string.IsNullOrEmpty(value)) _CountryOfBirth = Common.EncodeString(value); }
        }


        public bool IsNullDateAndPlaceOfBirth() {
            // Tests the backing fields for null rather than for empty text. The setters never
            // store empty text, so each field stays null until a non-empty value is assigned.
            if ((BirthDate == DateTime.MinValue) && (this._ProvinceOfBirth == null) && (this._CityOfBirth == null) && (this._CountryOfBirth == null))
                return true;
            else
                return false;
        }


    }
}

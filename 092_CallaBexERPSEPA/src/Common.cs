using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace CallaBex.ERP.SEPA
{
    /// <summary>
    /// Shared helpers of the SEPA builders: text kept in the SEPA character set, IBAN and
    /// control-digit arithmetic, enum codes from text, amount formatting and schema validation.
    /// </summary>
    [ComVisible(false)]
    internal class Common
    {
        internal enum ErrorsCheckIBAN
        {
            Correct,
            IncorrectIBANPattern,
            IncorrectIBANControlDigit
        }

        /// <summary>
        /// Countries of the SEPA schemes, checked when an IBAN is checked for SEPA use.
        /// </summary>
        private static readonly string[] SepaCountries = {
            "AD", "AT", "BE", "BG", "CH", "CY", "CZ", "DE", "DK", "EE", "ES", "FI", "FR", "GB", "GI", "GR",
            "HR", "HU", "IE", "IS", "IT", "LI", "LT", "LU", "LV", "MC", "MT", "NL", "NO", "PL", "PT", "RO",
            "SE", "SI", "SK", "SM", "VA" };

        /// <summary>
        /// Brings text into the character set that SEPA files accept (Latin letters, digits and
        /// / - ? : ( ) . , ' + space, and Ñ ñ Ç ç): accents are dropped and any other character
        /// becomes a space. Null stays null.
        /// </summary>
        public static string EncodeString(string _Value)
        {
            if (_Value == null) return null;
            StringBuilder _SB = new StringBuilder(_Value.Length);
            foreach (char _C in _Value)
            {
                if (IsSepaChar(_C))
                {
                    _SB.Append(_C);
                    continue;
                }
                string _Decomposed = _C.ToString().Normalize(NormalizationForm.FormD);
                if (_Decomposed.Length > 0 && IsSepaChar(_Decomposed[0]) && _Decomposed[0] != ' ')
                    _SB.Append(_Decomposed[0]);
                else
                    _SB.Append(' ');
            }
            return _SB.ToString();
        }

        /// <summary>
        /// Text read back from a bank file, handed on without the padding around it.
        /// </summary>
        public static string DecodeString(string _Value)
        {
            if (_Value == null) return null;
            return _Value.Trim();
        }

        public static string[] EncodeArrayOfStrings(string[] _Values)
        {
            if (_Values == null) return null;
            string[] _Result = new string[_Values.Length];
            for (int i = 0; i < _Values.Length; i++) _Result[i] = EncodeString(_Values[i]);
            return _Result;
        }

        public static string[] DecodeArrayOfStrings(string[] _Values)
        {
            if (_Values == null) return null;
            string[] _Result = new string[_Values.Length];
            for (int i = 0; i < _Values.Length; i++) _Result[i] = DecodeString(_Values[i]);
            return _Result;
        }

        public static string RemoveWhiteSpaces(string _Value)
        {
            if (_Value == null) return null;
            return Regex.Replace(_Value, @"\s+", "");
        }

        /// <summary>
        /// The lines that hold text, as the list the serializable classes take; null when there is
        /// none.
        /// </summary>
        public static List<string> GenerateCorrectArrayToList(string[] _Values)
        {
            if (_Values == null) return null;
            List<string> _List = new List<string>();
            foreach (string _Value in _Values)
            {
                if (!string.IsNullOrEmpty(_Value) && _Value.Trim().Length > 0) _List.Add(_Value);
            }
            return _List.Count > 0 ? _List : null;
        }

        /// <summary>
        /// Maps a code given as text onto the member of the same name of _EnumType. Empty or
        /// unknown text gives _Default, and _IsCorrect tells whether the text was mapped.
        /// </summary>
        public static object FillCode(string _Code, Type _EnumType, object _Default, ref bool _IsCorrect)
        {
            _IsCorrect = false;
            if (string.IsNullOrEmpty(_Code)) return _Default;
            string _Name = _Code.Trim();
            foreach (string _Member in Enum.GetNames(_EnumType))
            {
                if (string.Equals(_Member, _Name, StringComparison.OrdinalIgnoreCase))
                {
                    _IsCorrect = true;
                    return Enum.Parse(_EnumType, _Member);
                }
            }
            return _Default;
        }

        /// <summary>
        /// Letters become their numbers of the IBAN/ISO 7064 scheme (A = 10 ... Z = 35); digits are
        /// kept and anything else is dropped.
        /// </summary>
        public static string ConvertStringToNumeric(string _Value)
        {
            if (_Value == null) return null;
            StringBuilder _SB = new StringBuilder();
            foreach (char _C in _Value.ToUpperInvariant())
            {
                if (_C >= '0' && _C <= '9') _SB.Append(_C);
                else if (_C >= 'A' && _C <= 'Z') _SB.Append((_C - 'A' + 10).ToString(CultureInfo.InvariantCulture));
            }
            return _SB.ToString();
        }

        /// <summary>
        /// The two IBAN control digits (ISO 7064 mod 97-10) of an account in a country.
        /// </summary>
        public static string ControlDigitIBAN(string _CountryCode, string _AccountNumber)
        {
            string _Numeric = ConvertStringToNumeric((_AccountNumber ?? string.Empty) + (_CountryCode ?? string.Empty) + "00");
            int _Digit = 98 - Mod97(_Numeric);
            return _Digit.ToString("00", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The control digit that follows the book (cuaderno) code in the text files: the code
        /// modulo 7, so "1914" gives "19143", "1915" gives "19154" and "1944" gives "19445". An
        /// empty code counts as zero.
        /// </summary>
        public static string ControlDigitBookVersion(string _BookVersion)
        {
            long _Code = 0;
            foreach (char _C in _BookVersion ?? string.Empty)
            {
                if (_C >= '0' && _C <= '9') _Code = (_Code * 10 + (_C - '0')) % 7;
            }
            return (_Code % 7).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Checks the form of an IBAN (country, two digits, up to 30 letters or digits; for SEPA
        /// the country must be one of the scheme) and its control digits.
        /// </summary>
        public static ErrorsCheckIBAN CheckIban(string _IBAN, bool checkingForSepa = false)
        {
            if (string.IsNullOrEmpty(_IBAN)) return ErrorsCheckIBAN.IncorrectIBANPattern;
            string _Value = RemoveWhiteSpaces(_IBAN).ToUpperInvariant();
            if (!Regex.IsMatch(_Value, "^[A-Z]{2}[0-9]{2}[A-Z0-9]{1,30}$")) return ErrorsCheckIBAN.IncorrectIBANPattern;
            if (checkingForSepa && Array.IndexOf(SepaCountries, _Value.Substring(0, 2)) < 0) return ErrorsCheckIBAN.IncorrectIBANPattern;
            string _Numeric = ConvertStringToNumeric(_Value.Substring(4) + _Value.Substring(0, 4));
            if (Mod97(_Numeric) != 1) return ErrorsCheckIBAN.IncorrectIBANControlDigit;
            return ErrorsCheckIBAN.Correct;
        }

        /// <summary>
        /// Rewrites the serialized XML in _Stream to _UriFile (UTF-8, no byte order mark) with the
        /// named amount elements written with two decimals. A name ending in "*" stands for every
        /// element whose name starts with the part before the "*". Only elements that hold a value
        /// (no child elements) are amounts.
        /// </summary>
        public static void SpecialXMLFormat(MemoryStream _Stream, string _UriFile, string[] _AmountElements)
        {
            XmlDocument _Document = new XmlDocument();
            _Document.PreserveWhitespace = true;
            _Stream.Position = 0;
            _Document.Load(_Stream);
            foreach (XmlElement _Element in _Document.GetElementsByTagName("*"))
            {
                if (_Element.SelectSingleNode("*") != null) continue;
                foreach (string _Name in _AmountElements)
                {
                    bool _Prefix = _Name.EndsWith("*");
                    string _ElementName = _Name.TrimEnd('*');
                    if (!(_Prefix ? _Element.LocalName.StartsWith(_ElementName, StringComparison.Ordinal) : _Element.LocalName == _ElementName)) continue;
                    decimal _Amount;
                    if (decimal.TryParse(_Element.InnerText, NumberStyles.Number, CultureInfo.InvariantCulture, out _Amount))
                    {
                        _Element.InnerText = _Amount.ToString("0.00", CultureInfo.InvariantCulture);
                    }
                }
            }
            using (XmlTextWriter _Writer = new XmlTextWriter(_UriFile, new UTF8Encoding(false)))
            {
                _Document.Save(_Writer);
            }
        }

        /// <summary>
        /// Checks _UriXML against the embedded schema; true when the check logged no error.
        /// </summary>
        public bool Validate(string _NameSpace, string _UriXSD, string _UriXML)
        {
            int _ErrorsBefore = Logging.getLoggingError().Count;
            new XmlSchemaSetValidator().CheckXMLvsXSD(_NameSpace, _UriXSD, _UriXML);
            return Logging.getLoggingError().Count == _ErrorsBefore;
        }

        private static bool IsSepaChar(char _C)
        {
            return (_C >= 'a' && _C <= 'z') || (_C >= 'A' && _C <= 'Z') || (_C >= '0' && _C <= '9')
                || "/-?:().,'+ ÑñÇç".IndexOf(_C) >= 0;
        }

        private static int Mod97(string _Numeric)
        {
            int _Rest = 0;
            foreach (char _C in _Numeric)
            {
                _Rest = (_Rest * 10 + (_C - '0')) % 97;
            }
            return _Rest;
        }
    }
}

#region Comentarios

/*
 * 26/07/2016
 * 
 * */

#endregion
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;

namespace CallaBex.ERP.SEPA
{
    public static class GenericValues
    {
        /// <summary>
        /// These fields are static, so the file name, the SEPA type and the counter are shared by
        /// every caller in the process.
        /// </summary>
        private static string _FileName;
        private static int _Counter = 0;

        public static string FileName
        {
            get { return GenericValues._FileName; }
            set { GenericValues._FileName = value; }
        }

        /// <summary>
        /// Defaults to transfer; any other value gives message identifications an FSDD prefix.
        /// </summary>
        private static SEPATypeEnum _SepaType = SEPATypeEnum.SEPA_Transfer;
        public static SEPATypeEnum sepaType
        {
            get { return GenericValues._SepaType; }
            set { GenericValues._SepaType = value; }
        }

        /// <summary>
        /// Genera el MessageIdentification que es un campo obligatorio de la cabecera del fichero SEPA
        /// </summary>
        /// <param name="_CreationDateTime"></param>
        /// <returns></returns>
        public static string GenerateMessageIdentification(DateTime _CreationDateTime)
        {
            String _MessageIdentification;      
            try
            {
                // Without a file name the result is an empty string. Otherwise it is the optional
                // FSDD prefix followed by a 16-character stamp of day, month, year, hour, minute,
                // second and hundredths, so 16 characters for transfers and 20 otherwise.
                if (!string.IsNullOrEmpty(_FileName))
                {
                    String _MainFileName = Path.GetFileNameWithoutExtension(_FileName);

                    StringBuilder _SB = new StringBuilder("");
                    Byte _MainFileNameLength;

                    if (sepaType == SEPATypeEnum.SEPA_Transfer)
                    {
                        _MainFileNameLength = 19;
                    }
                    else
                    {
                        _MainFileNameLength = 15;
                        _SB.Append("FSDD");
                    }

                    if (_MainFileName.Length > _MainFileNameLength)
                    {
                        _MainFileName = _MainFileName.Substring(0, _MainFileNameLength);
                    }

                    /*Se agrega función para agregar milesimas en el día y hora.*/
                    _SB.Append(string.Format("{0:ddMMyyyyhhmmssff}", _CreationDateTime));

                    _MessageIdentification = _SB.ToString();
                }
                else
                {
                    _MessageIdentification = string.Empty;
                }
            }
            catch (Exception exc)
            {
                // Errors are logged and turned into an empty string instead of reaching the
                // caller.
                Logging.Error(exc.Message, Generic.NameOfProject);
                _MessageIdentification = String.Empty;
            }

            return _MessageIdentification;
        }

        public static string GenerateIdentification(IIdentification _Identification)
        {
            try
            {
                // Null input gives null; otherwise the parts are joined as country code, control
                // digit, suffix and fiscal number.
                if (_Identification == null)
                    return null;

                StringBuilder _SB = new StringBuilder(_Identification.CountryCode);

                // Si el digito de control es nulo o vacio hay que proceder con la generacion de dicho valor siempre
                // y cuando el objeto esté debidamente informado
                if (String.IsNullOrEmpty(_Identification.ControlDigit))
                {
                    // A missing control digit is computed only when country, suffix and fiscal
                    // number are all set, and it is stored back on the caller's object so later
                    // calls reuse it. If parts are missing it stays empty, and the result simply
                    // lacks those two characters.
                    if (_Identification.IsAllValuesInformed())
                    {
                        // Generamos el digito de control
                        _Identification.ControlDigit = GenerateControlDigitIdentification(_Identification.CountryCode, _Identification.Suffix, _Identification.FiscalNumber);
                    }
                    else
                    {
                        _Identification.ControlDigit = String.Empty;
                    }
                }

                _SB.Append(_Identification.ControlDigit);
                _SB.Append(_Identification.Suffix);
                _SB.Append(_Identification.FiscalNumber);
                return _SB.ToString();
            }
            catch (Exception ex)
            {
                // Errors are logged and null is returned, the same result as for null input.
                Logging.Error(ex.Message, Generic.NameOfProject);
                return null;
            }

        }
        /// <summary>
        /// Genera el digito de control de un identificador 
        /// </summary>
        /// <param name="_CountryCode">Codigo de país</param>
        /// <param name="_Suffix">Sufijo del identificador</param>
        /// <param name="_FiscalNumber">Numero fiscal</param>
        /// <returns>Digito de control generado</returns>
        private static string GenerateControlDigitIdentification(string _CountryCode, string _Suffix, string _FiscalNumber)
        {
            // Non-alphanumeric characters are stripped from the fiscal number, then the country
            // code and 00 are appended before Common turns the text into digits. The suffix plays
            // no part in the calculation.
            String _CodAux = Regex.Replace(_FiscalNumber, "[^a-zA-Z0-9]", "") + _CountryCode;
            String _CodAux1 = Common.ConvertStringToNumeric(_CodAux + "00");
            long _Aux = 0;

            // Digits that do not parse as a 64-bit integer, for instance too many of them, give an
            // empty control digit.
            if (Int64.TryParse(_CodAux1, out _Aux))
            {
                // The check is 98 minus the remainder modulo 97: a value of 100 leaves 3 and gives
                // 95, while a remainder of 90 gives 8, padded to 08. Results run from 02 to 98.
                long _Calc = 98 - (_Aux % 97);
                return _Calc.ToString().PadLeft(2, '0');
            }

            return string.Empty;

        }

        public static string GeneratePaymentInformationIdentification(string _FiscalNumber)
        {
            try
            {
                if (!string.IsNullOrEmpty(_FiscalNumber))
                {
                    DateTime _DateTime = DateTime.Now;

                    // The result is up to 13 characters of the fiscal number, a 16-character time
                    // stamp and the running counter. The counter separates calls made within the
                    // same hundredth of a second, and its digits grow past 9, 99 and so on, so the
                    // length is not fixed. An empty fiscal number gives null.
                    int _Length = _FiscalNumber.Length;
                    if (_Length > 13)
                    {
                        _Length = 13;
                    }

                    StringBuilder _SB = new StringBuilder(_FiscalNumber.Substring(0, _Length));

                    _SB.Append(string.Format("{0:ddMMyyyyhhmmssff}", _DateTime));

                    _Counter++;

                    _SB.Append(_Counter.ToString());

                    return _SB.ToString();
                }

                return null;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static string GenerateIBAN(IIBAN _IIBAN)
        {
            try
            {
                if (_IIBAN == null)
                    return null;

                StringBuilder _SB = new StringBuilder(_IIBAN.CountryCode);

                // As with identifications, a missing control digit comes from
                // Common.ControlDigitIBAN only when country code and account number are both set,
                // and it is written back to the caller's IBAN object.
                if (string.IsNullOrEmpty(_IIBAN.ControlDigit))
                {
                    if (_IIBAN.IsAllValuesInformed())
                    {
                        _IIBAN.ControlDigit = Common.ControlDigitIBAN(_IIBAN.CountryCode, _IIBAN.AccountNumber);
                    }
                    else
                    {
                        _IIBAN.ControlDigit = string.Empty;
                    }
                }

                _SB.Append(_IIBAN.ControlDigit);
                _SB.Append(_IIBAN.AccountNumber);

                return _SB.ToString();
            }
            catch (Exception)
            {
                throw;
            }

        }

        public static string GenerateIdentificationTransfer(IIdentification _Identification)
        {
            try
            {
                if (_Identification == null)
                    return null;

                // Transfer identifiers carry no country code or control digit: only the fiscal
                // number, followed by the suffix when one is set.
                StringBuilder _SB = new StringBuilder();
                _SB.Append(_Identification.FiscalNumber);
                if (!String.IsNullOrEmpty(_Identification.Suffix))
                {
                    _SB.Append(_Identification.Suffix);
                }
                return _SB.ToString();
            }
            catch (Exception ex)
            {
                Logging.Error(ex.Message, Generic.NameOfProject);
                return null;
            }
        }



        public static string GenerateMessageIdentificationTxt(DateTime _CreationDateTime, DateTime _RequestCollectionDate)
        {
            try
            {
                // PRE, a 19-character creation stamp, a 12-character collection stamp and a final
                // 0 make 3+19+12+1 = 35 characters.
                StringBuilder _SB = new StringBuilder("PRE");
                _SB.Append(string.Format("{0:yyyyMMddhhmmssfffff}", _CreationDateTime));
                _SB.Append(string.Format("{0:yyyyMMddhhmm}", _RequestCollectionDate));
                _SB.Append("0");

                return _SB.ToString();
            }
            catch (Exception exc)
            {

                Logging.Error(exc.Message, Generic.NameOfProject);
                return string.Empty;
            }
        }
    }
}

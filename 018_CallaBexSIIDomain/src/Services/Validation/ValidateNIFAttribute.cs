using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using CallaBex.SII.Domain.Services.Validation.Base;

namespace CallaBex.SII.Domain.Services.Validation
{
    /// <summary>
    ///     Clase para realizar validación de NIF de las propiedades
    ///     Se realiza con el atributo [ValidateNIF] a la propiedad interesada.
    ///     Se valida primero como NIF y, si no es válido, como NIE, mediante los siguientes Regex
    ///     NIF: [0-9]{8,10}[TRWAGMYFPDXBNJZSQVHLCKET]$
    ///     NIE: [K-MX-Z]\d{7}[TRWAGMYFPDXBNJZSQVHLCKET]$
    ///     y la validación abajo con el método de la letra final.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class ValidateNIFAttribute : ValidationAttributeBase
    {
        #region Fields

        /// <summary>
        /// The index is the number mod 23, so only the first 23 characters are ever used.
        /// </summary>
        private const string Correspondencia = "TRWAGMYFPDXBNJZSQVHLCKET";
        private bool _errorIncorrectFormat;
        private bool _errorIncorrectLenght;
        private bool _errorIncorrectLetter;
        /// <summary>
        /// A flag is recorded at most once per attribute instance. After the first failure this
        /// stays false, so the message keeps describing that first failure.
        /// </summary>
        private bool _onlySaveFirstError;

        #endregion

        #region Constructor

        /// <summary>
        /// Parametros default
        /// </summary>
        public ValidateNIFAttribute()
            : base(true)
        {
            _errorIncorrectLenght = false;
            _errorIncorrectFormat = false;
            _errorIncorrectLetter = false;
            _onlySaveFirstError = true;
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Mensajes de error esperados
        /// </summary>
        public override string CustomErrorMessage
        {
            get
            {
                // {0} is left for the field name. Length takes priority over format, and format
                // over letter.
                var message = new StringBuilder("El campo '{0}' debe ser un NIF/NIE válido. ");

                if (_errorIncorrectLenght)
                    message.Append("La longitud del NIF/NIE es incorrecta.");

                else if (_errorIncorrectFormat)
                    message.Append("El formato del NIF/NIE es incorrecto.");

                else if (_errorIncorrectLetter)
                    message.Append("La letra del NIF/NIE es incorrecta.");

                return message.ToString();
            }
        }

        #endregion

        #region Validations

        /// <summary>
        ///     Override validation
        /// </summary>
        /// <param name="value">Mandatory value for validation implementation</param>
        /// <param name="args">Extra rule arguments</param>
        /// <returns>true is valid, false if not</returns>
        protected override bool Validation(object value, params string[] args)
        {
            // NIE is tried only after NIF rejects the value. Because NIF runs first, its failure
            // reason is the one recorded.
            var valid = ValidationNIF(value, args);

            if (!valid)
                valid = ValidationNIE(value, args);

            return valid;
        }

        /// <summary>
        /// The length check runs before the regex, so only 8 digits followed by a letter pass, even
        /// though the pattern allows up to 10 digits.
        /// </summary>
        private bool ValidationNIF(object value, params string[] args)
        {
            // Null becomes an empty string, which ValidationDOC rejects without setting any flag.
            string dni = (value ?? string.Empty).ToString();
            int dniNumber = 0;
            // Only the first 8 characters are parsed, and a failed parse leaves 0. Example:
            // 12345678 mod 23 = 14, which maps to 'Z', so "12345678Z" is valid.
            if (dni.Length >= 8)
                int.TryParse(dni.Substring(0, 8), out dniNumber);
            // An empty string yields '\0' here, which never equals a table letter.
            string controlDigit = dni.LastOrDefault().ToString(CultureInfo.CurrentCulture);

            //y la validación abajo con el método de la letra final.
            return ValidationDOC(ref dni, dni.Length != 9,
                !Regex.IsMatch(dni, "[0-9]{8,10}[TRWAGMYFPDXBNJZSQVHLCKET]$"), controlDigit, dniNumber);
        }

        /// <summary>
        /// Length 9 or 11 is accepted. With 11, the regex has no start anchor, so it checks only
        /// the last 9 characters.
        /// </summary>
        private bool ValidationNIE(object value, params string[] args)
        {
            string dni = (value ?? string.Empty).ToString();
            var firstLetter = dni.FirstOrDefault().ToString(CultureInfo.CurrentCulture);
            int dniNumber = 0;
            if (dni.Length >= 8)
                int.TryParse(dni.Substring(1, 7), out dniNumber);
            var controlDigit = dni.LastOrDefault().ToString(CultureInfo.CurrentCulture);

            // X, Y and Z add 0, 10000000 and 20000000, so "Y1234567" gives 11234567. K, L and M
            // add nothing. Example: 1234567 mod 23 = 19, which maps to 'L', so "X1234567L" is
            // valid.
            switch (firstLetter)
            {
                case "X":
                    break;
                case "Y":
                    dniNumber += 10000000;
                    break;
                case "Z":
                    dniNumber += 20000000;
                    break;
            }

            //y la validación abajo con el método de la letra final.
            return ValidationDOC(ref dni, dni.Length != 9 && dni.Length != 11,
                !Regex.IsMatch(dni, "[K-MX-Z]\\d{7}[TRWAGMYFPDXBNJZSQVHLCKET]$"), controlDigit, dniNumber);
        }

        /// <summary>
        ///     Validación del DOC
        /// </summary>
        /// <param name="value">Valor a validar</param>
        /// <param name="checkLenght"> Activar chequeo de longitud</param>
        /// <param name="checkFormat"> Activar chequeo de formato</param>
        /// <param name="controlDigit"></param>
        /// <param name="dniNumber"></param>
        /// <returns>True si todo OK, false si hay un error</returns>
        private bool ValidationDOC(ref string value, bool checkLenght, bool checkFormat, string controlDigit,
            int dniNumber)
        {
            // A null or empty value fails with only the general sentence in the message.
            if (!string.IsNullOrEmpty(value))
            {
                //Limpiamos todpath de caracteres invalidos
                DeleteInvalidChars(ref value);

                if (checkLenght)
                {
                    if (_onlySaveFirstError)
                    {
                        _onlySaveFirstError = false;
                        _errorIncorrectLenght = true;
                    }

                    return false;
                }

                if (checkFormat)
                {
                    if (_onlySaveFirstError)
                    {
                        _onlySaveFirstError = false;
                        _errorIncorrectFormat = true;
                    }

                    return false;
                }

                // The check letter is compared case-sensitively against the upper-case table.
                if (controlDigit != GetLetter(dniNumber))
                {
                    if (_onlySaveFirstError)
                    {
                        _onlySaveFirstError = false;
                        _errorIncorrectLetter = true;
                    }

                    return false;
                }
            }
            else
            {
                return false;
            }


            return true;
        }

        #endregion

        #region Private methods

        /// <summary>
        ///     Borrar caracteres inválidos de un documento
        /// </summary>
        /// <param name="numero">String del numero con caracteres inválidos</param>
        /// <returns></returns>
        private string DeleteInvalidChars(ref string numero)
        {
            // This removes every character that is not a word character and upper-cases the rest.
            const string pattern = @"[^\w]";
            var rgx = new Regex(pattern);
            return rgx.Replace(numero, string.Empty).ToUpper();
        }

        /// <summary>
        ///     Devuelve la letra del final del DNI
        /// </summary>
        /// <param name="dni">numero del dni</param>
        /// <returns></returns>
        private string GetLetter(int dni)
        {
            // The format check has already passed here, so the number is never negative and the
            // index stays within 0..22.
            int calculo = dni%23;
            //Establecemos la correspondencia
            return Correspondencia[calculo].ToString(CultureInfo.CurrentCulture);
        }

        #endregion
    }
}

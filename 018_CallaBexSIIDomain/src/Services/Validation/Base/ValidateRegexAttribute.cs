using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace CallaBex.SII.Domain.Services.Validation.Base
{
    /// <summary>
    ///     Create a regular expression validator to validate att column with a
    ///     sintax regex pattern. You can pass a param to finish the syntax with a range or number of digits
    /// </summary>
    public abstract class ValidateRegexAttribute : ValidateStringAttribute
    {
        #region Fields

        /// <summary>
        /// This holds the arguments of the most recent call on this shared attribute instance.
        /// </summary>
        private string[] _args;

        #endregion

        #region Properties

        /// <summary>
        ///     Regex which is responsible for validating,for example "{{ {0} }}" in error
        ///     messages are safe or use the symbol $ before the string,
        /// </summary>
        public abstract string Regex { get; }        

        #endregion

        #region Methods

        /// <summary>
        ///     Append args to regex pattern
        /// </summary>
        /// <param name="value">Mandatory value for validation implementation</param>
        /// <param name="args">Extra rule arguments</param>
        /// <returns>true is valid, false if not</returns>
        protected override bool Validation(object value, params string[] args)
        {
            _args = args;

            // The pattern is a format string whose {0} and {1} are filled from args, so literal
            // braces in a pattern must be doubled. The string check runs first, so a null or
            // non-string value fails before ToString is reached.
            if (!string.IsNullOrEmpty(Regex))
            {
                //double validation
                return (base.Validation(value, args)) && System.Text.RegularExpressions.Regex.IsMatch(value.ToString(), string.Format(Regex, _args));
            }
            
            // A subclass with a null or empty pattern throws at validation time instead of
            // accepting the value.
            throw new ArgumentException(string.Format("No hay una plantilla Regex para hacer la validacón en {0}.",GetType().Name));
            
        }

        /// <summary>
        ///     Return param for regex pattern as number o any character
        /// </summary>
        /// <param name="digits">number of digits</param>
        /// <returns> * if digits equal 0 or {n} if is greater that 0</returns>
        protected string RegexDigitsParam(int digits)
        {
            // Zero or negative gives "*", meaning any length including none. For example, 4 gives
            // "{4}".
            return digits > 0 ? ("{" + digits.ToString(CultureInfo.CurrentCulture) + "}") : "*";
        }

        /// <summary>
        ///     Return param range for regex pattern
        /// </summary>
        /// <param name="min">min digits</param>
        /// <param name="max">max digits</param>
        /// <returns>{min,max}</returns>
        /// <exception cref="ArgumentException">max can't be less that min</exception>
        protected string RegexRangeParam(int min, int max)
        {
            // max must be strictly greater than min, so equal values also throw. For example, (0,
            // 12) gives "{0,12}".
            if (max > min)
                return ("{" + min.ToString(CultureInfo.CurrentCulture) + "," +
                        max.ToString(CultureInfo.CurrentCulture)) + "}";
            throw new ArgumentException(
                string.Format("El valor max no puede ser menor al valor min en el parametro rango del Regex de {0}.", GetType().Name));
        }

        #endregion
    }
}

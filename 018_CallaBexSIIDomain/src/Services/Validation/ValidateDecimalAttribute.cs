using CallaBex.SII.Domain.Services.Validation.Base;

namespace CallaBex.SII.Domain.Services.Validation
{
    /// <summary>
    ///     <para>Clase para realizar validación decimal de las propiedades</para>
    ///     <para>Se realiza con el atributo [ValidateDecimal] a la propiedad interesada.</para>
    ///     <para>La validación es mediante el pattern ^\d{#}(\.\d{1})?$</para>
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Property, AllowMultiple = false)]
    public sealed class ValidateDecimalAttribute : ValidateRegexAttribute
    {
        /// <summary>
        /// A value of 0 leaves the integer part at any length.
        /// </summary>
        private readonly int _digits;
        /// <summary>
        /// A value of 0 leaves the fractional part at any length.
        /// </summary>
        private readonly int _precision;

        /// <summary>
        /// Parametros default
        /// </summary>
        /// <param name="digits">Digitos que especifican la longitud de la cadena, por defecto 0</param>
        /// <param name="precision">Precisión del decimal, 0 por defecto</param>
        public ValidateDecimalAttribute(int digits = 0, int precision = 0)
        {
            _digits = digits;
            _precision = precision;
        }

        /// <summary>
        ///     Regex base para la validacion
        /// </summary>
        public override string Regex
        {
            // {0} takes the integer range and {1} the fractional length. With digits 12 and
            // precision 2 this becomes ^\d{0,12}(\.\d{2})?$, so "1234.50" passes and "1234.5"
            // fails.
            get { return @"^\d{0}(\.\d{1})?$"; }
        }
        /// <summary>
        ///     Mensajes de error esperados
        /// </summary>
        public override string CustomErrorMessage
        {
            get
            {
                // The message is built by concatenation, so {0} stays free for the field name.
                return "El campo '{0}' debe ser un valor decimal de " +
                       _digits + " digitos con precisión " + _precision + ".";
            }
        }


        /// <summary>
        ///     Override validation
        /// </summary>
        /// <param name="value">Mandatory value for validation implementation</param>
        /// <param name="args">Extra rule arguments</param>
        /// <returns>true is valid, false if not</returns>
        protected override bool Validation(object value, params string[] args)
        {
            //añadimos el parametro que controla los digitos y lo pasamos con los argumentos
            return base.Validation(value, _digits > 0 ? RegexRangeParam(0, _digits) : RegexDigitsParam(_digits), RegexDigitsParam(_precision));
        }
    }
}

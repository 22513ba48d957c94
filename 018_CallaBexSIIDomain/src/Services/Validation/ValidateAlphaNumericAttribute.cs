using CallaBex.SII.Domain.Services.Validation.Base;

namespace CallaBex.SII.Domain.Services.Validation
{
    /// <summary>
    ///     Clase para realizar validación alphanumerica de las propiedades
    ///     Se realiza con el atributo [ValidateAlphaNumeric] a la propiedad interesada.
    ///     La validación es mediante el pattern ^[\w.]{#}$
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Property, AllowMultiple = false)]
    public class ValidateAlphaNumericAttribute : ValidateRegexAttribute
    {
        /// <summary>
        /// A value of 0 means no fixed length.
        /// </summary>
        private readonly int _digits;

        /// <summary>
        /// Parametros default
        /// </summary>
        /// <param name="digits">Digitos que especifican la longitud de la cadena, por defecto 0</param>
        public ValidateAlphaNumericAttribute(int digits = 0)
        {
            _digits = digits;
        }

        /// <summary>
        ///     Regex base para la validacion
        /// </summary>
        public override string Regex
        {
            // {0} is a string.Format slot, not a quantifier. With digits 8 it becomes ^[\w.]{8}$.
            // With 0 it becomes ^[\w.]*$, which also accepts an empty string.
            get { return @"^[\w.]{0}$"; }
        }

        /// <summary>
        ///     Mensajes de error esperados
        /// </summary>
        public override string CustomErrorMessage
        {
            get
            {
                // The doubled braces keep {0} free for the field name, which FormatErrorMessage
                // fills in later.
                return _digits > 0
                    ? string.Format("El campo '{{0}}' debe ser un valor alfanúmerico de exactamente {0} digitos.", _digits)
                    : "El campo '{0}' debe ser un valor alfanúmerico.";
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
            return base.Validation(value, RegexDigitsParam(_digits));
        }
    }
}

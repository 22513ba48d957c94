using System;
using CallaBex.SII.Domain.Services.Validation.Base;

namespace CallaBex.SII.Domain.Services.Validation
{
    /// <summary>
    ///     Clase para realizar validación númerica de las propiedades
    ///     Se realiza con el atributo [ValidateNumeric] a la propiedad interesada.
    ///     La validación es mediante el Regex ^(0|[0-9]{#})$
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class ValidateNumericAttribute : ValidateRegexAttribute
    {
        /// <summary>
        /// A value of 0 means any length.
        /// </summary>
        private readonly int _digits;

        /// <summary>
        /// Parametros default
        /// </summary>
        /// <param name="digits">Digitos que especifican la longitud de la cadena, por defecto 0</param>
        public ValidateNumericAttribute(int digits = 0)
        {
            _digits = digits;
        }

        /// <summary>
        ///     Regex base para la validacion
        /// </summary>
        public override string Regex
        {
            // With digits 5 this becomes ^(0|[0-9]{5})$: "0" or exactly five digits. With 0 it
            // becomes ^(0|[0-9]*)$, which also accepts an empty string.
            get { return @"^(0|[0-9]{0})$"; }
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
                    ? string.Format("El campo '{{0}}' debe ser un valor númerico de exactamente {0} digitos.", _digits)
                    : "El campo '{0}' debe ser un valor númerico.";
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

namespace CallaBex.SII.Domain.Services.Validation.Base
{
    /// <summary>
    ///     Custom attribute to validate that is a string
    /// </summary>
    public class ValidateStringAttribute : ValidationAttributeBase
    {
        /// <summary>
        ///     Custom error message
        /// </summary>
        public override string CustomErrorMessage
        {
            // {0} receives the field name.
            get { return "El campo '{0}' debe ser una cadena de texto."; }
        }

        /// <summary>
        ///     Default constructor
        /// </summary>
        public ValidateStringAttribute()
            : base(true)
        {
        }

        /// <summary>
        ///     Validate value is a string
        /// </summary>
        /// <param name="value">Value to validate</param>
        /// <param name="args">Extra rule arguments</param>
        /// <returns>true if value is a string, false if not</returns>
        protected override bool Validation(object value, params string[] args)
        {
            // Null and every non-string value fail, and an empty string passes. The regex
            // validators rely on this check before calling ToString.
            return value is string;
        }
    }
}

using System.Collections.Generic;
using gardenix.amortiza.Negocio.Mantes;
using System;
using System.ComponentModel.DataAnnotations;

namespace gardenix.amortiza.Negocio.Validations
{
    /// <summary>
    /// Applied to _Referencia_Catastral. The value is the cadastral reference and is checked
    /// against the registration stored on the record.
    /// </summary>
    class ExcluirMatriculaAttribute : ExcluirMatriculaReferenciaAttribute
    {
        #region Methods

        /// <summary>
        /// Si _Matricula coincide con _Referencia_Catastral al menos una con valor,
        /// no es valido.
        /// </summary>
        /// <param name="value" type="object">
        ///     <para>
        /// Valor del control _Matricula al que se esta aplicando la validación.
        /// </para>
        /// </param>
        /// <param name="validationContext" type="System.ComponentModel.DataAnnotations.ValidationContext">
        ///     <para>
        ///    Contexto de validación.
        /// </para>
        /// </param>
        /// <returns>
        /// Regresa false si _Matricula coincide con _Referencia_Catastral a nivel BD.
        /// </returns>
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            Partidas loPartida = validationContext.ObjectInstance as Partidas;

            // The argument order is the base's: registration first, then the validated value as
            // the reference.
            if (!_IsValid(loPartida._Matricula, Convert.ToString(value), validationContext))
            {
                // The error is attached to _Referencia_Catastral, so the message shows on that
                // field.
                return new ValidationResult(this.ErrorMessage, new List<string> { "_Referencia_Catastral" });
            }

            return ValidationResult.Success;
        }

        #endregion Methods
    }
}

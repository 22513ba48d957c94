using System.Collections.Generic;
using gardenix.amortiza.Negocio.Mantes;
using System;
using System.ComponentModel.DataAnnotations;

namespace gardenix.amortiza.Negocio.Validations
{
    /// <summary>
    /// Applied to _Matricula. The value is the registration and is checked against the cadastral
    /// reference stored on the record.
    /// </summary>
    class ExcluirReferenciaAttribute : ExcluirMatriculaReferenciaAttribute
    {
        #region Methods

        /// <summary>
        /// Si _Referencia_Catastral coincide con _Matricula al menos una con valor,
        /// no es valido.
        /// </summary>
        /// <param name="value" type="object">
        ///     <para>
        /// Valor del control _Referencia_Catastral al que se esta aplicando la validación.
        /// </para>
        /// </param>
        /// <param name="validationContext" type="System.ComponentModel.DataAnnotations.ValidationContext">
        ///     <para>
        ///    Contexto de validación.
        /// </para>
        /// </param>
        /// <returns>
        /// Regresa false si _Referencia_Catastral coincide con _Matricula a nivel BD.
        /// </returns>
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            Partidas loPartida = validationContext.ObjectInstance as Partidas;

            // The validated value goes first as the registration, and the record's cadastral
            // reference goes second.
            if (!_IsValid(Convert.ToString(value), loPartida._Referencia_Catastral, validationContext))
            {
                // The error is attached to _Matricula, so the message shows on that field.
                return new ValidationResult(this.ErrorMessage, new List<string> { "_Matricula" });
            }

            return ValidationResult.Success;
        }

        #endregion Methods
    }
}

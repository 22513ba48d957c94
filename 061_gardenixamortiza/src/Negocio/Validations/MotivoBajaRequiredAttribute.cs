using gardenix.amortiza.Negocio.Mantes;
using System;
using System.ComponentModel.DataAnnotations;

namespace gardenix.amortiza.Negocio.Validations
{
    /// <summary>
    /// A reason for disposal is required only when the disposal date holds a DateTime.
    /// </summary>
    class MotivoBajaRequiredAttribute : RequiredAttribute
    {
        #region Methods

        /// <summary>
        /// Valida si el Motivo de baja es necesario informar
        /// </summary>
        /// <param name="value"></param>
        /// <returns>Necesario o no informar</returns>
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            Partidas loPartida = validationContext.ObjectInstance as Partidas;

            //Si se ha informado el campo _Fecha_Baja es necesario que exista Motivo
            if (loPartida._Fecha_Baja_Amortizacion is DateTime)
            {
                return base.IsValid(value, validationContext);
            }

            return ValidationResult.Success;
        }

        #endregion Methods
    }
}

using gardenix.amortiza.Negocio.Mantes;
using System;
using System.ComponentModel.DataAnnotations;

namespace gardenix.amortiza.Negocio.Validations
{
    /// <summary>
    /// The registration and the cadastral reference are mutually exclusive. Only both filled is
    /// invalid; one or neither filled passes.
    /// </summary>
    class ExcluirMatriculaReferenciaAttribute : ValidationAttribute
    {
        #region Methods

        /// <summary>
        /// Comprueba el valor del control Matricula con 
        /// el control Referencia_Catastral.
        /// </summary>
        /// <param name="tcValueMatricula">
        /// Valor de la matrícula.
        /// </param>
        /// <param name="tcValueReferencia">
        /// Valor de la referencia catastral.
        /// </param>
        /// <param name="validationContext" type="System.ComponentModel.DataAnnotations.ValidationContext">
        ///     <para>
        ///    Contexto de validación.
        /// </para>
        /// </param>
        /// <returns>False si ambos valores están informados.</returns>
        protected bool _IsValid(string tcValueMatricula, string tcValueReferencia, ValidationContext validationContext)
        {
            // Trim makes a whitespace-only value count as empty.
            if (!string.IsNullOrEmpty(Convert.ToString(tcValueMatricula)?.Trim())
                && !string.IsNullOrEmpty(Convert.ToString(tcValueReferencia)?.Trim()))
                return false;

            return true;
        }

        #endregion Methods
    }
}

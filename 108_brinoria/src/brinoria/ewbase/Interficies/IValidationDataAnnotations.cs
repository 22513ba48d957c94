using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace brinoria.ewbase.interficies
{
    /// <summary>
    /// Define un contrato de operaciones para la validación de datos a través DataAnnotations.
    /// </summary>
    public interface IValidationDataAnnotations
    {
        #region Operaciones

        /// <summary>
        /// Valida una propiedad en concreto.
        /// </summary>
        /// <param name="propertyName">Nombre de la propiedad a validar.</param>
        /// <param name="validationResults">Resultados de la validación del objeto en cuestión.</param>
        /// <returns>Verdadero si la propiedad es válida en función de los criterio de validación o falso en caso contrario.</returns>
        bool ValidateProperty(string propertyName, List<ValidationResult> validationResults);

        /// <summary>
        /// Valida una propiedad en concreto.
        /// </summary>
        /// <param name="propertyName">Nombre de la propiedad a validar.</param>
        /// <param name="value">Valor.</param>
        /// <param name="validationResults">Resultados de la validación del objeto en cuestión.</param>
        /// <returns>Verdadero si la propiedad es válida en función de los criterio de validación o falso en caso contrario.</returns>
        bool ValidateProperty(string propertyName, object value, List<ValidationResult> validationResults);

       

        #endregion

        /// <summary>
        /// Validates the whole object and returns every failure. An empty list means it is valid.
        /// </summary>
        List<ValidationResult> Validate();

    }

}

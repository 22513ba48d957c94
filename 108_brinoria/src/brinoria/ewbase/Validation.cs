using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using brinoria.ewbase.interficies;

namespace brinoria.ewbase
{
    /// <summary>
    /// Classe que es fa servir cross-platform per a validar objectes amb atributs personalitzada
    /// </summary>
    public class Validation : IValidationDataAnnotations
    {
        /// <summary>
        /// Instancia la clase de Mant que pasem com a paràmetre
        /// </summary>
        object _mante;

        /// <summary>
        /// Contenedor de todo el contexto de la classe de Mant
        /// </summary>
        System.ComponentModel.DataAnnotations.ValidationContext _context;

        /// <summary>
        /// Lista que almacena los resultados de la validación
        /// </summary>
        List<System.ComponentModel.DataAnnotations.ValidationResult> _listaResults = new List<System.ComponentModel.DataAnnotations.ValidationResult>();


        /// <summary>
        /// Constructor de la clase que necesita algo como esto: _validation = new brinoria.ewbase.Validation(this);
        /// </summary>
        /// <param name="mante"></param>
        public Validation(object mante)
        {
            _mante = mante;
            // Built once and reused by every call to Validate.
            _context = new System.ComponentModel.DataAnnotations.ValidationContext(_mante, null, null);
        }

        /// <summary>
        /// Valida toda el clase con el atributo de validación que le programemos
        /// </summary>
        /// <returns></returns>
        public List<System.ComponentModel.DataAnnotations.ValidationResult> Validate()
        {
            // The same list is returned on every call, so clearing it also empties any list a
            // caller kept from an earlier call.
            _listaResults.Clear();
            // Passing true checks every property attribute, not only Required. The class-level
            // checks run only when all property checks pass.
            System.ComponentModel.DataAnnotations.Validator.TryValidateObject(_mante, _context, _listaResults, true);

            return _listaResults;
        }

        /// <summary>
        /// Valida propiedad especifica de la clase con el atributo de validación que le programemos
        /// </summary>
        /// <returns></returns>
        public bool ValidateProperty(string propertyName, List<System.ComponentModel.DataAnnotations.ValidationResult> validationResults)
        {
            // GetProperty returns null for a name that is not a public instance property, which
            // then throws here.
            return internal_ValidateProperty(propertyName, _mante.GetType().GetProperty(propertyName).GetValue(_mante, null), validationResults);
        }
        public bool ValidateProperty(string propertyName, object value, List<System.ComponentModel.DataAnnotations.ValidationResult> validationResults)
        {
            return internal_ValidateProperty(propertyName, value, validationResults);
        }

        private bool internal_ValidateProperty(string propertyName, object value, List<System.ComponentModel.DataAnnotations.ValidationResult> validationResults)
        {
            // A fresh context is built because MemberName is set per call. Setting it on the
            // shared _context would leak into Validate.
            System.ComponentModel.DataAnnotations.ValidationContext vc = new System.ComponentModel.DataAnnotations.ValidationContext(_mante, null, null);
            vc.MemberName = propertyName;
            // Errors are appended to the caller's list without clearing it. The result is true
            // only if this property adds no errors.
            return System.ComponentModel.DataAnnotations.Validator.TryValidateProperty(value, vc, validationResults);
        }
    }
}

using brinoria.empresa;
using System.ComponentModel.DataAnnotations;

namespace brinoria.nortatro.Validations
{
    /// <summary>
    /// Comprueba que cuando el valor de la propiedad Tipo_Fjuridica es (3) si ha sido informado el campo FJuridicaOtros
    /// </summary>
    internal class FJuridicaOtrosAttribute : ValidationAttribute
    {
        public FJuridicaOtrosAttribute() { }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // Casts to Empresa, so the attribute is only valid on Empresa members. A null
            // _FjuridicaOtros would throw on TrimEnd.
            if (((Empresa)validationContext.ObjectInstance)._Tipo_Fjuridica.Equals(3) && string.IsNullOrEmpty(((Empresa)validationContext.ObjectInstance)._FjuridicaOtros.TrimEnd()))
            {
                // The error is attached to the validated member, not to _FjuridicaOtros.
                return new ValidationResult("Debe indicar la forma jurídica en caso de que el tipo sea 'Otros'", new[] { validationContext.MemberName });
            }

            return ValidationResult.Success;
        }
    }
}

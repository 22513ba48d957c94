/*
 * Checks a RefCatastral's cadastral reference: a non-empty value needs at least 20 trimmed
 * characters, and an empty value is rejected depending on _Situacion and _Territorio.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace brinoria.contabilidad.Validations
{
    internal class ReferenciaCatastralRequiredAttribute : RequiredAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            RefCatastral _refCatastral = validationContext.ObjectInstance as RefCatastral;

            // An empty value fails if _Situacion is 4 and _Territorio is 1 or 3, or if _Situacion
            // is neither 3 nor 4 and _Territorio is below 2; e.g. situation 1 with territory 0
            // fails, situation 4 with territory 0 passes.
            if (!string.IsNullOrEmpty(value.ToString()))
            {
                if (value.ToString().Trim().Length < 20)
                {
                    return new ValidationResult("La referencia catastral debe tener como mínimo 20 caracteres.", new[] { validationContext.MemberName });
                }
            }
            else if (_refCatastral._Situacion == 4)
            {
                if (_refCatastral._Territorio == 1 || _refCatastral._Territorio == 3)
                {
                    return new ValidationResult("Es necesario indicar la referencia catastral del inmueble.", new[] { validationContext.MemberName });
                }
            }
            else if (_refCatastral._Situacion != 3 && _refCatastral._Territorio < 2)
            {
                return new ValidationResult("Es necesario indicar la referencia catastral del inmueble.", new[] { validationContext.MemberName });
            }
            return ValidationResult.Success;
        }

    }
}

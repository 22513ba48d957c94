using gardenix.amortiza.Negocio.Mantes;
using brinoria.ewbase;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;

namespace gardenix.amortiza.Negocio.Validations
{
    class ClaveIdBienRequiredAttribute : RequiredAttribute
    {
        #region Methods

        /// <summary>
        /// Valida que '_Obtener_ClaveIdBien' devuelve un _Cuenta no vacio si el value es vacio en caso
        /// de que este vacio.
        /// </summary>
        /// <param name="value"></param>
        /// <returns>True si el value es diferente de vacio ó 
        /// _Obtener_ClaveIdBien es diferente de vacio</returns>
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // The attribute is meant for Partidas properties only. With any other object, or a
            // null value passed with any other object, this method throws.
            Partidas loPartida = validationContext.ObjectInstance as Partidas;

            string cClaveIdBien = string.Empty;

            //Si el value viene vacío y ClaveIdBien es vacío,carga el numerador
            if (value == null || string.IsNullOrEmpty(value.ToString()))
            {
                cClaveIdBien = loPartida._Obtener_ClaveIdBien();
            }
            else
            {
                //Si estamos editando y el valor de ClaveIdBien es correcto no hacemos nada
                if (loPartida._Estado == ewMante._EstadosMantenimiento.EditandoRegistro
                    && loPartida._ChangeClaveIdBien == false)
                {
                    return ValidationResult.Success;
                }

                if (!loPartida._Existe_ClaveIdBien(value.ToString()))
                {
                    // A free key is zero-padded to 10 characters, for example "123" becomes
                    // "0000000123". Longer values are kept as they are.
                    cClaveIdBien = value.ToString().PadLeft(10, '0');
                }
                else
                {
                    return new ValidationResult(ErrorMessage, new List<string> { "_ClaveIdBien" });
                }
            }
            // Reassigning value only changes the local copy; the key reaches the record through
            // the next line.
            value = cClaveIdBien;
            loPartida._ClaveIdBien = value.ToString();
            return ValidationResult.Success;

        }

        #endregion Methods
    }
}

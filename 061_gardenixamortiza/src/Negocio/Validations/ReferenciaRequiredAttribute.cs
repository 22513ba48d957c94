using gardenix.amortiza.Negocio.Mantes;
using System;
using System.ComponentModel.DataAnnotations;

namespace gardenix.amortiza.Negocio.Validations
{
    class ReferenciaRequiredAttribute : RequiredAttribute
    {
        #region Methods

        /// <summary>
        /// Valida que '_Obtener_Numero_Referencia' devuelve un _Cuenta no vacio si el value es vacio en caso
        /// de que este vacio.
        ///</summary>
        /// <param name="value"></param>
        /// <returns>True si el value es diferente de vacio ó 
        /// _Obtener_Numero_Referencia es diferente de vacio</returns>
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            Partidas loPartida = validationContext.ObjectInstance as Partidas;

            string cReferencia = string.Empty;

            //Si el value viene vacío y cuenta viene con valor carga el numerador
            if (!string.IsNullOrEmpty(Convert.ToString(value)))
            {
                cReferencia = value.ToString().PadLeft(10, '0');
            }
            else if (!string.IsNullOrWhiteSpace(loPartida._Cuenta))
            {
                cReferencia = loPartida._Obtener_Numero_Referencia();
            }

            // A value already in final form is only checked for presence and is not written back.
            if (object.Equals(value, cReferencia))
            {
                return base.IsValid(value, validationContext);
            }

            value = cReferencia;
            // The new reference is stored on the record, and _Empresa is copied from _lcEmpresa
            // together with it.
            loPartida._Referencia = value.ToString();
            loPartida._Empresa = loPartida._lcEmpresa;
            return base.IsValid(value, validationContext);
        }

        #endregion Methods
    }
}

using gardenix.amortiza.Negocio.Mantes;
using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;


namespace gardenix.amortiza.Negocio.Validations
{
    /// <summary>
    /// TipoAmortizacionAttribute. Atributo personalizado para validar que el TipoAmor no supera el 100% de amortización,
    /// pues supondría un trimestre dividido por 0, dando como error.
    /// </summary>
    public class TipoAmortizacionAttribute : ValidationAttribute
    {

        public enum Attribute
        {
            Anyos,
            Meses,
            Porcentaje
        }

        private readonly Attribute _attributeToValidate;

        public TipoAmortizacionAttribute(Attribute attribute)
        {
            _attributeToValidate = attribute;
        }

        /// <summary>
        /// Validates the field chosen in the constructor against the other two on the same
        /// TipoAmor, and writes the derived fields back onto that instance.
        /// </summary>
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // Si el stack de ejecución contiene esta cadena, no debe hacer ninguna validación.
            if (Environment.StackTrace.Contains("_Save_Before()"))
            {
                return ValidationResult.Success;
            }

            // For Meses, only the remainder over 12 is kept as the month part.
            decimal lnMesesParte = 0;
            decimal lnAnyosParte = 0;

            var tipoAmor = (TipoAmor)validationContext.ObjectInstance;

            switch (_attributeToValidate)
            {
                case Attribute.Anyos:
                    lnAnyosParte = Convert.ToDecimal(value);
                    lnMesesParte = tipoAmor._Meses;
                    // Registers the sibling fields to rebind, so the derived years, months and
                    // percentage appear in the form after validation.
                    tipoAmor._oRefreshBindingOnValidating.AddToRefresh("_Anyos", "_Meses");
                    tipoAmor._oRefreshBindingOnValidating.AddToRefresh("_Anyos", "_Porcentaje");
                    break;
                case Attribute.Meses:
                    // Whole years in the typed months are split off here and added to the year
                    // count. For example, 15 gives a month part of 3.
                    lnMesesParte = Convert.ToDecimal(value) % 12;
                    lnAnyosParte = tipoAmor._Anyos + TruncateToInt(Convert.ToDecimal(value) / 12);
                    tipoAmor._oRefreshBindingOnValidating.AddToRefresh("_Meses", "_Anyos");
                    tipoAmor._oRefreshBindingOnValidating.AddToRefresh("_Meses", "_Porcentaje");
                    break;
                case Attribute.Porcentaje:
                    lnMesesParte = tipoAmor._Meses;
                    lnAnyosParte = tipoAmor._Anyos;
                    tipoAmor._oRefreshBindingOnValidating.AddToRefresh("_Porcentaje", "_Anyos");
                    tipoAmor._oRefreshBindingOnValidating.AddToRefresh("_Porcentaje", "_Meses");
                    break;
                default:
                    lnMesesParte = tipoAmor._Meses;
                    lnAnyosParte = tipoAmor._Anyos;
                    break;
            }

            decimal anyosTotales;
            decimal resultado;


            // A percentage is never rejected. It only derives years and months, and zero or
            // negative input leaves them unchanged.
            if (_attributeToValidate == Attribute.Porcentaje)
            {
                decimal lnValor = Convert.ToDecimal(value);

                if (Convert.ToDecimal(lnValor) > 0)
                {
                    // Calcula el número de años y meses basado en el porcentaje
                    decimal lnAnosTotales = 100m / lnValor;

                    // Truncar como el int _Anyos, sin aproximaciones
                    tipoAmor._Anyos = TruncateToInt(lnAnosTotales);

                    // Meses exactos
                    tipoAmor._Meses = Convert.ToInt32((lnAnosTotales - TruncateToInt(lnAnosTotales)) * 12);

                    // Si los meses son 12 o más, ajusta años y meses
                    if (tipoAmor._Meses >= 12)
                    {
                        tipoAmor._Anyos += 1;
                        tipoAmor._Meses = 0;
                    }
                }

                return ValidationResult.Success;
            }

            // Conversión inicial antes del if 
            // para evitar errores de cálculo
            anyosTotales = (decimal)(Convert.ToInt32(lnAnyosParte) + TruncateToInt(lnMesesParte / 12));
            resultado = 0;

            // Only a Meses edit rewrites both fields, storing the carried years and the month
            // remainder.
            if (_attributeToValidate == Attribute.Meses)
            {
                tipoAmor._Anyos = anyosTotales;
                tipoAmor._Meses = lnMesesParte;
            }

            // Incluir los meses en el cálculo del % como viene de 
            // de legacy para mostrar el mísmo valor en la cuenta base 430000000
            anyosTotales = Convert.ToInt32(lnAnyosParte) + (lnMesesParte / 12);

            if (anyosTotales != 0)
            {
                // For example, 0 years and 6 months gives 0.5 years, so 200%, which the check
                // below rejects.
                resultado = Math.Round(100 / anyosTotales, 2);
            }

            if (lnAnyosParte != 0 || (lnAnyosParte == 0 && lnMesesParte != 0))
            {
                if (resultado < 0 || resultado > 100)
                {
                    return new ValidationResult("El valor introducido no es válido pues da como resultado un " +
                        "% de amortización contable anual ( " + resultado.ToString() + " ) superior al 100%.", new[] { validationContext.MemberName });
                }
            }

            // The percentage is written back only when a nonzero period exists; otherwise the
            // previous value stays.
            if (anyosTotales > 0)
            {
                ((TipoAmor)validationContext.ObjectInstance)._Porcentaje = resultado;
            }

            return ValidationResult.Success;
        }

        /// <summary>
        /// Cuts at the first comma of the truncated, invariant-formatted value and keeps no
        /// fraction, whatever the current culture's decimal separator.
        /// </summary>
        private int TruncateToInt(decimal value)
        {
            string strValue = Math.Truncate(value).ToString(CultureInfo.InvariantCulture);
            int lnIdxDot = strValue.IndexOf(",");
            lnIdxDot = lnIdxDot > 0 ? lnIdxDot : strValue.Length;
            return Convert.ToInt32(strValue.Substring(0, lnIdxDot));
        }
    }
}

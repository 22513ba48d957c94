/*
 * Validation attribute for an Empresa: when secondary accounts are used, imputation mode is 0, the
 * first analytic plan is filled and the second is blank, it counts the rows of the GESTION PLANS
 * table. IsValid returns ValidationResult.Success in every case.
 */
using brinoria.db;
using brinoria.empresa;
using System.ComponentModel.DataAnnotations;
using System.Data;

namespace brinoria.nortatro.Validations
{
    /// <summary>
    /// Validación del plan analítico cuando se imputa por plan analítico y se utilizan cuentas secundarias
    /// </summary>
    internal class ImputarPlanAnalitico : ValidationAttribute
    {
        public ImputarPlanAnalitico() { }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // The object being validated is cast to Empresa, so any other type throws. TrimEnd
            // makes a plan code made only of spaces count as empty.
            if (((Empresa)validationContext.ObjectInstance)._UtilizarCuentasSecundarias
                && ((Empresa)validationContext.ObjectInstance)._ImputarPor.Equals(0)
                && !string.IsNullOrEmpty(((Empresa)validationContext.ObjectInstance)._PlanAnalitico1.TrimEnd())
                && string.IsNullOrEmpty(((Empresa)validationContext.ObjectInstance)._PlanAnalitico2.TrimEnd()))
            {
                _ExisteRegistro();
            }

            return ValidationResult.Success;
        }

        private int _ExisteRegistro()
        {
            var oDatatable = new DataTable();
            // Returns 0 if the query fails or returns no rows; otherwise the row count, so 3 rows
            // gives 3.
            if (!DB.SQLExec($"SELECT * FROM {DB.SQLDatabase("GESTION", "PLANS")}", ref oDatatable) || oDatatable.Rows.Count <= 0)
                return 0;
            else
                return oDatatable.Rows.Count;
        }
    }
}

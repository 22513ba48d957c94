/*
 * Finds accounting accounts that, within the current company, have entries in more than one
 * currency other than the one stored in the "wc_moneda" variable. The single result is built from
 * the query by the inherited row-count helper.
 */
using System.Collections.Generic;
using brinoria.DiagnosticoAutomatico;
using brinoria.DiagnosticoAutomatico.Diagnosticos;
using brinoria.db;

namespace brinoria.contabilidad.Diagnostico
{
    public class CuentasVariasMonedas : PruebaDiagnostica
    {
        public override IEnumerable<IResultadoPruebaDiagnostica> Ejecutar()
        {
            // The inner query collapses entries to distinct account/currency pairs. The outer
            // query counts those pairs per account. For example, an account with USD and GBP
            // entries gives a count of 2 and is returned.
            string sql = "SELECT t.CUENTA, COUNT(t.DIVISA) FROM ( SELECT CUENTA, DIVISA FROM " + DB.SQLDatabase("GESTION", "ASIENTOS")
                             + " "
                             + $"WHERE EMPRESA = {DB.SQLString(global.EW_GLOBAL._Empresa._Codigo)} AND DIVISA <> {DB.SQLString(global.EW_GLOBAL._GetVariable("wc_moneda"))} GROUP BY CUENTA, DIVISA) as t "
                             + "GROUP BY t.CUENTA HAVING COUNT(t.DIVISA) > 1";

            return new List<IResultadoPruebaDiagnostica> {
                EvaluarQueryPorNumeroRegistros(sql)
            };
        }

        public CuentasVariasMonedas() : base(TipoCategoriaPruebaDiagnostica.Contabilidad,
            "Múltiples divisas",
            "Comprueba si existen asientos con múltiples divisas diferentes a la moneda de la empresa para una misma cuenta contable.")
        {
        }
    }
}

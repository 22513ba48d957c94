/*
 * Lists entries in the current company whose currency differs from the company's currency and
 * whose account falls under the exchange-difference account groups. The result is passed to the
 * inherited row-count helper.
 */
using System;
using System.Collections.Generic;
using brinoria.DiagnosticoAutomatico;
using brinoria.DiagnosticoAutomatico.Diagnosticos;
using brinoria.db;

namespace brinoria.contabilidad.Diagnostico
{
    public class DiferenciasCambioDivisa : PruebaDiagnostica
    {
        /// <summary>
        /// Keeps the first three characters of each configured account, defaulting to "768" for
        /// positive and "668" for negative differences. Substring throws if the value is shorter
        /// than three characters.
        /// </summary>
        private readonly string _cCuentaDiferenciasCambioPositivas = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_difposcam", "768")).Substring(0, 3);
        private readonly string _cCuentaDiferenciasCambioNegativas = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_difnegcam", "668")).Substring(0, 3);

        public override IEnumerable<IResultadoPruebaDiagnostica> Ejecutar()
        {
            // The LIKE prefix match covers sub-accounts, so "768%" matches "768001". The company
            // currency comes from _Empresa._Moneda rather than a variable.
            string sql = "SELECT NUMERO, ASI FROM " + DB.SQLDatabase("GESTION", "ASIENTOS")
                             + " "
                             + $"WHERE EMPRESA = {DB.SQLString(global.EW_GLOBAL._Empresa._Codigo)} "
                             + $"AND DIVISA <> {DB.SQLString(global.EW_GLOBAL._Empresa._Moneda)} "
                             + "AND (CUENTA LIKE " + DB.SQLString(_cCuentaDiferenciasCambioPositivas + "%") + " OR CUENTA LIKE " + DB.SQLString(_cCuentaDiferenciasCambioNegativas + "%") + ") "
                             + "ORDER BY FECHA asc ";

            return new List<IResultadoPruebaDiagnostica> {
                EvaluarQueryPorNumeroRegistros(sql)
            };
        }

        public DiferenciasCambioDivisa() : base(TipoCategoriaPruebaDiagnostica.Contabilidad,
            "Diferencias de cambios",
            "Comprueba que existen asientos en divisa con cuentas de diferencias de cambio y que tienen moneda diferente a la de empresa.")
        {
        }
    }
}

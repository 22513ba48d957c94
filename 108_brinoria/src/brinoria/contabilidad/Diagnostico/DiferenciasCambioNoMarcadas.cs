/*
 * Diagnostic test that finds the current company's entries posted to exchange-difference accounts
 * whose TIPO_MOV is not one of the four exchange-difference movement types. The account prefixes
 * come from configuration variables, defaulting to 768 and 668, and are cut to three characters.
 * Ejecutar builds a single query. It passes the query and 0 to the base class's
 * EvaluarQueryPorNumeroRegistros and returns that one result.
 */
#region Imports
using System;
using System.Collections.Generic;
using brinoria.DiagnosticoAutomatico;
using brinoria.DiagnosticoAutomatico.Diagnosticos;
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
#endregion

namespace brinoria.contabilidad.Diagnostico
{
    public class DiferenciasCambioNoMarcadas : PruebaDiagnostica
    {
        #region Private Fields
        /// <summary>
        /// Substring(0, 3) keeps only the prefix, so a configured account such as 76800000 becomes
        /// 768. The configured value must have at least three characters.
        /// </summary>
        private readonly string _cCuentaDiferenciasCambioPositivas = Convert.ToString(EW_GLOBAL._GetVariable("wc_difposcam", "768")).Substring(0, 3);
        private readonly string _cCuentaDiferenciasCambioNegativas = Convert.ToString(EW_GLOBAL._GetVariable("wc_difnegcam", "668")).Substring(0, 3);
        #endregion

        #region Constructors
        public DiferenciasCambioNoMarcadas() : base(TipoCategoriaPruebaDiagnostica.Contabilidad,
            "Diferencias de cambios",
            "Comprueba que existen asientos en divisa con cuentas de diferencias de cambio y que no sean de tipo de diferencias de cambio.")
        {

        }
        #endregion

        #region PruebaDiagnostica
        public override IEnumerable<IResultadoPruebaDiagnostica> Ejecutar()
        {
            // No cogemos los asientos que:
            //  * El TIPO_MOV corresponde a algún tipo de asiento de diferencias de cambio.
            //  * La cuenta empieza por el número predefinido en configuración para diferencias de cambio positivas o negativas.
            string query = "SELECT NUMERO, ASI FROM " + DB.SQLDatabase("GESTION", "ASIENTOS") + " " +
                $"WHERE EMPRESA = {DB.SQLString(EW_GLOBAL._Empresa._Codigo)} " +
                $"AND (CUENTA LIKE {DB.SQLString(_cCuentaDiferenciasCambioPositivas + "%")} OR CUENTA LIKE {DB.SQLString(_cCuentaDiferenciasCambioNegativas + "%")}) " + 
                $"AND TIPO_MOV <> {Convert.ToInt32(AsientoTipoMov.DiferenciasCambioCobro)} " +
                $"AND TIPO_MOV <> {Convert.ToInt32(AsientoTipoMov.DiferenciasCambioPago)} " +
                $"AND TIPO_MOV <> {Convert.ToInt32(AsientoTipoMov.DiferenciasCambioCierreCobro)} " +
                $"AND TIPO_MOV <> {Convert.ToInt32(AsientoTipoMov.DiferenciasCambioCierrePago)} " +
                "ORDER BY FECHA asc ";

            // The list always holds exactly one result.
            return new List<IResultadoPruebaDiagnostica>
            {
                EvaluarQueryPorNumeroRegistros(query, 0)
            };
        }
        #endregion
    }
}

/*
 * Looks for rows in a fixed list of GESTION tables that were created after a reference date but
 * have an empty Validcheck. It builds one UNION ALL query containing a SELECT for each table that
 * has a Validcheck column. Each SELECT returns the table name, the key column expression and the
 * key value as text. The query is passed to EvaluarQueryPorNumeroRegistros. The reference date is
 * the newest actresult created value for the main common database whose version contains "7790",
 * with a fixed fallback date.
 */
using brinoria.db;
using brinoria.functions;
using System;
using System.Collections.Generic;
using System.Data;

namespace brinoria.DiagnosticoAutomatico.Diagnosticos
{
    public class RegistrosCreadosFueraNegocio : PruebaDiagnostica
    {
        private static readonly TipoCategoriaPruebaDiagnostica categoria = TipoCategoriaPruebaDiagnostica.ValidDatos;
        private static string nombre = "Registros creados sin usar negocio";
        private static string descripcion = "Comprueba que todos los registros de las siguientes tablas se hayan creado mediante el negocio correspondiente: CLIENTES, ASIENTOS, ARTICULOS, CUENTAS, PROVEEDORES, DOCUMENTOS DE VENTA Y COMPRA";

        public RegistrosCreadosFueraNegocio() :
            base(categoria, nombre, descripcion)
        {
        }

        public override IEnumerable<IResultadoPruebaDiagnostica> Ejecutar()
        {
            var tablas = new List<string>();
            tablas.Add("CLIENTES");
            tablas.Add("PROVEED");
            tablas.Add("ARTICULO");
            tablas.Add("CUENTAS");
            tablas.Add("ASIENTOS");
            tablas.Add("C_ALBVEN");
            tablas.Add("D_ALBVEN");
            tablas.Add("C_PEDIVE");
            tablas.Add("D_PEDIVE");
            tablas.Add("C_PRESUV");
            tablas.Add("D_PRESUV");
            tablas.Add("C_ALBDEP");
            tablas.Add("D_ALBDEP");
            tablas.Add("C_ALBCOM");
            tablas.Add("D_ALBCOM");
            tablas.Add("C_PEDICO");
            tablas.Add("D_PEDICO");
            tablas.Add("C_PRECOM");
            tablas.Add("D_PRECOM");
            tablas.Add("C_DEPCOM");
            tablas.Add("D_DEPCOM");

            var sql = "";
            var pk = "";
            var pkValue = "";
            var fechaActualizacion = ObtenerFechaActualizacionSegunVersion("7790");

            foreach (var tabla in tablas)
            {
                // Tables without a Validcheck column are skipped. If no table has one, sql is
                // still empty when it reaches the evaluator.
                if (DB.SQLExisteCampo("GESTION", tabla, "Validcheck"))
                {
                    pk = pkValue = "";
                    // CLIENTES always uses CODIGO as its key, while every other table asks the
                    // database for its primary key columns.
                    var listaClaves = tabla == "CLIENTES" ? new List<string> { "CODIGO" } : DB._SQL_GetTablePrimaryKey("GESTION", tabla);
                    foreach (var pkVar in listaClaves)
                    {
                        // For a two-column key A (character) and B (numeric), pk becomes "A + B"
                        // and pkValue becomes "A + ' ' + STR(B)", so the whole key reads as one
                        // text value.
                        pk += (!string.IsNullOrWhiteSpace(pk) ? " + " : "") + pkVar;
                        pkValue += !string.IsNullOrWhiteSpace(pkValue) ? " + ' ' + " : "";
                        // Non-character columns are wrapped in STR so that + concatenates strings
                        // instead of adding numbers.
                        pkValue += DB.SQLTipoCampo("GESTION", tabla, pkVar) != "caracter" ? "STR(" + pkVar + ")" : pkVar;
                    }

                    if (!string.IsNullOrWhiteSpace(sql))
                    {
                        sql += " UNION ALL ";
                    }
                    sql += $"SELECT {DB.SQLString(tabla)} as tabla, {DB.SQLString(pk)} as clave, {pkValue} as valor " + Environment.NewLine;
                    sql += "FROM " + DB.SQLDatabase("GESTION", tabla) + " " + Environment.NewLine;
                    // A row matches only if created is strictly later than the reference date and
                    // validcheck is an empty string; NULL does not match the comparison.
                    sql += $"WHERE created > {DB.SQLString(fechaActualizacion)} AND validcheck = '' " + Environment.NewLine;
                }
            }

            var listaResultados = new List<IResultadoPruebaDiagnostica>()
            {
                EvaluarQueryPorNumeroRegistros(sql)
            };

            return listaResultados;
        }

        /// <summary>
        /// Returns the created value of the newest matching actresult row, or the fixed fallback
        /// date when the query finds none.
        /// </summary>
        private DateTime ObtenerFechaActualizacionSegunVersion(string tcVersion)
        {
            var tapaDatos = new DataTable();
            var fechaReferencia = new DateTime(2023, 4, 12);
            var cRutaCC = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_ComunesPripal"));

            // The LIKE has wildcards on both sides, so any version string containing tcVersion
            // matches. ORDER BY created desc makes Rows[0] the most recent match.
            DB.SQLExec(
                "Select version, created " +
                "From " + DB.SQLDatabase("zallaviasys", "actresult") + " " +
                $"where comunes={DB.SQLString(cRutaCC)} AND version like '%{tcVersion}%' " +
                "Order by created desc", ref tapaDatos, 0);

            if (tapaDatos != null && tapaDatos.Rows.Count > 0)
            {
                fechaReferencia = Convert.ToDateTime(tapaDatos.Rows[0]["created"]);
            }

            FUNCTIONS._DisposeDatatable(tapaDatos);

            return fechaReferencia;
        }
    }
}

/*
 * Fills in derived asset data in the AMORTIZA and GESTION databases, with every statement sent as
 * parameterized SQL through the base class helpers. UpdateMotBaja runs two bulk updates in a fixed
 * order, and the second runs only when the first reports success. UpdateClaveIdBien reads the
 * current company and year from global variables and collects every non-blank amortization entry
 * for that year from TABLA_AM joined to PARTINVE. It passes each entry to
 * ActualizarClaveIdBienEOS, which copies the asset key onto every EOS line of the matching
 * accounting entry.
 */
using brinoria.@global;
using brinoria.interficies;
using brinoria.ewbase.DataAccess;

using System.Data;
using System;
using System.Collections.Generic;
using gardenix.amortiza.DataAccess.Interfaz;
using System.Diagnostics.CodeAnalysis;
using brinoria.functions;

namespace gardenix.amortiza.DataAccess.Clases
{
    public class AmortizaDA : BaseDA, IAmortizaDA
    {

        /// <summary>
        /// Only rows in PARTINVE with BAJAINMO set and MOT_BAJA blank or NULL are touched, so
        /// values that are already filled are kept.
        /// </summary>
        public bool UpdateMotBaja()
        {

            // A row with BAJAINMO set, FACTURAVEN 'F1' and MOT_BAJA '' gets '02'.
            String lcQuery = @"UPDATE " + SQLDatabase("AMORTIZA", "PARTINVE") + @" SET MOT_BAJA = @MotBaja02 WHERE BAJAINMO IS NOT NULL AND FACTURAVEN <> '' AND (MOT_BAJA = '' OR MOT_BAJA IS NULL)";
            List<IQueryParams> loListParams = new List<IQueryParams>()
            {
                new QueryParams("@MotBaja02", "02", SqlDbType.VarChar)
            };

            bool llRetorno = SQLExecParams(lcQuery, loListParams);

            // If the first update reports false, the '99' pass is skipped and false is returned.
            if (llRetorno)
            {
                // The same row with FACTURAVEN '' gets '99' instead.
                lcQuery = @"UPDATE " + SQLDatabase("AMORTIZA", "PARTINVE") + @" SET MOT_BAJA = @MotBaja99 WHERE BAJAINMO IS NOT NULL AND FACTURAVEN = '' AND (MOT_BAJA = '' OR MOT_BAJA IS NULL)";
                loListParams = new List<IQueryParams>()
                {
                    new QueryParams("@MotBaja99", "99", SqlDbType.VarChar)
                };
                llRetorno = SQLExecParams(lcQuery, loListParams);
            }

            return llRetorno;
        }

        /// <summary>
        /// Returns true whatever the queries return, including when nothing matched.
        /// </summary>
        public bool UpdateClaveIdBien()
        {
            DataTable loDatatable = new DataTable();

            // These values filter TABLA_AM and are passed on to every EOS lookup and update.
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            string lcEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            string lcAsi = "";
            string lcAsiLinea = "";
            string lcClaveIdBien = "";

            //Query para obtener los asientos de amortización distintos vacíos y su clave de bien correspondiente
            string lcQuery = "SELECT DISTINCT p.claveidbie, t.asi_0, t.asi_1, t.asi_2, t.asi_3, t.asi_4, t.asi_5, t.asi_6, t.asi_7, t.asi_8, t.asi_9, t.asi_10, t.asi_11, t.asi_12 " +
                            "FROM " + SQLDatabase("AMORTIZA", "TABLA_AM") + " t INNER JOIN " + SQLDatabase("AMORTIZA", "PARTINVE") + " p ON t.empresa = p.empresa AND t.cuenta = p.cuenta AND t.referencia = p.referencia " +
                            "WHERE t.empresa = @Empresa AND t.ejercicio = @Ejercicio AND (t.asi_0 <> '' OR t.asi_1 <> '' OR t.asi_2 <> '' OR t.asi_3 <> '' OR t.asi_4 <> '' OR t.asi_5 <> '' OR t.asi_6 <> '' OR t.asi_7 <> '' OR t.asi_8 <> '' OR t.asi_9 <> '' OR t.asi_10 <> '' OR t.asi_11 <> '' OR t.asi_12 <> '')";

            List<IQueryParams> loListParams = new List<IQueryParams>()
            {
                new QueryParams("@Empresa", lcEmpresa, SqlDbType.VarChar),
                new QueryParams("@Ejercicio", lcEjercicio, SqlDbType.VarChar)
            };
            SQLExecParams(lcQuery, ref loDatatable, loListParams, 0, false);

            // With a null or empty table, no update runs, the table is still disposed, and true is
            // returned.
            if (loDatatable != null)
            {
                if (loDatatable.Rows.Count > 0)
                {
                    foreach (DataRow loRow in loDatatable.Rows)
                    {
                        lcClaveIdBien = Convert.ToString(loRow["claveidbie"]).Trim();

                        // Loops from 0 to 12 to match the columns asi_0 to asi_12 named in the
                        // query above.
                        for (int lnLoop = 0; lnLoop < 13; lnLoop++)
                        {
                            lcAsiLinea = "asi_" + lnLoop.ToString().Trim();
                            lcAsi = Convert.ToString(loRow[lcAsiLinea]).Trim();

                            //Si el asiento de amortiza no está vacío se busca su asiento correspondiente en EOS para actualizar la clave de bien en la línea del ejercicio correspondiente
                            if (!string.IsNullOrWhiteSpace(lcAsi))
                            {
                                // One call is made for each non-blank column, so a row with three
                                // filled entries runs three lookups and their updates.
                                ActualizarClaveIdBienEOS(lcEmpresa, lcAsi, lcClaveIdBien);
                            }
                        }
                    }
                }
            }

            // Runs on every path before the return.
            FUNCTIONS._DisposeDatatable(loDatatable);

            return true;
        }


        /// <summary>
        /// Within tcEmpresa, finds the entry number that owns tcAsi and sets CLAVEIDBIE on the EOS
        /// rows for every line of that entry.
        /// </summary>
        private void ActualizarClaveIdBienEOS(string tcEmpresa, string tcAsi, string tcClaveIdBien)
        {
            DataTable loDatatable = new DataTable();

            string lcQuery = "SELECT a.numero, b.asi FROM " + SQLDatabase("GESTION", "ASIENTOS") + " a INNER JOIN " + SQLDatabase("GESTION", "ASIENTOS") + " b ON a.empresa = b.empresa AND a.numero = b.numero " +
                            "WHERE a.empresa = @Empresa AND a.asi = @Asi";

            List<IQueryParams> loListParams = new List<IQueryParams>()
            {
                new QueryParams("@Empresa", tcEmpresa, SqlDbType.VarChar),
                new QueryParams("@Asi", tcAsi, SqlDbType.VarChar)
            };
            SQLExecParams(lcQuery, ref loDatatable, loListParams, 0, false);

            if (loDatatable != null)
            {
                if (loDatatable.Rows.Count > 0)
                {
                    foreach (DataRow loRow in loDatatable.Rows)
                    {
                        // Each update is limited by company and line, and runs once for each
                        // returned line.
                        string lcQueryUpdate = "UPDATE " + SQLDatabase("GESTION", "EOS") + " SET CLAVEIDBIE = @ClaveIdBien WHERE EMPRESA = @Empresa AND ASI = @AsiLinea";

                        List<IQueryParams> loListParamsUpdate = new List<IQueryParams>()
                        {
                            new QueryParams("@ClaveIdBien", tcClaveIdBien, SqlDbType.VarChar),
                            new QueryParams("@Empresa", tcEmpresa, SqlDbType.VarChar),
                            new QueryParams("@AsiLinea", Convert.ToString(loRow["asi"]), SqlDbType.VarChar)
                        };
                        // Its result is not read, so each remaining line is still updated whatever
                        // this call returns.
                        SQLExecParams(lcQueryUpdate, loListParamsUpdate);
                    }
                }
            }

            FUNCTIONS._DisposeDatatable(loDatatable);
        }
    }
}

/*
 * Reads and maintains the analytic distribution rows of a warehouse in GESTION.ALMA_ANALI, where
 * each row links a warehouse to a plan (PLANCONT), a first-level and a second-level secondary
 * account and a percentage. Query methods build SQL with the DB helpers and return DataTables,
 * counts, totals or flags. The validation methods check for repeated account pairs, rows with both
 * levels blank, levels with mixed blank and filled second levels, and plan totals other than 100.
 * Import copies a plan's rows from PLAN_D with zero percentages. Each method taking codes rejects
 * blank ones before any SQL runs.
 */
using System;
using System.Data;
using brinoria.db;
using brinoria.articulo.DataAccess.Interfaz;
using brinoria.ewbase.DataAccess;

namespace brinoria.articulo.DataAccess.Clases
{
    /// <summary>
    /// Clase DataAccess para gestión de Planes de Almacén Analíticos
    /// </summary>
    public class AlmacenPlanesDA : BaseDA, IAlmacenPlanesDA
    {
        #region Dispose Pattern

        /// <summary>
        /// Set once by Dispose(bool); the class has no other fields, so the flag only makes later
        /// disposal calls return early.
        /// </summary>
        private bool isDisposed;

        /// <summary>
        /// The finalizer path passes false; Dispose(bool) handles both paths the same way here.
        /// </summary>
        ~AlmacenPlanesDA()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // Once disposed explicitly, the finalizer no longer needs to run, so it is suppressed.
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Consultas

        /// <summary>
        /// Obtiene todos los planes de un almacén específico
        /// </summary>
        public DataTable ObtenerPlanesPorAlmacen(string codigoAlmacen)
        {
            // The columns are declared before the blank check, so a blank warehouse code still
            // returns a table with these four names and types, PORCENTAJE as decimal.
            DataTable dt = new DataTable();
            dt.Columns.Add("plancont", typeof(string));
            dt.Columns.Add("secnivel1", typeof(string));
            dt.Columns.Add("secnivel2", typeof(string));
            dt.Columns.Add("porcentaje", typeof(Decimal));

            if (string.IsNullOrWhiteSpace(codigoAlmacen))
            {
                return dt;
            }

            // Ordering by plan, then level 1, then level 2 keeps each plan's rows together for the
            // caller.
            string tcSQL = $@"SELECT PLANCONT, SECNIVEL1, SECNIVEL2, PORCENTAJE 
                              FROM {DB.SQLDatabase("GESTION", "ALMA_ANALI")} 
                              WHERE ALMACEN = {DB.SQLString(codigoAlmacen)} 
                              ORDER BY PLANCONT, SECNIVEL1, SECNIVEL2";

            DB.SQLExec(tcSQL, ref dt);
            return dt;
        }

        /// <summary>
        /// Verifica si existen duplicados en las cuentas secundarias
        /// </summary>
        public bool ExistenDuplicadosSecundarias(string codigoAlmacen)
        {
            // A blank code returns false, meaning no duplicates are reported and no query runs.
            if (string.IsNullOrWhiteSpace(codigoAlmacen))
                return false;

            // Detecta duplicados considerando PLANCONT y la combinación de SECNIVEL1 y SECNIVEL2
            // Un duplicado es cuando existe la misma combinación SECNIVEL1-NIVEL2 en el mismo PLANCONT
            string tcSQL =
                $@"SELECT SECNIVEL1, SECNIVEL2, PLANCONT, COUNT(*) AS Total 
                              FROM {DB.SQLDatabase("GESTION", "ALMA_ANALI")} 
                              WHERE ALMACEN = {DB.SQLString(codigoAlmacen)} 
                              GROUP BY SECNIVEL1, SECNIVEL2, PLANCONT
                              HAVING COUNT(*) > 1";

            // Any returned row is a group with a count above 1. GROUP BY puts NULLs in one group,
            // so two rows of plan P1 with level 1 A and NULL level 2 count as a duplicate.
            DataTable dtResultado = new DataTable();
            DB.SQLExec(tcSQL, ref dtResultado);

            // True as soon as one duplicated plan/level1/level2 combination exists, whatever the
            // count.
            return dtResultado != null && dtResultado.Rows.Count > 0;
        }

        /// <summary>
        /// Verifica si existen cuentas secundarias vacías
        /// </summary>
        public bool ExistenVaciosSecundarias(string codigoAlmacen)
        {
            if (string.IsNullOrWhiteSpace(codigoAlmacen))
                return false;

            // NULL and '' are both treated as blank for each level; rows whose plan code is blank
            // are not counted.
            string tcSQL =
                $@"SELECT COUNT(*) AS Total 
                              FROM {DB.SQLDatabase("GESTION", "ALMA_ANALI")} 
                              WHERE ALMACEN = {DB.SQLString(codigoAlmacen)} 
                              AND (SECNIVEL1 = '' OR SECNIVEL1 IS NULL) 
                              AND (SECNIVEL2 = '' OR SECNIVEL2 IS NULL)
                              AND PLANCONT <> '' AND PLANCONT IS NOT NULL";

            DataTable dt = new DataTable();
            // The && chain short-circuits, so Rows[0] is read only after SQLExec returned true and
            // at least one row came back.
            return DB.SQLExec(tcSQL, ref dt) && dt.Rows.Count > 0 && Convert.ToInt32(dt.Rows[0]["Total"]) > 0;
        }

        /// <summary>
        /// Verifica si existen registros donde SECNIVEL2 está vacío pero también hay registros con SECNIVEL2 rellenado
        /// </summary>
        public bool ExistenDuplicadosNivel1Nivel2Vacio(string codigoAlmacen, string nivel1, string plan)
        {
            // All three codes are required because the check is scoped to one warehouse, one plan
            // and one first-level account.
            if (string.IsNullOrWhiteSpace(codigoAlmacen) || string.IsNullOrWhiteSpace(nivel1) ||
                string.IsNullOrWhiteSpace(plan))
                return false;

            // A filled level 2 must be non-NULL and not ''; anything else is counted as empty.
            string tcSQL = $@"SELECT 
                              SUM(CASE WHEN SECNIVEL2 = '' OR SECNIVEL2 IS NULL THEN 1 ELSE 0 END) AS Nivel2Vacio,
                              SUM(CASE WHEN SECNIVEL2 <> '' AND SECNIVEL2 IS NOT NULL THEN 1 ELSE 0 END) AS Nivel2Lleno
                              FROM {DB.SQLDatabase("GESTION", "ALMA_ANALI")} 
                              WHERE ALMACEN = {DB.SQLString(codigoAlmacen)} 
                              AND SECNIVEL1 = {DB.SQLString(nivel1)} 
                              AND PLANCONT = {DB.SQLString(plan)}";

            // SUM over no matching rows yields NULL, so the conversions below check for DBNull and
            // use 0 instead.
            DataTable dtResultado = new DataTable();
            if (DB.SQLExec(tcSQL, ref dtResultado) && dtResultado.Rows.Count > 0)
            {
                // Example: for plan P and level 1 A, one row with level 2 '' and one with 'X' give
                // 1 and 1, so the method returns true; rows with only 'X' give 0 and 2, so it
                // returns false.
                int nivel2Vacio = dtResultado.Rows[0]["Nivel2Vacio"] != DBNull.Value
                    ? Convert.ToInt32(dtResultado.Rows[0]["Nivel2Vacio"])
                    : 0;
                int nivel2Lleno = dtResultado.Rows[0]["Nivel2Lleno"] != DBNull.Value
                    ? Convert.ToInt32(dtResultado.Rows[0]["Nivel2Lleno"])
                    : 0;

                // Existe problema si hay registros con SECNIVEL2 vacío Y registros con SECNIVEL2 rellenado
                return nivel2Vacio > 0 && nivel2Lleno > 0;
            }

            // Also reached when the query fails or returns no row.
            return false;
        }

        /// <summary>
        /// Verifica que la suma de porcentajes sea 100% para cada plan
        /// </summary>
        public bool ValidarTotalPorcentajes(string codigoAlmacen, out string planConProblema)
        {
            // The out parameter is assigned before the early return because C# requires it on
            // every path.
            planConProblema = string.Empty;
            // With no warehouse there is nothing to check, so validation passes.
            if (string.IsNullOrWhiteSpace(codigoAlmacen))
                return true;

            // Solo valida filas con origen de cuenta (SECNIVEL1 no vacío)
            // Las filas standalone (SECNIVEL1 vacío) son planes disponibles, no cuentas asignadas
            string tcSQL =
                $@"SELECT PLANCONT, SUM(PORCENTAJE) AS TotalPorcentaje 
                              FROM {DB.SQLDatabase("GESTION", "ALMA_ANALI")} 
                              WHERE ALMACEN = {DB.SQLString(codigoAlmacen)} 
                              AND SECNIVEL1 <> '' AND SECNIVEL1 IS NOT NULL
                              GROUP BY PLANCONT";

            // Only rows with a non-blank SECNIVEL1 are summed, one total per plan.
            DataTable dt = new DataTable();
            // If the query fails the loop is skipped and the method reports success.
            if (DB.SQLExec(tcSQL, ref dt))
            {
                foreach (DataRow row in dt.Rows)
                {
                    // The comparison is exact on decimals: rows of 60 and 40 pass, 60 and 30 give
                    // 90 and fail, and 99.99 also fails.
                    decimal total = Convert.ToDecimal(row["TotalPorcentaje"]);
                    if (total != 100)
                    {
                        // The first failing plan in the returned row order is reported and the
                        // loop stops there, so later failing plans are not listed.
                        planConProblema = Convert.ToString(row["PLANCONT"]);
                        return false;
                    }
                }
            }

            // Reached when every plan sums to exactly 100 or when no rows have a first-level
            // account.
            return true;
        }

        #endregion

        #region Operaciones

        /// <summary>
        /// Elimina todos los planes de un almacén
        /// </summary>
        public bool EliminarPlanesPorAlmacen(string codigoAlmacen)
        {
            // A blank code returns false and no DELETE is sent.
            if (string.IsNullOrWhiteSpace(codigoAlmacen))
                return false;

            // Removes every row of the warehouse across all plans, not just one plan.
            string tcSQL = $"DELETE FROM {DB.SQLDatabase("GESTION", "ALMA_ANALI")} WHERE ALMACEN = {DB.SQLString(codigoAlmacen)}";

            return DB.SQLExec(tcSQL);
        }

        #endregion
        #region Consultas Específicas

        /// <summary>
        /// Obtiene los códigos de planes únicos disponibles en un almacén con su nombre
        /// </summary>
        public DataTable ObtenerCodigosPlanes(string codigoAlmacen)
        {
            // The columns are fixed up front so callers get codigo/nombre even for blank input.
            DataTable dt = new DataTable();
            dt.Columns.Add("codigo", typeof(string));
            dt.Columns.Add("nombre", typeof(string));

            if (string.IsNullOrWhiteSpace(codigoAlmacen))
            {
                return dt;
            }

            // LEFT JOIN keeps plans that have no entry in PLANS, with a NULL name. DISTINCT
            // collapses the many account rows of a plan into one line per plan and name. Blank
            // plan codes are excluded.
            string tcSQL = $@"SELECT DISTINCT AA.PLANCONT AS codigo, P.NOMBRE AS nombre 
                              FROM {DB.SQLDatabase("GESTION", "ALMA_ANALI")} AA 
                              LEFT JOIN {DB.SQLDatabase("GESTION", "PLANS")} P ON AA.PLANCONT = P.CODIGO 
                              WHERE AA.ALMACEN = {DB.SQLString(codigoAlmacen)} 
                              AND AA.PLANCONT <> '' AND AA.PLANCONT IS NOT NULL
                              ORDER BY AA.PLANCONT";

            DB.SQLExec(tcSQL, ref dt);
            return dt;
        }

        /// <summary>
        /// Obtiene los niveles 1 de un plan específico con su nombre
        /// </summary>
        public DataTable ObtenerNiveles1Plan(string codigoAlmacen, string plan)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("codigo", typeof(string));
            dt.Columns.Add("nombre", typeof(string));

            if (string.IsNullOrWhiteSpace(codigoAlmacen) || string.IsNullOrWhiteSpace(plan))
            {
                return dt;
            }

            // Same pattern for first-level accounts: names come from SECUNDAR, and blank level-1
            // codes (the standalone plan rows) are left out.
            string tcSQL = $@"SELECT DISTINCT AA.SECNIVEL1 AS codigo, S.NOMBRE AS nombre 
                              FROM {DB.SQLDatabase("GESTION", "ALMA_ANALI")} AA 
                              LEFT JOIN {DB.SQLDatabase("GESTION", "SECUNDAR")} S ON AA.SECNIVEL1 = S.CODIGO 
                              WHERE AA.ALMACEN = {DB.SQLString(codigoAlmacen)} 
                              AND AA.PLANCONT = {DB.SQLString(plan)} 
                              AND AA.SECNIVEL1 <> '' AND AA.SECNIVEL1 IS NOT NULL
                              ORDER BY AA.SECNIVEL1";

            DB.SQLExec(tcSQL, ref dt);
            return dt;
        }

        /// <summary>
        /// Obtiene los niveles 2 de un plan específico, opcionalmente filtrados por nivel1
        /// </summary>
        public DataTable ObtenerNiveles2Plan(string codigoAlmacen, string plan, string cuentaNivel1 = "")
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("codigo", typeof(string));
            dt.Columns.Add("nombre", typeof(string));

            if (string.IsNullOrWhiteSpace(codigoAlmacen) || string.IsNullOrWhiteSpace(plan))
            {
                return dt;
            }

            // A blank cuentaNivel1 adds no filter, so every level-2 account of the plan is listed.
            // Otherwise the fragment is inserted before ORDER BY, limiting results to that level-1
            // account.
            string tcFiltroNivel1 = string.IsNullOrWhiteSpace(cuentaNivel1) ? "" : $" AND AA.SECNIVEL1 = {DB.SQLString(cuentaNivel1)} ";

            string tcSQL = $@"SELECT DISTINCT AA.SECNIVEL2 AS codigo, S.NOMBRE AS nombre 
                              FROM {DB.SQLDatabase("GESTION", "ALMA_ANALI")} AA 
                              LEFT JOIN {DB.SQLDatabase("GESTION", "SECUNDAR")} S ON AA.SECNIVEL2 = S.CODIGO 
                              WHERE AA.ALMACEN = {DB.SQLString(codigoAlmacen)} 
                              AND AA.PLANCONT = {DB.SQLString(plan)} 
                              AND AA.SECNIVEL2 <> '' AND AA.SECNIVEL2 IS NOT NULL {tcFiltroNivel1}
                              ORDER BY AA.SECNIVEL2";

            DB.SQLExec(tcSQL, ref dt);
            return dt;
        }
        #endregion
        /// <summary>
        /// Calcula el total de porcentajes de un plan completo en un almacén
        /// </summary>
        public decimal CalcularTotalPorcentajePlan(string codigoAlmacen, string plan)
        {
            if (string.IsNullOrWhiteSpace(codigoAlmacen) || string.IsNullOrWhiteSpace(plan))
                return decimal.Zero;

            // COALESCE turns the NULL sum of zero rows into 0, so Convert.ToDecimal receives a
            // number. Unlike ValidarTotalPorcentajes, this total includes rows whose SECNIVEL1 is
            // blank.
            string tcSQL = $@"SELECT COALESCE(SUM(PORCENTAJE), 0) AS Total 
                              FROM {DB.SQLDatabase("GESTION", "ALMA_ANALI")} 
                              WHERE ALMACEN = {DB.SQLString(codigoAlmacen)} 
                              AND PLANCONT = {DB.SQLString(plan)}";

            DataTable dt = new DataTable();
            if (DB.SQLExec(tcSQL, ref dt) && dt.Rows.Count > 0)
            {
                return Convert.ToDecimal(dt.Rows[0]["Total"]);
            }
            // Blank codes and failed queries both give zero, so a caller cannot tell them apart
            // from an empty plan.
            return decimal.Zero;
        }

        /// <summary>
        /// Calcula el total de porcentajes de un nivel1 (cuentas secundarias) en un plan específico
        /// </summary>
        public decimal CalcularTotalPorcentajeNivel1(string codigoAlmacen, string plan, string nivel1)
        {
            if (string.IsNullOrWhiteSpace(codigoAlmacen) || string.IsNullOrWhiteSpace(plan) || string.IsNullOrWhiteSpace(nivel1))
                return decimal.Zero;

            // Same as the plan total, narrowed to one first-level account; all its level-2 rows
            // are added together.
            string tcSQL = $@"SELECT COALESCE(SUM(PORCENTAJE), 0) AS Total 
                              FROM {DB.SQLDatabase("GESTION", "ALMA_ANALI")} 
                              WHERE ALMACEN = {DB.SQLString(codigoAlmacen)} 
                              AND PLANCONT = {DB.SQLString(plan)}
                              AND SECNIVEL1 = {DB.SQLString(nivel1)}";

            DataTable dt = new DataTable();
            if (DB.SQLExec(tcSQL, ref dt) && dt.Rows.Count > 0)
            {
                return Convert.ToDecimal(dt.Rows[0]["Total"]);
            }
            return decimal.Zero;
        }

        /// <summary>
        /// Importa un plan desde PLAN_D a ALMA_ANALI
        /// </summary>
        public bool ImportarPlanAnalitico(string codigoAlmacen, string planOrigen)
        {
            if (string.IsNullOrWhiteSpace(codigoAlmacen) || string.IsNullOrWhiteSpace(planOrigen))
                return false;

            // Each PLAN_D row of the source plan is copied with PORCENTAJE 0, so the percentages
            // must be filled in afterward. NOT EXISTS skips combinations already in the warehouse,
            // treating NULL and '' level 2 as equal, so running the import twice adds only rows
            // that are still missing.
            string tcSQL = $@"INSERT INTO {DB.SQLDatabase("GESTION", "ALMA_ANALI")} 
                              (ALMACEN, PLANCONT, SECNIVEL1, SECNIVEL2, PORCENTAJE)
                              SELECT {DB.SQLString(codigoAlmacen)}, 
                                     PD.PLANCONT, 
                                     PD.SECNIVEL1, 
                                     PD.SECNIVEL2, 
                                     0 AS PORCENTAJE
                              FROM {DB.SQLDatabase("GESTION", "PLAN_D")} PD
                              WHERE PD.PLANCONT = {DB.SQLString(planOrigen)}
                              AND NOT EXISTS (
                                  SELECT 1 FROM {DB.SQLDatabase("GESTION", "ALMA_ANALI")} AA
                                  WHERE AA.ALMACEN = {DB.SQLString(codigoAlmacen)}
                                  AND AA.PLANCONT = PD.PLANCONT
                                  AND AA.SECNIVEL1 = PD.SECNIVEL1
                                  AND COALESCE(AA.SECNIVEL2, '') = COALESCE(PD.SECNIVEL2, '')
                              )";

            // Returns the execution flag from SQLExec, not the number of rows inserted.
            return DB.SQLExec(tcSQL);
        }

        /// <summary>
        /// Verifica si existe un plan (por código) ya importado en el almacén
        /// </summary>
        public bool ExistePlanEnAlmacen(string codigoAlmacen, string plan)
        {
            if (string.IsNullOrWhiteSpace(codigoAlmacen) || string.IsNullOrWhiteSpace(plan))
                return false;

            // Any row of the plan counts, including standalone rows with blank accounts.
            string tcSQL = $@"SELECT COUNT(*) AS Total 
                              FROM {DB.SQLDatabase("GESTION", "ALMA_ANALI")} 
                              WHERE ALMACEN = {DB.SQLString(codigoAlmacen)} 
                              AND PLANCONT = {DB.SQLString(plan)}";

            DataTable dt = new DataTable();
            // Short-circuits like the other count checks; a failed query reads as "not present".
            return DB.SQLExec(tcSQL, ref dt) && dt.Rows.Count > 0 && Convert.ToInt32(dt.Rows[0]["Total"]) > 0;
        }

        /// <summary>
        /// Cuenta los registros existentes en ALMA_ANALI para un almacén
        /// </summary>
        public int ContarRegistrosPlanes(string codigoAlmacen)
        {
            if (string.IsNullOrWhiteSpace(codigoAlmacen))
                return 0;

            // Counts rows of every plan for the warehouse, not distinct plans.
            string tcSQL = $@"SELECT COUNT(*) AS Total 
                              FROM {DB.SQLDatabase("GESTION", "ALMA_ANALI")} 
                              WHERE ALMACEN = {DB.SQLString(codigoAlmacen)}";

            DataTable dt = new DataTable();
            if (DB.SQLExec(tcSQL, ref dt) && dt.Rows.Count > 0)
            {
                return Convert.ToInt32(dt.Rows[0]["Total"]);
            }
            return 0;
        }

        /// <summary>
        /// Obtiene el nombre de un plan por su código desde PLANS
        /// </summary>
        public string ObtenerNombrePlan(string codigoPlan)
        {
            if (string.IsNullOrWhiteSpace(codigoPlan))
                return string.Empty;

            // The name is trimmed to remove surrounding padding from the stored value.
            return Convert.ToString(DB.SQLValor("PLANS", "CODIGO", codigoPlan, "NOMBRE", "GESTION")).Trim();
        }

        #region IDisposable

        /// <summary>
        /// Idempotent: only the first call changes the flag.
        /// </summary>
        void Dispose(bool isFinilizing)
        {
            if (isDisposed)
                return;

            isDisposed = true;
        }

        #endregion
    }
}

/*
 * Runs licensing-related queries through the static DB directly instead of inheriting BaseDA. Each
 * public method forwards to a private Internal_ counterpart, except ObtenerListaAddonsGrupo, which
 * runs its caller's SQL itself. Database names are either passed in or built as COMU plus a
 * trimmed group code and resolved with DB.SQLDatabaseReal. For the wl_sxpchglicense row, one
 * method counts matches and the other takes tlExiste, for instance that count's answer, to choose
 * between UPDATE and INSERT.
 */
using brinoria.db;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;

namespace brinoria.ewbase.DataAccess
{
    public class LicenciasDA : ILicenciasDA
    {
        public DataTable GetEmpresaOverdriveValues(string tcGestion)
        {
            return Internal_GetEmpresaOverdriveValues(tcGestion);
        }

        public bool GetCloudBackupGrupo(string tcGrupo)
        {
            return Internal_GetCloudBackupGrupo(tcGrupo);
        }

        public string EjercicioPredeterminado(string tcGrupo, ref string tcComunes)
        {
            return Internal_EjercicioPredeterminado(tcGrupo, ref tcComunes);
        }

        public string EjercicioPredeterminado(string tcGrupo, ref string tcComunes, ref string tcEjercicio)
        {
            return Internal_EjercicioPredeterminado(tcGrupo, ref tcComunes, ref tcEjercicio);
        }

        /// <summary>
        /// Runs the caller's SQL as given and ignores SQLExec's bool; returns true only when
        /// dtAdons ends up non-null with at least one row.
        /// </summary>
        public bool ObtenerListaAddonsGrupo(string lcSql, ref DataTable dtAdons)
        {
            DB.SQLExec(lcSql, ref dtAdons);
            if (dtAdons == null || dtAdons.Rows.Count == 0)
            {
                return false;
            }
            return true;
        }

        public bool ExisteVariableSxpChgLicense(string tcComunesPripal)
        {
            return Internal_ExisteVariableSxpChgLicense(tcComunesPripal);
        }

        public void CrearOActualizarVariableSxpChgLicense(string tcComunesPripal, bool tlExiste)
        {
            Internal_CrearOActualizarVariableSxpChgLicense(tcComunesPripal, tlExiste);
        }

        private DataTable Internal_GetEmpresaOverdriveValues(string tcGestion)
        {
            DataTable tdtEmpresa = new DataTable();
            // Reads four columns from every row of EMPRESA in the database named by tcGestion.
            DB.SQLExec("SELECT contact, capture, user_rol, dashboard FROM " + DB.SQLDatabaseReal(tcGestion, "EMPRESA"), ref tdtEmpresa);
            return tdtEmpresa;
        }

        private bool Internal_GetCloudBackupGrupo(string tcGrupo)
        {
            // true only for BackupConfig.TipoCloud.LocalCloud; every other backup type gives
            // false.
            GrupoEmpresa grupo = new GrupoEmpresa(tcGrupo);
            if (grupo._TipoCopia == BackupConfig.TipoCloud.LocalCloud)
            {
                return true;
            }

            return false;
        }

        private string Internal_EjercicioPredeterminado(string tcGrupo, ref string tcComunes)
        {
            // Throwaway target for the ejercicio value, which this overload does not return.
            string llamaarGestion = "";
            return Internal_EjercicioPredeterminado(tcGrupo, ref tcComunes, ref llamaarGestion);
        }

        private string Internal_EjercicioPredeterminado(string tcGrupo, ref string tcComunes, ref string tcEjercicio)
        {
            DataTable tdtEjerPred = new DataTable();
            string lcGestionEjercicioActivo = string.Empty;
            // Set before the query, so the caller gets the COMU name even when no default row
            // exists; e.g. tcGrupo " AB12 " gives COMUAB12. A null tcGrupo throws at Trim.
            tcComunes = "COMU" + tcGrupo.Trim();

            // [any] is bracketed because ANY is a reserved word in SQL Server; only rows with
            // predet set are read.
            DB.SQLExec("SELECT ruta as gestion, [any] as ejercicio FROM " +
                       DB.SQLDatabaseReal(tcComunes, "EJERCICI") + " WHERE predet = " + DB.SQLTrue(), ref tdtEjerPred);

            // Only the first row is used; with no row the method returns an empty string and
            // leaves tcEjercicio as the caller passed it.
            if (tdtEjerPred != null && tdtEjerPred.Rows.Count > 0)
            {
                lcGestionEjercicioActivo = Convert.ToString(tdtEjerPred.Rows[0]["gestion"]).Trim();
                tcEjercicio = Convert.ToString(tdtEjerPred.Rows[0]["ejercicio"]).Trim();
            }

            // Both values are copied into strings before the table is handed to _DisposeDatatable.
            FUNCTIONS._DisposeDatatable(tdtEjerPred);

            return lcGestionEjercicioActivo;
        }
        private bool Internal_ExisteVariableSxpChgLicense(string tcComunesPripal)
        {
            string lcNombreTablaVariable = DB.SQLDatabaseReal(tcComunesPripal, "VARIABLE");

            string lcSql = "SELECT COUNT(*) as existe FROM " + lcNombreTablaVariable + " WHERE variable = @variable";
            List<DB.QueryParams> lcParametros = new List<DB.QueryParams>
            {
                new DB.QueryParams("@variable", "wl_sxpchglicense", SqlDbType.VarChar),
            };

            DataTable tdtResultado = new DataTable();
            // Rows.Count is checked before Rows[0] is read; a failed query or empty result gives
            // false, and the table is passed to _DisposeDatatable on both paths.
            if (DB.SQLExecParams(lcSql, ref tdtResultado, lcParametros) && tdtResultado.Rows.Count > 0)
            {
                int lnExiste = Convert.ToInt32(tdtResultado.Rows[0]["existe"]);
                FUNCTIONS._DisposeDatatable(tdtResultado);
                return lnExiste > 0;
            }

            FUNCTIONS._DisposeDatatable(tdtResultado);
            return false;
        }

        private void Internal_CrearOActualizarVariableSxpChgLicense(string tcComunesPripal, bool tlExiste)
        {
            string lcNombreTablaVariable = DB.SQLDatabaseReal(tcComunesPripal, "VARIABLE");

            // tlExiste is not rechecked here; passing false when the row already exists runs an
            // INSERT that adds another wl_sxpchglicense row unless the table rejects it. Both
            // branches write tipo L and valor .T. as strings.
            if (tlExiste)
            {
                // Actualizar el valor
                string lcSqlUpdate = "UPDATE " + lcNombreTablaVariable + @" 
                                  SET tipo = @tipo, valor = @valor 
                                  WHERE variable = @variable";
                var lcParametrosUpdate = new List<DB.QueryParams>
                {
                    new DB.QueryParams("@tipo", "L", SqlDbType.VarChar),
                    new DB.QueryParams("@valor", ".T.", SqlDbType.VarChar),
                    new DB.QueryParams("@variable", "wl_sxpchglicense", SqlDbType.VarChar),
                };

                DB.SQLExecParams(lcSqlUpdate, lcParametrosUpdate);
            }
            else
            {
                // Crear la variable
                string lcSqlInsert = "INSERT INTO " + lcNombreTablaVariable + @" (tipo, valor, variable) 
                                  VALUES (@tipo, @valor, @variable)";
                var lcParametrosInsert = new List<DB.QueryParams>
                {
                    new DB.QueryParams("@tipo", "L", SqlDbType.VarChar),
                    new DB.QueryParams("@valor", ".T.", SqlDbType.VarChar),
                    new DB.QueryParams("@variable", "wl_sxpchglicense", SqlDbType.VarChar),
                };

                DB.SQLExecParams(lcSqlInsert, lcParametrosInsert);
            }
        }
    }
}

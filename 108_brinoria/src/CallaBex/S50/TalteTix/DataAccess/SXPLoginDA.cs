using CallaBex.S50.TalteTix.Negocio.Clases;
using brinoria.ewbase.DataAccess;
using brinoria.ewbase;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;

namespace CallaBex.S50.TalteTix.DataAccess
{
    /// <summary>
    /// Clase que expone los métodos que consultan la base de datos relacionados con el login SXP
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class SXPLoginDA : brinoria.ewbase.DataAccess.BaseDA, ISXPLoginDA
    {
        /// <summary>
        /// Obtiene el estado del login SXP
        /// </summary>
        /// <returns>Estado del login SXP</returns>
        public bool ObtenerSXPLoginActivo()
        {
            // The read uses the current group, while DesactivarSXPLogin writes by main group, so
            // both must resolve to the same group family to agree.
            string lcGrupoCodigo = GetCodigoGrupoActual();
            string lcTablaGrupoEmp = SQLDatabase("ZALLAVIASYS", "GRUPOSEMP");
            List<brinoria.interficies.IQueryParams> paramQuery = new List<brinoria.interficies.IQueryParams>
            {
                new QueryParams("@grupo", lcGrupoCodigo, System.Data.SqlDbType.NVarChar)
            };
            string lcQuery = $@"SELECT SXPLOGIN FROM {lcTablaGrupoEmp} WHERE CODIGO = @grupo";
            DataTable dtSXPLogin = new DataTable();

            // Only an exact stored 1 counts as active; a failed query, no row or NULL all read as
            // inactive.
            return SQLExecParams(lcQuery, ref dtSXPLogin, paramQuery) && dtSXPLogin.Rows.Count > 0
                && dtSXPLogin.Rows[0]["SXPLOGIN"] != DBNull.Value
                && Convert.ToInt32(dtSXPLogin.Rows[0]["SXPLOGIN"]) == 1;
        }


        /// <summary>
        /// Desactiva la funcionalidad SXP. Se desactiva en el grupo principal.
        /// </summary>
        public void DesactivarSXPLogin()
        {
            string lcGrupoCodigo = GetCodigoGrupoPrincipal();
            string lcTablaGrupoEmp = SQLDatabase("ZALLAVIASYS", "GRUPOSEMP");
            List<brinoria.interficies.IQueryParams> paramQuery = new List<brinoria.interficies.IQueryParams>
            {
                new QueryParams("@grupo", lcGrupoCodigo, System.Data.SqlDbType.NVarChar)
            };
            // Matching on CODPRIPAL turns the flag off for every group under the main group, not
            // only one row.
            string lcQuery = $@"UPDATE {lcTablaGrupoEmp} SET SXPLOGIN = 0 WHERE CODPRIPAL = @grupo";
            SQLExecParams(lcQuery, paramQuery);
        }

        /// <summary>
        /// Obtiene el valor de una variable de la BD de comunes
        /// </summary>
        /// <param name="variable">Variable buscada</param>
        /// <returns>Valor de la variable buscada</returns>
        public string ObtenerVariableComunes(string variable)
        {
            // Three results can come back: the value, an empty string when the row exists with
            // NULL, and null when the query fails or there is no row.
            string lcTablaVariable = SQLDatabase("COMUNES", "VARIABLE");
            List<brinoria.interficies.IQueryParams> paramQuery = new List<brinoria.interficies.IQueryParams>
            {
                new QueryParams("@variable", variable, System.Data.SqlDbType.NVarChar)
            };
            string lcQuery = $@"SELECT VALOR FROM {lcTablaVariable} WHERE VARIABLE = @variable";
            DataTable dtUltFechaEnv = new DataTable();
            if (SQLExecParams(lcQuery, ref dtUltFechaEnv, paramQuery) && dtUltFechaEnv.Rows.Count > 0)
            {
                if (dtUltFechaEnv.Rows[0]["VALOR"] == DBNull.Value)
                {
                    return string.Empty;
                }
                return dtUltFechaEnv.Rows[0]["VALOR"].ToString();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Inserta una variable con su valor en la BD de comunes
        /// </summary>
        /// <param name="variable">Variable a insertar</param>
        /// <param name="valor">Valor de la variable a insertar</param>
        public void InsertarVariableComunes(string variable, string valor)
        {
            // Inserts with no existence check, so calling it for an existing variable can add a
            // duplicate or fail on a key; use ActualizarVariableComunes when the row exists.
            string lcTablaVariable = SQLDatabase("COMUNES", "VARIABLE");
            List<brinoria.interficies.IQueryParams> paramQuery = new List<brinoria.interficies.IQueryParams>
            {
                new QueryParams("@variable", variable, System.Data.SqlDbType.NVarChar),
                new QueryParams("@valor", valor, System.Data.SqlDbType.NVarChar)
            };
            // TIPO is always stored as 'C'.
            string lcQuery = $@"INSERT INTO {lcTablaVariable} (VARIABLE, VALOR, TIPO) VALUES (@variable, @valor, 'C')";
            SQLExecParams(lcQuery, paramQuery);
        }

        /// <summary>
        ///Modificar el valor de una variable existente en la BD de comunes
        /// </summary>
        /// <param name="variable">Variable a modificar</param>
        /// <param name="valor">Valor nuevo de la variable a actualizar</param>
        public void ActualizarVariableComunes(string variable, string valor)
        {
            string lcTablaVariable = SQLDatabase("COMUNES", "VARIABLE");
            List<brinoria.interficies.IQueryParams> paramQuery = new List<brinoria.interficies.IQueryParams>
            {
                new QueryParams("@variable", variable, System.Data.SqlDbType.NVarChar),
                new QueryParams("@valor", valor, System.Data.SqlDbType.NVarChar)
            };
            // Updating a variable that does not exist changes no rows and reports nothing.
            string lcQuery = $@"UPDATE {lcTablaVariable} SET VALOR = @valor WHERE VARIABLE = @variable";
            SQLExecParams(lcQuery, paramQuery);
        }

        /// <summary>
        /// Obtiene el valor de la variable de la BD de comunes ULTENVLIC que contiene la licencia del último envio
        /// </summary>
        /// <returns>Valor de la variable que contiene la licencia del último envio</returns>
        public string ObtenerUltEnvLicEncriptado()
        {
            string lcTablaVariable = SQLDatabase("COMUNES", "VARIABLE");
            List<brinoria.interficies.IQueryParams> paramQuery = new List<brinoria.interficies.IQueryParams>
            {
                new QueryParams("@variable", "ULTENVLIC", System.Data.SqlDbType.NVarChar)
            };
            string lcQuery = $@"SELECT VALOR FROM {lcTablaVariable} WHERE VARIABLE = @variable";
            DataTable dtUltFechaLic = new DataTable();
            if (SQLExecParams(lcQuery, ref dtUltFechaLic, paramQuery)
                && dtUltFechaLic.Rows.Count > 0)
            {
                if (dtUltFechaLic.Rows[0]["VALOR"] == System.DBNull.Value)
                {
                    return string.Empty;
                }
                return dtUltFechaLic.Rows[0]["VALOR"].ToString();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Comprueba si existe algún usuario administrador de SXP en la base de datos
        /// </summary>
        public bool ExisteAdministradorSXP()
        {
            string lcTablaUsuarios = SQLDatabase("COMUNES", "USUARIOS");
            // TOP 1 is enough because only existence matters; SQLTrue keeps the boolean literal in
            // the form the database layer expects.
            string lcQuery = $@"SELECT TOP 1 CODIGO FROM {lcTablaUsuarios} WHERE SXPADMIN = {SQLTrue()}";
            DataTable dtUsuariosAdmins = new DataTable();
            return SQLExec(lcQuery, ref dtUsuariosAdmins, 0, false) && dtUsuariosAdmins.Rows.Count > 0;
        }
    }
}

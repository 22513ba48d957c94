/*
 * Reads and updates the SXP onboarding state across a company group's databases. It checks whether
 * a GRUPOSEMP row for the current group has SXPLOGIN = 0, whether any user carries the SXPADMIN
 * flag, and how many days have passed since the date stored in a LOGINSXP_<user code> variable.
 * The day thresholds come from the DIASADMINSXP and DIASLOGINSXP variables and default to 10. The
 * criteria methods return true when no LOGINSXP_ variable exists. Each write loops over every
 * group that GrupoempTools._Obtener_Numero_Grupos returns, naming each common database "COMU" plus
 * the group code. UpdateLoginSxpVariable updates the date in place and inserts the variable in any
 * group where no row matched.
 */
using brinoria.db;
using brinoria.ewbase.Clases;
using brinoria.ewbase.DataAccess;
using brinoria.@global;
using brinoria.interficies;
using brinoria.usuario;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;

namespace CallaBex.S50.TalteTix.DataAccess
{
    [ExcludeFromCodeCoverage]
    internal class SXPOnboardingNcaDA : SXPLoginDA, ISXPOnboardingNcaDA
    {
        private bool disposedValue;

        // Gestión de usuario
        public bool AlgunaEmpresaConectadaSXP()
        {
            // The group code is the four characters at index 4 of the trimmed common-database
            // name, which matches the "COMU" + code names built below: "COMU0012" gives "0012". A
            // trimmed name shorter than eight characters makes Substring throw
            // ArgumentOutOfRangeException.
            string codigoGrupo = ObtenerDbComunes.Trim().Substring( 4 , 4 );
            string sqlStatement = "SELECT COUNT(*) AS CONTA FROM " + SQLDatabase( "ZALLAVIASYS" , "GRUPOSEMP" ) + " WHERE CODIGO = " + SQLString( codigoGrupo ) + " AND SXPLOGIN = 0 ";

            DataTable dt = new DataTable();
            // The && chain short-circuits, so the row is only read after SQLExec returns true and
            // at least one row came back; the result is true only for a count above zero.
            return DB.SQLExec( sqlStatement , ref dt ) && dt.Rows.Count > 0 && Convert.ToInt32( dt.Rows[ 0 ][ "CONTA" ] ) > 0;
        }

        public bool TieneDefinidoAdministradorSXP()
        {
            // Counts users in the current common database flagged as SXP admin; any count above
            // zero means an administrator is defined.
            string sqlStatement = "SELECT COUNT(*) AS CONTA FROM " + SQLDatabase( "COMUNES" , "USUARIOS" ) + " WHERE SXPADMIN = 1 ";

            DataTable dt = new DataTable();
            return DB.SQLExec( sqlStatement , ref dt ) && dt.Rows.Count > 0 && Convert.ToInt32( dt.Rows[ 0 ][ "CONTA" ] ) > 0;
        }

        /// <summary>
        /// Returns the DIASADMINSXP variable's VALOR as an integer, or 10 when the query fails or
        /// no row matches. A non-numeric VALOR makes Convert.ToInt32 throw instead of falling back
        /// to the default.
        /// </summary>
        public int ValorDiasAdminSXP()
        {
            List<IQueryParams> parametrosLogin = new List<IQueryParams>
            {
                new QueryParams("@var", "DIASADMINSXP ", SqlDbType.NVarChar)
            };

            string sqlStatement = "SELECT * FROM " + SQLDatabase( "COMUNES" , "VARIABLE" ) + " WHERE VARIABLE = @var";

            DataTable dt = new DataTable();
            int valorDiasAdminSxp = 10;

            if ( SQLExecParams( sqlStatement , ref dt , parametrosLogin ) == true && dt.Rows.Count > 0 )
            {
                valorDiasAdminSxp = Convert.ToInt32( dt.Rows[ 0 ][ "VALOR" ] );
            }

            return valorDiasAdminSxp;
        }

        /// <summary>
        /// Same lookup as ValorDiasAdminSXP for the DIASLOGINSXP variable, with the same default of
        /// 10.
        /// </summary>
        public int ValorDiasLoginSXP()
        {
            List<IQueryParams> parametrosLogin = new List<IQueryParams>
            {
                new QueryParams("@var", "DIASLOGINSXP ", SqlDbType.NVarChar)
            };

            string sqlStatement = "SELECT * FROM " + SQLDatabase( "COMUNES" , "VARIABLE" ) + " WHERE VARIABLE = @var";

            DataTable dt = new DataTable();
            int valorDiasLoginSxp = 10;

            if ( SQLExecParams( sqlStatement , ref dt , parametrosLogin ) == true && dt.Rows.Count > 0 )
            {
                valorDiasLoginSxp = Convert.ToInt32( dt.Rows[ 0 ][ "VALOR" ] );
            }

            return valorDiasLoginSxp;
        }

        /// <summary>
        /// True when at least the admin threshold in whole days has passed since the date in the
        /// first LOGINSXP_ row, or when no such row exists. Example: with the default 10, a date
        /// ten days before today gives Days = 10 and true, while nine days gives false.
        /// </summary>
        public bool CumpleCriterioVariableDiasAdminSXP()
        {
            DataTable dt = new DataTable();
            int diasAdmin = ValorDiasAdminSXP();

            // In LIKE the underscore is itself a single-character wildcard, so this pattern
            // matches any VARIABLE that is LOGINSXP followed by at least one more character.
            List<IQueryParams> parametros = new List<IQueryParams>
            {
                new QueryParams("@prefijo", "LOGINSXP_%", SqlDbType.NVarChar),
            };

            string sqlStatement = "SELECT * FROM " + SQLDatabase( "COMUNES" , "VARIABLE" ) + " WHERE VARIABLE LIKE @prefijo ";

            if ( SQLExecParams( sqlStatement , ref dt , parametros ) == true && dt.Rows.Count > 0 )
            {
                // VALOR is parsed by Convert.ToDateTime under the current culture, so the stored
                // text must be in a form that culture reads.
                DateTime ultimoLogin = Convert.ToDateTime( dt.Rows[ 0 ][ "VALOR" ] );
                return (DateTime.Today - ultimoLogin).Days >= diasAdmin;
            }

            return true;
        }

        /// <summary>
        /// Same test as CumpleCriterioVariableDiasAdminSXP, measured against the DIASLOGINSXP
        /// threshold instead.
        /// </summary>
        public bool CumpleCriterioVariableDiasLoginSXP()
        {
            DataTable dt = new DataTable();
            int diasLogin = ValorDiasLoginSXP();

            List<IQueryParams> parametros = new List<IQueryParams>
            {
                new QueryParams("@prefijo", "LOGINSXP_%", SqlDbType.NVarChar),
            };

            string sqlStatement = "SELECT * FROM " + SQLDatabase( "COMUNES" , "VARIABLE" ) + " WHERE VARIABLE LIKE @prefijo ";

            if ( SQLExecParams( sqlStatement , ref dt , parametros ) == true && dt.Rows.Count > 0 )
            {
                DateTime ultimoLogin = Convert.ToDateTime( dt.Rows[ 0 ][ "VALOR" ] );
                return (DateTime.Today - ultimoLogin).Days >= diasLogin;
            }

            return true;
        }

        /// <summary>
        /// Returns the user code appended after LOGINSXP_ in the first matching variable, or an
        /// empty string when none exists or the name has no underscore. Split cuts at every
        /// underscore, so "LOGINSXP_A_B" yields "A".
        /// </summary>
        public string ObtenerUsuarioLoginSXP()
        {
            DataTable dt = new DataTable();

            List<IQueryParams> parametros = new List<IQueryParams>
            {
                new QueryParams("@prefijo", "LOGINSXP_%", SqlDbType.NVarChar),
            };

            string sqlStatement = "SELECT * FROM " + SQLDatabase( "COMUNES" , "VARIABLE" ) + " WHERE VARIABLE LIKE @prefijo ";

            if ( SQLExecParams( sqlStatement , ref dt , parametros ) == true && dt.Rows.Count > 0 )
            {
                var variable = Convert.ToString(dt.Rows[0]["VARIABLE"]).TrimEnd();
                string[] variableSplit = variable.Split( '_' );

                if ( variableSplit.Length > 1 )
                {
                    return variableSplit[1];
                }

                return "";
            }

            return "";
        }

        /// <summary>
        /// Removes every LOGINSXP_ variable from each group's VARIABLE table, reusing one parameter
        /// list for every statement; the return value of each delete is not used.
        /// </summary>
        public void DeleteLoginSxpVariable()
        {
            List<string> grupos = new List<string>();
            string codigoGrupoActual = string.Empty;
            string nombreGrupoActual = string.Empty;
            // Only the grupos list is used here; the current group code and name outputs are
            // discarded.
            GrupoempTools._Obtener_Numero_Grupos( out codigoGrupoActual , out nombreGrupoActual , out grupos );

            List<IQueryParams> parametros = new List<IQueryParams>
            {
                new QueryParams("@prefijo", "LOGINSXP_%", SqlDbType.NVarChar),
            };

            foreach ( string grupo in grupos )
            {
                string comunes = "COMU" + grupo;
                string sqlStatement = "DELETE FROM " + SQLDatabaseReal( comunes , "VARIABLE" ) + " WHERE VARIABLE LIKE @prefijo ";

                SQLExecParams( sqlStatement , parametros );
            }
        }

        /// <summary>
        /// Clears SXPADMIN for every user in each group's USUARIOS table, so no user stays admin in
        /// any group. The statement has no parameters, so the parameter list passed is empty.
        /// </summary>
        public void ResetearSxpAdmin()
        {
            List<string> grupos = new List<string>();
            string codigoGrupoActual = string.Empty;
            string nombreGrupoActual = string.Empty;
            GrupoempTools._Obtener_Numero_Grupos( out codigoGrupoActual , out nombreGrupoActual , out grupos );

            // Reseteamos el ADMIN en la tabla de usuarios, ponemos SXPADMIN = false, en las comunes de cada empresa del grupo.
            List<IQueryParams> parametros = new List<IQueryParams>();

            foreach ( string grupo in grupos )
            {
                string comunes = "COMU" + grupo;
                string sqlStatement = "UPDATE " + SQLDatabaseReal( comunes , "USUARIOS" ) + " SET SXPADMIN = " + SQLFalse() + "";

                SQLExecParams( sqlStatement , parametros );
            }
        }

        /// <summary>
        /// Takes the first user flagged SXPADMIN and returns false with empty outputs when none
        /// exists. The LEFT JOIN with COALESCE returns an empty email when the user has no UNIUSERS
        /// row.
        /// </summary>
        public bool GetAdmin( out string codigo , out string nombre , out string email )
        {
            bool res;
            codigo = string.Empty;
            nombre = string.Empty;
            email = string.Empty;
            res = false;
            DataTable dt = new DataTable();

            // Convert.ToString(true) gives "True", which is sent as the bit parameter.
            List<DB.QueryParams> qp = new List<DB.QueryParams>() { new DB.QueryParams( "@sxpadmin" , System.Convert.ToString( true ) , SqlDbType.Bit ) };
            if ( DB.SQLExecParams(
                "SELECT USUARIOS.CODIGO, USUARIOS.NOMBRE, COALESCE(UNIUSERS.EMAIL, '') AS EMAIL FROM " + SQLDatabase( "COMUNES" , "USUARIOS" ) + " USUARIOS LEFT JOIN " + SQLDatabase( "ZALLAVIASYS" , "UNIUSERS" ) + " UNIUSERS ON USUARIOS.IDUSUARIO = UNIUSERS.IDUSUARIO WHERE USUARIOS.SXPADMIN = @sxpadmin" , ref dt ,
                qp ) == true
                && dt.Rows.Count > 0 )
            {
                codigo = System.Convert.ToString( dt.Rows[ 0 ][ "CODIGO" ] ).TrimEnd();
                nombre = System.Convert.ToString( dt.Rows[ 0 ][ "NOMBRE" ] ).TrimEnd();
                email = System.Convert.ToString( dt.Rows[ 0 ][ "EMAIL" ] ).TrimEnd();
                res = true;
            }
            return res;
        }

        public void UpdateLoginSxpVariable()
        {
            // Añadimos la variable LOGINSXP_<codigo usuario>
            List<string> grupos = new List<string>();
            string codigoGrupoActual = string.Empty;
            string nombreGrupoActual = string.Empty;
            GrupoempTools._Obtener_Numero_Grupos( out codigoGrupoActual , out nombreGrupoActual , out grupos );

            DateTime fechaHoy = DateTime.Today;
            // The stored value is today's date formatted with the product's custom date format; the
            // days criteria count their intervals from it, as from the date CreateLoginSxpVariable stores.
            string valor = fechaHoy.ToString( EW_GLOBAL._CustomFormatDate );

            List<IQueryParams> parametros = new List<IQueryParams>
            {
                new QueryParams("@prefijo", "LOGINSXP_%", SqlDbType.NVarChar),
                new QueryParams("@valor", valor, SqlDbType.NVarChar),
            };

            foreach ( string grupo in grupos )
            {
                string comunes = "COMU" + grupo;
                string sqlStatementUpdate = "UPDATE " + SQLDatabaseReal( comunes , "VARIABLE" ) + " SET VALOR = @valor WHERE VARIABLE LIKE @prefijo ";
                int affectedRows;

                // The update rewrites the date of every LOGINSXP_ variable in this group, whatever
                // user code it carries. affectedRows of zero means the group has none, so one is
                // inserted for the current user with the same value.
                SQLExecParams( sqlStatementUpdate , out affectedRows , parametros );

                if ( affectedRows == 0 )
                {
                    // En caso de que no exista la variable, vamos a insertarla.
                    CreateLoginSxpVariable( comunes , valor );
                }
            }
        }

        /// <summary>
        /// Saves LOGINSXP_&lt;current user code&gt; with today's date and type "C" into each
        /// group's common database through EW_GLOBAL._SaveDbVariable.
        /// </summary>
        public void CreateLoginSxpVariable()
        {
            List<string> grupos = new List<string>();
            string _codigoGrupoActual, _nombreGrupoActual;
            GrupoempTools._Obtener_Numero_Grupos( out _codigoGrupoActual , out _nombreGrupoActual , out grupos );

            // La variable no existe en las tablas de variables de todas las empresas
            foreach ( string grupo in grupos )
            {
                string comunes = "COMU" + grupo;

                EW_GLOBAL._SaveDbVariable( "LOGINSXP_" + Usuario._This._Codigo.TrimEnd() , DateTime.Today , "C" , comunes );
            }
        }

        /// <summary>
        /// Single-database insert with a preformatted value, used by UpdateLoginSxpVariable where
        /// its update touched no row.
        /// </summary>
        private void CreateLoginSxpVariable( string comunes , string valor )
        {
            string variable = "LOGINSXP_" + Usuario._This._Codigo.TrimEnd();

            // La variable no existe en las tablas de variables de todas las empresas
            List<IQueryParams> parametros = new List<IQueryParams>
            {
                new QueryParams("@tipo", "C", SqlDbType.NVarChar),
                new QueryParams("@valor", valor, SqlDbType.NVarChar),
                new QueryParams("@variable", variable, SqlDbType.NVarChar),
            };

            string sqlStatement = "INSERT INTO " + SQLDatabaseReal( comunes , "VARIABLE" ) + " (TIPO, VALOR, VARIABLE) VALUES (@tipo, @valor, @variable)";

            SQLExecParams( sqlStatement , parametros );
        }

        /// <summary>
        /// Passes the untrimmed common-database name straight to GruposEmpFuncs.EsGrupoDemo.
        /// </summary>
        public bool EsGrupoDemo()
        {
            var codigoGrupoActual = ObtenerDbComunes;
            var gruposFunciones = new GruposEmpFuncs();
            return gruposFunciones.EsGrupoDemo( codigoGrupoActual );
        }

        /// <summary>
        /// Only marks the instance as disposed; the disposing argument is not read.
        /// </summary>
        protected virtual void Dispose( bool disposing )
        {
            if ( !disposedValue )
            {
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose( true );
            GC.SuppressFinalize( this );
        }
    }
}

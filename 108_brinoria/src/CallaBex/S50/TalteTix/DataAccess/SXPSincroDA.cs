/*
 * Writes and reads SN_SINCLOG rows for the TalteTix integration, with every SN_SINCLOG statement
 * scoped to service type 2. CrearRegistroSinclog inserts a row in a transaction, computing the
 * next per-company ID in a locked subquery, then reads back the GUID_ID of the highest-ID row for
 * that company and service. Callers pass that GUID to the update methods, which store attachment
 * and task identifiers, the document hash, and the final state with its response JSON. GetAdmin
 * and GetEmailAdmin name a contact: a company's owner data when it has a non-blank email,
 * otherwise the first SXPADMIN user with the email from UNIUSERS.
 */
using brinoria.ewbase.DataAccess;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using CallaBex.S50.TalteTix.Negocio;
using brinoria.db;

namespace CallaBex.S50.TalteTix.DataAccess
{
	/// <summary>
	/// Classe per a implementar la capa de accés a dades amb els logs que generen els procesos d'integració amb TalteTix
	/// </summary>
	[ExcludeFromCodeCoverage]
	public class SXPSincroDA : BaseDA, ISXPSincroDA, IDisposable
	{
		private bool disposedValue;
		/// <summary>
		/// Value written to and matched in the SERVICIO column, which keeps these rows and their ID
		/// sequence apart from other services' rows.
		/// </summary>
		private const int TIPO_SERVICIO_TALTETIX = 2;

		/// <summary>
		/// Inserim un nou registre en l'objecte sinclog que no existe.
        /// Podem informar dels valors en els paràmetres.
        /// Retornem el identificador Guid del registre insertat.
		/// </summary>
		public string CrearRegistroSinclog( ResultadoSincronizacion resultado, string codigoEmpresa, string descripcion )
		{
            DataTable dt = new DataTable();
            string guidRegistro = "";

			// The insert and the read-back run in one transaction. Every exit ends it: rollback on
			// a failed insert or an exception, commit otherwise.
			SQLBegin();

			try
			{
				var parametrosSql = new List<IQueryParams>
				{
				    new QueryParams( "@empresa", codigoEmpresa, SqlDbType.Char ),
                    new QueryParams( "@resultado", ((int)resultado).ToString(), SqlDbType.Int ),
                    new QueryParams( "@descripcion", descripcion, SqlDbType.NVarChar ),
                    new QueryParams( "@servicio", TIPO_SERVICIO_TALTETIX.ToString(), SqlDbType.Int ),
				};

                // ID is one more than the highest ID for this company and service, or 1 if there
                // is none; a highest ID of 41 gives 42. TIPOSINC is fixed at 3.
                string sqlStatement = "INSERT INTO " + SQLDatabase( "GESTION", "SN_SINCLOG" ) + " (EMPRESA, ID, TIPOSINC, RESULTADO, DESCRIP, SERVICIO) " +
                                      "VALUES (@empresa, " + QueryObtenerNuevoIdSinclog(codigoEmpresa) + ", 3, @resultado, @descripcion, @servicio); ";

				// A failed insert rolls back and returns the empty string, which callers receive
				// as "no record created".
				if ( SQLExecParams( sqlStatement, parametrosSql ) == false )
				{
					SQLRollback();
					return guidRegistro;
				}

                // Nueva query con parámetros actualizdos para recuperar datos del último registro insertado.
                parametrosSql = new List<IQueryParams>
                {
                    new QueryParams( "@empresa", codigoEmpresa, SqlDbType.Char ),
                    new QueryParams( "@servicio", TIPO_SERVICIO_TALTETIX.ToString(), SqlDbType.Int ),
                };

                // The new row is read back as the highest ID for this company and service within
                // the same transaction.
                sqlStatement = "SELECT Top(1) GUID_ID FROM " + SQLDatabase( "GESTION", "SN_SINCLOG" ) +
                                        " WHERE EMPRESA = @empresa AND SERVICIO = @servicio ORDER BY ID DESC";

                if ( SQLExecParams( sqlStatement, ref dt, parametrosSql ) == true && dt.Rows.Count > 0 )
                {
                    // If no row comes back, the commit below still runs and the empty string is
                    // returned.
                    guidRegistro = dt.Rows[0]["GUID_ID"].ToString();
                }
			}
			catch( Exception )
			{
				// Exceptions undo the insert and are rethrown unchanged to the caller.
				SQLRollback();
				throw;
			}

			SQLCommit();

			return guidRegistro;
		}

        /// <summary>
        /// Actualiza los identificadores del adjunto y la tarea en el SINCLOG
        /// </summary>
        public void ActualizarRegistroSinclog( string guidRegistro, string attachmentId, string synctaskId )
        {
            // The row is matched by GUID and service. An unknown GUID updates nothing, and the
            // result of the statement is not used.
            List<IQueryParams> parametros = new List<IQueryParams>
            {
                new QueryParams("@guidRegistro", guidRegistro, SqlDbType.Char ),
                new QueryParams("@attachmentId", attachmentId, SqlDbType.NVarChar ),
                new QueryParams("@synctaskId", synctaskId, SqlDbType.NVarChar ),
                new QueryParams("@servicio", TIPO_SERVICIO_TALTETIX.ToString(), SqlDbType.Int ),
            };
            string sqlStatement = "UPDATE " + SQLDatabase("GESTION", "SN_SINCLOG") + " SET ATTACHMTID = @attachmentId, SYNCTASKID = @synctaskId " +
                                  "WHERE GUID_ID = @guidRegistro AND SERVICIO = @servicio";
            SQLExecParams(sqlStatement, parametros);
        }

        /// <summary>
        /// Inserta el hash del documento en el lado del cliente en SINCLOG
        /// </summary>
        public void InsertarHashEnSinclog( string guidRegistro, string hash )
        {
            List<IQueryParams> parametros = new List<IQueryParams>
            {
                new QueryParams("@guidRegistro", guidRegistro, SqlDbType.Char ),
                new QueryParams("@hash", hash, SqlDbType.NVarChar ),
                new QueryParams("@servicio", TIPO_SERVICIO_TALTETIX.ToString(), SqlDbType.Int ),
            };

            // FILECHECK holds the hash that LeerHashDeSinclog later reads back from the same row.
            string sqlStatement = "UPDATE " + SQLDatabase("GESTION", "SN_SINCLOG") + " SET FILECHECK = @hash " +
                                  "WHERE GUID_ID = @guidRegistro AND SERVICIO = @servicio";
            SQLExecParams(sqlStatement, parametros);
        }

        /// <summary>
        /// Obtienen el Hash del registro
        /// </summary>
        public string LeerHashDeSinclog( string guidRegistro )
        {
            DataTable dt = new DataTable();
            string hash = string.Empty;

            List<IQueryParams> parametros = new List<IQueryParams>
            {
                new QueryParams("@guidRegistro", guidRegistro, SqlDbType.Char ),
                new QueryParams("@servicio", TIPO_SERVICIO_TALTETIX.ToString(), SqlDbType.Int ),
            };

            string sqlStatement = "SELECT FILECHECK FROM " + SQLDatabase( "GESTION", "SN_SINCLOG" ) + " WHERE GUID_ID = @guidRegistro AND SERVICIO = @servicio";

            // Returns the empty string when the query fails or no row matches. A null FILECHECK
            // also yields an empty string, since DBNull.Value.ToString() is empty.
            if ( SQLExecParams( sqlStatement, ref dt, parametros ) == true && dt.Rows.Count > 0 )
            {
                hash = dt.Rows[0]["FILECHECK"].ToString();
            }

            return hash;
        }

        /// <summary>
        /// Actualiza el estado del registro en el SINCLOG
        /// </summary>
        public void ActualizarEstadoRegistroSinclog( string guidRegistro, int estado, string responseJson )
        {
            List<IQueryParams> parametros = new List<IQueryParams>
            {
                new QueryParams("@guidRegistro", guidRegistro, SqlDbType.Char ),
                new QueryParams("@estado", estado.ToString(), SqlDbType.Int ),
                new QueryParams("@responseJson", responseJson, SqlDbType.NVarChar ),
                new QueryParams("@servicio", TIPO_SERVICIO_TALTETIX.ToString(), SqlDbType.Int ),
            };

            // RESULTADO is overwritten with estado, replacing the resultado the row was created
            // with; the response JSON goes to SYNCINFO.
            string sqlStatement = "UPDATE " + SQLDatabase("GESTION", "SN_SINCLOG") + " SET RESULTADO = @estado, SYNCINFO = @responseJson " +
                                  "WHERE GUID_ID = @guidRegistro AND SERVICIO = @servicio";
            SQLExecParams(sqlStatement, parametros);
		}

        /// <summary>
        /// Obtenemos el administrador de la tabla de usuario y le buscamos el email en la tabla de uniusers
        /// </summary>
        public string GetAdmin( string empresa = null )
        {
            // Si pasamos la empresa miraremos si es para el usuario actual para sacar los datos propietarios.
            if ( !String.IsNullOrWhiteSpace( empresa ) )
            {
                // With a company code, the owner data wins when Item3 is not blank, and the result
                // is "Item2 - Item3". Otherwise the method falls through to the SXPADMIN lookup.
                var usuarioData = new SXPUsuarioDA();
                var datosPropietario = usuarioData.ObtenerUsuarioPropietarioDatosEmpresa(empresa);

                if ( !String.IsNullOrWhiteSpace( datosPropietario.Item3 ))
                    return datosPropietario.Item2 + " - " + datosPropietario.Item3;
            }

            string res;
            res = string.Empty;
            DataTable dt = new DataTable();

            // Same query as the onboarding GetAdmin without CODIGO, and only the first SXPADMIN
            // row is used.
            List<DB.QueryParams> qp = new List<DB.QueryParams>() { new DB.QueryParams( "@sxpadmin" , System.Convert.ToString( true ) , SqlDbType.Bit ) };
            if ( DB.SQLExecParams(
                "SELECT USUARIOS.NOMBRE, COALESCE(UNIUSERS.EMAIL, '') AS EMAIL FROM " + SQLDatabase( "COMUNES" , "USUARIOS" ) + " USUARIOS LEFT JOIN " + SQLDatabase( "ZALLAVIASYS" , "UNIUSERS" ) + " UNIUSERS ON USUARIOS.IDUSUARIO = UNIUSERS.IDUSUARIO WHERE USUARIOS.SXPADMIN = @sxpadmin" , ref dt ,
                qp ) == true
                && dt.Rows.Count > 0 ) 
            {
                // The variable codigo holds the NOMBRE column, not CODIGO.
                string codigo = System.Convert.ToString( dt.Rows[ 0 ][ "NOMBRE" ] ).TrimEnd();

                var email = System.Convert.ToString( dt.Rows[ 0 ][ "EMAIL" ] ).TrimEnd();

                // Gives "name - email", or just the trimmed name when the email is blank. For
                // example, NOMBRE "N1  " with no UNIUSERS row gives "N1".
                res = !String.IsNullOrWhiteSpace( email ) ? codigo + " - " + email : codigo;
            }
            // Empty when the query fails or no user is flagged SXPADMIN.
            return res;
        }

        /// <summary>
        /// Email-only counterpart of GetAdmin: the owner's Item3 when it is not blank, else the
        /// first SXPADMIN user's UNIUSERS email, else an empty string.
        /// </summary>
        public string GetEmailAdmin( string empresa = null )
        {
            // Si pasamos la empresa miraremos si es para el usuario actual para sacar los datos propietarios.
            if ( !String.IsNullOrWhiteSpace( empresa ) )
            {
                var usuarioData = new SXPUsuarioDA();
                var datosPropietario = usuarioData.ObtenerUsuarioPropietarioDatosEmpresa(empresa);

                if ( !String.IsNullOrWhiteSpace( datosPropietario.Item3 ) )
                    return datosPropietario.Item3;
            }

            string res;
            res = string.Empty;
            DataTable dt = new DataTable();

            List<DB.QueryParams> qp = new List<DB.QueryParams>() { new DB.QueryParams( "@sxpadmin" , System.Convert.ToString( true ) , SqlDbType.Bit ) };
            if ( DB.SQLExecParams(
                "SELECT COALESCE(UNIUSERS.EMAIL, '') AS EMAIL FROM " + SQLDatabase( "COMUNES" , "USUARIOS" ) + " USUARIOS LEFT JOIN " + SQLDatabase( "ZALLAVIASYS" , "UNIUSERS" ) + " UNIUSERS ON USUARIOS.IDUSUARIO = UNIUSERS.IDUSUARIO WHERE USUARIOS.SXPADMIN = @sxpadmin" , ref dt ,
                qp ) == true
                && dt.Rows.Count > 0 )
            {
                res = System.Convert.ToString( dt.Rows[ 0 ][ "EMAIL" ] ).TrimEnd();
            }
            return res;
        }

        /// <summary>
        /// The subquery is built as text, so the company code is embedded through DB.SQLString
        /// rather than as a parameter. UPDLOCK and HOLDLOCK keep their locks until the transaction
        /// opened in CrearRegistroSinclog ends.
        /// </summary>
        private string QueryObtenerNuevoIdSinclog(string codigoEmpresa)
        {
            return $"( SELECT COALESCE(MAX(SN_SINCLOG.ID) + 1,1) FROM {SQLDatabase("GESTION", "SN_SINCLOG")} WITH (UPDLOCK, HOLDLOCK) WHERE EMPRESA = {DB.SQLString(codigoEmpresa)} AND SERVICIO = {TIPO_SERVICIO_TALTETIX} )";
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

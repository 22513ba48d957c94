/*
 * Configures the base mailer for Gmail: the constructor fixes the Gmail API scopes, the endpoints
 * and a loopback redirect, then loads the client id and client secret from the COMUNES OAUTHKEYS
 * table. Both lookups select the row for idapi GOOGLE_OAUTH2 in entorno 'PRE' and decrypt the
 * stored value with Criptografia.DesencriptaSimetricaAES. When no row exists they return an empty
 * string. Because these queries run in the constructor, every new instance needs database access.
 */
using brinoria.db;
using brinoria.functions.Clases;
using System;

using System.Collections.Generic;
using System.Data;

namespace brinoria.ewbase.Clases
{
    internal class SendMailOAuth2Google : SendMailOAuth2
    {
        public SendMailOAuth2Google()
        {
            _EmailType = Sage.Core.Email.EmailType.Gmail;
            _Tipo = "Google";
            // The two scopes are separated by a space, as OAuth2 expects in a single scope string.
            _Scopes = "https://www.googleapis.com/auth/gmail.send https://www.googleapis.com/auth/userinfo.email";
            _AuthURI = "https://accounts.google.com/o/oauth2/v2/auth";
            _TokenURI = "https://www.googleapis.com/oauth2/v4/token";
            _EmailURI = "https://www.googleapis.com/gmail/v1/users/me/messages/send";
            _RedirectURI = "http://127.0.0.1/";
            _ClientId = ObtenerApiKeyGoogle();
            _ClientSecret = ObtenerSecretGoogle();
        }


        /// <summary>
        /// Only the first row's apikey column is read; any further matching rows are ignored.
        /// </summary>
        private string ObtenerApiKeyGoogle()
        {
            string sql = "select apikey from " + DB.SQLDatabase("COMUNES", "OAUTHKEYS") + " where idapi = @idapi AND entorno = 'PRE'";

            List<DB.QueryParams> parametros = new List<DB.QueryParams>();
            parametros.Add(new DB.QueryParams("@idapi", "GOOGLE_OAUTH2", System.Data.SqlDbType.Char));
            DataTable dt = new DataTable();
            DB.SQLExecParams(sql, ref dt, parametros);
            
            if (dt != null && dt.Rows.Count > 0)
            {
                Criptografia Aes = new Criptografia();
                string valor = dt.Rows[0]["apikey"].ToString();
                return Aes.DesencriptaSimetricaAES(valor, "<AES_KEY_PLACEHOLDER>");
            }
            return "";
           
        }

        /// <summary>
        /// Mirrors ObtenerApiKeyGoogle but reads the secreto column.
        /// </summary>
        private string ObtenerSecretGoogle()
        {
            string sql = "select secreto from " + DB.SQLDatabase("COMUNES", "OAUTHKEYS") + " where idapi = @idapi AND entorno = 'PRE'";

            List<DB.QueryParams> parametros = new List<DB.QueryParams>();
            parametros.Add(new DB.QueryParams("@idapi", "GOOGLE_OAUTH2", System.Data.SqlDbType.Char));
            DataTable dt = new DataTable();
            DB.SQLExecParams(sql, ref dt, parametros);
            
            if (dt != null && dt.Rows.Count > 0)
            {
                Criptografia Aes = new Criptografia();
                string valor = dt.Rows[0]["secreto"].ToString();
                return Aes.DesencriptaSimetricaAES(valor, "<AES_KEY_PLACEHOLDER>");
            }
            return "";
        }
    }
}

/*
 * Configures the base mailer for Outlook through Microsoft Graph: the constructor sets the scopes,
 * the common-tenant authorize and token endpoints and the native-client redirect, then loads only
 * the client id, leaving _ClientSecret empty. ObtenerApiKeyMicrosoft reads the first apikey for
 * idapi MICROSOFT_OAUTH2 in entorno 'PRO' from the COMUNES OAUTHKEYS table and decrypts it. It
 * returns an empty string when no row matches.
 */
using brinoria.db;
using brinoria.functions.Clases;
using brinoria.objetos;
using System;
using System.Data;


namespace brinoria.ewbase.Clases
{
    internal class SendMailOAuth2Microsoft : SendMailOAuth2
    {
        public SendMailOAuth2Microsoft()
        {
            _EmailType = Sage.Core.Email.EmailType.Outlook;
            _Tipo = "Microsoft";
            // offline_access is the Microsoft identity platform scope that makes the token
            // response include a refresh token.
            _Scopes = "Mail.Send offline_access openid";
            _AuthURI = "https://login.microsoftonline.com/common/oauth2/v2.0/authorize";
            _TokenURI = "https://login.microsoftonline.com/common/oauth2/v2.0/token";
            _EmailURI = "https://graph.microsoft.com/v1.0/me/sendMail";
            _RedirectURI = "https://login.microsoftonline.com/common/oauth2/nativeclient";
            _ClientId = ObtenerApiKeyMicrosoft();
        }


        private string ObtenerApiKeyMicrosoft()
        {
            string sql = "select apikey from " + DB.SQLDatabase("COMUNES", "OAUTHKEYS") + " where idapi = @idapi AND entorno = 'PRO'";

            System.Collections.Generic.List<DB.QueryParams> parametros = new System.Collections.Generic.List<DB.QueryParams>();
            parametros.Add(new DB.QueryParams("@idapi", "MICROSOFT_OAUTH2", System.Data.SqlDbType.Char));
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

    }
}

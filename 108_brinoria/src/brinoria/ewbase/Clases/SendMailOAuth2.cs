/*
 * Sends email through Sage.Core.Email.MailClient over OAuth2 and keeps each account's refresh
 * token and its expiration date in protected files on disk. Subclass constructors fill the
 * protected provider settings, and callers set From, the recipients and the body. Conectar runs
 * the login once and stores the token with GuardarRefreshToken. Enviar later reads the token back
 * with ObtenerRefreshToken and the expiration with ObtenerRefreshTokenExpiracion, so a token must
 * already be stored for the same group, Opcion and _Tipo. Both files sit under
 * wc_pathinicio/cid_credentials/oauth2_credentials and are named group_opcion_tipo_RefreshToken
 * and group_opcion_tipo_ExpirationDate; Conectar and Enviar build the group as "COMU" followed by
 * _Grupo, or by the current group code when _Grupo is blank.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;

using brinoria.db;
using brinoria.functions;
using brinoria.nortatro;

namespace brinoria.ewbase.Clases
{
    internal class SendMailOAuth2
    {
    /// <summary>
    /// Only LocalMachine changes how files are stored: every method here maps it to
    /// DataProtectionScope.LocalMachine and maps every other value, including the default
    /// Enterprise, to CurrentUser.
    /// </summary>
    public enum PersistanceCredentials
    {
        Session = 1,
        LocalMachine = 2,
        Enterprise = 3,
        // FicheroIni and BBDD written from EmailConfig, which picks FicheroIni for the backup
        // option ("CopiaSeg") and BBDD otherwise; like Session, they keep the current-user scope.
        FicheroIni = 4,
        BBDD = 5
    }

    #region Protected Variables

    /// <summary>
    /// The provider settings below are assigned by subclass constructors and copied onto a new
    /// MailClient in both Conectar and Enviar.
    /// </summary>
    protected string _ClientId { get; set; } = "";

    protected string _ClientSecret { get; set; } = "";


    protected string _Scopes { get; set; } = "";

    protected string _AuthURI { get; set; } = "";

    protected string _TokenURI { get; set; } = "";

    protected string _EmailURI { get; set; } = "";

    protected string _RedirectURI { get; set; } = "";

    /// <summary>
    /// _Tipo becomes the third part of the credential file names, which keeps the tokens of
    /// different providers apart.
    /// </summary>
    protected string _Tipo { get; set; } = "";

    protected Sage.Core.Email.EmailType _EmailType { get; set; }

    protected System.Security.SecureString _RefreshToken { get; set; }

    #endregion


    #region Public Variables

    //Global configurations

    public PersistanceCredentials _PersistenciaCredenciales { get; set; } = PersistanceCredentials.Enterprise;

    /// <summary>
    /// When non-blank, _Grupo replaces the current company group; it is prefixed with "COMU" to
    /// form the first part of the file names.
    /// </summary>
    public string _Grupo { get; set; } = "";

    /// <summary>
    /// Conectar resets this at its start; Conectar and Enviar set it whenever they fail.
    /// </summary>
    public string _ErrorMessage { get; set; } = "";


    //Parameters of the email

    public Tuple<string, string, Encoding> From { get; set; }
    public string Subject { get; set; }
    public string Body { get; set; }
    public bool IsBodyHtml { get; set; }
    /// <summary>
    /// Recipient lists may be null; Enviar skips null lists and blank entries.
    /// </summary>
    public List<string> To { get; set; }
    public List<string> Cc { get; set; }
    public List<string> Bcc { get; set; }
    public List<string> ReplyTo { get; set; }
    public List<string> Attachments { get; set; }
    /// <summary>
    /// For each entry, Enviar passes the value and then the key to AddInlineAttachment.
    /// </summary>
    public Dictionary<string, string> ImagenesFirma { get; set; }

    /// <summary>
    /// Opcion is the second part of the credential file names, so one account can hold a separate
    /// token for each option.
    /// </summary>
    public string Opcion { get; set; } = "";

    #endregion

    #region Constructores

    public SendMailOAuth2()
    {
    }
    #endregion


    #region Funciones email

    /// <summary>
    /// Logs in with the configured provider and stores the resulting refresh token. Returns false
    /// with _ErrorMessage set when From.Item1 is blank or the login throws. From must not be null,
    /// because Item1 is read before any check.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public virtual bool Conectar()
    {
        _ErrorMessage = "";
        bool conectado = false;
        if (!string.IsNullOrWhiteSpace(From.Item1))
        {
            Sage.Core.Email.MailClient mailProvider = new Sage.Core.Email.MailClient();
            mailProvider.EmailType = _EmailType;
            mailProvider.From = From.Item1;
            mailProvider.ClientId = _ClientId;
            mailProvider.ClientSecret = _ClientSecret;
            mailProvider.Scopes = _Scopes;

            mailProvider.EmailURI = _EmailURI;
            mailProvider.AuthURI = _AuthURI;
            mailProvider.TokenURI = _TokenURI;
            mailProvider.RedirectURI = _RedirectURI;
            mailProvider.SetupLanguage("es-ES");
            try 
            { 
                mailProvider.LoginAndGetRefresh();
                // Example: with _Grupo blank and a current group code of "01", the group is
                // "COMU01"; with Opcion "CopiaSeg" and _Tipo "Google", the token file is
                // COMU01_CopiaSeg_Google_RefreshToken.
                String Grupo = "COMU" + (string.IsNullOrWhiteSpace(_Grupo) ? brinoria.ewbase.GrupoEmpresa._CodigoGrupoActual() : _Grupo);
                // GuardarRefreshToken logs its own errors instead of throwing, so a failed write
                // still leaves conectado true. The expiration is saved as text in the current
                // culture's date format.
                GuardarRefreshToken(Grupo, Opcion, _Tipo, From.Item1, mailProvider.RefreshToken, mailProvider.RefreshTokenExpiresAt.ToString());
                
                conectado = true;
            }
            catch (Exception ex) {
                _ErrorMessage = ex.Message;
                brinoria.db.DB.Registrar_Error(ex);
                
                conectado = false;
            }
        }
        else
        {
            _ErrorMessage = "No se ha especificado un email válido";
            return false;
        }

        return conectado;
    }

    /// <summary>
    /// Builds a MailClient from the stored token and the message properties and sends it, returning
    /// true only when Send completes. Every failure, including a missing or expired token, is
    /// logged, replaced by a generic _ErrorMessage and reported through an onboarding notification.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public virtual bool Enviar()
    {
        
        Sage.Core.Email.MailClient mailProvider = new Sage.Core.Email.MailClient();
        mailProvider.SetupLanguage("es-ES");
        mailProvider.EmailType = _EmailType;
        mailProvider.From = From.Item1;
        mailProvider.Subject = Subject;
        mailProvider.ClientId = _ClientId;
        mailProvider.ClientSecret = _ClientSecret;
        mailProvider.Scopes = _Scopes;

        mailProvider.EmailURI = _EmailURI;
        mailProvider.AuthURI = _AuthURI;
        mailProvider.TokenURI = _TokenURI;


        mailProvider.RefreshToken = ObtenerRefreshToken("COMU" + (string.IsNullOrWhiteSpace(_Grupo) ? brinoria.ewbase.GrupoEmpresa._CodigoGrupoActual() : _Grupo), Opcion, _Tipo);

        try
        {
            // The stored text is parsed with the current culture, the same culture ToString used
            // when saving it. An expiration that is missing or cannot be parsed raises
            // FormatException.
            mailProvider.RefreshTokenExpiresAt = Convert.ToDateTime(ObtenerRefreshTokenExpiracion("COMU" + (string.IsNullOrWhiteSpace(_Grupo) ? brinoria.ewbase.GrupoEmpresa._CodigoGrupoActual() : _Grupo), Opcion, _Tipo));
        }
        catch (System.FormatException)
        {
            // 1900-01-01 lies in the past, so the expiry check before Send fails and Enviar
            // returns false instead of trying to send.
            mailProvider.RefreshTokenExpiresAt = new System.DateTime(1900, 1, 1); ;
        }

        
 

        if (To != null)
        {
            foreach (string s in To)
            {
                if (!string.IsNullOrWhiteSpace(s))
                {
                    mailProvider.To.Add(s);
                }
            }
        }
        if (Cc != null)
        {
            foreach (string s in Cc)
            {
                if (!string.IsNullOrWhiteSpace(s))
                {
                    mailProvider.Cc.Add(s);
                }
            }
        }
        if (Bcc != null)
        {
            foreach (string s in Bcc)
            {
                if (!string.IsNullOrWhiteSpace(s))
                {
                    mailProvider.Bcc.Add(s);
                }
            }
        }
        // Attachments are added as given, without the blank check applied to recipients.
        if (Attachments != null)
        {
            foreach (string s in Attachments)
            {
                mailProvider.AddAttachment(s);
            }
        }
        if (ImagenesFirma != null) {
            foreach (KeyValuePair<string, string> s in ImagenesFirma)
            {
                mailProvider.AddInlineAttachment(s.Value, s.Key);
            }
        }

        // IsBodyHtml decides which one of HtmlBody or Body gets set.
        if (IsBodyHtml)
            mailProvider.HtmlBody = Body;
        else
            mailProvider.Body = Body;

        try
        {
            // Example: a stored expiration one hour ahead passes and the mail is sent; one a
            // minute ago throws the reconnect message, which the catch below overwrites with its
            // generic text.
            if (mailProvider.RefreshTokenExpiresAt > System.DateTime.Now)
            {
                mailProvider.Send();
                // After each successful send, the client's token and expiration are saved again,
                // so the files hold whatever values the client has after Send.
                GuardarRefreshToken("COMU" + (string.IsNullOrWhiteSpace(_Grupo) ? brinoria.ewbase.GrupoEmpresa._CodigoGrupoActual() : _Grupo), Opcion, _Tipo, From.Item1, mailProvider.RefreshToken, mailProvider.RefreshTokenExpiresAt.ToString());
            }
            else
            {
                throw new Exception("El token de autenticación no existe o ha expirado. Por favor, vuelva a conectar su cuenta de email en la configuración.");
            }
           
            return true;
        }
        catch (Exception ex)
        {
            DB.Registrar_Error(ex);
            _ErrorMessage = "No se han podido enviar los correos electrónicos de forma automática." + Environment.NewLine + Environment.NewLine + "Comprueba que para el usuario correspondiente la configuración sea correcta desde:" + Environment.NewLine + Environment.NewLine + "Usuarios -> Envío Email -> Configuración";
            FUNCTIONS._NotificacionOnBoarding("Envío de emails", "Error en el envío de email", _ErrorMessage, "", "brinoria.objetos", "Notificador", "warning", false, true);
            return false;
        }

   
      
    }
    #endregion

    #region Funciones almacenamiento de refresh tokens



    /// <summary>
    /// Writes the token and its expiration to two files, each protected by
    /// NativeCredentialManager.ProtectString with the scope taken from _PersistenciaCredenciales.
    /// Readers must use the same setting to unprotect them. Errors are logged and swallowed, so
    /// callers get no signal when nothing, or only the token, was written.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public void GuardarRefreshToken(string grupo, string opcion, string tipo, string email, string refreshToken, string expirationDate)
    {
        try
        {
            DataProtectionScope alcance = (_PersistenciaCredenciales == PersistanceCredentials.LocalMachine) ? DataProtectionScope.LocalMachine : DataProtectionScope.CurrentUser;
            string Path = System.IO.Path.Combine(Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_pathinicio")), "cid_credentials", "oauth2_credentials");
            // Creates the folder on first use; CreateDirectory also creates any missing parent
            // folders.
            if (!Directory.Exists(Path))
            {
                Directory.CreateDirectory(Path);
            }

            string name = System.IO.Path.Combine(Path, grupo + "_" + opcion + "_" + tipo + "_RefreshToken");


            
            string protege = NativeCredentialManager.ProtectString(refreshToken, null, alcance);
            File.WriteAllText(name, protege);


            name = System.IO.Path.Combine(Path, grupo + "_" + opcion + "_" + tipo + "_ExpirationDate");
            protege = NativeCredentialManager.ProtectString(expirationDate, null, alcance);
            File.WriteAllText(name, protege);

        }
        catch (Exception exception)
        {
            DB.Registrar_Error(exception);
        }

    }

    /// <summary>
    /// Returns the unprotected token, or an empty string when the file is missing or when reading
    /// or unprotecting throws; in that case the error is logged.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public string ObtenerRefreshToken(string grupo, string opcion, string tipo)
    {
        try
        {

            string directorio = System.IO.Path.Combine(System.IO.Path.Combine(Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_pathinicio")), "cid_credentials", "oauth2_credentials"), grupo + "_" + opcion + "_" + tipo + "_RefreshToken");

            DataProtectionScope alcance = (_PersistenciaCredenciales == PersistanceCredentials.LocalMachine) ? DataProtectionScope.LocalMachine : DataProtectionScope.CurrentUser;
     
            if (File.Exists(directorio))
            {
                string protege = File.ReadAllText(directorio);
                return NativeCredentialManager.UnprotectString(protege, null, alcance);
            }
            else
            {
                return "";
            }
        }
        catch (Exception exception)
        {
            DB.Registrar_Error(exception);
            return "";
        }
    }

    /// <summary>
    /// Deletes both the token file and the expiration file for the given key, skipping any that do
    /// not exist; no protection scope is needed. After this, Enviar fails until Conectar stores a
    /// new token.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public void EliminarRefreshTokenExpiration(string grupo, string opcion, string tipo)
    {
        try
        {
            string ata = System.IO.Path.Combine(Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_pathinicio")), "cid_credentials", "oauth2_credentials");

            string directorio = System.IO.Path.Combine(ata, grupo + "_" + opcion + "_" + tipo + "_RefreshToken");



            if (File.Exists(directorio))
            {
                File.Delete(directorio);

            }

            directorio = System.IO.Path.Combine(ata, grupo + "_" + opcion + "_" + tipo + "_ExpirationDate");

            if (File.Exists(directorio))
            {
                File.Delete(directorio);

            }
        }
        catch (Exception exception)
        {
            DB.Registrar_Error(exception);
        }
    }

    /// <summary>
    /// Same lookup as ObtenerRefreshToken, but for the ExpirationDate file; it returns the date
    /// text that GuardarRefreshToken stored.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public string ObtenerRefreshTokenExpiracion(string grupo, string opcion, string tipo)
    {
        try
        {
            
            string directorio = System.IO.Path.Combine(System.IO.Path.Combine(Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_pathinicio")), "cid_credentials", "oauth2_credentials"), grupo + "_" + opcion + "_" + tipo + "_ExpirationDate");

            DataProtectionScope alcance = (_PersistenciaCredenciales == PersistanceCredentials.LocalMachine) ? DataProtectionScope.LocalMachine : DataProtectionScope.CurrentUser;
            if (File.Exists(directorio))
            {
                
                  string protege = File.ReadAllText(directorio);

                return NativeCredentialManager.UnprotectString(protege, null, alcance);
            }
            else
            {
                return "";
            }
        }
        catch (Exception exception)
        {
            DB.Registrar_Error(exception);
            return "";
        }
    }
    #endregion
    }
}

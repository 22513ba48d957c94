namespace Sage.Core.Email
{
    using System;

    /// <summary>
    /// Settings and actions for one outgoing mail. EmailType selects SMTP or one of the OAuth
    /// providers.
    /// </summary>
    public interface IMailClient
    {
        int Port { get; set; }

        String WorkingFolder { get; set; }

        String Host { get; set; }

        String Subject { get; set; }        

        String Body { get; set;}

        /// <summary>
        /// Write-only, so callers can set an HTML body but cannot read it back through this
        /// contract.
        /// </summary>
        String HtmlBody { set; }

        Int32 Timeout { get; set; }

        Boolean EnableSsl { get; set; }

        /// <summary>
        /// Request the message delivery tracking notification.
        /// </summary>
        Boolean RequireDeliveryNotification { get; set; }

        /// <summary>
        /// Request the message read tracking notification.
        /// </summary>
        Boolean RequireReadNotification { get; set; }

        /// <summary>
        /// Recipient lists use MailAddressList, which has Add, Clear and Count, instead of
        /// System.Net.Mail collections.
        /// </summary>
        MailAddressList To { get; set; }

        MailAddressList Cc { get; set; }

        MailAddressList Bcc { get; set; }

        MailAddressList ReplyTo { get; set; }

        /// <summary>
        /// The sender is a single address string, unlike the recipient lists.
        /// </summary>
        String From { get; set; }

        /// <summary>
        /// Client ID
        /// </summary>
        String ClientId { get; set; }

        /// <summary>
        /// Client Secret
        /// </summary>
        String ClientSecret { get; set; }

        /// <summary>
        /// EmailURI
        /// </summary>
        String EmailURI { get; set; }
         
        /// <summary>
        /// Token URI
        /// </summary>
        String TokenURI { get; set; }

        /// <summary>
        /// Auth URI 
        /// </summary>
        String AuthURI { get; set; }

        /// <summary>
        /// Redirect URI
        /// </summary>
        String RedirectURI { get; set; }
        
        /// <summary>
        /// Scopes
        /// </summary>
        String Scopes { get; set; }

        /// <summary>
        /// Access Token
        /// </summary>
        String AccessToken { get; set; }

        /// <summary>
        /// Refresh Token
        /// </summary>
        String RefreshToken { get; set; }

        /// <summary>
        /// Access Token Expires At
        /// </summary>
        DateTime AccessTokenExpiresAt { get; set; }

        /// <summary>
        /// Refresh Token Expires At
        /// </summary>
        DateTime RefreshTokenExpiresAt { get; set; }

        /// <summary>
        /// Email Type - 0: SMTP ; 1: Gmail ; 2: Outlook ; 3: OAuthGeneric
        /// </summary>
        EmailType EmailType { get; set; }

        /// <summary>
        /// Version of protocol TLS
        /// </summary>
        TlsVersion TlsVersion { get; set; }

        /// <summary>
        /// Adds a file by its path name as a normal attachment.
        /// </summary>
        void AddAttachment(String filename);

        /// <summary>
        /// key defaults to "" when the caller does not name the inline part.
        /// </summary>
        void AddInlineAttachment(String filename, String key = "");

        /// <summary>
        /// método de envio de emails
        /// </summary>
        void Send();

        /// <summary>
        /// Disposes the MailClient.
        /// </summary>
        void Dispose();


        /// <summary>
        /// Define as credenciais para autenticação no correio eletrónico
        /// </summary>
        /// <param name="username">Username</param>
        /// <param name="password">Password</param>
        void SetCredencials(String username, String password);

        /// <summary>
        /// Setup Language for the Send()
        /// </summary>
        /// <param name="language"> (LanguageId,CultureInfo) </param>
        void SetupLanguage(String language);

        /// <summary>
        /// Testa as Credenciais 
        /// Login
        /// Obtém um RefreshToken 
        /// </summary>
        void LoginAndGetRefresh();
    }
}

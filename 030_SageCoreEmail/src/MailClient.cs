/*
 * Builds and sends an e-mail either over SMTP or through a provider's OAuth REST endpoint, and
 * exposes the events for new tokens, login-window changes and sent messages to COM clients.
 * Callers set properties that write either into a lazily created MailMessage or into nullable
 * fields, fill the recipient lists, and then call Send. Send copies the recipients in, embeds HTML
 * images through HtmlResourceHandler and dispatches on EmailType. The OAuth path gets a token
 * either from a stored refresh token or from a code captured in an embedded login window, checks
 * it against a user-info endpoint, and posts the message composed by MailHelper. Send disposes the
 * message once sending is attempted, so the next property access starts a fresh one, while the
 * recipient lists and OAuth state carry over to later sends.
 */
using log4net;
using Microsoft.Win32;
using MimeKit.Encodings;
using Newtonsoft.Json.Linq;
using Sage.Core.Browser;
using Sage.Core.Email.Properties;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using RestSharp;

namespace Sage.Core.Email
{
    /// <summary>
    /// ComSourceInterfaces lets COM clients subscribe to the events through IMailEvents, and
    /// ClassInterfaceType.None makes COM see only the implemented interfaces.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IMailEvents))]
    public class MailClient : IMailClient
    {
        /// <summary>
        /// Subfolder under _corePath that CurrentDomain_AssemblyResolve searches for browser
        /// assemblies.
        /// </summary>
        private const string BROWSERFOLDER = "Sage.Core.Browser 1.0";
        private string _corePath;

        #region "Implemented Methods and Properties"
        /// <summary>
        /// Temp folder where HtmlResourceHandler writes decoded base64 images; the handler builds
        /// the same path itself, and Send empties this folder in its finally block.
        /// </summary>
        private string B64ImagesTempFolder = Path.GetTempPath() + "SageEmailB64\\";

        #endregion


        #region "Private Variables"
        private MailMessage message;
        private bool requireReadNotification;
        private MailAddressList to;
        private MailAddressList cc;
        private MailAddressList bcc;
        private MailAddressList replyTo;
        /// <summary>
        /// port, timeout and enablesll stay null until set; SendSMTP copies only the non-null ones
        /// onto the SmtpClient, so unset values keep the client's own defaults.
        /// </summary>
        private int? port;
        private string host;
        private int? timeout;
        private bool? enablesll;
        private string workingFolder;
        private string clientId;
        private string clientSecret;
        private string scopes;
        private string emailURI;
        private string authURI;
        private string tokenURI;
        private string redirectURI;
        /// <summary>
        /// OAuth state, set by GetToken or restored by the host through the public properties;
        /// GetToken and ValidateToken compare both expiry times with DateTime.Now in local time.
        /// </summary>
        private string accessToken;
        private string refreshToken;
        private DateTime accessTokenExpiresAt;
        private DateTime refreshTokenExpiresAt;
        private EmailType emailType;
        private TlsVersion tlsVersion;
        /// <summary>
        /// Set by Dispose and by Send's finally block; the Message getter reads it and replaces the
        /// disposed MailMessage with a new one.
        /// </summary>
        private bool disposed;
        private System.Net.NetworkCredential networkCredentialSMTP;
        /// <summary>
        /// SenderAddress and MessageGUID come from InitializeServerMessage and are copied into
        /// every MessageSentEventArgs; when MessageGUID is empty, each send generates a fresh GUID
        /// instead.
        /// </summary>
        private string SenderAddress;
        private string MessageGUID;
        private System.Resources.ResourceManager rm = new System.Resources.ResourceManager("Sage.Core.Email.Properties.LanguageResources", typeof(Properties.LanguageResources).Assembly);
        private string _language;

        #endregion


        #region "Event Handlers"
        /// <summary>
        /// NewToken carries fresh tokens so the host can store them, windowChange brackets the
        /// login dialog with Open and Close, and SentMessage reports the outcome of a send.
        /// </summary>
        public event NewTokenEventHandler NewToken;
        public event WindowEventHandler windowChange;
        public event MessageSentEventHandler SentMessage;

        #endregion

        #region "Constructor and Init"
        /// <summary>
        /// Starts with an empty message and empty recipient lists, and registers an AssemblyResolve
        /// handler on the current AppDomain so the browser assembly can be loaded from outside the
        /// application folder.
        /// </summary>
        public MailClient()
        {
            Message = new MailMessage();
            to = new MailAddressList();
            cc = new MailAddressList();
            bcc = new MailAddressList();
            replyTo = new MailAddressList();

            // The resolve root sits under the 32-bit Common Program Files folder.
            _corePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFilesX86);
            _corePath = Path.Combine(_corePath, @"Sage\2070\Core\");
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
        }

        public void InitializeServerMessage(EmailMessageInitParameters emailMessageInitParams)
        {
            SenderAddress = emailMessageInitParams.SenderAddress;
            MessageGUID = emailMessageInitParams.MessageGUID;

        }

        /// <summary>
        /// Sets both the formatting culture and the UI culture; the UI culture drives the
        /// LanguageResources lookups for error texts, and the language name is also passed to the
        /// login window. An unknown culture name makes the CultureInfo constructor throw.
        /// </summary>
        public void SetupLanguage(string language)
        {
            _language = language;
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo(language);
            System.Globalization.CultureInfo.CurrentUICulture = new System.Globalization.CultureInfo(language);
        }
        #endregion

        #region "Event Dispatching"

        /// <summary>
        /// Resolves only assemblies whose name contains BROWSER in any case, and only when the DLL
        /// exists under the browser subfolder. For any other name, a missing file or an error it
        /// returns null, so normal resolution failure applies. Example: an assembly named
        /// Foo.Browser resolves to &lt;corePath&gt;\&lt;BROWSERFOLDER&gt;\Foo.Browser.dll.
        /// </summary>
        System.Reflection.Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            var assemblyName = new AssemblyName(args.Name);
            System.Reflection.Assembly assemblyToLoad = null;
            String destinationFile = null;
            try
            {
                //se for um sistema em server o ficheiro já está instalado porque foi publicado na Sage.Core.Browser/1.0
                //caso contrário estamos a correr localmente e vamos procurar os ficheiros localmente
                if (assemblyName.Name.ToUpper().Contains("BROWSER"))
                {
                    // Using += on the null string simply yields the combined path.
                    destinationFile += Path.Combine(_corePath, BROWSERFOLDER, assemblyName.Name) + ".dll";
                }
                if (!string.IsNullOrEmpty(destinationFile) && File.Exists(destinationFile))
                {
                    assemblyToLoad = System.Reflection.Assembly.LoadFrom(destinationFile);
                }
            }
            catch
            {
                assemblyToLoad = null;
            }

            return assemblyToLoad;
        }
        #endregion

        #region "Public Methods and Properties"

        /// <summary>
        /// Used everywhere in place of the field, so that after Dispose or Send the next access
        /// creates a new MailMessage and clears the disposed flag.
        /// </summary>
        private MailMessage Message
        {
            set
            {
                this.message = value;
            }
            get
            {
                if (this.disposed || this.message == null)
                {
                    disposed = false;
                    message = new MailMessage();
                }

                return message;
            }
        }

        /// <summary>
        /// Reading Port, Timeout or EnableSsl before it has been set throws
        /// InvalidOperationException, because the getter casts a null nullable value.
        /// </summary>
        public int Port
        {
            get
            {
                return (int)port;
            }
            set
            {
                port = value;
            }
        }

        public string WorkingFolder
        {
            get { return workingFolder; }
            set
            {
                workingFolder = value;
            }
        }

        public string Host
        {
            get
            {
                return host;
            }
            set
            {
                host = value;
            }
        }

        public string Subject
        {
            set
            {
                Message.Subject = value;
            }
            get
            {
                return Message.Subject;
            }
        }

        /// <summary>
        /// Setting Body makes the message plain text, while HtmlBody writes the same Body but marks
        /// it as HTML, so whichever setter runs last decides the format.
        /// </summary>
        public string Body
        {
            get
            {
                return Message.Body;
            }
            set
            {
                Message.Body = value;
                Message.IsBodyHtml = false;
            }
        }

        public string HtmlBody
        {
            set
            {
                Message.Body = value;
                Message.IsBodyHtml = true;
            }
        }

        public int Timeout
        {
            get { return (int)timeout; }
            set
            {
                timeout = value;
            }
        }

        public bool EnableSsl
        {
            get { return (bool)enablesll; }
            set
            {
                enablesll = value;
            }
        }

        /// <summary>
        /// Setting true requests delivery notices on both success and failure; the getter reports
        /// true for any option other than None.
        /// </summary>
        public bool RequireDeliveryNotification
        {
            set
            {
                if (value)
                {
                    Message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnSuccess | DeliveryNotificationOptions.OnFailure;
                }
                else
                {
                    Message.DeliveryNotificationOptions = DeliveryNotificationOptions.None;
                }
            }
            get
            {
                return Message.DeliveryNotificationOptions != 0;
            }
        }

        /// <summary>
        /// Only stored here; Send turns it into a Disposition-Notification-To header addressed to
        /// From.
        /// </summary>
        public bool RequireReadNotification
        {
            set
            {
                requireReadNotification = value;
            }
            get
            {
                return requireReadNotification;
            }
        }

        /// <summary>
        /// MailAddress parses the value, so an empty or malformed address throws when set rather
        /// than at send time; the getter returns null while no sender is set.
        /// </summary>
        public string From
        {
            set
            {
                Message.From = new MailAddress(value);
            }
            get
            {
                return Message.From?.Address;
            }
        }

        /// <summary>
        /// These lists are kept apart from the MailMessage and copied into it only inside Send;
        /// setting one to null makes Send skip it.
        /// </summary>
        public MailAddressList To
        {
            set
            {
                to = value;
            }
            get
            {
                return to;
            }
        }

        public MailAddressList Cc
        {
            set
            {
                cc = value;
            }
            get
            {
                return cc;
            }
        }

        public MailAddressList Bcc
        {
            set
            {
                bcc = value;
            }
            get
            {
                return bcc;
            }
        }

        public MailAddressList ReplyTo
        {
            set
            {
                replyTo = value;
            }
            get
            {
                return replyTo;
            }
        }

        public EmailType EmailType
        {
            get
            {
                return emailType;
            }
            set
            {
                emailType = value;
            }
        }

        public string ClientId
        {
            get
            {
                return clientId;
            }
            set
            {
                clientId = value;
            }
        }

        public string ClientSecret
        {
            get
            {
                return clientSecret;
            }
            set
            {
                clientSecret = value;
            }
        }

        public string Scopes
        {
            get
            {
                return scopes;
            }
            set
            {
                scopes = value;
            }
        }

        public string EmailURI
        {
            get
            {
                return emailURI;
            }
            set
            {
                emailURI = value;
            }
        }

        public string AuthURI
        {
            get
            {
                return authURI;
            }
            set
            {
                authURI = value;
            }
        }

        public string TokenURI
        {
            get
            {
                return tokenURI;
            }
            set
            {
                tokenURI = value;
            }
        }

        public string RedirectURI
        {
            get
            {
                return redirectURI;
            }
            set
            {
                redirectURI = value;
            }
        }

        public string AccessToken
        {
            get
            {
                return accessToken;
            }
            set
            {
                accessToken = value;
            }
        }

        public DateTime AccessTokenExpiresAt
        {
            get
            {
                return accessTokenExpiresAt;
            }
            set
            {
                accessTokenExpiresAt = value;
            }
        }

        public string RefreshToken
        {
            get
            {
                return refreshToken;
            }
            set
            {
                refreshToken = value;
            }
        }

        public DateTime RefreshTokenExpiresAt
        {
            get
            {
                return refreshTokenExpiresAt;
            }
            set
            {
                refreshTokenExpiresAt = value;
            }
        }

        public TlsVersion TlsVersion
        {
            get { return tlsVersion; }
            set { tlsVersion = value; }
        }

        /// <summary>
        /// The stored credentials are applied only by SendSMTP; the OAuth path authenticates with
        /// tokens instead.
        /// </summary>
        public void SetCredencials(string username, string password)
        {
            networkCredentialSMTP = new System.Net.NetworkCredential(username, password);
        }

        /// <summary>
        /// Attachments belong to the current message and are disposed with it by Send, so they have
        /// to be added again for each message.
        /// </summary>
        public void AddAttachment(string filename)
        {
            Message.Attachments.Add(new Attachment(filename));
        }

        /// <summary>
        /// Adds a file as an inline part that HTML can reference as cid:&lt;ContentId&gt;; the id
        /// is key, or the file name when key is empty. Example: C:\img\logo.png with no key gets
        /// ContentId logo.png and type image/png. A missing file throws FileNotFoundException, and
        /// any later failure is wrapped in InvalidOperationException.
        /// </summary>
        public void AddInlineAttachment(string filename, string key = "")
        {
            if (!File.Exists(filename))
                throw new FileNotFoundException("File not found", filename);

            try
            {
                Attachment attachInline = new Attachment(filename);
                attachInline.ContentDisposition.Inline = true;
                attachInline.ContentDisposition.DispositionType = "inline";
                if (!string.IsNullOrEmpty(key))
                {
                    attachInline.ContentId = key;
                }
                else
                {
                    attachInline.ContentId = Path.GetFileName(filename);
                }
                attachInline.ContentType.MediaType = GetMediaType(filename);
                attachInline.ContentType.Name = Path.GetFileName(filename);
                Message.Attachments.Add(attachInline);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Failed to add inline attachment", ex);
            }
        }
        /// <summary>
        /// Matches on the lower-cased extension, so photo.JPG gives image/jpeg; an unknown or
        /// missing extension falls back to application/octet-stream.
        /// </summary>
        private string GetMediaType(string filename)
        {
            // Simplified method to get media type based on file extension
            switch (Path.GetExtension(filename).ToLowerInvariant())
            {
                case ".jpg":
                case ".jpeg":
                    return "image/jpeg";
                case ".png":
                    return "image/png";
                case ".gif":
                    return "image/gif";
                case ".bmp":
                    return "image/bmp";
                default:
                    return "application/octet-stream";
            }
        }
        #endregion

        #region "Supporting Methods and Properties"


        /// <summary>
        /// Disposes the current MailMessage only on the first call; later calls do nothing. Because
        /// the Message getter rebuilds the message once disposed is set, the client stays usable
        /// after Dispose.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    this.message.Dispose();
                }
                disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Empties only the recipient collections of the current MailMessage; the To, Cc, Bcc and
        /// ReplyTo lists held by this class stay as they are and are copied in again on the next
        /// Send.
        /// </summary>
        public void Clear()
        {
            Message.To.Clear();
            Message.CC.Clear();
            Message.Bcc.Clear();
            Message.ReplyToList.Clear();
        }

        /// <summary>
        /// Order matters here. The culture is set before any localized error can be raised, and
        /// recipients are copied in before the login-only check. The read-receipt header and the
        /// HTML resources are prepared before dispatch. Once dispatch starts, the finally block
        /// disposes the message and empties the base64 image folder whether sending succeeded or
        /// threw.
        /// </summary>
        public void Send()
        {
            // Portuguese (Portugal) is the culture used when SetupLanguage was never called.
            if (string.IsNullOrEmpty(_language))
            {
                SetupLanguage("pt-PT");
            }

            // Recipients reach the message only here; the lists themselves are kept for later
            // sends.
            if (to != null)
                foreach (MailAddress address in to.Addresses)
                {
                    Message.To.Add(address);
                }

            if (cc != null)
                foreach (MailAddress address in cc.Addresses)
                {
                    Message.CC.Add(address);
                }

            if (bcc != null)
                foreach (MailAddress address in bcc.Addresses)
                {
                    Message.Bcc.Add(address);
                }

            if (replyTo != null)
                foreach (MailAddress address in replyTo.Addresses)
                {
                    Message.ReplyToList.Add(address);
                }

            // With no To recipients and no usable refresh token on an OAuth type, Send only runs
            // the login flow. GetToken stores the tokens and raises NewToken, and Send returns
            // without sending or disposing anything.
            if (this.InitSessionOAuth())
            {
                GetToken(false);
                return;
            }

            if (string.IsNullOrEmpty(From))
            {
                throw new Exception(LanguageResources.FROM_EMPTY);
            }

            if (this.requireReadNotification)
            {
                // Requests a read receipt addressed to the sender; From was checked as non-empty
                // just above, so message.From is set.
                this.Message.Headers.Add("Disposition-Notification-To", this.message.From.Address);
            }

            if (this.Message.IsBodyHtml)
            {
                // Rewrites img sources in the HTML body into cid: references and attaches the
                // images as linked resources of an HTML alternate view.
                HtmlResourceHandler htmlExtractor = new HtmlResourceHandler(this.message, workingFolder);
                htmlExtractor.LoadHtmlResources();
            }

            try
            {
                switch (this.EmailType)
                {
                    case EmailType.SMTP:
                        SendSMTP();
                        break;

                    case EmailType.Outlook:
                    case EmailType.Gmail:
                    case EmailType.OAuthGeneric:
                        SendOAuth();
                        break;
                }
            }

            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Disposing also releases file handles held by attachments, and disposed = true
                // makes the next Message access build a new message. Errors while emptying the
                // temp folder, such as the folder not existing, are ignored.
                Message.Dispose();
                this.disposed = true;
                try
                {
                    DirectoryInfo dir = new DirectoryInfo(B64ImagesTempFolder);
                    foreach (FileInfo fi in dir.GetFiles())
                    {
                        fi.Delete();
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Passes force to GetToken so the login URL gets prompt=login, but a login happens only
        /// when the stored refresh token is missing or expired; otherwise GetToken just refreshes
        /// the access token.
        /// </summary>
        public void LoginAndGetRefresh()
        {
            this.GetToken(true);
        }
        #endregion

        #region "Privat Methods"
        /// <summary>
        /// Returns true only when To is empty, the refresh token is missing or past its expiry, and
        /// EmailType is not SMTP. In that case it also sets TLS 1.2 process-wide for the token
        /// requests that follow.
        /// </summary>
        private Boolean InitSessionOAuth()
        {
            Boolean result = false;

            if (this.To.Count == 0)
            {
                if (string.IsNullOrEmpty(RefreshToken) || DateTime.Now > refreshTokenExpiresAt)
                {
                    if (!this.EmailType.Equals(EmailType.SMTP))
                    {
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                        result = true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Sets the process-wide TLS version from tlsVersion, using 1.3 only when asked for and 1.2
        /// otherwise. It applies just the settings that were given, sends synchronously and raises
        /// SentMessage with MessageResult true. An SMTP failure propagates before the event, and
        /// the client is disposed either way.
        /// </summary>
        private void SendSMTP()
        {
            SmtpClient smtp = new SmtpClient();

            MessageSentEventArgs messageSentEventArgs = new MessageSentEventArgs();
            try
            {
                if (this.tlsVersion == TlsVersion.Tls13)
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls13;
                }
                else
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                }

                if (this.port != null)
                {
                    smtp.Port = (int)port;
                }
                if (!string.IsNullOrEmpty(host))
                {
                    smtp.Host = host;
                }
                if (this.timeout != null)
                {
                    smtp.Timeout = (int)timeout;
                }
                if (this.enablesll != null)
                {
                    smtp.EnableSsl = (bool)enablesll;
                }

                // Explicit credentials switch off the default Windows credentials; without
                // SetCredencials the SmtpClient keeps its own default.
                if (this.networkCredentialSMTP != null)
                {
                    smtp.UseDefaultCredentials = false;
                    smtp.Credentials = networkCredentialSMTP;
                }

                smtp.Send(this.message);

                // MessageID is left empty, and MessageRecipients takes the string form of the
                // message's To collection.
                messageSentEventArgs.MessageID = String.Empty;
                messageSentEventArgs.MessageRecipients = this.message.To.ToString();
                messageSentEventArgs.MessageSent = this.message.Body;
                messageSentEventArgs.MessageSendDate = DateTime.Now;
                messageSentEventArgs.MessageResult = true;
                if (!String.IsNullOrEmpty(this.MessageGUID))
                {
                    messageSentEventArgs.MessageGUID = this.MessageGUID;
                }
                else
                {
                    messageSentEventArgs.MessageGUID = System.Guid.NewGuid().ToString();
                }
                if (!String.IsNullOrEmpty(SenderAddress))
                {
                    messageSentEventArgs.SenderAddress = SenderAddress;
                }

                SentMessage?.Invoke(messageSentEventArgs);
            }

            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                smtp.Dispose();
            }
        }

        /// <summary>
        /// Reuses the stored access token when ValidateToken accepts it and otherwise gets a new
        /// one from GetToken. It then has MailHelper compose the message, posts it with
        /// SendEmailRequest and reports the result through UpdateMessageSentEventArgs. Errors from
        /// any step propagate to Send.
        /// </summary>
        private void SendOAuth()
        {
            String token;
            String msg64;
            HttpStatusCode httpResult;

            MailHelper mh = new MailHelper();
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            MessageSentEventArgs messageSentEventArgs = new MessageSentEventArgs();

            try
            {

                if (ValidateToken())
                {
                    token = accessToken;
                }
                else
                {
                    token = GetToken();
                }

                msg64 = mh.ComposeMIMEEmail(this.message);
                httpResult = SendEmailRequest(token, msg64);
                UpdateMessageSentEventArgs(httpResult);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds the event data the same way SendSMTP does, with MessageResult true only for 200
        /// OK or 202 Accepted. SendEmailRequest throws for any other status, so from SendOAuth this
        /// method is reached only with one of those two.
        /// </summary>
        private void UpdateMessageSentEventArgs(HttpStatusCode httpResult)
        {
            MessageSentEventArgs messageSentEventArgs = new MessageSentEventArgs();

            messageSentEventArgs.MessageID = String.Empty;
            messageSentEventArgs.MessageRecipients = this.message.To.ToString();
            messageSentEventArgs.MessageSent = this.message.Body;
            messageSentEventArgs.MessageSendDate = DateTime.Now;
            if (!String.IsNullOrEmpty(this.MessageGUID))
            {
                messageSentEventArgs.MessageGUID = this.MessageGUID;
            }
            else
            {
                messageSentEventArgs.MessageGUID = System.Guid.NewGuid().ToString();
            }
            if (!String.IsNullOrEmpty(SenderAddress))
            {
                messageSentEventArgs.SenderAddress = SenderAddress;
            }

            switch (httpResult)
            {
                case HttpStatusCode.OK:
                case HttpStatusCode.Accepted:
                    messageSentEventArgs.MessageResult = true;
                    break;
                default:
                    messageSentEventArgs.MessageResult = false;
                    break;
            }

            SentMessage?.Invoke(messageSentEventArgs);
        }
        /// <summary>
        /// Gets an access token by one of two grants. When the refresh token is missing or past
        /// refreshTokenExpiresAt, it opens the login window, raising windowChange Open and Close
        /// around it, and exchanges the returned code; otherwise it sends a refresh_token grant.
        /// force is only passed on to the login URL.
        /// </summary>
        private String GetToken(bool force = false)

        {
            String authCode = string.Empty;

            try
            {
                if (String.IsNullOrEmpty(RefreshToken) || DateTime.Now > refreshTokenExpiresAt)
                {
                    WindowEventArgs windowArgsOpen = new WindowEventArgs()
                    {
                        windowChange = WindowChange.Open
                    };
                    windowChange?.Invoke(windowArgsOpen);

                    authCode = GetOAuthCodeNative(force);

                    WindowEventArgs windowArgsClose = new WindowEventArgs()
                    {
                        windowChange = WindowChange.Close
                    };
                    windowChange?.Invoke(windowArgsClose);
                }


                // TokenURI receives a POST carrying client_id, scope and redirect_uri plus the
                // grant fields added below.
                RestClient clientTkn = new RestClient(TokenURI);
                RestRequest requestTkn = new RestRequest();
                requestTkn.Method = Method.POST;
                requestTkn.AddParameter("client_id", ClientId);
                // Outlook requests leave out client_secret, while every other type sends it.
                if (this.EmailType != EmailType.Outlook)
                {
                    requestTkn.AddParameter("client_secret", ClientSecret);
                }
                requestTkn.AddParameter("scope", Scopes);
                requestTkn.AddParameter("redirect_uri", RedirectURI);
                requestTkn.AddParameter("Content-Type", "application/json");

                if (!string.IsNullOrEmpty(authCode))
                {
                    requestTkn.AddParameter("code", authCode);
                    requestTkn.AddParameter("grant_type", "authorization_code");
                }
                else
                {
                    requestTkn.AddParameter("refresh_token", RefreshToken);
                    requestTkn.AddParameter("grant_type", "refresh_token");
                }

                IRestResponse response = clientTkn.Execute(requestTkn);

                // Example: expires_in 3600 read at 10:00 sets accessTokenExpiresAt to 11:00. A
                // response without refresh_token keeps the previous RefreshToken.
                if (response.StatusCode == HttpStatusCode.OK || response.StatusCode == HttpStatusCode.Accepted)
                {
                    DateTime now = DateTime.Now;
                    JObject tokenData = JObject.Parse(response.Content);

                    // Accessing the access token
                    var accessTokenValue = (JValue)tokenData["access_token"];

                    // Accessing the expired data of the access token
                    var accessExpiresInValue = (JValue)tokenData["expires_in"];

                    // Accessing the refresh token
                    var refreshTokenValue = (JValue)tokenData["refresh_token"];

                    AccessToken = accessTokenValue.Value.ToString();
                    if ((refreshTokenValue != null))
                    {
                        RefreshToken = refreshTokenValue.Value.ToString();
                    }
                    int expireIn = Convert.ToInt32(accessExpiresInValue.Value);
                    accessTokenExpiresAt = now.AddSeconds(expireIn);
                    // The refresh-token lifetime comes from refresh_token_expires_in when present;
                    // otherwise it is taken as five years for Gmail and 90 days for other types,
                    // all counted from the same now as the access token.
                    if (tokenData["refresh_token_expires_in"] != null)
                    {
                        var refreshExpiresInValue = (JValue)tokenData["refresh_token_expires_in"];
                        int expirerefreshIn = Convert.ToInt32(refreshExpiresInValue.Value);
                        refreshTokenExpiresAt = now.AddSeconds(expirerefreshIn);

                    }
                    else if (this.EmailType == EmailType.Gmail)
                    {
                        refreshTokenExpiresAt = now.AddYears(5);
                    }
                    else
                    {
                        refreshTokenExpiresAt = now.AddDays(90);
                    }
                    // The new token is checked with the provider before NewToken publishes it; a
                    // rejected token or a mismatched account throws instead.
                    if (ValidateToken())
                    {
                        TokenEventArgs tokenEventArgs = new TokenEventArgs()
                        {
                            AccessToken = AccessToken,
                            AccessTokenExpiresAt = accessTokenExpiresAt,
                            RefreshToken = RefreshToken,
                            RefreshTokenExpiresAt = refreshTokenExpiresAt
                        };

                        NewToken?.Invoke(tokenEventArgs);
                        return AccessToken;
                    }
                    else
                    {
                        throw new Exception(LanguageResources.TRY_AGAIN_INITSESSION);
                    }


                }
                else if (response.StatusCode == HttpStatusCode.BadRequest && response.Content.Contains("unauthorized_client"))
                {
                    throw new Exception(Properties.LanguageResources.UPDATE_EMAIL_PROVIDER);
                }
                else
                {

                    throw new Exception(Properties.LanguageResources.ERROR_ACCESS_TOKEN + response.Content);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns true only when a non-expired access token is accepted by the provider's
        /// user-info endpoint, Google tokeninfo for Gmail and Microsoft Graph for Outlook. The
        /// response's email, if present, must also equal From ignoring case. Empty or expired
        /// tokens and other EmailTypes return false without a request, and network errors
        /// propagate.
        /// </summary>
        private Boolean ValidateToken()
        {
            RestRequest restRequest;
            IRestResponse httpResult;
            Boolean result = false;

            try
            {
                if (!String.IsNullOrEmpty(accessToken))
                {
                    if (DateTime.Now < accessTokenExpiresAt)
                    {
                        string restClientURI = String.Empty;

                        if (this.EmailType == EmailType.Gmail)
                        {
                            restClientURI = "https://www.googleapis.com/oauth2/v3/tokeninfo";
                        }
                        else if (this.EmailType == EmailType.Outlook)
                        {
                            restClientURI = "https://graph.microsoft.com/oidc/userinfo";
                        }
                        else
                        {
                            // restClientURI is still empty at this point, so this branch always
                            // returns false.
                            if (String.IsNullOrEmpty(restClientURI))
                            {
                                result = false;
                                return result;
                            }
                        }

                        RestClient Tokenclient = new RestClient(restClientURI);
                        {
                            restRequest = new RestRequest();
                            restRequest.Method = Method.GET;
                            restRequest.AddHeader("Content-Type", "application/json");
                            restRequest.AddHeader("Authorization", String.Format("Bearer {0}", accessToken));
                            httpResult = Tokenclient.Execute(restRequest);

                            // Any status other than 200 or 202 marks the token as not valid.
                            if (httpResult.StatusCode != HttpStatusCode.Accepted && httpResult.StatusCode != HttpStatusCode.OK)
                            {

                                result = false;
                            }
                            else
                            {
                                //Check if the email in the response is the same as the one we are trying to send the email from
                                var tokenEmail = (JValue)JObject.Parse(httpResult.Content)["email"];
                                if (tokenEmail != null && !string.IsNullOrEmpty(this.From) && tokenEmail.Value.ToString().ToUpper() != (this.From).ToUpper())
                                {
                                    result = false;
                                }
                                else
                                { 
                                    result = true;
                                }
                            }
                        }

                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// Posts the message to EmailURI with the token as a Bearer header. Outlook gets the
        /// composed string directly as a text/plain body, and other types get it wrapped in a JSON
        /// object under raw.
        /// </summary>
        private HttpStatusCode SendEmailRequest(String sToken, String sMessage)
        {
            HttpStatusCode result;
            try
            {
                // Starting value only: it is overwritten on success, and the failure path throws
                // before returning.
                result = HttpStatusCode.BadRequest;

                RestClient clientOAuth2 = new RestClient(this.EmailURI);
                RestRequest requestGmail = new RestRequest();
                requestGmail.Method = Method.POST;
                requestGmail.AddHeader("Authorization", string.Format("Bearer {0}", sToken));
                string erro;
                if (this.EmailType == EmailType.Outlook)
                {
                    requestGmail.AddHeader("Content-Type", "text/plain;");
                    requestGmail.AddParameter("text/plain", sMessage, ParameterType.RequestBody);
                }
                else
                {

                    requestGmail.AddHeader("Content-Type", "application/json");
                    string messageObject = "{ 'raw': '" + sMessage + "'}";
                    requestGmail.AddParameter("application/json", messageObject, ParameterType.RequestBody);

                }
                IRestResponse httpResult = clientOAuth2.Execute(requestGmail);

                if (httpResult.StatusCode != HttpStatusCode.Accepted && httpResult.StatusCode != HttpStatusCode.OK)
                {
                    // A failed response is read as JSON with an error object holding code and
                    // message. ErrorSendAsDenied and 403 map to localized texts, and any other
                    // code throws the provider's own message.
                    JObject erroObject = JObject.Parse(httpResult.Content.ToString());
                    if (erroObject["error"]["code"].ToString().Equals("ErrorSendAsDenied"))
                    {

                        erro = LanguageResources.ERROR_SEND_DENIED;


                    }
                    else if (erroObject["error"]["code"].ToString().Equals("403"))
                    {

                        erro = LanguageResources.ERROR_SEND_NOT_AUTHORIZED;

                    }
                    else
                        erro = erroObject["error"]["message"].ToString();
                    throw new Exception(erro);
                }

                result = httpResult.StatusCode;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// This method handles the OAUTH authentication using an embedded browser.
        /// The "Sage.Core.Browser.dll" handles the closing of the browser if the user tries to close it or the process takes too long.
        /// Potential error issues should be addressed in the "Sage.Core.Browser" project.
        /// Every time the user tries to close or the timeout is reached, the execution is aborted and a new exception is handled by the "SendOAuth".
        /// The parameter "loginhint" set to the "from" prevents the user from having to pick an account from the list.
        /// </summary>
        private String GetOAuthCodeNative(bool force = false)
        {
            try
            {
                string url = string.Format("{0}?response_type=code&scope={1}&redirect_uri={2}&client_id={3}&login_hint={4}",
                    AuthURI, Scopes, Uri.EscapeDataString(RedirectURI), ClientId, this.From);

                if (force)
                {
                    url += "&prompt=login";
                }


                // ShowDialog blocks until the window closes; afterwards UrlQuery is parsed as the
                // redirect's query string, and error or code is taken from it.
                SageBrowser testBrowser = new SageBrowser();
                testBrowser.InitalizeLanguage(this._language);
                testBrowser.SetURL(url);
                testBrowser.ShowDialog();

                NameValueCollection qscoll = HttpUtility.ParseQueryString(testBrowser.UrlQuery);

                // A provider error, a missing code and a null code each raise a localized
                // exception, so the value returned is never null.
                if (qscoll.Get("error") != null)
                {
                    throw new Exception(string.Format(Properties.LanguageResources.ERROR_AUTHCODE, qscoll.Get("error")));
                }

                if (qscoll.Get("code") == null)
                {
                    throw new Exception(Properties.LanguageResources.AUTHCODE_EMPTY);
                }

                String resp = qscoll.Get("code");
                if (resp != null)
                    return (resp);
                else
                {
                    throw new Exception(Properties.LanguageResources.AUTHCODE_EMPTY);


                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Older flow that listens on RedirectURI with HttpListener and opens the authorization URL
        /// in the default browser through Process.Start. It then waits for the redirect, answers it
        /// with a short page, and reads error or code from the request query.
        /// </summary>
        [Obsolete("This method is deprecated. Use the new GetOAuthCodeNative method instead.")]
        private String GetOAuthCode()
        {
            try
            {
                HttpListener httpListener = new HttpListener();
                // HttpListener prefixes must end with a slash, so RedirectURI needs that form for
                // Start to succeed.
                httpListener.Prefixes.Add(RedirectURI);
                httpListener.Start();

                Process.Start(String.Format("{0}?response_type=code&scope={1}&redirect_uri={2}&client_id={3}",
                    AuthURI, Scopes, Uri.EscapeDataString(RedirectURI), ClientId));

                // GetContext blocks until one request reaches the listener.
                HttpListenerContext context = httpListener.GetContext();

                HttpListenerResponse httpListenerResponse = context.Response;
                string responseString = String.Format("<html><head></head><body>Please return to the app and close current window.</body></html>");
                byte[] buffer = System.Text.Encoding.UTF8.GetBytes(responseString);
                httpListenerResponse.ContentLength64 = buffer.Length;
                System.IO.Stream output = httpListenerResponse.OutputStream;
                output.Write(buffer, 0, buffer.Length);
                output.Close();
                httpListener.Stop();

                if (context.Request.QueryString.Get("error") != null)
                {
                    throw new Exception(String.Format("OAuth authorization error: {0}.", context.Request.QueryString.Get("error")));
                }

                if (context.Request.QueryString.Get("code") == null)
                {
                    throw new Exception("Malformed authorization response. " + context.Request.QueryString?.ToString());
                }

                String resp = context.Request.QueryString.Get("code");
                if (resp != null)
                    return (resp);
                else
                    throw new Exception("Error with AuthCode!!");

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Binding to port 0 lets the operating system choose a free loopback port, which is read
        /// back before the listener is released.
        /// </summary>
        private int GetRandomUnusedPort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        #endregion
        #region "Helpers"
        /// <summary>
        /// Prepares an HTML MailMessage for sending. Local image files and data-URI images in img
        /// tags become cid: references, and the matching files or decoded bytes become
        /// LinkedResources of a new text/html alternate view. LoadHtmlResources is the entry point
        /// and runs the two rewrites in order before building the view.
        /// </summary>
        internal class HtmlResourceHandler
        {
            private MailMessage message;
            private Dictionary<String, String> files;
            private List<LinkedResource> resourceCollection = new List<LinkedResource>();
            private string workingFolder;
            private string B64ImagesTempFolder = Path.GetTempPath() + "SageEmailB64\\";

            public HtmlResourceHandler(MailMessage m, string WorkingFolder)
            {
                this.message = m;
                // Keys are image paths, compared case-insensitively, and values are content ids,
                // so a file referenced twice shares one resource.
                this.files = new Dictionary<string, string>(StringComparer.CurrentCultureIgnoreCase);
                this.workingFolder = WorkingFolder;
            }

            public void LoadHtmlResources()
            {
                // Any failure is swallowed, which leaves the body as far as it was rewritten and
                // may leave the view or some resources missing.
                try
                {
                    // The filename group takes the leading run of letters, digits, slashes,
                    // backslashes, dots, colons and spaces in the src value, so for a data URI it
                    // captures only the part before the semicolon, such as data:image/png.
                    Regex imageUrl = new Regex(@"<img[^>]*(?:src)\s*=\s*""(?<filename>[a-z0-9\\/.: ]+)[^>]*>", RegexOptions.IgnoreCase);
                    MatchEvaluator match = new MatchEvaluator(this.ReplaceImageSource);
                    this.message.Body = imageUrl.Replace(this.message.Body, match);
                    // Base64 images are handled after local files have been replaced, and the
                    // fully rewritten body then becomes the view's content.
                    this.message.Body = LinkBase64Images(this.message.Body);

                    AlternateView view = System.Net.Mail.AlternateView.CreateAlternateViewFromString(this.message.Body, null, "text/html");
                    this.message.AlternateViews.Add(view);

                    foreach (LinkedResource resource in this.resourceCollection)
                    {
                        view.LinkedResources.Add(resource);
                    }

                    // The MIME type comes from the extension, so C:\mail\logo.png registered first
                    // is attached as image/png with content id image1.
                    foreach (string path in this.files.Keys)
                    {
                        string type = string.Format("image/{0}", Path.GetExtension(path).Replace(".", string.Empty));
                        LinkedResource resource = new LinkedResource(path, type);
                        resource.ContentId = this.files[path];
                        view.LinkedResources.Add(resource);
                    }
                }
                catch (Exception)
                {

                }


            }

            /// <summary>
            /// Chooses the replacement for one img tag. http and https sources stay as they are,
            /// and known or existing local files get a cid: id. data: sources are left for
            /// LinkBase64Images, and anything else returns an empty string, which removes the whole
            /// tag. Example: the first new file becomes cid:image1 and the second cid:image2.
            /// </summary>
            private string ReplaceImageSource(Match m)
            {
                if (Uri.TryCreate(m.Groups["filename"].Value, UriKind.Absolute, out Uri remote) && (remote.Scheme == Uri.UriSchemeHttp || remote.Scheme == Uri.UriSchemeHttps))
                {
                    return m.Value;
                }
                var filename = GetImagePath(m.Groups["filename"].Value);
                if (!string.IsNullOrEmpty(filename))
                {
                    if (this.files.ContainsKey(filename))
                    {
                        return BuildTag(m, this.files[filename]);
                    }
                    else if (File.Exists(filename))
                    {
                        string id = string.Format("image{0}", this.files.Count + 1);
                        this.files.Add(filename, id);
                        return BuildTag(m, id);
                    }
                    else if (filename.StartsWith("data:"))
                    {
                        return m.Value;
                    }
                }

                return string.Empty;
            }

            /// <summary>
            /// Replaces only the captured source text inside the tag, so the other attributes are
            /// kept.
            /// </summary>
            private string BuildTag(System.Text.RegularExpressions.Match m, string imageId)
            {
                return m.Value.Replace(m.Groups["filename"].Value, string.Format("cid:{0}", imageId));
            }

            /// <summary>
            /// A bare file name with no directory is resolved against workingFolder, and a path
            /// with a directory is returned as given. A path that GetDirectoryName rejects, or a
            /// null workingFolder, yields an empty string.
            /// </summary>
            private string GetImagePath(string imgTag)
            {
                try
                {
                    if (Path.GetDirectoryName(imgTag) == "")
                        imgTag = Path.Combine(this.workingFolder, imgTag);

                    return imgTag;
                }
                catch (Exception)
                {
                    return "";
                }
            }

            /// <summary>
            /// Scans every img tag and numbers them in order, so N counts all images, not just
            /// base64 ones. Example: &lt;img src="data:image/png;base64,&lt;data&gt;" alt="x"&gt;
            /// as the second tag captures everything from data: up to the closing &gt; and becomes
            /// &lt;img src="cid:base2"&gt;, which is why the cid carries a closing quote.
            /// </summary>
            private string LinkBase64Images(string content)
            {
                int i = 0;

                foreach (Match m in Regex.Matches(content, @"<img[^>]*(?:src)\s*=\s*""(?<value>.*?)>"))
                {
                    i++;
                    string base64data = m.Groups["value"].Value;

                    var imageType = Regex.Match(base64data, @":(?<type>.*?);base64,").Groups["type"].Value;
                    var base64 = Regex.Match(base64data, @"base64,(?<base64>.*?)""").Groups["base64"].Value;


                    // Tags that are not base64 data URIs lack a type or a payload and are skipped.
                    if (!string.IsNullOrEmpty(imageType) && !string.IsNullOrEmpty(base64))
                    {
                        string cidname = "base" + i.ToString();
                        string cid = "cid:" + cidname + "\"";

                        content = content.Replace(base64data, cid);

                        // The image is written as baseN.png in the shared temp folder and attached
                        // as image/png; if writing fails, a MemoryStream over the decoded bytes is
                        // attached instead.
                        string filePath = B64ImagesTempFolder + cidname + ".png";

                        LinkedResource linkedResource;

                        if (Base64ToImageFile(base64, filePath))
                        {
                            linkedResource = new LinkedResource(filePath, ("image/" + "png"))
                            {
                                ContentId = cidname
                            };
                        }
                        else
                        {
                            linkedResource = new LinkedResource(Base64ToImageStream(base64))
                            {
                                ContentId = cidname
                            };
                        }
                        resourceCollection.Add(linkedResource);

                    }
                }
                return content;

            }

            private static System.IO.Stream Base64ToImageStream(string base64String)
            {
                Byte[] bytes = Convert.FromBase64String(base64String);
                return new MemoryStream(bytes, 0, bytes.Length);
            }

            /// <summary>
            /// Returns false instead of throwing on bad base64 or an IO error, and creates the
            /// folder first when it is missing.
            /// </summary>
            private static bool Base64ToImageFile(string base64String, string FilePath)
            {
                try
                {
                    Byte[] bytes = Convert.FromBase64String(base64String);
                    if (!Directory.Exists(Path.GetDirectoryName(FilePath)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                    }
                    File.WriteAllBytes(FilePath, bytes);
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        #endregion

    }

}

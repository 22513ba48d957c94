/*
 * Validates e-mail addresses and turns System.Net.Mail messages into payloads for sending.
 * ValidateEmail splits a semicolon-separated list and checks each entry with BaseValidateEmail,
 * stopping at the first entry that is not Valid. ComposeEmail maps subject, body, To/Cc/Bcc and
 * attachments onto private JSON shape classes and serializes them with Json.NET, reading each
 * attachment stream through ReadFully. ComposeMIMEEmail instead lets MimeKit build a MIME message
 * and returns it Base64-encoded. The helper holds no state between calls.
 */
namespace Sage.Core.Email
{
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net.Mail;
    using System.Runtime.InteropServices;
    using System.Text.RegularExpressions;
    using MimeKit;
    using System.Text;

    /// <summary> Mail helper. </summary>

    [ProgId("Sage.Core.Email.MailHelper")]
    [ClassInterface(ClassInterfaceType.None)]
    public class MailHelper : IMailHelper
    {
        #region Classes JSON

        // útil para converter de 

        // SMTP -> json REST API microsoft graph com base em user (disponível em https://learn.microsoft.com/en-us/graph/api/user-sendmail?view=graph-rest-1.0&tabs=http)

        /*
                "json": {
                    "message": {
                        "subject": "Meet for lunch?",
                        "body": {
                          "contentType": "Text",
                          "content": "The new cafeteria is open."
                        },
                        "toRecipients": [
                          {
                            "emailAddress": {
                              "address": "fannyd@contoso.onmicrosoft.com"
                            }
                          }
                        ],
                        "ccRecipients": [
                          {
                            "emailAddress": {
                              "address": "danas@contoso.onmicrosoft.com"
                            }
                          }
                        ]
                      }
                }
         */

        private class Rootobject
        {
            /// <summary>
            /// The single top-level "message" key that wraps the whole serialized mail.
            /// </summary>
            public Message message { get; set; }
        }

        /// <summary>
        /// Property names are lower camel case because Json.NET writes them unchanged as JSON keys,
        /// so renaming one changes the produced payload.
        /// </summary>
        private class Message
        {
            public string subject { get; set; }
            public Body body { get; set; }
            public List<Torecipient> toRecipients { get; set; }
            public List<Ccrecipient> ccRecipients { get; set; }
            public List<Bccrecipient> bccRecipients { get; set; }
            /// <summary>
            /// ComposeEmail always assigns this list, possibly empty, so it serializes as [] rather
            /// than null.
            /// </summary>
            public List<FileAttachment> attachments { get; set; }
        }

        private class Body
        {
            public string contentType { get; set; }
            public string content { get; set; }
        }

        /// <summary>
        /// The three recipient classes share one shape, and each serializes as an object holding a
        /// single emailAddress.
        /// </summary>
        private class Torecipient
        {
            public Emailaddress emailAddress { get; set; }
        }

        private class Ccrecipient
        {
            public Emailaddress emailAddress { get; set; }
        }

        private class Bccrecipient
        {
            public Emailaddress emailAddress { get; set; }
        }

        private class Emailaddress
        {
            public string address { get; set; }
        }

        private class ItemBody
        {
            public string ContentType { get; set; }
            public string Content { get; set; }
        }

        // Classes for attachments:
        private class FileAttachment 
        {
            [JsonProperty("@odata.type")]
            public string oDataType { get; set; }
            /// <summary>
            /// Json.NET writes a byte array as a Base64 string, so attachment content is encoded
            /// with no extra code.
            /// </summary>
            public byte[] contentBytes { get; set; }
            public string name { get; set; }
        }

        #endregion Classes JSON

        #region Métodos Públicos
        public EmailValidationResult ValidateEmail(string email)
        {
            EmailValidationResult result = EmailValidationResult.NotTested;
            
            if (!string.IsNullOrEmpty(email))
            {
                // RemoveEmptyEntries drops the gaps in ";;" but keeps entries made only of spaces,
                // which the next check filters.
                string[] Emails = email.Split(new Char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                foreach (var item in Emails)
                {
                    if (!string.IsNullOrWhiteSpace(item.Trim()))
                    {
                        result = BaseValidateEmail(item.Trim());
                        if (result != EmailValidationResult.Valid)
                        {
                            // Later entries are never checked once one entry fails, so only the
                            // first failure is reported.
                            break;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns NotTested only for null or empty input, and otherwise Valid or NotValid from the
        /// pattern below.
        /// </summary>
        private EmailValidationResult BaseValidateEmail(string email)
        {
            EmailValidationResult result = EmailValidationResult.NotTested;
            if (!string.IsNullOrEmpty(email))
            {
                Regex validateEmailRegex = new Regex(@"^([A-Z0-9_%+-]+(?:\.[A-Z0-9_%+-]+)*\.?)@((?:[A-Z0-9-]+\.)+[A-Z]{2,})$", RegexOptions.IgnoreCase);
                Match emailMatch = validateEmailRegex.Match(email);

                if (emailMatch.Success)
                {
                    // Groups.Count is fixed by the pattern: group 0 plus the local-part and domain
                    // groups make 3 on any match.
                    if (emailMatch.Groups.Count > 2)
                    {
                        result = EmailValidationResult.Valid;
                    }
                    else
                    {
                        result = EmailValidationResult.NotValid;
                    }
                }
                else
                {
                    result = EmailValidationResult.NotValid;
                }
            }
            return result;
        }

        /// <summary>
        /// utilizado para fazer a conversão de MailMessage para JSON rest api
        /// </summary>
        /// <param name="message">mensagem a converter</param>
        /// <returns></returns>
        public string ComposeEmail(System.Net.Mail.MailMessage message)
        {
            try
            {
                Rootobject jsonMessage = new Rootobject();

                jsonMessage.message = new Message();
                jsonMessage.message.subject = message.Subject;
                jsonMessage.message.body = new Body();
                // message.Body is copied as-is under the fixed "Text" type, and no other body view
                // of the MailMessage is read.
                jsonMessage.message.body.contentType = "Text";
                jsonMessage.message.body.content = message.Body;
                // Each recipient list is created before its null check, so a missing collection
                // still serializes as an empty array.
                jsonMessage.message.toRecipients = new List<Torecipient>();
                
                if (message.To != null)
                {
                    foreach (MailAddress item in message.To)
                    {
                        // Only the bare address is copied, and any display name on the MailAddress
                        // is left out of the JSON.
                        jsonMessage.message.toRecipients.Add(new Torecipient { emailAddress = new Emailaddress { address = item.Address } });
                    }
                }

                jsonMessage.message.ccRecipients = new List<Ccrecipient>();

                if (message.CC != null)
                {
                    foreach (MailAddress item in message.CC)
                    {
                        jsonMessage.message.ccRecipients.Add(new Ccrecipient { emailAddress = new Emailaddress { address = item.Address } });
                    }
                }

                jsonMessage.message.bccRecipients = new List<Bccrecipient>();

                if (message.Bcc != null)
                {
                    foreach (MailAddress item in message.Bcc)
                    {
                        jsonMessage.message.bccRecipients.Add(new Bccrecipient { emailAddress = new Emailaddress { address = item.Address } });
                    }
                }

                // Attachments:
                jsonMessage.message.attachments = new List<FileAttachment>();
                if (message.Attachments != null && message.Attachments.Count > 0)
                {
                    foreach (Attachment item in message.Attachments)
                    {
                        // ReadFully copies from the stream's current position to its end, so bytes
                        // already consumed from ContentStream are not included.
                        byte[] attachmentBytes = ReadFully(item.ContentStream);
                        string attachmentName = item.Name;

                        // The "#microsoft.graph.fileAttachment" type tags each entry as a file
                        // attachment, with the attachment's Name as its file name.
                        jsonMessage.message.attachments.Add(new FileAttachment { oDataType = "#microsoft.graph.fileAttachment", contentBytes = attachmentBytes, name = attachmentName });
                    }
                }

                // Default Json.NET settings write every property, including a null subject or body
                // as null, with no indentation.
                return JsonConvert.SerializeObject(jsonMessage);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// utilizado para fazer a conversão de MailMessage para MIME com codificação base64
        /// </summary>
        /// <param name="message">mensagem a converter</param>
        /// <returns></returns>
        public string ComposeMIMEEmail(System.Net.Mail.MailMessage message)
        {
            try
            {
                // MimeKit builds headers, body parts and attachments from the MailMessage in one
                // step.
                MimeMessage mimeMessage = MimeKit.MimeMessage.CreateFromMailMessage(message);
                

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    mimeMessage.WriteTo(memoryStream);
                    // The whole message is written to memory first. ToArray yields its bytes,
                    // which are encoded in standard Base64 with '+', '/' and '=' padding, not the
                    // URL-safe alphabet.
                    return Convert.ToBase64String(memoryStream.ToArray());
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #endregion Métodos Públicos

        #region Métodos Privados


        /// <summary>
        /// Método utilizado para converter a codificação da mensagem em base64
        /// </summary>
        /// <param name="input">Texto em codificação diferente ao base64</param>
        /// <returns></returns>
        private string Base64UrlEncode(string input)
        {
            byte[] inputBytes = System.Text.Encoding.UTF8.GetBytes(input);
            // Converts standard Base64 to the URL-safe form: '+' becomes '-', '/' becomes '_', and
            // padding is removed. Example: "a" encodes to "YQ==", which becomes "YQ".
            return Convert.ToBase64String(inputBytes).Replace("+", "-").Replace("/", "_").Replace("=", "");
        }

        private static byte[] ReadFully(Stream input)
        {
            // The 16 KB buffer only sets the chunk size per read; the result holds the whole
            // remaining stream whatever its length.
            byte[] buffer = new byte[16 * 1024];
            using (MemoryStream ms = new MemoryStream())
            {
                int read;
                // Read returns 0 only at end of stream, and each partial read is written by its
                // actual count, so short reads lose nothing.
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }
                return ms.ToArray();
            }
        }

        #endregion
    }
}

using System;
using System.IO;
using System.Net.Mail;
using System.Text;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using Sage.Core.Email;
using Sage.Core.Email.Model;
using Xunit;

namespace Tests.SageCoreEmail
{
    public class SageCoreEmailTests
    {
        /// <summary>A self-signed test certificate with its private key, as a PKCS#12 file with no password, in Base64.</summary>
        internal const string SageCoreEmailCertificate = "MIIJWQIBAzCCCR8GCSqGSIb3DQEHAaCCCRAEggkMMIIJCDCCA78GCSqGSIb3DQEHBqCCA7AwggOsAgEAMIIDpQYJKoZIhvcNAQcBMBwGCiqGSIb3DQEMAQMwDgQIjiz+BehONaACAggAgIIDeIcWY/d8r+HFTXgUUHnU8gOfM0o3e3jYfiH62dMYtmjnES4fUV0WdFiXUg3w8mtLvKzHnoX/sMi7DivhaOohNF+kgZ4xXnUJDjHk6sWa1jVhC0clGFvdMXnwzuVs2Bzf2wAPmEAOovKU/VNzWsqnk1QXxo+NwUnWHVrykGreIFpum4qyD+Lx1HuyHUqkSrMumyO1k4xx8NAWBgA46aQSq39wXG+M5/H2x3bTVvhvkpHZj5Iw8IWJI+th7zzT1qYtWkm/W5JVGWi9/ZRJcs1/g2iAr0/7Y9VEztroLf6E0WI2S+PcLLzSzcYK9kWm9tzThEjCzZy85NPZ+juU/qjXAsDofXbRYcVdCECXPdxXS41GLOnukt7OUIdsZhZjpPTl/KT3iR96so9fsRkskMiGH6tpTRVknHDOunaRISMV0rqrRtaey0xrHjp/R3amVJS87IVscy2g0IfjDOjYKgKzi9EcD5cKZsrk/T10el5Fj8et6w2iEjTrfAgHHtpFQpZIixCzU8mYhpPbUKY7ZPg3ZUfAWAY/uDuVW7dmS4ul0LImvhdiVuxbw8J8WelqLB7ln9BLV8ajkDkDuwYy4ezZBoX64Hm+jPLs11kVb3/epciuC9iv4AO7ipGMAfQZQC1OtJUJriUNAHpmCr7VQERj9cpjlwUXMvT59qQYmqGYZBUTfhtgbgrw6ASUFe/m3WwFFk2HUyM3LvSgrzktbekAv59aWc8j0W0yJFVEU5qJwydc40Nyr5vpJHXbwmxQS8MSusaNzFssXJQw8zKJ2waOc8vAGt4vw7UsFDTfHQovIR6IP37fg8FSfkaK/PmwS7CVhLpJnHGcHT/lSZqwa5/Qgq7YQuptVXIVWOk9QJFFP2saranHx4AAn4YfC0Q7RdobxzayWa430agbFnMqcXfASW/TZDMF+0A6TA/LP65YFCiRP3v3vXqALjA9dh/xjWgLgwlCeGcC+gYyHSl9goSyG9aESf+6ta95dG8PB42pRSOdP/jjxDPKhXNdwkbGB+oA7NLiSKFAMd/E8OpmfMkJeMdp6jDKY4f/eGrFsWCLO/Y+ED+YDlqoJfE+hajLi0jIh95gTW5oMpdX8/uZcolnQFXXW2L729L7nNUFjCwy+r6XSVDyEZc+MbPzsGvkDfqP3ZoOepf/6dru6QjcNBzKj7WUPdnYWQALODCCBUEGCSqGSIb3DQEHAaCCBTIEggUuMIIFKjCCBSYGCyqGSIb3DQEMCgECoIIE7jCCBOowHAYKKoZIhvcNAQwBAzAOBAikSRjPTbEFvQICCAAEggTIWfHUa4JKQBcpXGpD/67bnOJMlTU6XbPyBj+k0L7Rogbt9NiyKPgG4/WryvgOf+WipsymKEM3HIGnsycUZdsuyMl6jhNj1iQ2/+dp+NKfht4ePfuhxSIfHWJQe0FyRb0Ph8jB/TDT3DqgHJl2GIlTeyKoH6ppAglWETvqB2UgpXmbF6G3KDAnZ2vBMNRMWE/oPze25fZZxS+Dulte0bBhICFy/8vMolJ9dAOeuRQL/dpt+4X2DDqGuGsu1rRo9d1gc0J1cUBVkatQIgiHIRa8T1dzu8rguzBOOvicHzN2OZVolSMWI2Pf7WhRTJI9eDmi88U1LfiJyhqmZLJt8zlrheFtcWhTtkRVx1p/QdcJYExgVE6cwfHX7OAK7z5CPbf3HaCk8koVjn1Rt8l1XEYapzGSRVfT3ihONRtPfmO1OfcgbzgBLVmkLMMBQyz/3Yp1MLvoipSLmZfgRp7WC3qi1hIfnpjiuNH4QN/9fpzc4RelJmHypTGMQdKAXC2pK9cftjNOXN4YgRCjSyjBlGJNTPAXoRGlSnvmrHEpUeF06DHYXBq5IBTwKRdof6mja6e1QHO/r5rm6YLtXO8Pr62wu8JMwFyGQIcJHSezQYo3fJ+gtscYhfgj7HjX4z5NFJSdgP4w2t5UX1L+yWcFvt0KvTKni+FK+JkoADgOD24Bfk+5NCqXKpKO4Olfpv8l4xMEi82c8HHHEADfovxqaky4UFj8bKSOehvIbSHku6REFgyOK71DgM5IDuJwwz+a0ZpfKBCnByyGi6QDI2mDFMFlKeWuvZdlEiBZryfAfoThi8jCV+UmdVGR7W6VPVXqr6im7ntjkOXZ4/W/gxweUCOa5df7Y+lExh5YtnTPmyb0d4puTBGxdbJmYQizCK+GOEckm+cz05hCI4DvwL4eMBL76He8wyxcdBMXzYa8Eb1KHfx7wHqXhpQC4EB8aJqnw0Zj48XaAs/b4tZgNLpOvM2duN/ZVkFTBKfrBdQEQ+XkTNE7mRmrduYJHapRvlx90aHbw00ZZP8XGMcRr3HR4XKCkklsHVbJ5cV/SpJ5M5fJU59qIX11kY6DyoBdtYSyxU1kGw0XPSqEf0lc9W+PNrMdidVoUWnqeqnTL8bPutk+VkLGAgD+Reqpd7Dbh4+CWVxNEmRQRPq/x1YOKpYwW63Rvcl0tZwVoQykVzUbHEgWKQNGFmqnBQTTkjehJPt4DKjWrZIzZpBR57yB/JmBSC9CB7z6wxwsc7RUCgNMX1UClVoTPcBVZJ3J+wm+m0haz2GJlxC+XWGWOA7u4ghTy+h8LkDT3y0nYZ1yNPivQgGNmz8oY0Q5cFx/y9a0LLl1m1+69RktAn249WzjQt+LLH4+ro0q7ZW+FgRqrAWLR5+oMPApHoGWlPHPedpuPRSorYr0up+iRKWtyBUtIV+2ZejO+0KQrXcLpItfkPpd1hqhQdRowdUSGByP6XcNK5jbY105aETuYUJRqLgNJOzBSVzQdGSBK/mlDgWA2bCS+EMKPm/Zy7Lw+TaX5KxmgwNPC4cRD5+YvxDuAP6yTz2I+1eJDYSdm/YIHNDWo+X8lbl94ojtBxZDVSIfD3qBfmMa5sYvC1ikAckOMmivKWOiyiTe3IC/K36qJS5UMSUwIwYJKoZIhvcNAQkVMRYEFA1EY5e7+Hi8tE0LgONGbDQZCdHyMDEwITAJBgUrDgMCGgUABBSSPRWfOVpJzi7XcJYMaUZ/PNSKYAQIjCYpb3haeicCAggA";
        [Fact]
        public void Send_over_SMTP_delivers_the_message_and_raises_SentMessage()
        {
            using (var server = new SageCoreEmailSmtpServer())
            {
                var client = new MailClient();
                client.SetupLanguage("pt-PT");
                client.InitializeServerMessage(new EmailMessageInitParameters { SenderAddress = "sender@example.com", MessageGUID = "guid-1" });
                client.EmailType = EmailType.SMTP;
                client.Host = "127.0.0.1";
                client.Port = server.Port;
                client.From = "sender@example.com";
                client.To.Add("one@example.com");
                client.Cc.Add("two@example.com");
                client.Subject = "Factura 12";
                client.Body = "Segue em anexo.";
                MessageSentEventArgs sent = null;
                client.SentMessage += e => sent = e;

                client.Send();
                server.Dispose();

                Assert.NotNull(sent);
                Assert.True(sent.MessageResult);
                Assert.Equal("guid-1", sent.MessageGUID);
                Assert.Equal("sender@example.com", sent.SenderAddress);
                Assert.Contains("one@example.com", sent.MessageRecipients);
                Assert.Contains("Subject: Factura 12", server.Data);
                Assert.Contains(server.Commands, c => c.StartsWith("RCPT TO:<two@example.com>", StringComparison.OrdinalIgnoreCase));
            }
        }

        [Fact]
        public void Send_without_a_sender_stops_with_the_FROM_EMPTY_text()
        {
            // The program sets its mail provider to Spanish (SendMailOAuth2).
            var client = new MailClient();
            client.SetupLanguage("es-ES");
            client.EmailType = EmailType.SMTP;
            client.To.Add("one@example.com");

            var ex = Assert.Throws<Exception>(() => client.Send());
            Assert.Equal("No se ha indicado la dirección del remitente.", ex.Message);
        }

        [Fact]
        public void Send_over_OAuth_with_a_refused_client_asks_to_update_the_provider()
        {
            using (var tokens = new SageCoreEmailHttpServer((req, body) => Tuple.Create(400, "{\"error\":\"unauthorized_client\"}")))
            {
                var client = new MailClient();
                client.SetupLanguage("es-ES");
                client.EmailType = EmailType.Outlook;
                client.From = "sender@example.com";
                client.To.Add("one@example.com");
                client.ClientId = "client-1";
                client.TokenURI = tokens.Url + "token";
                client.RefreshToken = "refresh-1";
                client.RefreshTokenExpiresAt = DateTime.Now.AddDays(1);

                var ex = Assert.Throws<Exception>(() => client.Send());

                Assert.Equal("El proveedor de correo electrónico no reconoce esta aplicación. Actualice la configuración del proveedor de correo electrónico.", ex.Message);
                string request = Assert.Single(tokens.Requests);
                Assert.Contains("grant_type=refresh_token", request);
                Assert.Contains("refresh_token=refresh-1", request);
                Assert.DoesNotContain("client_secret", request);
            }
        }

        [Fact]
        public void ValidateEmail_checks_every_address_of_the_list()
        {
            var helper = new MailHelper();
            Assert.Equal(EmailValidationResult.Valid, helper.ValidateEmail("a.b@example.com; c@example.pt"));
            Assert.Equal(EmailValidationResult.NotValid, helper.ValidateEmail("a@example.com;not-an-address"));
            Assert.Equal(EmailValidationResult.NotTested, helper.ValidateEmail(""));
        }

        [Fact]
        public void ValidateEmail_answers_at_once_for_a_long_word_without_an_at_sign()
        {
            var validation = System.Threading.Tasks.Task.Run(() => new MailHelper().ValidateEmail("administraciondelaempresadeprueba"));

            Assert.True(validation.Wait(TimeSpan.FromSeconds(10)));
            Assert.Equal(EmailValidationResult.NotValid, validation.Result);
        }

        [Fact]
        public void Send_keeps_an_image_whose_source_is_a_web_address()
        {
            using (var server = new SageCoreEmailSmtpServer())
            {
                var client = new MailClient();
                client.SetupLanguage("pt-PT");
                client.EmailType = EmailType.SMTP;
                client.Host = "127.0.0.1";
                client.Port = server.Port;
                client.From = "sender@example.com";
                client.To.Add("one@example.com");
                client.Subject = "Novidades";
                client.HtmlBody = "<p>Ola</p><img src=\"http://www.example.com/logo.png\">";

                client.Send();
                server.Dispose();

                Assert.Contains("www.example.com/logo.png", server.Data);
            }
        }

        [Fact]
        public void ComposeEmail_writes_the_message_as_the_REST_JSON()
        {
            var message = new MailMessage("from@example.com", "to@example.com", "Assunto", "Texto");
            message.Bcc.Add("hidden@example.com");

            JObject json = JObject.Parse(new MailHelper().ComposeEmail(message));

            Assert.Equal("Assunto", (string)json["message"]["subject"]);
            Assert.Equal("Text", (string)json["message"]["body"]["contentType"]);
            Assert.Equal("to@example.com", (string)json["message"]["toRecipients"][0]["emailAddress"]["address"]);
            Assert.Equal("hidden@example.com", (string)json["message"]["bccRecipients"][0]["emailAddress"]["address"]);
            Assert.Empty((JArray)json["message"]["ccRecipients"]);
        }

        [Fact]
        public void ComposeMIMEEmail_gives_the_message_as_base64_MIME()
        {
            var message = new MailMessage("from@example.com", "to@example.com", "Assunto MIME", "Corpo");

            string mime = Encoding.UTF8.GetString(Convert.FromBase64String(new MailHelper().ComposeMIMEEmail(message)));

            Assert.Contains("Subject: Assunto MIME", mime);
            Assert.Contains("To: to@example.com", mime);
            Assert.Contains("Corpo", mime);
        }

        [Fact]
        public void GetTemplate_loads_a_saved_template()
        {
            string folder = Path.Combine(Path.GetTempPath(), "email-templates-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "boas-vindas.mail");
            File.WriteAllText(file, "{\"name\":\"boas-vindas\",\"subject\":\"Olá [%Nome%]\",\"body\":\"Bem-vindo\"}");

            var templates = new EmailTemplates { FileLayoutPath = folder };
            templates.GetTemplate(file);

            Assert.Equal("boas-vindas", templates.Name);
            Assert.Equal("Olá [%Nome%]", templates.Subject);
            Assert.Equal("Bem-vindo", templates.Body);
            Assert.Equal(0, templates.Error);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void GetCertificate_decrypts_the_certificate_with_its_own_pepper()
        {
            var encryption = new Sage.Core.Encryption.Encryption();
            using (var cloud = new SageCoreEmailHttpServer((req, body) =>
            {
                string pepper = (string)JObject.Parse(body)["Pepper"];
                var answer = new JObject
                {
                    ["CertificateData"] = encryption.EncryptWithPepper("CERT-DATA", pepper),
                    ["CertificateVersion"] = encryption.EncryptWithPepper("7", pepper)
                };
                return Tuple.Create(200, answer.ToString());
            }))
            using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Sage\2070\CRTL"))
            {
                key.SetValue("ModernEmailEndPoint", cloud.Url);
                try
                {
                    var client = new CloudClient();
                    CertificateEventArgs got = null;
                    client.NewCertificate += e => got = e;

                    client.GetCertificate(new Config { LicenseSerialNum = "123", UserID = "u", ProductCode = "p", DatabaseVersion = "1" });

                    Assert.NotNull(got);
                    Assert.Equal("CERT-DATA", got.CertificateData);
                    Assert.Equal("7", got.CertificateVersion);
                    Assert.StartsWith("POST /Callevan/api/Info/GetCertificate", Assert.Single(cloud.Requests));
                }
                finally
                {
                    key.DeleteValue("ModernEmailEndPoint", false);
                }
            }
        }
        [Fact]
        public void UpdateEmailSecrets_sends_the_pepper_and_licence_under_the_certificate_and_decrypts_the_secrets()
        {
            string certificate = SageCoreEmailCertificate;
            var certificates = Sage.Core.Encryption.CertificateEncryption.Create();
            var encryption = new Sage.Core.Encryption.Encryption();
            string licence = null;
            using (var cloud = new SageCoreEmailHttpServer((req, body) =>
            {
                licence = certificates.DecryptWithRawData(req.Headers["LicenseData"], certificate);
                JObject sent = JObject.Parse(body);
                string pepper = certificates.DecryptWithRawData((string)sent["Pepper"], certificate);
                var answer = new JObject
                {
                    ["ClientId"] = encryption.EncryptWithPepper("id-" + (string)sent["EmailProvider"], pepper),
                    ["ClientSecret"] = encryption.EncryptWithPepper("secret-9", pepper)
                };
                return Tuple.Create(200, answer.ToString());
            }))
            using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Sage\2070\CRTL"))
            {
                key.SetValue("ModernEmailEndPoint", cloud.Url);
                try
                {
                    var client = new CloudClient();
                    SecretEventArgs got = null;
                    client.NewSecret += e => got = e;

                    client.UpdateEmailSecrets("Gmail", new Config { LicenseSerialNum = "123", UserID = "u", ProductCode = "p", DatabaseVersion = "1" }, certificate);

                    Assert.NotNull(got);
                    Assert.Equal("id-Gmail", got.ClientId);
                    Assert.Equal("secret-9", got.ClientSecret);
                    Assert.Contains("123;", licence);
                    Assert.StartsWith("POST /Callevan/api/Info/GetEmailInfo", Assert.Single(cloud.Requests));
                }
                finally
                {
                    key.DeleteValue("ModernEmailEndPoint", false);
                }
            }
        }
    }
}

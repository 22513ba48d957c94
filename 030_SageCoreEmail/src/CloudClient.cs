/*
 * Fetches email provider credentials and certificates from a cloud endpoint over REST and hands
 * them to COM clients through the NewSecret and NewCertificate events rather than through return
 * values. The constructor fixes the base URL, preferring a registry override to the built-in
 * resource endpoint, and hooks assembly resolution so assemblies named for encryption can load
 * from the shared Core folder. Each request identifies the caller with the config's string form in
 * a LicenseData header. The two fetch methods also send a freshly generated pepper, and the reply
 * fields they read come back encrypted with it and are decrypted locally with that same value
 * before an event fires.
 */
using RestSharp;
using Sage.Core.Email.Model;
using Sage.Core.Encryption;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;

namespace Sage.Core.Email
{
    /// <summary>
    /// Carries the client id and secret to NewSecret handlers, already decrypted by
    /// UpdateEmailSecrets.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class SecretEventArgs : ISecretsEventArgs
    {
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
    }

    /// <summary>
    /// Carries certificate data and version to NewCertificate handlers, both already decrypted by
    /// GetCertificate.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class CertificateEventArgs : ICertificateEventArgs
    {
        public string CertificateData { get; set; }
        public string CertificateVersion { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ICloudEvents))]
    public class CloudClient : ICloudClient
    {
        /// <summary>
        /// New Secret Event Fired when New Secret has been fetch
        /// </summary>
        public event NewSecretEventHandler NewSecret;

        /// <summary>
        /// New Certificate Event Fired when New Certificate has been fetch
        /// </summary>
        public event NewCertificateEventHandler NewCertificate;

        /// <summary>
        /// Stores the Core path from registry
        /// </summary>
        private string _corePath;

        /// <summary>
        /// Url with the local Cloud endpoint
        /// </summary>
        private string CloudUrl;

        /// <summary>
        /// The endpoint is chosen before CloudUrl is built, and the resolve handler is added only
        /// after _corePath, which it reads, has been set.
        /// </summary>
        public CloudClient()
        {
            // SecurityProtocol is a static setting, so this forces TLS 1.2 for every
            // ServicePointManager connection in the process, not only this client's.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            string endPoint = Properties.Resource.LCEndPoint;
            // An empty result means no registry override, so the resource endpoint stays in place.
            string getDevEndpoint = UseDevEndpoint();
            if (!string.IsNullOrEmpty(getDevEndpoint))
            {
                endPoint = getDevEndpoint;
            }

            // RestClient uses this as the base that each RestRequest resource name, such as
            // GetEmailInfo, is appended to.
            CloudUrl = Path.Combine(endPoint, "Callevan/api/Info/");
            _corePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFilesX86);
            _corePath = Path.Combine(_corePath, @"Sage\2070\Core\");
            // Each constructed client registers another handler on the current AppDomain; it is
            // consulted only when normal assembly probing fails.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
        }

        /// <summary>
        /// Allow us to load Core dll file in program files
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        private System.Reflection.Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            var requestedAssembly = new System.Reflection.AssemblyName(args.Name);
            System.Reflection.Assembly assembly = null;
            string path = null;

            try
            {
                // Only assemblies whose simple name contains ENCRYPTION, in any case, are looked
                // for. Any other name leaves path null, and the method returns null so the runtime
                // reports its usual load failure. A request for Encryption looks for
                // Encryption.dll in the Core folder.
                if (requestedAssembly.Name.ToUpper().Contains("ENCRYPTION"))
                {
                    path += Path.Combine(_corePath, requestedAssembly.Name) + ".dll";
                }

                if (!string.IsNullOrEmpty(path) && File.Exists(path))
                {
                    assembly = System.Reflection.Assembly.LoadFrom(path);
                }
            }
            catch
            {
                // Any error while probing or loading yields null instead of an exception thrown
                // from inside the resolve event.
                assembly = null;
            }

            return assembly;
        }

        /// <summary>
        /// The certificate text is used to encrypt both the pepper and the license string before
        /// sending, while the reply is decrypted with the unencrypted pepper kept in key.
        /// </summary>
        public void UpdateEmailSecrets(string EmailProvider, Sage.Core.Email.Model.Config config, string certificate)
        {
            string key = string.Empty;
            string pepperKey = string.Empty;
            string clientId = string.Empty;
            string clientSecret = string.Empty;
            string licenseInfo = string.Empty;

            var client = new RestClient(CloudUrl);

            // A new pepper is made for each call, and it must stay in key until the reply is
            // decrypted, since nothing else keeps it.
            key = GetPepper();
            pepperKey = CertificateEncryption.Create().EncryptWithRawData(key, certificate);

            // Tell cloud who we are;
            licenseInfo = config.ToString();
            licenseInfo = CertificateEncryption.Create().EncryptWithRawData(licenseInfo, certificate);

            RestRequest request = new RestRequest("GetEmailInfo", Method.POST);
            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("LicenseData", licenseInfo);
            request.AddHeader("Accept", "*/*");
            request.RequestFormat = DataFormat.Json;
            // AddBody serialises the dictionary as JSON because RequestFormat was set to Json on
            // the line before.
            request.AddBody(new Dictionary<string, object>() { { "EmailProvider", EmailProvider }, { "Pepper", pepperKey } });

            IRestResponse response = client.Execute(request);

            // On a null or non-OK response the method just returns without raising NewSecret; it
            // reports no error itself.
            if (response != null &&
                response.StatusCode == HttpStatusCode.OK)
            {
                clientId = GetContent("ClientId", response);
                clientSecret = GetContent("ClientSecret", response);

                Sage.Core.Encryption.Encryption encryptor = new Sage.Core.Encryption.Encryption();

                //decrypt data
                clientId = encryptor.DecryptWithPepper(clientId, key);
                clientSecret = encryptor.DecryptWithPepper(clientSecret, key);

                SecretEventArgs args = new SecretEventArgs()
                {
                    ClientId = clientId,
                    ClientSecret = clientSecret
                };

                // Handlers run synchronously on this thread; with no subscriber the fetched
                // credentials are dropped.
                NewSecret?.Invoke(args);
            }
        }

        //Return certificate version
        public string GetCertificateVersion(Sage.Core.Email.Model.Config config)
        {
            string certificateVersion = string.Empty;
            string licenseInfo = string.Empty;

            var client = new RestClient(CloudUrl);

            // Tell cloud who we are;
            licenseInfo = config.ToString();

            RestRequest request = new RestRequest("GetCertificateVersion", Method.GET);
            request.AddHeader("Content-Type", "application/json");
            // Unlike the other two requests, the license string goes out as plain config text and
            // no pepper is sent, so the version reply is read as plain text.
            request.AddHeader("LicenseData", licenseInfo);
            request.AddHeader("Accept", "*/*");
            request.RequestFormat = DataFormat.Json;

            IRestResponse response = client.Execute(request);

            if (response == null || response.StatusCode != HttpStatusCode.OK)
            {
                // "-1" marks a null or non-OK response; otherwise the CertificateVersion field is
                // returned as text.
                certificateVersion = "-1";
            }
            else
            {
                certificateVersion = GetContent("CertificateVersion", response);
            }                   

            return certificateVersion;
        }

        /// <summary>
        /// This method takes no certificate, so the pepper goes in the body as generated rather
        /// than encrypted. The server's CertificateData and CertificateVersion come back encrypted
        /// with it and are decrypted here.
        /// </summary>
        public void GetCertificate(Sage.Core.Email.Model.Config config)
        {
            string key = string.Empty;
            string certificateData = string.Empty;
            string certificateVersion = string.Empty;
            string licenseInfo = string.Empty;
            Sage.Core.Encryption.Encryption encryptor = new Sage.Core.Encryption.Encryption();

            var client = new RestClient(CloudUrl);

            key = GetPepper();

            // Tell cloud who we are;
            licenseInfo = config.ToString();

            RestRequest request = new RestRequest("GetCertificate", Method.POST);
            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("LicenseData", licenseInfo);
            request.AddHeader("Accept", "*/*");
            request.RequestFormat = DataFormat.Json;
            request.AddBody(new Dictionary<string, object>() { { "Pepper", key } });

            IRestResponse response = client.Execute(request);

            if (response != null &&
                response.StatusCode == HttpStatusCode.OK)
            {
                certificateData = GetContent("CertificateData", response);
                certificateVersion = GetContent("CertificateVersion", response);

                //decrypt data
                certificateData = encryptor.DecryptWithPepper(certificateData, key);
                // Here the version arrives pepper-encrypted, whereas GetCertificateVersion
                // receives it as plain text.
                certificateVersion = encryptor.DecryptWithPepper(certificateVersion, key);

                CertificateEventArgs args = new CertificateEventArgs()
                {
                    CertificateData = certificateData,
                    CertificateVersion = certificateVersion
                };

                // Handlers run synchronously; nothing fires on a null or non-OK response.
                NewCertificate?.Invoke(args);
            }
        }

        /// <summary>
        /// Creates a random string key
        /// </summary>
        /// <returns></returns>
        private string GetPepper()
        {
            Sage.Core.Encryption.Encryption randomKey = new Sage.Core.Encryption.Encryption();
            // A fresh key is built on each call, so every request gets its own pepper.
            return randomKey.GenerateStringNewKey();
        }

        /// <summary>
        /// The whole body is parsed again on each call, so reading two fields parses it twice. A
        /// failed response yields an empty string. A body without the named field throws, because
        /// indexing a JObject with a missing key gives null.
        /// </summary>
        private string GetContent(string parameter, IRestResponse response)
        {
            string elementContent = string.Empty;

            if (response != null &&
                response.StatusCode == HttpStatusCode.OK)
            {
                var content = Newtonsoft.Json.JsonConvert.DeserializeObject<Newtonsoft.Json.Linq.JToken>(response.Content);
                elementContent = content[parameter].ToString();
            }

            return elementContent;
        }

        /// <summary>
        /// Get the url for the endpoint if using dev
        /// </summary>
        /// <returns></returns>
        private string UseDevEndpoint()
        {
            string endPoint = string.Empty;

            // This reads HKLM, so the override applies to every user on the machine; a missing key
            // or value leaves the result empty.
            using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Sage\2070\CRTL"))
            {
                if (key != null)
                {
                    var value = key.GetValue("ModernEmailEndPoint");
                    if (value != null)
                    {
                        endPoint = value.ToString();
                    }
                }
            }

            return endPoint;
        }
    }
}

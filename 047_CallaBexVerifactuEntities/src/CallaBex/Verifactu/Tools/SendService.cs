using System;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace CallaBex.Verifactu.Tools
{
    /// <summary>
    /// Posts a SOAP file to the agency's host, authenticated by the certificate, and keeps the
    /// reply in MsgResponse; a failed post leaves Error set.
    /// </summary>
    public static class SendService
    {
        public static ErrorInfo Error { get; private set; }
        public static string MsgResponse { get; private set; }

        public static bool Send(X509Certificate2 certificate, string xmlFact, string host)
        {
            Error = null;
            MsgResponse = null;
            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(host);
                if (certificate != null)
                    request.ClientCertificates.Add(certificate);
                request.Method = "POST";
                request.ContentType = "text/xml;charset=UTF-8";

                byte[] bytes = Encoding.UTF8.GetBytes(File.ReadAllText(xmlFact));
                request.ContentLength = bytes.Length;
                using (Stream stream = request.GetRequestStream())
                    stream.Write(bytes, 0, bytes.Length);

                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                    MsgResponse = reader.ReadToEnd();
                return true;
            }
            catch (WebException ex)
            {
                string body = "";
                if (ex.Response != null)
                {
                    using (StreamReader reader = new StreamReader(ex.Response.GetResponseStream()))
                        body = reader.ReadToEnd();
                }
                Error = ErrorManagement.ErrorDeEnvio("Error en el envío a " + host + Environment.NewLine + ex.Message + Environment.NewLine + body);
            }
            catch (Exception ex)
            {
                Error = ErrorManagement.ErrorDeEnvio("Error en el envío a " + host, ex);
            }
            return false;
        }
    }
}

/*
 * Posts an already written XML invoice file to a web endpoint with a client certificate, saves the
 * server's reply in a "respuesta" folder beside the file and reports the outcome. Send returns
 * true when the request succeeded and the reply holds no rejected validation. The reply text and
 * an error string beginning 8ENV or 9001 are left in static fields, read through MsgAnswerRequest
 * and MsgError. Those fields describe only the most recent call and are shared by every caller.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;

namespace CallaBex.TicketBAI.Tools
{
    using System.Diagnostics.CodeAnalysis;

    [ExcludeFromCodeCoverage]
    public static class SendService
    {
        /// <summary>
        /// Set only by Send; a non-empty value does not by itself mean the call failed.
        /// </summary>
        private static string _msgError;

        private static string _msgAnswerRequest;

        public static string MsgError { get => _msgError; }
        public static string MsgAnswerRequest { get => _msgAnswerRequest; }

        public static bool Send(System.Security.Cryptography.X509Certificates.X509Certificate2 certificate, string XmlFact, string host)
        {
            bool respOk = false;        
            const string forder = "respuesta";
            string filename = System.IO.Path.GetFileName(XmlFact);
            // Example: C:\fact\T1_Send.xml is answered into C:\fact\respuesta\T1_Resp.xml. Folder
            // creation and the file read run before the try block, so their IO errors propagate
            // instead of being recorded in MsgError.
            string fullForder = System.IO.Path.GetDirectoryName(XmlFact).ToString() + @"\" + forder;
            
            if (!System.IO.Directory.Exists(fullForder))
            {
                System.IO.Directory.CreateDirectory(fullForder);
            }
            string filepathresp = fullForder + @"\" +  filename.Replace("Send","Resp") ;

            string xmlToSend = System.IO.File.ReadAllText(XmlFact);

            string contentType = "application/xml;charset=UTF-8";

            int Tls = 192;
            int Tls11 = 768;
            int Tls12 = 3072;
            string ResponseServer = "";

            try
            {
                // The three flag values are combined with OR so any of the named protocols may be
                // negotiated. ServicePointManager settings are process-wide and also affect other
                // HTTP calls in the process.
                ServicePointManager.SecurityProtocol = (SecurityProtocolType)(Tls | Tls11 | Tls12);
                // Cleared only here, so an exception thrown before this point leaves the previous
                // call's results in place.
                _msgError = "";
                _msgAnswerRequest = "";
                ServicePointManager.CheckCertificateRevocationList = false;
                ServicePointManager.Expect100Continue = true;
                HttpWebRequest myHttpRequest = (HttpWebRequest)WebRequest.Create(host);
                myHttpRequest.PreAuthenticate = true;
                myHttpRequest.AllowAutoRedirect = true;
                myHttpRequest.ClientCertificates.Add(certificate);
                myHttpRequest.Method = "POST";
                myHttpRequest.ContentType = contentType;

                // grab byte[] from request string
                byte[] bytes = Encoding.UTF8.GetBytes(xmlToSend);
                // The body is the file text encoded as UTF-8, matching the declared charset;
                // ContentLength is the byte count, not the character count.
                myHttpRequest.ContentLength = bytes.Length;
                System.IO.Stream stream = myHttpRequest.GetRequestStream();
                stream.Write(bytes, 0, bytes.Length);
                stream.Flush();
                stream.Close();

                // send the request to server and grab the response.
                System.IO.Stream responseStream = myHttpRequest.GetResponse().GetResponseStream();
                using (System.IO.StreamReader sr = new System.IO.StreamReader(responseStream))
                {
                    //  read & store the response.
                    string Line = sr.ReadLine();
                    // Lines are joined without separators, so line breaks in the reply are lost.
                    while (Line != null)
                    {
                        ResponseServer += Line;
                        Line = sr.ReadLine();
                    }
                }
                _msgAnswerRequest = ResponseServer;
                // The reply is saved even when it then turns out to be a rejection.
                System.IO.File.WriteAllText(filepathresp, ResponseServer);

                responseStream.Close();
                respOk = true;

                // Only a reply containing validation results is inspected, using the two
                // characters after the first "<Estado>". "00" keeps success but still records an
                // 8ENV0 message; any other value records 8ENV1 and returns false.
                if (ResponseServer.IndexOf("<ResultadosValidacion>") > 0 )
                {
                    if (ResponseServer.Substring(ResponseServer.IndexOf("<Estado>") + 8, 2) == "00")
                        _msgError = "8ENV0" + " | " +"SendError:" + ResponseServer;
                    else
                    {
                        _msgError = "8ENV1" + " | " + "SendError:" + ResponseServer;
                        respOk = false;
                    }
                    
                }

            }
            catch (WebException webEx)
            {
                respOk = false;

                // HTTP error statuses arrive here too. With no response the result is 9001 plus
                // the exception message. A response body with validation results is reported as
                // 8ENV1 with that body, and any other body again as 9001. Error replies are not
                // written to the response file.
                if (webEx.Response == null)
                {
                    _msgError = "9001" + " | " + "Exception: " + webEx.Message;
                }
                else
                {
                    using (WebResponse response = webEx.Response)
                    {
                        HttpWebResponse httpResponse = (HttpWebResponse)response;

                        using (System.IO.Stream data = response.GetResponseStream())

                        using (var reader = new System.IO.StreamReader(data))

                        {

                            // text is the response body

                            string text = reader.ReadToEnd();
                            if (text.IndexOf("<ResultadosValidacion>") == -1 )
                            {
                                _msgError = "9001" + " | " + "Exception: " + webEx.Message;
                            }
                            else
                            {
                                _msgError = "8ENV1" + " | " + "SendError:" + text;
                            }
                        }    
                    }

                }
            }
            return respOk;
        }
    }
}

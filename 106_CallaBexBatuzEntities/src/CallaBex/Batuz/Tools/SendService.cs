/*
 * Posts a prepared XML file to a web endpoint using a client certificate and stores the reply next
 * to the file. The file body is sent gzip-compressed, with a JSON header that the caller supplies.
 * SendXML returns true only when the response's type header reads Correcto. Every outcome leaves a
 * coded text in MsgError, 5001–5005, matching the stage-5 details that ErrorManagement.GetError
 * decodes. FormatAnswer reduces either an XML response body or the raw response headers to " state
 * | NIF | series | number | code | description" fragments for the records that failed.
 */
using System;
using System.Net;
using System.Text;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography.X509Certificates;
using System.Diagnostics.CodeAnalysis;
using System.Xml;

namespace CallaBex.Batuz.Tools
{
    [ExcludeFromCodeCoverage]
    public static class SendService
    {
        /// <summary>
        /// Both of these are static and are overwritten by each call, so they describe only the
        /// latest send. MsgError is not cleared at the start of SendXML.
        /// </summary>
        private static string _msgError;
        public static string MsgError { get { return _msgError; } }

        private static string _msgAnswerRequest;
        public static string MsgAnswerRequest { get { return _msgAnswerRequest; } }

        public static bool SendXML(X509Certificate2 certificate, string XmlFact, string host, string json)
        {            
            // The file is read before the try block, so a missing or unreadable path throws to the
            // caller instead of producing a 5005 message.
            string xmlEnviar = File.ReadAllText(XmlFact);            
            bool envioOk = false;
            string strResp = "";
            string strRespBody = "";
            _msgAnswerRequest = "";

            int tls =(int)SecurityProtocolType.Tls;
            int tls11= (int)SecurityProtocolType.Tls11;
            int tls12=(int)SecurityProtocolType.Tls12;
            try
            {
                // Tomamos el nombre del archivo para guardar la respuesta 
                string sendFile = Path.GetFileName(XmlFact);
                string rootPath = Path.GetDirectoryName(XmlFact) + "\\respuesta";
                if (!Directory.Exists(rootPath))
                    Directory.CreateDirectory(rootPath);
                // For example, C:\out\Send_01.xml gets its response written to
                // C:\out\respuesta\Resp_01.xml. Every "Send" in the file name is replaced.
                string respFile = rootPath + "\\" + sendFile.Replace("Send", "Resp");

                // ServicePointManager settings are process-wide, so these protocol, revocation and
                // validation choices also apply to other requests made in the same process.
                ServicePointManager.SecurityProtocol = (SecurityProtocolType)(tls | tls11 | tls12);
                ServicePointManager.CheckCertificateRevocationList = false;

                // The callback accepts a server certificate only when the TLS check reported no
                // policy errors.
                ServicePointManager.ServerCertificateValidationCallback = CertificateCheck;

                ServicePointManager.Expect100Continue = true;

                // Creamos el nuevo objeto request             
                var request = (HttpWebRequest)WebRequest.Create(host);

                // Encabezados
                request.PreAuthenticate = true;
                request.AllowAutoRedirect = true;

                // The client certificate authenticates the sender during the TLS handshake.
                request.ClientCertificates.Add(certificate);
                request.Method = "POST";
                request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                request.ContentType = "application/octet-stream;charset=UTF-8";

                // Convertimos el body en bytes 
                Byte[] msg = Encoding.UTF8.GetBytes(xmlEnviar);

                request.Headers.Add(HttpRequestHeader.AcceptEncoding, "gzip,deflate,br");
                // The body written below really is gzip-compressed, which this header announces;
                // the Accept-Encoding header asks for a compressed reply, which
                // AutomaticDecompression then unpacks.
                request.Headers.Add("Content-Encoding", "gzip");

                //Cabeceras 
                request.Headers.Add("eus-bizkaia-n3-version", "1.0");
                request.Headers.Add("eus-bizkaia-n3-content-type", "application/xml");
                request.Headers.Add("eus-bizkaia-n3-data", json);
                
                // Disposing the GZipStream first writes the gzip trailer and then closes the
                // request stream, and the request is sent only after that.
                using (var stream = request.GetRequestStream())
                using (var zip = new GZipStream(stream, CompressionMode.Compress))
                {
                    zip.Write(msg, 0, msg.Length);
                }

                var response = request.GetResponse();
                // WebHeaderCollection.ToString gives "Name: value" lines separated by CR LF. The
                // checks below look for the exact text "Name: value" in that string.
                strResp = ((HttpWebResponse)response).Headers?.ToString() ?? "";

                var requestStream = response.GetResponseStream();

                strRespBody = new StreamReader(requestStream).ReadToEnd();
                // The connection goes back to the host's pool only once the response is closed.
                response.Close();
                // The saved answer is the response body, or the header text when the body is
                // empty.
                _msgAnswerRequest = strRespBody == "" ? strResp : strRespBody;

                //Guardamos la respuesta con el mismo nombre que el archivo original
                File.WriteAllText(respFile, _msgAnswerRequest);

                //Validamos Respuesta
                if (strResp.IndexOf("eus-bizkaia-n3-tipo-respuesta: Correcto") >= 0)
                {
                    // On a Correcto response, MsgError holds any failed-record fragments from the
                    // body, and it is empty when every record is correct.
                    _msgError = FormatAnswer(strRespBody, true);
                    if (strRespBody.IndexOf("AceptadoConErrores") >= 0) //En envíos facturas debemos buscar si hay facturas mal envias
                    {
                        _msgError = FormatAnswer(strRespBody, true);
                        // 5001 marks a send the service accepted overall while some records were
                        // rejected. The return value stays true.
                        _msgError = "5001 | SendError: " + _msgError;
                    }
                    envioOk = true;
                }
                else //Si respuesta incorrecto
                {                   
                    // With no body, the outcome can only be read from the response headers.
                    if (strRespBody == "")
                    {
                        _msgError = FormatAnswer(strResp, false);
                        _msgError = "5004 | SendError: " + _msgError;
                    }
                    else
                    {
                        _msgError = FormatAnswer(strRespBody, true);
                        // 5002 is used when the type header reads Incorrecto, and 5003 for any
                        // other non-Correcto type.
                        if (strResp.IndexOf("eus-bizkaia-n3-tipo-respuesta: Incorrecto") >= 0)
                            _msgError = "5002 | SendError: " + _msgError;
                        else
                            _msgError = "5003 | SendError: " + _msgError;
                    }
                    requestStream.Close();
                }
                
            }
            catch (ArgumentException ex)
            {
                _msgError = "5005 | Exception: " + ex.Message;
            }
            catch (WebException ex)
            {
                // A ProtocolError carries an HTTP response, so its headers are parsed as for 5004.
                // Other network failures give 5005 with the exception message.
                if (ex.Status == WebExceptionStatus.ProtocolError)
                {                    
                    strResp = ((HttpWebResponse)ex.Response).Headers?.ToString() ?? "";
                    _msgError = FormatAnswer(strResp, false);
                    _msgError = "5004 | SendError: " + _msgError;
                }
                else
                    _msgError = "5005 | Exception: " + ex.Message;
            }
            catch (Exception ex)
            {
                _msgError = "5005 | Exception: " + ex.Message;
            }            
            return envioOk;
        }

        private static bool CertificateCheck(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }
        
        /// <summary>
        /// Builds a summary of the failed records, either from the XML response body (isBody true)
        /// or from the header text. The 140 and 240 flags are set by searching for literal text
        /// such as "&gt;140&lt;" and "&gt;1.3&lt;", and they decide which elements make up the
        /// record key reported in the number column.
        /// </summary>
        private static string FormatAnswer(string XML, bool isBody)
        {
            XmlTextReader xmlReader = null;
            string elementName = "";
            string formatResult = "";
            string strNumSerieFactura = "";
            string strNumFactura = "";
            string strEstadoRegistro = "";
            string strCodigoErrorRegistro = "";
            string strDescripcionErrorRegistro = "";
            bool isRegistro = false;
            string strNif = "";
            bool is140_13 = false;
            bool is140_22 = false;
            bool is140_31 = false;
            bool is140_6 = false;
            bool is140_7 = false;
            bool is140_8 = false;
            bool is240 = false;
            bool isOperadorExtranjero = false;

            try
            {
                // Only the first version marker found wins, in the order tested here, so one
                // response never sets more than one 140 flag.
                if (XML.IndexOf(">140<") >= 0)
                {
                    if (XML.IndexOf(">1.3<") >= 0)
                        is140_13 = true;
                    else if (XML.IndexOf(">2.2<") >= 0)
                        is140_22 = true;
                    else if ((XML.IndexOf(">3.1<") >= 0 || XML.IndexOf(">3.2<") >= 0 || XML.IndexOf(">3.3<") >= 0 || XML.IndexOf(">3.4<") >= 0))
                        is140_31 = true;
                    else if (XML.IndexOf(">6<") >= 0)
                        is140_6 = true;
                    else if ((XML.IndexOf(">7.1<") >= 0 || XML.IndexOf(">7.2<") >= 0 || XML.IndexOf(">7.3<") >= 0 || XML.IndexOf(">7.4<") >= 0))
                        is140_7 = true;
                    else if ((XML.IndexOf(">8.1<") >= 0 || XML.IndexOf(">8.2<") >= 0))
                        is140_8 = true;
                }

                if (XML.IndexOf(">240<") >= 0 && XML.IndexOf(">3<") >= 0)
                    is240 = true;

                if (isBody)
                {
                    xmlReader = new XmlTextReader(new StringReader(XML));
                    // DTD processing is prohibited, so a response that declares a DTD throws
                    // instead of being parsed.
                    xmlReader.DtdProcessing = DtdProcessing.Prohibit;
                    xmlReader.WhitespaceHandling = WhitespaceHandling.None;

                    while (xmlReader.Read())
                    {
                        switch (xmlReader.NodeType)
                        {
                            case XmlNodeType.Element:
                                elementName = xmlReader.Name;
                                // Each Registro starts a new record: its NIF and key are cleared
                                // so that values from the previous record do not carry over.
                                if (elementName == "Registro")
                                {
                                    isRegistro = true;
                                    strNif = "";
                                    strNumFactura = "";
                                }
                                // IDOtro marks an ID given instead of a NIF; the next ID text is
                                // taken as the NIF, and only that once.
                                if (elementName == "IDOtro")
                                {
                                    isOperadorExtranjero = true;
                                    strNif = "";
                                }
                                break;

                            case XmlNodeType.Text:
                                // Text is assigned by the name of the last element opened, so
                                // nested elements overwrite values in document order.
                                switch (elementName)
                                {
                                    case "SerieFactura":
                                        strNumSerieFactura = xmlReader.Value;
                                        break;
                                    case "NumFactura":
                                        strNumFactura = xmlReader.Value;
                                        break;
                                    case "EstadoRegistro":
                                        strEstadoRegistro = xmlReader.Value;
                                        break;
                                    case "CodigoErrorRegistro":
                                        strCodigoErrorRegistro = xmlReader.Value;
                                        break;
                                    case "DescripcionErrorRegistroES":
                                        strDescripcionErrorRegistro = xmlReader.Value;
                                        break;
                                    case "NIF":
                                        if (isRegistro) strNif = xmlReader.Value;
                                        break;
                                    case "ID": // solo para operadores extranjeros
                                        if (isOperadorExtranjero) { isOperadorExtranjero = false; strNif = xmlReader.Value; }
                                        break;
                                    case "TipoIngreso": // solo para servicio de facturas
                                        // Under 140 version 1.3, the key becomes TipoIngreso
                                        // followed by ".FechaOperacion", ".Epigrafe", ".Concepto"
                                        // and ".Linea", joined in the order these elements appear.
                                        if (is140_13) strNumFactura = xmlReader.Value;
                                        break;
                                    case "TipoOperacion":
                                        if (is140_6) strNumFactura = xmlReader.Value;
                                        break;
                                    case "FechaOperacion":
                                        if (is140_13) strNumFactura = strNumFactura + "." + xmlReader.Value;
                                        if (is140_22) strNumFactura = xmlReader.Value;
                                        if (is140_6) strNumFactura = strNumFactura + "." + xmlReader.Value;
                                        break;
                                    case "Epigrafe":
                                        if (is140_13 || is140_22) strNumFactura = strNumFactura + "." + xmlReader.Value;
                                        if (is140_7) strNumFactura = xmlReader.Value;
                                        break;
                                    case "Concepto":
                                        if (is140_13 || is140_22) strNumFactura = strNumFactura + "." + xmlReader.Value;
                                        break;
                                    case "Linea":
                                        if (is140_13 || is140_22) strNumFactura = strNumFactura + "." + xmlReader.Value;
                                        break;
                                    case "ReferenciaAgrupacion":
                                        if (is140_8) strNumFactura = xmlReader.Value;
                                        break;
                                    case "ReferenciaBien":
                                        if (is140_31) strNumFactura = xmlReader.Value;
                                        break;
                                    case "MetodoEstimacion":
                                        if (is140_7) strNumFactura = strNumFactura + "." + xmlReader.Value;
                                        break;
                                    case "IdentificacionBien":
                                        if (is240) strNumFactura = xmlReader.Value;
                                        break;
                                    case "FechaInicioUtilizacion":
                                        if (is240) strNumFactura = strNumFactura + "." + xmlReader.Value;
                                        break;
                                    case "ReferenciaCatastral":
                                        // A dot is added only when something is already there, so
                                        // this key never starts with a dot.
                                        if (is140_7) strNumFactura += (strNumFactura == "") ? xmlReader.Value : "." + xmlReader.Value;
                                        break;
                                }
                                break;

                            case XmlNodeType.EndElement:
                                if (xmlReader.Name == "Registro")
                                {
                                    // Records in the Correcto state are skipped, so only failed
                                    // records reach the output.
                                    if (strEstadoRegistro != "Correcto")
                                    {
                                        // Blank fields are shown as "Empty" so that every column
                                        // stays present in the output.
                                        strCodigoErrorRegistro = (strCodigoErrorRegistro == "") ? "Empty" : strCodigoErrorRegistro;
                                        strDescripcionErrorRegistro = (strDescripcionErrorRegistro == "") ? "Empty" : strDescripcionErrorRegistro;
                                        strNif = (strNif == "") ? "Empty" : strNif;
                                        strNumFactura = (strNumFactura == "") ? "Empty" : strNumFactura;
                                        strNumSerieFactura = (strNumSerieFactura == "") ? "Empty" : strNumSerieFactura;

                                        // Each failed record adds " state | NIF | series | number
                                        // | code | description ||". For example, one rejected
                                        // record gives " Incorrecto | X | A | 7 | E1 | text ||"
                                        // before the final "||" is trimmed.
                                        formatResult = formatResult + " " + strEstadoRegistro.Trim()
                                            + " | " + strNif + " | " + strNumSerieFactura + " | " + strNumFactura
                                            + " | " + strCodigoErrorRegistro + " | " + strDescripcionErrorRegistro + " ||";
                                        // Reset   
                                        strNif = "";
                                        strCodigoErrorRegistro = "";
                                        strDescripcionErrorRegistro = "";
                                        strNumSerieFactura = "";
                                        isOperadorExtranjero = false;
                                    }
                                }
                                break;
                        }
                    }
                }
                else
                {
                    string[] result = null;
                    // Splitting on CR only leaves the LF at the start of each later line. The
                    // offsets below are each header-name length plus one:
                    // "eus-bizkaia-n3-tipo-respuesta:" is 30 characters, so Substring(31) on a
                    // line starting with LF yields " Incorrecto", with its leading space.
                    result = XML.Split(Convert.ToChar(13));
                    for (int i = 0; i < result.Length; i++)
                    {
                        if (result[i].IndexOf("eus-bizkaia-n3-tipo-respuesta:") >= 0)
                            strEstadoRegistro = result[i].Substring(31);
                        if (result[i].IndexOf("eus-bizkaia-n3-codigo-respuesta:") >= 0)
                            strCodigoErrorRegistro = result[i].Substring(33);
                        if (result[i].IndexOf("eus-bizkaia-n3-mensaje-respuesta:") >= 0)
                            strDescripcionErrorRegistro = result[i].Substring(34);
                    }
                    formatResult = strEstadoRegistro + " | " + strCodigoErrorRegistro + " | " + strDescripcionErrorRegistro + " ||";
                }
                // Removes the trailing "||" from the last fragment; an empty result is returned
                // unchanged.
                if (formatResult != "")
                    formatResult = formatResult.Substring(0, (formatResult.Length - 2));                
            }
            finally
            {
                if (xmlReader != null)
                    xmlReader.Close();
            }
            return formatResult;
        }
    }
}

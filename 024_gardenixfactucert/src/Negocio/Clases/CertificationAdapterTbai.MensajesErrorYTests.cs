/*
 * Parses TicketBAI error responses, sends one generated TicketBAI XML file, and offers sample send
 * tests for three territories. SendTicketBaiSingleXMLFile builds the send process through
 * CreateTicketBaiProcess, which fills the shared _processAsync field, and then calls Send on it.
 * MensajeErrorRespuesta splits an error string into entries and fields to get a main error code
 * and a readable text. It raises that code to a rejection code when a later entry carries one. The
 * test helpers change static certificate settings on CertificationAdapter, write a sample XML with
 * GenerateTicketBaiDataInternal_BasicSample and pass it to the send method.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

using CallaBex.ERP.SignXAdES;

using gardenix.factucert.Negocio.Interficies;

using brinoria.contabilidad;
using brinoria.db;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.empresa;

using CallaBex.TicketBAI;
using CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Invoice.V1_0;


using StringBuilder = System.Text.StringBuilder;

namespace gardenix.factucert.Negocio.Clases
{
    public partial class CertificationAdapterTbai : CertificationAdapter, ICertificationManager, IDisposable
    {
        /// <summary>
        /// Returns true when Send succeeds, and also when the process could not be created. Returns
        /// false when the process is null, when Send returns false, or when an exception is thrown.
        /// </summary>
        private bool SendTicketBaiSingleXMLFile(string outputFilename, string territorioEnvio, bool isCancellation, out bool URLEnvioNoDisponible, DateTime documentDate)
        {
            URLEnvioNoDisponible = false;
            try
            {
                // _processAsync is passed by ref, so the process built here replaces the one held
                // by the instance and is what Send runs on.
                if (CreateTicketBaiProcess(outputFilename, territorioEnvio, true, isCancellation, ref _processAsync, documentDate))
                {
                    if (_processAsync != null)
                    {
                        return _processAsync.Send() ? true : false;
                    }
                }
                else
                {
                    // Nothing was sent on this path, yet the method reports success, so callers
                    // must read URLEnvioNoDisponible to tell this case from a real send.
                    URLEnvioNoDisponible = true;
                    return true;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so it reaches the caller only as a
                // false result.
                CertificationAdapter.DataAccess.Registrar_Error(ex);
            }
            return false;
        }

        /// <summary>
        /// Expects entries separated by "||" and fields inside each entry separated by "|", with
        /// the code in field 0 and the text in field 5, or in field 4 when there are only five
        /// fields.
        /// </summary>
        internal sealed class MensajeErrorRespuesta
        {
            // <summary>
            // Codigo rechazo, viene a ser el 3r digito del código de error
            // </summary>
            private const string CODIGORECHAZO = "2";

            private readonly string _errorMessageOriginal = String.Empty;
            private string _MensajeError = String.Empty;
            private string _CodigoError = String.Empty;
            /// <summary>
            /// Its keys hold the distinct entry codes; EvaluarErrorDeCabecera reads them to find a
            /// rejection code among all entries.
            /// </summary>
            private Dictionary<string, string> _dicMensajes = new Dictionary<string, string>();

            private MensajeErrorRespuesta()
            {
            }

            /// <summary>
            /// Parsing runs in the constructor, so every getter returns final values once the
            /// object exists.
            /// </summary>
            public MensajeErrorRespuesta(string errorMessage) : this()
            {
                this._errorMessageOriginal = errorMessage;
                this.EvaluarMensaje(errorMessage);
            }

            private void EvaluarMensaje(string mensajeEvaluable)
            {
                var mensajes = mensajeEvaluable.Split(new string[] { "||" }, StringSplitOptions.None);

                if (mensajes.Length != 0)
                {
                    // Splitting the whole string on '|' gives the first entry's code as element 0.
                    // For "1011|a|b|c|d|Texto||1121|a|b|c|d|Otro", the code is "1011".
                    var primerMensaje = mensajeEvaluable.Split('|');
                    if (primerMensaje.Length != 0)
                    {
                        this._CodigoError = primerMensaje[0].Trim();
                    }

                    string delimitador = "";
                    foreach (string mensaje in mensajes)
                    {
                        var camposmensaje = mensaje.Split('|');
                        var codigo = camposmensaje[0].Trim();
                        if (this._dicMensajes.ContainsKey(codigo))
                        {
                            this._dicMensajes[codigo] = this._dicMensajes[codigo] + Environment.NewLine + mensajeEvaluable;
                        }
                        else
                        {
                            this._dicMensajes.Add(codigo, mensajeEvaluable);
                        }
                        // Entries with fewer than five fields add no text. When a debugger is
                        // attached, they only produce a trace line.
                        if (camposmensaje.Length > 5)
                        {
                            this._MensajeError += delimitador + camposmensaje[5].Trim();
                            // The delimiter is set only after the first text is added, so texts
                            // are joined by newlines and no leading newline appears.
                            delimitador = Environment.NewLine;
                        }
                        else if (camposmensaje.Length > 4)
                        {
                            this._MensajeError += delimitador + camposmensaje[4].Trim();
                            delimitador = Environment.NewLine;
                        }
                        else
                        {
                            Trace.WriteLineIf(Debugger.IsAttached, "Mensaje de formato inesperado " + mensaje, gardenix.factucert.Negocio.Enums.SistemasFacturacionCertificada.TicketBai.ToString());
                        }

                    }

                    // Runs after the loop because it needs every entry code already in
                    // _dicMensajes.
                    EvaluarErrorDeCabecera();
                }

                // Runs even when no entry had text, and checks whatever code was finally chosen.
                EvaluarIncoherencia(this._CodigoError);
            }

            private void EvaluarErrorDeCabecera()
            {
                // Este codigo es un caso que puede darse en el que el primer error de la lista no sea EsUnRechazo y otros de la lista si.
                // En estos casos consideramos el error entero Rechazado porque el rechazo va en la cabecera. 
                if (!EsUnRechazo(this._CodigoError))
                {
                    // For the example codes "1011" and "1121", the first has third digit "1" and
                    // the second "2". There are two keys and one is a rejection, so _CodigoError
                    // becomes "1121", the first such key in dictionary enumeration.
                    if(_dicMensajes.Keys.Count > 1 && _dicMensajes.Keys.Any(c => EsUnRechazo(c)))
                    {
                        this._CodigoError = this._dicMensajes.Keys.First(codigo => EsUnRechazo(codigo));
                    }
                }
            }


            /// <summary>
            /// Returns an empty string for null, blank or codes shorter than three characters.
            /// Otherwise it returns the character at index 2, so "1121" gives "2".
            /// </summary>
            private string ObtenerTercerDigito(string codigoCandidato)
            {
                string tercerDigito = "";

                if (!string.IsNullOrWhiteSpace(codigoCandidato))
                {
                    if (codigoCandidato.Trim().Length >= 3)
                    {
                        tercerDigito = codigoCandidato.Substring(2, 1);
                    }
                }

                return tercerDigito;
            }

            /// <summary>
            /// Informa por el log cuando el cuarto dígito del código es 1 y el tercer dígito no es el de rechazo
            /// </summary>
            /// <param name="codigoCandidato"></param>
            private void EvaluarIncoherencia(string codigoCandidato)
            {
                string tercerDigito = this.ObtenerTercerDigito(codigoCandidato);
                if (!string.IsNullOrWhiteSpace(tercerDigito))
                {
                    // The fourth digit is read only when the code has at least four characters,
                    // which keeps Substring(3, 1) in range.
                    if (codigoCandidato.Length >= 4)
                    {
                        if (!tercerDigito.Equals(CODIGORECHAZO) && codigoCandidato.Substring(3, 1) == "1")
                        {
                            Trace.WriteLineIf(Debugger.IsAttached, "El estado del envio es RECHAZADO pero el 3r digito es " + tercerDigito, gardenix.factucert.Negocio.Enums.SistemasFacturacionCertificada.TicketBai.ToString());
                        }
                    }
                }
            }

            /// <summary>
            /// True only when the third character is exactly CODIGORECHAZO. Short or empty codes
            /// are never rejections.
            /// </summary>
            private bool EsUnRechazo(string codigoCandidato)
            {
                var tercerDigito = this.ObtenerTercerDigito(codigoCandidato);
                return !String.IsNullOrWhiteSpace(tercerDigito) && tercerDigito.Equals(CODIGORECHAZO);
            }

            public String GetMensaje()
            {
                return this._MensajeError;
            }

            public string GetMensajeOriginal()
            {
                return this._errorMessageOriginal;
            }

            public string GetErrorCode()
            {
                return this._CodigoError;
            }

            /// <summary>
            /// Returns the third digit of the chosen code, not its leading characters.
            /// </summary>
            public string GetPrefijoError()
            {
                return ObtenerTercerDigito(_CodigoError);
            }
        }

        #region Tests Unitarios

        /// <summary>
        /// Genera un XML de prueba para el territorio indicado y lo envía
        /// </summary>
        /// <param name="territorio"></param>
        private bool LaunchSendUnitTest(string territorio)
        {
            // These are set on the CertificationAdapter type itself, so the test values stay in
            // place after the test ends.
            CertificationAdapter.TerminalSerialNumber = "123456";
            CertificationAdapter.TerminalCertificateName = "CERTIFICADO FISICA PRUEBAS - 99999910G";
            CertificationAdapter.ConfigureCertificate(false, CertificationAdapter.TerminalCertificateName,	null);

            // The folder is relative to the process working directory and is created on first use.
            string theDir = Directory.GetCurrentDirectory();
            theDir = Path.Combine(theDir, "TEST_TBAI");

            if (!Directory.Exists(theDir))
            {
                Directory.CreateDirectory(theDir);
            }

            var XMLfileName = $"AA{territorio}.XML";

            // Spaces are removed from the name. Territory "2" gives "AA2.XML" and sets
            // GeneratedXMLFile to that path.
            GeneratedXMLFile = Path.Combine(theDir, XMLfileName.Replace(" ", ""));

            // Because of &&, sending happens only if generation succeeded. The out flag is
            // discarded, so true can also mean the send URL was unavailable.
            return this.GenerateTicketBaiDataInternal_BasicSample(GeneratedXMLFile, territorio) && this.SendTicketBaiSingleXMLFile(GeneratedXMLFile, territorio, false/*isCancellation*/, out bool URLEnvioNoDisponible, new DateTime(2022, 1, 1));
        }

        //Unit Test
        public bool LaunchSendUnitTest_Alava()
        {
            // The territory code is passed as a string both to XML generation and to
            // CreateTicketBaiProcess.
            return this.LaunchSendUnitTest("2");
        }

        //Unit Test
        public bool LaunchSendUnitTest_Vizcaya()
        {
            return this.LaunchSendUnitTest("3");
        }

        //Unit Test
        public bool LaunchSendUnitTest_Gipuzkoa()
        {
            return this.LaunchSendUnitTest("4");
        }

        #endregion Tests Unitarios

        /// <summary>
        /// Indeterminado is the first member, so it is the default value of an uninitialised
        /// TipoDesglose.
        /// </summary>
        private enum TipoDesglose
        {
            Indeterminado,
            Factura,
            Operacion
        }
    }
}

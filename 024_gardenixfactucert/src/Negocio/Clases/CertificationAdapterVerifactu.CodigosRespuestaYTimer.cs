/*
 * Records the outcome of a Verifactu submission for one file: response file name and CSV, state
 * and incidence, then folds every file result gathered so far in the caller's list into the
 * submission header's state and combined incidence text. A SOAP fault marks each pending document
 * as not sent and reuses that same folding with state 4. Two classifiers split error codes into
 * rejection and incidence groups. Other helpers stamp the deregistration send date once and
 * schedule the next bulk send.
 */
using CallaBex.Verifactu.Entities;
using CallaBex.Verifactu.Interfaces;
using CallaBex.Verifactu.Interfaces.Entities;
using CallaBex.Verifactu.Interfaces.Entities.ComModel;
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using gardenix.factucert.Negocio.Enums;
using gardenix.factucert.Negocio.Interficies;
using System;
using System.Collections.Generic;
using System.Linq;

namespace gardenix.factucert.Negocio.Clases
{
    public partial class CertificationAdapterVerifactu: CertificationAdapter, ICertificationManager, IDisposable
    {
        /// <summary>
        /// _Items accumulates across calls for one submission, so each call recomputes the header
        /// from all file results so far, not just this one.
        /// </summary>
        private void GestionarTablasNoVeri(IRespuestaRegFactuSistemaFacturacionCom respuesta, Envios oEnvios, string outputFilename, int estadoAdm, List<EstadoGeneralEnvio> _Items, string ErrorMessage = "")
        {
            if (respuesta != null)
            {
                // Inserts "_Resp" before the last four characters, so "envio.xml" becomes
                // "envio_Resp.xml"; only the file name without its folder is stored.
                string aux = outputFilename.Insert(outputFilename.Length - 4, "_Resp");
                ResponseManagementBU.ActualizarXMLRespD_Fenvnver(oEnvios, System.IO.Path.GetFileName(aux), respuesta.CSV == null ? "" : respuesta.CSV);
            }
            ResponseManagementBU.ActualizarEstadoD_Fenvnver(oEnvios, estadoAdm);
            if (!string.IsNullOrEmpty(ErrorMessage))
                ResponseManagementBU.ActualizarIncidenciaD_Fenvnver(oEnvios, ErrorMessage);

            int numeroLinea = ResponseManagementBU.ObtenerLineaD_Fenvnver(oEnvios);
            // ErrorMessage is trimmed here, so a message made only of spaces is stored as empty
            // and skipped when the incidence text is built below.
            _Items.Add(new EstadoGeneralEnvio
            {
                Estado = estadoAdm,
                Linea = numeroLinea,
                Incidencia = ErrorMessage.Trim()
            });

            // The header takes the highest state present among 1 to 5, for example items {2,4,1}
            // give 4. If no item has a state in that range, such as all 0, the header state is
            // left unchanged.
            if (_Items.Any(x => x.Estado == 5))
                ResponseManagementBU.ActualizarEstadoC_Envnver(oEnvios, 5);
            else if (_Items.Any(x => x.Estado == 4) && _Items.All(x => x.Estado != 5))
                ResponseManagementBU.ActualizarEstadoC_Envnver(oEnvios, 4);
            else if (_Items.Any(x => x.Estado == 3) && _Items.All(x => x.Estado != 5 && x.Estado != 4))
                ResponseManagementBU.ActualizarEstadoC_Envnver(oEnvios, 3);
            else if (_Items.Any(x => x.Estado == 2) && _Items.All(x => x.Estado != 5 && x.Estado != 4 && x.Estado != 3))
                ResponseManagementBU.ActualizarEstadoC_Envnver(oEnvios, 2);
            else if (_Items.Any(x => x.Estado == 1) && _Items.All(x => x.Estado != 5 && x.Estado != 4 && x.Estado != 3 && x.Estado != 2))
                ResponseManagementBU.ActualizarEstadoC_Envnver(oEnvios, 1);

            string incidencia = string.Empty;
            // Builds one line per file with an incidence, for example "Fichero envío 3: text"; the
            // result is empty when no item has one.
            foreach (var item in _Items)
            {
                if (!string.IsNullOrEmpty(item.Incidencia))
                {
                    incidencia += "Fichero envío " + item.Linea + ": " + item.Incidencia + Environment.NewLine;
                }
            }
            ResponseManagementBU.ActualizarIncidenciaC_Envnver(oEnvios, incidencia);
        }

        /// <summary>
        /// Sets the shared ErrorMessage field as a side effect, not only local values.
        /// </summary>
        private void GestionarSoapFault(Envios envios, string outputFilename, IEnumerable<EnvioPendiente> documentosRequeridos, List<EstadoGeneralEnvio> _Items)
        {
            int estadoAdm = 0;
            int estado = 4;
            string incidencia = _process.InfoError.FaultCode.ToString() + ": " + _process.InfoError.Detalle;
            ErrorMessage = "No se ha podido procesar el documento " + Environment.NewLine + incidencia + " ";

            foreach (var documento in documentosRequeridos)
            {
                var tipoRegistro = documento.EsAnulacion;
                // The record type passed on is the not-sent type, adjusted for cancellations
                // through each document's EsAnulacion.
                ResponseManagementBU.InsertarNotificacionRespuesta(documento, AjustarTipoRegistroParaAnulaciones(tipoRegistro, TipoRegistroCertif.NoEnviadoFaltaAccesoInternet), ErrorMessage, outputFilename);
                ResponseManagementBU.ActualizarIncidenciaEstvericert(documento, incidencia);
                ResponseManagementBU.ActualizarEstadoD_Envnver(documento, estadoAdm);
                ResponseManagementBU.ActualizarIncidenciaD_Envnver(documento, incidencia);
            }
            // A null response skips writing the response file name inside GestionarTablasNoVeri;
            // it is written after this call with an empty CSV.
            GestionarTablasNoVeri(null, envios, outputFilename, estado, _Items, incidencia);
            ResponseManagementBU.ActualizarFechaEnC_Envnver(envios);

            string aux = outputFilename.Insert(outputFilename.Length - 4, "_Resp");
            ResponseManagementBU.ActualizarXMLRespD_Fenvnver(envios, System.IO.Path.GetFileName(aux), "");
        }

        /// <summary>
        /// A SOAP fault is never a rejection. Codes in neither list count as neither rejection nor
        /// incidence.
        /// </summary>
        private bool EsUnCodigoRespuestaDeTipoRechazo(IErrorInfo errorRecibido)
        {
            if (errorRecibido.FaultCode == TipoError.SoapFault)
                return false;

            List<int> codigosAEvaluar = new List<int>() { 4102, 4103, 4104, 4105, 4106, 4107, 4109, 4113, 4114, 4115, 4116, 4117, 4119, 4123, 4124 };

            return codigosAEvaluar.Contains(Convert.ToInt32(errorRecibido.CodigoError));
        }

        /// <summary>
        /// Unlike the rejection check, a SOAP fault always counts as an incidence.
        /// </summary>
        private bool EsUnCodigoRespuestaDeTipoIncidencia(IErrorInfo errorRecibido)
        {
            if (errorRecibido.FaultCode == TipoError.SoapFault)
                return true;
            List<int> codigosAEvaluar = new List<int>() { 4108, 4110, 4111, 4112, 4118, 4120, 4121, 4122, 4125, 4126, 4127, 4128, 3500, 3501, 3502, 3503 };

            return codigosAEvaluar.Contains(Convert.ToInt32(errorRecibido.CodigoError));
        }

        /// <summary>
        /// Stores today's date as the deregistration send date only when deregistration is on, its
        /// date is set and no send date exists yet, so later calls keep the first date.
        /// </summary>
        private void ValidarFechaBajaEnviada()
        {
            if (FACTUCERT._FactuCertConfig._Baja)
            {
                if (FACTUCERT._FactuCertConfig._Fec_Baja_Verifactu.HasValue)
                {
                    if (!FACTUCERT._FactuCertConfig._Fec_Envio_Baja_Verifactu.HasValue)
                    {
                        FACTUCERT._FactuCertConfig._Fec_Envio_Baja_Verifactu = DateTime.Now.Date;
                        FACTUCERT._FactuCertConfig._Save();
                    }
                }
            }
        }

        /// <summary>
        /// Schedules ExecuteMassiveSend_Internal for this terminal using the configured wait when
        /// it is positive, otherwise 60.
        /// </summary>
        private void InicializarTimerEnvios(string terminal)
        {
            if(_controlFlujoEnvios.GetSegundosEspera() > 0)
            {
                _controlFlujoEnvios.Update(_controlFlujoEnvios.GetSegundosEspera(), () => { ExecuteMassiveSend_Internal(terminal); });
            }
            else
            {
                _controlFlujoEnvios.Update(60, () => { ExecuteMassiveSend_Internal(terminal); });
            }

        }
    }
}

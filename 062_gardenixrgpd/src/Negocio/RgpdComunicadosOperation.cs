/*
 * Static entry points that send RGPD communications through one provider instance, which is
 * created lazily and kept. Each single-send method turns a template type and a sender into a
 * request and hands it to the provider. The bulk consent method builds one request for many
 * treatment instances of one entity and sends it. It then pairs the returned file paths by
 * position with the sorted instances. An attach operation is queued in an `OperationBroker` for
 * each usable path. The whole outcome is reported as a `ResultadoProceso`.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace gardenix.rgpd.Negocio
{
    internal class RgpdComunicadosOperation
    {
        /// <summary>
        /// Static cache shared by every caller. The property below fills it on first read, and its
        /// setter can replace it.
        /// </summary>
        private static brinoria.interficies.IRgpdComunicadosOperationProvider  _oComunicadosManager;
        
        private static brinoria.interficies.IRgpdComunicadosOperationProvider  _ComunicadosManager
        {
            get
            {
                // Filled on first read, so later reads reuse the same provider.
                if (_oComunicadosManager == null)
                {
                    _oComunicadosManager = getComunicadorsOperationProvider();
                }
                return _oComunicadosManager;
            }
            set
            {
                _oComunicadosManager = value;
            }
        }

        private static brinoria.interficies.IRgpdComunicadosOperationProvider  getComunicadorsOperationProvider()
        {
            // The provider created is always a `RgpdComunicadosManagerFiltrado`.
            return new RgpdComunicadosManagerFiltrado();
        }

        /// <summary>
        /// The four single-send methods differ only in the template type. Each returns the
        /// provider's response, or null when no provider is available, and attaches the optional
        /// file path when it is not blank.
        /// </summary>
        internal static brinoria.interficies.IRespuestaComunicado _MandarComunicadoDeSolicitudConsentimiento(object sender, string tcRutaFichero = "")
        {
            if (_ComunicadosManager != null)
            {
                return _ComunicadosManager._RgpdEnviarComunicado(eTipoPlantilla.RecogidaDatos.__ToSolicitudComunicado(sender, tcRutaFichero));
            }
            return null;
        }

        internal static brinoria.interficies.IRespuestaComunicado _MandarComunicadoDeConfirmacionSolicitudSupresion(object sender, string tcRutaFichero = "")
        {
            if (_ComunicadosManager != null)
            {
                return _ComunicadosManager._RgpdEnviarComunicado(eTipoPlantilla.Supresion.__ToSolicitudComunicado(sender, tcRutaFichero));
            }
            return null;
        }

        internal static brinoria.interficies.IRespuestaComunicado _MandarComunicadoDeNotificacionDeAcceso(object sender, string tcRutaFichero = "")
        {
            if (_ComunicadosManager != null)
            {
                return _ComunicadosManager._RgpdEnviarComunicado(eTipoPlantilla.Acceso.__ToSolicitudComunicado(sender, tcRutaFichero));
            }
            return null;
        }

        internal static brinoria.interficies.IRespuestaComunicado _MandarComunicadoDeEmisionPortabilidad(object sender, string tcRutaFichero = "")
        {
            if (_ComunicadosManager != null)
            {
                return _ComunicadosManager._RgpdEnviarComunicado(eTipoPlantilla.Portabilidad.__ToSolicitudComunicado(sender, tcRutaFichero));
            }
            return null;
        }

        /// <summary>
        /// Manda un comunicado masivo para varios tratamientos en una entidad (Ninguna igual a default o '')
        /// </summary>
        /// <param name="tcCodigoEntidad">Código de la entidad desde la que lanza la operación, si es una entidad de organización se pasaría tal cual</param>
        /// <param name="tlisCodigoInstancias">Codigos individuales de tratamiento, si es un tratamiento de organización se pasaría tal cual</param>
        internal static Interficies.IRespuestaProceso _ComunicadoMasivoSolicitudConsentimiento(string tcCodigoEntidad, IEnumerable<string> tlisCodigoInstancias)
        {
            // Built with the parameterless constructor, so `_TypeMante` stays unset here, unlike
            // in the single-send requests.
            brinoria.interficies.ISolicitudComunicado loSolicitud = new RgpdSolicitudComunicado();
            
            loSolicitud._NombreOrigen = eTipoPlantilla.RecogidaDatos.__ObtenerNombreOrigen();
            loSolicitud._CodigoPlantilla = eTipoPlantilla.RecogidaDatos.__ObtenerPlantilla();

            //Creating entidad manteniemiento
            List<Mantes.ManteExtEntidades> lisInstancias = new List<Mantes.ManteExtEntidades>();
            tlisCodigoInstancias.ToList().ForEach(loCodigoInstancia =>
            {
                // Every instance shares the same entity code, and trailing spaces are removed from
                // each instance code.
                lisInstancias.Add(new Mantes.ManteExtEntidades(tcCodigoEntidad, loCodigoInstancia.TrimEnd()));
            });
            // Sorting fixes the order in which instances go to the provider, and the returned
            // paths are matched back by that position. For example, codes "B","A" become A,B, so
            // path 0 belongs to A.
            lisInstancias = lisInstancias.OrderBy(loEle => loEle._CodigoInstancia).ToList();
            List<brinoria.interficies.IMante> lisInstanciasMante = new List<brinoria.interficies.IMante>();
            lisInstancias.ForEach(loTratamiento => { lisInstanciasMante.Add(loTratamiento._Mante); });
            loSolicitud._Mantenimientos = lisInstanciasMante;
            
            brinoria.interficies.IRespuestaComunicado loRespuesta = _ComunicadosManager._RgpdEnviarComunicado(loSolicitud);

            ResultadoProceso loResult = new ResultadoProceso();
            if(loRespuesta._Ejecutado)
            {
                // The counts must match exactly. With 3 instances and 2 returned paths, nothing is
                // attached and the whole run is reported as Error.
                if (lisInstancias.Count == loRespuesta._RutasFicheros.Count())
                {
                    OperationBroker loBroker = new OperationBroker();
                    String lcErrorMsj = string.Empty;
                    bool lbHayErrores = false;
                    foreach (Mantes.ManteExtEntidades loInstanciaEntidad in lisInstancias)
                    {
                        // `FindIndex` compares object references. Each instance is a distinct
                        // object even when codes repeat, so the index equals the loop position.
                        int lnIndex = lisInstancias.FindIndex(loEle => loEle == loInstanciaEntidad);
                        string lcRuta = loRespuesta._RutasFicheros.ElementAt(lnIndex);
                        // A blank path skips only that instance and records it in the error text;
                        // the remaining instances are still attached.
                        if (string.IsNullOrWhiteSpace(lcRuta))
                        {
                            lbHayErrores = true;
                            lcErrorMsj += "No se ha generado fichero para " + loInstanciaEntidad._CodigoInstancia + Environment.NewLine;
                            continue;
                        }

                        loBroker._AddOperacion(new OperationAdjuntarSolicitudConsentimiento(loInstanciaEntidad, lcRuta));
                    }
                    // All queued attach operations run in one pass, with any query-type ones sent
                    // as a single SQL batch.
                    loBroker._EjecutarOperaciones();

                    // Any skipped instance gives CompletadoConErrores; otherwise
                    // CompletadoCorrectamente with empty details.
                    loResult._Estado = lbHayErrores ? Interficies.eResultadoProceso.CompletadoConErrores : Interficies.eResultadoProceso.CompletadoCorrectamente;
                    loResult._DetallesDelProceso = lcErrorMsj;
                }
                else
                {
                    loResult._Estado = Interficies.eResultadoProceso.Error;
                    loResult._DetallesDelProceso = "La solicitud no se ha completado correctamente, los ficheros generados no concuerdan con las solicitudes.";
                }
            }
            else
            {
                loResult._Estado = Interficies.eResultadoProceso.Error;
                // The provider's own error message follows a blank line.
                loResult._DetallesDelProceso = "La solicitud no se ha podido completar: " + Environment.NewLine + Environment.NewLine + loRespuesta._MessageError;
            }
            
            return loResult;
        }

        /// <summary>
        /// Indica si la entidad de origen esta marcada para no recibir comunicados
        /// </summary>
        private bool laEntidadPuedeRecibirComunicados(object toSender)
        {
            bool lbEnviarComunicado = true;
            
            if (toSender is Mantes.ManteExtEntidades)
            {
                lbEnviarComunicado = (toSender as Mantes.ManteExtEntidades)._NoEnviarComunicados;
            }

            return lbEnviarComunicado;
        }
    }
}

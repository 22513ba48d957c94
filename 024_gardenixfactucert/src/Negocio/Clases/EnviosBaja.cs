using gardenix.factucert.DataAccess.Clases;
using gardenix.factucert.DataAccess.Dto;
using gardenix.factucert.DataAccess.Interfaz;
using gardenix.factucert.Negocio.Enums;
using gardenix.factucert.Visual.Forms;
using brinoria.functions;
using brinoria.images.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace gardenix.factucert.Negocio.Clases
{
    /// <summary>
    /// Reads the per-terminal records of leaving the verified-invoicing system and turns them into
    /// a status, an icon and user messages.
    /// </summary>
    public class EnviosBaja
    {
        #region Variables de clase
        #region interfaces de acceso a datos
        ICertificationDA accesoDatos;
        #endregion
        private enum EstadoEnviosBaja
        {
            Correcto = 0,
            Aviso = 1,
            Error = 2,
        }

        /// <summary>
        /// Filled by EstadoEnvios and read afterwards by _EnviosBajaIncorrecto, so EstadoEnvios
        /// must run before the terminal list is built.
        /// </summary>
        List<EnviosBajaDTO> listaEnvios;
        #endregion

        #region Constructores 
        public EnviosBaja(ICertificationDA toCertificacionDA)
        {
            accesoDatos = toCertificacionDA;
        }

        /// <summary>
        /// Default constructor uses the concrete data access; the other overload lets a different
        /// ICertificationDA be injected.
        /// </summary>
        public EnviosBaja() : this(new CertificationDA())
        {

        }
        #endregion

        #region Métodos públicos
        /// <summary>
        /// Obtener envios
        /// </summary>
        /// <param name="tcEmpresa"></param>
        public List<EnviosBajaDTO> _ObtenerEnviosBaja(string tcEmpresa)
        {
            return ObtenerDatos(tcEmpresa);
        }
        /// <summary>
        /// Mostrar formulario con la lista de envios 
        /// </summary>
        /// <param name="tcEmpresa"></param>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public void _MostrarEnviosBaja(string tcEmpresa)
        {
            new frmEnviosBajaFactuCert
            {
                _datos = ObtenerDatos(tcEmpresa)
            }._ShowDialog();
        }
        /// <summary>
        /// Obtiene el estado de los envíos de baja
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="tcTooltip">Texto para un posible tooltip con las incidencias</param>
        /// <returns>True si ha encontrado datos en la tabla. En caso contrario: false</returns>
        public bool _ExistenEnviosBaja(string tcEmpresa, ref Image toImagenIcono, ref string tcTooltip)
        {
            // Both outputs are reset first so callers get null and empty when there are no
            // records.
            toImagenIcono = null;
            tcTooltip = string.Empty;

            var loDatos = ObtenerDatos(tcEmpresa);
            if (loDatos != null && loDatos.Any())
            {
                switch (ObtenerEstadoEnviosBaja(loDatos, out tcTooltip))
                {
                    case EstadoEnviosBaja.Correcto:
                        toImagenIcono = Resources.icon_correcto;
                        break;
                    case EstadoEnviosBaja.Aviso:
                        toImagenIcono = gardenix.factucert.Properties.Resources.icon_aviso;
                        break;
                    case EstadoEnviosBaja.Error:
                        toImagenIcono = Resources.icon_error;
                        break;
                }

                // Returns true whenever records exist, whatever their status; the icon carries the
                // status.
                return true;
            }

            return false;
        }
        /// <summary>
        /// Comprueba si existen datos en la tabla de envios de baja y si el estado es correcto
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <returns></returns>
        public bool _EnviosBajaCorrecto(string tcEmpresa)
        {
            var llEstadoBusquedaCorrecto = new List<EstadoEnviosBaja>() { EstadoEnviosBaja.Correcto };

            return EstadoEnvios(tcEmpresa, llEstadoBusquedaCorrecto);
        }
        /// <summary>
        /// Comprueba si existen datos en la tabla de envios de baja y si el estado es Aviso o Error
        /// </summary>
        /// <param name="toConfig"></param>
        /// <param name="tcMensaje"></param>
        /// <returns></returns>
        public bool _EnviosBajaIncorrecto(ConfigFactuCert toConfig, ref string tcMensaje)
        {
            var llEstadoBusqueda = new List<EstadoEnviosBaja>() { EstadoEnviosBaja.Aviso, EstadoEnviosBaja.Error };

            var haySistemas = EstadoEnvios(toConfig._Empresa, llEstadoBusqueda);

            // The message stays empty when no record is in Aviso or Error.
            tcMensaje = string.Empty;
            if (haySistemas)
            {
                // _NSistema is cast to NuevoSistema_Baja only to get its description for the
                // message.
                var lcSistema = FUNCTIONS._GetEnumDescription((NuevoSistema_Baja)toConfig._NSistema);
                var llTerminales = ObtenerTerminalesSinEnviosCorrecto(listaEnvios);
                var lcTerminales = string.Empty;

                // With one terminal the message names it alone; otherwise all but the last are
                // joined by commas and the last follows "y", e.g. "A, B y C".
                if (llTerminales.Count == 1)
                {
                    lcTerminales = $"en el terminal {llTerminales[0].Trim()}";
                }
                else
                {
                    lcTerminales =
                      $"en los terminales: " +
                        $"{ string.Join(", ", llTerminales.Take(llTerminales.Count - 1).Select(t => t.Trim()))} " +
                        "y " +
                        $"{ llTerminales.Last().Trim()}";
                }


                tcMensaje =
                    $"Imposible cambiar de sistema VERI*FACTU a {lcSistema}. " +
                     $"{Environment.NewLine}{Environment.NewLine}" +
                    $"No se ha notificado la baja a la AEAT {lcTerminales}." +
                    $"{Environment.NewLine}{Environment.NewLine}" +
                    $"Se continuará certificando en sistema: VERI*FACTU." +
                    $"{Environment.NewLine}{Environment.NewLine}" +
                    $"Si se quiere dar de nuevo de baja ha de marcar la baja en: Empresa/Add-ons/Facturación certificada/General.";
            }

            return haySistemas;
        }
        /// <summary>
        /// Eliminar registros de la tabla EnviosBaja
        /// </summary>
        /// <param name="toConfig"></param>
        /// <returns></returns>
        public bool _EnviosBajaEliminar(ConfigFactuCert toConfig)
        {
            return accesoDatos.EnviosBajaEliminar(toConfig._Empresa);
        }
        #endregion

        #region Métodos privados
        /// <summary>
        /// Devuelve si existe o no datos en la tabla según el estado de los envíos 
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="listadoEstados"></param>
        /// <returns></returns>
        private bool EstadoEnvios(string tcEmpresa, List<EstadoEnviosBaja> listadoEstados)
        {
            // Reloads the records on every call and keeps them in listaEnvios for later use by the
            // caller.
            listaEnvios = ObtenerDatos(tcEmpresa);
            if (listaEnvios != null && listaEnvios.Any())
            {
                // Only the status is used here; the tooltip text is discarded.
                var estado = ObtenerEstadoEnviosBaja(listaEnvios, out var tooltip);

                return listadoEstados.Contains(estado);
            }

            return false;
        }
        /// <summary>
        /// Devolver los terminales sin envios correctos 
        /// </summary>
        private List<string> ObtenerTerminalesSinEnviosCorrecto(List<EnviosBajaDTO> lista)
        {
            if (lista == null || !lista.Any()) return new List<string>();

            // A terminal counts as not sent unless EstadoEnv is 1 and EstadoAdm is 1 or 2, the
            // exact negation of EsEnviadoCorrecto.
            bool EstadoAltaNoEnviado(EnviosBajaDTO dto)
                => dto.EstadoEnv != 1
                || (dto.EstadoAdm != 1
                && !(dto.EstadoAdm == 2));

            // Distinct keeps each terminal once even if it has several pending records; names are
            // compared untrimmed.
            return lista
                .Where(EstadoAltaNoEnviado)
                .Select(dto => dto.Terminal)
                .Distinct()
                .ToList();
        }
        /// <summary>
        /// Obtiene la informacion de la tabla de envios de baja
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <returns></returns>
        private List<EnviosBajaDTO> ObtenerDatos(string tcEmpresa)
        {
            return accesoDatos.ObtenerEnviosBajaList(tcEmpresa);
        }
        /// <summary>
        /// Calcula el estado de los envíos de baja
        /// </summary>
        /// <param name="enviosBaja"></param>
        /// <param name="tooltip"></param>
        /// <returns></returns>
        private EstadoEnviosBaja ObtenerEstadoEnviosBaja(List<EnviosBajaDTO> enviosBaja, out string tooltip)
        {
            bool EsEnviadoCorrecto(EnviosBajaDTO dto) 
                => dto.EstadoEnv == 1 
                && (dto.EstadoAdm == 1 || dto.EstadoAdm == 2);

            // Only the pairs (2,3) and (0,0) count as errors; other combinations are neither
            // correct nor error.
            bool EsNoEnviadoOError(EnviosBajaDTO dto) 
                => dto.EstadoEnv == 2 && dto.EstadoAdm == 3
                || dto.EstadoEnv == 0 && dto.EstadoAdm == 0;

            tooltip = string.Empty;
            if (enviosBaja != null && enviosBaja.Any())
            {
                var correcto = enviosBaja.All(EsEnviadoCorrecto);
                var hayCorrecto = enviosBaja.Any(EsEnviadoCorrecto);
                var hayError = enviosBaja.Any(EsNoEnviadoOError);

                // Correcto needs every record correct; Aviso needs at least one correct and at
                // least one error record.
                if (correcto)
                {
                    tooltip = "Se ha enviado a la AEAT la baja en VERI*FACTU para todos los terminales.";
                    return EstadoEnviosBaja.Correcto;
                }
                if (hayCorrecto && hayError)
                {
                    tooltip = "No se ha podido enviar a la AEAT la baja en VERI*FACTU en algún terminal.";
                    return EstadoEnviosBaja.Aviso;
                }
            }

            // Everything else, including a mix of correct records with unrecognised state pairs,
            // falls through to Error.
            tooltip = "No se ha podido enviar a la AEAT la baja en VERI*FACTU en ningún terminal.";
            return EstadoEnviosBaja.Error;
        }
        #endregion
    }
}

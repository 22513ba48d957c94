/*
 * Wraps an RGPD communications manager behind the same interface and filters recipients before
 * sending. A record is dropped when its RGPD add-on has the no-communications flag set and its
 * block start date is past or absent. Each dropped record's code and name are added to a message,
 * which is appended to the response's error text whether or not anything was sent. If no
 * recipients remain, the wrapped manager is not called. The discard message lives in instance
 * fields between the filtering step and the reply, and is reset at the end of each call.
 */
using CallaBex.S50.Comunicados.Negocio.Clases;
using CallaBex.S50.Comunicados.Visual.Forms;
using brinoria.empresa;
using brinoria.@global;
using brinoria.interficies;
using gardenix.rgpd.Negocio.Mantes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.ewbase;
using brinoria.ewbase.Clases;

namespace gardenix.rgpd.Negocio {
    public class RgpdComunicadosManagerFiltrado : IRgpdComunicadosOperationProvider {
        private readonly IRgpdComunicadosOperationProvider decorator;
        private List<string> lisCodigosDescartados = new List<string>();
        private string mensajeDescartados = string.Empty;

        public RgpdComunicadosManagerFiltrado() {
            decorator = new RgpdComunicadosManager();
        }

        public IRespuestaComunicado _RgpdEnviarComunicado(ISolicitudComunicado toSolicitud) {
            // The filtered list replaces the one in the caller's request. Except is evaluated
            // lazily and also collapses repeated entries of the same record.
            toSolicitud._Mantenimientos = quitarLosQueNoPermitenComunicados(toSolicitud._Mantenimientos.ToList());
            IRespuestaComunicado loRespuesta;
            if (toSolicitud._Mantenimientos.Count() > 0) {
                loRespuesta = decorator._RgpdEnviarComunicado(toSolicitud);
            } else {
                // With every recipient discarded, the reply says only "not executed", and the
                // discard list becomes its message.
                loRespuesta = generarRespuestaTodosBloqueados();
            }
            loRespuesta._MessageError = adjuntarInformacionDescartados(loRespuesta._MessageError);
            limpiarVariables();
            return loRespuesta;
        }
        private void limpiarVariables() {
            mensajeDescartados = string.Empty;
            lisCodigosDescartados = new List<string>();
        }
        private IRespuestaComunicado generarRespuestaTodosBloqueados() {
            var loRespuesta = new RespuestaComunicado();
            loRespuesta._Ejecutado = false;
            return loRespuesta;
        }
        private string adjuntarInformacionDescartados(string tcMensajeOriginal) {
            // A blank line separates the two texts only when the original one has content.
            if(!string.IsNullOrWhiteSpace(mensajeDescartados)) {
                if (!string.IsNullOrWhiteSpace(tcMensajeOriginal)) 
                    tcMensajeOriginal = tcMensajeOriginal + Environment.NewLine + Environment.NewLine;
                tcMensajeOriginal = tcMensajeOriginal + mensajeDescartados;
            }
            return tcMensajeOriginal;
        }
        private IEnumerable<IMante> quitarLosQueNoPermitenComunicados(List<IMante> tlisDestinatarios) {
            var lisDescartados = tlisDestinatarios
                .Where(loDest => noPermiteComunicados(loDest))
                .ToList();
            tratarDescartados(lisDescartados);
            return tlisDestinatarios.Except(lisDescartados);
        }
        /// <summary>
        /// Records without an RGPD add-on are always kept. Both conditions must hold to discard a
        /// record, so the flag alone is not enough when the block date is still in the future.
        /// </summary>
        private bool noPermiteComunicados(IMante toInstanciaEvaluable) {
            object loDatos;
            ((ewMante)toInstanciaEvaluable)._Addons.TryGetValue("RGPD",out loDatos);
            if(loDatos != null) {
                var lbNoEnviarComunicados = ((ManteExtEntidades)loDatos)._NoEnviarComunicados;
                var lbFechaLimiteExcedida = evaluarFechaLimiteExcedida(loDatos as ManteExtEntidades);
                return lbNoEnviarComunicados && lbFechaLimiteExcedida;
            }
            return false;
        }
        /// <summary>
        /// Example: no block date gives true. A date of yesterday gives true. A date of tomorrow,
        /// or exactly now, gives false because Compare returns 0 or less. The date is compared
        /// against local time.
        /// </summary>
        private bool evaluarFechaLimiteExcedida(ManteExtEntidades toDatosEntidad) {
            DateTime? ldFechaInicioBloqueo = toDatosEntidad._FechaInicioBloqueo;
            var lbFechaLimiteExcedida = true;
            if (ldFechaInicioBloqueo.HasValue) {
                if (DateTime.Compare(DateTime.Now, (DateTime)ldFechaInicioBloqueo) > 0)
                    lbFechaLimiteExcedida = true;
                else
                    lbFechaLimiteExcedida = false;
            }
            return lbFechaLimiteExcedida;
        }
        private void tratarDescartados(List<IMante> tlisDescartados) {
            if (tlisDescartados.Any()) {
                // The header is written only when something was discarded, followed by one "code -
                // name" line per record.
                mensajeDescartados = "Se ha detectado que no se permite el envío de comunicados ya que la fecha de inicio bloqueo está activa para:"+Environment.NewLine;
                tlisDescartados.ForEach((loEle) => {
                    generarMensajeDescarte(loEle);
                });
            }
        }
        private void generarMensajeDescarte(IMante toMante) {
            mensajeDescartados = mensajeDescartados + $"{toMante._Codigo} - {toMante._Nombre}" + Environment.NewLine;
        }
    }
}

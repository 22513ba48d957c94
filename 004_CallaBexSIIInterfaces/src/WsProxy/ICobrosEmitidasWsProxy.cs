using CallaBex.SII.Interfaces.WsProxy;

namespace CallaBex.SII.Interfaces.WsProxy
{
    /// <summary>
    /// Gestiona el acceso al WebProxy del Cobros emitidos.
    /// </summary>
    public interface ICobrosEmitidasWsProxy : IsiiService
    {
        /// <summary>
        /// Accede al WSProxy para la Incorporación del Cobros Emitidos.
        /// </summary>
        /// <param name="suministroLRCobrosEmitidas">Estructura del Cobro.</param>
        /// <returns>El objeto a mapear en el Adaptador.</returns>
        object SuministroLRCobrosEmitidas(object suministroLRCobrosEmitidas);

        /// <summary>
        /// Accede al WSProxy para la Consutla de los Cobros Emitidos.
        /// </summary>
        /// <param name="consultaCobros">Estructura del Cobro.</param>
        /// <returns>Cobros emitidos mapeado a la respuesta del servicio..</returns>
        object ConsultaLRCobrosEmitidas(object consultaCobros);
    }
}

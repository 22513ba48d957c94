using CallaBex.SII.Interfaces.WsProxy;

namespace CallaBex.SII.Interfaces.WsProxy
{
    /// <summary>
    /// Gestiona el acceso al WebProxy de los Pagos Recibidas.
    /// </summary>
    public interface IPagosRecibidasWsProxy : IsiiService
    {
        /// <summary>
        /// Accede al WSProxy para la Incorporación del Pago Recibidas.
        /// </summary>
        /// <param name="suministroLRPagosRecibidas">Estructura del Pago.</param>
        /// <returns>El objeto a mapear en el Adaptador.</returns>
        object SuministroLRPagosRecibidas(object suministroLRPagosRecibidas);

        /// <summary>
        /// Accede al WSProxy para la Consutla de los Pagos Recibidos.
        /// </summary>
        /// <param name="consultaPagos">Estructura del Pago.</param>
        /// <returns>Pago mapeado a la respuesta del servicio..</returns>
        object ConsultaLRPagosRecibidas(object consultaPagos);
    }
}

namespace CallaBex.SII.Interfaces.WsProxy
{
    /// <summary>
    /// Gestiona el acceso al WebProxy de las facturas Intracomunitarias.
    /// </summary>
    public interface IIntracomunitariasWsProxy : IsiiService
    {
        /// <summary>
        /// Accede al WSProxy para la Incorporación de Facturas Intracomunitarias.
        /// </summary>
        /// <param name="suministroLRDetOperacionIntracomunitaria">Estructura de las facturas a tratar.</param>
        /// <returns>El objeto a mapear en el Adaptador.</returns>
        object SuministroLRDetOperacionIntracomunitaria(object suministroLRDetOperacionIntracomunitaria);

        /// <summary>
        /// Accede al WSProxy para la anulación de Facturas Intracomunitarias.
        /// </summary>
        /// <param name="bajaLRDetOperacionIntracomunitaria">Estructura de la las facturas a tratar.</param>
        /// <returns>El objeto a mapear en el Adaptador.</returns>
        object AnulacionLRDetOperacionIntracomunitaria(object bajaLRDetOperacionIntracomunitaria);

        /// <summary>
        /// Accede al WSProxy para la Consutla de las Facturas Intracomunitarias.
        /// </summary>
        /// <param name="consultaLRDetOperIntracomunitarias">Estructura de la Consulta.</param>
        /// <returns>IdFactura mapeado a la respuesta del servicio..</returns>
        object ConsultaLRDetOperacionIntracomunitaria(object consultaLRDetOperIntracomunitarias);
    }
}

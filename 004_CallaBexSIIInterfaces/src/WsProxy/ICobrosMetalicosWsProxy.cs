namespace CallaBex.SII.Interfaces.WsProxy
{
    /// <summary>
    /// Gestiona el acceso al WebProxy del Cobros Metalico.
    /// </summary>
    public interface ICobrosMetalicosWsProxy : IsiiService
    {
        /// <summary>
        /// Accede al WSProxy para la Incorporación de Cobros Metalico.
        /// </summary>
        /// <param name="suministroLRCobrosMetalico">Estructura del Cobro.</param>
        /// <returns>El objeto a mapear en el Adaptador.</returns>
        object SuministroLRCobrosMetalico(object suministroLRCobrosMetalico);

        /// <summary>
        /// Accede al WSProxy para la anulación de Cobros Metalico.
        /// </summary>
        /// <param name="bajaLRCobrosMetalico">Identificador de la factura.</param>
        /// <returns>El objeto a mapear en el Adaptador.</returns>
        object AnulacionLRCobrosMetalico(object bajaLRCobrosMetalico);

        /// <summary>
        /// Accede al WSProxy para la Consutla de las Cobros Metalico.
        /// </summary>
        /// <param name="consultaLRCobrosMetalico">Estructura del Cobro.</param>
        /// <returns>Cobro mapeado a la respuesta del servicio..</returns>
        object ConsultaLRCobrosMetalico(object consultaLRCobrosMetalico);
    }
}

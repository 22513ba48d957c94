namespace CallaBex.SII.Interfaces.WsProxy
{
    /// <summary>
    /// Gestiona el acceso al WebProxy de las facturas Recibidas.
    /// </summary>
    public interface IFactRecibidasWsProxy : IsiiService
    {
        /// <summary>
        /// Accede al WSProxy para la Incorporación de Facturas recibidas.
        /// </summary>
        /// <param name="suministroLRFacturasRecibidas">Estructura de las facturas a tratar.</param>
        /// <returns>El objeto a mapear en el Adaptador.</returns>
        object SuministroLRFacturasRecibidas(object suministroLRFacturasRecibidas);

        /// <summary>
        /// Accede al WSProxy para la anulación de factura recibidas.
        /// </summary>
        /// <param name="bajaLRFacturasRecibidas">Estructura de la las facturas a tratar.</param>
        /// <returns>El objeto a mapear en el Adaptador.</returns>
        object AnulacionLRFacturasRecibidas(object bajaLRFacturasRecibidas);

        /// <summary>
        /// Accede al WSProxy para la Consutla de las Facturas Recibidas.
        /// </summary>
        /// <param name="consultaLRFacturasRecibidas">Estructura de la Consulta.</param>
        /// <returns>Facturas recibidas mapeado a la respuesta del servicio..</returns>
        object ConsultaLRFacturasRecibidas(object consultaLRFacturasRecibidas);
    }
}

namespace CallaBex.SII.Interfaces.WsProxy
{
    /// <summary>
    /// Gestiona el acceso al WebProxy de las facturas emitidas.
    /// </summary>
    public interface IFactEmitidasWsProxy : IsiiService
    {
        /// <summary>
        /// Accede al WSProxy para la Incorporación de Facturas Emitidas.
        /// </summary>
        /// <param name="suministroLRFacturasEmitidas">Estructura de las facturas a tratar.</param>
        /// <returns>El objeto a mapear en el Adaptador.</returns>
        object SuministroLRFacturasEmitidas(object suministroLRFacturasEmitidas);

        /// <summary>
        /// Accede al WSProxy para la anulación de facturas emitidas.
        /// </summary>
        /// <param name="bajaLRFacturasEmitidas">Estructura de la las facturas a tratar.</param>
        /// <returns>El objeto a mapear en el Adaptador.</returns>
        object AnulacionLRFacturasEmitidas(object bajaLRFacturasEmitidas);

        /// <summary>
        /// Accede al WSProxy para la Consutla de las Facturas Emitidas.
        /// </summary>
        /// <param name="consultaLRFacturasEmitidas">Estructura de la Consulta.</param>
        /// <returns>IdFactura mapeado a la respuesta del servicio..</returns>
        object ConsultaLRFacturasEmitidas(object consultaLRFacturasEmitidas);
    }
}

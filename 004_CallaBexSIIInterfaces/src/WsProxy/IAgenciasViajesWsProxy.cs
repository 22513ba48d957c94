namespace CallaBex.SII.Interfaces.WsProxy
{
    /// <summary>
    /// Gestiona el acceso al WebProxy del operaciones de agencias de viajes.
    /// </summary>
    public interface IAgenciasViajesWsProxy : IsiiService
    {
        /// <summary>
        /// Accede al WSProxy para la Incorporación de las AgenciasViajes.
        /// </summary>
        /// <param name="suministroLrAgenciasViajes">Estructura de las facturas a tratar.</param>
        /// <returns>El objeto a mapear en el Adaptador.</returns>
        object SuministroLRAgenciasViajes(object suministroLrAgenciasViajes);

        /// <summary>
        /// Accede al WSProxy para la anulación de las AgenciasViajes.
        /// </summary>
        /// <param name="bajaLrAgenciasViajes">Estructura de la las facturas a tratar.</param>
        /// <returns>El objeto a mapear en el Adaptador.</returns>
        object AnulacionLRAgenciasViajes(object bajaLrAgenciasViajes);

        /// <summary>
        /// Accede al WSProxy para la Consutla de las AgenciasViajes.
        /// </summary>
        /// <param name="consultaLrAgenciasViajes1">Estructura de la Consulta.</param>
        /// <returns>IdFactura mapeado a la respuesta del servicio..</returns>
        object ConsultaLRAgenciasViajes(object consultaLrAgenciasViajes1);
    }
}

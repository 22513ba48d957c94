namespace CallaBex.SII.Interfaces.WsProxy
{
    /// <summary>
    /// Gestiona el acceso al WebProxy de las operaciones de seguros.
    /// </summary>
    public interface IOperacionesSegurosWsProxy : IsiiService
    {
        /// <summary>
        /// Accede al WSProxy para la Incorporación de operaciones de seguros.
        /// </summary>
        /// <param name="suministroLROperacionesSeguros">Estructura de la operación.</param>
        /// <returns>El objeto a mapear en el Adaptador.</returns>
        object SuministroLROperacionesSeguros(object suministroLROperacionesSeguros);

        /// <summary>
        /// Accede al WSProxy para la anulación de operaciones de seguros.
        /// </summary>
        /// <param name="bajaLROperacionesSeguros">Estructura de la operación a anular.</param>
        /// <returns>El objeto a mapear en el Adaptador.</returns>
        object AnulacionLROperacionesSeguros(object bajaLROperacionesSeguros);

        /// <summary>
        /// Accede al WSProxy para la Consutla de las operaciones de seguros.
        /// </summary>
        /// <param name="consultaLROperacionesSeguros">Estructura de la Consulta.</param>
        /// <returns>IdFactura mapeado a la respuesta del servicio..</returns>
        object ConsultaLROperacionesSeguros(object consultaLROperacionesSeguros);
    }
}

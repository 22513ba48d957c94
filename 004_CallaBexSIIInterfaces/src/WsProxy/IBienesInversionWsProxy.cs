namespace CallaBex.SII.Interfaces.WsProxy
{
    /// <summary>
    /// Gestiona el acceso al WebProxy de la venta de bienes de inversión.
    /// </summary>
    public interface IBienesInversionWsProxy : IsiiService
    {
        /// <summary>
        /// Accede al WSProxy para la Incorporación de venta de bienes de inversión.
        /// </summary>
        /// <param name="suministroLRBienesInversion">Estructura de las facturas a tratar.</param>
        /// <returns>El objeto a mapear en el Adaptador.</returns>
        object SuministroLRBienesInversion(object suministroLRBienesInversion);

        /// <summary>
        /// Accede al WSProxy para la anulación de venta de bienes de inversión.
        /// </summary>
        /// <param name="bajaLRBienesInversion">Estructura de la las facturas a tratar.</param>
        /// <returns>El objeto a mapear en el Adaptador.</returns>
        object AnulacionLRBienesInversion(object bajaLRBienesInversion);

        /// <summary>
        /// Accede al WSProxy para la Consutla de venta de bienes de inversión.
        /// </summary>
        /// <param name="consultaLRBienesInversion">Estructura de la Consulta.</param>
        /// <returns>IdFactura mapeado a la respuesta del servicio..</returns>
        object ConsultaLRBienesInversion(object consultaLRBienesInversion);
    }
}

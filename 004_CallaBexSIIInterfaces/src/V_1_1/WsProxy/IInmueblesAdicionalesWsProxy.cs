using CallaBex.SII.Interfaces.WsProxy;

namespace CallaBex.SII.Interfaces.V_1_1.WsProxy
{
    /// <summary>
    /// Gestiona el acceso al WebProxy de los inmuebles adicionales.
    /// </summary>
    public interface IInmueblesAdicionalesWsProxy : IsiiService
    {
        /// <summary>
        /// Accede al WSProxy para la Incorporación de los inmuebles adicionales.
        /// </summary>
        /// <param name="suministroLRInmueblesAdicionales">Estructura de la inversion del sujeto pasivo.</param>
        /// <returns>El objeto a mapear en el Adaptador.</returns>
        object SuministroLRInmueblesAdicionales(object suministroLRInmueblesAdicionales);

        /// <summary>
        /// Accede al WSProxy para la Consutla para la inversion del sujeto pasivo.
        /// </summary>
        /// <param name="consultaInmueblesAdicionales">Estructura de la Consulta.</param>
        /// <returns>IdFactura mapeado a la respuesta del servicio..</returns>
        object ConsultaLRInmueblesAdicionales(object consultaInmueblesAdicionales);
    }
}

using CallaBex.SII.Interfaces.WsProxy;

namespace CallaBex.SII.Interfaces.WsProxy
{
    /// <summary>
    /// Interfaz del servicio VNif.
    /// </summary>
    public interface IVNifWsProxy : IsiiService
    {
        /// <summary>
        /// Servicio de VNifV1.
        /// </summary>
        /// <param name="vNifV1Ent">Parámetro de entrada para el servicio VNifV1.</param>
        /// <returns>El objeto a mapear en el Adaptador.</returns>        
        object VNifV1(object vNifV1Ent);
    }
}

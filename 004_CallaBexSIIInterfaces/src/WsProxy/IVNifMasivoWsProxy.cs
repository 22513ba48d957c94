using CallaBex.SII.Interfaces.WsProxy;

namespace CallaBex.SII.Interfaces.WsProxy
{
    /// <summary>
    /// Interfaz del servicio VNifMasivo.
    /// </summary>
    public interface IVNifMasivoWsProxy : IsiiService
    {
        /// <summary>
        /// Servicio de VNifV2.
        /// </summary>
        /// <param name="vNifV2Ent">Entidad IVNifV2.</param>
        /// <returns>El objeto a mapear en el Adaptador.</returns>
        object VNifV2(object vNifV2Ent);
    }
}

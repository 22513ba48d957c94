/*
 * Carries a sender, a choice among three fields, and up to two string values, all set once by the
 * constructor.
 */
namespace brinoria.cliente.Forms
{
    public class CambioDatosSocialMediaCliente
    {
        /// <summary>
        /// The members have explicit numbers 0 to 2, so casting from an int maps 1 to Twitter.
        /// </summary>
        public enum CampoActualizar
        {
            FaceBook = 0,
            Twitter = 1,
            Skype = 2
        }
        public object _Sender { get; set; }
        public CampoActualizar _CampoActualizar { get; set; }
        public string _ValorCampo { get; set; }
        public string _ValorCampo2 { get; set; }
        /// <summary>
        /// When the caller passes only one value, the second one is an empty string rather than
        /// null.
        /// </summary>
        public CambioDatosSocialMediaCliente(object sender, CampoActualizar teCampoActualizar, string tcValorCampo, string tcValorCampo2 = "")
        {
            _Sender = sender;
            _CampoActualizar = teCampoActualizar;
            _ValorCampo = tcValorCampo;
            _ValorCampo2 = tcValorCampo2;
        }
    }
}

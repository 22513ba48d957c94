/*
 * Packs a sender, an action-type string and an untyped values object into one instance, exposed
 * and replaceable through public properties.
 */
namespace brinoria.tpv.Forms
{
    public class RealizarAccionEnPagina
    {
        public object _Sender { get; set; }
        public string _TipoAccion { get; set; }
        public object _Valores { get; set; }

        public RealizarAccionEnPagina(object sender, string tcTipoAccion, object toValores)
        {
            _Sender = sender;
            _TipoAccion = tcTipoAccion;
            _Valores = toValores;
        }
    }
}

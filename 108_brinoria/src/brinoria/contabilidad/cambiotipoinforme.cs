/*
 * Carries only the object passed at construction, exposed through a settable _Sender property.
 */
namespace brinoria.contabilidad {

    public class CambioTipoInforme {

        public object _Sender { get; set; }

        public CambioTipoInforme(object sender) {

            _Sender = sender;

        }

    }

}

/*
 * Pairs the constructor's sender with a public, writable flag that starts as true.
 */
namespace brinoria.contabilidad {

    public class ComprobacionDatosA2 {

        public object _Sender { get; set; }

        public bool _RespuestaConfirmacion = true;

        public ComprobacionDatosA2(object sender) {

            _Sender = sender;

        }

    }

}

/*
 * Pairs the constructor's sender with a public, writable flag that starts as false; callers read
 * or change both fields directly.
 */
namespace brinoria.contabilidad {

    public class ComprobacionDatosTitularFisicaAsimilada {

        public object _Sender { get; set; }

        public bool _ContieneFilas = false;

        public ComprobacionDatosTitularFisicaAsimilada(object sender) {

            _Sender = sender;

        }

    }

}

namespace brinoria.contabilidad {

    public class ComprobacionDatosTitularFisica25 {

        public object _Sender { get; set; }

        public int _TipoMensaje = 1;

        /// <summary>
        /// Both message and check types start at 1.
        /// </summary>
        public int _TipoComprobacionCapitalVoto = 1;

        public bool _ContieneFilasCapital = false;

        public bool _ContieneFilasVoto = false;

        public bool _ContieneFilas {

            get {

                // Computed on each read, so setting either capital or voting flag is enough; it
                // cannot be assigned directly.
                return (_ContieneFilasCapital || _ContieneFilasVoto);

            }

        }

        public ComprobacionDatosTitularFisica25(object sender) {

            _Sender = sender;

        }

    }

}

namespace brinoria.contabilidad {

    public class ComprobacionDatosTitularFisica25 {

        public object _Sender { get; set; }

        /// <summary>
        /// Values of _TipoMensaje read by the holder page: 2 recomputes the flags of the list named
        /// by _TipoComprobacionCapitalVoto from the indirect share and warns when none has one.
        /// Written from the chain pages, which ask for that check before adding a row.
        /// </summary>
        public enum EnumMensajes
        {
            MensajeAviso_AccionDirecta = 2
        }

        /// <summary>Values of _TipoComprobacionCapitalVoto: 1 capital list, 2 voting-rights list.</summary>
        public enum EnumTipoCapitalVoto
        {
            Capital = 1,
            Voto = 2
        }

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

/*
 * Parameter objects for creating a remittance: a shared date and bank codes, a collection variant
 * that adds document type, SEPA scheme and credit flag, and a payment variant that publicly adds
 * only a payment SEPA scheme.
 */
namespace brinoria.contabilidad
{
    using System;
    using System.ComponentModel;

    public class ParamCreacionRemesa
    {
        public DateTime _Fecha { get; set; }
        /// <summary>
        /// DefaultValue only records metadata for designers and serializers and does not initialize
        /// the property, so these strings start as null.
        /// </summary>
        [DefaultValue("")]
        public string _Banco { get; set; }
        [DefaultValue("")]
        public string _BancoAdeudo { get; set; }
    }

    public class ParamCreacionRemesaCobro : ParamCreacionRemesa
    {
        [DefaultValue(TipoDocumentoRemesa.Previsiones)]
        public TipoDocumentoRemesa _TipoDocumentoRemesa { get; set; }
        [DefaultValue(TipoEsquemaRemesaSepa.Ninguno)]
        public TipoEsquemaRemesaSepa _EsquemaSepa { get; set; }
        [DefaultValue(false)]
        public bool _Abono { get; set; }
    }

    public class ParamCreacionRemesaPago : ParamCreacionRemesa
    {
        [DefaultValue(TipoDocumentoRemesa.Previsiones)]
        private TipoDocumentoRemesa _TipoDocumentoRemesa { get; set; } // No se utiliza
        [DefaultValue(TipoEsquemaRemesaSepaPagos.Ninguno)]
        public TipoEsquemaRemesaSepaPagos _EsquemaSepa { get; set; }
        [DefaultValue(false)]
        private bool _Abono { get; set; } // No se utiliza
    }
}

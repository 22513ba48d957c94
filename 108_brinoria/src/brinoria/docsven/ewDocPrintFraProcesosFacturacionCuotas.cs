/*
 * Adds flags for generating delivery notes, automatic invoicing and printing receipts, delivery
 * notes and invoices on top of the inherited batch settings. Nothing in this class reads them.
 */
namespace brinoria.docsven
{
    public class ewDocPrintFraProcesosFacturacionCuotas : ewDocPrintFraProcesos
    {
        /// <summary>
        /// Each property reads and writes its field directly, with no checks.
        /// </summary>
        private bool _lGenerarAlbaran;
        private bool _lFacturaAutomatica;
        private bool _lImprimirRecibo;
        private bool _lImprimirAlbaran;
        private bool _lImprimirFactura;

        public bool _GenerarAlbaran { get { return _lGenerarAlbaran; } set { _lGenerarAlbaran = value; } }

        public bool _FacturaAutomatica { get { return _lFacturaAutomatica; } set { _lFacturaAutomatica = value; } }

        public bool _ImprimirRecibo { get { return _lImprimirRecibo; } set { _lImprimirRecibo = value; } }

        public bool _ImprimirAlbaran { get { return _lImprimirAlbaran; } set { _lImprimirAlbaran = value; } }

        public bool _ImprimirFactura { get { return _lImprimirFactura; } set { _lImprimirFactura = value; } }

    }
}

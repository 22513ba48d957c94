// Written from its caller (DatosFacturaContabilizacionRegimenViajeros, whose designer configures
// the browse over the output VAT register IVAREPER and which hands it the entry shown): no file
// held it. It is the travellers' refund (DER) counterpart of btBrowDUASII.
using System.ComponentModel;
using brinoria.interficies;

namespace brinoria.botones
{
    /// <summary>
    /// Botón de búsqueda de las facturas con documento electrónico de reembolso (DER).
    /// </summary>
    public class btBrowDERSII : btBrowser
    {
        /// <summary>
        /// Asiento para el que se busca la factura DER.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IAsientos _Asiento { get; set; }
    }
}

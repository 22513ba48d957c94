// Written from its callers: the promissory note received maintenance (RECEP_PA), the collection
// remittances and the note selection screens.
using System;
using brinoria.ewbase;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Pagaré recibido de un cliente (PAGARE_C).
    /// </summary>
    public partial class PagareCobro : ewMante
    {
        public PagareCobro()
        {
        }
    }
}

// Written from its callers: the VAT breakdown dialogs of a journal entry line,
// frmAsientosIvaSoportado and frmAsientosIvaRepercutido, which derive from it.
using System;

namespace brinoria.contabilidad
{
    public partial class frmAsientosIva : frmAsientosBaseTipo
    {
        public frmAsientosIva()
        {
        }
    }
}

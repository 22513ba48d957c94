// Written from its callers: the cash-basis VAT dialogs of a journal entry line,
// frmAsientosIvaRECCSoportado and frmAsientosIvaRECCRepercutido, which derive from it.
using System;

namespace brinoria.contabilidad
{
    public partial class frmAsientosIvaRECC : frmAsientosBaseTipo
    {
        public frmAsientosIvaRECC()
        {
        }
    }
}

// Written from its callers: the withholding data of a journal entry line and the purchase invoice
// entry generator, which read a withholding type of TIPO_RET by its code.
using System;
using brinoria.ewbase;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Tipo de retención (TIPO_RET), con clave CODIGO.
    /// </summary>
    public class TipoRetencion : ewMante
    {
        public TipoRetencion()
        {
        }
    }
}

/*
 * Extension hook on an ITiposModelo document, with a TipoExecute value and a call receiving the
 * ITipoOperacionModelo list to load.
 */
using System.Collections.Generic;

using brinoria.contabilidad;

namespace brinoria.interficies
{
    using System.Windows.Forms;

    public interface IExtensionTiposModelo
    {
        ITiposModelo _Documento { get; set; }
        TipoExecute _eBeforeAfter { get; set; }

        void _LoadTiposModelos(List<ITipoOperacionModelo> toList);
    }
}

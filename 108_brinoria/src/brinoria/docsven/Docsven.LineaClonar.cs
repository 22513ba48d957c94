/*
 * Gives the line class an untyped clone entry point that forwards to a two-argument `_Clonar`
 * overload.
 */
using brinoria.interficies;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            /// <summary>
            /// The dynamic cast defers overload choice to run time, so the target's actual type
            /// selects which `_Clonar` runs.
            /// </summary>
            public void _Clonar(object toLinea)
            { this._Clonar((dynamic)toLinea, true); }                     // De momento parámetros a true.
        }
    }
}

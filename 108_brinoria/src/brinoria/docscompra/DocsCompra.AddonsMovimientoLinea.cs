/*
 * Notifies a purchase document's addons after one of its lines has moved. For each addon entry
 * holding an extension, the line's own extension for that addon gets the new line number, and the
 * addon is told the move with the old and destination positions. Both methods act only in the
 * After phase.
 */
using System.Collections.Generic;
using brinoria.formul;
using System.Windows.Forms;
using System.Data.SqlClient;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.docscompra;

namespace brinoria.docscompra {
    public partial class DocsCompra {
        public partial class ewDocCompraLin : IDocCompraLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable

        {
            protected internal void _Addons_MoverLinea(TipoExecute teBeforeAfter, ewDocCompraLin toLinAlb, int tnLineaAnt, int tnLineaDestino)
            {

                if (teBeforeAfter == TipoExecute.After)
                {
                    foreach (KeyValuePair<string, object> voAddon in _oDocumentoRef._Addons)
                    {
                        // A value of another type makes this cast throw InvalidCastException,
                        // while a null entry passes the cast and is skipped below.
                        var olDocExte = (IExtensionDocCompraDocumento)voAddon.Value;
                        if (olDocExte != null)
                        {
                            // Runs before _LineaMover, so the line extension holds the destination
                            // number by the time the addon handles the move.
                            _Addons_Cambio_Numero_Linea(TipoExecute.After, tnLineaAnt, tnLineaDestino);
                            olDocExte._LineaMover(toLinAlb, tnLineaAnt, tnLineaDestino);
                        }
                    }
                }
            }

            protected internal void _Addons_Cambio_Numero_Linea(TipoExecute teBeforeAfter, int lnOldLinea, int lnNewLinea)
            {
                if (teBeforeAfter == TipoExecute.After)
                {
                    foreach (KeyValuePair<string, object> voAddon in _oDocumentoRef._Addons)
                    {
                        var olDocExte = (_ExtensionDocCompraDocumento)voAddon.Value;
                        if (olDocExte != null)
                        {
                            // A null result means this addon keeps no extension for this line, so
                            // nothing is renumbered for it.
                            IExtensionDocsDocumentoLinea olLineaExte = olDocExte._Get_Linea_Ext(this);
                            if (olLineaExte != null)
                                olLineaExte._Cambio_Numero_Linea(lnNewLinea);
                        }
                    }
                }
            }
        }
    }
}

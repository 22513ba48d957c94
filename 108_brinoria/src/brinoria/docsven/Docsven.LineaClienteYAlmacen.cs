/*
 * Gives a sales document line the client and warehouse of its document's header, with an empty
 * string when the line has no document reference or the reference has no header.
 */
using brinoria.interficies;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            public string _Cliente
            {
                get
                {
                    // The header is typed dynamic, so _Cliente is bound at runtime, and a header
                    // without that member fails only when read.
                    dynamic oCabecera = _oDocVentaRef != null && _oDocVentaRef._Cabecera != null
                                        ? _oDocVentaRef._Cabecera
                                        : null;

                    return oCabecera != null
                           ? oCabecera._Cliente
                           : string.Empty;
                }
            }

            /// <summary>
            /// Unlike _Cliente, this is virtual, so a derived line can override where the warehouse
            /// comes from.
            /// </summary>
            public virtual string _Almacen
            {
                get
                {
                    dynamic oCabecera = _oDocVentaRef != null && _oDocVentaRef._Cabecera != null
                                        ? _oDocVentaRef._Cabecera
                                        : null;

                    return oCabecera != null ? oCabecera._Almacen : string.Empty;
                }
            }
        }
    }
}

/*
 * Adds three helpers to a purchase-document line: opening its destination document, recalculating
 * its prices, and moving it up one place in the parent document's lines.
 */
using System;
using System.Data.Common;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using brinoria.@global;
using brinoria.interficies;
using brinoria.docsven;

namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        public partial class ewDocCompraLin : IDocCompraLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            public virtual void _Show_Documento_Linea_Destino()
            {
                // Does nothing unless the parent document has a form.
                if (_oDocumentoRef._oForm != null)
                {
                    _Show_Documento_Linea(eTipoDocumento.Indeterminado, true, eTipoDocumentoTraspaso.DocumentoDestino);
                }
                return;
            }


            public void _ComprobacionesCalculoPreciosLinea()
            {
                // Passes "PRECIO" only for multi-currency documents.
                Recalcular_Precios(_oDocumentoRef._Multidivisa ? "PRECIO" : "", new decimal(1));
            }

            public bool _LineaSubir()
            {
                int indice = _oDocumentoRef._Lineas.IndexOf(this);
                // IndexOf gives -1 for a missing line and 0 for the first line, so both return
                // false without moving; otherwise a line at 3 moves to 2.
                return indice > 0 && _LineaMover(indice - 1);
            }
        }
    }
}

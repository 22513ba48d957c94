/*
 * Finds the source-document rows for a purchase line and marks the referenced document as
 * transferred once all its source lines have been transferred. Both lookup methods apply the same
 * guards, build a query with obtenerQueryParaConsultaDeLineaOrigen and run it through DB.SQLExec,
 * differing only in the flag passed to the query builder.
 */
using brinoria.db;
using System;
using System.Data;

namespace brinoria.docscompra
{
    /// <summary>
    /// Sirve para trabajar con lineas de compra
    /// </summary>
    public partial class DocsCompra
    {
        public partial class ewDocCompraLin : brinoria.interficies.ILineaOrdenable
        {
            /// <summary>
            /// Marca el documento al que se traspasan las líneas como traspasado y solo lectura si se han
            /// traspasado todas las líneas de origen
            /// </summary>
            private void ActualizarMarcaDocumentoTraspasado()
            {
                // Acts only when the document is linked to a form, no transfer is in progress, the
                // type is purchase order or purchase proposal, and every source line has been
                // transferred.
                if(_oDocumentoRef._LinkForm && !_Traspasando && (_oDocumentoRef._TipoDocumento == brinoria.docsven.eTipoDocumento.PedidoCompra 
                    || _oDocumentoRef._TipoDocumento == brinoria.docsven.eTipoDocumento.PropuestaCompra) && _oDocumentoRef._Documento_Traspasado_Totalmente())
                {
                    // The read-only disabled flag is raised only around the save and lowered again
                    // right after it.
                    _oDocumentoRef._Solo_Lectura_disabled = true;
                    _oDocumentoRef._Traspasado = true;
                    // The document and its header are both flagged before saving so the save
                    // stores the header mark too.
                    _oDocumentoRef._Cabecera._Traspasado = true;
                    _oDocumentoRef._Save();
                    _oDocumentoRef._Solo_Lectura_disabled = false;
                    // Refreshes the form after saving so it shows the new state.
                    _oDocumentoRef._Refrescar_Form();
                }
            }

            protected internal bool _Buscar_Document_Origen(ref System.Data.DataTable loResultados)
            {
                // Returns false without querying when the document number is blank, or when the
                // "wl_depositos" variable is false and _Doc is 3.
                if (string.IsNullOrWhiteSpace(_Doc_Num) || (!Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_depositos")) && _Doc == 3)) return false;

                string query = obtenerQueryParaConsultaDeLineaOrigen(false);

                // Results come back through the ref table; a failed execution returns false, and
                // an empty result also returns false.
                if (!brinoria.db.DB.SQLExec(query, ref loResultados)) return false;

                if (loResultados.Rows.Count > 0) return true;

                return false;
            }

            protected internal bool _Buscar_Document_Origen_Filtrado_Por_Linea(ref System.Data.DataTable loResultados)
            {
                if (string.IsNullOrWhiteSpace(_Doc_Num) || (!Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_depositos")) && _Doc == 3)) return false;

                // Passes true to the query builder.
                string query = obtenerQueryParaConsultaDeLineaOrigen(true);

                if (!brinoria.db.DB.SQLExec(query, ref loResultados)) return false;

                if (loResultados.Rows.Count > 0) return true;

                return false;
            }
        }
    }

}

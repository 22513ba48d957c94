namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        #region ewDocCompraLin

        /// <summary>
        /// Extensor de la interface de las lineas de los documentos de compra(ewDocCompraLin).
        /// </summary>
        public partial class ewDocCompraLin : interficies.IDocCompraLin, interficies.IDocumentLinea, interficies.IDocumentoLineaExtensiones, interficies.ILineaOrdenable
        {
            // Calcula la línea de destino que ocupara la línea. En caso de que se deba insertar en el documento.
            private int LineaDestino(bool tlInsertar, int rowIndexDestino)
            {
                // Stays 0 only until one of the branches below assigns it.
                int tiDestino = 0;							// Línea de documento entre la que se insertara la nueva.
                if (tlInsertar)
                {
                    tiDestino = _oDocumentoRef._Lineas[rowIndexDestino]._Linea;

                    // When the target row's number is above this line's own, the next row's number
                    // is taken instead, so the index plus one must exist in _Lineas. Otherwise the
                    // target row's own number is kept.
                    if (_oDocumentoRef._Lineas[rowIndexDestino]._Linea > _Linea)
                        tiDestino = _oDocumentoRef._Lineas[rowIndexDestino + 1]._Linea;
                    else
                        tiDestino = _oDocumentoRef._Lineas[rowIndexDestino]._Linea;
                }
                else
                {
                    // When not inserting, the line goes after the highest line number in the
                    // document, e.g. highest 7 gives 8.
                    tiDestino = _oDocumentoRef._Maximo_Numero_Linea(false) + 1;
                }

                return tiDestino;
            }
        }

        #endregion
    }
}

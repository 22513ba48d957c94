/*
 * Computes the line number a sales document line should take: the number at a destination row,
 * adjusted by direction, or one past the document's highest line number.
 */
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.docsven;
using brinoria.clientes;
using brinoria.docscompra;
using brinoria.empresa;
using brinoria.articulo;




namespace brinoria.docsven
{
    public partial class Docsven
    {
        #region obveVanLin

        public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            /// <summary>
            /// The document's lines and maximum are reached through dynamic, so member names are
            /// only checked at run time.
            /// </summary>
            int LineaDestino(bool tlInsertar, int rowIndexDestino)
            {
                int linea = 0;
                // si hay que insertar línea
                if (tlInsertar)
                {
                    linea = ((dynamic)_oDocVentaRef)._Lineas[rowIndexDestino]._Linea;
                    // If this line is 3 and the destination row holds 5, the following row's
                    // number is taken; if the destination holds 2, the result is 2.
                    if (((dynamic)_oDocVentaRef)._Lineas[rowIndexDestino]._Linea > _Linea)
                        linea = ((dynamic)_oDocVentaRef)._Lineas[rowIndexDestino + 1]._Linea;
                    else
                        linea = ((dynamic)_oDocVentaRef)._Lineas[rowIndexDestino]._Linea;
                }
                // si no, lo añado al final
                else
                    linea = ((dynamic)_oDocVentaRef)._Maximo_Numero_Linea(false) + 1;
                return linea;
            }
        }

        #endregion
    }
}

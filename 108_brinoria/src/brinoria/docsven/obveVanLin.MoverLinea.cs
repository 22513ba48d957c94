/*
 * Renumbers a sales document line inside its parent document, reached dynamically through
 * _oDocVentaRef. MoverLineaPosicionTemporal can first park the line on a temporary number, and
 * MoverLiniaADestino then takes it out of the line list and places it at the destination. Both
 * save the change with _Save_Linea, then notify add-ons with the old and new numbers.
 */
using brinoria.interficies;

namespace brinoria.docsven
{
    public partial class Docsven
    {

        public partial class obveVanLin : Docsven.IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {

            #region  Métodos 

            private int MoverLineaPosicionTemporal(bool tlInsertar)
            {
                int lnLineaNueva = this._Linea;
                // Without insertion, the current number is returned unchanged and nothing is
                // saved.
                if (tlInsertar)
                {
                    int lnLineaAnt = this._Linea;
                    // The temporary number is the parent's maximum line number plus the line count
                    // plus one; for example, a maximum of 10 with 5 lines gives 16.
                    lnLineaNueva = (int)(((dynamic)this._oDocVentaRef)._Maximo_Numero_Linea(false) + ((dynamic)this._oDocVentaRef)._Lineas.Count + 1);
                    this._Linea = lnLineaNueva;
                    ((dynamic)this._oDocVentaRef)._Save_Linea(lnLineaAnt, lnLineaNueva);
                    this._Addons_MoverLinea(TipoExecute.After, lnLineaAnt, lnLineaNueva);
                }
                return lnLineaNueva;
            }

            private void MoverLiniaADestino(int tnLineaAnt, int tnLineaDestino, bool tlInsertar)
            {
                object loLin = this;
                this.RemoveLineaLista();

                // When appending, the number is set before the line is added; when inserting, the
                // line is placed at the destination position first and numbered afterwards.
                if (tlInsertar == false)
                {
                    this._Linea = tnLineaDestino;
                    ((dynamic)this._oDocVentaRef)._Lineas.Add(loLin);
                }
                else
                {
                    ((dynamic)this._oDocVentaRef)._Insertar_Linea_Posicion(tnLineaDestino, loLin, true, true);
                    this._Linea = tnLineaDestino;
                }
                ((dynamic)this._oDocVentaRef)._Save_Linea(tnLineaAnt, tnLineaDestino);
                this._Addons_MoverLinea(TipoExecute.After, tnLineaAnt, tnLineaDestino);
            }
            #endregion

        } // obveVanLin

    }
}

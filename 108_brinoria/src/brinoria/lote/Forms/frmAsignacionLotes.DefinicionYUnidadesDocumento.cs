/*
 * Picks the description and unit count for the current document line on the lot assignment form:
 * stock documents use the article name, and transfers use units still to transfer.
 */
using brinoria.docventatpv;
using brinoria.formul.Forms;
using brinoria.lote.Clases;

namespace brinoria.lote.Forms
{
    public partial class frmAsignacionLotes : FormSatelite
    {

        private string _Obtener_Definicion_Documento()
        {
            if (this.EsDocumentoStock())
                return this._LinVenDetLotes._Lineas._NombreArticulo;

            return this._LinVenDetLotes._Lineas._Definicion;
        }

        private decimal _Obtener_Unidades_Documento()
        {
            if (this.EsDocumentoTraspaso())
            {
                // Explicit transfer units win only when both they and the line's units are
                // nonzero.
                if (this._LinVenDetLotes._Lineas._Traspasar_Unidades != 0 && this._LinVenDetLotes._Lineas._Unidades != 0)
                    return this._LinVenDetLotes._Lineas._Traspasar_Unidades;
                else if (this._LinVenDetLotes._Lineas._Unidades - this._LinVenDetLotes._Lineas._Servidas == 0)
                    return this._LinVenDetLotes._Lineas._Unidades;
                else
                    return this._LinVenDetLotes._Lineas._Unidades - this._LinVenDetLotes._Lineas._Servidas;
            }
            else
                return this._LinVenDetLotes._Lineas._Unidades;
        }
    }
}

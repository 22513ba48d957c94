/*
 * Works out the weight for the current line's lot assignment, scaling it to the pending units only
 * on transfer documents.
 */
using brinoria.formul.Forms;

namespace brinoria.lote.Forms
{
    public partial class frmAsignacionLotes : FormSatelite
    {
        private decimal _Obtener_Peso_Documento()
        {
            if (this.EsDocumentoTraspaso())
            {
                // A line with units to transfer and a nonzero weight keeps its full weight.
                if (this._LinVenDetLotes._Lineas._Traspasar_Unidades != 0 && this._LinVenDetLotes._Lineas._Peso != 0)
                    return this._LinVenDetLotes._Lineas._Peso;
                // Otherwise the weight is scaled to the unserved units, e.g. weight 100, 10 units,
                // 4 served gives 100 / 10 * 6 = 60; nothing served-out pending returns the full
                // weight.
                return this._LinVenDetLotes._Lineas._Unidades - this._LinVenDetLotes._Lineas._Servidas == 0 ? this._LinVenDetLotes._Lineas._Peso : this._LinVenDetLotes._Lineas._Peso / this._LinVenDetLotes._Lineas._Unidades * (this._LinVenDetLotes._Lineas._Unidades - this._LinVenDetLotes._Lineas._Servidas);
            }
            return this._LinVenDetLotes._Lineas._Peso;
        }
    }
}

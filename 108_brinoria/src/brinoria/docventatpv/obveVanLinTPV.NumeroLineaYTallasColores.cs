/*
 * Keeps series and lot records in step with this line's number, and re-runs lot assignment when
 * units are reviewed after the first pass, copying the resulting units back onto the line.
 */
using static brinoria.docsven.Docsven;

namespace brinoria.docventatpv
{
    public partial class obveVanLinTPV : obveVanLin
    {
        protected override void _Cambio_Numero_Linea(int tnOldLinea, int tnNewLinea)
        {
            // Returning before the base call skips all renumbering while the document is cloning
            // lines.
            if (_oDocVentaRef._ClonandoLinea) return;
            base._Cambio_Numero_Linea(tnOldLinea, tnNewLinea);

            if (_oArticulo._UsaSeries && !_Traspasando)
            {
                new brinoria.serie.Serie()._Actualizar_Numero_Linia(this, tnNewLinea);
            }

            if (_UsaLotes && !_Traspasando)
                _oArticulo._Lote._Actualizar_Numero_Linia(this, tnNewLinea);
        }

        protected override void _Revisar_Unidades_Asignadas_Tallas_Colores(bool tlPrimera)
        {
            if (_UsaLotes && !tlPrimera)
            {
                brinoria.lote.Clases.LoteDocVenta loLases = new brinoria.lote.Clases.LoteDocVenta();
                loLases._ewUnidades = this._nUnidades;
                loLases._Iniciar_Asignacion_Lotes(this, true, false);
                // Lot assignment may adjust the units, so the line takes its new value from the
                // assignment.
                this._nUnidades._NewVal = loLases._ewUnidades._NewVal;
            }
        }
    }
}

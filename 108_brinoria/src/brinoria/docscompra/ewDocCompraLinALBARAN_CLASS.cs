/*
 * Extends a purchase delivery-note line so that renumbering it or changing its sizes/colours units
 * keeps the related serial and lot records in step. It also has a helper that compares the first
 * rows of two tables against this document's number, company and session year.
 */
using System;

namespace brinoria.docscompra
{
    public partial class ewDocCompraLinALBARAN : DocsCompra.ewDocCompraLin, brinoria.interficies.IDocCompraLin, brinoria.interficies.IDocumentLinea
    {
        #region CAMPOS_PERSONALIZADOS

        #endregion

        #region METODOS

        #region EVENTOS USER CONTROL

        /// <summary>
        /// Runs the base renumbering first, then moves linked serial and lot records to tnNewLinea
        /// unless _Traspasando is set.
        /// </summary>
        protected override void _Cambio_Numero_Linea(int tnOldLinea, int tnNewLinea)
        {
            base._Cambio_Numero_Linea(tnOldLinea, tnNewLinea);
            if (!_Traspasando)
            {
                // Serials are updated only when both the line and its article use series.
                if ((this._UsaSeries) && (this._oArticulo._UsaSeries))
                {
                    brinoria.serie.Serie oSerie = new brinoria.serie.Serie();
                    oSerie._Actualizar_Numero_Linia(this, tnNewLinea);
                }
                if (this._UsaLotes)
                {
                    this._oArticulo._Lote._Actualizar_Numero_Linia(this, tnNewLinea);
                }
            }
        }

        #endregion

        #region TALLAS_COLORES

        protected override void _Revisar_Unidades_Asignadas_Tallas_Colores(bool tlPrimera)
        {
            // The first pass (tlPrimera true) leaves lots untouched.
            if ((_UsaLotes) && (!tlPrimera))
            {
                brinoria.lote.Clases.LoteDocCompra oLote = new brinoria.lote.Clases.LoteDocCompra();
                oLote._ewUnidades = this._nUnidades;
                // The price is recalculated before lots are assigned, so assignment works with
                // values that match the new quantity.
                _Recalcular_Precio(false);//Para que recalcule nuevos valores que lleva la nueva cantidad
                oLote._Iniciar_Asignacion_Lotes(this, true, false);
                // Lot assignment may change the quantity, so the line takes its units back from
                // the lot object.
                this._nUnidades._NewVal = oLote._ewUnidades._NewVal;
            }
        }
        #endregion

        #region CONFIRMACION_EXPEDICION_ORIGEN

        /// <summary>
        /// The first row of tdtReferproM is read without a check, so that table needs at least one
        /// row. The result is true only when that row matches this document. For example, a
        /// tdtReferpro row with the same numero and empresa but another ejercicio gives true.
        /// </summary>
        private bool ReferproFiltroFechaMax(System.Data.DataTable tdtReferproM, System.Data.DataTable tdtReferpro)
        {
            bool resp = false;
            string ejercicioActionSes = System.Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_any"));
            if ((System.Convert.ToString(tdtReferproM.Rows[0]["albnum"]) == _Numero) && (System.Convert.ToString(tdtReferproM.Rows[0]["empresa"]) == _Empresa) && (System.Convert.ToString(tdtReferproM.Rows[0]["albejer"]) == ejercicioActionSes))
            {
                if (tdtReferpro != null && tdtReferpro.Rows.Count > 0)
                {
                    resp = ((System.Convert.ToString(tdtReferpro.Rows[0]["numero"]) != _Numero) || (System.Convert.ToString(tdtReferpro.Rows[0]["empresa"]) != _Empresa) || (System.Convert.ToString(tdtReferpro.Rows[0]["ejercicio"]) != ejercicioActionSes));
                }
                else
                {
                    // A null or empty tdtReferpro counts as a difference.
                    resp = true;
                }
            }
            return resp;
        }

        #endregion

        #endregion
    }
}

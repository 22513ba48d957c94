/*
 * Handles lots for stock-inventory document lines. Deleting a line reads the document's lot
 * movements, removes the line's movements and, when lot costing is on, their cost rows, then
 * refreshes stock. A field change on a line either starts lot assignment or updates the line's
 * cost.
 */
using System;
using System.Data;
using brinoria.interficies;
using brinoria.db;
using brinoria.lote;

namespace brinoria.lote.Clases
{
    public partial class LoteDocStockInventario : Lote, IStockExt, ILinVenDetOperable
    {
        #region Metodos protegidos

        protected override string _Obtener_Nombre_Articulo()
        {
            // The article name comes from the document line held in _oDocLin.
            return _oDocLin._NombreArticulo;
        }

        #endregion

        #region Métodos Públicos

        public bool _Delete(IDocStockLinea toLinea)
        {
            // The movements are read before the delete because the line's ASI keys, needed to
            // remove costs, are gone afterwards. The query covers the whole document, not only
            // this line.
            DataTable dt = new DataTable();
            // eliminamos el movimiento del lote...
            if (!DB.SQLExec("SELECT DISTINCT ASI, ARTICULO, ALMACEN, TALLA, COLOR, LOTE, LINIA " + " FROM " + DB.SQLDatabase("LOTES", "LTREGUL") +
                "   WHERE EMPRESA = " + DB.SQLString(toLinea._Empresa) + "  AND ALMACEN = " + DB.SQLString(toLinea._Almacen) + "  AND DOCUMENTO = " + DB.SQLString(toLinea._Documento) + "  AND FECHA = " + DB.SQLString(toLinea._Fecha), ref dt))
                return false;
            // Only the movements of _LineaReal are removed. If this delete fails, the method
            // returns false before any cost removal or stock refresh.
            if (!DB.SQLExec("Delete From " + DB.SQLDatabase("LOTES", "LTREGUL") + " Where empresa = " + DB.SQLString(toLinea._Empresa) + " And almacen = " + DB.SQLString(toLinea._Almacen) + " And documento = " + DB.SQLString(toLinea._Documento) + " And fecha = " + DB.SQLString(toLinea._Fecha) + " And linia = " + DB.SQLString(toLinea._LineaReal)))
            {
                return false;
            }

            string lcArticulo = string.Empty;
            string lcAlmacen = string.Empty;
            string lcTalla = string.Empty;
            string lcColor = string.Empty;
            // This is set when at least one row read belongs to the deleted line.
            bool llLineaLeida = false;
            if (dt.Rows.Count > 0)
            {
                // Each pass overwrites the four lc variables, so after the loop they hold the last
                // row read, or stay empty when no rows came back.
                foreach (DataRow dr in dt.Rows)
                {
                    lcArticulo = dr["ARTICULO"].ToString().Trim();
                    lcAlmacen = dr["ALMACEN"].ToString().Trim();
                    lcTalla = dr["TALLA"].ToString().Trim();
                    lcColor = dr["COLOR"].ToString().Trim();
                    if (Convert.ToInt32(dr["LINIA"]) == toLinea._LineaReal)
                    {
                        llLineaLeida = true;
                    }
                    // eliminar el coste
                    if (_oLotesConfig._Coste_Lote && Convert.ToInt32(dr["LINIA"]) == toLinea._LineaReal)
                    {
                        // This runs only for rows of the deleted line with lot costing enabled,
                        // and its result is not checked.
                        DB.SQLExec("DELETE " + DB.SQLDatabase("LOTES", "COSTELOT") + " WHERE ASI = " + DB.SQLString(dr["asi"]) + " ");
                    }
                }
            }

            // Only the last row read is compared; stocks are refreshed when it does not match the
            // deleted line's article, warehouse, size or colour, and always when any movement of
            // the deleted line was read.
            if (llLineaLeida || lcArticulo != toLinea._Articulo.Trim() || lcAlmacen != toLinea._Almacen.Trim() || lcTalla != toLinea._Talla.Trim() || lcColor != toLinea._Color.Trim())
            {
                _Refrescar_Stocks(toLinea._Articulo, toLinea._Almacen, toLinea._Talla, toLinea._Color); // refrescamos los stocks
            }

            return true;
        }

        public bool _Delete(string tcLote, IDocumentLinea toLinea)
        {
            return true;
        }

        public bool _Show(object toPadre, IDocumentLinea toLinea, bool tlReadOnly = false)
        {
            return true;
        }

        public bool _Show(IDocStockLinea toLinea, eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeError)
        {
            bool lbOK = false;
            // Only the listed fields and Coste do any work. Any other field returns false with
            // nothing done.
            switch (teCampo)
            {
                case eCampoDocumentLinea.Unidades:
                case eCampoDocumentLinea.FormaVenta:
                case eCampoDocumentLinea.Lote:
                case eCampoDocumentLinea.Articulo:
                case eCampoDocumentLinea.Almacen:
                    if (toValue == null)
                    {
                        // A null value sets _ReadOnly, and nothing here clears it, so later calls
                        // also take the false branch.
                        _ReadOnly = true;
                    }

                    // A boolean false or a read-only state starts assignment with false. Any other
                    // value, such as true or a string, starts it with true.
                    if (toValue is bool && (bool)toValue == false || _ReadOnly)
                    {
                        _Iniciar_Asignacion_Lotes(toLinea, false, false);
                    }
                    else
                    {
                        _Iniciar_Asignacion_Lotes(toLinea, true, false);
                    }

                    // lbOK is true even when _Error_Message is not empty, so callers must check
                    // tcMensajeError.
                    tcMensajeError = _Error_Message;
                    lbOK = true;
                    break;
                case eCampoDocumentLinea.Coste:
                    // The cost is updated, but lbOK stays false, so this case returns false.
                    _Coste_Actualizar_Linea(toLinea);
                    break;
            }

            return lbOK;
        }

        public bool _Update(IDocStockLinea toLinea)
        {
            return true;
        }

        #endregion
    }
}

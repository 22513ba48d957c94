/*
 * Handles the batch side of an opening-stock document line, working on rows in LTSTINI keyed by
 * company, warehouse, date and line number. Deleting a line removes its batch rows, removes their
 * per-batch cost rows when that option is on, and refreshes stock. Changing a quantity-related
 * field opens batch assignment. Once the article, size or colour of a line is set, changing it is
 * blocked. A static count sums the batch units of a line. Several interface members do no work and
 * just report success.
 */
using brinoria.db;
using brinoria.interficies;
using System;
using System.Data;
using System.Web;
using System.Windows.Forms;
using brinoria.@global;
using System.Linq.Expressions;
using System.Data.SqlClient;

namespace brinoria.lote.Clases
{
    public partial class LoteDocStockINI : Lote, IStockExt, ILinVenDetOperable
    {
        // Nombre de producto actualizado
        protected override string _Obtener_Nombre_Articulo()
        {
            // The name comes from the line held in _oDocLin, not from a line passed in as an
            // argument.
            return _oDocLin._NombreArticulo;
        }
        #region Borrar

        public bool _Delete(IDocStockLinea toLinea)
        {
            DataTable laDataTable = new DataTable();
            // This reads every batch row for the document's company, warehouse and date, not only
            // this line. It runs before the delete so that the ASI keys and line numbers are still
            // available for the cost cleanup. If it fails, nothing is deleted and false is
            // returned.
            if (!DB.SQLExec("SELECT DISTINCT ASI, ARTICULO, ALMACEN, TALLA, COLOR, LOTE, LINIA "
                          + "  FROM " + DB.SQLDatabase("LOTES", "LTSTINI")
                          + "   WHERE EMPRESA = " + DB.SQLString(toLinea._Empresa, 0, ' ', false)
                          + "  AND ALMACEN = " + DB.SQLString(toLinea._Almacen, 0, ' ', false)
                          + "  AND FECHA = " + DB.SQLString(toLinea._Fecha, 0, ' ', false), ref laDataTable, 0, false))
            {
                return false;
            }

            // Only the rows of this line number are removed. A failure here returns false before
            // any cost row or stock is touched.
            if (!DB.SQLExec("Delete From " + DB.SQLDatabase("LOTES", "LTSTINI")
                        + " Where empresa = " + DB.SQLString(toLinea._Empresa, 0, ' ', false)
                        + " And almacen = " + DB.SQLString(toLinea._Almacen, 0, ' ', false)
                        + " And fecha = " + DB.SQLString(toLinea._Fecha, 0, ' ', false)
                        + " And linia = " + DB.SQLString(toLinea._LineaReal, 0, ' ', false)))
            {
                return false;
            }
            //Después de haber borrado los artículos y antes de borrar sus coste debo borrar los lotes.
            //====================
            //Borrado de LOTES
            //====================
            string lcArticulo = string.Empty, lcAlmacen = string.Empty, lcTalla = string.Empty, lcColor = string.Empty;
            bool llLineaLeida = false;

            if (laDataTable.Rows.Count > 0)
            {
                // Rows of other lines on the same date are walked too, so the article, warehouse,
                // size and colour left after the loop belong to whichever row came last, from any
                // line.
                foreach (DataRow dr in laDataTable.Rows)
                {

                    lcArticulo = dr["ARTICULO"].ToString().Trim();
                    lcAlmacen = dr["ALMACEN"].ToString().Trim();
                    lcTalla = dr["TALLA"].ToString().Trim();
                    lcColor = dr["COLOR"].ToString().Trim();
                    if (Convert.ToInt32(dr["LINIA"]) == toLinea._LineaReal)
                    {
                        llLineaLeida = true;
                    }

                    // Cost rows are removed only when the batch-cost option is on, and only for
                    // rows of the deleted line, matched by their ASI key. The result of this
                    // delete is not checked.
                    if (_oLotesConfig._Coste_Lote)
                    {
                        if ((Convert.ToInt32(dr["LINIA"]) == toLinea._LineaReal))
                        {
                            DB.SQLExec("DELETE "
                             + DB.SQLDatabase("LOTES", "COSTELOT") + " WHERE ASI = " +
                             DB.SQLString(dr["asi"]) + " ");
                        }
                    }
                }
            }

                        // The values compared here come from the last row read. When no rows were
                        // found they stay empty, so stock is refreshed unless the line's item,
                        // warehouse, size and colour are all blank too. Stock is always refreshed
                        // when any batch row of the deleted line was read.
                        if (llLineaLeida || lcArticulo != toLinea._Articulo.Trim() || lcAlmacen != toLinea._Almacen.Trim()
                                || lcTalla != toLinea._Talla.Trim() || lcColor != toLinea._Color.Trim())
                        {
                            _Refrescar_Stocks(toLinea._Articulo, toLinea._Almacen, toLinea._Talla, toLinea._Color);
                        }
            return true;
        }
        /// <summary>
        /// Removing a batch by its code does not apply here, so this reports success without
        /// touching the database.
        /// </summary>
        public bool _Delete(string tcLote, IDocumentLinea toLinea)
        {
            // Sólo se dan cuando el stock está activado.!
            // No procede.
            return true;
        }
        #endregion
        /// <summary>
        /// Opening the batch view from a parent window has no effect here and always returns true.
        /// </summary>
        public bool _Show(object toPadre, IDocumentLinea toLinea, bool tlReadOnly = false)
        {
            return true;
        }
        public bool _Show(IDocStockLinea toLinea, eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeError)
        {
            bool lbResult = false;
            // Only the four quantity-related fields open batch assignment and return true. Coste
            // updates the line cost and returns false. Any other field returns false and does
            // nothing.
            switch (teCampo)
            {
                case eCampoDocumentLinea.Unidad:
                case eCampoDocumentLinea.Cantidad:
                case eCampoDocumentLinea.Talla:
                case eCampoDocumentLinea.Color:
                    // A null value marks this instance read-only, and nothing here resets the
                    // flag. Later calls on the same instance therefore also open the batches
                    // without editing.
                    if (toValue == null)
                    {
                        _ReadOnly = true;
                    }
                    //Si el valor es false o sólo lectura se mostrarian los lotes sin poder modificar nada.
                    if ((toValue is Boolean && !(bool)toValue) || _ReadOnly)
                    {
                        _Iniciar_Asignacion_Lotes(toLinea, false, false);
                    }
                    else
                    {
                        // Any other value, including one that is not a boolean, opens the
                        // assignment in editable mode.
                        _Iniciar_Asignacion_Lotes(toLinea, true, false);
                    }
                    // Any error left by the assignment is passed back to the caller, which still
                    // receives true.
                    tcMensajeError = _Error_Message;
                    lbResult = true;
                    break;
                case eCampoDocumentLinea.Coste:
               _Coste_Actualizar_Linea(toLinea);
                    break;
            }
            return lbResult;
        }
        #region Servicios
        // Esta llamda se realiza cada vez que se borra un registro o cambia un valor!
        public bool _Update(IDocStockLinea toLinea)
        {
            // No batch work is done on update, and the call always succeeds.
            return true;
        }
        public bool _Operacion_Permitida(IDocStockLinea toLinea, eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeRespuesta)
        {
            // A change is refused only for article, size or colour, and only when the line already
            // holds a non-blank value that differs from the new one. Filling a blank field is
            // allowed. The new value is cast to string, and a null value counts as different.
            if ((teCampo == eCampoDocumentLinea.Articulo && !string.IsNullOrWhiteSpace(toLinea._Articulo) && string.Compare(toLinea._Articulo, (string)toValue) != 0) ||
                (teCampo == eCampoDocumentLinea.Talla && !string.IsNullOrWhiteSpace(toLinea._Talla) && string.Compare(toLinea._Talla, (string)toValue) != 0) ||
                (teCampo == eCampoDocumentLinea.Color && !string.IsNullOrWhiteSpace(toLinea._Color) && string.Compare(toLinea._Color, (string)toValue) != 0))
            {
                // The batch term used in the message is read from a global variable each time a
                // change is refused.
                string lcnomlot = Convert.ToString(EW_GLOBAL._GetVariable("wc_deflote"));
                tcMensajeRespuesta = "No se permite modificar el artículo, trabaja con " + lcnomlot +
                    ". " + Environment.NewLine + "Pruebe a borrar el artículo e introducir uno de nuevo.";

                return false;
            }

            return true;
        }
        #endregion
        //==============================================================================
        //Nueva rutina para recuento de unidades, que valora las lineas iluminadas
        //==============================================================================
        public static decimal _RecuentoLotesLinea(IDocStockLinea toLinea)
        {
            DataTable ldt = new DataTable();
            // Units are summed over the batch rows of one line, filtered by company, warehouse,
            // date, article and line number. For example, batch rows of 3 and 5 units give 8.
            if (DB.SQLExec("SELECT SUM(UNIDADES) AS CONTA FROM "
                           + DB.SQLDatabase("LOTES", "LTSTINI")
                            + " WHERE EMPRESA = " + DB.SQLString(toLinea._Empresa, 0, ' ', false)
                            + " AND ALMACEN  = " + DB.SQLString(toLinea._Almacen, 0, ' ', false)
                            + " AND FECHA  = " + DB.SQLString(toLinea._Fecha, 0, ' ', false)
                            + " AND ARTICULO = " + DB.SQLString(toLinea._Articulo, 0, ' ', false)
                            + " AND LINIA   = " + DB.SQLString(toLinea._LineaReal, 0, ' ', false),
                        ref ldt, 0, false))
            {
                if (ldt.Rows.Count > 0)
                {
                    // SUM over no matching rows gives a single row holding NULL, and that is
                    // returned as zero.
                    if (ldt.Rows[0]["CONTA"] != DBNull.Value)
                    {
                        return Convert.ToDecimal(ldt.Rows[0]["CONTA"]);
                    }
                    else
                    {
                        return 0m;
                    }
                }
                else
                {
                    return 0m;
                }
            }
            else
            {
                // A failed query returns 0.1 instead of zero, so callers get a nonzero count in
                // that case.
                return .1m;
            }
        }
    }
}

/*
 * Removes a sales delivery-note line's lot records from LTALBVE and then refreshes stock. Deposits
 * are checked first, and the line's article, warehouse, size and colour are read before the rows
 * are removed. The rows are then re-dated to the previous period if the line comes from the prior
 * year, or deleted otherwise. Stock is refreshed for the stored combination, and again for the
 * line's own one if it differs.
 */
using System;
using System.Data;
using System.Windows.Forms;

using brinoria.db;
using brinoria.lote.Clases;
using System.Data.SqlClient;

namespace brinoria.lote.Clases
{
    public partial class LoteDocVenta : brinoria.lote.Clases.Lote, brinoria.interficies.IVentasExtendidas, ILinVenDetOperable, brinoria.interficies.IAddons
    {
        // Procedimiento de borrado de lineas de albaranes de venta
        public override bool _Delete_Linial(dynamic toDocumentoLinea)
        {
            // Receives the lot keys while the rows still exist, because after the DELETE they can
            // no longer be read.
            System.Data.DataTable dtLineas = new System.Data.DataTable();
            String sSQL = String.Empty;

            this._Delete_Linial_Revisar_Depositos(toDocumentoLinea);


            sSQL = "SELECT DISTINCT ARTICULO, ALMACEN, TALLA, COLOR FROM " + DB.SQLDatabase("LOTES", "LTALBVE") + "   WHERE PERIODO = " + DB.SQLString(this._cPeriodo) + "  AND EMPRESA = " + DB.SQLString(toDocumentoLinea._Empresa) + " " + " AND NUMERO = " + DB.SQLString(toDocumentoLinea._Numero) + " " + " AND LETRA = " + DB.SQLString(toDocumentoLinea._Letra) + " " + " AND LINIA = " + DB.SQLString(toDocumentoLinea._LineaReal) + "";
            // A failed read returns false before any lot row is updated or deleted.
            if (!DB.SQLExec(sSQL, ref dtLineas, 0, false))
            {
                return false;
            }

            if (this._Viene_Ejercicio_Anterior(toDocumentoLinea))
            {
                // The period must be numeric: for example "2024" gives 2023, while a non-numeric
                // value makes Convert.ToInt32 throw.
                int lnPeriodoAnterior = Convert.ToInt32(this._cPeriodo) - 1;
                // Moves the rows back to the earlier period instead of deleting them.
                sSQL = " UPDATE " + DB.SQLDatabase("LOTES", "LTALBVE") + " SET PERIODO = " + DB.SQLString(lnPeriodoAnterior) + " WHERE PERIODO = " + DB.SQLString(this._cPeriodo) + " AND EMPRESA = " + DB.SQLString(toDocumentoLinea._Empresa) + " AND NUMERO = " + DB.SQLString(toDocumentoLinea._Numero) + " AND LETRA = " + DB.SQLString(toDocumentoLinea._Letra) + " AND LINIA = " + DB.SQLString(toDocumentoLinea._LineaReal);
            }
            else
            {
                sSQL = "DELETE FROM " + DB.SQLDatabase("LOTES", "LTALBVE") + "   WHERE PERIODO = " + DB.SQLString(this._cPeriodo) + "  AND EMPRESA = " + DB.SQLString(toDocumentoLinea._Empresa) + " " + " AND NUMERO = " + DB.SQLString(toDocumentoLinea._Numero) + " " + " AND LETRA = " + DB.SQLString(toDocumentoLinea._Letra) + " " + " AND LINIA = " + DB.SQLString(toDocumentoLinea._LineaReal) + "";
            }

            if (!DB.SQLExec(sSQL))
            {
                return false;
            }

            string lcArticulo = string.Empty;
            string lcAlmacen = string.Empty;
            string lcTalla = string.Empty;
            string lcColor = string.Empty;
            // Only the first distinct combination is refreshed here, even if several rows came
            // back.
            if (dtLineas.Rows.Count > 0)
            {
                lcArticulo = dtLineas.Rows[0]["ARTICULO"].ToString().Trim();
                lcAlmacen = dtLineas.Rows[0]["ALMACEN"].ToString().Trim();
                lcTalla = dtLineas.Rows[0]["TALLA"].ToString().Trim();
                lcColor = dtLineas.Rows[0]["COLOR"].ToString().Trim();
                this._Refrescar_Stocks(lcArticulo, lcAlmacen, lcTalla, lcColor);
            }

            // With no lot rows, the four values stay empty, so the line's own combination is
            // refreshed unless its fields are empty too.
            if (lcArticulo != toDocumentoLinea._Articulo.Trim() || lcAlmacen != toDocumentoLinea._Almacen.Trim() || lcTalla != toDocumentoLinea._Talla.Trim() || lcColor != toDocumentoLinea._Color.Trim())
            {
                this._Refrescar_Stocks(toDocumentoLinea._Articulo, toDocumentoLinea._Almacen, toDocumentoLinea._Talla, toDocumentoLinea._Color);
            }

            return true;

        }

    }

}

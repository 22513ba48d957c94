/*
 * Removes a deposit-sale document line's lot records and brings the related stock up to date. It
 * first runs the deposit check, then reads the item, warehouse, size and colour stored on the
 * line's lot rows before they are changed. If the line comes from the previous fiscal year, those
 * rows are moved back one period; otherwise they are deleted. Stock is then refreshed for the
 * stored key and, if it differs, for the line's current key.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.db;
using brinoria.interficies;

namespace brinoria.lote.Clases
{
    public partial class LoteDocVentaDeposito : Lote, IVentasExtendidas, ILinVenDetOperable
    {
        /// <summary>
        /// Returns false as soon as either query fails. Stock is refreshed only after both queries
        /// succeed.
        /// </summary>
        public override bool _Delete_Linial(dynamic toDocumentoLin)
        {
            DataTable lotDatos = new DataTable();
            string cSqlLote = string.Empty;

            this._Delete_Linial_Revisar_Depositos(toDocumentoLin);

            // The keys are read before the UPDATE or DELETE, because after a delete the rows can
            // no longer be found under this period.
            cSqlLote = "SELECT DISTINCT ARTICULO, ALMACEN, TALLA, COLOR FROM " + DB.SQLDatabase("LOTES", "LTDEPVE")
                     + "   WHERE PERIODO = " + DB.SQLString(this._cPeriodo) + "  AND EMPRESA = "
                     + DB.SQLString(toDocumentoLin._Empresa) + " "
                     + " AND NUMERO = " + DB.SQLString(toDocumentoLin._Numero) + " "
                     + " AND LETRA = " + DB.SQLString(toDocumentoLin._Letra) + " "
                     + " AND LINIA = " + DB.SQLString(toDocumentoLin._LineaReal);
            if (!DB.SQLExec(cSqlLote, ref lotDatos))
            {
                return false;
            }

            if (this._Viene_Ejercicio_Anterior(toDocumentoLin))
            {
                // The period must parse as an integer, or Convert.ToInt32 throws. For example,
                // "12" becomes 11, which is then written as the rows' new PERIODO.
                int iNum = Convert.ToInt32(this._cPeriodo);
                iNum -= 1;
                cSqlLote = " UPDATE " + DB.SQLDatabase("LOTES", "LTDEPVE")
                         + " SET PERIODO = " + DB.SQLString(iNum)
                         + " WHERE PERIODO = " + DB.SQLString(this._cPeriodo) + " AND EMPRESA = "
                         + DB.SQLString(toDocumentoLin._Empresa)
                         + " AND NUMERO = " + DB.SQLString(toDocumentoLin._Numero)
                         + " AND LETRA = " + DB.SQLString(toDocumentoLin._Letra)
                         + " AND LINIA = " + DB.SQLString(toDocumentoLin._LineaReal);
            }
            else
            {
                cSqlLote = "DELETE FROM " + DB.SQLDatabase("LOTES", "LTDEPVE")
                         + "   WHERE PERIODO = " + DB.SQLString(this._cPeriodo) + "  AND EMPRESA = "
                         + DB.SQLString(toDocumentoLin._Empresa) + " "
                         + " AND NUMERO = " + DB.SQLString(toDocumentoLin._Numero) + " "
                         + " AND LETRA = " + DB.SQLString(toDocumentoLin._Letra) + " "
                         + " AND LINIA = " + DB.SQLString(toDocumentoLin._LineaReal);
            }

            if (!DB.SQLExec(cSqlLote))
            {
                return false;
            }

            string articulo = string.Empty;
            string almacen = string.Empty;
            string talla = string.Empty;
            string color = string.Empty;

            // Only the first row is used, even if DISTINCT returns several key combinations.
            if (lotDatos.Rows.Count > 0)
            {
                articulo = lotDatos.Rows[0]["ARTICULO"].ToString().Trim();
                almacen = lotDatos.Rows[0]["ALMACEN"].ToString().Trim();
                talla = lotDatos.Rows[0]["TALLA"].ToString().Trim();
                color = lotDatos.Rows[0]["COLOR"].ToString().Trim();
                this._Refrescar_Stocks(articulo, almacen, talla, color);
            }

            // Trimmed values are compared. With no lot rows, the keys stay empty, so the line's
            // own key is refreshed unless all of its fields are blank.
            if (articulo != toDocumentoLin._Articulo.Trim() || almacen != toDocumentoLin._Almacen.Trim() || talla != toDocumentoLin._Talla.Trim() || color != toDocumentoLin._Color.Trim())
            {
                this._Refrescar_Stocks(toDocumentoLin._Articulo, toDocumentoLin._Almacen, toDocumentoLin._Talla, toDocumentoLin._Color);
            }

            return true;
        }
    }
}

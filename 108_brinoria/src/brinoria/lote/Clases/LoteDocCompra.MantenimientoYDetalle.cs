/*
 * Keeps the lot rows of purchase document lines, held in LTALBCO of the LOTES database, in step
 * with changes to those lines and their header. Deleting a line removes its lot rows and then
 * refreshes stock for the line's article, warehouse, size and colour. Detail reads return code,
 * units and weight for each lot of one line. Header edits rewrite the matching LTALBCO rows; when
 * the base flag _lCostelote is set, costelot rows joined on ASI copy the new value. Several
 * interface members return true and do nothing else.
 */
#region

using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.docscompra;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.lote;

#endregion

namespace brinoria.lote.Clases
{
    public partial class LoteDocCompra : Lote, IComprasExtendidas, ILinVenDetOperable
    {
        #region Metodos

        public bool _Delete(IDocStockLinea toLinea)
        {
            // The rows are matched on this._cPeriodo, company, warehouse, date and the line's
            // _LineaReal, each value passed through DB.SQLString.
            bool flag = DB.SQLExec(string.Concat("Delete From ",
                DB.SQLDatabase("LOTES", "LTALBCO"), " Where periodo = ", DB.SQLString(this._cPeriodo, 0, ' ', false),
                "  And empresa = ", DB.SQLString(toLinea._Empresa, 0, ' ', false), " And almacen = ",
                DB.SQLString(toLinea._Almacen, 0, ' ', false), " And fecha = ", DB.SQLString(toLinea._Fecha, 0, ' ', false),
                " And linia = ", DB.SQLString(toLinea._LineaReal, 0, ' ', false)));
            // This runs after the delete whatever flag says, so stock is recomputed without the
            // removed lots; doing it first would still count them.
            this._Refrescar_Stocks(toLinea._Articulo, toLinea._Almacen, toLinea._Talla, toLinea._Color);
            return flag;
        }

        /// <summary>
        /// Does nothing and reports success for any lot and line, as do _Show and the single-line
        /// _Update below.
        /// </summary>
        public bool _Delete(string tcLote, IDocumentLinea toLinea)
        {
            return true;
        }

        public bool _Show(object toPadre, IDocumentLinea toLinea, bool tlReadOnly = false)
        {
            return true;
        }

        public bool _Update(IDocStockLinea toLinea)
        {
            return true;
        }


        /// <summary>
        /// Uses the same key as _Delete, so the rows listed here are exactly those a delete of the
        /// line would remove; the lot column comes back as CODIGO.
        /// </summary>
        public bool _Obtener_Detalle(IDocStockLinea toLinea, ref DataTable tdtResultados)
        {
            var cmd = string.Concat(new string[] { "SELECT LOTE AS CODIGO, UNIDADES, PESO FROM ",
            DB.SQLDatabase("LOTES", "LTALBCO"), "  WHERE PERIODO = ", DB.SQLString(this._cPeriodo, 0, ' ', false),
            "  AND EMPRESA = ", DB.SQLString(toLinea._Empresa, 0, ' ', false), " AND ALMACEN  = ",
            DB.SQLString(toLinea._Almacen, 0, ' ', false), " AND FECHA = ", DB.SQLString(toLinea._Fecha, 0, ' ', false),
            " AND LINIA    = ", DB.SQLString(toLinea._LineaReal, 0, ' ', false) });

            // DB.SQLExec fills the ref table, and its own result is returned unchanged.
            return DB.SQLExec(cmd, ref tdtResultados, 0, false);
        }

        public bool _Update(IDocCompraCab toCabecera, IEnumerable<IDocCompraLin> toLineas, CampsDocCompraCab teCampo, object toValue)
        {
            // For teCampo 0, FECHA is set to the new value and PERIODO to its current value. The
            // rows are picked by company, number and supplier of the first line, so every lot row
            // of the document changes.
            if (teCampo == 0)
            {
                // toValue must be an ewCampo or the cast throws. An empty toLineas makes
                // FirstOrDefault return null, and reading its fields throws.
                ewCampo ewCampo = (ewCampo)toValue;
                DB.SQLExec(string.Concat(new string[] { "UPDATE ", DB.SQLDatabase("LOTES", "LTALBCO"), "  SET PERIODO = ",
                DB.SQLString(this._cPeriodo, 0, ' ', false), ",FECHA = ", DB.SQLString(ewCampo._NewVal, 0, ' ', false),
                " WHERE PERIODO = ", DB.SQLString(this._cPeriodo, 0, ' ', false), "  AND EMPRESA = ",
                DB.SQLString(toLineas.FirstOrDefault<IDocCompraLin>()._Empresa, 0, ' ', false), " AND NUMERO = ",
                DB.SQLString(toLineas.FirstOrDefault<IDocCompraLin>()._Numero, 0, ' ', false), " AND PROVEEDOR    = ",
                DB.SQLString(toLineas.FirstOrDefault<IDocCompraLin>()._Proveedor, 0, ' ', false) }));
                // costelot takes its date from the LTALBCO rows joined on ASI, so it must run
                // after the update above.
                if (base._lCostelote)
                {
                    string[] strArrays = new string[] { "UPDATE ", DB.SQLDatabase("LOTES", "costelot"), "  SET FECHA = L.FECHA  FROM ", DB.SQLDatabase("LOTES", "costelot"), " c  INNER JOIN ",
                    DB.SQLDatabase("LOTES", "LTALBCO"), " l ON c.ASI = l.ASI  WHERE l.PERIODO = ", DB.SQLString(this._cPeriodo, 0, ' ', false), "  AND l.EMPRESA = ",
                    DB.SQLString(toLineas.FirstOrDefault<IDocCompraLin>()._Empresa, 0, ' ', false), " AND l.NUMERO = ", DB.SQLString(toLineas.FirstOrDefault<IDocCompraLin>()._Numero, 0, ' ', false), " AND l.PROVEEDOR    = ",
                    DB.SQLString(toLineas.FirstOrDefault<IDocCompraLin>()._Proveedor, 0, ' ', false) };
                    DB.SQLExec(string.Concat(strArrays));
                }
            }
            // The filter uses the old supplier value, because the lot rows still hold it at this
            // point.
            if (teCampo == CampsDocCompraCab.Proveedor)
            {
                ewCampo ewCampo1 = (ewCampo)toValue;
                DB.SQLExec(string.Concat(new string[] { "UPDATE ", DB.SQLDatabase("LOTES", "LTALBCO"), "  SET PROVEEDOR = ", DB.SQLString(ewCampo1._NewVal, 0, ' ', false),
                " WHERE PERIODO = ", DB.SQLString(this._cPeriodo, 0, ' ', false), "  AND EMPRESA = ", DB.SQLString(toLineas.FirstOrDefault<IDocCompraLin>()._Empresa, 0, ' ', false), " AND NUMERO = ",
                DB.SQLString(toLineas.FirstOrDefault<IDocCompraLin>()._Numero, 0, ' ', false), " AND PROVEEDOR  = ", DB.SQLString(ewCampo1._OldVal, 0, ' ', false) }));
                // Runs after the LTALBCO update and copies l.PROVEEDOR into costelot. Here the
                // filter uses the first line's _Proveedor rather than the old value.
                if (base._lCostelote)
                {
                    string[] strArrays1 = new string[] { "UPDATE ", DB.SQLDatabase("LOTES", "costelot"), "  SET PROVEEDOR = L.PROVEEDOR  FROM ",
                    DB.SQLDatabase("LOTES", "costelot"), " c  INNER JOIN ", DB.SQLDatabase("LOTES", "LTALBCO"), " l ON c.ASI = l.ASI  WHERE l.PERIODO = ",
                    DB.SQLString(this._cPeriodo, 0, ' ', false), "  AND l.EMPRESA = ", DB.SQLString(toLineas.FirstOrDefault<IDocCompraLin>()._Empresa, 0, ' ', false), " AND l.NUMERO = ",
                    DB.SQLString(toLineas.FirstOrDefault<IDocCompraLin>()._Numero, 0, ' ', false), " AND l.PROVEEDOR    = ", DB.SQLString(toLineas.FirstOrDefault<IDocCompraLin>()._Proveedor, 0, ' ', false) };
                    DB.SQLExec(string.Concat(strArrays1));
                }
            }
            // Returns true whatever the SQL calls report. Any other teCampo value changes nothing.
            return true;
        }
        #endregion
    }
}

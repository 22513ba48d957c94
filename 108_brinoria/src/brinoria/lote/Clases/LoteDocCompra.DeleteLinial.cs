/*
 * Removes the lot rows linked to one purchase document line and undoes what depends on them. A
 * deposit check runs first. A snapshot of the line's distinct lot entries is then taken. After
 * that, the rows are either moved to the previous period or deleted. Each snapshotted entry then
 * has its deposit link cleared, its lot cost rows dropped when lot costing is on, and its extra
 * lot fields removed once the lot has no stock. Stock is recalculated last.
 */
using Diccionarios = brinoria.@global.Diccionarios;
namespace brinoria.lote.Clases
{
    using brinoria.db;
    using brinoria.ewbase;
    using brinoria.interficies;
    using brinoria.@global;
    using System;
    using System.CodeDom.Compiler;
    using System.Data;
    using System.Runtime.CompilerServices;

    public partial class LoteDocCompra : Lote, IComprasExtendidas, ILinVenDetOperable
    {
        /// <summary>
        /// Returns false only when the snapshot query or the move/delete statement fails. The
        /// results of the later statements are not checked, so those steps do not stop the method.
        /// </summary>
        public override bool _Delete_Linial(dynamic toDocumentoLinea)
        {
            bool bMultitalla = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_mcampos2"));
            this._Delete_Linial_Revisar_Depositos(toDocumentoLinea);
            DataTable toTabla = new DataTable();
            // The snapshot must be read before the UPDATE or DELETE below, because those rows no
            // longer match this period afterward. The LOTE column is selected only when the
            // wl_mcampos2 flag is set.
            string sSql = "SELECT DISTINCT ASI, ARTICULO, ALMACEN, TALLA, COLOR " + (bMultitalla ? ", LOTE" : "") + " FROM " + 
                DB.SQLDatabase("LOTES","LTALBCO") + "   WHERE PERIODO = " + DB.SQLString(_cPeriodo) + "  AND EMPRESA = " + 
                DB.SQLString(toDocumentoLinea._Empresa) + "  AND NUMERO = " + DB.SQLString(toDocumentoLinea._Numero) + 
                "  AND PROVEEDOR = " + DB.SQLString(toDocumentoLinea._Proveedor) + "  AND LINIA = " + 
                DB.SQLString(toDocumentoLinea._LineaReal);
            if (!DB.SQLExec(sSql, ref toTabla, 0))
            {
                return false;
            }
            // For a line carried over from the previous exercise, the rows are moved back one
            // period instead of being deleted. For example, period "5" becomes 4.
            if (this._Viene_Ejercicio_Anterior(toDocumentoLinea))
            {
                int iNewPeri = Convert.ToInt32(_cPeriodo) - 1;
                sSql = " UPDATE " + DB.SQLDatabase("LOTES","LTALBCO") + " SET PERIODO = " + DB.SQLString(iNewPeri) + 
                    " WHERE PERIODO = " + DB.SQLString(_cPeriodo) + " AND EMPRESA = " + 
                    DB.SQLString(toDocumentoLinea._Empresa) + " AND NUMERO = " + DB.SQLString(toDocumentoLinea._Numero) + 
                    " AND PROVEEDOR = " + DB.SQLString(toDocumentoLinea._Proveedor) + " AND LINIA = " + 
                    DB.SQLString(toDocumentoLinea._LineaReal);
            }
            else
            {
                sSql = " DELETE FROM " + DB.SQLDatabase("LOTES","LTALBCO") + " WHERE PERIODO = " + DB.SQLString(_cPeriodo) + 
                    " AND EMPRESA = " + DB.SQLString(toDocumentoLinea._Empresa) + " AND NUMERO = " + 
                    DB.SQLString(toDocumentoLinea._Numero) + " AND PROVEEDOR = " + 
                    DB.SQLString(toDocumentoLinea._Proveedor) + " AND LINIA = " + 
                    DB.SQLString(toDocumentoLinea._LineaReal);
            }
            if (!DB.SQLExec(sSql))
            {
                return false;
            }
            string sArticu = string.Empty;
            string sAlmacen = string.Empty;
            string sTalla = string.Empty;
            string sColor = string.Empty;
            if (toTabla.Rows.Count > 0)
            {
                foreach (DataRow fRow in toTabla.Rows)
                {
                    sArticu = fRow["ARTICULO"].ToString().Trim();
                    sAlmacen = fRow["ALMACEN"].ToString().Trim();
                    sTalla = fRow["TALLA"].ToString().Trim();
                    sColor = fRow["COLOR"].ToString().Trim();
                    // Detaches every deposit row that referenced this entry's ASI by blanking ASI,
                    // zeroing TRASPAS and clearing TFECHA.
                    sSql = "UPDATE " + DB.SQLDatabase("LOTES","LTDEPCO") + " SET ASI = '', TRASPAS = 0, TFECHA = null  " + "WHERE ASI = " + 
                        DB.SQLString(fRow["asi"]) + " ";
                    DB.SQLExec(sSql);
                    if (_oLotesConfig._Coste_Lote)
                    {
                        sSql = "DELETE " + DB.SQLDatabase("LOTES","COSTELOT") + " WHERE ASI = " + DB.SQLString(fRow["asi"]) + 
                            " ";
                        DB.SQLExec(sSql);
                    }
                    // fRow["LOTE"] is read only when bMultitalla is true. The && short-circuits
                    // first, which matters because the column exists only in that case.
                    if (bMultitalla && ((Lote._Stocklote_Tabla(sArticu, fRow["LOTE"].ToString().Trim(), "", sTalla, sColor, "")).Rows.Count == 0))
                    {
                        // The key is the article padded to the configured article length, followed
                        // by the lot. For example, with a length of 5, "AB" and "L1" give "AB
                        // L1".
                        string sArtLot = sArticu.PadRight(Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_articulo))) + 
                            fRow["LOTE"].ToString().Trim();
                        ListCamposAdicionales csAdicionales = new ListCamposAdicionales(ListCamposAdicionales.TipoDocumento.Lotes, 
                            sArtLot);
                        csAdicionales._Load();
                        csAdicionales._Delete();
                    }
                }
                // Runs once after the loop, so it uses the keys of the last row processed, because
                // each iteration overwrites them.
                this._Refrescar_Stocks(sArticu, sAlmacen, sTalla, sColor);
            }
            // If the snapshot was empty, the keys are still empty strings, so this branch
            // refreshes the line's own keys. It also runs when the last row's keys differ from the
            // line's.
            if (sArticu != toDocumentoLinea._Articulo.Trim() || sAlmacen != toDocumentoLinea._Almacen.Trim() || 
                sTalla != toDocumentoLinea._Talla.Trim() || sColor != toDocumentoLinea._Color.Trim())
            {
                this._Refrescar_Stocks(toDocumentoLinea._Articulo, toDocumentoLinea._Almacen, toDocumentoLinea._Talla, 
                    toDocumentoLinea._Color);
            }
            return true;
        }
    }
}

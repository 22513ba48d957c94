/*
 * Deletes one lot row of a purchase document line from the LTALBCO table, first saving that row's
 * CREATED value in _dOldCreated.
 */
using System;
using brinoria.db;

namespace brinoria.lote.Clases
{
    public partial class LoteDocCompra : Lote, brinoria.interficies.IComprasExtendidas, ILinVenDetOperable
    {
        protected override void _DeleteLinDocStockLotes(LinVenDetLotes toDetCodigo)
        {
            // Each clause begins with AND so the same filter can follow "1=1" in both the lookup
            // and the DELETE; it matches period, company, number, supplier, line, lot, location,
            // size and colour.
            string sql = "";
            sql += " AND PERIODO = " + DB.SQLString(_cPeriodo) + "  AND EMPRESA = " + DB.SQLString(_oDocLin._Empresa) + " ";
            sql += " AND NUMERO = " + DB.SQLString(_oDocLin._Numero) + " ";
            sql += " AND PROVEEDOR = " + DB.SQLString(_oDocLin._Proveedor) + " ";
            sql += " AND LINIA = " + DB.SQLString(_oDocLin._LineaReal) + " ";
            sql += " AND LOTE = " + DB.SQLString(toDetCodigo._Codigo) + " ";
            sql += " AND UBICA = " + DB.SQLString(toDetCodigo._Ubicacion) + " ";
            sql += " AND TALLA = " + DB.SQLString(_oDocLin._Talla) + " ";
            sql += " AND COLOR = " + DB.SQLString(_oDocLin._Color) + " ";
            _dOldCreated = Convert.ToDateTime(DB.SQLValor("LTALBCO", "1=1 " + sql + " AND '' ", "", "CREATED", "LOTES"));
            // The DELETE runs only after the read, so CREATED is captured before the row is gone.
            sql = "DELETE FROM " + DB.SQLDatabase("LOTES", "LTALBCO") + " WHERE 1=1 " + sql;
            DB.SQLExec(sql);
        }
    }
}

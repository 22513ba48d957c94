/*
 * Removes the stock lot row for one document line and lot detail from LTREGUL, first keeping that
 * row's CREATED value in _dOldCreated.
 */
using System;
using brinoria.db;

namespace brinoria.lote.Clases
{
    public partial class LoteDocStockInventario : Lote, brinoria.interficies.IStockExt, ILinVenDetOperable
    {
        protected override void _DeleteLinDocStockLotes(LinVenDetLotes toDetCodigo)
        {
            // One filter, built from the line and lot keys, serves both the lookup and the delete,
            // so both act on the same rows.
            String vSQL;

            //Borro el stock a aumentar/descontar
            vSQL = " AND EMPRESA = " + DB.SQLString(_oDocLin._Empresa) + " "
                + " AND DOCUMENTO = " + DB.SQLString(_oDocLin._Documento) + " "
                + " AND ALMACEN = " + DB.SQLString(_oDocLin._Almacen) + " "
                + " AND FECHA = " + DB.SQLString(_oDocLin._Fecha)
                + " AND LINIA = " + DB.SQLString(_oDocLin._LineaReal) + " "
                + " AND LOTE = " + DB.SQLString(toDetCodigo._Codigo) + " "
                + " AND UBICA = " + DB.SQLString(toDetCodigo._Ubicacion) + " "
                + " AND TALLA = " + DB.SQLString(toDetCodigo._Talla) + " "
                + " AND COLOR = " + DB.SQLString(toDetCodigo._Color) + " ";
            // This read must run before the delete, which removes the row it reads.
            this._dOldCreated = Convert.ToDateTime(DB.SQLValor("LTREGUL", "1=1 " + vSQL + " AND '' ", "", "CREATED", "LOTES"));

            // Each clause begins with AND, so WHERE 1=1 keeps the statement valid.
            vSQL = "DELETE FROM " + DB.SQLDatabase("LOTES", "LTREGUL") + " WHERE 1=1 " + vSQL;
            DB.SQLExec(vSQL);
        }
    }
}

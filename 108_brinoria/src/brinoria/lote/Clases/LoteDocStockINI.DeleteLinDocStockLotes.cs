using System;
using brinoria.db;
using brinoria.interficies;

namespace brinoria.lote.Clases
{
    /// <summary>
    /// Clase para gestionar lotes de documentos de Stock Inicial
    /// </summary>
    public partial class LoteDocStockINI : Lote, IStockExt, ILinVenDetOperable
    {
        /// <summary>
        /// Borra los lotes de un movimiento de stock inicial
        /// </summary>
        /// <param name="toDetCodigo">Detalle de código y lote</param>
        protected override void _DeleteLinDocStockLotes(LinVenDetLotes toDetCodigo)
        {
            // Each condition starts with AND so the whole filter can follow "1=1" in both the
            // lookup and the delete.
            string vBfWhere = " AND EMPRESA = " + DB.SQLString(this._oDocLin._Empresa) + " ";
            vBfWhere += " AND ALMACEN = " + DB.SQLString(this._oDocLin._Almacen) + " ";
            vBfWhere += " AND FECHA = " + DB.SQLString(this._oDocLin._Fecha);
            vBfWhere += " AND LINIA = " + DB.SQLString(this._oDocLin._LineaReal) + " "; // Linea real no la de presentacion
            vBfWhere += " AND LOTE = " + DB.SQLString(toDetCodigo._Codigo, 0, ' ', false) + " ";
            vBfWhere += " AND UBICA = " + DB.SQLString(toDetCodigo._Ubicacion, 0, ' ', false) + " ";
            vBfWhere += " AND TALLA = " + DB.SQLString(toDetCodigo._Talla, 0, ' ', false) + " ";
            vBfWhere += " AND COLOR = " + DB.SQLString(toDetCodigo._Color, 0, ' ', false) + " ";

            // Read the CREATED value of the record before it is deleted, so the original creation
            // date is kept in _dOldCreated after the row is gone.
            this._dOldCreated = Convert.ToDateTime(
                DB.SQLValor("LTSTINI", "1=1 " + vBfWhere + " AND '' ", "", "CREATED", "LOTES"));

            // Reuses the same filter, so the delete removes exactly the record whose creation date
            // was just read.
            vBfWhere = "DELETE FROM " + DB.SQLDatabase("LOTES", "LTSTINI") + " WHERE 1=1 " + vBfWhere;

            DB.SQLExec(vBfWhere);
        }
    }
}

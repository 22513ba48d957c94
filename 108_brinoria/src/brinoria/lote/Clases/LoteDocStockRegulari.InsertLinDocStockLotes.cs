/*
 * Inserts one lot row into the LTALBRE table of the LOTES database for the current
 * stock-regularisation document line. Document-level values (company, number, date, article, real
 * line, warehouse, size, colour) come from _oDocLin, and per-lot values come from the detail
 * passed in.
 */
using System;

using brinoria.db;
using brinoria.interficies;

namespace brinoria.lote.Clases
{
    public partial class LoteDocStockRegulari : Lote, IStockExt, ILinVenDetOperable
    {

        #region main
        /// <summary>
        /// Builds a single INSERT whose column list and value list are kept in the same order, with
        /// each value formatted through DB.SQLString. FECHA2 is set to the current time.
        /// </summary>
        protected override void _InsertLinDocStockLotes(LinVenDetLotes toDetCodigo)
        {
            // CREATED and its value are added or left out together, so the two lists stay the same
            // length. They are left out when _dOldCreated is DateTime.MinValue, and otherwise
            // carry that earlier timestamp.
            DB.SQLExec("INSERT INTO " + DB.SQLDatabase("LOTES", "LTALBRE") + "  (" +
                       "EMPRESA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,PERIODO," +
                       "ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI"
                       + (_dOldCreated == DateTime.MinValue ? "" : ",CREATED")
                       + ") VALUES ("
                       + DB.SQLString(_oDocLin._Empresa) + ", "
                       + DB.SQLString(_oDocLin._Numero) + ", "
                       + DB.SQLString(_oDocLin._Fecha) + ", "
                       + DB.SQLString(_oDocLin._Articulo) + ", "
                       + DB.SQLString(_oDocLin._LineaReal) + ", "
                       + DB.SQLString(toDetCodigo._Codigo) + ", "
                       + DB.SQLString(toDetCodigo._Unidades) + ", "
                       + DB.SQLString(_cPeriodo) + ", "
                       + DB.SQLString(_oDocLin._Almacen) + ", "
                       + DB.SQLString(toDetCodigo._Caducidad) + ", "
                       + DB.SQLString(toDetCodigo._Ubicacion) + ", "
                       + DB.SQLString(DateTime.Now) + ", "
                       + DB.SQLString(toDetCodigo._Peso) + ", "
                       + DB.SQLString(_oDocLin._Talla) + ", "
                       + DB.SQLString(_oDocLin._Color) + ", "
                       + DB.SQLString(toDetCodigo._Asi)
                       + " "
                       + (_dOldCreated == DateTime.MinValue ? "" : ", " + DB.SQLString(_dOldCreated))
                       + ") "
                       );

        }
        #endregion
    }
}

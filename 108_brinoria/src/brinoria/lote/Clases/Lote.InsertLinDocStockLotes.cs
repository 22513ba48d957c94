/*
 * Builds and runs one INSERT that stores a single lot detail of the current document line, taking
 * header fields from _oDocLin, the warehouse from _Almacen and the lot fields from the passed
 * detail. The method is virtual, so a subclass can replace it.
 */
using brinoria.db;
using System;
using System.Windows.Forms;

namespace brinoria.lote.Clases
{
    public partial class Lote
    {
        /// <summary>
        /// Each call adds exactly one row, so calling it twice for the same detail inserts two
        /// rows.
        /// </summary>
        protected virtual void _InsertLinDocStockLotes(LinVenDetLotes toDetCodigo)
        {
            // The sixteen columns and the sixteen values are matched by position, so a column
            // added or moved must change both lists in the same place. LINIA takes the line's
            // _LineaReal value.
            string sql = string.Empty;
            // The base writes to the lots table of sales orders (LTPEDVE). Units are formatted
            // with 2 decimals. FECHA2 is stamped with DateTime.Now
            // at insert time, not with the document date.
            sql = "INSERT INTO " + DB.SQLDatabase("LOTES", "LTPEDVE") +
            "  (EMPRESA,LETRA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI) " +
            "VALUES (" + DB.SQLString(_oDocLin._Empresa) + ", " +
                        DB.SQLString(_oDocLin._Letra) + ", " +
                        DB.SQLString(_oDocLin._Numero) + ", " +
                        DB.SQLString(_oDocLin._Fecha) + ", " +
                        DB.SQLString(_oDocLin._Articulo) + ", " +
                        DB.SQLString(_oDocLin._LineaReal) + ", " +
                        DB.SQLString(toDetCodigo._Codigo) + ", " +
                        DB.SQLString(toDetCodigo._Unidades, 2) + ", " +
                        DB.SQLString(_Almacen) + ", " +
                        DB.SQLString(toDetCodigo._Caducidad) + ", " +
                        DB.SQLString(toDetCodigo._Ubicacion) + ", " +
                        DB.SQLString(DateTime.Now) + ", " +
                        DB.SQLString(toDetCodigo._Peso) + ", " +
                        DB.SQLString(_oDocLin._Talla) + ", " +
                        DB.SQLString(_oDocLin._Color) + ", " +
                        DB.SQLString(toDetCodigo._Asi) + ") ";
            // The statement runs at once and nothing is returned, so on failure the caller sees
            // whatever DB.SQLExec does.
            DB.SQLExec(sql);
        }
    }
}

/*
 * Inserts one row into the LTPEDVE table of the LOTES database for a single lot detail.
 * Document-line fields come from _oDocLin, lot fields from the passed detail, the warehouse from
 * _Almacen, and FECHA2 from the current time.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Windows.Forms;
using brinoria.db;

namespace brinoria.lote.Clases
{
    public partial class LoteTraspasoPresuVenta : LoteTraspaso
    {
        /// <summary>
        /// Each call adds exactly one row, so several details for one document line give several
        /// rows sharing EMPRESA, NUMERO, FECHA, ARTICULO and LINIA.
        /// </summary>
        protected override void _InsertLinDocStockLotes(LinVenDetLotes toDetCodigo)
        {
            var InsertStatement = string.Empty;

            // Values follow the column list's order, so a new column needs its value at the
            // matching position. LINIA takes _LineaReal, and FECHA2 takes DateTime.Now rather than
            // a document date.
            InsertStatement = "INSERT INTO " + DB.SQLDatabase("LOTES", "LTPEDVE") +
                              "  (EMPRESA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI,LETRA) VALUES (" +
                              DB.SQLString(_oDocLin._Empresa) + ", " + DB.SQLString(_oDocLin._Numero) + ", " +
                              DB.SQLString(_oDocLin._Fecha) + ", " +
                              DB.SQLString(_oDocLin._Articulo) + ", " + DB.SQLString(_oDocLin._LineaReal) + ", " +
                              DB.SQLString(toDetCodigo._Codigo, 0) + ", " + DB.SQLString(toDetCodigo._Unidades, 0) +
                              ", " + DB.SQLString(_Almacen, 0) + ", " + DB.SQLString(toDetCodigo._Caducidad, 0) +
                              ", " +
                              DB.SQLString(toDetCodigo._Ubicacion, 0) + ", " + DB.SQLString(DateTime.Now, 0) + ", " +
                              DB.SQLString(toDetCodigo._Peso, 0) + ", " +
                              DB.SQLString(_oDocLin._Talla) + ", " + DB.SQLString(_oDocLin._Color) + ", " +
                              DB.SQLString(toDetCodigo._Asi, 0) + ", " +
                              DB.SQLString(_oDocLin._Letra) + ") ";
            // The statement runs right after it is built, so FECHA2 is close to the moment of
            // insertion.
            DB.SQLExec(InsertStatement);
        }
    }
}

/*
 * Writes one lot detail of a purchase delivery note line as a new row in the LTALBCO table of the
 * LOTES database, overriding the lot transfer hook for this document type.
 */
using System;
using System.Windows.Forms;
using brinoria.db;
using brinoria.tools;

namespace brinoria.lote.Clases
{
    public partial class LoteTraspasoAlbCompra : LoteTraspaso
    {
        /// <summary>
        /// Each call inserts one row: period and warehouse come from this instance, document and
        /// article fields from _oDocLin, and lot fields (code, units, expiry, location, weight,
        /// ASI) from toDetCodigo.
        /// </summary>
        protected override void _InsertLinDocStockLotes(LinVenDetLotes toDetCodigo)
        {
            string sqlLote = string.Empty;

            // Columns and values are matched by position, so both lists must keep the same order;
            // FECHA2 takes the current time.
            sqlLote = "INSERT INTO " + DB.SQLDatabase("LOTES", "LTALBCO") + "  (PERIODO,EMPRESA,PROVEEDOR,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI,LETRA) VALUES (" +
                DB.SQLString(this._cPeriodo) + ", " + DB.SQLString(_oDocLin._Empresa) + ", " + DB.SQLString(_oDocLin._Proveedor) + ", " + DB.SQLString(_oDocLin._Numero) + ", " +
                DB.SQLString(_oDocLin._Fecha) + ", " + DB.SQLString(_oDocLin._Articulo) + ", " + DB.SQLString(_oDocLin._LineaReal) + ", " + DB.SQLString(toDetCodigo._Codigo) + ", " +
                DB.SQLString(toDetCodigo._Unidades) + ", " + DB.SQLString(this._Almacen) + ", " + DB.SQLString(toDetCodigo._Caducidad) + ", " + DB.SQLString(toDetCodigo._Ubicacion) +
                ", " + DB.SQLString(DateTime.Now) + ", " + DB.SQLString(toDetCodigo._Peso) + ", " + DB.SQLString(_oDocLin._Talla) + ", " + DB.SQLString(_oDocLin._Color) + ", " +
                DB.SQLString(toDetCodigo._Asi) + ", " + DB.SQLString(_oDocLin._Letra) + ") ";
            DB.SQLExec(sqlLote);
        }
    }
}

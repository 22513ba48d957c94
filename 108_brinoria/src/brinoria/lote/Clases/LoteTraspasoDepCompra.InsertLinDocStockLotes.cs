/*
 * Records one lot detail of a purchase document line as a new row in the LTPEDCO table of the
 * LOTES database, by building an INSERT statement and running it through DB.SQLExec.
 */
using brinoria.db;
using System;

namespace brinoria.lote.Clases
{
    public partial class LoteTraspasoDepCompra
    : LoteTraspaso
    {

        /// <summary>
        /// Values come from three places: the document line held in _oDocLin, the lot detail passed
        /// in, and this object's _Almacen.
        /// </summary>
        protected override void _InsertLinDocStockLotes(LinVenDetLotes toDetCodigo)
        {
            // The values appended below must keep the same order as this column list.
            String strSQL = "INSERT INTO " + DB.SQLDatabase("LOTES", "LTPEDCO") + "  (EMPRESA,PROVEEDOR,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI,LETRA) VALUES (";
            strSQL += DB.SQLString(_oDocLin._Empresa) + ", ";
            strSQL += DB.SQLString(_oDocLin._Proveedor) + ", ";
            strSQL += DB.SQLString(_oDocLin._Numero) + ", ";
            strSQL += DB.SQLString(_oDocLin._Fecha) + ", ";
            strSQL += DB.SQLString(_oDocLin._Articulo) + ", ";
            // LINIA takes _LineaReal.
            strSQL += DB.SQLString(_oDocLin._LineaReal) + ", ";
            strSQL += DB.SQLString(toDetCodigo._Codigo) + ", ";
            strSQL += DB.SQLString(toDetCodigo._Unidades) + ", ";
            strSQL += DB.SQLString(this._Almacen) + ", ";
            strSQL += DB.SQLString(toDetCodigo._Caducidad) + ", ";
            strSQL += DB.SQLString(toDetCodigo._Ubicacion) + ", ";
            // FECHA2 is stamped with the time the row is inserted.
            strSQL += DB.SQLString(DateTime.Now) + ", ";
            strSQL += DB.SQLString(toDetCodigo._Peso) + ", ";
            strSQL += DB.SQLString(_oDocLin._Talla) + ", ";

            strSQL += DB.SQLString(_oDocLin._Color) + ", ";
            strSQL += DB.SQLString(toDetCodigo._Asi) + ", ";
            strSQL += DB.SQLString(_oDocLin._Letra) + ") ";
            // The statement runs once per call.
            DB.SQLExec(strSQL);
        }

    }
}

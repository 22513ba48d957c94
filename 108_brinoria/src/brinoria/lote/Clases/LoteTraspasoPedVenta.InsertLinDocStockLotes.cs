/*
 * Writes one lot detail of a sales-order document line as a row in the LTPEDVE table of the LOTES
 * database, overriding the lot-insert step inherited from LoteTraspaso.
 */
using System;
using brinoria.db;

namespace brinoria.lote.Clases;

public partial class LoteTraspasoPedVenta : LoteTraspaso
{
    /// <summary>
    /// Line-level fields (company, number, date, article, real line, size, colour, letter) come
    /// from _oDocLin. Lot fields (code, units, expiry, location, weight, ASI) come from
    /// toDetCodigo.
    /// </summary>
    protected override void _InsertLinDocStockLotes(LinVenDetLotes toDetCodigo)
    {
        // FECHA2 gets DateTime.Now, so it records when the row was written, unlike FECHA, which
        // holds the document date.
        string text2 = "INSERT INTO " + DB.SQLDatabase("LOTES", "LTPEDVE") + "  (EMPRESA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI,LETRA) VALUES (" + DB.SQLString(_oDocLin._Empresa) + ", " + DB.SQLString(_oDocLin._Numero) + ", " + DB.SQLString(_oDocLin._Fecha) + ", " + DB.SQLString(_oDocLin._Articulo) + ", " + DB.SQLString(_oDocLin._LineaReal) + ", " + DB.SQLString(toDetCodigo._Codigo) + ", " + DB.SQLString(toDetCodigo._Unidades) + ", " + DB.SQLString(_Almacen) + ", " + DB.SQLString(toDetCodigo._Caducidad) + ", " + DB.SQLString(toDetCodigo._Ubicacion) + ", " + DB.SQLString(DateTime.Now) + ", " + DB.SQLString(toDetCodigo._Peso) + ", " + DB.SQLString(_oDocLin._Talla) + ", " + DB.SQLString(_oDocLin._Color) + ", " + DB.SQLString(toDetCodigo._Asi) + ", " + DB.SQLString(_oDocLin._Letra) + ") ";
        DB.SQLExec(text2);
    }
}

/*
 * Writes one lot breakdown of a purchase order line into the LTPEDCO lots table, overriding the
 * base LoteTraspaso insert hook. The line's identity, article, size, colour and letter come from
 * `_oDocLin`, and the warehouse comes from `_Almacen`. The lot code, units, expiry, location,
 * weight and ASI come from the detail passed in.
 */
#pragma warning disable 1591
using System;
using brinoria.db;

namespace brinoria.lote.Clases
{
    /// <summary>
    /// Clase que hereda de LoteTraspaso que graba los lotes de las líneas de los pedidos de compra
    /// </summary>
    public partial class LoteTraspasoPedCompra : LoteTraspaso
    {
        
        /// <summary>
        /// Adds one row per call and makes no existence check here, so each call for a detail
        /// writes a new insert.
        /// </summary>
        protected override void _InsertLinDocStockLotes(LinVenDetLotes toDetCodigo)
        {
            // The column list and the value list must stay in the same order. LINIA takes
            // `_LineaReal`. FECHA holds the document date, while FECHA2 is stamped with the time
            // of the insert.
            DB.SQLExec("INSERT INTO " + DB.SQLDatabase("LOTES", "LTPEDCO") + "  (" +
                       "EMPRESA,PROVEEDOR,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI,LETRA" +
                       ") VALUES (" +
                       DB.SQLString(_oDocLin._Empresa) + ", " +
                       DB.SQLString(_oDocLin._Proveedor) + ", " +
                       DB.SQLString(_oDocLin._Numero) + ", " +
                       DB.SQLString(_oDocLin._Fecha) + ", " +
                       DB.SQLString(_oDocLin._Articulo) + ", " +
                       DB.SQLString(_oDocLin._LineaReal) + ", " +
                       DB.SQLString(toDetCodigo._Codigo) + ", " +
                       DB.SQLString(toDetCodigo._Unidades) + ", " +
                       DB.SQLString(_Almacen) + ", " +
                       DB.SQLString(toDetCodigo._Caducidad) + ", " +
                       DB.SQLString(toDetCodigo._Ubicacion) + ", " +
                       DB.SQLString(DateTime.Now) + ", " +
                       DB.SQLString(toDetCodigo._Peso) + ", " +
                       DB.SQLString(_oDocLin._Talla) + ", " +
                       DB.SQLString(_oDocLin._Color) + ", " +
                       DB.SQLString(toDetCodigo._Asi) + ", " +
                       DB.SQLString(_oDocLin._Letra) + ") ");
        }

    }
}

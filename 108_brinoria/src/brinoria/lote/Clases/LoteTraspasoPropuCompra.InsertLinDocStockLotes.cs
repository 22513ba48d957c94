/*
 * Stores one lot-detail row for a purchase-proposal transfer line in the LTPEDCO table of the
 * LOTES database. It combines the document line's identifying fields with the quantity, expiry,
 * location and weight of a single lot.
 */
namespace brinoria.lote.Clases
{
    using System;
    using brinoria.db;


    public partial class LoteTraspasoPropuCompra : LoteTraspaso
    {
        /// <summary>
        /// Reads the document keys, talla, color and letra from _oDocLin and the warehouse from
        /// _Almacen, so both must describe the current line before each call.
        /// </summary>
        protected override void _InsertLinDocStockLotes(LinVenDetLotes toDetCodigo)
        {
            // Column names and values are matched by position, so any new column needs a value at
            // the same spot. FECHA2 records the insert moment (DateTime.Now), while FECHA keeps
            // the document date.
            DB.SQLExec("INSERT INTO " + DB.SQLDatabase("LOTES", "LTPEDCO") + "  (EMPRESA,PROVEEDOR,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,ALMACEN,CADUCIDAD,UBICA"
                + ",FECHA2"
                + ",PESO,TALLA,COLOR,ASI,LETRA) VALUES ("
                + DB.SQLString(_oDocLin._Empresa) + ", "
                + DB.SQLString(_oDocLin._Proveedor) + ", "
                + DB.SQLString(_oDocLin._Numero) + ", "
                + DB.SQLString(_oDocLin._Fecha) + ", "
                + DB.SQLString(_oDocLin._Articulo) + ", "
                + DB.SQLString(_oDocLin._LineaReal) + ", "
                + DB.SQLString(toDetCodigo._Codigo) + ", "
                + DB.SQLString(toDetCodigo._Unidades) + ", "
                + DB.SQLString(_Almacen) + ", "
                + DB.SQLString(toDetCodigo._Caducidad) + ", "
                + DB.SQLString(toDetCodigo._Ubicacion) + ", "
                + DB.SQLString(DateTime.Now) + ", "
                + DB.SQLString(toDetCodigo._Peso) + ", "
                + DB.SQLString(_oDocLin._Talla) + ", "
                + DB.SQLString(_oDocLin._Color) + ", "
                + DB.SQLString(toDetCodigo._Asi) + ", "
                + DB.SQLString(_oDocLin._Letra)
                + ") ");
        }
    }
}

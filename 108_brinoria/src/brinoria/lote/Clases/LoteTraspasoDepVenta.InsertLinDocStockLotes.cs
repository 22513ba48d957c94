/*
 * Replaces the lot insert for LoteTraspasoDepVenta with an INSERT into the same table and the same
 * columns. It writes one row per lot detail, built from _oDocLin, _Almacen and the passed detail.
 */
using brinoria.db;
using System;

namespace brinoria.lote.Clases
{
    public partial class LoteTraspasoDepVenta : LoteTraspaso  
    {
        /// <summary>
        /// The only difference from the base is that _Unidades goes to DB.SQLString without the
        /// 2-decimal argument. Units are therefore written in whatever form the one-argument
        /// overload gives.
        /// </summary>
        protected override void _InsertLinDocStockLotes(LinVenDetLotes toDetCodigo)
        {
            string sql = string.Empty;
            // The override does not call the base, so a column added to the base insert is not
            // written here until this list and its values are changed too, position by position.
            sql = "INSERT INTO " + DB.SQLDatabase("LOTES", "LTPEDVE") +
                        "  (EMPRESA,LETRA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI) " +
                        "VALUES (" + DB.SQLString(_oDocLin._Empresa) + ", " +
                                            DB.SQLString(_oDocLin._Letra) + ", " +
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
                                            DB.SQLString(toDetCodigo._Asi) + ") ";
            // FECHA2 holds the clock time of this call, so lots of one document inserted at
            // different moments carry different FECHA2 values.
            DB.SQLExec(sql);
        }       
    }
}

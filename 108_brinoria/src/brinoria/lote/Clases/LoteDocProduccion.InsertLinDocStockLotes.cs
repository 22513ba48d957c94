/*
 * Inserts one lot-detail row for the current production document line into the LTDPROD table of
 * the LOTES database. The row combines fields of the document line in _oDocLin, the lot detail
 * passed in, the instance's period, and, when it is set, the original creation date.
 */
namespace brinoria.lote.Clases
{
    using brinoria.db;
    using brinoria.interficies;
    using System;

    public partial class LoteDocProduccion : Lote, IFabricacionExtendidas
    {
        protected override void _InsertLinDocStockLotes(LinVenDetLotes toDetCodigo)
        {
            int lnLinea = 0;
            // Stores the line number as its absolute value, so -3 and 3 both write 3; the int cast
            // drops any fraction.
            if (_oDocLin._LineaReal < 0)
            {
                lnLinea = (int)(_oDocLin._LineaReal * -1);
            }
            else
            {
                lnLinea = (int)_oDocLin._LineaReal;
            }
            // CREATED is named only when _dOldCreated differs from DateTime.MinValue, and the same
            // test below adds its value, so the column and value lists stay the same length.
            string text1 = "INSERT INTO " + DB.SQLDatabase("LOTES", "LTDPROD") + "  (EMPRESA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI" + ((_dOldCreated == DateTime.MinValue) ? "" : ",CREATED") + ") VALUES (";
            // FECHA2 gets the current time at insertion.
            DB.SQLExec((string)(text1 + DB.SQLString(_oDocLin._Empresa) + ", " + DB.SQLString(_oDocLin._Numero) + ", " + DB.SQLString(_oDocLin._Fecha) + ", " + DB.SQLString(_oDocLin._Articulo) + ", " + DB.SQLString(lnLinea) + ", " + DB.SQLString(toDetCodigo._Codigo) + ", " + DB.SQLString(toDetCodigo._Unidades) + ", " + DB.SQLString(_cPeriodo) + ", " + DB.SQLString(_oDocLin._Almacen) + ", " + DB.SQLString(toDetCodigo._Caducidad) + ", " + DB.SQLString(toDetCodigo._Ubicacion) + ", " + DB.SQLString(DateTime.Now) + ", " + DB.SQLString(toDetCodigo._Peso) + ", " + DB.SQLString(_oDocLin._Talla) + ", " + DB.SQLString(_oDocLin._Color) + ", " + DB.SQLString(toDetCodigo._Asi) + " " + ((_dOldCreated == DateTime.MinValue) ? "" : ", " + DB.SQLString(_dOldCreated)) + ") "));
        }
    }
}

/*
 * Writes one lot detail of a transformation document line as a row in the LTDTRAN table of the
 * LOTES database. It combines fields of the current line in _oDocLin with the lot code, units,
 * expiry, location, weight and ASI of the given detail, then runs the statement through
 * DB.SQLExec.
 */
using brinoria.interficies;
using System;
using System.Windows;

using brinoria.db;
using System.Windows.Forms;

namespace brinoria.lote.Clases
{
    public partial class LoteDocTransformacion : Lote, IFabricacionExtendidas
    {
        protected override void _InsertLinDocStockLotes(LinVenDetLotes toDetCodigo)
        {
            // Stores the line number without its sign, so a _LineaReal of -3 is written as 3.
            int nLinea = (_oDocLin._LineaReal < 0 ? _oDocLin._LineaReal * -1 : _oDocLin._LineaReal);

            // CREATED and its value are added only when _dOldCreated is not DateTime.MinValue.
            // Both conditions must match, or the column and value counts differ. FECHA2 takes the
            // current time.
            string inSert = "INSERT INTO " + DB.SQLDatabase("LOTES", "LTDTRAN") +
                                "  (EMPRESA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI" + (_dOldCreated == DateTime.MinValue ? "" : ",CREATED") + ") VALUES (" +
                                DB.SQLString(_oDocLin._Empresa) + ", " +
                                DB.SQLString(_oDocLin._Numero) + ", " +
                                DB.SQLString(_oDocLin._Fecha) + ", " +
                                DB.SQLString(_oDocLin._Articulo) + ", " +
                                DB.SQLString(nLinea) + ", " +
                                DB.SQLString(toDetCodigo._Codigo) + ", " +
                                DB.SQLString(toDetCodigo._Unidades) + ", " +
                                DB.SQLString(_cPeriodo) + ", " +
                                DB.SQLString(_oDocLin._Almacen) + ", " +
                                DB.SQLString(toDetCodigo._Caducidad) + ", " +
                                DB.SQLString(toDetCodigo._Ubicacion) + ", " +
                                DB.SQLString(System.DateTime.Now) + ", " +
                                DB.SQLString(toDetCodigo._Peso) + ", " +
                                DB.SQLString(_oDocLin._Talla) + ", " +
                                DB.SQLString(_oDocLin._Color) + ", " +
                                DB.SQLString(toDetCodigo._Asi) + " " +
                                (_dOldCreated == DateTime.MinValue ? "" : ", " + DB.SQLString(_dOldCreated)) + ") ";


            DB.SQLExec(inSert);
        }
    }
}

/*
 * Writes one row to the LTREGUL table of the LOTES database for a single lot detail of an
 * inventory document line. Document fields (company, document, date, article, line, warehouse,
 * size, colour) come from _oDocLin, and lot fields (code, units, expiry, location, weight, ASI)
 * come from toDetCodigo. FECHA2 gets the current time.
 */
using System;

using brinoria.db;
using brinoria.interficies;

namespace brinoria.lote.Clases
{
    /// <summary>
    /// Clase que reeescribe funciones para los documentos de inventario fisico en el lote
    /// </summary>
    public partial class LoteDocStockInventario : Lote, IStockExt, ILinVenDetOperable
    {
        /// <summary>
        /// Sobreescribo funcion para no borrar las cantidades
        /// </summary>
        /// <param name="toDetCodigo"></param>
        protected override void _InsertLinDocStockLotes(LinVenDetLotes toDetCodigo)
        {
            string lsSQL = string.Empty;

            // CREATED and its value are added under the same test so columns and values stay
            // paired: when _dOldCreated is MinValue, 15 columns get 15 values. Otherwise the
            // earlier creation date is kept.
            lsSQL = "INSERT INTO " + DB.SQLDatabase("LOTES", "LTREGUL") + "  (EMPRESA,DOCUMENTO,FECHA," +
                    "ARTICULO,LINIA,LOTE,UNIDADES,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI" +
                    (_dOldCreated == System.DateTime.MinValue ? "" : ",CREATED") + ") VALUES (" +
                    DB.SQLString(_oDocLin._Empresa) + ", " + DB.SQLString(_oDocLin._Documento) + ", " +
                    DB.SQLString(_oDocLin._Fecha) + ", " + DB.SQLString(_oDocLin._Articulo) + ", " + 
                    DB.SQLString(_oDocLin._LineaReal) + ", " + DB.SQLString(toDetCodigo._Codigo, 0, ' ', false) + ", " +
                    DB.SQLString(toDetCodigo._Unidades, 0, ' ', false) + ", " + DB.SQLString(_oDocLin._Almacen) + ", " +
                    DB.SQLString(toDetCodigo._Caducidad, 0, ' ', false) + ", " + DB.SQLString(toDetCodigo._Ubicacion, 0, ' ', false) + ", " +
                    DB.SQLString(DateTime.Now, 0, ' ', false) + ", " + DB.SQLString(toDetCodigo._Peso, 0, ' ', false) + ", " +
                    DB.SQLString(_oDocLin._Talla) + ", " + DB.SQLString(_oDocLin._Color) + ", " +
                    DB.SQLString(toDetCodigo._Asi, 0, ' ', false) + " " + (_dOldCreated == System.DateTime.MinValue ? "" : ", " + DB.SQLString(_dOldCreated, 0, ' ', false)) + ") ";
            // Runs the built INSERT at once, adding the single row described by the VALUES list.
            DB.SQLExec(lsSQL);

        }
    }
}

/*
 * Records which lot supplies a sales document line by inserting one row into the LTALBVE table of
 * the LOTES database. The row combines document fields from the line with lot fields from the
 * Lote, plus a period read from the global variable "wc_any".
 */
using brinoria.@global;
using brinoria.db;
using brinoria.interficies;
using System;

namespace brinoria.lote.Clases
{
    public class _Asignar_Articulos_LoteDocVenta_Behaviour : IValidadorLote
    {
        /// <summary>
        /// The period is read once, when the instance is created, so every row this instance
        /// inserts gets that same PERIODO value.
        /// </summary>
        private String _cPeriodo = Convert.ToString((EW_GLOBAL._GetVariable("wc_any")));

        public _Asignar_Articulos_LoteDocVenta_Behaviour()
        {
        }

        /// <summary>
        /// Values are each formatted by DB.SQLString and concatenated in the column-list order, so
        /// adding a column means inserting its value at the matching position. FECHA2 gets the
        /// current time of insertion, not the document date. The method returns whatever DB.SQLExec
        /// returns.
        /// </summary>
        public bool _Asignar_Articulos_Lote(Lote toLote, IDocumentLinea toLinea)
        {
            return DB.SQLExec("INSERT INTO " + brinoria.db.DB.SQLDatabase("LOTES", "LTALBVE") + " " +
                " (EMPRESA,LETRA,NUMERO,FECHA,ARTICULO,LINIA,LOTE," +
                "UNIDADES,PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI)" +
                " VALUES (" +
                brinoria.db.DB.SQLString(toLinea._Empresa) + ", " +
                brinoria.db.DB.SQLString(toLinea._Letra) + ", " +
                brinoria.db.DB.SQLString(toLinea._Numero) + ", " +
                brinoria.db.DB.SQLString(toLinea._Fecha) + ", " +
                brinoria.db.DB.SQLString(toLote._Articulo) + ", " +
                brinoria.db.DB.SQLString(toLinea._LineaReal) + ", " +
                brinoria.db.DB.SQLString(toLote._Lote) + ", " +
                brinoria.db.DB.SQLString(toLote._Unidades) + ", " +
                brinoria.db.DB.SQLString(_cPeriodo) + ", " +
                brinoria.db.DB.SQLString(toLinea._Almacen) + ", " +
                brinoria.db.DB.SQLString(toLote._Caducidad) + ", " +
                brinoria.db.DB.SQLString(toLote._Ubicacion) + ", " +
                brinoria.db.DB.SQLString(System.DateTime.Now) + ", " +
                brinoria.db.DB.SQLString(toLote._Peso) + ", " +
                brinoria.db.DB.SQLString(toLinea._Talla) + ", " +
                brinoria.db.DB.SQLString(toLinea._Color) + ", " +
                brinoria.db.DB.SQLString(toLote._Asi) + ") ");
        }
    }
}

/*
 * Records a lot assignment for a production document line in the LOTES LTDPROD table, inserting a
 * row only when none already matches the same period, company, document, line, lot, location, size
 * and colour. The period comes from a global variable read once per instance, and the method
 * returns true whether or not it inserted.
 */
using System;
using System.Data;
using brinoria.db;
using brinoria.interficies;
using System.Transactions;
using System.Windows.Forms;
using brinoria.@global;



namespace brinoria.lote.Clases
{
    public class _Asignar_Articulos_LoteDocProduccion_Behaviour : IValidadorLote
    {
        /// <summary>
        /// Read when the object is constructed, so a later change to the global "wc_any" value is
        /// not seen by an existing instance.
        /// </summary>
        private string _cPeriodo = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        

        public _Asignar_Articulos_LoteDocProduccion_Behaviour()
        {
         
        }

        public bool _Asignar_Articulos_Lote(Lote toLote, IDocumentLinea toLinea)
        {
            DataTable _dt1 = new DataTable();
            // A negative line number is stored as its absolute value, e.g. -3 becomes 3, so both
            // forms check and write the same LINIA.
            int _LineaReal = toLinea._LineaReal < 0 ? toLinea._LineaReal * -1 : toLinea._LineaReal;
            DB.SQLExec(" SELECT 1 FROM " + DB.SQLDatabase("LOTES", "LTDPROD") +
                       "   WHERE PERIODO = " + DB.SQLString(_cPeriodo) +
                       " AND EMPRESA = " + DB.SQLString(toLinea._Empresa) +
                       " AND NUMERO = " + DB.SQLString(toLinea._Numero) +
                       " AND LINIA = " + DB.SQLString(_LineaReal) +
                       " AND LOTE = " + DB.SQLString(toLote._Lote) +
                       " AND UBICA = " + DB.SQLString(toLote._Ubicacion) +
                       " AND TALLA = " + DB.SQLString(toLinea._Talla) +
                       " AND COLOR = " + DB.SQLString(toLinea._Color) +
                       "", ref _dt1);
            // When a matching row exists, nothing is written and its UNIDADES are left as they
            // were.
            if (_dt1.Rows.Count == 0)
            {
                // FECHA2 takes the insertion time; article, units, expiry, weight and ASI come
                // from the lot, while company, number, date, warehouse, size and colour come from
                // the line.
                DB.SQLExec("INSERT INTO " + DB.SQLDatabase("LOTES", "LTDPROD") +
                           "  (EMPRESA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI) VALUES (" +
                           DB.SQLString(toLinea._Empresa) + ", " +
                           DB.SQLString(toLinea._Numero) + ", " +
                           DB.SQLString(toLinea._Fecha) + ", " +
                           DB.SQLString(toLote._Articulo) + ", " +
                           DB.SQLString(_LineaReal) + ", " +
                           DB.SQLString(toLote._Lote) + ", " +
                           DB.SQLString(toLote._Unidades) + ", " +
                           DB.SQLString(_cPeriodo) + ", " +
                           DB.SQLString(toLinea._Almacen) + ", " +
                           DB.SQLString(toLote._Caducidad) + ", " +
                           DB.SQLString(toLote._Ubicacion) + ", " +
                           DB.SQLString(DateTime.Now) + ", " +
                           DB.SQLString(toLote._Peso) + ", " +
                           DB.SQLString(toLinea._Talla) + ", " +
                           DB.SQLString(toLinea._Color) + ", " +
                           DB.SQLString(toLote._Asi) + ") ");
            }
            return true;
        }
    }
}

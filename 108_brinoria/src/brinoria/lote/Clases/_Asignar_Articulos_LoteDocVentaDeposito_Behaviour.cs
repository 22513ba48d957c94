/*
 * Records a lot against a sales deposit document line in the LOTES LTDEPVE table, keyed by period,
 * company, letter, number, line, lot, location, size and colour. A select on that key decides
 * whether anything is written. A matching row is left as it is, so repeated calls neither
 * duplicate the row nor change its units. Document fields come from the line, lot data comes from
 * the lot, and the period comes from a global variable.
 */
using System;
using System.Data;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using brinoria.lote.Clases;

namespace brinoria.lote.Clases
{
    /// <summary>
    /// Assigns a lot to a sales deposit line in LTDEPVE, adding a row only when none exists for
    /// that line, lot, location, size and colour.
    /// </summary>
    public class _Asignar_Articulos_LoteDocVentaDeposito_Behaviour : IValidadorLote
    {
        /// <summary>
        /// This is read once, when the instance is built, so this object does not see later changes
        /// to the global variable, and the same value feeds both the lookup and the inserted
        /// PERIODO.
        /// </summary>
        private string _cPeriodo = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

        public bool _Asignar_Articulos_Lote(Lote toLote, IDocumentLinea toLinea)
        {
            // Verifica si existeix el element
            DataTable dtLotesCandidats = new DataTable();
            // The existence check uses the lot's own location, the same one the insert writes.
            DB.SQLExec(
                " SELECT 1 FROM " + DB.SQLDatabase("LOTES", "LTDEPVE") + "   WHERE PERIODO = " + DB.SQLString(_cPeriodo) +
                " AND EMPRESA = " + DB.SQLString(toLinea._Empresa) +
                " AND LETRA = " + DB.SQLString(toLinea._Letra) +
                " AND NUMERO = " + DB.SQLString(toLinea._Numero) +
                " AND LINIA = " + DB.SQLString(toLinea._LineaReal) +
                " AND LOTE = " + DB.SQLString(toLote._Lote) +
                " AND UBICA = " + DB.SQLString(toLote._Ubicacion) +
                " AND TALLA = " + DB.SQLString(toLinea._Talla) +
                " AND COLOR = " + DB.SQLString(toLinea._Color),
                ref dtLotesCandidats);

            // Any matching row stops the insert, even one with different units, weight or expiry,
            // and the lot's quantities are not merged into that row.
            if (dtLotesCandidats.Rows.Count == 0)
            {
                // N'hi ha prou amb inserir-la
                DB.SQLExec("INSERT INTO " + DB.SQLDatabase("LOTES", "LTDEPVE") +
                           "  (EMPRESA,LETRA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI) VALUES (" +
                           DB.SQLString(toLinea._Empresa) + ", " +
                           DB.SQLString(toLinea._Letra) + ", " +
                           DB.SQLString(toLinea._Numero) + ", " +
                           DB.SQLString(toLinea._Fecha) + ", " +
                           DB.SQLString(toLote._Articulo) + ", " +
                           DB.SQLString(toLinea._LineaReal) + ", " +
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

            // Returns true whether or not a row was added, so a caller cannot tell an insert from
            // a skip.
            return true;
        }
    }
}

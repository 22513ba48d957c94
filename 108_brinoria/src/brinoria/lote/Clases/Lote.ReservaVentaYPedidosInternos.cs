/*
 * Copies lot movement rows between the lot tables in the LOTES database. One method copies the
 * LTALBVE lot lines of a sales document twice, under two new numbers. Two other methods each
 * insert a single internal-order line into LTALBTR or LTALBRE. Every INSERT is built by
 * concatenating values passed through DB.SQLString. The two single-line inserts share a pattern:
 * pad the number, write a literal null for a missing Caducidad, return false if the insert fails,
 * and otherwise call _Refrescar_Stocks.
 */
using brinoria.ewbase;
using System;
using System.Data;

using brinoria.db;
using brinoria.interficies;
using brinoria.docventatpv;

namespace brinoria.lote.Clases
{
    public partial class Lote : ewMante, IOperacionesExtendidas, IArticulosExtendidos
    {
        #region Interfaces
        /// <summary>
        /// Reads every LTALBVE row of the origin document, matched by empresa, numero, letra and
        /// the header's _Ejercicio as periodo. Each row is inserted twice: first under tcNumero
        /// with unidades and peso negated, then under tcNumero2 with the original signs. The same
        /// DataRow is edited in place for both inserts, so the two blocks must stay in this order.
        /// The edits stay in the in-memory DataTable and are not written back through it.
        /// </summary>
        internal bool _Modificar_Reserva_Venta(obveVanTPV toDocOrigen
                                        , string tcNumero
                                        , string tcNumero2)
        {
            string lcSQL = string.Empty;

            // Filled by the SELECT below. If the document has no lot lines, the loop does nothing
            // and the method still returns true.
            System.Data.DataTable ldt = new System.Data.DataTable();


            //obtengo los datos del albaran cambiandole el número:

            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("LOTES", "LTALBVE") + " " +
                "WHERE empresa = " + DB.SQLString(toDocOrigen._Empresa) +
                " AND numero = " + DB.SQLString(toDocOrigen._Numero) +
                " AND letra = " + DB.SQLString(toDocOrigen._Letra) +
                " AND periodo = " + DB.SQLString(toDocOrigen._Cabecera._Ejercicio) + ""

                , ref ldt, 0, false);
            foreach (DataRow ldr in ldt.Rows)
            {
                //ahora guardo los registros:
                lcSQL = string.Empty;
                // Each copy gets new dates: fecha is set to today's date and fecha2 to the current
                // time. Periodo is set to the origin header's exercise.
                ldr["numero"] = tcNumero;
                ldr["fecha"] = DateTime.Today;
                ldr["fecha2"] = DateTime.Now;
                ldr["periodo"] = toDocOrigen._Cabecera._Ejercicio;
                // Sign flip for the first copy. For example, a line with unidades 5 and peso 2.5
                // is inserted under tcNumero as -5 and -2.5.
                ldr["unidades"] = Convert.ToDecimal(ldr["unidades"]) * -1;
                ldr["peso"] = Convert.ToDecimal(ldr["peso"]) * -1;

                // The column list and the values are in matching order. Numero, Fecha, Unidades,
                // periodo, fecha2 and Peso come from the edited row, and every other column is
                // copied unchanged from the origin line.
                lcSQL = "INSERT INTO " + DB.SQLDatabase("LOTES", "LTALBVE") + " " +
                    "(EMPRESA,LETRA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI) " +
                    "VALUES (" +
                    DB.SQLString(ldr["Empresa"]) + ", " +
                    DB.SQLString(ldr["Letra"]) + ", " +
                    DB.SQLString(ldr["Numero"]) + ", " +
                    DB.SQLString(ldr["Fecha"]) + ", " +
                    DB.SQLString(ldr["Articulo"]) + ", " +
                    DB.SQLString(ldr["Linia"]) + ", " +
                    DB.SQLString(ldr["Lote"]) + ", " +
                    DB.SQLString(ldr["Unidades"]) + ", " +
                    DB.SQLString(ldr["periodo"]) + ", " +
                    DB.SQLString(ldr["Almacen"]) + ", " +
                    DB.SQLString(ldr["Caducidad"]) + ", " +
                    DB.SQLString(ldr["Ubica"]) + ", " +
                    DB.SQLString(ldr["fecha2"]) + ", " +
                    DB.SQLString(ldr["Peso"]) + ", " +
                    DB.SQLString(ldr["Talla"]) + ", " +
                    DB.SQLString(ldr["Color"]) + ", " +
                    DB.SQLString(ldr["Asi"]) + ") ";
                DB.SQLExec(lcSQL);
                // The second copy reuses the row already changed for the first insert, so only the
                // number has to switch. The dates are read again and can differ slightly from the
                // first copy.
                ldr["numero"] = tcNumero2;
                ldr["fecha"] = DateTime.Today;
                ldr["fecha2"] = DateTime.Now;
                ldr["periodo"] = toDocOrigen._Cabecera._Ejercicio;
                // Negating a second time restores the original sign, so -5 goes back to 5 and the
                // tcNumero2 copy matches the origin quantities.
                ldr["unidades"] = Convert.ToDecimal(ldr["unidades"]) * -1;
                ldr["peso"] = Convert.ToDecimal(ldr["peso"]) * -1;
                //ahora guardo los registros:
                lcSQL = string.Empty;

                lcSQL = "INSERT INTO " + DB.SQLDatabase("LOTES", "LTALBVE") + " " +
                    "(EMPRESA,LETRA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI) " +
                    "VALUES (" +
                    DB.SQLString(ldr["Empresa"]) + ", " +
                    DB.SQLString(ldr["Letra"]) + ", " +
                    DB.SQLString(ldr["Numero"]) + ", " +
                    DB.SQLString(ldr["Fecha"]) + ", " +
                    DB.SQLString(ldr["Articulo"]) + ", " +
                    DB.SQLString(ldr["Linia"]) + ", " +
                    DB.SQLString(ldr["Lote"]) + ", " +
                    DB.SQLString(ldr["Unidades"]) + ", " +
                    DB.SQLString(ldr["periodo"]) + ", " +
                    DB.SQLString(ldr["Almacen"]) + ", " +
                    DB.SQLString(ldr["Caducidad"]) + ", " +
                    DB.SQLString(ldr["Ubica"]) + ", " +
                    DB.SQLString(ldr["fecha2"]) + ", " +
                    DB.SQLString(ldr["Peso"]) + ", " +
                    DB.SQLString(ldr["Talla"]) + ", " +
                    DB.SQLString(ldr["Color"]) + ", " +
                    DB.SQLString(ldr["Asi"]) + ") ";
                DB.SQLExec(lcSQL);


            }
            // Reached once all rows have been processed; the outcome of the inserts does not
            // change the result.
            return true;
        }

        /// <summary>
        /// Writes one internal-order line into LTALBTR, which holds both an origin and a
        /// destination warehouse and location. If the insert fails it returns false and skips the
        /// stock refresh.
        /// </summary>
        public bool _PedInt_Ltalbtr(DataRow ldrLinia)
        {

            string lcSQL = String.Empty;
            lcSQL = "INSERT INTO " + DB.SQLDatabase("LOTES", "LTALBTR") + " " +
                "(EMPRESA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,PERIODO,ALMORIG,CADUCIDAD,ALMDEST,UBIORIG,UBIDEST,FECHA2,PESO,TALLA,COLOR,ASI) " +
                "VALUES (" +
                DB.SQLString(ldrLinia["Empresa"]) + ", " +
                DB.SQLString(ldrLinia["Numero"].ToString().Trim().PadLeft(10)) + ", " +
                DB.SQLString(ldrLinia["Fecha"]) + ", " +
                DB.SQLString(ldrLinia["Articulo"]) + ", " +
                DB.SQLString(ldrLinia["Linia"]) + ", " +
                DB.SQLString(ldrLinia["Lote"]) + ", " +
                DB.SQLString(ldrLinia["Unidades"]) + ", " +
                DB.SQLString(ldrLinia["Periodo"]) + ", " +
                DB.SQLString(ldrLinia["Almorig"]) + ", ";
            // A missing Caducidad is written as a literal SQL null rather than passed to
            // DB.SQLString. The trailing comma keeps the values aligned with the column list.
            if (ldrLinia["Caducidad"] == System.DBNull.Value)
            {
                lcSQL += " null, ";
            }
            else
            {
                lcSQL = lcSQL + DB.SQLString(ldrLinia["Caducidad"]) + ", ";
            }
            lcSQL = lcSQL + DB.SQLString(ldrLinia["Almdest"]) + ", " +
                DB.SQLString(ldrLinia["Ubiorig"]) + ", " +
                DB.SQLString(ldrLinia["Ubidest"]) + ", " +
                DB.SQLString(ldrLinia["Fecha2"]) + ", " +
                DB.SQLString(ldrLinia["Peso"]) + ", " +
                DB.SQLString(ldrLinia["Talla"]) + ", " +
                DB.SQLString(ldrLinia["Color"]) + ", " +
                DB.SQLString(ldrLinia["Asi"]) +
                ") ";

            if (!DB.SQLExec(lcSQL)) { return false; }
            // Stock is refreshed only for the origin warehouse (Almorig), using the row's
            // Articulo, Talla and Color; Almdest is not passed.
            _Refrescar_Stocks(ldrLinia["Articulo"].ToString(), ldrLinia["Almorig"].ToString(), ldrLinia["Talla"].ToString(), ldrLinia["Color"].ToString());
            return true;
        }


        /// <summary>
        /// Follows the same insert-then-refresh sequence as _PedInt_Ltalbtr, but writes to LTALBRE.
        /// This table has single Almacen and Ubica columns instead of origin and destination pairs.
        /// </summary>
        public bool _PedInt_Ltalbre(DataRow ldrLinia)
        {
            string lcSQL = String.Empty;
            lcSQL = "INSERT INTO " + DB.SQLDatabase("LOTES", "LTALBRE") + " " +
                "(EMPRESA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI) " +
                "VALUES (" +
                DB.SQLString(ldrLinia["Empresa"]) + ", " +
                DB.SQLString(ldrLinia["Numero"].ToString().Trim().PadLeft(10)) + ", " +
                DB.SQLString(ldrLinia["Fecha"]) + ", " +
                DB.SQLString(ldrLinia["Articulo"]) + ", " +
                DB.SQLString(ldrLinia["Linia"]) + ", " +
                DB.SQLString(ldrLinia["Lote"]) + ", " +
                DB.SQLString(ldrLinia["Unidades"]) + ", " +
                DB.SQLString(ldrLinia["Periodo"]) + ", " +
                DB.SQLString(ldrLinia["Almacen"]) + ", ";
            // A null Caducidad is written as SQL null, the same way as in _PedInt_Ltalbtr.
            if (ldrLinia["Caducidad"] == System.DBNull.Value)
            {
                lcSQL += " null, ";
            }
            else
            {
                lcSQL = lcSQL + DB.SQLString(ldrLinia["Caducidad"]) + ", ";
            }
            lcSQL = lcSQL + DB.SQLString(ldrLinia["Ubica"]) + ", " +
                DB.SQLString(ldrLinia["Fecha2"]) + ", " +
                DB.SQLString(ldrLinia["Peso"]) + ", " +
                DB.SQLString(ldrLinia["Talla"]) + ", " +
                DB.SQLString(ldrLinia["Color"]) + ", " +
                DB.SQLString(ldrLinia["Asi"]) +
                ") ";

            // A failed insert returns false before the refresh, so stock is refreshed only for
            // lines that were actually written.
            if (!DB.SQLExec(lcSQL)) { return false; }
            // Refreshes stock for the row's Almacen, using the same Articulo, Talla and Color
            // values that were inserted.
            _Refrescar_Stocks(ldrLinia["Articulo"].ToString(), ldrLinia["Almacen"].ToString(), ldrLinia["Talla"].ToString(), ldrLinia["Color"].ToString());
            return true;
        }
        #endregion


    }


}

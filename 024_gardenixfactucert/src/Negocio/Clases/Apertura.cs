/*
 * Moves invoices and tickets from one fiscal year to the next during year opening, using the
 * pending moves recorded in the ZALLAVIASYS APERTURA table. The constructor fixes the
 * common-constants code and the source and target years, and every query filters on these three
 * values. ProcesarDatosApertura runs the invoice pass and then the ticket pass. Each pass reads
 * its recorded rows in FECHAHORA order and splits each row's pipe-separated key into an UPDATE
 * that rewrites the year of one record. A pass stops at its first failed row.
 */
using brinoria.db;
using System;
using System.Data;

namespace gardenix.factucert.Negocio.Clases
{
    /// <summary>
    /// Clase para la gestión de la apertura
    /// </summary>
    public class Apertura
    {
        #region "Campos"
        /// <summary>
        /// Used as the 'comunes' filter when reading the APERTURA table.
        /// </summary>
        private String _cComunes = String.Empty; // archivo en el que están las constantes comunes, también se usa como código de tabla de generales de contabilidad
        private String _cEjerAnt = String.Empty; // ejercicio del que se pasan datos
        private String _cEjerAct = String.Empty; // ejercicio actual, al que se van a pasar datos
        #endregion

        #region "Constructor"
        public Apertura(String tcComunes, String tcEjerAnt, String tcEjerAct)
        {
            _cComunes = tcComunes;
            _cEjerAnt = tcEjerAnt;
            _cEjerAct = tcEjerAct;
        }
        #endregion

        #region "Métodos"
        public bool ProcesarDatosApertura()
        {
            // `&=` on bool evaluates both operands, so the ticket pass still runs when the invoice
            // pass fails; the result is true only if both succeed.
            Boolean llOk = true;

            // busco facturas
            llOk &= AperturaFacturas();
            llOk &= AperturaTickets();

            // devuelvo resultado
            return llOk;
        }
        private DataTable AperturaObtenerDatos(string tcTabla)
        {
            DataTable dt = new DataTable();
            // Returns the rows for one source table and this year pair in FECHAHORA order; with no
            // match the table is empty and the callers skip the loop.
            DB.SQLExec("SELECT origen, destino, clave " +
                        " FROM " + DB.SQLDatabase("ZALLAVIASYS", "APERTURA") +
                        " WHERE comunes = " + DB.SQLString(_cComunes) +
                        " AND tabla = " + DB.SQLString(tcTabla) +
                        " AND origen = " + DB.SQLString(_cEjerAnt) +
                        " AND destino = " + DB.SQLString(_cEjerAct) +
                        " ORDER BY FECHAHORA ", ref dt);
            return dt;
        }
        private bool AperturaFacturas()
        {
            bool llOk = true;
            // If the APERTURA table does not exist, nothing is done and the pass reports success.
            if (DB.SQLExisteTabla("APERTURA", "ZALLAVIASYS"))
            {
                DataTable dt1 = AperturaObtenerDatos("C_FACTUVEN"); 

                if (dt1 != null && dt1.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt1.Rows)
                    {
                        llOk = ProcesarFCFACTUVEN(Convert.ToString(dr["origen"]), Convert.ToString(dr["destino"]), Convert.ToString(dr["clave"]));
                        // Stops at the first failed row, so later rows stay in the old year.
                        if (!llOk)
                            break;
                    }
                }
            }
            return llOk;
        }
        private bool ProcesarFCFACTUVEN(string tcEjerOrigen, string tcEjerDestino, string tcClave)
        {
            // A key that does not split into exactly three parts yields false, which stops the
            // calling loop.
            bool llOk = false;
            string[] laNewClave = tcClave.Split('|');
            if (laNewClave.Length == 3)
            {
                string lcEmpresa = laNewClave[0];
                // Builds the stored number as the series with trailing spaces removed, followed by
                // the number right-aligned in 8 characters; for example, key "01|123|A" gives
                // empresa "01" and numero "A     123".
                string lcSerieNumero = laNewClave[2].TrimEnd() + laNewClave[1].Trim().PadLeft(8);
                // The ejercicio = origin condition means only records still in the source year are
                // moved.
                llOk = DB.SQLExec("UPDATE " + DB.SQLDatabase("FACTUCERT", "FCFACTUVEN") +
                                  " SET ejercicio = " + DB.SQLString(tcEjerDestino) +
                                  " WHERE empresa = " + DB.SQLString(lcEmpresa) +
                                  " AND numero = " + DB.SQLString(lcSerieNumero) +
                                  " AND ejercicio = " + DB.SQLString(tcEjerOrigen));
            }
            return llOk;
        }
        private bool AperturaTickets()
        {
            bool llOk = true;
            if (DB.SQLExisteTabla("APERTURA", "ZALLAVIASYS"))
            {
                DataTable dt1 = AperturaObtenerDatos("C_ALBVEN");

                if (dt1 != null && dt1.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt1.Rows)
                    {
                        llOk = ProcesarFCTICKETS(Convert.ToString(dr["origen"]), Convert.ToString(dr["destino"]), Convert.ToString(dr["clave"]));
                        if (!llOk)
                            break;
                    }
                }
            }
            return llOk;
        }
        private bool ProcesarFCTICKETS(string tcEjerOrigen, string tcEjerDestino, string tcClave)
        {
            // As with invoices, a key without exactly three parts returns false and halts the
            // ticket pass.
            bool llOk = false;
            string[] laNewClave = tcClave.Split('|');
            if (laNewClave.Length == 3)
            {
                string lcEmpresa = laNewClave[0];
                // Unlike the invoice number, the ticket number is used exactly as stored in the
                // key, with no trimming or padding; only the letter has its trailing spaces
                // removed.
                string lcNumero = laNewClave[1];
                string lcLetra = laNewClave[2].TrimEnd();
                llOk = DB.SQLExec("UPDATE " + DB.SQLDatabase("FACTUCERT", "FCTICKETS") +
                                  " SET ejercicio = " + DB.SQLString(tcEjerDestino) +
                                  " WHERE empresa = " + DB.SQLString(lcEmpresa) +
                                  " AND numero = " + DB.SQLString(lcNumero) +
                                  " AND letra = " + DB.SQLString(lcLetra) +
                                  " AND ejercicio = " + DB.SQLString(tcEjerOrigen));
            }
            return llOk;
        }
        #endregion
    }
}

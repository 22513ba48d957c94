/*
 * Copies the loyalty data of sales delivery notes from a previous fiscal year into the current
 * one. The constructor stores a common-data code and the source and destination year codes.
 * ProcesarDatosApertura runs ProcesarAlbaranesVenta, which reads the pending C_ALBVEN entries for
 * that year pair from the APERTURA table of ZALLAVIASYS. Each entry's key goes to
 * ProcesarRegistroAlbaran, which copies the matching CAB_AV header and LIN_AV lines in TUEFID
 * under the destination year. Processing stops at the first key that fails.
 */
using System;
using System.Data;

using brinoria.db;

namespace gardenix.fideliza.Negocio.Clases
{
    /// <summary>
    /// Lógica de apertura de los datos de fidelización
    /// </summary>
    public class Apertura
    {
        //Variables de Configuración
        private string _cComunes = string.Empty;
        /// <summary>
        /// Only APERTURA rows whose origen equals this code are processed, and it is also the year
        /// the CAB_AV and LIN_AV rows are read from.
        /// </summary>
        private string _cEjerAnt = string.Empty;
        /// <summary>
        /// Only APERTURA rows whose destino equals this code are processed.
        /// </summary>
        private string _cEjerAct = string.Empty;

        //Constructor
        public Apertura(string tcComunes, string tcEjerAnt, string tcEjerAct)
        {
            // The values are stored as given and are only read later, when the query strings are
            // built.
            _cComunes = tcComunes;
            _cEjerAnt = tcEjerAnt;
            _cEjerAct = tcEjerAct;
        }

        #region "Métodos Públicos"

        /// <summary>
        /// Proceso de apertura
        /// </summary>
        public bool ProcesarDatosApertura()
        {
            // The result is false when APERTURA is missing or a key cannot be split into three
            // parts, and true when there are no entries to process.
            return ProcesarAlbaranesVenta();
        }

        #endregion

        #region "Métodos Privados"

        /// <summary>
        /// Procesar los albaranes de venta
        /// </summary>
        private bool ProcesarAlbaranesVenta()
        {
            bool lProceso = true;

            // Without the APERTURA table there is nothing to read, so the method returns false
            // rather than true.
            if (DB.SQLExisteTabla("APERTURA", "ZALLAVIASYS"))
            {
                DataTable ldtDatos = new DataTable();
                // The ORDER BY FECHAHORA clause copies the notes in the order their entries were
                // recorded.
                DB.SQLExec("SELECT origen, destino, clave" +
                   " FROM " + DB.SQLDatabase("ZALLAVIASYS", "APERTURA") +
                   " WHERE comunes = " + DB.SQLString(_cComunes) +
                   " AND tabla = " + DB.SQLString("C_ALBVEN") +
                   " AND origen = " + DB.SQLString(_cEjerAnt) +
                   " AND destino = " + DB.SQLString(_cEjerAct) +
                   " ORDER BY FECHAHORA ", ref ldtDatos);

                // A null or empty result leaves lProceso at true, so a year pair with no pending
                // notes counts as a success.
                if (ldtDatos != null && ldtDatos.Rows.Count > 0)
                {
                    foreach (DataRow ldrDatos in ldtDatos.Rows)
                    {
                        lProceso = ProcesarRegistroAlbaran(Convert.ToString(ldrDatos["origen"]), Convert.ToString(ldrDatos["destino"]), Convert.ToString(ldrDatos["clave"]));
                        // Notes copied before a failing key stay inserted, because the loop only
                        // stops and does not undo earlier rows.
                        if (!lProceso)
                            break;
                    }
                }
                return lProceso;
            }
            else
            {
                lProceso = false;
                return lProceso;
            }
        }

        /// <summary>
        /// Procesar el registro del albaran
        /// </summary>
        private bool ProcesarRegistroAlbaran(string tcEjerOrigen, string tcEjerDestino, string tcClave)
        {
            // A key such as "01 |1234|A " gives the company "01", the number "1234" and the letter
            // "A". The number is not trimmed, so any spaces in it remain part of the value.
            string[] laClave = tcClave.Split(new char[1] { '|' });
            // Any other number of parts returns false and stops the caller's loop. For example, a
            // key with no separator gives one part.
            if (laClave.Length == 3)
            {
                string lcEmpresa = laClave[0].Trim();
                string lcNumero = laClave[1];
                string lcLetra = laClave[2].Trim();

                //CAB_AV
                DataTable ldtCAB_AV = new DataTable();
                // Reads the header of the note in the source year. Only its first row is used for
                // the copy.
                DB.SQLExec("SELECT tarjetafid, tipo, ejer_ab, num_ab, letra_ab, trasptos" +
                    " FROM " + DB.SQLDatabase("TUEFID", "CAB_AV") +
                    " WHERE empresa = " + DB.SQLString(lcEmpresa) +
                    " AND numero = " + DB.SQLString(lcNumero) +
                    " AND letra = " + DB.SQLString(lcLetra) +
                    " AND ejercicio = " + DB.SQLString(tcEjerOrigen) +
                    "", ref ldtCAB_AV);

                // When no header is found, nothing is inserted here, but the lines below are still
                // copied.
                if (ldtCAB_AV != null && ldtCAB_AV.Rows.Count > 0)
                {
                    //Insertamos los datos del destino
                    DB.SQLExec("INSERT INTO " + DB.SQLDatabase("TUEFID", "CAB_AV") +
                        " (empresa, numero, letra, tarjetafid, tipo, ejer_ab, num_ab, letra_ab, trasptos, ejercicio)" +
                        " VALUES (" + DB.SQLString(lcEmpresa) +
                        ", " + DB.SQLString(lcNumero) +
                        ", " + DB.SQLString(lcLetra) +
                        ", " + DB.SQLString(Convert.ToString(ldtCAB_AV.Rows[0]["tarjetafid"])) +
                        ", " + DB.SQLString(Convert.ToInt32(ldtCAB_AV.Rows[0]["tipo"])) +
                        ", " + DB.SQLString(Convert.ToString(ldtCAB_AV.Rows[0]["ejer_ab"])) +
                        ", " + DB.SQLString(Convert.ToString(ldtCAB_AV.Rows[0]["num_ab"])) +
                        ", " + DB.SQLString(Convert.ToString(ldtCAB_AV.Rows[0]["letra_ab"])) +
                        ", " + DB.SQLString(Convert.ToBoolean(ldtCAB_AV.Rows[0]["trasptos"])) +
                        ", " + DB.SQLString(tcEjerDestino) +
                        ")");
                }

                //LIN_AV
                DataTable ldtLIN_AV = new DataTable();
                // Reads the lines with the same company, number, letter and source year.
                DB.SQLExec("SELECT linia, tarjetareg, imppromo, puntospro, tarjetapro, lineacob" +
                    " FROM " + DB.SQLDatabase("TUEFID", "LIN_AV") +
                    " WHERE empresa = " + DB.SQLString(lcEmpresa) +
                    " AND numero = " + DB.SQLString(lcNumero) +
                    " AND letra = " + DB.SQLString(lcLetra) +
                    " AND ejercicio = " + DB.SQLString(tcEjerOrigen) +
                    "", ref ldtLIN_AV);

                if (ldtLIN_AV != null && ldtLIN_AV.Rows.Count > 0)
                {
                    // Each line keeps its linia value and other data, and only ejercicio changes
                    // to the destination year.
                    foreach (DataRow ldr in ldtLIN_AV.Rows)
                    {
                        //Insertamos los datos del destino
                        DB.SQLExec("INSERT INTO " + DB.SQLDatabase("TUEFID", "LIN_AV") +
                            " (empresa, numero, letra, linia, tarjetareg, imppromo, puntospro, tarjetapro, lineacob, ejercicio)" +
                            " VALUES (" + DB.SQLString(lcEmpresa) +
                            ", " + DB.SQLString(lcNumero) +
                            ", " + DB.SQLString(lcLetra) +
                            ", " + DB.SQLString(Convert.ToString(ldr["linia"])) +
                            ", " + DB.SQLString(Convert.ToString(ldr["tarjetareg"])) +
                            ", " + DB.SQLString(Convert.ToDecimal(ldr["imppromo"])) +
                            ", " + DB.SQLString(Convert.ToInt32(ldr["puntospro"])) +
                            ", " + DB.SQLString(Convert.ToString(ldr["tarjetapro"])) +
                            ", " + DB.SQLString(Convert.ToInt32(ldr["lineacob"])) +
                            ", " + DB.SQLString(tcEjerDestino) +
                            ")");
                    }
                }

                // Returns true once the key has three parts, however many rows were found or
                // inserted.
                return true;
            }
            return false;
        }

        #endregion
    }
}

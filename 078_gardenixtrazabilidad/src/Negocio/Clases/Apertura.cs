/*
 * Runs eight steps in a fixed order, one for each lot document table. Each step reads the log rows
 * for its source-table code and updates the matching records one key at a time. The three
 * constructor values select the log rows and are used unchanged by every step. A step stops at its
 * first failed key, but the later steps still run, and the combined result is false if any step
 * failed.
 */
using brinoria.db;
using System;
using System.Data;

namespace gardenix.trazabilidad.Negocio.Clases
{
    /// <summary>
    /// Moves lot records of the previous fiscal year to the new one, driven by the rows the opening
    /// process logged in ZALLAVIASYS APERTURA for this common database and this pair of years.
    /// </summary>
    public class Apertura
    {
        /// <summary>
        /// Matched against the log's comunes column; set once by the constructor.
        /// </summary>
        string _cComunes = string.Empty;
        /// <summary>
        /// Previous year: a log row is read only when its origen column equals this value.
        /// </summary>
        string _cEjerAnt = string.Empty;
        /// <summary>
        /// New year: a log row is read only when its destino column equals this value.
        /// </summary>
        string _cEjerAct = string.Empty;
        public Apertura(string tcComunes, string tcEjerAnt, string tcEjerAct)
        {
            _cComunes = tcComunes;
            _cEjerAnt = tcEjerAnt;
            _cEjerAct = tcEjerAct;
        }

        

        /// <summary>
        /// Uses &amp;= instead of returning early, so every step runs even after an earlier one
        /// fails. The result is true only when all eight steps report true. For example, if the
        /// sales step fails, the deposit, production and transfer steps still run and the method
        /// returns false.
        /// </summary>
        public bool ProcesarDatosApertura()
        {
            bool bResult = true;
            bResult &= AperturaLtalbco();//Albaranes de compra
            bResult &= AperturaLtalbve();//Albaranes de venta
            bResult &= AperturaLtdepco();//Albaranes de deposito de compra
            bResult &= AperturaLtdepve();//Albaranes de deposito de venta
            // The production pair and the transfer pair each read one shared source-table code
            // (C_PROD and C_TRANS) for both their header and line tables. So one logged key moves
            // records in both tables.
            bResult &= AperturaLtcprod();//Documentos de producción
            bResult &= AperturaLtdprod();//Albaranes de producción
            bResult &= AperturaLtctran();//Documentos de traspaso
            bResult &= AperturaLtdtran();//Albaranes de traspaso

            return bResult;
        }

        /// <summary>
        /// Returns origen, destino and clave for every log row of this table code and year pair,
        /// ordered by FECHAHORA, so keys are applied in the order they were logged. The values
        /// enter the SQL text as literals built by DB.SQLString.
        /// </summary>
        private DataTable AperturaObtenerDatos(string tcTabla)
        {
            DataTable dtResult = new DataTable();
            DB.SQLExec("SELECT origen, destino, clave " +
                         " FROM " + DB.SQLDatabase("ZALLAVIASYS", "APERTURA") +
                        " WHERE comunes = " + DB.SQLString(_cComunes) +
                          " AND tabla = " + DB.SQLString(tcTabla) +
                          " AND origen = " + DB.SQLString(_cEjerAnt) +
                          " AND destino = " + DB.SQLString(_cEjerAct) +
                          " ORDER BY FECHAHORA ", ref dtResult);

            return dtResult;
        }

        /// <summary>
        /// Purchase delivery note step. The result starts true, so a missing log table or an empty
        /// log counts as success with nothing changed.
        /// </summary>
        private bool AperturaLtalbco()
        {
            bool result = true;
            // Without the log table there is nothing to replay, so the step is skipped and does
            // not fail.
            if (DB.SQLExisteTabla("APERTURA", "ZALLAVIASYS"))
            {
                DataTable dtAperturaObtenerDatos = AperturaObtenerDatos("C_ALBCOM");
                if( dtAperturaObtenerDatos != null )
                {
                    if( dtAperturaObtenerDatos.Rows.Count > 0)
                    {
                        // The row's own origen and destino are passed on; the query has already
                        // limited them to the constructor's years.
                        foreach( DataRow row in dtAperturaObtenerDatos.Rows)
                        {
                            result = ProcesarLtalbco(Convert.ToString(row["origen"]),
                                                     Convert.ToString(row["destino"]),
                                                     Convert.ToString(row["clave"]));
                            // The first failed key ends the loop and the step reports false. Log
                            // rows after it are not applied in this run.
                            if( result == false)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// Expects a key of the form company|supplier|number. For example, "01|P7|0042 " splits
        /// into three parts, and the trailing space is trimmed from the number. A key with any
        /// other number of parts returns false without running SQL, which stops the caller's loop.
        /// </summary>
        private bool ProcesarLtalbco(string tcEjerOrigen, string tcEjerDestino, string tcClave)
        {
            bool result = false;
            string[] aClave = tcClave.Split('|');

            if (aClave.Length == 3)
            {
                string cEmpresa = aClave[0];
                string cProveedor = aClave[1];
                // TrimEnd with an empty array removes trailing white space, so a padded number
                // from the log still matches.
                string cNumero = aClave[2].TrimEnd(Array.Empty<char>());

                // The periodo = origin condition limits the update to records still in the
                // previous year, so a record already moved is not matched again on a rerun. The
                // result is whatever DB.SQLExec reports.
                result = DB.SQLExec("UPDATE " + DB.SQLDatabase("LOTES", "LTALBCO") +
                                       " SET periodo = " + DB.SQLString(tcEjerDestino) +
                                     " WHERE empresa = " + DB.SQLString(cEmpresa) +
                                       " AND proveedor = " + DB.SQLString(cProveedor) +
                                       " AND numero = " + DB.SQLString(cNumero) +
                                       " AND periodo = " + DB.SQLString(tcEjerOrigen));
            }
            // Stays false when the key has the wrong number of parts.
            return result;
        }

        /// <summary>
        /// Same pattern as the purchase step, for log code C_ALBVEN and table LTALBVE.
        /// </summary>
        private bool AperturaLtalbve()
        {
            bool result = true;
            if (DB.SQLExisteTabla("APERTURA", "ZALLAVIASYS"))
            {
                DataTable dtAperturaObtenerDatos = AperturaObtenerDatos("C_ALBVEN");
                if (dtAperturaObtenerDatos != null)
                {
                    if (dtAperturaObtenerDatos.Rows.Count > 0)
                    {
                        foreach (DataRow row in dtAperturaObtenerDatos.Rows)
                        {
                            result = ProcesarLtalbve(Convert.ToString(row["origen"]),
                                                     Convert.ToString(row["destino"]),
                                                     Convert.ToString(row["clave"]));
                            if (result == false)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Three-part key company|number|letter. For example, "01|15|A" moves number 15, letter A,
        /// of company 01.
        /// </summary>
        private bool ProcesarLtalbve(string tcEjerOrigen, string tcEjerDestino, string tcClave)
        {
            bool result = false;
            string[] aClave = tcClave.Split('|');

            if (aClave.Length == 3)
            {
                string cEmpresa = aClave[0];
                string cNumero = aClave[1];
                string cLetra = aClave[2].TrimEnd(Array.Empty<char>());

                result = DB.SQLExec("UPDATE " + DB.SQLDatabase("LOTES", "LTALBVE") +
                                       " SET periodo = " + DB.SQLString(tcEjerDestino) +
                                     " WHERE empresa = " + DB.SQLString(cEmpresa) +
                                       " AND numero = " + DB.SQLString(cNumero) +
                                       " AND letra = " + DB.SQLString(cLetra) +
                                       " AND periodo = " + DB.SQLString(tcEjerOrigen));
            }
            return result;
        }

        /// <summary>
        /// Deposit purchase step: log code C_DEPCOM, table LTDEPCO.
        /// </summary>
        private bool AperturaLtdepco()
        {
            bool result = true;
            if (DB.SQLExisteTabla("APERTURA", "ZALLAVIASYS"))
            {
                DataTable dtAperturaObtenerDatos = AperturaObtenerDatos("C_DEPCOM");
                if (dtAperturaObtenerDatos != null)
                {
                    if (dtAperturaObtenerDatos.Rows.Count > 0)
                    {
                        foreach (DataRow row in dtAperturaObtenerDatos.Rows)
                        {
                            result = ProcesarLtdepco(Convert.ToString(row["origen"]),
                                                     Convert.ToString(row["destino"]),
                                                     Convert.ToString(row["clave"]));
                            if (result == false)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// Two-part key company|number; a three-part key returns false here.
        /// </summary>
        private bool ProcesarLtdepco(string tcEjerOrigen, string tcEjerDestino, string tcClave)
        {
            bool result = false;
            string[] aClave = tcClave.Split('|');

            if (aClave.Length == 2)
            {
                string cEmpresa = aClave[0];
                string cNumero = aClave[1].TrimEnd(Array.Empty<char>());

                result = DB.SQLExec("UPDATE " + DB.SQLDatabase("LOTES", "LTDEPCO") +
                                       " SET periodo = " + DB.SQLString(tcEjerDestino) +
                                     " WHERE empresa = " + DB.SQLString(cEmpresa) +
                                       " AND numero = " + DB.SQLString(cNumero) +
                                       " AND periodo = " + DB.SQLString(tcEjerOrigen));
            }
            return result;
        }

        /// <summary>
        /// Deposit sales step: reads log code C_ALBDEP and updates LTDEPVE.
        /// </summary>
        private bool AperturaLtdepve()
        {
            bool result = true;
            if (DB.SQLExisteTabla("APERTURA", "ZALLAVIASYS"))
            {
                DataTable dtAperturaObtenerDatos = AperturaObtenerDatos("C_ALBDEP");
                if (dtAperturaObtenerDatos != null)
                {
                    if (dtAperturaObtenerDatos.Rows.Count > 0)
                    {
                        foreach (DataRow row in dtAperturaObtenerDatos.Rows)
                        {
                            result = ProcesarLtdepve(Convert.ToString(row["origen"]),
                                                     Convert.ToString(row["destino"]),
                                                     Convert.ToString(row["clave"]));
                            if (result == false)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Three-part key company|number|letter, the same layout as the sales delivery notes.
        /// </summary>
        private bool ProcesarLtdepve(string tcEjerOrigen, string tcEjerDestino, string tcClave)
        {
            bool result = false;
            string[] aClave = tcClave.Split('|');

            if (aClave.Length == 3)
            {
                string cEmpresa = aClave[0];
                string cNumero = aClave[1];
                string cLetra  = aClave[2].TrimEnd(Array.Empty<char>());

                result = DB.SQLExec("UPDATE " + DB.SQLDatabase("LOTES", "LTDEPVE") +
                                       " SET periodo = " + DB.SQLString(tcEjerDestino) +
                                     " WHERE empresa = " + DB.SQLString(cEmpresa) +
                                       " AND numero = " + DB.SQLString(cNumero) +
                                       " AND letra = " + DB.SQLString(cLetra) +
                                       " AND periodo = " + DB.SQLString(tcEjerOrigen));
            }
            return result;
        }

        /// <summary>
        /// Production header step: log code C_PROD, table LTCPROD.
        /// </summary>
        private bool AperturaLtcprod()
        {
            bool result = true;
            if (DB.SQLExisteTabla("APERTURA", "ZALLAVIASYS"))
            {
                DataTable dtAperturaObtenerDatos = AperturaObtenerDatos("C_PROD"); /* constante doc producción*/
                if (dtAperturaObtenerDatos != null)
                {
                    if (dtAperturaObtenerDatos.Rows.Count > 0)
                    {
                        foreach (DataRow row in dtAperturaObtenerDatos.Rows)
                        {
                            result = ProcesarLtcprod(Convert.ToString(row["origen"]),
                                                     Convert.ToString(row["destino"]),
                                                     Convert.ToString(row["clave"]));
                            if (result == false)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// Two-part key company|number; the trailing white space of the number is trimmed.
        /// </summary>
        private bool ProcesarLtcprod(string tcEjerOrigen, string tcEjerDestino, string tcClave)
        {
            bool result = false;
            string[] aClave = tcClave.Split('|');

            if (aClave.Length == 2)
            {
                string cEmpresa = aClave[0];
                string cNumero = aClave[1].TrimEnd(Array.Empty<char>());

                result = DB.SQLExec("UPDATE " + DB.SQLDatabase("LOTES", "LTCPROD") +
                                       " SET periodo = " + DB.SQLString(tcEjerDestino) +
                                     " WHERE empresa = " + DB.SQLString(cEmpresa) +
                                       " AND numero = " + DB.SQLString(cNumero) +
                                       " AND periodo = " + DB.SQLString(tcEjerOrigen));
            }
            return result;
        }

        /// <summary>
        /// Reads the same C_PROD rows as AperturaLtcprod and applies each key to LTDPROD, so both
        /// tables of a production document move with one log row.
        /// </summary>
        private bool AperturaLtdprod()
        {
            bool result = true;
            if (DB.SQLExisteTabla("APERTURA", "ZALLAVIASYS"))
            {
                DataTable dtAperturaObtenerDatos = AperturaObtenerDatos("C_PROD"); /* constante doc producción*/
                if (dtAperturaObtenerDatos != null)
                {
                    if (dtAperturaObtenerDatos.Rows.Count > 0)
                    {
                        foreach (DataRow row in dtAperturaObtenerDatos.Rows)
                        {
                            result = ProcesarLtdprod(Convert.ToString(row["origen"]),
                                                     Convert.ToString(row["destino"]),
                                                     Convert.ToString(row["clave"]));
                            if (result == false)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// Same two-part key and the same update as ProcesarLtcprod, applied to LTDPROD.
        /// </summary>
        private bool ProcesarLtdprod(string tcEjerOrigen, string tcEjerDestino, string tcClave)
        {
            bool result = false;
            string[] aClave = tcClave.Split('|');

            if (aClave.Length == 2)
            {
                string cEmpresa = aClave[0];
                string cNumero = aClave[1].TrimEnd(Array.Empty<char>());

                result = DB.SQLExec("UPDATE " + DB.SQLDatabase("LOTES", "LTDPROD") +
                                       " SET periodo = " + DB.SQLString(tcEjerDestino) +
                                     " WHERE empresa = " + DB.SQLString(cEmpresa) +
                                       " AND numero = " + DB.SQLString(cNumero) +
                                       " AND periodo = " + DB.SQLString(tcEjerOrigen));
            }
            return result;
        }

        /// <summary>
        /// Transfer header step: log code C_TRANS, table LTCTRAN.
        /// </summary>
        private bool AperturaLtctran()
        {
            bool result = true;
            if (DB.SQLExisteTabla("APERTURA", "ZALLAVIASYS"))
            {
                DataTable dtAperturaObtenerDatos = AperturaObtenerDatos("C_TRANS");
                if (dtAperturaObtenerDatos != null)
                {
                    if (dtAperturaObtenerDatos.Rows.Count > 0)
                    {
                        foreach (DataRow row in dtAperturaObtenerDatos.Rows)
                        {
                            result = ProcesarLtctran(Convert.ToString(row["origen"]),
                                                     Convert.ToString(row["destino"]),
                                                     Convert.ToString(row["clave"]));
                            if (result == false)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// Two-part key company|number; any other number of parts returns false and stops the
        /// transfer header loop.
        /// </summary>
        private bool ProcesarLtctran(string tcEjerOrigen, string tcEjerDestino, string tcClave)
        {
            bool result = false;
            string[] aClave = tcClave.Split('|');

            if (aClave.Length == 2)
            {
                string cEmpresa = aClave[0];
                string cNumero = aClave[1].TrimEnd(Array.Empty<char>());

                result = DB.SQLExec("UPDATE " + DB.SQLDatabase("LOTES", "LTCTRAN") +
                                       " SET periodo = " + DB.SQLString(tcEjerDestino) +
                                     " WHERE empresa = " + DB.SQLString(cEmpresa) +
                                       " AND numero = " + DB.SQLString(cNumero) +
                                       " AND periodo = " + DB.SQLString(tcEjerOrigen));
            }
            return result;
        }

        /// <summary>
        /// Reads the same C_TRANS rows as AperturaLtctran and applies them to LTDTRAN.
        /// </summary>
        private bool AperturaLtdtran()
        {
            bool result = true;
            if (DB.SQLExisteTabla("APERTURA", "ZALLAVIASYS"))
            {
                DataTable dtAperturaObtenerDatos = AperturaObtenerDatos("C_TRANS");
                if (dtAperturaObtenerDatos != null)
                {
                    if (dtAperturaObtenerDatos.Rows.Count > 0)
                    {
                        foreach (DataRow row in dtAperturaObtenerDatos.Rows)
                        {
                            result = ProcesarLtdtran(Convert.ToString(row["origen"]),
                                                     Convert.ToString(row["destino"]),
                                                     Convert.ToString(row["clave"]));
                            if (result == false)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// Last step of the run: two-part key, table LTDTRAN.
        /// </summary>
        private bool ProcesarLtdtran(string tcEjerOrigen, string tcEjerDestino, string tcClave)
        {
            bool result = false;
            string[] aClave = tcClave.Split('|');

            if (aClave.Length == 2)
            {
                string cEmpresa = aClave[0];
                string cNumero = aClave[1].TrimEnd(Array.Empty<char>());

                result = DB.SQLExec("UPDATE " + DB.SQLDatabase("LOTES", "LTDTRAN") +
                                       " SET periodo = " + DB.SQLString(tcEjerDestino) +
                                     " WHERE empresa = " + DB.SQLString(cEmpresa) +
                                       " AND numero = " + DB.SQLString(cNumero) +
                                       " AND periodo = " + DB.SQLString(tcEjerOrigen));
            }
            return result;
        }
    }
}

/*
 * Runs a SQL statement that changes a table and, when it fails, tries to repair the cause and run
 * it again. SQLExec stores the statement, origin database, table and InfoBd in static fields, then
 * starts a timer that records blocking SQL Server processes while DB.SQLExec waits. On failure,
 * ControlError reads DB.Error_Message. A NULL-into-NOT-NULL error leads ControlErrorNulo to fill
 * the nulls with the origin column's default. A timeout leads ControlErrorTimeout to hand the
 * recorded blockers to DB._GestionProcesosBlock. After either repair the statement is retried. All
 * state is static and rewritten by each SQLExec call, so calls must run one at a time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Instalador.Clases
{
    public static class DBController
    // ****************************************************************************************
    // Clase que controla el acceso a la bbdd de sqlserver
    // ****************************************************************************************
    {
        /// <summary>
        /// Fires every 15 seconds while a statement runs. Its Elapsed handler runs on a thread-pool
        /// thread and fills _ListaProcess and _ListaProcessBlock.
        /// </summary>
        private static System.Timers.Timer _TimerSql;
        /// <summary>
        /// The origin database supplies the column defaults that ControlErrorNulo looks up. The
        /// table and statement stored beside it let ControlError rerun exactly the same SQL.
        /// </summary>
        static private string _bdOrigen = string.Empty;
        static private string _TablaOrigen = string.Empty;
        static private string _SqlOrigen = string.Empty;
        /// <summary>
        /// The first error message of the failing statement. A retry that fails with this same
        /// text, ignoring case, ends the retries, and SQLExec hands this message back when recovery
        /// fails.
        /// </summary>
        static private string _MsgErrorOrigen = string.Empty;
        /// <summary>
        /// Counts the retries made by ControlError. It is reset to 0 before each recovery and the
        /// recursion stops once it passes 5, so at most six retries run.
        /// </summary>
        static private int _Contador = 0;
        /// <summary>
        /// Distinct, trimmed blocker ids collected by the timer. SetTimer replaces it with an empty
        /// list on each SQLExec call.
        /// </summary>
        static private List<string> _ListaProcess = new List<string>();
        /// <summary>
        /// Holds one entry per distinct Blkby value and is read only for logging in
        /// ControlErrorTimeout. SetTimer does not reset it, so it keeps every blocker seen since
        /// the class was loaded.
        /// </summary>
        static private List<DB.ProcessBlock> _ListaProcessBlock = new List<DB.ProcessBlock>();
        /// <summary>
        /// Connection details passed to SQLExec. GuardarUsuariosConectados reads its common
        /// database name.
        /// </summary>
        static private InfoBd? _oInfoBd = null;
       
        /// <summary>
        /// Set to true whenever a retry fails. Nothing in this class sets it back to false.
        /// </summary>
        public static bool _ComprobarTablas = false;
        // -----------------------------------------------------------
        // Metodo publico que realizar la actualización de la tabla
        // -----------------------------------------------------------
        static public bool SQLExec(string tcSql, string tcBdOrigen, string tcTabla, InfoBd toInfoBd)
        {
            // The table name is stored trimmed and upper-cased. The timer starts before the
            // statement so that blockers are sampled while DB.SQLExec is still waiting.
            _bdOrigen = tcBdOrigen;
            _TablaOrigen = tcTabla.Trim().ToUpper();
            _SqlOrigen = tcSql;
            _oInfoBd = toInfoBd;
            SetTimer();

            bool resul = DB.SQLExec( tcSql );
            if (!resul)
            {
                // Sampling stops before recovery, so the blocker lists stay as they were during
                // the failed run. The second CloseTimer below then does nothing, because the timer
                // is already disabled.
                CloseTimer();
                _MsgErrorOrigen = DB.Error_Message;
                Functions._SaveLog(Params._LogFile, "Incidencia al actualizar la tabla " + _MsgErrorOrigen, false, true, eTiposAviso.Aviso);
                _Contador = 0;
                resul = ControlError();
                // On recovery the error is cleared. Otherwise the first message is restored,
                // because the retries overwrote DB.Error_Message with their own errors.
                DB.Error_Message = resul ? "" : _MsgErrorOrigen;
            }
            CloseTimer();
            return resul;
        }

        // -----------------------------------------------------------
        // Metodo que comprueba el error del sql
        // -----------------------------------------------------------
        static private bool ControlError()
        {
            // Recursive: each pass classifies the current DB.Error_Message, runs the matching
            // repair and, if that succeeded, reruns _SqlOrigen. A message that matches both
            // patterns gets the timeout result, because that check runs second and overwrites
            // resul.
            bool resul = false;
            if (string.IsNullOrWhiteSpace(DB.Error_Message))
            {
                return false;
            }

            // Both fragments of the Spanish server message must appear, and they are matched with
            // case.
            if(DB.Error_Message.Contains("No se puede insertar el valor NULL") && DB.Error_Message.Contains("La columna no admite valores NULL"))
            {
                resul = ControlErrorNulo();
            }

            // The timeout check ignores case and accepts either the English text or the start of
            // the Spanish one.
            if( DB.Error_Message.ToLower().Contains("execution timeout expired") 
                 || DB.Error_Message.ToLower().Contains("el tiempo de espera de ejecuci"))
            {
                resul = ControlErrorTimeout();
            }

            // Only a successful repair leads to a retry. An unrecognised error or a failed repair
            // returns false at once.
            if (resul)
            {
                _Contador++;

                if (DB.SQLExec(_SqlOrigen))
                {
                    Functions._SaveLog(Params._LogFile, "Se ha podido actualizar la estructura de la tabla después de revisar contenido.", false, true, eTiposAviso.Aviso);
                    return true;
                }

                Functions._SaveLog(Params._LogFile, "Intento actualizar fallido (" + _Contador.ToString().Trim() + ") " + Environment.NewLine + "Mensaje: " + DB.Error_Message + ".", false, true, eTiposAviso.Aviso);

                _ComprobarTablas = true;
                // A retry that fails with the original error means the repair changed nothing, so
                // recursion stops. A different error is classified afresh by the recursive call
                // below.
                if (string.Compare(DB.Error_Message, _MsgErrorOrigen, true) == 0)
                {
                    return false;
                }
                // Example: the sixth retry raises _Contador to 6. If that retry fails with a new
                // message, this check stops the recursion.
                if (_Contador > 5) { return false; };
                // Nos volvemos a llamar hasta que no de ningun error no
                return ControlError();
            }
            return false;
        }

        // -----------------------------------------------------------
        // Metodo que actualiza los campos nulos
        // -----------------------------------------------------------
        static private bool ControlErrorNulo()
        {
            bool resul = false;
            string tcCampo = string.Empty;
            string tcBbdd = string.Empty;
            string tcTabla = string.Empty;
            DataTable ldt = new DataTable();

            // Both names are parsed from the error text. If either cannot be parsed, no update is
            // tried.
            if (!ObtenerCampo(ref tcCampo)) { return false; }
            if (!ObtenerBdTabla(ref tcBbdd, ref tcTabla)) { return false; }

            Functions._SaveLog(Params._LogFile, "Revisar el contenido del campo " + tcTabla + "." + tcCampo + " de la base de datos " + tcBbdd + ".", false, true, eTiposAviso.Aviso);
            // Comprobamos si existe el campo en la bbdd origen para poder actualizar los valores
            if (DB._SQLExisteCampo(tcTabla, tcBbdd, tcCampo) && ExisteCampo(tcTabla, _bdOrigen, tcCampo, ref ldt))
            {
                // The column must exist both in the failing database and in _bdOrigen. The first
                // matching INFORMATION_SCHEMA row of the origin supplies column_default, the
                // default expression as SQL text, which goes into the update unchanged.
                string tcValorDefecto = Convert.ToString(ldt.Rows[0]["column_default"]);
                // Closing brackets are doubled so the column name stays inside its [ ] quoting.
                string lcCampoSql = tcCampo.Replace("]", "]]");
                // Only rows where the column is NULL are changed, so the retried statement no
                // longer finds NULL values in that column.
                resul = DB.SQLExec("update " + DB.SQLDatabaseReal(tcBbdd, tcTabla) + " set [" + lcCampoSql + "] = " + tcValorDefecto + " where [" + lcCampoSql + "] is null");
                if (resul)
                {
                    Functions._SaveLog(Params._LogFile, "Revisado el contenido sin incidencias.", false, true, eTiposAviso.Aviso);
                } else
                {
                    Functions._SaveLog(Params._LogFile, "Revisado el contenido con incidencias " + DB.Error_Message, false, true, eTiposAviso.Aviso);
                }                
            } else
            {
                Functions._SaveLog(Params._LogFile, "No se ha podido revisar el contenido.", false, true, eTiposAviso.Aviso);
            }
            Functions._DisposeDatatable(ldt);
            return resul;
        }


        // -----------------------------------------------------------
        // Metodo que gestionar el punto muerto en la bbdd
        // -----------------------------------------------------------
        static private bool ControlErrorTimeout()
        {
            bool resul = false;

            // Logs the blockers recorded by the timer before any action is taken on them.
            foreach(DB.ProcessBlock oProcess in _ListaProcessBlock)
            {
                Functions._SaveLog(Params._LogFile, "Proceso de SQLSERVER bloqueante, usuario: " + oProcess.Login + ", identificador: " + oProcess.Spid + ", programa " + oProcess.Programname, false, true, eTiposAviso.SinAviso);
            }

            GuardarUsuariosConectados();

            // Returns false when the timer recorded no blocker, so ControlError does not retry.
            if ( _ListaProcess != null && _ListaProcess.Count() > 0)
            {
                // Cerramos los procesos bloqueantes de sqlserver
                resul = DB._GestionProcesosBlock(_ListaProcess);
                if (resul)
                {
                    Functions._SaveLog(Params._LogFile, "Se ha desbloqueado un proceso de SQLSERVER para poder actualizar estructura de la tabla.", false, true, eTiposAviso.SinAviso);
                } else
                {
                    Functions._SaveLog(Params._LogFile, "No se ha podido desbloquear un proceso de SQLSERVER para poder actualizar estructura de la tabla.", false, true, eTiposAviso.Aviso);
                }
            }
            else
            {
                Functions._SaveLog(Params._LogFile, "No se han detectado procesos de SQLSERVER de bloqueo para poder actualizar estructura de la tabla.", false, true, eTiposAviso.SinAviso);
            }
            return resul;
        }

        // ---------------------------------------------------------------
        // Metodo que obtiene el campo, Viene en el mensaje de error
        // ---------------------------------------------------------------
        static private bool ObtenerCampo(ref string tcValor)
        {
            // Quotes, dots and commas are stripped from the token. For example, the token
            // 'Importe', becomes Importe.
            tcValor = string.Empty;

            ObtenerValor("columna", ref tcValor);
            if (!string.IsNullOrWhiteSpace(tcValor))
            {
                tcValor = tcValor.Replace("'", "").Replace(".", "").Replace(",", "");
                return true;
            }
            return false;
        }


        // ---------------------------------------------------------------
        // Metodo que obtiene la bbdd y la tabla, Viene en el mensaje de error
        // ---------------------------------------------------------------
        static private bool ObtenerBdTabla(ref string tcBd, ref string tcTabla)
        {
            string tcValor = string.Empty;

            // The token after "tabla" must read database.dbo.table. For example,
            // 'Ventas.dbo.Lineas'; is cleaned and split into Ventas, dbo and Lineas, giving
            // database Ventas and table Lineas. Any schema other than dbo, or fewer than three
            // parts, returns false.
            ObtenerValor("tabla", ref tcValor);
            if (!string.IsNullOrWhiteSpace( tcValor ))
            {
                tcValor = tcValor.Replace("'", "").Replace(";", "").Replace(",", "");
                List<string> laValor = tcValor.Split(new[] { "." }, StringSplitOptions.RemoveEmptyEntries).ToList();
                if ((laValor != null) && (laValor.Count > 2) && laValor[1] == "dbo" )
                {
                    tcBd = laValor[0];
                    tcTabla = laValor[2];
                    return true;
                }
            }
            return false;
        }


        // ---------------------------------------------------------------
        // Metodo que obtiene el valor indicado, Viene en el mensaje de error
        // ---------------------------------------------------------------
        static private bool ObtenerValor(string tcCampo, ref string tcValor)
        {
            tcValor = string.Empty;
            // Splits the message on spaces and takes the token right after the first exact,
            // case-sensitive match of tcCampo. A match as the first or the last token leaves
            // tcValor empty. The method always returns true, so callers test tcValor instead.
            List<string> laErr = DB.Error_Message.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries).ToList();
            if (laErr != null && laErr.Count > 0)
            {
                int indice = laErr.IndexOf(tcCampo);
                if (indice > 0 && laErr.Count > (indice+1))
                {
                    tcValor = laErr[indice + 1];
                } 
            }
            return true;
        }


        // ---------------------------------------------------------------
        // Metodo que comprueba si existe en la bbdd el campo
        // ---------------------------------------------------------------
        static private bool ExisteCampo(string tcNombreTabla, string tcNombreBBDD, string tcNombreCampo, ref DataTable ldtResul)
        {
            ldtResul = new DataTable();
            // Looks up the column in the given database's INFORMATION_SCHEMA.COLUMNS, with table
            // and column names trimmed and lower-cased. ldtResul receives the matching rows, which
            // ControlErrorNulo then reads.
            if (DB.SQLExec(@"
                           SELECT * FROM [" + tcNombreBBDD.Replace("]", "]]") + @"].INFORMATION_SCHEMA.COLUMNS 
                           WHERE table_name = " + DB.SQLString(tcNombreTabla.Trim().ToLower()) + @" and 
                                 column_name = " + DB.SQLString(tcNombreCampo.Trim().ToLower()), ref ldtResul) && ldtResul.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        // ------------------------------------
        // Metodo que crea un timer
        // ------------------------------------
        static private void SetTimer()
        {
            // Each statement gets a fresh id list, so blockers recorded during an earlier call are
            // not handed on for this one.
            _ListaProcess = new List<string>();
            // At 15000 ms the process list is sampled every 15 seconds while the statement runs.
            // Setting Enabled to true starts the timer.
            _TimerSql = new System.Timers.Timer(15000);
            _TimerSql.Elapsed += TimerSQL_Elapsed;
            _TimerSql.Enabled = true;
        }

        // ---------------------------------------
        // Metodo que elimina el timer
        // ---------------------------------------
        static private void CloseTimer()
        {
            try
            {
                // Only an enabled timer is detached, so calling this twice is harmless.
                if ( _TimerSql != null && _TimerSql.Enabled)
                {
                    _TimerSql.Elapsed -= TimerSQL_Elapsed;
                    _TimerSql.Enabled = false;
                }
            }
            catch (Exception loError)
            {
                string lcError = loError.Message;
            }
        }

        // -------------------------------------------------------
        // Evento que se produce en cada ciclo establecido
        // -------------------------------------------------------
        private static void TimerSQL_Elapsed(object sender, System.Timers.ElapsedEventArgs e )
        {
            List<DB.ProcessBlock> LaLista = new List<DB.ProcessBlock>();
            // Each sample asks DB for the current blocking processes. Blkby holds the id of the
            // blocking process.
            DB._ObtenerProcesosBlock( ref LaLista );   

            if (LaLista != null && LaLista.Count > 0 )
            {
                foreach (DB.ProcessBlock oProcess in LaLista)
                {
                    string lcBlkby = oProcess.Blkby;
                    // Each Blkby value is added once to each list. The id list stores it trimmed
                    // because it is passed on to DB._GestionProcesosBlock.
                    if ( _ListaProcessBlock.Where( x => x.Blkby == lcBlkby ).ToList().Count == 0)
                    {
                        _ListaProcessBlock.Add(oProcess);
                    }
                    if (!_ListaProcess.Contains( lcBlkby.Trim() ))
                    {
                        _ListaProcess.Add( lcBlkby.Trim() );
                    } 
                }
            }
        }


        // --------------------------------------------
        // Metodo que guarda los usuarios conectados
        // --------------------------------------------
        static private void GuardarUsuariosConectados()
        {
            // Needs the common database name from the InfoBd given to SQLExec. Without it, nothing
            // is logged.
            if (_oInfoBd == null || string.IsNullOrWhiteSpace(_oInfoBd._bdComunes)) { return; }

            string tcSql = string.Empty;
            DataTable ldt = new DataTable();

            // Lists the users marked as connected in the common database's connect table, ordered
            // by name, so the log shows who was connected when the timeout happened.
            DB.SQLExec(@" 
                      select nombre, programa, terminal from " + DB.SQLDatabaseReal(_oInfoBd._bdComunes, "connect") + @"
                      where conectado = " + DB.SQLTrue() + @" 
                      order by nombre", ref ldt);
            if (ldt != null && ldt.Rows.Count > 0)
            {
                foreach (DataRow ldr in ldt.Rows)
                {
                    Functions._SaveLog(Params._LogFile, "Usuario conectado: " + Convert.ToString(ldr["nombre"]).Trim() + " , formulario: " + Convert.ToString(ldr["programa"]).Trim() + " , terminal: " + Convert.ToString(ldr["terminal"]).Trim() + ".", false, true, eTiposAviso.SinAviso);
                }
            }
            Functions._DisposeDatatable(ldt);
        }
    }
}

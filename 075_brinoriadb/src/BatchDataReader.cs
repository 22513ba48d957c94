/*
 * Runs a SQL query on a connection that is opened on first use, and loads the rows into a
 * DataTable either all at once or in batches. _Read first counts the rows by wrapping the query,
 * minus its last ORDER BY, in a Count(*) subquery. It may then add a Top clause to "select *"
 * queries and opens a SqlDataReader, which stays in a field. If the count is within _MaxResults,
 * or allrows is set, the whole reader is loaded; otherwise _ReadMore copies each further batch
 * into moreresultados and merges it into resultados. When _AvisarTimeOutConsulta is on, a
 * background task waits _Milisegundos and then shows a dialog tied to the same command if the
 * reader has not opened yet; the wait comes from config.ini, read at construction.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using System.Runtime.Caching;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
using System.Threading;

namespace brinoria.db
{
    public class BatchDataReader
    {
        /// <summary>
        /// When true, _Read skips the Count(*) query, leaves _TotalRows at 0 and sets _TopRows to
        /// 0, so results are paged through _ReadMore unless allrows is passed.
        /// </summary>
        public bool _Ocultar_TotalRows { get { return ocultar_TotalRows; } set { ocultar_TotalRows = value; } }
        private bool ocultar_TotalRows = false;

        /// <summary>
        /// Shared between _Read and the background task that decides whether to show the wait
        /// dialog; it is false only while the count and ExecuteReader calls are running.
        /// </summary>
        private bool _ExecuteReaderAsyncAwaitTerminado = true;
		
        /// <summary>
        /// Delay before the wait dialog appears: 10 seconds unless the [BROWSERTIMER] section of
        /// config.ini gives a value in seconds.
        /// </summary>
        private int _Milisegundos = 10000;

        private bool avisarTimeOutConsulta = false;
        public bool _AvisarTimeOutConsulta { get { return avisarTimeOutConsulta; } set { avisarTimeOutConsulta = value; } }

        private bool canceladoTimeOutConsulta = false;
        public bool _CanceladoTimeOutConsulta { get { return canceladoTimeOutConsulta; } }

        /// <summary>
        /// Set by the background task just before it shows the dialog; _Read checks it to know
        /// whether the dialog must be closed.
        /// </summary>
        private bool avisadoConDialogoPorTimeOutConsulta = false;
        public bool _AvisadoConDialogoPorTimeOutConsulta { get { return avisadoConDialogoPorTimeOutConsulta; } }


        PanelAvisoQueryTimeout loMensajePopUp;

        private DataTable resultados = null;
        public DataTable _Resultados { get { return resultados; } }

        private string sqlquery = "";
        public string _Sqlquery { get { return sqlquery; } set { sqlquery = value; } }

        /// <summary>
        /// Upper bound for loading everything at once in _Read, and the default batch size of
        /// _ReadMore.
        /// </summary>
        private long maxresults = 500;
        public long _MaxResults { get { return maxresults; } set { maxresults = value; } }
		
        /// <summary>
        /// Row limit injected as a Top clause into "select *" queries; _Read sets it to 0 when
        /// totals are hidden, and that value stays for later calls.
        /// </summary>
        private long toprows = 100000;
        public long _TopRows { get { return toprows; } set { toprows = value; } }

        public String _Error_Message = "";
        
        private SqlConnection conexion;
        public SqlConnection _Conexion { 
            get
            {
                // The connection is created and opened only when DB.Conexion is non-empty and none
                // exists yet; otherwise the current value, possibly null, is returned and _Read
                // reports the missing connection.
                if (!String.IsNullOrEmpty(DB.Conexion) && conexion == null)
                {
                    conexion = new SqlConnection(DB.Conexion);
                    conexion.Open();
                    // Session settings applied once to each new connection, among them read
                    // uncommitted isolation and day-month-year date parsing, so every query run
                    // through this reader uses them.
                    string lcSql = "set ansi_nulls off " +
                                   "set ansi_defaults off " +
                                   "set ansi_padding on " +
                                   "set dateformat dmy " +
                                   "set transaction isolation level read uncommitted ";
               using (System.Data.SqlClient.SqlCommand lSqlCommandConexiona = new System.Data.SqlClient.SqlCommand())
               {
                  lSqlCommandConexiona.CommandText = lcSql;
                  lSqlCommandConexiona.Connection = conexion;
                                   
                  if (conexion.State == System.Data.ConnectionState.Open)
                  {
                     lSqlCommandConexiona.ExecuteNonQuery();
                  }
               }
                }
                return conexion; 
            }
            // A connection assigned here does not get the session settings above; the getter
            // returns it as given.
            set { conexion = value; } 
        }

        
        private long totalrows = 0;
        public long _TotalRows
        { 
            get { return totalrows; }
            // The private setter also keeps the highest count seen across calls in totalrowsMax,
            // which _Reset does not clear.
            private set
            {
                totalrows = value;
                totalrowsMax = Math.Max(totalrows, totalrowsMax);
            } 
        }

        private long totalrowsMax = 0;
        public long _MaximoDeRowsRecuperados { get { return totalrowsMax; } }

        private long rowsread = 0;
        public long _RowsRead { get { return rowsread; } }

        /// <summary>
        /// One command object serves the count query, the data query and, through the wait dialog,
        /// cancellation; it is disposed only in _Dispose.
        /// </summary>
        private SqlCommand command = new SqlCommand();
        /// <summary>
        /// Left open between _Read and _ReadMore so that later batches continue from the reader's
        /// current position.
        /// </summary>
        private SqlDataReader reader = null;
        /// <summary>
        /// Scratch table that holds just the latest batch before it is merged into resultados.
        /// </summary>
        private DataTable moreresultados = null;

        public BatchDataReader()
        {
            LeerTiempoEjecucionConsulta();
        }

        public BatchDataReader(bool ocultar_TotalRows)
        {
            _Ocultar_TotalRows = ocultar_TotalRows;
            LeerTiempoEjecucionConsulta();
        }

        /// <summary>
        /// Frees both tables and clears the error and count, but leaves the reader, command and
        /// connection as they are.
        /// </summary>
        public void _Reset()
        {
            DisposeDatatable(resultados);
            resultados = null;
            DisposeDatatable(moreresultados);
            moreresultados = null;
            _Error_Message = "";
            _TotalRows = 0;
        }

        /// <summary>
        /// Returns the Count(*) result (0 when totals are hidden), or -1 when the connection or the
        /// query is missing; on an exception it stores the message in _Error_Message and returns
        /// the count reached so far.
        /// </summary>
        public long _Read(bool allrows=false)
        {
            _Error_Message = "";
            canceladoTimeOutConsulta = false;
            avisadoConDialogoPorTimeOutConsulta = false;
            _TotalRows = 0;

            if (_Conexion == null)
            {
                _Error_Message = "No se ha establecido la conexión a la bd.";
                return -1;
            }

            if (String.IsNullOrEmpty(_Sqlquery))
            {
                _Error_Message = "No se ha indicado la consulta a realizar.";
                return -1;
            }

            // Any reader left from a previous call is closed before the command is reused.
            if (reader != null) reader.Close();

            try
            {
                #region mensaje espera, ejecutar consulta larga
                _ExecuteReaderAsyncAwaitTerminado = false;
             
                if (_AvisarTimeOutConsulta)
                {
                    // The dialog receives the command so the user can cancel the running query
                    // from it.
                    loMensajePopUp = new PanelAvisoQueryTimeout(command);
                    loMensajePopUp.Name = "oMensajePopUpAvisoRespAuto";
                    loMensajePopUp._QueryCanceladaPorUsuario = false;
                }

                #endregion

                command.Connection = _Conexion;
                // 1800 seconds, that is 30 minutes, for each command run by this reader.
                command.CommandTimeout = 1800;        // Tiempo máximo de espera de una consulta 

                string lcSqlquery = _Sqlquery;
                string lcselectsinorderbyv = _Sqlquery;

                //Elimina la clausula ORDER BY para poder contar los registros reales
                int toporder = lcSqlquery.ToLower().LastIndexOf("order by", StringComparison.OrdinalIgnoreCase);

                // A match at index 0 is not cut, and the cut also drops the character before
                // "order by"; SQL Server rejects ORDER BY in a derived table without TOP. Example:
                // "select * from t order by a" gives index 16 and becomes "select * from t". The
                // data query below keeps the full text.
                if (toporder > 0)
                {
                    lcSqlquery = lcSqlquery.Substring(0, toporder - 1);
                }

                // Example: "Select Count(*) From (select * from t) as rowscount", which returns
                // only the number of rows.
                command.CommandText = "Select Count(*) From (" + lcSqlquery + ") as rowscount";

                // Start time for the query log entry written by Registrar_Sql.
                DateTime dt = DateTime.Now;

                #region lanza el mensaje espera, ejecutar consulta larga
                if (_AvisarTimeOutConsulta)
                {
                    // The task is not awaited; after sleeping it opens the dialog only if
                    // ExecuteReader has not returned yet, and ShowDialog blocks that task until
                    // the dialog closes.
                    Task.Run(() =>
                    {
                        System.Threading.Thread.Sleep(_Milisegundos);

                        if (!_ExecuteReaderAsyncAwaitTerminado)
                        {
                            avisadoConDialogoPorTimeOutConsulta = true;
                            loMensajePopUp.ShowDialog();
                            loMensajePopUp.BringToFront();
                        }
                    });

                }
                #endregion

                if (!_Ocultar_TotalRows)
                {
                    // The count query runs synchronously, so the dialog can also appear while the
                    // count is still running.
                    _TotalRows = Convert.ToInt64(command.ExecuteScalar());
                    Registrar_Sql(command.CommandText, dt);
                }
                else
                {
                    _TopRows = 0;
                }

                rowsread = 0;
                // Top is added only when the text starts with "select *" in any letter case; e.g.
                // with _TopRows 100000, "select * from t" becomes "Select Top 100000 * from t".
                // The ORDER BY stays in this text.
                if (_TopRows > 0 && lcselectsinorderbyv.Substring(0, 8).ToLower() == "select *")
                {
                    lcselectsinorderbyv = "Select Top " + _TopRows.ToString() + " *" + lcselectsinorderbyv.Substring(8);
                }
                // Rows of an earlier result are dropped, while the table and its columns are kept
                // for the batched path below.
                if (resultados != null) resultados.Rows.Clear();
       
                command.CommandText = lcselectsinorderbyv;
                // If the query is cancelled through the dialog and this call throws, the catch
                // block checks _QueryCanceladaPorUsuario to tell a cancellation from an error.
                reader = command.ExecuteReader();
                // Marks the reader as open, so a task that is still sleeping will not show the
                // dialog.
                _ExecuteReaderAsyncAwaitTerminado = true;

                if(avisadoConDialogoPorTimeOutConsulta)
                {
                    // Keystrokes queued while the dialog was up are discarded before it closes, so
                    // they do not reach the form underneath.
                    VaciarPilaTeclas();
                    loMensajePopUp.Close();
                    loMensajePopUp.Dispose();
                }

                // para asegurarse de que no se van a cargar más de 500 registros

                
                if ((!_Ocultar_TotalRows && (_TotalRows == 0 || _TotalRows <= _MaxResults)) || allrows)
                {
                    // logica para cargar todos los datos
                    resultados = new DataTable();
                    // Reached when the count is 0 or at most _MaxResults, or when allrows is set;
                    // with totals hidden only allrows leads here. Example: a count of 300 with
                    // _MaxResults 500 loads all 300 rows, while a count of 900 goes to the
                    // batches.
                    resultados.Load(reader);
                    dt = DateTime.Now;
                    Registrar_Sql(command.CommandText, dt);
                    // rowsread takes the Count(*) result rather than a count of the loaded rows.
                    rowsread = _TotalRows;
                }
                else
                {
                    if (resultados == null)
                    {
                        // Columns are built from the reader's schema only when no table exists;
                        // otherwise the table emptied above is reused.
                        resultados = CreateDataTableFromSqlDataReader(reader);
                    }
                    // Fetches the first batch of up to _MaxResults rows; later batches come from
                    // the caller calling _ReadMore again.
                    _ReadMore();
                }
            }
            catch (Exception ex)
            {
                _ExecuteReaderAsyncAwaitTerminado = true;
                // A cancellation by the user closes the dialog, sets _CanceladoTimeOutConsulta and
                // shows a notice instead of filling _Error_Message.
                if(avisadoConDialogoPorTimeOutConsulta && loMensajePopUp._QueryCanceladaPorUsuario)
                {
                    VaciarPilaTeclas();
                    loMensajePopUp.Close();
                    loMensajePopUp.Dispose();
                    canceladoTimeOutConsulta = true;

                    MessageBoxTactilDb loMessageBoxCerrado = new MessageBoxTactilDb();
                    loMessageBoxCerrado.Show("Operación cancelada por el usuario.", "Listas previas", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, true);
                }
                else
                {
                    // Other failures close the dialog if it was shown and is not yet disposed,
                    // then keep the exception message for the caller.
                    if (avisadoConDialogoPorTimeOutConsulta && !loMensajePopUp.IsDisposed)
                    {
                        loMensajePopUp.Close();
                        loMensajePopUp.Dispose();
                    }
                    _Error_Message = ex.Message;
                }
            }
            return _TotalRows;
        }

        /// <summary>
        /// Removes every keyboard message between WM_KEYFIRST and WM_KEYLAST from the calling
        /// thread's queue; PeekMessage returns false once none remain.
        /// </summary>
        private void VaciarPilaTeclas()
        {
            while (PeekMessage(out MSG msg, IntPtr.Zero, WM_KEYFIRST, WM_KEYLAST, PM_REMOVE)) ;
        }

        /// <summary>
        /// A blank or missing value keeps the 10-second default; a value that is not a number makes
        /// Convert.ToInt32 throw from the constructor.
        /// </summary>
        private void LeerTiempoEjecucionConsulta()
        {
            string lcTime = DB_LeerConfigIni("[BROWSERTIMER]", "", "");

            if (!string.IsNullOrWhiteSpace(lcTime))
            {
                _Milisegundos = (Convert.ToInt32(lcTime) * 1000);
            }
        }

        /// <summary>
        /// Returns the trimmed line that follows the first line equal to the trimmed tag. It
        /// returns an empty string when the tag, file or match is missing, and on any exception,
        /// which is logged through Registrar_Error. The file defaults to config.ini in the folder
        /// given by DB._GetVariable("wc_pathinicio").
        /// </summary>
        private String DB_LeerConfigIni(String tcEtiqueta, String tcRutaIni = "", String tcFicheroIni = "")
        {
            StreamReader reader;
            String cRutaFicheroIni = String.Empty;
            string lcLinea = String.Empty;
            bool lEncontrado = false;

            if (String.IsNullOrWhiteSpace(tcEtiqueta))
            {
                return "";
            }

            try
            {
                // quita espacios en blanco al principio y al final de la etiqueta
                tcEtiqueta = tcEtiqueta.Trim();

                // Busca el fichero en la carpeta de inicio
                if (String.IsNullOrWhiteSpace(tcRutaIni))
                {
                    cRutaFicheroIni = DB._GetVariable("wc_pathinicio").ToString();
                }
                else
                {
                    cRutaFicheroIni = tcRutaIni;
                }

                cRutaFicheroIni = Path.Combine(cRutaFicheroIni, !String.IsNullOrWhiteSpace(tcFicheroIni) ? tcFicheroIni : "config.ini");

                if (File.Exists(cRutaFicheroIni))
                {
                    reader = File.OpenText(cRutaFicheroIni);

                    // Encuentra la sección con la etiqueta buscada
                    while ((lcLinea = reader.ReadLine()) != null)
                    {
                        // quita espacios en blanco al principio y al final de la linea leída del fichero
                        lcLinea = lcLinea.Trim();

                        if (lcLinea == tcEtiqueta)
                        {
                            // Only the single line after the tag is taken as its value; a tag on
                            // the last line makes ReadLine return null, Trim throws, and the catch
                            // returns an empty string.
                            lcLinea = reader.ReadLine().Trim();
                            lEncontrado = true;
                            break;
                        }
                    }

                    reader.Close();
                }

                if (!lEncontrado)
                {
                    lcLinea = "";
                }
            }
            catch (System.Exception loExcepcion)
            {
                Registrar_Error(loExcepcion);
                lcLinea = "";
            }

            return lcLinea;
        }

        /// <summary>
        /// Stores the exception and its message through DB, shows the exception form when a
        /// debugger is attached, and writes the log entry only when DB.Registro_Errores is true; a
        /// null exception is stored and then ignored.
        /// </summary>
        private void Registrar_Error(Exception toEx)
        {
            string original = String.Empty;

            DB.Error_Message_Exception = toEx;
            if (toEx == null)
            {
                return;
            }

            DB.Error_Message = DB.SQLString(toEx.Message).Trim();

            NotificarExcepcionParaLosProgramadores(toEx);
            #region registro de excepciones
            {
                if (!DB.Registro_Errores) return;

                original = DB.CurrentAlias;
                // The log is written through the "zallavia" connection, after which the previous
                // alias is restored.
                DB.SQLChangeConnection("zallavia", false);
                DB.Escribir_En_Log_Error(DB.Modo_Registro.Registro_Error, toEx, DB.Error_Message);

                DB.SQLChangeConnection(original, false);
            }

            #endregion
        }
        
        private void NotificarExcepcionParaLosProgramadores(Exception toEx)
        {
            //Cuando el programa está lanzado desde visual studio,
            //la variable debugger.isattached es 1 y eso significa que mostraremos el formulario.
            //De este modo se notifica al programador para que pueda subsanar el error cuanto antes.
            //Dependede de la eleccion de excepciones que se hace en debug->excepciones
            if (System.Diagnostics.Debugger.IsAttached == true)
            {
                frmExcepciones fExcepciones = new frmExcepciones(toEx);
                fExcepciones.ShowDialog();
            }
        }

        /// <summary>
        /// Depth-first search by Name that returns the first match in pre-order, or null.
        /// </summary>
        private Control __FindControlRecursive(Control tRoot, string tControlName)
        {
            if (tRoot == null) return null;
            if (tRoot.Name == tControlName) return tRoot;

            foreach (Control Ctl in tRoot.Controls)
            {
                Control Found = __FindControlRecursive(Ctl, tControlName);
                if (Found != null) return Found;
            }

            return null;
        }


        /// <summary>
        /// With an argument, it caps the total rows read: if rowsread already reaches the cap it
        /// returns at once; otherwise counting continues from rowsread and the new total is stored
        /// and returned. Example: with rowsread 500, _ReadMore(800) reads up to 300 rows and
        /// returns 800. With 0 it reads one batch of _MaxResults, adds it to rowsread and returns
        /// the batch size.
        /// </summary>
        public long _ReadMore(long maxresults=0)
        {
            long rows = 0;
            bool inc = true;

            if(maxresults > 0)
            {
                if (rowsread >= maxresults) return rowsread;
                rows = rowsread;
                inc = false;
            }

            if(maxresults==0)
            {
                maxresults = _MaxResults;
            }

            // Returns rowsread unchanged when there is no open reader to continue from.
            if (reader == null) return rowsread;
            if (reader.IsClosed) return rowsread;

            // existe mi tabla en memoria? la limpio si es así
            if (moreresultados == null)
            {
                moreresultados = CreateDataTableFromSqlDataReader(reader);
            }
            else
            {
                moreresultados.Rows.Clear();
            }

            // Values are copied by column name, so moreresultados must have the same column names
            // as the reader.
            while (reader.Read())
            {
                DataRow loRow = moreresultados.NewRow();

                foreach (DataColumn lcColumna in moreresultados.Columns)
                {
                    loRow[lcColumna.ColumnName] = reader[lcColumna.ColumnName];
                }

                moreresultados.Rows.Add(loRow);

                rows++;
                // The check follows the add, so a batch stops at exactly maxresults rows; a reader
                // that runs out first ends the loop sooner.
                if (rows == maxresults) break;
            }

            if (inc)
            {
                rowsread = rowsread + rows;
            }
            else
            {
                rowsread = rows;
            }

            // aquí juntamos la tabla anterior con la tabla nueva
            resultados.Merge(moreresultados);

            return rows;
        }

        /// <summary>
        /// Logs only when DB.Registro_Log_Consultas is 1; the elapsed ticks are divided by 10,000
        /// to give milliseconds, e.g. 25,000,000 ticks gives 2500.
        /// </summary>
        private void Registrar_Sql(string sql, DateTime horainicio)
        {
            if (DB.Registro_Log_Consultas == 1)
            {
                DateTime horaFin = DateTime.Now;
                Int32 tiempo = Convert.ToInt32((horaFin.Ticks - horainicio.Ticks) /10000);
                DB.Registrar_Sql(command.CommandText, Convert.ToInt32(tiempo));
            }
        }
        
        /// <summary>
        /// Builds an empty table with one column per schema row, copying the name, type,
        /// uniqueness, nullability and auto-increment flags; a null schema gives a table with no
        /// columns.
        /// </summary>
        private DataTable CreateDataTableFromSqlDataReader(SqlDataReader reader)
        {
            // take the original data table and clone it
            // this is the fastest way to get the datacolumns
            // collection, including data types and constraints
            DataTable structure = reader.GetSchemaTable();

            // this is where we'll put all our recordset's data,
            // with the same structure as the original one
            DataTable dt = new DataTable();
            List<DataColumn> lColumns = new List<DataColumn>();
            if (structure != null)
            {
                foreach (DataRow column in structure.Rows)
                {
                    // don't forget that ColumnName is not the only field in
                    // SchemaTable, there's plenty of information you can extract
                    DataColumn newColumn = new DataColumn(
                        Convert.ToString(column["ColumnName"]),
                        (Type)column["DataType"]
                    );
                    newColumn.Unique = (bool)column["IsUnique"];
                    newColumn.AllowDBNull = (bool)column["AllowDBNull"];
                    newColumn.AutoIncrement = (bool)column["IsAutoIncrement"];
                    lColumns.Add(newColumn);
                    dt.Columns.Add(newColumn);
                }
            }

            return dt;
        }

        /// <summary>
        /// Closes the reader and disposes the command and both tables; the connection is left open.
        /// </summary>
        public void _Dispose()
        {
            if (reader != null) reader.Close();
            command.Dispose();
            DisposeDatatable(resultados);
            DisposeDatatable(moreresultados);
        }

        /// <summary>
        /// Rows, constraints and columns are emptied before Dispose; setting the parameter to null
        /// does not clear the caller's field, which _Reset does itself.
        /// </summary>
        private void DisposeDatatable(DataTable tdtDatatable)
        {
            //Delete the rows 
            if (tdtDatatable != null && tdtDatatable.Rows != null)
            {
                tdtDatatable.Rows.Clear();

                //Delete all constraints like primary key, unique constraints etc 
                if (tdtDatatable.Constraints != null && tdtDatatable.Constraints.Count > 0)
                    tdtDatatable.Constraints.Clear();

                //Delete all the columns 
                tdtDatatable.Columns.Clear();

                //Dispose the table Memory 
                tdtDatatable.Dispose();
                tdtDatatable = null;
            }
        }

        #region MSG windows

        /// <summary>
        /// Win32 values for PeekMessage: remove each message as it is read, and the first and last
        /// keyboard message IDs.
        /// </summary>
        private const uint PM_REMOVE = 0x0001;
        private const uint WM_KEYFIRST = 0x0100;
        private const uint WM_KEYLAST = 0x0108;

        /// <summary>
        /// Sequential layout matching the Win32 MSG structure, so PeekMessage can fill it through
        /// the out parameter.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct MSG
        {
            public IntPtr hwnd;
            public uint message;
            public IntPtr wParam;
            public IntPtr lParam;
            public uint time;
            public POINT pt;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct POINT
        {
            public int x;
            public int y;
        }

        /// <summary>
        /// Loaded from user32.dll, searched only in the System32 folder.
        /// </summary>
        [DllImport("user32.dll")]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        static extern bool PeekMessage([Out] out MSG lpMsg, IntPtr hWnd, uint wMsgFilterMin, uint wMsgFilterMax, uint wRemoveMsg);

        #endregion
    }
}

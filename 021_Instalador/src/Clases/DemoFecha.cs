/*
 * Shifts every date and fiscal-year value in a set of SQL Server databases by a number of years,
 * then copies the newest fiscal-year database under the next year's name. _CrearDemo stores the
 * arguments and runs Proceso, which works in a fixed order. It prepares the temp and log folders,
 * connects and reads the data path, and collects the databases to touch. It then rewrites each
 * database's columns table by table. Last, when the shift is forward, it backs up the fiscal-year
 * database, restores it under the new name and repoints the company table to it. Each step logs to
 * one text file in the temp folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Instalador.Clases
{
    public class DemoFecha
    {
        /// <summary>
        /// Path of the log file, set by CreateLogFile; it stays empty until then, so CreateLogFile
        /// must run before anything logs.
        /// </summary>
        string _logFile = "";
        string _RutaTerm = "";
        string _Comunes = "";
        string _RutaTmp = "";
        string _RutaSql = "";
        string _RutaBackup = "";
        /// <summary>
        /// Years to add (negative subtracts). It defaults to 1 and is replaced only by a third
        /// argument from -9 to 9 other than 0.
        /// </summary>
        int _Tiempo = 1;
        /// <summary>
        /// Alias to database name, in the order added: COMUNES, then GESTION, then one entry per
        /// module row.
        /// </summary>
        Dictionary<string, string> _dicBds = new Dictionary<string, string>();
        /// <summary>
        /// Name of the database being rewritten; ModificarCampo reads it instead of taking it as a
        /// parameter.
        /// </summary>
        string _BdActual = String.Empty;
        /// <summary>
        /// Columns to rewrite in the current database, keyed "table-column"; rebuilt for each
        /// database by InfoBaseDatos.
        /// </summary>
        Dictionary<string, ListaCampos> _dicCampos;
        List<string> _listTablas;
        string[] _params;

        #region proceso Principal
        public void _CrearDemo(string[] args)
        {      
            _params = args;
            Proceso();
        }
        #endregion proceso Principal

        private void Proceso()
        {
            CreateLogFile("");
            if (!Validar()) return;
            if (!CargarBasesDatos()) return;
            this.Modificar();
            this.CambiarEjercicio();
            Functions._SaveLog(_logFile, "Proceso finalizado correctamente.");
        }
        private bool CreateLogFile(string tcLog = "")
        {
            // Everything lives under a fixed subfolder of the user's temp path. The backup
            // subfolder is deleted and recreated so each run starts with no old .bak files.
            this._RutaTmp = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Sage50demo");
            Functions._CreateFolderTemp(this._RutaTmp);
            _RutaBackup = System.IO.Path.Combine(this._RutaTmp, "backup");
            Functions._EliminarCarpeta(_RutaBackup);
            Functions._CreateFolderTemp(_RutaBackup);
            _logFile = System.IO.Path.Combine(this._RutaTmp, "ProcesDemoFecha.txt");
            return true;
        }
        private bool Validar()
        {
            System.Console.WriteLine("Inicio proceso demo fecha");
            Functions._SaveLog(_logFile, "Inicio proceso demo fecha");
            if (_params is null)
            {
                PresentarMensaje("No existen parámetros", true);
                return false;
            }
            // Arguments are positional: terminal path, shared-data path, and the year shift.
            // Missing ones keep their defaults.
            if (_params.Length != 0)
            {
                _RutaTerm = _params[0];
                Functions._SaveLog(_logFile, "Parámetro 1: " + _RutaTerm);
                System.Console.WriteLine("Parámetro 1: " + _RutaTerm);
            }
            if (_params.Length > 1)
            {
                _Comunes = _params[1];
                Functions._SaveLog(_logFile, "Parámetro 2: " + _Comunes);
                System.Console.WriteLine("Parámetro 2: " + _Comunes);
            }
            if (_params.Length > 2)
            {
                string ltParam3 = _params[2];
                Functions._SaveLog(_logFile, "Parámetro 3: " + ltParam3);
                System.Console.WriteLine("Parámetro 3: " + ltParam3);
                int ln = 0;
                // Out-of-range or non-numeric values are ignored rather than rejected: "3" sets
                // _Tiempo to 3, while "10", "0" or "abc" leave it at 1.
                if (int.TryParse(_params[2], out ln))
                    if (ln > -10 && ln < 10 && ln != 0)
                    {
                        _Tiempo = ln;
                        Functions._SaveLog(_logFile, "Años aumentar o disminuir: " + _Tiempo.ToString());
                    }
            }
            // The connection is needed before any DB call below, including _SQLRutaData.
            if (!main_s50._Connect_Sage50(_RutaTerm, _Comunes, ""))
            {
                PresentarMensaje("No se ha podido conectar a Sage 50 " + main_s50._ErrorString, true);
                return false;
            }
            _RutaSql = DB._SQLRutaData();
            return true;
        }
        private bool CargarBasesDatos()
        {
            // Returns true as soon as any database was added, so COMUNES alone is enough even if
            // GESTION or the modules fail to load.
            _dicBds = new Dictionary<string, string>();
            AddBaseDatos("COMUNES", DB.DbComunes);
            CargarGestion();
            CargarAddons();
            return _dicBds.Count > 0;
        }
        private bool CargarGestion()
        {
            bool llOk = false;
            DataTable loDatatable = new DataTable();
            // Rows are sorted by [any] descending, so row 0 is the newest fiscal year and its
            // conexion value becomes the GESTION database.
            llOk = DB.SQLExec(
                "select * from " + DB.SQLDatabase(DB.DbComunes, "ejercici") +
                " ejercici order by[any] desc",
                ref loDatatable);
            if (!llOk || loDatatable is null || loDatatable.Rows.Count == 0) return false;
            AddBaseDatos("GESTION", Convert.ToString(loDatatable.Rows[0]["conexion"]));
            Functions._DisposeDatatable(loDatatable);
            return llOk;
        }
        private bool CargarAddons()
        {
            bool llOk = false;
            DataTable loDatatable = new DataTable();
            llOk = DB.SQLExec(
                "select * from " + DB.SQLDatabase(DB.DbComunes, "modulos"), ref loDatatable);
            if (!llOk || loDatatable is null || loDatatable.Rows.Count == 0) return false;
            // Each module row gives an alias ("nombre") and a database name ("tablas"). Databases
            // that do not exist are logged and skipped by AddBaseDatos.
            foreach (DataRow row in loDatatable.Rows)
            {
                string lcAlias = Convert.ToString(row["nombre"]);
                string lcBd = Convert.ToString(row["tablas"]);
                AddBaseDatos(lcAlias, lcBd);
            }
            Functions._DisposeDatatable(loDatatable);
            return llOk;
        }
        private bool AddBaseDatos(string tcAlias, string tcBd)
        {
            if (DB._SQLDatabaseExist(tcBd))
            {
                // On a repeated alias the first database wins, and the call still returns true.
                if (!_dicBds.ContainsKey(tcAlias))
                    _dicBds.Add(tcAlias, tcBd);
                return true;
            }
            else
            {
                Functions._SaveLog(_logFile, "La base de datos " + tcBd + " del add-on " + tcAlias + " no existe.", true);
                return false;
            }
        }

        #region Proceso modificacion fechas
        private bool Modificar()
        {
            foreach (var row in _dicBds)
            {
                // InfoBaseDatos must run right before ModificarBaseDatos, because it refills the
                // shared _listTablas and _dicCampos that the rewrite reads. A database with no
                // matching columns is skipped.
                if (InfoBaseDatos(row))
                {
                    _BdActual = row.Value.Trim();
                    ModificarBaseDatos(row);
                }
            }
            return true;
        }
        private bool InfoBaseDatos(KeyValuePair<string, string> toBd)
        {
            Functions._SaveLog(_logFile, "Obtener la información de " + toBd.Key + " (" + toBd.Value + ").");
            _dicCampos = new Dictionary<string, ListaCampos>();
            _listTablas = new List<string>();
            DataTable loDatatable = new DataTable();
            // Picks datetime-type columns, numeric/int/char columns named ejercicio, any column
            // named any, and three named year/period columns. The inner join keeps only user
            // tables whose partitions hold at least one row, so empty tables are never updated.
            if (!DB.SQLExec("\r\n                            select a.table_name, column_name, data_type from \r\n                                (SELECT table_name, column_name, data_type FROM [" + SqlId(toBd.Value) + "].INFORMATION_SCHEMA.COLUMNS\r\n                                 WHERE (DATA_TYPE like '%datetime%') or\r\n\t                                   (Lower(COLUMN_NAME)='ejercicio' and (lower(data_type)='numeric' or lower(data_type)='int' or lower(data_type)='char')) or\r\n\t                                   (Lower(COLUMN_NAME)='any') or\r\n \t                                   (Lower(table_name)='ejercici' and Lower(COLUMN_NAME)='anterior') or \r\n\t                                   (Lower(table_name)='previs' and Lower(COLUMN_NAME)='periodo') or\r\n\t                                   (Lower(table_name)='previ_cl' and Lower(COLUMN_NAME)='periodo')) as a\r\n                            inner join \r\n                                (SELECT obj.name AS table_name, SUM(part.Rows) [Filas] FROM [" + SqlId(toBd.Value) + "].sys.objects obj\r\n                                INNER JOIN [" + SqlId(toBd.Value) + "].sys.partitions part ON (obj.object_id = part.object_id)\r\n                                WHERE (obj.type = 'U') AND (index_id < 2)\r\n                                GROUP BY obj.schema_id, obj.name\r\n                                having SUM(part.Rows) > 0) as b \r\n                                ON A.TABLE_NAME = b.table_name\r\n                            order by table_name, column_name", ref loDatatable) || loDatatable is null || loDatatable.Rows.Count == 0)
            {
                Functions._SaveLog(_logFile, "La base de datos " + toBd.Value + " no contiene campos a modificar.");
                return false;
            }
            // The query is ordered by table name, so this list follows that order without repeats.
            _listTablas = loDatatable.AsEnumerable().Select(x => x["table_name"].ToString())
                        .ToList()
                        .Distinct().ToList();
            // ToDictionary throws if two rows produce the same "table-column" key.
            _dicCampos = loDatatable.AsEnumerable().ToDictionary(row => Convert.ToString(row["table_name"]) + "-" + Convert.ToString(row["column_name"]),
                            row => new ListaCampos(Convert.ToString(row["table_name"]), Convert.ToString(row["column_name"]), Convert.ToString(row["data_type"])));
            Functions._DisposeDatatable(loDatatable);
            return true;
        }
        private bool ModificarBaseDatos(KeyValuePair<string, string> toBd)
        {
            Functions._SaveLog(_logFile, "Inicio modificación base de datos " + _BdActual);
            foreach (string tabla in _listTablas)
            {
                ModificarTabla(tabla);
            }
            Functions._SaveLog(_logFile, "Finalizado modificación base de datos " + _BdActual);
            return true;
        }
        private bool ModificarTabla(string tcTabla)
        {
            Functions._SaveLog(_logFile, "Inicio modificación tablas " + _BdActual + "." + tcTabla);
            // Scans the whole column dictionary for each table; the table name is matched exactly.
            foreach (KeyValuePair<string, ListaCampos> campo in _dicCampos.AsEnumerable().Where(row => row.Value._tabla == tcTabla))
            {
                ModificarCampo(campo);
            }
            Functions._SaveLog(_logFile, "Finalizado modificación tablas " + _BdActual + "." + tcTabla);
            return true;
        }

        private bool ModificarCampo(KeyValuePair<string, ListaCampos> toCampo)
        {
            string lcSql = string.Empty;
            bool llOk = true;
            string lcTexto = _BdActual + "." + toCampo.Value._tabla + "." + toCampo.Value._campo;
            Functions._SaveLog(_logFile, "Modificar campo " + lcTexto);
            // Any data type containing "date" is shifted with DATEADD. For example, 2020-02-29
            // plus 1 year becomes 2021-02-28. Every row is updated, and NULL stays NULL.
            if (toCampo.Value._tipocampo.Contains("date"))
            {
                lcSql = string.Format(@"
                           UPDATE [{0}].dbo.[{1}] 
                           SET [{2}] = DATEADD(year, {3}, [{4}])", SqlId(_BdActual), SqlId(toCampo.Value._tabla), SqlId(toCampo.Value._campo), _Tiempo, SqlId(toCampo.Value._campo));
            }
            else
            {
                // Other columns (year and period numbers, possibly char) get _Tiempo added
                // arithmetically, e.g. ejercicio 2023 with _Tiempo 1 becomes 2024. Rows whose
                // value casts to an empty string are skipped.
                lcSql = string.Format(@"
                           UPDATE [{0}].dbo.[{1}] 
                           SET [{2}] = [{3}] + {4}
                           WHERE CAST([{5}] AS varchar(max))<>''", SqlId(_BdActual), SqlId(toCampo.Value._tabla), SqlId(toCampo.Value._campo), SqlId(toCampo.Value._campo), _Tiempo, SqlId(toCampo.Value._campo));
            }
            llOk = DB.SQLExec(lcSql);
            // A failed column is logged as an error, but the rest of the tables and columns still
            // run.
            if (!llOk)
                lcTexto = "Se ha producido un error al modificar " + lcTexto + ", error: " + DB.Error_Message + ".";
            else
                lcTexto = "Se ha actualizado correctamente " + lcTexto;
            Functions._SaveLog(_logFile, lcTexto, !llOk);            
            return llOk;
        }
        #endregion Proceso modificacion fechas

        private bool CambiarEjercicio()
        {
            // Only a forward shift creates a new fiscal-year database; a negative shift ends here
            // with success.
            if (_Tiempo <= 0) return true;
            if (!_dicBds.ContainsKey("GESTION")) return false;
            string lcOldBd = _dicBds["GESTION"].Trim();
            string lcNuevoBd = ObtenerNuevoEjer(lcOldBd);
            if (string.IsNullOrWhiteSpace(lcNuevoBd)) return false;
            // The backup is taken after Modificar, so the restored copy already carries the
            // shifted dates.
            if (!CrearBackup(lcOldBd, _RutaBackup)) return false;
            if (!DB._DbRestore(lcOldBd, lcNuevoBd, _RutaBackup, "Sage50", "")) return false;
            // Repoints every company row whose ruta is the old database to the new one. A failure
            // here is logged, but the method still returns true.
            if (!DB.SQLExec(@"
                           UPDATE [" + SqlId(DB.DbComunes) + @"].dbo.[ejercici] 
                           SET ruta = " + DB.SQLString(lcNuevoBd) + @",
                               rutaser = " + DB.SQLString(lcNuevoBd) + @",
                               conexion = " + DB.SQLString(lcNuevoBd) + @"
                           WHERE ruta = " + DB.SQLString(lcOldBd)))
            {
                Functions._SaveLog(Params._LogFile, "Se ha producido un error al modificar la tabla 'ejercici' " + DB.Error_Message, true);
            }
            return true;
        }
        private string ObtenerNuevoEjer(string lcEjer)
        {
            // Expects a six-character name of four digits plus a two-character suffix. It always
            // adds one year, whatever _Tiempo is. Example: "201901" gives "202001"; a name of
            // another length, or one whose first four characters are not numeric, gives "".
            if (lcEjer.Length != 6) return "";
            string lcCalc = lcEjer.Substring(0, 4);
            int ln = 0;
            if (int.TryParse(lcCalc, out ln))
            {
                ln++;
                lcCalc = ln.ToString().Trim() + lcEjer.Substring(4, 2);
            }
            else
                lcCalc = string.Empty;
            return lcCalc;
        }
        private bool CrearBackup(string tcNombreBd, string tcCarpetaBackup)
        {
            Functions._SaveLog(_logFile, "Crear copia de seguridad de " + tcNombreBd);
            tcNombreBd = tcNombreBd.Trim();
            if (string.IsNullOrWhiteSpace(tcNombreBd))
            {
                PresentarMensaje("El nombre de la base de datos no es correcto.", true);
                return false;
            }
            // Writes <folder>\<name>.bak. INIT overwrites any earlier backup set in that file.
            // Names are escaped with SqlId inside brackets and SqlLit inside N'...' literals.
            if (!DB.SQLExec("BACKUP DATABASE [" + SqlId(tcNombreBd) + "] TO  DISK = N'" +
                SqlLit(tcCarpetaBackup) + "\\" + SqlLit(tcNombreBd) + ".bak'" +
                " WITH NOFORMAT, INIT, NAME = N'" + SqlLit(tcNombreBd) + "-Completa Base de datos Copia de seguridad', SKIP, NOREWIND, NOUNLOAD, " +
                " STATS = 10 ")
                )
            {
                PresentarMensaje("No se ha podido crear el backup de la base de datos " + tcNombreBd + " " + DB.Error_Message, true);
                return false;
            }
            return true;
        }
        void PresentarMensaje(string tcMsg, bool tlError = false)
        {
            // The message box appears only when a debugger is attached; otherwise the message goes
            // only to the log.
            if (System.Diagnostics.Debugger.IsAttached)
                Functions._MessageBox(tcMsg, "Proceso demo",
                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            Functions._SaveLog(_logFile, tcMsg, tlError);
        }
        /// <summary>
        /// Doubles closing brackets so a name can sit inside [ ]: "a]b" becomes "a]]b"; null
        /// becomes "".
        /// </summary>
        private static string SqlId(string tcNombre)
        {
            return (tcNombre ?? "").Replace("]", "]]");
        }
        /// <summary>
        /// Doubles single quotes for use inside a T-SQL string literal: "O'x" becomes "O''x"; null
        /// becomes "".
        /// </summary>
        private static string SqlLit(string tcTexto)
        {
            return (tcTexto ?? "").Replace("'", "''");
        }
    }
    /// <summary>
    /// Holds one column to rewrite: its table, its column name and its INFORMATION_SCHEMA data
    /// type. ModificarCampo chooses DATEADD or addition from the data type.
    /// </summary>
    public class ListaCampos
    {
        public string _tabla = "";
        public string _campo = "";
        public string _tipocampo = "";
        public ListaCampos(string tcTabla, string tcCampo, string tipoCampo)
        {
            this._tabla = tcTabla;
            this._campo = tcCampo;
            this._tipocampo = tipoCampo;
        }
    }
}

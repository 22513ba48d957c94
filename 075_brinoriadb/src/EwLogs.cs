/*
 * Records timestamped log entries in a database table for a named log, with a file mode whose
 * branches are empty and write nothing. A constructor or an explicit _Initialize call selects the
 * target, and for the table mode Comprobar_Log_Table checks that the table exists and creates it
 * if needed. A _Vista filtered on IDLOG is then opened over it. Callers either call _Write for a
 * one-shot entry, or call _AddReg, fill the returned row and then call _SaveReg. Both paths store
 * in TEMPS the seconds since the previous entry or initialization, tracked in _dtTemps. If the
 * table check fails, the log deactivates itself and writes become no-ops.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace brinoria.db
{
    public class EwLogs
    {

        private string _cLogName = "";                              // Name of the debugging log
        private EwLogs._SaveIntoEnum _eSaveInto = EwLogs._SaveIntoEnum.Table;    // Write debug into log file, table, etc...
        private string _cFileName = "";                             // Name of the log file
        private string _cDataBase = "";                             // Name of data base where the table log is.
        private string _cTable = "";                                // Name of the table where log is stored
        private bool _bOverwrite = false;                           // Overwrite the log or not in same session
        private bool _bActive = true;                               // Activate log

        /// <summary>
        /// View over the log table, filtered to this log's IDLOG; it is only created by _Initialize
        /// in table mode, so _AddReg, _SaveReg, _GetReg and _Write need _Initialize to have run
        /// first.
        /// </summary>
        private _Vista V_Log = null;
        /// <summary>
        /// Field initializers run before any constructor body, so terminal and user are read once
        /// per instance, when it is created.
        /// </summary>
        private string _cTerminal = DB._GetVariable("wc_terminal").ToString();
        private string _cUsuario = DB._GetVariable("wc_usuario").ToString();
        /// <summary>
        /// Baseline for the TEMPS column; it is reset by _Initialize and after every table write,
        /// so TEMPS is the interval between consecutive entries.
        /// </summary>
        private DateTime _dtTemps;
        /// <summary>
        /// Filled by Comprobar_Log_Table and used only as the default value of the APLICA column
        /// when the table is created.
        /// </summary>
        private int _nAplica;

        public string _LogName
        {
            get
            {
                return _cLogName;
            }
            set
            {
                _cLogName = value;
            }
        }
        public EwLogs._SaveIntoEnum _SaveInto
        {
            get
            {
                return _eSaveInto;
            }
            set
            {
                _eSaveInto = value;
            }
        }
        public string _FileName
        {
            get
            {
                return _cFileName;
            }
            set
            {
                _cFileName = value;
            }
        }
        public string _DataBase
        {
            get
            {
                return _cDataBase;
            }
            set
            {
                _cDataBase = value;
            }
        }
        public string _Table
        {
            get
            {
                return _cTable;
            }
            set
            {
                _cTable = value;
            }
        }
        public bool _Overwrite
        {
            get
            {
                return _bOverwrite;
            }
            set
            {
                _bOverwrite = value;
            }
        }
        public bool _Active
        {
            get
            {
                return _bActive;
            }
            set
            {
                _bActive = value;
            }
        }

        public string _Terminal
        {
            get { return _cTerminal; }
            set { _cTerminal = value; }
        }

        public string _Usuario
        {
            get { return _cUsuario; }
            set { _cUsuario = value; }
        }

        public enum _SaveIntoEnum                                      // Save debug into:
        {
            File,                                                       // File on hard disk
            Table                                                       // Sql table
        }

        public enum _MessageTypeEnum
        {
            Information,
            Warning,
            Error
        }

        /// <summary>
        /// Leaves the target unset apart from the Table default and does not call _Initialize: set
        /// the properties and call _Initialize before writing.
        /// </summary>
        public EwLogs()
        {

        }

        public EwLogs(string tcLogName, string tcDataBase, string tcTable)
        {
            _LogName = tcLogName;
            _DataBase = tcDataBase;
            _Table = tcTable;
            _SaveInto = EwLogs._SaveIntoEnum.Table;
            _Initialize();
        }

        public EwLogs(string tcLogName, string tcFileName)
        {
            _LogName = tcLogName;
            _FileName = tcFileName;
            _SaveInto = EwLogs._SaveIntoEnum.File;
            _Initialize();
        }


		// Retorna segons la activació del log en B.D
        public bool _Initialize()
        {
            bool l_Res = true;

            switch (_SaveInto)
            {
                case EwLogs._SaveIntoEnum.File:
                    break;
                case EwLogs._SaveIntoEnum.Table:
                    l_Res = Comprobar_Log_Table();

                    if (l_Res)
                    {
                        // The dictionary passes IDLOG = _LogName to the view, so the view works on
                        // this log's rows rather than the whole table.
                        V_Log = new _Vista(_DataBase, _Table, new Dictionary<string, object>() { { "IDLOG", _LogName } }, true, false);
                        // This becomes the standing default; _SaveReg overrides it only for the
                        // duration of one update and then restores it.
                        V_Log._ClearAfterUpdate = true;
                    }
                    else
                    {
                        _Active = false;
                    }

                    break;
                default:
                    break;
            }

            _dtTemps = DateTime.Now;

            return l_Res;
        }


        /// <summary>
        /// Appends a row with every column at a neutral value and returns it so the caller can fill
        /// fields before _SaveReg. TEMPS starts at 0 because _SaveReg fills it in. Unlike _Write,
        /// this does not check _Active.
        /// </summary>
        public DataRow _AddReg()
        {
            V_Log._AppendBlank();

            V_Log._Replace("IDLOG", _LogName);
            V_Log._Replace("TERMINAL", _cTerminal);
            V_Log._Replace("USUARI", _cUsuario);
            V_Log._Replace("TEMPSHORA", DateTime.Now);
            V_Log._Replace("OPERACIO", "");
            V_Log._Replace("TEXTE", "");
            V_Log._Replace("OBSERVA", "");
            V_Log._Replace("TIPO", Enum.GetName(typeof(_MessageTypeEnum), _MessageTypeEnum.Information));
            V_Log._Replace("BDTABLA", "");
            V_Log._Replace("TEMPS", 0.0);
            V_Log._Replace("APLICA", 2);

            return V_Log._CurrentRow;           
        }


        /// <summary>
        /// Saves the row prepared by _AddReg. Worked example: _Initialize at 10:00:00.00 and
        /// _SaveReg at 10:00:02.50 store TEMPS 2.5, and the next entry measures from 10:00:02.50.
        /// </summary>
        public bool _SaveReg(bool tbClearAfterUpdate = true)
        {
            bool l_Res = true;

            // Si log desactivat no escrivim 
            if (!_Active)
                return l_Res;


            TimeSpan l_nTime = DateTime.Now - _dtTemps;
            bool l_bClearAfterUpdate;

            switch (_SaveInto)
            {
                case EwLogs._SaveIntoEnum.File:
                    break;
                case EwLogs._SaveIntoEnum.Table:
                    V_Log._Replace("TEMPS", l_nTime.TotalSeconds);

                    // Saves the view's own setting so that the per-call tbClearAfterUpdate does
                    // not leak into later writes.
                    l_bClearAfterUpdate = V_Log._ClearAfterUpdate;
                    V_Log._ClearAfterUpdate = tbClearAfterUpdate;
                    l_Res = V_Log._TableUpdate();
                    V_Log._ClearAfterUpdate = l_bClearAfterUpdate;

                    _dtTemps = DateTime.Now;
                    break;
                default:
                    break;
            }

            return l_Res;
        }

        /// <summary>
        /// Returns the view's current row, or null when there is none.
        /// </summary>
        public DataRow _GetReg()
        {
            DataRow l_oReg = null;

            if (V_Log._CurrentRow != null)
                return V_Log._CurrentRow;

            return l_oReg;
        }


        // Retorna segons la activació del log en B.D
        public bool _Write(string tcText, string tcAction, EwLogs._MessageTypeEnum teMessageType = _MessageTypeEnum.Information, string tcObserva = "")
        {
            bool l_Res = true;

            // Si log desactivat no escrivim 
            if (!_Active)
                return l_Res;


            TimeSpan l_nTime = DateTime.Now - _dtTemps;

            switch (_SaveInto)
            {
                case EwLogs._SaveIntoEnum.File:
                    break;
                case EwLogs._SaveIntoEnum.Table:
                   
                    V_Log._AppendBlank();

                    V_Log._Replace("IDLOG", _LogName);
                    V_Log._Replace("TERMINAL", _cTerminal);
                    V_Log._Replace("USUARI", _cUsuario);
                    V_Log._Replace("TEMPSHORA", DateTime.Now);
                    V_Log._Replace("OPERACIO", tcAction);
                    V_Log._Replace("TEXTE", tcText);
                    V_Log._Replace("OBSERVA", tcObserva);
                    V_Log._Replace("TIPO", Enum.GetName(typeof(_MessageTypeEnum), teMessageType));
                    V_Log._Replace("BDTABLA", "");
                    // Seconds since the previous entry or since _Initialize; the column is
                    // numeric(15, 2), so the value is stored to two decimals.
                    V_Log._Replace("TEMPS", l_nTime.TotalSeconds);
                    V_Log._Replace("APLICA", 2);

                    l_Res = V_Log._TableUpdate();
                    _dtTemps = DateTime.Now;
                    break;
                default:
                    break;
            }


            return l_Res;
        }

        /// <summary>
        /// Switches to the common connection, makes sure the log table exists in the named database
        /// and creates it if missing; the previous connection is restored before every return.
        /// </summary>
        private bool Comprobar_Log_Table()
        {
            bool l_Res= false;

			// Read before the connection switch below, so this lookup runs on whichever connection
			// is current on entry.
			_nAplica = Convert.ToInt32(DB.SQLValor("ewaplica", "upper(comunes)", DB.DbComunes.Trim().ToUpper(), "codigo", "ZALLAVIASYS"));
			string lcAliasActual = DB.CurrentAlias;

			// Canvi de connexio preceptiu
			DB.SQLChangeConnection("zallavia", false);

			string lAliasBD ="";
			// The key is the trimmed _DataBase. If it is not registered, the caller gets false and
			// _Initialize deactivates the log.
			if (!DB._oAliasDB.TryGetValue(_DataBase.Trim(), out lAliasBD))
			{
				DB.SQLChangeConnection(lcAliasActual, false);
				return false;			// No s'ha trobat la BBDD a la llista de BBDDs connectades -> Exit
			}

			string lcDB = "";
			// Drops the first character and the last six of the alias, so the alias needs at least
			// 7 characters or Substring throws. Example: an alias of 12 characters yields the 5
			// characters starting at index 1.
			lcDB = lAliasBD.Substring(1, lAliasBD.Length - 7);
			
			string lcTable= _Table.Trim();
            bool lExisteTabla = DB.SQLExisteTabla(lcTable, lcDB);
            if (lExisteTabla) 
            {
                DB.SQLChangeConnection(lcAliasActual, false);
                return true;			// Ja existeix la table de LOG a la BBDD -> exit
            }


			// Doubling any "]" keeps the table name inside one bracketed identifier: a name Log]X
			// becomes [Log]]X]. The result of SQLExec is returned, so a failed CREATE leaves the
			// log inactive.
			l_Res= DB.SQLExec(" CREATE TABLE " + lAliasBD + "[" + lcTable.Replace("]", "]]") + "] (" +
											  "  [IDLOG]       [char](20)          NOT NULL    DEFAULT ''," +
											  "  [TERMINAL]    [char](20)          NOT NULL    DEFAULT ''," +
											  "  [USUARI]      [char](15)          NOT NULL    DEFAULT ''," +
											  "  [TEMPSHORA]   [datetime]          NULL        DEFAULT getdate()," +
											  "  [OPERACIO]    [char](100)         NOT NULL    DEFAULT ''," +
											  "  [TEXTE]       [char](200)         NOT NULL    DEFAULT ''," +
											  "  [OBSERVA]     [text]              NOT NULL    DEFAULT ''," +
											  "  [TIPO]        [char](20)          NOT NULL    DEFAULT ''," +
											  "  [BDTABLA]     [char](30)          NOT NULL    DEFAULT ''," +
											  "  [TEMPS]       [numeric](15, 2)    NOT NULL    DEFAULT 0.00," +
											  "  [APLICA]      [numeric](15, 2)    NOT NULL    DEFAULT " + _nAplica.ToString() + "," +
											  "  [VISTA]       [bit]               NOT NULL    DEFAULT 1" +
											  " ) " +
											   " ON [zallaviad] TEXTIMAGE_ON [zallaviad] ");
			DB.SQLChangeConnection(lcAliasActual, false);


			return l_Res;
        }


    }
}

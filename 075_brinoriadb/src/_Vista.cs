/*
 * Keeps one database table, or a filtered part of it, in memory as a DataTable with a current-row
 * cursor, and writes local edits back as generated SQL. The constructor resolves a database alias
 * through DB._oAliasDB. _Requery reads column metadata and primary key from INFORMATION_SCHEMA
 * once, builds a Select from _Fields plus a custom where or the _Filter dictionary, loads it
 * through DB.SQLExec and keeps a copy in _dtConsulta. Navigation methods move _dtRow, edit methods
 * change rows in place, and _TableUpdate turns each row's RowState into an Insert, Update or
 * Delete. _TableRevert returns to the copy, and errors are reported through _Error_Message rather
 * than thrown.
 */
#pragma warning disable 
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;

namespace brinoria.db
{
	public class _Vista : IDisposable
	{
		public DataTable _DataTable;
		public DataTable _Schema;

		#region Metodos generales
		/// <summary>
		/// Counts every row, including rows marked Deleted that have not been saved yet.
		/// </summary>
		public int _Reccount
		{
			get
			{
				if (_DataTable != null)
				{
					return (_DataTable.Rows.Count);
				}
				else
				{
					return 0;
				}
			}
		}

		/// <summary>
		/// Position of the cursor in Rows, or -1 when no row is current.
		/// </summary>
		public int _Recno
		{
			get
			{
				if (_dtRow != null)
				{
					return _DataTable.Rows.IndexOf(_dtRow);
				}
				else
				{
					return -1;
				}
			}
		}

		public DataRow _CurrentRow
		{
			get {return _dtRow;}
		}

		public string _Error_Message
		{
			get
			{
				return _cError_Message;
			}
			// Setting a blank message only clears the current one; every non-blank message is also
			// kept in _Errors, which this class never clears.
			set
			{
				_cError_Message = value;
				if (!string.IsNullOrWhiteSpace(_cError_Message))
				{
					_Errors.Add(_cError_Message);
				}
			}
		}

		public bool _ClearAfterUpdate
		{
			get
			{
				return _bClearAfterUpdate;
			}
			set
			{
				_bClearAfterUpdate = value;
			}
		}

		public string _DataBaseVista
		{
			get {return _DataBase;}
		}
		#endregion

		/// <summary>
		/// Column name to value pairs that _Requery turns into an And-joined Where; they are also
		/// the source of key columns when the table has no primary key.
		/// </summary>
		public Dictionary<string, Object> _Filter = new Dictionary<string, object>();
		public string _Fields = "*";
		/// <summary>
		/// When non-blank and accepted by DB._Contiene_Palabras_Reservadas, this replaces _Filter
		/// entirely; it may start with Where or not.
		/// </summary>
		public string _WherePersonalizado = "";

		#region Variables privadas
		private string _cError_Message = "";

		public List<string> _Errors = new List<string>();

		/// <summary>
		/// _DataBase is the resolved alias, used as a prefix written directly in front of table and
		/// catalog names.
		/// </summary>
		private string
			_Table = "", _DataBase = "";
		private DataRow _dtRow;
		/// <summary>
		/// Key column names, filled on the first _Requery only and reused afterwards; they set the
		/// DataTable primary key, _Seek and the Where of generated Update and Delete statements.
		/// </summary>
		private List<string> _lstClaves = new List<string>();
		private bool _bClearAfterUpdate;
		/// <summary>
		/// Snapshot of the last load, used by _TableRevert and by _SqlUpdate to find the row as it
		/// was read.
		/// </summary>
		private DataTable _dtConsulta;
		/// <summary>
		/// _oRowsLocate and _nRowLocate hold the matches of the last _Locate and the position
		/// _Continue has reached in them.
		/// </summary>
		private DataRow[] _oRowsLocate;
		private int _nRowLocate;
		private bool _bSoloLectura;
		#endregion
		
		#region CONSULTAS
		public _Vista(string tcDataBase, string tcTabla, Dictionary<string, object> tdicFiltro = null, bool tbNoDataOnLoad = false , bool tbSoloLectura=false)
		{
			// The alias is tried upper-cased, then lower-cased; if neither gives a value the
			// object stays unloaded, and _Requery and _TableUpdate later refuse to run.
			DB._oAliasDB.TryGetValue(tcDataBase.ToUpper(), out _DataBase);
			if (string.IsNullOrWhiteSpace(_DataBase))
			{
				DB._oAliasDB.TryGetValue(tcDataBase.ToLower(), out _DataBase);
				if (string.IsNullOrWhiteSpace(_DataBase))
				{
					_Error_Message = "La base de datos indicada no existe.";
					return;
				}
			}
			_Table = tcTabla;
			_bSoloLectura = tbSoloLectura;
			
			// With data on load, the filter is set first and rows are read. With tbNoDataOnLoad,
			// the query runs while _Filter is still the empty default, which ends in Where 1=0.
			// Only the structure and schema are loaded, the given filter is kept for a later
			// _Requery(), and without a primary key no filter keys become key columns.
			if (!tbNoDataOnLoad)
			{
				if (tdicFiltro != null)
				{
					_Filter = tdicFiltro;
				}
				_Requery();
			}
			else
			{
				_Requery();
				if (tdicFiltro != null)
				{
					_Filter = tdicFiltro;
				}
			}
			
			
		}

		/// <summary>
		/// Wraps an existing table with no alias, table name or schema, so _Requery and
		/// _TableUpdate report the object as uninitialised and _AppendBlank adds rows without
		/// schema defaults.
		/// </summary>
		public _Vista(DataTable datosVista)
		{
			_DataTable = datosVista;
		}

		// Constructor para poder crear instancias sin argumentos
		public _Vista() { }

		/// <summary>
		/// Replaces the filter rather than merging; passing null makes the next query end in Where
		/// 1=0 unless a custom where is set.
		/// </summary>
		public bool _Requery(Dictionary<string, Object> tdicFiltro)
		{
			_Filter = tdicFiltro;
			return _Requery();
		}

		/// <summary>
		/// Devuelve el tipo de dato de un campo en SQL Server ("bit", "varchar", "int", etc...)
		/// </summary>
		/// <param name="tcNombreCampo">Nombre del campo a analizar</param>
		/// <returns></returns>
		public string _GetFieldType(string tcNombreCampo)
		{
			if (_Schema != null && _Schema.Rows.Count > 0)
			{
				// The column name is upper-cased before it is matched against the schema's
				// COLUMN_NAME; the result is empty when there is no schema or no such column.
				var row = _Schema.Select(("[COLUMN_NAME] = '" + tcNombreCampo.ToUpper() + "'"));
				if (row.Length > 0)
				{
					return Convert.ToString(row[0]["data_type"]);
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// Realiza la consulta, y en la generación de la consulta,
		/// añade la clausula Where, en caso de existir un filtro.
		/// </summary>
		/// <returns></returns>
		public bool _Requery()
		{
			var lrBool = true;
			string lcSql = "";
			_Error_Message = "";
			if (string.IsNullOrWhiteSpace(_DataBase) || string.IsNullOrWhiteSpace(_Table))
			{
				_Error_Message = "Todavía no se ha incializado el objeto.";
				return false;
			}
			// Schema and keys are read only on the first call; later requeries reuse them even if
			// the filter has changed.
			if (_Schema == null)
			{
				_Schema = new DataTable();
				string lcDBCatalogColumns = "";
				string lcDBCatalogTableConstraints = "";
				string lcDBCatalogConstraintColumnUsage = "";
				lcDBCatalogColumns = _DataBase + "COLUMNS";
				lcDBCatalogTableConstraints = _DataBase + "TABLE_CONSTRAINTS";
				lcDBCatalogConstraintColumnUsage = _DataBase + "CONSTRAINT_COLUMN_USAGE";

				// Catalog names come from the database prefix with its schema part swapped. For
				// example, a prefix such as DATOS.DBO. gives DATOS.INFORMATION_SCHEMA.COLUMNS.
				// Everything is upper-cased first so the replacement matches whatever the case.
				lcDBCatalogColumns = lcDBCatalogColumns.ToUpper().Replace(".DBO.", ".INFORMATION_SCHEMA.");
				lcDBCatalogTableConstraints = lcDBCatalogTableConstraints.ToUpper().Replace(".DBO.", ".INFORMATION_SCHEMA.");
				lcDBCatalogConstraintColumnUsage = lcDBCatalogConstraintColumnUsage.ToUpper().Replace(".DBO.", ".INFORMATION_SCHEMA.");

				// Esquema de la tabla
				lcSql = "Select *  From " + lcDBCatalogColumns + " Where TABLE_NAME = " + DB.SQLString(_Table);
				DB.SQLExec(lcSql, ref _Schema);

				// Clave principal
				DataTable dt = new DataTable();
				// Joins the constraint and usage catalogs to list the columns of the table's
				// primary key.
				lcSql = "Select Col.Column_Name  From " + lcDBCatalogTableConstraints + " Tab, " + lcDBCatalogConstraintColumnUsage + " Col  Where Col.Constraint_Name = Tab.Constraint_Name  And Col.Table_Name = Tab.Table_Name  And Tab.Constraint_Type = 'PRIMARY KEY'  And Col.Table_Name = " + DB.SQLString(_Table);
				if (DB.SQLExec(lcSql, ref dt) && dt.Rows.Count > 0)
				{
					foreach (DataRow row in dt.Rows)
					{
						_lstClaves.Add(row["Column_Name"].ToString().Trim());
					}
				}
				else
				{
					// Si no hay clave primaria se busca la cáve en el array de filtrado
					foreach (KeyValuePair<string, Object> pair in _Filter)
					{
						_lstClaves.Add(pair.Key);
					}
				}
			}

			// Construcción de la consulta
			string lcSelect = "";
			lcSql = "Select  " + _Fields + " From " + _DataBase + _Table;
			// A custom where takes precedence over _Filter; if DB._Contiene_Palabras_Reservadas
			// flags it, it is ignored and the filter is used instead.
			if (!string.IsNullOrWhiteSpace(_WherePersonalizado) && !DB._Contiene_Palabras_Reservadas(_WherePersonalizado))
			{
				if (_WherePersonalizado.ToUpper().TrimStart().StartsWith("WHERE"))
				{
					lcSql += _WherePersonalizado;
				}
				else
				{
					lcSql += " Where " + _WherePersonalizado;
				}
			}
			else if (_Filter != null && _Filter.Count > 0)
			{
				lcSelect = "";
				string lcAnd = "";
				string lcLogic = "";
				string lcRelational = "";

				foreach (KeyValuePair<string, Object> lcFiltro in _Filter)
				{
					lcLogic = lcFiltro.Value.ToString();
					// Si el filtro se pasa con este formato: "|>|2016-01-18"
					if (lcLogic.Trim().IndexOf("|") == 0 && lcLogic.Trim().IndexOf('|', lcLogic.IndexOf('|') + 1) - 1 > 0)
					{
						// The pipe format names the operator. For |>|2016-01-18 the second pipe is
						// at index 2, the operator is the text between the pipes, >, and the value
						// kept is 2016-01-18, giving the key, then >, then the quoted value. A
						// blank operator between the pipes falls back to =.
						lcSelect += lcAnd + lcFiltro.Key;
						lcLogic = lcLogic.Trim();
						lcRelational = lcLogic.Substring(1, lcLogic.IndexOf('|', lcLogic.IndexOf('|') + 1) - 1);
						if (!string.IsNullOrWhiteSpace(lcRelational))
						{
							lcSelect += " " + lcRelational + " ";
						}
						else
						{
							lcSelect += " = ";
						}
						lcLogic = lcLogic.Substring(lcLogic.IndexOf('|', lcLogic.IndexOf('|') + 1) + 1);
					}
					else if (lcLogic.Trim().IndexOf("%") >= 0)
					{
						// Any % in the value makes a case-insensitive pattern match, because both
						// the column and the value are upper-cased.
						lcSelect += lcAnd + " Upper(" + lcFiltro.Key + ")";
						lcSelect += " like ";
						lcLogic = lcLogic.ToUpper();
					}
					else
					{
						var columnType = _GetFieldType(lcFiltro.Key);
						string _field = string.Empty;
						// A date without a time part, meaning no colon, is compared against
						// smalldatetime columns cast to Date, so 2016-01-18 matches any time on
						// that day.
						if (columnType == "smalldatetime" && !Convert.ToString(lcFiltro.Value).Contains(":"))
						{
							_field = "CAST(" + lcFiltro.Key + " as Date)";
						}
						else
						{
							_field = lcFiltro.Key;
						}
						lcSelect += lcAnd + _field;
						lcSelect += " = ";
					}
					// Values always pass through DB.SQLString; keys are written exactly as given.
					lcSelect += DB.SQLString(lcLogic);
					lcAnd = " And ";
				}

				if (!string.IsNullOrWhiteSpace(lcSelect))
				{
					lcSql += " Where " + lcSelect;
				}
			}
			else
			{
				// With neither a custom where nor a filter no rows are read, but the result still
				// carries the table's columns.
				lcSql += " Where 1=0";
			}
			// Realización de la consulta
			_DataTable = new DataTable();
			_dtConsulta = new DataTable();
			if (DB.SQLExec(lcSql, ref _DataTable) && _DataTable != null)
			{
				// Marking the key columns makes Rows.Find work for _Seek and for _SqlUpdate's
				// lookup in the copy.
				if (_lstClaves.Count > 0)
				{
					DataColumn[] dcClaves = new DataColumn[_lstClaves.Count];
					for (int lni = 0; lni < _lstClaves.Count; lni++)
					{
						dcClaves[lni] = _DataTable.Columns[_lstClaves[lni]];
					}
					_DataTable.PrimaryKey = dcClaves;
				}
				if (_Reccount > 0)
				{
					_dtRow = _DataTable.Rows[0];
				}
				else
				{
					_dtRow = null;
				}
			}
			else
			{
				// On failure the view is left empty with no current row, and the DB error is
				// copied over.
				_Error_Message = DB.Error_Message;
				_DataTable = new DataTable();
				_dtRow = null;
				lrBool = false;
			}
			// Accepting marks every loaded row Unchanged, so _TableUpdate only sends later edits,
			// and the copy taken after it is the baseline that _TableRevert restores.
			_DataTable.AcceptChanges();
			_dtConsulta = _DataTable.Copy();
			return lrBool;
		}

		public void _Clear()
		{
			// Empties the rows of both the view and the snapshot but keeps columns, keys and
			// schema.
			if (_dtConsulta != null)
			{
				_dtConsulta.Rows.Clear();
			}
			if (_DataTable != null)
			{
				_DataTable.Rows.Clear();
			}
			_dtRow = null;
		}

		public bool _Locate(Dictionary<string, Object> tdicSelect)
		{
			bool lrBool = false;
			string lcSql = "", lcAnd = "";
			foreach (var pair in tdicSelect)
			{
				// Builds a DataTable.Select expression, not SQL sent to the server, so only rows
				// already loaded are searched.
				lcSql += lcAnd + pair.Key + " = " + DB.SQLString(pair.Value);
				lcAnd = " And ";
			}

			_oRowsLocate = _DataTable.Select(lcSql);
			if (_oRowsLocate.Count() > 0)
			{
				_dtRow = _oRowsLocate[0];
				_nRowLocate = 0;
				lrBool = true;
			}
			return lrBool;
		}

		public bool _Continue()
		{
			bool lrBool = false;
			// Moves to the next match of the last _Locate; at the last match it returns false and
			// leaves the cursor where it is.
			if (_nRowLocate < _oRowsLocate.Count() - 1)
			{
				_dtRow = _oRowsLocate[++_nRowLocate];
				lrBool = true;
			}
			return lrBool;
		}

		/// <summary>
		/// An empty dictionary returns false without moving the cursor; otherwise this works like
		/// _Locate but does not store the matches.
		/// </summary>
		public bool _Find(Dictionary<string, object> tdicFilers)
		{
			bool lrReturn = false;
			if (tdicFilers.Count > 0)
			{
				string lcWhere = "", lcAnd = "";
				foreach (var pair in tdicFilers)
				{
					lcWhere += lcAnd + pair.Key + " = " + DB.SQLString(pair.Value);
					lcAnd = " And ";
				}
				lrReturn = _Find(lcWhere);
			}
			return lrReturn;
		}

		public bool _Find(string tcFilter)
		{
			bool lrReturn = false;
			var rows = _DataTable.Select(tcFilter);
			if (rows.Count() > 0)
			{
				_dtRow = rows[0];
				_nRowLocate = 0;
				lrReturn = true;
			}
			return lrReturn;
		}

		public bool _Seek(Object[] toPrimaryKey)
		{
			bool lrReturn = false;
			// Values must follow the order of the key columns set by _Requery, since Find relies
			// on that primary key.
			DataRow lrDataRow = _DataTable.Rows.Find(toPrimaryKey);
			if (lrDataRow != null)
			{
				_dtRow = lrDataRow;
				_nRowLocate = 0;
				lrReturn = true;
			}
			return lrReturn;
		}

		public DataRow _GoTop()
		{
			if (_DataTable.Rows.Count > 0)
			{
				_dtRow = _DataTable.Rows[0];
				return _dtRow;
			}
			else
			{
				return null;
			}
		}

		public DataRow _GoBottom()
		{
			if (_DataTable.Rows.Count > 0)
			{
				_dtRow = _DataTable.Rows[_DataTable.Rows.Count - 1];
				return _dtRow;
			}
			else
			{
				return null;
			}
		}

		public DataRow _GoRecno(int lnRecno)
		{
			if (lnRecno >= 0 && _DataTable.Rows.Count > lnRecno)
			{
				_dtRow = _DataTable.Rows[lnRecno];
				return _dtRow;
			}
			else
			{
				return null;
			}
		}

		public DataRow _Skip(int tnNumRegs)
		{
			if (_DataTable.Rows.Count > 0)
			{
				// With no current row IndexOf gives -1, so _Skip(1) lands on the first row.
				// Results are clamped: with 5 rows at index 3, _Skip(4) gives 7 and stops at 4,
				// and _Skip(-9) stops at 0.
				int lnIndice = _DataTable.Rows.IndexOf(_dtRow);
				lnIndice = lnIndice + tnNumRegs;
				//Si ha ido hacia atras mas allá del principio, se queda en el primero
				if (lnIndice < 0)
				{
					lnIndice = 0;
				}

				//Si ha avanzado mas allá del final, se queda en el último
				if (lnIndice > _DataTable.Rows.Count - 1)
				{
					lnIndice = _DataTable.Rows.Count - 1;
				}

				_dtRow = _DataTable.Rows[lnIndice];
				return _dtRow;
			}
			else
			{
				return null;
			}
		}

		public void _Scan(System.Object classInstance, string method)
		{
			if (_DataTable.Rows.Count > 0)
			{
				int i = 0;
				// Calls a public parameterless method of classInstance by name once per row,
				// setting _dtRow to that row first so the method can read it. A true result stops
				// the scan with the cursor on that row; a missing method does nothing.
				System.Reflection.MethodInfo lfunction = classInstance.GetType().GetMethod(method);
				if (lfunction == null)
				{
					return;
				}
				do
				{
					_dtRow = _DataTable.Rows[i];
					if (Convert.ToBoolean(lfunction.Invoke(classInstance, null)))
					{
						return;
					}
					i++;
				} while (i < _DataTable.Rows.Count);
			}
		}

		#endregion

		#region GRABACIONES

		public bool _AddColumn(string tcColumnName, Type typeColumType)
		{
			_Error_Message = "";
			if (_bSoloLectura)
			{
				_Error_Message = "La _Vista es de solo lectura.";
				return false;
			}

			bool lbAny = true;
			if (_DataTable == null)
			{
				_DataTable = new DataTable();
			}

			// Se evitan los nombres de columna nulos o en blanco
			if (string.IsNullOrWhiteSpace(tcColumnName))
			{
				return false;
			}

			try
			{
				DataColumn lcVirtualColumn = _DataTable.Columns.Add(tcColumnName, typeColumType);
				// The Virtual mark keeps the column out of generated Insert and Update statements;
				// a duplicate name fails in Columns.Add and is reported through _Error_Message.
				lcVirtualColumn.ExtendedProperties.Add("Virtual", true);
			}
			catch (Exception error)
			{
				_Error_Message = error.Message;
				lbAny = false;
			}

			return lbAny;
		}

		public bool _AppendFrom(_Vista sourceVista)
		{
			return _AppendFrom(sourceVista._DataTable);
		}

		public bool _AppendFrom(DataTable sourceDataTable)
		{
			bool lbAny = true;
			// Columns match only on identical name and DataType. A new row is appended at the
			// first matching column of each source row, so source rows with no matching column add
			// nothing. The method always returns true, whatever _AppendBlank or _Replace report.
			foreach (DataRow row in sourceDataTable.Rows)
			{
				bool lbInsertNewRow = false;
				foreach (DataColumn column in sourceDataTable.Columns)
				{
					//Primero comprobamos si existe el campo, en la Table de destino
					if (_DataTable.Columns.Contains(column.ColumnName) &&	//Si Existe la columna
						_DataTable.Columns[column.ColumnName].DataType == column.DataType)	//Y si el tipo de datos de la columna es identico
					{
						if (!lbInsertNewRow)
						{
							// Si se va a procesar el primer campo, se inserta una nueva fila en blanco
							lbInsertNewRow = true;
							this._AppendBlank();
						}
						// Se actualiza el campo en base a los datos del registro origen, para el mismo campo
						_Replace(column.ColumnName, row[column.ColumnName]);
					}
				}
			}
			return lbAny;
		}

		public bool _AppendFrom(DataRow sourceRow)
		{
			bool lbAny = true;
			bool lbInsertNewRow = false;
			// Applies the same column matching as the table overload, for a single row.
			foreach (DataColumn column in sourceRow.Table.Columns)
			{
				//Primero comprobamos si existe el campo, en la Table de destino
				if (_DataTable.Columns.Contains(column.ColumnName) &&	//Si Existe la columna
					_DataTable.Columns[column.ColumnName].DataType == column.DataType)	//Y si el tipo de datos de la columna es identico
				{
					if (!lbInsertNewRow)
					{
						// Si se va a procesar el primer campo, se inserta una nueva fila en blanco
						lbInsertNewRow = true;
						this._AppendBlank();
					}
					// Se actualiza el campo en base a los datos del registro origen, para el mismo campo
					_Replace(column.ColumnName, sourceRow[column.ColumnName]);
				}
			}
			return lbAny;
		}

		public DataRow _AppendBlank()
		{
			_Error_Message = "";
			if (_bSoloLectura)
			{
				_Error_Message = "La _Vista es de solo lectura.";
				return null;
			}

			if (_DataTable == null)
			{
				_Error_Message = "Falta inicializar la estructura de la tabla.";
				return null;
			}
			var newRow = _DataTable.NewRow();
			if (_Schema != null)
			{
				foreach (DataRow lrSchema in _Schema.Rows)
				{
					// Enclosing parentheses, up to two pairs, and one pair of quotes are stripped
					// from COLUMN_DEFAULT: ((0)) becomes 0 and ('ABC') becomes ABC.
					Object luValue = lrSchema["COLUMN_DEFAULT"];
					if (luValue != null && luValue != DBNull.Value)
					{
						Object luValorDefaultAsignar = DBNull.Value;
						// Conversión de los tipos
						string lcValorDefault = luValue.ToString().Trim();
						// Se eliminan los paréntesis
						if(lcValorDefault.Substring(0,1)=="(")
						{
							lcValorDefault = lcValorDefault.Substring(1,lcValorDefault.Length-2);
						}
						if(lcValorDefault.Substring(0,1)=="(")
						{
							lcValorDefault = lcValorDefault.Substring(1,lcValorDefault.Length-2);
						}
						// Se elimina las comillas simples al principio y final
						if(lcValorDefault.Substring(0,1)=="'")
						{
							lcValorDefault = lcValorDefault.Substring(1,lcValorDefault.Length-2);
						}

						// The text NULL leaves DBNull. Known types get a typed value;
						// smalldatetime gets today's date in DB._CustomFormatDate and datetime
						// gets the current time, whatever the default expression was. Other string
						// columns get an empty string and the rest DBNull.
						if(lcValorDefault.ToUpper() != "NULL")
						{					
							if ( lrSchema["DATA_TYPE"].ToString().ToLower() == "char" || lrSchema["DATA_TYPE"].ToString().ToLower() == "varchar")
							{
								luValorDefaultAsignar = lcValorDefault;
							}
							else if ( lrSchema["DATA_TYPE"].ToString().ToLower() == "int")
							{
								luValorDefaultAsignar = Convert.ToInt32(lcValorDefault);
							}
							else if ( lrSchema["DATA_TYPE"].ToString().ToLower() == "numeric")
							{
								luValorDefaultAsignar = Convert.ToDecimal(lcValorDefault);
							}
							else if ( lrSchema["DATA_TYPE"].ToString().ToLower() == "bit")
							{
								luValorDefaultAsignar = (lcValorDefault != "0");
							}
							else if ( lrSchema["DATA_TYPE"].ToString().ToLower() == "smalldatetime")
							{
								luValorDefaultAsignar = DateTime.Today.ToString(DB._CustomFormatDate);
							}
							else if ( lrSchema["DATA_TYPE"].ToString().ToLower() == "datetime")
							{
								luValorDefaultAsignar = DateTime.Now.ToString();
							}
							else if (newRow.Table.Columns[lrSchema["COLUMN_NAME"].ToString()].DataType == typeof(string))
							{
								luValorDefaultAsignar = "";
							}
						}
						newRow[lrSchema["COLUMN_NAME"].ToString()] = luValorDefaultAsignar;
					}
				}
			}
			// Adding can fail on a key or other constraint; that returns null with the message set
			// and leaves the cursor unchanged.
			try
			{
				_DataTable.Rows.Add(newRow);
				_dtRow = newRow;
				return _dtRow;
			}
			catch (Exception error)
			{
				_Error_Message = error.Message;
				return null;
			}
		}

		public bool _ReplaceFor(String tcField, Object toValue, String tcCondicion)
		{
			_Error_Message = "";
			if (_bSoloLectura)
			{
				_Error_Message = "La _Vista es de solo lectura.";
				return false;
			}

			bool lbAny = true;
			if (_DataTable.Rows.Count == 0)
			{
				_Error_Message = "No hay ninguna fila cargada.";
				return false;
			}
			// The condition is a DataTable.Select expression over loaded rows; a bad field or
			// value stops the loop, leaving earlier rows already changed.
			DataRow[] lrRows = _DataTable.Select(tcCondicion);
			try
			{
				foreach (DataRow row in lrRows)
				{
					row[tcField] = toValue;
				}
			}
			catch (Exception error)
			{
				_Error_Message = error.Message;
				lbAny = false;
			}

			return lbAny;
		}

		public bool _ReplaceAll(String tcField, Object toValue)
		{
			_Error_Message = "";
			if (_bSoloLectura)
			{
				_Error_Message = "La _Vista es de solo lectura.";
				return false;
			}

			bool lbAny = true;
			if (_DataTable.Rows.Count == 0)
			{
				_Error_Message = "No hay ninguna fila cargada.";
				return false;
			}

			try
			{
				foreach (DataRow row in _DataTable.Rows)
				{
					row[tcField] = toValue;
				}
			}
			catch (Exception error)
			{
				_Error_Message = error.Message;
				lbAny = false;
			}

			return lbAny;
		}

		public bool _Replace(String tcField, Object toValue)
		{
			_Error_Message = "";
			if (_bSoloLectura)
			{
				_Error_Message = "La _Vista es de solo lectura.";
				return false;
			}

			bool lbAny = true;
			if (_dtRow == null)
			{
				_Error_Message = "No hay ninguna fila seleccionada.";
				return false;
			}
			try
			{
				// Edits the current row only; the change is sent at the next _TableUpdate.
				_dtRow[tcField] = toValue;
			}
			catch (Exception error)
			{
				_Error_Message = error.Message;
				lbAny = false;
			}
			return lbAny;
		}

		public bool _Replace(DataRow toRow, String tcField, Object toValue)
		{
			_Error_Message = "";
			if (_bSoloLectura)
			{
				_Error_Message = "La _Vista es de solo lectura.";
				return false;
			}

			bool lbAny = true;
			if (toRow == null)
			{
				_Error_Message = "No hay ninguna fila seleccionada.";
				return false;
			}
			try
			{
				toRow[tcField] = toValue;
			}
			catch (Exception error)
			{
				_Error_Message = error.Message;
				lbAny = false;
			}
			return lbAny;
		}

		public bool _Delete()
		{
			_Error_Message = "";
			if (_bSoloLectura)
			{
				_Error_Message = "La _Vista es de solo lectura.";
				return false;
			}

			bool lbAny = true;
			if (_dtRow != null)
			{
				// Delete removes a row added since the last load outright, while a loaded row
				// stays as Deleted until _TableUpdate sends its Delete.
				_dtRow.Delete();
			}

			//Select first record in table.
			_dtRow = _FirstNotDeleted();

			return lbAny;
		}

		public bool _DeleteAll()
		{
			_Error_Message = "";
			if (_bSoloLectura)
			{
				_Error_Message = "La _Vista es de solo lectura.";
				return false;
			}

			bool lbAny = false;
			// Rows are copied to an array first because deleting added rows removes them from the
			// collection during the loop. The result is true only when no row is left undeleted.
			foreach (DataRow row in _DataTable.Rows.Cast<DataRow>().ToArray())
			{
				if (row.RowState != DataRowState.Deleted)
				{
					row.Delete();
				}
			}

			//Select first record in table.
			if (_CountForNotDeleted() > 0)
			{
				_dtRow = _DataTable.Rows[0];
				_Error_Message = "No se han podido borrar todas las filas.";
			}
			else
			{
				lbAny = true;
				_dtRow = null;
			}

			return lbAny;
		}

		public bool _DeleteFor(String tcCondicion)
		{
			_Error_Message = "";
			if (_bSoloLectura)
			{
				_Error_Message = "La _Vista es de solo lectura.";
				return false;
			}

			bool lbAny = true;
			// Matches come from a Select expression over loaded rows; afterwards the cursor moves
			// to the first row not deleted, or to null.
			DataRow[] lrRows = _DataTable.Select(tcCondicion);
			foreach (DataRow row in lrRows)
			{
				row.Delete();
			}

			if (_CountForNotDeleted() > 0)
			{
				_dtRow = _FirstNotDeleted();
			}
			else
			{
				_dtRow = null;
			}
			return lbAny;
		}

		public int _CountForNotDeleted()
		{
			int lnReturn = 0;
			foreach (DataRow row in _DataTable.Rows)
			{
				if (row.RowState != DataRowState.Deleted)
				{
					lnReturn++;
				}
			}
			return lnReturn;
		}

		/// <summary>
		/// Devuelve el Valor del campo en la fila seleccioanda !!!
		/// </summary>
		/// <param name="tcField"></param>
		/// <returns></returns>
		public Object _Value(string tcField)
		{
			// Returns the raw value, which may be DBNull; with no current row it returns null and
			// sets the message. A one-argument call binds to this overload, because the typed
			// overloads need their default argument filled.
			Object lrValor = null;
			if (_dtRow == null && lrValor != DBNull.Value)
			{
				_Error_Message = "No hay ninguna fila seleccionada.";
				return null;
			}
			lrValor = _dtRow[tcField];
			return lrValor;
		}

		/// <summary>
		/// The typed overloads return their default for null or DBNull and convert otherwise, so a
		/// conversion error is thrown rather than reported.
		/// </summary>
		public string _Value(string tcField, string tcDefaulValue=null)
		{
			string lrValor = tcDefaulValue;
			Object luValue = _Value(tcField);
			if (luValue != null && luValue != DBNull.Value)
			{
				lrValor = luValue.ToString();
			}
			return lrValor;
		}

		public bool _Value(string tcField, bool tbDefaulValue = false)
		{
			bool lrValor = tbDefaulValue;
			Object luValue = _Value(tcField);
			if (luValue != null && luValue != DBNull.Value)
			{
				lrValor = Convert.ToBoolean(luValue);
			}
			return lrValor;
		}

		public int _Value(string tcField, int tnDefaulValue=0)
		{
			int lrValor = tnDefaulValue;
			Object luValue = _Value(tcField);
			if (luValue != null && luValue != DBNull.Value)
			{
				lrValor = Convert.ToInt32(luValue);
			}
			return lrValor;
		}

		public decimal _Value(String tcField, decimal tnDefaulValue = 0)
		{
			decimal lrValor = tnDefaulValue;
			Object luValue = _Value(tcField);
			if (luValue != null && luValue != DBNull.Value)
			{
				lrValor = Convert.ToDecimal(luValue);
			}
			return lrValor;
		}

		public DateTime _Value(String tcField, DateTime tnDefaulValue = default(DateTime))
		{
			DateTime lrValor = tnDefaulValue;
			Object luValue = _Value(tcField);
			if (luValue != null && luValue != DBNull.Value)
			{
				lrValor = Convert.ToDateTime(luValue);
			}
			return lrValor;
		}

		public bool _TableUpdate()
		{
			if (_bSoloLectura)
			{
				_Error_Message = "La _Vista es de solo lectura.";
				return false;
			}
			if (string.IsNullOrWhiteSpace(_DataBase) || string.IsNullOrWhiteSpace(_Table))
			{
				_Error_Message = "Todavía no se ha incializado el objeto.";
				return false;
			}

			bool llUpdateCorrecto = true;

			string sql = "";
			// Rows are iterated over a copy because accepting a Deleted row removes it from the
			// table.
			foreach (DataRow lrRow in _DataTable.Rows.Cast<DataRow>().ToArray())
			{
				switch (lrRow.RowState)
				{
					case DataRowState.Added:
						sql = _SqlInsert(lrRow);
						break;
					case DataRowState.Modified:
						sql = _SqlUpdate(lrRow);
						break;
					case DataRowState.Deleted:
						sql = _SqlDelete(lrRow);
						break;
					case DataRowState.Detached:
						break;
					case DataRowState.Unchanged:
						break;
				}
				// Each row is accepted right after its statement succeeds. On the first failure
				// the method returns false, with earlier rows written and accepted and the rest
				// still pending, so a later call resends only those. An empty statement, such as
				// an Update with nothing changed, runs nothing and is accepted by the final
				// AcceptChanges.
				if (!string.IsNullOrWhiteSpace(sql))
				{
					if (!DB.SQLExec(sql))
					{
						_Error_Message = DB.Error_Message;
						return false;
					}
					sql = string.Empty;
					lrRow.AcceptChanges();
				}
			}
			_DataTable.AcceptChanges();
			if (_ClearAfterUpdate)
			{
				_Clear();
			}
			return llUpdateCorrecto;
		}

		public bool _TableRevert()
		{
			if (_bSoloLectura)
			{
				_Error_Message = "La _Vista es de solo lectura.";
				return false;
			}

			bool lbAny = true;
			try
			{
				// The in-memory rows return to the copy taken at the last _Requery, dropping every
				// edit since then. With no previous query the copy is null and the error is
				// reported.
				_DataTable = _dtConsulta.Copy();
				_dtRow = _DataTable.Rows.Count > 0 ? _DataTable.Rows[0] : null;
			}
			catch (Exception error)
			{
				_Error_Message = error.Message;
				lbAny = false;
			}
			return lbAny;
		}

		#endregion

		public object _GetMax(string lcField)
		{
			try
			{
				// Uses a DataTable aggregate expression to select rows whose value equals the
				// column maximum and returns the first one's value. It returns the boolean false
				// when nothing matches or the expression fails.
				var rows = _DataTable.Select(lcField + " = MAX(" + lcField + ")");
				if (rows.Count() > 0)
				{
					return rows[0][lcField];
				}
			}
			catch (Exception error)
			{
				this._Error_Message = error.Message;
			}
			return false;
		}

		#region Métodos Privados
		private DataRow _FirstNotDeleted()
		{
			return _DataTable.Rows.Cast<DataRow>().FirstOrDefault(r => r.RowState != DataRowState.Deleted);
		}

		private string _SqlInsert(DataRow toRow)
		{
			if (_DataTable == null|| _Schema==null)
			{
				_Error_Message = "Falta inicializar la estructura de la tabla.";
				return "";
			}
			string lcSql = "Insert Into " + _DataBase + _Table;
			string lcCampos = " (", lcValores = " Values (", lcComa = "";
			foreach (DataColumn row in toRow.Table.Columns)
			{
				// Si la columna está dada de alta como campo "virtual", no se tienen
				// en cuenta para crear la instrucción SQL.
				bool lbVirtual = false;
				// Besides virtual columns, a fixed list of column names is never inserted.
				if (row.ExtendedProperties.Contains("Virtual"))
				{
					lbVirtual = Convert.ToBoolean(row.ExtendedProperties["Virtual"]);
				}
				
				//Se debe de excluir tambien el campo guid_id.
				// el campo guid_id lo tiene que asignar el propio sql.

				if (lbVirtual==false && row.ColumnName.ToLower().Trim() != "guid_id" && row.ColumnName.ToLower().Trim() != "created" && row.ColumnName.ToLower().Trim() != "modified" && row.ColumnName.ToLower().Trim() != "vista" && row.ColumnName.ToLower().Trim() != "com_estado" && row.ColumnName.ToLower().Trim() != "com_fecha" && row.ColumnName.ToLower().Trim() != "com_ini")
				{
					lcCampos = lcCampos + lcComa + "[" + row.ColumnName + "]";
					lcValores = lcValores + lcComa + DB.SQLString(toRow[row.ColumnName]);
					lcComa = ", ";
				}
			}
			lcCampos += ") ";
			lcValores += ") ";
			lcSql = lcSql + lcCampos + lcValores;
			return lcSql;
		}

		private string _SqlUpdate(DataRow toRow)
		{
			string lcSql = "";
			string lcCampos = "";
			string lcComa = "";
			string lcUnion = "";
			string lcAnd = "";
			int lni = 0;
			Object[] lcClaves = new Object[_lstClaves.Count];

			// The Where uses each key's Original version, so a row whose key was edited is matched
			// by the key it was read with.
			foreach (string lcClave in _lstClaves)
			{
				lcClaves[lni] = toRow[lcClave, DataRowVersion.Original];
				lni++;
				lcAnd = lcAnd + lcUnion + lcClave + " = " + DB.SQLString(toRow[lcClave, DataRowVersion.Original]);
				lcUnion = " And ";
			}
			// Se obtiene la fila para poder comparar los datos nuevos con los antiguos
			var lrRowOrigen = _dtConsulta.Rows.Find(lcClaves);
			// When the row exists in the snapshot, only columns whose Original and current values
			// differ are set; otherwise every eligible column is. The snapshot row only decides
			// this, while the comparison itself uses the row's own versions. With nothing to set,
			// the result is empty.
			foreach (DataColumn row in toRow.Table.Columns)
			{
				// Si la columna está dada de alta como campo "virtual", no se tienen
				// en cuenta para crear la instrucción SQL.
				bool lbVirtual = false;
				if (row.ExtendedProperties.Contains("Virtual"))
				{
					lbVirtual = Convert.ToBoolean(row.ExtendedProperties["Virtual"]);
				}

				if (lbVirtual==false && row.ColumnName.ToLower().Trim() != "guid_id" && row.ColumnName.ToLower().Trim() != "created" && row.ColumnName.ToLower().Trim() != "modified" && row.ColumnName.ToLower().Trim() != "vista" && row.ColumnName.ToLower().Trim() != "com_estado" && row.ColumnName.ToLower().Trim() != "com_fecha" && row.ColumnName.ToLower().Trim() != "com_ini")
				{
					bool llAdd = true;
					if (lrRowOrigen != null)
					{
						llAdd = !object.Equals(toRow[row.ColumnName, DataRowVersion.Original], toRow[row.ColumnName]);
					}
					if (llAdd)
					{
						lcCampos = lcCampos + lcComa + row.ColumnName + " = " + DB.SQLString(toRow[row.ColumnName]);
						lcComa = ", ";
					}
				}
			}
			if (!string.IsNullOrWhiteSpace(lcCampos))
			{
				lcSql = "Update " + _DataBase + _Table + " Set " + lcCampos;
				if (!string.IsNullOrWhiteSpace(lcAnd))
				{
					lcSql += " Where " + lcAnd;
				}
			}
			return lcSql;
		}

		private string _SqlDelete(DataRow toRow)
		{
			string lcSql = "";
			string lcCampos = "";
			string lcComa = "";
			lcSql = "Delete  From " + _DataBase + _Table;
			// Reading a Deleted row's current values throws, so its changes are rejected to make
			// the original key values readable, and Delete is repeated afterwards so _TableUpdate
			// still treats the row as deleted.
			toRow.RejectChanges();				//Con esto si un Registro esta Tachado pero sin Guardar se cancelan los cambios
			foreach (string lcClave in _lstClaves)
			{
				lcCampos = lcCampos + lcComa + lcClave + " = " + DB.SQLString(toRow[lcClave]);
				lcComa = " And ";
			}
			if (!string.IsNullOrWhiteSpace(lcCampos))
			{
				lcSql = lcSql + " Where " + lcCampos;
			}
			toRow.Delete();

			return lcSql;
		}
		#endregion

		#region IDisposable Members
		public void Dispose()
		{
			// Disposes the view, the snapshot and the schema tables.
			if (_dtConsulta != null)
			{
				_dtConsulta.Dispose();
			}
			if (_DataTable != null)
			{
				_DataTable.Dispose();
			}
			if (_Schema != null)
			{
				_Schema.Dispose();
			}
		}
		#endregion
	}
}
#pragma warning restore

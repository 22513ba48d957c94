using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Sage.Trace
{
	/// <summary>
	/// Émetteur d'écouteur de trace dans une table SQL Server.
	/// </summary>
	public sealed class SqlServerTraceListener : TraceListener
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SqlServerTraceListener"/> class.
		/// </summary>
		public SqlServerTraceListener() :
			base("SqlServerTraceWriter")
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SqlServerTraceListener"/> class.
		/// </summary>
		/// <param name="connectionString">Connection string for database connection.</param>
		public SqlServerTraceListener(string connectionString) :
			base("SqlServerTraceWriter")
		{
			_connectionString = connectionString;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SqlServerTraceListener"/> class.
		/// </summary>
		/// <param name="connection">A valid SqlConnection instance.</param>
		/// <param name="name">The trace listener name.</param>
		/// <param name="destroyConnection">Indicates if the connection will be automaticaly destroyed when listener is disposed.</param>
		public SqlServerTraceListener(SqlConnection connection, string name, bool destroyConnection = false)
			: base(name)
		{
			_destroyConnection = destroyConnection;
			_connection = connection;
		}

		/// <summary>
		/// Gets or sets the SQL Server connection to be used by SqlServerTraceListener instance.
		/// </summary>
		public SqlConnection Connection
		{
			get
			{
				// Once creation has failed, the getter stops retrying and returns null on every
				// later call.
				if (_connection == null && !_exceptionDone)
				{
					// First creation or reset of existing connection.
					string conString = ConnectionString;
					try
					{
						if (!string.IsNullOrEmpty(conString))
						{
							// We create connection with connection string.
							_connection = new SqlConnection(conString);
						}
					}
					// ReSharper disable EmptyGeneralCatchClause
					catch (Exception e)
					// ReSharper restore EmptyGeneralCatchClause
					{
						// We don't want to reinstantiate this each time.
						_exceptionDone = true;
						Tools.TraceException(e, this);
					}
				}
				return _connection;
			}
			set
			{
				// Any previous connection is always closed and disposed here, whatever
				// DestroyConnection says.
				DisposeSqlConnection(true);
				_connection = value;
				// Keeps ConnectionString in step, so SqlServerTrace.SetConnection will treat this
				// listener as configured afterwards.
				_connectionString = value == null ? "" : _connection.ConnectionString;
			}
		}

		/// <summary>
		/// Indicate that the connection will be destroyed when listener is disposed.
		/// </summary>
		public bool DestroyConnection
		{
			get { return _destroyConnection; }
			set { _destroyConnection = value; }
		}

		/// <summary>
		/// Gets the connection string used to create a connection instance.
		/// </summary>
		public string ConnectionString
		{
			get
			{
				if (string.IsNullOrEmpty(_connectionString))
				{
					// Falls back to the config attribute each time the cached string is still
					// empty.
					_connectionString = Attributes["connectionString"];
				}
				return _connectionString;
			}
		}

		/// <summary>
		/// Gets or sets the table name.
		/// </summary>
		/// <remarks>Table name must contains database and owner prefixes such as [MyDatabase].[dbo].[MyTable]"</remarks>
		public string TableName
		{
			get
			{
				if (_tableName == null)
				{
					_tableName = Attributes["tableName"];
				}
				return _tableName;
			}
			set
			{
				_tableName = value;
			}
		}

		/// <summary>
		/// Gets or sets the fields available in the table.
		/// </summary>
		public string[] Fields
		{
			get
			{
				if (_fields == null)
				{
					string fields = Attributes["fields"];
					SetFields(fields);
				}
				// Returns a copy, so changing the array does not change the listener's fields.
				return _fields.ToArray();
			}
			set
			{
				// Joined back into the attribute format, so entries may carry "name:default"
				// values.
				SetFields(string.Join(", ", value));
			}
		}

		/// <summary>
		/// Get the CultureInfo for the SQL Server Connection.
		/// Warning, it executes a query on the database to obtain the current server culture.
		/// </summary>
		public CultureInfo CultureInfo
		{
			get
			{
				if (_cultureInfo == null)
				{
					_cultureInfo = GetCultureInfo();
				}
				return _cultureInfo;
			}
		}

		/// <summary>
		/// Sets the fields available in the table.
		/// </summary>
		/// <param name="value">The values to be set.</param>
		/// <remarks>Don't forget that Fields and TableName variables must be set to effectuate writing to the database.</remarks>
		public void SetFields(string value)
		{
			try
			{
				// Cleanup members.
				_fields = new List<string>();
				// Resetting both first means a later failure or an empty value leaves no stale
				// fields.
				_values = new Hashtable();

				// Don't do anything else with these...
				if (string.IsNullOrEmpty(value)) return;

				// Split fields to write with their default values, if any.
				var FieldValues = new List<string>();
				FieldValues.AddRange( value.Split(',') );

				// For each, we put the field name and eventual default value in a Hashtable.
				foreach (var FieldValue in FieldValues)
				{
					// We split the field with its eventual default value.
					var aTemp = FieldValue.Split(':');

					// We take the field name.
					string sField = aTemp[0].Trim();
					// Duplicate names go into the list; a duplicate default would make
					// Hashtable.Add throw.
					_fields.Add(sField);


					// We take the default value, if any.
					if (aTemp.Length > 2)
					{
						// A default may itself hold colons; for "Created:%NOW%:x" the name is
						// "Created" and the default "%NOW%:x".
						_values.Add(sField, string.Join(":", aTemp, 1, aTemp.Length - 1).Trim());
					}
					else if (aTemp.Length > 1)
					{
						_values.Add(sField, aTemp[1].Trim());
					}
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Gets the default value whether it is a variable.
		/// </summary>
		/// <param name="value">The value to get the default.</param>
		/// <returns>Replace default variables with corresponding values.</returns>
		/// <remarks>Variables are:
		/// <para>- %HOSTNAME%, replaced by current host name.</para>
		/// <para>- %USERNAME%, replaced by current user name.</para>
		/// <para>- %NEWGUID%, replaced by a new guid.</para>
		/// <para>- %SESSIONGUID%, replaced by guid defined when trace listener is constructed, can be used to identify a session instance.</para>
		/// <para>- %EMPTYGUID%, replaced by an empty guid.</para>
		/// <para>- %NOW%, replaced by System.DateTime.Now.ToString().</para>
		/// <para>- %TODAY%, replaced by System.DateTime.Today.ToString().</para>
		/// </remarks>
		public string GetDefaultValue(string value)
		{
			// Matching is case-insensitive; any other text is returned as a literal default.
			if (string.Compare(value, "%HOSTNAME%", true) == 0)
			{
				return System.Environment.MachineName;
			}
			else if (string.Compare(value, "%USERNAME%", true) == 0)
			{
				return System.Environment.UserName;
			}
			else if (string.Compare(value, "%SESSIONGUID%", true) == 0)
			{
				return _sessionGuid.ToString();
			}
			else if (string.Compare(value, "%NEWGUID%", true) == 0)
			{
				Guid d = Guid.NewGuid();
				return d.ToString();
			}
			else if (string.Compare(value, "%EMPTYGUID%", true) == 0)
			{
				Guid d = Guid.Empty;
				return d.ToString();
			}
			else if (string.Compare(value, "%NOW%", true) == 0)
			{
				DateTime d = DateTime.Now;
				// Formats with the server's culture, which may query the database on first use.
				return d.ToString(CultureInfo.DateTimeFormat);
			}
			else if (string.Compare(value, "%TODAY%", true) == 0)
			{
				DateTime d = DateTime.Today;
				return d.ToString(CultureInfo.DateTimeFormat);
			}
			return value;
		}

		/// <summary>
		/// Reads private SqlClient members by reflection to find a transaction already open on the
		/// connection; any failure gives null and the command runs without one.
		/// </summary>
		private SqlTransaction GetTransaction(IDbConnection conn)
		{
			try
			{
				// Get InnerConnection property (DbConnection object).
				PropertyInfo p = conn.GetType().GetProperty("InnerConnection", BindingFlags.Instance | BindingFlags.NonPublic);
				object innerConn = p.GetValue(conn, null);

				// Get CurrentTransaction property (SqlInternalTransaction object).
				PropertyInfo p2 = innerConn.GetType().GetProperty("CurrentTransaction", BindingFlags.Instance | BindingFlags.NonPublic);
				object currTrans = p2.GetValue(innerConn, null);

				// Get Parent property (SqlTransaction object).
				PropertyInfo p3 = currTrans.GetType().GetProperty("Parent", BindingFlags.Instance | BindingFlags.NonPublic);
				object trans = p3.GetValue(currTrans, null);

				return (SqlTransaction)trans;
			}
			catch
			{
				return null;
			}
		}

		private SqlCommand GetSqlCommand(string sqlStatement)
		{
			SqlCommand cmd = null;
			if (_connection != null)
			{
				if (_connection.State == ConnectionState.Closed)
				{
					_connection.Open();
				}
				cmd = new SqlCommand(sqlStatement, _connection);
				// A command on a connection with an open transaction must join it, or SqlClient
				// refuses to execute it.
				cmd.Transaction = GetTransaction(_connection);
			}
			return cmd;
		}

		private CultureInfo GetCultureInfo()
		{
			SqlCommand cmd = null;
			SqlDataReader reader = null;
			try
			{
				if (_connection != null)
				{
					cmd = GetSqlCommand("DBCC USEROPTIONS");
					// Get database culture (DBCC USEROPTIONS command).
					reader = cmd.ExecuteReader();
					// HasRows stays true after the last row, so this loop ends only by returning
					// or by Read failing into the catch.
					while (reader.HasRows)
					{
						reader.Read();
						if (string.Compare(reader.GetString(0), "language", true) == 0)
						{
							string sql = reader.GetString(1);
							// The reader must be closed before the same connection runs the next
							// command.
							reader.Close();

							cmd = GetSqlCommand("select lcid from sys.syslanguages where name = @name");
							cmd.Parameters.AddWithValue("@name", sql);
							Int32 lcid = Convert.ToInt32(cmd.ExecuteScalar());
							return new CultureInfo(lcid);
						}
					}
					// 1033 is used when no language row is found or the lookup fails.
					return new CultureInfo(1033);
				}
				// Without a connection this returns null, so the CultureInfo property retries on
				// each call.
				return null;
			}
			catch
			{
				return new CultureInfo(1033);
			}
			finally
			{
				DisposeSqlDataReader(reader);
				DisposeSqlCommand(cmd);
			}
		}

		/// <summary>
		/// Close any destroyable connection managed by the listener.
		/// </summary>
		public override void Close()
		{
			// Only destroys the connection when DestroyConnection is set, but always forgets it.
			DisposeSqlConnection(false);
		}

		/// <summary>
		/// Not implemented for SqlServerTraceListener.
		/// </summary>
		/// <param name="message">Not Used.</param>
		public override void Write(string message)
		{
			// Not implemented.
		}

		/// <summary>
		/// Not implemented for SqlServerTraceListener.
		/// </summary>
		/// <param name="message">Not Used.</param>
		public override void WriteLine(string message)
		{
			// Not implemented.
		}

		/// <summary>
		/// Append the specified array of data objects in the SQL Server Table.
		/// </summary>
		/// <param name="eventCache">A <see cref="TraceEventCache"/> object that contains the current process ID, thread ID, and stack trace information.</param>
		/// <param name="source">A name used to identify the output, typically the name of the application that generated the trace event.</param>
		/// <param name="eventType">A <see cref="TraceEventType"/> identifying the event type.</param>
		/// <param name="id">A numeric identifier for the event.</param>
		/// <param name="data">Data objects to trace.</param>
		/// <remarks>
		/// <para>The SqlServerTraceWriter listener must be configured in the application configuration file (app.config) like:</para>
		/// <para>&lt;system.diagnostics&gt;</para>
		/// <para>&#160;&#160;&lt;sources&gt;</para>
		/// <para>&#160;&#160;&#160;&#160;&lt;source name="SqlServerTrace" switchName="SourceSwitch" switchType="System.Diagnostics.SourceSwitch"&gt;</para>
		/// <para>&#160;&#160;&#160;&#160;&#160;&#160;&lt;listeners&gt;</para>
		/// <para>&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&lt;clear/&gt;</para>
		/// <para>&#160;&#160;&#160;&#160;&#160;&#160;&#160;&#160;&lt;add name="SqlServerTraceWriter" type="Sage.Trace.SqlServerTraceListener, Sage.Trace" connectionString="data source=.\SQLEXPRESS;integrated security=SSPI;initial catalog=SpeedyLog;" tableName="[SpeedyLog].[dbo].[Log]" fields="System_TimeCreated, System_MachineName, Level_DisplayName, Data1, Message_ResourceId, Message_OriginalString, User_Name, System_UserId" /&gt;</para>
		/// <para>&#160;&#160;&#160;&#160;&#160;&#160;&lt;/listeners&gt;</para>
		/// <para>&#160;&#160;&#160;&#160;&lt;/source&gt;</para>
		/// <para>&#160;&#160;&lt;/sources&gt;</para>
		/// <para>&#160;</para>
		/// <para>&lt;/system.diagnostics&gt;</para>
		/// // Or
		/// <para>&lt;system.diagnostics&gt;</para>
		/// <para>&#160;&#160;&lt;sharedListeners&gt;</para>
		/// <para>&#160;&#160;&#160;&#160;&lt;add name="SqlServerTraceWriter" type="Sage.Trace.SqlServerTraceListener, Sage.Trace" connectionString="data source=.\SQLEXPRESS;integrated security=SSPI;initial catalog=SpeedyLog;" tableName="[SpeedyLog].[dbo].[Log]" fields="System_TimeCreated, System_MachineName, Level_DisplayName, Data1, Message_ResourceId, Message_OriginalString, User_Name, System_UserId" /&gt;</para>
		/// <para>&#160;&#160;&lt;/sharedListeners&gt;</para>
		/// <para>&lt;/system.diagnostics&gt;</para>
		/// </remarks>
		public override void TraceData( TraceEventCache eventCache, string source, TraceEventType eventType, int id, params object[] data )
		{
			SqlCommand command = null;
			try
			{
				// Rows are written only when a connection, a table name and at least one field are
				// all available; otherwise the call does nothing.
				if (Connection != null && !string.IsNullOrEmpty(TableName) && Fields.Length > 0)
				{
					if (data == null) throw new ArgumentNullException("data");

					bool AreFields = false;
					var Datas = new List<object>();
					Datas.AddRange(data);

					// Data is either all Field objects matched by name, or plain values matched to
					// fields by position.
					if (AreFields = Datas.Exists( x => { return x is Field; } ) )
					{
						if ( !Datas.TrueForAll( x => { return x is Field; } ) )
						{
							throw new ArgumentOutOfRangeException("data", "All data must be of Field type.");
						}
					}

					var Values = new List<string>();
					for (int i = 0; i < _fields.Count; i++)
					{
						if (AreFields)
						{
							// Gets the data corresponding record field.
							Field DataField = ( Field )Datas.Find( x => { return string.Compare( ( x as Field ).Name, _fields[i], true ) == 0; } );

							// Not found?
							if (DataField == null)
							{
								object value = _values[_fields[i]];
								if (value != null)
								{
									Values.Add( GetDefaultValue((string)value));
								}
								else
								{
									// Null becomes a literal NULL in the statement rather than a
									// parameter.
									Values.Add(null);
								}
							}
							else
							{
								// Format DateTime types with the current culture from the database.
								if (DataField.Value is DateTime)
								{
									Values.Add( ( ( DateTime ) DataField.Value ).ToString( CultureInfo.DateTimeFormat ) );
								}
								else
								{
									// A Field whose Value is null throws here and the row is not
									// written.
									Values.Add( DataField.Value.ToString() );
								}
							}
						}
						else if (i < data.Length && data[i] != null)
						{
							Values.Add(data[i].ToString());
						}
						else
						{
							object value = _values[_fields[i]];
							if (value != null)
							{
								Values.Add( GetDefaultValue((string)value));
							}
							else
							{
								Values.Add(null);
							}
						}
					}

					// A parameter placeholder for each non null value.
					var Placeholders = new List<string>();
					for (int i = 0; i < Values.Count; i++)
					{
						// Placeholder indexes follow value positions, so gaps are possible, e.g.
						// @p0, NULL, @p2.
						Placeholders.Add(Values[i] == null ? "NULL" : "@p" + i);
					}

					// Table and field names are inserted as text; only values go through
					// parameters.
					string sSql = string.Format("INSERT INTO {0} ({1}) VALUES ({2})",
						TableName,
						string.Join(", ", _fields.ToArray()),
						string.Join(", ", Placeholders.ToArray()));

					command = GetSqlCommand(sSql);
					for (int i = 0; i < Values.Count; i++)
					{
						if (Values[i] != null)
						{
							command.Parameters.AddWithValue("@p" + i, Values[i]);
						}
					}
					command.ExecuteNonQuery();
				}
			}
			catch (Exception e)
			{
				// Repeats of the previous error message are suppressed, but a different one in
				// between makes it report again.
				if (_lastException == null || string.Compare( e.Message, _lastException.Message, true) != 0 )
				{
					// Don't write same exception multiple times.
					Tools.TraceException(e, this);
				}
				_lastException = e;
			}
			finally
			{
				DisposeSqlCommand(command);
			}
		}

		#region Private methods

		private void DisposeSqlCommand(SqlCommand command)
		{
			try
			{
				// A null command throws and the exception is swallowed.
				command.Dispose();
			}
			// ReSharper disable EmptyGeneralCatchClause
			catch  {}
			// ReSharper restore EmptyGeneralCatchClause
		}

		private void DisposeSqlDataReader(SqlDataReader reader)
		{
			try
			{
				if (reader != null)
				{
					reader.Close();
					reader.Dispose();
				}
			}
			// ReSharper disable EmptyGeneralCatchClause
			catch  {}
			// ReSharper restore EmptyGeneralCatchClause
		}

		private void DisposeSqlConnection(bool forceDestroyConnection = false)
		{
			try
			{
				if ( _destroyConnection || forceDestroyConnection )
				{
					if (_connection != null)
					{
						_connection.Close();
						_connection.Dispose();
					}
				}
			}
			// ReSharper disable EmptyGeneralCatchClause
			catch {}
			// ReSharper restore EmptyGeneralCatchClause
			_connection = null;
		}

		/// <summary>
		/// When overridden in a derived class, releases all resources used by the <see cref="T:SqlServerTraceListener"/>.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Close();
			}
		}

		#endregion

		#region Supported Attributes

		/// <summary>
		/// Gets the custom attributes supported by the trace listener.
		/// </summary>
		/// <returns>A string array naming the custom attributes supported by the trace listener, or null if there are no custom attributes.</returns>
		protected override string[] GetSupportedAttributes()
		{
			return new string[] { 
				"connectionString",
				"tableName",
				"fields"
				};
		}
		#endregion

		#region Private Declarations

		/// <summary>
		/// Defaults to true, so connections created by this listener are destroyed on Close.
		/// </summary>
		private bool _destroyConnection = true;
		private SqlConnection _connection;
		private string _connectionString;
		private CultureInfo _cultureInfo;
		private Guid _sessionGuid = Guid.NewGuid();
		private bool _exceptionDone;
		private Exception _lastException;
		private string _tableName;
		private List<string> _fields;
		private Hashtable _values;

		#endregion
	}
}

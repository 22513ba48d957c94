using System;
using System.Data.SqlClient;
using System.Diagnostics;

namespace Sage.Trace
{
	/// <summary>
	/// Trace source definition for SQL Server database logging.
	/// </summary>
	public static class SqlServerTrace
	{
		/// <summary>
		/// Trace the specified array of data objects in the SQL Server Table configured by the SqlServerTraceListener.
		/// </summary>
		/// <param name="eventType">A <see cref="TraceEventType"/> identifying the event type.</param>
		/// <param name="data">Data objects to trace.</param>
		/// <remarks>
		/// <para>The SqlServerTraceWriter listener must be configured in the application configuration file (app.config):</para>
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
		/// </remarks>
		public static void TraceData( TraceEventType eventType, params object[] data )
		{
			try
			{
				// Serialises writes so concurrent callers never share the listener's connection at
				// once.
				lock ( syncRoot )
				{
					// The event type doubles as the event id.
					source.TraceData( eventType, ( int )eventType, data );
				}
			}
			catch ( Exception exc )
			{
				// Failures are reported rather than thrown, so tracing never breaks the caller.
				Tools.TraceException( exc, source );
			}
		}

		/// <summary>
		/// Set a new SQL connection to the SQL listener (with ConnectionString property empty only).
		/// </summary>
		/// <param name="connection">The SQL Server Connection to be used by Trace listener.</param>
		public static void SetConnection(SqlConnection connection, bool destroyConnection = false)
		{
			if (connection == null) throw new ArgumentNullException("connection");
			foreach (var obj in source.Listeners)
			{
				if (obj is SqlServerTraceListener)
				{
					SqlServerTraceListener subscriber = obj as SqlServerTraceListener;
					// Only listeners with no connection string of their own take the connection;
					// configured ones keep theirs.
					if (string.IsNullOrEmpty(subscriber.ConnectionString))
					{
						subscriber.Connection = connection;
						// When true, the listener closes and disposes this connection on Close.
						subscriber.DestroyConnection = destroyConnection;
					}
				}
			}
		}

		/// <summary>
		/// Set the SQL Server Connection  with connection string by the SqlServerTraceListener (see TraceData method for more details).
		/// </summary>
		/// <param name="connectionString">The connection string.</param>
		/// <remarks>The connection will be automaticaly destroyed when <see cref="Sage.Trace.SqlServerTraceListener">SqlServerTraceListener</see> class is disposed.</remarks>
		public static void SetConnection( string connectionString )
		{
			if (string.IsNullOrEmpty(connectionString)) throw new ArgumentNullException("connectionString");
			// The connection is owned by the listeners, which destroy it on close.
			var sql = new SqlConnection(connectionString);
			SetConnection(sql, true);
		}

		private static TraceSource source = new TraceSource("SqlServerTrace");
		private static object syncRoot = new object();
	}
}

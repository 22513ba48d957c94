/*
 * Holds SQL Server login settings for a dataset and formats them into a connection string. Both
 * constructors store the same six settings and differ only in the base constructor they call; the
 * longer one also passes install location, global identifier and role flag.
 */
using Sage.Data.Exchange.Data;

namespace Sage.Data.Exchange.SQL
{
	public class SQLDataset : DbDataset
	{
		public SQLDataset(bool persistSecurityInfo, string server, string database, int timeout, string uid, string pwd,
			string identifier = "", string name = "", string description = "")
			: base(identifier, name, description)
		{
			this.PersistSecurityInfo = persistSecurityInfo;
			this.Server = server;
			this.Database = database;
			this.Timeout = timeout;
			this.Uid = uid;
			this.Pwd = pwd;
		}

		public SQLDataset(bool persistSecurityInfo, string server, string database, int timeout, string uid, string pwd,
			string identifier, string name, string description, string installLocation, string globalIdentifier, bool isRoleEnabled)
			: base(identifier, name, description, installLocation, globalIdentifier, isRoleEnabled)
		{
			this.PersistSecurityInfo = persistSecurityInfo;
			this.Server = server;
			this.Database = database;
			this.Timeout = timeout;
			this.Uid = uid;
			this.Pwd = pwd;
		}

		public bool PersistSecurityInfo { get; private set; }

		public string Server { get; private set; }

		public string Database { get; private set; }

		/// <summary>
		/// Written as Connection Timeout, which SqlClient reads in seconds.
		/// </summary>
		public int Timeout { get; private set; }

		public string Uid { get; private set; }

		public string Pwd { get; private set; }

		protected override string OnGetConnectionString()
		{
			// Values go in as given, so server db1 with timeout 30 yields Server = db1 and
			// Connection Timeout = 30; the bool prints as True or False.
			return string.Format(
				"Persist Security Info = {0}; Server = {1}; Database = {2}; Connection Timeout = {3}; Uid = {4}; Pwd = {5};",
				this.PersistSecurityInfo, this.Server, this.Database,
				this.Timeout, this.Uid, this.Pwd);
		}
	}
}

/*
 * Abstract SQL query base whose constructor only calls the parameterless base constructor.
 */
using System.Data.SqlClient;
using Sage.Data.Exchange.Model;
using Sage.Data.Exchange.Data;

namespace Sage.Data.Exchange.SQL
{
	public abstract class SQLDataQuery : DbDataQuery
	{
		protected SQLDataQuery()
			: base() 
		{ 
		}
	}
}

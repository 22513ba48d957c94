/*
 * Abstract extractor base that passes its adapter of type T straight to the generic extractor.
 */
using Sage.Data.Exchange.Data;
using Sage.Data.Exchange.Model;
using System.Data.SqlClient;

namespace Sage.Data.Exchange.SQL
{
	public abstract class SQLDataExtractor<T> : DataSyncExtractor<T> where T : DataSyncAppService
	{
		protected SQLDataExtractor(T adapter)
			: base(adapter)
		{
		}
	}
}

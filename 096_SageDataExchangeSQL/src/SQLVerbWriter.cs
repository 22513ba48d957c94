/*
 * Abstract SQL verb writer whose constructor forwards its adapter of type T to the database writer
 * base.
 */
using Sage.Data.Exchange.Data;
using Sage.Data.Exchange.Model;

namespace Sage.Data.Exchange.SQL
{
	public abstract class SQLVerbWriter<T> : DbVerbWriter<T> where T : DataSyncAppService
	{
		public SQLVerbWriter(T adapter) : base(adapter)
		{
		}
	}
}

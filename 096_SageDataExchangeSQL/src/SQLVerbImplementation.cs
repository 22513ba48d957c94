/*
 * Abstract SQL verb implementation that adds nothing to its database base.
 */
using Sage.Data.Exchange.Data;

namespace Sage.Data.Exchange.SQL
{
	public abstract class SQLVerbImplementation : DbVerbImplementation
	{
	}
}

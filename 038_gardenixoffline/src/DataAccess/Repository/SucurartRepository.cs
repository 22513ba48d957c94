/*
 * Gives access to sucurart rows through the inherited repository operations only. It adds no
 * members beyond a constructor that takes the DbContext.
 */
using System.Linq.Expressions;
using System.Data.Entity;
using gardenix.offline.DataAccess.Model;
using gardenix.offline.DataAccess.Dto;
using CallaBex.S50.DataAccess.Repository;

namespace gardenix.offline.DataAccess.Repository
{
	internal class SucurartRepository : Repository<sucurart>, ISucurartRepository
	{
		public SucurartRepository(DbContext context)
			: base(context)
		{
		}
	}
}

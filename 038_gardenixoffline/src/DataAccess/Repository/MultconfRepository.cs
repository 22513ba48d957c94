/*
 * Gives access to multconf rows, computing the next configuration id and turning each row's
 * numeric codes into display text.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Data.Entity;
using gardenix.offline.DataAccess.Model;
using gardenix.offline.DataAccess.Dto;
using System.Linq;
using CallaBex.S50.DataAccess.Repository;

namespace gardenix.offline.DataAccess.Repository
{
	internal class MultconfRepository : Repository<multconf>, IMultconfRepository
	{

		public MultconfRepository(DbContext context)
			: base(context)
		{
		}
		public int NextId()
		{
			// The cast to int? makes Max yield null on an empty table, so the first id is 0 + 1 =
			// 1. With ids 3 and 7 present it returns 8.
			var maxId = (from o in _dbSet select (int?)o.IDCONF).Max();
			return maxId.GetValueOrDefault() + 1;
		}
		public IList<MultiConfDto> GetMultiConf()
		{
			// TIPO 0, 1 and any other value map to three labels. Each frequency reads as daily for
			// 0 and frequent otherwise.
			return (from mc in _dbSet
				select new MultiConfDto()
				{
					CODIGO = mc.CODIGO,
					NOMBRE = mc.NOMBRE,
					TIPO = mc.TIPO == 0?"Envio y Recepcción":
						   mc.TIPO == 1?"Envío":"Recepción",
					FREC_ENV = mc.FREC_ENV== 0?"Diario":"Frecuente",
					FREC_REC = mc.FREC_REC== 0?"Diario":"Frecuente",
					HORA_ENV = mc.HORA_ENV,
					HORA_REC = mc.HORA_REC
				}).ToList();

		}
	}
}

/*
 * Writes one configuration's per-branch selection flags into sucurconf rows keyed by branch and
 * IDCONF. Update changes VALOR on existing rows whose flag differs. Insert creates one row per
 * branch in a single InsertRange call.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Data.Entity;
using gardenix.offline.DataAccess.Model;
using gardenix.offline.DataAccess.Dto;
using CallaBex.S50.DataAccess.Repository;

namespace gardenix.offline.DataAccess.Repository
{
	public class SucurconfRepository : Repository<sucurconf>, ISucurconfRepository
	{
		public SucurconfRepository(DbContext context)
			: base(context)
		{
		}
		
		public void Update(IList<SucursalesSelectionDto> sucursales, int idConf)
		{
			foreach(SucursalesSelectionDto sucursal in sucursales)
			{
				// The key order is branch code, then configuration id. A branch with no row is
				// skipped, so rows for a new configuration must come from Insert.
				var sucurconf = GetByPk(sucursal.Codigo, idConf);
				if (sucurconf != null && sucurconf.VALOR != sucursal.Seleccionada)
				{
					sucurconf.VALOR = sucursal.Seleccionada;
					Update(sucurconf);
				}
			}
		}

		public void Insert(IList<SucursalesSelectionDto> sucursales, int idConf)
		{
			// Rows are collected first and added together. An empty input passes an empty list to
			// InsertRange.
			var sucursalesNew = new List<sucurconf>();
			foreach (SucursalesSelectionDto sucursal in sucursales)
			{
				var sucurconf = new sucurconf();
				sucurconf.IDCONF = idConf;
				sucurconf.SUCURSAL = sucursal.Codigo;
				sucurconf.VALOR = sucursal.Seleccionada;
				sucursalesNew.Add(sucurconf);
			}
			InsertRange(sucursalesNew);
		}

	}
}

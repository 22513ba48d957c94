/*
 * Reads group rows into GrupoDto lists and attaches to each group its ordered tabrelnet rows. Each
 * public method filters and sorts groups by its own flag or order column and projects them with an
 * empty Items list. It then passes that list to FillTabRelnets, which fills Items only for groups
 * whose VISICOND text is blank or evaluates true. Groups whose condition fails stay in the result
 * with an empty Items list.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Data.Entity;
using System;
using gardenix.offline.DataAccess.Model;
using System.Linq;
using gardenix.offline.DataAccess.Dto;
using CallaBex.S50.DataAccess.Repository;

namespace gardenix.offline.DataAccess.Repository
{
	public class GruposRepository : Repository<grupos>, IGruposRepository
	{
		public GruposRepository(DbContext context)
			: base(context)
		{
		}
		public IList<GrupoDto> GetGruposVisiCarga()
		{
			// Only groups flagged VISICARGA with a nonzero ORDENINI are taken, and no ordering is
			// applied. Passing true makes FillTabRelnets filter the items by their own VISICARGA
			// flag instead of VISIBLE.
			var grupos =  Get(g => g.VISICARGA && g.ORDENINI != 0)
				.Select(g => new GrupoDto
				{
					VISICARGA = g.VISICARGA,
					ID = g.ID,
					NOMBRE = g.NOMBRE,
					OBSERVA = g.OBSERVA,
					VISIBLE = g.VISIBLE,
					VISICOND = g.VISICOND,
					Items = new List<tabrelnet>()
				}).ToList();
			FillTabRelnets(grupos, true);
			return grupos.ToList();
		}
		public IList<GrupoDto> GetGrupos(int lcTabEnviar)
		{
			// A nonzero lcTabEnviar selects group IDs 9 and 11, and zero selects IDs 1 to 4;
			// either set is sorted by ORDENGEN.
			List<int> searchIds = (lcTabEnviar != 0) ? new List<int> { 9, 11 } : new List<int> { 1, 2, 3, 4 };
			var grupos =  Get(g => searchIds.Contains(g.ID))
				.OrderBy(g => g.ORDENGEN)
				.Select(g => new GrupoDto
				{
					ID = g.ID,
					NOMBRE = g.NOMBRE,
					OBSERVA = g.OBSERVA,
					VISIBLE = g.VISIBLE,
					VISICARGA = g.VISICARGA,
					VISICOND = g.VISICOND,
					Items = new List<tabrelnet>()
				}).ToList();
			FillTabRelnets(grupos);
			return grupos.ToList();
		}
		public IList<GrupoDto> GetGruposOrdenAddons()
		{
			// A group with ORDENADD 0 is excluded even when it is visible.
			var grupos = Get(g => g.VISIBLE && g.ORDENADD != 0)
				.OrderBy(g => g.ORDENADD)
				.Select(g => new GrupoDto
				{
					ID = g.ID,
					NOMBRE = g.NOMBRE,
					OBSERVA = g.OBSERVA,
					VISIBLE = g.VISIBLE,
					VISICARGA = g.VISICARGA,
					VISICOND = g.VISICOND,
					Items = new List<tabrelnet>()
				}).ToList();
			FillTabRelnets(grupos);
			return grupos.ToList();
		}

		public IList<GrupoDto> GetGruposOrdenGen()
		{
			var grupos = Get(g => g.VISIBLE && g.ORDENGEN != 0)
				.OrderBy(g => g.ORDENGEN)
				.Select(g => new GrupoDto
				{
					ID = g.ID,
					NOMBRE = g.NOMBRE,
					OBSERVA = g.OBSERVA,
					VISIBLE = g.VISIBLE,
					VISICARGA = g.VISICARGA,
					VISICOND = g.VISICOND,
					Items = new List<tabrelnet>()
				}).ToList();
			FillTabRelnets(grupos);
			return grupos.ToList();
		}

		/// <summary>
		/// Changes each GrupoDto in place, and the callers return the same list afterwards. A null
		/// or empty list does nothing.
		/// </summary>
		private void FillTabRelnets(IList<GrupoDto> grupos, bool carga = false)
		{
			if (grupos != null && grupos.Count() > 0)
			{
				foreach (GrupoDto grupo in grupos)
				{
					// A nonblank VISICOND is trimmed, lowercased and evaluated. When it is false
					// the group is skipped and keeps the empty Items list from the projection.
					if (grupo.VISICOND.Trim() != "" && !gardenix.offline.Negocio.Clases.clsOfflineUtils.EvaluarCondicion(grupo.VISICOND.TrimEnd().ToLower()))
					{
						continue;
					}
					// Runs one query per group on the context cast to OFFLINEEntities. carga
					// chooses VISICARGA or VISIBLE as the item filter, and items come back sorted
					// by VISIORDEN.
					var tabrelnets = (from t in ((OFFLINEEntities)_context).tabrelnets
									  where t.IDGRUPO == grupo.ID && (carga ? t.VISICARGA : t.VISIBLE)
									  orderby t.VISIORDEN
									  select t);
					grupo.Items = tabrelnets.ToList();
				}
			}
		}
	}
}

/*
 * Keeps one prioridad row per tabrelnet id, holding a priority (PRIO_DATOS) and a control value
 * (CTRL_DATOS). The list overload recomputes CTRL_DATOS from each configuration's send and receive
 * selections. The single-item overload sets the priority directly, and GetPrioridades joins rows
 * with visible tabrelnets for display. Both update overloads insert a missing row rather than skip
 * it.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Data.Entity;
using gardenix.offline.DataAccess.Model;
using gardenix.offline.DataAccess.Dto;
using System.Linq;
using System.Data;
using brinoria.db;
using gardenix.offline.DataAccess.Clases;
using CallaBex.S50.DataAccess.Repository;


namespace gardenix.offline.DataAccess.Repository
{
	public class PrioridadRepository : Repository<prioridad>, IPrioridadRepository
	{
		public PrioridadRepository(DbContext context)
			: base(context)
		{
		}
		/// <summary>
		/// CTRL_DATOS equals PRIO_DATOS only when SELENVIAR and SELRECIBIR are both true, and 0
		/// otherwise. Example: with PRIO_DATOS 2, both selections true give 2, and send only gives
		/// 0.
		/// </summary>
		public void UpdatePrioridades(IList<TabnetconfDto> tabnetconfs, bool esCentral)
		{
			foreach (TabnetconfDto tabnetconf in tabnetconfs)
			{
				var prioridad = GetByPk(tabnetconf.IDTABREL);
				if (prioridad != null)
				{
					int lnCtrlDatos = (tabnetconf.SELENVIAR == tabnetconf.SELRECIBIR && tabnetconf.SELENVIAR ? prioridad.PRIO_DATOS : 0);
					// Update is called only when the value changes.
					if (prioridad.CTRL_DATOS != lnCtrlDatos)
					{
						prioridad.CTRL_DATOS = (tabnetconf.SELENVIAR == tabnetconf.SELRECIBIR && tabnetconf.SELENVIAR ? prioridad.PRIO_DATOS : 0);
						Update(prioridad);
					}
				}
				else
				{
					// A new row takes priority 1 on the central site and 2 elsewhere. It gets the
					// same value as control when both selections are set, and 0 otherwise.
					prioridad = new prioridad()
					{
						IDTABREL = tabnetconf.IDTABREL,
						PRIO_DATOS = (esCentral ? 1 : 2),
						CTRL_DATOS = (tabnetconf.SELENVIAR == tabnetconf.SELRECIBIR && tabnetconf.SELENVIAR ? (esCentral ? 1 : 2) : 0),
					};
					Insert(prioridad);
				}
			}
		}

		public void UpdatePrioridades(TabrelnetDto tabrelnetDto, int value)
		{
			// An existing row gets only PRIO_DATOS changed, with CTRL_DATOS left as it was. A new
			// row gets value in both columns.
			var prioridad = GetByPk(tabrelnetDto.Id);
			if (prioridad != null)
			{
				prioridad.PRIO_DATOS = value;
				Update(prioridad);
			}
			else
			{
				prioridad = new prioridad()
				{
					IDTABREL = tabrelnetDto.Id,
					PRIO_DATOS = value,
					CTRL_DATOS = value,
				};

				Insert(prioridad);
			}
		}

		public IList<PrioridadDto> GetPrioridades()
		{
			// This is an inner join, so prioridad rows without a visible tabrelnet are dropped.
			// Prioridad is left empty, and the final OrderBy on name sets the result order.
			return (from prioridad in _dbSet
					join tabrelnet in ((OFFLINEEntities)_context).tabrelnets.Where(t => t.VISIBLE).OrderBy(t => t.NOMBRE)
					on prioridad.IDTABREL equals tabrelnet.ID
					select new PrioridadDto
					{
						IdTabrel = prioridad.IDTABREL,
						Clave = tabrelnet.CLAVE,
						Ctrl_datos = prioridad.CTRL_DATOS,
						Nombre = tabrelnet.NOMBRE,
						Prioridad = "",
						Prio_datos = prioridad.PRIO_DATOS,
						Visible = tabrelnet.VISIBLE,

					}).OrderBy(x => x.Nombre).ToList();
		}
	}
}

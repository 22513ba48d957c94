/*
 * Reads branch rows into display DTOs and computes the next branch code. CONFIGURADA is true
 * whenever LICENCIA is neither null nor empty. GetSucursalesSelection joins branches with their
 * sucurconf rows for one configuration id.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.Model;
using brinoria.functions;
using CallaBex.S50.DataAccess.Repository;

namespace gardenix.offline.DataAccess.Repository
{
	public class SucursalesRepository : Repository<sucursale>, ISucursalesRepository
	{
		public SucursalesRepository(DbContext context)
			: base(context)
		{
		}
		public IList<SucursalesDto> GetSucursales()
		{
			return (from sucur in _dbSet
					select new SucursalesDto()
					{
						CODIGO = sucur.CODIGO,
						NOMBRE = sucur.NOMBRE,
						ACTIVA = sucur.ACTIVA,
						CONFIGURADA = !string.IsNullOrEmpty(sucur.LICENCIA),
						CARGAINICIAL = sucur.CARGAINI,
						ULTENV = sucur.ULTFECENV,
						ULTREC = sucur.ULTFECREC,
					}).ToList();
		}
		public IList<SucursalesSelectionDto> GetSucursalesSelection(int idConf)
		{
			// This is an inner join, so branches without a sucurconf row for idConf are left out.
			// A branch reads as selected only when it is active and its stored VALOR is true, so
			// an inactive branch with VALOR true comes back unselected.
			return (from sucur in _dbSet
					join sucurconf in ((OFFLINEEntities)_context).sucurconfs.Where(s => s.IDCONF == idConf)
					on sucur.CODIGO equals sucurconf.SUCURSAL
					select new SucursalesSelectionDto
					{
						Codigo = sucur.CODIGO,
						Nombre = sucur.NOMBRE,
						Activa = sucur.ACTIVA,
						Seleccionada = sucur.ACTIVA && sucurconf.VALOR,
					}).ToList();
		}

		public SucursalesDto GetSucursalComunica(string tcSucursal)
		{
			// The code filter is applied after the projection but is still part of the same query.
			// FirstOrDefault returns null when no branch has that code.
			var sucursal = (from sucur in _dbSet
							select new SucursalesDto()
							{
								CODIGO = sucur.CODIGO,
								NOMBRE = sucur.NOMBRE,
								ACTIVA = sucur.ACTIVA,
								CONFIGURADA = !string.IsNullOrEmpty(sucur.LICENCIA),
								CARGAINICIAL = sucur.CARGAINI,
								ULTENV = sucur.ULTFECENV,
								ULTREC = sucur.ULTFECREC,
							}).Where(s => s.CODIGO == tcSucursal);
			if (sucursal == null)
				return null;
			return sucursal.FirstOrDefault();
		}
		public string NextId()
		{
			// Max on CODIGO compares the codes as strings, and _SumarCarRecursivo derives the
			// returned code from that highest value.
			var lastSucursal = (from s in _dbSet select s.CODIGO).Max();
			return FUNCTIONS._SumarCarRecursivo(lastSucursal);
		}
	}
}

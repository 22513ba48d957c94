/*
 * Lists the ALMACEN codes assigned to one branch, each with the matching name from the Almacen
 * table. It runs raw SQL through the DB helper instead of the entity context and maps the
 * resulting DataTable to SucuralmDto.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Data.Entity;
using gardenix.offline.DataAccess.Model;
using gardenix.offline.DataAccess.Dto;
using brinoria.db;
using gardenix.offline.DataAccess.Clases;
using System.Data;
using System.Linq;
using CallaBex.S50.DataAccess.Repository;

namespace gardenix.offline.DataAccess.Repository
{
	public class SucuralmRepository : Repository<sucuralm>, ISucuralmRepository
	{
		public SucuralmRepository(DbContext context)
			: base(context)
		{
		}
		public IList<SucuralmDto> GetSucursales(string sucursal)
		{
			// Table names are resolved per logical database name, and the branch code is passed
			// through DB.SQLString. The left join keeps sucuralm rows that have no matching
			// Almacen code, and their _NOMBRE comes back null.
			string lcComm = $@"Select A.ALMACEN, B.NOMBRE as _NOMBRE, A.SUCURSAL
                              from {DB.SQLDatabase("OFFLINE", "sucuralm")} A 
                              left join {DB.SQLDatabase("GESTION", "Almacen")} B ON A.ALMACEN = B.CODIGO
                              where A.SUCURSAL = {DB.SQLString(sucursal)}";
			DataTable dataTable = new DataTable();
			DB.SQLExec(lcComm, ref dataTable);
			return dataTable.ToLista<SucuralmDto>();
		}
	}
}

/*
 * Lists the CAJA codes assigned to one branch, each with the matching name from the Cajas table.
 * It runs raw SQL through the DB helper instead of the entity context and maps the resulting
 * DataTable to SucurcajaDto.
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
	internal class SucurcajaRepository : Repository<sucurcaja>, ISucurcajaRepository
	{
		public SucurcajaRepository(DbContext context)
			: base(context)
		{
		}

		public IList<SucurcajaDto> GetSucursales(string sucursal)
		{
			// Table names are resolved per logical database name, and the branch code is passed
			// through DB.SQLString. The left join keeps sucurcaja rows that have no matching Cajas
			// code, and their _NOMBRE comes back null.
			string lcComm = $@"Select A.CAJA, B.NOMBRE as _NOMBRE, A.SUCURSAL
                              from {DB.SQLDatabase("OFFLINE", "sucurcaja")} A 
                              left join {DB.SQLDatabase("TPV", "Cajas")} B ON A.CAJA = B.CODIGO
                              where A.SUCURSAL = {DB.SQLString(sucursal)}";
			DataTable dataTable = new DataTable();
			DB.SQLExec(lcComm, ref dataTable);
			return dataTable.ToLista<SucurcajaDto>();
		}
	}
}

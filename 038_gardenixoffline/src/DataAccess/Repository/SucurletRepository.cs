/*
 * Lists the LETRA codes assigned to one branch, each with the matching name from the Letras table.
 * It runs raw SQL through the DB helper instead of the entity context and maps the resulting
 * DataTable to SucurletDto.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Data.Entity;
using gardenix.offline.DataAccess.Model;
using gardenix.offline.DataAccess.Dto;
using System.Data;
using brinoria.db;
using System.Linq;
using gardenix.offline.DataAccess.Clases;
using CallaBex.S50.DataAccess.Repository;

namespace gardenix.offline.DataAccess.Repository
{
	public class SucurletRepository : Repository<sucurlet>, ISucurletRepository
	{
		public SucurletRepository(DbContext context)
			: base(context)
		{
		}

		public IList<SucurletDto> GetSucursales(string sucursal)
		{
			// Table names are resolved per logical database name, and the branch code is passed
			// through DB.SQLString. The left join keeps sucurlet rows that have no matching Letras
			// code, and their _NOMBRE comes back null.
			string lcComm = $@"Select A.LETRA, B.NOMBRE as _NOMBRE, A.SUCURSAL
                              from {DB.SQLDatabase("OFFLINE", "sucurlet")} A 
                              left join {DB.SQLDatabase("COMUNES", "Letras")} B ON A.LETRA = B.CODIGO
                              where A.SUCURSAL = {DB.SQLString(sucursal)}";
			DataTable dataTable = new DataTable();
			DB.SQLExec(lcComm, ref dataTable);
			return dataTable.ToLista<SucurletDto>();
		}
	}
}

/*
 * Data access for subfamilies: list their products, and check for linked rows across the listed
 * tables.
 */
using System.Collections.Generic;
using System.Data;
using brinoria.interficies;

namespace brinoria.articulo.DataAccess;

public interface ISubFamiliaDA : IBaseDA
{
	DataTable GetArticulosBySubfamilia(string codigoSubFamilia);

	bool Existen_Registros(Subfamilia toSubFamilia, string tcDataBase, List<string> lstTablas, string tcCampo);
}

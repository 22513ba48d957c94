/*
 * Data access for product families, built on IBaseDA. Existen_Registros checks the listed tables
 * of a named database for rows whose given field refers to the family.
 */
using System.Collections.Generic;
using System.Data;
using brinoria.interficies;

namespace brinoria.articulo.DataAccess;

/// <summary>
/// Data access for product families, built on IBaseDA. Existen_Registros checks a named database's
/// listed tables, by field.
/// </summary>
public interface IFamiliaDA : IBaseDA
{
	bool ExisteCuenta(string codigoCuenta);

	DataTable GetSubfamilias(string codigoFamilia);

	bool AsignarOrdenPorDefecto();

	bool Existen_Registros(Familia toFamilia, string tcDataBase, List<string> lstTablas, string tcCampo);
}

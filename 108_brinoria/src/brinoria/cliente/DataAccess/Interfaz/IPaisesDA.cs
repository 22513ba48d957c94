/*
 * Data access for countries: letter lookup, linked-record check across tables, company country.
 */
using System.Collections.Generic;
using brinoria.interficies;

namespace brinoria.cliente.DataAccess.Interfaz;

public interface IPaisesDA : IBaseDA
{
	string GetCodigoPaisByLetra(string tcLetra);

	bool ExistenRegistrosVinculados(string tcDatabase, List<string> toTables, string tcCampo, string tcCodigo);

	string GetPaisEmpresa();
}

/*
 * Data access for postal codes: the browser table, plus lookups by code, or by code and town.
 */
using System.Data;
using brinoria.interficies;

namespace brinoria.cliente.DataAccess.Interfaz;

public interface ICPostalDA : IBaseDA
{
	DataTable ObtenerBrowserDataTable();

	string ObtenerLineaMin(string tcCodigoPostal);

	string ObtenerCPostalm(string tcCodigoPostal, string tcPoblacion);

	string ObtenerSiguienteLinea(string tcCodigoPostal);
}

/*
 * Data access for the chart of accounts' secondary accounts and their filter flag. It can also
 * check whether a code exists.
 */
using System.Data;
using brinoria.contabilidad;
using brinoria.interficies;

namespace Brinoria.contabilidad.DataAccess.Interfaz;

public interface IPlanContableDA : IBaseDA
{
	DataTable ObtenerSecundaria();

	DataTable ObtenerSecundariaPorCodigo(string tcCodigo);

	void GuardarActFiltrosTodosLosPlanes(bool _ActFiltros);

	void ActualizarFiltrosTodosLosPlanes(bool _ActFiltros);

	bool ObtenerActFiltros();

	/// <summary>
	/// tnNivel is nullable and defaults to null when no level is given.
	/// </summary>
	bool CodigoExisteEnSecundar(string tcCodigo, CuentaSecundaria.NivelCuenta? tnNivel = null);
}

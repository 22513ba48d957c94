/*
 * Data access for brands, built on IBaseDA and disposable. It reads brands, including those
 * visible at the till, returns discount and margin as decimals, and updates till display settings.
 */
using System;
using System.Data;
using brinoria.interficies;

namespace brinoria.articulo.DataAccess.Interfaz;

public interface IMarcaDA : IBaseDA, IDisposable
{
	DataTable GetMarcas();

	DataTable GetMarca(string codigo);

	DataTable GetMarcasVisiblesTPV();

	DataTable GetMarcasPorTCP(string codigoTCP);

	bool ExistenArticulosPorMarca(string codigoMarca);

	decimal GetDescuentoMarca(string codigoMarca);

	decimal GetMargenMarca(string codigoMarca);

	/// <summary>
	/// The back and fore colours are passed as int values.
	/// </summary>
	bool ActualizarConfiguracionMarca(string codigoMarca, string foto, int backColor, int foreColor, string fontTpv);

	bool SetVisibilidadTPV(string codigoMarca, bool visible);
}

/*
 * Data access for stored last costs, built on IBaseDA and disposable. Every product parameter
 * defaults to an empty string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.articulo.DataAccess.Clases;
using brinoria.interficies;

namespace brinoria.articulo.DataAccess.Interfaz;

public interface IUltimosCostesDA : IBaseDA, IDisposable
{
	bool InsertarUltimosCostes(string articulo = "");

	bool InsertarUltimoCoste(UltimoCosteDto ultimoCoste);

	bool EliminarUltimoCoste(string articulo = "");

	bool ModificarUltimoCoste(UltimoCosteDto ultimoCoste);

	bool ModificarUltimoCoste(List<UltimoCosteDto> listaUltimoCosteDto);

	/// <summary>
	/// lbSoloAlmacen defaults to false when omitted.
	/// </summary>
	bool EliminarUltimoCoste(UltimoCosteDto ultimoCoste, bool lbSoloAlmacen = false);

	/// <summary>
	/// Reads that take no product code fall back to the empty-string default.
	/// </summary>
	DataTable GetUltimosCostes(string loArticulo = "");

	/// <summary>
	/// Pairs with GetUltimosCostesDesglosado: use the same where text to get the total behind a
	/// paged read.
	/// </summary>
	int GetCountUltimosCostesDesglosado(string where);

	DataTable GetUltimosCostesDesglosado(string where, string filtroPaginado);

	/// <summary>
	/// numeroEjercicios defaults to 0 when omitted.
	/// </summary>
	decimal GetUltimoCoste(UltimoCosteDto ultimoCoste, int numeroEjercicios = 0);

	DataTable GetUltimosCostesAgrupadoPorArticulo(string loArticulo = "");
}

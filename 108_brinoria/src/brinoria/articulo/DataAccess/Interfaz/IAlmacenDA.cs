/*
 * Data access for warehouses, built on IBaseDA and IDisposable, so instances should be disposed,
 * for example with a using block. Management and common tables each get a yes-or-no check and a
 * count.
 */
using System;
using System.Collections.Generic;
using brinoria.articulo.DataAccess;
using brinoria.interficies;

namespace brinoria.articulo.DataAccess.Interfaz;

public interface IAlmacenDA : IBaseDA, IDisposable
{
	bool ExisteEnTablasGestion(string codigoAlmacen);

	bool ExisteEnTablasComunes(string codigoAlmacen);

	int ContarReferenciasGestion(string codigoAlmacen);

	int ContarReferenciasComunes(string codigoAlmacen);

	bool EliminarStoalmmm(string codigoAlmacen);

	bool ActualizarStoalmmm(string codigoAlmacen);

	/// <summary>
	/// Dictionary keys are unique, so each warehouse code appears at most once.
	/// </summary>
	Dictionary<string, string> ObtenerTodosLosAlmacenes();
}

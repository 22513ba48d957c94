/*
 * Data access for products and their last cost, disposable but not built on IBaseDA. Most reads
 * take a product code plus optional warehouse, size and colour, each defaulting to an empty
 * string. Several operations come in overloads: with or without a DTO, single product or list,
 * with or without a warehouse.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.articulo.DataAccess.Clases;

namespace brinoria.articulo.DataAccess.Interfaz;

public interface IArticulosDA : IDisposable
{
	DataTable GetArticulosTallasColores(string articulo = "");

	DataTable GetDatosCalculoCosteUltimo(DatosCalculoCosteUltimoDto datos);

	DataTable GetDatosCalculoCosteUltimo();

	DataTable GetDatosCosteUltimoTallaColor(DatosCalculoCosteUltimoDto datos);

	DataTable GetAlbaranesCompra(string articulo, string almacen = "", string talla = "", string color = "");

	DataTable GetStokInicial(string empresa, string articulo, string almacen = "", string talla = "", string color = "");

	DataTable GetRegularizacion(string articulo, string almacen = "", string talla = "", string color = "");

	/// <summary>
	/// numeroEjercicios defaults to 0 when omitted.
	/// </summary>
	decimal GetCosteUltimo(string articulo, int numeroEjercicios = 0);

	DataTable GetArticulos(string filtroArticulo);

	int GetTotalArticulos(string filtroArticulo = "");

	bool ModificarUltimoCoste(string tcArticulo, decimal tnUltimoCoste);

	bool ModificarUltimoCoste(List<DatosModificarUltimoCosteArticuloDto> listaDatos);

	decimal Calcular_Ultimo_Coste(string tcArticulo, string tcTalla, string tcColor, decimal nCoste_unitario);

	/// <summary>
	/// This overload adds a warehouse to the four-argument form above.
	/// </summary>
	decimal Calcular_Ultimo_Coste(string tcArticulo, string tcTalla, string tcColor, decimal nCoste_unitario, string tcAlmacen);
}

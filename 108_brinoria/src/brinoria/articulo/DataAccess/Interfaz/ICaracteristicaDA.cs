/*
 * Data access for characteristics: a yes-or-no check and a count of products that use a code.
 */
using System;
using brinoria.interficies;

namespace brinoria.articulo.DataAccess.Interfaz;

public interface ICaracteristicaDA : IBaseDA, IDisposable
{
	bool ExistenArticulosConCaracteristica(string codigoCaracteristica);

	int ContarArticulosConCaracteristica(string codigoCaracteristica);
}

/*
 * Data access for VAT and IGIC types; both ConvertirTiposIva and TiposIVAenModelos work on a list
 * of codes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.interficies;

namespace brinoria.articulo.DataAccess.Interfaz;

public interface ITiposIvaDA : IBaseDA, IDisposable
{
	DataTable ObtenerTiposIvaIgic();

	DataTable TiposIVAenModelos(List<string> codigos);

	void ConvertirTiposIva(List<string> codigos);
}

/*
 * Checks VAT types set up in tax models and reads repercussion VAT records for an invoice.
 */
using System.Collections.Generic;
using brinoria.interficies;

namespace Brinoria.contabilidad.DataAccess.Interfaz;

public interface IDatosAdicionalesFacturaDA : IBaseDA
{
	/// <summary>
	/// listaTipoModelos defaults to null when the caller does not narrow the models.
	/// </summary>
	bool TieneTipoIvaConfiguradoEnModelo(string empresa, string tipoIva, string tipoConfiguracion, List<string> listaTipoModelos = null);

	Dictionary<string, object> GetRegistrosIvaReper(string empresa, string numFra, List<string> tiposIva);
}

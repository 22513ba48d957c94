/*
 * Loads the components of a product and counts all such records.
 */
using System.Data;
using brinoria.interficies;

namespace brinoria.articulo.DataAccess.Interfaz;

public interface IEscandallosDA : IBaseDA
{
	DataTable LoadEscandal(string tcCodigoArticulo);

	int GetTotalEscandallosCount();
}

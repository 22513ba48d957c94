/*
 * Supplies the size and colour codes of a product.
 */
using System.Collections.Generic;

namespace brinoria.articulo;

public interface IArticuloTallasColorProvider
{
	IEnumerable<string> ObtenerTallasArticulo();

	IEnumerable<string> ObtenerColoresArticulo();
}

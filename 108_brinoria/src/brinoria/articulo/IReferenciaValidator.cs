/*
 * Checks a reference against a supplier.
 */
namespace brinoria.articulo;

public interface IReferenciaValidator
{
	bool ValidarReferencia(string referencia, string proveedor);
}

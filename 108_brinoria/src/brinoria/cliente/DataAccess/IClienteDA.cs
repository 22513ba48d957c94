/*
 * Reports whether a customer code is a cash customer.
 */
namespace brinoria.cliente.DataAccess;

public interface IClienteDA
{
	bool esClienteContado(string tcCodigo);
}

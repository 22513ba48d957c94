/*
 * Reports whether an activity code is used by customers or by suppliers.
 */
using brinoria.interficies;

namespace brinoria.cliente.DataAccess.Interfaz;

public interface IActividadDA : IBaseDA
{
	bool EstaAsignadaAClientes(string tcCodigo);

	bool EstaAsignadaAProveedores(string tcCodigo);
}

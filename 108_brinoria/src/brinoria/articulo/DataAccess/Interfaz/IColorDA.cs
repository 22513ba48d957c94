/*
 * Reports whether a colour code is used by any product.
 */
using brinoria.interficies;

namespace brinoria.articulo.DataAccess.Interfaz;

public interface IColorDA : IBaseDA
{
	bool EstaAsignadoAArticulos(string tcCodigo);
}

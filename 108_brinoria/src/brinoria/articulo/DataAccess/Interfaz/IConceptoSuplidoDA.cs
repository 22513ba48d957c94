/*
 * Reports whether a concept code is used by any product.
 */
using brinoria.interficies;

namespace brinoria.articulo.DataAccess.Interfaz;

public interface IConceptoSuplidoDA : IBaseDA
{
	bool EstaAsignadoAArticulos(string tcCodigo);
}

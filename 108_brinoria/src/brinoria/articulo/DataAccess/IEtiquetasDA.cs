/*
 * Inserts a label row of the given label type and reports success.
 */
using System.Data;

namespace brinoria.articulo.DataAccess;

public interface IEtiquetasDA
{
	bool Insert(DataRow loRegistro, string TipoEtiqueta);
}

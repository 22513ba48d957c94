/*
 * Data access for book legalisation, built on both document and base data access. It checks
 * whether a document exists and groups lines by book type.
 */
using brinoria.contabilidad;
using brinoria.ewbase.DataAccess.Interfaz;
using brinoria.interficies;

namespace Brinoria.contabilidad.DataAccess.Interfaz;

public interface ILegalizacionLibrosDA : IDocumentoBaseDA, IBaseDA
{
	bool _Comprobar_Existe_Documento(string tcDatabase, string tcTabla, string tcEmpresa, string tcEjercicio);

	void _AgruparLineasPorTipoLibro(LegalizacionLibros toLegalizacionLibros, string tcEmpresa);
}

/*
 * Data access for customer labels, stored by label type and name with XML content. It also reads a
 * customer's addresses and contacts.
 */
using System.Data;

namespace brinoria.cliente.DataAccess;

public interface IEtiquetasClienteDA
{
	/// <summary>
	/// Two Insert overloads: one takes a whole DataRow, the other the type, name and XML
	/// separately.
	/// </summary>
	bool Insert(DataRow loRegistro, string TipoEtiqueta);

	bool Insert(string tcTipoEtiqueta, string tcNombre, string tcXml);

	bool Update(string tcTipoEtiqueta, string tcNombre, string tcXml);

	DataTable Load(string tcTipoEtiqueta, string tcNombre);

	bool Delete(string tcTipoEtiqueta, string tcNombre);

	DataTable GetDirecciones(string tcCodigo);

	DataTable GetContactos(string tcCodigo);
}

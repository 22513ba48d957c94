/*
 * Data access for supplier references and for looking up size and colour names.
 */
using System.Data;
using brinoria.interficies;

namespace brinoria.articulo.DataAccess.Interfaz;

public interface IReferenciasProveedorDA : IBaseDA
{
	/// <summary>
	/// Table and database names are passed in as plain strings.
	/// </summary>
	bool ExisteCodigoEnTabla(string tcValue, string tcTable, string tcDataBase);

	DataTable ObtenerNombreTalla(string tcCodigo);

	DataTable ObtenerNombreColor(string tcCodigo, string tcEmpresa);

	DataTable ValidarReferenciaExistente(string tcReferencia, string tcProveedor, string tcArticulo);
}

/*
 * Data access for languages: one check per table that may use a language code. There is also a
 * company listing that skips one company, and a filtered language read.
 */
using System.Data;
using brinoria.interficies;

namespace brinoria.cliente.DataAccess.Interfaz;

public interface IIdiomasDA : IBaseDA
{
	bool EstaAsignadoAPaises(string tcCodigoIdioma);

	bool EstaAsignadoAImpReps(string tcCodigoIdioma);

	bool EstaAsignadoAProveedores(string tcCodigoIdioma);

	bool EstaAsignadoAClientes(string tcCodigoIdioma);

	bool EstaAsignadoAPrclient(string tcCodigoIdioma);

	bool EstaAsignadoAIdiArt(string tcCodigoIdioma);

	DataTable ObtenerEmpresasConFactucnf(string tcEmpresaExcluir);

	/// <summary>
	/// By default there is no filter and every column is read, through the "*" field list.
	/// </summary>
	DataTable ObtenerIdiomas(string tcFiltro = "", string tcCampos = "*");
}

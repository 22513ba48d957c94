/*
 * IFiltrosOpciones variant that also exposes an IListados through _Listado.
 */
namespace brinoria.interficies
{
	using brinoria.listados.Clases;

	public interface IFiltrosOpcionesListados : IFiltrosOpciones
	{
		IListados _Listado { get; }
	}
}

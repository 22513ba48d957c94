/*
 * IFiltrosOpciones variant whose _Listado returns an IProcesos, not an IListados.
 */
namespace brinoria.interficies
{
	using brinoria.listados.Clases;

	public interface IFiltrosOpcionesProcesos : IFiltrosOpciones
	{
		IProcesos _Listado { get; }
	}
}

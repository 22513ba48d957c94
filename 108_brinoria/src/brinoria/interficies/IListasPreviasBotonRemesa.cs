/*
 * Adds remesa actions to an IListasPreviasBoton: open, close, post, unpost, and generate or view
 * the SEPA file.
 */
namespace brinoria.interficies
{
	public interface IListasPreviasBotonRemesa : IListasPreviasBoton
	{
		void ListaPrevia_AbrirRemesa();
		void ListaPrevia_CerrarRemesa();
		void ListaPrevia_ContabRemesa();
		void ListaPrevia_DesContabRemesa();
		void ListaPrevia_GenerarSepaRemesa();
		void ListaPrevia_VisualizarSepaRemesa();
	}
}

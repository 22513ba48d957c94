/*
 * Adds ListaPrevia_CobrarTicket to an IListasPreviasBoton.
 */
namespace brinoria.interficies
{
	public interface IListasPreviasBotonCobrarTicket : IListasPreviasBoton
	{
		void ListaPrevia_CobrarTicket();
	}
}

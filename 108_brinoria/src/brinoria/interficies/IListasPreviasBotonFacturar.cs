/*
 * Adds ListaPrevia_Facturar to an IListasPreviasBoton.
 */
namespace brinoria.interficies
{
    public interface IListasPreviasBotonFacturar : IListasPreviasBoton
    {
        void ListaPrevia_Facturar();
    }
}

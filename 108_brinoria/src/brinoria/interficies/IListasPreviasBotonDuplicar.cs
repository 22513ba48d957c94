/*
 * Adds ListaPrevia_Duplicar to an IListasPreviasBoton.
 */
namespace brinoria.interficies
{
    public interface IListasPreviasBotonDuplicar :IListasPreviasBoton
    {
        void ListaPrevia_Duplicar();
    }
}

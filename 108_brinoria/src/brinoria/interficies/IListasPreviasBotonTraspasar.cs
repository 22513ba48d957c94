/*
 * Adds ListaPrevia_Traspasar to an IListasPreviasBoton.
 */
namespace brinoria.interficies
{
    public interface IListasPreviasBotonTraspasar : IListasPreviasBoton
    {
        void ListaPrevia_Traspasar();
    }
}

/*
 * Adds ListaPrevia_Copiar to an IListasPreviasBoton.
 */
namespace brinoria.interficies
{
    public interface IListasPreviasBotonCopiar : IListasPreviasBoton
    {
        void ListaPrevia_Copiar();
    }
}

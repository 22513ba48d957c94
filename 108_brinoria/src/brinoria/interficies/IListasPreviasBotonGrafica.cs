/*
 * Adds ListaPrevia_Grafica to an IListasPreviasBoton.
 */
namespace brinoria.interficies
{
    public interface IListasPreviasBotonGrafica : IListasPreviasBoton
    {
        void ListaPrevia_Grafica();
    }
}

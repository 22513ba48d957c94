namespace brinoria.interficies
{
    /// <summary>
    /// A preview list that adds buttons of its own (IListasPreviasBotonTraspasar, ...Grafica, ...).
    /// </summary>
    public interface IListasPreviasBoton
    {
    }
}

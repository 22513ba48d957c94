


namespace brinoria.interficies
{
    /// <summary>
    /// Browser that exposes preview lists.
    /// </summary>
    public interface IBrowser
    {
        /// <summary>
        /// Método con la implementación de las listas previas que tiene el browser
        /// </summary>
        IListasPreviasPage _ListasPrevias { get; set; }
    }
}

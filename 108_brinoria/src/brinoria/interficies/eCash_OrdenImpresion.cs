namespace brinoria.interficies
{
    /// <summary>
    /// Enum que dice en que orden hay que imprimir el tiket
    /// </summary>
    public enum eCash_OrdenImpresion
    {
        /// <summary>
        /// No explicit values follow, so DespuesCash is 1 and NoImprimir is 2.
        /// </summary>
        AntesCash = 0,  // Se imprime antes de abrir el cajón y mostrar el cambio
        DespuesCash,    // Se imprime después de abrir el cajón y mostrar el cambio
        NoImprimir      // No imprimir.
    }
}

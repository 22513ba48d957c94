namespace brinoria.db
{
    /// <summary>
    /// Enum eTipoQuery
    /// Abstract:
    /// Indica el tipo de query que se va a ejecutar.
    /// </summary>
    public enum eTipoQuery
    {
        /// <summary>
        /// Indeterminado is first, so it is the default value of an unset field.
        /// </summary>
        Indeterminado, Normal, Cache, Persistente,  Transaccional
    }
}

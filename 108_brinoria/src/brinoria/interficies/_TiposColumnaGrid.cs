namespace brinoria.interficies
{
    /// <summary>
    /// Enumerado con los tipos de columna de un grid
    /// </summary>
    public enum _TiposColumnaGrid
    {
        /// <summary>
        /// Explicit values from 0 to 4. Stored values rely on them, so do not renumber.
        /// </summary>
        Texto = 0,
        Número = 1,
        Fecha = 2,
        Lógico = 3,
        TextoFormateado = 4
    }
}

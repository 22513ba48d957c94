namespace brinoria.docscompra
{
    /// <summary>
    /// Enumera la lista de posibles extensiones de los ficheros que contienen los códigos introducidos a la hora de hacer una importación.
    /// </summary>
    public enum eTipoExtension
    {
        /// <summary>
        /// Lower-case names, which suggests they are used as literal file extensions.
        /// </summary>
        series,
        lotes,
    }
}

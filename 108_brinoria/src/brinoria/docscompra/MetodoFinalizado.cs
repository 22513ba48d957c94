namespace brinoria.docscompra
{
    /// <summary>
    /// Lista de los métodos de la clase que van finalizando durante la ejecución de dichos métodos.
    /// </summary>
    public enum MetodoFinalizado
    {
        /// <summary>
        /// The leading underscore mirrors the method names these values report as finished.
        /// </summary>
        _New,
        _Load,
        _DescargarDatos,
        _AddLinea,
    }
}

namespace brinoria.docsven
{
    /// <summary>
    /// Lista de los métodos de la clase que van finalizando durante la ejecución de dichos métodos.
    /// </summary>
    public enum MetodoFinalizado
    {
        /// <summary>
        /// Sales adds customer change and line painting to the purchase version of this list, so
        /// the two enums differ in value.
        /// </summary>
        _New,
        _Procesos_Cambio_cliente,
        _Load,
        _DescargarDatos,
        _AddLinea,

        _Pintar_Linea,
    }
}

namespace brinoria.enumerations
{

    /// <summary>
    /// Acción a realizar cuando se desplaza un albarán, factura, … al ejercicio anterior
    /// </summary>
    public enum AccionTraspasoUltimoEjercicio
    {
        /// <summary>
        /// No mostrar ningún mensaje
        /// </summary>
        Nada,

        /// <summary>
        /// Preguntar al usuario
        /// </summary>
        Preguntar,

        /// <summary>
        /// Informar al usuario
        /// </summary>
        Informar,

        /// <summary>
        /// Desplazar automáticamente
        /// </summary>
        Forzar
    }
}

namespace brinoria.enumerations
{
    /// <summary>
    /// Acción a realizar cuando se modifica o se guarda un otro registro
    /// </summary>
    public enum ResultadoTraspasoSiguienteEjercicio
    {
        /// <summary>
        /// No hay que hacer nada
        /// </summary>
        Ok,

        /// <summary>
        /// Ha ocurrido un error
        /// </summary>
        Error,

        /// <summary>
        /// El registro ya existe en el siguiente ejercicio
        /// </summary>
        NoTraspasado,

        /// <summary>
        /// El usuario ha cancelado el proceso
        /// </summary>
        Cancelado,

        /// <summary>
        /// El registro original no existe
        /// </summary>
        SinRegistro,

        /// <summary>
        /// Written from its caller (ewMante): the record has not been through the carry-over yet
        /// </summary>
        NoProcesado
    }
}

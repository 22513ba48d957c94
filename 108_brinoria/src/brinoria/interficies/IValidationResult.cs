namespace brinoria.interficies
{
    /// <summary>
    /// Interfaz que define el resultado de validar DataRows de un DataTable.
    /// </summary>
    public interface IValidationResult
    {
        /// <summary>
        /// Resultado de la validación.
        /// </summary>
        bool Result { get; }

        /// <summary>
        /// Mensaje explica el error si existe.
        /// </summary>
        string ErrorMessage { get; }

        /// <summary>
        /// Devuelve el user control donde no se ha validado correctamente.
        /// </summary>
        IAddOnsUserControl UserControl { get; }
    }
}

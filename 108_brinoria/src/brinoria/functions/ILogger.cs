namespace brinoria.functions
{
    /// <summary>
    /// Interfaz precisa para una clase que registra mensajes.
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// Registra un mensaje de error.
        /// </summary>
        /// <param name="msg"></param>
        void Error(string msg);

        /// <summary>
        /// Registra un mensaje de aviso.
        /// </summary>
        /// <param name="msg"></param>
        void Warning(string msg);

        /// <summary>
        /// Registra un mensaje informativo.
        /// </summary>
        /// <param name="msg"></param>
        void Info(string msg);

        /// <summary>
        /// Registra un mensaje de depuración.
        /// </summary>
        /// <param name="msg"></param>
        void Debug(string msg);
    }
}

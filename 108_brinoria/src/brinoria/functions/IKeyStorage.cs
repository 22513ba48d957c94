namespace brinoria.functions
{
    /// <summary>
    /// Interfaz precisa para una clase que almacena claves de activación.
    /// </summary>
    public interface IKeyStorage
    {
        /// <summary>
        /// Alimenta la clave que será guardada en el medio de almacenado.
        /// </summary>
        /// <param name="key">Clave que será guardada.</param>
        void WriteKey(string key);

        /// <summary>
        /// Devuelve la clave guardada.
        /// </summary>
        string ReadKey();
    }
}

namespace brinoria.functions.Clases
{
    /// <summary>
    /// Representación gráfica de clase ICriptografia
    /// </summary>
    public interface ICriptografia
    {
        #region Métodos

        #region Archivos

        /// <summary>
        /// Encripta un archivo.
        /// </summary>
        /// <param name="tcFileInput">Archivo que se va a encriptar.</param>
        /// <param name="tcFileCript">Archivo encriptado.</param>
        /// <returns>VERDADERO si ha encriptador correctamente.</returns>
        bool EncriptaFileSimetricaAES(string tcFileInput, string tcFileCript);

        /// <summary>
        /// Encripta un archivo.
        /// </summary>
        /// <param name="tcFileInput">Archivo que se va a encriptar.</param>
        /// <param name="tcFileOutput">Archivo encriptado.</param>
        /// <param name="tcClave">Clave de encriptación.</param>
        /// <returns>VERDADERO si ha encriptador correctamente.</returns>
        bool EncriptaFileSimetricaAES(string tcFileInput, string tcFileOutput, string tcClave, string tcClavePublica = "");

        /// <summary>
        /// Descripta un archivo.
        /// </summary>
        /// <param name="tcFileInput">Archivo que se va a desencriptar.</param>
        /// <param name="tcFileOutput">Archivo encriptado.</param>
        /// <returns>VERDADERO si ha encriptador correctamente.</returns>
        bool DesencriptaFileSimetricaAES(string tcFileInput, string tcFileOutput);

        /// <summary>
        /// Desencripta un archivo.
        /// </summary>
        /// <param name="tcFileInput">Archivo que se va a desencriptar.</param>
        /// <param name="tcFileOutput">Archivo encriptado.</param>
        /// <param name="tcClave">Clave de encriptación.</param>
        /// <returns>VERDADERO si ha encriptador correctamente.</returns>
        bool DesencriptaFileSimetricaAES(string tcFileInput, string tcFileOutput, string tcClave);

        #endregion

        #region Textos

        /// <summary>
        /// Encripta un texto que se pasa por parámetros.
        /// </summary>
        /// <param name="tcMensaje">Mensaje para encriptar</param>
        /// <returns>Texto encriptador con la clave de ARCHIVOS/SERVICE</returns>
        string EncriptaSimetricaAES(string tcMensaje);

        /// <summary>
        /// Encripta un texto que se pasa por parámetros.
        /// </summary>
        /// <param name="tcMensaje">Mensaje para encriptar</param>
        /// <param name="tcClave"> clave con la que se encripta</param>
        /// <returns>Texto encriptador con la clave que se pasa por parámetros.</returns>
        string EncriptaSimetricaAES(string tcMensaje, string tcClave, string tcClavePublica = "", bool tlIncluirVector = true);

        /// <summary>
        /// Desencripta un texto que se pasa por parámetros.
        /// </summary>
        /// <param name="tcMensajeEncriptado">Mensaje encriptado</param>
        /// <returns>String desencriptado con clave SERVICE/ARCHIVOS</returns>
        string DesencriptaSimetricaAES(string tcMensajeEncriptado);

        /// <summary>
        /// Desencripta un texto que se pasa por parámetros.
        /// </summary>
        /// <param name="tcMensajeEncriptado">Mensaje encriptado</param>
        /// <param name="tcClave"> clave con la que se encripta</param>
        /// <returns>String desencriptado con con la clave que se pasa por parámetros.</returns>
        string DesencriptaSimetricaAES(string tcMensajeEncriptado, string tcClave);
        #endregion

        #endregion
    }
}

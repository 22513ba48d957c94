using System;

namespace brinoria.interficies
{
    /// <summary>
    /// Factory de la criptografía en W7. Este objeto no debeta realizar tareas de traducción ni de ningún tipo, debería de ser exclusivamente la factoría de los objetos que usarán
    /// </summary>
    public interface ICriptografia
    {
        /// <summary>
        /// Desencripta un fichero mediante algoritmo simétrico AES
        /// </summary>
        /// <param name="tcFileInput">Fichero encriptado</param>
        /// <param name="tcFileOutput">Fichero desencriptado</param>
        bool DesencriptaFileSimetricaAES(string tcFileInput, string tcFileOutput);

        /// <summary>
        /// Overloads with tcClave use the given key instead of the default one.
        /// </summary>
        bool DesencriptaFileSimetricaAES(string tcFileInput, string tcFileOutput, string tcClave);

        /// <summary>
        /// Desencripta a base64 un mensaje
        /// </summary>
        /// <returns>Mensaje desencriptado en Base64</returns>
        /// <remarks>tcMensajeEncriptado es el mensaje en base 64</remarks>
        string DesencriptaSimetricaAES(string tcMensajeEncriptado);

        /// <summary>
        /// Takes Base64 input.
        /// </summary>
        string DesencriptaSimetricaAES(string tcMensajeEncriptado, string tcClave);

        /// <summary>
        /// Encripta un fichero mediante algoritmo simétrico AES
        /// </summary>
        /// <param name="tcFileInput">Fichero a encriptar</param>
        /// <param name="tcFileCript">Ruta del fichero de salida</param>
        bool EncriptaFileSimetricaAES(string tcFileInput, string tcFileCript);

        /// <summary>
        /// tcClavePublica is optional; an empty value leaves it out.
        /// </summary>
        bool EncriptaFileSimetricaAES(string tcFileInput, string tcFileOutput, string tcClave, string tcClavePublica = "");

        string EncriptaSimetricaAES(string tcMensaje);
        /// <summary>
        /// tlIncluirVector true keeps the initialisation vector with the output; decryption needs
        /// the same setting.
        /// </summary>
        string EncriptaSimetricaAES(string tcMensaje, String tcClave, String tcClavePublica = "", bool tlIncluirVector = true);
    }

}

using System;
using System.Windows.Forms;

namespace CallaBex.S50.S50Update.Classes
{
    /// <summary>
    /// Carries a flag telling the handler whether a file should be created after the failure.
    /// </summary>
    class ProcessException : Exception
    {
        private bool _bCreateFile;
        /// <summary>
        /// Indicar si se debe crear el fichero o no.
        /// </summary>
        public bool CreateFile { get { return _bCreateFile; } set { _bCreateFile = value; } }

        /// <summary>
        /// Lanza la excepción con el mensaje designado y el indicador de creación del fichero.
        /// </summary>
        /// <param name="tcMessage">Mensaje</param>
        /// <param name="tbCreateFile">Crear el fichero</param>
        public ProcessException(string tcMessage, bool tbCreateFile) : base(tcMessage)
        {
            _bCreateFile = tbCreateFile;
        }

        /// <summary>
        /// Lanza la excepción con el mensaje designado.
        /// </summary>
        /// <param name="message">Mensaje</param>
        public ProcessException(string message) : base(message) { }

        /// <summary>
        /// Lanza la excepción indicando si se tiene que crear el fichero.
        /// </summary>
        /// <param name="tbCreateFile">Crear el fichero</param>
        public ProcessException(bool tbCreateFile) : base("")
        {
            _bCreateFile = tbCreateFile;
        }
    }
}

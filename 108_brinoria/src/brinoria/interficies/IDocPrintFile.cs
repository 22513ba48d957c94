namespace brinoria.interficies
{
    /// <summary>
    /// Interfaz para la impresión de ficheros de documentos.
    /// </summary>
    public interface IDocPrintFile
    {
        /// <summary>
        /// Copies, printer name and document name used by Print.
        /// </summary>
        short NumCopies { get; set; }

        string Printer { get; set; }

        string DocumentName { get; set; }

        string ErrorMessage { get; set; }

        /// <summary>
        /// Returns false on failure and sets ErrorMessage.
        /// </summary>
        bool Print();
    }
}

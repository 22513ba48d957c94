namespace brinoria.interficies
{
    /// <summary>
    /// Interfaz para compartir propiedades en común de algunos documentos.
    /// </summary>
    public interface IDocumentoDatosCliente
    {

        /// <summary>
        /// Client, document number and client delivery address index.
        /// </summary>
        string _Cliente { get; set; }
        string _Numero { get; set; }
        int _Env_cli { get; set; }

    }
}

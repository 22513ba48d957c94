namespace brinoria.interficies
{
    /// <summary>
    /// Interfaz que tiene que implementar un documento que puede tener Marcas
    /// </summary>
    public interface IDocumentoMarcas
    {
        /// <summary>
        /// Referencia al conjunto de Marcas de un documento
        /// </summary>
        IMarcas _MarcasDocumento { get;}

        /// <summary>
        /// Refresca los datos de los componentes del form que esten
        /// databinding-ados a algunas marcas de documento.
        /// </summary>
        void _Refrescar_Form();

        /// <summary>
        /// Guarda el documento.
        /// </summary>
        /// <returns></returns>
        bool _Save();

    }
}

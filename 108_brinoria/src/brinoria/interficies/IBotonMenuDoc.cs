namespace brinoria.interficies {
    /// <summary>
    /// Contrato para los asistentes Perzonalizados para añadir opciones en el menu de documentos.
    /// </summary>
    public interface IBotonMenuDoc {
        /// <summary>
        /// Título de la opción que aparecerá en el menu contextual ("Prueba de menu contextual")
        /// </summary>
        string _TituloMenu { get; }

        /// <summary>
        /// Texto contextastual ("Puedes utilizar este botón para ejecutar una prueba de funcionamiento.")
        /// </summary>
        string _TooltipMenu { get; }
    }
}

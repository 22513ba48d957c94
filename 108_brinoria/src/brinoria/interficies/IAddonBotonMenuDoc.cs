namespace brinoria.interficies
{
    #pragma warning disable 1591

    /// <summary>
    /// Api43.000 - Evolution ADDON - 06/03/2017
    /// Interfaz para los Addons de botón menú en los documentos
    /// </summary>
    public interface IAddonBotonMenuDoc
    {
        #region Propiedades

        /// <summary>
        /// Menú despegable con las opciones del addon.
        /// </summary>
        string _Menu { get; set; }

        /// <summary>
        /// Título del menú despegable.
        /// </summary>
        string _TituloMenu { get; set; }

        /// <summary>
        /// Objeto interficies del documento actual.
        /// </summary>
        object _Documento { get; set; }
        #endregion
    }
    #pragma warning restore 1591
}

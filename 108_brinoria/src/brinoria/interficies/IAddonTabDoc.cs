namespace brinoria.interficies
{
    #pragma warning disable 1591

    /// <summary>
    /// 18/04/2017 - Api43.000 - Evolution ADDON - Implementar _Refresh
    /// Interfaz para los Addons de botón menú en los documentos (pestañas)
    /// </summary>
    public interface IAddonTabDoc
    {
        #region Propiedades

        /// <summary>
        /// Objeto interficies del documento actual.
        /// </summary>
        object _Documento { get; set; }

        /// <summary>
        /// Propiedad que indica si la pestaña es la principal.
        /// </summary>
        bool _Principal { get; set; }

        /// <summary>
        /// Título de la pestaña.
        /// </summary>
        string _TituloPagina { get; set; }
        #endregion

        #region Métodos
        /// <summary>
        /// Método para insertar código antes del click de las pestañas.
        /// </summary>
        void _Refresh();
        #endregion
    }
    #pragma warning restore 1591
}

namespace brinoria.interficies
{
    #pragma warning disable 1591

    /// <summary>
    /// Api50.000 - Evolution ADDON - 13/06/2017
    /// Interfaz para los Addons de configuración (mantenimiento de los Addons)
    /// </summary>
    public interface IAddonConfig
    {
        #region Propiedades
        /// <summary>
        /// URL
        /// </summary>
        string _Url { get; }
        #endregion

        #region Métodos
        /// <summary>
        /// Método que abre el mantenimiento de configuración del Addon.
        /// </summary>
        void _Config();
        #endregion
    }
    #pragma warning restore 1591
}

namespace brinoria.interficies
{
    #pragma warning disable 1591

    /// <summary>
    /// 23/03/2017 - Api43.000 - Evolution ADDON - Implementado _Url
    /// Representación gráfica de clase IAccesAddonUrl
    /// </summary>
    public interface IAccesAddonUrl
    {
        #region Propiedades
        /// <summary>
        /// URL
        /// </summary>
        string _Url { get; set; }

        /// <summary>
        /// Usuario
        /// </summary>
        string _User { get; set; }

        /// <summary>
        /// Clave
        /// </summary>
        string _Password { get; set; }

        /// <summary>
        /// Directorio
        /// </summary>
        string _Carpeta { get; set; }
        #endregion
    }
    #pragma warning restore 1591
}

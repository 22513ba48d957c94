using System.Windows.Forms;


namespace brinoria.interficies
{
    #pragma warning disable 1591

    /// <summary>
    /// Api43.000 - Evolution ADDON - 06/03/2017
    /// Interfaz para los Addons de botón menú en los documentos con opciones predefinidas
    /// </summary>
    public interface IAddonBotonSubmenuDoc
    {
        #region Propiedades

        /// <summary>
        /// Opciones del menú despegable.
        /// </summary>
        ContextMenuStrip _OpcionesMenu { get; set; }
        #endregion
    }
    #pragma warning restore 1591
}

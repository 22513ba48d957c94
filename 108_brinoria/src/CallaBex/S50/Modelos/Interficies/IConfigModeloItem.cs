/// <summary>
/// Interfaz de la clase IConfigModeloItem.
/// </summary>

namespace CallaBex.S50.Modelos.Interficies
{
    using CallaBex.S50.Modelos.Clases;

    /// <summary>
    /// Interface de la config.
    /// </summary>
    public interface IConfigModeloItem
    {
        /// <summary>
        /// Gets or sets the value Empresa.
        /// </summary>
        string _Empresa { get; set; }

        /// <summary>
        /// Gets or sets the value Modelo.
        /// </summary>
        string _Modelo { get; set; }

        /// <summary>
        /// Gets or sets the value Tipo.
        /// </summary>
        string _Tipo { get; set; }

        /// <summary>
        /// Gets or sets the value Valor.
        /// </summary>
        string _Valor { get; set; }

        /// <summary>
        /// Gets or sets the value Linea.
        /// </summary>
        int _Linea { get; set; }
    }
}

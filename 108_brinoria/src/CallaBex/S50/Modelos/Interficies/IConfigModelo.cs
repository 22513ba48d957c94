/// <summary>
/// Interfaz de la clase IConfigModelo.
/// </summary>

namespace CallaBex.S50.Modelos.Interficies
{
    /// <summary>
    /// Clase abstracta base del la config de los modelos.
    /// </summary>
    public interface IConfigModelo
    {
        /// <summary>
        /// Gets or sets the text for the error received during the load.
        /// </summary>
        string _Mensaje_Error { get; set; }

        /// <summary>
        /// Método público que realiza la carga de los datos.
        /// </summary>
        /// <returns>True o false.</returns>
        bool _Load();

        /// <summary>
        /// Método público que realiza el guardado de los datos.
        /// </summary>
        /// <returns>True o false.</returns>
        bool _Save();
    }
}

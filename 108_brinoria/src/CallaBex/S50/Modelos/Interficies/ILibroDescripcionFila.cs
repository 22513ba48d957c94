/// <summary>
/// Interfaz de la clase ILibroDescripcionFila
/// </summary>

namespace CallaBex.S50.Modelos.Interficies
{
    using System.Drawing;

    /// <summary>
    /// Clase que contiene la definición de las celdas del cabecero de los libros.
    /// </summary>
    public interface ILibroDescripcionFila
    {
        /// <summary>
        /// Gets or sets el titulo de la celda del cabecero.
        /// </summary>
        string _Texto { get; set; }

        /// <summary>
        /// Gets or sets el color de la celda.
        /// </summary>
        Color _Color { get; set; }
    }
}

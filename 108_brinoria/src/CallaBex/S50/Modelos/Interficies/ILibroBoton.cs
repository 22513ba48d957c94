/// <summary>
/// Interfaz de la clase ILibroBoton
/// </summary>

namespace CallaBex.S50.Modelos.Interficies
{
    using System.Windows.Forms;
    using CallaBex.S50.Modelos.Clases;
    using brinoria.objetos;

    /// <summary>
    /// Clase que contiene la definición de los botones de los libros.
    /// </summary>
    public interface ILibroBoton
    {
        /// <summary>
        /// Gets or sets el texto que tendrá el botón.
        /// </summary>
        string _Texto { get; set; }

        /// <summary>
        /// Gets or sets la propiedad identificadora del botón.
        /// </summary>
        NavegacionModelos _Key { get; set; }

        /// <summary>
        /// Gets or sets la propiedad identificadora del botón personalizado.
        /// </summary>
        string _KeyPersonalizados { get; set; }

        /// <summary>
        /// Gets or sets el botón correspondiente de la definición.
        /// </summary>
        ewbutton _ewButton { get; set; }

        /// <summary>
        /// Gets or sets un valor indicando si es un botón para poner en el de "+".
        /// </summary>
        bool _PonerEnBotonMas { get; set; }

        /// <summary>
        /// Gets or sets un valor indicando si se tiene que realizar el refresco
        /// despues de la ejecución del botón.
        /// </summary>
        bool _RefrescarAfter { get; set; }
    }
}

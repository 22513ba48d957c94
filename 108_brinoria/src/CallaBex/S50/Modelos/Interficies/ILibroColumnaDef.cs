/// <summary>
/// Interfaz de la clase ILibroColumnaDef
/// </summary>

namespace CallaBex.S50.Modelos.Interficies
{
    using System.Drawing;
    using System.Windows.Forms;
    using CallaBex.S50.Modelos.Clases;

    /// <summary>
    /// Clase que contiene la definición de las columnas de los libros.
    /// </summary>
    public interface ILibroColumnaDef
    {
        /// <summary>
        /// Gets or sets el Título de la columna.
        /// </summary>
        string _Titulo { get; set; }

        /// <summary>
        /// Gets or sets el tipo de la columna.
        /// </summary>
        TipoColumnaModelos _Tipo { get; set; }

        /// <summary>
        /// Gets or sets el tamaño de la columna.
        /// </summary>
        int _Width { get; set; }

        /// <summary>
        /// Gets or sets el tamaño del combobox de la columna.
        /// </summary>
        int _ComboWidth { get; set; }

        /// <summary>
        /// Gets or sets el tamaño máximo del input de la columna.
        /// </summary>
        int _MaxInputLength { get; set; }

        /// <summary>
        /// Gets or sets un valor indicando si es una columna readonly
        /// no permite modificaciones.
        /// </summary>
        bool _Readonly { get; set; }

        /// <summary>
        /// Gets or sets la colección de valores posibles
        /// con el formato
        /// -------------------------------------
        /// |Clave texto valor|Clave texto valor|
        /// -------------------------------------
        /// Ejemplo:
        /// -----------------------------
        /// |(-) Negativo|(+) Positivo|
        /// -----------------------------.
        /// </summary>
        ILibroColumnaComboValor _PosiblesValores { get; set; }

        /// <summary>
        /// Gets or sets la propiedad identificadora de la columna.
        /// </summary>
        CamposModelos _Propiedad { get; set; }

        /// <summary>
        /// Gets or sets la propiedad identificadora de la columna personalizado.
        /// </summary>
        string _PropiedadNombrePersonalizado { get; set; }

        /// <summary>
        /// Gets or sets el título de la propiedad identificadora de la columna para imprimir.
        /// </summary>
        string _TituloImpresion { get; set; }

        /// <summary>
        /// Gets or sets un valor que identifica si la columna tiene que ir en la impresión.
        /// </summary>
        bool _ColumnaImprimible { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether indica si el ancho de las columnas
        /// se autoredimenciona.
        /// </summary>
        bool _AutoSize { get; set; }

        /// <summary>
        /// Gets or sets el color de la celda.
        /// </summary>
        Color _BackColor { get; set; }

        /// <summary>
        /// Método público que identifica se ha pulsado en un botón.
        /// </summary>
        /// <param name="toColumn">Columna que ha sido pulsada.</param>
        /// <param name="toLibroFila">Fila que ha sido pulsada.</param>
        void _OnClick(ILibroColumnaDef toColumn, ILibroFila toLibroFila);

        /// <summary>
        /// Método público que identifica se si ha cambiado algún valor de la celda.
        /// </summary>
        /// <param name="toColumn">Columna que ha sido pulsada.</param>
        /// <param name="toLibroFila">Fila que ha sido pulsada.</param>
        void _OnChange(ILibroColumnaDef toColumn, ILibroFila toLibroFila);
    }
}

using System.Data;

namespace brinoria.interficies
{
    /// <summary>
    /// Interfaz para las extensiones de los documentos de venta.
    /// </summary>
    public interface IDocVentaExtension
    {
        /// <summary>
        /// Sales document being extended; it has to be set before _New, _Load, _Save or _Delete.
        /// </summary>
        object _Documento { get; set; }

        bool _New();

        bool _Load();

        bool _Save();

        bool _Delete();
    }

    /// <summary>
    /// Interfaz para las extensiones de las líneas de los documentos de venta.
    /// </summary>
    internal interface IDocVentaExtensionLinea
    {
        /// <summary>
        /// Sales line being extended; internal to this assembly.
        /// </summary>
        object _DocVentaLinea { get; set; }

        bool _Load(DataRow tdrFila);

        bool _Save();

        bool _Delete();

        /// <summary>
        /// Copies the extension data of the line.
        /// </summary>
        bool _Clonar();
    }
}

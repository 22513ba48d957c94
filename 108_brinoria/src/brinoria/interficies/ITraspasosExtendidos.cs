using System;
using brinoria.articulo;
using brinoria.docsven;

namespace brinoria.interficies
{
    /// <summary>
    /// Interficie que debe ser implementada por los programas en custom de traspasos extendidos
    /// </summary>
    public interface ITraspasosExtendidos
    {
        /// <summary>
        /// Metodo que permite valorar el traspaso en cuestion
        /// </summary>
        /// <param name="toLinea">Linea del documento que se va y que esta a punto de salir de stock</param>
        /// <param name="toValues">Valores que necesita la clase, normalmente es el resultado de buscarporbarcodes</param>
        /// <param name="tcAlmacen">Almacen del documento al que va el traspaso</param>
        /// <param name="tlAuto">Indica si el traspaso se puede automatizar sin preguntar al usuario</param>
        /// <returns>El numero de unidades traspasadas en el documento que va a un determinado almacen</returns>
        decimal _Show(IDocumentLinea toLinea, Object toValues, string tcAlmacen = "", bool tlAuto = true, DateTime? tdFecha = null);

        /// <summary>
        /// Metodo que permite retornar los traspasos en cuestion cuando se ejecuta buscarporbarcodes y el artículo tiene el traspaso activo
        /// </summary>
        /// <param name="toLinea">Linea del documento que se va y que esta a punto de salir de stock</param>
        /// <param name="toResultado">Valores que necesita la clase, normalmente es el resultado de buscarporbarcodes</param>
        /// <param name="tcAlmacen">Almacen del documento al que va el traspaso</param>
        /// <returns>El numero de unidades traspasadas en el documento que va a un determinado almacen</returns>
        decimal _ObtenerTodos(IDocumentLinea toLinea, ref Object toResultado, string tcAlmacen = "", DateTime? tdFecha = null);

        /// <summary>
        /// Metodo que realiza el traspaso y actualiza los valores en las lineas del documento
        /// </summary>
        /// <param name="toLineaOrigen">Linea del documento que se va</param>
        /// <param name="toLineaDestino">Linea del documento que viene</param>
        /// <param name="toValores">Valores que necesita la clase</param>
        /// <returns></returns>
        bool _Traspasar(IDocumentLinea toLineaOrigen, IDocumentLinea toLineaDestino, Object toValores);

        /// <summary>
        /// Metodo que cancela el traspaso y actualiza los valores en las lineas del documento
        /// </summary>
        /// <param name="toLinea">Linea del documento</param>
        /// <returns></returns>
        bool _CancelarTraspaso(IDocumentLinea toLinea);

        /// <summary>
        /// Metodo que para un articulo da la posibilidad de hacer una asignación de ean 128 atraves de PDA.
        /// </summary>
        /// <param name="toLinea"></param>
        /// <param name="toBarras"></param>
        /// <returns></returns>
        bool _AsignacionEAN128(IDocumentLinea toLinea, BuscarPorBarras toBarras);
    }
}

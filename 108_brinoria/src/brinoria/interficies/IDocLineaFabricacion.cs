using System;

namespace brinoria.interficies
{
    /// <summary>
    /// Line of a manufacturing, production or transformation document; the _Es flags tell which of
    /// the three it is.
    /// </summary>
    public interface IDocLineaFabricacion : IDocumentLinea
    {
        #region Propiedades
        /// <summary>
        /// Número de cajas
        /// </summary>
        decimal _Cajas { get; }

        /// <summary>
        /// Peso de este artículo en la línea.
        /// </summary>
        decimal _Peso { get; set; }

        /// <summary>
        /// ¿Usa número de serie? Cierto si el artículo puede usar número de serie y está indicado en la empresa que se utilicen.
        /// </summary>
        bool _UsaSeries { get; set; }

        /// <summary>
        /// ¿Usa lotes?. Cierto si el artículo puede usar lotes y está indicado en la empresa que se utilicen.
        /// </summary>
        bool _UsaLotes { get; }

        /// <summary>
        /// _NombreArticulo
        /// </summary>
        string _NombreArticulo { get; }

        /// <summary>
        /// coste
        /// </summary>
        decimal _Coste { get; set; }

        /// <summary>
        /// _Acabado
        /// </summary>
        bool _Acabado { get; set; }

        /// <summary>
        /// _Fecha_Acabado
        /// </summary>
        DateTime? _Fecha_Acabado { get; set; }

        /// <summary>
        /// _Doc
        /// </summary>
        int _Doc { get; }

        /// <summary>
        /// ¿Solo lectura?
        /// </summary>
        bool _Solo_Lectura { get; }

        /// <summary>
        /// ¿Es cabecera?
        /// </summary>
        bool _EsCabecera { get; }

        /// <summary>
        /// Indica si el documento que estoy trabajando es de fabricación
        /// </summary>
        bool _EsFabricacion { get; }

        /// <summary>
        /// Indica si el documento que estoy trabajando es de producción
        /// </summary>
        bool _EsProduccion { get; }

        /// <summary>
        /// Indica si el documento que estoy trabajando es de Transformación
        /// </summary>
        bool _EsTransformacion { get; }

        #endregion

        #region Extras

        /// <summary>
        /// Aplica el precio del articulo.
        /// - Calcularla base de las estadisticas de ventas de farmacia.
        /// - Precio único y sus promociones.
        /// </summary>
        decimal _Precio { get; set; }

        /// <summary>
        /// Aplica descuentos y promociones a este articulo.
        /// </summary>
        decimal _Dto1 { get; set; }

        /// <summary>
        /// Aplica descuentos y promociones a este articulo.
        /// </summary>
        decimal _Dto2 { get; set; }

        /// <summary>
        /// Aplica descuentos y promociones a este articulo.
        /// </summary>
        decimal _Dto3 { get; set; }

        /// <summary>
        /// Aplica descuentos y promociones a este articulo.
        /// </summary>
        decimal _Dto4 { get; set; }

        /// <summary>
        /// Aplica descuentos y promociones a este articulo.
        /// </summary>
        decimal _Dto5 { get; set; }

        /// <summary>
        /// Aplica descuentos y promociones a este articulo.
        /// </summary>
        decimal _Dto6 { get; set; }

        /// <summary>
        /// Asiento
        /// </summary>
        String _Asi { get; set; }
        #endregion


        /// <summary>
        /// Guarda los datos pertinentes de la linea.
        /// </summary>
        /// <returns></returns>
        bool _Save();

        /// <summary>
        /// Borrar los datos de esta linea.
        /// </summary>
        /// <returns></returns>
        bool _Delete();
    }
}

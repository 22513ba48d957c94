namespace brinoria.interficies
{
    /// <summary>
    /// Interfaz de las líneas de un tipo documento que tiene extensiones.
    /// </summary>
    public interface IDocumentoLineaExtensiones: IDocumentLinea
    {
        /// <summary>
        /// Artículo de linea actual.
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        articulo.Articulo _oArticulo { get; set; }

        /// <summary>
        /// Indica si el artículo, según gestión, usa series.
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        bool _UsaSeries { get; set; }

        /// <summary>
        /// Indica si el artículo, según gestión, usa lotes.
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        bool _UsaLotes { get; set; }

        /// <summary>
        /// Indica el número de unidades que siendo de serie no tienen todavía asignado un número de serie.
        /// SOLO SE USA PARA AYUDAR A AGSUNITS.
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        int _UnidadesConSerie { get; set; }

    }
}

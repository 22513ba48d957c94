using brinoria.interficies;

namespace brinoria.serie 
{ 
    /// <summary>
    /// Interfaz para implementar la validacion respecto las unidades de serie existentes en la linea de movimiento de serie
    /// y las existentes en Serie.
    /// Gestiona las entidades asociadas a Serie (Series de cada uno de sus artículos componentes)
    /// </summary>
    public interface IValidadorSerie 
    {
        /// <summary>
        /// Marca el método a llamar cuando se precisa añadir artículos que forman parte 
        /// de un Artículo Serie o Kit, a partir de la génesis en una serie asociada a un artículo serie en un documento.
        /// </summary>
        /// <param name="toSerie">Serie logistica base para añadir los componentes</param>
        /// <param name="toLinea">Línea a la que asociar las entidades dependientes</param>
        /// <returns>False si no ha habido cambios en las unidades. True si se han generado las entidades que componen la serie.</returns>
        bool _Asignar_Articulos_Serie(Serie toSerie, IDocumentLinea toLinea);

        /// <summary>
        /// Número de unidades de la serie que gestiona el validador
        /// </summary>
        decimal _Unidades { get; set; }
    }

}

namespace brinoria.interficies
{
    #pragma warning disable 1591

    /// <summary>
    /// Representación gráfica de la Interfaz IArticulosExtendidos
    /// </summary>
    public interface IArticulosExtendidos
    {
        #region Métodos

        /// <summary>
        /// Cuando se introduce el código de un artículo, y detecta que es una extensión de otro
        /// carga los datos del extendido y además muestra la info
        /// </summary>
        /// <param name="toArticulo"></param>
        /// <param name="toValue"></param>
        bool _Show_Info(IArticulo toArticulo, object toValue);

        #region Tratamiento del campo Extensiones Documento
        /// <summary>
        /// Activa o desactiva los campos provenientes del artículo extendido.
        /// </summary>
        /// <param name="toArticulo">Artículo extendido</param>
        /// <param name="tlActivar">Indica si la extensión del artículo está activada</param>
        /// <param name="tdFecha">Fecha que contiene el documento</param>
        void _ActivarExtensionArticulo(IArticulo toArticulo, bool tlActivar, System.DateTime tdFecha);
        /// <summary>
        /// Comprueba si el artículo que se está tratando contiene posibles extensiones y si el código introducido
        /// se corresponde con alguna de las posibles extensiones a partir de las configuraciones leídas en la tabla 
        /// EXTENSIONES
        /// </summary>
        /// <param name="toLinea">Clase documento grid con los datos necesarios</param>
        /// <param name="tcCodigoCandidato">Código de artículo para comprobar si es alguna extensión</param>
        /// <returns>Objeto que contiene los datos de la posible extensión detectada</returns>
        IValoresArticulosExtendidos _Validar_Candidato_Extension(IDocumentLinea toLinea, string tcCodigoCandidato);

        /// <summary>
        /// Comprueba si el artículo que se está tratando contiene posibles extensiones y si el código introducido
        /// se corresponde con alguna de las posibles extensiones a partir de las configuraciones leídas en la tabla 
        /// EXTENSIONES
        /// </summary>
        /// <param name="toLinea">Clase documento grid con los datos necesarios</param>
        /// <param name="toArticuloJson">Objeto que contiene los datos del articulo</param>
        /// <returns>Objeto que contiene los datos de la posible extensión detectada</returns>
        IValoresArticulosExtendidos _Validar_Candidato_Extension_ArticuloJson(IDocumentLinea toLinea, IArticuloJSon toArticuloJson);        
        #endregion
        #endregion
    }
    #pragma warning restore 1591
}

namespace brinoria.interficies
{
    /// <summary>
    /// Representación gráfica de clase IAperturaContador
    /// </summary>
    public interface IAperturaContador
    {
        #region Propiedades

        /// <summary>
        /// Nombre del addon que se va a usar para la Apertura.
        /// </summary>
        string _NombreAddon { get; set; }

        /// <summary>
        /// Nombre del Contador
        /// </summary>
        string _Nombre { get; set; }

        /// <summary>
        /// Son las diferentes formas de inicializar un contador para la apertura.
        /// </summary>
        brinoria.enumerations.eTipoContadorApertura _TipoContador { get; set; }

        /// <summary>
        /// Campo que indica si debe mostrarse en la pantalla de Aperturas o no.
        /// </summary>
        bool _Visible { get; set; }

        /// <summary>
        /// Nombre de la tabla donde esta el campo.
        /// </summary>
        string _Tabla { get; set; }

        /// <summary>
        /// Nombre del Campo que se va a editar.
        /// </summary>
        string _Campo { get; set; }

        /// <summary>
        /// Indica el tipo de dato que debe guardar este contador.
        /// </summary>
        string _TipoDato { get; set; }

        /// <summary>
        /// Nombre de las addon para editar el formulario teDocumentoContador, en caso de que este esté definido
        /// </summary>
        string _Addon { get; set; }

        /// <summary>
        /// Indica si el documento es de Venta o de Compra
        /// </summary>
        brinoria.enumerations.eTipoContadorDocumentos _TipoDoc { get; set; }

        /// <summary>
        /// Longitud del campo
        /// </summary>
        short _Longitud { get; set; }
        #endregion
    }
}
#pragma warning restore 1591

namespace brinoria.articulo.Forms
{
    /// <summary>
    /// Se ejecutará este evento cuando cambie el check de artículo/escandallos.
    /// </summary>
    public class RefrescoPreciosTalCol
    {
        #region Propiedades

        /// <summary>
        /// El sender del evento
        /// </summary>
        public object _Sender { get; set; }

        /// <summary>
        /// Propiedad para indicar si es Escandallo o Talla / Color.
        /// </summary>
        public bool _ArtTalCol { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sender">El sender del evento</param>
        /// <param name="tlArtTalCol">Propiedad para indicar si es Escandallo o Talla / Color.</param>
        public RefrescoPreciosTalCol(object sender, bool tlArtTalCol)
        {
            //Establecemos los datos el objeto "que lanza" el evento
            _Sender = sender;
            // This carries the same flag as CambioArtTalCol but is a separate type, so subscribers
            // that refresh prices can tell the two events apart. The sender is not validated here.
            _ArtTalCol = tlArtTalCol;
        }

        #endregion
    }
}

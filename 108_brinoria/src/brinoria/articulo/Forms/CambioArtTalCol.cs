namespace brinoria.articulo.Forms
{
    /// <summary>
    /// Se ejecutará este evento cuando cambie el check de artículo/escandallos
    /// </summary>
    public class CambioArtTalCol
    {
        #region Propiedades

        /// <summary>
        /// El sender del evento
        /// </summary>
        public object _Sender { get; set; }

        /// <summary>
        /// Propiedad booleana para modificar el check de artículo / escandallo.
        /// </summary>
        public bool _ArtTalCol { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sender">El sender del evento</param>
        /// <param name="tlArtTalCol">Propiedad booleana para modificar el check de artículo / escandallo</param>
        public CambioArtTalCol(object sender, bool tlArtTalCol)
        {
            //Establecemos los datos el objeto "que lanza" el evento
            _Sender = sender;
            // The flag is copied unchanged from the caller, and listeners read it as the new state
            // of the check. Sender is untyped and may be null, because the constructor never
            // checks it.
            _ArtTalCol = tlArtTalCol;
        }

        #endregion
    }
}

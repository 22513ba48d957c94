namespace brinoria.articulo.Forms
{
    /// <summary>
    /// Se ejecutará este evento cuando cambie el check de art/lotes
    /// </summary>
    public class CambioArtLotes
    {
        #region Propiedades

        /// <summary>
        /// El sender del evento
        /// </summary>
        public object _Sender { get; set; }

        /// <summary>
        /// Propiedad booleana para modificar el check de art/lotes.
        /// </summary>
        public bool _ArtLote { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sender">El sender del evento</param>
        /// <param name="tlArtLote">Propiedad para modificar el check de art/lotes.</param>
        public CambioArtLotes(object sender, bool tlArtLote)
        {
            //Establecemos los datos el objeto "que lanza" el evento
            _Sender = sender;
            // The flag is stored unchanged, and true means the item uses batches. Handlers receive
            // the sender as an object and must cast it to their own screen type.
            _ArtLote = tlArtLote;
        }

        #endregion
    }
}

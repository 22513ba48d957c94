namespace brinoria.articulo.Forms
{
    /// <summary>
    /// Se ejecutará este evento cuando cambie el check de bNoControlarStock
    /// </summary>
    public class CambioArtNoControlStock
    {
        #region Propiedades

        /// <summary>
        /// El sender del evento
        /// </summary>
        public object _Sender { get; set; }

        /// <summary>
        /// Propiedad booleana para modificar el check de bNoControlarStock.
        /// </summary>
        public bool _NoControlarStock { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sender">El sender del evento</param>
        /// <param name="tlNoControlarStock">Propiedad para modificar el check de bNoControlarStock.</param>
        public CambioArtNoControlStock(object sender, bool tlNoControlarStock)
        {
            //Establecemos los datos el objeto "que lanza" el evento
            _Sender = sender;
            // The flag is stored as given, so true means stock is not controlled for the item. The
            // sender stays untyped and is not checked for null before it is kept.
            _NoControlarStock = tlNoControlarStock;
        }

        #endregion
    }
}

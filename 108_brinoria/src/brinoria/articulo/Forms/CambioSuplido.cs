namespace brinoria.articulo.Forms
{
    /// <summary>
    /// Se ejecutará este evento cuando cambie el check de suplido
    /// </summary>
    public class CambioSuplido
    {
        #region Propiedades

        /// <summary>
        /// El sender del evento
        /// </summary>
        public object _Sender { get; set; }

        /// <summary>
        /// Propiedad booleana para indicar si es un Suplido.
        /// </summary>
        public bool _Suplidos { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sender">El sender del evento</param>
        /// <param name="tlSuplidos">Propiedad booleana para indicar si es un Suplido.</param>
        public CambioSuplido(object sender, bool tlSuplidos)
        {
            //Establecemos los datos el objeto "que lanza" el evento
            _Sender = sender;
            // The value is stored exactly as passed, so true means the item is now flagged as
            // suplido. The sender is left untyped, so handlers must cast it themselves before use.
            _Suplidos = tlSuplidos;
        }

        #endregion
    }
}

namespace brinoria.articulo.Forms
{
    /// <summary>
    /// Se ejecutará este evento cuando cambie el check de art/series
    /// </summary>
    public class CambioArtSeries
    {
        #region Propiedades

        /// <summary>
        /// El sender del evento
        /// </summary>
        public object _Sender { get; set; }

        /// <summary>
        /// Propiedad booleana para modificar el check de art/series.
        /// </summary>
        public bool _UsaSeries { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sender">El sender del evento</param>
        /// <param name="tlUsaSeries">Propiedad para modificar el check de art/series.</param>
        public CambioArtSeries(object sender, bool tlUsaSeries)
        {
            //Establecemos los datos el objeto "que lanza" el evento
            _Sender = sender;
            // The flag is stored unchanged, and handlers treat it as the new serial-number
            // setting. The sender is untyped and unchecked, so a null sender reaches listeners as
            // null.
            _UsaSeries = tlUsaSeries;
        }

        #endregion
    }
}

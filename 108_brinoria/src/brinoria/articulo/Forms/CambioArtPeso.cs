namespace brinoria.articulo.Forms
{
    /// <summary>
    /// Se ejecutará este evento cuando cambie el peso
    /// </summary>
    public class CambioArtPeso
    {
        #region Propiedades

        /// <summary>
        /// El sender del evento
        /// </summary>
        public object _Sender { get; set; }

        /// <summary>
        /// Propiedad decimal para modificar el peso.
        /// </summary>
        public decimal _Peso { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sender">El sender del evento</param>
        /// <param name="tnPeso">Propiedad decimal para modificar el peso.</param>
        public CambioArtPeso(object sender, decimal tnPeso)
        {
            //Establecemos los datos el objeto "que lanza" el evento
            _Sender = sender;
            // Any decimal is accepted as given, including zero or negative values. No range check
            // is made here, so listeners must validate the weight themselves if it matters.
            _Peso = tnPeso;
        }

        #endregion
    }
}

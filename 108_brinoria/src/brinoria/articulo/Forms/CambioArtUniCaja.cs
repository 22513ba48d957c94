namespace brinoria.articulo.Forms
{
    /// <summary>
    /// Se ejecutará este evento cuando cambie el número de unidades por caja
    /// </summary>
    public class CambioArtUniCaja
    {
        #region Propiedades

        /// <summary>
        /// El sender del evento
        /// </summary>
        public object _Sender { get; set; }

        /// <summary>
        /// Propiedad decimal para modificar el número de unidades por caja.
        /// </summary>
        public decimal _UnidadesCaja { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sender">El sender del evento</param>
        /// <param name="tnUnidadesCaja">Propiedad decimal para modificar el número de unidades por caja.</param>
        public CambioArtUniCaja(object sender, decimal tnUnidadesCaja)
        {
            //Establecemos los datos el objeto "que lanza" el evento
            _Sender = sender;
            // Any decimal is accepted, including zero. A listener that divides by this per-box
            // quantity must guard against zero itself, because nothing is rejected at this point.
            _UnidadesCaja = tnUnidadesCaja;
        }

        #endregion
    }
}

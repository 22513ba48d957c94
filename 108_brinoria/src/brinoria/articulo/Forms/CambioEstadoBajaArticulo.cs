namespace brinoria.articulo.Forms
{
    /// <summary>
    /// Se ejecutará este evento cuando cambie el check de baja
    /// </summary>
    public class CambioEstadoBajaArticulo
    {
        #region Propiedades

        /// <summary>
        /// El sender del evento
        /// </summary>
        public object _Sender { get; set; }

        /// <summary>
        /// Propiedad booleana para modificar el check de baja.
        /// </summary>
        public bool _Baja { get; set; }

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sender">El sender del evento</param>
        /// <param name="tlBaja">Estado de baja del artículo (true: Baja, false: No baja).</param>
        public CambioEstadoBajaArticulo(object sender, bool tlBaja)
        {
            //Establecemos los datos el objeto "que lanza" el evento
            _Sender = sender;
            // True means discontinued and false means active. This type mirrors RefrescoCtrBaja
            // but is a distinct class, so handlers subscribe to each one separately.
            _Baja = tlBaja;
        }

    }
}

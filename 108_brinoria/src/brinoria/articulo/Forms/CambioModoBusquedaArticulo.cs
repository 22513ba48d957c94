namespace brinoria.articulo.Forms
{
    /// <summary>
    /// Se ejecutará este evento cuando cambie el estado en la pantalla
    /// </summary>
    public class CambioModoBusquedaArticulo
    {
        #region Propiedades

        /// <summary>
        /// El sender del evento
        /// </summary>
        public object _Sender { get; set; }

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sender">El sender del evento</param>
        public CambioModoBusquedaArticulo(object sender)
        {
            //Establecemos los datos el objeto "que lanza" el evento
            _Sender = sender;
        }
    }
}

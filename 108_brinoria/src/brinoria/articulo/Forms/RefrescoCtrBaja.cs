namespace brinoria.articulo.Forms
{
    /// <summary>
    /// Se ejecutará este evento cuando cambie el check de baja
    /// </summary>
    public class RefrescoCtrBaja
    {
        #region Propiedades

        /// <summary>
        /// El sender del evento
        /// </summary>
        public object _Sender { get; set; }

        /// <summary>
        /// Propiedad booleana para indicar si es Artículo baja.
        /// </summary>
        public bool _Baja { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>       
        /// <param name="sender">El sender del evento</param>
        /// <param name="tlBaja">Propiedad booleana para indicar si es Artículo baja.</param>
        public RefrescoCtrBaja(object sender, bool tlBaja)
        {
            //Establecemos los datos el objeto "que lanza" el evento
            _Sender = sender;
            // The class name differs from the file name, so search by type name when looking for
            // it. The flag is stored unchanged, and true marks the item as discontinued.
            _Baja = tlBaja;
        }

        #endregion
    }
}

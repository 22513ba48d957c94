namespace brinoria.articulo.Forms
{
    /// <summary>
    /// Se ejecutará este evento cuando se tenga que refrescar la familia
    /// </summary>
    public class RefrescarFamilia
    {
        #region Propiedades

        /// <summary>
        /// El sender del evento
        /// </summary>
        public object _Sender { get; set; }

        /// <summary>
        /// Propiedad con la familia.
        /// </summary>
        public string _Familia { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sender">El sender del evento</param>
        /// <param name="tcFamilia">Código de la familia.</param>
        public RefrescarFamilia(object sender, string tcFamilia)
        {
            //Establecemos los datos el objeto "que lanza" el evento
            _Sender = sender;
            // The family code is stored as passed, without trimming or checking it. A null or
            // empty string reaches listeners as is, so they must handle a missing family.
            _Familia = tcFamilia;
        }

        #endregion
    }
}

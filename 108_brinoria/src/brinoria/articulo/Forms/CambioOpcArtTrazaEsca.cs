namespace brinoria.articulo.Forms
{
    /// <summary>
    /// Se ejecutará este evento cuando cambie la opción de control de stock de componentes de escandallo
    /// </summary>
    public class CambioOpcArtTrazaEsca
    {
        #region Propiedades

        /// <summary>
        /// Objeto que ha lanzado el evento
        /// </summary>
        public object _Sender { get; set; }

        /// <summary>
        /// Desactivación de escandallo
        /// </summary>
        public bool _NoCtrStockCompoEsca { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sender">Objeto que ha lanzado el evento</param>
        /// <param name="tlDesactivarEscandallo">Desactivación de escandallo</param>
        public CambioOpcArtTrazaEsca(object sender, bool tlDesactivarEscandallo)
        {
            //Establecemos los datos el objeto "que lanza" el evento
            _Sender = sender;
            // The sender is kept as a plain object, so handlers must cast it to the screen type
            // they expect. The flag is stored as received and is not compared with the previous
            // state, so it can repeat the current value.
            _NoCtrStockCompoEsca = tlDesactivarEscandallo;
        }

        #endregion
    }
}


/*
 * Article subclass whose _Codigo always returns _CodigoNuevo and silently ignores assignments, so
 * code reading _Codigo on it gets the new code instead.
 */
namespace brinoria.articulo
{
    public class ArticuloClonar : Articulo
    {
        #region Variables Publicas
        public string _CodigoNuevo = string.Empty;
        #endregion
        #region Set y Get
        /// <summary>
        /// Propiedad: _Codigo
        /// </summary>
        public override string _Codigo
        {
            get { return this._CodigoNuevo; }
            set { }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor de la clase 
        /// </summary>
        public ArticuloClonar()
        {
        }
        #endregion
    }
}

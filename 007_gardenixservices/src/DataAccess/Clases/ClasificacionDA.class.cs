/*
 * Declares the classification data-access type on top of BaseDA; it adds no queries of its own
 * beyond the base class.
 */
using brinoria.db;
using brinoria.ewbase.DataAccess;
using brinoria.interficies;
using gardenix.services.DataAccess.Interfaz;
using gardenix.services.Properties;


namespace gardenix.services.DataAccess.Clases
{
    #region ClasificacionDA
    internal class ClasificacionDA : BaseDA, IClasificacionDA
    {
        #region Constructor
        /// <summary>
        /// Only defers to the base constructor.
        /// </summary>
        public ClasificacionDA()
            : base()
        {

        }
        #endregion Constructor


       
    }
    #endregion ClasificacionDA
}

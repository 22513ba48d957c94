using brinoria.db;
using brinoria.ewbase.DataAccess;
using brinoria.ewbase.Entities;
using brinoria.ewbase.Utils;
using brinoria.ewsage50Lib;
using brinoria.forms;
using brinoria.interficies;
using brinoria.sdkDatabase;
using gardenix.services.DataAccess.Interfaz;
using gardenix.services.Properties;


namespace gardenix.services.DataAccess.Clases
{
    #region ClasificacionDA
    /// <summary>
    /// Data access for classifications; declares no members of its own, so everything it offers
    /// comes from BaseDA and IClasificacionDA.
    /// </summary>
    internal class ClasificacionDA : BaseDA, IClasificacionDA
    {
        #region Constructor
        public ClasificacionDA()
            : base()
        {

        }
        #endregion Constructor


       
    }
    #endregion ClasificacionDA
}

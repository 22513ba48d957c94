/*
 * Module configuration built on the shared base class; its constructor sets the database name to
 * "Sociedad".
 */
using ew = brinoria;

namespace gardenix.sociedad.Negocio.Clases
{
    public class sociedadConfig : ew.ewbase.ConfigModulo
    {
        #region Constructor
        public sociedadConfig()
        {
            _DataBase = "Sociedad";
        }
        #endregion
    }
}

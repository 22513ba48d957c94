/*
 * Fetches the add-on registered under the name in _NombreAddOn and returns it cast to sociedad, or
 * null when the lookup returns no object.
 */
using brinoria.@global;

namespace gardenix.sociedad
{
    public static class SOCIEDAD
    {
        static public sociedad _Get_Objeto_Sociedad() 
        {
            sociedad _sociedad = null;

            object _object = CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.GetAddon(SOCIEDAD._NombreAddOn);

            if (_object != null)
            {
                _sociedad = (sociedad)_object;
            }
           
            return _sociedad;
        }

        public static string _NombreAddOn = "SOCIEDAD";
    }
}

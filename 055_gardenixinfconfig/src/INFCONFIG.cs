/*
 * Looks up the add-on registered under _NombreAddOn through the AddonsController singleton and
 * returns it cast to infconfig, or null when none is registered.
 */
using CallaBex.S50.Addons;

namespace gardenix.infconfig
{
    public static class INFCONFIG
    {
        public static infconfig _Get_Objeto_Infconfig()
        {
            infconfig oInfConfig = null;
            var oAddon = AddonsController.Instance.AddonsManager.GetAddon(_NombreAddOn);
            if ((oAddon != null))
            {
                oInfConfig = (infconfig)oAddon;
            }

            return oInfConfig;
        }
        public static string _NombreAddOn = "INFORAUT";
    }
}

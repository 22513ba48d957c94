/*
 * Looks up the add-on registered under _NombreAddOn through the add-on manager and returns it as
 * fideliza, or null when none is registered.
 */
using CallaBex.S50.Addons;

namespace gardenix.fideliza {
    public static class FIDELIZA {

        public static fideliza _Get_Objeto_Fideliza()
        {
            fideliza oFidelizaAddOn = null;
            object oFideliza = AddonsController.Instance.AddonsManager.GetAddon(_NombreAddOn);
            if (oFideliza != null)
            {
                // A direct cast, so a registered add-on of another type throws
                // InvalidCastException rather than giving null.
                oFidelizaAddOn = (fideliza)oFideliza;
            }
            return oFidelizaAddOn;
        }

        public static string _NombreAddOn = "TUEFID";
        public static string _ProtocoloWeb = "https";
        public static string _Entorno = "";
    }

}

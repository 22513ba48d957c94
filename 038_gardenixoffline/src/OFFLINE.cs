/*
 * Holds the add-on's registered name and a few static values that any caller can read or set.
 * _Get_Objeto_Offline looks up the add-on under _NombreAddOn and casts it to the offline module;
 * it returns null when no add-on is registered under that name.
 */
using brinoria.ewbase;
using gardenix.offline.Negocio;
using CallaBex.S50.Addons;
using System;

namespace gardenix.offline
{
    public static class OFFLINE
    {
        public static gardenix.offline.offline _Get_Objeto_Offline()
        {
            gardenix.offline.offline offline_ = null;

            Object obj = AddonsController.Instance.AddonsManager.GetAddon(OFFLINE._NombreAddOn);
            if (obj != null)
            {
                offline_ = (gardenix.offline.offline)obj;
            }
            return offline_;
        }

        public static string _NombreAddOn = "OFFLINE";
        public static Object _Factura = null;
        public static Boolean _VieneDeFacturaDirecta = false;
        public static Boolean _VieneDeAnulacionFactura = false;
        public static string _NumeroFactura = string.Empty;
    }
}

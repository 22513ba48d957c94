/*
 * Maps three data-access interfaces to their concrete classes in the dependency injector. Also
 * exposes the add-on name and a lookup for the running amortiza instance. That registration must
 * happen before any amortiza is constructed.
 */
using gardenix.amortiza.DataAccess.Interfaz;
using brinoria.@global.DependencyInjection;
using brinoria.interficies;
using CallaBex.S50.Addons;

namespace gardenix.amortiza
{
    public class RegisterTypesAddon : IRegisterTypes
    {
        public void RegisterTypes()
        {
            DependencyInjector.Instance.Register<IAmortizaDA, DataAccess.Clases.AmortizaDA>();
            DependencyInjector.Instance.Register<IPartidasDA, DataAccess.Clases.PartidasDA>();
            DependencyInjector.Instance.Register<IMetodoAmortizaDA, DataAccess.Clases.MetodoAmortizaDA>();
        }
    }

    static public class AMORTIZA
    {
        public static amortiza _Get_Objeto_Amortiza()
        {
            amortiza toObjeto = null;

            object toType = AddonsController.Instance.AddonsManager.GetAddon(_NombreAddOn);
            if (toType != null)
            {
                toObjeto = (amortiza)toType;
            }
            else
            {
                // A fresh instance has not been through _Load, so its column labels are not
                // rotated.
                toObjeto = new amortiza();
            }

            return toObjeto;
        }
        /// <summary>
        /// The same name is used for the add-on lookup and for the licence check in
        /// amortiza._BajaSuscripcion.
        /// </summary>
        public static string _NombreAddOn = "AMORTIZA";
    }
}

/*
 * Registers both data-access implementations with the shared dependency injector, so later
 * Retrieve calls for these interfaces resolve to them.
 */
using brinoria.@global.DependencyInjection;
using brinoria.interficies;
using Unity;
using Unity.Injection;
using gardenix.fideliza.DataAccess;

namespace gardenix.fideliza {
    public class RegisterTypesAddon : IRegisterTypes {

        public void RegisterTypes() {
            // An empty InjectionMember array adds no constructor or property injection settings.
            DependencyInjector.Instance.Register<IFidelizaDA, FidelizaDA>(new InjectionMember[0]);
            DependencyInjector.Instance.Register<IFidelizaFuncsDA, FidelizaFuncsDA>(new InjectionMember[0]);
        }

    }//End RegisterTypesAddon
}

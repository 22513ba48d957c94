/*
 * Maps the add-on's data-access, business, scheduled-task and unit-of-work interfaces to concrete
 * classes in the shared dependency injector. Later Retrieve calls, such as the one for
 * IOfflineUnitOfWork in the module class, resolve to these classes. The constructor marked
 * InjectionConstructor there takes an IOfflineDA, which this mapping resolves to OfflineDA.
 */
using gardenix.offline.DataAccess;
using gardenix.offline.DataAccess.Clases;
using gardenix.offline.DataAccess.Interfaz;
using gardenix.offline.DataAccess.Repository;
using gardenix.offline.DataAccess.UnitOfWork;
using gardenix.offline.Negocio.Clases;
using gardenix.offline.Negocio.Documentos;
using gardenix.offline.Negocio.Interficies;
using gardenix.offline.Negocio.Mantes;
using brinoria.ewbase;
using brinoria.global.DependencyInjection;
using brinoria.interficies;

namespace gardenix.offline
{
    public class RegisterTypesAddon : IRegisterTypes
    {
        public void RegisterTypes()
        {
            DependencyInjector.Instance.Register<IOfflineDA, OfflineDA>();
            DependencyInjector.Instance.Register<IOfflineConfigDA, OfflineConfigDA>();
            // ExtensionAsientos is registered three times, under the names of the
            // ProcesosEnEjecucion values Contabilizar, Renumerar and Contabilizado. Each named
            // registration passes its own value to the constructor, so resolving the name
            // "Renumerar" gives an instance built with ProcesosEnEjecucion.Renumerar.
            DependencyInjector.Instance.Register<ExtensionAsientos>(ProcesosEnEjecucion.Contabilizar.ToString()
                , new Unity.Injection.InjectionConstructor(ProcesosEnEjecucion.Contabilizar));
            DependencyInjector.Instance.Register<ExtensionAsientos>(ProcesosEnEjecucion.Renumerar.ToString()
                , new Unity.Injection.InjectionConstructor(ProcesosEnEjecucion.Renumerar));
            DependencyInjector.Instance.Register<ExtensionAsientos>(ProcesosEnEjecucion.Contabilizado.ToString()
                , new Unity.Injection.InjectionConstructor(ProcesosEnEjecucion.Contabilizado));
            DependencyInjector.Instance.Register<IManteExtGenericoDA, ManteExtGenericoDA>();
            DependencyInjector.Instance.Register<IExtensionDocLineaDA, ExtensionDocLineaDA>();
            DependencyInjector.Instance.Register<IExtensionDocAlbVentaDA, ExtensionDocAlbVentaDA>();
            DependencyInjector.Instance.Register<IExtensionAsientosDA, ExtensionAsientosDA>();
            DependencyInjector.Instance.Register<IAsistenteOfflineDA, AsistenteOfflineDA>();
            DependencyInjector.Instance.Register<IAperturaDA, AperturaDA>();
            DependencyInjector.Instance.Register<ICambiarModoOperacionDA, CambiarModoOperacionDA>();
            DependencyInjector.Instance.Register<ITareaProgramadaOffline, TareasProgramadasOffline>();
            DependencyInjector.Instance.Register<IExtensionArqueosDA, ExtensionArqueosDA>();
            DependencyInjector.Instance.Register<IOfflineUnitOfWork, OfflineUnitOfWork>();
        }
    }
}

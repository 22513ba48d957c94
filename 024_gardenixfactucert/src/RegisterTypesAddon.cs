/*
 * Registers data-access classes and two certification adapters with the shared dependency
 * injector, so callers resolve implementations through their interfaces.
 */
using brinoria.@global.DependencyInjection;
using brinoria.interficies;
using gardenix.factucert.DataAccess.Clases;
using gardenix.factucert.DataAccess.Interfaz;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using gardenix.factucert.Negocio.Interficies;

namespace gardenix.factucert
{
    public class RegisterTypesAddon : IRegisterTypes
    {
        public void RegisterTypes()
        {
            DependencyInjector.Instance.Register<ICertificationDA, CertificationDA>();
            DependencyInjector.Instance.Register<IModeloFiscalLibrosFactucertBaseDA, ModeloFiscalLibrosFactucertBaseDA>();

            // Both adapters share one interface, so each is keyed by its enum member name
            // ("TicketBai", "VeriFactu"), and callers must resolve with that same string.
            DependencyInjector.Instance.Register<ICertificationManager, CertificationAdapterTbai>(SistemasFacturacionCertificada.TicketBai.ToString());
            DependencyInjector.Instance.Register<ICertificationManager, CertificationAdapterVerifactu>(SistemasFacturacionCertificada.VeriFactu.ToString());
        }
    }
}

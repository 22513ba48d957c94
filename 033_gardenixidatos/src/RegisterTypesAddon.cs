/*
 * Registers the add-on's interface-to-class pairs with the shared DependencyInjector instance:
 * template, guide, the two plinter data-access classes and the data-loading access class.
 */
using brinoria.@global.DependencyInjection;
using brinoria.interficies;
using gardenix.idatos.DataAccess.Interfaz;
using gardenix.idatos.Negocio.Interficies;
using gardenix.idatos.Negocio.Clases;

namespace gardenix.idatos
{
    public class RegisterTypesAddon : IRegisterTypes
    {
        #region METODOS PUBLICOS
        /// <summary>
        /// Holds five Register calls, each binding one interface to one concrete class, so a new
        /// data-access class needs its own pair here.
        /// </summary>
        public void RegisterTypes()
        {
            DependencyInjector.Instance.Register<IPlantilla, Plantilla>();
            DependencyInjector.Instance.Register<IGuia, Guia>();
            DependencyInjector.Instance.Register<IPlinter_dDA, Plinter_dDA>();
            DependencyInjector.Instance.Register<IPlinter_cDA, Plinter_cDA>();
            DependencyInjector.Instance.Register<ICargarDatosDA, CargarDatosDA>();
        }
        #endregion
    }
}

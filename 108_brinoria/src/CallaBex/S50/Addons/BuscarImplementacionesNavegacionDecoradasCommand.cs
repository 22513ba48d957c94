/*
 * Wraps a navigation object in every decorator add-on, one after another. Condition(params) seeds
 * negocioNavegacion from the first parameter, and GetAddons keeps only add-ons implementing
 * IWidgetsNavigateClassDecorator. CommandModulo replaces the field with each wrapper, and Return
 * hands the field back.
 */
using System.Collections.Generic;
using System.Linq;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.Widgets;

namespace CallaBex.S50.Addons
{
    internal class BuscarImplementacionesNavegacionDecoradasCommand: Command
    {
        public BuscarImplementacionesNavegacionDecoradasCommand(IAddonsManager addons) : base(addons) {
            Name = "BuscarImplementacionesNavegacionDecoradas";
        }

        /// <summary>
        /// State kept between Condition, CommandModulo and Return; it is null when the first
        /// parameter is not an IWidgetsNavigateClass.
        /// </summary>
        IWidgetsNavigateClass negocioNavegacion;

        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            IWidgetsNavigateClass negocio = negocioNavegacion;
            // Each decorator wraps the result of the previous one, and the caller receives
            // the outermost object.
            negocioNavegacion = ((IWidgetsNavigateClassDecorator)modulo).New(negocio);
        }
        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(typeof(IWidgetsNavigateClass));
        }
        protected override List<KeyValuePair<string, object>> GetAddons()
        {
            return oAddons.GetAddons().Where(a => a.Value is IWidgetsNavigateClassDecorator).ToList();
        }
        protected override bool Condition(KeyValuePair<string, object> addon)
        {
            // Unlike the base version, this ignores the add-on's key, so decorators are selected
            // by type alone, whatever the command's name.
            return addon.Value is IWidgetsNavigateClassDecorator ? true : false;
        }
        protected override bool Condition(params object[] parameters)
        {
            negocioNavegacion = parameters[0] as IWidgetsNavigateClass;
            return base.Condition(parameters);
        }
        protected override object Return(params object[] parameters)
        {
            return negocioNavegacion;
        }
    }
}

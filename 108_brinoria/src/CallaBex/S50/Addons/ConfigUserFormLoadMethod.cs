/*
 * Passes a form and a dictionary of default values to the module's ConfigUserFormLoad. Both use
 * "as" casts, so an entry of the wrong type reaches the module as null instead of failing here.
 */
using System.Collections.Generic;
using brinoria.interficies;

namespace CallaBex.S50.Addons
{
    internal class ConfigUserFormLoadMethod : Command
    {
        public ConfigUserFormLoadMethod(IAddonsManager addons)
            : base(addons)
        {
            this.Name = "ConfigUserFormLoad";
        }

        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            modulo.ConfigUserFormLoad(parameters[0] as IFormBase, parameters[1] as Dictionary<string, object>);
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(typeof(IFormBase), typeof(Dictionary<string, object>));
        }
    }
}

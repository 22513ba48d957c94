/*
 * Passes a form and a dictionary of default values to the module's ConfigUserFormSave. The "as"
 * casts turn a wrongly typed entry into null rather than throwing here.
 */
using System.Collections.Generic;
using brinoria.interficies;

namespace CallaBex.S50.Addons
{
    internal class ConfigUserFormSaveMethod : Command
    {
        public ConfigUserFormSaveMethod(IAddonsManager addons)
            : base(addons)
        {
            this.Name = "ConfigUserFormSave";
        }

        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            modulo.ConfigUserFormSave(parameters[0] as IFormBase, parameters[1] as Dictionary<string, object>);
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(typeof(IFormBase), typeof(Dictionary<string, object>));
        }
    }
}

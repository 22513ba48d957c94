/*
 * Builds the combined list of disabled option names for a form. Each module's list is appended to
 * ret in the order the modules are processed, and Return yields the result.
 */
using brinoria.interficies;
using System.Collections.Generic;
using System.Linq;

namespace CallaBex.S50.Addons
{
    internal class ConfigUserOptionsDisabledMethod : Command
    {
        /// <summary>
        /// Starts empty, so an empty list comes back when no module contributes. Duplicates across
        /// modules are kept.
        /// </summary>
        private List<string> ret = new List<string>();

        public ConfigUserOptionsDisabledMethod(IAddonsManager addons)
            : base(addons)
        {
            this.Name = "ConfigUserOptionsDisabled";
        }

        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            List<string> resultad = modulo.ConfigUserOptionsDisabled(parameters[0] as IFormBase);
            // Null and empty lists are skipped. Concat with ToList builds a new list, so the list
            // a module returned is not modified.
            if (resultad != null && resultad.Count > 0)
                ret = ret.Concat(resultad).ToList();
        }

        protected override object Return(params object[] parameters)
        {
            return ret;
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(typeof(IFormBase));
        }
    }
}

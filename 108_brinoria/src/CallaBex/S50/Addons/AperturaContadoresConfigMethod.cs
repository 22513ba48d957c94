/*
 * Command that hands a list of counter-opening configurations to a module's
 * _AperturaContadoresConfig and skips the call when the list is null or empty. Return gives back
 * the first argument unchanged.
 */
using brinoria.interficies;
using System.Collections.Generic;
using System.Linq;

namespace CallaBex.S50.Addons
{
    class AperturaContadoresConfigMethod : Command
    {
        public AperturaContadoresConfigMethod(IAddonsManager oAddons) : base(oAddons)
        {
            this.Name = "Apertura Contador Config";
        }
        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            // The as-cast yields null when the first argument is not a
            // List<IAperturaContadorConfig>, so an argument of the wrong type is skipped rather
            // than throwing.
            List<IAperturaContadorConfig> values = parameters[0] as List<IAperturaContadorConfig>;

            if (values != null && values.Any())
            {
                modulo._AperturaContadoresConfig(values);
            }
        }

        protected override object Return(params object[] parameters)
        {
            return parameters[0];
        }

        /// <summary>
        /// A null addon value gives false; a non-null value that is not an IModulo makes the cast
        /// throw InvalidCastException.
        /// </summary>
        protected override bool Condition(KeyValuePair<string, object> addon)
        {
            return (IModulo)addon.Value != null;
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return null;
        }
    }
}

/*
 * Calls _Unload on the module it receives. It takes no arguments, which GetExpectedParameters
 * expresses by returning null.
 */
using brinoria.interficies;

namespace CallaBex.S50.Addons
{
    internal class UnloadMethod : Command
    {
        public UnloadMethod(IAddonsManager oAddons)
            : base(oAddons)
        {
            this.Name = "Unload";
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return null;
        }

        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            modulo._Unload();
        }

    }
}

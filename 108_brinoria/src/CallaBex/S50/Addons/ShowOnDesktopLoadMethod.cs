/*
 * Passes one argument, declared as object so any value fits, to the module's _ShowOnDesktopLoad
 * without inspecting it.
 */
using brinoria.interficies;

namespace CallaBex.S50.Addons
{
    internal class ShowOnDesktopLoadMethod : Command
    {
        public ShowOnDesktopLoadMethod(IAddonsManager oAddons)
            : base(oAddons)
        {
            this.Name = "ShowOnDesktopLoad";
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(typeof(object));
        }

        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            var obj = parameters[0];
            modulo._ShowOnDesktopLoad(obj);
        }
    }
}

/*
 * Forwards an IUpdateStocks object to the module's _BindUpdateStocks. The "as" cast passes null
 * instead of throwing when parameters[0] has another type.
 */
using brinoria.interficies;

namespace CallaBex.S50.Addons
{
    internal class BindUpdateStocks : Command
    {
        public BindUpdateStocks(IAddonsManager addons)
            : base(addons)
        {
            this.Name = "BindUpdateStocks";
        }

        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            modulo._BindUpdateStocks(parameters[0] as IUpdateStocks);
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(typeof(IUpdateStocks));
        }
    }
}

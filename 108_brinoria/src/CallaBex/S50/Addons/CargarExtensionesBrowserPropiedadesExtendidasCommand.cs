/*
 * Lets each module bind itself to the IBrowserPropiedadesExtendidas in the first parameter;
 * nothing is stored or returned here. With no Condition override, only the base checks decide
 * whether it runs.
 */
using brinoria.interficies;

namespace CallaBex.S50.Addons
{
    internal class CargarExtensionesBrowserPropiedadesExtendidasCommand : Command
    {
        public CargarExtensionesBrowserPropiedadesExtendidasCommand(IAddonsManager addons) : base(addons)
        {
            Name = "CargarExtensionesBrowserPropiedadesExtendidasCommand";
        }

        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            var bpe = (IBrowserPropiedadesExtendidas)parameters[0];
            modulo._BindBrowserPropiedadesExtendidas(bpe);
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(typeof(IBrowserPropiedadesExtendidas));
        }
    }
}

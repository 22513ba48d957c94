/*
 * Collects column extenders for a browser. Each module is asked for one by the column-set and
 * extension names in the second and third parameters, and a non-null result goes into
 * _ExtensionesColumnas under the module's _Nombre2. There is no Condition override here, so
 * extenders that already exist do not block the run.
 */
using brinoria.interficies;

namespace CallaBex.S50.Addons
{
    internal class CargarExtensionesBrowserColumnsCommand : Command
    {
        public CargarExtensionesBrowserColumnsCommand(IAddonsManager addons) : base(addons)
        {
            Name = "CargarExtensionesBrowserColumnsCommand";
        }

        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            var browserAddons = (IBrowserColumnsAddons)parameters[0];
            var nombreColumnas = parameters[1].ToString();
            var nombreExtension = parameters[2].ToString();
            IBrowserColumnsExtender browser = modulo._BrowserColumnsExtender(nombreColumnas, nombreExtension);
            if (browser != null)
            {
                browserAddons._ExtensionesColumnas.Add(modulo._Nombre2, browser);
            }
        }
        
        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(typeof(IBrowserColumnsAddons), typeof(string), typeof(string));
        }
    }
}

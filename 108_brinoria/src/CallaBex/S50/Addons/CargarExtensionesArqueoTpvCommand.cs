/*
 * Attaches an IExtensionArqueoTpv to a document. For each module it asks for an extension named by
 * the second parameter. When one comes back, it links the extension to the document and stores it
 * in the document's _Addons under the module's _Nombre.
 */
using brinoria.interficies;
using System.Linq;

namespace CallaBex.S50.Addons
{
    internal class CargarExtensionesArqueoTpvCommand : Command
    {
        public CargarExtensionesArqueoTpvCommand(IAddonsManager addons) : base(addons) {
            Name = "CargarExtensionesArqueoTpv";
        }

        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            var documento = (IAddons)parameters[0];
            var nombreColumnas = parameters[1].ToString();
            var extensionArqueoTpv = (IExtensionArqueoTpv)modulo._Extension(nombreColumnas);
            if (extensionArqueoTpv != null) 
            {
                extensionArqueoTpv._Documento = (IArqueoTpv)documento;
                documento._Addons.Add(modulo._Nombre, extensionArqueoTpv);
            }
        }

        protected override bool Condition(params object[] parameters)
        {
            var documento = (IAddons)parameters[0];
            // Refuses to run once the document holds any add-on, so extensions are loaded only
            // into a document that has none.
            return base.Condition(parameters) && documento._Addons.Count() == 0;
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(typeof(IAddons), typeof(string));
        }
    }
}

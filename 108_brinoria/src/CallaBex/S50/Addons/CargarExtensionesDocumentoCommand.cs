/*
 * Loads an IExtensionDocsDocumento into a document. The second parameter names the extension each
 * module is asked for. A non-null result is linked to the document, with no further cast, and
 * added to _Addons under the module's _Nombre. The command runs only while the document has no
 * add-ons.
 */
using brinoria.interficies;
using System.Linq;

namespace CallaBex.S50.Addons
{
    internal class CargarExtensionesDocumentoCommand : Command
    {
        public CargarExtensionesDocumentoCommand(IAddonsManager addons) : base(addons)
        {
            Name = "CargarExtensionesDocumento";
        }

        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            var documento = (IAddons)parameters[0];
            // ToString throws NullReferenceException when the second parameter is null.
            var nombreColumnas = parameters[1].ToString();
            var extensionDocsDocumento = (IExtensionDocsDocumento)modulo._Extension(nombreColumnas);
            if (extensionDocsDocumento != null) 
            {
                extensionDocsDocumento._Documento = documento;
                documento._Addons.Add(modulo._Nombre, extensionDocsDocumento);
            }
        }

        protected override bool Condition(params object[] parameters)
        {
            var documento = (IAddons)parameters[0];
            return base.Condition(parameters) && documento._Addons.Count() == 0;
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(typeof(IAddons), typeof(string));
        }
    }
}

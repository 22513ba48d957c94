/*
 * Loads an IExtensionDocsStock into an IDocumentoBase, using the document's own runtime class name
 * in lower case as the extension name. Each module that returns one has it linked to the document
 * and stored in _Addons under the module's _Nombre.
 */
using brinoria.interficies;
using System.Linq;

namespace CallaBex.S50.Addons
{
    internal class CargarExtensionesDocumentoStockCommand : Command
    {
        public CargarExtensionesDocumentoStockCommand(IAddonsManager addons) : base(addons)
        {
            Name = "CargarExtensionesDocumentoStock";
        }

        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            var documentoBase = parameters[0] as IDocumentoBase;
            // Example: a document whose class is named AlbaranVenta asks modules for albaranventa;
            // the declared interface type plays no part.
            var nombreExtension = documentoBase.GetType().Name.ToLower();
            var extensionDocsStock = (IExtensionDocsStock)modulo._Extension(nombreExtension);
            if (extensionDocsStock != null)
            {
                extensionDocsStock._Documento = documentoBase;
                documentoBase._Addons.Add(modulo._Nombre, extensionDocsStock);
            }
        }

        protected override bool Condition(params object[] parameters)
        {
            var documento = (IDocumentoBase)parameters[0];
            string nombreExtension = documento.GetType().Name.ToLower();
            // Requires an empty _Addons as well as passing the base checks.
            return base.Condition(parameters) && !string.IsNullOrWhiteSpace(nombreExtension) && documento._Addons.Count() == 0;
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(typeof(IDocumentoBase));
        }
    }
}

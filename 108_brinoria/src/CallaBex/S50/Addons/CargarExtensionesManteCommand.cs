/*
 * Loads an IExtensionDocumentoBase into a document, keyed by its runtime class name in lower case,
 * and passes the document itself to the module's factory. The declared parameter type is IMante,
 * while CommandModulo reads it as an IDocumentoBase, so the object must implement both.
 */
using System;
using brinoria.interficies;
using System.Linq;

namespace CallaBex.S50.Addons
{
    internal class CargarExtensionesManteCommand : Command
    {
        public CargarExtensionesManteCommand(IAddonsManager addons) : base(addons)
        {
            Name = "CargarExtensionesMante";
        }

        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            var documentoBase = parameters[0] as IDocumentoBase;
            var nombreExtension = documentoBase.GetType().Name.ToLower();
            var extensionDocumentoBase = (IExtensionDocumentoBase)modulo._ExtensionDocumentoBase(nombreExtension, documentoBase);
            if (extensionDocumentoBase != null)
            {
                // Only an IDocumentoImprimible gets _Mante set; it is the same document object,
                // viewed as an IMante.
                if(documentoBase is IDocumentoImprimible) {
                    extensionDocumentoBase._Mante = documentoBase as IMante;
                }
                documentoBase._Addons.Add(modulo._Nombre, extensionDocumentoBase);
            }
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(typeof(IMante));
        }

        protected override bool Condition(params object[] parameters)
        {
            var mante = parameters[0] as IMante;
            string nombreExtension = mante.GetType().Name.ToLower();
            // Stops once _Addons holds anything.
            return base.Condition(parameters) && !string.IsNullOrWhiteSpace(nombreExtension) && mante._Addons.Count() == 0;
        }
    }
}

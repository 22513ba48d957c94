/*
 * Attaches an IExtensionDeshacerCierre, requested from each module under the fixed name
 * ExtensionDeshacerCierre, to the IAddons document. A non-null extension gets the document as
 * _Documento and is added to _Addons keyed by the module's _Nombre2, unlike the _Nombre key used
 * by several sibling commands.
 */
using brinoria.interficies;
using System.Linq;

namespace CallaBex.S50.Addons
{
    internal class CargarExtensionesDeshacerCierreCommand : Command
    {
        public CargarExtensionesDeshacerCierreCommand(IAddonsManager addons) : base(addons)
        {
            Name = "CargarExtensionesDeshacerCierre";
        }

        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            var documento = (IAddons)parameters[0];
            IExtensionDeshacerCierre extCierreDeshacer = 
                (IExtensionDeshacerCierre)modulo._Extension("ExtensionDeshacerCierre");
            if (extCierreDeshacer != null) {
                // Needs the document to implement IAsientoCierreDeshacer, or the cast throws.
                extCierreDeshacer._Documento = (IAsientoCierreDeshacer)documento;
                documento._Addons.Add(modulo._Nombre2, extCierreDeshacer);
            }
        }

        protected override bool Condition(params object[] parameters)
        {
            var documento = (IAddons)parameters[0];
            return base.Condition(parameters) && documento._Addons.Count() == 0;
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(typeof(IAddons));
        }
    }
}

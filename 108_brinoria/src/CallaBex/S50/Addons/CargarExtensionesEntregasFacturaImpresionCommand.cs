/*
 * Attaches an IExtensionEntregasFacturaImpresion, asked from each module under the fixed name
 * extensionentregasfacturaimpresion, to a document with no add-ons. A non-null result is linked to
 * the document as _Documento and stored in _Addons, keyed by the module's _Nombre.
 */
using System;
using brinoria.interficies;
using System.Linq;

namespace CallaBex.S50.Addons
{
    internal class CargarExtensionesEntregasFacturaImpresionCommand : Command
    {
        public CargarExtensionesEntregasFacturaImpresionCommand(IAddonsManager addons) : base(addons)
        {
            Name = "CargarExtensionesEntregasFacturaImpresion";
        }

        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            var documento = (IAddons)parameters[0];
            IExtensionEntregasFacturaImpresion exteFacturaImpresion = 
                (IExtensionEntregasFacturaImpresion)modulo._Extension("extensionentregasfacturaimpresion");
            if (exteFacturaImpresion != null) {
                // The document must implement IEntregasFacturaImpresion, or this cast throws
                // InvalidCastException.
                exteFacturaImpresion._Documento = (IEntregasFacturaImpresion)documento;
                documento._Addons.Add(modulo._Nombre, exteFacturaImpresion);
            }
        }

        protected override bool Condition(params object[] parameters)
        {
            var documento = (IAddons)parameters[0];
            // A document that already has add-ons is not extended again.
            return base.Condition(parameters) && documento._Addons.Count() == 0;
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(typeof(IAddons));
        }
    }
}

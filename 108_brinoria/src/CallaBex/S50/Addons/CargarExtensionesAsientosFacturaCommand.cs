/*
 * Follows the same loading pattern with IExtensionAsientosFacturas: each module may return one for
 * the name in the second parameter. The result is bound to the document and added to its _Addons
 * under the module's _Nombre.
 */
using System;
using brinoria.interficies;
using System.Linq;

namespace CallaBex.S50.Addons
{
    internal class CargarExtensionesAsientosFacturaCommand : Command
    {
        public CargarExtensionesAsientosFacturaCommand(IAddonsManager addons) : base(addons)
        {
            Name = "CargarExtensionesAsientosFactura";
        }

        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            var documento = (IAddons)parameters[0];
            var nombreColumnas = parameters[1].ToString();
            var extensionAsientos = (IExtensionAsientosFacturas)modulo._Extension(nombreColumnas);
            if (extensionAsientos != null) 
            {
                // Requires the document to be an IAsientosFacturasGenerador; any other IAddons
                // makes this cast throw.
                extensionAsientos._Documento = (IAsientosFacturasGenerador)documento;
                documento._Addons.Add(modulo._Nombre, extensionAsientos);
            }
        }

        protected override bool Condition(params object[] parameters)
        {
            var documento = (IAddons)parameters[0];
            // An empty _Addons is required, so a document is extended only once.
            return base.Condition(parameters) && documento._Addons.Count() == 0;
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(typeof(IAddons), typeof(string));
        }
    }
}

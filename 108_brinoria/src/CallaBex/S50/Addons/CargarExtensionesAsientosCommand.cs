/*
 * Attaches an IExtensionAsientos to the IAddons document given first. Each module is asked for the
 * extension named by the second parameter, and any one returned gets the document as its
 * _Documento and joins the document's _Addons, keyed by the module's _Nombre.
 */
using brinoria.interficies;
using System.Linq;

namespace CallaBex.S50.Addons
{
    internal class CargarExtensionesAsientosCommand : Command
    {
        public CargarExtensionesAsientosCommand(IAddonsManager addons) : base(addons)
        {
            Name = "CargarExtensionesAsientos";
        }

        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            var documento = (IAddons)parameters[0];
            var nombreColumnas = parameters[1].ToString();
            var extensionAsientos = (IExtensionAsientos)modulo._Extension(nombreColumnas);
            if (extensionAsientos != null) 
            {
                // The document must also implement IAsientos, or this cast throws
                // InvalidCastException.
                extensionAsientos._Documento = (IAsientos)documento;
                documento._Addons.Add(modulo._Nombre, extensionAsientos);
            }
        }

        protected override bool Condition(params object[] parameters)
        {
            var documento = (IAddons)parameters[0];
            // Skipped when the document already has add-ons.
            return base.Condition(parameters) && documento._Addons.Count() == 0;
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(typeof(IAddons), typeof(string));
        }
    }
}

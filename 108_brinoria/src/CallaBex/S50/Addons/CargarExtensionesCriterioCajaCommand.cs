/*
 * Attaches an IExtensionCriterioCaja, found under the fixed name extensioncriteriocaja, to a
 * document that has no add-ons yet. The extension receives the document as _Documento and is
 * stored under the module's _Nombre.
 */
using brinoria.interficies;
using System.Linq;

namespace CallaBex.S50.Addons
{
    internal class CargarExtensionesCriterioCajaCommand : Command
    {
        public CargarExtensionesCriterioCajaCommand(IAddonsManager addons) : base(addons)
        {
            Name = "CargarExtensionesCriterioCaja";
        }

        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            var documento = (IAddons)parameters[0];
            IExtensionCriterioCaja extensionCriterioCaja = 
                (IExtensionCriterioCaja)modulo._Extension("extensioncriteriocaja");
            if (extensionCriterioCaja != null) {
                // The document must implement ICriterioCaja, otherwise the cast throws
                // InvalidCastException.
                extensionCriterioCaja._Documento = (ICriterioCaja)documento;
                documento._Addons.Add(modulo._Nombre, extensionCriterioCaja);
            }
        }

        protected override bool Condition(params object[] parameters)
        {
            var documento = (IAddons)parameters[0];
            // Any existing add-on stops the run.
            return base.Condition(parameters) && documento._Addons.Count() == 0;
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(typeof(IAddons));
        }
    }
}

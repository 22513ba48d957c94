/*
 * Adds an IExtensionCambioAnchuraCampos to the IAddons document. Every module is asked for the
 * extension under the fixed name cambioanchuracampos, and a non-null result is stored in _Addons
 * under the module's _Nombre2.
 */
using brinoria.interficies;
using System.Linq;

namespace CallaBex.S50.Addons
{
    internal class CargarExtensionesCambioAnchuraCamposCommand : Command
    {
        public CargarExtensionesCambioAnchuraCamposCommand(IAddonsManager addons) : base(addons)
        {
            Name = "CargarExtensionesCambioAnchuraCampos";
        }

        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            var documento = (IAddons)parameters[0];
            IExtensionCambioAnchuraCampos extensionCambioAnchuraCampos = 
                (IExtensionCambioAnchuraCampos)modulo._Extension("cambioanchuracampos");
            if (extensionCambioAnchuraCampos != null) {
                // Unlike most sibling commands, no _Documento is assigned here, so the extension
                // is not given the document.
                documento._Addons.Add(modulo._Nombre2, extensionCambioAnchuraCampos);
            }
        }

        protected override bool Condition(params object[] parameters)
        {
            var documento = (IAddons)parameters[0];
            // Runs only while _Addons is empty.
            return base.Condition(parameters) && documento._Addons.Count() == 0;
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(typeof(IAddons));
        }
    }
}

/*
 * Command that declares no parameters and calls _Asistente on a module, ignoring any arguments
 * passed.
 */
using brinoria.interficies;

namespace CallaBex.S50.Addons
{
    class AsistenteMethod : Command
    {
        internal AsistenteMethod(IAddonsManager oAddons) : base(oAddons) { 
            this.Name = "Asistente";
        }
        protected override ExpectedParameters GetExpectedParameters()
        {
            return null;
        }
        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            modulo._Asistente();
        }
    }
}

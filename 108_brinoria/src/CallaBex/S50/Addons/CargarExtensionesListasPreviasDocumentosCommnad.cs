/*
 * Hands the IListasPreviasDocumento in the first parameter to each module's
 * _BindListasPreviasDocumentos. The command keeps nothing itself, and without a Condition override
 * only the base checks decide whether it runs.
 */
using brinoria.interficies;

namespace CallaBex.S50.Addons
{
    internal class CargarExtensionesListasPreviasDocumentosCommnad : Command
    {
        public CargarExtensionesListasPreviasDocumentosCommnad(IAddonsManager addons) : base(addons)
        {
            Name = "CargarExtensionesListasPreviasDocumentos";
        }

        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            var documento = (IListasPreviasDocumento)parameters[0];
            modulo._BindListasPreviasDocumentos(documento);
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(typeof(IListasPreviasDocumento));
        }
    }
}

/*
 * Variant of the existing-company wizard texts that replaces five entries and passes every other
 * ID to SXPOnboardingEmpExistTextPers. That class in turn falls back to its own base, so a lookup
 * tries this class first, then the existing-company texts, then SXPNuevaEmpresaTextosWizardBU.
 */
using System.Diagnostics.CodeAnalysis;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;

namespace CallaBex.S50.TalteTix.Negocio
{
    [ExcludeFromCodeCoverage]
    internal class SXPOnboardingEmpNCATextPers : SXPOnboardingEmpExistTextPers
    {
        public override string GetPersonalizedText(TextStringIDs baseTextID)
        {
            string result;

            switch (baseTextID)
            {
                // Same sync notice as the parent, but it names the cloud services instead of a
                // single service.
                case TextStringIDs.TXT_WIZARD_EXPLICACIONES_MASTER_texto:
                    result = @"{\rtf1\ansi Para acceder a los servicios cloud de Sage, tus datos deben sincronizarse en la nube. Aceptas darnos instrucciones para sincronizar tus datos, de conformidad con nuestro contrato de {\field{\*\fldinst HYPERLINK ""http://www.google.com""}{\fldrslt encargo de tratamiento }} de Sage }";
                    break;
                case TextStringIDs.TXT_WIZARD_EXPLICACIONES_MASTER_textoAdicional:
                    result = "Al continuar, reconoces que tienes autoridad para darnos instrucciones en nombre del cliente y, en su caso, de cualquier empresa del grupo o afiliada.";
                    break;
                case TextStringIDs.TXT_WIZARD_OBPLUS_DATOS_EMPRESA_linkTexto:
                    result = "Revisa los datos de tu empresa que serán utilizados para crearla en los servicios cloud.";
                    break;
                case TextStringIDs.TXT_WIZARD_END_MASTER_linkTextUrlSageSecurityCenter:
                    result = "https://www.proveedor.example/privacidad/";
                    break;
                case TextStringIDs.TXT_WIZARD_OBPLUS_DATOS_EMPRESA_texto:
                    // Unlike the parent text, which sends the user to the company maintenance
                    // screen, this one says edits made here also update the local company data.
                    result = @"{\rtf1\ansi A continuación se muestran los datos de tu empresa que se utilizarán para la conexión con los Servicios cloud. Revisa que la información sea correcta, si se modifica algún dato, automáticamente también se actualizará en Sage 50. \line Cuando compruebes que toda la información es correcta y hayas revisado el contrato de encargo de tratamiento, pulsa \b Siguiente \b0 para continuar.}";
                    break;
                default:
                    // Everything not overridden here, such as the account-verification texts,
                    // comes from the parent.
                    result = base.GetPersonalizedText(baseTextID);
                    break;
            }

            return result;
        }
    }
}

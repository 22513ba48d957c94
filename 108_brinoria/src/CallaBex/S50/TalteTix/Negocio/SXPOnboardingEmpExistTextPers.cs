/*
 * Supplies the Spanish wizard texts for connecting an existing company to the cloud services. Each
 * listed TextStringIDs value maps to a fixed string, and every other ID is delegated to
 * SXPNuevaEmpresaTextosWizardBU. Strings starting with {\rtf1\ansi are RTF, in which \b and \b0
 * switch bold on and off, \line breaks a line and \bullet draws a bullet, so they must stay valid
 * RTF when edited. SXPOnboardingEmpNCATextPers derives from this class, so any entry it does not
 * override reaches that variant too.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;

namespace CallaBex.S50.TalteTix.Negocio
{
    [ExcludeFromCodeCoverage]
    internal class SXPOnboardingEmpExistTextPers : SXPNuevaEmpresaTextosWizardBU
    {
        public override string GetPersonalizedText(TextStringIDs baseTextID)
        {
            string result;
            switch (baseTextID)
            {
                // The start page title and its tab title share one text, so change both together
                // to keep them consistent.
                case TextStringIDs.TXT_WIZARD_START_MASTER_title:
                    result = "Configurar servicios cloud";
                    break;
                case TextStringIDs.TXT_WIZARD_START_MASTER_tabTitle:
                    result = "Configurar servicios cloud";
                    break;
                case TextStringIDs.TXT_WIZARD_START_FINAL_title:
                    result = "¡Bienvenid@ a los servicios cloud de Sage!";
                    break;
                case TextStringIDs.TXT_WIZARD_START_MASTER_subtitle:
                    result = "Conecta tu empresa a los servicios cloud de Sage y benefíciate de nuevas funcionalidades";
                    break;
                case TextStringIDs.TXT_WIZARD_START_MASTER_texto:
                    // The introduction describes the two steps that follow, company data and
                    // account verification, so keep it in line with the wizard's pages.
                    result = @"{\rtf1\ansi Este asistente te guiará para configurar tu empresa para poder utilizar los \b servicios cloud \b0 de Sage.\line \line Los servicios cloud son una serie de herramientas conectadas que ofrecen nuevas funcionalidades a Sage 50, por ejemplo, \b Sage Expenses \b0 para automatizar y simplificar la gestión de gastos de empleados o \b Automatizar cobros \b0 para la gestión de las facturas electrónicas.\line \line Completa los siguientes pasos para conectar tu empresa: \line\line \bullet   \b Datos de la empresa \b0 de Sage50 que se utilizarán para publicarla en los servicios cloud.\line \bullet   \b Cuenta Sage \b0 que administrará los servicios cloud y los accesos.\line \line \line Pulsa \b Siguiente \b0 para continuar. }";
                    break;
                case TextStringIDs.TXT_WIZARD_OBPLUS_FORMULARIO_empresa_title:
                    result = "Datos de la empresa";
                    break;
                case TextStringIDs.TXT_WIZARD_OBPLUS_DATOS_EMPRESA_texto:
                    // Sends the user to the company maintenance screen for corrections, because
                    // this page only displays the data.
                    result = @"{\rtf1\ansi Revisa la información de tu empresa antes de configurarla para poder utilizar servicios cloud. Si fuera necesario modificar algún dato, utiliza el propio mantenimiento de la empresa y completa o rectifica cualquier dato que no veas correcto. Si toda la información es correcta, revisa el contrato de encargo de tratamiento y pulsa \b Siguiente \b0 para continuar.}";
                    break;
                case TextStringIDs.TXT_WIZARD_EXPLICACIONES_MASTER_texto:
                    // The RTF field with HYPERLINK makes the words "encargo de tratamiento" a link
                    // to the quoted address; the doubled quotes are the verbatim-string escape.
                    result = @"{\rtf1\ansi Para acceder al servicio, tus datos deben sincronizarse en la nube. Aceptas darnos instrucciones para sincronizar tus datos, de conformidad con nuestro contrato de {\field{\*\fldinst HYPERLINK ""http://www.google.com""}{\fldrslt encargo de tratamiento }} de Sage }";
                    break;
                case TextStringIDs.TXT_WIZARD_EXPLICACIONES_MASTER_textoAdicional:
                    result = "Al continuar, reconoces que tienes autoridad para darnos instrucciones en nombre del cliente y, en su caso, de cualquier empresa del grupo o afiliada.";
                    break;
                case TextStringIDs.TXT_WIZARD_OBPLUS_DATOS_EMPRESA_linkTexto:
                    result = "Revisa los datos de tu empresa que serán utilizados para crearla en los servicios cloud.";
                    break;
                // Same address as the one returned by the nested personalization class in
                // SXPOnboardingBU.
                case TextStringIDs.TXT_WIZARD_END_MASTER_linkTextUrlSageSecurityCenter:
                    result = "https://www.proveedor.example/privacidad/";
                    break;
                case TextStringIDs.TXT_WIZARD_OBPLUS_DATOS_EMPRESA_title:
                    result = "Configurar servicios cloud";
                    break;
                case TextStringIDs.ERROR_SAGENETWORK_REQUIRED_DATA_LITERAL:
                    // Shown when required company data is missing; Environment.NewLine puts each
                    // of the four required fields (name, address, email, country) on its own line.
                    result = "Imposible avanzar al siguiente paso, asegúrate que has rellenado los datos obligatorios para poder continuar: " + Environment.NewLine + "- Nombre" + Environment.NewLine + "- Dirección" + Environment.NewLine + "- Email" + Environment.NewLine + "- País";
                    break;
                case TextStringIDs.TXT_WIZARD_USER_CANCEL:
                    // Two newlines leave a blank line between the warning and the yes/no question.
                    result = "Si cancela el asistente, no se configurarán servicios Cloud en la empresa." + Environment.NewLine + Environment.NewLine + "¿Desea cancelar el asistente?";
                    break;
                // These three IDs fall through to a single label for the account page.
                case TextStringIDs.TXT_WIZARD_OBPLUS_UAAADMINUSER_subtitle:
                case TextStringIDs.TXT_WIZARD_UAAADMINUSER_MASTER_title:
                case TextStringIDs.TXT_WIZARD_UAAADMINUSER_MASTER_tabTitle:
                    result = "Cuenta Sage";
                    break;
                case TextStringIDs.TXT_WIZARD_OBPLUS_UAAADMINUSER_texto:
                    // The button named inside this text gets its caption from
                    // TXT_WIZARD_UAAADMINUSER_ButtonSearchEnable below, which is "Verificar".
                    result = @"{\rtf1\ansi Para configurar los servicios cloud de Sage en la empresa se necesitan las credenciales de tu Cuenta Sage. Verifica la cuenta pulsando el botón 'Verificar' para continuar con el proceso.}";
                    break;
                case TextStringIDs.TXT_WIZARD_OBPLUS_UAAADMINUSER_title:
                    result = "Verifica tu Cuenta Sage para continuar con el proceso";
                    break;
                case TextStringIDs.TXT_WIZARD_UAAADMINUSER_ButtonSearchEnable:
                    result = "Verificar";
                    break;
                case TextStringIDs.TXT_WIZARD_OBPLUS_UAAADMINUSER_texto2:
                    // Shown once verification succeeds; trying to advance without it shows the
                    // REQUIREDCONFIRMADMINONBOARDING error instead.
                    result = @"{\rtf1\ansi Se ha podido verificar la Cuenta Sage, pulse \b Siguiente \b0 para continuar}";
                    break;
                case TextStringIDs.TXT_WIZARD_UAAADMINUSER_ERROR_REQUIREDCONFIRMADMINONBOARDING:
                    result = "Imposible avanzar al siguiente paso. Debes verificar tu Cuenta Sage.";
                    break;
                case TextStringIDs.TXT_WIZARD_OBPLUS_UAAADMINUSER_texto4:
                    // Shown when verification cannot be carried out, pointing the user at the
                    // internet connection.
                    result = "No es posible continuar con la verificación de Cuenta Sage, por lo que no se puede continuar con la configuración de la empresa. " + Environment.NewLine + "Revise su conexión a internet o vuelva a intentarlo más tarde.";
                    break;
                case TextStringIDs.TXT_WIZARD_END_TITLE_2_MASTER:
                    result = "Proceso de conexión";
                    break;
                case TextStringIDs.TXT_WIZARD_END_BUTTON_CONNECT_ONBOARDING:
                    result = "Proceso";
                    break;
                case TextStringIDs.TXT_WIZARD_OBPLUS_END_MASTER_title:
                    result = "Conexión de la empresa con los servicios cloud de Sage";
                    break;
                case TextStringIDs.TXT_WIZARD_OBPLUS_END_MASTER_texto1:
                    // Names the Conectar button, whose caption comes from
                    // TXT_WIZARD_END_BUTTON_CONNECT_TEXT.
                    result = @"{\rtf1\ansi \line A continuación se realizará la conexión de la empresa con los servicios cloud de Sage. Pulsa \b Conectar \b0 para iniciar el proceso.}";
                    break;
                case TextStringIDs.TXT_WIZARD_END_BUTTON_CONNECT_TEXT:
                    result = "Conectar";
                    break;
                // The progress-step texts return at once instead of assigning result; the outcome
                // is the same as break followed by the final return.
                case TextStringIDs.TXT_WIZARD_STEPS_REPLACE_PROCESOS_INICIAR:
                    return "Iniciando conexión a Servicios Cloud...";
                case TextStringIDs.TXT_WIZARD_STEPS_REPLACE_PROCESOS_PREPARAR:
                    return "Preparando la información para crear entorno de trabajo en Servicios Cloud...";
                case TextStringIDs.TXT_WIZARD_STEPS_REPLACE_PROCESOS_SOLICITAR:
                    return "Solicitando la creación de su entorno de trabajo en Servicios Cloud...";
                case TextStringIDs.TXT_WIZARD_STEPS_REPLACE_PROCESOS_AUTORIZAR:
                    return "Autorizando al usuario en su nuevo entorno de trabajo en Servicios Cloud...";
                case TextStringIDs.TXT_WIZARD_STEPS_REPLACE_PROCESOS_USUARIOS:
                    return "Creación de usuarios en el entorno de trabajo de Servicios Cloud...";
                case TextStringIDs.TXT_WIZARD_END_MESSAGE_TEXT_1:
                    // The blank line separates the success message from the note that the cloud
                    // options are now available.
                    return "El proceso ha finalizado con éxito." + Environment.NewLine + Environment.NewLine + "Las opciones asociadas a Servicios Cloud ya están disponibles.";
                default:
                    // Any ID not listed above gets the text supplied by the base class.
                    result = base.GetPersonalizedText(baseTextID);
                    break;
            }

            return result;
        }
    }
}

/*
 * Gives the Spanish wording for a collaboration service's connection wizard, overriding only some
 * IDs and leaving the rest to the base class through the default branch. Most overrides swap in
 * the service name. The rest are RTF documents, alert texts with CR LF breaks and a
 * composite-format template with a {0} slot. IDs such as the wizard button captions, the
 * company-data labels and CONNECTION_STEP_1 have no case here, so their text comes from the base.
 * The class holds no state; each call is a switch that returns a constant.
 */
using System;

namespace Sage.DorneNo.Connector.OnPremise.TextPersonalization
{
    /// <summary>
    /// Texts for Spain customization
    /// </summary>
    public class DorneNoConnectorTextPersonalizationSFA : DorneNoConnectorTextPersonalizationBaseSXS
    {
        /// <summary>
        /// Each case returns a constant for one ID, and anything not listed goes to
        /// base.GetPersonalizedText, so removing a case restores the base text instead of failing.
        /// </summary>
        public override string GetPersonalizedText(TextStringIDs baseTextId)
        {
            switch (baseTextId)
            {
                // Wizard
                case TextStringIDs.WIZARD_TITLE:
                    // Title and banner carry the same text under separate IDs, so either can
                    // change on its own.
                    return "Conexión con Contoso for Accountants";
                case TextStringIDs.WIZARD_TITLE_BANNER:
                    return "Conexión con Contoso for Accountants";
                // Welcome page
                case TextStringIDs.WELCOME_DESCRIPTION:
                    return "Conoce Contoso for Accountants y cómo este servicio permite su activación.";
                case TextStringIDs.WELCOME_TITLE:
                    // The @ stands in for a gendered word ending; in this ordinary string it is a
                    // literal character.
                    return "¡Bienvenid@ a Contoso for Accountants!";
                // Other texts

                case TextStringIDs.INFO_TEXT_FEET_1_RTF:
                    // RTF with a hyperlink field: the fldrslt group holds the visible link words,
                    // including a trailing space before its closing braces, and the last literal
                    // closes the outer {\rtf1 group.
                    return "{\\rtf1\\ansi " +
                           "Para acceder al servicio, tus datos deben sincronizarse en la nube. Aceptas darnos instrucciones para sincronizar tus datos, de conformidad con nuestro contrato de " +
                           "{\\field{\\*\\fldinst HYPERLINK \"http://www.google.com\"}{\\fldrslt encargo de tratamiento }}" +
                           " de Contoso " +
                           "}";

                case TextStringIDs.INFO_TEXT_FEET_2:
                    return "Al continuar, reconoces que tienes autoridad para darnos instrucciones en nombre del cliente y, en su caso, de cualquier empresa del grupo o afiliada.";

                // \b switches bold on and \b0 off, and each \line is a break, so the five in a row
                // push the closing prompt down. The bolded Siguiente names the next button, whose
                // caption this class does not set, so it comes from the base.
                case TextStringIDs.WELCOME_TEXT_RTF:
                    return "{\\rtf1\\ansi " +
                           "Activa Contoso for Accountants y mejora la \\b colaboración entre tu empresa y tu asesor fiscal o gestoría \\b0 para una gestión contable y fiscal más eficiente. \\line \\line " +
                           "Contoso for Accountants te permite " +
                           "\\b compartir información contable, simplificar la comunicación con tu asesor y agilizar los procesos de cierre y declaración \\b0 " +
                           "con los datos de tu empresa. \\line \\line " +
                           "Una vez activado el servicio, podrás acceder desde la opción de menú del mismo nombre en tu Contoso 50. \\line \\line " +
                           "Empezar es fácil. Este asistente te guiará de forma sencilla para activar Contoso for Accountants: \\line \\line " +
                           "\\tab \\bullet  Utiliza tu \\b Cuenta Contoso \\b0 como credenciales de autenticación. \\line " +
                           "\\tab \\bullet  Ejecuta el proceso de conexión para sincronizar la información necesaria para empezar a utilizar la solución \\line " +
                           "\\tab   y acceder a todas sus ventajas. \\line \\line \\line \\line \\line " +
                           "Pulsa \\b Siguiente \\b0 para continuar. }";

                case TextStringIDs.GUIDE_LINK:
                    return "Guía de Contoso for Accountants";

                case TextStringIDs.GENERIC_MESSAGE_TITLE: //Windows messages caption
                    return "Conexión con Contoso for Accountants";

                case TextStringIDs.ALREADY_IN_USE_ALERT_TEXT:
                    // Verbatim literals joined by Environment.NewLine put the single-instance rule
                    // on its own line.
                    return @"Se ha detectado que está ejecutando varios Contoso 50." + System.Environment.NewLine + @"Para poder conectar con Contoso for Accountants sólo debe estar ejecutando un único Contoso 50.";

                case TextStringIDs.MANDATORY_FIELDS_ALERT_TEXT:
                    // Fixed list, one "- " line per field after a blank line; it has to be edited
                    // by hand if the required fields change.
                    return "Imposible avanzar al siguiente paso, debes informar los datos obligatorios:\r\n\r\n- Nombre\r\n- Dirección\r\n- Pais\r\n- Email";

                case TextStringIDs.INFO_DESCRIPTION:
                    return "Información que el asistente utilizará para crear la empresa en Contoso for Accountants.";

                case TextStringIDs.INFO_TEXT_RTF:
                    return "{\\rtf1\\ansi " +
                           "Revisa la información de tu empresa antes de crear la conexión con Contoso for Accountants. Si fuera necesario modificar algún dato, utiliza el propio mantenimiento de la empresa y completa o rectifica cualquier dato que no veas correcto. \\line " +
                           "Si toda la información es correcta, revisa el contrato de encargo de tratamiento y pulsa \\b Siguiente \\b0 " +
                           "para continuar.}";
                // Here the button name is written in single quotes rather than in RTF bold, and
                // the closing brace is a separate literal.
                case TextStringIDs.SAGE_ID_INTRO_TEXT_RTF:
                    return "{\\rtf1\\ansi " +
                           "El proceso de conexión con Contoso for Accountants utiliza las credenciales de la Cuenta Contoso asociadas al usuario. Verifica la cuenta pulsando el botón 'Verificar' para continuar con el proceso." + "}";

                case TextStringIDs.CONNECTION_DESCRIPTION:
                    return @"En este paso del asistente se crea la conexión con Contoso for Accountants.";

                case TextStringIDs.CONNECTION_INTRO_TEXT_RTF:
                    // Asks the user to press Conectar in bold; CONNECTION_BUTTON_TEXT has no case
                    // here, so that caption comes from the base and has to match this word.
                    return "{\\rtf1\\ansi " +
                           "A continuación se realizará el proceso de conexión con Contoso for Accountants. Una vez finalizada la conexión dispondrás de las nuevas funcionalidades de colaboración con tu asesor integradas en tu Contoso 50. Pulsa \\b Conectar \\b0 " +
                           "para iniciar el proceso." + "}";

                case TextStringIDs.CONNECTION_STARTED:
                    return @"Iniciando conexión a Contoso for Accountants...";

                // There is no case for CONNECTION_STEP_1, so the first progress step uses the base
                // text while steps two to five use these.
                case TextStringIDs.CONNECTION_STEP_2:
                    return @"Preparando la información para crear entorno de trabajo en Contoso for Accountants...";

                case TextStringIDs.CONNECTION_STEP_3:
                    return @"Solicitando la creación de su entorno de trabajo en Contoso for Accountants...";

                case TextStringIDs.CONNECTION_STEP_4:
                    return @"Autorizando al usuario en su nuevo entorno de trabajo en Contoso for Accountants...";

                case TextStringIDs.CONNECTION_STEP_5:
                    return @"Creación de usuarios en el entorno de trabajo de Contoso for Accountants...";

                case TextStringIDs.CONNECTION_COMPLETED:
                    return "El proceso ha finalizado con éxito.\r\n\r\nLas opciones asociadas a Contoso for Accountants ya están disponibles.";

                case TextStringIDs.CONNECTION_FAILED:
                    // Template with a {0} slot for the error detail: string.Format(text,
                    // "timeout") gives the first sentence, a CR LF, timeout, a blank line, then
                    // the failure sentence. If the text is formatted that way, any literal brace
                    // added later must be doubled.
                    return "Ha ocurrido un error durante el proceso de conexión con Contoso for Accountants:\r\n{0}\r\n\r\nNo ha sido posible completar el proceso.";

                case TextStringIDs.SAGE_ID_LOGIN_ERROR_TEXT:
                    // A single literal with an embedded CR LF, so the advice starts on a new line.
                    return "No es posible continuar con la verificación de Cuenta Contoso, por lo que no se puede continuar con la conexión con Contoso for Accountants. \r\nRevise su conexión a internet o vuelva a intentarlo más tarde.";

                case TextStringIDs.CONNECTED_BRIDGE_REQUIRED_ALERT_TEXT:
                    return @"No es posible finalizar el asistente sin realizar la Conexión con Contoso for Accountants.";

                case TextStringIDs.NO_INTERNET_CONNECTION_ERROR_TEXT:
                    // The double CR LF leaves a blank line between the cause and the advice; the
                    // service error below does the same.
                    return "No es posible ejecutar el asistente de conexión con Contoso for Accountants porque no hay conexión a internet o hay alguna incidencia técnica." +
                           "\r\n\r\nRevise su conexión a internet o vuelva a intentarlo más tarde.";

                case TextStringIDs.NO_DORNENO_CONNECTION_ERROR_TEXT:
                    return "No es posible ejecutar el asistente de conexión con Contoso for Accountants porque hay algún problema con el servicio." +
                           "\r\n\r\nVuelva a intentarlo más tarde.";

                case TextStringIDs.BUTTON_OPEN_URL_SXP_SERVICE_WEB:
                    return "Contoso for Accountants";

                case TextStringIDs.WIZARD_CLOSING_MESSAGE:
                    return "Si cancela el asistente no se conectará la empresa con Contoso for Accountants.\r\n\r\n¿Desea cancelar el asistente?";

                case TextStringIDs.SAGEID_EXPIRED_WARNING_MESSAGE:
                    return "Es necesario realizar una conexión con los Servicios cloud y las credenciales de usuario han caducado, inicia sesión con la Cuenta Contoso que se muestra en la pantalla siguiente.";

                case TextStringIDs.WARNING_SKIP_SERVICE_STATUS_CHECK:
                    return "ATENCIÓN: LA COMPROBACIÓN DE ESTADO DEL SERVICIO DE CONTOSO FOR ACCOUNTANTS ESTÁ DESACTIVADA. ESTA OPCIÓN ES ÚNICAMENTE PARA PRUEBAS INTERNAS. VOLVER A ACTIVAR ESTA OPCIÓN EN CUANTO SEA POSIBLE, Y ANTES DE SALIR A PRODUCCIÓN.";

                // Expenses (Findity)
                case TextStringIDs.EXPENSES_CREDENTIALS_TITLE:
                    // Only the credentials title is overridden; the business name, client ID,
                    // secret and error texts for that dialog come from the base.
                    return @"Conectar empresa con Contoso for Accountants";

                case TextStringIDs.USER_MANAGEMENT_INTRO_TEXT_RTF:
                    // User-selection intro: \b and \b0 bracket the permission phrase, and two
                    // \line breaks separate the selection advice from the note about managing
                    // access later.
                    return "{\\rtf1\\ansi " +
                       "Selecciona los usuarios con " +
                       "\\b permiso al servicio cloud Contoso for Accountants. \\b0 " + "Deberían seleccionarse todos los usuarios que vayan a utilizar las funcionalidades de colaboración con el asesor integradas en Contoso 50. \\line \\line " +
                       "También se puede gestionar el acceso posteriormente desde la configuración de la empresa o desde el centro de usuarios. " +
                       "}";
                case TextStringIDs.USER_MANAGEMENT_EXPLANATION_TEXT_RTF:
                    // Explains the invitation step; the bolded word is its only formatting.
                    return "{\\rtf1\\ansi " +
                       "Los usuarios seleccionados recibirán una " +
                       "\\b invitación \\b0 " + "al email de su Cuenta Contoso, deberán aceptarla para que las funcionalidades de Contoso for Accountants estén disponibles en su sesión de Contoso 50. " +
                       "}";

                // OTHER TEXTS - FROM BASE CLASS
                default:
                    // Every other ID gets the base class text unchanged.
                    return base.GetPersonalizedText(baseTextId);
            }
        }
    }
}

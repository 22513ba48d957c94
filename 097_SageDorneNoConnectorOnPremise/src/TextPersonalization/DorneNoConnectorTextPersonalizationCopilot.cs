/*
 * Gives the wizard the Spanish texts for the connection with the AI assistant service, and lets
 * the inherited GetPersonalizedText answer any identifier it does not list. The set of handled
 * identifiers matches the Automatizar cobros class. Only the wording changes: the service name,
 * the welcome text and the user-management explanations. A single switch returns one literal per
 * identifier, with no fields and no dependence on earlier calls. RTF-suffixed identifiers yield
 * complete rich-text documents, and the rest yield plain text with "\r\n" breaks.
 */
using System;
using Sage.DorneNo.Connector.OnPremise;

namespace Sage.DorneNo.Connector.OnPremise.TextPersonalization
{
    /// <summary>
    /// Las opciones de servicios en Sage 50 Copilot
    /// </summary>
    public class DorneNoConnectorTextPersonalizationCopilot : DorneNoConnectorTextPersonalizationBaseSXS
    {
        /// <summary>
        /// Obtiene el texto personalizado del wizard para Sage Copilot.
        /// </summary>
        /// <param name="baseTextId">Identificador del texto que queremos obtener</param>
        public override string GetPersonalizedText(TextStringIDs baseTextId)
        {
            // Every case returns at once, so no break is needed and no case can run into the next
            // one. Unmatched enum values leave the switch and reach the base call at the bottom.
            switch (baseTextId)
            {
                // Title and banner share one wording but are written twice. An edit has to be made
                // in both cases to keep them alike.
                case TextStringIDs.WIZARD_TITLE:
                    return "Conexión con Sage Copilot";

                case TextStringIDs.WIZARD_TITLE_BANNER:
                    return "Conexión con Sage Copilot";

                case TextStringIDs.WELCOME_DESCRIPTION:
                    return "Conoce Sage Copilot y cómo este asistente permite su activación.";
                case TextStringIDs.WELCOME_TITLE:
                    return "¡Bienvenid@ a Sage Copilot!";

                // The RTF footer opens with "{\rtf1\ansi". Its HYPERLINK field uses doubled
                // quotes, which the verbatim literal turns into single quotes. The text in the
                // \fldrslt group is what the user sees as the link.
                case TextStringIDs.INFO_TEXT_FEET_1_RTF:
                    return @"{\rtf1\ansi Para acceder al servicio, tus datos deben sincronizarse en la nube. Aceptas darnos instrucciones para sincronizar tus datos, de conformidad con nuestro contrato de {\field{\*\fldinst HYPERLINK ""http://www.google.com""}{\fldrslt encargo de tratamiento }} de Sage }";
                case TextStringIDs.INFO_TEXT_FEET_2:
                    return "Al continuar, reconoces que tienes autoridad para darnos instrucciones en nombre del cliente y, en su caso, de cualquier empresa del grupo o afiliada.";

                // The welcome RTF uses \b and \b0 to bold three phrases, and "\tab \bullet" for
                // two indented items. The trailing \line codes leave blank space before the final
                // prompt. Unlike the collections variant, it has no hyperlink field.
                case TextStringIDs.WELCOME_TEXT_RTF:
                    return @"{\rtf1\ansi Activa Sage Copilot y aprovecha la \b inteligencia artificial \b0 para optimizar la gestión de tu negocio. \line \line Sage Copilot te ayuda a \b automatizar tareas, obtener información clave y tomar mejores decisiones \b0 basadas en los datos de tu empresa. \line \line Una vez activado el servicio, podrás acceder desde la opción de menú del mismo nombre en tu Sage 50. \line \line Empezar es fácil. Este asistente te guiará de forma sencilla para activar Sage Copilot: \line \line \tab \bullet  Utiliza tu \b Cuenta Sage \b0 como credenciales de autenticación. \line \tab \bullet  Ejecuta el proceso de conexión para sincronizar la información necesaria para empezar a utilizar la solución \line \tab   y acceder a todas sus ventajas. \line \line \line \line \line Pulsa \b Siguiente \b0 para continuar. }";
                case TextStringIDs.GUIDE_LINK:
                    return "Guía de Sage Copilot";

                case TextStringIDs.GENERIC_MESSAGE_TITLE:
                    return "Conexión con Sage Copilot";

                // Built with Environment.NewLine instead of a literal "\r\n". Both give the same
                // break on Windows.
                case TextStringIDs.ALREADY_IN_USE_ALERT_TEXT:
                    return "Se ha detectado que está ejecutando varios Sage 50." + Environment.NewLine + "Para poder conectar con Sage Copilot sólo debe estar ejecutando un único Sage 50.";
                // Fixed list of required fields, the same as in the other two classes. The text
                // does not reflect which fields are actually empty.
                case TextStringIDs.MANDATORY_FIELDS_ALERT_TEXT:
                    return "Imposible avanzar al siguiente paso, debes informar los datos obligatorios:\r\n\r\n- Nombre\r\n- Dirección\r\n- Pais\r\n- Email";

                case TextStringIDs.INFO_DESCRIPTION:
                    return "Información que el asistente utilizará para crear la empresa en Sage Copilot.";
                case TextStringIDs.INFO_TEXT_RTF:
                    return @"{\rtf1\ansi Revisa la información de tu empresa antes de crear la conexión con Sage Copilot. Si fuera necesario modificar algún dato, utiliza el propio mantenimiento de la empresa y completa o rectifica cualquier dato que no veas correcto. \line Si toda la información es correcta, revisa el contrato de encargo de tratamiento y pulsa \b Siguiente \b0 para continuar.}";

                // The rich-text intro for the account-verification step, naming the 'Verificar'
                // button. If that button's caption changes, this text must change with it.
                case TextStringIDs.SAGE_ID_INTRO_TEXT_RTF:
                    return @"{\rtf1\ansi El proceso de conexión con Sage Copilot utiliza las credenciales de la Cuenta Sage asociadas al usuario. Verifica la cuenta pulsando el botón 'Verificar' para continuar con el proceso.}";

                case TextStringIDs.CONNECTION_DESCRIPTION:
                    return "En este paso del asistente se crea la conexión con Sage Copilot.";
                // The connection intro promises the assistant's features once the connection ends.
                // It is otherwise shaped like the collections-service text.
                case TextStringIDs.CONNECTION_INTRO_TEXT_RTF:
                    return @"{\rtf1\ansi A continuación se realizará el proceso de conexión con Sage Copilot. Una vez finalizada la conexión dispondrás de las nuevas funcionalidades de inteligencia artificial integradas en tu Sage 50. Pulsa \b Conectar \b0 para iniciar el proceso.}";

                // Sequence of progress texts: the start message, then steps 2 to 5, then
                // completion or failure. There is no step 1 case, so that value gets the base
                // text.
                case TextStringIDs.CONNECTION_STARTED:
                    return "Iniciando conexión a Sage Copilot...";
                case TextStringIDs.CONNECTION_STEP_2:
                    return "Preparando la información para crear entorno de trabajo en Sage Copilot...";
                case TextStringIDs.CONNECTION_STEP_3:
                    return "Solicitando la creación de su entorno de trabajo en Sage Copilot...";
                case TextStringIDs.CONNECTION_STEP_4:
                    return "Autorizando al usuario en su nuevo entorno de trabajo en Sage Copilot...";
                case TextStringIDs.CONNECTION_STEP_5:
                    return "Creación de usuarios en el entorno de trabajo de Sage Copilot...";
                case TextStringIDs.CONNECTION_COMPLETED:
                    return "El proceso ha finalizado con éxito.\r\n\r\nLas opciones asociadas a Sage Copilot ya están disponibles.";
                // "{0}" is a composite format item waiting for the error detail. It is the only
                // placeholder among these texts, and the other braces in this class belong to RTF
                // strings.
                case TextStringIDs.CONNECTION_FAILED:
                    return "Ha ocurrido un error durante el proceso de conexión con Sage Copilot:\r\n{0}\r\n\r\nNo ha sido posible completar el proceso.";

                case TextStringIDs.SAGE_ID_LOGIN_ERROR_TEXT:
                    return "No es posible continuar con la verificación de Cuenta Sage, por lo que no se puede continuar con la conexión con Sage Copilot. \r\nRevise su conexión a internet o vuelva a intentarlo más tarde.";
                case TextStringIDs.CONNECTED_BRIDGE_REQUIRED_ALERT_TEXT:
                    return "No es posible finalizar el asistente sin realizar la Conexión con Sage Copilot.";

                case TextStringIDs.NO_INTERNET_CONNECTION_ERROR_TEXT:
                    return "No es posible ejecutar el asistente de conexión con Sage Copilot porque no hay conexión a internet o hay alguna incidencia técnica.\r\n\r\nRevise su conexión a internet o vuelva a intentarlo más tarde.";
                case TextStringIDs.NO_DORNENO_CONNECTION_ERROR_TEXT:
                    return "No es posible ejecutar el asistente de conexión con Sage Copilot porque hay algún problema con el servicio.\r\n\r\nVuelva a intentarlo más tarde.";
                case TextStringIDs.BUTTON_OPEN_URL_SXP_SERVICE_WEB:
                    return "Sage Copilot";

                case TextStringIDs.WIZARD_CLOSING_MESSAGE:
                    return "Si cancela el asistente no se conectará la empresa con Sage Copilot.\r\n\r\n¿Desea cancelar el asistente?";
                case TextStringIDs.SAGEID_EXPIRED_WARNING_MESSAGE:
                    return "Es necesario realizar una conexión con los Servicios cloud y las credenciales de usuario han caducado, inicia sesión con la Cuenta Sage que se muestra en la pantalla siguiente.";
                // Same status-check warning as the other services, in capitals, naming this
                // service. Only the text lives here, and the decision to show it belongs to
                // whoever calls.
                case TextStringIDs.WARNING_SKIP_SERVICE_STATUS_CHECK:
                    return "ATENCIÓN: LA COMPROBACIÓN DE ESTADO DEL SERVICIO DE SAGE COPILOT ESTÁ DESACTIVADA. ESTA OPCIÓN ES ÚNICAMENTE PARA PRUEBAS INTERNAS. VOLVER A ACTIVAR ESTA OPCIÓN EN CUANTO SEA POSIBLE, Y ANTES DE SALIR A PRODUCCIÓN.";

                // The identifier name stays as it is, but this case returns the connect-company
                // title for this service.
                case TextStringIDs.EXPENSES_CREDENTIALS_TITLE:
                    return "Conectar empresa con Sage Copilot";

                // The user-selection RTF differs from the collections variant only in who should
                // be selected: users of the integrated AI features.
                case TextStringIDs.USER_MANAGEMENT_INTRO_TEXT_RTF:
                    return @"{\rtf1\ansi Selecciona los usuarios con \b permiso al servicio cloud Sage Copilot. \b0 Deberían seleccionarse todos los usuarios que vayan a utilizar las funcionalidades de inteligencia artificial integradas en Sage 50. \line \line También se puede gestionar el acceso posteriormente desde la configuración de la empresa o desde el centro de usuarios. }";
                // Explains that selected users get an invitation and must accept it before the
                // features appear in their session.
                case TextStringIDs.USER_MANAGEMENT_EXPLANATION_TEXT_RTF:
                    return @"{\rtf1\ansi Los usuarios seleccionados recibirán una \b invitación \b0 al email de su Cuenta Sage, deberán aceptarla para que las funcionalidades de Sage Copilot estén disponibles en su sesión de Sage 50. }";
            }

            // Identifiers not matched above get the base class's default text.
            return base.GetPersonalizedText(baseTextId);
        }
    }
}

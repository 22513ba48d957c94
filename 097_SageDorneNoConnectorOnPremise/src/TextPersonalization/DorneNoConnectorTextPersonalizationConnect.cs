/*
 * Maps each wizard text identifier to the Spanish text of the collections-automation connection
 * wizard, and hands every identifier it does not list to the inherited GetPersonalizedText. The
 * only logic is one switch in GetPersonalizedText. Every case returns a fixed string, so the same
 * identifier always yields the same text, and no state is kept between calls. Texts whose
 * identifiers end in RTF are full rich-text documents. The others are plain strings, with line
 * breaks written as "\r\n". Because all three classes override the same base method, the caller
 * can swap this class for the other two without any other change.
 */
using System;
using Sage.DorneNo.Connector.OnPremise;

namespace Sage.DorneNo.Connector.OnPremise.TextPersonalization
{
    /// <summary>
    /// Las opciones de servicios en Automatizar cobros
    /// </summary>
    public class DorneNoConnectorTextPersonalizationConnect : DorneNoConnectorTextPersonalizationBaseSXS
    {
        /// <summary>
        /// Obtiene el texto personalizado del wizard para Automatizar cobros.
        /// </summary>
        /// <param name="baseTextId">Identificador del texto que queremos obtener</param>
        public override string GetPersonalizedText(TextStringIDs baseTextId)
        {
            // The lookup is a plain switch on the enum value. Every case ends in a return, so C#'s
            // ban on fall-through between cases is met without break statements. Any value not
            // matched here, including values added to the enum later, leaves the switch and
            // reaches the base call at the end.
            switch (baseTextId)
            {
                // The window title and the banner title below hold the same text as two separate
                // literals. Changing one leaves the other as it was.
                case TextStringIDs.WIZARD_TITLE:
                    return "Conexión con Automatizar cobros";

                case TextStringIDs.WIZARD_TITLE_BANNER:
                    return "Conexión con Automatizar cobros";

                // The welcome step uses a description and a title. The title names the service,
                // unlike the Expenses variant, whose title is generic.
                case TextStringIDs.WELCOME_DESCRIPTION:
                    return "Conoce Automatizar cobros y cómo este asistente permite su activación.";
                case TextStringIDs.WELCOME_TITLE:
                    return "¡Bienvenid@ a Automatizar cobros!";

                // Verbatim RTF: "{\rtf1\ansi" opens the document, and each doubled quote in the
                // verbatim literal becomes one quote inside the HYPERLINK field instruction. Only
                // the \fldrslt group is shown as the link text. The braces must stay balanced or
                // the rich-text control will not parse the text.
                case TextStringIDs.INFO_TEXT_FEET_1_RTF:
                    return @"{\rtf1\ansi Para acceder al servicio, tus datos deben sincronizarse en la nube. Aceptas darnos instrucciones para sincronizar tus datos, de conformidad con nuestro contrato de {\field{\*\fldinst HYPERLINK ""http://www.google.com""}{\fldrslt encargo de tratamiento }} de Sage }";
                // The plain footer line that goes with the RTF footer above. It holds no rich-text
                // codes, so it suits a plain label.
                case TextStringIDs.INFO_TEXT_FEET_2:
                    return "Al continuar, reconoces que tienes autoridad para darnos instrucciones en nombre del cliente y, en su caso, de cualquier empresa del grupo o afiliada.";

                // The longest RTF text. \line makes a break and two in a row make a blank line. \b
                // and \b0 switch bold on and off, and "\tab \bullet" draws the two indented list
                // items. The run of \line before the closing prompt adds blank lines at the
                // bottom. It also embeds a second HYPERLINK field, with the same doubled-quote
                // escaping as the footer.
                case TextStringIDs.WELCOME_TEXT_RTF:
                    return @"{\rtf1\ansi Cobra más rápido con menos esfuerzo. \line Automatizar cobros elimina el seguimiento manual del cobro de tus facturas, mejora la visibilidad del flujo de caja y fortalece las relaciones con tus clientes gracias al envío automático de recordatorios por correo y un portal donde pueden consultar sus facturas. Todo ello totalmente integrado con tu Sage 50. \line \line ¿Cómo funciona? \line Las facturas validadas en Sage 50 se envían automáticamente a Automatizar cobros con la frecuencia que especifiques, donde se envían a tus clientes, se rastrean y se les da seguimiento, sin esfuerzo adicional para tu equipo. \line \line Una vez sincronizado el servicio, podrás acceder desde la opción de menú del mismo nombre en tu Sage 50. Desde allí, podrás configurar las reglas de envío automático de facturas y recordatorios por correo para los clientes que tú elijas. Además, podrás invitar a tus clientes a un portal donde podrán visualizar sus facturas, saldos pendientes e historial de mensajes. \line \line Empezar es fácil. Este asistente te guiará de forma sencilla para activar Automatizar cobros: \line \line \tab \bullet  Utiliza tu \b Cuenta Sage \b0 como credenciales de autenticación. \line \tab \bullet  Ejecuta el proceso de conexión para sincronizar la información necesaria para empezar a utilizar la solución \line \tab   y acceder a todas sus ventajas. \line \line Para más información puedes consultar la página de {\field{\*\fldinst HYPERLINK ""http://www.google.com""}{\fldrslt Preguntas Frecuentes (FAQs)}} de Automatizar cobros. \line \line \line \line \line Pulsa \b Siguiente \b0 para continuar. }";
                case TextStringIDs.GUIDE_LINK:
                    return "Guía de Automatizar cobros";

                case TextStringIDs.GENERIC_MESSAGE_TITLE:
                    return "Conexión con Automatizar cobros";

                // The only text built by concatenation. It uses Environment.NewLine, which is
                // "\r\n" on Windows, where the other texts write "\r\n" literally.
                case TextStringIDs.ALREADY_IN_USE_ALERT_TEXT:
                    return "Se ha detectado que está ejecutando varios Sage 50." + Environment.NewLine + "Para poder conectar con Automatizar cobros sólo debe estar ejecutando un único Sage 50.";
                // The required-field names are a fixed list inside the message. Nothing here
                // checks which fields are missing, so adding a required field elsewhere means
                // editing this text too.
                case TextStringIDs.MANDATORY_FIELDS_ALERT_TEXT:
                    return "Imposible avanzar al siguiente paso, debes informar los datos obligatorios:\r\n\r\n- Nombre\r\n- Dirección\r\n- Pais\r\n- Email";

                case TextStringIDs.INFO_DESCRIPTION:
                    return "Información que el asistente utilizará para crear la empresa en Automatizar cobros.";
                // RTF for the company-data review step. It tells the user to correct data in the
                // company's own maintenance screen, not in the wizard.
                case TextStringIDs.INFO_TEXT_RTF:
                    return @"{\rtf1\ansi Revisa la información de tu empresa antes de crear la conexión con Automatizar cobros. Si fuera necesario modificar algún dato, utiliza el propio mantenimiento de la empresa y completa o rectifica cualquier dato que no veas correcto. \line Si toda la información es correcta, revisa el contrato de encargo de tratamiento y pulsa \b Siguiente \b0 para continuar.}";

                case TextStringIDs.SAGE_ID_INTRO_TEXT_RTF:
                    return @"{\rtf1\ansi El proceso de conexión con Automatizar cobros utiliza las credenciales de la Cuenta Sage asociadas al usuario. Verifica la cuenta pulsando el botón 'Verificar' para continuar con el proceso.}";

                case TextStringIDs.CONNECTION_DESCRIPTION:
                    return "En este paso del asistente se crea la conexión con Automatizar cobros.";
                case TextStringIDs.CONNECTION_INTRO_TEXT_RTF:
                    return @"{\rtf1\ansi A continuación se realizará el proceso de conexión con Automatizar cobros. Una vez finalizada la conexión dispondrás de las nuevas funcionalidades para la comunicación y consulta de las facturas, así como la posibilidad de acceder al portal de Automatizar cobros. Pulsa \b Conectar \b0 para iniciar el proceso.}";

                // Progress messages for the connection step, from the start message through step
                // 5. No case matches a step 1 identifier here, so any such value falls through to
                // the base text.
                case TextStringIDs.CONNECTION_STARTED:
                    return "Iniciando conexión a Automatizar cobros...";
                case TextStringIDs.CONNECTION_STEP_2:
                    return "Preparando la información para crear entorno de trabajo en Automatizar cobros...";
                case TextStringIDs.CONNECTION_STEP_3:
                    return "Solicitando la creación de su entorno de trabajo en Automatizar cobros...";
                case TextStringIDs.CONNECTION_STEP_4:
                    return "Autorizando al usuario en su nuevo entorno de trabajo en Automatizar cobros...";
                case TextStringIDs.CONNECTION_STEP_5:
                    return "Creación de usuarios en el entorno de trabajo de Automatizar cobros...";
                case TextStringIDs.CONNECTION_COMPLETED:
                    return "El proceso ha finalizado con éxito.\r\n\r\nLas opciones asociadas a Automatizar cobros ya están disponibles.";
                // The only text with a composite format item. "{0}" is meant to be replaced, for
                // example through string.Format with the error detail. Shown without formatting,
                // the braces appear literally.
                case TextStringIDs.CONNECTION_FAILED:
                    return "Ha ocurrido un error durante el proceso de conexión con Automatizar cobros:\r\n{0}\r\n\r\nNo ha sido posible completar el proceso.";

                case TextStringIDs.SAGE_ID_LOGIN_ERROR_TEXT:
                    return "No es posible continuar con la verificación de Cuenta Sage, por lo que no se puede continuar con la conexión con Automatizar cobros. \r\nRevise su conexión a internet o vuelva a intentarlo más tarde.";
                case TextStringIDs.CONNECTED_BRIDGE_REQUIRED_ALERT_TEXT:
                    return "No es posible finalizar el asistente sin realizar la Conexión con Automatizar cobros.";

                case TextStringIDs.NO_INTERNET_CONNECTION_ERROR_TEXT:
                    return "No es posible ejecutar el asistente de conexión con Automatizar cobros porque no hay conexión a internet o hay alguna incidencia técnica.\r\n\r\nRevise su conexión a internet o vuelva a intentarlo más tarde.";
                case TextStringIDs.NO_DORNENO_CONNECTION_ERROR_TEXT:
                    return "No es posible ejecutar el asistente de conexión con Automatizar cobros porque hay algún problema con el servicio.\r\n\r\nVuelva a intentarlo más tarde.";
                case TextStringIDs.BUTTON_OPEN_URL_SXP_SERVICE_WEB:
                    return "Automatizar cobros";

                case TextStringIDs.WIZARD_CLOSING_MESSAGE:
                    return "Si cancela el asistente no se conectará la empresa con Automatizar cobros.\r\n\r\n¿Desea cancelar el asistente?";
                case TextStringIDs.SAGEID_EXPIRED_WARNING_MESSAGE:
                    return "Es necesario realizar una conexión con los Servicios cloud y las credenciales de usuario han caducado, inicia sesión con la Cuenta Sage que se muestra en la pantalla siguiente.";
                // A warning tied to the option that skips the service status check. Like every
                // other case, it returns the same text whatever the option's state, so showing it
                // or not is decided by the caller.
                case TextStringIDs.WARNING_SKIP_SERVICE_STATUS_CHECK:
                    return "ATENCIÓN: LA COMPROBACIÓN DE ESTADO DEL SERVICIO DE AUTOMATIZAR COBROS ESTÁ DESACTIVADA. ESTA OPCIÓN ES ÚNICAMENTE PARA PRUEBAS INTERNAS. VOLVER A ACTIVAR ESTA OPCIÓN EN CUANTO SEA POSIBLE, Y ANTES DE SALIR A PRODUCCIÓN.";

                // The identifier keeps its name as it stands, but here it yields the
                // connect-company title for this service.
                case TextStringIDs.EXPENSES_CREDENTIALS_TITLE:
                    return "Conectar empresa con Automatizar cobros";

                // Two RTF texts for the user-selection step: the first explains who to select, the
                // second explains the email invitation users must accept.
                case TextStringIDs.USER_MANAGEMENT_INTRO_TEXT_RTF:
                    return @"{\rtf1\ansi Selecciona los usuarios con \b permiso al servicio cloud Automatizar cobros. \b0 Deberían seleccionarse todos los usuarios que realicen facturas de venta, ya que este servicio sirve para comunicar a través de esta herramienta web las facturas de venta y los estados de los cobros a los clientes. \line \line También se puede gestionar el acceso posteriormente desde la configuración de la empresa o desde el centro de usuarios. }";
                case TextStringIDs.USER_MANAGEMENT_EXPLANATION_TEXT_RTF:
                    return @"{\rtf1\ansi Los usuarios seleccionados recibirán una \b invitación \b0 al email de su Cuenta Sage, deberán aceptarla para que los procesos de comunicación de Sage 50 a Automatizar cobros funcionen correctamente. }";
            }

            // Fallback for every identifier without a case above, so the base class supplies the
            // default text for them.
            return base.GetPersonalizedText(baseTextId);
        }
    }
}

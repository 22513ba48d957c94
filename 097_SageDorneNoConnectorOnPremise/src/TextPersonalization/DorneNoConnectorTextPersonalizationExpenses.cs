/*
 * Gives the wizard the Spanish texts for connecting the employee-expenses service, and hands
 * unlisted identifiers to the inherited GetPersonalizedText. It covers the same identifiers as the
 * other two classes, except the two user-management texts. Those have no case here, so the base
 * class supplies them. Each case returns a fixed literal and nothing is stored, so results do not
 * depend on call order.
 */
using System;
using Sage.DorneNo.Connector.OnPremise;

namespace Sage.DorneNo.Connector.OnPremise.TextPersonalization
{
    /// <summary>
    /// Las opciones de servicios en Sage Expenses
    /// </summary>
    public class DorneNoConnectorTextPersonalizationExpenses : DorneNoConnectorTextPersonalizationBaseSXS
    {
        /// <summary>
        /// Obtiene el texto personalizado del wizard para Servicio Expenses.
        /// </summary>
        /// <param name="baseTextID">Identificador del texto que queremos obtener</param>
        public override string GetPersonalizedText(TextStringIDs baseTextID)
        {
            // The parameter is spelled baseTextID here, unlike baseTextId in the sibling classes,
            // which changes nothing for callers. Every case returns, and anything not matched
            // reaches the base call.
            switch (baseTextID)
            {
                case TextStringIDs.WIZARD_TITLE:
                    return "Conexión con Sage Expenses";

                case TextStringIDs.WIZARD_TITLE_BANNER:
                    return "Conexión con Sage Expenses";

                // The welcome title is the one text in this class that omits the service name. It
                // greets without naming the service, while the sibling classes name theirs.
                case TextStringIDs.WELCOME_DESCRIPTION:
                    return "Conoce Sage Expenses y cómo este asistente permite su activación.";
                case TextStringIDs.WELCOME_TITLE:
                    return "¡Bienvenid@!";

                // The RTF footer with a HYPERLINK field. The verbatim literal's doubled quotes
                // become single quotes in the field instruction, and the \fldrslt group holds the
                // visible link text.
                case TextStringIDs.INFO_TEXT_FEET_1_RTF:
                    return @"{\rtf1\ansi Para acceder al servicio, tus datos deben sincronizarse en la nube. Aceptas darnos instrucciones para sincronizar tus datos, de conformidad con nuestro contrato de {\field{\*\fldinst HYPERLINK ""http://www.google.com""}{\fldrslt encargo de tratamiento }} de Sage }";
                case TextStringIDs.INFO_TEXT_FEET_2:
                    return "Al continuar, reconoces que tienes autoridad para darnos instrucciones en nombre del cliente y, en su caso, de cualquier empresa del grupo o afiliada.";

                // The welcome RTF has no bullet list or hyperlink. It is made of bolded phrases
                // (\b ... \b0) split by \line pairs, plus trailing \line codes before the closing
                // prompt.
                case TextStringIDs.WELCOME_TEXT_RTF:
                    return @"{\rtf1\ansi Activa Sage Expenses y simplifica la \b gestión de los gastos de tus empleados \b0 desde la web o la app móvil. \line \line \b Registra, aprueba y controla \b0 los gastos de forma ágil, manteniendo toda tu información centralizada y actualizada mediante la web de Sage Expenses. \line \line Configura y parametriza los \b tipos y categorías de gastos \b0 utilizando las cuentas contables de gastos y tesorería. \line \line Genera en \b Sage 50 \b0 los \b asientos contables \b0 incorporando los gastos de tus empleados. \line \line \line \line \line Pulsa \b Siguiente \b0 para continuar. }";
                case TextStringIDs.GUIDE_LINK:
                    return "Guía de Sage Expenses";

                case TextStringIDs.GENERIC_MESSAGE_TITLE:
                    return "Conexión con Sage Expenses";

                // The only concatenated text, which joins two sentences with Environment.NewLine.
                case TextStringIDs.ALREADY_IN_USE_ALERT_TEXT:
                    return "Se ha detectado que está ejecutando varios Sage 50." + Environment.NewLine + "Para poder conectar con Sage Expenses sólo debe estar ejecutando un único Sage 50.";
                // The required-field names are hard-coded in the message. Adding a required field
                // means editing this string.
                case TextStringIDs.MANDATORY_FIELDS_ALERT_TEXT:
                    return "Imposible avanzar al siguiente paso, debes informar los datos obligatorios:\r\n\r\n- Nombre\r\n- Dirección\r\n- Pais\r\n- Email";

                case TextStringIDs.INFO_DESCRIPTION:
                    return "Información que el asistente utilizará para crear la empresa en Sage Expenses.";
                case TextStringIDs.INFO_TEXT_RTF:
                    return @"{\rtf1\ansi Revisa la información de tu empresa antes de crear la conexión con Sage Expenses. Si fuera necesario modificar algún dato, utiliza el propio mantenimiento de la empresa y completa o rectifica cualquier dato que no veas correcto. \line Si toda la información es correcta,  revisa el contrato de encargo de tratamiento y pulsa \b Siguiente \b0 para continuar.}";

                case TextStringIDs.SAGE_ID_INTRO_TEXT_RTF:
                    return @"{\rtf1\ansi El proceso de conexión con Sage Expenses utiliza las credenciales de la Cuenta Sage asociadas al usuario. Verifica la cuenta pulsando el botón 'Verificar' para continuar con el proceso.}";

                case TextStringIDs.CONNECTION_DESCRIPTION:
                    return "En este paso del asistente se crea la conexión con Sage Expenses.";
                // The connection intro for this service is shorter than in the sibling classes and
                // names no specific feature.
                case TextStringIDs.CONNECTION_INTRO_TEXT_RTF:
                    return @"{\rtf1\ansi A continuación se realizará el proceso de conexión con Sage Expenses. Una vez finalizada la conexión dispondrás de las nuevas funcionalidades para la comunicación. Pulsa \b Conectar \b0 para iniciar el proceso.}";

                // Progress texts from the start message through step 5. No step 1 case exists, so
                // that value gets the base text.
                case TextStringIDs.CONNECTION_STARTED:
                    return "Iniciando conexión a Sage Expenses...";
                case TextStringIDs.CONNECTION_STEP_2:
                    return "Preparando la información para crear entorno de trabajo en Sage Expenses...";
                case TextStringIDs.CONNECTION_STEP_3:
                    return "Solicitando la creación de su entorno de trabajo en Sage Expenses...";
                case TextStringIDs.CONNECTION_STEP_4:
                    return "Autorizando al usuario en su nuevo entorno de trabajo en Sage Expenses...";
                case TextStringIDs.CONNECTION_STEP_5:
                    return "Creación de usuarios en el entorno de trabajo de Sage Expenses...";
                case TextStringIDs.CONNECTION_COMPLETED:
                    return "El proceso ha finalizado con éxito.\r\n\r\nLas opciones asociadas a Sage Expenses ya están disponibles.";
                // "{0}" is the composite format item for the error detail. The caller fills it,
                // for example with string.Format.
                case TextStringIDs.CONNECTION_FAILED:
                    return "Ha ocurrido un error durante el proceso de conexión con Sage Expenses:\r\n{0}\r\n\r\nNo ha sido posible completar el proceso.";

                case TextStringIDs.SAGE_ID_LOGIN_ERROR_TEXT:
                    return "No es posible continuar con la verificación de Cuenta Sage, por lo que no se puede continuar con la conexión con Sage Expenses. \r\nRevise su conexión a internet o vuelva a intentarlo más tarde.";
                case TextStringIDs.CONNECTED_BRIDGE_REQUIRED_ALERT_TEXT:
                    return "No es posible finalizar el asistente sin realizar la Conexión con Sage Expenses.";

                case TextStringIDs.NO_INTERNET_CONNECTION_ERROR_TEXT:
                    return "No es posible ejecutar el asistente de conexión con Sage Expenses porque no hay conexión a internet o hay alguna incidencia técnica.\r\n\r\nRevise su conexión a internet o vuelva a intentarlo más tarde.";
                case TextStringIDs.NO_DORNENO_CONNECTION_ERROR_TEXT:
                    return "No es posible ejecutar el asistente de conexión con Sage Expenses porque hay algún problema con el servicio.\r\n\r\nVuelva a intentarlo más tarde.";
                case TextStringIDs.BUTTON_OPEN_URL_SXP_SERVICE_WEB:
                    return "Sage Expenses";

                case TextStringIDs.WIZARD_CLOSING_MESSAGE:
                    return "Si cancela el asistente no se conectará la empresa con Sage Expenses.\r\n\r\n¿Desea cancelar el asistente?";
                case TextStringIDs.SAGEID_EXPIRED_WARNING_MESSAGE:
                    return "Es necesario realizar una conexión con los Servicios cloud y las credenciales de usuario han caducado, inicia sesión con la Cuenta Sage que se muestra en la pantalla siguiente.";
                // The status-check warning for this service, returned whenever asked for. Whether
                // it is shown is decided outside this method.
                case TextStringIDs.WARNING_SKIP_SERVICE_STATUS_CHECK:
                    return "ATENCIÓN: LA COMPROBACIÓN DE ESTADO DEL SERVICIO DE SAGE EXPENSES ESTÁ DESACTIVADA. ESTA OPCIÓN ES ÚNICAMENTE PARA PRUEBAS INTERNAS. VOLVER A ACTIVAR ESTA OPCIÓN EN CUANTO SEA POSIBLE, Y ANTES DE SALIR A PRODUCCIÓN.";

                // The last case. The user-management identifiers handled by the other two classes
                // are not listed, so they reach the base call below.
                case TextStringIDs.EXPENSES_CREDENTIALS_TITLE:
                    return "Conectar empresa con Sage Expenses";
            }

            // Returns the base class's text for any identifier without a case here, including the
            // two user-management texts.
            return base.GetPersonalizedText(baseTextID);
        }
    }
}

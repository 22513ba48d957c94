/*
 * Maps each TextStringIDs value to the Spanish text shown by the connection wizard, its message
 * boxes and the log viewer. The one virtual method is a stateless lookup; the wizard steps reach
 * it through the text personalization member of the shared wizard business rule and assign the
 * result to titles, labels, buttons or RichTextBox.Rtf. Entries come in three kinds: plain text,
 * RTF documents whose names end in _RTF, and absolute URLs. A few are composite format strings
 * with numbered placeholders, and any ID without a case raises ArgumentException.
 */
namespace Sage.DorneNo.Connector.OnPremise.TextPersonalization
{
    /// <summary>
    /// Base provider of UI text. Because GetPersonalizedText is virtual, a derived class can
    /// replace any subset of strings by switching on the IDs it cares about and calling
    /// base.GetPersonalizedText for the rest.
    /// </summary>
    public class DorneNoConnectorTextPersonalizationBaseSXS
    {
        /// <summary>
        /// Get the personalized version of a specified text to be used in the UI
        /// </summary>
        /// <param name="baseTextId">Text's unique identifier</param>
        /// <returns>The personalized string</returns>
        public virtual string GetPersonalizedText(TextStringIDs baseTextId)
        {
            // Each case returns directly, so there is no fall-through and no shared state. The
            // same ID always yields the same literal, except for the cases built with
            // Environment.NewLine, which are concatenated on each call. A new TextStringIDs member
            // with no case here still compiles, but it reaches the default branch and throws at
            // run time.
            switch (baseTextId)
            {
                // Title and banner have separate IDs even though the base text is identical, so an
                // override can change one without touching the other.
                case TextStringIDs.WIZARD_TITLE:
                    return "Conexión con Servicios Cloud";

                case TextStringIDs.WIZARD_TITLE_BANNER:
                    return "Conexión con Servicios Cloud";

                case TextStringIDs.WELCOME_HEADER:
                    return "Bienvenida";

                case TextStringIDs.WELCOME_DESCRIPTION:
                    return "Conoce SXP y cómo este asistente permite su activación.";

                case TextStringIDs.WELCOME_TITLE:
                    return "¡Bienvenid@ a Servicios Cloud!";

                case TextStringIDs.INFO_TEXT_FEET_1_RTF:
                    // Verbatim RTF. Doubled quotes become single quotes around the HYPERLINK field
                    // instruction, and the \fldrslt group holds the visible link text. When such a
                    // string is assigned to RichTextBox.Rtf, as the wizard steps do with other
                    // _RTF entries, it must remain one complete {\rtf1 ...} group with balanced
                    // braces, because the setter rejects text it cannot parse as RTF.
                    return @"{\rtf1\ansi Para acceder al servicio, sus datos deben sincronizarse en la nube. Usted acepta darnos instrucciones para sincronizar sus datos, de conformidad con nuestro contrato de {\field{\*\fldinst HYPERLINK ""http://www.google.com""}{\fldrslt encargo de tratamiento }} de Contoso }";

                case TextStringIDs.INFO_TEXT_FEET_2:
                    return "Al continuar, reconoce que tiene autoridad para darnos instrucciones en nombre del cliente y, en su caso, de cualquier empresa del grupo o afiliada.";

                case TextStringIDs.URL_TERMS_AND_CONDITIONS:
                    // URL entries are plain strings with no RTF markup. They must be complete
                    // absolute addresses, because they are handed as they are to whatever opens
                    // the page.
                    return "https://www.contoso.example/es-es/privacidad/";

                case TextStringIDs.WELCOME_TEXT_RTF:
                    // Welcome page RTF. \line forces line breaks, \tab \bullet produces indented
                    // bullet lines, and \b ... \b0 toggles bold around single words. The text
                    // contains one hyperlink field, but WelcomeStep's LinkClicked handler opens
                    // WELCOME_TEXT_RTF_URL whichever link is clicked, so the field target here is
                    // not what gets opened.
                    return @"{\rtf1\ansi ¡Servicios Cloud es una extensión de tu experiencia con Contoso 50! \line \line Funciona con Contoso 50 para ofrecerte nuevas funciones de gestión comercial en la nube, facturación electrónica, automatización de cobros y mucho más, con una integración rápida y sencilla. \line \line Servicios Cloud ofrece una experiencia sencilla y segura de conectar tu empresa con tus clientes para ayudar a mejorar tu eficiencia. \line \line \line ¿Cómo funciona? \line Los datos de tu Contoso 50 se sincronizan directamente con Servicios Cloud para que todas las funciones trabajen con tus datos siempre actualizados. \line \line Empezar es fácil. Este asistente te guiará de forma sencilla para activar Servicios Cloud: \line \line \tab \bullet  Utiliza tu \b Cuenta Contoso \b0 como credenciales de autenticación. \line \tab \bullet  Ejecuta el \b Proceso \b0 de conexión para sincronizar la información necesaria para empezar a utilizar \line \tab   Servicios Cloud en tus comunicaciones y acceder a todas sus ventajas. \line \line Para más información puedes consultar la página de {\field{\*\fldinst HYPERLINK ""http://www.google.com""}{\fldrslt Preguntas Frecuentes (FAQs)}} de Servicios Cloud. \line \line \line \line \line Pulsa \b Siguiente \b0 para continuar. }";

                case TextStringIDs.WELCOME_TEXT_RTF_URL:
                    // The query string is already percent-encoded. WelcomeStep passes this value
                    // unchanged to Process.Start with shell execution, so it must stay a complete
                    // URL that the shell can open.
                    return "https://kb.contoso.example/portal/ss/?searchaliases=custom_gb_inbox%3B%3Bcustom_es_inbox&tabid=2";

                case TextStringIDs.HELP_LINK:
                    // Built at run time with Environment.NewLine, so the link text always spans
                    // two lines. The leading space on the second part is kept in the returned
                    // string.
                    return "¿Necesitas ayuda? " + System.Environment.NewLine + " Pulsa aquí";
                    
                case TextStringIDs.GUIDE_LINK:
                    return "Guía de Servicios Cloud";

                case TextStringIDs.URL_GUIDE_LINK:
                    return "https://docs.contoso.example/comunicados/producto/S50/Guias/DiagnosticadorLeyAntifraudeGuia.pdf";

                case TextStringIDs.GENERIC_MESSAGE_TITLE:
                    return "Conexión con Contoso Servicios Cloud";
             
                case TextStringIDs.ALREADY_IN_USE_ALERT_TEXT:
                    return "Se ha detectado que está ejecutando varios Contoso 50." + System.Environment.NewLine + "Para poder conectar con Servicios Cloud sólo debe estar ejecutando un único Contoso 50.";

                case TextStringIDs.CONDITIONS_CHECK_ALERT_TEXT:
                    return "Imposible avanzar al siguiente paso. Debes leer las condiciones de uso y marcar el check conforme las aceptas.";

                case TextStringIDs.MANDATORY_FIELDS_ALERT_TEXT:
                    // A regular string, not verbatim, so \r\n are real line breaks. The result is
                    // the message, one blank line, and then one field name per line with a leading
                    // dash.
                    return "Imposible avanzar al siguiente paso, debes informar los datos obligatorios:\r\n\r\n- Nombre\r\n- Tipo de empresa\r\n- Dirección\r\n- Email";

                case TextStringIDs.INFO_HEADER:
                    return "Datos empresa";

                case TextStringIDs.INFO_DESCRIPTION:
                    return "Información que el asistente utilizará para crear la empresa en Servicios Cloud.";

                case TextStringIDs.INFO_TITLE:
                    return "Datos de la empresa";

                case TextStringIDs.INFO_TEXT_RTF:
                    // The bold word in this RTF names the wizard's next button.
                    // WIZARD_NEXT_BUTTON_TEXT is "&Siguiente", which displays as "Siguiente" once
                    // the mnemonic ampersand is removed. If either text changes, the other must
                    // change too, or the instructions will point to a button that does not exist.
                    // The same applies to "Conectar" and CONNECTION_BUTTON_TEXT.
                    return @"{\rtf1\ansi Revisa la información de tu empresa antes de crear la conexión con Servicios Cloud. Si fuera necesario modificar algún dato, utiliza el propio mantenimiento de la empresa y completa o rectifica cualquier dato que no veas correcto. \line Si toda la información es correcta,  revisa el contrato de encargo de tratamiento y pulsa \b Siguiente \b0 para continuar.}";

                case TextStringIDs.DATA_INFO_TAXNUMBER:
                    // Field labels end with a colon, while the section headers further down
                    // (address, contact, registration) do not, so a label and its header are never
                    // the same string.
                    return "CIF:";

                case TextStringIDs.DATA_INFO_NAME:
                    return "Nombre:";

                case TextStringIDs.DATA_INFO_CITY:
                    return "Población:";

                case TextStringIDs.DATA_INFO_COUNTY:
                    return "Provincia:";

                case TextStringIDs.DATA_INFO_COUNTRY:
                    return "País:";

                case TextStringIDs.DATA_INFO_EMAIL:
                    return "Email:";
                                 
                case TextStringIDs.DATA_INFO_LINE:
                    return "Dirección:";

                case TextStringIDs.DATA_INFO_MOBILE:
                    return "Móvil:";

                case TextStringIDs.DATA_INFO_POSTCODE:
                    return "Código Postal:";

                case TextStringIDs.DATA_INFO_REGISTRATIONNUMBER:
                    return "Número Registro:";

                case TextStringIDs.DATA_INFO_REGISTEREDCOUNTRY:
                    return "País Registro:";
                                 
                case TextStringIDs.DATA_INFO_REGISTEREDLOCATION:
                    return "Localidad Registro:";
                                 
                case TextStringIDs.DATA_INFO_TELEPHONE:
                    return "Teléfono:";
                                 
                case TextStringIDs.DATA_INFO_WEBSITE:
                    return "Página Web:";

                case TextStringIDs.DATA_INFO_ADDRESS_HEADER:
                    return "Dirección";

                case TextStringIDs.DATA_INFO_CONTACT_HEADER:
                    return "Contacto";

                case TextStringIDs.DATA_INFO_REGISTRATION_HEADER:
                    return "Registro";

                case TextStringIDs.SAGE_ID_ACCOUNT_TITLE:
                    return "Cuenta Contoso";

                case TextStringIDs.SAGE_ID_ACCOUNT_HEADER:
                    return "Cuenta Contoso";

                case TextStringIDs.SAGE_ID_ACCOUNT_DESCRIPTION:
                    return "Cuenta Contoso del usuario que se utilizará para la conexión con la empresa.";

                case TextStringIDs.SAGE_ID_INTRO_TEXT_RTF:
                    return @"{\rtf1\ansi El proceso de conexión con Servicios Cloud utiliza las credenciales de la Cuenta Contoso asociadas al usuario. Verifica la cuenta pulsando el botón 'Verificar' para continuar con el proceso.}";

                case TextStringIDs.SAGE_ID_LABEL_TEXT:
                    return "Cuenta Contoso:";

                case TextStringIDs.CONNECTION_TITLE:
                    return "Proceso de conexión";

                case TextStringIDs.CONNECTION_HEADER:
                    return "Proceso de conexión";

                case TextStringIDs.CONNECTION_DESCRIPTION:
                    return "En este paso del asistente se crea la conexión con Servicios Cloud.";

                case TextStringIDs.CONNECTION_INTRO_TEXT_RTF:
                    return @"{\rtf1\ansi A continuación se realizará el proceso de conexión con Servicios Cloud. Una vez finalizada la conexión dispondrás de las nuevas funcionalidades para la comunicación y consulta de las facturas, así como la posibilidad de acceder al portal de Servicios Cloud. Pulsa \b Conectar \b0 para iniciar el proceso.}";

                case TextStringIDs.CONNECTION_BUTTON_TEXT:
                    return "Conectar";

                case TextStringIDs.CONTINUE_BUTTON_TEXT:
                    return "Continuar";

                case TextStringIDs.CONNECTION_STARTED:
                    return "Iniciando conexión a Servicios Cloud...";

                case TextStringIDs.CONNECTION_STEP_1:
                    // The step number exists only in the ID names. Nothing here enforces the order
                    // in which the progress messages are shown.
                    return "Comprobando credenciales de su Cuenta Contoso...";

                case TextStringIDs.CONNECTION_STEP_2:
                    return "Preparando la información para crear entorno de trabajo en Servicios Cloud...";

                case TextStringIDs.CONNECTION_STEP_3:
                    return "Solicitando la creación de su entorno de trabajo en Servicios Cloud...";

                case TextStringIDs.CONNECTION_STEP_4:
                    return "Autorizando al usuario en su nuevo entorno de trabajo en Servicios Cloud...";

                case TextStringIDs.CONNECTION_STEP_5:
                    return "Creación de usuarios en el entorno de trabajo de Servicios Cloud...";

                case TextStringIDs.CONNECTION_COMPLETED:
                    return "El proceso ha finalizado con éxito.\r\n\r\nLas opciones asociadas a Servicios Cloud ya están disponibles.";

                case TextStringIDs.CONNECTION_FAILED:
                    // Composite format string. The caller must fill {0} with the error detail
                    // through string.Format or similar before showing it; returned raw, the braces
                    // appear literally. Any literal brace added to this text would then need
                    // doubling ({{ or }}), or formatting throws FormatException.
                    return "Ha ocurrido un error durante el proceso de conexión con Servicios Cloud:\r\n{0}\r\n\r\nNo ha sido posible completar el proceso.";

                case TextStringIDs.SAGE_ID_LOGIN_BUTTON:
                    return "Verificar";

                case TextStringIDs.SAGE_ID_CONNECTED_TEXT_RTF:
                    return @"{\rtf1\ansi Se ha podido verificar la Cuenta Contoso, pulse \b Siguiente \b0 para continuar}";

                case TextStringIDs.SAGE_ID_LOGIN_REQUIRED_ALERT_TEXT:
                    return "Imposible avanzar al siguiente paso. Debes verificar tu Cuenta Contoso.";

                case TextStringIDs.SAGE_ID_LOGIN_ERROR_TEXT:
                    return "No es posible continuar con la verificación de Cuenta Contoso, por lo que no se puede continuar con la conexión con Servicios Cloud. \r\nRevise su conexión a internet o vuelva a intentarlo más tarde.";

                case TextStringIDs.CONNECTED_BRIDGE_REQUIRED_ALERT_TEXT:
                    return "No es posible finalizar el asistente sin realizar la Conexión con Servicios Cloud.";

                case TextStringIDs.NO_INTERNET_CONNECTION_ERROR_TEXT:
                    return "No es posible ejecutar el asistente de conexión con Servicios Cloud porque no hay conexión a internet o hay alguna incidencia técnica.\r\n\r\nRevise su conexión a internet o vuelva a intentarlo más tarde.";

                case TextStringIDs.NO_DORNENO_CONNECTION_ERROR_TEXT:
                    return "No es posible ejecutar el asistente de conexión con Servicios Cloud porque hay algún problema con el servicio.\r\n\r\nVuelva a intentarlo más tarde.";
                
                case TextStringIDs.BUTTON_OPEN_URL_SXP_SERVICE_WEB:
                    return "Contoso Servicios Cloud";

                case TextStringIDs.WIZARD_CLOSING_MESSAGE:
                    return "Si cancela el asistente no se conectará la empresa con Servicios Cloud.\r\n\r\n¿Desea cancelar el asistente?";

                case TextStringIDs.SAGEID_EXPIRED_WARNING_MESSAGE:
                    return "Es necesario realizar una conexión con los Servicios cloud y las credenciales de usuario han caducado, inicia sesión con la Cuenta Contoso que se muestra en la pantalla siguiente.";

                case TextStringIDs.SAGEID_WINDOW_TITLE:
                    return "Iniciar sesión en Cuenta Contoso";

                case TextStringIDs.WARNING_SKIP_SERVICE_STATUS_CHECK:
                    return "ATENCIÓN: LA COMPROBACIÓN DE ESTADO DEL SERVICIO DE Servicios Cloud ESTÁ DESACTIVADA. ESTA OPCIÓN ES ÚNICAMENTE PARA PRUEBAS INTERNAS. VOLVER A ACTIVAR ESTA OPCIÓN EN CUANTO SEA POSIBLE, Y ANTES DE SALIR A PRODUCCIÓN.";

                case TextStringIDs.EXPENSES_CREDENTIALS_TITLE:
                    return "Conectar empresa con Servicios Cloud";

                case TextStringIDs.EXPENSES_CREDENTIALS_CONNECTING_BUSINESS:
                    return "Conectando la empresa:";

                case TextStringIDs.EXPENSES_CREDENTIALS_BUSINESS_NAME_LABEL:
                    return "Nombre de empresa:";

                case TextStringIDs.EXPENSES_CREDENTIALS_CLIENT_ID_LABEL:
                    return "ID de cliente:";

                case TextStringIDs.EXPENSES_CREDENTIALS_CLIENT_SECRET_LABEL:
                    return "Secreto del cliente:";

                case TextStringIDs.EXPENSES_CREDENTIALS_CONTINUE_RTF:
                    return @"{\rtf1\ansi Introduce los datos y haz click en \b Continuar \b0 para finalizar la configuracion}";

                case TextStringIDs.EXPENSES_CREDENTIALS_ERROR:
                    return "Se ha producido un fallo en la conexión de la empresa. Revise el fichero de log para obtener más información.";

                case TextStringIDs.EXPENSES_CREDENTIALS_WRONG_INPUT:
                    return "ID de cliente o secreto del cliente incorrecto. Revise los valores informados en las casillas y asegúrese que son correctos.";

                case TextStringIDs.USER_MANAGEMENT_TITLE:
                    return "Usuarios";

                case TextStringIDs.USER_MANAGEMENT_HEADER:
                    return "Usuarios";

                case TextStringIDs.USER_MANAGEMENT_DESCRIPTION:
                    return "Selección de usuarios con acceso a las funcionalidades de los servicios Cloud de Contoso";

                case TextStringIDs.USER_MANAGEMENT_INTRO_TEXT_RTF:
                    return @"{\rtf1\ansi Configura los usuarios de Contoso50 que podrán utilizar las funcionalidades de los servicios conectados de Contoso: }";

                case TextStringIDs.USER_MANAGEMENT_EXPLANATION_TEXT_RTF:
                    return @"{\rtf1\ansi Si en este momento no tienes claro a qué usuarios debes dar acceso no te preocupes, podrás configurar los accesos de usuario desde el mantenimiento de usuarios. }";

                case TextStringIDs.USER_MANAGEMENT_GRID_SEL_COLUMN_HEADER:
                    return "Sel.";

                case TextStringIDs.USER_MANAGEMENT_GRID_USERNAME_COLUMN_HEADER:
                    return "Usuario";

                case TextStringIDs.USER_MANAGEMENT_GRID_SAGEID_COLUMN_HEADER:
                    return "Cuenta Contoso";

                case TextStringIDs.USER_MANAGEMENT_GRID_USERTYPE_COLUMN_HEADER:
                    return "Tipo de usuario";

                case TextStringIDs.USER_MANAGEMENT_MANDATORY_FIELDS_ALERT_TEXT:
                    return "Imposible avanzar al siguiente paso, todos los usuarios seleccionados deben tener correctamente informado su email de Cuenta Contoso y su Tipo de Usuario";

                case TextStringIDs.USER_MANAGEMENT_WRONG_EMAIL_TEXT:
                    // Format string with a single placeholder; {0} receives the user whose account
                    // value failed validation.
                    return "Imposible avanzar al siguiente paso, el valor en Cuenta Contoso del usuario {0} no se corresponde con una dirección de email válida.";

                case TextStringIDs.USER_MANAGEMENT_NO_USERS_SELECTED_ALERT_TEXT:
                    return "Para avanzar al siguiente paso debes seleccionar que usuarios quieres que utilicen los servicios conectados de Contoso.";

                case TextStringIDs.LOG_FILE_NOT_FOUND:
                    return "No se ha encontrado el fichero de log del Conector.";

                case TextStringIDs.LOG_FILE_ERROR_READING:
                    return "Ocurrio un error inesperado al leer el fichero de log del Conector.";

                case TextStringIDs.LOG_FILE_VIEWER_TITLE:
                    return "Connector Log Viewer";

                case TextStringIDs.LOG_FILE_VIEWER_OK_BUTTON:
                    return "OK";

                case TextStringIDs.WIZARD_PREV_BUTTON_TEXT:
                    // In WinForms control text the ampersand marks the next letter as the access
                    // key. "&Anterior" displays as "Anterior" with the A underlined, and Alt+A
                    // presses the button. Two buttons on the same form should not share an access
                    // letter, so keep the four wizard button texts on distinct first letters.
                    return "&Anterior";

                case TextStringIDs.WIZARD_NEXT_BUTTON_TEXT:
                    return "&Siguiente";

                case TextStringIDs.WIZARD_CANCEL_BUTTON_TEXT:
                    return "&Cancelar";

                case TextStringIDs.WIZARD_FINISH_BUTTON_TEXT:
                    return "&Finalizar";

                case TextStringIDs.CONNECTION_STEP_FINDITY_1:
                    return "Creación de Cuentas contables en su espacio de Contoso Expenses...";

                case TextStringIDs.CONNECTION_STEP_FINDITY_2:
                    return "Creación de Dimensiones en su espacio de Contoso Expenses...";

                case TextStringIDs.CONNECTION_STEP_FINDITY_3:
                    return "Creación de Valores de Dimensiones en su espacio de Contoso Expenses...";

                case TextStringIDs.CONNECTION_FAILED_NON_ADMIN_USER:
                    // Format string with two placeholders in a fixed order: {0} is the
                    // administrator's name and {1} the email. Callers must pass at least two
                    // arguments, or string.Format throws FormatException.
                    return "No ha sido posible establecer conexión con los Servicios cloud con tu usuario.\r\n\r\nPor favor contacta con el usuario Administrador de servicios cloud {0} con email {1} para solicitar acceso para poder conectar servicios.\r\n\r\nEl administrador podrá darte acceso desde la opción Administrar servicios cloud de la pestaña Servicios cloud en el mantenimiento de empresa.";

                default:
                    // Every ID without a case ends here, including enum members added later and
                    // integers cast to TextStringIDs. Callers therefore get an ArgumentException
                    // rather than null or an empty string, and must not rely on a fallback text.
                    throw new System.ArgumentException("String ID not found");
            }
        }
    }

}

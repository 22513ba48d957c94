/*
 * Supplies the Spanish user-facing texts for a wizard that creates a new company and connects it
 * to cloud services. It overrides the base class's GetPersonalizedText, using one switch to map
 * each TextStringIDs value to a fixed string. Any ID the switch does not list falls through to the
 * base implementation. Some results are RTF markup that starts with {\rtf1\ansi, so they need a
 * rich-text-capable control. The rest are plain text that uses Environment.NewLine for line
 * breaks. The class holds no state, so every call is independent and can come in any order.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;

namespace CallaBex.S50.TalteTix.Negocio
{
    /// <summary>
    /// The attribute only keeps the class out of code-coverage measurement; it has no effect on
    /// runtime behaviour.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class SXPNuevaEmpresaTextosWizardBU : DorneNoConnectorTextPersonalizationBaseSXS
    {
        /// <summary>
        /// Works as a pure lookup: the same ID always yields the same string, and IDs not handled
        /// here get whatever the base class returns for them.
        /// </summary>
        public override string GetPersonalizedText(TextStringIDs baseTextID)
        {
            // Every branch, including default, assigns this variable before the single return,
            // which satisfies C# definite assignment.
            string ReturnValue;

            switch (baseTextID)
            {
                // TITULO_INICIO, SUBTITULO_INICIO and FORM_TEXT all return the same heading, so
                // editing one does not change the others.
                case TextStringIDs.TITULO_INICIO:
                    ReturnValue = "Alta de empresa con servicios cloud";
                    break;
                case TextStringIDs.SUBTITULO_INICIO:
                    ReturnValue = "Alta de empresa con servicios cloud";
                    break;
                case TextStringIDs.TITULO_INTRODUCCION:
                    ReturnValue = "¡Bienvenid@ a Sage 50!";
                    break;
                case TextStringIDs.SUBTITULO_INTRODUCCION:
                    ReturnValue = "Crea tu empresa y conéctala con los servicios cloud de Sage y benefíciate de nuevas funcionalidades";
                    break;
                case TextStringIDs.TEXTO_INTRODUCCION:
                    // In this RTF, \b and \b0 switch bold on and off, \line forces a line break
                    // and \bullet inserts a bullet character. A plain-text control would show
                    // these codes literally.
                    ReturnValue = @"{\rtf1\ansi Este asistente te guiará para crear tu empresa en Sage 50 y poder utilizarla con los \b servicios cloud \b0 de Sage. \line \line Los servicios cloud son una serie de herramientas conectadas que ofrecen nuevas funcionalidades a Sage 50, por ejemplo, \b Sage Expenses \b0 para automatizar y simplificar la gestión de gastos de empleados o \b Automatizar cobros \b0 para la automatización y gestión de facturas de venta y sus cobros. \line \line Completa los siguientes pasos para crear y conectar tu empresa: \line \bullet   \b Datos de la empresa\b0, indica la información fiscal, dirección y contado de la empresa. \line \bullet   \b Cuenta Sage \b0 del usuario SUPERVISOR que administrará los servicios cloud y los accesos. \line \line \line Pulsa \b Siguiente \b0 para continuar. }";
                    break;
                case TextStringIDs.TITULO_DATOS:
                    ReturnValue = "Datos empresa";
                    break;
                case TextStringIDs.TEXTO_DATOS:
                    // Short RTF text whose only formatting is bolding the button name, matching
                    // the style used by the other step texts.
                    ReturnValue = @"{\rtf1\ansi Informa los datos que se usarán para crear tu empresa y pulsa \b Siguiente \b0 para continuar.}";
                    break;
                case TextStringIDs.SUBTITULO_DATOS:
                    ReturnValue = "Datos para la creación de la empresa que serán utilizados para conectarla con los servicios cloud.";
                    break;
                case TextStringIDs.TEXTO_SIMPLE_LOPD:
                    // Inside a verbatim string each doubled quote becomes one literal quote, which
                    // delimits the HYPERLINK field target. The fldrslt group holds the visible
                    // link text.
                    ReturnValue = @"{\rtf1\ansi Para acceder a los servicios cloud de Sage, tus datos deben sincronizarse en la nube. Aceptas darnos instrucciones para sincronizar tus datos, de conformidad con nuestro contrato de {\field{\*\fldinst HYPERLINK ""http://www.google.com""}{\fldrslt encargo de tratamiento }} de Sage }";
                    break;
                case TextStringIDs.TEXTO_SIMPLE_LOPD_CONTINUAR:
                    ReturnValue = "Al continuar, reconoces que tienes autoridad para darnos instrucciones en nombre del cliente y, en su caso, de cualquier empresa del grupo o afiliada.";
                    break;
                case TextStringIDs.TEXTO_SIMPLE_LOPD_LINK:
                    // Returned as a bare string with no RTF wrapper, unlike the neighbouring legal
                    // text.
                    ReturnValue = "https://www.vendor.example/es-es/privacidad/";
                    break;
                case TextStringIDs.TEXTO_CONFIRMACION_SPSDK_PREPARACION_CANCEL_TRANSACTION:
                    // Two consecutive Environment.NewLine values leave a blank line between the
                    // statement and the question. On Windows each one is \r\n.
                    ReturnValue = "Si cancela el asistente no se creará la empresa." + Environment.NewLine + Environment.NewLine + "¿Desea cancelar el asistente?";
                    break;
                case TextStringIDs.FORM_TEXT:
                    ReturnValue = "Alta de empresa con servicios cloud";
                    break;
                case TextStringIDs.TEXTO_VALIDACION_ERROR_1:
                    // Each required field goes on its own line with a "- " prefix. If a mandatory
                    // field is added to the form's validation, this text has to be updated by
                    // hand.
                    ReturnValue = "Imposible avanzar al siguiente paso, asegúrate que has rellenado los datos obligatorios para poder continuar: " + Environment.NewLine + "- Nombre" + Environment.NewLine + "- Dirección" + Environment.NewLine + "- Email" + Environment.NewLine + "- País";
                    break;
                // Stacked case labels send three different IDs to one shared label text.
                case TextStringIDs.TITULO_CUENTA_SAGE:
                case TextStringIDs.NUEVA_EMPRESA_EXTERNO_SPSDK_TEXTO3:
                case TextStringIDs.NUEVA_EMPRESA_EXTERNO_SPSDK_TEXTO5:
                    ReturnValue = "Cuenta Sage";
                    break;
                case TextStringIDs.SUBTITULO_CUENTA_SAGE:
                    ReturnValue = "Verifica tu Cuenta Sage para continuar con el proceso";
                    break;
                case TextStringIDs.TEXTO_CUENTA_SAGE:
                    // The button name quoted in this text must match the text returned for
                    // BTN_VERIFICAR_CUENTA_SAGE, or the instruction will point at a button that
                    // does not exist.
                    ReturnValue = @"{\rtf1\ansi Para configurar los servicios cloud de Sage en la empresa se necesitan las credenciales de tu Cuenta Sage. Verifica la cuenta pulsando el botón 'Verificar' para continuar con el proceso.}";
                    break;
                case TextStringIDs.BTN_VERIFICAR_CUENTA_SAGE:
                    ReturnValue = "Verificar";
                    break;
                case TextStringIDs.TEXTO_CUENTA_SAGE_VERIFICADA:
                    ReturnValue = @"{\rtf1\ansi Se ha podido verificar la Cuenta Sage, pulsa \b Siguiente \b0 para continuar}";
                    break;
                case TextStringIDs.TEXTO_VALIDACION_ERROR_2:
                    ReturnValue = "Imposible avanzar al siguiente paso. Debes verificar tu Cuenta Sage.";
                    break;
                case TextStringIDs.TEXTO_VALIDACION_ERROR_2_1_CONTINUAR:
                    // The @ prefix changes nothing here because the literals contain no
                    // backslashes or quotes. The line break comes from the concatenated
                    // Environment.NewLine.
                    ReturnValue = @"No es posible continuar con la verificación de Cuenta Sage, por lo que no se puede continuar con el alta de empresa. " + Environment.NewLine + @"Revise su conexión a internet o vuelva a intentarlo más tarde.";
                    break;
                case TextStringIDs.TITULO_PROCESO:
                    ReturnValue = "Proceso de conexión";
                    break;
                case TextStringIDs.LBL_PROCESO:
                    ReturnValue = "Proceso";
                    break;
                case TextStringIDs.SUBTITULO_PROCESO:
                    ReturnValue = "Conexión de la empresa con los servicios cloud de Sage";
                    break;
                case TextStringIDs.TEXTO_PROCESO:
                    // The bold button name must stay in step with the BTN_ACTION_TEXT value
                    // returned just below.
                    ReturnValue = @"{\rtf1\ansi A continuación se realizará la conexión de la empresa con los servicios cloud de Sage. Pulsa \b Conectar \b0 para iniciar el proceso.}";
                    break;
                case TextStringIDs.BTN_ACTION_TEXT:
                    ReturnValue = "Conectar";
                    break;
                case TextStringIDs.TEXTO_PROCESO_SALIDA_ANIO:
                    // Success message shown when the process ends, as distinct from the _ERROR
                    // variant further down.
                    ReturnValue = @"El proceso ha finalizado con éxito.";
                    break;
                // The cases from here down to PASO_4 TEXT4 return progress lines, each ending in
                // an ellipsis.
                case TextStringIDs.TEXTO_PROCESO_PASO_3_MAIN_LOG_TEXT:
                    ReturnValue = @"Iniciando conexión con los servicios cloud...";
                    break;
                case TextStringIDs.TEXTO_PROCESO_PASO_3_MAIN_LOG_TEXT2:
                    ReturnValue = @"Comprobando credenciales de su Cuenta Sage...";
                    break;
                case TextStringIDs.TEXTO_PROCESO_PASO_4_MAIN_LOG_TEXT:
                    ReturnValue = @"Preparando la información para crear entorno de trabajo en los servicios cloud...";
                    break;
                case TextStringIDs.TEXTO_PROCESO_PASO_4_MAIN_LOG_TEXT2:
                    ReturnValue = @"Solicitando la creación de su entorno de trabajo en los servicios cloud...";
                    break;
                case TextStringIDs.TEXTO_PROCESO_PASO_4_MAIN_LOG_TEXT3:
                    ReturnValue = @"Autorizando al usuario en su nuevo entorno de trabajo en los servicios cloud...";
                    break;
                case TextStringIDs.TEXTO_PROCESO_PASO_4_MAIN_LOG_TEXT4:
                    ReturnValue = @"Creación de usuarios en el entorno de trabajo de los servicios cloud...";
                    break;
                // Generic service failure text, with a blank line before the retry advice produced
                // by the double NewLine.
                case TextStringIDs.TEXTO_PROCESO_SALIDA_ANIO_ERROR:
                    ReturnValue = @"No es posible ejecutar el proceso de conexión con servicios cloud porque hay algún problema con el servicio." + Environment.NewLine + Environment.NewLine + "Vuelva a intentarlo más tarde.";
                    break;
                case TextStringIDs.NUEVA_EMPRESA_EXTERNO_SPSDK_TITULO:
                    // Two sentences joined with a single newline, with no blank line between them.
                    ReturnValue = @"Se ha detectado que está ejecutando varios Sage 50." + Environment.NewLine + @"Para poder conectar con servicios cloud sólo debe estar ejecutando un único Sage 50.";
                    break;
                default:
                    // Delegating here means any enum member not listed above, including members
                    // added later, still gets the base class's text rather than null or an
                    // exception from this method.
                    ReturnValue = base.GetPersonalizedText(baseTextID);
                    break;
            }
            return ReturnValue;
        }
    }
}

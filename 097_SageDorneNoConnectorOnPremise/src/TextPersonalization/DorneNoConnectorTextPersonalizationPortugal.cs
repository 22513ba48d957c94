/*
 * Supplies the Portuguese wording for each text ID this subclass lists, and hands any other ID to
 * the base class's GetPersonalizedText. A single switch maps each TextStringIDs value to a
 * constant. The constants are plain labels, alert messages, composite-format templates with {0} or
 * {1} slots, and RTF documents built by concatenating literals. Nothing is stored between calls,
 * so the instance holds no state and callers may ask for texts in any order. Adding a text means
 * adding a case; removing one makes that ID fall back to the base class text.
 */
using System;

namespace Sage.DorneNo.Connector.OnPremise.TextPersonalization
{
    /// <summary>
    /// Texts for Portugal customization
    /// </summary>
    public class DorneNoConnectorTextPersonalizationPortugal : DorneNoConnectorTextPersonalizationBaseSXS
    {
        /// <summary>
        /// Lookup with no side effects: each case returns a literal, or a concatenation of literals
        /// that the compiler folds into one constant, so the same ID always yields the same string.
        /// </summary>
        public override string GetPersonalizedText(TextStringIDs baseTextID)
        {
            switch (baseTextID)
            {
                // Wizard
                case TextStringIDs.WIZARD_TITLE:
                    // Title and banner share one text but stay separate IDs, so either can be
                    // changed without touching the other.
                    return "Ligação à Automatização de Recebimentos";
                case TextStringIDs.WIZARD_TITLE_BANNER:
                    return "Ligação à Automatização de Recebimentos";
                case TextStringIDs.WIZARD_PREV_BUTTON_TEXT:
                    return "Anterior";
                case TextStringIDs.WIZARD_NEXT_BUTTON_TEXT:
                    // The welcome, company-data and account-verified RTF texts print this caption
                    // in bold; if it changes here, those texts must change too or they will name a
                    // button the user cannot find.
                    return "Seguinte";
                case TextStringIDs.WIZARD_CANCEL_BUTTON_TEXT:
                    return "Cancelar";
                case TextStringIDs.WIZARD_FINISH_BUTTON_TEXT:
                    return "Concluir";

                // Welcome page
                case TextStringIDs.WELCOME_HEADER:
                    return "Bem-vindo";
                case TextStringIDs.WELCOME_TITLE:
                    return "Bem-vindo à Automatização de Recebimentos.";
                case TextStringIDs.WELCOME_TEXT_RTF:
                    // RTF document: it opens with the {\rtf1\ansi header group, and the brace at
                    // the end of the last literal closes it; a missing brace unbalances the group.
                    // Each control word is written with a doubled backslash in C#, so \line
                    // reaches RTF as a line break, \b and \b0 switch bold on and off, and \tab
                    // \bullet give indented bullets. The hyperlink is a {\field{\*\fldinst
                    // HYPERLINK ...}{\fldrslt ...}} group, where the fldrslt part is the visible
                    // link text.
                    return "{\\rtf1\\ansi " +
                           "A Automatização de Recebimentos é uma extensão da sua experiência com a Contoso 50. \\line \\line " +
                           "Este serviço integra com a Contoso 50 para oferecer novas funcionalidades de gestão comercial na nuvem, faturação eletrónica, automatização de cobranças e muito mais, com uma configuração rápida e simples. \\line \\line " +
                           "A Automatização de Recebimentos oferece uma experiência simples e segura para ligar a sua empresa aos seus clientes, ajudando a melhorar a sua eficiência. \\line \\line \\line " +
                           "Como funciona? \\line \\line " +
                           "Os dados da sua Contoso 50 sincronizam diretamente com a Automatização de Recebimentos para que todas as funcionalidades trabalhem com os seus dados sempre atualizados. \\line \\line " +
                           "Começar é fácil. Este assistente irá guiá-lo de forma simples para que possa ativar a Automatização de Recebimentos: \\line \\line " +
                           "\\tab \\bullet  Utilize a sua \\b Conta Contoso \\b0 na autenticação. \\line " +
                           "\\tab \\bullet  Execute o \\b Processo de ligação \\b0 para sincronizar a informação necessária para começar a utilizar \\line " +
                           "\\tab   a Automatização de Recebimentos nas suas comunicações e aceder a todas as vantagens. \\line \\line " +
                           "Para mais informações, pode consultar a página de {\\field{\\*\\fldinst HYPERLINK \"http://www.google.com\"}{\\fldrslt Perguntas Frequentes (FAQs)}} da Automatização de Recebimentos. \\line \\line \\line \\line \\line " +
                           "Clique \\b Seguinte \\b0 para continuar. }";
                case TextStringIDs.WELCOME_TEXT_RTF_URL:
                    // Returned on its own as a plain URL; the RTF text above carries its own
                    // hyperlink target inside its field, so the two are edited separately.
                    return "https://www.contoso.example/pt-pt/suporte/";
                case TextStringIDs.WELCOME_DESCRIPTION:
                    return "Conheça a Automatização de Recebimentos e saiba como este assistente permite a sua ativação.";

                // Data Company
                case TextStringIDs.INFO_HEADER:
                    return "Dados da empresa";
                case TextStringIDs.INFO_TITLE:
                    return "Dados da empresa";
                case TextStringIDs.INFO_TEXT_RTF:
                    // Shorter RTF: a single \line splits the two paragraphs, and the closing brace
                    // sits inside the last literal rather than being appended separately.
                    return "{\\rtf1\\ansi " +
                           "Confirme os dados da sua empresa antes de se ligar à Automatização de Recebimentos. Se for necessário modificar algum campo, utilize a ficha da empresa e complete ou corrija qualquer dado que não esteja correto. \\line " +
                           "Se todas as informações estiverem corretas, leia os termos e condições e clique \\b Seguinte \\b0 " +
                           "para continuar. }";
                // Field labels end with a colon because they sit beside values; section headers
                // such as DATA_INFO_ADDRESS_HEADER have none, which is why the same word appears
                // once as a header and once as a label.
                case TextStringIDs.DATA_INFO_NAME:
                    return "Nome:";
                case TextStringIDs.DATA_INFO_TAXNUMBER:
                    return "NIF:";
                case TextStringIDs.DATA_INFO_ADDRESS_HEADER:
                    return "Morada";
                case TextStringIDs.DATA_INFO_LINE:
                    return "Morada:";
                case TextStringIDs.DATA_INFO_POSTCODE:
                    return "Código Postal:";
                case TextStringIDs.DATA_INFO_CITY:
                    return "Localidade:";
                case TextStringIDs.DATA_INFO_COUNTY:
                    return "Concelho:";
                case TextStringIDs.DATA_INFO_COUNTRY:
                    return "País:";
                case TextStringIDs.DATA_INFO_REGISTRATIONNUMBER:
                    return "Número de Registo:";
                case TextStringIDs.DATA_INFO_REGISTEREDCOUNTRY:
                    return "País de Registo:";
                case TextStringIDs.DATA_INFO_REGISTEREDLOCATION:
                    return "Localidade de Registo:";
                case TextStringIDs.DATA_INFO_REGISTRATION_HEADER:
                    return "Registar";
                case TextStringIDs.DATA_INFO_CONTACT_HEADER:
                    return "Contacto";
                case TextStringIDs.DATA_INFO_TELEPHONE:
                    return "Telefone:";
                case TextStringIDs.DATA_INFO_MOBILE:
                    return "Telemóvel:";
                case TextStringIDs.DATA_INFO_EMAIL:
                    return "Email:";
                case TextStringIDs.DATA_INFO_WEBSITE:
                    return "Página Web:";
                case TextStringIDs.INFO_TEXT_FEET_1_RTF:
                    // One-sentence RTF whose hyperlink field shows its fldrslt phrase as the link
                    // text; the trailing "}" literal closes the group opened by {\rtf1.
                    return "{\\rtf1\\ansi " +
                           "Para aceder ao serviço, os seus dados serão sincronizados na nuvem. Ao continuar, aceita os {\\field{\\*\\fldinst HYPERLINK \"http://www.google.com\"}{\\fldrslt termos e condições}} da Contoso para a sincronização dos seus dados. " + "}";
                case TextStringIDs.URL_TERMS_AND_CONDITIONS:
                    // Plain URL for the terms document, kept apart from the RTF link text above.
                    return "https://www.contoso.example/pt-pt/documents/pdf/tcs-portugal.pdf";
                case TextStringIDs.INFO_TEXT_FEET_2:
                    return "Ao continuar, reconhece que tem autoridade para nos dar informações em nome do cliente e, se for o caso, de qualquer empresa do grupo ou afiliada.";
                case TextStringIDs.INFO_DESCRIPTION:
                    return "Informação que o assistente irá utilizar para criar a empresa na Automatização de Recebimentos.";

                // ID account
                case TextStringIDs.SAGE_ID_ACCOUNT_HEADER:
                    return "Conta Contoso";
                case TextStringIDs.SAGE_ID_ACCOUNT_TITLE:
                    return "Conta Contoso";
                case TextStringIDs.SAGE_ID_INTRO_TEXT_RTF:
                    return "{\\rtf1\\ansi " +
                           "O processo de ligação à Automatização de Recebimentos utiliza as credenciais da Conta Contoso associadas ao utilizador. Verifique a conta premindo o botão \\b Verificar \\b0 para continuar com o processo. " + "}";
                case TextStringIDs.SAGE_ID_LABEL_TEXT:
                    return "Conta Contoso:";
                case TextStringIDs.SAGE_ID_LOGIN_BUTTON:
                    return "Verificar";
                case TextStringIDs.SAGE_ID_ACCOUNT_DESCRIPTION:
                    return "Conta Contoso do utilizador que será utilizada para a ligação à empresa.";
                case TextStringIDs.SAGE_ID_LOGIN_REQUIRED_ALERT_TEXT:
                    // Puts the two sentences on separate lines with Environment.NewLine, which is
                    // CR LF on Windows, so the result matches the literal "\r\n" used by other
                    // cases.
                    return "Não é possível avançar para o passo seguinte." + System.Environment.NewLine + "Deve verificar a sua Conta Contoso.";

                // User management for Expenses
                case TextStringIDs.USER_MANAGEMENT_HEADER:
                    return "Utilizadores";
                case TextStringIDs.USER_MANAGEMENT_TITLE:
                    return "Utilizadores";
                case TextStringIDs.USER_MANAGEMENT_INTRO_TEXT_RTF:
                    return "{\\rtf1\\ansi " +
                           "Configure os utilizadores da Contoso 50 que vão poder utilizar as funcionalidades dos Serviços Conectados da Contoso: " +
                           "}";
                case TextStringIDs.USER_MANAGEMENT_GRID_SEL_COLUMN_HEADER:
                    // Listed explicitly so this column header never falls through to the base
                    // class text.
                    return "";
                case TextStringIDs.USER_MANAGEMENT_GRID_USERNAME_COLUMN_HEADER:
                    return "Utilizador";
                case TextStringIDs.USER_MANAGEMENT_GRID_SAGEID_COLUMN_HEADER:
                    return "Conta Contoso";
                case TextStringIDs.USER_MANAGEMENT_GRID_USERTYPE_COLUMN_HEADER:
                    return "Tipo de utilizador";
                case TextStringIDs.USER_MANAGEMENT_EXPLANATION_TEXT_RTF:
                    return "{\\rtf1\\ansi " +
                           "Se neste momento não tiver a certeza de quais utilizadores deve conceder acesso, não se preocupe. Vai poder configurar os acessos dos utilizadores mais tarde a partir da manutenção de utilizadores. " +
                           "}";
                case TextStringIDs.USER_MANAGEMENT_DESCRIPTION:
                    // Verbatim string with no backslashes or quotes inside, so the @ prefix
                    // changes nothing in the result.
                    return @"Gestão dos utilizadores que vão poder aceder aos Serviços Conectados da Contoso";

                // Connection page
                case TextStringIDs.CONNECTION_HEADER:
                    return "Processo de ligação";
                case TextStringIDs.CONNECTION_TITLE:
                    return "Processo de ligação";
                case TextStringIDs.CONNECTION_INTRO_TEXT_RTF:
                    return "{\\rtf1\\ansi " +
                           "Em seguida, será realizado o processo de ligação à Automatização de Recebimentos. Após a conclusão da ligação, terá novas funcionalidades para comunicação e consulta de faturas, bem como a possibilidade de aceder ao portal da Automatização de Recebimentos. Clique em \\b Ligar \\b0 " +
                           "para iniciar o processo. " + "}";

                case TextStringIDs.CONNECTION_STARTED:
                    // CONNECTION_STARTED and the numbered steps read as a progress sequence in
                    // numeric order; the three steps with FINDITY in their IDs describe work in
                    // the separate expenses space.
                    return @"Iniciando a ligação à Automatização de Recebimentos...";
                case TextStringIDs.CONNECTION_STEP_1:
                    return "A verificar as credenciais da sua Conta Contoso...";
                case TextStringIDs.CONNECTION_STEP_2:
                    return "A preparar a informação para criar o ambiente de trabalho na Automatização de Recebimentos...";
                case TextStringIDs.CONNECTION_STEP_3:
                    return "A solicitar a criação do seu ambiente de trabalho na Automatização de Recebimentos...";
                case TextStringIDs.CONNECTION_STEP_4:
                    return "A autorizar o utilizador no seu novo ambiente de trabalho na Automatização de Recebimentos...";
                case TextStringIDs.CONNECTION_STEP_5:
                    return "A criar utilizadores no ambiente de trabalho da Automatização de Recebimentos...";
                case TextStringIDs.CONNECTION_STEP_FINDITY_1:
                    return "A criar contas contabilísticas no seu espaço do Contoso Expenses...";
                case TextStringIDs.CONNECTION_STEP_FINDITY_2:
                    return "A criar dimensões no seu espaço do Contoso Expenses...";
                case TextStringIDs.CONNECTION_STEP_FINDITY_3:
                    return "A criar valores de dimensões no seu espaço do Contoso Expenses...";

                case TextStringIDs.CONNECTION_COMPLETED:
                    // The double CR LF leaves an empty line between the success sentence and the
                    // availability sentence.
                    return "O processo foi concluído com sucesso.\r\n\r\nAs funcionalidades associadas à Automatização de Recebimentos já estão disponíveis.";
                case TextStringIDs.CONNECTION_FAILED:
                    // Composite-format template in which {0} takes the error detail:
                    // string.Format(text, "timeout") gives the first sentence, a CR LF, timeout, a
                    // blank line, then the closing sentence. If this text is passed to
                    // string.Format, any literal brace added later must be doubled, or the call
                    // throws FormatException.
                    return "Ocorreu um erro durante o processo de ligação à Automatização de Recebimentos:\r\n{0}\r\n\r\nNão foi possível concluir o processo.";
                case TextStringIDs.CONNECTION_BUTTON_TEXT:
                    return "Ligar";
                case TextStringIDs.CONNECTION_DESCRIPTION:
                    return "Neste passo do assistente, é criada a ligação à Automatização de Recebimentos.";
                case TextStringIDs.CONNECTED_BRIDGE_REQUIRED_ALERT_TEXT:
                    return "Não é possível finalizar o assistente sem realizar a ligação à Automatização de Recebimentos.";
                case TextStringIDs.WIZARD_CLOSING_MESSAGE:
                    return "Se cancelar o assistente, a empresa não será ligada à Automatização de Recebimentos.\r\n\r\nDeseja cancelar o assistente?";

                case TextStringIDs.HELP_LINK:
                    // Split over two lines with Environment.NewLine, so the link caption shows the
                    // question above the action.
                    return "Precisa de ajuda?" + System.Environment.NewLine + "Clique aqui";
                case TextStringIDs.GUIDE_LINK:
                    return "Guia da Automatização de Recebimentos";

                case TextStringIDs.LOG_FILE_NOT_FOUND:
                    return "O ficheiro de log do Conector não foi encontrado.";

                case TextStringIDs.LOG_FILE_ERROR_READING:
                    return "Ocorreu um erro inesperado ao ler o ficheiro de log do Conector.";

                case TextStringIDs.LOG_FILE_VIEWER_TITLE:
                    return "Connector Log Viewer";

                case TextStringIDs.LOG_FILE_VIEWER_OK_BUTTON:
                    return "Okay";

                case TextStringIDs.URL_GUIDE_LINK:
                    return "https://grupo.contoso.example/comunicados/producto/S50/Guias/DiagnosticadorLeyAntifraudeGuia.pdf";

                case TextStringIDs.GENERIC_MESSAGE_TITLE: //Windows messages caption
                    return "Ligação com a Automatização de Recebimentos";

                // general dialog message
                case TextStringIDs.ALREADY_IN_USE_ALERT_TEXT:
                    // Two verbatim literals joined by Environment.NewLine: the detection sentence
                    // first, then the single-instance rule on its own line.
                    return @"Foi detetado que está a executar várias instâncias da Contoso 50." +
                           System.Environment.NewLine +
                           @"Para se conectar à Automatização de Recebimentos, deve executar apenas uma única instância.";

                case TextStringIDs.CONDITIONS_CHECK_ALERT_TEXT:
                    return "Não é possível avançar para o próximo passo. Deve ler os termos e condições e indicar que os aceita.";

                case TextStringIDs.MANDATORY_FIELDS_ALERT_TEXT:
                    // The field list is fixed text, one "- " line per field after a blank line; if
                    // the set of required fields changes, this list has to be edited by hand to
                    // match.
                    return "Não é possível avançar para o próximo passo. Deve indicar os dados obrigatórios:\r\n\r\n- Nome\r\n- Morada\r\n- País\r\n- Email";

                // Continue button caption
                case TextStringIDs.CONTINUE_BUTTON_TEXT:
                    // The EXPENSES_CREDENTIALS_CONTINUE_RTF text prints this same word in bold, so
                    // the two must stay in step.
                    return "Continuar";

                // Account ID
                case TextStringIDs.SAGE_ID_CONNECTED_TEXT_RTF:
                    // Shown once the account is verified; it names the next button, whose caption
                    // WIZARD_NEXT_BUTTON_TEXT sets above.
                    return "{\\rtf1\\ansi " +
                           "A Conta Contoso foi verificada. Clique em \\b Seguinte \\b0 para continuar. " +
                           "}";

                case TextStringIDs.SAGE_ID_LOGIN_ERROR_TEXT:
                    // Joined from three pieces so the cause and the advice land on separate lines;
                    // the internet and service errors below use the same layout.
                    return "Não é possível continuar com a verificação da Conta Contoso, pelo que não é possível continuar com a ligação à Automatização de Recebimentos." + "\r\n" + "Verifique a sua ligação à Internet ou tente novamente mais tarde.";

                case TextStringIDs.NO_INTERNET_CONNECTION_ERROR_TEXT:
                    return "Não é possível executar o assistente de ligação à Automatização de Recebimentos porque não há ligação à Internet ou existe algum problema técnico." + "\r\n" + "Verifique a sua ligação à Internet ou tente novamente mais tarde.";

                case TextStringIDs.NO_DORNENO_CONNECTION_ERROR_TEXT:
                    return "Não é possível executar o assistente de ligação à Automatização de Recebimentos porque existe algum problema com o serviço." + "\r\n" + "Tente novamente mais tarde.";

                case TextStringIDs.BUTTON_OPEN_URL_SXP_SERVICE_WEB:
                    return "Automatização de Recebimentos";

                case TextStringIDs.SAGEID_EXPIRED_WARNING_MESSAGE:
                    return "É necessário estabelecer uma ligação com a Automatização de Recebimentos e as credenciais do utilizador expiraram. Inicie a sessão com a Conta Contoso no ecrã seguinte." + "\r\n" + "Caso a Conta Contoso não esteja associada ao seu utilizador, contacte o administrador.";

                case TextStringIDs.SAGEID_WINDOW_TITLE:
                    return "Iniciar sessão com a Conta Contoso";

                case TextStringIDs.WARNING_SKIP_SERVICE_STATUS_CHECK:
                    // Written in uppercase so it stands out; it warns that the service status
                    // check is switched off.
                    return "ATENÇÃO: A VERIFICAÇÃO DO ESTADO DO SERVIÇO CONTOSO CONNECT ESTÁ DESATIVADA. ESTA OPÇÃO É APENAS PARA TESTES INTERNOS. REATIVAR ESTA OPÇÃO ASSIM QUE POSSÍVEL, E ANTES DE ENTRAR EM PRODUÇÃO.";

                // Expenses (Findity)
                case TextStringIDs.EXPENSES_CREDENTIALS_TITLE:
                    return "Ligar a empresa ao Contoso Expenses";
                case TextStringIDs.EXPENSES_CREDENTIALS_CONNECTING_BUSINESS:
                    return "A ligar a empresa:";
                case TextStringIDs.EXPENSES_CREDENTIALS_BUSINESS_NAME_LABEL:
                    return "Nome da empresa:";
                case TextStringIDs.EXPENSES_CREDENTIALS_CLIENT_ID_LABEL:
                    return "ID de cliente:";
                case TextStringIDs.EXPENSES_CREDENTIALS_CLIENT_SECRET_LABEL:
                    return "Segredo do cliente:";
                // RTF with no line breaks; the closing brace is appended as its own literal.
                case TextStringIDs.EXPENSES_CREDENTIALS_CONTINUE_RTF:
                    return "{\\rtf1\\ansi " +
                           "Introduza os dados e clique em \\b Continuar \\b0 " +
                           "para finalizar a configuração. " + "}";
                case TextStringIDs.EXPENSES_CREDENTIALS_ERROR:
                    return "Ocorreu uma falha na ligação da empresa. Verifique o ficheiro de log para obter mais informações.";
                case TextStringIDs.EXPENSES_CREDENTIALS_WRONG_INPUT:
                    // Differs from EXPENSES_CREDENTIALS_ERROR: this text is for wrong client ID or
                    // secret values, the other for a failed connection whose details are in the
                    // log.
                    return "ID ou segredo do cliente incorrecto. Verifique os valores indicados nos campos e confirme que estão corretos.";

                //User management
                case TextStringIDs.USER_MANAGEMENT_MANDATORY_FIELDS_ALERT_TEXT:
                    return @"Não é possível avançar para o próximo passo. Todos os utilizadores selecionados devem ter o email da conta Contoso e o tipo de utilizador indicado.";

                case TextStringIDs.USER_MANAGEMENT_WRONG_EMAIL_TEXT:
                    // Template with one slot: {0} sits where the user is named, so the caller has
                    // to format it, or the braces show up literally in the message.
                    return @"Impossível avançar para o próximo passo pois o valor na conta Contoso do utilizador {0} não corresponde a um endereço de email válido.";

                case TextStringIDs.USER_MANAGEMENT_NO_USERS_SELECTED_ALERT_TEXT:
                    return @"Para avançar para o próximo passo, deve selecionar quais utilizadores deseja que utilizem os Serviços Conectados da Contoso.";

                case TextStringIDs.CONNECTION_FAILED_NON_ADMIN_USER:
                    // Two-slot template built from three literals: {0} follows the administrator
                    // wording and {1} follows "com email", so string.Format(text, a, b) puts a
                    // first and b second. The three paragraphs are separated by blank lines.
                    return "Não foi possível estabelecer ligação com os Serviços cloud com o seu utilizador.\r\n\r\n"
                           + "Por favor contacte o utilizador Administrador dos serviços cloud {0} com email {1} para solicitar acesso para poder ligar os serviços.\r\n\r\n"
                           + "O administrador pode dar-lhe acesso a partir da opção Gerir serviços cloud no separador Serviços cloud na manutenção da empresa.";
                //OTHER TEXTS - FROM BASE CLASS

                default:
                    // Every ID without a case above, including any added to TextStringIDs later,
                    // gets the base class text unchanged.
                    return base.GetPersonalizedText(baseTextID);
            }
        }
    }
}

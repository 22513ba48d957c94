using brinoria.ewbase.Clases;
using brinoria.functions;
using brinoria.functions.DataAccess.Clases;
using brinoria.functions.DataAccess.Interfaces;
using brinoria.usuario;
using brinoria.usuario.DataAccess;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Windows.Forms;
using IO = System.IO;
using EWGlobal = brinoria.@global.EW_GLOBAL;
using brinoria.formul.Forms;

namespace brinoria.ewbase.Clases
{
    /// <summary>
    /// Envio de correos.
    /// </summary>
    public class SendMail
    {
        #region Propiedades
        /// <summary>
        /// Compatibilidad con propiedad en Product Adaptor
        /// </summary>
        public bool _Mapi = false;
        /// <summary>
        /// Determina si muestra o no el formulario de email
        /// </summary>
        public bool _ShowEmailForm = true;
        /// <summary>
        /// Toma el valor del global 'wl_dirmail', que determina 
        /// si el mail se enviarà a traves de mapi (false) o de forma directa (true).
        /// </summary>
        public bool _EnvioDirecto = Convert.ToBoolean(EWGlobal._GetVariable("wl_dirmail"));
        /// <summary>
        /// Obtiene el mensaje que se ha enviado
        /// </summary>
        public MailMessage _MessageEnviado
        {
            get
            {
                return _cMessageEnviado;
            }
        }
        /// <summary>
        /// Si es true, indica que se añadiran en CCO los correos del usuario activo.
        /// </summary>
        public bool _CCOUsuarioActivo
        {
            get;
            set;
        } = true;
        /// <summary>
        /// Si es true, indica que se añadiran en CC los correos del usuario activo.
        /// </summary>
        public bool _CCUsuarioActivo
        {
            get;
            set;
        } = true;
        /// <summary>
        /// Si _CCOUsuarioActivo esta a true, se aplican los valores del usuario a los CCO, sino se aplican los de _EmailsCCO
        /// </summary>
        private List<string> _GetCCOEmails
        {
            get
            {
                List<string> loEmailsCC;
                if (_CCOUsuarioActivo && !string.IsNullOrEmpty(Usuario._This._EmailsCopia))
                {
                    loEmailsCC = new List<string>(Usuario._This._EmailsCopia.Split(';'));
                    // Adding to a new list built from the user's copy addresses, so _EmailsCCO
                    // itself is never changed; blank entries are skipped and duplicates already
                    // present are not added again.
                    _EmailsCCO.Where(f => !string.IsNullOrEmpty(f.Trim()))
                               .ToList()
                               .ForEach(f => { if (!loEmailsCC.Contains(f)) loEmailsCC.Add(f); });
                }
                else
                {
                    // When the user copies are off or empty, the caller's own list is returned as
                    // is, so callers that add to the result also add to _EmailsCCO.
                    loEmailsCC = _EmailsCCO;
                }
                return loEmailsCC;
            }
        }
        /// <summary>
        /// Si _CCUsuarioActivo esta a true, se aplican los valores del usuario activo, sino se aplican los de _EmailsCC
        /// </summary>
        private List<string> _GetCopiaCCEmails
        {
            get
            {
                List<string> loEmailsCC;
                if (_CCUsuarioActivo && !string.IsNullOrEmpty(Usuario._This._EmailsCC))
                {
                    loEmailsCC = new List<string>(Usuario._This._EmailsCC.Split(';'));
                    // Same merge as the blind copies: user addresses first, then the non-blank
                    // _EmailsCC entries not already present.
                    _EmailsCC.Where(f => !string.IsNullOrEmpty(f.Trim()))
                               .ToList()
                               .ForEach(f => { if (!loEmailsCC.Contains(f)) loEmailsCC.Add(f); });
                }
                else
                    loEmailsCC = _EmailsCC;

                return loEmailsCC;
            }
        }
        #endregion
        #region Atributos

        private MailMessage _cMessageEnviado;
        private IUsuarioDA _usuarioDA;
        private IFunctionsDA _functionsDA;
        #endregion

        #region Atributos Obligatorios

        public Dictionary<string, object> _ConfigDirectEmail;
        /// <summary>
        /// Usuario de quien envía el email.
        /// Si está informado se usará su firma y su cuenta de correo, en caso contrario
        /// se utilizarà el correo y firma del usuario activo.
        /// </summary>
        public string _Usuario = "";
        /// <summary>
        /// Ficheros que se adjuntaràn en el email
        /// </summary>
        public List<string> _Attachments = new List<string>();
        /// <summary>
        /// Lista de emails destino
        /// </summary>
        public List<string> _Emails = new List<string>();
        /// <summary>
        /// Lista de emails de copia
        /// </summary>
        public List<string> _EmailsCC = new List<string>();
        /// <summary>
        /// Lista de emails de copia oculta
        /// </summary>
        public List<string> _EmailsCCO = new List<string>();
        /// <summary>
        /// Asunto del email
        /// </summary>
        public string _Subject = "";
        /// <summary>
        /// Contenido del email.
        /// </summary>
        public string _Body = "";
        #endregion

        #region Propiedades informativas.

        /// <summary>
        /// Devuelve la descripción del error durante el envìo del email
        /// </summary>
        public string _Error_Message = string.Empty;
        #endregion
        #region Constructores
        public SendMail()
            : this(new UsuarioDA(), new FunctionsDA()) { }

        public SendMail(IUsuarioDA usuarioDA, IFunctionsDA functionsDA)
        {
            _usuarioDA = usuarioDA;
            _functionsDA = functionsDA;
        }

        public SendMail(string usuario, IUsuarioDA usuarioDA, IFunctionsDA functionsDA)
        {
            _Usuario = usuario;
            _usuarioDA = usuarioDA;
            _functionsDA = functionsDA;
        }
        /// <summary>
        /// Constructor para instalar los datos iniciales para el envío de correo.
        /// </summary>
        /// <param name="tcUsuario"></param>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public SendMail(string tcUsuario)
            : this(tcUsuario, new UsuarioDA(), new FunctionsDA()) { }
        #endregion

        #region Metodos Publicos
        /// <summary>
        /// Inicia el proceso de preparación y envío del correo, siempre vendràn los parámetros informados a "".
        /// </summary>
        /// <param name="tcCliente">Código del cliente cómo referencia</param>
        /// <param name="tcProveedor">Código del proveedor cómo referencia</param>
        /// <param name="tcResumen">El resumen cómo referencia</param>
        /// <returns></returns>
        public bool _Send(string tcCliente = "", string tcProveedor = "", string tcResumen = "")
        {
            bool lbEnvioOk = true;
            string lcMensajeError = "";
            _usuarioDA = _usuarioDA ?? new UsuarioDA();
            _functionsDA = _functionsDA ?? new FunctionsDA();
            //Para evitar problemas de existencia de ficheros COMODINES, se realiza una limpieza de la lista de ficheros existentes, antes de validar la cuenta.
            if (_Attachments != null)
            {
                // Walks backwards so removing an entry does not shift the index of entries still
                // to be checked; blank paths and files that do not exist are dropped before any
                // sending.
                for (int i = _Attachments.Count - 1; i >= 0; i--)
                {
                    if (string.IsNullOrWhiteSpace(_Attachments[i]) || !IO.File.Exists(_Attachments[i]))
                        _Attachments.Remove(_Attachments[i]);
                }
            }
            if (_EnvioDirecto)
            {
                //Si es true el atributo mostrar formulario de correo, se muestra el formulario para poder editar los datos del email
                if (_ShowEmailForm)
                {
                    //Mostramos el formulario para poder editar los datos del email
                    using (frmMostrarMail _frmMostrarMail = new frmMostrarMail(this))
                    {
                        _frmMostrarMail._ShowDialog();
                        // Assigns and tests in one step: any dialog result other than OK cancels
                        // the send and leaves lbEnvioOk false.
                        if (!(lbEnvioOk = _frmMostrarMail.DialogResult == System.Windows.Forms.DialogResult.OK))
                        {
                            //Proceso cancelado por el usuario.
                            this._Error_Message = "El usuario ha cancelado el envío del correo.";
                        }
                    }
                }
                if (lbEnvioOk)
                {
                    //Realiza EL ENVIO DIRECTO DEL EMAIL!

                    //En caso de errror, se obtiene el texto del error en el lcMensajeError
                    lbEnvioOk = FUNCTIONS._Send_Direct_Email(_Emails, _Subject, _Body, ref lcMensajeError, this._usuarioDA, this._functionsDA, _Attachments, tcCliente, tcProveedor, tcResumen, _GetCopiaCCEmails, this._ConfigDirectEmail, _Usuario, this._GetCCOEmails);
                    // The error text reaches the caller only through _Error_Message; the return
                    // value is the only success flag.
                    if (!(lbEnvioOk))
                    {
                        //En caso de error se guarda el mensaje en el atributo _Error_Message
                        this._Error_Message = lcMensajeError;
                    }
                }
            }
            else
            {
                #region Envío de correo con fichero .eml
                //Se monta el MailMessage con los datos preparados.
                MailMessage mensaje = new MailMessage();
                // A placeholder sender is required because MailMessage needs a From address to be
                // written; it is removed from the saved file text afterwards.
                mensaje.From = new MailAddress("remitente@correo.example");
                string lcEmails = _EmailsToString(';');
                if (string.IsNullOrWhiteSpace(lcEmails))
                {
                    // With no recipients the placeholder is used as To too, since the draft must
                    // have a recipient to be saved; the later Replace clears it as well.
                    lcEmails = "remitente@correo.example";
                    mensaje.To.Add(lcEmails);
                }
                else
                {
                    foreach (string lcEmail in _Emails)
                    {
                        if (!string.IsNullOrWhiteSpace(lcEmail))
                            mensaje.To.Add(lcEmail);
                    }
                }
                mensaje.Subject = _Subject;
                //Control de correo adicional del usuario
                _GetCCOEmails.Where(f => !string.IsNullOrWhiteSpace(f)).ToList().ForEach(f => mensaje.Bcc.Add(new MailAddress(f, f)));
                _GetCopiaCCEmails.Where(f => !string.IsNullOrWhiteSpace(f)).ToList().ForEach(f => mensaje.CC.Add(new MailAddress(f, f)));
                mensaje.IsBodyHtml = true;
                //Se obtiene el contenido de la firma
                string lcFirma = ObtenerFirma();
                if (!string.IsNullOrWhiteSpace(lcFirma))
                {
                    // This changes _Body itself, so calling _Send twice on the same instance adds
                    // the signature twice.
                    _Body += "<BR><BR>" + lcFirma;
                }

                mensaje.Body = _Body;

                try
                {
                    //Se añaden todos los ficheros adjuntos al MailMessage
                    _Attachments?.Where(f => !string.IsNullOrEmpty(f)).ToList().ForEach(f =>
                        {
                            mensaje.Attachments.Add(new Attachment(f));
                        });
                    // A random temporary name with an .eml extension lets the shell open the draft
                    // in the default mail client.
                    string lcFicheroEmail = IO.Path.Combine(IO.Path.GetTempPath(), IO.Path.GetFileNameWithoutExtension(IO.Path.GetRandomFileName()) + ".eml");
                    MailUtility.Save(mensaje, lcFicheroEmail);
                    string lcTexto = IO.File.ReadAllText(lcFicheroEmail);
                    // Every occurrence of the placeholder is stripped, leaving the From and, when
                    // used, the To header empty for the user to fill in.
                    lcTexto = lcTexto.Replace("remitente@correo.example", "");
                    IO.File.WriteAllText(lcFicheroEmail, lcTexto);


                    // Under unit tests no mail client is started, but the temporary file is still
                    // written and is not deleted.
                    if (!FUNCTIONS._EjecutandoTestosUnitarios())
                    {
                        //Se inicia el cliente de email
                        System.Diagnostics.Process lpProceso = new System.Diagnostics.Process()
                        {
                            StartInfo = new System.Diagnostics.ProcessStartInfo(lcFicheroEmail),
                            EnableRaisingEvents = true
                        };
                        //Se comprueba el fichero tras cerrar el proceso, para eliminarlo.
                        lpProceso.Exited += (sender, e) => {
                            // The delete waits 30 seconds after the client exits so the client can
                            // finish reading the file; it runs in the background and ignores
                            // failures.
                            System.Threading.Tasks.Task.Run(async () =>
                            {
                                await System.Threading.Tasks.Task.Delay(TimeSpan.FromSeconds(30));
                                if (IO.File.Exists(lcFicheroEmail))
                                    IO.File.Delete(lcFicheroEmail);
                            });
                        };
                        // WaitForExit blocks the calling thread, usually the UI, until the client
                        // process exits.
                        lpProceso.Start();

                        //Se bloquea el proceso a la espera de que el cliente de email se cierre
                        lpProceso.WaitForExit();
                    }

                    // The message is kept only when no exception occurred; a failure leaves the
                    // previous value.
                    _cMessageEnviado = mensaje;
                }
                catch (IO.IOException e)
                {
                    // Errors here set _Error_Message and make the return value false.
                    lbEnvioOk = false;
                    _Error_Message = "Se ha producido un error de lectura/escritura al cargar el fichero adjunto. Detalles: " + e.Message;
                }
                catch
                {
                    lbEnvioOk = false;
                    this._Error_Message = "No se puede abrir el fichero con extensión .eml." + Environment.NewLine + "Configure su gestor de correo para poder utilizar esta extensión. ";
                }
                #endregion
            }
            return lbEnvioOk;
        }
        #region Metodos añadir informacion
        /// <summary>
        /// Blank names are ignored and the same path is not added twice; comparison is
        /// case-sensitive.
        /// </summary>
        public void _AddAttachment(string tcFileName)
        {
            if (string.IsNullOrWhiteSpace(tcFileName))
                return;
            if (!_Attachments.Contains(tcFileName))
                _Attachments.Add(tcFileName);
        }
        public void _AddEmail(string tcEmail)
        {
            if (string.IsNullOrWhiteSpace(tcEmail))
                return;
            if (!_Emails.Contains(tcEmail))
                _Emails.Add(tcEmail);
        }

        public void _AddEmailCC(string tcEmail)
        {
            if (string.IsNullOrWhiteSpace(tcEmail))
                return;
            if (!_EmailsCC.Contains(tcEmail))
                _EmailsCC.Add(tcEmail);

        }
        #endregion
        #region Conversion
        /// <summary>
        /// Para obtener los emails como una cadena de texto separada por ';' o por el tcSeparador seleccionado.
        /// </summary>
        /// <param name="tcSeparador"></param>
        /// <returns></returns>
        public string _EmailsToString(char tcSeparador = ';')
        {
            string retval = "";
            foreach (var email in _Emails)
            {
                // Leading entries that are blank do not produce a leading separator: ["", "a",
                // "b"] gives "a;b".
                if (string.IsNullOrWhiteSpace(retval))
                {
                    retval += email;
                }
                else
                {
                    retval += tcSeparador + email;
                }
            }
            return retval;
        }
        /// <summary>
        /// Convierte una cadena que contenga emails separados por ';' o por el tcSeparador, en lista Emails.
        /// </summary>
        /// <param name="tcEmails"></param>
        /// <param name="tcSeparador"></param>
        public void _StringToEmails(string tcEmails, char tcSeparador = ';')
        {
            // Replaces the whole list and keeps empty pieces: "a;;b" gives three entries, and a
            // null argument throws.
            _Emails = tcEmails.Split(tcSeparador).ToList();
        }
        /// <summary>
        /// Para obtener los adjuntos como una cadena de texto separada por ';' o por el tcSeparador seleccionado.
        /// </summary>
        /// <param name="tcSeparador"></param>
        /// <returns></returns>
        public string _AttachmentsToString(char tcSeparador = ';')
        {
            string retval = "";
            foreach (var adjunto in _Attachments)
            {
                if (string.IsNullOrWhiteSpace(retval))
                {
                    retval += adjunto;
                }
                else
                {
                    retval += tcSeparador + adjunto;
                }
            }
            return retval;
        }

        public void _StringToAttachments(string tcAttachments, char tcSeparador = ';')
        {
            // Replaces the whole list with the raw pieces; blank or missing paths are removed
            // later, at the start of _Send.
            _Attachments = tcAttachments.Split(tcSeparador).ToList();
        }
        #endregion

        /// <summary>
        /// Comprueba si la configuración de los datos de la cuenta de mail es correcta.
        /// </summary>
        /// <returns></returns>
        public bool _ComprobarConfigCuentaDirectEmail(ref string tcError)
        {
            int liPuerto = 0;
            string lcSmtp = "";
            string lcUsuario = "";
            string lcPassword = "";
            string lcFrom = "";
            string lcFaltan = "";
            string lcExplicacion = "Debe indicar obligatóriamente los siguientes datos en la configuración de la cuenta de email:" + Environment.NewLine + Environment.NewLine;
            if (_ConfigDirectEmail == null)
            {
                tcError = "No se ha indicado ninguna configuración de email.";
                return false;
            }
            if (_ConfigDirectEmail.ContainsKey("email"))
                lcFrom = Convert.ToString(_ConfigDirectEmail["email"]).Trim();

            if (_ConfigDirectEmail.ContainsKey("smtp"))
                lcSmtp = Convert.ToString(_ConfigDirectEmail["smtp"]).Trim();

            if (_ConfigDirectEmail.ContainsKey("usuariosmtp"))
                lcUsuario = Convert.ToString(_ConfigDirectEmail["usuariosmtp"]).Trim();

            if (_ConfigDirectEmail.ContainsKey("passwordsmtp"))
                lcPassword = Convert.ToString(_ConfigDirectEmail["passwordsmtp"]).Trim();

            if (_ConfigDirectEmail.ContainsKey("puertosmtp"))
                liPuerto = Convert.ToInt32(_ConfigDirectEmail["puertosmtp"]);

            if (string.IsNullOrWhiteSpace(lcFrom))
                lcFaltan += "- Cuenta de Email" + Environment.NewLine;
            if (string.IsNullOrWhiteSpace(lcSmtp))
                lcFaltan += "- Dirección del servidor SMTP" + Environment.NewLine;
            if (string.IsNullOrWhiteSpace(lcUsuario))
                lcFaltan += "- Usuario para el servidor SMTP" + Environment.NewLine;
            if (string.IsNullOrWhiteSpace(lcPassword))
                lcFaltan += "- Password para el servidor SMTP" + Environment.NewLine;
            if (liPuerto <= 0)
                lcFaltan += "- Puerto para el servidor SMTP" + Environment.NewLine;


            // All missing fields are listed together so the user can fix them in one go.
            if (!string.IsNullOrWhiteSpace(lcFaltan))
            {
                tcError = lcExplicacion + lcFaltan;
                return false;
            }

            return true;

        }
        #endregion
        #region Metodos privados
        private string ObtenerFirma()
        {
            string lcNombreUsuario = String.Empty;
            //Obtenemos el nombre del usuario y la firma asociada
            string lcFirmaUsuario = ObtenerFirmaUsuario(out lcNombreUsuario);
            //Comprobamos que se ha obtenido la firma y el nombre del usuario
            if (string.IsNullOrWhiteSpace(lcFirmaUsuario) || string.IsNullOrWhiteSpace(lcNombreUsuario))
                return "";
            // The signature file is looked up as <wc_iniservidor>\email\<user>\<signature file
            // name>; if it does not exist no signature is added.
            string lcFullPathFirma = IO.Path.Combine(Convert.ToString(EWGlobal._GetVariable("wc_iniservidor")), "email\\", lcNombreUsuario + "\\", lcFirmaUsuario);
            //Obtenemos el contenido de la firma
            lcFirmaUsuario = String.Empty;
            if (IO.File.Exists(lcFullPathFirma))
                lcFirmaUsuario = IO.File.ReadAllText(lcFullPathFirma, System.Text.Encoding.GetEncoding("iso-8859-1"));
            return lcFirmaUsuario;
        }

        private string ObtenerFirmaUsuario(out string tcUsuario)
        {
            string lcFirmaUsuario = string.Empty;
            // An explicit _Usuario takes its signature from the data layer; otherwise the active
            // user's code and signature are used.
            if (!string.IsNullOrWhiteSpace(_Usuario))
            {
                tcUsuario = _Usuario;
                lcFirmaUsuario = _usuarioDA.GetFirmaUsuario(_Usuario);
            }
            else
            {
                tcUsuario = Usuario._This._Codigo;
                lcFirmaUsuario = Usuario._This._Firma;
            }
            return lcFirmaUsuario;
        }
        #endregion
    }
}

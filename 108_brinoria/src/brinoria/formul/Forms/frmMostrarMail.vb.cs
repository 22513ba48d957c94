using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CallaBex.S50.WebView;

namespace brinoria.formul.Forms
{
    /// <summary>
    /// Formulario para mostrar el Mail generado en el proceso, para poder añadir mas adjuntos o empezar con el cuerpo o el subject del mensaje
    /// </summary>
    public partial class frmMostrarMail : FormBase
    {
        /// <summary>
        /// Null is allowed. Send then writes nothing back but still closes with OK.
        /// </summary>
        private ewbase.Clases.SendMail _oSendMail;

        #region Propiedades
        /// <summary>
        /// Carga el mensaje a enviar
        /// </summary>
        public ewbase.Clases.SendMail _SendMail
        {
            get { return _oSendMail; }
            set
            {
                // The field is stored before the null check, so assigning null clears it and
                // leaves the controls as they were.
                _oSendMail = value;
                if (_oSendMail == null)
                    return;

                ewtextboxPara.Text = _oSendMail._EmailsToString(';');
                ewtextboxAsunto.Text = _oSendMail._Subject;
                // _Attachments must not be null, because the foreach in _AddAttachment would throw
                // on it.
                _AddAttachment(_oSendMail._Attachments);

                //Desactivamos el envío de email hasta que el editor de email se haya carago correctamente.
                btEnviar.Enabled = false;
                // Send stays disabled from here until CkEditorHMTL__NavigationCompleted fires
                // after the body is loaded.
                if (!string.IsNullOrWhiteSpace(_oSendMail._Body))
                    ckEditorHMTL._HtmlTexto = _oSendMail._Body; //carga el cuerpo del correo seguun el idioma
                else
                    ckEditorHMTL._HtmlTexto = "";
                //Al terminar de cargar el CKEditor:activamos el envío del email
            }
        }
        #endregion

        /// <summary>
        /// Carga el mensaje de correo a enviar
        /// </summary>
        /// <param name="toSendMail">Mensaje a carga</param>
        public frmMostrarMail(ewbase.Clases.SendMail toSendMail)
            : this()
        {
            _SendMail = toSendMail;
        }

        /// <summary>
        /// Constructor del formulario
        /// </summary>
        public frmMostrarMail()
        {
            InitializeComponent();

            btEnviar.Image = brinoria.images.Properties.Resources.email_white;
            btAdjuntar.Image = brinoria.images.Properties.Resources.Attachment_32x32;

            // Attachments can change the control's height, so the layout is recomputed whenever it
            // resizes.
            attachmentControl1._ResizeControl += new brinoria.objetos.UserControls.AttachmentControl._ReordenarEventHandler(attachmentControl1__ResizeControl);
            ckEditorHMTL._NavigationCompleted += new WebView._NavigationCompleted_Handler(CkEditorHMTL__NavigationCompleted);
        }

        /// <summary>
        /// Send is re-enabled on every completed navigation, whatever tcUrl or tlIsSuccess is.
        /// </summary>
        private void CkEditorHMTL__NavigationCompleted(string tcUrl, bool tlIsSuccess)
        {
            //Al terminar de cargar el html activamos el botón de envio del email.
            btEnviar.Enabled = true;
        }

        /// <summary>
        /// Lanza la ventana de navegar para seleccionar el documento a adjuntar
        /// </summary>
        private void btAdjuntar_Click(object sender, EventArgs e)
        {
            attachmentControl1._SelectAttachment();
        }

        /// <summary>
        /// Añade un nuevo archivo a la lista de adjuntos
        /// </summary>
        /// <param name="tcFile">Ruta del archivo a adjuntar</param>
        private void _AddAttachment(string tcFile)
        {
            attachmentControl1._AttachElement(tcFile);
        }

        /// <summary>
        /// Añade varios archivos a la lista de adjuntos
        /// </summary>
        /// <param name="tocFiles">Lista con la rutas de los archivos</param>
        private void _AddAttachment(List<string> tocFiles)
        {
            foreach (string lcElement in tocFiles)
            {
                attachmentControl1._AttachElement(lcElement);
            }
        }
        /// <summary>
        /// Redimensionar el control de adjunos
        /// </summary>
        private void attachmentControl1__ResizeControl()
        {
            _Resize();
        }

        /// <summary>
        /// Guarada la imformación necesaria en el mensaje de correo y cierra el formulario con la orden de enviar
        /// </summary>
        private void ewbEnviar_Click(object sender, EventArgs e)
        {
            // Disabled first so a second click cannot start another send. Every early return below
            // re-enables it.
            btEnviar.Enabled = false;

            if (string.IsNullOrWhiteSpace(ewtextboxPara.Text))
            {
                _MessageBox("Debe introducir el destinatario del mensaje.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                ewtextboxPara.Focus();
                btEnviar.Enabled = true;
                return;
            }
            else if (string.IsNullOrWhiteSpace(ewtextboxAsunto.Text))
            {
                if (_MessageBox("No ha introducido el asunto del mensaje." + Environment.NewLine +
                    "¿Desea enviar el mensaje sin asunto?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    ewtextboxAsunto.Focus();
                    btEnviar.Enabled = true;
                    return;
                }
            }

            // With no message the dialog still returns OK, just without copying the edited values
            // back.
            if (_SendMail != null)
            {
                _SendMail._StringToEmails(ewtextboxPara.Text, ';');
                _SendMail._Attachments = attachmentControl1._listAttachments;
                _SendMail._Subject = ewtextboxAsunto.Text;
                _SendMail._Body = _GetHtmlFromEditor();
            }

            // OK tells the caller to send. Closing any other way leaves DialogResult as Cancel.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Cierra el formulario sin enviar el mail
        /// </summary>
        private void btDocSalir1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Redimensiona los controles del formulario
        /// </summary>
        private void frmMostrarMail_Resize(object sender, EventArgs e)
        {
            _Resize();
        }

        /// <summary>
        /// Redimensiona los controles del formulario
        /// </summary>
        private void _Resize()
        {
            // With the designer sizes, attachment top 68 + height 46 + 6 = 120 for the email
            // panel. The body top is 88 + 120 + 8 = 216, and its height is 627 - 216 - 8 = 403.
            ewpanelEmail.Height = attachmentControl1.Top + attachmentControl1.Height + 6;
            ewpanelBody.Top = ewpanelEmail.Top + ewpanelEmail.Height + 8;
            ewpanelBody.Height = ClientSize.Height - ewpanelBody.Top - 8;
        }

        /// <summary>
        /// Obtiene el html actual del editor de mail,
        /// </summary>
        /// <returns>Html actual</returns>
        private string _GetHtmlFromEditor()
        {
            bool lHtmlReceived = false;
            // Blank text and the literal "null" do not count as received HTML.
            WebView._EndGetHTML_Handler oMyEndGetHtml = (tcHtml) =>
            {
                if (!string.IsNullOrWhiteSpace(tcHtml) && tcHtml != "null")
                    lHtmlReceived = true;
            };

            try
            {
                // Subscribed before polling so no reply is missed. The finally block always
                // unsubscribes, even if polling throws.
                ckEditorHMTL._EndGetHTML += oMyEndGetHtml;
                // Polls for at most 5 seconds.
                DateTime lDhStart = DateTime.Now.AddSeconds(5);
                while (!lHtmlReceived && DateTime.Now < lDhStart)
                {
                    // Reading the getter asks the editor for its HTML again. The value read here
                    // is discarded.
                    var lHtml = ckEditorHMTL._HtmlTexto; //Forzamos obtener el html.
                }
            }
            finally
            {
                ckEditorHMTL._EndGetHTML -= oMyEndGetHtml;
            }
            // Returned even when the 5 second limit passed without valid HTML.
            return ckEditorHMTL._Html;
        }
    }
}

/*
 * Shows a touch-friendly replacement for the standard Windows message box: a message with an icon,
 * a caption and a set of large buttons. Every public Show overload ends in prvShow. prvShow writes
 * the text, picks a caption, grows the layout for long text and sets the icon. It then rebuilds
 * the buttons through AgregarBotones and shows the form either modally or as a topmost non-modal
 * window. Custom button texts and images are read from the two dictionaries while the buttons are
 * being built, so they must be set before Show is called. MostrarModal is set by prvShow and read
 * later by the Deactivate handler and by Button_Click.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;


namespace brinoria.db
{
    /// <summary>
    /// FORMULARIO MESSAGEBOX 
    /// EVOLUCION EN CUANTO A APARIENCIA Y USABILIDAD DEL MESSAGEBOX POR DEFECTO DE MICROSOFT
    /// RM91087/RM95284
    /// </summary>
    public class MessageBoxTactilDb : Form
    {

        #region Variables y Propiedades

        /// <summary>
        /// Default size of every generated button, 90 by 45 pixels, returned by getDefaultSize.
        /// </summary>
        private const int BUTTON_WIDTH = 90;
        private const int BUTTON_HEIGHT = 45;
        /// <summary>
        /// Extra width added to a button's preferred width in validarSizeSuficiente, so long custom
        /// texts are not clipped.
        /// </summary>
        private const int ESPACIO_ADDICIONAL_TEXTO = 16;

        /// <summary>
        /// Signature of _ButtonClick, which is raised from Button_Click for every generated button.
        /// </summary>
        public delegate void ButtonClick_Handler(object sender, EventArgs e);

        /// <summary>
        /// Raised before the form closes on any button press. In non-modal use, Show returns
        /// DialogResult.None, so this event is the only way to learn which button was pressed.
        /// </summary>
        public event ButtonClick_Handler _ButtonClick;

        /// <summary>
        /// Copied from the modal argument in prvShow. When false, the Deactivate handler keeps the
        /// window on top and Button_Click closes the form itself.
        /// </summary>
        private bool MostrarModal = true;

        // BONOS: Consultas Renovación de bono: PROPIEDADES PERSONALIZAR LOS BOTONES:                
        /// <summary>
        /// PROPIEDAD QUE ACTUA COMO DICCIONARIO
        /// ACERCA DEL LITERAL QUE SE QUIERE MOSTRAR EN UN BOTON DETERMINADO:
        /// </summary>
        public Dictionary<eBotonesMessageboxDb, string> _DiccionarioLiteralesBotones
        {
            // The dictionary is applied when buttons are created in sustituirLiteralBoton, so
            // changes made after Show have no effect on the buttons already shown.
            get { return _diccionarioLiteralesBotones; }
            // The setter accepts null; sustituirLiteralBoton checks for null and then leaves the
            // default texts in place.
            set { _diccionarioLiteralesBotones = value; }
        }
        private Dictionary<eBotonesMessageboxDb, string> _diccionarioLiteralesBotones = new Dictionary<eBotonesMessageboxDb, string>();


        /// <summary>
        /// PROPIEDAD QUE ACTUA COMO DICCIONARIO
        /// ACERCA DE LA IMAGEN QUE SE QUIERE MOSTRAR EN UN BOTON DETERMINADO:
        /// </summary>
        public Dictionary<eBotonesMessageboxDb, System.Drawing.Image> _DiccionarioImagenesBotones
        {
            get { return _diccionarioImagenesBotones; }
            // The setter accepts null; sustituirImagenesBoton checks for null and then adds no
            // images.
            set { _diccionarioImagenesBotones = value; }
        }
        private Dictionary<eBotonesMessageboxDb, System.Drawing.Image> _diccionarioImagenesBotones = new Dictionary<eBotonesMessageboxDb, System.Drawing.Image>();


        /// <summary>
        /// PROPIEDAD QUE ACTUA COMO DICCIONARIO
        /// ACERCA DE LAS POSIBLES RESPUESTAS, EN FUNCION DEL BOTON PULSADO:
        /// </summary>
        public Dictionary<string, string> _DiccionarioBotonesRespuestas
        {
            // Rebuilt from the current buttons on every read. The key is the button text as shown,
            // mnemonic ampersand included (for example "&Sí"), and the value is the name of its
            // DialogResult (for example "Yes"). Dictionary.Add throws if two buttons carry the
            // same text.
            get
            {
                _diccionarioRespuestas = new Dictionary<string, string>();

                foreach (Control ctr in this.flowBotones.Controls)
                {
                    if (ctr is Button)
                    {
                        string textoBoton = ctr.Text;
                        string respuesta = (ctr as Button).DialogResult.ToString();
                        _diccionarioRespuestas.Add(textoBoton, respuesta);
                    }
                }

                return _diccionarioRespuestas;
            }
        }
        /// <summary>
        /// Overwritten on every read of _DiccionarioBotonesRespuestas; its initial value is never
        /// returned.
        /// </summary>
        private Dictionary<string, string> _diccionarioRespuestas = new Dictionary<string, string>();


        #endregion /// Variables y Propiedades



        #region Construtor

        public MessageBoxTactilDb()
        {
            this.InitializeComponent();

            // Deactivate fires whenever another window takes focus, which is what lets a non-modal
            // box push itself back in front.
            this.Deactivate += MessageBoxTactil_Deactivate;
        }

        #endregion /// Construtor



        #region Eventos

        /// <summary>
        /// CAMBIO DE ESTILO CURSOR DE ENLACE ON MOUSE OVER - RM94157
        /// </summary>
        private void LblUrl2_MouseHover(object sender, EventArgs e)
        {
            // Shows the hand cursor over the link label and restores the default cursor on leave,
            // so the label reads as clickable.
            this.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// CAMBIO DE ESTILO CURSOR PUNTERO ON MOUSE LEAVE - RM94157
        /// </summary>
        private void LblUrl2_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void LblUrl2_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Has an effect only in non-modal mode, where another window can take focus while the box
        /// is open. The box is then brought back to the front and marked topmost.
        /// </summary>
        private void MessageBoxTactil_Deactivate(object sender, EventArgs e)
        {
            if (this.MostrarModal == false)
            {
                this.BringToFront();
                this.TopMost = true;
            }
        }


        #endregion /// Eventos



        #region Métodos

        /// <summary>
        /// Returns a new Size on each call, so each button gets its own value.
        /// </summary>
        private Size getDefaultSize()
        {
            return new Size(BUTTON_WIDTH, BUTTON_HEIGHT);
        }

        private void MessageBoxTactil_Load(object sender, EventArgs e)
        {

        } 


        /// <summary>
        /// 
        /// SOBRECARGAS DE LOS METODOS MOSTRAR
        /// 
        /// </summary>
        /// <param name="tcMensaje"></param>
        /// <param name="tcCaption"></param>
        /// <param name="toBotones"></param>
        /// <param name="toIcono"></param>
        /// <param name="toBotonDefecto"></param>
        public DialogResult Show(string tcMensaje, string tcCaption = "", MessageBoxButtons toBotones = MessageBoxButtons.OK, MessageBoxIcon toIcono = MessageBoxIcon.Information, MessageBoxDefaultButton toBotonDefecto = MessageBoxDefaultButton.Button1)
        {
            // Creates an empty MessageBoxAutomaticoDb so the call follows the same path as the
            // overload that receives a screen.
            MessageBoxAutomaticoDb messageBoxPantalla = new MessageBoxAutomaticoDb();

            return this.Show(tcMensaje, messageBoxPantalla, tcCaption, toBotones, toIcono, toBotonDefecto);
        }
        public DialogResult Show(string tcMensaje, MessageBoxAutomaticoDb toPantalla, string tcCaption = "", MessageBoxButtons toBotones = MessageBoxButtons.OK, MessageBoxIcon toIcono = MessageBoxIcon.Information, MessageBoxDefaultButton toBotonDefecto = MessageBoxDefaultButton.Button1)
        {
            return this.prvShow(tcMensaje, toPantalla, tcCaption, toBotones, toIcono, toBotonDefecto);
        }
        /// <summary>
        /// Same as the first overload plus a modal flag. With modal set to false the form is shown
        /// non-modal and the call returns DialogResult.None at once.
        /// </summary>
        public DialogResult Show(string tcMensaje, string tcCaption = "", MessageBoxButtons toBotones = MessageBoxButtons.OK, MessageBoxIcon toIcono = MessageBoxIcon.Information, MessageBoxDefaultButton toBotonDefecto = MessageBoxDefaultButton.Button1, bool modal = true)
        {
            MessageBoxAutomaticoDb messageBoxPantalla = new MessageBoxAutomaticoDb();

            return this.Show(tcMensaje, messageBoxPantalla, tcCaption, toBotones, toIcono, toBotonDefecto, modal);
        }
        public DialogResult Show(string tcMensaje, MessageBoxAutomaticoDb toPantalla, string tcCaption = "", MessageBoxButtons toBotones = MessageBoxButtons.OK, MessageBoxIcon toIcono = MessageBoxIcon.Information, MessageBoxDefaultButton toBotonDefecto = MessageBoxDefaultButton.Button1, bool modal = true)
        {
            return prvShow(tcMensaje, toPantalla, tcCaption, toBotones, toIcono, toBotonDefecto, modal);
        }
        /// <summary>
        /// Passes a null screen, so the info button stays hidden. It always shows modally.
        /// </summary>
        public DialogResult Show(string tcMensaje, string tcTextCheck, string tcCaption = "", MessageBoxButtons toBotones = MessageBoxButtons.OK, MessageBoxIcon toIcono = MessageBoxIcon.Information, MessageBoxDefaultButton toBotonDefecto = MessageBoxDefaultButton.Button1)
        {
            return prvShow(tcMensaje, null, tcCaption, toBotones, toIcono, toBotonDefecto, true, null, tcTextCheck);

        }



        /// <summary>
        /// MUESTRA EL MENSAJE
        /// </summary>
        /// <param name="tcMensaje"> mensaje a mostrar </param>
        /// <param name="toPantalla"> identificador del formulario y del guid </param>
        /// <param name="tcCaption"> título del mensaje por defecto pregunta si el iconos es question sino infomacion </param>
        /// <param name="toBotones">  cantidad de botones y el literal</param>
        /// <param name="toIcono"> el icono de la imagen</param>
        /// <param name="toBotonDefecto"> indica que boton sera activo por defecto, RM66208 Envio de boton por defecto</param>
        /// <returns> Resultado del boton pulsado </returns>
        private DialogResult prvShow(
                                    string tcMensaje,
                                    MessageBoxAutomaticoDb toPantalla,
                                    string tcCaption = "",
                                    MessageBoxButtons toBotones = MessageBoxButtons.OK,
                                    MessageBoxIcon toIcono = MessageBoxIcon.Information,
                                    MessageBoxDefaultButton toBotonDefecto = MessageBoxDefaultButton.Button1,
                                    bool modal = true,
                                    string toLink = null,
                                    string tcTextCheck = ""
            )
        {
            // Stored before anything is shown, because Deactivate and Button_Click read it once
            // the form is visible.
            this.MostrarModal = modal;

            // Gives the outer panel the label's background so the message area looks like one
            // block.
            this.pnMensaje.BackColor = this.lblMensaje.BackColor;

            // Normalises line breaks to CRLF. Collapsing CRLF to LF first stops the second replace
            // from doubling carriage returns: "a\r\nb\nc" becomes "a\nb\nc" and then
            // "a\r\nb\r\nc".
            tcMensaje = tcMensaje.Replace("\r\n", "\n");
            tcMensaje = tcMensaje.Replace("\n", "\r\n");
            this.lblMensaje.Text = tcMensaje;

            // A blank or whitespace caption is replaced by a title based on the icon.
            // MessageBoxIcon.Warning shares its value with Exclamation, and Hand and Stop share
            // Error's value, so they land in those cases. Icons such as None fall to
            // "Información".
            if (String.IsNullOrWhiteSpace(tcCaption))
            {
                switch (toIcono)
                {
                    case MessageBoxIcon.Error:
                        this.Text = "Aviso";
                        break;
                    case MessageBoxIcon.Exclamation:
                        this.Text = "Atención";
                        break;
                    case MessageBoxIcon.Question:
                        this.Text = "Pregunta";
                        break;
                    default:
                        this.Text = "Información";
                        break;
                }

            }
            else
            {
                this.Text = tcCaption;
            }

            // Cálculo de la altura del texto del mensaje para crear un puntero con scroll
            float altura = TextRenderer.MeasureText(this.lblMensaje.Text, this.lblMensaje.Font, this.lblMensaje.Size, TextFormatFlags.WordBreak).Height;
            // Height of the label before any growth; the growth added below is measured against
            // it.
            int alturaInicialLabel = this.lblMensaje.Height;
            // The label grows only when the measured text is taller than the label, with a
            // 40-pixel margin. For example, a measured 300 with the designer height of 107 gives a
            // label of 340 and an extra height of 233.
            if (altura > this.lblMensaje.Height)
            {
                this.lblMensaje.Height = Convert.ToInt32(altura) + 40;
            }

            int alturaPanelExtraRequerida = (this.lblMensaje.Height - alturaInicialLabel) > 0 ? this.lblMensaje.Height - alturaInicialLabel : 0;
            // The extra height given to the form and panels is capped at 500. For example, a
            // measured 600 gives a label of 640 and an extra height of 533, cut to 500. The rest
            // of the label is reached by scrolling in ewpanel1, which has AutoScroll on.
            int max = 500;
            int alturaMsjCorregida = (alturaPanelExtraRequerida > max) ? max : alturaPanelExtraRequerida;
            // The form grows by the capped extra plus 10 pixels; both panels grow by the capped
            // extra only. These are added to the current heights, so each call on the same
            // instance builds on the previous size.
            this.Height = this.Height + alturaMsjCorregida + 10;
            this.pnMensaje.Height = this.pnMensaje.Height + alturaMsjCorregida;
            this.ewpanel1.Height = this.ewpanel1.Height + alturaMsjCorregida;

            // Verificamos si el mensaje es llamado desde una pantalla o desde propiedades de objeto
            if (toPantalla != null && !String.IsNullOrWhiteSpace(toPantalla._Pantalla) && !String.IsNullOrWhiteSpace(toPantalla._Guid))
            {
                // The info button is shown only for a non-null screen whose _Pantalla and _Guid
                // are both non-blank.
                this.btnInfo.Visible = true;
            }
            else
            {
                this.btnInfo.Visible = false;
            }

            // The icon is set before the buttons are built; neither step depends on the other.
            AgregarIcono(toIcono);

            // Removes any buttons already in flowBotones and builds the set for toBotones,
            // including which button is focused by default.
            AgregarBotones(toBotones, toBotonDefecto);

            // Removes the title-bar control box, so the dialog is closed through its buttons.
            this.ControlBox = false;
            DialogResult result = DialogResult.None;

            if (modal)
            {
                // Each generated button has a DialogResult, so pressing one ends ShowDialog and
                // that value is returned here.
                result = this.ShowDialog();
            }
            else
            {
                // Non-modal path: base.Show returns at once and result stays DialogResult.None.
                this.TopMost = true;
                base.Show();
            }

            return result;
        }


        /// <summary>
        /// Collects the buttons first and removes them afterwards, because removing controls while
        /// enumerating the same Controls collection would change it during the loop. Controls that
        /// are not buttons stay.
        /// </summary>
        private void QuitarBotones()
        {
            List<Button> buttons = new List<Button>();

            foreach (Control _control in this.flowBotones.Controls)
            {
                if (_control is Button)
                {
                    buttons.Add((_control as Button));
                }
            }

            foreach (Button _control in buttons)
            {
                this.flowBotones.Controls.Remove(_control);
            }
        }


        /// <summary>
        /// flowBotones lays out right to left, so the first button added appears rightmost. Each
        /// Add method therefore adds the rightmost button first. Any value not listed falls back to
        /// a single OK button.
        /// </summary>
        private void AgregarBotones(MessageBoxButtons toBoto, MessageBoxDefaultButton toBotonDefecto)
        {
            QuitarBotones();

            switch (toBoto)
            {
                case MessageBoxButtons.OK:
                    AddOKButton();
                    break;
                case MessageBoxButtons.YesNo:
                    AddYesNoButtons(toBotonDefecto);
                    break;
                case MessageBoxButtons.OKCancel:
                    AddOkCancelButtons(toBotonDefecto);
                    break;
                case MessageBoxButtons.AbortRetryIgnore:
                    AddAbortRetryIgnoreButtons(toBotonDefecto);
                    break;
                case MessageBoxButtons.RetryCancel:
                    AddRetryCancelButtons(toBotonDefecto);
                    break;
                case MessageBoxButtons.YesNoCancel:
                    AddYesNoCancelButtons(toBotonDefecto);
                    break;
                default:
                    AddOKButton();
                    break;
            }
        }


        /// <summary>
        /// Warning shares Exclamation's value and reaches the warning image. For an icon not
        /// listed, such as None, the PictureBox keeps whatever image it already had. The keys must
        /// match the names given to imageListIco in InitializeComponent.
        /// </summary>
        private void AgregarIcono(MessageBoxIcon toIcono)
        {
            // Establecemos el icono
            switch (toIcono)
            {
                case MessageBoxIcon.Error:
                    this.IconMensaje.Image = imageListIco.Images["message_error_64.png"];
                    break;
                case MessageBoxIcon.Warning:
                    this.IconMensaje.Image = imageListIco.Images["message_warning_64.png"];
                    break;
                case MessageBoxIcon.Information:
                    this.IconMensaje.Image = imageListIco.Images["message_information_64.png"];
                    break;
                case MessageBoxIcon.Question:
                    this.IconMensaje.Image = imageListIco.Images["message_question_64.png"];
                    break;
            }
        }


        #region Botones

        /// <summary>
        /// Size is set before aplicarPersonalizacionesBoton so the width check compares the custom
        /// text against the default 90. Only this layout assigns no CancelButton, which is the case
        /// MessageBoxTactil_KeyDown handles on Escape.
        /// </summary>
        private void AddOKButton()
        {

            Button button1 = new Button();
            button1.Text = "Aceptar";

            this.flowBotones.Controls.Add(button1);
            button1.Size = getDefaultSize();
            button1.DialogResult = DialogResult.OK;
            this.AcceptButton = button1;
            aplicarPersonalizacionesBoton(eBotonesMessageboxDb.Ok, ref button1);
            // RM98334 --------------------------------------------------------
            estiloBoton(ref button1);
            button1.Click += Button_Click;
            // RM98334 --------------------------------------------------------

            this.ActiveControl = button1;
        }

        /// <summary>
        /// Raises _ButtonClick before any closing, so subscribers see the pressed button while the
        /// form is still open. In modal mode the button's DialogResult closes the dialog after this
        /// handler.
        /// </summary>
        void Button_Click(object sender, EventArgs e)
        {
            if (_ButtonClick != null)
            {
                _ButtonClick(sender, e);
            }

            // A non-modal form is not closed by a button's DialogResult, so it is closed here.
            if (this.MostrarModal == false)
            {
                this.Close();
            }
        }


        /// <summary>
        /// "No" is added first and so sits on the right; "Sí" sits on its left, gets tab index 1
        /// and is the AcceptButton. Button2 focuses "No"; any other default focuses "Sí".
        /// </summary>
        private void AddYesNoButtons(MessageBoxDefaultButton toBotonDefecto)
        {
            Button button1 = new Button();
            button1.Text = "&No";

            this.flowBotones.Controls.Add(button1);
            button1.Size = getDefaultSize();
            button1.DialogResult = DialogResult.No;
            aplicarPersonalizacionesBoton(eBotonesMessageboxDb.No, ref button1);
            // RM98334 --------------------------------------------------------
            estiloBoton(ref button1);
            this.CancelButton = button1;
            button1.Click += Button_Click;
            // RM98334 --------------------------------------------------------

            Button button2 = new Button();
            button2.Text = "&Sí";

            this.flowBotones.Controls.Add(button2);
            button2.Size = getDefaultSize();
            button2.DialogResult = DialogResult.Yes;
            aplicarPersonalizacionesBoton(eBotonesMessageboxDb.Yes, ref button2);
            // RM98334 --------------------------------------------------------
            estiloBoton(ref button2);
            this.AcceptButton = button2;
            button2.Click += Button_Click;
            // RM98334 --------------------------------------------------------
            // RM98334 --------------------------------------------------------
            button2.TabIndex = 1;
            button1.TabIndex = 2;
            if (toBotonDefecto == MessageBoxDefaultButton.Button2)
            {
                this.ActiveControl = button1;
            }
            else
            {
                this.ActiveControl = button2;
            }
            // RM98334 --------------------------------------------------------
        }


        /// <summary>
        /// "Cancelar" is added first (right) and is the CancelButton; "Aceptar" sits left and is
        /// the AcceptButton. Button2 focuses "Cancelar"; otherwise "Aceptar" is focused.
        /// </summary>
        private void AddOkCancelButtons(MessageBoxDefaultButton toBotonDefecto)
        {
            Button button1 = new Button();
            button1.Text = "Cancelar";

            this.flowBotones.Controls.Add(button1);
            button1.Size = getDefaultSize();
            button1.DialogResult = DialogResult.Cancel;
            this.CancelButton = button1;
            aplicarPersonalizacionesBoton(eBotonesMessageboxDb.Cancel, ref button1);
            // RM98334 --------------------------------------------------------
            estiloBoton(ref button1);
            button1.Click += Button_Click;
            // RM98334 --------------------------------------------------------

            Button button2 = new Button();
            button2.Text = "Aceptar";

            this.flowBotones.Controls.Add(button2);
            button2.Size = getDefaultSize();
            button2.DialogResult = DialogResult.OK;
            this.AcceptButton = button2;
            aplicarPersonalizacionesBoton(eBotonesMessageboxDb.Ok, ref button2);
            // RM98334 --------------------------------------------------------
            estiloBoton(ref button2);
            button2.Click += Button_Click;
            // RM98334 --------------------------------------------------------
            // RM98334 --------------------------------------------------------
            button2.TabIndex = 1;
            button1.TabIndex = 2;
            if (toBotonDefecto == MessageBoxDefaultButton.Button2)
            {
                this.ActiveControl = button1;
            }
            else
            {
                this.ActiveControl = button2;
            }
            // RM98334 --------------------------------------------------------
        }


        /// <summary>
        /// Added right to left: "Omitir", "Reintentar", "Anular". AcceptButton is assigned twice,
        /// and the last assignment, "Anular", is the one that stays. Button1 focuses "Anular",
        /// Button2 "Reintentar" and Button3 "Omitir".
        /// </summary>
        private void AddAbortRetryIgnoreButtons(MessageBoxDefaultButton toBotonDefecto)
        {
            // RM98334 --------------------------------------------------------         
            Button button1 = new Button();
            button1.Text = "Omitir";

            this.flowBotones.Controls.Add(button1);
            button1.Size = getDefaultSize();
            button1.DialogResult = DialogResult.Ignore;
            this.CancelButton = button1;
            aplicarPersonalizacionesBoton(eBotonesMessageboxDb.Ignore, ref button1);
            // RM98334 --------------------------------------------------------
            estiloBoton(ref button1);
            button1.Click += Button_Click;
            // RM98334 --------------------------------------------------------

            Button button2 = new Button();
            button2.Text = "Reintentar";

            this.flowBotones.Controls.Add(button2);
            button2.Size = getDefaultSize();
            button2.DialogResult = DialogResult.Retry;
            this.AcceptButton = button2;
            aplicarPersonalizacionesBoton(eBotonesMessageboxDb.Retry, ref button2);
            // RM98334 --------------------------------------------------------
            estiloBoton(ref button2);
            button2.Click += Button_Click;
            // RM98334 --------------------------------------------------------

            Button button3 = new Button();
            button3.Text = "Anular";

            this.flowBotones.Controls.Add(button3);
            button3.Size = getDefaultSize();
            button3.DialogResult = DialogResult.Abort;
            this.AcceptButton = button3;
            aplicarPersonalizacionesBoton(eBotonesMessageboxDb.Abort, ref button3);
            // RM98334 --------------------------------------------------------
            estiloBoton(ref button3);
            button3.Click += Button_Click;
            // RM98334 --------------------------------------------------------

            // RM98334 --------------------------------------------------------
            button3.TabIndex = 1;
            button2.TabIndex = 2;
            button1.TabIndex = 3;
            switch (toBotonDefecto)
            {
                case MessageBoxDefaultButton.Button1:
                    this.ActiveControl = button3;
                    break;
                case MessageBoxDefaultButton.Button2:
                    this.ActiveControl = button2;
                    break;
                case MessageBoxDefaultButton.Button3:
                    this.ActiveControl = button1;
                    break;
                default:
                    this.ActiveControl = button3;
                    break;
            }
            // RM98334 --------------------------------------------------------
        }


        /// <summary>
        /// Here aplicarPersonalizacionesBoton runs before the button is added and before Size is
        /// set to the default. Button2 focuses "Reintentar"; Button1 and any other value focus
        /// "Cancelar".
        /// </summary>
        private void AddRetryCancelButtons(MessageBoxDefaultButton toBotonDefecto)
        {
            Button button1 = new Button();
            button1.Text = "Cancelar";
            aplicarPersonalizacionesBoton(eBotonesMessageboxDb.Cancel, ref button1);

            this.flowBotones.Controls.Add(button1);
            button1.Size = getDefaultSize();
            button1.DialogResult = DialogResult.Cancel;
            this.CancelButton = button1;
            // RM98334 --------------------------------------------------------
            estiloBoton(ref button1);
            button1.Click += Button_Click;
            // RM98334 --------------------------------------------------------

            Button button2 = new Button();
            button2.Text = "Reintentar";
            aplicarPersonalizacionesBoton(eBotonesMessageboxDb.Retry, ref button2);

            this.flowBotones.Controls.Add(button2);
            button2.Size = getDefaultSize();
            button2.DialogResult = DialogResult.Retry;
            this.AcceptButton = button2;
            // RM98334 --------------------------------------------------------
            estiloBoton(ref button2);
            button2.Click += Button_Click;
            // RM98334 --------------------------------------------------------
            // RM98334 --------------------------------------------------------
            button2.TabIndex = 1;
            button1.TabIndex = 2;
            switch (toBotonDefecto)
            {
                case MessageBoxDefaultButton.Button1:
                    this.ActiveControl = button1;
                    break;
                case MessageBoxDefaultButton.Button2:
                    this.ActiveControl = button2;
                    break;
                default:
                    this.ActiveControl = button1;
                    break;
            }
            // RM98334 --------------------------------------------------------
        }


        /// <summary>
        /// Added right to left: "Cancelar", "No", "Sí". CancelButton is first set to "Cancelar" and
        /// then reassigned to "No", so Escape returns No. Button1 focuses "Sí", Button2 "No", and
        /// any other value "Cancelar".
        /// </summary>
        private void AddYesNoCancelButtons(MessageBoxDefaultButton toBotonDefecto)
        {
            Button button1 = new Button();
            button1.Text = "Cancelar";

            this.flowBotones.Controls.Add(button1);
            button1.Size = getDefaultSize();
            button1.DialogResult = DialogResult.Cancel;
            this.CancelButton = button1;
            aplicarPersonalizacionesBoton(eBotonesMessageboxDb.Cancel, ref button1);
            // RM98334 --------------------------------------------------------
            estiloBoton(ref button1);
            button1.Click += Button_Click;
            // RM98334 --------------------------------------------------------

            Button button2 = new Button();
            button2.Text = "No";

            this.flowBotones.Controls.Add(button2);
            button2.Size = getDefaultSize();
            button2.DialogResult = DialogResult.No;
            aplicarPersonalizacionesBoton(eBotonesMessageboxDb.No, ref button2);
            // RM98334 --------------------------------------------------------
            estiloBoton(ref button2);
            button2.Click += Button_Click;
            // RM98334 --------------------------------------------------------

            // RM98334 --------------------------------------------------------
            this.CancelButton = button2;
            // RM98334 --------------------------------------------------------

            Button button3 = new Button();
            button3.Text = "Sí";

            this.flowBotones.Controls.Add(button3);
            button3.Size = getDefaultSize();
            button3.DialogResult = DialogResult.Yes;
            button3.Visible = true;
            this.AcceptButton = button3;
            aplicarPersonalizacionesBoton(eBotonesMessageboxDb.Yes, ref button3);
            // RM98334 --------------------------------------------------------
            estiloBoton(ref button3);
            button3.Click += Button_Click;
            // RM98334 --------------------------------------------------------            
            button3.TabIndex = 1;
            button2.TabIndex = 2;
            button1.TabIndex = 3;
            switch (toBotonDefecto)
            {
                case MessageBoxDefaultButton.Button1:
                    this.ActiveControl = button3;
                    break;
                case MessageBoxDefaultButton.Button2:
                    this.ActiveControl = button2;
                    break;
                default:
                    this.ActiveControl = button1;
                    break;
            }
        }

        // RM98334 Ajustes estilo botones de mensaje.
        private void estiloBoton(ref Button button1)
        {
            button1.Paint += button_Paint;
            button1.BackColor = SystemColors.ControlLight;
            button1.FlatStyle = FlatStyle.Flat;
            button1.FlatAppearance.BorderSize = 0;
            button1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
            button1.FlatAppearance.MouseDownBackColor = SystemColors.Control;
            button1.FlatAppearance.MouseOverBackColor = SystemColors.ButtonShadow;
        }

        // RM98334 Ajustes estilo botones de mensaje.
        private void button_Paint(object sender, PaintEventArgs e)
        {

            // Only attached through estiloBoton, so the sender is one of the generated buttons.
            Button button1 = sender as Button;

            if (button1.Focused)
            {
                // Draws a gray focus rectangle 4 pixels inside the edges, and only on the focused
                // button. This shows which button Enter would press.
                Rectangle r = button1.ClientRectangle;
                r.Inflate(-4, -4);
                System.Windows.Forms.ControlPaint.DrawFocusRectangle(e.Graphics, r, Color.Gray, button1.BackColor);
            }
        }

        /// <summary>
        /// On Escape, this acts only when no CancelButton is set and an AcceptButton exists, which
        /// after AgregarBotones is the single OK layout. The box then closes with DialogResult.OK.
        /// </summary>
        private void MessageBoxTactil_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                if (this.CancelButton == null && this.AcceptButton != null)
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
        }


        /// <summary>
        /// The order matters: text and image are applied first, then the width is checked, because
        /// PreferredSize depends on both.
        /// </summary>
        private void aplicarPersonalizacionesBoton(eBotonesMessageboxDb teBoton, ref Button toBoton)
        {
            sustituirLiteralBoton(teBoton, ref toBoton);
            sustituirImagenesBoton(teBoton, ref toBoton);
            validarSizeSuficiente(ref toBoton);
        }

        private void validarSizeSuficiente(ref Button toBoton)
        {
            // Widens only, never narrows. For example, a preferred width of 100 plus 16 is 116,
            // which exceeds 90, so the width becomes 116. A preferred width of 60 gives 76 and
            // leaves the width at 90.
            if (toBoton.PreferredSize.Width + ESPACIO_ADDICIONAL_TEXTO > toBoton.Size.Width)
            {
                toBoton.Width = toBoton.PreferredSize.Width + ESPACIO_ADDICIONAL_TEXTO;
            }
        }

        private void sustituirLiteralBoton(eBotonesMessageboxDb teBoton, ref Button toBoton)
        {
            if (this._DiccionarioLiteralesBotones != null)
            {
                if (this._DiccionarioLiteralesBotones.ContainsKey(teBoton))
                {
                    toBoton.Text = this._DiccionarioLiteralesBotones[teBoton];
                }
            }
        }

        private void sustituirImagenesBoton(eBotonesMessageboxDb teBoton, ref Button toBoton)
        {
            if (this._DiccionarioImagenesBotones != null)
            {
                if (this._DiccionarioImagenesBotones.ContainsKey(teBoton))
                {
                    // Keys are unique, so this returns the same image the indexer would.
                    toBoton.Image = this._DiccionarioImagenesBotones.Where(pair => pair.Key == teBoton).Select(pair => pair.Value).FirstOrDefault();
                    // Places the image before the text, with both centred and 5 pixels of right
                    // padding.
                    toBoton.TextImageRelation = TextImageRelation.ImageBeforeText;
                    toBoton.TextAlign = ContentAlignment.MiddleCenter;
                    toBoton.ImageAlign = ContentAlignment.MiddleCenter;
                    toBoton.Padding = new Padding(0, 0, 5, 0);
                }
            }
        }

        #endregion /// Botones

        #endregion /// Métodos



        #region Diseñador

        private System.ComponentModel.IContainer components = null;
        private Panel pnMensaje;
        /// <summary>
        /// Holds only the generated buttons. Its right-to-left flow sets where each Add method's
        /// first button appears.
        /// </summary>
        private FlowLayoutPanel flowBotones;
        /// <summary>
        /// AutoScroll lets a label taller than the capped growth be scrolled inside this panel.
        /// </summary>
        private Panel ewpanel1;
        private Label lblMensaje;
        private Button btnInfo;
        private Label lblUrlEnlace;
        private Label lblUrlTextoInicial;
        private PictureBox IconMensaje;
        private ErrorProvider _oErrorProvider;
        /// <summary>
        /// The images are loaded from the form's resources and keyed by name; AgregarIcono looks
        /// them up by those keys.
        /// </summary>
        private ImageList imageListIco;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout: the icon, info button and link labels sit in pnMensaje, and the
        /// message label sits in the scrolling ewpanel1. flowBotones runs along the bottom. Load
        /// and KeyDown are wired here, while Deactivate is wired in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageBoxTactilDb));
            this.pnMensaje = new Panel();
            this.ewpanel1 = new Panel();
            this.lblMensaje = new Label();
            this.btnInfo = new Button();
            this.lblUrlEnlace = new Label();
            this.lblUrlTextoInicial = new Label();
            this.IconMensaje = new PictureBox();
            this.flowBotones = new FlowLayoutPanel();
            this._oErrorProvider = new ErrorProvider(this.components);
            this.imageListIco = new ImageList(this.components);
            this.pnMensaje.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IconMensaje)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // pnMensaje
            // 
            this.pnMensaje.AutoSize = true;
            this.pnMensaje.BackColor = SystemColors.ButtonHighlight;
            this.pnMensaje.Controls.Add(this.ewpanel1);
            this.pnMensaje.Controls.Add(this.btnInfo);
            this.pnMensaje.Controls.Add(this.lblUrlEnlace);
            this.pnMensaje.Controls.Add(this.lblUrlTextoInicial);
            this.pnMensaje.Controls.Add(this.IconMensaje);
            this.pnMensaje.Font = new Font("Arial", 9.5F);
            this.pnMensaje.Location = new Point(-1, -1);
            this.pnMensaje.Name = "pnMensaje";
            this.pnMensaje.Size = new Size(425, 177);
            this.pnMensaje.TabIndex = 1;
            // 
            // ewpanel1
            // 
            this.ewpanel1.AutoScroll = true;
            this.ewpanel1.BackColor = SystemColors.ButtonHighlight;
            this.ewpanel1.Controls.Add(this.lblMensaje);
            this.ewpanel1.Font = new Font("Arial", 9.5F);
            this.ewpanel1.Location = new Point(95, 4);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new Size(321, 119);
            this.ewpanel1.TabIndex = 8;
            // 
            // lblMensaje
            // 
            this.lblMensaje.Anchor = AnchorStyles.Top;
            this.lblMensaje.Font = new Font("Arial", 9F);
            this.lblMensaje.Location = new Point(6, 6);
            this.lblMensaje.Name = "lblMensaje";
            this.lblMensaje.Size = new Size(310, 107);
            this.lblMensaje.TabIndex = 3;
            this.lblMensaje.Text = "ewlabel1";
            this.lblMensaje.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnInfo
            // 
            this.btnInfo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnInfo.Font = new Font("Segoe UI", 9.5F);
            this.btnInfo.Location = new Point(386, 126);
            this.btnInfo.Margin = new Padding(0);
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.Size = new Size(30, 26);
            this.btnInfo.TabIndex = 7;
            // 
            // lblUrlEnlace
            // 
            this.lblUrlEnlace.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblUrlEnlace.AutoSize = true;
            this.lblUrlEnlace.Font = new Font("Arial", 9F, FontStyle.Underline, GraphicsUnit.Point, 0);
            this.lblUrlEnlace.ForeColor = Color.Blue;
            this.lblUrlEnlace.Location = new Point(180, 155);
            this.lblUrlEnlace.Name = "lblUrlEnlace";
            this.lblUrlEnlace.Size = new Size(95, 15);
            this.lblUrlEnlace.TabIndex = 5;
            this.lblUrlEnlace.Text = "para saber más";
            this.lblUrlEnlace.TextAlign = ContentAlignment.MiddleLeft;
            this.lblUrlEnlace.Visible = false;
            // 
            // lblUrlTextoInicial
            // 
            this.lblUrlTextoInicial.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblUrlTextoInicial.AutoSize = true;
            this.lblUrlTextoInicial.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblUrlTextoInicial.Location = new Point(92, 155);
            this.lblUrlTextoInicial.Name = "lblUrlTextoInicial";
            this.lblUrlTextoInicial.Size = new Size(92, 15);
            this.lblUrlTextoInicial.TabIndex = 4;
            this.lblUrlTextoInicial.Text = "Pulsa el enlace";
            this.lblUrlTextoInicial.TextAlign = ContentAlignment.MiddleLeft;
            this.lblUrlTextoInicial.Visible = false;
            // 
            // IconMensaje
            // 
            this.IconMensaje.Font = new Font("Arial", 9.5F);
            this.IconMensaje.InitialImage = null;
            this.IconMensaje.Location = new Point(14, 36);
            this.IconMensaje.Name = "IconMensaje";
            this.IconMensaje.Size = new Size(74, 64);
            this.IconMensaje.SizeMode = PictureBoxSizeMode.StretchImage;
            this.IconMensaje.TabIndex = 2;
            this.IconMensaje.TabStop = false;
            // 
            // flowBotones
            // 
            this.flowBotones.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.flowBotones.BackColor = SystemColors.ButtonHighlight;
            this.flowBotones.FlowDirection = FlowDirection.RightToLeft;
            this.flowBotones.Location = new Point(-1, 169);
            this.flowBotones.Name = "flowBotones";
            this.flowBotones.Padding = new Padding(5);
            this.flowBotones.Size = new Size(425, 64);
            this.flowBotones.TabIndex = 2;
            // 
            // _oErrorProvider
            // 
            this._oErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            this._oErrorProvider.ContainerControl = this;
            this._oErrorProvider.Icon = (Icon)resources.GetObject("_oErrorProvider.Icon");
            // 
            // imageListIco
            // 
            this.imageListIco.ImageStream = (ImageListStreamer)resources.GetObject("imageListIco.ImageStream");
            this.imageListIco.TransparentColor = Color.Transparent;
            this.imageListIco.Images.SetKeyName(0, "message_warning_64.png");
            this.imageListIco.Images.SetKeyName(1, "message_error_64.png");
            this.imageListIco.Images.SetKeyName(2, "message_information_64.png");
            this.imageListIco.Images.SetKeyName(3, "message_question_64.png");
            // 
            // MessageBoxTactilDb
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = SystemColors.ButtonHighlight;
            this.ClientSize = new Size(424, 234);
            this.Controls.Add(this.pnMensaje);
            this.Controls.Add(this.flowBotones);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageBoxTactilDb";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "MessageBoxTactil";
            this.Load += new EventHandler(this.MessageBoxTactil_Load);
            this.KeyDown += new KeyEventHandler(this.MessageBoxTactil_KeyDown);
            this.pnMensaje.ResumeLayout(false);
            this.pnMensaje.PerformLayout();
            this.ewpanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.IconMensaje)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion /// Diseñador
    }
}

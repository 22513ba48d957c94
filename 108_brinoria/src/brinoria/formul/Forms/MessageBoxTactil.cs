/*
 * Implements a touch-friendly message box as a form that shows message text, an icon, a row of
 * generated buttons and, optionally, a hyperlink line and a "save answer" checkbox with an info
 * button. Every public Show overload ends in prvShow. prvShow sets the caption, grows the label
 * and panels to fit the text, and configures the link and checkbox. It then calls AgregarIcono and
 * AgregarBotones and shows the form modally or modelessly. Button captions and images can be
 * replaced through the two public dictionaries, which must be filled before Show because the
 * buttons are built inside it.
 */
using brinoria.botones.UserControls;
using brinoria.ewbase.Clases;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.usuario;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
namespace brinoria.formul.Forms
{
	/// <summary>
	/// Derives from FormBase, which supplies members used here but not declared here, such as
	/// _TrianguloPantallaActivo and _oErrorProvider.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public class MessageBoxTactil : FormBase
	{
		/// <summary>
		/// Keyed by button kind; when a key is present, sustituirLiteralBoton replaces that
		/// button's default caption. A null dictionary is tolerated and simply leaves the defaults.
		/// </summary>
		public Dictionary<eBotonesMessagebox, string> _DiccionarioLiteralesBotones
		{
			get
			{
				return _diccionarioLiteralesBotones;
			}
			set
			{
				_diccionarioLiteralesBotones = value;
			}
		}
		/// <summary>
		/// When a key is present, sustituirImagenesBoton puts the image before the text, centres
		/// both and adds 5 pixels of right padding.
		/// </summary>
		public Dictionary<eBotonesMessagebox, Image> _DiccionarioImagenesBotones
		{
			get
			{
				return _diccionarioImagenesBotones;
			}
			set
			{
				_diccionarioImagenesBotones = value;
			}
		}
		/// <summary>
		/// Reflects the checkbox after the dialog closes; ewchkGuardar_CheckedChanged may already
		/// have forced it back to false.
		/// </summary>
		public bool _EwchkGuardar_Checked
		{
			get
			{
				return ewchkGuardar.Checked;
			}
		}
		/// <summary>
		/// Rebuilt on every read from the buttons currently in flowBotones, mapping caption to
		/// DialogResult name, e.g. "Aceptar" to "OK". Before any Show it is empty. Add throws if
		/// two buttons end up with the same caption.
		/// </summary>
		public Dictionary<string, string> _DiccionarioBotonesRespuestas
		{
			get
			{
				_diccionarioRespuestas = new Dictionary<string, string>();
				foreach (Control button in flowBotones.Controls)
				{
					if (button is Button)
					{
						_diccionarioRespuestas.Add(button.Text, ((Button)button).DialogResult.ToString());
					}
				}
				return _diccionarioRespuestas;
			}
		}
		public delegate void ButtonClick_Handler(object sender, EventArgs e);
		/// <summary>
		/// Raised from Button_Click for every generated button, with that button as sender; in
		/// modeless mode this is how a caller learns the answer.
		/// </summary>
		public event ButtonClick_Handler _ButtonClick;
		/// <summary>
		/// Set on each prvShow call; read by the Deactivate handler to keep a modeless box on top.
		/// </summary>
		private bool MostrarModal = true;
		private Dictionary<eBotonesMessagebox, string> _diccionarioLiteralesBotones = new Dictionary<eBotonesMessagebox, string>();
		private Dictionary<eBotonesMessagebox, Image> _diccionarioImagenesBotones = new Dictionary<eBotonesMessagebox, Image>();
		private Dictionary<string, string> _diccionarioRespuestas = new Dictionary<string, string>();
		/// <summary>
		/// Link from the latest Show call that passed one; LblUrl2_Click reads its target.
		/// </summary>
		private Link _oLink;
		public MessageBoxTactil()
		{
			InitializeComponent();
			// Subscribed once per instance here, unlike the link and checkbox handlers, which
			// prvShow attaches per call.
			Deactivate += MessageBoxTactil_Deactivate;
		}
		private void LblUrl2_MouseHover(object sender, EventArgs e)
		{
			Cursor = Cursors.Hand;
		}
		private void LblUrl2_MouseLeave(object sender, EventArgs e)
		{
			Cursor = Cursors.Default;
		}
		/// <summary>
		/// Passes the stored target to Process.Start only while the link label is visible; prvShow
		/// hides it when the link text or target is blank.
		/// </summary>
		private void LblUrl2_Click(object sender, EventArgs e)
		{
			if (lblUrlEnlace.Visible)
			{
				Process.Start(_oLink._Enlace);
			}
		}
		/// <summary>
		/// In modeless mode, losing activation brings the box back to the front and makes it
		/// topmost so it is not buried under the caller's window.
		/// </summary>
		private void MessageBoxTactil_Deactivate(object sender, EventArgs e)
		{
			if (MostrarModal != true)
			{
				this.BringToFront();
				this.TopMost = true;
			}
		}
		/// <summary>
		/// Every button starts at 90x45; validarSizeSuficiente may widen it afterwards but never
		/// shrinks it.
		/// </summary>
		private Size getDefaultSize()
		{
			return new Size(BUTTON_WIDTH, BUTTON_HEIGHT);
		}
		private void MessageBoxTactil_Load(object sender, EventArgs e)
		{
		}
		private const int BUTTON_WIDTH = 90;
		private const int BUTTON_HEIGHT = 45;
		/// <summary>
		/// Extra width added to a button's preferred width when checking whether its caption fits.
		/// </summary>
		private const int ESPACIO_ADDICIONAL_TEXTO = 16;
		/// <summary>
		/// Creates a new MessageBoxAutomatico and delegates; prvShow shows the checkbox only if its
		/// _Pantalla and _Guid are both non-blank.
		/// </summary>
		public DialogResult Show(string tcMensaje, string tcCaption = "", MessageBoxButtons toBotones = MessageBoxButtons.OK, MessageBoxIcon toIcono = MessageBoxIcon.Asterisk, MessageBoxDefaultButton toBotonDefecto = MessageBoxDefaultButton.Button1)
		{
			MessageBoxAutomatico tmpoBoton = new MessageBoxAutomatico();
			return Show(tcMensaje, tmpoBoton, tcCaption, toBotones, toIcono, toBotonDefecto);
		}
		public DialogResult Show(string tcMensaje, MessageBoxAutomatico toPantalla, string tcCaption = "", MessageBoxButtons toBotones = MessageBoxButtons.OK, MessageBoxIcon toIcono = MessageBoxIcon.Asterisk, MessageBoxDefaultButton toBotonDefecto = MessageBoxDefaultButton.Button1)
		{
			return prvShow(tcMensaje, toPantalla, tcCaption, toBotones, toIcono, toBotonDefecto);
		}
		/// <summary>
		/// Link variants always run modally (modal = true) and pass the link through to prvShow.
		/// </summary>
		public DialogResult Show(string tcMensaje, Link toLink, string tcCaption = "", MessageBoxButtons toBotones = MessageBoxButtons.OK, MessageBoxIcon toIcono = MessageBoxIcon.Asterisk, MessageBoxDefaultButton toBotonDefecto = MessageBoxDefaultButton.Button1)
		{
			MessageBoxAutomatico tmpoBoton = new MessageBoxAutomatico();
			return Show(tcMensaje, tmpoBoton, toLink, tcCaption, toBotones, toIcono, toBotonDefecto);
		}
		public DialogResult Show(string tcMensaje, MessageBoxAutomatico toPantalla, Link toLink, string tcCaption = "", MessageBoxButtons toBotones = MessageBoxButtons.OK, MessageBoxIcon toIcono = MessageBoxIcon.Asterisk, MessageBoxDefaultButton toBotonDefecto = MessageBoxDefaultButton.Button1)
		{
			return prvShow(tcMensaje, toPantalla, tcCaption, toBotones, toIcono, toBotonDefecto, true, toLink);
		}
		/// <summary>
		/// With modal false the call returns DialogResult.None at once; the answer then arrives
		/// only through _ButtonClick.
		/// </summary>
		public DialogResult Show(string tcMensaje, string tcCaption = "", MessageBoxButtons toBotones = MessageBoxButtons.OK, MessageBoxIcon toIcono = MessageBoxIcon.Asterisk, MessageBoxDefaultButton toBotonDefecto = MessageBoxDefaultButton.Button1, bool modal = true)
		{
			MessageBoxAutomatico tmpoBoton = new MessageBoxAutomatico();
			return Show(tcMensaje, tmpoBoton, tcCaption, toBotones, toIcono, toBotonDefecto, modal);
		}
		public DialogResult Show(string tcMensaje, MessageBoxAutomatico toPantalla, string tcCaption = "", MessageBoxButtons toBotones = MessageBoxButtons.OK, MessageBoxIcon toIcono = MessageBoxIcon.Asterisk, MessageBoxDefaultButton toBotonDefecto = MessageBoxDefaultButton.Button1, bool modal = true)
		{
			return prvShow(tcMensaje, toPantalla, tcCaption, toBotones, toIcono, toBotonDefecto, modal);
		}
		/// <summary>
		/// Passes a null MessageBoxAutomatico, so the checkbox starts hidden and the info button
		/// stays hidden; prvShow then shows the checkbox with this custom text. The message label
		/// takes the checkbox font first.
		/// </summary>
		public DialogResult Show(string tcMensaje, string tcTextCheck, string tcCaption = "", MessageBoxButtons toBotones = MessageBoxButtons.OK, MessageBoxIcon toIcono = MessageBoxIcon.Asterisk, MessageBoxDefaultButton toBotonDefecto = MessageBoxDefaultButton.Button1)
		{
			lblMensaje.Font = ewchkGuardar.Font;
			return prvShow(tcMensaje, null, tcCaption, toBotones, toIcono, toBotonDefecto, true, null, tcTextCheck);
		}
		private DialogResult prvShow(string tcMensaje, MessageBoxAutomatico toPantalla, string tcCaption = "", MessageBoxButtons toBotones = MessageBoxButtons.OK, MessageBoxIcon toIcono = MessageBoxIcon.Asterisk, MessageBoxDefaultButton toBotonDefecto = MessageBoxDefaultButton.Button1, bool modal = true, Link toLink = null, string tcTextCheck = "")
		{
			// Overwritten on every call, so the Deactivate behaviour follows the most recent Show.
			MostrarModal = modal;
			bool bCargarPerfil = false;
			// The global style-profile flag is switched off while this dialog is built and shown;
			// bCargarPerfil remembers whether it has to be restored.
			if (FUNCIONESESTILOS._CargandoPerfil)
			{
				bCargarPerfil = true;
				FUNCIONESESTILOS._CargandoPerfil = false;
			}
			if (lblMensaje._PropiedadesDeEstilos._AplicarEstilos)
			{
				pnMensaje.BackColor = lblMensaje.BackColor;
			}
			// Normalises line breaks in two steps so existing CRLF pairs are not doubled:
			// "a\r\nb\nc" becomes "a\nb\nc" and then "a\r\nb\r\nc". A null message throws here.
			tcMensaje = tcMensaje.Replace("\r\n", "\n");
			tcMensaje = tcMensaje.Replace("\n", "\r\n");
			lblMensaje.Text = tcMensaje;
			// A blank caption is chosen from the icon. Hand and Stop share Error's value,
			// Exclamation shares Warning's and Information shares Asterisk's, so they map the same
			// way; None falls to the default.
			if (string.IsNullOrWhiteSpace(tcCaption))
			{
				switch (toIcono)
				{
					case MessageBoxIcon.Error:
						Text = "Aviso";
						break;
					case MessageBoxIcon.Warning:
						Text = "Atención";
						break;
					case MessageBoxIcon.Question:
						Text = "Pregunta";
						break;
					case MessageBoxIcon.Asterisk:
					default:
						Text = "Información";
						break;
				}
			}
			else
			{
				Text = tcCaption;
			}
			_TrianguloPantallaActivo = false;
			// Measures the wrapped text height within the label's current width, using
			// TextBox-style wrapping.
			float fAltura = TextRenderer.MeasureText(lblMensaje.Text, lblMensaje.Font, lblMensaje.Size, TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl).Height;
			int iHeightPredeterminado = lblMensaje.Height;
			// Grows only; e.g. a label 107 high with text measured at 200 becomes 240 high.
			if (lblMensaje.Height < fAltura)
			{
				lblMensaje.Height = Convert.ToInt32(fAltura) + 40;
			}
			// Continuing the example, the increase is 240 - 107 = 133, so the form grows 143 and
			// both panels grow 133. With text measured at 800, the increase of 733 is capped at
			// 500, and ewpanel1's AutoScroll lets the rest scroll.
			int aumentoTamanyo = lblMensaje.Height - iHeightPredeterminado > 0 ? lblMensaje.Height - iHeightPredeterminado : 0;
			int iTamanyoMaximo = aumentoTamanyo > 500 ? 500 : aumentoTamanyo;
			Height += iTamanyoMaximo + 10;
			pnMensaje.Height += iTamanyoMaximo;
			ewpanel1.Height += iTamanyoMaximo;
			// The checkbox and info button appear only when both screen identifiers are present.
			if (toPantalla != null && !string.IsNullOrWhiteSpace(toPantalla._Pantalla) && !string.IsNullOrWhiteSpace(toPantalla._Guid))
			{
				ewchkGuardar.Visible = true;
				btnInfo.Visible = true;
			}
			else
			{
				ewchkGuardar.Visible = false;
				btnInfo.Visible = false;
			}
			if (toLink != null)
			{
				// Mouse-over and leave switch the cursor to a hand and back; click opens the link.
				lblUrlEnlace.MouseHover += LblUrl2_MouseHover;
				lblUrlEnlace.MouseLeave += LblUrl2_MouseLeave;
				lblUrlEnlace.Click += LblUrl2_Click;
				_oLink = toLink;
				lblUrlTextoInicial.Visible = true;
				lblUrlEnlace.Visible = true;
				lblUrlTextoInicial.Text = toLink._TextoInicial.Trim();
				lblUrlEnlace.Text = toLink._TextoEnlace.Trim();
				// Default link colour, which _forzarForeColor below can override.
				lblUrlEnlace._PropiedadesDeEstilos._ColorFuente = Color.Blue;
				// Without initial text and without forced positioning, the link label moves into
				// the initial label's left slot.
				if (!toLink._forzarPosicion && string.IsNullOrWhiteSpace(toLink._TextoInicial))
				{
					lblUrlTextoInicial.Visible = false;
					lblUrlEnlace.Left = lblUrlTextoInicial.Left;
				}
				else
				{
					// When the checkbox row is hidden, both link labels move up to the checkbox's
					// top to use that row.
					if (!(toPantalla != null && !string.IsNullOrWhiteSpace(toPantalla._Pantalla) && !string.IsNullOrWhiteSpace(toPantalla._Guid)))
					{
						lblUrlTextoInicial.Top = ewchkGuardar.Top;
						lblUrlEnlace.Top = ewchkGuardar.Top;
					}
					// Coordinates are applied only when positive, so 0 keeps the designer layout;
					// a forced X also pins the initial text to 5 pixels inside ewpanel1.
					if (toLink._Posicion.X > 0)
					{
						lblUrlEnlace.Left = toLink._Posicion.X;
						lblUrlTextoInicial.Left = ewpanel1.Left + 5;
					}
					if (toLink._Posicion.Y > 0)
					{
						lblUrlEnlace.Top = toLink._Posicion.Y;
					}
				}
				if (toLink._forzarForeColor)
				{
					lblUrlEnlace.ForeColor = toLink._ForeColor;
					lblUrlEnlace._PropiedadesDeEstilos._ColorFuente = toLink._ForeColor;
				}
				if (toLink._forzarFont)
				{
					lblUrlEnlace.Font = toLink._Font;
				}
				if (toLink._forzarTextAlign)
				{
					lblUrlEnlace.TextAlign = toLink._TextAlign;
				}
				if (toLink._forzarSize)
				{
					// An empty or unchanged size is ignored; AutoSize is turned off so the given
					// size is kept.
					if (!toLink._Size.IsEmpty && lblUrlEnlace.Size != toLink._Size)
					{
						lblUrlEnlace.AutoSize = false;
						lblUrlEnlace.Size = toLink._Size;
					}
				}
				if (toLink._forzarVisible)
				{
					lblUrlEnlace.Visible = toLink._Visible;
				}
				// Applied last, so a blank link text or target hides the label even when
				// _forzarVisible asked for it to be visible.
				if (string.IsNullOrWhiteSpace(toLink._TextoEnlace) || string.IsNullOrWhiteSpace(toLink._Enlace))
				{
					lblUrlEnlace.Visible = false;
				}
			}
			// A fresh info text object on each call; it stays empty on the custom-checkbox path.
			btnInfo._TextoInformacion = new TextoInformacion();
			// The custom-text path shows the checkbox whatever the screen identifiers were.
			// Otherwise the user-unification check is hooked and the help paragraphs for the info
			// button are filled.
			if (!string.IsNullOrWhiteSpace(tcTextCheck))
			{
				ewchkGuardar.Text = tcTextCheck;
				ewchkGuardar.Visible = true;
			}
			else
			{
				ewchkGuardar.CheckedChanged += ewchkGuardar_CheckedChanged;
				btnInfo._TextoInformacion._Titulo = "Guardar la respuesta para no volver a mostrar este mensaje";
				btnInfo._TextoInformacion._TextoParrafos = new List<string>();
				btnInfo._TextoInformacion._TextoParrafos.Add("Si se activa esta opción, la respuesta seleccionada en el mensaje queda guardada automáticamente. El mensaje no vuelve a mostrarse, al considerarse ya respondido. ");
				btnInfo._TextoInformacion._TextoParrafos.Add("Pulsando el botón de Configuración de usabilidad, situado en la barra lateral del panel de la pantalla, se puede consultar las respuestas ya guardadas. Se muestran en una nueva pantalla. ");
				btnInfo._TextoInformacion._TextoParrafos.Add("Si se desea que alguna pregunta vuelva a mostrarse, se debe eliminar de la tabla, pulsando el botón de borrar.");
			}
			AgregarIcono(toIcono);
			AgregarBotones(toBotones, toBotonDefecto);
			// Without a control box the dialog can end only through its buttons or keys.
			ControlBox = false;
			DialogResult eResultado = DialogResult.None;
			// ShowDialog blocks and returns the clicked button's DialogResult; the modeless branch
			// returns None right after showing.
			if (modal == true)
			{
				eResultado = ShowDialog();
			}
			else
			{
				this.TopMost = true;
				base.Show();
			}
			// Restores the flag only if it was on at entry; in modeless mode this happens right
			// after showing, not when the box closes.
			if (bCargarPerfil)
			{
				FUNCIONESESTILOS._CargandoPerfil = true;
			}
			return eResultado;
		}
		/// <summary>
		/// Collects first and removes afterwards, because removing while enumerating Controls would
		/// change the collection mid-loop. Non-button children are left in place.
		/// </summary>
		private void QuitarBotones()
		{
			List<Button> controles = new List<Button>();
			foreach (Control c in flowBotones.Controls)
			{
				if (c is Button)
				{
					controles.Add(c as Button);
				}
			}
			foreach (Button b in controles)
			{
				flowBotones.Controls.Remove(b);
			}
		}
		/// <summary>
		/// Rebuilds the button row from scratch; unknown values fall back to a single OK button.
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
		/// Unlisted values such as None leave whatever image IconMensaje already had.
		/// </summary>
		private void AgregarIcono(MessageBoxIcon toIcono)
		{
			switch (toIcono)
			{
				case MessageBoxIcon.Error:
					IconMensaje.Image = brinoria.images.Properties.Resources.message_error_64;
					break;
				case MessageBoxIcon.Warning:
					IconMensaje.Image = brinoria.images.Properties.Resources.message_warning_64;
					break;
				case MessageBoxIcon.Question:
					IconMensaje.Image = brinoria.images.Properties.Resources.message_question_64;
					break;
				case MessageBoxIcon.Asterisk:
					IconMensaje.Image = brinoria.images.Properties.Resources.message_information_64;
					break;
				default:
					break;
			}
		}
		/// <summary>
		/// Single OK button: it is the accept button, uses Ctrl+A and gets focus. No CancelButton
		/// is set, so MessageBoxTactil_KeyDown maps Escape to OK.
		/// </summary>
		private void AddOKButton()
		{
			ewbutton bot = new ewbutton();
			bot.Text = "Aceptar";
			flowBotones.Controls.Add(bot);
			bot.Size = getDefaultSize();
			bot.DialogResult = DialogResult.OK;
			AcceptButton = bot;
			bot._TeclaRapida = TeclasRapidas.Control_A;
			aplicarPersonalizacionesBoton(eBotonesMessagebox.Ok, ref bot);
			bot.Click += Button_Click;
			ActiveControl = bot;
		}
		private void Button_Click(object sender, EventArgs e)
		{
			_ButtonClick?.Invoke(sender, e);
		}
		/// <summary>
		/// flowBotones flows right to left, so "No", added first, ends up rightmost with "Sí" to
		/// its left. Tab order is Sí then No. Escape maps to No through CancelButton, and Button2
		/// focuses No while any other default focuses Sí.
		/// </summary>
		private void AddYesNoButtons(MessageBoxDefaultButton toBotonDefecto)
		{
			ewbutton bot2 = new ewbutton();
			bot2.Text = "&No";
			flowBotones.Controls.Add(bot2);
			bot2.Size = getDefaultSize();
			bot2.DialogResult = DialogResult.No;
			aplicarPersonalizacionesBoton(eBotonesMessagebox.No, ref bot2);
			CancelButton = bot2;
			bot2.Click += Button_Click;
			ewbutton bot1 = new ewbutton();
			bot1.Text = "&Sí";
			flowBotones.Controls.Add(bot1);
			bot1.Size = getDefaultSize();
			bot1.DialogResult = DialogResult.Yes;
			aplicarPersonalizacionesBoton(eBotonesMessagebox.Yes, ref bot1);
			AcceptButton = bot1;
			bot1.Click += Button_Click;
			bot1.TabIndex = 1;
			bot2.TabIndex = 2;
			if (toBotonDefecto == MessageBoxDefaultButton.Button2)
			{
				ActiveControl = bot2;
			}
			else
			{
				ActiveControl = bot1;
			}
		}
		/// <summary>
		/// Same layout as Yes/No: Cancelar rightmost with Ctrl+C, Aceptar to its left with Ctrl+A;
		/// Button2 focuses Cancelar and any other default focuses Aceptar.
		/// </summary>
		private void AddOkCancelButtons(MessageBoxDefaultButton toBotonDefecto)
		{
			ewbutton bot2 = new ewbutton();
			bot2.Text = "Cancelar";
			flowBotones.Controls.Add(bot2);
			bot2.Size = getDefaultSize();
			bot2.DialogResult = DialogResult.Cancel;
			CancelButton = bot2;
			bot2._TeclaRapida = TeclasRapidas.Control_C;
			aplicarPersonalizacionesBoton(eBotonesMessagebox.Cancel, ref bot2);
			bot2.Click += Button_Click;
			ewbutton bot1 = new ewbutton();
			bot1.Text = "Aceptar";
			flowBotones.Controls.Add(bot1);
			bot1.Size = getDefaultSize();
			bot1.DialogResult = DialogResult.OK;
			AcceptButton = bot1;
			bot1._TeclaRapida = TeclasRapidas.Control_A;
			aplicarPersonalizacionesBoton(eBotonesMessagebox.Ok, ref bot1);
			bot1.Click += Button_Click;
			bot1.TabIndex = 1;
			bot2.TabIndex = 2;
			if (toBotonDefecto == MessageBoxDefaultButton.Button2)
			{
				ActiveControl = bot2;
			}
			else
			{
				ActiveControl = bot1;
			}
		}
		/// <summary>
		/// Right to left the row reads Omitir, Reintentar, Anular; Omitir is the CancelButton.
		/// AcceptButton is assigned twice, and the later assignment leaves Anular as the accept
		/// button.
		/// </summary>
		private void AddAbortRetryIgnoreButtons(MessageBoxDefaultButton toBotonDefecto)
		{
			ewbutton bot3 = new ewbutton();
			bot3.Text = "Omitir";
			flowBotones.Controls.Add(bot3);
			bot3.Size = getDefaultSize();
			bot3.DialogResult = DialogResult.Ignore;
			CancelButton = bot3;
			bot3._TeclaRapida = TeclasRapidas.Control_O;
			aplicarPersonalizacionesBoton(eBotonesMessagebox.Ignore, ref bot3);
			bot3.Click += Button_Click;
			ewbutton bot2 = new ewbutton();
			bot2.Text = "Reintentar";
			flowBotones.Controls.Add(bot2);
			bot2.Size = getDefaultSize();
			bot2.DialogResult = DialogResult.Retry;
			AcceptButton = bot2;
			bot2._TeclaRapida = TeclasRapidas.Control_R;
			aplicarPersonalizacionesBoton(eBotonesMessagebox.Retry, ref bot2);
			bot2.Click += Button_Click;
			ewbutton bot1 = new ewbutton();
			bot1.Text = "Anular";
			flowBotones.Controls.Add(bot1);
			bot1.Size = getDefaultSize();
			bot1.DialogResult = DialogResult.Abort;
			AcceptButton = bot1;
			bot1._TeclaRapida = TeclasRapidas.Control_A;
			aplicarPersonalizacionesBoton(eBotonesMessagebox.Abort, ref bot1);
			bot1.Click += Button_Click;
			bot1.TabIndex = 1;
			bot2.TabIndex = 2;
			bot3.TabIndex = 3;
			switch (toBotonDefecto)
			{
				case MessageBoxDefaultButton.Button1:
					ActiveControl = bot1;
					break;
				case MessageBoxDefaultButton.Button2:
					ActiveControl = bot2;
					break;
				case MessageBoxDefaultButton.Button3:
					ActiveControl = bot3;
					break;
				default:
					ActiveControl = bot1;
					break;
			}
		}
		/// <summary>
		/// Cancelar is rightmost and Reintentar to its left. Here the customisations run before the
		/// button is added and given its default size, unlike in the other builders.
		/// </summary>
		private void AddRetryCancelButtons(MessageBoxDefaultButton toBotonDefecto)
		{
			ewbutton bot2 = new ewbutton();
			bot2.Text = "Cancelar";
			aplicarPersonalizacionesBoton(eBotonesMessagebox.Cancel, ref bot2);
			flowBotones.Controls.Add(bot2);
			bot2.Size = getDefaultSize();
			bot2.DialogResult = DialogResult.Cancel;
			CancelButton = bot2;
			bot2._TeclaRapida = TeclasRapidas.Control_C;
			bot2.Click += Button_Click;
			ewbutton bot1 = new ewbutton();
			bot1.Text = "Reintentar";
			aplicarPersonalizacionesBoton(eBotonesMessagebox.Retry, ref bot1);
			flowBotones.Controls.Add(bot1);
			bot1.Size = getDefaultSize();
			bot1.DialogResult = DialogResult.Retry;
			AcceptButton = bot1;
			bot1._TeclaRapida = TeclasRapidas.Control_R;
			bot1.Click += Button_Click;
			bot1.TabIndex = 1;
			bot2.TabIndex = 2;
			switch (toBotonDefecto)
			{
				case MessageBoxDefaultButton.Button1:
					ActiveControl = bot1;
					break;
				case MessageBoxDefaultButton.Button2:
					ActiveControl = bot2;
					break;
				default:
					ActiveControl = bot1;
					break;
			}
		}
		/// <summary>
		/// Right to left the row reads Cancelar, No, Sí, with Ctrl+C, Ctrl+N and Ctrl+S. Button1
		/// focuses Sí, Button2 focuses No, and any other default, including Button3, focuses
		/// Cancelar.
		/// </summary>
		private void AddYesNoCancelButtons(MessageBoxDefaultButton toBotonDefecto)
		{
			ewbutton bot3 = new ewbutton();
			bot3.Text = "Cancelar";
			flowBotones.Controls.Add(bot3);
			bot3.Size = getDefaultSize();
			bot3.DialogResult = DialogResult.Cancel;
			CancelButton = bot3;
			bot3._TeclaRapida = TeclasRapidas.Control_C;
			aplicarPersonalizacionesBoton(eBotonesMessagebox.Cancel, ref bot3);
			bot3.Click += Button_Click;
			ewbutton bot2 = new ewbutton();
			bot2.Text = "No";
			flowBotones.Controls.Add(bot2);
			bot2.Size = getDefaultSize();
			bot2.DialogResult = DialogResult.No;
			bot2._TeclaRapida = TeclasRapidas.Control_N;
			aplicarPersonalizacionesBoton(eBotonesMessagebox.No, ref bot2);
			bot2.Click += Button_Click;
			ewbutton bot1 = new ewbutton();
			bot1.Text = "Sí";
			flowBotones.Controls.Add(bot1);
			bot1.Size = getDefaultSize();
			bot1.DialogResult = DialogResult.Yes;
			bot1.Visible = true;
			AcceptButton = bot1;
			bot1._TeclaRapida = TeclasRapidas.Control_S;
			aplicarPersonalizacionesBoton(eBotonesMessagebox.Yes, ref bot1);
			bot1.Click += Button_Click;
			bot1.TabIndex = 1;
			bot2.TabIndex = 2;
			bot3.TabIndex = 3;
			switch (toBotonDefecto)
			{
				case MessageBoxDefaultButton.Button1:
					ActiveControl = bot1;
					break;
				case MessageBoxDefaultButton.Button2:
					ActiveControl = bot2;
					break;
				default:
					ActiveControl = bot3;
					break;
			}
		}
		/// <summary>
		/// Acts only in the OK-only layout (accept button set, no cancel button) and closes with
		/// OK; other layouts reach their CancelButton through the form's standard Escape handling.
		/// </summary>
		private void MessageBoxTactil_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				if (CancelButton == null && AcceptButton != null)
				{
					DialogResult = DialogResult.OK;
					Close();
				}
			}
		}
		/// <summary>
		/// Text and image are applied before the width check so it measures the final content.
		/// </summary>
		private void aplicarPersonalizacionesBoton(eBotonesMessagebox teBoton, ref ewbutton toBoton)
		{
			sustituirLiteralBoton(teBoton, ref toBoton);
			sustituirImagenesBoton(teBoton, ref toBoton);
			validarSizeSuficiente(ref toBoton);
		}
		/// <summary>
		/// E.g. a preferred width of 100 gives 100 + 16 = 116 &gt; 90, so the width becomes 116; a
		/// preferred width of 60 gives 76, which leaves 90.
		/// </summary>
		private void validarSizeSuficiente(ref ewbutton toBoton)
		{
			if (toBoton.PreferredSize.Width + ESPACIO_ADDICIONAL_TEXTO > toBoton.Size.Width)
			{
				toBoton.Width = toBoton.PreferredSize.Width + ESPACIO_ADDICIONAL_TEXTO;
			}
		}
		private void sustituirLiteralBoton(eBotonesMessagebox teBoton, ref ewbutton toBoton)
		{
			if (_DiccionarioLiteralesBotones != null && _DiccionarioLiteralesBotones.ContainsKey(teBoton))
			{
				toBoton.Text = _DiccionarioLiteralesBotones[teBoton];
			}
		}
		private void sustituirImagenesBoton(eBotonesMessagebox teBoton, ref ewbutton toBoton)
		{
			if (_DiccionarioImagenesBotones != null && _DiccionarioImagenesBotones.ContainsKey(teBoton))
			{
				toBoton.Image = _DiccionarioImagenesBotones[teBoton];
				toBoton.TextImageRelation = TextImageRelation.ImageBeforeText;
				toBoton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
				toBoton.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
				toBoton.Padding = new Padding(0, 0, 5, 0);
			}
		}
		/// <summary>
		/// Hooked only when no custom checkbox text was given. Checking the box for a user that is
		/// not unified, looked up from the global "wc_usuario" variable, shows a standard warning
		/// and unchecks the box. The re-raised event then sees Checked false and stops.
		/// </summary>
		private void ewchkGuardar_CheckedChanged(object sender, EventArgs e)
		{
			Usuario oUsu = new Usuario(Convert.ToString(@global.EW_GLOBAL._GetVariable("wc_usuario")));
			if (ewchkGuardar.Checked && !oUsu.EsUnUsuarioUnificado())
			{
				MessageBox.Show("Se ha detectado que el usuario no está unificado para todos los grupos de empresa. " + Environment.NewLine + "Para poder utilizar esta funcionalidad, realiza el proceso de unificación desde el mantenimiento de usuarios.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				ewchkGuardar.Checked = false;
			}
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnMensaje = new brinoria.objetos.ewpanel();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.lblMensaje = new brinoria.objetos.ewlabel();
            this.ewchkGuardar = new brinoria.objetos.ewcheckbox();
            this.btnInfo = new brinoria.botones.UserControls.btInfo();
            this.lblUrlEnlace = new brinoria.objetos.ewlabel();
            this.lblUrlTextoInicial = new brinoria.objetos.ewlabel();
            this.IconMensaje = new brinoria.objetos.ewpicturebox();
            this.flowBotones = new brinoria.objetos.ewFlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.pnMensaje.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IconMensaje)).BeginInit();
            this.SuspendLayout();
            // 
            // pnMensaje
            // 
            this.pnMensaje.AutoSize = true;
            this.pnMensaje.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.pnMensaje.Controls.Add(this.ewpanel1);
            this.pnMensaje.Controls.Add(this.ewchkGuardar);
            this.pnMensaje.Controls.Add(this.btnInfo);
            this.pnMensaje.Controls.Add(this.lblUrlEnlace);
            this.pnMensaje.Controls.Add(this.lblUrlTextoInicial);
            this.pnMensaje.Controls.Add(this.IconMensaje);
            this.pnMensaje.Font = new System.Drawing.Font("Arial", 9.5F);
            this.pnMensaje.Location = new System.Drawing.Point(-1, 1);
            this.pnMensaje.Name = "pnMensaje";
            this.pnMensaje.Size = new System.Drawing.Size(425, 175);
            this.pnMensaje.TabIndex = 1;
            // 
            // ewpanel1
            // 
            this.ewpanel1.AutoScroll = true;
            this.ewpanel1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.ewpanel1.Controls.Add(this.lblMensaje);
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(95, 4);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(321, 119);
            this.ewpanel1.TabIndex = 8;
            // 
            // lblMensaje
            // 
            this.lblMensaje._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblMensaje.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblMensaje.Font = new System.Drawing.Font("Arial", 9F);
            this.lblMensaje.Location = new System.Drawing.Point(6, 6);
            this.lblMensaje.Name = "lblMensaje";
            this.lblMensaje.Size = new System.Drawing.Size(310, 107);
            this.lblMensaje.TabIndex = 3;
            this.lblMensaje.Text = "ewlabel1";
            this.lblMensaje.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ewchkGuardar
            // 
            this.ewchkGuardar._DescripcionError = "";
            this.ewchkGuardar._DescripcionOpcional = null;
            this.ewchkGuardar._EditMode = false;
            this.ewchkGuardar._EsOpcionalConfigUser = false;
            this.ewchkGuardar._GuardarEnSettings = false;
            this.ewchkGuardar._OpcionConfiguracion = "";
            this.ewchkGuardar._PermitirConfigUser = true;
            this.ewchkGuardar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkGuardar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkGuardar._UsuarioPermiteConfigUser = false;
            this.ewchkGuardar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewchkGuardar.AutoSize = true;
            this.ewchkGuardar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkGuardar.Location = new System.Drawing.Point(31, 129);
            this.ewchkGuardar.Name = "ewchkGuardar";
            this.ewchkGuardar.Size = new System.Drawing.Size(353, 21);
            this.ewchkGuardar.TabIndex = 6;
            this.ewchkGuardar.Text = " Guardar la respuesta para no mostrar más la pregunta";
            this.ewchkGuardar.UseVisualStyleBackColor = true;
            // 
            // btnInfo
            // 
            this.btnInfo._NavegadorExterno = false;
            this.btnInfo._UrlMasInformacion = null;
            this.btnInfo._UrlWeb = null;
            this.btnInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnInfo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btnInfo.Location = new System.Drawing.Point(386, 124);
            this.btnInfo.Margin = new System.Windows.Forms.Padding(0);
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.Size = new System.Drawing.Size(30, 26);
            this.btnInfo.TabIndex = 7;
            // 
            // lblUrlEnlace
            // 
            this.lblUrlEnlace._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblUrlEnlace.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblUrlEnlace.AutoSize = true;
            this.lblUrlEnlace.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUrlEnlace.ForeColor = System.Drawing.Color.Blue;
            this.lblUrlEnlace.Location = new System.Drawing.Point(180, 153);
            this.lblUrlEnlace.Name = "lblUrlEnlace";
            this.lblUrlEnlace.Size = new System.Drawing.Size(95, 15);
            this.lblUrlEnlace.TabIndex = 5;
            this.lblUrlEnlace.Text = "para saber más";
            this.lblUrlEnlace.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblUrlEnlace.Visible = false;
            // 
            // lblUrlTextoInicial
            // 
            this.lblUrlTextoInicial._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblUrlTextoInicial.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblUrlTextoInicial.AutoSize = true;
            this.lblUrlTextoInicial.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUrlTextoInicial.Location = new System.Drawing.Point(92, 153);
            this.lblUrlTextoInicial.Name = "lblUrlTextoInicial";
            this.lblUrlTextoInicial.Size = new System.Drawing.Size(92, 15);
            this.lblUrlTextoInicial.TabIndex = 4;
            this.lblUrlTextoInicial.Text = "Pulsa el enlace";
            this.lblUrlTextoInicial.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblUrlTextoInicial.Visible = false;
            // 
            // IconMensaje
            // 
            this.IconMensaje.Font = new System.Drawing.Font("Arial", 9.5F);
            this.IconMensaje.InitialImage = null;
            this.IconMensaje.Location = new System.Drawing.Point(14, 36);
            this.IconMensaje.Name = "IconMensaje";
            this.IconMensaje.Size = new System.Drawing.Size(74, 64);
            this.IconMensaje.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.IconMensaje.TabIndex = 2;
            this.IconMensaje.TabStop = false;
            // 
            // flowBotones
            // 
            this.flowBotones.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowBotones.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowBotones.Location = new System.Drawing.Point(-1, 169);
            this.flowBotones.Name = "flowBotones";
            this.flowBotones.Padding = new System.Windows.Forms.Padding(5);
            this.flowBotones.Size = new System.Drawing.Size(425, 64);
            this.flowBotones.TabIndex = 2;
            // 
            // MessageBoxTactil
            // 
            this._MenuOpcionesBoton = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(424, 234);
            this.Controls.Add(this.pnMensaje);
            this.Controls.Add(this.flowBotones);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageBoxTactil";
            this.Text = "MessageBoxTactil";
            this.Load += new System.EventHandler(this.MessageBoxTactil_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MessageBoxTactil_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.pnMensaje.ResumeLayout(false);
            this.pnMensaje.PerformLayout();
            this.ewpanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.IconMensaje)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the scrollable message panel, icon, link labels, checkbox and info button; prvShow
        /// grows it with the message.
        /// </summary>
        private brinoria.objetos.ewpanel pnMensaje;
        /// <summary>
        /// Right-to-left row that receives the generated buttons; only its Button children are
        /// removed or read back.
        /// </summary>
        private brinoria.objetos.ewFlowLayoutPanel flowBotones;
        private brinoria.objetos.ewpanel ewpanel1;
        /// <summary>
        /// Sits inside the auto-scrolling ewpanel1, which is why text taller than the 500-pixel
        /// growth cap can still be read.
        /// </summary>
        private brinoria.objetos.ewlabel lblMensaje;
        private brinoria.objetos.ewcheckbox ewchkGuardar;
        private brinoria.botones.UserControls.btInfo btnInfo;
        private brinoria.objetos.ewlabel lblUrlEnlace;
        private brinoria.objetos.ewlabel lblUrlTextoInicial;
        private brinoria.objetos.ewpicturebox IconMensaje;
    }
}

/*
 * Builds and runs a star-rating poll control on top of a designer-made layout. Assigning the
 * controller calls PreparePoll, which reads the poll's questions and places the first in a fixed
 * row and up to eleven more in rows created at run time. It also widens and resizes the control to
 * fit the widest measured text. When the handle is created, the contact row is collapsed, events
 * are wired and a background worker loads contextual help. When that help arrives, question labels
 * linked to news items are refreshed. _Send and _Cancel validate, copy ratings and contact text
 * into the controller's poll, then delegate to its NPS object; errors go to the controller's
 * _Mensaje_Error.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using CallaBex.Onboarding.Clases;
using CallaBex.Onboarding.Forms;
using CallaBex.Onboarding.Interfaces;
using System.Diagnostics;
using System.Net.Mail;

namespace CallaBex.Onboarding.UserControls
{
	public partial class UserNPSPoll : UserControl
	{
		/// <summary>
		/// Setting it through _OnBoardingController rebuilds the poll at once, so the controller
		/// must already hold a poll with at least one question.
		/// </summary>
		private IOnBoardingController _oOnBoardingController;
		private IAyudaContextual _oAyudaContextual;
		/// <summary>
		/// Largest width any measured text or row needs. It is raised by each PrefrerredSize method
		/// and each added label, never lowered, and read by CalculateSizeUserControl.
		/// </summary>
		private int _nWidthPreferredSize;
		/// <summary>
		/// Open info window and the question it shows. Both are cleared when the window closes, and
		/// clicking the same question again closes it.
		/// </summary>
		private FormInfoNPS _oFormInfoNPS;
		private INPSQuestion _oQuestionInfo;
		/// <summary>
		/// Screen key passed to the contextual help loader on every load.
		/// </summary>
		private const string _cPantalla = "FRMNPS";
		/// <summary>
		/// One fixed first question plus at most eleven dynamic rows; the designer's rate table has
		/// fourteen 30 px rows.
		/// </summary>
		private readonly int _intMaxQuestions = 12;
		private int _nMaxLenghtQuestion = 150;
		private int _nNumEstrellas = 5;
		/// <summary>
		/// Holds the designer's first-question group followed by each dynamically created group, in
		/// question order; PopulatePoll builds the answers from this list.
		/// </summary>
		private List<UserNPSRateGroup> _lstUserNPSRateGroup = new List<UserNPSRateGroup>();
		private List<LabelRate> _lstLabels = new List<LabelRate>();
		private System.ComponentModel.BackgroundWorker _oBackgroundWorker;
		/// <summary>
		/// Set before the help is downloaded again, so the second ValidNoticias pass clears the
		/// news id of any question whose news item is still missing.
		/// </summary>
		private bool _lDownLoaded;
		/// <summary>
		/// Extra horizontal margin in pixels added to measured widths.
		/// </summary>
		private readonly int _nWidthDif = 20;
		/// <summary>
		/// Matches the height of the designer's contact footer row, so collapsing and expanding by
		/// this amount restores the original size.
		/// </summary>
		private readonly int _nAltoPanelPiePersonaContacto = 84;
		/// <summary>
		/// Becomes false after the first click on the contact link, because the control's height
		/// has changed from then on.
		/// </summary>
		private bool _lCenterToScreen = true;
		private Color _oForeColor = Color.Black;
		private Color _oBackColor = Color.FromArgb(240, 240, 240);
		private System.Drawing.Font _oFont = new System.Drawing.Font("Segoe UI", 9.75F);
		private System.ComponentModel.IContainer components;
		private bool _disposed;
		public bool _CenterToScreen { get => _lCenterToScreen; }
		/// <summary>
		/// The contact section counts as open only while row 4 of the poll table has a non-zero
		/// height.
		/// </summary>
		private bool _lContacto { get => this.tableLayoutPanelPoll.RowStyles[4].Height > 0; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color _ForeColor
		{
			get => this._oForeColor;
			set
			{
				// Only an actual change is pushed to the labels.
				if (this._oForeColor != value)
				{
					this._oForeColor = value;
					this.ChangeForeColorLabels();
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color _BackColor
		{
			get => this._oBackColor;
			set
			{
				if (this._oBackColor != value)
				{
					this._oBackColor = value;
					// The control's own background follows the new colour; only the LabelRate
					// instances get it too, not the plain labels.
					this.BackColor = this._oBackColor;
					this.ChangeBackColorLabels();
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Drawing.Font _Font
		{
			get => this._oFont;
			set
			{
				// Compares references, so a new Font instance with identical settings still
				// triggers a refresh of every label.
				if (!ReferenceEquals((object) this._oFont, (object) value))
				{
					this._oFont = value;
					this.ChangeFontLabels();
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IOnBoardingController _OnBoardingController
		{
			get => this._oOnBoardingController;
			set
			{
				this._oOnBoardingController = value;
				// Rebuilds the whole layout on each assignment, with no null check on the new
				// value.
				this.PreparePoll();
			}
		}

		public IAyudaContextual _AyudaContextual { get => this._oAyudaContextual; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int _NumEstrellas
		{
			get => this._nNumEstrellas;
			set
			{
				// Only a change is pushed to every rate group in _lstUserNPSRateGroup, including
				// the dynamically created ones.
				if (this._nNumEstrellas != value)
				{
					this._nNumEstrellas = value;
					this.RefreshStars();
				}
			}
		}

		public UserNPSPoll()
		{
			this.InitializeComponent();
			if (!this.DesignMode)
			{
				this._NumEstrellas = 5;
			}
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			if (!this.DesignMode)
			{
				// Handle creation is the point where runtime colours, events and the collapsed
				// contact row are applied, since none of them should run in the designer.
				this.BackColor = this._oBackColor;
				if (this.ForeColor != Color.White) this.ChangeForeColorLabels();
				this.SubscripcionEventos();
				// Collapses the contact row and shrinks the control by the same 84 px. For
				// example, the designer height of 528 becomes 444; LinkLabelContacto_Click
				// reverses this.
				this.tableLayoutPanelPoll.RowStyles[4].Height = 0F;
				this.Height -= _nAltoPanelPiePersonaContacto;
				// Starts the help download only after events are wired, so the completion handler
				// can refresh labels that already exist.
				this.LoadAyudaOnBoarding();
			}
			base.OnHandleCreated(e);
		}

		public bool _Send()
		{
			// Passing true adds the contact-field check, which only the send path performs.
			if (!this.ValidatePoll(true)) return false;
			// If nothing was rated there is nothing to send, and the method reports success
			// without contacting the controller.
			if (!this.ValidQuestionsPoll()) return true;
			// Answers and contact data must be copied into the poll before the NPS object sends
			// it.
			this.PopulatePoll();
			bool lSend = this._oOnBoardingController._NPS._Send();
			if (!lSend) this.MensajeError("No se ha podido enviar la encuesta del NPS.");
			return lSend;
		}

		public bool _Cancel()
		{
			// Cancelling skips the contact check. The poll is still populated and marked as
			// cancelled before the NPS object is told to cancel.
			if (!this.ValidatePoll()) return false;
			if (!this.ValidQuestionsPoll()) return true;
			this.PopulatePoll(true);
			bool lSend = this._oOnBoardingController._NPS._Cancel();
			if (!lSend) this.MensajeError("No se ha podido enviar la encuesta del NPS.");
			return true;
		}

		public void _RefreshMasInfoNoticias()
		{
			// Only questions linked to a news item (_IdNoticia above zero) are refreshed, and only
			// through labels held in _lstLabels.
			this._oOnBoardingController._NPS._NPSPoll._NPSQuestions
				.AsEnumerable()
				.Where(not => not._IdNoticia > 0)
				.ToList()
				.ForEach(q => {this.RefreshLabelMasInfoNoticia(q);});
		}

		private bool ValidateEmail(string tcEmail)
		{
			bool lValid = false;
			string cEmail = tcEmail.Trim();
			// An empty address counts as valid because the email field is optional.
			if (String.IsNullOrWhiteSpace(cEmail)) return true;
			try
			{
				MailAddress loEmail = new MailAddress(cEmail);
				lValid = loEmail.Address.Trim() == cEmail;
			}
			catch
			{
				// Parsing throws on malformed input, which is treated as invalid.
				lValid = false;
			}
			return lValid;
		}

		/// <summary>
		/// Paired with CancelarSubscripcionEventos in Dispose; the handlers are attached when the
		/// handle is created.
		/// </summary>
		private void SubscripcionEventos()
		{
			this.linkLabelConsultaTratamientoDatos.Click += this.LinkLabelConsultaTratamientoDatos_Click;
			this.linkLabelContacto.Click += this.LinkLabelContacto_Click;
			this.textBoxEmailContacto.Validating += this.TextBoxEmailContacto_Validating;
		}

		private void CancelarSubscripcionEventos()
		{
			this.linkLabelConsultaTratamientoDatos.Click -= this.LinkLabelConsultaTratamientoDatos_Click;
			this.linkLabelContacto.Click -= this.LinkLabelContacto_Click;
			this.textBoxEmailContacto.Validating -= this.TextBoxEmailContacto_Validating;
		}

		private void TextBoxEmailContacto_Validating(object sender, CancelEventArgs e)
		{
			string cEmail = this.textBoxEmailContacto.Text.Trim();
			if (String.IsNullOrWhiteSpace(cEmail)) return;
			if (!this.ValidateEmail(cEmail))
			{
				MessageBox.Show("La dirección de correo electrónico introducida no es correcta.", "Validación de la dirección de correo electrónico", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				// Cancelling validation keeps focus in the email box until the address is
				// corrected or cleared.
				e.Cancel = true;
			}
		}

		private void LinkLabelContacto_Click(object sender, EventArgs e)
		{
			this._lCenterToScreen = false;
			// The height of row 4 is the open/closed state. Opening adds 84 px to both the row and
			// the control and focuses the name box; closing removes them again.
			if (this.tableLayoutPanelPoll.RowStyles[4].Height == 0F)
			{
				this.tableLayoutPanelPoll.RowStyles[4].Height = this._nAltoPanelPiePersonaContacto;
				this.Height += _nAltoPanelPiePersonaContacto;
				this.textBoxPersonaContacto.Focus();
			}
			else
			{
				this.tableLayoutPanelPoll.RowStyles[4].Height = 0F;
				this.Height -= _nAltoPanelPiePersonaContacto;
			}
		}

		private void LinkLabelConsultaTratamientoDatos_Click(object sender, EventArgs e)
		{
			ProcessStartInfo oProcessStartInfo = new ProcessStartInfo { FileName = "https://www.privacidad.example/aviso-legal/privacidad-y-cookies/" };
			// Opens the privacy page through the shell, which uses the system's default handler
			// for the address.
			Process.Start(oProcessStartInfo);
		}

		private void CalculateSizeUserControl(int tnQuestions)
		{
			// tnQuestions counts only the dynamic rows, so the clamp is eleven, matching the Take
			// in PreparePoll.
			int nMaxQuestions = this._intMaxQuestions - 1;
			int nAltoLabelRateAspects = 0;
			int nPollQuestions = tnQuestions > nMaxQuestions ? nMaxQuestions : tnQuestions;
			// Each row is 30 px, and the difference from the table's current height is the resize
			// amount. For example, 3 questions against the designer height of 101 give 90 − 101 =
			// −11, so the control shrinks by 11 px.
			int nHeightAjusteRowsQuestions = (30 * nPollQuestions) - this.tableLayoutPanelRateAspects.Height;
			if (tnQuestions == 0)
			{
				// With no dynamic rows, the hidden heading and its gap are removed and the poll
				// table moves up. For example, a 17 px label gives −45.
				nAltoLabelRateAspects = ((labelRateAspects.Height + 28) * -1);
				tableLayoutPanelPoll.Location = new Point(tableLayoutPanelPoll.Location.X,tableLayoutPanelPoll.Location.Y + nAltoLabelRateAspects);
			}
			if (nHeightAjusteRowsQuestions != 0)
			{
				// The width is at least 185 px more than the current width. For example, at 483
				// the target becomes at least 668, nWidthDif is 185, and the control becomes 673
				// wide.
				int nWidth = this.Width + 185;
				if (this._nWidthPreferredSize < nWidth) this._nWidthPreferredSize = nWidth;
				int nWidthDif = this._nWidthPreferredSize - this.Size.Width;
				this.Size = new Size(this._nWidthPreferredSize + 5, this.Height + nHeightAjusteRowsQuestions + nAltoLabelRateAspects);
				// Only the first-question table and the poll table are widened by the difference;
				// the title band is set to the final width directly.
				this.ChangeWidthtObject(this.tableLayoutPanelFirstrateGroup, nWidthDif);
				this.tableLayoutPanelPoll.Size = new Size(this.tableLayoutPanelPoll.Size.Width + nWidthDif, this.tableLayoutPanelPoll.Size.Height + nHeightAjusteRowsQuestions);
				this.panelBackColorTitulo.Size = new Size(this._nWidthPreferredSize + 5, this.panelBackColorTitulo.Size.Height);
			}
		}

		private void ChangeWidthtObject(Control toControl, int tnWidthDif)
		{
			toControl.Size = new Size(toControl.Size.Width + tnWidthDif, toControl.Size.Height);
		}

		private void PreparePoll()
		{
			// First() requires at least one question, and that question always goes to the
			// designer's fixed row.
			List<INPSQuestion> loQuestions = this._oOnBoardingController._NPS._NPSPoll._NPSQuestions;
			// Layout stays suspended and the rate table hidden while rows are added;
			// PreparePollResumeLayout undoes both.
			this.SuspendLayout();
			this.tableLayoutPanelRateAspects.Visible = false;
			this.TituloColoresCampana();
			this.Informacion();
			int nIndexQuestion = 0;
			this.FirstQuestion(loQuestions.First(), false);
			// Measuring fixed texts before adding rows lets each added label raise
			// _nWidthPreferredSize only when it is wider.
			this.PrefrerredSizeLabelsAndChecks();
			List<INPSQuestion> loQuestionsRateGroup = loQuestions
				  .AsEnumerable()
				  .Select(q => q)
				  .Skip(1)
				  .Take(this._intMaxQuestions - 1)
				  .ToList();
			bool lRateQuestions = loQuestionsRateGroup.Count > 0;
			this.labelRateAspects.Visible = lRateQuestions;
			if (lRateQuestions)
			{
				// Star counts of the dynamic questions decide the shared maximum passed to every
				// rate group.
				int lnNumMaxEstrellasNPS = Convert.ToInt32(loQuestionsRateGroup
					.AsEnumerable()
					.Max(row => row._NumEstrellas)
				);
				// Max over booleans yields true if any question differs from the maximum. For
				// example, stars 5, 5 and 3 give a maximum of 5 and true; all 5 give false.
				bool lAbsolute = Convert.ToBoolean(loQuestionsRateGroup
					.AsEnumerable()
					.Max(row => row._NumEstrellas != lnNumMaxEstrellasNPS)
				);
				foreach (INPSQuestion loQuestion in loQuestionsRateGroup)
				{
					// nIndexQuestion is both the rate table row and the row id passed to the
					// group, so the label and its stars share a row.
					this.AddUserNPSRateGroup(loQuestion, nIndexQuestion, lnNumMaxEstrellasNPS, lAbsolute);
					this.AddLabelPanelQuestion(loQuestion, nIndexQuestion);
					nIndexQuestion += 1;
				}
			}
			this.CalculateSizeUserControl(loQuestionsRateGroup.Count);
			this.PreparePollResumeLayout();
		}

		private void Informacion()
		{
			this.InformacionPoliticaUso();
			this.labelRateAspects.Text = this._oOnBoardingController._NPS._NPSPoll._Titulo;
			this.labelTellUsMore.Text = this._oOnBoardingController._NPS._NPSPoll._PreguntaComentarios;
		}

		private void InformacionPoliticaUso()
		{
			this.labelPoliticaUso.Text = this._oOnBoardingController._NPS._NPSPoll._PoliticaUso;
			// Measures the policy text wrapped at the label's current size, plus 10 px of slack,
			// and fits the panel height to it.
			int  nHeightMeasureText = TextRenderer.MeasureText(this.labelPoliticaUso.Text, this.labelPoliticaUso.Font, this.labelPoliticaUso.Size, TextFormatFlags.WordBreak).Height + 10;
			if (this.panelPoliticaUso.Height != nHeightMeasureText) this.panelPoliticaUso.Height = nHeightMeasureText;
		}

		private void TituloColoresCampana()
		{
			string cURLImage = string.Empty;
			if (!string.IsNullOrWhiteSpace(this._oOnBoardingController._NPS._NPSPoll._Imagen))
			{
				cURLImage = this._oOnBoardingController._NPS._NPSPoll._Imagen.Trim();
			}
			if (!String.IsNullOrWhiteSpace(cURLImage))
			{
				this.pictureBoxTitulo.ImageLocation = cURLImage;
			}
			else
			{
				// Without an image, the title takes the picture box's position so no gap is left.
				this.pictureBoxTitulo.Visible = false;
				this.labelTitulo.Location = this.pictureBoxTitulo.Location;
			}
			if (!String.IsNullOrWhiteSpace(this._oOnBoardingController._NPS._NPSPoll._TituloCampana))
			{
				this.labelTitulo.Text = this._oOnBoardingController._NPS._NPSPoll._TituloCampana;
			}
			// ColorTranslator.FromHtml throws on unparsable strings. The exception is swallowed,
			// so any colour not yet applied keeps its designer value.
			try
			{
				if (!String.IsNullOrWhiteSpace(this._oOnBoardingController._NPS._NPSPoll._BackColor)) this.panelBackColorTitulo.BackColor = ColorTranslator.FromHtml(this._oOnBoardingController._NPS._NPSPoll._BackColor);
				if (!string.IsNullOrWhiteSpace(this._oOnBoardingController._NPS._NPSPoll._ForeColor)) this.labelTitulo.ForeColor = ColorTranslator.FromHtml(this._oOnBoardingController._NPS._NPSPoll._ForeColor);
			}
			catch
			{
			}
		}

		private void FirstQuestion(INPSQuestion toFirstQuestion, bool tlAbsolute)
		{
			this.userNPSFirstRateGroupNPS._Id = toFirstQuestion._Id;
			// The first question's group uses its own star count as the maximum, unlike the
			// dynamic rows, which share the largest count.
			this.userNPSFirstRateGroupNPS._NumMaxEstrellasNPS = toFirstQuestion._NumEstrellas;
			this.userNPSFirstRateGroupNPS._NumEstrellas = toFirstQuestion._NumEstrellas;
			this.labelFirstRateGroup._Question = toFirstQuestion;
			this.SubscripcionEventosLabelRate(this.labelFirstRateGroup);
			this._lstUserNPSRateGroup.Add(userNPSFirstRateGroupNPS);
			// Needed width is the label's preferred width plus the table's X offset (18), the 210
			// px star column and the 20 px margin.
			int nPreferredSize = this.labelFirstRateGroup._GetPreferredSize.Width + tableLayoutPanelFirstrateGroup.Location.X +  Convert.ToInt32(this.tableLayoutPanelFirstrateGroup.ColumnStyles[1].Width) + _nWidthDif;
			if (nPreferredSize > 0 && nPreferredSize > this._nWidthPreferredSize)
				this._nWidthPreferredSize = nPreferredSize;
		}

		private void SubscripcionEventosLabelRate(LabelRate toLabelRate)
		{
			// Removing before adding keeps repeated calls from attaching the handler twice.
			this.CancelacionSubscripcionEventosLabelRate(toLabelRate);
			toLabelRate._Click_Show_Informacion += ShowInfo;
		}

		private void CancelacionSubscripcionEventosLabelRate(LabelRate toLabelRate)
		{
			toLabelRate._Click_Show_Informacion -= ShowInfo;
		}

		private void ShowInfo(INPSQuestion toQuestion)
		{
			// Clicking the question whose info is already shown closes the window, so the label
			// acts as a toggle.
			if (!ReferenceEquals(this._oQuestionInfo, null) && this._oQuestionInfo._Id == toQuestion._Id)
			{
				this._oQuestionInfo = null;
				this.CloseFormInfoNPS();
				return;
			}
			// Questions linked to news open the walkthrough instead and close any info window.
			if (toQuestion._IdNoticia > 0)
			{
				this.CloseFormInfoNPS();
				this.ShowFormularioWalkthrough(toQuestion._IdNoticia);
			}
			else
			{
				this._oQuestionInfo = toQuestion;
				if (this._oFormInfoNPS == null)
				{
					this.ShowInfoNPS(toQuestion);
					return;
				}
				// An already open info window is reused and refreshed for the new question.
				this._oFormInfoNPS._Refresh(this._oQuestionInfo);
			}
		}

		private void ShowInfoNPS(INPSQuestion toQuestion)
		{
			Form loForm = this.FindForm();
			Rectangle loRectangle = this.RectangleForm();
			this._oFormInfoNPS = new FormInfoNPS(toQuestion, loRectangle);
			// Setting the owner keeps the info window above the poll's form and ties it to that
			// form's lifetime.
			this._oFormInfoNPS.Owner = loForm;
			this._oFormInfoNPS.FormClosing += this.FormInfoNPS_FormClosing;
			_oFormInfoNPS.Show();
		}

		private void ShowTratamientoDatosNPS()
		{
			Form loForm = this.FindForm();
			Rectangle loRectangle = this.RectangleForm();
			FormTratamientoDatosNPS loFormTratamientoDatosNPS = new FormTratamientoDatosNPS(this._oOnBoardingController._NPS._NPSPoll._PoliticaUso,loRectangle);
			loFormTratamientoDatosNPS.Owner = loForm;
			loFormTratamientoDatosNPS.Show();
		}



		private Rectangle RectangleForm()
		{
			Form loForm = this.FindForm();
			Rectangle lnRectangle = new Rectangle();
			// Outside a form this stays an empty rectangle, which is what the info and walkthrough
			// windows receive.
			if (loForm != null) lnRectangle = loForm.Bounds;
			return lnRectangle;
		}

		private void CloseFormInfoNPS()
		{
			if (this._oFormInfoNPS != null)	this._oFormInfoNPS?.Close();
		}

		private void ShowFormularioWalkthrough(int tnIdNoticia)
		{
			// Help only exists after the background worker completes, so until then clicks on
			// news-linked questions do nothing.
			if (!ReferenceEquals(this._oAyudaContextual, null))
			{
				Rectangle toRectangleFormParent = this.RectangleForm();
				this._oOnBoardingController._OnShowNoticiasWalkthrough(this._oAyudaContextual, tnIdNoticia, toRectangleFormParent);
			}
		}

		private void RefreshLabelMasInfoNoticia(INPSQuestion toINPSQuestion)
		{
			this._lstLabels
				.AsEnumerable()
				.Where(lab => lab._Question._Id == toINPSQuestion._Id)
				.ToList()
				.ForEach(lab => {lab._Refresh();});
		}

		/// <summary>
		/// Carries the loaded help from the worker thread to the completion handler through
		/// e.Result.
		/// </summary>
		private struct oResultadoAyuda
		{
			private IAyudaContextual _oAyudaContextual;

			public IAyudaContextual _AyudaContextual { get => _oAyudaContextual; set => _oAyudaContextual = value; }
		}

		private void LoadAyudaOnBoarding()
		{
			// Does not start a second load while one runs or once the control is disposed.
			if (this.IsDisposed || this.Disposing || (this._oBackgroundWorker != null && this._oBackgroundWorker.IsBusy)) return;
			this._oBackgroundWorker = new BackgroundWorker();
			this._oBackgroundWorker.WorkerSupportsCancellation = true;
			this._oBackgroundWorker.WorkerReportsProgress = false;
			this._oBackgroundWorker.DoWork += new DoWorkEventHandler(this._ExecuteRunWorkerAyuda);
			this._oBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this._RunWorkerCompletedAyuda);
			this._oBackgroundWorker.RunWorkerAsync();
		}

		private void _ExecuteRunWorkerAyuda(object sender, DoWorkEventArgs e)
		{
			oResultadoAyuda oResultado = new oResultadoAyuda();
			try
			{
				// When help is already loaded the result stays empty, and the completion handler
				// leaves the existing help untouched.
				if (ReferenceEquals(this._oAyudaContextual, null))
				{
					IAyudaContextual loAyudaContextual = new AyudaContextual(this._oOnBoardingController);
					loAyudaContextual._Load(_cPantalla);
					if (!ReferenceEquals(loAyudaContextual, null))
					{
						// If a linked news item is missing, the help data is fetched again through
						// the controller and reloaded. The second validation, with _lDownLoaded
						// set, unlinks questions whose news still cannot be found.
						if (!this.ValidNoticias(loAyudaContextual))
						{
							this._lDownLoaded = true;
							Dictionary<TipoInformacion, object> loInfoJSON = new Dictionary<TipoInformacion, object>();
							this._oOnBoardingController._ObtenerInformacionJSON(DateTime.Now, out loInfoJSON);
							loAyudaContextual._Load(_cPantalla);
							this.ValidNoticias(loAyudaContextual);
						}
						oResultado._AyudaContextual = loAyudaContextual;
					}
				}
				e.Result = oResultado;
			}
			catch
			{
				// Any failure yields a null result, which the completion handler ignores.
				e.Result = null;
			}
		}

		private bool ValidNoticias(IAyudaContextual toAyudaContextual)
		{
			bool lValid = true;
			List<INPSQuestion> laNPSQuestions = this._oOnBoardingController._NPS
				._NPSPoll._NPSQuestions
				.Where(not => not._IdNoticia != 0)
				.ToList();
			if (!ReferenceEquals(laNPSQuestions, null) && laNPSQuestions.Count > 0 && !ReferenceEquals(toAyudaContextual, null))
			{
				foreach (INPSQuestion loNPSQuestion in laNPSQuestions)
				{
					// The news list is requested again for each linked question, and the loop
					// stops at the first question whose news id is not found.
					List<INoticia> laNoticias = this._oOnBoardingController
						._Noticias(toAyudaContextual, true)
						.AsEnumerable()
						.Where(not => not._Id == loNPSQuestion._IdNoticia)
						.ToList();
					if (ReferenceEquals(laNoticias, null) || laNoticias.Count == 0)
					{
						if (this._lDownLoaded) loNPSQuestion._IdNoticia = 0;
						lValid = false;
						break;
					}
				}
			}
			return lValid;
		}

		private void _RunWorkerCompletedAyuda(object sender, RunWorkerCompletedEventArgs e)
		{
			// BackgroundWorker raises completion on the thread that started it, so the help can be
			// stored and labels refreshed here directly.
			if (!e.Cancelled && e.Error == null && e.Result is oResultadoAyuda)
			{
				if (!ReferenceEquals(((oResultadoAyuda)e.Result)._AyudaContextual, null))
				{
					this._oAyudaContextual = ((oResultadoAyuda)e.Result)._AyudaContextual;
					// Labels are refreshed only if the loaded help actually contains news.
					if (this._oAyudaContextual._NumeroTotalNoticias > 0) this._RefreshMasInfoNoticias();
				}
			}
		}

		private void FormInfoNPS_FormClosing(object sender, FormClosingEventArgs e)
		{
			this._oQuestionInfo = null;
			if (this._oFormInfoNPS != null)
			{
				// Unhooks the handler and drops the reference so the next ShowInfo creates a fresh
				// window.
				_oFormInfoNPS.FormClosing -= this.FormInfoNPS_FormClosing;
				this._oFormInfoNPS = null;
			}
		}

		private void PrefrerredSizeLabelsAndChecks()
		{
			this.PrefrerredSizeTratamientoDatos();
			this.PrefrerredSizeContacto();
			this.PrefrerredSizeTitulo();
			this.PrefrerredSizeTellUsMore();
			this.PrefrerredSizeRateAspects();
		}

		private void PrefrerredSizeContacto()
		{
			// Sizes the first footer column to the measured text plus its X offset, minus 2 px,
			// and lets it raise the control's needed width.
			int nPreferredSize = TextRenderer.MeasureText(this.labelContacto.Text, this.labelContacto.Font).Width + this.labelContacto.Location.X  - 2;
			this.tableLayoutPanelPieContacto.ColumnStyles[0].Width = nPreferredSize;
			if (nPreferredSize > 0 && nPreferredSize > this._nWidthPreferredSize)
				this._nWidthPreferredSize = nPreferredSize;
		}

		private void PrefrerredSizeTratamientoDatos()
		{
			// Two extra characters are measured beyond the check box text before sizing the first
			// column.
			int nPreferredSize = TextRenderer.MeasureText(this.checkBoxTratamientoDatos.Text + "AA", this.checkBoxTratamientoDatos.Font).Width + this.checkBoxTratamientoDatos.Location.X - 2;
			this.tableLayoutPanelTratamientoDatos.ColumnStyles[0].Width = nPreferredSize;
			if (nPreferredSize > 0 && nPreferredSize > this._nWidthPreferredSize)
				this._nWidthPreferredSize = nPreferredSize;
		}

		private void PrefrerredSizeTitulo()
		{
			int nPreferredSize = this.labelTitulo.Width + this.labelTitulo.Location.X  + this._nWidthDif;
			if (nPreferredSize > 0 && nPreferredSize > this._nWidthPreferredSize)
				this._nWidthPreferredSize = nPreferredSize;
		}

		private void PrefrerredSizeTellUsMore()
		{
			// Uses the X of labelRateAspects, not its own, since both labels start at the same
			// left offset.
			int nPreferredSize = this.labelTellUsMore.Width + this.labelRateAspects.Location.X + this._nWidthDif;
			if (nPreferredSize > 0 && nPreferredSize > this._nWidthPreferredSize)
				this._nWidthPreferredSize = nPreferredSize;
		}

		private void PrefrerredSizeRateAspects()
		{
			int nPreferredSize = this.labelRateAspects.Width + this.labelRateAspects.Location.X + this._nWidthDif;
			if (nPreferredSize > 0 && nPreferredSize > this._nWidthPreferredSize)
				this._nWidthPreferredSize = nPreferredSize;
		}

		private void AddUserNPSRateGroup(INPSQuestion toQuestion, int tnRowPollID, int tnNumMaxEstrellasNPS, bool tlAbsolute)
		{
			UserNPSRateGroup loUserNPSRateGroup = new UserNPSRateGroup(toQuestion,tnRowPollID,tnNumMaxEstrellasNPS,tlAbsolute);
			// Stars go in column 1 of the row; AddLabelPanelQuestion puts the matching label in
			// column 0.
			this.tableLayoutPanelRateAspects.Controls.Add(loUserNPSRateGroup, 1, tnRowPollID);
			this._lstUserNPSRateGroup.Add(loUserNPSRateGroup);
		}

		private string TextQuestion(string tcPregunta)
		{
			// Question text longer than 150 characters is cut to its first 150.
			if (tcPregunta.Length > this._nMaxLenghtQuestion)
			{
				return tcPregunta.Substring(0, this._nMaxLenghtQuestion);
			}
			return tcPregunta;
		}

		private void AddLabelPanelQuestion(INPSQuestion toQuestion, int tnRowPollID)
		{
			// The label is wrapped in a docked panel so it fills the table cell.
			Panel loPanel = new Panel();
			loPanel.Margin = new Padding(0);
			loPanel.Dock = DockStyle.Fill;
			loPanel.Margin = new Padding(0);
			LabelRate loLabelRate = new LabelRate();
			loLabelRate._Question = toQuestion;
			this.SubscripcionEventosLabelRate(loLabelRate);
			loLabelRate._BackColor = this._oBackColor;
			loLabelRate._ForeColor = this._oForeColor;
			loLabelRate.Margin = new Padding(0);
			loLabelRate.Dock = DockStyle.Fill;
			loLabelRate.Font = this._oFont;
			loPanel.Controls.Add(loLabelRate);
			this.tableLayoutPanelRateAspects.Controls.Add(loPanel, 0, tnRowPollID);
			this._lstLabels.Add(loLabelRate);
			// Same width formula as FirstQuestion, using the rate table's offset and its 210 px
			// star column.
			int nPreferredSize = loLabelRate._GetPreferredSize.Width + this.tableLayoutPanelRateAspects.Location.X + Convert.ToInt32(this.tableLayoutPanelRateAspects.ColumnStyles[1].Width) + _nWidthDif;
			if (nPreferredSize > 0 && nPreferredSize > this._nWidthPreferredSize)
				this._nWidthPreferredSize = nPreferredSize;
		}

		private void PreparePollResumeLayout()
		{
			this.ResumeLayout(false);
			this.PerformLayout();
			// The table is shown only after layout resumes, so rows appear already sized.
			this.tableLayoutPanelRateAspects.Visible = true;
		}

		private bool ValidQuestionsPoll()
		{
			List<UserNPSRateGroup> loAnswerRated = this._lstUserNPSRateGroup
				  .AsEnumerable()
				  .Where(rat => rat._Rate > 0)
				  .ToList();
			// At least one group, the first question included, must have a rating above zero.
			return !ReferenceEquals(loAnswerRated, null)  && loAnswerRated.Count() > 0;
		}

		private bool ValidatePoll(bool tlSend = false)
		{
			if (ReferenceEquals(this._oOnBoardingController, null))
			{
				MessageBox.Show("Es necesario asignar la instancia del controlador.", "Controlador", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
			// Clears the previous error so the caller sees only messages from this attempt.
			this._oOnBoardingController._Mensaje_Error = "";
			INPSPoll poPoll = this._oOnBoardingController._NPS._NPSPoll;
			// User and licence are copied from the controller into the poll before they are
			// checked.
			poPoll._Usuario = this._oOnBoardingController._Usuario;
			poPoll._Licencia = this._oOnBoardingController._Licencia;
			if (ReferenceEquals(poPoll, null))
			{
				this._oOnBoardingController._Mensaje_Error = "No se ha asignado la instancia de la encuesta del NPS.";
				return false;
			}
			if (string.IsNullOrWhiteSpace(poPoll._Usuario))
			{
				this._oOnBoardingController._Mensaje_Error = "Es necesario asignar el usuario para poder realizar la petición de la encuesta del NPS.";
				return false;
			}
			if (string.IsNullOrWhiteSpace(poPoll._Licencia))
			{
				this._oOnBoardingController._Mensaje_Error = "Es necesario asignar la licencia para poder realizar la petición de la encuesta del NPS.";
				return false;
			}
			if (tlSend)
			{
				if (!this.ValidateContacto()) return false;
			}
			return true;
		}

		private bool ValidateContacto()
		{
			string cMensaje = string.Empty;
			// Contact data is checked only while the contact section is open and at least one of
			// its fields is filled or checked.
			if (this._lContacto)
			{
				bool lTratamiento = this.checkBoxTratamientoDatos.Checked;
				bool lPersonaContacto = !string.IsNullOrWhiteSpace(this.textBoxPersonaContacto.Text);
				bool lEmailContacto = !string.IsNullOrWhiteSpace(this.textBoxEmailContacto.Text);
				bool lTelefonoContacto = !string.IsNullOrWhiteSpace(this.textBoxTelefonoContacto.Text);
				if (lTratamiento || lPersonaContacto || lEmailContacto || lTelefonoContacto)
				{
					bool lRate = this._lstUserNPSRateGroup
						.AsEnumerable()
						.Where(user => user._Rate != 0).ToList().Count > 0;
					// && binds tighter than ||, so this fails unless consent, name, and either
					// email or phone are all present. For example, consent, name and phone pass.
					if (!lTratamiento || !lPersonaContacto || !lEmailContacto && !lTelefonoContacto)
					{
						cMensaje = "Para poder ponernos en contacto contigo es necesario que indiques tu nombre, dirección de correo electrónico o teléfono";
						// The message adds a request to rate only when nothing is rated; the
						// rating itself does not decide the result here.
						if (lRate) cMensaje += " y aceptes el tratamiento de datos según la Declaración de Privacidad.";
						else cMensaje += ", aceptes el tratamiento de datos según la Declaración de Privacidad y realices alguna valoración.";
					}
				}
			}
			if (!string.IsNullOrWhiteSpace(cMensaje)) this._oOnBoardingController._Mensaje_Error = cMensaje;
			return string.IsNullOrWhiteSpace(cMensaje);
		}

		private void PopulatePoll(bool tlCancelado = false)
		{
			INPSPoll commonNPSPoll = this._oOnBoardingController._NPS._NPSPoll;
			commonNPSPoll._NPSAnswers = new List<INPSAnswer>();
			// Every group yields an answer, unrated ones with a value of 0, keyed by the group's
			// question id.
			foreach (var item in this._lstUserNPSRateGroup)
			{
				NPSAnswer answer = new NPSAnswer();
				answer._Id = item._Id;
				answer._NPS = item._Rate;
				commonNPSPoll._NPSAnswers.Add(answer);
			}
			commonNPSPoll._PersonaContacto = this.textBoxPersonaContacto.Text.Trim();
			commonNPSPoll._EmailContacto = this.textBoxEmailContacto.Text.Trim();
			commonNPSPoll._TelefonoContacto = this.textBoxTelefonoContacto.Text.Trim();
			// Contact is requested whenever a name was given, whatever the other fields contain.
			commonNPSPoll._Contactar = !string.IsNullOrWhiteSpace(commonNPSPoll._PersonaContacto);
			commonNPSPoll._Comentarios = this.textBoxTellUsMore.Text.Trim();
			commonNPSPoll._Cancelado = tlCancelado;
		}

		private void ChangeFontLabels()
		{
			// The plain labels take the font directly; LabelRate instances go through their own
			// _Font property.
			this.labelFirstRateGroup._Font = this._oFont;
			this.labelRateAspects.Font = this._oFont;
			this.labelTellUsMore.Font = this._oFont;
			foreach (LabelRate loLabel in this._lstLabels)
			{
				loLabel._Font = this._oFont;
			}
		}

		private void ChangeForeColorLabels()
		{
			this.labelFirstRateGroup._ForeColor = this._oForeColor;
			this.labelRateAspects.ForeColor = this._oForeColor;
			this.labelTellUsMore.ForeColor = this._oForeColor;
			foreach (LabelRate loLabel in this._lstLabels)
			{
				loLabel._ForeColor = this._oForeColor;
			}
		}

		private void ChangeBackColorLabels()
		{
			this.labelFirstRateGroup._BackColor = this._oBackColor;
			foreach (LabelRate loLabel in this._lstLabels)
			{
				loLabel._BackColor = this._oBackColor;
			}
		}

		private void RefreshStars()
		{
			foreach (UserNPSRateGroup loUserNPSRateGroup in this._lstUserNPSRateGroup)
			{
				loUserNPSRateGroup._NumEstrellas = this._nNumEstrellas;
			}
		}

		private void MensajeError(string tcMensaje)
		{
			string cMensaje = tcMensaje;
			// The NPS object's own error, if any, replaces the generic message.
			if (string.IsNullOrWhiteSpace(this._oOnBoardingController._NPS._Mensaje_Error))
			{
				cMensaje = tcMensaje;
			}
			else
			{
				cMensaje = this._oOnBoardingController._NPS._Mensaje_Error;
			}
			this._oOnBoardingController._Mensaje_Error = cMensaje;
		}

		private void DisposeControls()
		{
			if (!ReferenceEquals(this._lstLabels, null))
			{
				// Events are removed before the labels are disposed so no handler keeps this
				// control reachable.
				this._lstLabels
					.AsEnumerable()
					.ToList()
					.ForEach(lab => { this.CancelacionSubscripcionEventosLabelRate(lab); });
				this._lstLabels
					.AsEnumerable()
					.ToList()
					.ForEach(lab => { lab.Dispose(); });
			}
			if (!ReferenceEquals(this._lstUserNPSRateGroup, null))
			{
				this._lstUserNPSRateGroup.AsEnumerable().ToList().ForEach(lab => { lab.Dispose(); });
			}
		}

		protected override void Dispose(bool disposing)
		{
			// The flag makes a second Dispose call do nothing.
			if (this._disposed) return;
			if (disposing)
			{
				this.CancelarSubscripcionEventos();
				this.DisposeControls();
				if (this._oBackgroundWorker != null)
				{
					// The worker is cancelled and unhooked first, so a load finishing later cannot
					// touch disposed labels.
					if (this._oBackgroundWorker.IsBusy) this._oBackgroundWorker.CancelAsync();
					this._oBackgroundWorker.DoWork -= new DoWorkEventHandler(this._ExecuteRunWorkerAyuda);
					this._oBackgroundWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(this._RunWorkerCompletedAyuda);
					this._oBackgroundWorker.Dispose();
					this._oBackgroundWorker = null;
				}
				this._lstLabels?.Clear();
				this._lstLabels = null;
				this._lstUserNPSRateGroup?.Clear();
				this._lstUserNPSRateGroup = null;
				this._oFormInfoNPS?.Close();
				this._oFormInfoNPS = null;
				this._oQuestionInfo = null;
				this._oFont = null;
				this._oOnBoardingController = null;
				this._oAyudaContextual = null;
				if (this.components != null) this.components.Dispose();
			}
			base.Dispose(disposing);
			this._disposed = true;
		}
	}
}

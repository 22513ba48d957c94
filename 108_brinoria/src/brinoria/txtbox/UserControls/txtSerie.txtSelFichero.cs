/*
 * Lets the user pick a file through an Open or Save dialog. The path is shown in a text box, with
 * buttons to choose, clear and view the file. The full path lives in _cFileName and the bare name
 * in _cSafeFileName, and _ShowPath decides which one the text box shows. _Evento_Seleccion_Antes
 * can veto opening the dialog, and _Evento_Seleccion_Realizada fires every time _FileName is
 * assigned. _Save copies the chosen file into _PathDestino.
 */
namespace brinoria.txtbox.UserControls
{
	public class txtSelFichero : System.Windows.Forms.UserControl
	{
		private bool _lEsconderBotonVisualizar = true;

		/// <summary>
		/// Obtiene o establece si se esconde el botón de visualizar fichero.
		/// </summary>
		[System.ComponentModel.Bindable(false)]
		[System.ComponentModel.Category("Varios"), System.ComponentModel.DefaultValue(true), System.ComponentModel.Description("Obtiene o establece si se esconde el botón de visualizar fichero"), System.ComponentModel.Localizable(true), System.ComponentModel.Browsable(true)]
		public bool _EsconderBotonVisualizar
		{
			get { return _lEsconderBotonVisualizar; }
			set
			{
				_lEsconderBotonVisualizar = value;
				// The constructor also hides this button, which matches the default of true.
				this.ewbtVisualizar.Visible = !_lEsconderBotonVisualizar;
			}
		}

		/// <summary>
		/// Read only by ewtxtFile_Validating, and only while the full path is shown.
		/// </summary>
		private bool _lValidaRuta = true;

		/// <summary>
		/// Obtiene o establece si se tiene que validar la ruta
		/// </summary>
		[System.ComponentModel.Bindable(false)]
		[System.ComponentModel.Category("Varios"), System.ComponentModel.DefaultValue(true), System.ComponentModel.Description("Obtiene o establece si se tiene que validar la ruta"), System.ComponentModel.Localizable(false), System.ComponentModel.Browsable(true)]
		public bool _ValidaRuta
		{
			get { return _lValidaRuta; }
			set
			{
				_lValidaRuta = value;
			}
		}

		private bool _lReadOnly;
		/// <summary>
		/// Obtiene o establece el estado de Solo Lectura.
		/// </summary>
		[System.ComponentModel.Bindable(false)]
		[System.ComponentModel.Category("Varios"), System.ComponentModel.DefaultValue(false), System.ComponentModel.Description("Obtiene o establece el estado de Solo Lectura."), System.ComponentModel.Localizable(false), System.ComponentModel.Browsable(true)]
		public bool _ReadOnly
		{
			get
			{
				return _lReadOnly;
			}
			set
			{
				_lReadOnly = value;
				// _ReadOnly and _TextoReadOnly are OR-ed into the text box's ReadOnly. Only
				// _ReadOnly also blocks the buttons.
				_Set_ReadOnly();
			}
		}

		/// <summary>
		/// This hides Control.Enabled and works only through _lReadOnly, so the base control stays
		/// enabled. Setting it does not call _Set_ReadOnly.
		/// </summary>
		public new bool Enabled
		{
			get { return !_lReadOnly; }
			set { _lReadOnly = !value; }
		}

		private bool _lTextoReadOnly;
		/// <summary>
		/// Obtiene o establece si el cuadro de texto es ReadOnly.
		/// </summary>
		[System.ComponentModel.Bindable(false)]
		[System.ComponentModel.Category("Varios"), System.ComponentModel.DefaultValue(false), System.ComponentModel.Description("Obtiene o establece si el cuadro de texto es ReadOnly."), System.ComponentModel.DisplayName("TextoReadOnly"), System.ComponentModel.Localizable(false), System.ComponentModel.Browsable(true)]
		public bool _TextoReadOnly
		{
			get
			{
				return _lTextoReadOnly;
			}
			set
			{
				_lTextoReadOnly = value;
				_Set_ReadOnly();
			}
		}

		private bool _lEsconderBotonBorrar;

		/// <summary>
		/// Obtiene o establece si se esconde el botón de borrar fichero
		/// </summary>
		[System.ComponentModel.Bindable(false)]
		[System.ComponentModel.Category("Varios"), System.ComponentModel.DefaultValue(""), System.ComponentModel.Description("Obtiene o establece si se esconde el botón de borrar fichero"), System.ComponentModel.Localizable(true), System.ComponentModel.Browsable(true)]
		public bool _EsconderBotonBorrar
		{
			get { return _lEsconderBotonBorrar; }
			set
			{
				_lEsconderBotonBorrar = value;
				// Layout is not redone here, so the view button moves into this slot only when
				// _Resize next runs.
				ewbtEliminar.Visible = !_lEsconderBotonBorrar;
			}
		}

		private string _cPreguntaBorrar = "";

		/// <summary>
		/// Obtiene o establece la pregunta para borrar el fichero
		/// </summary>
		[System.ComponentModel.Bindable(false)]
		[System.ComponentModel.Category("Varios"), System.ComponentModel.DefaultValue(""), System.ComponentModel.Description("Obtiene o establece la pregunta para borrar el fichero"), System.ComponentModel.Localizable(true), System.ComponentModel.Browsable(true)]
		public string _PreguntaBorrar
		{
			// When empty, the clear button empties the path without asking.
			get { return _cPreguntaBorrar; }
			set { _cPreguntaBorrar = value; }
		}

		/// <summary>
		/// Created by IniciarFileDialog as an OpenFileDialog or a SaveFileDialog, depending on
		/// _TipoDialog.
		/// </summary>
		public System.Windows.Forms.FileDialog _OpenFileDialog;
		/// <summary>
		/// Captured in the constructor before InitializeComponent, so the select button keeps the
		/// font the control had before the designer's font was applied.
		/// </summary>
		private System.Drawing.Font loFont;

		public override System.Drawing.Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
				ewtxtFile.Font = value;
				// The text box takes the new font, but the select button is pinned to loFont.
				// _Resize runs because the control height follows the text box height.
				ewbtnSelFile.Font = loFont;
				_Resize();
			}
		}

		private string _cPathDestino = "";

		/// <summary>
		/// Ruta donde Save() copiará el fichero.
		/// </summary>
		[System.ComponentModel.Bindable(false)]
		[System.ComponentModel.Category("Varios"), System.ComponentModel.DefaultValue(""), System.ComponentModel.Description("Ruta donde Save() copiará el fichero."), System.ComponentModel.Localizable(false), System.ComponentModel.DisplayName("PathDestino"), System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Editor(typeof(System.Windows.Forms.Design.FolderNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string _PathDestino
		{
			get { return _cPathDestino; }
			set { _cPathDestino = value; }
		}

		private bool _bShowPath = false;

		/// <summary>
		/// Muestra u oculta la ruta completa del fichero en el cuadro de texto.
		/// </summary>
		[System.ComponentModel.Bindable(false)]
		[System.ComponentModel.Category("Varios"), System.ComponentModel.DefaultValue(false), System.ComponentModel.Description("Muestra u oculta la ruta completa del fichero en el cuadro de texto."), System.ComponentModel.Localizable(false), System.ComponentModel.DisplayName("ShowPath"), System.ComponentModel.Browsable(true)]
		public bool _ShowPath
		{
			get { return _bShowPath; }
			set
			{
				_bShowPath = value;
				if (value)
				{
					ewtxtFile.Text = _cFileName;
					// With the full path shown the user may type it, unless _ReadOnly or
					// _TextoReadOnly forbids it; the bare name is always read-only.
					ewtxtFile.ReadOnly = _lReadOnly || _lTextoReadOnly;
				}
				else
				{
					// The bare name is shown, so the box stays read-only.
					ewtxtFile.Text = _cSafeFileName;
					ewtxtFile.ReadOnly = true;
				}
			}
		}

		/// <summary>
		/// Returning false cancels the dialog. With several subscribers, only the last one's result
		/// counts.
		/// </summary>
		public delegate bool Delegar_Seleccion_Antes(object sender);
		public event Delegar_Seleccion_Antes _Evento_Seleccion_Antes;

		/// <summary>
		/// Also raised when the path is cleared to an empty string.
		/// </summary>
		public delegate void Delegar_Seleccion_Realizada(object sender, string tcRuta);
		public event Delegar_Seleccion_Realizada _Evento_Seleccion_Realizada;

		private string _cFileName = "";

		/// <summary>
		/// Almacena la ruta completa del archivo seleccionado
		/// </summary>
		[System.ComponentModel.Category("Varios"), System.ComponentModel.DefaultValue(""), System.ComponentModel.Description("Almacena la ruta completa del archivo seleccionado"), System.ComponentModel.Localizable(false), System.ComponentModel.DisplayName("FileName"), System.ComponentModel.Browsable(true)]
		public string _FileName
		{
			get { return _cFileName; }
			set
			{
				_cFileName = value;
				// Fires on every assignment, even when the value is unchanged.
				Lanzar_Evento_Seleccion_Realizada();
			}
		}

		private string _cSafeFileName = "";

		/// <summary>
		/// Almacena el nombre del archivo seleccionado
		/// </summary>
		[System.ComponentModel.Category("Varios"), System.ComponentModel.DefaultValue(""), System.ComponentModel.Description("Almacena el nombre del archivo seleccionado"), System.ComponentModel.Localizable(false), System.ComponentModel.DisplayName("SafeFileName"), System.ComponentModel.Browsable(true)]
		public string _SafeFileName
		{
			get { return _cSafeFileName; }
			set
			{
				_cSafeFileName = value;
				// Outside dialog handling, setting the name rebuilds the full path from
				// _PathDestino. For example, "C:\dest" plus "a.pdf" gives "C:\dest\a.pdf". A blank
				// name clears both the text box and _FileName, and each of those raises the
				// selection event.
				if (!_lFromDialog)
				{
					if (!string.IsNullOrWhiteSpace(value))
					{
						ewtxtFile.Text = _cSafeFileName;
						_FileName = System.IO.Path.Combine(_cPathDestino ?? "", _cSafeFileName);
					}
					else
					{
						ewtxtFile.Text = "";
						_FileName = "";
					}
				}
			}
		}

		/// <summary>
		/// True only while ewbtnSelFile_Click is storing a dialog result, so the _SafeFileName
		/// setter does not recombine the name with _PathDestino.
		/// </summary>
		private bool _lFromDialog = false;
		[System.ComponentModel.Category("Varios"), System.ComponentModel.DefaultValue(""), System.ComponentModel.Localizable(false), System.ComponentModel.DisplayName("_FromDialog"), System.ComponentModel.Browsable(false)]
		public bool _FromDialog
		{
			get { return _lFromDialog; }
			set { _lFromDialog = value; }
		}


		[System.ComponentModel.DefaultValue(""), System.ComponentModel.Localizable(false), System.ComponentModel.DisplayName("Text"), System.ComponentModel.Browsable(false)]
		public string _Text
		{
			get
			{
				return ewtxtFile.Text;
			}
			set
			{
				// Writes the backing field directly, so no event fires and _cSafeFileName is left
				// as it was.
				if (ewtxtFile.Text != value)
				{
					ewtxtFile.Text = value;
					_cFileName = value;
				}
			}
		}

		public enum eTipo_Archivos
		{
			todos,
			imagen,
			word,
			excel,
			pdf,
			audio,
			video,
			html,
			addon,
			csb,
			csv,
			guide,
			ejecutable,
			xml,
			dll,
			json,
			csvoexcel
		}

		public enum eTiposDialog
		{
			Open,
			Save
		}

		private eTipo_Archivos _eTipo_Archivos;

		public eTipo_Archivos _Tipo_Archivos
		{
			get { return _eTipo_Archivos; }
			set
			{
				_eTipo_Archivos = value;
				// Refreshes the filter of the existing dialog, if one exists.
				_SetFiltro();
			}
		}

		private eTiposDialog TipoDialog;

		public eTiposDialog _TipoDialog
		{
			get { return TipoDialog; }
			set
			{
				TipoDialog = value;
				// Clearing the field first makes IniciarFileDialog build a dialog of the new kind
				// and reapply the filter.
				this._OpenFileDialog = null;
				IniciarFileDialog();
			}
		}

		public txtSelFichero()
		{
			// Reading Font before InitializeComponent gives the font the control had before the
			// designer's font was applied.
			loFont = Font;
			InitializeComponent();
			ewbtnSelFile.Font = loFont;
			ewbtEliminar.Font = loFont;
			ewbtEliminar.Text = "";
			// The images replace the "X" and "O" captions set by the designer.
			ewbtEliminar.Image = (System.Drawing.Image)brinoria.images.Properties.Resources.trash_16;
			ewbtVisualizar.Font = loFont;
			ewbtVisualizar.Text = "";
			ewbtVisualizar.Image = (System.Drawing.Image)brinoria.images.Properties.Resources.icon_eye16;
			ewbtVisualizar.Visible = false;
			this.Click += new System.EventHandler(_Click);
			// TipoDialog still holds its default, Open, so an OpenFileDialog is created here.
			IniciarFileDialog();
		}

		// Métodos auxiliares para lanzar eventos
		private void Lanzar_Evento_Seleccion_Realizada()
		{
			// Aquí se disparará el evento, si está suscrito algún manejador.
			if (_Evento_Seleccion_Realizada != null)
			{
				_Evento_Seleccion_Realizada(this, this._cFileName);
			}
		}

		private bool Lanzar_Evento_Seleccion_Antes()
		{
			// With no subscribers, the selection goes ahead.
			bool llAdelante = true;
			// Disparamos el evento solo si existe algún suscriptor.

			if (_Evento_Seleccion_Antes != null)
			{
				llAdelante = _Evento_Seleccion_Antes(this);
			}

			return llAdelante;
		}

		private void IniciarFileDialog()
		{
			if (_OpenFileDialog == null)
			{
				if (_TipoDialog == eTiposDialog.Open)
					_OpenFileDialog = new System.Windows.Forms.OpenFileDialog();
				else
					_OpenFileDialog = new System.Windows.Forms.SaveFileDialog();
				_SetFiltro();
			}
		}

		/// <summary>
		/// A click on the control's own surface opens the same dialog as the select button.
		/// </summary>
		public void _Click(object sender, System.EventArgs e)
		{
			if (_ReadOnly)
				return;

			ewbtnSelFile_Click(sender, e);
		}

		private void ewbtnSelFile_Click(object sender, System.EventArgs e)
		{
			if (_ReadOnly || !Enabled)
				return;

			if (!Lanzar_Evento_Seleccion_Antes())
				return;

			// Preloads the dialog with the folder and name of the current file.
			if (!string.IsNullOrWhiteSpace(_cFileName))
			{
				_OpenFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(_cFileName);
				_OpenFileDialog.FileName = System.IO.Path.GetFileName(_cFileName);
			}

			if (_OpenFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// Order matters here. The flag is set first so the _SafeFileName setter below does
				// not overwrite _FileName. _FileName is assigned before _SafeFileName, so
				// Seleccion_Realizada handlers still see the previous bare name.
				_lFromDialog = true;
				_FileName = _OpenFileDialog.FileName;

				// SaveFileDialog has no SafeFileName, so for Save dialogs the name is derived from
				// the full path.
				System.Windows.Forms.OpenFileDialog loDialogoAbrir = _OpenFileDialog as System.Windows.Forms.OpenFileDialog;
				if (loDialogoAbrir != null)
					_SafeFileName = loDialogoAbrir.SafeFileName;
				else
					_SafeFileName = System.IO.Path.GetFileName(_FileName);

				ewtxtFile.Text = _bShowPath ? _cFileName : _cSafeFileName;
				_lFromDialog = false;
			}

			// Cleared whether the dialog was accepted or cancelled. The next opening refills it
			// from _cFileName.
			_OpenFileDialog.FileName = "";
		}

		private void _SetFiltro()
		{
			string lcFiltro;

			switch (_eTipo_Archivos)
			{
				case eTipo_Archivos.imagen:
					lcFiltro = Filtro_para_Imagenes();
					break;
				case eTipo_Archivos.word:
					lcFiltro = "Documento de word (*.doc,*.docx)|*.doc;*.docx";
					break;
				case eTipo_Archivos.pdf:
					lcFiltro = "Documento de pdf (*.pdf)|*.pdf";
					break;
				case eTipo_Archivos.audio:
					lcFiltro = "Documento de audio (*.mp3,*.wav)|*.mp3;*.wav";
					break;
				case eTipo_Archivos.video:
					lcFiltro = "Documento de video (*.mp4,*.mpg,*.avi,*.mov,*.flv,*.wmv,*.3gp)|*.mp4;*.mpg;*.avi;*.mov;*.flv;*.wmv;*.3gp";
					break;
				case eTipo_Archivos.excel:
					lcFiltro = "Documento de excel (*.xls,*.xlsx)|*.xls;*.xlsx";
					break;
				case eTipo_Archivos.html:
					lcFiltro = "Documento html (*.htm,*.html)|*.htm;*.html";
					break;
				case eTipo_Archivos.addon:
					lcFiltro = "Documento add-on (*.addon)|*.addon";
					break;
				case eTipo_Archivos.csb:
					lcFiltro = "Documento csb (*.csb)|*.csb";
					break;
				case eTipo_Archivos.csv:
					lcFiltro = "Documento csv (*.csv)|*.csv";
					break;
				case eTipo_Archivos.guide:
					lcFiltro = "Documento de guías de datos (*.guide)|*.guide";
					break;
				case eTipo_Archivos.ejecutable:
					lcFiltro = "Fichero ejecutable (*.exe)|*.exe";
					break;
				case eTipo_Archivos.xml:
					lcFiltro = "Documento XML (*.xml)|*.xml";
					break;
				case eTipo_Archivos.dll:
					lcFiltro = "Librería de prueba (*.dll)|*.dll";
					break;
				case eTipo_Archivos.csvoexcel:
					lcFiltro = "Documento csv (*.csv)|*.csv|Documento de excel (*.xls,*.xlsx)|*.xls;*.xlsx";
					break;
				default:
					lcFiltro = "";
					break;
			}

			if (_OpenFileDialog != null)
				_OpenFileDialog.Filter = lcFiltro;
		}

		public void _Save()
		{
			// Nothing happens unless both a source path and a destination folder are set. The
			// folder is created when it is missing.
			if (string.IsNullOrWhiteSpace(_cFileName) || string.IsNullOrWhiteSpace(_cPathDestino))
				return;

			if (!System.IO.Directory.Exists(_cPathDestino))
				System.IO.Directory.CreateDirectory(_cPathDestino);

			// Uses the stored bare name, or falls back to the name part of the full path.
			string lcNombre = string.IsNullOrWhiteSpace(_cSafeFileName) ? System.IO.Path.GetFileName(_cFileName) : _cSafeFileName;
			bool llCopiar = true;
			// For a rooted source that already sits at the target, the copy is skipped. The
			// comparison ignores case and surrounding spaces. For example, "C:\dest\a.pdf" into
			// "C:\dest" compares equal, so nothing is copied.
			if (System.IO.Path.IsPathRooted(_cFileName))
				llCopiar = string.Compare(System.IO.Path.Combine(_cPathDestino, lcNombre).Trim(), _cFileName.Trim(), true) != 0;

			// GetFullPath resolves the bare name against the current directory. The copy is also
			// skipped when that resolves to the source path itself.
			if (llCopiar && (string.IsNullOrWhiteSpace(_cSafeFileName) || System.IO.Path.GetFullPath(_cSafeFileName) != System.IO.Path.GetFullPath(_cFileName)))
			{
				try
				{
					// Overwrites any existing target. Failures are logged through
					// DB.Registrar_Error and are not rethrown.
					System.IO.File.Copy(_cFileName, System.IO.Path.Combine(_cPathDestino, lcNombre), true);
				}
				catch (System.Exception loEx)
				{
					brinoria.db.DB.Registrar_Error(loEx);
				}
			}
		}

		public void _Execute()
		{
			// Hands the path straight to Process.Start without checks. ewbtVisualizar_Click checks
			// that the file exists before calling this.
			System.Diagnostics.Process.Start(_cFileName);
		}

		private void txtSelFichero_Resize(object sender, System.EventArgs e)
		{
			_Resize();
		}

		private void _Resize()
		{
			// Border allowance: 4 for Fixed3D, 2 for FixedSingle, 0 for None.
			int lnBorde = 0;

			switch (BorderStyle)
			{
				case System.Windows.Forms.BorderStyle.Fixed3D:
					lnBorde = 4;
					break;
				case System.Windows.Forms.BorderStyle.FixedSingle:
					lnBorde = 2;
					break;
				case System.Windows.Forms.BorderStyle.None:
					lnBorde = 0;
					break;
			}

			this.Height = ewtxtFile.Height + lnBorde + 2;

			ewbtnSelFile.Top = 0;
			ewbtEliminar.Top = 0;
			ewbtVisualizar.Top = 0;

			// Worked case with a 22-high text box, FixedSingle border and a width of 207. The
			// height is 26. Each button is 24 high and 26 wide. The buttons start at 125, 153 and
			// 181, and the text box is 124 wide.
			ewbtnSelFile.Height = this.Height - lnBorde;
			ewbtEliminar.Height = this.Height - lnBorde;
			ewbtVisualizar.Height = this.Height - lnBorde;

			ewbtnSelFile.Width = ewbtnSelFile.Height + 2;
			ewbtEliminar.Width = ewbtnSelFile.Height + 2;
			ewbtVisualizar.Width = ewbtnSelFile.Height + 2;

			// Room is kept for all three buttons even when some are hidden.
			ewbtnSelFile.Left = this.Width - ewbtnSelFile.Width - ewbtEliminar.Width - ewbtVisualizar.Width - 2 * lnBorde;
			ewbtEliminar.Left = ewbtnSelFile.Left + ewbtnSelFile.Width + lnBorde;
			ewbtVisualizar.Left = ewbtEliminar.Left + ewbtEliminar.Width + lnBorde;

			ewtxtFile.Left = 1;
			ewtxtFile.Top = 1;
			ewtxtFile.Width = ewbtnSelFile.Left - 1;

			// When the clear button is hidden, the view button takes its slot.
			if (!ewbtEliminar.Visible)
				DesplazarBtnVisualizar();
		}

		private void ewtxtFile_Enter(object sender, System.EventArgs e)
		{
			// Remembers the text on entry so Validating can restore it.
			ewtxtFile.Tag = ewtxtFile.Text;
		}

		private void ewtxtFile_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!_ShowPath || !_ValidaRuta)
				return;

			// A typed path must exist only for Open dialogs, and only when it differs from the
			// text at entry. Otherwise the message is shown, the old text is restored and focus
			// stays.
			if (ewtxtFile.Text != "" && ewtxtFile.Tag.ToString() != ewtxtFile.Text && TipoDialog == eTiposDialog.Open && !System.IO.File.Exists(ewtxtFile.Text))
			{
				brinoria.functions.FUNCTIONS._MessageBox("El fichero indicado no existe.", "Indicar fichero", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, null);
				ewtxtFile.Text = ewtxtFile.Tag.ToString();
				e.Cancel = true;
				return;
			}

			// An accepted typed path updates both fields directly, so no selection event is
			// raised.
			_cFileName = ewtxtFile.Text;
			_cSafeFileName = string.IsNullOrWhiteSpace(_cFileName) ? "" : System.IO.Path.GetFileName(_cFileName);
		}

		public string Filtro_para_Imagenes()
		{
			return brinoria.functions.FUNCTIONS._ObtenerTiposImagenes();
		}

		private void _Set_ReadOnly()
		{
			ewtxtFile.ReadOnly = _lReadOnly || _lTextoReadOnly;
		}

		private void ewbtEliminar_Click(object sender, System.EventArgs e)
		{
			if (_ReadOnly || !Enabled)
				return;

			if (string.IsNullOrWhiteSpace(_cFileName))
			{
				brinoria.functions.FUNCTIONS._MessageBox("No hay ningún fichero seleccionado.", "Vaciar ruta fichero", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1, (brinoria.formul.FormBase)null);
				return;
			}

			if (string.IsNullOrWhiteSpace(_cPreguntaBorrar) ||
				brinoria.functions.FUNCTIONS._MessageBox(_cPreguntaBorrar, "Vaciar ruta fichero", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2, (brinoria.formul.FormBase)null) == System.Windows.Forms.DialogResult.Yes)
			{
				// Assignment runs right to left. Setting _SafeFileName to "" first clears the text
				// and _FileName, then _FileName is set to "" again, so Seleccion_Realizada fires
				// twice.
				_FileName = _SafeFileName = "";
			}
		}

		private void ewbtVisualizar_Click(object sender, System.EventArgs e)
		{
			if (_ReadOnly || !Enabled)
				return;

			// Viewing needs a non-blank path that exists on disk before _Execute is called.
			if (string.IsNullOrWhiteSpace(_cFileName))
			{
				brinoria.functions.FUNCTIONS._MessageBox("No hay ningún fichero seleccionado.", "Visualizar fichero", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1, (brinoria.formul.FormBase)null);
				return;
			}

			if (!System.IO.File.Exists(_cFileName))
			{
				brinoria.functions.FUNCTIONS._MessageBox("El fichero seleccionado no existe.", "Visualizar fichero", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1, (brinoria.formul.FormBase)null);
				return;
			}

			_Execute();
		}

		private void DesplazarBtnVisualizar()
		{
			ewbtVisualizar.Left = ewbtEliminar.Left;
		}

		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// this.Font is set near the end, after all child controls exist. It goes through the
		/// overridden Font setter, which assigns fonts and runs _Resize.
		/// </summary>
		private void InitializeComponent()
		{
			this.ewbtnSelFile = new brinoria.objetos.ewbutton();
			this.ewtxtFile = new brinoria.objetos.ewtextbox();
			this.ewbtEliminar = new brinoria.objetos.ewbutton();
			this.ewbtVisualizar = new brinoria.objetos.ewbutton();
			this.SuspendLayout();
			// 
			// ewbtnSelFile
			// 
			this.ewbtnSelFile._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.ewbtnSelFile._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewbtnSelFile._Tooltip = "Seleccionar fichero";
			this.ewbtnSelFile.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewbtnSelFile.Location = new System.Drawing.Point(114, -1);
			this.ewbtnSelFile.Name = "ewbtnSelFile";
			this.ewbtnSelFile.Size = new System.Drawing.Size(28, 24);
			this.ewbtnSelFile.TabIndex = 1;
			this.ewbtnSelFile.Text = "...";
			this.ewbtnSelFile.UseVisualStyleBackColor = true;
			this.ewbtnSelFile.Click += new System.EventHandler(this.ewbtnSelFile_Click);
			// 
			// ewtxtFile
			// 
			this.ewtxtFile._CanChangeStyle = false;
			this.ewtxtFile._ErrorValidation = false;
			this.ewtxtFile._NoMostrarTecladoTactil = false;
			this.ewtxtFile._PasswordChar = '\0';
			this.ewtxtFile._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
			this.ewtxtFile._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewtxtFile._SoloNumeros = false;
			this.ewtxtFile._Tactil_Teclat_Numeric = false;
			this.ewtxtFile._Tooltip = "";
			this.ewtxtFile.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewtxtFile.Location = new System.Drawing.Point(0, 0);
			this.ewtxtFile.Name = "ewtxtFile";
			this.ewtxtFile.ReadOnly = true;
			this.ewtxtFile.Size = new System.Drawing.Size(112, 22);
			this.ewtxtFile.TabIndex = 0;
			this.ewtxtFile.Enter += new System.EventHandler(this.ewtxtFile_Enter);
			this.ewtxtFile.Validating += new System.ComponentModel.CancelEventHandler(this.ewtxtFile_Validating);
			// 
			// ewbtEliminar
			// 
			this.ewbtEliminar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.ewbtEliminar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewbtEliminar._Tooltip = "Vaciar ruta";
			this.ewbtEliminar.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewbtEliminar.Location = new System.Drawing.Point(142, -1);
			this.ewbtEliminar.Name = "ewbtEliminar";
			this.ewbtEliminar.Size = new System.Drawing.Size(28, 24);
			this.ewbtEliminar.TabIndex = 2;
			this.ewbtEliminar.Text = "X";
			this.ewbtEliminar.UseVisualStyleBackColor = true;
			this.ewbtEliminar.Click += new System.EventHandler(this.ewbtEliminar_Click);
			// 
			// ewbtVisualizar
			// 
			this.ewbtVisualizar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.ewbtVisualizar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewbtVisualizar._Tooltip = "";
			this.ewbtVisualizar.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewbtVisualizar.Location = new System.Drawing.Point(170, -1);
			this.ewbtVisualizar.Name = "ewbtVisualizar";
			this.ewbtVisualizar.Size = new System.Drawing.Size(28, 24);
			this.ewbtVisualizar.TabIndex = 3;
			this.ewbtVisualizar.Text = "O";
			this.ewbtVisualizar.UseVisualStyleBackColor = true;
			this.ewbtVisualizar.Click += new System.EventHandler(this.ewbtVisualizar_Click);
			// 
			// txtSelFichero
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.ewbtVisualizar);
			this.Controls.Add(this.ewtxtFile);
			this.Controls.Add(this.ewbtnSelFile);
			this.Controls.Add(this.ewbtEliminar);
			this.Font = new System.Drawing.Font("Arial", 9.5F);
			this.Name = "txtSelFichero";
			this.Size = new System.Drawing.Size(207, 30);
			this.Resize += new System.EventHandler(this.txtSelFichero_Resize);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Created and wired in InitializeComponent. Their sizes and positions are recomputed by
		/// _Resize.
		/// </summary>
		private brinoria.objetos.ewtextbox ewtxtFile;
		private brinoria.objetos.ewbutton ewbtnSelFile;
		private brinoria.objetos.ewbutton ewbtEliminar;
		private brinoria.objetos.ewbutton ewbtVisualizar;
	}

}

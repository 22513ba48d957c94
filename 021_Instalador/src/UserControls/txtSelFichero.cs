using Instalador.Clases;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using static Instalador.UserControls.txtSelFichero;

namespace Instalador.UserControls
{
    /// <summary>
    /// Description : User control about select directory or select file
    /// Naming convention for this project (By hungarian notation)
    /// User Control           : ewuc
    /// Button                 : ewbt
    /// Lable                  : ewlb
    /// TextBox                : ewtx
    /// Check box              : ewck
    /// Group                  : ewgp
    /// Print lite             : ewpl
    /// PixBox                   : ewpb
    /// MenuStrip              : ewmst
    /// Variable of user control : _ewuc
    /// </summary>
    public partial class txtSelFichero : UserControl
    {
        public enum eTipo_Archivos
        {
            todos, imagen, word, excel, pdf, audio, video, html, addon, csb, csv, guide, ejecutable, xml, dll, json, csvoexcel
        }
        public enum eTiposDialog
        {
            Open, Save,
        }

        /// <summary>
        /// Returning false cancels the selection before the dialog opens.
        /// </summary>
        public delegate bool Delegar_Seleccion_Antes(object sender);
        /// <summary>
        /// Receives the full path now held by the control, which may be empty.
        /// </summary>
        public delegate void Delegar_Seleccion_Realizada(object sender, string tcRuta);
        public event Delegar_Seleccion_Realizada _Evento_Seleccion_Realizada;
        public event Delegar_Seleccion_Antes _Evento_Seleccion_Antes;

        private bool _lReadOnly = false;
        private bool _lTextoReadOnly = false;
        private bool _lEsconderBotonBorrar = false;

        /// <summary>
        /// Esconde el boton de visualizar el fichero
        /// </summary>
        private bool _lEsconderBotonVisualizar = true;
        /// <summary>
        /// Obtiene o establece si se esconde el botón de visualizar fichero
        /// </summary>
        [Description("Obtiene o establece si se esconde el botón de visualizar fichero")]
        [DefaultValue(true)]
        [LocalizableAttribute(true)]
        [BindableAttribute(false)]
        [BrowsableAttribute(true)]
        [Category("Varios")]
        public bool _EsconderBotonVisualizar
        {
            get { return _lEsconderBotonVisualizar; }
            set
            {
                _lEsconderBotonVisualizar = value;
                // Only visibility changes here. Button positions are recomputed on the next
                // _Resize.
                ewbtVisualizar.Visible = !_lEsconderBotonVisualizar;
            }
        }

        /// <summary>
        /// Para no validar la ruta añadida manualmente
        /// </summary>
        private bool _lValidaRuta = true;
        /// <summary>
        /// Obtiene o establece si se tiene que validar la ruta
        /// </summary>
        [Description("Obtiene o establece si se tiene que validar la ruta")]
        [DefaultValue(true)]
        [LocalizableAttribute(false)]
        [BindableAttribute(false)]
        [BrowsableAttribute(true)]
        [Category("Varios")]
        public bool _ValidaRuta
        {
            get { return _lValidaRuta; }
            set { _lValidaRuta = value; }
        }

        /// <summary>
        /// Obtiene o establece el estado de Solo Lectura.
        /// </summary>
        [Description("Obtiene o establece el estado de Solo Lectura.")]
        [DefaultValue(false)]
        [LocalizableAttribute(false)]
        [BindableAttribute(false)]
        [Category("Varios")]
        [Browsable(true)]
        public bool _ReadOnly
        {
            get { return _lReadOnly; }
            set
            {
                _lReadOnly = value;
                _Set_ReadOnly();
            }
        }

        /// <summary>
        /// Establece la propiedad contraria a ReadOnly
        /// </summary>
        public new bool Enabled
        {
            // This hides Control.Enabled and maps onto the read-only flag. Code holding the
            // control as Control still reaches the base property.
            get { return !_lReadOnly; }
            set
            {
                _lReadOnly = !value;
                _Set_ReadOnly();
            }
        }

        /// <summary>
        /// Obtiene o establece el estado del Texto.
        /// </summary>
        [Description("Obtiene o establece si el cuadro de texto es ReadOnly.")]
        [DefaultValue(false)]
        [LocalizableAttribute(false)]
        [BindableAttribute(false)]
        [DisplayName("TextoReadOnly")]
        [Category("Varios")]
        [Browsable(true)]
        public bool _TextoReadOnly
        {
            get { return _lTextoReadOnly; }
            set
            {
                _lTextoReadOnly = value;
                _Set_ReadOnly();
            }
        }

        //Esconde el botón de borrar del control
        [Description("Obtiene o establece si se esconde el botón de borrar fichero")]
        [DefaultValue("")]
        [LocalizableAttribute(true)]
        [BindableAttribute(false)]
        [BrowsableAttribute(true)]
        [Category("Varios")]
        public bool _EsconderBotonBorrar
        {
            get { return _lEsconderBotonBorrar; }
            set
            {
                _lEsconderBotonBorrar = value;
                // Only visibility changes here. The view button moves into this slot on the next
                // _Resize.
                ewbtEliminar.Visible = !_lEsconderBotonBorrar;
            }
        }

        private string _cPreguntaBorrar = "";
        /// <summary>
        /// Obtiene o establece la pregunta para borrar el fichero.
        /// </summary>
        [Description("Obtiene o establece la pregunta para borrar el fichero")]
        [DefaultValue("")]
        [LocalizableAttribute(true)]
        [BindableAttribute(false)]
        [BrowsableAttribute(true)]
        [Category("Varios")]
        public string _PreguntaBorrar
        {
            get { return _cPreguntaBorrar; }
            set { _cPreguntaBorrar = value; }
        }

        //Guarda la fuente
        private Font loFont;

        /// <summary>
        /// Get set method of font
        /// </summary>
        public override Font Font
        {
            get { return base.Font; }
            set
            {
                // Only the text box follows a new font. The select button keeps the font captured
                // before InitializeComponent. _Resize then adapts the height to the text box.
                base.Font = value;
                ewtxtFile.Font = value;
                ewbtnSelFile.Font = loFont;
                _Resize();
            }
        }

        /// <summary>
        /// Getter and setter for ShowPath property
        /// </summary>
        private bool _bShowPath = false;

        //Almacena la ruta destino donde se guardará el fichero
        private string _cPathDestino = "";
        [Description("Ruta donde Save() copiará el fichero.")]
        [DefaultValue("")]
        [LocalizableAttribute(false)]
        [BindableAttribute(false)]
        [DisplayName("PathDestino")]
        [BrowsableAttribute(true)]
        [Category("Varios")]
        public string _PathDestino
        {
            get { return _cPathDestino; }
            set { _cPathDestino = value; }
        }

        [Description("Muestra u oculta la ruta completa del fichero en el cuadro de texto.")]
        [DefaultValue(false)]
        [LocalizableAttribute(false)]
        [BindableAttribute(false)]
        [DisplayName("ShowPath")]
        [BrowsableAttribute(true)]
        [Category("Varios")]
        public bool _ShowPath
        {
            get { return _bShowPath; }
            set
            {
                _bShowPath = value;
                //Muestra la ruta o sólo el nombre del fichero del control
                if (value)
                {
                    // The full path view honours _TextoReadOnly. The name-only view below is
                    // always read-only, because Validating only stores typed text when _ShowPath
                    // is true.
                    ewtxtFile.Text = _cFileName;
                    ewtxtFile.ReadOnly = _lReadOnly || _lTextoReadOnly;
                }
                else
                {
                    ewtxtFile.Text = _cSafeFileName;
                    ewtxtFile.ReadOnly = true;
                }
            }
        }

        //Almacenan la ruta y el nombre del fichero
        private string _cFileName = "";
        [Description("Almacena la ruta completa del archivo seleccionado")]
        [DefaultValue("")]
        [LocalizableAttribute(false)]
        [DisplayName("FileName")]
        [BrowsableAttribute(true)]
        [Category("Varios")]
        public string _FileName
        {
            get { return _cFileName; }
            set
            {
                _cFileName = value;
                // The event is raised on every assignment, including the same value or an empty
                // one.
                Lanzar_Evento_Seleccion_Realizada();
            }
        }

        private string _cSafeFileName = "";
        [Description("Almacena el nombre del archivo seleccionado")]
        [DefaultValue("")]
        [LocalizableAttribute(false)]
        [DisplayName("SafeFileName")]
        [BrowsableAttribute(true)]
        [Category("Varios")]
        public string _SafeFileName
        {
            get { return _cSafeFileName; }
            set
            {
                _cSafeFileName = value;
                if (!_lFromDialog)
                {
                    if (!String.IsNullOrWhiteSpace(value))
                    {
                        ewtxtFile.Text = _cSafeFileName;
                        // Outside the dialog, the full path is rebuilt from the destination
                        // folder. With _PathDestino "C:\Datos" and "a.csv" the result is
                        // "C:\Datos\a.csv". A null folder counts as empty, leaving just the name.
                        // Going through _FileName raises the selection event.
                        _FileName = Path.Combine(_cPathDestino ?? "", _cSafeFileName);
                    }
                    else
                    {
                        ewtxtFile.Text = "";
                        _FileName = "";
                    }
                }
            }
        }

        private bool _lFromDialog = false;
        [DefaultValue("")]
        [LocalizableAttribute(false)]
        [DisplayName("_FromDialog")]
        [BrowsableAttribute(false)]
        [Category("Varios")]
        public bool _FromDialog
        {
            get { return _lFromDialog; }
            set { _lFromDialog = value; }
        }

        //Simula el texto del control
        [DefaultValue("")]
        [LocalizableAttribute(false)]
        [DisplayName("Text")]
        [BrowsableAttribute(false)]
        public string _Text
        {
            get
            {
                return ewtxtFile.Text;
            }
            set
            {
                if (ewtxtFile.Text != value)
                {
                    ewtxtFile.Text = value;
                    // This sets the path field directly. It raises no selection event and leaves
                    // _cSafeFileName unchanged.
                    _cFileName = value;
                }
            }
        }

        private eTipo_Archivos _eTipo_Archivos;
        public eTipo_Archivos _Tipo_Archivos
        {
            get { return _eTipo_Archivos; }
            set
            {
                _eTipo_Archivos = value;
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
                // Nulling the dialog is required because IniciarFileDialog keeps an existing
                // instance. Without it a change between Open and Save would not take effect. The
                // current filter is reapplied to the new dialog.
                _OpenFileDialog = null;
                IniciarFileDialog();
            }
        }

        //Dialogos para seleccionar una ruta
        public FileDialog _OpenFileDialog;

        /// <summary>
        /// Inicia el constructor con valores por defecto
        /// </summary>
        public txtSelFichero()
        {
            //Guarda la fuente antes de la carga del control.
            loFont = Font;
            // InitializeComponent assigns Font, which runs the override above. The button fonts
            // are reset afterwards to the font captured before it.
            InitializeComponent();
            ewbtnSelFile.Font = loFont;
            ewbtEliminar.Font = loFont;
            ewbtEliminar.Text = "";
            ewbtVisualizar.Font = loFont;
            ewbtVisualizar.Text = "";
            // Hidden to match the default of _lEsconderBotonVisualizar.
            ewbtVisualizar.Visible = false;
            // A click on the control's own surface, outside the child controls, also opens the
            // dialog.
            base.Click += new EventHandler(_Click);
            // _TipoDialog still holds its default, Open, so an OpenFileDialog is created.
            IniciarFileDialog();
        }

        /// <summary>
        /// Evento que Abre el cuandro de dialogo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void _Click(object sender, EventArgs e)
        {
            if (_ReadOnly)
                return;
            ewbtnSelFile_Click(sender, e);
        }

        /// <summary>
        /// Evento del botón de seleccionar fichero
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewbtnSelFile_Click(object sender, EventArgs e)
        {
            if (_ReadOnly || !Enabled)
                return;

            // A subscriber to _Evento_Seleccion_Antes can veto opening the dialog by returning
            // false.
            if (Lanzar_Evento_Seleccion_Antes())
            {
                //Muestra la ultima carpeta y archivo abierto
                if (!String.IsNullOrWhiteSpace(_cFileName))
                {
                    // The dialog reopens on the previous file's folder with that file preselected.
                    _OpenFileDialog.InitialDirectory = Path.GetDirectoryName(_cFileName);
                    _OpenFileDialog.FileName = Path.GetFileName(_cFileName);
                }

                //Si se ha seleccionado un fichero
                if (_OpenFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // The flag stops the _SafeFileName setter below from rebuilding _FileName from
                    // _PathDestino and raising the selection event a second time. It must be
                    // cleared at 413 so later direct assignments behave normally.
                    _lFromDialog = true;
                    // Assigning the property rather than the field raises
                    // _Evento_Seleccion_Realizada with the path the dialog returned.
                    _FileName = _OpenFileDialog.FileName;
                    //Muestra el fichero, con ruta o solo el nombre
                    if (_OpenFileDialog is OpenFileDialog)
                        _SafeFileName = ((OpenFileDialog)_OpenFileDialog).SafeFileName;
                    else
                        _SafeFileName = Path.GetFileName(_FileName);

                    //Muestra la ruta o sólo el nombre del fichero del control
                    if (_bShowPath)
                    {
                        ewtxtFile.Text = _cFileName;
                    }
                    else
                    {
                        ewtxtFile.Text = _cSafeFileName;
                    }
                    _lFromDialog = false;
                }

                //Vacía el nombre del fichero abierto, para evitar que se abra con ese valor si se selecciona otra ruta
                _OpenFileDialog.FileName = "";
            }
        }

        /// <summary>
        /// Establece los filtros para el dialogo
        /// </summary>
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
                    lcFiltro = "Documento de audio (*.mp3,*.wav)|*.mp3;*wav";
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
                    // Two filter entries. The dialog starts on the first, csv, unless FilterIndex
                    // is changed.
                    lcFiltro = "Documento csv (*.csv)|*.csv|Documento de excel (*.xls,*.xlsx)|*.xls;*.xlsx";
                    break;
                default:
                    lcFiltro = "";
                    break;
            }

            // The filter is kept in _eTipo_Archivos and applied again when a dialog is created, so
            // a null dialog here loses nothing.
            if (_OpenFileDialog != null)
                _OpenFileDialog.Filter = lcFiltro;
        }

        //Copia el fichero en la ruta indicada en _PathDestino solo si la ruta seleccionada es diferente
        //de la ruta destino
        public void _Save()
        {
            // Nothing is done unless both a source path and a destination folder are set.
            if (!String.IsNullOrWhiteSpace(_cFileName) && !String.IsNullOrWhiteSpace(_cPathDestino))
            {
                // The folder is created, intermediate folders included, outside the try below, so
                // a failure here reaches the caller instead of being logged.
                if (!Directory.Exists(_cPathDestino))
                {
                    Directory.CreateDirectory(_cPathDestino);
                }

                bool llCopiar = true;
                //Comprobar si el archivo es una ruta absoluta para validar que los ficheros en el origen no siguen siendo los mismos
                //o sean diferentes.
                if (Path.IsPathRooted(_cFileName))
                {
                    // A source given as an absolute path is copied only if it is not already the
                    // destination file. The comparison ignores case and surrounding spaces. With
                    // _cPathDestino "C:\Dest" and _cSafeFileName "a.csv", a _cFileName of
                    // "c:\dest\A.CSV" compares equal and nothing is copied.
                    llCopiar = String.Compare(Path.Combine(_cPathDestino, _cSafeFileName).Trim(), _cFileName.Trim(), true) != 0;
                }

                if (llCopiar)
                {
                    // Path.GetFullPath resolves a bare name against the current working directory,
                    // so the copy is also skipped when the source is the file of that name in the
                    // current directory. With an empty _cSafeFileName the condition is true and
                    // the copy is attempted.
                    if (!String.IsNullOrWhiteSpace(_cSafeFileName) ? Path.GetFullPath(_cSafeFileName) != Path.GetFullPath(_cFileName) : true)
                    {
                        try
                        {
                            // The destination is overwritten if it exists. Copy errors are logged
                            // and swallowed, so _Save gives the caller no sign of failure.
                            File.Copy(this._cFileName, Path.Combine(_cPathDestino, _cSafeFileName), true);
                        }
                        catch (Exception err)
                        {
                            DB.Registrar_Error(err);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Abre el fichero seleccionado con el programa asociado para ello.
        /// </summary>
        public void _Execute()
        {
            // The path is handed to the shell, which opens it with the program associated with its
            // extension.
            Process.Start(_cFileName);
        }

        //Redimiensiona el tamaño de todos los controles
        private void txtSelFichero_Resize(object sender, EventArgs e)
        {
            _Resize();
        }

        //Función para redimensionar los controles
        private void _Resize()
        {
            int lnSubstract = 0;
            switch (BorderStyle)
            {
                case BorderStyle.Fixed3D:
                    lnSubstract = 4;
                    break;
                case BorderStyle.FixedSingle:
                    lnSubstract = 2;
                    break;
                case BorderStyle.None:
                    lnSubstract = 0;
                    break;
            }

            //Establece la altura elegida y a partir de ahi calcula el resto
            base.Height = ewtxtFile.Height + lnSubstract + 2;
            ewbtnSelFile.Top = 0;
            ewbtEliminar.Top = 0;
            ewbtVisualizar.Top = 0;
            ewbtnSelFile.Height = base.Height - lnSubstract;
            ewbtEliminar.Height = base.Height - lnSubstract;
            ewbtVisualizar.Height = base.Height - lnSubstract;
            // All three widths come from the select button's height, so the buttons stay nearly
            // square as the font changes.
            ewbtnSelFile.Width = ewbtnSelFile.Height + 2;
            ewbtEliminar.Width = ewbtnSelFile.Height + 2;
            ewbtVisualizar.Width = ewbtnSelFile.Height + 2;
            ewbtnSelFile.Left = base.Width - ewbtnSelFile.Width - ewbtEliminar.Width - ewbtVisualizar.Width - 2 * lnSubstract;
            ewbtEliminar.Left = ewbtnSelFile.Left + ewbtnSelFile.Width + lnSubstract;
            ewbtVisualizar.Left = ewbtEliminar.Left + ewbtEliminar.Width + lnSubstract;
            ewtxtFile.Left = 1;
            ewtxtFile.Top = 1;
            ewtxtFile.Width = ewbtnSelFile.Left - 1;
            // When the delete button is hidden, the view button takes its slot next to the select
            // button.
            if (!ewbtEliminar.Visible)
            {
                DesplazarBtnVisualizar();
            }
        }

        /// <summary>
        /// Enter del cuadro de texto
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewtxtFile_Enter(object sender, EventArgs e)
        {
            // Snapshot of the text on entry, compared in Validating to detect edits.
            this.ewtxtFile.Tag = this.ewtxtFile.Text;
        }

        /// <summary>
        /// Validacion del cuadro de texto
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewtxtFile_Validating(object sender, CancelEventArgs e)
        {
            // Typed paths are only taken into the fields when the full path is shown and
            // validation is on. In name-only mode the text box is read-only anyway.
            if (_ShowPath && _ValidaRuta)
            {
                if (ewtxtFile.Text != "" )
                {
                    // Only text changed since focus entered is checked, against the snapshot in
                    // Tag. Save dialogs accept paths that do not exist yet.
                    if (this.ewtxtFile.Tag.ToString() != ewtxtFile.Text && TipoDialog == eTiposDialog.Open)
                    {
                        if (!File.Exists(ewtxtFile.Text))
                        {
                            Functions._MessageBox("El fichero indicado no existe.", "Indicar fichero", MessageBoxButtons.OK,
                                                         MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            // The previous text is restored and the cancel keeps focus in the text
                            // box.
                            ewtxtFile.Text = ewtxtFile.Tag.ToString();
                            e.Cancel = true;
                            return;
                        }
                    }
                }

                // A typed path updates the fields directly and raises no selection event.
                this._cFileName = ewtxtFile.Text;

                if (!String.IsNullOrWhiteSpace(_cFileName))
                {
                    _cSafeFileName = Path.GetFileName(this._cFileName);
                }
                else
                {
                    _cSafeFileName = "";
                }
            }
        }

        /// <summary>
        /// Devuelve el filtro de imagenes
        /// </summary>
        /// <returns></returns>
        public string Filtro_para_Imagenes()
        {
            return String.Empty;
        }

        /// <summary>
        /// Función para deshabilitar todos los controles si esta activa la propiedad ReadOnly
        /// en caso contrario, habilita los controles que estaban deshabilitados.
        /// </summary>
        private void _Set_ReadOnly()
        {
            // Either flag makes the text box read-only.
            ewtxtFile.ReadOnly = _lReadOnly || this._lTextoReadOnly;
        }

        /// <summary>
        /// Evento click del botón borrar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewbtEliminar_Click(object sender, EventArgs e)
        {
            if (_ReadOnly || !Enabled)
                return;

            if (String.IsNullOrWhiteSpace(_cFileName))
            {
                Functions._MessageBox("No hay ningún fichero seleccionado.", "Vaciar ruta fichero", MessageBoxButtons.OK,
                                             MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }

            // Confirmation is asked only when a question is configured, with No as the default
            // button.
            if (!String.IsNullOrWhiteSpace(_cPreguntaBorrar))
            {
                if (Functions._MessageBox(_cPreguntaBorrar, "Vaciar ruta fichero", MessageBoxButtons.YesNo,
                                             MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // The right-hand assignment runs first. The _SafeFileName setter clears the
                    // text and sets _FileName to "", then _FileName is set to "" again, so
                    // handlers receive the empty path twice.
                    _FileName = _SafeFileName = "";
                }
            }
            else
            {
                _FileName = _SafeFileName = "";
            }
        }

        /// <summary>
        /// Evento click del botón visualizar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewbtVisualizar_Click(object sender, EventArgs e)
        {
            if (_ReadOnly || !Enabled)
                return;

            if (String.IsNullOrWhiteSpace(_cFileName))
            {
                Functions._MessageBox("No hay ningún fichero seleccionado.", "Visualizar fichero", MessageBoxButtons.OK,
                                             MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }

            // Checked here so a missing file is reported instead of failing in _Execute.
            if (!File.Exists(_cFileName))
            {
                Functions._MessageBox("El fichero seleccionado no existe.", "Visualizar fichero", MessageBoxButtons.OK,
                                             MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }

            _Execute();
        }

        /// <summary>
        /// Desplaza a la izquierda el boton ver del control para ocupar el espacio del boton borrar
        /// </summary>
        private void DesplazarBtnVisualizar()
        {
            ewbtVisualizar.Left = ewbtEliminar.Left;
        }

        /// <summary>
        /// Llama al delegate con el evento Seleccion Realizada
        /// </summary>
        private void Lanzar_Evento_Seleccion_Realizada()
        {
            if (_Evento_Seleccion_Realizada != null)
            {
                _Evento_Seleccion_Realizada(this, this._cFileName);
            }
        }

        /// <summary>
        /// Llama al delegate que indica si se ha indicado un nuevo destino
        /// </summary>
        /// <returns></returns>
        private bool Lanzar_Evento_Seleccion_Antes()
        {
            bool llSeleccionar = true;
            if (this._Evento_Seleccion_Antes != null)
            {
                // With several subscribers, only the value returned by the last one decides. With
                // none, selection goes ahead.
                llSeleccionar = _Evento_Seleccion_Antes(this);
            }

            return llSeleccionar;
        }

        /// <summary>
        /// Inicia las propiedades de Texto y Filtro del Cuadro de diálogo que permite seleccionar un fichero
        /// </summary>
        private void IniciarFileDialog()
        {
            if (_OpenFileDialog == null)
            {
                if (this._TipoDialog == eTiposDialog.Open)
                {
                    _OpenFileDialog = new OpenFileDialog();
                }
                else
                {
                    _OpenFileDialog = new SaveFileDialog();
                }
                _SetFiltro();
            }
        }
    }
}

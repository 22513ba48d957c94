/*
 * Shows a labelled drop-down of company groups on the desktop and switches the application to the
 * group the user picks. The constructor reads the current group from the common database name and
 * limits the drop-down to groups sharing its principal group. A code change on the drop-down
 * starts a 100 ms timer. When it fires, Cambiar_Grupo checks the state and ConectarGrupo writes
 * the new group, and possibly a company, to the startup ini file. It then reloads globals and
 * addons, and either reloads the desktop or writes the previous group back. Appearance properties
 * are saved and restored as a string dictionary through _Saving and _Loading.
 */
using brinoria.objetos.Widgets;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.global;
using brinoria.functions;
using System.Drawing;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using brinoria.db;
using sage._50;
using System.Data;
using brinoria.ewbase.DataAccess;
using CallaBex.S50.Addons;
using System.Linq;

namespace brinoria.objetos
{
    /// <summary>
    /// Desktop widget exposed to the property grid; the interfaces group its contour, back colour
    /// and resize settings with the other desktop elements.
    /// </summary>
    [TypeConverter(typeof(PropertyTypeConverterDesktop))]
    public class GruposEmpresa : UserControl, IElemento, IElementoContorno, IElementoBackColor, IElementoResizable
    {
        private int initialWidth;
        private int initialHeight;
        private float initialFontSize;
        private System.ComponentModel.IContainer components;
        private brinoria.txtbox.UserControls.ewtxtcodlabel cmbGrupos;
        private ewlabel lblGrupos;
        private ewtablelayoutpanel ewtablelayoutpanel1;
        private ewpanel ewpanel1;

        [Category("General")]
        [DisplayName("X")]
        [Description("Indica la posición horizontal del widget")]
        public int _X { get; set; }

        [Category("General")]
        [DisplayName("Y")]
        [Description("Indica la posición vertical del widget")]
        public int _Y { get; set; }

        bool _bAplicarEstilos;
        [Category("General")]
        [DisplayName("Aplicar estilos")]
        [Description("Indica si debe aplicar estilos al widget")]
        [Browsable(false)]
        public bool _AplicarEstilos
        {
            get
            {
                return _bAplicarEstilos;
            }
            set
            {
                _bAplicarEstilos = value;
            }
        }

        private int _nAlto;
        [Category("General")]
        [DisplayName("Alto")]
        [Description("Alto del objeto expresado en píxeles.")]
        public int _Alto
        {
            get
            {
                return _nAlto;
            }
            set
            {
                // Heights under 29 pixels are raised to 29, so setting 20 stores 29.
                if (value < 29)
                {
                    value = 29;
                }
                _nAlto = value;
            }
        }

        [Category("General")]
        [DisplayName("Ancho")]
        [Description("Ancho del objeto expresado en píxeles.")]
        public int _Ancho { get; set; }

        bool _lEditando;
        [Browsable(false)]
        public bool _Editando {
            get
            {
                return _lEditando;
            }
            set
            {
                _lEditando = value;
                // The inner drop-down is disabled while the desktop is being edited, and refilled
                // when editing ends so it shows the current group again.
                _ewComboBox.Enabled = !value;
                if (!value)
                    Actualizar_Combo();
            }
        }

        private bool _lRefrescar;
        [Category("General")]
        [DisplayName("Refresco automático")]
        [Description("Indica si debe de refrescar el widgeto automáticamente segun el intérvalo especificado")]
        [Browsable(false)]
        [DefaultValue(true)]
        public bool _Refrescar
        {
            get
            {
                return _lRefrescar;
            }
            set
            {
                _lRefrescar = value;
            }
        }

        [Category("General")]
        [DisplayName("Intérvalo")]
        [Description("Indica el tiempo de ciclo en milisegundos de refresco del widget")]
        [Browsable(false)]
        public int _Intervalo { get; set; }

        [Browsable(false)]
        public ControladorDesktop _ControladorDesktop { get; set; }

        bool _lEscalable = true;
        [Category("General")]
        [DisplayName("Escalable")]
        [Description("Indica si el widget es escalable")]
        [Browsable(false)]
        [DefaultValue(true)]
        public bool _Escalable
        {
            get
            {
                return _lEscalable;
            }
            set
            {
                _lEscalable = value;
            }
        }

        bool _lContorno;
        [Category("General")]
        [DisplayName("Contorno")]
        [Description("Indica si se debe de presentar el contorno del widget")]
        [DefaultValue(false)]
        [RefreshProperties(RefreshProperties.All)]
        public bool _Contorno
        {
            get
            {
                // The getter and setter both flip the read-only state of _ColorContorno while
                // editing, so the colour is editable only when a contour is on;
                // RefreshProperties.All makes the grid re-read that state.
                if(_Editando)
                {
                    this.__ChangeReadOnlyProperty("_ColorContorno", !_lContorno);
                }
                return _lContorno;
            }
            set
            {
                if(_Editando)
                {
                    this.__ChangeReadOnlyProperty("_ColorContorno", !value);
                }
                _lContorno = value;
            }
        }

        [Category("General")]
        [DisplayName("Color del contorno")]
        [Description("Indica el color de la línea del contorno del widget")]
        [ReadOnly(true)]
        public Color _ColorContorno { get; set; }

        [Category("Widget")]
        [DisplayName("ID")]
        [Description("Indica el identificador interno del widget")]
        [ReadOnly(true)]
        public string _NombreID { get; set; }

        [Category("Personalizado")]
        [DisplayName("Color de fondo")]
        [Browsable(true)]
        [Description("Indica el color de fondo para el texto")]
        [RefreshProperties(RefreshProperties.All)]
        public Color _BackColor
        {
            get
            {
                return this.BackColor;
            }
            set
            {
                this.BackColor = value;
            }
        }

        bool _lResizable = true;
        [Category("Widget")]
        [DisplayName("Resizable")]
        [Description("Indica si el widget se puede redimensionar en tiempo de edición del escritorio")]
        [Browsable(false)]
        [DefaultValue(true)]
        public bool _Resizable { get { return _lResizable; } set => _lResizable = value; }

        bool _lAutoSize;
        [Category("Widget")]
        [DisplayName("Adaptación del texto")]
        [Description("El tamaño del texto crece o mengua en relación al tamaño de su contenedor")]
        [Browsable(false)]
        [DefaultValue(false)]
        public bool _AutoSize
        {
            get { return _lAutoSize; }
            set
            {
                _lAutoSize = value;
                // Enabling stores the baseline size and font used for scaling. The parent's size
                // replaces the control's own when a parent exists.
                if (value)
                {
                    this.initialWidth = this.Width;
                    this.initialHeight = this.Height;
                    if (this.Parent != null)
                    {
                        this.initialWidth = this.Parent.Width;
                        this.initialHeight = this.Parent.Height;
                    }
                    this.initialFontSize = this.Font.Size;
                }
            }
        }

        private Color _oColorLetra = Color.Black;
        [Category("Personalizado")]
        [DisplayName("Color de fuente")]
        [Description("Indica el color de la fuente de letra para el texto")]
        [Browsable(true)]
        public Color _ColorLetra
        {
            get
            {
                return _oColorLetra;
            }
            set
            {
                _oColorLetra = value;
                lblGrupos.ForeColor = _oColorLetra;
            }
        }

        private Font _oFuente = new Font("Segoe UI", 9.5F);
        [Category("Personalizado")]
        [DisplayName("Fuente")]
        [Description("Indica el tipo de fuente de letra para el texto")]
        [Browsable(true)]
        [DefaultValue(typeof(Font), "Segoe UI,9.5F,FontStyle.Normal")]
        public Font _Fuente
        {
            get
            {
                return _oFuente;
            }
            set
            {
                _oFuente = value;
                lblGrupos.Font = _oFuente;
            }
        }

        private Color _oColorCombo = Color.Transparent;
        [Category("Personalizado")]
        [DisplayName("Color desplegable")]
        [Description("Indica el color del desplegable")]
        [Browsable(true)]
        public Color _ColorCombo
        {
            get
            {
                return _oColorCombo;
            }
            set
            {
                _oColorCombo = value;
                // Hover and pressed shades shift only the red channel by 20 when it stays within
                // 0–255, otherwise they keep the base colour. For R=100 the hover shade gets R=120
                // and the pressed shade R=80. The three-argument FromArgb makes the derived shades
                // fully opaque.
                Color cColorFondoMouseMove = _oColorCombo, cColorFondoMouseDown = _oColorCombo;
                if (_oColorCombo.R <= 235)
                    cColorFondoMouseMove = Color.FromArgb(_oColorCombo.R + 20, _oColorCombo.G, _oColorCombo.B);
                if (_oColorCombo.R >= 20)
                    cColorFondoMouseDown = Color.FromArgb(_oColorCombo.R - 20, _oColorCombo.G, _oColorCombo.B);
                _ewComboBox._PropiedadesDeEstilos._AplicarEstilos = true;
                _ewComboBox._PropiedadesDeEstilos._ColorFondoClaro = this._oColorCombo;
                _ewComboBox._PropiedadesDeEstilos._ColorFondoOscuro = this._oColorCombo;
                _ewComboBox._PropiedadesDeEstilos._ColorBorde = this._oColorCombo;
                _ewComboBox._PropiedadesDeEstilos._ColorResalte = this._oColorCombo;
                _ewComboBox._PropiedadesDeEstilos._ColorFondoClaroMouseMove = cColorFondoMouseMove;
                _ewComboBox._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = cColorFondoMouseMove;
                _ewComboBox._PropiedadesDeEstilos._ColorFondoClaroMouseDown = cColorFondoMouseDown;
                _ewComboBox._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = cColorFondoMouseDown;
            }
        }

        /// <summary>
        /// Keys written here are the ones _Loading reads back. Colours and fonts are stored through
        /// the FUNCTIONS name/string conversions.
        /// </summary>
        public virtual Dictionary<string, string> _Saving()
        {
            return new Dictionary<string, string>
            {
                { "ColorLetra", FUNCTIONS.Color_To_Name(_ColorLetra) },
                { "Fuente", FUNCTIONS._Font_To_String(this._Fuente) },
                { "tc_autosize", Convert.ToString(this._AutoSize) },
                { "ColorCombo", FUNCTIONS.Color_To_Name(this._ColorCombo)}
            };
        }

        public virtual bool _Loading(Dictionary<string, string> tdictPersonalizado)
        {
            // Each key is optional; a missing key leaves that property at its current value.
            if (tdictPersonalizado.ContainsKey("ColorLetra"))
            {
                this._ColorLetra = FUNCTIONS.Name_To_Color(tdictPersonalizado["ColorLetra"]);
            }
            if (tdictPersonalizado.ContainsKey("Fuente"))
            {
                this._Fuente = FUNCTIONS._String_To_Font(tdictPersonalizado["Fuente"]);
            }
            if (tdictPersonalizado.ContainsKey("tc_autosize"))
            {
                this._AutoSize = Convert.ToBoolean(tdictPersonalizado["tc_autosize"]);
            }
            if (tdictPersonalizado.ContainsKey("ColorCombo"))
            {
                this._ColorCombo = FUNCTIONS.Name_To_Color(tdictPersonalizado["ColorCombo"]);
            }
            return true;
        }

        public bool _Deleting()
        {
            return true;
        }

        public bool _Filtrar(bool tlBefore = false)
        {
            return true;
        }

        public bool _OnShow()
        {
            // Showing and refreshing the widget both refill the drop-down and reselect the current
            // group.
            Actualizar_Combo();
            return true;
        }

        public virtual bool _OnRefresh()
        {
            Actualizar_Combo();
            return true;
        }

        /// <summary>
        /// _GrupoAct holds the group the application is connected to; the drop-down's _Codigo holds
        /// what the user selected, and a difference between them triggers a switch.
        /// </summary>
        string _GrupoAct = "";
        string _pathInicio = "";
        string _EmpresaAct = "";
        string _CodGrupoPripal = "";
        ewcombobox _ewComboBox = new ewcombobox();
        public GruposEmpresa()
        {
            InitializeComponent();
            // The group code is characters 5 to 8 of the common database name. For a name
            // "COMU0002" the group is "0002", matching the "COMU" + group value GuardarConfig
            // writes. Only the first call trims the name before cutting it.
            _CodGrupoPripal = GrupoempTools._Obtener_CodGrupoPripal(DB.DbComunes.Trim().Substring(4, 4));
            _GrupoAct = DB.DbComunes.Substring(4, 4);
            cmbGrupos._Browser_Campo_Predet = "NOMBRE";
            cmbGrupos._Browser_Campos = "NOMBRE";
            cmbGrupos._Browser_Database = "ZALLAVIASYS";
            cmbGrupos._Browser_Tabla = "GRUPOSEMP";
            cmbGrupos._Browser_Clave = "CODIGO";
            cmbGrupos._Clave = "CODIGO";
            cmbGrupos._Browser_Titulos_Campos = "NOMBRE";
            // The browser lists only groups whose CODPRIPAL equals the principal code read just
            // above.
            cmbGrupos._Browser_Condicion = "CODPRIPAL=" + DB.SQLString(_CodGrupoPripal);
            cmbGrupos._Mante = "GRUPOSEMP";
            // Colour and editing settings are applied to the combo box found by name inside
            // cmbGrupos, replacing the instance created in the field initializer.
            _ewComboBox = (ewcombobox)cmbGrupos.Controls["ewcombobox"];
            _pathInicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio"));
            _oControlador = (ControladorDesktop)EW_GLOBAL._GetVariable("wo_ControladorDesktop");
            if (!DesignMode)
            {
                this.initialWidth = this.Width;
                this.initialHeight = this.Height;
                this.initialFontSize = this.Font.Size;
            }
        }

        ControladorDesktop _oControlador;
        bool _lCargando;
        void Actualizar_Combo()
        {
            // Refilling raises code changes, so _lCargando marks the reload. Setting _Codigo back
            // to _GrupoAct afterwards means a later timer tick finds equal codes and connects
            // nothing.
            _lCargando = true;
            cmbGrupos._PrimeraVez = true;
            cmbGrupos._CargarTodosRegistros = false;
            cmbGrupos._Refresh();
            cmbGrupos._Codigo = _GrupoAct;
            cmbGrupos._CargarTodosRegistros = true;
            _lCargando = false;
        }
        System.Windows.Forms.Timer _timerGrupo;
        /// <summary>
        /// Each code change stops and discards any pending timer and starts a fresh one. Quick
        /// successive changes therefore lead to a single Cambiar_Grupo call 100 ms after the last
        /// one.
        /// </summary>
        void Control_Grupo()
        {
            if (_timerGrupo != null)
            {
                _timerGrupo.Stop();
                _timerGrupo.Dispose();
            }
            _timerGrupo = new Timer();
            _timerGrupo.Interval = 100;
            _timerGrupo.Tick += (sender, e) => Cambiar_Grupo();
            _timerGrupo.Start();
        }
        void Cambiar_Grupo()
        {
            // The timer is stopped and disposed on its first tick so the switch runs once per
            // change.
            _timerGrupo.Stop();
            _timerGrupo.Dispose();
            if (this.Disposing || this.IsDisposed)
                return;
            // No switch happens while loading or while the desktop controller is in edition state.
            // The current company is still read first, because ConectarGrupo and
            // InicializarEmpresa use it.
            bool lDesignMode = _oControlador != null && _oControlador._StateEditionDesktop();
            _EmpresaAct = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            if (_lCargando || lDesignMode)
                return;
            if (!_Editando)
            {
                // With no current group recorded, the selected code is adopted as current, so the
                // comparison below finds them equal and no connection is made.
                _GrupoAct = string.IsNullOrEmpty(_GrupoAct.Trim()) ? cmbGrupos._Codigo : _GrupoAct;
                if (cmbGrupos._Codigo != _GrupoAct)
                {
                    // A false result from the open-forms check stops the switch with a warning.
                    // _GrupoAct keeps the old group.
                    if (!FUNCTIONS._ComprobarFormulariosAbiertos())
                    {
                        FUNCTIONS._MessageBox("Se ha detectado que tiene formularios abiertos." + Environment.NewLine +
                            "Para cambiar de grupo de empresa no puede haber ningún formulario abierto.",
                            "Grupos de empresa", MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                            MessageBoxDefaultButton.Button1);
                        return;
                    }
                    ConectarGrupo();
                }
            }
        }
        void ConectarGrupo()
        {
            bool lSinError = false;
            bool lItwUpgrade = false;
            // The new group is written to the ini before validating configuration, so the reload
            // below picks it up; the else branch writes the old one back on failure.
            GuardarConfig(cmbGrupos._Codigo);
            bool lExisteConfig = main_s50._Validar_CfgCliSrv();
            if (lExisteConfig)
            {
                //Si existe el archivo de configuración comprobamos si existe la última empresa seleccionada
                //si no existe lo primero que tenemos que hacer es escoger una que exista y la guardamos en el .ini
                //como la última seleccionada
                lSinError = InicializarEmpresa();
                //Recargamos de nuevo las instancias estaticas para que coja el nuevo grupo y la empresa correspondiente
                main_s50._Cargar_Globales();
                // The result of loading addons decides whether the new group is kept.
                lItwUpgrade = AddonsController.Instance.AddonsManager._CargarAddons_WaitAll();
            }

            // Reached when addons did not load but InicializarEmpresa chose a replacement company;
            // the company read in Cambiar_Grupo is written back over it.
            if (!lItwUpgrade & lSinError)
            {
                GuardarConfig("", _EmpresaAct);
            }

            if (lItwUpgrade) //No se ha producido ninguna excepción pues la inicializamos y guardamos en el .ini ;
            {
                // Success: the selection becomes the current group, notifications are registered
                // again and the desktop is reloaded.
                _GrupoAct = cmbGrupos._Codigo;
                //Nuevo evento de recargar notificaciones desktop
                main_s50._RegisterNotifications();
                InicializarGrupo();// Nuevo evenvento de reload all form
            }
            else //Si se produce una excepción restablecemos el grupo y la empresa anterior porque la actual no se ha podido cargar
            {
                // On failure the group is restored and its globals reloaded; a company written by
                // InicializarEmpresa is not reverted.
                GuardarConfig(_GrupoAct);
                if (lExisteConfig)
                    main_s50._Cargar_Globales();
            }
        }
        void InicializarGrupo()
        {
            // Desktop reload is skipped when no controller was found in the global variables.
            if (_oControlador != null)
                _oControlador._LoadDesktop(0);
        }
        /// <summary>
        /// Returns true only when the company table has rows and the current company is not among
        /// them; then the first listed code is written to the ini as the company. An empty table or
        /// an existing company returns false and writes nothing.
        /// </summary>
        bool InicializarEmpresa()
        {
            DataTable odtEmpresa = new DataTable();
            DB.SQLExec("select codigo from " + DB.SQLDatabase("GESTION", "empresa"), ref odtEmpresa);
            if (odtEmpresa == null || odtEmpresa.Rows.Count == 0)
                return false;

            // Single quotes are doubled so the company code can sit inside the DataTable filter
            // literal.
            bool lEmpExiste = odtEmpresa.Select($"codigo = '{(_EmpresaAct ?? "").Replace("'", "''")}'").Count() == 1;
            if (lEmpExiste)
                return false;

            string tcEmpresa = Convert.ToString(odtEmpresa.Rows[0]["codigo"]);
            GuardarConfig("", tcEmpresa);
            return true;
        }
        /// <summary>
        /// Blank arguments are skipped. A group writes both the common database entry "COMU" +
        /// group and the current-group entry, and a company writes the company entry, all to the
        /// startup path's ini.
        /// </summary>
        void GuardarConfig(string tcGrupo = "", string tcEmpresa = "")
        {
            if (!string.IsNullOrEmpty(tcGrupo.Trim()))
            {
                FUNCTIONS._GuardarConfigIni("[COMUNES]", "COMU" + tcGrupo, _pathInicio);
                FUNCTIONS._GuardarConfigIni("[GRUPO_ACTUAL]", tcGrupo, _pathInicio);
            }
            if (!string.IsNullOrEmpty(tcEmpresa.Trim()))
            {
                FUNCTIONS._GuardarConfigIni("[EMPRESA]", tcEmpresa, _pathInicio);
            }
        }

        private void GruposEmpresa_Resize(object sender, EventArgs e)
        {
            // Every resize forces the label column to a fixed 60 pixels.
            ewtablelayoutpanel1.ColumnStyles[0].Width = 60;
            ewtablelayoutpanel1.ColumnStyles[0].SizeType = SizeType.Absolute;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a two-column layout with the "Grupos:" label in the left column and the
        /// code/label combo filling the right. The combo's _Codigo_Cambiado event is wired to
        /// Control_Grupo, which starts the switch path.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GruposEmpresa));
            this.ewtablelayoutpanel1 = new ewtablelayoutpanel();
            this.cmbGrupos = new brinoria.txtbox.UserControls.ewtxtcodlabel();
            this.ewpanel1 = new ewpanel();
            this.lblGrupos = new ewlabel();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 2;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.cmbGrupos, 1, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel1, 0, 0);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 1;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(319, 30);
            this.ewtablelayoutpanel1.TabIndex = 2;
            // 
            // cmbGrupos
            // 
            this.cmbGrupos._Alto_Despleg_Combo = 106;
            this.cmbGrupos._Ancho_Despleg_Combo = 302;
            this.cmbGrupos._Autoload_Mante_FirstValue = false;
            this.cmbGrupos._CaracterAncho = ' ';
            this.cmbGrupos._Consultar_Usuario_Seleccion_Multiple = true;
            this.cmbGrupos._Expandir = false;
            this.cmbGrupos._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbGrupos._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("cmbGrupos._ListaTodosCodigos")));
            this.cmbGrupos._Mostrar_Browser = false;
            this.cmbGrupos._Mostrar_Mensaje = true;
            this.cmbGrupos._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.cmbGrupos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cmbGrupos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbGrupos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbGrupos.Location = new System.Drawing.Point(67, 2);
            this.cmbGrupos.Margin = new System.Windows.Forms.Padding(2);
            this.cmbGrupos.Name = "cmbGrupos";
            this.cmbGrupos.Size = new System.Drawing.Size(250, 26);
            this.cmbGrupos.TabIndex = 0;
            this.cmbGrupos._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.Control_Grupo);
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.lblGrupos);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(3, 3);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(59, 24);
            this.ewpanel1.TabIndex = 2;
            // 
            // lblGrupos
            // 
            this.lblGrupos.BackColor = System.Drawing.Color.Transparent;
            this.lblGrupos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblGrupos.Location = new System.Drawing.Point(3, 2);
            this.lblGrupos.Name = "lblGrupos";
            this.lblGrupos.Size = new System.Drawing.Size(54, 20);
            this.lblGrupos.TabIndex = 1;
            this.lblGrupos.Text = "Grupos:";
            // 
            // GruposEmpresa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.Name = "GruposEmpresa";
            this.Size = new System.Drawing.Size(319, 30);
            this.Resize += new System.EventHandler(this.GruposEmpresa_Resize);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

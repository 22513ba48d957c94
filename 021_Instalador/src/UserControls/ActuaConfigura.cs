/*
 * A wizard page that lets the user choose the installed terminal folder to update, reads the
 * server path, an origin path and the backup flag from that terminal's configuration, and picks
 * update origin, update type and advanced mode. The path, origin, type, backup and advanced
 * properties each store into a private field and into the shared Params store, so the rest of the
 * installer reads these choices from Params. The constructor seeds fields and combo boxes from
 * Params. Entering the control binds the inputs to those properties. Control change events call
 * the setters, and the origin and advanced setters call ControlPaneles to collapse or restore
 * panels.
 */
using Instalador.Clases;
using Instalador.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Instalador.UserControls {
    public class ActuaConfigura : Instalador.UserControls.ActuaBase {
        /// <summary>
        /// Designer heights of the four collapsible panels, captured in the constructor so
        /// ControlPaneles can restore a panel after collapsing it to height 0.
        /// </summary>
        private Int32 _PanelOrigenSize, _PanelRutaCdSize, _PanelCopiaSeguridadSize, _PanelConfiguracionSize;
        /// <summary>
        /// Reentrancy guard: while one terminal selection is being handled, any further selection
        /// event returns at once instead of running the check again.
        /// </summary>
        private Boolean _Comprobando;
        private TipoOrigen _eTipoOrigen;
        private TipoActualizacion _eTipoActua;
        private Boolean _bAvanzado;

        private IContainer components = null;
        /// <summary>
        /// Raised after every terminal selection, valid or not; a listener finds _RutaTerminal
        /// empty when the check failed.
        /// </summary>
        internal event EventHandler _TerminalSeleccionado;

        /// <summary>
        /// 
        /// </summary>
        public string _RutaTerminal {
            // Writes the same value to Params._Rutaterminal, so the shared store follows the
            // field.
            set {
                _cRutaTerminal = Params._Rutaterminal = value;
            }
            get {
                return _cRutaTerminal;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public string _RutaServidor {
            set {
                _cRutaServidor = Params._Rutaservidor = value;
            }
            get {
                return _cRutaServidor;
            }
        }

        /// <summary>
        /// tipo de instalacion (cd, internet)
        /// </summary>
        public TipoOrigen _TipoOrigen {
            // The field is set before ControlPaneles because that method reads _eTipoOrigen to
            // decide whether the local path panel is shown. Internet gets its own explanation
            // text; every other origin gets the local one.
            set {
                Params._Origen = _eTipoOrigen = value;
                ControlPaneles();
                switch (_eTipoOrigen) {
                    case TipoOrigen.Internet:
                        this.lblTextoOrigen.Text = Params._AplicarNombreProducto(Resources.configura_origen_internet);
                        break;
                    default:
                        this.lblTextoOrigen.Text = Params._AplicarNombreProducto(Resources.configura_origen_local);
                        break;
                }
            }
            get {
                return _eTipoOrigen;
            }
        }

        /// <summary>
        /// tipo de instalacion (cd, internet)
        /// </summary>
        public TipoActualizacion _TipoActualizacion {
            get {
                return _eTipoActua;
            }
            set {
                // Zallavia updates are always Total: whatever value is passed in, Total is stored
                // in both the field and Params, and the label follows the stored value.
                Params._TipoActualizacion = _eTipoActua = (Params._TipoAplicacionActualizacion == TipoAplicacionActualizacion.Zallavia ? TipoActualizacion.Total : value);
                // Total shows the update text; any other type shows the repair text.
                switch (_eTipoActua) {
                    case TipoActualizacion.Total:
                        this.lblTextoTipo.Text = Resources.configura_actualizar;
                        break;
                    default:
                        this.lblTextoTipo.Text = Resources.configura_reparar;
                        break;
                }
            }
        }

        /// <summary>
        /// Start empty, but the constructor overwrites both from Params.
        /// </summary>
        private string _cRutaTerminal = "";
        private string _cRutaServidor = "";

        /// <summary>
        /// 
        /// </summary>
        public string _RutaInstall {
            set {
                _cRutaInstall = Params._Rutainstall = value;
            }
            get {
                return _cRutaInstall;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public Boolean _CopiaSeguridad {
            set {
                _bCopiaSeguridad = Params._CopiaSeguridad = value;
            }
            get {
                return _bCopiaSeguridad;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public Boolean _Avanzado {
            set {
                _bAvanzado = Params._ActuaAvanzado = value;
                // Toggling advanced mode resizes the panels at once.
                ControlPaneles();
            }
            get {
                return _bAvanzado;
            }
        }

        private string _cRutaInstall = "";
        /// <summary>
        /// Read from Params when the instance is created, before the constructor body runs.
        /// </summary>
        private Boolean _bCopiaSeguridad = Params._CopiaSeguridad;

        /// <summary>
        /// Constructor
        /// </summary>
        public ActuaConfigura() {
            // Must run first: ConstructorPrivado reads designer panel heights and wires events on
            // designer controls.
            InitializeComponent();
            ConstructorPrivado();
        }

        /// <summary>
        /// Binding happens on Enter, not in the constructor; on later entries
        /// BindearControlPropiedad rereads values into existing bindings instead of adding new
        /// ones.
        /// </summary>
        private void InstaladorAvanzada_Enter(System.Object sender, System.EventArgs e) {
            Binding();
        }

        private void ConstructorPrivado() {
            // Sage50 uses the general product name; any other application type uses the Ew product
            // name.
            this.panelTitulo1._Titulo = "Ruta de " + (Params._TipoAplicacionActualizacion == TipoAplicacionActualizacion.Sage50 ? Params._NombreProducto : Params._NombreProductoEw) + " a " + Params._ObtenerTextoActua("actualizar");

            // Captured before the _TipoOrigen and _Avanzado setters below call ControlPaneles,
            // which may set these heights to 0.
            _PanelOrigenSize = this.panelOrigen.Height;
            _PanelRutaCdSize = this.panelRutaCd.Height;
            _PanelCopiaSeguridadSize = this.panelCopiaSeguridad.Height;
            _PanelConfiguracionSize = this.panelConfiguracion.Height;
            // The terminal selector is read-only when Params already holds a terminal path.
            this.txtSelDirTerminal._ReadOnly = !string.IsNullOrWhiteSpace(Params._Rutaterminal);
            this.lblTextoTipo.Text = "";

            //para avisarme de los cambios
            this.txtSelDirTerminal._Evento_Seleccion_Realizada += txtSelDirTerminal__Evento_Seleccion_Realizada;
            this.txtSelRutaOrigen._Evento_Seleccion_Realizada += new UserControls.txtSelDirectorio.Delegar_Seleccion_Realizada(txtSelRutaOrigen__Evento_Seleccion_Realizada);

            //comprobar el tipo seleccionado
            TipoOrigen eTipoOrigen = Params._Origen;
            // Both values are read before the combo boxes are filled, because setting DataSource
            // and SelectedValue can raise SelectedValueChanged, whose handlers call the setters
            // and write to Params.
            TipoActualizacion eTipoActua = Params._TipoActualizacion;

            //-------------------- OPCIONES DEL COMBOBOX ---------------------//
            cmbOrigen.DataSource = null;
            cmbOrigen.Items.Clear();
            // Keyed by enum value, so items appear in enum order; DisplayMember shows the
            // description and ValueMember is the enum key.
            SortedDictionary<TipoOrigen, String> diccionarioOrigen = new SortedDictionary<TipoOrigen, String>();
            //++ añadir items al combobox
            foreach (TipoOrigen modes in Enum.GetValues(typeof(TipoOrigen))) {
                diccionarioOrigen.Add(modes, Functions._GetEnumDescription(modes));
            }
            cmbOrigen.DataSource = new BindingSource(diccionarioOrigen, null);
            cmbOrigen.DisplayMember = "Value";
            cmbOrigen.ValueMember = "Key";
            //++ seleccionar el item del combobox
            cmbOrigen.SelectedValue = eTipoOrigen;

            cmbTipoActua.DataSource = null;
            cmbTipoActua.Items.Clear();
            SortedDictionary<TipoActualizacion, String> diccionarioTipoActua = new SortedDictionary<TipoActualizacion, String>();
            //++ añadir items al combobox
            foreach (TipoActualizacion modes in Enum.GetValues(typeof(TipoActualizacion))) {
                diccionarioTipoActua.Add(modes, Functions._GetEnumDescription(modes));
            }
            cmbTipoActua.DataSource = new BindingSource(diccionarioTipoActua, null);
            cmbTipoActua.DisplayMember = "Value";
            cmbTipoActua.ValueMember = "Key";
            cmbTipoActua.SelectedValue = eTipoActua;

            //-------------------- ASIGNAR VALORES ---------------------//

            _cRutaTerminal = Params._Rutaterminal;
            _cRutaServidor = Params._Rutaservidor;
            // Assigned through the setters so Params, the explanation labels and the panel heights
            // are updated even if no combo event fired.
            _TipoOrigen = eTipoOrigen;
            _TipoActualizacion = eTipoActua;
            _RutaInstall = Params._Rutainstall;
            // Set last, so ControlPaneles runs with origin already known.
            _Avanzado = Params._ActuaAvanzado;

            Object lObjValor;
            // When the ModoAvanzado parameter exists and is false, the advanced section is
            // collapsed to zero height; the checkbox value itself is left as it is.
            if (Params._GetParamsDic("ModoAvanzado", out lObjValor) && !(Boolean)lObjValor) {
                this.panelAvanzado.Height = 0;
            }
        }

        /// <summary>
        /// recibe la ruta para instalar ew
        /// </summary>
        /// <param name="tcRuta">ruta que deberia contener ingres.exe</param>
        private void txtSelRutaOrigen__Evento_Seleccion_Realizada(object sender, string tcRuta) {
            // Stores the chosen origin path in the field and Params.
            _RutaInstall = tcRuta;
        }

        private void txtSelDirTerminal__Evento_Seleccion_Realizada(object sender, string tcRuta) {
            if (_Comprobando) {
                return;
            }
            _Comprobando = true;
            // A path that fails the check is stored as an empty string, clearing any earlier
            // terminal in Params.
            _RutaTerminal = (ComprobarRutaTerminal(tcRuta) ? tcRuta : string.Empty);
            _TerminalSeleccionado?.Invoke(this, EventArgs.Empty);
            _Comprobando = false;
        }

        /// <summary>
        /// bindea los controles
        /// </summary>
        private void Binding() {
            // Property names are passed as strings and resolved at runtime, so renaming any of
            // these properties breaks its binding without a compile error.
            BindearControlPropiedad(txtSelDirTerminal, "_Text", "_RutaTerminal");
            BindearControlPropiedad(txtRutaServidor, "Text", "_RutaServidor");
            BindearControlPropiedad(txtSelRutaOrigen, "_Text", "_RutaInstall");
            BindearControlPropiedad(chkAvanzado, "Checked", "_Avanzado");
            BindearControlPropiedad(chkCopiaSeguridad, "Checked", "_CopiaSeguridad");
        }

        /// <summary>
        /// actualiza el binding
        /// </summary>
        /// <param name="toControl">control</param>
        /// <param name="tcNombrePropiedadControl">propiedad del control a actualizar</param>
        /// <param name="tcNombrePropiedadNegocio">propiedad del negocio</param>
        private void BindearControlPropiedad(Control toControl, string tcNombrePropiedadControl, string tcNombrePropiedadNegocio) {

            // A control already bound on that property only rereads its value; each control here
            // gets a single binding, so index 0 is that binding.
            if (toControl.DataBindings[tcNombrePropiedadControl] != null) {
                toControl.DataBindings[0].ReadValue();
                return;
            }
            toControl.DataBindings.Add(tcNombrePropiedadControl, this, tcNombrePropiedadNegocio, true);
        }

        private void cmbOrigen_SelectedValueChanged(object sender, EventArgs e) {
            // SelectedItem is a KeyValuePair from the BindingSource over the sorted dictionary.
            _TipoOrigen = (TipoOrigen)((KeyValuePair<TipoOrigen, String>)cmbOrigen.SelectedItem).Key;
        }

        private void cmbTipoActua_SelectedValueChanged(object sender, EventArgs e) {
            _TipoActualizacion = (TipoActualizacion)((KeyValuePair<TipoActualizacion, String>)cmbTipoActua.SelectedItem).Key;
        }

        private void txtSelDirTerminal_Validating(object sender, System.ComponentModel.CancelEventArgs e) {

        }

        /// <summary>
        /// Routes through the setter so Params and panel layout follow the checkbox.
        /// </summary>
        private void chkAvanzado_CheckedChanged(object sender, EventArgs e) {
            _Avanzado = ((CheckBox)sender).Checked;
        }

        private void chkCopiaSeguridad_CheckedChanged(object sender, EventArgs e) {
            _CopiaSeguridad = ((CheckBox)sender).Checked;
        }

        /// <summary>
        /// Validates a terminal folder and fills dependent values. Blank or unrecognised paths
        /// clear the terminal and server boxes and return false, the second with a warning.
        /// Otherwise the server path is read from the terminal's configuration; the origin path is
        /// filled only if still empty; and the backup checkbox follows an ACT_COPIASEG value of SI
        /// or NO, compared trimmed and upper-cased.
        /// </summary>
        private Boolean ComprobarRutaTerminal(string tcRuta) {
            if (string.IsNullOrWhiteSpace(tcRuta)) {
                txtSelDirTerminal._Text = "";
                txtRutaServidor.Text = "";
                _RutaServidor = "";
                return false;
            }

            if (!Functions._CheckRutaTerminalFicheros(tcRuta)) {
                txtSelDirTerminal._Text = "";
                txtRutaServidor.Text = "";
                _RutaServidor = "";
                MessageBox.Show("La ruta introducida no corresponde a un terminal de " + (Params._TipoAplicacionActualizacion == TipoAplicacionActualizacion.Sage50 ? Params._NombreProducto : Params._NombreProductoEw) + ".", "Configuración", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // One variable is reused for the server, origin and backup lookups.
            String lcRutaServidor = "";
            // For Zallavia, [SERVIDOR_2] is tried first and its result is ignored. When it yields
            // nothing, the [SERVIDOR] lookup below decides, and only a failure there is reported.
            if (Params._TipoAplicacionActualizacion == TipoAplicacionActualizacion.Zallavia) {
                Functions._GetLabelConfig(tcRuta, "[SERVIDOR_2]", true, ref lcRutaServidor);
            }
            if (string.IsNullOrWhiteSpace(lcRutaServidor) && !Functions._GetLabelConfig(tcRuta, "[SERVIDOR]", true, ref lcRutaServidor)) {
                txtRutaServidor.Text = "";
                _RutaServidor = "";
                MessageBox.Show(Functions._MsgError, "Configuración", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            _RutaServidor = lcRutaServidor;
            txtRutaServidor.Text = lcRutaServidor;

            // The origin path is derived only when the box is empty, so a path already entered is
            // kept.
            if (string.IsNullOrWhiteSpace(txtSelRutaOrigen._Text)) {
                lcRutaServidor = "";
                if (Functions._GetRutaCD(tcRuta, ref lcRutaServidor) && !string.IsNullOrWhiteSpace(lcRutaServidor)) {
                    txtSelRutaOrigen._Text = lcRutaServidor;
                }
            }

            // Cleared so the backup check does not see the server path left in it.
            lcRutaServidor = "";
            //si el terminal tiene marcado actcopseg = SI, marcar copia de seguridad
            Functions._GetLabelConfig(tcRuta, "[ACT_COPIASEG]", false, ref lcRutaServidor);
            if (!string.IsNullOrWhiteSpace(lcRutaServidor)) {
                // The checkbox changes only when it differs; that raises CheckedChanged and so
                // updates _CopiaSeguridad and Params. Values other than SI or NO leave it
                // untouched.
                if (lcRutaServidor.ToUpper().Trim() == "SI" && !chkCopiaSeguridad.Checked) {
                    chkCopiaSeguridad.Checked = true;
                } else if (lcRutaServidor.ToUpper().Trim() == "NO" && chkCopiaSeguridad.Checked) {
                    chkCopiaSeguridad.Checked = false;
                }
            }

            return true;
        }

        /// <summary>
        /// Panels are collapsed by height rather than hidden. With advanced off all four are 0;
        /// with advanced on and origin Internet only the local path panel is 0. The update type
        /// panel shows only for Sage50.
        /// </summary>
        private void ControlPaneles() {
            panelOrigen.Height = (_bAvanzado ? _PanelOrigenSize : 0);
            panelRutaCd.Height = (_bAvanzado && _eTipoOrigen == TipoOrigen.Local ? _PanelRutaCdSize : 0);
            panelCopiaSeguridad.Height = (_bAvanzado ? _PanelCopiaSeguridadSize : 0);
            panelConfiguracion.Height = (_bAvanzado && Params._TipoAplicacionActualizacion == TipoAplicacionActualizacion.Sage50 ? _PanelConfiguracionSize : 0);

            // Tab stops follow advanced mode so keyboard focus skips controls in collapsed panels.
            cmbOrigen.TabStop = _bAvanzado;
            txtSelRutaOrigen.TabStop = _bAvanzado;
            chkCopiaSeguridad.TabStop = _bAvanzado;
            cmbTipoActua.TabStop = _bAvanzado;
        }

        /// <summary>
        /// combobox de tipo de actualizacion
        /// </summary>
        public ComboBox _ComboTipoActua {
            get {
                return this.cmbTipoActua;
            }
        }

        /// <summary>
        /// An empty or whitespace text hides the backup explanation label; any other text shows it.
        /// </summary>
        public string _TextoCopiaSeguridad {
            set {
                lblCopiaSeguridad.Text = value;
                if (string.IsNullOrWhiteSpace(value)) {
                    lblCopiaSeguridad.Visible = false;
                } else {
                    lblCopiaSeguridad.Visible = true;
                }
            }
        }
        /// <summary>
        /// Releases the designer component container before base disposal.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer

        /// <summary>
        /// Table rows from top: terminal and server, advanced mode, origin, local path, backup,
        /// update type, then a fixed 20-pixel row. The first six rows use default row styles, which
        /// size each row to its content and so let height-0 panels take no space.
        /// </summary>
        private void InitializeComponent() {
            this.ewLabelTitulo = new System.Windows.Forms.Label();
            this.ewLblBienvenida = new System.Windows.Forms.Label();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.panelConfiguracion = new System.Windows.Forms.Panel();
            this.lblTextoTipo = new System.Windows.Forms.Label();
            this.panelTitulo4 = new Instalador.UserControls.PanelTitulo();
            this.cmbTipoActua = new System.Windows.Forms.ComboBox();
            this.panelServidorTerminal = new System.Windows.Forms.Panel();
            this.txtSelDirTerminal = new Instalador.UserControls.txtSelTerminal();
            this.panelTitulo1 = new Instalador.UserControls.PanelTitulo();
            this.txtRutaServidor = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panelOrigen = new System.Windows.Forms.Panel();
            this.lblTextoOrigen = new System.Windows.Forms.Label();
            this.panelTitulo2 = new Instalador.UserControls.PanelTitulo();
            this.cmbOrigen = new System.Windows.Forms.ComboBox();
            this.panelRutaCd = new System.Windows.Forms.Panel();
            this.txtSelRutaOrigen = new Instalador.UserControls.txtSelDirectorio();
            this.label3 = new System.Windows.Forms.Label();
            this.panelCopiaSeguridad = new System.Windows.Forms.Panel();
            this.lblCopiaSeguridad = new System.Windows.Forms.Label();
            this.panelTitulo3 = new Instalador.UserControls.PanelTitulo();
            this.chkCopiaSeguridad = new System.Windows.Forms.CheckBox();
            this.panelAvanzado = new System.Windows.Forms.Panel();
            this.panelTitulo5 = new Instalador.UserControls.PanelTitulo();
            this.chkAvanzado = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel.SuspendLayout();
            this.panelConfiguracion.SuspendLayout();
            this.panelServidorTerminal.SuspendLayout();
            this.panelOrigen.SuspendLayout();
            this.panelRutaCd.SuspendLayout();
            this.panelCopiaSeguridad.SuspendLayout();
            this.panelAvanzado.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewLabelTitulo
            // 
            this.ewLabelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewLabelTitulo.Name = "ewLabelTitulo";
            this.ewLabelTitulo.Size = new System.Drawing.Size(100, 23);
            this.ewLabelTitulo.TabIndex = 0;
            // 
            // ewLblBienvenida
            // 
            this.ewLblBienvenida.Font = new System.Drawing.Font("Segoe UI", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLblBienvenida.Location = new System.Drawing.Point(26, 30);
            this.ewLblBienvenida.Name = "ewLblBienvenida";
            this.ewLblBienvenida.Size = new System.Drawing.Size(432, 37);
            this.ewLblBienvenida.TabIndex = 0;
            this.ewLblBienvenida.Text = "Configuración proceso";
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.panelConfiguracion, 0, 5);
            this.tableLayoutPanel.Controls.Add(this.panelServidorTerminal, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.panelOrigen, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.panelRutaCd, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.panelCopiaSeguridad, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.panelAvanzado, 0, 1);
            this.tableLayoutPanel.Location = new System.Drawing.Point(33, 103);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 7;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(697, 502);
            this.tableLayoutPanel.TabIndex = 1;
            // 
            // panelConfiguracion
            // 
            this.panelConfiguracion.Controls.Add(this.lblTextoTipo);
            this.panelConfiguracion.Controls.Add(this.panelTitulo4);
            this.panelConfiguracion.Controls.Add(this.cmbTipoActua);
            this.panelConfiguracion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelConfiguracion.Location = new System.Drawing.Point(3, 370);
            this.panelConfiguracion.Name = "panelConfiguracion";
            this.panelConfiguracion.Size = new System.Drawing.Size(691, 120);
            this.panelConfiguracion.TabIndex = 60;
            // 
            // lblTextoTipo
            // 
            this.lblTextoTipo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTextoTipo.Location = new System.Drawing.Point(12, 67);
            this.lblTextoTipo.Name = "lblTextoTipo";
            this.lblTextoTipo.Size = new System.Drawing.Size(659, 51);
            this.lblTextoTipo.TabIndex = 64;
            this.lblTextoTipo.Text = "explicación";
            // 
            // panelTitulo4
            // 
            this.panelTitulo4._Titulo = "Tipo actualización";
            this.panelTitulo4.AllowDrop = true;
            this.panelTitulo4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.panelTitulo4.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.panelTitulo4.Location = new System.Drawing.Point(0, 4);
            this.panelTitulo4.Margin = new System.Windows.Forms.Padding(4);
            this.panelTitulo4.Name = "panelTitulo4";
            this.panelTitulo4.Size = new System.Drawing.Size(692, 22);
            this.panelTitulo4.TabIndex = 61;
            this.panelTitulo4.TabStop = false;
            // 
            // cmbTipoActua
            // 
            this.cmbTipoActua.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTipoActua.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.cmbTipoActua.FormattingEnabled = true;
            this.cmbTipoActua.Location = new System.Drawing.Point(15, 33);
            this.cmbTipoActua.Name = "cmbTipoActua";
            this.cmbTipoActua.Size = new System.Drawing.Size(230, 25);
            this.cmbTipoActua.TabIndex = 7;
            this.cmbTipoActua.SelectedValueChanged += new System.EventHandler(this.cmbTipoActua_SelectedValueChanged);
            // 
            // panelServidorTerminal
            // 
            this.panelServidorTerminal.Controls.Add(this.txtSelDirTerminal);
            this.panelServidorTerminal.Controls.Add(this.panelTitulo1);
            this.panelServidorTerminal.Controls.Add(this.txtRutaServidor);
            this.panelServidorTerminal.Controls.Add(this.label9);
            this.panelServidorTerminal.Controls.Add(this.label2);
            this.panelServidorTerminal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelServidorTerminal.Location = new System.Drawing.Point(3, 3);
            this.panelServidorTerminal.Name = "panelServidorTerminal";
            this.panelServidorTerminal.Size = new System.Drawing.Size(691, 93);
            this.panelServidorTerminal.TabIndex = 0;
            this.panelServidorTerminal.TabStop = true;
            // 
            // txtSelDirTerminal
            // 
            this.txtSelDirTerminal.Location = new System.Drawing.Point(78, 28);
            this.txtSelDirTerminal.Name = "txtSelDirTerminal";
            this.txtSelDirTerminal.Size = new System.Drawing.Size(542, 32);
            this.txtSelDirTerminal.TabIndex = 0;
            // 
            // panelTitulo1
            // 
            this.panelTitulo1._Titulo = "Ruta a actualizar";
            this.panelTitulo1.AllowDrop = true;
            this.panelTitulo1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panelTitulo1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.panelTitulo1.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.panelTitulo1.Location = new System.Drawing.Point(-1, -1);
            this.panelTitulo1.Margin = new System.Windows.Forms.Padding(4);
            this.panelTitulo1.Name = "panelTitulo1";
            this.panelTitulo1.Size = new System.Drawing.Size(692, 22);
            this.panelTitulo1.TabIndex = 21;
            this.panelTitulo1.TabStop = false;
            // 
            // txtRutaServidor
            // 
            this.txtRutaServidor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRutaServidor.Location = new System.Drawing.Point(82, 63);
            this.txtRutaServidor.Name = "txtRutaServidor";
            this.txtRutaServidor.ReadOnly = true;
            this.txtRutaServidor.Size = new System.Drawing.Size(534, 20);
            this.txtRutaServidor.TabIndex = 1;
            this.txtRutaServidor.TabStop = false;
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(12, 67);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(86, 17);
            this.label9.TabIndex = 40;
            this.label9.Text = "Servidor";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(12, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(103, 17);
            this.label2.TabIndex = 36;
            this.label2.Text = "Terminal";
            // 
            // panelOrigen
            // 
            this.panelOrigen.Controls.Add(this.lblTextoOrigen);
            this.panelOrigen.Controls.Add(this.panelTitulo2);
            this.panelOrigen.Controls.Add(this.cmbOrigen);
            this.panelOrigen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelOrigen.Location = new System.Drawing.Point(3, 170);
            this.panelOrigen.Name = "panelOrigen";
            this.panelOrigen.Size = new System.Drawing.Size(691, 86);
            this.panelOrigen.TabIndex = 2;
            this.panelOrigen.TabStop = true;
            // 
            // lblTextoOrigen
            // 
            this.lblTextoOrigen.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTextoOrigen.Location = new System.Drawing.Point(11, 63);
            this.lblTextoOrigen.Name = "lblTextoOrigen";
            this.lblTextoOrigen.Size = new System.Drawing.Size(677, 22);
            this.lblTextoOrigen.TabIndex = 65;
            this.lblTextoOrigen.Text = "explicación";
            // 
            // panelTitulo2
            // 
            this.panelTitulo2._Titulo = "Origen de la actualización";
            this.panelTitulo2.AllowDrop = true;
            this.panelTitulo2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panelTitulo2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.panelTitulo2.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.panelTitulo2.Location = new System.Drawing.Point(0, 0);
            this.panelTitulo2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelTitulo2.Name = "panelTitulo2";
            this.panelTitulo2.Size = new System.Drawing.Size(692, 22);
            this.panelTitulo2.TabIndex = 41;
            this.panelTitulo2.TabStop = false;
            // 
            // cmbOrigen
            // 
            this.cmbOrigen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOrigen.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.cmbOrigen.FormattingEnabled = true;
            this.cmbOrigen.Location = new System.Drawing.Point(15, 30);
            this.cmbOrigen.Name = "cmbOrigen";
            this.cmbOrigen.Size = new System.Drawing.Size(230, 25);
            this.cmbOrigen.TabIndex = 0;
            this.cmbOrigen.SelectedValueChanged += new System.EventHandler(this.cmbOrigen_SelectedValueChanged);
            // 
            // panelRutaCd
            // 
            this.panelRutaCd.Controls.Add(this.txtSelRutaOrigen);
            this.panelRutaCd.Controls.Add(this.label3);
            this.panelRutaCd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRutaCd.Location = new System.Drawing.Point(3, 262);
            this.panelRutaCd.Name = "panelRutaCd";
            this.panelRutaCd.Size = new System.Drawing.Size(691, 33);
            this.panelRutaCd.TabIndex = 3;
            this.panelRutaCd.TabStop = true;
            // 
            // txtSelRutaOrigen
            // 
            this.txtSelRutaOrigen.Location = new System.Drawing.Point(78, -1);
            this.txtSelRutaOrigen.Name = "txtSelRutaOrigen";
            this.txtSelRutaOrigen.Size = new System.Drawing.Size(543, 32);
            this.txtSelRutaOrigen.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(12, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 16);
            this.label3.TabIndex = 43;
            this.label3.Text = "Ruta";
            // 
            // panelCopiaSeguridad
            // 
            this.panelCopiaSeguridad.Controls.Add(this.lblCopiaSeguridad);
            this.panelCopiaSeguridad.Controls.Add(this.panelTitulo3);
            this.panelCopiaSeguridad.Controls.Add(this.chkCopiaSeguridad);
            this.panelCopiaSeguridad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCopiaSeguridad.Location = new System.Drawing.Point(3, 301);
            this.panelCopiaSeguridad.Name = "panelCopiaSeguridad";
            this.panelCopiaSeguridad.Size = new System.Drawing.Size(691, 63);
            this.panelCopiaSeguridad.TabIndex = 4;
            this.panelCopiaSeguridad.TabStop = true;
            // 
            // lblCopiaSeguridad
            // 
            this.lblCopiaSeguridad.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCopiaSeguridad.Location = new System.Drawing.Point(211, 35);
            this.lblCopiaSeguridad.Name = "lblCopiaSeguridad";
            this.lblCopiaSeguridad.Size = new System.Drawing.Size(473, 22);
            this.lblCopiaSeguridad.TabIndex = 66;
            this.lblCopiaSeguridad.Text = "explicación";
            this.lblCopiaSeguridad.Visible = false;
            // 
            // panelTitulo3
            // 
            this.panelTitulo3._Titulo = "Copia de seguridad";
            this.panelTitulo3.AllowDrop = true;
            this.panelTitulo3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.panelTitulo3.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.panelTitulo3.Location = new System.Drawing.Point(-1, 4);
            this.panelTitulo3.Margin = new System.Windows.Forms.Padding(4);
            this.panelTitulo3.Name = "panelTitulo3";
            this.panelTitulo3.Size = new System.Drawing.Size(692, 22);
            this.panelTitulo3.TabIndex = 51;
            this.panelTitulo3.TabStop = false;
            // 
            // chkCopiaSeguridad
            // 
            this.chkCopiaSeguridad.AutoSize = true;
            this.chkCopiaSeguridad.Checked = true;
            this.chkCopiaSeguridad.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCopiaSeguridad.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkCopiaSeguridad.Location = new System.Drawing.Point(14, 34);
            this.chkCopiaSeguridad.Name = "chkCopiaSeguridad";
            this.chkCopiaSeguridad.Size = new System.Drawing.Size(191, 21);
            this.chkCopiaSeguridad.TabIndex = 0;
            this.chkCopiaSeguridad.Text = "Realizar copia de seguridad";
            this.chkCopiaSeguridad.UseVisualStyleBackColor = true;
            this.chkCopiaSeguridad.CheckedChanged += new System.EventHandler(this.chkCopiaSeguridad_CheckedChanged);
            // 
            // panelAvanzado
            // 
            this.panelAvanzado.Controls.Add(this.panelTitulo5);
            this.panelAvanzado.Controls.Add(this.chkAvanzado);
            this.panelAvanzado.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAvanzado.Location = new System.Drawing.Point(3, 102);
            this.panelAvanzado.Name = "panelAvanzado";
            this.panelAvanzado.Size = new System.Drawing.Size(691, 62);
            this.panelAvanzado.TabIndex = 1;
            this.panelAvanzado.TabStop = true;
            // 
            // panelTitulo5
            // 
            this.panelTitulo5._Titulo = "Modo avanzado";
            this.panelTitulo5.AllowDrop = true;
            this.panelTitulo5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.panelTitulo5.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.panelTitulo5.Location = new System.Drawing.Point(-1, 4);
            this.panelTitulo5.Margin = new System.Windows.Forms.Padding(4);
            this.panelTitulo5.Name = "panelTitulo5";
            this.panelTitulo5.Size = new System.Drawing.Size(692, 22);
            this.panelTitulo5.TabIndex = 31;
            this.panelTitulo5.TabStop = false;
            // 
            // chkAvanzado
            // 
            this.chkAvanzado.AutoSize = true;
            this.chkAvanzado.Checked = true;
            this.chkAvanzado.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAvanzado.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chkAvanzado.Location = new System.Drawing.Point(14, 33);
            this.chkAvanzado.Name = "chkAvanzado";
            this.chkAvanzado.Size = new System.Drawing.Size(196, 21);
            this.chkAvanzado.TabIndex = 0;
            this.chkAvanzado.Text = "Mostrar opciones avanzadas";
            this.chkAvanzado.UseVisualStyleBackColor = true;
            this.chkAvanzado.CheckedChanged += new System.EventHandler(this.chkAvanzado_CheckedChanged);
            // 
            // ActuaConfigura
            // 
            this.Controls.Add(this.tableLayoutPanel);
            this.Controls.Add(this.ewLblBienvenida);
            this.Name = "ActuaConfigura";
            this.Size = new System.Drawing.Size(733, 701);
            this.Enter += new System.EventHandler(this.InstaladorAvanzada_Enter);
            this.Controls.SetChildIndex(this.ewLblBienvenida, 0);
            this.Controls.SetChildIndex(this.tableLayoutPanel, 0);
            this.tableLayoutPanel.ResumeLayout(false);
            this.panelConfiguracion.ResumeLayout(false);
            this.panelServidorTerminal.ResumeLayout(false);
            this.panelServidorTerminal.PerformLayout();
            this.panelOrigen.ResumeLayout(false);
            this.panelRutaCd.ResumeLayout(false);
            this.panelCopiaSeguridad.ResumeLayout(false);
            this.panelCopiaSeguridad.PerformLayout();
            this.panelAvanzado.ResumeLayout(false);
            this.panelAvanzado.PerformLayout();
            this.ResumeLayout(false);

        }
        private System.Windows.Forms.Label ewLabelTitulo;
        private System.Windows.Forms.Label ewLblBienvenida;
        /// <summary>
        /// Holds the six section panels in a single column.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Panel panelOrigen;
        private System.Windows.Forms.Panel panelServidorTerminal;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panelRutaCd;
        private System.Windows.Forms.Panel panelCopiaSeguridad;
        private System.Windows.Forms.TextBox txtRutaServidor;
        private System.Windows.Forms.ComboBox cmbOrigen;
        private txtSelDirectorio txtSelRutaOrigen;
        private System.Windows.Forms.ComboBox cmbTipoActua;
        private System.Windows.Forms.CheckBox chkCopiaSeguridad;
        private PanelTitulo panelTitulo2;
        private PanelTitulo panelTitulo1;
        private PanelTitulo panelTitulo3;
        private System.Windows.Forms.Panel panelConfiguracion;
        private PanelTitulo panelTitulo4;
        private UserControls.txtSelTerminal txtSelDirTerminal;
        private System.Windows.Forms.Label lblTextoTipo;
        private System.Windows.Forms.Panel panelAvanzado;
        private PanelTitulo panelTitulo5;
        private System.Windows.Forms.CheckBox chkAvanzado;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblTextoOrigen;
        private System.Windows.Forms.Label lblCopiaSeguridad;
        #endregion
    }
}

/*
 * Shows and edits the automatic-update settings held by a LiveUpdate object, with a mode and an
 * hour for each of the check, download and install stages. The constructor fills six combos from
 * the object's _dicTipo and _dicHoras dictionaries and loads the saved values from its _oEntidad.
 * The change handlers form a chain: only an "Automatic" stage enables its hour combo and the next
 * stage's mode. A picked hour also proposes the following hour for the next stage. Accept writes
 * all six values back into the entity and calls _GuardarEntidad. Cancel closes without writing
 * anything.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace brinoria.ewbase.Forms
{
    public class frmLiveUpdate : brinoria.formul.Forms.FormDialog
    {
        /// <summary>
        /// Shared with the caller: it supplies the combo lists and the entity the dialog reads and
        /// writes, and it saves the result.
        /// </summary>
        private LiveUpdate _oLiveUpdate;
        private System.ComponentModel.IContainer components;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.ewcombobox ewcmbHoraInstala;
        private brinoria.objetos.ewcombobox ewcmbHoraDescarga;
        private brinoria.objetos.ewcombobox ewcmbHoraComprobar;
        private brinoria.objetos.ewcombobox ewcmbTipoComprobar;
        private System.Windows.Forms.Label lblInstala;
        private System.Windows.Forms.Label lblComproba;
        private System.Windows.Forms.Label lblDescarga;
        private brinoria.objetos.ewcombobox ewcmbTipoInstala;
        private brinoria.objetos.ewcombobox ewcmbTipoDescarga;
        private brinoria.objetos.ewbutton ewbtAvanzada;

        /// <summary>
        /// Product name from a global variable; it is appended to the panel title in place of the
        /// designer's fixed title.
        /// </summary>
        string _cNameProd = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_nameproducto"));

        public frmLiveUpdate(LiveUpdate toLiveUpdate)
        {
            InitializeComponent();
            _oLiveUpdate = toLiveUpdate;
            // Must run after InitializeComponent, because it binds and subscribes to controls that
            // InitializeComponent creates.
            ConstructorVarios();
        }

        private void ConstructorVarios()
        {
            _Pantalla = "LIVEUPDATE";
            ewPanelTitulo1._Titulo = "Configuración actualizaciones " + _cNameProd;

            // These handlers are subscribed before the hour lists are bound, so they can fire
            // while the combos are still being filled. The SelectedItem null check in each handler
            // covers that case.
            ewcmbHoraComprobar.SelectedValueChanged += ewcmbHoraComprobar_SelectedValueChanged;
            ewcmbHoraDescarga.SelectedValueChanged += EwcmbHoraDescarga_SelectedValueChanged;

            ewcmbHoraComprobar.DataSource = new BindingSource(_oLiveUpdate._dicHoras, null);
            ewcmbHoraComprobar.DisplayMember = "Value";
            ewcmbHoraComprobar.ValueMember = "Key";

            ewcmbHoraDescarga.DataSource = new BindingSource(_oLiveUpdate._dicHoras, null);
            ewcmbHoraDescarga.DisplayMember = "Value";
            ewcmbHoraDescarga.ValueMember = "Key";

            ewcmbHoraInstala.DataSource = new BindingSource(_oLiveUpdate._dicHoras, null);
            ewcmbHoraInstala.DisplayMember = "Value";
            ewcmbHoraInstala.ValueMember = "Key";

            ewcmbTipoComprobar.DataSource = new BindingSource(_oLiveUpdate._dicTipo, null);
            ewcmbTipoComprobar.DisplayMember = "Value";
            ewcmbTipoComprobar.ValueMember = "Key";

            ewcmbTipoDescarga.DataSource = new BindingSource(_oLiveUpdate._dicTipo, null);
            ewcmbTipoDescarga.DisplayMember = "Value";
            ewcmbTipoDescarga.ValueMember = "Key";

            ewcmbTipoInstala.DataSource = new BindingSource(_oLiveUpdate._dicTipo, null);
            ewcmbTipoInstala.DisplayMember = "Value";
            ewcmbTipoInstala.ValueMember = "Key";

            // Subscribed after binding but before the saved modes are assigned, so loading the
            // modes below already runs the enable/disable chain.
            ewcmbTipoComprobar.SelectedValueChanged += ewcmbTipoComprobar_SelectedValueChanged;
            ewcmbTipoDescarga.SelectedValueChanged += ewcmbTipoDescarga_SelectedValueChanged;
            ewcmbTipoInstala.SelectedValueChanged += ewcmbTipoInstala_SelectedValueChanged;

            ewcmbTipoComprobar.SelectedValue = _oLiveUpdate._oEntidad._ModeCheck;
            ewcmbTipoDescarga.SelectedValue = _oLiveUpdate._oEntidad._ModeDownload;
            ewcmbTipoInstala.SelectedValue = _oLiveUpdate._oEntidad._ModeInstall;
            // Times are set after the modes and in check, download, install order. Each hour
            // change pushes a suggested hour into the next combo, and the saved value assigned
            // right after overwrites it, so the stored times win.
            ewcmbHoraComprobar.SelectedValue = _oLiveUpdate._oEntidad._TimeCheck;
            ewcmbHoraDescarga.SelectedValue = _oLiveUpdate._oEntidad._TimeDownload;
            ewcmbHoraInstala.SelectedValue = _oLiveUpdate._oEntidad._TimeInstall;

        }
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Accept and Cancel are wired when the form is shown, not in the constructor.
            btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
        }
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            CambiarConfiguracion();
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }
        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }
        /// <summary>
        /// Convert.ToString turns a null SelectedValue into an empty string, so an unselected combo
        /// is stored as "". Writing to storage is left to _GuardarEntidad.
        /// </summary>
        private void CambiarConfiguracion()
        {
            _oLiveUpdate._oEntidad._ModeCheck = Convert.ToString(ewcmbTipoComprobar.SelectedValue);
            _oLiveUpdate._oEntidad._ModeDownload = Convert.ToString(ewcmbTipoDescarga.SelectedValue);
            _oLiveUpdate._oEntidad._ModeInstall = Convert.ToString(ewcmbTipoInstala.SelectedValue);
            _oLiveUpdate._oEntidad._TimeCheck = Convert.ToString(ewcmbHoraComprobar.SelectedValue);
            _oLiveUpdate._oEntidad._TimeDownload = Convert.ToString(ewcmbHoraDescarga.SelectedValue);
            _oLiveUpdate._oEntidad._TimeInstall = Convert.ToString(ewcmbHoraInstala.SelectedValue);


            _oLiveUpdate._GuardarEntidad();
        }
        /// <summary>
        /// Reads only the first two characters as the hour, e.g. "08:00" gives 8. An input shorter
        /// than two characters throws.
        /// </summary>
        private int ObtenerHora(string tcHora)
        {
            tcHora = tcHora.Substring(0, 2);
            return Convert.ToInt16(tcHora);
        }
        /// <summary>
        /// Choosing a check hour moves the download hour to the one _ObtenerSiguienteHora returns.
        /// A blank result leaves the download hour as it was.
        /// </summary>
        private void ewcmbHoraComprobar_SelectedValueChanged(object sender, EventArgs e)
        {
            if (ewcmbHoraComprobar.SelectedItem == null) return;

            string lcSiguienteHora = _oLiveUpdate._ObtenerSiguienteHora(((KeyValuePair<string, string>)ewcmbHoraComprobar.SelectedItem).Key);
            if (!string.IsNullOrWhiteSpace(lcSiguienteHora))
            {
                ewcmbHoraDescarga.SelectedValue = lcSiguienteHora;
            }
        }
        /// <summary>
        /// Same rule one stage down: a download hour proposes the install hour.
        /// </summary>
        private void EwcmbHoraDescarga_SelectedValueChanged(object sender, EventArgs e)
        {
            if (ewcmbHoraDescarga.SelectedItem == null) return;

            string lcSiguienteHora = _oLiveUpdate._ObtenerSiguienteHora(((KeyValuePair<string, string>)ewcmbHoraDescarga.SelectedItem).Key);
            if (!string.IsNullOrWhiteSpace(lcSiguienteHora))
            {
                ewcmbHoraInstala.SelectedValue = lcSiguienteHora;
            }
        }
        /// <summary>
        /// Only "Automatic" enables the check hour and the download mode. If check is not automatic
        /// and download is "Automatic", download is forced to "Manual". That fires the download
        /// handler, which then disables the install stage in turn.
        /// </summary>
        private void ewcmbTipoComprobar_SelectedValueChanged(object sender, EventArgs e)
        {
            bool lbHabilitar = ((KeyValuePair<string, string>)ewcmbTipoComprobar.SelectedItem).Key == "Automatic";
            ewcmbHoraComprobar.Enabled = lbHabilitar;
            ewcmbTipoDescarga.Enabled = lbHabilitar;
            ewcmbTipoDescarga.SelectedValue = lbHabilitar || ((KeyValuePair<string, string>)ewcmbTipoDescarga.SelectedItem).Key != "Automatic" ? ewcmbTipoDescarga.SelectedValue : "Manual";
        }
        /// <summary>
        /// Same rule for the next stage: a non-automatic download disables its hour and the install
        /// mode, and drops an automatic install to "Manual".
        /// </summary>
        private void ewcmbTipoDescarga_SelectedValueChanged(object sender, EventArgs e)
        {
            bool lbHabilitar = ((KeyValuePair<string, string>)ewcmbTipoDescarga.SelectedItem).Key == "Automatic";
            ewcmbHoraDescarga.Enabled = lbHabilitar;
            ewcmbTipoInstala.Enabled = lbHabilitar;
            ewcmbTipoInstala.SelectedValue = lbHabilitar || ((KeyValuePair<string, string>)ewcmbTipoInstala.SelectedItem).Key != "Automatic" ? ewcmbTipoInstala.SelectedValue : "Manual";
        }
        /// <summary>
        /// Last stage of the chain: it only enables or disables its own hour combo.
        /// </summary>
        private void ewcmbTipoInstala_SelectedValueChanged(object sender, EventArgs e)
        {
            bool lbHabilitar = ((KeyValuePair<string, string>)ewcmbTipoInstala.SelectedItem).Key == "Automatic";
            ewcmbHoraInstala.Enabled = lbHabilitar;
        }

        /// <summary>
        /// Advanced options are handled entirely by the LiveUpdate object, outside this dialog.
        /// </summary>
        private void ewbtAvanzada_Click(object sender, EventArgs e)
        {
            _oLiveUpdate._EjecutarConfiguracion();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The _Titulo set here is replaced by ConstructorVarios at construction.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLiveUpdate));
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewcmbTipoInstala = new brinoria.objetos.ewcombobox();
            this.ewcmbTipoDescarga = new brinoria.objetos.ewcombobox();
            this.ewcmbHoraInstala = new brinoria.objetos.ewcombobox();
            this.ewcmbHoraDescarga = new brinoria.objetos.ewcombobox();
            this.ewcmbHoraComprobar = new brinoria.objetos.ewcombobox();
            this.ewcmbTipoComprobar = new brinoria.objetos.ewcombobox();
            this.lblInstala = new System.Windows.Forms.Label();
            this.lblComproba = new System.Windows.Forms.Label();
            this.lblDescarga = new System.Windows.Forms.Label();
            this.ewbtAvanzada = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTitulo1._Panel.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(403, 163);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(-80, -12);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(278, 163);
            // 
            // ewPanelTitulo1._Panel
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewcmbTipoInstala);
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewcmbTipoDescarga);
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewcmbHoraInstala);
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewcmbHoraDescarga);
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewcmbHoraComprobar);
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewcmbTipoComprobar);
            this.ewPanelTitulo1._Panel.Controls.Add(this.lblInstala);
            this.ewPanelTitulo1._Panel.Controls.Add(this.lblComproba);
            this.ewPanelTitulo1._Panel.Controls.Add(this.lblDescarga);
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(525, 146);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Configuración actualizaciones Sage 50c";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(9, 9);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(525, 146);
            this.ewPanelTitulo1.TabIndex = 4;
            // 
            // ewcmbTipoInstala
            // 
            this.ewcmbTipoInstala._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbTipoInstala._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbTipoInstala.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbTipoInstala.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbTipoInstala.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbTipoInstala.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbTipoInstala.FormattingEnabled = true;
            this.ewcmbTipoInstala.Location = new System.Drawing.Point(258, 101);
            this.ewcmbTipoInstala.Name = "ewcmbTipoInstala";
            this.ewcmbTipoInstala.Size = new System.Drawing.Size(121, 24);
            this.ewcmbTipoInstala.TabIndex = 5;
            // 
            // ewcmbTipoDescarga
            // 
            this.ewcmbTipoDescarga._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbTipoDescarga._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbTipoDescarga.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbTipoDescarga.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbTipoDescarga.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbTipoDescarga.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbTipoDescarga.FormattingEnabled = true;
            this.ewcmbTipoDescarga.Location = new System.Drawing.Point(258, 71);
            this.ewcmbTipoDescarga.Name = "ewcmbTipoDescarga";
            this.ewcmbTipoDescarga.Size = new System.Drawing.Size(121, 24);
            this.ewcmbTipoDescarga.TabIndex = 3;
            // 
            // ewcmbHoraInstala
            // 
            this.ewcmbHoraInstala._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbHoraInstala._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbHoraInstala.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbHoraInstala.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbHoraInstala.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbHoraInstala.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbHoraInstala.FormattingEnabled = true;
            this.ewcmbHoraInstala.Location = new System.Drawing.Point(384, 101);
            this.ewcmbHoraInstala.Name = "ewcmbHoraInstala";
            this.ewcmbHoraInstala.Size = new System.Drawing.Size(130, 24);
            this.ewcmbHoraInstala.TabIndex = 6;
            // 
            // ewcmbHoraDescarga
            // 
            this.ewcmbHoraDescarga._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbHoraDescarga._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbHoraDescarga.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbHoraDescarga.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbHoraDescarga.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbHoraDescarga.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbHoraDescarga.FormattingEnabled = true;
            this.ewcmbHoraDescarga.Location = new System.Drawing.Point(384, 71);
            this.ewcmbHoraDescarga.Name = "ewcmbHoraDescarga";
            this.ewcmbHoraDescarga.Size = new System.Drawing.Size(130, 24);
            this.ewcmbHoraDescarga.TabIndex = 4;
            // 
            // ewcmbHoraComprobar
            // 
            this.ewcmbHoraComprobar._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbHoraComprobar._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbHoraComprobar.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbHoraComprobar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbHoraComprobar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbHoraComprobar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbHoraComprobar.FormattingEnabled = true;
            this.ewcmbHoraComprobar.Location = new System.Drawing.Point(384, 41);
            this.ewcmbHoraComprobar.Name = "ewcmbHoraComprobar";
            this.ewcmbHoraComprobar.Size = new System.Drawing.Size(130, 24);
            this.ewcmbHoraComprobar.TabIndex = 2;
            // 
            // ewcmbTipoComprobar
            // 
            this.ewcmbTipoComprobar._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbTipoComprobar._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbTipoComprobar.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbTipoComprobar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbTipoComprobar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbTipoComprobar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbTipoComprobar.FormattingEnabled = true;
            this.ewcmbTipoComprobar.Location = new System.Drawing.Point(258, 41);
            this.ewcmbTipoComprobar.Name = "ewcmbTipoComprobar";
            this.ewcmbTipoComprobar.Size = new System.Drawing.Size(121, 24);
            this.ewcmbTipoComprobar.TabIndex = 1;
            // 
            // lblInstala
            // 
            this.lblInstala.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInstala.Location = new System.Drawing.Point(11, 104);
            this.lblInstala.Name = "lblInstala";
            this.lblInstala.Size = new System.Drawing.Size(197, 26);
            this.lblInstala.TabIndex = 61;
            this.lblInstala.Text = "Instalación actualizaciones";
            // 
            // lblComproba
            // 
            this.lblComproba.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblComproba.Location = new System.Drawing.Point(11, 44);
            this.lblComproba.Name = "lblComproba";
            this.lblComproba.Size = new System.Drawing.Size(285, 26);
            this.lblComproba.TabIndex = 59;
            this.lblComproba.Text = "Comprobar actualizaciones disponibles";
            // 
            // lblDescarga
            // 
            this.lblDescarga.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescarga.Location = new System.Drawing.Point(11, 74);
            this.lblDescarga.Name = "lblDescarga";
            this.lblDescarga.Size = new System.Drawing.Size(299, 26);
            this.lblDescarga.TabIndex = 60;
            this.lblDescarga.Text = "Descarga de actualizaciones disponibles";
            // 
            // ewbtAvanzada
            // 
            this.ewbtAvanzada._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtAvanzada._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtAvanzada._Tooltip = "";
            this.ewbtAvanzada.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbtAvanzada.Location = new System.Drawing.Point(20, 165);
            this.ewbtAvanzada.Name = "ewbtAvanzada";
            this.ewbtAvanzada.Size = new System.Drawing.Size(137, 42);
            this.ewbtAvanzada.TabIndex = 5;
            this.ewbtAvanzada.Text = "Opciones avanzadas";
            this.ewbtAvanzada.UseVisualStyleBackColor = true;
            this.ewbtAvanzada.Click += new System.EventHandler(this.ewbtAvanzada_Click);
            // 
            // frmLiveUpdate
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(538, 218);
            this.Controls.Add(this.ewbtAvanzada);
            this.Controls.Add(this.ewPanelTitulo1);
            this.Name = "frmLiveUpdate";
            this.Text = "Configuración actualizaciones";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewPanelTitulo1, 0);
            this.Controls.SetChildIndex(this.ewbtAvanzada, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTitulo1._Panel.ResumeLayout(false);
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}

/*
 * A WinForms user control for editing a daily send and receive schedule. It binds checkboxes,
 * masked time fields and email boxes to a ConfComOffline object. In central mode it also shows a
 * grid for choosing branches. The constructor reads the offline mode and hides the central-only
 * controls. A caller must then assign _Negocio and call _Binding. After that, each checkbox
 * handler validates the change, may revert it, and calls SetReadOnlyTo to recompute which fields
 * are enabled. _Isbinding is shared state that keeps those validations quiet while bindings push
 * values into the controls.
 */
#region Using
    using gardenix.offline.Negocio.Mantes;
    using gardenix.offline.DataAccess.Repository;
    using gardenix.offline.Negocio.Clases;
    using brinoria.@global.DependencyInjection;
    using brinoria.ewbase;
    using brinoria.functions;
    using brinoria.@global;
    using brinoria.interficies;
    using brinoria.objetos;
    using brinoria.objetos.UserControls;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
#endregion

namespace gardenix.offline.Visual.UserControls
{
/// <summary>
/// _Negocio must be assigned before _Binding runs or a notification checkbox changes, because both
/// dereference it without a null check.
/// </summary>
public class ConfiguracionPeriodicidadEnvioRecepcionUC : UserControl
{
#region Campos
    /// <summary>Carga y guarda los datos de negocio</summary>
    public ConfComOffline _Negocio;

    /// <summary>Si esta en modo central o no</summary>
    private bool _EsCentral = false;

    /// <summary>si está cargando el binding de sucursales</summary>
    private bool _Isbinding = false;
    /// <summary>
    /// Backing field for _ReadOnly. Every CheckedChanged handler reapplies it through
    /// SetReadOnlyTo, and the grid click handler checks it directly.
    /// </summary>
    private bool _lReadOnly = false;

    private IContainer components = null;
    private ewpanel PanelRecepcion;
    private ewcheckbox chkRecalculoStock;
    private ewtextbox txtEmailRecepcion;
    private ewlabel lblEmailRecepcion;
    private ewlabel ewlabel2;
    private ewcheckbox chkNotificacionRecepcion;
    private ewlabel ewlabel3;
    private ewcheckbox chkRecepcion;
    private brinoria.objetos.UserControls.ewPanelTitulo TituloRecepcion;
    private ewpanel PanelEnvio;
    private ewtextbox txtEmailEnvio;
    private ewlabel lblEmailEnvio;
    private ewlabel lblHoraEnvio;
    private ewcheckbox chNotificacionEnvio;
    private ewlabel lblPeriodicidadEnvio;
    private ewcheckbox chkEnvio;
    private brinoria.objetos.UserControls.ewPanelTitulo TituloEnvio;
    private ewPanelTitulo TituloSucursales;
    private ewpanel panelGridSucursales;
    /// <summary>
    /// Columns come only from the designer and map by DataPropertyName. Handlers address the
    /// selection cell as index 0 and the branch code as index 1.
    /// </summary>
    public ewgrid gridSucursales;
    private ewtablelayoutpanel TablaPpal;
    private ewpanel panelStock;
    private ewpanel panelRecepcionNotificacion;
    private ewpanel panelEnvioNotificacion;
    /// <summary>
    /// Added inside the grid's own Controls, positioned over the header of the selection column,
    /// and acts as a select-all toggle.
    /// </summary>
    private CheckBox chkSeleccionarTodo;
    /// <summary>
    /// Bound to the row property Seleccionada. It is changed only in code, since the grid's
    /// EditMode is EditProgrammatically.
    /// </summary>
    private brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn Selection;
    private DataGridViewTextBoxColumn Codigo;
    private DataGridViewTextBoxColumn Nombre;
    /// <summary>
    /// Hidden column bound to activa. Handlers read it by name to decide whether a row may be
    /// selected.
    /// </summary>
    private DataGridViewTextBoxColumn Activa;
    /// <summary>
    /// Mask 00:00 with DateTime as the validating type, so the text holds hours and minutes such as
    /// 07:30.
    /// </summary>
    private ewmaskedtextbox txtHoraEnvio;
    private ewmaskedtextbox txtHoraRecepcion;
#endregion Campos
#region Constructor
    /// <summary>Constructor del formulario</summary>
    public ConfiguracionPeriodicidadEnvioRecepcionUC()
    {
        // Runs first so every control exists before SetModoCentralTo and the AutoGenerateColumns
        // setting touch them.
        InitializeComponent();

        // When the executable flag is off, configuration lookup is skipped and the designer
        // defaults remain.
        if (!EW_GLOBAL._EsEjecutable)
            return;

        OfflineConfig _ConfigOffline = DependencyInjector.Instance.Retrieve<OfflineConfig>();
        // Central mode only when TIPOOFFLINE equals "CENTRAL" exactly. Any other value selects
        // branch mode.
        _EsCentral = (_ConfigOffline.GetValorVariable(EnumVariables.TIPOOFFLINE, 0) == "CENTRAL");
        // In branch mode this hides the stock checkbox, the branches title and the grid.
        SetModoCentralTo(_EsCentral);
        // Keeps binding from adding a column per property of the branch objects, so only the four
        // designer columns appear.
        gridSucursales.AutoGenerateColumns = false;
    }
#endregion Constructor

#region Funciones
    #region public
    /// <summary>FunciOn que se encarga del binding del UC</summary>
    public void _Binding()
    {
        // Reading values into bound checkboxes fires their CheckedChanged handlers. This flag
        // stops the "at least one" check and the mail-configuration check from reverting values
        // while binding.
        _Isbinding = true;
        
        // The labels depend on direction: a central sends to and receives from branches, and a
        // branch exchanges with the central.
        if(_EsCentral)
        {
            chkEnvio.Text = "Envío de datos a sucursales";
            chkRecepcion.Text = "Recepción de datos de sucursales";
        }
        else
        {
            chkEnvio.Text = "Envío de datos a la central";
            chkRecepcion.Text = "Recepción de datos de la central";
        }

        gridSucursales.Columns[gridSucursales.Columns.Count - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

        #region DataBindings
        //Datos de negocio
        if (chkEnvio.DataBindings["Checked"] != null)
            chkEnvio.DataBindings[0].ReadValue();
        else
            chkEnvio.DataBindings.Add("Checked", _Negocio, "Envio", true);

        // Each block here follows the same pattern. If the control already has a binding for the
        // property, ReadValue refreshes it from _Negocio. Otherwise a formatting-enabled binding
        // is added. This lets _Binding be called repeatedly without duplicating bindings.
        if (chkRecepcion.DataBindings["Checked"] != null)
            chkRecepcion.DataBindings[0].ReadValue();
        else
            chkRecepcion.DataBindings.Add("Checked", _Negocio, "Recepcion", true);

        // The time text maps to _HoraEnvio. The mask controls the shape of what the user can type.
        if (txtHoraEnvio.DataBindings["Text"] != null)
            txtHoraEnvio.DataBindings[0].ReadValue();
        else
            txtHoraEnvio.DataBindings.Add("Text", _Negocio, "_HoraEnvio", true);

        if (txtHoraRecepcion.DataBindings["Text"] != null)
            txtHoraRecepcion.DataBindings[0].ReadValue();
        else
            txtHoraRecepcion.DataBindings.Add("Text", _Negocio, "_HoraRecepcion", true);

        if (chNotificacionEnvio.DataBindings["Checked"] != null)
            chNotificacionEnvio.DataBindings[0].ReadValue();
        else
            chNotificacionEnvio.DataBindings.Add("Checked", _Negocio, "_NotificarEnvio", true);

        if (chkNotificacionRecepcion.DataBindings["Checked"] != null)
            chkNotificacionRecepcion.DataBindings[0].ReadValue();
        else
            chkNotificacionRecepcion.DataBindings.Add("Checked", _Negocio, "_NotificarRecepcion", true);

        // The email text boxes allow up to 150 characters each.
        if (txtEmailEnvio.DataBindings["Text"] != null)
            txtEmailEnvio.DataBindings[0].ReadValue();
        else
            txtEmailEnvio.DataBindings.Add("Text", _Negocio, "_EmailsNotificacionEnvio", true);

        if (txtEmailRecepcion.DataBindings["Text"] != null)
            txtEmailRecepcion.DataBindings[0].ReadValue();
        else
            txtEmailRecepcion.DataBindings.Add("Text", _Negocio, "_EmailsNotificacionRecepcion", true);

        // Bound in both modes, even though the checkbox is visible only in central mode.
        if (chkRecalculoStock.DataBindings["Checked"] != null)
            chkRecalculoStock.DataBindings[0].ReadValue();
        else
            chkRecalculoStock.DataBindings.Add("Checked", _Negocio, "_RecalcularStock", true);
        #endregion DataBindings

        // Loads the branch list into _Negocio._Sucursales. It must precede the DataSource
        // assignment or the grid would bind the previous list.
        _Negocio.SucursalesSucurConf();
        gridSucursales.DataSource = _Negocio._Sucursales;

        _Isbinding = false;
    }
    #endregion public

    #region private

    /// <summary>SetReadOnlyTo</summary>
    /// <param name="valor">valor</param>
    private void SetReadOnlyTo(bool valor)
    {
        // Enabling rules: the send and receive boxes are editable only in central mode when not
        // read-only. Time, notification and stock fields follow their main checkbox.
        chkEnvio.Enabled = !valor && _EsCentral;
        txtHoraEnvio.Enabled = !valor && chkEnvio.Checked;
        chNotificacionEnvio.Enabled = !valor && chkEnvio.Checked;
        // Example: with valor false, chkEnvio checked and chNotificacionEnvio unchecked, this is
        // false || false || true, so the email box stays read-only until notification is ticked.
        txtEmailEnvio.ReadOnly = valor || !chkEnvio.Checked || !chNotificacionEnvio.Checked;

        chkRecepcion.Enabled = !valor && _EsCentral;
        txtHoraRecepcion.Enabled = !valor && chkRecepcion.Checked;
        chkNotificacionRecepcion.Enabled = !valor && chkRecepcion.Checked;
        txtEmailRecepcion.ReadOnly = valor || !chkRecepcion.Checked || !chkNotificacionRecepcion.Checked;
        chkRecalculoStock.Enabled = !valor && chkRecepcion.Checked;

        // Grid ReadOnly alone does not block the selection toggle, which sets cell values in code.
        // That is why the click handler checks _lReadOnly itself.
        gridSucursales.ReadOnly = valor;
        chkSeleccionarTodo.Enabled = !valor;
    }

    /// <summary>SetModoCentralTo</summary>
    /// <param name="valor">valor</param>
    private void SetModoCentralTo(bool valor)
    {
        chkRecalculoStock.Visible = valor;
        TituloSucursales.Visible = valor;
        gridSucursales.Visible = valor;
    }
#endregion private
#endregion Funciones

#region Propiedades
    /// <summary>_ActivacionEnvio</summary>
    public bool EnvioActivo
    {
        // Compares CheckState, so an indeterminate box reads false here. Enviar uses Checked,
        // which is true for indeterminate.
        get { return (chkEnvio.CheckState == System.Windows.Forms.CheckState.Checked);}
        set { chkEnvio.Checked = value; }
    }

    /// <summary>Devuelve true si en la configuracion se ha marcado para enviar datos</summary>
    /// <returns>Bool: true si se han marcado para enviar</returns>
    public bool Enviar()
    {
        return chkEnvio.Checked;
    }

    /// <summary>Devuelve true si en la configuracion se ha marcado para recibir datos</summary>
    /// <returns>Bool: true si se han marcado para recibir</returns>
    public bool Recibir()
    {
        return chkRecepcion.Checked;
    }
    /// <summary>_HoraParaEnvio</summary>
    public string HoraParaEnvio
    {
        get { return txtHoraEnvio.Text; }
        set { txtHoraEnvio.Text = value; }
    }

    /// <summary>_ActivacionRecepcion</summary>
    public bool RecepcionActiva
    {
        get { return (chkRecepcion.CheckState == System.Windows.Forms.CheckState.Checked);}
        set { chkRecepcion.Checked = value; }
    }

    /// <summary>_HoraParaRecepcion</summary>
    public string HoraParaRecepcion
    {
        get { return txtHoraRecepcion.Text; }
        set { txtHoraRecepcion.Text = value; }
    }

    /// <summary>_NotificarEnvio</summary>
    public bool NotificarEnvio
    {
        get { return (chNotificacionEnvio.CheckState == System.Windows.Forms.CheckState.Checked);}
        set { chNotificacionEnvio.Checked = value; }
    }

    /// <summary>_EmailParaNotificarEnvio</summary>
    public string EmailParaNotificarEnvio
    {
        get { return txtEmailEnvio.Text; }
        set { txtEmailEnvio.Text = value; }
    }

    /// <summary>_NotificarRecepcion</summary>
    public bool NotificarRecepcion
    {
        get { return (chkNotificacionRecepcion.CheckState == System.Windows.Forms.CheckState.Checked);}
        set { chkNotificacionRecepcion.Checked = value; }
    }

    /// <summary>_EmailParaNotificarRecepcion</summary>
    public string EmailParaNotificarRecepcion
    {
        get { return txtEmailRecepcion.Text; }
        set { txtEmailRecepcion.Text = value; }
    }

    /// <summary>_RecalcularStock</summary>
    public bool RecalcularStock
    {
        get { return (chkRecalculoStock.CheckState == System.Windows.Forms.CheckState.Checked); }
        set { chkRecalculoStock.Checked = value; }
    }

    /// <summary>_ReadOnly</summary>
    public bool _ReadOnly
    {
        get
        {
            return _lReadOnly;
        }
        set
        {
            _lReadOnly = value;
            // Stores the flag, then recomputes enabled states at once so the UI matches without
            // waiting for a checkbox event.
            SetReadOnlyTo(value);
        }
    }

#endregion Propiedades

#region Eventos
    /// <summary>chkSeleccionarTodo_CheckedChanged</summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    private void chkSeleccionarTodo_CheckedChanged(object sender, EventArgs e)
    {
        // Only wired to chkSeleccionarTodo, so the cast holds. The checkbox is disabled in
        // read-only mode, which is why this loop does not check _lReadOnly.
        CheckBox checkbox = (CheckBox)sender;
        gridSucursales.Focus();
        for (int i = 0; i < gridSucursales.Rows.Count; i++)
        {
            DataGridViewRow row = gridSucursales.Rows[i];
            // Inactive branches are skipped, so select-all never marks them. Each change on an
            // active row is also sent to _Negocio keyed by the code in column 1.
            if (Convert.ToBoolean(row.Cells["activa"].Value))
            {
                row.Cells[0].Value = checkbox.Checked;
                this._Negocio.SeleccionarSucursal(row.Cells[1].Value.ToString(), checkbox.Checked);
            }
        }
    }

    /// <summary>gridSucursales_CellContentClick</summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    private void gridSucursales_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
        // RowIndex -1 is the header row. Only clicks on the selection column of a data row,
        // outside read-only mode, toggle anything.
        if (e.RowIndex >= 0 && e.ColumnIndex == 0 && !_lReadOnly)
        {
            DataGridViewRow row = gridSucursales.Rows[e.RowIndex];
            if (Convert.ToBoolean(row.Cells["activa"].Value))
            {
                // Example: a cell holding false becomes true, then SeleccionarSucursal(code, true)
                // records it in the business object.
                row.Cells[0].Value = !Convert.ToBoolean(row.Cells[0].Value);
                _Negocio.SeleccionarSucursal(row.Cells[1].Value.ToString(), Convert.ToBoolean(row.Cells[0].Value));
            }
            else
            {
                // An inactive row is left unchanged, and the user gets a warning instead.
                FUNCTIONS._MessageBox("La sucursal no está activa y no se puede seleccionar.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }
    }

    /// <summary>Habilita o deshabilita los campos necesarios del UC</summary>
    /// <param name="sender">Datos del emisor del evento</param>
    /// <param name="e">Argumentos del evento</param>
    private void chkEnvio_CheckedChanged(object sender, EventArgs e)
    {
        // Example: receive already off and the user unchecks send. The warning shows, and send is
        // set back on. That refires this handler with send checked, so no second message appears,
        // and SetReadOnlyTo runs in both calls.
        if (!_Isbinding && !chkEnvio.Checked && !chkRecepcion.Checked)
        {
            FUNCTIONS._MessageBox("Debe configurar Envío o Recepción como mínimo.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            chkEnvio.Checked = !chkEnvio.Checked;
        }
        SetReadOnlyTo(_lReadOnly);
    }

    /// <summary>Habilita o deshabilita los campos necesarios del UC</summary>
    /// <param name="sender">Datos del emisor del evento</param>
    /// <param name="e">Argumentos del evento</param>
    private void chkRecepcion_CheckedChanged(object sender, EventArgs e)
    {
        // Mirror of the send handler. Unchecking receive while send is off is reverted the same
        // way.
        if (!_Isbinding && !chkEnvio.Checked && !chkRecepcion.Checked)
        {
            FUNCTIONS._MessageBox("Debe configurar Envío o Recepción como mínimo.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            chkRecepcion.Checked = !chkRecepcion.Checked;
        }
        SetReadOnlyTo(_lReadOnly);
    }

    /// <summary>chNotificacionEnvio_CheckedChanged</summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    private void chNotificacionEnvio_CheckedChanged(object sender, EventArgs e)
    {
        // The check is skipped while _Estado is MostrandoRegistro. Otherwise the communication
        // configuration is loaded fresh on each change.
        if (_Negocio._Estado != ewMante._EstadosMantenimiento.MostrandoRegistro)
        {
            ConfigComunicaBizRule configComunicaBizRule = new ConfigComunicaBizRule();
            configComunicaBizRule._Load();
            // Applies only when ticking the box, outside binding, with connection type "0". That
            // case needs a sender address and SMTP server, plus user and password when
            // authentication is required.
            if (!_Isbinding && chNotificacionEnvio.Checked && configComunicaBizRule._TipoConexion == "0")
            {
                if (String.IsNullOrEmpty(configComunicaBizRule._EmailFrom) ||
                    String.IsNullOrEmpty(configComunicaBizRule._Smtp) ||
                    (configComunicaBizRule._RequiereAutenticacion == true &&
                      (String.IsNullOrEmpty(configComunicaBizRule._UserMail) ||
                        String.IsNullOrEmpty(configComunicaBizRule._ClaveMail))))
                {
                    FUNCTIONS._MessageBox("Es necesario rellenar los datos de configuración de envío de Email en Grupos de Empresa. Addon Offline", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    // Unticks the box. The refired handler sees it unchecked and skips validation.
                    chNotificacionEnvio.Checked = !chNotificacionEnvio.Checked;
                }
            }
        }
        SetReadOnlyTo(_lReadOnly);
    }

    /// <summary>chkNotificacionRecepcion_CheckedChanged</summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    private void chkNotificacionRecepcion_CheckedChanged(object sender, EventArgs e)
    {
        // Same mail-configuration check as the send notification, applied to the reception
        // notification box.
        if (_Negocio._Estado != ewMante._EstadosMantenimiento.MostrandoRegistro)
        {
            ConfigComunicaBizRule configComunicaBizRule = new ConfigComunicaBizRule();
            configComunicaBizRule._Load();
            if (!_Isbinding && chkNotificacionRecepcion.Checked && configComunicaBizRule._TipoConexion == "0")
            {
                if (String.IsNullOrEmpty(configComunicaBizRule._EmailFrom) ||
                    String.IsNullOrEmpty(configComunicaBizRule._Smtp) ||
                    (configComunicaBizRule._RequiereAutenticacion == true &&
                      (String.IsNullOrEmpty(configComunicaBizRule._UserMail) ||
                        String.IsNullOrEmpty(configComunicaBizRule._ClaveMail))))
                {
                    FUNCTIONS._MessageBox("Es necesario rellenar los datos de configuración de envío de Email en Grupos de Empresa. Addon Offline", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    chkNotificacionRecepcion.Checked = !chkNotificacionRecepcion.Checked;
                }
            }
        }
        SetReadOnlyTo(_lReadOnly);
    }
#endregion Eventos

    #region Codigo generado por el Diseñador de Windows Forms

    /// <summary>
    ///   Limpiar los recursos que se estén utilizando.
    /// </summary>
    /// <param name="disposing">
    ///   true si los recursos administrados se deben desechar; false en caso contrario.
    /// </param>
    protected override void Dispose(bool disposing)
    {
        // Disposes the designer component container only on explicit disposal, then lets the base
        // class release the child controls.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    /// <summary>
    ///   Metodo necesario para admitir el Diseñador. No se puede modificar
    ///   el contenido del metodo con el editor de codigo.
    /// </summary>
    private void InitializeComponent()
    {
        DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();

        PanelRecepcion = new ewpanel();
        txtHoraRecepcion = new ewmaskedtextbox();
        ewlabel2 = new ewlabel();
        ewlabel3 = new ewlabel();
        chkRecepcion = new ewcheckbox();
        chkRecalculoStock = new ewcheckbox();
        txtEmailRecepcion = new ewtextbox();
        lblEmailRecepcion = new ewlabel();
        chkNotificacionRecepcion = new ewcheckbox();
        TituloRecepcion = new ewPanelTitulo();
        PanelEnvio = new ewpanel();
        txtHoraEnvio = new ewmaskedtextbox();
        lblHoraEnvio = new ewlabel();
        lblPeriodicidadEnvio = new ewlabel();
        chkEnvio = new ewcheckbox();
        txtEmailEnvio = new ewtextbox();
        lblEmailEnvio = new ewlabel();
        chNotificacionEnvio = new ewcheckbox();
        TituloEnvio = new ewPanelTitulo();
        TituloSucursales = new ewPanelTitulo();
        panelGridSucursales = new ewpanel();
        gridSucursales = new ewgrid();
        Selection = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn();
        Codigo = new System.Windows.Forms.DataGridViewTextBoxColumn();
        Nombre = new System.Windows.Forms.DataGridViewTextBoxColumn();
        Activa = new System.Windows.Forms.DataGridViewTextBoxColumn();
        chkSeleccionarTodo = new System.Windows.Forms.CheckBox();
        TablaPpal = new ewtablelayoutpanel();
        panelStock = new ewpanel();
        panelRecepcionNotificacion = new ewpanel();
        panelEnvioNotificacion = new ewpanel();
        PanelRecepcion.SuspendLayout();
        TituloRecepcion.SuspendLayout();
        PanelEnvio.SuspendLayout();
        TituloEnvio.SuspendLayout();
        TituloSucursales.SuspendLayout();
        panelGridSucursales.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)gridSucursales).BeginInit();
        gridSucursales.SuspendLayout();
        TablaPpal.SuspendLayout();
        panelStock.SuspendLayout();
        panelRecepcionNotificacion.SuspendLayout();
        panelEnvioNotificacion.SuspendLayout();
        SuspendLayout();
        //
        //PanelRecepcion
        //
        PanelRecepcion.Controls.Add(txtHoraRecepcion);
        PanelRecepcion.Controls.Add(ewlabel2);
        PanelRecepcion.Controls.Add(ewlabel3);
        PanelRecepcion.Controls.Add(chkRecepcion);
        PanelRecepcion.Dock = System.Windows.Forms.DockStyle.Fill;
        PanelRecepcion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        PanelRecepcion.Location = new System.Drawing.Point(403, 32);
        PanelRecepcion.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
        PanelRecepcion.Name = "PanelRecepcion";
        PanelRecepcion.Size = new System.Drawing.Size(394, 60);
        PanelRecepcion.TabIndex = 7;
        //
        //txtHoraRecepcion
        //
        txtHoraRecepcion._ErrorValidation = false;
        txtHoraRecepcion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
        txtHoraRecepcion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
        txtHoraRecepcion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
        txtHoraRecepcion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        txtHoraRecepcion.Location = new System.Drawing.Point(210, 28);
        txtHoraRecepcion.Mask = "00:00";
        txtHoraRecepcion.Name = "txtHoraRecepcion";
        txtHoraRecepcion.Size = new System.Drawing.Size(53, 24);
        txtHoraRecepcion.TabIndex = 12;
        txtHoraRecepcion.ValidatingType = typeof(System.DateTime);
        //
        //ewlabel2
        //
        ewlabel2._Localizacion = LocalizacionOpcion.sage;
        ewlabel2.AutoSize = true;
        ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        ewlabel2.Location = new System.Drawing.Point(150, 31);
        ewlabel2.Name = "ewlabel2";
        ewlabel2.Size = new System.Drawing.Size(39, 17);
        ewlabel2.TabIndex = 10;
        ewlabel2.Text = "A las:";
        //
        //ewlabel3
        //
        ewlabel3._Localizacion = LocalizacionOpcion.sage;
        ewlabel3.AutoSize = true;
        ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        ewlabel3.Location = new System.Drawing.Point(30, 31);
        ewlabel3.Name = "ewlabel3";
        ewlabel3.Size = new System.Drawing.Size(78, 17);
        ewlabel3.TabIndex = 9;
        ewlabel3.Text = "Diariamente";
        //
        //chkRecepcion
        //
        chkRecepcion._DescripcionError = "";
        chkRecepcion._DescripcionOpcional = null;
        chkRecepcion._EditMode = false;
        chkRecepcion._EsOpcionalConfigUser = false;
        chkRecepcion._GuardarEnSettings = false;
        chkRecepcion._OpcionConfiguracion = "";
        chkRecepcion._PermitirConfigUser = true;
        chkRecepcion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
        chkRecepcion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
        chkRecepcion._UsuarioPermiteConfigUser = false;
        chkRecepcion.AutoSize = true;
        chkRecepcion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        chkRecepcion.Location = new System.Drawing.Point(15, 5);
        chkRecepcion.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
        chkRecepcion.Name = "chkRecepcion";
        chkRecepcion.Size = new System.Drawing.Size(226, 21);
        chkRecepcion.TabIndex = 8;
        chkRecepcion.Text = "Recepción de datos de sucursales";
        chkRecepcion.UseVisualStyleBackColor = true;
        chkRecepcion.CheckedChanged += new System.EventHandler(chkRecepcion_CheckedChanged);
        //
        //chkRecalculoStock
        //
        chkRecalculoStock._DescripcionError = "";
        chkRecalculoStock._DescripcionOpcional = null;
        chkRecalculoStock._EditMode = false;
        chkRecalculoStock._EsOpcionalConfigUser = false;
        chkRecalculoStock._GuardarEnSettings = false;
        chkRecalculoStock._OpcionConfiguracion = "";
        chkRecalculoStock._PermitirConfigUser = true;
        chkRecalculoStock._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
        chkRecalculoStock._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
        chkRecalculoStock._UsuarioPermiteConfigUser = false;
        chkRecalculoStock.AutoSize = true;
        chkRecalculoStock.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        chkRecalculoStock.Location = new System.Drawing.Point(30, 5);
        chkRecalculoStock.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
        chkRecalculoStock.Name = "chkRecalculoStock";
        chkRecalculoStock.Size = new System.Drawing.Size(363, 21);
        chkRecalculoStock.TabIndex = 21;
        chkRecalculoStock.Text = "No realizar recálculo de stock al recibir datos de sucursal";
        chkRecalculoStock.UseVisualStyleBackColor = true;
        //
        //txtEmailRecepcion
        //
        txtEmailRecepcion._CanChangeStyle = false;
        txtEmailRecepcion._DescripcionError = "";
        txtEmailRecepcion._DescripcionOpcional = null;
        txtEmailRecepcion._EditMode = false;
        txtEmailRecepcion._ErrorValidation = false;
        txtEmailRecepcion._EsOpcionalConfigUser = false;
        txtEmailRecepcion._NoMostrarTecladoTactil = false;
        txtEmailRecepcion._PasswordChar = '\0';
        txtEmailRecepcion._PermitirConfigUser = true;
        txtEmailRecepcion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
        txtEmailRecepcion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
        txtEmailRecepcion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
        txtEmailRecepcion._SoloNumeros = false;
        txtEmailRecepcion._Tactil_Teclat_Numeric = false;
        txtEmailRecepcion._Tooltip = "";
        txtEmailRecepcion._UsuarioPermiteConfigUser = false;
        txtEmailRecepcion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
        txtEmailRecepcion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        txtEmailRecepcion.Location = new System.Drawing.Point(110, 32);
        txtEmailRecepcion.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
        txtEmailRecepcion.MaxLength = 150;
        txtEmailRecepcion.Name = "txtEmailRecepcion";
        txtEmailRecepcion.Size = new System.Drawing.Size(260, 24);
        txtEmailRecepcion.TabIndex = 19;
        //
        //lblEmailRecepcion
        //
        lblEmailRecepcion._Localizacion = LocalizacionOpcion.sage;
        lblEmailRecepcion.AutoSize = true;
        lblEmailRecepcion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        lblEmailRecepcion.Location = new System.Drawing.Point(50, 36);
        lblEmailRecepcion.Name = "lblEmailRecepcion";
        lblEmailRecepcion.Size = new System.Drawing.Size(42, 17);
        lblEmailRecepcion.TabIndex = 18;
        lblEmailRecepcion.Text = "Email:";
        //
        //chkNotificacionRecepcion
        //
        chkNotificacionRecepcion._DescripcionError = "";
        chkNotificacionRecepcion._DescripcionOpcional = null;
        chkNotificacionRecepcion._EditMode = false;
        chkNotificacionRecepcion._EsOpcionalConfigUser = false;
        chkNotificacionRecepcion._GuardarEnSettings = false;
        chkNotificacionRecepcion._OpcionConfiguracion = "";
        chkNotificacionRecepcion._PermitirConfigUser = true;
        chkNotificacionRecepcion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
        chkNotificacionRecepcion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
        chkNotificacionRecepcion._UsuarioPermiteConfigUser = false;
        chkNotificacionRecepcion.AutoSize = true;
        chkNotificacionRecepcion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        chkNotificacionRecepcion.Location = new System.Drawing.Point(30, 5);
        chkNotificacionRecepcion.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
        chkNotificacionRecepcion.Name = "chkNotificacionRecepcion";
        chkNotificacionRecepcion.Size = new System.Drawing.Size(412, 21);
        chkNotificacionRecepcion.TabIndex = 17;
        chkNotificacionRecepcion.Text = "Enviar notificación por email con resultado de recepción de datos";
        chkNotificacionRecepcion.UseVisualStyleBackColor = true;
        chkNotificacionRecepcion.CheckedChanged += new System.EventHandler(chkNotificacionRecepcion_CheckedChanged);
        //
        //TituloRecepcion
        //
        //
        //TituloRecepcion._Panel
        //
        TituloRecepcion._Panel.Location = new System.Drawing.Point(0, 0);
        TituloRecepcion._Panel.Name = "_Panel";
        TituloRecepcion._Panel.Size = new System.Drawing.Size(200, 100);
        TituloRecepcion._Panel.TabIndex = 1;
        TituloRecepcion._Titulo = "Configuración recepción";
        TituloRecepcion.AllowDrop = true;
        TituloRecepcion.BackColor = System.Drawing.SystemColors.Control;
        TituloRecepcion.Dock = System.Windows.Forms.DockStyle.Fill;
        TituloRecepcion.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        TituloRecepcion.Location = new System.Drawing.Point(400, 0);
        TituloRecepcion.Margin = new System.Windows.Forms.Padding(0);
        TituloRecepcion.Name = "TituloRecepcion";
        TituloRecepcion.Size = new System.Drawing.Size(400, 27);
        TituloRecepcion.TabIndex = 2;
        TituloRecepcion.TabStop = false;
        //
        //PanelEnvio
        //
        PanelEnvio.Controls.Add(txtHoraEnvio);
        PanelEnvio.Controls.Add(lblHoraEnvio);
        PanelEnvio.Controls.Add(lblPeriodicidadEnvio);
        PanelEnvio.Controls.Add(chkEnvio);
        PanelEnvio.Dock = System.Windows.Forms.DockStyle.Fill;
        PanelEnvio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        PanelEnvio.Location = new System.Drawing.Point(3, 32);
        PanelEnvio.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
        PanelEnvio.Name = "PanelEnvio";
        PanelEnvio.Size = new System.Drawing.Size(394, 60);
        PanelEnvio.TabIndex = 1;
        //
        //txtHoraEnvio
        //
        txtHoraEnvio._ErrorValidation = false;
        txtHoraEnvio._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
        txtHoraEnvio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
        txtHoraEnvio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
        txtHoraEnvio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        txtHoraEnvio.Location = new System.Drawing.Point(210, 28);
        txtHoraEnvio.Mask = "00:00";
        txtHoraEnvio.Name = "txtHoraEnvio";
        txtHoraEnvio.Size = new System.Drawing.Size(53, 24);
        txtHoraEnvio.TabIndex = 7;
        txtHoraEnvio.ValidatingType = typeof(System.DateTime);
        //
        //lblHoraEnvio
        //
        lblHoraEnvio._Localizacion = LocalizacionOpcion.sage;
        lblHoraEnvio.AutoSize = true;
        lblHoraEnvio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        lblHoraEnvio.Location = new System.Drawing.Point(150, 31);
        lblHoraEnvio.Name = "lblHoraEnvio";
        lblHoraEnvio.Size = new System.Drawing.Size(39, 17);
        lblHoraEnvio.TabIndex = 5;
        lblHoraEnvio.Text = "A las:";
        //
        //lblPeriodicidadEnvio
        //
        lblPeriodicidadEnvio._Localizacion = LocalizacionOpcion.sage;
        lblPeriodicidadEnvio.AutoSize = true;
        lblPeriodicidadEnvio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        lblPeriodicidadEnvio.Location = new System.Drawing.Point(30, 31);
        lblPeriodicidadEnvio.Name = "lblPeriodicidadEnvio";
        lblPeriodicidadEnvio.Size = new System.Drawing.Size(78, 17);
        lblPeriodicidadEnvio.TabIndex = 4;
        lblPeriodicidadEnvio.Text = "Diariamente";
        //
        //chkEnvio
        //
        chkEnvio._DescripcionError = "";
        chkEnvio._DescripcionOpcional = null;
        chkEnvio._EditMode = false;
        chkEnvio._EsOpcionalConfigUser = false;
        chkEnvio._GuardarEnSettings = false;
        chkEnvio._OpcionConfiguracion = "";
        chkEnvio._PermitirConfigUser = true;
        chkEnvio._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
        chkEnvio._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
        chkEnvio._UsuarioPermiteConfigUser = false;
        chkEnvio.AutoSize = true;
        chkEnvio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        chkEnvio.Location = new System.Drawing.Point(15, 5);
        chkEnvio.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
        chkEnvio.Name = "chkEnvio";
        chkEnvio.Size = new System.Drawing.Size(189, 21);
        chkEnvio.TabIndex = 3;
        chkEnvio.Text = "Envío de datos a sucursales";
        chkEnvio.UseVisualStyleBackColor = true;
        chkEnvio.CheckedChanged += new System.EventHandler(chkEnvio_CheckedChanged);
        //
        //txtEmailEnvio
        //
        txtEmailEnvio._CanChangeStyle = false;
        txtEmailEnvio._DescripcionError = "";
        txtEmailEnvio._DescripcionOpcional = null;
        txtEmailEnvio._EditMode = false;
        txtEmailEnvio._ErrorValidation = false;
        txtEmailEnvio._EsOpcionalConfigUser = false;
        txtEmailEnvio._NoMostrarTecladoTactil = false;
        txtEmailEnvio._PasswordChar = '\0';
        txtEmailEnvio._PermitirConfigUser = true;
        txtEmailEnvio._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
        txtEmailEnvio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
        txtEmailEnvio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
        txtEmailEnvio._SoloNumeros = false;
        txtEmailEnvio._Tactil_Teclat_Numeric = false;
        txtEmailEnvio._Tooltip = "";
        txtEmailEnvio._UsuarioPermiteConfigUser = false;
        txtEmailEnvio.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
        txtEmailEnvio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        txtEmailEnvio.Location = new System.Drawing.Point(110, 32);
        txtEmailEnvio.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
        txtEmailEnvio.MaxLength = 150;
        txtEmailEnvio.Name = "txtEmailEnvio";
        txtEmailEnvio.Size = new System.Drawing.Size(260, 24);
        txtEmailEnvio.TabIndex = 15;
        //
        //lblEmailEnvio
        //
        lblEmailEnvio._Localizacion = LocalizacionOpcion.sage;
        lblEmailEnvio.AutoSize = true;
        lblEmailEnvio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        lblEmailEnvio.Location = new System.Drawing.Point(50, 36);
        lblEmailEnvio.Name = "lblEmailEnvio";
        lblEmailEnvio.Size = new System.Drawing.Size(42, 17);
        lblEmailEnvio.TabIndex = 14;
        lblEmailEnvio.Text = "Email:";
        //
        //chNotificacionEnvio
        //
        chNotificacionEnvio._DescripcionError = "";
        chNotificacionEnvio._DescripcionOpcional = null;
        chNotificacionEnvio._EditMode = false;
        chNotificacionEnvio._EsOpcionalConfigUser = false;
        chNotificacionEnvio._GuardarEnSettings = false;
        chNotificacionEnvio._OpcionConfiguracion = "";
        chNotificacionEnvio._PermitirConfigUser = true;
        chNotificacionEnvio._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
        chNotificacionEnvio._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
        chNotificacionEnvio._UsuarioPermiteConfigUser = false;
        chNotificacionEnvio.AutoSize = true;
        chNotificacionEnvio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        chNotificacionEnvio.Location = new System.Drawing.Point(30, 5);
        chNotificacionEnvio.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
        chNotificacionEnvio.Name = "chNotificacionEnvio";
        chNotificacionEnvio.Size = new System.Drawing.Size(367, 21);
        chNotificacionEnvio.TabIndex = 13;
        chNotificacionEnvio.Text = "Enviar notificación por email con resultado envío de datos";
        chNotificacionEnvio.UseVisualStyleBackColor = true;
        chNotificacionEnvio.CheckedChanged += new System.EventHandler(chNotificacionEnvio_CheckedChanged);
        //
        //TituloEnvio
        //
        //
        //TituloEnvio._Panel
        //
        TituloEnvio._Panel.AllowDrop = true;
        TituloEnvio._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
        TituloEnvio._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        TituloEnvio._Panel.Location = new System.Drawing.Point(0, 0);
        TituloEnvio._Panel.Margin = new System.Windows.Forms.Padding(4);
        TituloEnvio._Panel.Name = "_Panel";
        TituloEnvio._Panel.Size = new System.Drawing.Size(400, 27);
        TituloEnvio._Panel.TabIndex = 1;
        TituloEnvio._Titulo = "Configuración envío";
        TituloEnvio.AllowDrop = true;
        TituloEnvio.BackColor = System.Drawing.SystemColors.Control;
        TituloEnvio.Dock = System.Windows.Forms.DockStyle.Fill;
        TituloEnvio.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        TituloEnvio.Location = new System.Drawing.Point(0, 0);
        TituloEnvio.Margin = new System.Windows.Forms.Padding(0);
        TituloEnvio.Name = "TituloEnvio";
        TituloEnvio.Size = new System.Drawing.Size(400, 27);
        TituloEnvio.TabIndex = 1;
        TituloEnvio.TabStop = false;
        //
        //TituloSucursales
        //
        //
        //TituloSucursales._Panel
        //
        TituloSucursales._Panel.Location = new System.Drawing.Point(0, 0);
        TituloSucursales._Panel.Name = "_Panel";
        TituloSucursales._Panel.Size = new System.Drawing.Size(200, 100);
        TituloSucursales._Panel.TabIndex = 1;
        TituloSucursales._Titulo = "Sucursales incluidas en comunicación";
        TituloSucursales.AllowDrop = true;
        TituloSucursales.BackColor = System.Drawing.SystemColors.Control;
        TablaPpal.SetColumnSpan(TituloSucursales, 2);
        TituloSucursales.Dock = System.Windows.Forms.DockStyle.Fill;
        TituloSucursales.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        TituloSucursales.Location = new System.Drawing.Point(0, 209);
        TituloSucursales.Margin = new System.Windows.Forms.Padding(0);
        TituloSucursales.Name = "TituloSucursales";
        TituloSucursales.Size = new System.Drawing.Size(800, 28);
        TituloSucursales.TabIndex = 22;
        TituloSucursales.TabStop = false;
        //
        //panelGridSucursales
        //
        panelGridSucursales.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
        TablaPpal.SetColumnSpan(panelGridSucursales, 2);
        panelGridSucursales.Controls.Add(gridSucursales);
        panelGridSucursales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        panelGridSucursales.Location = new System.Drawing.Point(3, 242);
        panelGridSucursales.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
        panelGridSucursales.Name = "panelGridSucursales";
        panelGridSucursales.Size = new System.Drawing.Size(794, 146);
        panelGridSucursales.TabIndex = 23;
        //
        //gridSucursales
        //
        gridSucursales._BackgroundColor = System.Drawing.SystemColors.Window;
        gridSucursales._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
        gridSucursales._DescripcionOpcional = null;
        gridSucursales._EditMode = false;
        gridSucursales._EsOpcionalConfigUser = false;
        gridSucursales._PermitirConfigUser = false;
        gridSucursales._UsuarioPermiteConfigUser = false;
        gridSucursales.AllowUserToAddRows = false;
        gridSucursales.AllowUserToDeleteRows = false;
        gridSucursales.AllowUserToResizeColumns = false;
        gridSucursales.AllowUserToResizeRows = false;
        gridSucursales.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
        gridSucursales.BackgroundColor = System.Drawing.SystemColors.Window;
        gridSucursales.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        gridSucursales.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            Selection,
            Codigo,
            Nombre,
            Activa});
        gridSucursales.Controls.Add(chkSeleccionarTodo);
        dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle.BackColor = System.Drawing.SystemColors.Window;
        dataGridViewCellStyle.Font = new System.Drawing.Font("Segoe UI", 8.25F);
        dataGridViewCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        gridSucursales.DefaultCellStyle = dataGridViewCellStyle;
        gridSucursales.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
        gridSucursales.EnableHeadersVisualStyles = false;
        gridSucursales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        gridSucursales.Location = new System.Drawing.Point(16, 14);
        gridSucursales.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
        gridSucursales.Name = "gridSucursales";
        gridSucursales.RowHeadersVisible = false;
        gridSucursales.RowTemplate.Height = 28;
        gridSucursales.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        gridSucursales.Size = new System.Drawing.Size(756, 112);
        gridSucursales.TabIndex = 24;
        gridSucursales.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(gridSucursales_CellContentClick);
        //
        //Selection
        //
        Selection._ColumnHeaderImage = null;
        Selection._ColumnHeaderImageAlign = System.Windows.Forms.HorizontalAlignment.Left;
        Selection._ColumnHeaderText = null;
        Selection._Filtrar = true;
        Selection._NoMover = false;
        Selection._NoParar = false;
        Selection._SelectionColumn = false;
        Selection._ShowGlifoOrder = System.Windows.Forms.SortOrder.None;
        Selection.DataPropertyName = "Seleccionada";
        Selection.HeaderText = "";
        Selection.Name = "Selection";
        Selection.Width = 35;
        //
        //Codigo
        //
        Codigo.DataPropertyName = "codigo";
        Codigo.HeaderText = "Código";
        Codigo.Name = "Codigo";
        //
        //Nombre
        //
        Nombre.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
        Nombre.DataPropertyName = "Nombre";
        Nombre.HeaderText = "Nombre sucursal";
        Nombre.Name = "Nombre";
        //
        //Activa
        //
        Activa.DataPropertyName = "activa";
        Activa.HeaderText = "Activa";
        Activa.Name = "Activa";
        Activa.Visible = false;
        //
        //chkSeleccionarTodo
        //
        chkSeleccionarTodo.AutoSize = true;
        chkSeleccionarTodo.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
        chkSeleccionarTodo.Location = new System.Drawing.Point(14, 5);
        chkSeleccionarTodo.Name = "chkSeleccionarTodo";
        chkSeleccionarTodo.Size = new System.Drawing.Size(15, 14);
        chkSeleccionarTodo.TabIndex = 2;
        chkSeleccionarTodo.UseVisualStyleBackColor = false;
        chkSeleccionarTodo.CheckedChanged += new System.EventHandler(chkSeleccionarTodo_CheckedChanged);
        //
        //TablaPpal
        //
        TablaPpal.ColumnCount = 2;
        TablaPpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        TablaPpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        TablaPpal.Controls.Add(panelGridSucursales, 0, 5);
        TablaPpal.Controls.Add(TituloSucursales, 0, 4);
        TablaPpal.Controls.Add(PanelEnvio, 0, 1);
        TablaPpal.Controls.Add(PanelRecepcion, 1, 1);
        TablaPpal.Controls.Add(panelStock, 1, 3);
        TablaPpal.Controls.Add(panelRecepcionNotificacion, 1, 2);
        TablaPpal.Controls.Add(TituloRecepcion, 1, 0);
        TablaPpal.Controls.Add(panelEnvioNotificacion, 0, 2);
        TablaPpal.Controls.Add(TituloEnvio, 0, 0);
        TablaPpal.Dock = System.Windows.Forms.DockStyle.Fill;
        TablaPpal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        TablaPpal.Location = new System.Drawing.Point(0, 0);
        TablaPpal.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
        TablaPpal.MinimumSize = new System.Drawing.Size(800, 400);
        TablaPpal.Name = "TablaPpal";
        TablaPpal.RowCount = 7;
        TablaPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
        TablaPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
        TablaPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 72F));
        TablaPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
        TablaPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
        TablaPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        TablaPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 7F));
        TablaPpal.Size = new System.Drawing.Size(800, 400);
        TablaPpal.TabIndex = 1;
        //
        //panelStock
        //
        panelStock.AutoSize = true;
        panelStock.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        panelStock.Controls.Add(chkRecalculoStock);
        panelStock.Dock = System.Windows.Forms.DockStyle.Fill;
        panelStock.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        panelStock.Location = new System.Drawing.Point(403, 174);
        panelStock.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
        panelStock.Name = "panelStock";
        panelStock.Size = new System.Drawing.Size(394, 30);
        panelStock.TabIndex = 20;
        //
        //panelRecepcionNotificacion
        //
        panelRecepcionNotificacion.Controls.Add(chkNotificacionRecepcion);
        panelRecepcionNotificacion.Controls.Add(txtEmailRecepcion);
        panelRecepcionNotificacion.Controls.Add(lblEmailRecepcion);
        panelRecepcionNotificacion.Dock = System.Windows.Forms.DockStyle.Fill;
        panelRecepcionNotificacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        panelRecepcionNotificacion.Location = new System.Drawing.Point(403, 102);
        panelRecepcionNotificacion.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
        panelRecepcionNotificacion.Name = "panelRecepcionNotificacion";
        panelRecepcionNotificacion.Size = new System.Drawing.Size(394, 62);
        panelRecepcionNotificacion.TabIndex = 16;
        //
        //panelEnvioNotificacion
        //
        panelEnvioNotificacion.Controls.Add(txtEmailEnvio);
        panelEnvioNotificacion.Controls.Add(chNotificacionEnvio);
        panelEnvioNotificacion.Controls.Add(lblEmailEnvio);
        panelEnvioNotificacion.Dock = System.Windows.Forms.DockStyle.Fill;
        panelEnvioNotificacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        panelEnvioNotificacion.Location = new System.Drawing.Point(3, 102);
        panelEnvioNotificacion.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
        panelEnvioNotificacion.Name = "panelEnvioNotificacion";
        panelEnvioNotificacion.Size = new System.Drawing.Size(394, 62);
        panelEnvioNotificacion.TabIndex = 12;
        //
        //ConfiguracionPeriodicidadEnvioRecepcionUC
        //
        AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(TablaPpal);
        Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
        MinimumSize = new System.Drawing.Size(800, 400);
        Name = "ConfiguracionPeriodicidadEnvioRecepcionUC";
        Size = new System.Drawing.Size(800, 400);
        PanelRecepcion.ResumeLayout(false);
        PanelRecepcion.PerformLayout();
        TituloRecepcion.ResumeLayout(false);
        PanelEnvio.ResumeLayout(false);
        PanelEnvio.PerformLayout();
        TituloEnvio.ResumeLayout(false);
        TituloSucursales.ResumeLayout(false);
        panelGridSucursales.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)gridSucursales).EndInit();
        gridSucursales.ResumeLayout(false);
        gridSucursales.PerformLayout();
        TablaPpal.ResumeLayout(false);
        TablaPpal.PerformLayout();
        panelStock.ResumeLayout(false);
        panelStock.PerformLayout();
        panelRecepcionNotificacion.ResumeLayout(false);
        panelRecepcionNotificacion.PerformLayout();
        panelEnvioNotificacion.ResumeLayout(false);
        panelEnvioNotificacion.PerformLayout();
        ResumeLayout(false);
    }

    #endregion Codigo generado por el Diseñador de Windows Forms
}
}

/*
 * A WinForms user control that edits a report-configuration business object. It covers the sender
 * email settings, a recipients grid, time limits for listings and processes, a printer, an export
 * folder and a grid of option flags. The constructor that takes the object stores it and derives
 * the email option key from its company, but it does not bind anything, so _Binding must be called
 * afterwards. _Binding can be called repeatedly: on later calls it refreshes the existing bindings
 * instead of adding new ones. The two grids are linked and loaded only when _ewMante is set, and
 * selecting a flag row shows its question text in a read-only box.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System;
using brinoria.functions;

namespace gardenix.infconfig.Visual.UserControls
{
  public class ConfiguracionInformes : UserControl, brinoria.interficies.ITabMante
  {
    /// <summary>
    /// The business object every binding and grid reads from and writes to; it stays null when the
    /// parameterless constructor is used.
    /// </summary>
    public gardenix.infconfig.Negocio.Clases.ConfiguracionInformes _Negocio;

    private System.ComponentModel.IContainer components = null;
    private brinoria.objetos.ewtabcontrol ewtabcontrolInforaut;
    private System.Windows.Forms.TabPage tabPage1;
    private brinoria.objetos.UserControls.EmailConfig _oEmailConfig;
    private System.Windows.Forms.TabPage tabPage2;
    private brinoria.objetos.ewtabcontrol ewtabcontrol1;
    private System.Windows.Forms.TabPage tabPageDestinatarios;
    private brinoria.objetos.UserControls.Mantegrid mtgDestinatarios;
    private System.Windows.Forms.TabPage tabPageOpciones;
    private brinoria.objetos.ewpanel ewpanelOpciones;
    private brinoria.txtbox.UserControls.txtSelDirectorio txtRutaExp;
    private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloTiempo;
    private brinoria.txtbox.UserControls.txtImpresora txtImpresora1;
    private System.Windows.Forms.TabPage tabPageOpcFlags;
    private brinoria.objetos.ewlabel lblExplicacion;
    private brinoria.objetos.ewtextbox txtPregunta;
    private brinoria.objetos.ewnumericupdown ewnudListados;
    private brinoria.objetos.ewnumericupdown ewnudProcesos;
    private brinoria.objetos.ewgrid _oGridFlags;

    /// <summary>
    /// _Binding returns at once here because _Negocio is still null, so this leaves the control
    /// unbound.
    /// </summary>
    public ConfiguracionInformes() 
    {
      InitializeComponent();
      Preparar_Grid_OpcFlags();
      _Binding();
    }

    public ConfiguracionInformes(gardenix.infconfig.Negocio.Clases.ConfiguracionInformes toNegocio)
    {
      InitializeComponent();
      Preparar_Grid_OpcFlags();
      _Negocio = toNegocio;
      // The email control's option key is per company: for example, company "01" gives
      // "InforAut_01".
      _oEmailConfig._Opcion = "InforAut_" + _Negocio._Empresa;
      _oEmailConfig._SubRutaFirmas = @"inforaut\";
    }

    /// <summary>
    /// Forwards to the business object, so reading or writing it requires _Negocio to be set first.
    /// </summary>
    public brinoria.ewbase.ewMante _ewMante 
    {
      get
      {
        return _Negocio._ewMante;
      }
      set
      {
        _Negocio._ewMante = value;
      }
    }

    /// <summary>
    /// Each property is bound only once. On later calls ReadValue pulls the current object value
    /// into the control, because adding a second binding for the same control property throws
    /// ArgumentException.
    /// </summary>
    public void _Binding()
    {
      if (_Negocio == null)
        return;

      // Datos del control del email
      if (_oEmailConfig.DataBindings["_Email"] != null)
        _oEmailConfig.DataBindings["_Email"].ReadValue();
      else
        _oEmailConfig.DataBindings.Add("_Email", _Negocio, "_Mail", true, DataSourceUpdateMode.OnPropertyChanged);

      // Removing the handler before adding it keeps exactly one subscription, however many times
      // _Binding runs.
      _oEmailConfig._Error_Validar_Email -= new brinoria.objetos.UserControls.EmailConfig._Error_Validar_Email_Handler(_oEmailConfig__Error_Validar_Email);
      _oEmailConfig._Error_Validar_Email += new brinoria.objetos.UserControls.EmailConfig._Error_Validar_Email_Handler(_oEmailConfig__Error_Validar_Email);
      if (_oEmailConfig.DataBindings["_Nombre"] != null)
        _oEmailConfig.DataBindings["_Nombre"].ReadValue();
      else
        _oEmailConfig.DataBindings.Add("_Nombre", _Negocio, "_Nombremail", true, DataSourceUpdateMode.OnPropertyChanged);

      if (_oEmailConfig.DataBindings["_Servidor_SMTP"] != null)
        _oEmailConfig.DataBindings["_Servidor_SMTP"].ReadValue();
      else
        _oEmailConfig.DataBindings.Add("_Servidor_SMTP", _Negocio, "_Smtp", true, DataSourceUpdateMode.OnPropertyChanged);

      if (_oEmailConfig.DataBindings["_ServerPort"] != null)
        _oEmailConfig.DataBindings["_ServerPort"].ReadValue();
      else
        _oEmailConfig.DataBindings.Add("_ServerPort", _Negocio, "_Serverport", true, DataSourceUpdateMode.OnPropertyChanged);

      if (_oEmailConfig.DataBindings["_Usuario"] != null)
        _oEmailConfig.DataBindings["_Usuario"].ReadValue();
      else
        _oEmailConfig.DataBindings.Add("_Usuario", _Negocio, "_Usermail", true, DataSourceUpdateMode.OnPropertyChanged);

      if (_oEmailConfig.DataBindings["_Password"] != null)
        _oEmailConfig.DataBindings["_Password"].ReadValue();
      else
        _oEmailConfig.DataBindings.Add("_Password", _Negocio, "_Password", true, DataSourceUpdateMode.OnPropertyChanged);

      if (_oEmailConfig.DataBindings["_Firma"] != null)
        _oEmailConfig.DataBindings["_Firma"].ReadValue();
      else
        _oEmailConfig.DataBindings.Add("_Firma", _Negocio, "_Firma", true, DataSourceUpdateMode.OnPropertyChanged);

      if (_oEmailConfig.DataBindings["_Requiere_Autentificacion"] != null)
        _oEmailConfig.DataBindings["_Requiere_Autentificacion"].ReadValue();
      else
        _oEmailConfig.DataBindings.Add("_Requiere_Autentificacion", _Negocio, "_Autentif", true, DataSourceUpdateMode.OnPropertyChanged);

      // Copies the authentication flag into the control directly, right after its binding is
      // created or refreshed.
      _oEmailConfig._Requiere_Autentificacion = _Negocio._Autentif;

      if (_oEmailConfig.DataBindings["_Usar_Cifrado"] != null)
        _oEmailConfig.DataBindings["_Usar_Cifrado"].ReadValue();
      else
        _oEmailConfig.DataBindings.Add("_Usar_Cifrado", _Negocio, "_Cifradossl", true, DataSourceUpdateMode.OnPropertyChanged);

      if (_oEmailConfig.DataBindings["_TipoConexion"] != null)
        _oEmailConfig.DataBindings["_TipoConexion"].ReadValue();
      else
        _oEmailConfig.DataBindings.Add("_TipoConexion", _Negocio, "_TipoConexion", true, DataSourceUpdateMode.OnPropertyChanged);


      // These four bindings use the default update mode, so edits reach the object on validation
      // rather than on every change like the email fields. The spinners accept 1 to 1000.
      if (ewnudListados.DataBindings["Value"] != null)
        ewnudListados.DataBindings["Value"].ReadValue();
      else
        ewnudListados.DataBindings.Add("Value", _Negocio, "_Tiempolis", true);

      if (ewnudProcesos.DataBindings["Value"] != null)
        ewnudProcesos.DataBindings["Value"].ReadValue();
      else
        ewnudProcesos.DataBindings.Add("Value", _Negocio, "_Tiempopro", true);

      if (txtImpresora1.DataBindings["_Codigo"] != null)
        txtImpresora1.DataBindings["_Codigo"].ReadValue();
      else
        txtImpresora1.DataBindings.Add("_Codigo", _Negocio, "_Impresora", true);

      if (txtRutaExp.DataBindings["_Text"] != null)
        txtRutaExp.DataBindings["_Text"].ReadValue();
      else
        txtRutaExp.DataBindings.Add("_Text", _Negocio, "_RutaExp", true);

      // Without a maintenance object, only the simple field bindings are set and both grids are
      // left untouched.
      if (_ewMante != null)
      {
        gardenix.infconfig.Negocio.Clases.ConfiguracionInformes.Destinatarios tDestinatarios = _Negocio._TRelDestinatarios;

        // A grid with no columns counts as not built, so the relation's grid reference is cleared
        // and the block below links it again.
        if ((mtgDestinatarios._Grid != null) && (mtgDestinatarios._Grid.Columns.Count == 0))
          tDestinatarios._Grid = null;

        // The grid is linked only when the relation points elsewhere, and the email-error handler
        // is re-subscribed with the same remove-then-add pattern.
        if ((tDestinatarios._Grid == null) || (!object.Equals(tDestinatarios._Grid, mtgDestinatarios)))
        {
          // Enlazar el grid.
          tDestinatarios._Grid = mtgDestinatarios;
          tDestinatarios._Error_Validar_Email -= Evento_Error_Validar_Email;
          tDestinatarios._Error_Validar_Email += Evento_Error_Validar_Email;
        }

        //- Actualizar las filas del grid.
        tDestinatarios._Load();
        // Set after _Load so that the columns it creates fill the grid width.
        mtgDestinatarios._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

        gardenix.infconfig.Negocio.Clases.ConfiguracionInformes.OpcionesEmpresa oOpcionesEmpresa = _Negocio._TRelOpcionesEmpresa;

        // Uses the same rule as the recipients grid: zero columns forces the flags grid to be
        // linked again.
        if (_oGridFlags.ColumnCount == 0)
          oOpcionesEmpresa._Grid = null;

        if ((oOpcionesEmpresa._Grid == null) || (!object.Equals(oOpcionesEmpresa._Grid, _oGridFlags)))
        {
          // Enlazar el grid.
          oOpcionesEmpresa._Grid = _oGridFlags;
        }

        //- Actualizar las filas del grid.
        oOpcionesEmpresa._Load();

        // With two or more columns, the others size to their content and column 0 takes the
        // remaining width; a single column fills the whole grid.
        if(_oGridFlags.Columns.Count > 1) 
        {
          _oGridFlags.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
          _oGridFlags.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        } 
        else
          _oGridFlags.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

        return;
      }
      return;
    }

    /// <summary>
    /// Shows recipient email validation errors from the relation as a warning box.
    /// </summary>
    private void Evento_Error_Validar_Email(object sender, EventArgs e, string tcErrorMessage)
    {
      brinoria.functions.FUNCTIONS._MessageBox(tcErrorMessage, "Validar email destinatarios", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
    }

    /// <summary>
    /// Shows validation errors for the sender email settings, under a different caption.
    /// </summary>
    private void _oEmailConfig__Error_Validar_Email(object sender, EventArgs e, string tcErrorMessage)
    {
      brinoria.functions.FUNCTIONS._MessageBox(tcErrorMessage, "Validar email", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
    }

    /// <summary>
    /// Sets every editable control to the given read-only state. Column 0 of the flags grid stays
    /// read-only either way, and this needs the grid to already have columns, as after _Binding has
    /// loaded it.
    /// </summary>
    public void _BloquearControles(bool tlReadOnly) 
    {
      mtgDestinatarios._ReadOnly = tlReadOnly;
      ewnudListados._ReadOnly = tlReadOnly;
      ewnudProcesos._ReadOnly = tlReadOnly;
      txtImpresora1._ReadOnly = tlReadOnly;
      txtRutaExp._ReadOnly = tlReadOnly;
      _oGridFlags.ReadOnly = tlReadOnly;
      _oGridFlags.Columns[0].ReadOnly = true;
      _oEmailConfig._ReadOnly = tlReadOnly;
    }

    /// <summary>
    /// Runs from both constructors, so each instance subscribes these two handlers once. Rows can
    /// only come from the bound data because adding rows is disabled.
    /// </summary>
    private void Preparar_Grid_OpcFlags() 
    {
      _oGridFlags.AllowUserToAddRows = false;
      _oGridFlags.RowHeadersVisible = false;
      txtPregunta.ReadOnly = true;
      _oGridFlags.CellClick += _oGridFlags_CellClick;
      _oGridFlags.SelectionChanged += _oGridFlags_SelectionChanged;
    }

    /// <summary>
    /// The current row's bound item must be an Opcion; its question text is copied into the
    /// read-only description box.
    /// </summary>
    private void _oGridFlags_SelectionChanged(object sender, EventArgs e)
    {
      if( sender != null && ((brinoria.objetos.ewgrid)sender).CurrentRow != null && ((brinoria.objetos.ewgrid)sender).CurrentRow.Index >= 0) 
      {
        txtPregunta.Text = ((gardenix.infconfig.Negocio.Clases.ConfiguracionInformes.OpcionesEmpresa.Opcion)((brinoria.objetos.ewgrid)sender).CurrentRow.DataBoundItem)._Pregunta;
      }
    }

    /// <summary>
    /// A click on the header row gives RowIndex -1, so it is ignored; body clicks refresh the
    /// description even when the selection does not change.
    /// </summary>
    private void _oGridFlags_CellClick(object sender, DataGridViewCellEventArgs e)
    {
      if (sender != null && e.RowIndex >= 0) 
      {
        txtPregunta.Text = ((gardenix.infconfig.Negocio.Clases.ConfiguracionInformes.OpcionesEmpresa.Opcion)_oGridFlags.Rows[e.RowIndex].DataBoundItem)._Pregunta;
      }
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
    /// Builds two outer tabs, email and options. The options tab holds three inner tabs:
    /// recipients, customizations with both minute limits (defaults 6 and 120), and the flag grid
    /// with its description box.
    /// </summary>
    private void InitializeComponent()
    {
      brinoria.objetos.ewlabel lblRutaExp;
      brinoria.objetos.ewlabel lblImpresora;
      brinoria.objetos.ewlabel lblListados;
      brinoria.objetos.ewlabel lblProcesos;
      brinoria.objetos.ewlabel lblminutos2;
      brinoria.objetos.ewlabel lblMinutos1;
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfiguracionInformes));
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      this.ewtabcontrolInforaut = new brinoria.objetos.ewtabcontrol();
      this.tabPage1 = new System.Windows.Forms.TabPage();
      this._oEmailConfig = new brinoria.objetos.UserControls.EmailConfig();
      this.tabPage2 = new System.Windows.Forms.TabPage();
      this.ewtabcontrol1 = new brinoria.objetos.ewtabcontrol();
      this.tabPageDestinatarios = new System.Windows.Forms.TabPage();
      this.mtgDestinatarios = new brinoria.objetos.UserControls.Mantegrid();
      this.tabPageOpciones = new System.Windows.Forms.TabPage();
      this.ewpanelOpciones = new brinoria.objetos.ewpanel();
      this.ewnudListados = new brinoria.objetos.ewnumericupdown();
      this.ewnudProcesos = new brinoria.objetos.ewnumericupdown();
      this.txtRutaExp = new brinoria.txtbox.UserControls.txtSelDirectorio();
      this.ewPanelTituloTiempo = new brinoria.objetos.UserControls.ewPanelTitulo();
      this.txtImpresora1 = new brinoria.txtbox.UserControls.txtImpresora();
      this.tabPageOpcFlags = new System.Windows.Forms.TabPage();
      this._oGridFlags = new brinoria.objetos.ewgrid();
      this.lblExplicacion = new brinoria.objetos.ewlabel();
      this.txtPregunta = new brinoria.objetos.ewtextbox();
      lblRutaExp = new brinoria.objetos.ewlabel();
      lblImpresora = new brinoria.objetos.ewlabel();
      lblListados = new brinoria.objetos.ewlabel();
      lblProcesos = new brinoria.objetos.ewlabel();
      lblminutos2 = new brinoria.objetos.ewlabel();
      lblMinutos1 = new brinoria.objetos.ewlabel();
      this.ewtabcontrolInforaut.SuspendLayout();
      this.tabPage1.SuspendLayout();
      this.tabPage2.SuspendLayout();
      this.ewtabcontrol1.SuspendLayout();
      this.tabPageDestinatarios.SuspendLayout();
      this.tabPageOpciones.SuspendLayout();
      this.ewpanelOpciones.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ewnudListados)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ewnudProcesos)).BeginInit();
      this.ewPanelTituloTiempo.SuspendLayout();
      this.tabPageOpcFlags.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this._oGridFlags)).BeginInit();
      this.SuspendLayout();
      // 
      // lblRutaExp
      // 
      lblRutaExp._Localizacion = brinoria.interficies.LocalizacionOpcion.left;
      lblRutaExp.AutoSize = true;
      lblRutaExp.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      lblRutaExp.Location = new System.Drawing.Point(5, 112);
      lblRutaExp.Name = "lblRutaExp";
      lblRutaExp.Size = new System.Drawing.Size(107, 17);
      lblRutaExp.TabIndex = 8;
      lblRutaExp.Text = "Ruta exportación";
      // 
      // lblImpresora
      // 
      lblImpresora._Localizacion = brinoria.interficies.LocalizacionOpcion.left;
      lblImpresora.AutoSize = true;
      lblImpresora.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      lblImpresora.Location = new System.Drawing.Point(5, 74);
      lblImpresora.Name = "lblImpresora";
      lblImpresora.Size = new System.Drawing.Size(68, 17);
      lblImpresora.TabIndex = 10;
      lblImpresora.Text = "Impresora";
      // 
      // lblListados
      // 
      lblListados._Localizacion = brinoria.interficies.LocalizacionOpcion.left;
      lblListados.AutoSize = true;
      lblListados.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      lblListados.Location = new System.Drawing.Point(5, 41);
      lblListados.Name = "lblListados";
      lblListados.Size = new System.Drawing.Size(56, 17);
      lblListados.TabIndex = 12;
      lblListados.Text = "Listados";
      // 
      // lblProcesos
      // 
      lblProcesos._Localizacion = brinoria.interficies.LocalizacionOpcion.left;
      lblProcesos.AutoSize = true;
      lblProcesos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      lblProcesos.Location = new System.Drawing.Point(293, 41);
      lblProcesos.Name = "lblProcesos";
      lblProcesos.Size = new System.Drawing.Size(61, 17);
      lblProcesos.TabIndex = 13;
      lblProcesos.Text = "Procesos";
      // 
      // lblminutos2
      // 
      lblminutos2._Localizacion = brinoria.interficies.LocalizacionOpcion.left;
      lblminutos2.AutoSize = true;
      lblminutos2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      lblminutos2.Location = new System.Drawing.Point(448, 41);
      lblminutos2.Name = "lblminutos2";
      lblminutos2.Size = new System.Drawing.Size(62, 17);
      lblminutos2.TabIndex = 17;
      lblminutos2.Text = "(minutos)";
      // 
      // lblMinutos1
      // 
      lblMinutos1._Localizacion = brinoria.interficies.LocalizacionOpcion.left;
      lblMinutos1.AutoSize = true;
      lblMinutos1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      lblMinutos1.Location = new System.Drawing.Point(204, 41);
      lblMinutos1.Name = "lblMinutos1";
      lblMinutos1.Size = new System.Drawing.Size(62, 17);
      lblMinutos1.TabIndex = 16;
      lblMinutos1.Text = "(minutos)";
      // 
      // ewtabcontrolInforaut
      // 
      this.ewtabcontrolInforaut._NavegacionTeclasEspeciales = false;
      this.ewtabcontrolInforaut._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
      this.ewtabcontrolInforaut._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.ewtabcontrolInforaut.Controls.Add(this.tabPage1);
      this.ewtabcontrolInforaut.Controls.Add(this.tabPage2);
      this.ewtabcontrolInforaut.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ewtabcontrolInforaut.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewtabcontrolInforaut.Location = new System.Drawing.Point(0, 0);
      this.ewtabcontrolInforaut.Name = "ewtabcontrolInforaut";
      this.ewtabcontrolInforaut.SelectedIndex = 0;
      this.ewtabcontrolInforaut.Size = new System.Drawing.Size(756, 425);
      this.ewtabcontrolInforaut.TabIndex = 2;
      // 
      // tabPage1
      // 
      this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
      this.tabPage1.Controls.Add(this._oEmailConfig);
      this.tabPage1.Location = new System.Drawing.Point(4, 25);
      this.tabPage1.Name = "tabPage1";
      this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage1.Size = new System.Drawing.Size(748, 396);
      this.tabPage1.TabIndex = 0;
      this.tabPage1.Text = "Configuración Email";
      // 
      // _oEmailConfig
      // 
      this._oEmailConfig._Email = null;
      this._oEmailConfig._Firma = null;
      this._oEmailConfig._Nombre = null;
      this._oEmailConfig._Opcion = "";
      this._oEmailConfig._Password = null;
      this._oEmailConfig._ReadOnly = false;
      this._oEmailConfig._Requiere_Autentificacion = false;
      this._oEmailConfig._ServerPort = 0;
      this._oEmailConfig._Servidor_SMTP = null;
      this._oEmailConfig._SubRutaFirmas = "inforaut\\";
      this._oEmailConfig._TipoConexion = 0;
      this._oEmailConfig._Usar_Cifrado = false;
      this._oEmailConfig._Usuario = null;
      this._oEmailConfig.AutoScroll = true;
      this._oEmailConfig.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this._oEmailConfig.Location = new System.Drawing.Point(6, 7);
      this._oEmailConfig.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this._oEmailConfig.MinimumSize = new System.Drawing.Size(642, 250);
      this._oEmailConfig.Name = "_oEmailConfig";
      this._oEmailConfig.Size = new System.Drawing.Size(659, 360);
      this._oEmailConfig.TabIndex = 1;
      // 
      // tabPage2
      // 
      this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
      this.tabPage2.Controls.Add(this.ewtabcontrol1);
      this.tabPage2.Location = new System.Drawing.Point(4, 25);
      this.tabPage2.Name = "tabPage2";
      this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage2.Size = new System.Drawing.Size(748, 396);
      this.tabPage2.TabIndex = 1;
      this.tabPage2.Text = "Opciones";
      // 
      // ewtabcontrol1
      // 
      this.ewtabcontrol1._NavegacionTeclasEspeciales = false;
      this.ewtabcontrol1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
      this.ewtabcontrol1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.ewtabcontrol1.Controls.Add(this.tabPageDestinatarios);
      this.ewtabcontrol1.Controls.Add(this.tabPageOpciones);
      this.ewtabcontrol1.Controls.Add(this.tabPageOpcFlags);
      this.ewtabcontrol1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ewtabcontrol1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewtabcontrol1.Location = new System.Drawing.Point(3, 3);
      this.ewtabcontrol1.Name = "ewtabcontrol1";
      this.ewtabcontrol1.SelectedIndex = 0;
      this.ewtabcontrol1.Size = new System.Drawing.Size(742, 390);
      this.ewtabcontrol1.TabIndex = 2;
      // 
      // tabPageDestinatarios
      // 
      this.tabPageDestinatarios.BackColor = System.Drawing.SystemColors.Control;
      this.tabPageDestinatarios.Controls.Add(this.mtgDestinatarios);
      this.tabPageDestinatarios.Location = new System.Drawing.Point(4, 25);
      this.tabPageDestinatarios.Name = "tabPageDestinatarios";
      this.tabPageDestinatarios.Padding = new System.Windows.Forms.Padding(3);
      this.tabPageDestinatarios.Size = new System.Drawing.Size(734, 361);
      this.tabPageDestinatarios.TabIndex = 0;
      this.tabPageDestinatarios.Text = "Destinatarios";
      // 
      // mtgDestinatarios
      // 
      this.mtgDestinatarios._Anadir_Location = new System.Drawing.Point(0, 0);
      this.mtgDestinatarios._Anadir_Text = "Añadir";
      this.mtgDestinatarios._Anadir_Tooltip = "";
      this.mtgDestinatarios._Borrar_Location = new System.Drawing.Point(82, 221);
      this.mtgDestinatarios._Borrar_Text = "Borrar";
      this.mtgDestinatarios._Borrar_Tooltip = "";
      this.mtgDestinatarios._CurrentCel = null;
      this.mtgDestinatarios._Insertar_Text = "Insertar";
      this.mtgDestinatarios._Insertar_Tooltip = "";
      this.mtgDestinatarios._InsertarConIntro = true;
      this.mtgDestinatarios._ManteTRel = null;
      this.mtgDestinatarios._MostrarBrowMante = false;
      this.mtgDestinatarios._PrintTitle = null;
      this.mtgDestinatarios._ReadOnly = false;
      this.mtgDestinatarios._RecuadroVisible = false;
      this.mtgDestinatarios._Tactil = false;
      this.mtgDestinatarios._Texto_Borrar_Registro = "¿Quiere borrar el registro actual?";
      this.mtgDestinatarios.Dock = System.Windows.Forms.DockStyle.Fill;
      this.mtgDestinatarios.Location = new System.Drawing.Point(3, 3);
      this.mtgDestinatarios.Name = "mtgDestinatarios";
      this.mtgDestinatarios.Size = new System.Drawing.Size(728, 355);
      this.mtgDestinatarios.TabIndex = 0;
      // 
      // tabPageOpciones
      // 
      this.tabPageOpciones.BackColor = System.Drawing.SystemColors.Control;
      this.tabPageOpciones.Controls.Add(this.ewpanelOpciones);
      this.tabPageOpciones.Location = new System.Drawing.Point(4, 25);
      this.tabPageOpciones.Name = "tabPageOpciones";
      this.tabPageOpciones.Padding = new System.Windows.Forms.Padding(3);
      this.tabPageOpciones.Size = new System.Drawing.Size(734, 361);
      this.tabPageOpciones.TabIndex = 1;
      this.tabPageOpciones.Text = "Personalizaciones";
      // 
      // ewpanelOpciones
      // 
      this.ewpanelOpciones.Controls.Add(lblListados);
      this.ewpanelOpciones.Controls.Add(lblProcesos);
      this.ewpanelOpciones.Controls.Add(lblminutos2);
      this.ewpanelOpciones.Controls.Add(this.ewnudListados);
      this.ewpanelOpciones.Controls.Add(lblMinutos1);
      this.ewpanelOpciones.Controls.Add(this.ewnudProcesos);
      this.ewpanelOpciones.Controls.Add(this.txtRutaExp);
      this.ewpanelOpciones.Controls.Add(lblRutaExp);
      this.ewpanelOpciones.Controls.Add(this.ewPanelTituloTiempo);
      this.ewpanelOpciones.Controls.Add(lblImpresora);
      this.ewpanelOpciones.Controls.Add(this.txtImpresora1);
      this.ewpanelOpciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewpanelOpciones.Location = new System.Drawing.Point(6, 6);
      this.ewpanelOpciones.Name = "ewpanelOpciones";
      this.ewpanelOpciones.Size = new System.Drawing.Size(719, 182);
      this.ewpanelOpciones.TabIndex = 1;
      // 
      // ewnudListados
      // 
      this.ewnudListados._DescripcionError = "";
      this.ewnudListados._DescripcionOpcional = null;
      this.ewnudListados._EditMode = false;
      this.ewnudListados._ErrorValidation = false;
      this.ewnudListados._EsOpcionalConfigUser = false;
      this.ewnudListados._PermitirConfigUser = true;
      this.ewnudListados._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
      this.ewnudListados._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
      this.ewnudListados._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.ewnudListados._ReadOnly = false;
      this.ewnudListados._SelectOnEntry = false;
      this.ewnudListados._Tooltip = "";
      this.ewnudListados._UsuarioPermiteConfigUser = false;
      this.ewnudListados.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewnudListados.Location = new System.Drawing.Point(116, 37);
      this.ewnudListados.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
      this.ewnudListados.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.ewnudListados.Name = "ewnudListados";
      this.ewnudListados.Size = new System.Drawing.Size(82, 24);
      this.ewnudListados.TabIndex = 14;
      this.ewnudListados.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.ewnudListados.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
      // 
      // ewnudProcesos
      // 
      this.ewnudProcesos._DescripcionError = "";
      this.ewnudProcesos._DescripcionOpcional = null;
      this.ewnudProcesos._EditMode = false;
      this.ewnudProcesos._ErrorValidation = false;
      this.ewnudProcesos._EsOpcionalConfigUser = false;
      this.ewnudProcesos._PermitirConfigUser = true;
      this.ewnudProcesos._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
      this.ewnudProcesos._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
      this.ewnudProcesos._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.ewnudProcesos._ReadOnly = false;
      this.ewnudProcesos._SelectOnEntry = false;
      this.ewnudProcesos._Tooltip = "";
      this.ewnudProcesos._UsuarioPermiteConfigUser = false;
      this.ewnudProcesos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewnudProcesos.Location = new System.Drawing.Point(360, 37);
      this.ewnudProcesos.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
      this.ewnudProcesos.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.ewnudProcesos.Name = "ewnudProcesos";
      this.ewnudProcesos.Size = new System.Drawing.Size(82, 24);
      this.ewnudProcesos.TabIndex = 15;
      this.ewnudProcesos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.ewnudProcesos.Value = new decimal(new int[] {
            120,
            0,
            0,
            0});
      // 
      // txtRutaExp
      // 
      this.txtRutaExp._Titulo = "Ruta de exportación";
      this.txtRutaExp.AutoSize = true;
      this.txtRutaExp.Location = new System.Drawing.Point(116, 105);
      this.txtRutaExp.Margin = new System.Windows.Forms.Padding(0);
      this.txtRutaExp.Name = "txtRutaExp";
      this.txtRutaExp.Padding = new System.Windows.Forms.Padding(2);
      this.txtRutaExp.Size = new System.Drawing.Size(572, 30);
      this.txtRutaExp.TabIndex = 3;
      // 
      // ewPanelTituloTiempo
      // 
      this.ewPanelTituloTiempo._Panel.AllowDrop = true;
      this.ewPanelTituloTiempo._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ewPanelTituloTiempo._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewPanelTituloTiempo._Panel.Location = new System.Drawing.Point(0, 0);
      this.ewPanelTituloTiempo._Panel.Margin = new System.Windows.Forms.Padding(4);
      this.ewPanelTituloTiempo._Panel.Name = "_Panel";
      this.ewPanelTituloTiempo._Panel.Size = new System.Drawing.Size(713, 26);
      this.ewPanelTituloTiempo._Panel.TabIndex = 1;
      this.ewPanelTituloTiempo._Titulo = "Tiempo máximo de ejecución";
      this.ewPanelTituloTiempo.AllowDrop = true;
      this.ewPanelTituloTiempo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.ewPanelTituloTiempo.BackColor = System.Drawing.SystemColors.Control;
      this.ewPanelTituloTiempo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewPanelTituloTiempo.Location = new System.Drawing.Point(0, 0);
      this.ewPanelTituloTiempo.Margin = new System.Windows.Forms.Padding(0);
      this.ewPanelTituloTiempo.Name = "ewPanelTituloTiempo";
      this.ewPanelTituloTiempo.Size = new System.Drawing.Size(713, 26);
      this.ewPanelTituloTiempo.TabIndex = 11;
      // 
      // txtImpresora1
      // 
      this.txtImpresora1._Alto_Despleg_Combo = 106;
      this.txtImpresora1._Ancho_Despleg_Combo = 229;
      this.txtImpresora1._AnchoCombo = 0;
      this.txtImpresora1._Autoload_Mante_FirstValue = false;
      this.txtImpresora1._Browser_Campo_Predet = "Nombre";
      this.txtImpresora1._Browser_Clave = "NOMBRE";
      this.txtImpresora1._Browser_Titulo = "Impresoras disponibles";
      this.txtImpresora1._Browser_Titulos_Campos = "Nombre";
      this.txtImpresora1._CaracterAncho = ' ';
      this.txtImpresora1._Clave = "Nombre";
      this.txtImpresora1._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtImpresora1._ColumnasMultiLine")));
      this.txtImpresora1._Consultar_Usuario_Seleccion_Multiple = true;
      this.txtImpresora1._CrearManteSiCodigoNoExiste = true;
      this.txtImpresora1._DesactivarRespuestasAutomaticas = false;
      this.txtImpresora1._DescripcionError = "";
      this.txtImpresora1._DescripcionOpcional = null;
      this.txtImpresora1._EditMode = false;
      this.txtImpresora1._EsOpcionalConfigUser = false;
      this.txtImpresora1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.txtImpresora1._Grid_Columnas = 3;
      this.txtImpresora1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtImpresora1._ListaTodosCodigos")));
      this.txtImpresora1._MensajeNoSePuedeCrear = "El código no es válido.";
      this.txtImpresora1._Mostrar_Mante = false;
      this.txtImpresora1._Mostrar_Mensaje = true;
      this.txtImpresora1._PermitirConfigUser = true;
      this.txtImpresora1._PermitirFiltradoAutomaticoTextoParcial = true;
      this.txtImpresora1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
      this.txtImpresora1._UsuarioPermiteConfigUser = false;
      this.txtImpresora1._Valor_Vacio = true;
      this.txtImpresora1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.txtImpresora1.Location = new System.Drawing.Point(116, 70);
      this.txtImpresora1.Margin = new System.Windows.Forms.Padding(2);
      this.txtImpresora1.Name = "txtImpresora1";
      this.txtImpresora1.Size = new System.Drawing.Size(568, 25);
      this.txtImpresora1.TabIndex = 2;
      // 
      // tabPageOpcFlags
      // 
      this.tabPageOpcFlags.BackColor = System.Drawing.SystemColors.Control;
      this.tabPageOpcFlags.Controls.Add(this._oGridFlags);
      this.tabPageOpcFlags.Controls.Add(this.lblExplicacion);
      this.tabPageOpcFlags.Controls.Add(this.txtPregunta);
      this.tabPageOpcFlags.Location = new System.Drawing.Point(4, 25);
      this.tabPageOpcFlags.Margin = new System.Windows.Forms.Padding(0);
      this.tabPageOpcFlags.Name = "tabPageOpcFlags";
      this.tabPageOpcFlags.Padding = new System.Windows.Forms.Padding(3);
      this.tabPageOpcFlags.Size = new System.Drawing.Size(734, 361);
      this.tabPageOpcFlags.TabIndex = 2;
      this.tabPageOpcFlags.Text = "Opciones";
      // 
      // _oGridFlags
      // 
      this._oGridFlags._BackgroundColor = System.Drawing.SystemColors.Window;
      this._oGridFlags._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
      this._oGridFlags._DescripcionOpcional = null;
      this._oGridFlags._EditMode = false;
      this._oGridFlags._EsOpcionalConfigUser = false;
      this._oGridFlags._PermitirConfigUser = false;
      this._oGridFlags._UsuarioPermiteConfigUser = false;
      this._oGridFlags.BackgroundColor = System.Drawing.SystemColors.Window;
      this._oGridFlags.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
      dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this._oGridFlags.DefaultCellStyle = dataGridViewCellStyle1;
      this._oGridFlags.EnableHeadersVisualStyles = false;
      this._oGridFlags.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this._oGridFlags.Location = new System.Drawing.Point(3, 3);
      this._oGridFlags.Name = "_oGridFlags";
      this._oGridFlags.RowHeadersVisible = false;
      this._oGridFlags.Size = new System.Drawing.Size(725, 101);
      this._oGridFlags.TabIndex = 4;
      // 
      // lblExplicacion
      // 
      this.lblExplicacion._Localizacion = brinoria.interficies.LocalizacionOpcion.left;
      this.lblExplicacion.AutoSize = true;
      this.lblExplicacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.lblExplicacion.Location = new System.Drawing.Point(3, 106);
      this.lblExplicacion.Name = "lblExplicacion";
      this.lblExplicacion.Size = new System.Drawing.Size(79, 17);
      this.lblExplicacion.TabIndex = 2;
      this.lblExplicacion.Text = "Descripción:";
      // 
      // txtPregunta
      // 
      this.txtPregunta._CanChangeStyle = false;
      this.txtPregunta._DescripcionError = "";
      this.txtPregunta._DescripcionOpcional = null;
      this.txtPregunta._EditMode = false;
      this.txtPregunta._ErrorValidation = false;
      this.txtPregunta._EsOpcionalConfigUser = false;
      this.txtPregunta._NoMostrarTecladoTactil = false;
      this.txtPregunta._PasswordChar = '\0';
      this.txtPregunta._PermitirConfigUser = true;
      this.txtPregunta._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
      this.txtPregunta._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
      this.txtPregunta._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.txtPregunta._SoloNumeros = false;
      this.txtPregunta._Tactil_Teclat_Numeric = false;
      this.txtPregunta._Tooltip = "";
      this.txtPregunta._UsuarioPermiteConfigUser = false;
      this.txtPregunta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.txtPregunta.Location = new System.Drawing.Point(3, 128);
      this.txtPregunta.Margin = new System.Windows.Forms.Padding(0);
      this.txtPregunta.Multiline = true;
      this.txtPregunta.Name = "txtPregunta";
      this.txtPregunta.Size = new System.Drawing.Size(725, 63);
      this.txtPregunta.TabIndex = 1;
      // 
      // ConfiguracionInformes
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add(this.ewtabcontrolInforaut);
      this.Name = "ConfiguracionInformes";
      this.Size = new System.Drawing.Size(756, 425);
      this.ewtabcontrolInforaut.ResumeLayout(false);
      this.tabPage1.ResumeLayout(false);
      this.tabPage2.ResumeLayout(false);
      this.ewtabcontrol1.ResumeLayout(false);
      this.tabPageDestinatarios.ResumeLayout(false);
      this.tabPageOpciones.ResumeLayout(false);
      this.ewpanelOpciones.ResumeLayout(false);
      this.ewpanelOpciones.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ewnudListados)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ewnudProcesos)).EndInit();
      this.ewPanelTituloTiempo.ResumeLayout(false);
      this.tabPageOpcFlags.ResumeLayout(false);
      this.tabPageOpcFlags.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this._oGridFlags)).EndInit();
      this.ResumeLayout(false);
    }

  }
}

/*
 * A wizard page for choosing between an FTP server and a OneDrive account. It collects the FTP
 * connection fields and lets the user test or save them. odcfg stays null until _LoadWizardPages
 * runs, so the radio-button handlers and _Binding rely on that call having happened first.
 * _Binding ties each field to the shared _negocioOffline object. ObtenerConfiguracion snapshots
 * the fields into an FtpUserData, which both the test button and SavePaginaConexion pass to
 * OfflineUpAndDown.Comprobar_Conexion.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using gardenix.offline.Negocio.Clases;
using brinoria.@global;
using brinoria.@global.DependencyInjection;
using brinoria.interficies;
using brinoria.objetos;

namespace gardenix.offline.Visual.UserControls
{
  public class AsistenteOfflineConfigConexion : AsistenteOfflineBasePage
  {
    /// <summary>
    /// OneDrive settings sub-page, created and placed by _LoadWizardPages; it is enabled only while
    /// the OneDrive option is selected.
    /// </summary>
    public AsistenteOneDriveConfig odcfg;
    private ewlabel ewLabelTitulo;
    private ewlabel ewLabelConf;
    private ewFlowLayoutPanel _oFlowAutentificacion;
    private ewbutton btProbarConfiguracion;
    private ewtextbox txtServidor;
    private ewlabel lblPassword;
    private ewtextbox txtCarpeta;
    private ewtextbox txtUsuario;
    private ewtextbox txtPassword;
    private ewradiobuttonGroupEx ewradiobuttonGroup1;
    private ewradiobutton ewradiobutton1;
    private ewradiobutton ewradiobutton2;
    private ewlabel lblUsuario;
    private ewlabel lblCarpeta;
    private ewlabel lblPuerto;
    private ewlabel lblServidor;
    private ewlabel lblProxi;
    private ewnumericupdown nudPuerto;
    private ewtextbox txtProxi;
    private ewcheckbox chkUseSSL;
    private ewcheckbox chkValidateFTPSCert;
    private ewcheckbox chkActivo;
    /// <summary>
    /// Set after a successful SavePaginaConexion; read only through ComprobacionEjecutada, which
    /// clears it again once the fields no longer match _configuracionComprobada.
    /// </summary>
    private bool _lComprobacionEjecutada;
    private FtpUserData _configuracionComprobada;

    /// <summary>
    /// Reports true only while the last successful check still applies. The getter rebuilds the
    /// configuration from the fields and compares it with the stored snapshot using Equals. On a
    /// mismatch or a missing snapshot it clears the flag for good, so it stays false until the next
    /// successful save.
    /// </summary>
    public bool ComprobacionEjecutada
    {
      get
      {
        if (_lComprobacionEjecutada)
        {
          if (_configuracionComprobada != null)
            this._lComprobacionEjecutada = this.ObtenerConfiguracion().Equals(this._configuracionComprobada);
          else
            this._lComprobacionEjecutada = false;
        }
        return this._lComprobacionEjecutada;
      }
      private set => this._lComprobacionEjecutada = value;
    }

    public AsistenteOfflineConfigConexion()
    {
      this.InitializeComponent();
      this.ConstructorPrivado();
    }

    private void ConstructorPrivado()
    {
    }

    private void AsistenteOfflineConfigConexion_Load(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Adds the OneDrive sub-page at (80,310) and syncs its Enabled state and IsFTP with the FTP
    /// radio button. It also moves txtProxi to (570,120), overriding the designer position.
    /// </summary>
    public void _LoadWizardPages()
    {
      this.odcfg = new AsistenteOneDriveConfig();
      this.odcfg.Location = new System.Drawing.Point(80, 310);
      this.Controls.Add((Control) this.odcfg);
      this.odcfg.Enabled = !this.ewradiobutton1.Checked;
      this._negocioOffline.IsFTP = this.ewradiobutton1.Checked;
      this.txtProxi.Location = new System.Drawing.Point(570, 120);
    }

    /// <summary>
    /// Each control is bound once; later calls only re-read the value from _negocioOffline.
    /// DataBindings[0] is safe here because each control gets exactly one binding. The final
    /// odcfg._Binding call fails if _LoadWizardPages has not run.
    /// </summary>
    public override void _Binding()
    {
      this._negocioOffline.GetCadenaEncriptada(this._negocioOffline.ConfiguracionFtp);
      if (this.ewradiobuttonGroup1.DataBindings["_SelectedItemIndexEx"] != null)
        this.ewradiobuttonGroup1.DataBindings[0].ReadValue();
      else
        this.ewradiobuttonGroup1.DataBindings.Add("_SelectedItemIndexEx", (object) this._negocioOffline, "Conexion", true);
      if (this.txtServidor.DataBindings["Text"] != null)
        this.txtServidor.DataBindings[0].ReadValue();
      else
        this.txtServidor.DataBindings.Add("Text", (object) this._negocioOffline, "Servidor", true);
      if (this.nudPuerto.DataBindings["Value"] != null)
        this.nudPuerto.DataBindings[0].ReadValue();
      else
        this.nudPuerto.DataBindings.Add("Value", (object) this._negocioOffline, "Puerto", true);
      if (this.txtProxi.DataBindings["Text"] != null)
        this.txtProxi.DataBindings[0].ReadValue();
      else
        this.txtProxi.DataBindings.Add("Text", (object) this._negocioOffline, "Proxy", true);
      if (this.chkUseSSL.DataBindings["Checked"] != null)
        this.chkUseSSL.DataBindings[0].ReadValue();
      else
        this.chkUseSSL.DataBindings.Add("Checked", (object) this._negocioOffline, "Use_SSL_TLS", true);
      if (this.chkValidateFTPSCert.DataBindings["Checked"] != null)
        this.chkValidateFTPSCert.DataBindings[0].ReadValue();
      else
        this.chkValidateFTPSCert.DataBindings.Add("Checked", (object) this._negocioOffline, "Validate_Server_Cert", true);
      if (this.chkActivo.DataBindings["Checked"] != null)
        this.chkActivo.DataBindings[0].ReadValue();
      else
        this.chkActivo.DataBindings.Add("Checked", (object) this._negocioOffline, "FTP_Activo", true);
      if (this.txtUsuario.DataBindings["Text"] != null)
        this.txtUsuario.DataBindings[0].ReadValue();
      else
        this.txtUsuario.DataBindings.Add("Text", (object) this._negocioOffline, "Usuario", true);
      if (this.txtPassword.DataBindings["Text"] != null)
        this.txtPassword.DataBindings[0].ReadValue();
      else
        this.txtPassword.DataBindings.Add("Text", (object) this._negocioOffline, "Password", true);
      if (this.txtCarpeta.DataBindings["Text"] != null)
        this.txtCarpeta.DataBindings[0].ReadValue();
      else
        this.txtCarpeta.DataBindings.Add("Text", (object) this._negocioOffline, "CarpetaSrv", true);
      this.odcfg._Binding();
    }

    /// <summary>
    /// Always tests as FTP, whatever option is selected, using the current field values rather than
    /// the bound object. The message shown is the success text, otherwise the error_message
    /// reported back in ftp_user_data, otherwise a generic prompt to configure a connection.
    /// </summary>
    private void btProbarConfiguracion_Click(object sender, EventArgs e)
    {
      FtpUserData configuracion = this.ObtenerConfiguracion();
      AsistenteOfflineBizRule instance = DependencyInjector.Instance.Retrieve<AsistenteOfflineBizRule>();
      instance.IsFTP = true;
      instance.ftp_user_data = configuracion;
      if (OfflineUpAndDown.Comprobar_Conexion(instance, false))
        this._ShowMessage("Prueba completada con éxito");
      else if (instance.ftp_user_data != null && !string.IsNullOrEmpty(instance.ftp_user_data.error_message))
        this._ShowMessage(instance.ftp_user_data.error_message);
      else
        this._ShowMessage("Debe definir una configuración de conexión. Configure Servidor FTP o OneDrive para poder continuar.");
    }

    /// <summary>
    /// Only the checked state unlocks the FTP fields and disables the OneDrive page. IsFTP is
    /// assigned on both check and uncheck, so leaving this option sets it to false. Certificate
    /// validation is enabled only if SSL is already ticked.
    /// </summary>
    private void ewradiobutton1_CheckedChanged(object sender, EventArgs e)
    {
      ewradiobutton ewradiobutton = (ewradiobutton) sender;
      if (ewradiobutton.Checked)
      {
        this.txtServidor.ReadOnly = false;
        this.nudPuerto.ReadOnly = false;
        this.txtProxi.ReadOnly = false;
        this.txtUsuario.ReadOnly = false;
        this.txtPassword.ReadOnly = false;
        this.txtCarpeta.ReadOnly = false;
        this.btProbarConfiguracion.Enabled = true;
        this.chkActivo.Enabled = true;
        this.chkUseSSL.Enabled = true;
        this.chkValidateFTPSCert.Enabled = this.chkUseSSL.Checked;
        this.odcfg.Enabled = false;
      }
      this._negocioOffline.IsFTP = ewradiobutton.Checked;
    }

    /// <summary>
    /// Mirror of the FTP handler: locks all FTP inputs and enables the OneDrive page. IsOneDrive
    /// follows this button's checked state both ways.
    /// </summary>
    private void ewradiobutton2_CheckedChanged(object sender, EventArgs e)
    {
      ewradiobutton ewradiobutton = (ewradiobutton) sender;
      if (ewradiobutton.Checked)
      {
        this.txtServidor.ReadOnly = true;
        this.nudPuerto.ReadOnly = true;
        this.txtProxi.ReadOnly = true;
        this.txtUsuario.ReadOnly = true;
        this.txtPassword.ReadOnly = true;
        this.txtCarpeta.ReadOnly = true;
        this.btProbarConfiguracion.Enabled = false;
        this.chkActivo.Enabled = false;
        this.chkUseSSL.Enabled = false;
        this.chkValidateFTPSCert.Enabled = false;
        this.odcfg.Enabled = true;
      }
      this._negocioOffline.IsOneDrive = ewradiobutton.Checked;
    }

    protected void _ShowMessage(string message)
    {
      MessageBox.Show(message, "Asistente offline", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
    }

    /// <summary>
    /// Normalises the folder path to start and end with a slash. For example, " datos " trims to
    /// "datos" and becomes "/datos/". A blank entry or a lone "/" is only trimmed, so whitespace
    /// alone becomes "".
    /// </summary>
    private void txtCarpeta_Validating(object sender, CancelEventArgs e)
    {
      string str = this.txtCarpeta.Text.Trim();
      if (!string.IsNullOrWhiteSpace(str) && str != "/")
      {
        if (!str.StartsWith("/"))
          str = "/" + str;
        if (!str.EndsWith("/"))
          str += "/";
      }
      this.txtCarpeta.Text = str;
    }

    /// <summary>
    /// TrimEnd strips only trailing whitespace, including from the password; leading spaces are
    /// kept.
    /// </summary>
    internal FtpUserData ObtenerConfiguracion()
    {
      return new FtpUserData()
      {
        server = this.txtServidor.Text.TrimEnd(),
        user = this.txtUsuario.Text.TrimEnd(),
        password = this.txtPassword.Text.TrimEnd(),
        port = this.nudPuerto.Value,
        proxy = this.txtProxi.Text.TrimEnd(),
        rutaserv = this.txtCarpeta.Text.TrimEnd(),
        ftp_activo = this.chkActivo.Checked,
        use_ssl_tls = this.chkUseSSL.Checked,
        validate_server_cert = this.chkValidateFTPSCert.Checked
      };
    }

    /// <summary>
    /// Unlike the test button, this uses the IsFTP value from _negocioOffline and passes true as
    /// the second argument. Only a successful check marks the page as checked and registers the
    /// connection through AddConexion_MultConf.
    /// </summary>
    public bool SavePaginaConexion()
    {
      FtpUserData configuracion = this.ObtenerConfiguracion();
      AsistenteOfflineBizRule instance = DependencyInjector.Instance.Retrieve<AsistenteOfflineBizRule>();
      instance.IsFTP = this._negocioOffline.IsFTP;
      instance.ftp_user_data = configuracion;
      this._configuracionComprobada = configuracion;
      bool flag = OfflineUpAndDown.Comprobar_Conexion(instance, true);
      if (flag)
      {
        this._configuracionComprobada = configuracion;
        this.ComprobacionEjecutada = true;
        this._negocioOffline.AddConexion_MultConf();
      }
      return flag;
    }

    /// <summary>
    /// Delegates the download and unzip to _negocioOffline, forwarding the callback unchanged.
    /// </summary>
    public bool DescargarFicheroConfiguracion(Action<string> callback)
    {
      return this._negocioOffline.Download_UnZip_File(null, true, callback);
    }

    /// <summary>
    /// Requiring chkUseSSL.Enabled keeps the certificate option disabled in OneDrive mode even if
    /// SSL stays ticked.
    /// </summary>
    private void chkUseSSL_CheckedChanged(object sender, EventArgs e)
    {
      if (this.chkUseSSL.Checked && this.chkUseSSL.Enabled)
        this.chkValidateFTPSCert.Enabled = true;
      else
        this.chkValidateFTPSCert.Enabled = false;
    }

    /// <summary>
    /// Designer layout. ewradiobutton1 is checked before its CheckedChanged handler is attached, so
    /// no handler runs during construction and the null odcfg is never touched here. The port
    /// maximum is built from decimal bits, with the low 32-bit word set to 99999 and the others
    /// zero, giving a range of 0 to 99999.
    /// </summary>
    private void InitializeComponent()
    {
      this.ewLabelTitulo = new ewlabel();
      this.ewLabelConf = new ewlabel();
      this._oFlowAutentificacion = new ewFlowLayoutPanel();
      this.btProbarConfiguracion = new ewbutton();
      this.txtServidor = new ewtextbox();
      this.lblPassword = new ewlabel();
      this.txtCarpeta = new ewtextbox();
      this.txtUsuario = new ewtextbox();
      this.txtPassword = new ewtextbox();
      this.ewradiobuttonGroup1 = new ewradiobuttonGroupEx();
      this.lblUsuario = new ewlabel();
      this.lblCarpeta = new ewlabel();
      this.lblPuerto = new ewlabel();
      this.lblServidor = new ewlabel();
      this.ewradiobutton1 = new ewradiobutton();
      this.ewradiobutton2 = new ewradiobutton();
      this.nudPuerto = new ewnumericupdown();
      this.lblProxi = new ewlabel();
      this.txtProxi = new ewtextbox();
      this.chkUseSSL = new ewcheckbox();
      this.chkValidateFTPSCert = new ewcheckbox();
      this.chkActivo = new ewcheckbox();
      this.ewradiobuttonGroup1.SuspendLayout();
      this.nudPuerto.BeginInit();
      this.SuspendLayout();
      this.ewLabelTitulo._Localizacion = LocalizacionOpcion.GeneracionCodigoBarras;
      this.ewLabelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5f);
      this.ewLabelTitulo.Location = new System.Drawing.Point(0, 0);
      this.ewLabelTitulo.Name = nameof (ewLabelTitulo);
      this.ewLabelTitulo.Size = new System.Drawing.Size(100, 23);
      this.ewLabelTitulo.TabIndex = 0;
      this.ewLabelConf._Localizacion = LocalizacionOpcion.GeneracionCodigoBarras;
      this.ewLabelConf.AutoSize = true;
      this.ewLabelConf.Font = new System.Drawing.Font("Segoe UI", 18f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.ewLabelConf.Location = new System.Drawing.Point(15, 18);
      this.ewLabelConf.Name = nameof (ewLabelConf);
      this.ewLabelConf.Size = new System.Drawing.Size(269, 32);
      this.ewLabelConf.TabIndex = 0;
      this.ewLabelConf.Text = "Configuración conexión";
      this._oFlowAutentificacion.AutoSize = true;
      this._oFlowAutentificacion.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this._oFlowAutentificacion.FlowDirection = FlowDirection.TopDown;
      this._oFlowAutentificacion.Location = new System.Drawing.Point(64, 131);
      this._oFlowAutentificacion.Margin = new Padding(0);
      this._oFlowAutentificacion.Name = "_oFlowAutentificacion";
      this._oFlowAutentificacion.Size = new System.Drawing.Size(0, 0);
      this._oFlowAutentificacion.TabIndex = 2;
      this.btProbarConfiguracion._Localizacion = LocalizacionOpcion.GeneracionCodigoBarras;
      this.btProbarConfiguracion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88 /*0x58*/, 192 /*0xC0*/, 163);
      this.btProbarConfiguracion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
      this.btProbarConfiguracion._Tooltip = "";
      this.btProbarConfiguracion.Font = new System.Drawing.Font("Segoe UI", 9.5f);
      this.btProbarConfiguracion.Location = new System.Drawing.Point(115, 257);
      this.btProbarConfiguracion.Name = nameof (btProbarConfiguracion);
      this.btProbarConfiguracion.Size = new System.Drawing.Size(220, 36);
      this.btProbarConfiguracion.TabIndex = 13;
      this.btProbarConfiguracion.Text = "Probar configuración FTP";
      this.btProbarConfiguracion.UseVisualStyleBackColor = true;
      this.btProbarConfiguracion.Click += new EventHandler(this.btProbarConfiguracion_Click);
      this.txtServidor._CanChangeStyle = false;
      this.txtServidor._DescripcionError = "";
      this.txtServidor._DescripcionOpcional = null;
      this.txtServidor._EditMode = false;
      this.txtServidor._ErrorValidation = false;
      this.txtServidor._EsOpcionalConfigUser = false;
      this.txtServidor._NoMostrarTecladoTactil = false;
      this.txtServidor._PasswordChar = char.MinValue;
      this.txtServidor._PermitirConfigUser = true;
      this.txtServidor._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
      this.txtServidor._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
      this.txtServidor._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
      this.txtServidor._SoloNumeros = false;
      this.txtServidor._Tactil_Teclat_Numeric = false;
      this.txtServidor._Tooltip = "";
      this.txtServidor._UsuarioPermiteConfigUser = false;
      this.txtServidor.Font = new System.Drawing.Font("Segoe UI", 9.5f);
      this.txtServidor.Location = new System.Drawing.Point(198, 111);
      this.txtServidor.Name = nameof (txtServidor);
      this.txtServidor.Size = new System.Drawing.Size(234, 24);
      this.txtServidor.TabIndex = 3;
      this.lblPassword._Localizacion = LocalizacionOpcion.GeneracionCodigoBarras;
      this.lblPassword.AutoSize = true;
      this.lblPassword.Font = new System.Drawing.Font("Segoe UI", 9.5f);
      this.lblPassword.Location = new System.Drawing.Point(442, 182);
      this.lblPassword.Name = nameof (lblPassword);
      this.lblPassword.Padding = new Padding(0, 5, 0, 0);
      this.lblPassword.Size = new System.Drawing.Size(77, 22);
      this.lblPassword.TabIndex = 10;
      this.lblPassword.Text = "Contraseña:";
      this.txtCarpeta._CanChangeStyle = false;
      this.txtCarpeta._DescripcionError = "";
      this.txtCarpeta._DescripcionOpcional = null;
      this.txtCarpeta._EditMode = false;
      this.txtCarpeta._ErrorValidation = false;
      this.txtCarpeta._EsOpcionalConfigUser = false;
      this.txtCarpeta._NoMostrarTecladoTactil = false;
      this.txtCarpeta._PasswordChar = char.MinValue;
      this.txtCarpeta._PermitirConfigUser = true;
      this.txtCarpeta._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
      this.txtCarpeta._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
      this.txtCarpeta._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
      this.txtCarpeta._SoloNumeros = false;
      this.txtCarpeta._Tactil_Teclat_Numeric = false;
      this.txtCarpeta._Tooltip = "";
      this.txtCarpeta._UsuarioPermiteConfigUser = false;
      this.txtCarpeta.Font = new System.Drawing.Font("Segoe UI", 9.5f);
      this.txtCarpeta.Location = new System.Drawing.Point(199, 218);
      this.txtCarpeta.Name = nameof (txtCarpeta);
      this.txtCarpeta.Size = new System.Drawing.Size(527, 24);
      this.txtCarpeta.TabIndex = 12;
      this.txtCarpeta.Validating += new CancelEventHandler(this.txtCarpeta_Validating);
      this.txtUsuario._CanChangeStyle = false;
      this.txtUsuario._DescripcionError = "";
      this.txtUsuario._DescripcionOpcional = null;
      this.txtUsuario._EditMode = false;
      this.txtUsuario._ErrorValidation = false;
      this.txtUsuario._EsOpcionalConfigUser = false;
      this.txtUsuario._NoMostrarTecladoTactil = false;
      this.txtUsuario._PasswordChar = char.MinValue;
      this.txtUsuario._PermitirConfigUser = true;
      this.txtUsuario._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
      this.txtUsuario._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
      this.txtUsuario._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
      this.txtUsuario._SoloNumeros = false;
      this.txtUsuario._Tactil_Teclat_Numeric = false;
      this.txtUsuario._Tooltip = "";
      this.txtUsuario._UsuarioPermiteConfigUser = false;
      this.txtUsuario.Font = new System.Drawing.Font("Segoe UI", 9.5f);
      this.txtUsuario.Location = new System.Drawing.Point(199, 182);
      this.txtUsuario.Name = nameof (txtUsuario);
      this.txtUsuario.Size = new System.Drawing.Size(233, 24);
      this.txtUsuario.TabIndex = 9;
      this.txtPassword._CanChangeStyle = false;
      this.txtPassword._DescripcionError = "";
      this.txtPassword._DescripcionOpcional = null;
      this.txtPassword._EditMode = false;
      this.txtPassword._ErrorValidation = false;
      this.txtPassword._EsOpcionalConfigUser = false;
      this.txtPassword._NoMostrarTecladoTactil = false;
      this.txtPassword._PasswordChar = '●';
      this.txtPassword._PermitirConfigUser = true;
      this.txtPassword._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
      this.txtPassword._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
      this.txtPassword._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
      this.txtPassword._SoloNumeros = false;
      this.txtPassword._Tactil_Teclat_Numeric = false;
      this.txtPassword._Tooltip = "";
      this.txtPassword._UsuarioPermiteConfigUser = false;
      this.txtPassword.Font = new System.Drawing.Font("Segoe UI", 9.5f);
      this.txtPassword.Location = new System.Drawing.Point(522, 182);
      this.txtPassword.Name = nameof (txtPassword);
      this.txtPassword.PasswordChar = '*';
      this.txtPassword.Size = new System.Drawing.Size(204, 24);
      this.txtPassword.TabIndex = 11;
      this.txtPassword.UseSystemPasswordChar = true;
      this.ewradiobuttonGroup1._DescripcionError = "";
      this.ewradiobuttonGroup1._DescripcionOpcional = null;
      this.ewradiobuttonGroup1._EditMode = false;
      this.ewradiobuttonGroup1._EsOpcionalConfigUser = false;
      this.ewradiobuttonGroup1._PermitirConfigUser = true;
      this.ewradiobuttonGroup1._SelectedItemIndex = 1;
      this.ewradiobuttonGroup1._SelectedItemIndexEx = 0;
      this.ewradiobuttonGroup1._Tooltip = "";
      this.ewradiobuttonGroup1._UsuarioPermiteConfigUser = false;
      this.ewradiobuttonGroup1.Controls.Add((Control) this.lblUsuario);
      this.ewradiobuttonGroup1.Controls.Add((Control) this.lblCarpeta);
      this.ewradiobuttonGroup1.Controls.Add((Control) this.lblPuerto);
      this.ewradiobuttonGroup1.Controls.Add((Control) this.lblServidor);
      this.ewradiobuttonGroup1.Controls.Add((Control) this.ewradiobutton1);
      this.ewradiobuttonGroup1.Controls.Add((Control) this.ewradiobutton2);
      this.ewradiobuttonGroup1.Font = new System.Drawing.Font("Segoe UI", 9.5f);
      this.ewradiobuttonGroup1.Location = new System.Drawing.Point(12, 81);
      this.ewradiobuttonGroup1.Name = nameof (ewradiobuttonGroup1);
      this.ewradiobuttonGroup1.Size = new System.Drawing.Size(181, 263);
      this.ewradiobuttonGroup1.TabIndex = 1;
      this.lblUsuario._Localizacion = LocalizacionOpcion.GeneracionCodigoBarras;
      this.lblUsuario.AutoSize = true;
      this.lblUsuario.Font = new System.Drawing.Font("Segoe UI", 9.5f);
      this.lblUsuario.Location = new System.Drawing.Point(100, 101);
      this.lblUsuario.Name = nameof (lblUsuario);
      this.lblUsuario.Padding = new Padding(0, 5, 0, 0);
      this.lblUsuario.Size = new System.Drawing.Size(56, 22);
      this.lblUsuario.TabIndex = 4;
      this.lblUsuario.Text = "Usuario:";
      this.lblCarpeta._Localizacion = LocalizacionOpcion.GeneracionCodigoBarras;
      this.lblCarpeta.AutoSize = true;
      this.lblCarpeta.Font = new System.Drawing.Font("Segoe UI", 9.5f);
      this.lblCarpeta.Location = new System.Drawing.Point(100, 137);
      this.lblCarpeta.Name = nameof (lblCarpeta);
      this.lblCarpeta.Padding = new Padding(0, 5, 0, 0);
      this.lblCarpeta.Size = new System.Drawing.Size(57, 22);
      this.lblCarpeta.TabIndex = 5;
      this.lblCarpeta.Text = "Carpeta:";
      this.lblPuerto._Localizacion = LocalizacionOpcion.GeneracionCodigoBarras;
      this.lblPuerto.AutoSize = true;
      this.lblPuerto.Font = new System.Drawing.Font("Segoe UI", 9.5f);
      this.lblPuerto.Location = new System.Drawing.Point(100, 66);
      this.lblPuerto.Name = nameof (lblPuerto);
      this.lblPuerto.Padding = new Padding(0, 5, 0, 0);
      this.lblPuerto.Size = new System.Drawing.Size(49, 22);
      this.lblPuerto.TabIndex = 3;
      this.lblPuerto.Text = "Puerto:";
      this.lblServidor._Localizacion = LocalizacionOpcion.GeneracionCodigoBarras;
      this.lblServidor.AutoSize = true;
      this.lblServidor.Font = new System.Drawing.Font("Segoe UI", 9.5f);
      this.lblServidor.Location = new System.Drawing.Point(100, 32);
      this.lblServidor.Name = nameof (lblServidor);
      this.lblServidor.Padding = new Padding(0, 5, 0, 0);
      this.lblServidor.Size = new System.Drawing.Size(60, 22);
      this.lblServidor.TabIndex = 2;
      this.lblServidor.Text = "Servidor:";
      this.ewradiobutton1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88 /*0x58*/, 192 /*0xC0*/, 163);
      this.ewradiobutton1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
      this.ewradiobutton1.AutoSize = true;
      this.ewradiobutton1.Checked = true;
      this.ewradiobutton1.Font = new System.Drawing.Font("Segoe UI", 9.5f);
      this.ewradiobutton1.Location = new System.Drawing.Point(13, 3);
      this.ewradiobutton1.Name = nameof (ewradiobutton1);
      this.ewradiobutton1.Size = new System.Drawing.Size(99, 21);
      this.ewradiobutton1.TabIndex = 0;
      this.ewradiobutton1.TabStop = true;
      this.ewradiobutton1.Text = "Servidor FTP";
      this.ewradiobutton1.UseVisualStyleBackColor = true;
      this.ewradiobutton1.CheckedChanged += new EventHandler(this.ewradiobutton1_CheckedChanged);
      this.ewradiobutton2._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88 /*0x58*/, 192 /*0xC0*/, 163);
      this.ewradiobutton2._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
      this.ewradiobutton2.AutoSize = true;
      this.ewradiobutton2.Font = new System.Drawing.Font("Segoe UI", 9.5f);
      this.ewradiobutton2.Location = new System.Drawing.Point(13, 228);
      this.ewradiobutton2.Name = nameof (ewradiobutton2);
      this.ewradiobutton2.Size = new System.Drawing.Size(143, 21);
      this.ewradiobutton2.TabIndex = 1;
      this.ewradiobutton2.Text = "Cuenta de OneDrive";
      this.ewradiobutton2.UseVisualStyleBackColor = true;
      this.ewradiobutton2.CheckedChanged += new EventHandler(this.ewradiobutton2_CheckedChanged);
      this.nudPuerto._DescripcionError = "";
      this.nudPuerto._DescripcionOpcional = null;
      this.nudPuerto._EditMode = false;
      this.nudPuerto._ErrorValidation = false;
      this.nudPuerto._EsOpcionalConfigUser = false;
      this.nudPuerto._PermitirConfigUser = true;
      this.nudPuerto._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
      this.nudPuerto._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
      this.nudPuerto._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
      this.nudPuerto._ReadOnly = false;
      this.nudPuerto._SelectOnEntry = false;
      this.nudPuerto._Tooltip = "";
      this.nudPuerto._UsuarioPermiteConfigUser = false;
      this.nudPuerto.Font = new System.Drawing.Font("Segoe UI", 9.5f);
      this.nudPuerto.Location = new System.Drawing.Point(199, 147);
      int[] bits = new int[4];
      bits[0] = 99999;
      this.nudPuerto.Maximum = new decimal(bits);
      this.nudPuerto.Name = nameof (nudPuerto);
      this.nudPuerto.Size = new System.Drawing.Size(101, 24);
      this.nudPuerto.TabIndex = 6;
      this.nudPuerto.TextAlign = HorizontalAlignment.Right;
      this.nudPuerto.Value = new Decimal(0);
      this.lblProxi._Localizacion = LocalizacionOpcion.GeneracionCodigoBarras;
      this.lblProxi.AutoSize = true;
      this.lblProxi.Font = new System.Drawing.Font("Segoe UI", 9.5f);
      this.lblProxi.Location = new System.Drawing.Point(443, 147);
      this.lblProxi.Name = nameof (lblProxi);
      this.lblProxi.Padding = new Padding(0, 5, 0, 0);
      this.lblProxi.Size = new System.Drawing.Size(43, 22);
      this.lblProxi.TabIndex = 7;
      this.lblProxi.Text = "Proxy:";
      this.txtProxi._CanChangeStyle = false;
      this.txtProxi._DescripcionError = "";
      this.txtProxi._DescripcionOpcional = null;
      this.txtProxi._EditMode = false;
      this.txtProxi._ErrorValidation = false;
      this.txtProxi._EsOpcionalConfigUser = false;
      this.txtProxi._NoMostrarTecladoTactil = false;
      this.txtProxi._PasswordChar = char.MinValue;
      this.txtProxi._PermitirConfigUser = true;
      this.txtProxi._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
      this.txtProxi._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
      this.txtProxi._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
      this.txtProxi._SoloNumeros = false;
      this.txtProxi._Tactil_Teclat_Numeric = false;
      this.txtProxi._Tooltip = "";
      this.txtProxi._UsuarioPermiteConfigUser = false;
      this.txtProxi.Anchor = AnchorStyles.None;
      this.txtProxi.Font = new System.Drawing.Font("Segoe UI", 9.5f);
      this.txtProxi.Location = new System.Drawing.Point(522, 148);
      this.txtProxi.Name = nameof (txtProxi);
      this.txtProxi.Size = new System.Drawing.Size(204, 24);
      this.txtProxi.TabIndex = 8;
      this.chkUseSSL._DescripcionError = "";
      this.chkUseSSL._DescripcionOpcional = null;
      this.chkUseSSL._EditMode = false;
      this.chkUseSSL._EsOpcionalConfigUser = false;
      this.chkUseSSL._GuardarEnSettings = false;
      this.chkUseSSL._OpcionConfiguracion = "";
      this.chkUseSSL._PermitirConfigUser = true;
      this.chkUseSSL._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88 /*0x58*/, 192 /*0xC0*/, 163);
      this.chkUseSSL._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
      this.chkUseSSL._UsuarioPermiteConfigUser = false;
      this.chkUseSSL.AutoSize = true;
      this.chkUseSSL.Font = new System.Drawing.Font("Segoe UI", 9.5f);
      this.chkUseSSL.Location = new System.Drawing.Point(446, 113);
      this.chkUseSSL.Name = nameof (chkUseSSL);
      this.chkUseSSL.Size = new System.Drawing.Size(103, 21);
      this.chkUseSSL.TabIndex = 4;
      this.chkUseSSL.Text = "Usar SSL/TLS";
      this.chkUseSSL.UseVisualStyleBackColor = true;
      this.chkUseSSL.CheckedChanged += new EventHandler(this.chkUseSSL_CheckedChanged);
      this.chkValidateFTPSCert._DescripcionError = "";
      this.chkValidateFTPSCert._DescripcionOpcional = null;
      this.chkValidateFTPSCert._EditMode = false;
      this.chkValidateFTPSCert._EsOpcionalConfigUser = false;
      this.chkValidateFTPSCert._GuardarEnSettings = false;
      this.chkValidateFTPSCert._OpcionConfiguracion = "";
      this.chkValidateFTPSCert._PermitirConfigUser = true;
      this.chkValidateFTPSCert._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88 /*0x58*/, 192 /*0xC0*/, 163);
      this.chkValidateFTPSCert._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
      this.chkValidateFTPSCert._UsuarioPermiteConfigUser = false;
      this.chkValidateFTPSCert.AutoSize = true;
      this.chkValidateFTPSCert.Font = new System.Drawing.Font("Segoe UI", 9.5f);
      this.chkValidateFTPSCert.Location = new System.Drawing.Point(548, 112);
      this.chkValidateFTPSCert.Name = nameof (chkValidateFTPSCert);
      this.chkValidateFTPSCert.Size = new System.Drawing.Size(184, 21);
      this.chkValidateFTPSCert.TabIndex = 5;
      this.chkValidateFTPSCert.Text = "Validar certificado servidor";
      this.chkValidateFTPSCert.UseVisualStyleBackColor = true;
      this.chkActivo._DescripcionError = "";
      this.chkActivo._DescripcionOpcional = null;
      this.chkActivo._EditMode = false;
      this.chkActivo._EsOpcionalConfigUser = false;
      this.chkActivo._GuardarEnSettings = false;
      this.chkActivo._OpcionConfiguracion = "";
      this.chkActivo._PermitirConfigUser = true;
      this.chkActivo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88 /*0x58*/, 192 /*0xC0*/, 163);
      this.chkActivo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
      this.chkActivo._UsuarioPermiteConfigUser = false;
      this.chkActivo.AutoSize = true;
      this.chkActivo.Font = new System.Drawing.Font("Segoe UI", 9.5f);
      this.chkActivo.Location = new System.Drawing.Point(316, 151);
      this.chkActivo.Name = nameof (chkActivo);
      this.chkActivo.Size = new System.Drawing.Size(86, 21);
      this.chkActivo.TabIndex = 7;
      this.chkActivo.Text = "FTP Activo";
      this.chkActivo.UseVisualStyleBackColor = true;
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add((Control) this.chkActivo);
      this.Controls.Add((Control) this.chkValidateFTPSCert);
      this.Controls.Add((Control) this.chkUseSSL);
      this.Controls.Add((Control) this.txtProxi);
      this.Controls.Add((Control) this.btProbarConfiguracion);
      this.Controls.Add((Control) this.txtCarpeta);
      this.Controls.Add((Control) this.txtPassword);
      this.Controls.Add((Control) this.lblPassword);
      this.Controls.Add((Control) this.txtUsuario);
      this.Controls.Add((Control) this.lblProxi);
      this.Controls.Add((Control) this.nudPuerto);
      this.Controls.Add((Control) this.txtServidor);
      this.Controls.Add((Control) this.ewradiobuttonGroup1);
      this.Controls.Add((Control) this._oFlowAutentificacion);
      this.Controls.Add((Control) this.ewLabelConf);
      this.Name = nameof (AsistenteOfflineConfigConexion);
      this.Size = new System.Drawing.Size(802, 553);
      this.Load += new EventHandler(this.AsistenteOfflineConfigConexion_Load);
      this.ewradiobuttonGroup1.ResumeLayout(false);
      this.ewradiobuttonGroup1.PerformLayout();
      this.nudPuerto.EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}

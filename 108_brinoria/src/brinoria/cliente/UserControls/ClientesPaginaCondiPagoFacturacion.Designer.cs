namespace brinoria.cliente.UserControls
{
  partial class ClientesPaginaCondiPagoFacturacion
  {
    /// <summary> 
    /// Variable del diseñador requerida.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Limpiar los recursos que se estén usando.
    /// </summary>
    /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Código generado por el Diseñador de componentes

    /// <summary> 
    /// Método necesario para admitir el Diseñador. No se puede modificar
    /// el contenido de este método con el editor de código.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientesPaginaCondiPagoFacturacion));
      this.ewFlowPanelCondPagFacturacion = new brinoria.objetos.ewFlowLayoutPanel();
      this.ewFlowPanelCondPagFacturSuperior = new brinoria.objetos.ewFlowLayoutPanel();
      this.ewFlowPanelCondPagoFactuCarac = new brinoria.objetos.ewFlowLayoutPanel();
      this.ewPanelTituloCarac = new brinoria.objetos.UserControls.ewPanelTitulo();
      this.ewpanelTipofac = new brinoria.objetos.ewpanel();
      this.txtTipoFacturacion = new brinoria.txtbox.UserControls.txtTipoFacturacion();
      this.ewlblTipofac = new brinoria.objetos.ewlabel();
      this.ewpanelTarifa = new brinoria.objetos.ewpanel();
      this.txtTarifa = new brinoria.txtbox.UserControls.txtTarifa();
      this.ewlblTarifa = new brinoria.objetos.ewlabel();
      this.ewpanelContrapar = new brinoria.objetos.ewpanel();
      this.txtContrapartida = new brinoria.txtbox.UserControls.txtCuenta();
      this.ewlblContrapartida = new brinoria.objetos.ewlabel();
      this.ewpanelCliFinal = new brinoria.objetos.ewpanel();
      this.txtClienteFra = new brinoria.txtbox.UserControls.txtCliente();
      this.ewlblClientefra = new brinoria.objetos.ewlabel();
      this.ewpanelEmailFactura = new brinoria.objetos.ewpanel();
      this.txtEmailF = new brinoria.txtbox.UserControls.txtEmail();
      this.ewlblEmailF = new brinoria.objetos.ewlabel();
      this.ewpanelMoneda = new brinoria.objetos.ewpanel();
      this.ewlblMoneda = new brinoria.objetos.ewlabel();
      this.cmbDivisa1 = new brinoria.txtbox.UserControls.cmbDivisa();
      this.ewpanelCambio = new brinoria.objetos.ewpanel();
      this.ewlabel2 = new brinoria.objetos.ewlabel();
      this.ewFechaLimiteCambio = new brinoria.objetos.ewdate();
      this.ewlabel3 = new brinoria.objetos.ewlabel();
      this.ewnuCambio = new brinoria.objetos.ewnumericupdown();
      this.ewpanelCopiasfra = new brinoria.objetos.ewpanel();
      this.ewchUnafraped = new brinoria.objetos.ewcheckbox();
      this.ewchValoraralbaran = new brinoria.objetos.ewcheckbox();
      this.ewchUnafraalb = new brinoria.objetos.ewcheckbox();
      this.ewlblCopiasfra = new brinoria.objetos.ewlabel();
      this.ewnuCopiasfra = new brinoria.objetos.ewnumericupdown();
      this.ewFlowPanelGirosPortes = new brinoria.objetos.ewFlowLayoutPanel();
      this.ewFlowPanelPortes = new brinoria.objetos.ewFlowLayoutPanel();
      this.ewPanelTituloPortes = new brinoria.objetos.UserControls.ewPanelTitulo();
      this.ewpanelPortesPagadosDebidos = new brinoria.objetos.ewpanel();
      this.ewcomboPortesTipo = new brinoria.objetos.ewcombobox();
      this.ewlblPortes = new brinoria.objetos.ewlabel();
      this.ewpanelPortesImpVenta = new brinoria.objetos.ewpanel();
      this.ewlImpVen = new brinoria.objetos.ewlabel();
      this.ewnuPortesImpVenta = new brinoria.objetos.ewnumericupdown();
      this.ewlblPortesImpVenta = new brinoria.objetos.ewlabel();
      this.ewpanelPortesImpPortes = new brinoria.objetos.ewpanel();
      this.ewlDivImpPor = new brinoria.objetos.ewlabel();
      this.ewnuPortesImpPortes = new brinoria.objetos.ewnumericupdown();
      this.ewlblPortesImpPortes = new brinoria.objetos.ewlabel();
      this.ewpanelSeriesDefecto = new brinoria.objetos.ewpanel();
      this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
      this.ewpanel3 = new brinoria.objetos.ewpanel();
      this.ewlabel1 = new brinoria.objetos.ewlabel();
      this.txtSerieDefecto = new brinoria.txtbox.UserControls.txtSerie();
      this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
      this.ewpanel2 = new brinoria.objetos.ewpanel();
      this.ewlabel4 = new brinoria.objetos.ewlabel();
      this.txtSerieRectificativaDefecto = new brinoria.txtbox.UserControls.txtSerieRectificativa();
      this.ewFlowPanelCondPagFacturInferior = new brinoria.objetos.ewFlowLayoutPanel();
      this.ewFlowPanelIva = new brinoria.objetos.ewFlowLayoutPanel();
      this.ewPanelTituloIva = new brinoria.objetos.UserControls.ewPanelTitulo();
      this.ewpanelTipoIva = new brinoria.objetos.ewpanel();
      this.ewlblTipoIva = new brinoria.objetos.ewlabel();
      this.txtTipoIva = new brinoria.txtbox.UserControls.txtTipoIva();
      this.ewlblGrupoIVAERP = new brinoria.objetos.ewlabel();
      this.txtGrupoIvaERP = new brinoria.txtbox.UserControls.txtGrupoIva();
      this.ewpanelRetFiscal = new brinoria.objetos.ewpanel();
      this.ewchRetencionFiscal = new brinoria.objetos.ewcheckbox();
      this.ewcomboRetFiscalBaseFactura = new brinoria.objetos.ewcombobox();
      this.ewlblTipoRetFiscal = new brinoria.objetos.ewlabel();
      this.txtTipoRetFiscal = new brinoria.txtbox.UserControls.txtTipoRet();
      this.ewpanelRetNofiscal = new brinoria.objetos.ewpanel();
      this.ewchRetencionNoFiscal = new brinoria.objetos.ewcheckbox();
      this.ewcomboRetNoFiscalBaseFactura = new brinoria.objetos.ewcombobox();
      this.ewlblRetNoFiscalPrc = new brinoria.objetos.ewlabel();
      this.ewnuRetNoFiscalPrc = new brinoria.objetos.ewnumericupdown();
      this.ewpanelChecks = new brinoria.objetos.ewpanel();
      this.ewchRecc = new brinoria.objetos.ewcheckbox();
      this.ewchRecargo = new brinoria.objetos.ewcheckbox();
      this.ewchExcluir349 = new brinoria.objetos.ewcheckbox();
      this.ewFlowPanelCondPagFacturacion.SuspendLayout();
      this.ewFlowPanelCondPagFacturSuperior.SuspendLayout();
      this.ewFlowPanelCondPagoFactuCarac.SuspendLayout();
      this.ewPanelTituloCarac.SuspendLayout();
      this.ewpanelTipofac.SuspendLayout();
      this.ewpanelTarifa.SuspendLayout();
      this.ewpanelContrapar.SuspendLayout();
      this.ewpanelCliFinal.SuspendLayout();
      this.ewpanelEmailFactura.SuspendLayout();
      this.ewpanelMoneda.SuspendLayout();
      this.ewpanelCambio.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ewnuCambio)).BeginInit();
      this.ewpanelCopiasfra.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ewnuCopiasfra)).BeginInit();
      this.ewFlowPanelGirosPortes.SuspendLayout();
      this.ewFlowPanelPortes.SuspendLayout();
      this.ewPanelTituloPortes.SuspendLayout();
      this.ewpanelPortesPagadosDebidos.SuspendLayout();
      this.ewpanelPortesImpVenta.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ewnuPortesImpVenta)).BeginInit();
      this.ewpanelPortesImpPortes.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ewnuPortesImpPortes)).BeginInit();
      this.ewpanelSeriesDefecto.SuspendLayout();
      this.ewtablelayoutpanel1.SuspendLayout();
      this.ewpanel3.SuspendLayout();
      this.ewPanelTitulo1.SuspendLayout();
      this.ewpanel2.SuspendLayout();
      this.ewFlowPanelCondPagFacturInferior.SuspendLayout();
      this.ewFlowPanelIva.SuspendLayout();
      this.ewPanelTituloIva.SuspendLayout();
      this.ewpanelTipoIva.SuspendLayout();
      this.ewpanelRetFiscal.SuspendLayout();
      this.ewpanelRetNofiscal.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ewnuRetNoFiscalPrc)).BeginInit();
      this.ewpanelChecks.SuspendLayout();
      this.SuspendLayout();
      // 
      // ewFlowPanelCondPagFacturacion
      // 
      this.ewFlowPanelCondPagFacturacion.AutoSize = true;
      this.ewFlowPanelCondPagFacturacion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ewFlowPanelCondPagFacturacion.Controls.Add(this.ewFlowPanelCondPagFacturSuperior);
      this.ewFlowPanelCondPagFacturacion.Controls.Add(this.ewFlowPanelCondPagFacturInferior);
      this.ewFlowPanelCondPagFacturacion.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ewFlowPanelCondPagFacturacion.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
      this.ewFlowPanelCondPagFacturacion.Location = new System.Drawing.Point(0, 0);
      this.ewFlowPanelCondPagFacturacion.Margin = new System.Windows.Forms.Padding(0);
      this.ewFlowPanelCondPagFacturacion.Name = "ewFlowPanelCondPagFacturacion";
      this.ewFlowPanelCondPagFacturacion.Padding = new System.Windows.Forms.Padding(3);
      this.ewFlowPanelCondPagFacturacion.Size = new System.Drawing.Size(895, 589);
      this.ewFlowPanelCondPagFacturacion.TabIndex = 6;
      // 
      // ewFlowPanelCondPagFacturSuperior
      // 
      this.ewFlowPanelCondPagFacturSuperior.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ewFlowPanelCondPagFacturSuperior.Controls.Add(this.ewFlowPanelCondPagoFactuCarac);
      this.ewFlowPanelCondPagFacturSuperior.Controls.Add(this.ewFlowPanelGirosPortes);
      this.ewFlowPanelCondPagFacturSuperior.Location = new System.Drawing.Point(3, 3);
      this.ewFlowPanelCondPagFacturSuperior.Margin = new System.Windows.Forms.Padding(0);
      this.ewFlowPanelCondPagFacturSuperior.Name = "ewFlowPanelCondPagFacturSuperior";
      this.ewFlowPanelCondPagFacturSuperior.Size = new System.Drawing.Size(886, 340);
      this.ewFlowPanelCondPagFacturSuperior.TabIndex = 0;
      // 
      // ewFlowPanelCondPagoFactuCarac
      // 
      this.ewFlowPanelCondPagoFactuCarac.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ewFlowPanelCondPagoFactuCarac.Controls.Add(this.ewPanelTituloCarac);
      this.ewFlowPanelCondPagoFactuCarac.Controls.Add(this.ewpanelTipofac);
      this.ewFlowPanelCondPagoFactuCarac.Controls.Add(this.ewpanelTarifa);
      this.ewFlowPanelCondPagoFactuCarac.Controls.Add(this.ewpanelContrapar);
      this.ewFlowPanelCondPagoFactuCarac.Controls.Add(this.ewpanelCliFinal);
      this.ewFlowPanelCondPagoFactuCarac.Controls.Add(this.ewpanelEmailFactura);
      this.ewFlowPanelCondPagoFactuCarac.Controls.Add(this.ewpanelMoneda);
      this.ewFlowPanelCondPagoFactuCarac.Controls.Add(this.ewpanelCambio);
      this.ewFlowPanelCondPagoFactuCarac.Controls.Add(this.ewpanelCopiasfra);
      this.ewFlowPanelCondPagoFactuCarac.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
      this.ewFlowPanelCondPagoFactuCarac.Location = new System.Drawing.Point(3, 3);
      this.ewFlowPanelCondPagoFactuCarac.Name = "ewFlowPanelCondPagoFactuCarac";
      this.ewFlowPanelCondPagoFactuCarac.Size = new System.Drawing.Size(622, 333);
      this.ewFlowPanelCondPagoFactuCarac.TabIndex = 0;
      // 
      // ewPanelTituloCarac
      // 
      // 
      // ewPanelTituloCarac.Panel
      // 
      this.ewPanelTituloCarac._Panel.AllowDrop = true;
      this.ewPanelTituloCarac._Panel.AutoSize = true;
      this.ewPanelTituloCarac._Panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ewPanelTituloCarac._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ewPanelTituloCarac._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewPanelTituloCarac._Panel.Location = new System.Drawing.Point(0, 0);
      this.ewPanelTituloCarac._Panel.Margin = new System.Windows.Forms.Padding(4);
      this.ewPanelTituloCarac._Panel.Name = "_Panel";
      this.ewPanelTituloCarac._Panel.Size = new System.Drawing.Size(620, 25);
      this.ewPanelTituloCarac._Panel.TabIndex = 1;
      this.ewPanelTituloCarac._Titulo = "Características";
      this.ewPanelTituloCarac.AllowDrop = true;
      this.ewPanelTituloCarac.BackColor = System.Drawing.SystemColors.Control;
      this.ewPanelTituloCarac.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ewPanelTituloCarac.Location = new System.Drawing.Point(0, 3);
      this.ewPanelTituloCarac.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
      this.ewPanelTituloCarac.Name = "ewPanelTituloCarac";
      this.ewPanelTituloCarac.Size = new System.Drawing.Size(620, 25);
      this.ewPanelTituloCarac.TabIndex = 18;
      this.ewPanelTituloCarac.TabStop = false;
      // 
      // ewpanelTipofac
      // 
      this.ewpanelTipofac.AutoSize = true;
      this.ewpanelTipofac.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ewpanelTipofac.Controls.Add(this.txtTipoFacturacion);
      this.ewpanelTipofac.Controls.Add(this.ewlblTipofac);
      this.ewpanelTipofac.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewpanelTipofac.Location = new System.Drawing.Point(3, 34);
      this.ewpanelTipofac.Name = "ewpanelTipofac";
      this.ewpanelTipofac.Size = new System.Drawing.Size(613, 28);
      this.ewpanelTipofac.TabIndex = 0;
      this.ewpanelTipofac.TabStop = true;
      // 
      // txtTipoFacturacion
      // 
      this.txtTipoFacturacion._Alto_Despleg_Combo = 106;
      this.txtTipoFacturacion._Ancho_Despleg_Combo = 197;
      this.txtTipoFacturacion._AnchoCombo = 0;
      this.txtTipoFacturacion._Autoload_Mante_FirstValue = false;
      this.txtTipoFacturacion._CaracterAncho = ' ';
      this.txtTipoFacturacion._Consultar_Usuario_Seleccion_Multiple = true;
      this.txtTipoFacturacion._CrearManteSiCodigoNoExiste = true;
      this.txtTipoFacturacion._DescripcionError = "";
      this.txtTipoFacturacion._DescripcionOpcional = null;
      this.txtTipoFacturacion._EditMode = false;
      this.txtTipoFacturacion._EsOpcionalConfigUser = false;
      this.txtTipoFacturacion._Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.txtTipoFacturacion._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTipoFacturacion._ListaTodosCodigos")));
      this.txtTipoFacturacion._MensajeNoSePuedeCrear = "El código no es válido.";
      this.txtTipoFacturacion._Mostrar_Mensaje = true;
      this.txtTipoFacturacion._PermitirConfigUser = true;
      this.txtTipoFacturacion._PermitirFiltradoAutomaticoTextoParcial = true;
      this.txtTipoFacturacion._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
      this.txtTipoFacturacion._UsuarioPermiteConfigUser = false;
      this.txtTipoFacturacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.txtTipoFacturacion.Location = new System.Drawing.Point(118, 1);
      this.txtTipoFacturacion.Margin = new System.Windows.Forms.Padding(2);
      this.txtTipoFacturacion.Name = "txtTipoFacturacion";
      this.txtTipoFacturacion.Size = new System.Drawing.Size(493, 25);
      this.txtTipoFacturacion.TabIndex = 0;
      // 
      // ewlblTipofac
      // 
      this.ewlblTipofac._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewlblTipofac.AutoSize = true;
      this.ewlblTipofac.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewlblTipofac.Location = new System.Drawing.Point(9, 6);
      this.ewlblTipofac.Name = "ewlblTipofac";
      this.ewlblTipofac.Size = new System.Drawing.Size(105, 17);
      this.ewlblTipofac.TabIndex = 2;
      this.ewlblTipofac.Text = "Tipo facturación:";
      // 
      // ewpanelTarifa
      // 
      this.ewpanelTarifa.AutoSize = true;
      this.ewpanelTarifa.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ewpanelTarifa.Controls.Add(this.txtTarifa);
      this.ewpanelTarifa.Controls.Add(this.ewlblTarifa);
      this.ewpanelTarifa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewpanelTarifa.Location = new System.Drawing.Point(3, 68);
      this.ewpanelTarifa.Name = "ewpanelTarifa";
      this.ewpanelTarifa.Size = new System.Drawing.Size(613, 28);
      this.ewpanelTarifa.TabIndex = 1;
      this.ewpanelTarifa.TabStop = true;
      // 
      // txtTarifa
      // 
      this.txtTarifa._Alto_Despleg_Combo = 106;
      this.txtTarifa._Ancho_Despleg_Combo = 197;
      this.txtTarifa._AnchoCombo = 0;
      this.txtTarifa._Autoload_Mante_FirstValue = false;
      this.txtTarifa._CaracterAncho = ' ';
      this.txtTarifa._Consultar_Usuario_Seleccion_Multiple = true;
      this.txtTarifa._CrearManteSiCodigoNoExiste = true;
      this.txtTarifa._DescripcionError = "";
      this.txtTarifa._DescripcionOpcional = null;
      this.txtTarifa._Documento = null;
      this.txtTarifa._EditMode = false;
      this.txtTarifa._EsOpcionalConfigUser = false;
      this.txtTarifa._Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.txtTarifa._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTarifa._ListaTodosCodigos")));
      this.txtTarifa._MensajeNoSePuedeCrear = "El código no es válido.";
      this.txtTarifa._Mostrar_Mensaje = true;
      this.txtTarifa._PermitirConfigUser = true;
      this.txtTarifa._PermitirFiltradoAutomaticoTextoParcial = true;
      this.txtTarifa._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
      this.txtTarifa._UsuarioPermiteConfigUser = false;
      this.txtTarifa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.txtTarifa.Location = new System.Drawing.Point(118, 1);
      this.txtTarifa.Margin = new System.Windows.Forms.Padding(2);
      this.txtTarifa.Name = "txtTarifa";
      this.txtTarifa.Size = new System.Drawing.Size(493, 25);
      this.txtTarifa.TabIndex = 0;
      // 
      // ewlblTarifa
      // 
      this.ewlblTarifa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewlblTarifa.AutoSize = true;
      this.ewlblTarifa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewlblTarifa.Location = new System.Drawing.Point(9, 6);
      this.ewlblTarifa.Name = "ewlblTarifa";
      this.ewlblTarifa.Size = new System.Drawing.Size(43, 17);
      this.ewlblTarifa.TabIndex = 2;
      this.ewlblTarifa.Text = "Tarifa:";
      // 
      // ewpanelContrapar
      // 
      this.ewpanelContrapar.AutoSize = true;
      this.ewpanelContrapar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ewpanelContrapar.Controls.Add(this.txtContrapartida);
      this.ewpanelContrapar.Controls.Add(this.ewlblContrapartida);
      this.ewpanelContrapar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewpanelContrapar.Location = new System.Drawing.Point(3, 102);
      this.ewpanelContrapar.Name = "ewpanelContrapar";
      this.ewpanelContrapar.Size = new System.Drawing.Size(613, 28);
      this.ewpanelContrapar.TabIndex = 2;
      this.ewpanelContrapar.TabStop = true;
      // 
      // txtContrapartida
      // 
      this.txtContrapartida._Alto_Despleg_Combo = 106;
      this.txtContrapartida._Ancho_Despleg_Combo = 197;
      this.txtContrapartida._AnchoCombo = 0;
      this.txtContrapartida._Autoload_Mante_FirstValue = false;
      this.txtContrapartida._Browser_Campos = "CODIGO, NOMBRE ";
      this.txtContrapartida._Browser_Titulos_Campos = "Código, Nombre ";
      this.txtContrapartida._CaracterAncho = ' ';
      this.txtContrapartida._Consultar_Usuario_Seleccion_Multiple = true;
      this.txtContrapartida._CrearManteSiCodigoNoExiste = true;
      this.txtContrapartida._DescripcionError = "";
      this.txtContrapartida._DescripcionOpcional = null;
      this.txtContrapartida._EditMode = false;
      this.txtContrapartida._EsOpcionalConfigUser = false;
      this.txtContrapartida._Expandir = true;
      this.txtContrapartida._Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.txtContrapartida._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtContrapartida._ListaTodosCodigos")));
      this.txtContrapartida._MensajeNoSePuedeCrear = "El código no es válido.";
      this.txtContrapartida._Mostrar_Mensaje = true;
      this.txtContrapartida._MostrarCif = false;
      this.txtContrapartida._PermitirConfigUser = true;
      this.txtContrapartida._PermitirFiltradoAutomaticoTextoParcial = true;
      this.txtContrapartida._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
      this.txtContrapartida._UsuarioPermiteConfigUser = false;
      this.txtContrapartida.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.txtContrapartida.Location = new System.Drawing.Point(118, 1);
      this.txtContrapartida.Margin = new System.Windows.Forms.Padding(2);
      this.txtContrapartida.Name = "txtContrapartida";
      this.txtContrapartida.Size = new System.Drawing.Size(493, 25);
      this.txtContrapartida.TabIndex = 0;
      // 
      // ewlblContrapartida
      // 
      this.ewlblContrapartida._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewlblContrapartida.AutoSize = true;
      this.ewlblContrapartida.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewlblContrapartida.Location = new System.Drawing.Point(9, 6);
      this.ewlblContrapartida.Name = "ewlblContrapartida";
      this.ewlblContrapartida.Size = new System.Drawing.Size(92, 17);
      this.ewlblContrapartida.TabIndex = 2;
      this.ewlblContrapartida.Text = "Contrapartida:";
      // 
      // ewpanelCliFinal
      // 
      this.ewpanelCliFinal.AutoSize = true;
      this.ewpanelCliFinal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ewpanelCliFinal.Controls.Add(this.txtClienteFra);
      this.ewpanelCliFinal.Controls.Add(this.ewlblClientefra);
      this.ewpanelCliFinal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewpanelCliFinal.Location = new System.Drawing.Point(3, 136);
      this.ewpanelCliFinal.Name = "ewpanelCliFinal";
      this.ewpanelCliFinal.Size = new System.Drawing.Size(613, 28);
      this.ewpanelCliFinal.TabIndex = 3;
      this.ewpanelCliFinal.TabStop = true;
      // 
      // txtClienteFra
      // 
      this.txtClienteFra._Alto_Despleg_Combo = 106;
      this.txtClienteFra._Ancho_Despleg_Combo = 197;
      this.txtClienteFra._AnchoCombo = 0;
      this.txtClienteFra._Autoload_Mante_FirstValue = false;
      this.txtClienteFra._CaracterAncho = ' ';
      this.txtClienteFra._Consultar_Usuario_Seleccion_Multiple = true;
      this.txtClienteFra._CrearManteSiCodigoNoExiste = true;
      this.txtClienteFra._DescripcionError = "";
      this.txtClienteFra._DescripcionOpcional = null;
      this.txtClienteFra._Documento = null;
      this.txtClienteFra._EditMode = false;
      this.txtClienteFra._EsOpcionalConfigUser = false;
      this.txtClienteFra._Expandir = true;
      this.txtClienteFra._Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.txtClienteFra._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtClienteFra._ListaTodosCodigos")));
      this.txtClienteFra._MensajeNoSePuedeCrear = "El código no es válido.";
      this.txtClienteFra._Mostrar_Mensaje = true;
      this.txtClienteFra._PermitirConfigUser = true;
      this.txtClienteFra._PermitirFiltradoAutomaticoTextoParcial = true;
      this.txtClienteFra._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
      this.txtClienteFra._UsuarioPermiteConfigUser = false;
      this.txtClienteFra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.txtClienteFra.Location = new System.Drawing.Point(118, 1);
      this.txtClienteFra.Margin = new System.Windows.Forms.Padding(2);
      this.txtClienteFra.Name = "txtClienteFra";
      this.txtClienteFra.Size = new System.Drawing.Size(493, 25);
      this.txtClienteFra.TabIndex = 0;
      // 
      // ewlblClientefra
      // 
      this.ewlblClientefra._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewlblClientefra.AutoSize = true;
      this.ewlblClientefra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewlblClientefra.Location = new System.Drawing.Point(9, 6);
      this.ewlblClientefra.Name = "ewlblClientefra";
      this.ewlblClientefra.Size = new System.Drawing.Size(73, 17);
      this.ewlblClientefra.TabIndex = 2;
      this.ewlblClientefra.Text = "Cliente fra.:";
      // 
      // ewpanelEmailFactura
      // 
      this.ewpanelEmailFactura.AutoSize = true;
      this.ewpanelEmailFactura.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ewpanelEmailFactura.Controls.Add(this.txtEmailF);
      this.ewpanelEmailFactura.Controls.Add(this.ewlblEmailF);
      this.ewpanelEmailFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewpanelEmailFactura.Location = new System.Drawing.Point(3, 170);
      this.ewpanelEmailFactura.Margin = new System.Windows.Forms.Padding(3, 3, 3, 2);
      this.ewpanelEmailFactura.Name = "ewpanelEmailFactura";
      this.ewpanelEmailFactura.Size = new System.Drawing.Size(616, 29);
      this.ewpanelEmailFactura.TabIndex = 4;
      this.ewpanelEmailFactura.TabStop = true;
      // 
      // txtEmailF
      // 
      this.txtEmailF._Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.txtEmailF._ForzarEnviarActivado = false;
      this.txtEmailF._MaxLength = 32767;
      this.txtEmailF._Web = "";
      this.txtEmailF.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.txtEmailF.Location = new System.Drawing.Point(118, 2);
      this.txtEmailF.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
      this.txtEmailF.Name = "txtEmailF";
      this.txtEmailF.Size = new System.Drawing.Size(495, 25);
      this.txtEmailF.TabIndex = 0;
      // 
      // ewlblEmailF
      // 
      this.ewlblEmailF._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewlblEmailF.AutoSize = true;
      this.ewlblEmailF.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewlblEmailF.Location = new System.Drawing.Point(10, 5);
      this.ewlblEmailF.Name = "ewlblEmailF";
      this.ewlblEmailF.Size = new System.Drawing.Size(72, 17);
      this.ewlblEmailF.TabIndex = 18;
      this.ewlblEmailF.Text = "Email Fact.:";
      // 
      // ewpanelMoneda
      // 
      this.ewpanelMoneda.AutoSize = true;
      this.ewpanelMoneda.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ewpanelMoneda.Controls.Add(this.ewlblMoneda);
      this.ewpanelMoneda.Controls.Add(this.cmbDivisa1);
      this.ewpanelMoneda.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewpanelMoneda.Location = new System.Drawing.Point(3, 204);
      this.ewpanelMoneda.Name = "ewpanelMoneda";
      this.ewpanelMoneda.Size = new System.Drawing.Size(612, 30);
      this.ewpanelMoneda.TabIndex = 5;
      this.ewpanelMoneda.TabStop = true;
      // 
      // ewlblMoneda
      // 
      this.ewlblMoneda._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewlblMoneda.AutoSize = true;
      this.ewlblMoneda.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewlblMoneda.Location = new System.Drawing.Point(9, 6);
      this.ewlblMoneda.Name = "ewlblMoneda";
      this.ewlblMoneda.Size = new System.Drawing.Size(45, 17);
      this.ewlblMoneda.TabIndex = 3;
      this.ewlblMoneda.Text = "Divisa:";
      // 
      // cmbDivisa1
      // 
      this.cmbDivisa1._Alto_Despleg_Combo = 106;
      this.cmbDivisa1._Ancho_Despleg_Combo = 302;
      this.cmbDivisa1._AnchoCombo = 0;
      this.cmbDivisa1._Autoload_Mante_FirstValue = false;
      this.cmbDivisa1._CaracterAncho = ' ';
      this.cmbDivisa1._Consultar_Usuario_Seleccion_Multiple = true;
      this.cmbDivisa1._CrearManteSiCodigoNoExiste = true;
      this.cmbDivisa1._DescripcionError = "";
      this.cmbDivisa1._DescripcionOpcional = null;
      this.cmbDivisa1._EditMode = false;
      this.cmbDivisa1._EsOpcionalConfigUser = false;
      this.cmbDivisa1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.cmbDivisa1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("cmbDivisa1._ListaTodosCodigos")));
      this.cmbDivisa1._MensajeNoSePuedeCrear = "El código no es válido.";
      this.cmbDivisa1._Mostrar_Info = true;
      this.cmbDivisa1._Mostrar_Mensaje = true;
      this.cmbDivisa1._PermitirConfigUser = true;
      this.cmbDivisa1._PermitirFiltradoAutomaticoTextoParcial = true;
      this.cmbDivisa1._Relleno = '0';
      this.cmbDivisa1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
      this.cmbDivisa1._UsuarioPermiteConfigUser = false;
      this.cmbDivisa1._Valor_Vacio = true;
      this.cmbDivisa1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.cmbDivisa1.Location = new System.Drawing.Point(118, 3);
      this.cmbDivisa1.Margin = new System.Windows.Forms.Padding(2);
      this.cmbDivisa1.Name = "cmbDivisa1";
      this.cmbDivisa1.Size = new System.Drawing.Size(492, 25);
      this.cmbDivisa1.TabIndex = 0;
      // 
      // ewpanelCambio
      // 
      this.ewpanelCambio.AutoSize = true;
      this.ewpanelCambio.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ewpanelCambio.Controls.Add(this.ewlabel2);
      this.ewpanelCambio.Controls.Add(this.ewFechaLimiteCambio);
      this.ewpanelCambio.Controls.Add(this.ewlabel3);
      this.ewpanelCambio.Controls.Add(this.ewnuCambio);
      this.ewpanelCambio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewpanelCambio.Location = new System.Drawing.Point(3, 240);
      this.ewpanelCambio.Name = "ewpanelCambio";
      this.ewpanelCambio.Size = new System.Drawing.Size(613, 28);
      this.ewpanelCambio.TabIndex = 6;
      this.ewpanelCambio.TabStop = true;
      // 
      // ewlabel2
      // 
      this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewlabel2.AutoSize = true;
      this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewlabel2.Location = new System.Drawing.Point(354, 6);
      this.ewlabel2.Name = "ewlabel2";
      this.ewlabel2.Size = new System.Drawing.Size(126, 17);
      this.ewlabel2.TabIndex = 29;
      this.ewlabel2.Text = "Fecha límite cambio:";
      // 
      // ewFechaLimiteCambio
      // 
      this.ewFechaLimiteCambio._ErrorValidation = false;
      this.ewFechaLimiteCambio._FechaFinIntervalo = new System.DateTime(((long)(0)));
      this.ewFechaLimiteCambio._FechaIniIntervalo = new System.DateTime(((long)(0)));
      this.ewFechaLimiteCambio._Intervalo_Ejercicio = false;
      this.ewFechaLimiteCambio.CustomFormat = "dd\'/\'MM\'/\'yyyy";
      this.ewFechaLimiteCambio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewFechaLimiteCambio.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.ewFechaLimiteCambio.Location = new System.Drawing.Point(499, 1);
      this.ewFechaLimiteCambio.Name = "ewFechaLimiteCambio";
      this.ewFechaLimiteCambio.Size = new System.Drawing.Size(111, 24);
      this.ewFechaLimiteCambio.TabIndex = 1;
      // 
      // ewlabel3
      // 
      this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewlabel3.AutoSize = true;
      this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewlabel3.Location = new System.Drawing.Point(9, 5);
      this.ewlabel3.Name = "ewlabel3";
      this.ewlabel3.Size = new System.Drawing.Size(78, 17);
      this.ewlabel3.TabIndex = 28;
      this.ewlabel3.Text = "Cambio fijo:";
      // 
      // ewnuCambio
      // 
      this.ewnuCambio._DescripcionError = "";
      this.ewnuCambio._DescripcionOpcional = null;
      this.ewnuCambio._EditMode = false;
      this.ewnuCambio._ErrorValidation = false;
      this.ewnuCambio._EsOpcionalConfigUser = false;
      this.ewnuCambio._PermitirConfigUser = true;
      this.ewnuCambio._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
      this.ewnuCambio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
      this.ewnuCambio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.ewnuCambio._ReadOnly = false;
      this.ewnuCambio._SelectOnEntry = true;
      this.ewnuCambio._Tooltip = "";
      this.ewnuCambio._UsuarioPermiteConfigUser = false;
      this.ewnuCambio.DecimalPlaces = 6;
      this.ewnuCambio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewnuCambio.Location = new System.Drawing.Point(118, 1);
      this.ewnuCambio.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
      this.ewnuCambio.Name = "ewnuCambio";
      this.ewnuCambio.Size = new System.Drawing.Size(130, 24);
      this.ewnuCambio.TabIndex = 0;
      this.ewnuCambio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.ewnuCambio.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
      // 
      // ewpanelCopiasfra
      // 
      this.ewpanelCopiasfra.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ewpanelCopiasfra.Controls.Add(this.ewchUnafraped);
      this.ewpanelCopiasfra.Controls.Add(this.ewchValoraralbaran);
      this.ewpanelCopiasfra.Controls.Add(this.ewchUnafraalb);
      this.ewpanelCopiasfra.Controls.Add(this.ewlblCopiasfra);
      this.ewpanelCopiasfra.Controls.Add(this.ewnuCopiasfra);
      this.ewpanelCopiasfra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewpanelCopiasfra.Location = new System.Drawing.Point(3, 274);
      this.ewpanelCopiasfra.Name = "ewpanelCopiasfra";
      this.ewpanelCopiasfra.Size = new System.Drawing.Size(616, 30);
      this.ewpanelCopiasfra.TabIndex = 7;
      this.ewpanelCopiasfra.TabStop = true;
      // 
      // ewchUnafraped
      // 
      this.ewchUnafraped._DescripcionError = "";
      this.ewchUnafraped._DescripcionOpcional = null;
      this.ewchUnafraped._EditMode = false;
      this.ewchUnafraped._EsOpcionalConfigUser = false;
      this.ewchUnafraped._GuardarEnSettings = false;
      this.ewchUnafraped._OpcionConfiguracion = "";
      this.ewchUnafraped._PermitirConfigUser = true;
      this.ewchUnafraped._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
      this.ewchUnafraped._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.ewchUnafraped._UsuarioPermiteConfigUser = false;
      this.ewchUnafraped.AutoSize = true;
      this.ewchUnafraped.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewchUnafraped.Location = new System.Drawing.Point(9, 4);
      this.ewchUnafraped.Name = "ewchUnafraped";
      this.ewchUnafraped.Size = new System.Drawing.Size(141, 21);
      this.ewchUnafraped.TabIndex = 0;
      this.ewchUnafraped.Text = "Una factura/pedido";
      this.ewchUnafraped.UseVisualStyleBackColor = true;
      // 
      // ewchValoraralbaran
      // 
      this.ewchValoraralbaran._DescripcionError = "";
      this.ewchValoraralbaran._DescripcionOpcional = null;
      this.ewchValoraralbaran._EditMode = false;
      this.ewchValoraralbaran._EsOpcionalConfigUser = false;
      this.ewchValoraralbaran._GuardarEnSettings = false;
      this.ewchValoraralbaran._OpcionConfiguracion = "";
      this.ewchValoraralbaran._PermitirConfigUser = true;
      this.ewchValoraralbaran._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
      this.ewchValoraralbaran._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.ewchValoraralbaran._UsuarioPermiteConfigUser = false;
      this.ewchValoraralbaran.AutoSize = true;
      this.ewchValoraralbaran.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewchValoraralbaran.Location = new System.Drawing.Point(157, 4);
      this.ewchValoraralbaran.Name = "ewchValoraralbaran";
      this.ewchValoraralbaran.Size = new System.Drawing.Size(139, 21);
      this.ewchValoraralbaran.TabIndex = 1;
      this.ewchValoraralbaran.Text = "Valorar documento";
      this.ewchValoraralbaran.UseVisualStyleBackColor = true;
      // 
      // ewchUnafraalb
      // 
      this.ewchUnafraalb._DescripcionError = "";
      this.ewchUnafraalb._DescripcionOpcional = null;
      this.ewchUnafraalb._EditMode = false;
      this.ewchUnafraalb._EsOpcionalConfigUser = false;
      this.ewchUnafraalb._GuardarEnSettings = false;
      this.ewchUnafraalb._OpcionConfiguracion = "";
      this.ewchUnafraalb._PermitirConfigUser = true;
      this.ewchUnafraalb._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
      this.ewchUnafraalb._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.ewchUnafraalb._UsuarioPermiteConfigUser = false;
      this.ewchUnafraalb.AutoSize = true;
      this.ewchUnafraalb.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewchUnafraalb.Location = new System.Drawing.Point(303, 4);
      this.ewchUnafraalb.Name = "ewchUnafraalb";
      this.ewchUnafraalb.Size = new System.Drawing.Size(143, 21);
      this.ewchUnafraalb.TabIndex = 2;
      this.ewchUnafraalb.Text = "Una factura/albarán";
      this.ewchUnafraalb.UseVisualStyleBackColor = true;
      // 
      // ewlblCopiasfra
      // 
      this.ewlblCopiasfra._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewlblCopiasfra.AutoSize = true;
      this.ewlblCopiasfra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewlblCopiasfra.Location = new System.Drawing.Point(459, 6);
      this.ewlblCopiasfra.Name = "ewlblCopiasfra";
      this.ewlblCopiasfra.Size = new System.Drawing.Size(95, 17);
      this.ewlblCopiasfra.TabIndex = 18;
      this.ewlblCopiasfra.Text = "Copias factura:";
      // 
      // ewnuCopiasfra
      // 
      this.ewnuCopiasfra._DescripcionError = "";
      this.ewnuCopiasfra._DescripcionOpcional = null;
      this.ewnuCopiasfra._EditMode = false;
      this.ewnuCopiasfra._ErrorValidation = false;
      this.ewnuCopiasfra._EsOpcionalConfigUser = false;
      this.ewnuCopiasfra._PermitirConfigUser = true;
      this.ewnuCopiasfra._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
      this.ewnuCopiasfra._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
      this.ewnuCopiasfra._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.ewnuCopiasfra._ReadOnly = false;
      this.ewnuCopiasfra._SelectOnEntry = true;
      this.ewnuCopiasfra._Tooltip = "";
      this.ewnuCopiasfra._UsuarioPermiteConfigUser = false;
      this.ewnuCopiasfra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewnuCopiasfra.Location = new System.Drawing.Point(558, 2);
      this.ewnuCopiasfra.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
      this.ewnuCopiasfra.Name = "ewnuCopiasfra";
      this.ewnuCopiasfra.Size = new System.Drawing.Size(51, 24);
      this.ewnuCopiasfra.TabIndex = 3;
      this.ewnuCopiasfra.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.ewnuCopiasfra.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
      // 
      // ewFlowPanelGirosPortes
      // 
      this.ewFlowPanelGirosPortes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ewFlowPanelGirosPortes.Controls.Add(this.ewFlowPanelPortes);
      this.ewFlowPanelGirosPortes.Controls.Add(this.ewpanelSeriesDefecto);
      this.ewFlowPanelGirosPortes.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
      this.ewFlowPanelGirosPortes.Location = new System.Drawing.Point(628, 0);
      this.ewFlowPanelGirosPortes.Margin = new System.Windows.Forms.Padding(0);
      this.ewFlowPanelGirosPortes.Name = "ewFlowPanelGirosPortes";
      this.ewFlowPanelGirosPortes.Size = new System.Drawing.Size(256, 336);
      this.ewFlowPanelGirosPortes.TabIndex = 1;
      // 
      // ewFlowPanelPortes
      // 
      this.ewFlowPanelPortes.AutoSize = true;
      this.ewFlowPanelPortes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ewFlowPanelPortes.Controls.Add(this.ewPanelTituloPortes);
      this.ewFlowPanelPortes.Controls.Add(this.ewpanelPortesPagadosDebidos);
      this.ewFlowPanelPortes.Controls.Add(this.ewpanelPortesImpVenta);
      this.ewFlowPanelPortes.Controls.Add(this.ewpanelPortesImpPortes);
      this.ewFlowPanelPortes.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ewFlowPanelPortes.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
      this.ewFlowPanelPortes.Location = new System.Drawing.Point(3, 3);
      this.ewFlowPanelPortes.Name = "ewFlowPanelPortes";
      this.ewFlowPanelPortes.Size = new System.Drawing.Size(251, 132);
      this.ewFlowPanelPortes.TabIndex = 1;
      this.ewFlowPanelPortes.TabStop = true;
      // 
      // ewPanelTituloPortes
      // 
      // 
      // ewPanelTituloPortes.Panel
      // 
      this.ewPanelTituloPortes._Panel.Location = new System.Drawing.Point(0, 0);
      this.ewPanelTituloPortes._Panel.Name = "_Panel";
      this.ewPanelTituloPortes._Panel.Size = new System.Drawing.Size(200, 65535);
      this.ewPanelTituloPortes._Panel.TabIndex = 1;
      this.ewPanelTituloPortes._Titulo = "Portes";
      this.ewPanelTituloPortes.AllowDrop = true;
      this.ewPanelTituloPortes.BackColor = System.Drawing.SystemColors.Control;
      this.ewPanelTituloPortes.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ewPanelTituloPortes.Location = new System.Drawing.Point(0, 0);
      this.ewPanelTituloPortes.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.ewPanelTituloPortes.Name = "ewPanelTituloPortes";
      this.ewPanelTituloPortes.Size = new System.Drawing.Size(248, 25);
      this.ewPanelTituloPortes.TabIndex = 18;
      this.ewPanelTituloPortes.TabStop = false;
      // 
      // ewpanelPortesPagadosDebidos
      // 
      this.ewpanelPortesPagadosDebidos.AutoSize = true;
      this.ewpanelPortesPagadosDebidos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ewpanelPortesPagadosDebidos.Controls.Add(this.ewcomboPortesTipo);
      this.ewpanelPortesPagadosDebidos.Controls.Add(this.ewlblPortes);
      this.ewpanelPortesPagadosDebidos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewpanelPortesPagadosDebidos.Location = new System.Drawing.Point(3, 31);
      this.ewpanelPortesPagadosDebidos.Name = "ewpanelPortesPagadosDebidos";
      this.ewpanelPortesPagadosDebidos.Size = new System.Drawing.Size(228, 28);
      this.ewpanelPortesPagadosDebidos.TabIndex = 27;
      // 
      // ewcomboPortesTipo
      // 
      this.ewcomboPortesTipo._DescripcionError = "";
      this.ewcomboPortesTipo._DescripcionOpcional = null;
      this.ewcomboPortesTipo._EditMode = false;
      this.ewcomboPortesTipo._ErrorValidation = false;
      this.ewcomboPortesTipo._EsOpcionalConfigUser = false;
      this.ewcomboPortesTipo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewcomboPortesTipo._PermitirConfigUser = true;
      this.ewcomboPortesTipo._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
      this.ewcomboPortesTipo._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
      this.ewcomboPortesTipo._UsuarioPermiteConfigUser = false;
      this.ewcomboPortesTipo.BackColor = System.Drawing.SystemColors.Window;
      this.ewcomboPortesTipo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.ewcomboPortesTipo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewcomboPortesTipo.ForeColor = System.Drawing.SystemColors.ControlText;
      this.ewcomboPortesTipo.Location = new System.Drawing.Point(110, 1);
      this.ewcomboPortesTipo.Name = "ewcomboPortesTipo";
      this.ewcomboPortesTipo.Size = new System.Drawing.Size(115, 24);
      this.ewcomboPortesTipo.TabIndex = 1;
      // 
      // ewlblPortes
      // 
      this.ewlblPortes._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewlblPortes.AutoSize = true;
      this.ewlblPortes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewlblPortes.Location = new System.Drawing.Point(3, 5);
      this.ewlblPortes.Name = "ewlblPortes";
      this.ewlblPortes.Size = new System.Drawing.Size(48, 17);
      this.ewlblPortes.TabIndex = 18;
      this.ewlblPortes.Text = "Portes:";
      // 
      // ewpanelPortesImpVenta
      // 
      this.ewpanelPortesImpVenta.AutoSize = true;
      this.ewpanelPortesImpVenta.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ewpanelPortesImpVenta.Controls.Add(this.ewlImpVen);
      this.ewpanelPortesImpVenta.Controls.Add(this.ewnuPortesImpVenta);
      this.ewpanelPortesImpVenta.Controls.Add(this.ewlblPortesImpVenta);
      this.ewpanelPortesImpVenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewpanelPortesImpVenta.Location = new System.Drawing.Point(3, 65);
      this.ewpanelPortesImpVenta.Name = "ewpanelPortesImpVenta";
      this.ewpanelPortesImpVenta.Size = new System.Drawing.Size(210, 29);
      this.ewpanelPortesImpVenta.TabIndex = 28;
      // 
      // ewlImpVen
      // 
      this.ewlImpVen._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewlImpVen.AutoSize = true;
      this.ewlImpVen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewlImpVen.Location = new System.Drawing.Point(207, 5);
      this.ewlImpVen.Name = "ewlImpVen";
      this.ewlImpVen.Size = new System.Drawing.Size(0, 17);
      this.ewlImpVen.TabIndex = 20;
      // 
      // ewnuPortesImpVenta
      // 
      this.ewnuPortesImpVenta._DescripcionError = "";
      this.ewnuPortesImpVenta._DescripcionOpcional = null;
      this.ewnuPortesImpVenta._EditMode = false;
      this.ewnuPortesImpVenta._ErrorValidation = false;
      this.ewnuPortesImpVenta._EsOpcionalConfigUser = false;
      this.ewnuPortesImpVenta._PermitirConfigUser = true;
      this.ewnuPortesImpVenta._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
      this.ewnuPortesImpVenta._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
      this.ewnuPortesImpVenta._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.ewnuPortesImpVenta._ReadOnly = false;
      this.ewnuPortesImpVenta._SelectOnEntry = false;
      this.ewnuPortesImpVenta._Tooltip = "";
      this.ewnuPortesImpVenta._UsuarioPermiteConfigUser = false;
      this.ewnuPortesImpVenta.DecimalPlaces = 2;
      this.ewnuPortesImpVenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewnuPortesImpVenta.Location = new System.Drawing.Point(110, 2);
      this.ewnuPortesImpVenta.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
      this.ewnuPortesImpVenta.Name = "ewnuPortesImpVenta";
      this.ewnuPortesImpVenta.Size = new System.Drawing.Size(92, 24);
      this.ewnuPortesImpVenta.TabIndex = 2;
      this.ewnuPortesImpVenta.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.ewnuPortesImpVenta.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
      // 
      // ewlblPortesImpVenta
      // 
      this.ewlblPortesImpVenta._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewlblPortesImpVenta.AutoSize = true;
      this.ewlblPortesImpVenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewlblPortesImpVenta.Location = new System.Drawing.Point(3, 5);
      this.ewlblPortesImpVenta.Name = "ewlblPortesImpVenta";
      this.ewlblPortesImpVenta.Size = new System.Drawing.Size(92, 17);
      this.ewlblPortesImpVenta.TabIndex = 18;
      this.ewlblPortesImpVenta.Text = "Importe venta:";
      // 
      // ewpanelPortesImpPortes
      // 
      this.ewpanelPortesImpPortes.AutoSize = true;
      this.ewpanelPortesImpPortes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ewpanelPortesImpPortes.Controls.Add(this.ewlDivImpPor);
      this.ewpanelPortesImpPortes.Controls.Add(this.ewnuPortesImpPortes);
      this.ewpanelPortesImpPortes.Controls.Add(this.ewlblPortesImpPortes);
      this.ewpanelPortesImpPortes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewpanelPortesImpPortes.Location = new System.Drawing.Point(3, 100);
      this.ewpanelPortesImpPortes.Name = "ewpanelPortesImpPortes";
      this.ewpanelPortesImpPortes.Size = new System.Drawing.Size(210, 29);
      this.ewpanelPortesImpPortes.TabIndex = 29;
      // 
      // ewlDivImpPor
      // 
      this.ewlDivImpPor._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewlDivImpPor.AutoSize = true;
      this.ewlDivImpPor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewlDivImpPor.Location = new System.Drawing.Point(207, 5);
      this.ewlDivImpPor.Name = "ewlDivImpPor";
      this.ewlDivImpPor.Size = new System.Drawing.Size(0, 17);
      this.ewlDivImpPor.TabIndex = 21;
      // 
      // ewnuPortesImpPortes
      // 
      this.ewnuPortesImpPortes._DescripcionError = "";
      this.ewnuPortesImpPortes._DescripcionOpcional = null;
      this.ewnuPortesImpPortes._EditMode = false;
      this.ewnuPortesImpPortes._ErrorValidation = false;
      this.ewnuPortesImpPortes._EsOpcionalConfigUser = false;
      this.ewnuPortesImpPortes._PermitirConfigUser = true;
      this.ewnuPortesImpPortes._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
      this.ewnuPortesImpPortes._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
      this.ewnuPortesImpPortes._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.ewnuPortesImpPortes._ReadOnly = false;
      this.ewnuPortesImpPortes._SelectOnEntry = false;
      this.ewnuPortesImpPortes._Tooltip = "";
      this.ewnuPortesImpPortes._UsuarioPermiteConfigUser = false;
      this.ewnuPortesImpPortes.DecimalPlaces = 2;
      this.ewnuPortesImpPortes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewnuPortesImpPortes.Location = new System.Drawing.Point(110, 2);
      this.ewnuPortesImpPortes.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
      this.ewnuPortesImpPortes.Name = "ewnuPortesImpPortes";
      this.ewnuPortesImpPortes.Size = new System.Drawing.Size(92, 24);
      this.ewnuPortesImpPortes.TabIndex = 3;
      this.ewnuPortesImpPortes.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.ewnuPortesImpPortes.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
      // 
      // ewlblPortesImpPortes
      // 
      this.ewlblPortesImpPortes._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewlblPortesImpPortes.AutoSize = true;
      this.ewlblPortesImpPortes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewlblPortesImpPortes.Location = new System.Drawing.Point(3, 5);
      this.ewlblPortesImpPortes.Name = "ewlblPortesImpPortes";
      this.ewlblPortesImpPortes.Size = new System.Drawing.Size(99, 17);
      this.ewlblPortesImpPortes.TabIndex = 18;
      this.ewlblPortesImpPortes.Text = "Importe portes:";
      // 
      // ewpanelSeriesDefecto
      // 
      this.ewpanelSeriesDefecto.AutoSize = true;
      this.ewpanelSeriesDefecto.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ewpanelSeriesDefecto.Controls.Add(this.ewtablelayoutpanel1);
      this.ewpanelSeriesDefecto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewpanelSeriesDefecto.Location = new System.Drawing.Point(3, 141);
      this.ewpanelSeriesDefecto.Name = "ewpanelSeriesDefecto";
      this.ewpanelSeriesDefecto.Size = new System.Drawing.Size(251, 109);
      this.ewpanelSeriesDefecto.TabIndex = 2;
      // 
      // ewtablelayoutpanel1
      // 
      this.ewtablelayoutpanel1.AutoSize = true;
      this.ewtablelayoutpanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ewtablelayoutpanel1.ColumnCount = 1;
      this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.ewtablelayoutpanel1.Controls.Add(this.ewpanel3, 0, 1);
      this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTitulo1, 0, 0);
      this.ewtablelayoutpanel1.Controls.Add(this.ewpanel2, 0, 2);
      this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
      this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
      this.ewtablelayoutpanel1.RowCount = 3;
      this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
      this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
      this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
      this.ewtablelayoutpanel1.Size = new System.Drawing.Size(248, 106);
      this.ewtablelayoutpanel1.TabIndex = 0;
      // 
      // ewpanel3
      // 
      this.ewpanel3.Controls.Add(this.ewlabel1);
      this.ewpanel3.Controls.Add(this.txtSerieDefecto);
      this.ewpanel3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ewpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewpanel3.Location = new System.Drawing.Point(0, 26);
      this.ewpanel3.Margin = new System.Windows.Forms.Padding(0);
      this.ewpanel3.Name = "ewpanel3";
      this.ewpanel3.Size = new System.Drawing.Size(248, 40);
      this.ewpanel3.TabIndex = 0;
      // 
      // ewlabel1
      // 
      this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewlabel1.AutoSize = true;
      this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewlabel1.Location = new System.Drawing.Point(3, 11);
      this.ewlabel1.Name = "ewlabel1";
      this.ewlabel1.Size = new System.Drawing.Size(113, 17);
      this.ewlabel1.TabIndex = 0;
      this.ewlabel1.Text = "Serie por defecto:";
      // 
      // txtSerieDefecto
      // 
      this.txtSerieDefecto._Alto_Despleg_Combo = 106;
      this.txtSerieDefecto._Ancho_Despleg_Combo = 197;
      this.txtSerieDefecto._AnchoCombo = 0;
      this.txtSerieDefecto._Autoload_Mante_FirstValue = false;
      this.txtSerieDefecto._Browser_Condicion = "FACT_RECT = 0 AND AUTOFACCOM = 0";
      this.txtSerieDefecto._CaracterAncho = ' ';
      this.txtSerieDefecto._Consultar_Usuario_Seleccion_Multiple = true;
      this.txtSerieDefecto._CrearManteSiCodigoNoExiste = true;
      this.txtSerieDefecto._DescripcionError = "";
      this.txtSerieDefecto._DescripcionOpcional = null;
      this.txtSerieDefecto._EditMode = false;
      this.txtSerieDefecto._Esconder_Label = true;
      this.txtSerieDefecto._EsOpcionalConfigUser = false;
      this.txtSerieDefecto._Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.txtSerieDefecto._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtSerieDefecto._ListaTodosCodigos")));
      this.txtSerieDefecto._MensajeNoSePuedeCrear = "El código no es válido.";
      this.txtSerieDefecto._Mostrar_Mensaje = true;
      this.txtSerieDefecto._PermitirConfigUser = true;
      this.txtSerieDefecto._PermitirFiltradoAutomaticoTextoParcial = true;
      this.txtSerieDefecto._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
      this.txtSerieDefecto._UsuarioPermiteConfigUser = false;
      this.txtSerieDefecto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.txtSerieDefecto.Location = new System.Drawing.Point(164, 7);
      this.txtSerieDefecto.Margin = new System.Windows.Forms.Padding(2);
      this.txtSerieDefecto.Name = "txtSerieDefecto";
      this.txtSerieDefecto.Size = new System.Drawing.Size(100, 25);
      this.txtSerieDefecto.TabIndex = 1;
      this.txtSerieDefecto._Codigo_Cambiado_Before_Extended += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado_Before_Extended(this.txtSerieDefecto__Codigo_Cambiado_Before_Extended);
      // 
      // ewPanelTitulo1
      // 
      this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
      this.ewPanelTitulo1._Panel.Name = "_Panel";
      this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(200, 65535);
      this.ewPanelTitulo1._Panel.TabIndex = 1;
      this.ewPanelTitulo1._Titulo = "Series documentos ventas";
      this.ewPanelTitulo1.AllowDrop = true;
      this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
      this.ewPanelTitulo1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ewPanelTitulo1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 0);
      this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
      this.ewPanelTitulo1.Name = "ewPanelTitulo1";
      this.ewPanelTitulo1.Size = new System.Drawing.Size(248, 26);
      this.ewPanelTitulo1.TabIndex = 19;
      this.ewPanelTitulo1.TabStop = false;
      // 
      // ewpanel2
      // 
      this.ewpanel2.Controls.Add(this.ewlabel4);
      this.ewpanel2.Controls.Add(this.txtSerieRectificativaDefecto);
      this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewpanel2.Location = new System.Drawing.Point(0, 66);
      this.ewpanel2.Margin = new System.Windows.Forms.Padding(0);
      this.ewpanel2.Name = "ewpanel2";
      this.ewpanel2.Size = new System.Drawing.Size(248, 40);
      this.ewpanel2.TabIndex = 1;
      // 
      // ewlabel4
      // 
      this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewlabel4.AutoSize = true;
      this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewlabel4.Location = new System.Drawing.Point(3, 10);
      this.ewlabel4.Name = "ewlabel4";
      this.ewlabel4.Size = new System.Drawing.Size(157, 17);
      this.ewlabel4.TabIndex = 0;
      this.ewlabel4.Text = "Serie rectificativa defecto:";
      // 
      // txtSerieRectificativaDefecto
      // 
      this.txtSerieRectificativaDefecto._Alto_Despleg_Combo = 106;
      this.txtSerieRectificativaDefecto._Ancho_Despleg_Combo = 197;
      this.txtSerieRectificativaDefecto._AnchoCombo = 0;
      this.txtSerieRectificativaDefecto._Autoload_Mante_FirstValue = false;
      this.txtSerieRectificativaDefecto._CaracterAncho = ' ';
      this.txtSerieRectificativaDefecto._Consultar_Usuario_Seleccion_Multiple = true;
      this.txtSerieRectificativaDefecto._CrearManteSiCodigoNoExiste = true;
      this.txtSerieRectificativaDefecto._DescripcionError = "";
      this.txtSerieRectificativaDefecto._DescripcionOpcional = null;
      this.txtSerieRectificativaDefecto._EditMode = false;
      this.txtSerieRectificativaDefecto._Esconder_Label = true;
      this.txtSerieRectificativaDefecto._EsOpcionalConfigUser = false;
      this.txtSerieRectificativaDefecto._Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.txtSerieRectificativaDefecto._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtSerieRectificativaDefecto._ListaTodosCodigos")));
      this.txtSerieRectificativaDefecto._MensajeNoSePuedeCrear = "El código no es válido.";
      this.txtSerieRectificativaDefecto._Mostrar_Mensaje = true;
      this.txtSerieRectificativaDefecto._PermitirConfigUser = true;
      this.txtSerieRectificativaDefecto._PermitirFiltradoAutomaticoTextoParcial = true;
      this.txtSerieRectificativaDefecto._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
      this.txtSerieRectificativaDefecto._UsuarioPermiteConfigUser = false;
      this.txtSerieRectificativaDefecto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.txtSerieRectificativaDefecto.Location = new System.Drawing.Point(164, 6);
      this.txtSerieRectificativaDefecto.Margin = new System.Windows.Forms.Padding(2);
      this.txtSerieRectificativaDefecto.Name = "txtSerieRectificativaDefecto";
      this.txtSerieRectificativaDefecto.Size = new System.Drawing.Size(94, 25);
      this.txtSerieRectificativaDefecto.TabIndex = 1;
      this.txtSerieRectificativaDefecto._Codigo_Cambiado_Before_Extended += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado_Before_Extended(this.txtSerieRectificativaDefecto__Codigo_Cambiado_Before_Extended);
      // 
      // ewFlowPanelCondPagFacturInferior
      // 
      this.ewFlowPanelCondPagFacturInferior.AutoSize = true;
      this.ewFlowPanelCondPagFacturInferior.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ewFlowPanelCondPagFacturInferior.Controls.Add(this.ewFlowPanelIva);
      this.ewFlowPanelCondPagFacturInferior.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ewFlowPanelCondPagFacturInferior.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
      this.ewFlowPanelCondPagFacturInferior.Location = new System.Drawing.Point(3, 343);
      this.ewFlowPanelCondPagFacturInferior.Margin = new System.Windows.Forms.Padding(0);
      this.ewFlowPanelCondPagFacturInferior.Name = "ewFlowPanelCondPagFacturInferior";
      this.ewFlowPanelCondPagFacturInferior.Size = new System.Drawing.Size(886, 166);
      this.ewFlowPanelCondPagFacturInferior.TabIndex = 1;
      // 
      // ewFlowPanelIva
      // 
      this.ewFlowPanelIva.AutoSize = true;
      this.ewFlowPanelIva.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ewFlowPanelIva.Controls.Add(this.ewPanelTituloIva);
      this.ewFlowPanelIva.Controls.Add(this.ewpanelTipoIva);
      this.ewFlowPanelIva.Controls.Add(this.ewpanelRetFiscal);
      this.ewFlowPanelIva.Controls.Add(this.ewpanelRetNofiscal);
      this.ewFlowPanelIva.Controls.Add(this.ewpanelChecks);
      this.ewFlowPanelIva.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ewFlowPanelIva.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
      this.ewFlowPanelIva.Location = new System.Drawing.Point(3, 3);
      this.ewFlowPanelIva.Name = "ewFlowPanelIva";
      this.ewFlowPanelIva.Size = new System.Drawing.Size(875, 160);
      this.ewFlowPanelIva.TabIndex = 0;
      // 
      // ewPanelTituloIva
      // 
      // 
      // ewPanelTituloIva.Panel
      // 
      this.ewPanelTituloIva._Panel.Location = new System.Drawing.Point(0, 0);
      this.ewPanelTituloIva._Panel.Name = "_Panel";
      this.ewPanelTituloIva._Panel.Size = new System.Drawing.Size(200, 848);
      this.ewPanelTituloIva._Panel.TabIndex = 1;
      this.ewPanelTituloIva._Titulo = "Iva";
      this.ewPanelTituloIva.AllowDrop = true;
      this.ewPanelTituloIva.BackColor = System.Drawing.SystemColors.Control;
      this.ewPanelTituloIva.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ewPanelTituloIva.Location = new System.Drawing.Point(0, 0);
      this.ewPanelTituloIva.Margin = new System.Windows.Forms.Padding(0);
      this.ewPanelTituloIva.Name = "ewPanelTituloIva";
      this.ewPanelTituloIva.Size = new System.Drawing.Size(875, 25);
      this.ewPanelTituloIva.TabIndex = 0;
      this.ewPanelTituloIva.TabStop = false;
      // 
      // ewpanelTipoIva
      // 
      this.ewpanelTipoIva.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ewpanelTipoIva.Controls.Add(this.ewlblTipoIva);
      this.ewpanelTipoIva.Controls.Add(this.txtTipoIva);
      this.ewpanelTipoIva.Controls.Add(this.ewlblGrupoIVAERP);
      this.ewpanelTipoIva.Controls.Add(this.txtGrupoIvaERP);
      this.ewpanelTipoIva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewpanelTipoIva.Location = new System.Drawing.Point(0, 25);
      this.ewpanelTipoIva.Margin = new System.Windows.Forms.Padding(0);
      this.ewpanelTipoIva.Name = "ewpanelTipoIva";
      this.ewpanelTipoIva.Size = new System.Drawing.Size(820, 29);
      this.ewpanelTipoIva.TabIndex = 0;
      // 
      // ewlblTipoIva
      // 
      this.ewlblTipoIva._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewlblTipoIva.AutoSize = true;
      this.ewlblTipoIva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewlblTipoIva.Location = new System.Drawing.Point(12, 6);
      this.ewlblTipoIva.Margin = new System.Windows.Forms.Padding(9, 7, 3, 3);
      this.ewlblTipoIva.Name = "ewlblTipoIva";
      this.ewlblTipoIva.Size = new System.Drawing.Size(59, 17);
      this.ewlblTipoIva.TabIndex = 27;
      this.ewlblTipoIva.Text = "Tipo IVA:";
      // 
      // txtTipoIva
      // 
      this.txtTipoIva._Alto_Despleg_Combo = 106;
      this.txtTipoIva._Ancho_Despleg_Combo = 197;
      this.txtTipoIva._AnchoCombo = 0;
      this.txtTipoIva._Autoload_Mante_FirstValue = false;
      this.txtTipoIva._CaracterAncho = ' ';
      this.txtTipoIva._Consultar_Usuario_Seleccion_Multiple = true;
      this.txtTipoIva._CrearManteSiCodigoNoExiste = true;
      this.txtTipoIva._DescripcionError = "";
      this.txtTipoIva._DescripcionOpcional = null;
      this.txtTipoIva._EditMode = false;
      this.txtTipoIva._EsOpcionalConfigUser = false;
      this.txtTipoIva._Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.txtTipoIva._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTipoIva._ListaTodosCodigos")));
      this.txtTipoIva._MensajeNoSePuedeCrear = "El código no es válido.";
      this.txtTipoIva._Mostrar_Mensaje = true;
      this.txtTipoIva._MostrarBotonesAdicionales = true;
      this.txtTipoIva._PermitirConfigUser = true;
      this.txtTipoIva._PermitirFiltradoAutomaticoTextoParcial = true;
      this.txtTipoIva._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
      this.txtTipoIva._TooltipParaTextBox = null;
      this.txtTipoIva._UsuarioPermiteConfigUser = false;
      this.txtTipoIva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.txtTipoIva.Location = new System.Drawing.Point(75, 2);
      this.txtTipoIva.Margin = new System.Windows.Forms.Padding(2);
      this.txtTipoIva.Name = "txtTipoIva";
      this.txtTipoIva.Size = new System.Drawing.Size(274, 25);
      this.txtTipoIva.TabIndex = 28;
      // 
      // ewlblGrupoIVAERP
      // 
      this.ewlblGrupoIVAERP._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewlblGrupoIVAERP.AutoSize = true;
      this.ewlblGrupoIVAERP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewlblGrupoIVAERP.Location = new System.Drawing.Point(353, 6);
      this.ewlblGrupoIVAERP.Margin = new System.Windows.Forms.Padding(9, 7, 3, 3);
      this.ewlblGrupoIVAERP.Name = "ewlblGrupoIVAERP";
      this.ewlblGrupoIVAERP.Size = new System.Drawing.Size(70, 17);
      this.ewlblGrupoIVAERP.TabIndex = 29;
      this.ewlblGrupoIVAERP.Text = "Grupo IVA:";
      // 
      // txtGrupoIvaERP
      // 
      this.txtGrupoIvaERP._Alto_Despleg_Combo = 106;
      this.txtGrupoIvaERP._Ancho_Despleg_Combo = 229;
      this.txtGrupoIvaERP._AnchoCombo = 0;
      this.txtGrupoIvaERP._Autoload_Mante_FirstValue = false;
      this.txtGrupoIvaERP._CaracterAncho = ' ';
      this.txtGrupoIvaERP._Consultar_Usuario_Seleccion_Multiple = true;
      this.txtGrupoIvaERP._CrearManteSiCodigoNoExiste = true;
      this.txtGrupoIvaERP._DescripcionError = "";
      this.txtGrupoIvaERP._DescripcionOpcional = null;
      this.txtGrupoIvaERP._EditMode = false;
      this.txtGrupoIvaERP._EsOpcionalConfigUser = false;
      this.txtGrupoIvaERP._Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.txtGrupoIvaERP._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtGrupoIvaERP._ListaTodosCodigos")));
      this.txtGrupoIvaERP._MensajeNoSePuedeCrear = "El código no es válido.";
      this.txtGrupoIvaERP._Mostrar_Mensaje = true;
      this.txtGrupoIvaERP._PermitirConfigUser = true;
      this.txtGrupoIvaERP._PermitirFiltradoAutomaticoTextoParcial = true;
      this.txtGrupoIvaERP._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
      this.txtGrupoIvaERP._UsuarioPermiteConfigUser = false;
      this.txtGrupoIvaERP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.txtGrupoIvaERP.Location = new System.Drawing.Point(447, 2);
      this.txtGrupoIvaERP.Margin = new System.Windows.Forms.Padding(2);
      this.txtGrupoIvaERP.Name = "txtGrupoIvaERP";
      this.txtGrupoIvaERP.Size = new System.Drawing.Size(260, 25);
      this.txtGrupoIvaERP.TabIndex = 30;
      // 
      // ewpanelRetFiscal
      // 
      this.ewpanelRetFiscal.AutoSize = true;
      this.ewpanelRetFiscal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ewpanelRetFiscal.Controls.Add(this.ewchRetencionFiscal);
      this.ewpanelRetFiscal.Controls.Add(this.ewcomboRetFiscalBaseFactura);
      this.ewpanelRetFiscal.Controls.Add(this.ewlblTipoRetFiscal);
      this.ewpanelRetFiscal.Controls.Add(this.txtTipoRetFiscal);
      this.ewpanelRetFiscal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewpanelRetFiscal.Location = new System.Drawing.Point(3, 57);
      this.ewpanelRetFiscal.Name = "ewpanelRetFiscal";
      this.ewpanelRetFiscal.Size = new System.Drawing.Size(820, 29);
      this.ewpanelRetFiscal.TabIndex = 1;
      // 
      // ewchRetencionFiscal
      // 
      this.ewchRetencionFiscal._DescripcionError = "";
      this.ewchRetencionFiscal._DescripcionOpcional = null;
      this.ewchRetencionFiscal._EditMode = false;
      this.ewchRetencionFiscal._EsOpcionalConfigUser = false;
      this.ewchRetencionFiscal._GuardarEnSettings = false;
      this.ewchRetencionFiscal._OpcionConfiguracion = "";
      this.ewchRetencionFiscal._PermitirConfigUser = true;
      this.ewchRetencionFiscal._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
      this.ewchRetencionFiscal._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.ewchRetencionFiscal._UsuarioPermiteConfigUser = false;
      this.ewchRetencionFiscal.AutoSize = true;
      this.ewchRetencionFiscal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewchRetencionFiscal.Location = new System.Drawing.Point(12, 4);
      this.ewchRetencionFiscal.Name = "ewchRetencionFiscal";
      this.ewchRetencionFiscal.Size = new System.Drawing.Size(117, 21);
      this.ewchRetencionFiscal.TabIndex = 2;
      this.ewchRetencionFiscal.Text = "Retención fiscal";
      this.ewchRetencionFiscal.UseVisualStyleBackColor = true;
      // 
      // ewcomboRetFiscalBaseFactura
      // 
      this.ewcomboRetFiscalBaseFactura._DescripcionError = "";
      this.ewcomboRetFiscalBaseFactura._DescripcionOpcional = null;
      this.ewcomboRetFiscalBaseFactura._EditMode = false;
      this.ewcomboRetFiscalBaseFactura._ErrorValidation = false;
      this.ewcomboRetFiscalBaseFactura._EsOpcionalConfigUser = false;
      this.ewcomboRetFiscalBaseFactura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewcomboRetFiscalBaseFactura._PermitirConfigUser = true;
      this.ewcomboRetFiscalBaseFactura._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
      this.ewcomboRetFiscalBaseFactura._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
      this.ewcomboRetFiscalBaseFactura._UsuarioPermiteConfigUser = false;
      this.ewcomboRetFiscalBaseFactura.BackColor = System.Drawing.SystemColors.Window;
      this.ewcomboRetFiscalBaseFactura.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.ewcomboRetFiscalBaseFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewcomboRetFiscalBaseFactura.ForeColor = System.Drawing.SystemColors.ControlText;
      this.ewcomboRetFiscalBaseFactura.Location = new System.Drawing.Point(152, 2);
      this.ewcomboRetFiscalBaseFactura.Name = "ewcomboRetFiscalBaseFactura";
      this.ewcomboRetFiscalBaseFactura.Size = new System.Drawing.Size(172, 24);
      this.ewcomboRetFiscalBaseFactura.TabIndex = 6;
      // 
      // ewlblTipoRetFiscal
      // 
      this.ewlblTipoRetFiscal._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewlblTipoRetFiscal.AutoSize = true;
      this.ewlblTipoRetFiscal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewlblTipoRetFiscal.Location = new System.Drawing.Point(349, 6);
      this.ewlblTipoRetFiscal.Name = "ewlblTipoRetFiscal";
      this.ewlblTipoRetFiscal.Size = new System.Drawing.Size(95, 17);
      this.ewlblTipoRetFiscal.TabIndex = 2;
      this.ewlblTipoRetFiscal.Text = "Tipo retención:";
      // 
      // txtTipoRetFiscal
      // 
      this.txtTipoRetFiscal._Alto_Despleg_Combo = 106;
      this.txtTipoRetFiscal._Ancho_Despleg_Combo = 197;
      this.txtTipoRetFiscal._AnchoCombo = 0;
      this.txtTipoRetFiscal._Autoload_Mante_FirstValue = false;
      this.txtTipoRetFiscal._CaracterAncho = ' ';
      this.txtTipoRetFiscal._Consultar_Usuario_Seleccion_Multiple = true;
      this.txtTipoRetFiscal._CrearManteSiCodigoNoExiste = true;
      this.txtTipoRetFiscal._DescripcionError = "";
      this.txtTipoRetFiscal._DescripcionOpcional = null;
      this.txtTipoRetFiscal._EditMode = false;
      this.txtTipoRetFiscal._EsOpcionalConfigUser = false;
      this.txtTipoRetFiscal._Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.txtTipoRetFiscal._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTipoRetFiscal._ListaTodosCodigos")));
      this.txtTipoRetFiscal._MensajeNoSePuedeCrear = "El código no es válido.";
      this.txtTipoRetFiscal._Mostrar_Mensaje = true;
      this.txtTipoRetFiscal._PermitirConfigUser = true;
      this.txtTipoRetFiscal._PermitirFiltradoAutomaticoTextoParcial = true;
      this.txtTipoRetFiscal._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
      this.txtTipoRetFiscal._UsuarioPermiteConfigUser = false;
      this.txtTipoRetFiscal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.txtTipoRetFiscal.Location = new System.Drawing.Point(444, 1);
      this.txtTipoRetFiscal.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
      this.txtTipoRetFiscal.Name = "txtTipoRetFiscal";
      this.txtTipoRetFiscal.Size = new System.Drawing.Size(373, 25);
      this.txtTipoRetFiscal.TabIndex = 3;
      // 
      // ewpanelRetNofiscal
      // 
      this.ewpanelRetNofiscal.AutoSize = true;
      this.ewpanelRetNofiscal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ewpanelRetNofiscal.Controls.Add(this.ewchRetencionNoFiscal);
      this.ewpanelRetNofiscal.Controls.Add(this.ewcomboRetNoFiscalBaseFactura);
      this.ewpanelRetNofiscal.Controls.Add(this.ewlblRetNoFiscalPrc);
      this.ewpanelRetNofiscal.Controls.Add(this.ewnuRetNoFiscalPrc);
      this.ewpanelRetNofiscal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewpanelRetNofiscal.Location = new System.Drawing.Point(3, 92);
      this.ewpanelRetNofiscal.Name = "ewpanelRetNofiscal";
      this.ewpanelRetNofiscal.Size = new System.Drawing.Size(529, 30);
      this.ewpanelRetNofiscal.TabIndex = 2;
      // 
      // ewchRetencionNoFiscal
      // 
      this.ewchRetencionNoFiscal._DescripcionError = "";
      this.ewchRetencionNoFiscal._DescripcionOpcional = null;
      this.ewchRetencionNoFiscal._EditMode = false;
      this.ewchRetencionNoFiscal._EsOpcionalConfigUser = false;
      this.ewchRetencionNoFiscal._GuardarEnSettings = false;
      this.ewchRetencionNoFiscal._OpcionConfiguracion = "";
      this.ewchRetencionNoFiscal._PermitirConfigUser = true;
      this.ewchRetencionNoFiscal._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
      this.ewchRetencionNoFiscal._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.ewchRetencionNoFiscal._UsuarioPermiteConfigUser = false;
      this.ewchRetencionNoFiscal.AutoSize = true;
      this.ewchRetencionNoFiscal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewchRetencionNoFiscal.Location = new System.Drawing.Point(12, 4);
      this.ewchRetencionNoFiscal.Name = "ewchRetencionNoFiscal";
      this.ewchRetencionNoFiscal.Size = new System.Drawing.Size(136, 21);
      this.ewchRetencionNoFiscal.TabIndex = 4;
      this.ewchRetencionNoFiscal.Text = "Retención no fiscal";
      this.ewchRetencionNoFiscal.UseVisualStyleBackColor = true;
      // 
      // ewcomboRetNoFiscalBaseFactura
      // 
      this.ewcomboRetNoFiscalBaseFactura._DescripcionError = "";
      this.ewcomboRetNoFiscalBaseFactura._DescripcionOpcional = null;
      this.ewcomboRetNoFiscalBaseFactura._EditMode = false;
      this.ewcomboRetNoFiscalBaseFactura._ErrorValidation = false;
      this.ewcomboRetNoFiscalBaseFactura._EsOpcionalConfigUser = false;
      this.ewcomboRetNoFiscalBaseFactura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewcomboRetNoFiscalBaseFactura._PermitirConfigUser = true;
      this.ewcomboRetNoFiscalBaseFactura._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
      this.ewcomboRetNoFiscalBaseFactura._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
      this.ewcomboRetNoFiscalBaseFactura._UsuarioPermiteConfigUser = false;
      this.ewcomboRetNoFiscalBaseFactura.BackColor = System.Drawing.SystemColors.Window;
      this.ewcomboRetNoFiscalBaseFactura.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.ewcomboRetNoFiscalBaseFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewcomboRetNoFiscalBaseFactura.ForeColor = System.Drawing.SystemColors.ControlText;
      this.ewcomboRetNoFiscalBaseFactura.FormatString = "#############################";
      this.ewcomboRetNoFiscalBaseFactura.Location = new System.Drawing.Point(152, 2);
      this.ewcomboRetNoFiscalBaseFactura.Name = "ewcomboRetNoFiscalBaseFactura";
      this.ewcomboRetNoFiscalBaseFactura.Size = new System.Drawing.Size(172, 24);
      this.ewcomboRetNoFiscalBaseFactura.TabIndex = 9;
      // 
      // ewlblRetNoFiscalPrc
      // 
      this.ewlblRetNoFiscalPrc._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewlblRetNoFiscalPrc.AutoSize = true;
      this.ewlblRetNoFiscalPrc.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewlblRetNoFiscalPrc.Location = new System.Drawing.Point(349, 6);
      this.ewlblRetNoFiscalPrc.Name = "ewlblRetNoFiscalPrc";
      this.ewlblRetNoFiscalPrc.Size = new System.Drawing.Size(83, 17);
      this.ewlblRetNoFiscalPrc.TabIndex = 2;
      this.ewlblRetNoFiscalPrc.Text = "% Retención:";
      // 
      // ewnuRetNoFiscalPrc
      // 
      this.ewnuRetNoFiscalPrc._DescripcionError = "";
      this.ewnuRetNoFiscalPrc._DescripcionOpcional = null;
      this.ewnuRetNoFiscalPrc._EditMode = false;
      this.ewnuRetNoFiscalPrc._ErrorValidation = false;
      this.ewnuRetNoFiscalPrc._EsOpcionalConfigUser = false;
      this.ewnuRetNoFiscalPrc._PermitirConfigUser = true;
      this.ewnuRetNoFiscalPrc._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
      this.ewnuRetNoFiscalPrc._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
      this.ewnuRetNoFiscalPrc._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.ewnuRetNoFiscalPrc._ReadOnly = false;
      this.ewnuRetNoFiscalPrc._SelectOnEntry = false;
      this.ewnuRetNoFiscalPrc._Tooltip = "";
      this.ewnuRetNoFiscalPrc._UsuarioPermiteConfigUser = false;
      this.ewnuRetNoFiscalPrc.DecimalPlaces = 2;
      this.ewnuRetNoFiscalPrc.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewnuRetNoFiscalPrc.Location = new System.Drawing.Point(444, 3);
      this.ewnuRetNoFiscalPrc.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            131072});
      this.ewnuRetNoFiscalPrc.Name = "ewnuRetNoFiscalPrc";
      this.ewnuRetNoFiscalPrc.Size = new System.Drawing.Size(82, 24);
      this.ewnuRetNoFiscalPrc.TabIndex = 5;
      this.ewnuRetNoFiscalPrc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.ewnuRetNoFiscalPrc.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
      // 
      // ewpanelChecks
      // 
      this.ewpanelChecks.AutoSize = true;
      this.ewpanelChecks.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ewpanelChecks.Controls.Add(this.ewchRecc);
      this.ewpanelChecks.Controls.Add(this.ewchRecargo);
      this.ewpanelChecks.Controls.Add(this.ewchExcluir349);
      this.ewpanelChecks.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewpanelChecks.Location = new System.Drawing.Point(3, 128);
      this.ewpanelChecks.Name = "ewpanelChecks";
      this.ewpanelChecks.Size = new System.Drawing.Size(402, 29);
      this.ewpanelChecks.TabIndex = 3;
      // 
      // ewchRecc
      // 
      this.ewchRecc._DescripcionError = "";
      this.ewchRecc._DescripcionOpcional = null;
      this.ewchRecc._EditMode = false;
      this.ewchRecc._EsOpcionalConfigUser = false;
      this.ewchRecc._GuardarEnSettings = false;
      this.ewchRecc._OpcionConfiguracion = "";
      this.ewchRecc._PermitirConfigUser = true;
      this.ewchRecc._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
      this.ewchRecc._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.ewchRecc._UsuarioPermiteConfigUser = false;
      this.ewchRecc.AutoSize = true;
      this.ewchRecc.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewchRecc.Location = new System.Drawing.Point(13, 5);
      this.ewchRecc.Margin = new System.Windows.Forms.Padding(15, 5, 3, 3);
      this.ewchRecc.Name = "ewchRecc";
      this.ewchRecc.Size = new System.Drawing.Size(58, 21);
      this.ewchRecc.TabIndex = 6;
      this.ewchRecc.Text = "RECC";
      this.ewchRecc.UseVisualStyleBackColor = true;
      // 
      // ewchRecargo
      // 
      this.ewchRecargo._DescripcionError = "";
      this.ewchRecargo._DescripcionOpcional = null;
      this.ewchRecargo._EditMode = false;
      this.ewchRecargo._EsOpcionalConfigUser = false;
      this.ewchRecargo._GuardarEnSettings = false;
      this.ewchRecargo._OpcionConfiguracion = "";
      this.ewchRecargo._PermitirConfigUser = true;
      this.ewchRecargo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
      this.ewchRecargo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.ewchRecargo._UsuarioPermiteConfigUser = false;
      this.ewchRecargo.AutoSize = true;
      this.ewchRecargo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewchRecargo.Location = new System.Drawing.Point(81, 5);
      this.ewchRecargo.Margin = new System.Windows.Forms.Padding(10, 5, 3, 3);
      this.ewchRecargo.Name = "ewchRecargo";
      this.ewchRecargo.Size = new System.Drawing.Size(170, 21);
      this.ewchRecargo.TabIndex = 7;
      this.ewchRecargo.Text = "Recargo de equivalencia";
      this.ewchRecargo.UseVisualStyleBackColor = true;
      // 
      // ewchExcluir349
      // 
      this.ewchExcluir349._DescripcionError = "";
      this.ewchExcluir349._DescripcionOpcional = null;
      this.ewchExcluir349._EditMode = false;
      this.ewchExcluir349._EsOpcionalConfigUser = false;
      this.ewchExcluir349._GuardarEnSettings = false;
      this.ewchExcluir349._OpcionConfiguracion = "";
      this.ewchExcluir349._PermitirConfigUser = true;
      this.ewchExcluir349._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
      this.ewchExcluir349._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.ewchExcluir349._UsuarioPermiteConfigUser = false;
      this.ewchExcluir349.AutoSize = true;
      this.ewchExcluir349.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewchExcluir349.Location = new System.Drawing.Point(261, 5);
      this.ewchExcluir349.Margin = new System.Windows.Forms.Padding(5, 5, 3, 3);
      this.ewchExcluir349.Name = "ewchExcluir349";
      this.ewchExcluir349.Size = new System.Drawing.Size(138, 21);
      this.ewchExcluir349.TabIndex = 8;
      this.ewchExcluir349.Text = "Excluir modelo 349";
      this.ewchExcluir349.UseVisualStyleBackColor = true;
      // 
      // ClientesPaginaCondiPagoFacturacion
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add(this.ewFlowPanelCondPagFacturacion);
      this.Name = "ClientesPaginaCondiPagoFacturacion";
      this.Size = new System.Drawing.Size(895, 589);
      this.ewFlowPanelCondPagFacturacion.ResumeLayout(false);
      this.ewFlowPanelCondPagFacturacion.PerformLayout();
      this.ewFlowPanelCondPagFacturSuperior.ResumeLayout(false);
      this.ewFlowPanelCondPagoFactuCarac.ResumeLayout(false);
      this.ewFlowPanelCondPagoFactuCarac.PerformLayout();
      this.ewPanelTituloCarac.ResumeLayout(false);
      this.ewPanelTituloCarac.PerformLayout();
      this.ewpanelTipofac.ResumeLayout(false);
      this.ewpanelTipofac.PerformLayout();
      this.ewpanelTarifa.ResumeLayout(false);
      this.ewpanelTarifa.PerformLayout();
      this.ewpanelContrapar.ResumeLayout(false);
      this.ewpanelContrapar.PerformLayout();
      this.ewpanelCliFinal.ResumeLayout(false);
      this.ewpanelCliFinal.PerformLayout();
      this.ewpanelEmailFactura.ResumeLayout(false);
      this.ewpanelEmailFactura.PerformLayout();
      this.ewpanelMoneda.ResumeLayout(false);
      this.ewpanelMoneda.PerformLayout();
      this.ewpanelCambio.ResumeLayout(false);
      this.ewpanelCambio.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ewnuCambio)).EndInit();
      this.ewpanelCopiasfra.ResumeLayout(false);
      this.ewpanelCopiasfra.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ewnuCopiasfra)).EndInit();
      this.ewFlowPanelGirosPortes.ResumeLayout(false);
      this.ewFlowPanelGirosPortes.PerformLayout();
      this.ewFlowPanelPortes.ResumeLayout(false);
      this.ewFlowPanelPortes.PerformLayout();
      this.ewPanelTituloPortes.ResumeLayout(false);
      this.ewpanelPortesPagadosDebidos.ResumeLayout(false);
      this.ewpanelPortesPagadosDebidos.PerformLayout();
      this.ewpanelPortesImpVenta.ResumeLayout(false);
      this.ewpanelPortesImpVenta.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ewnuPortesImpVenta)).EndInit();
      this.ewpanelPortesImpPortes.ResumeLayout(false);
      this.ewpanelPortesImpPortes.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ewnuPortesImpPortes)).EndInit();
      this.ewpanelSeriesDefecto.ResumeLayout(false);
      this.ewpanelSeriesDefecto.PerformLayout();
      this.ewtablelayoutpanel1.ResumeLayout(false);
      this.ewpanel3.ResumeLayout(false);
      this.ewpanel3.PerformLayout();
      this.ewPanelTitulo1.ResumeLayout(false);
      this.ewpanel2.ResumeLayout(false);
      this.ewpanel2.PerformLayout();
      this.ewFlowPanelCondPagFacturInferior.ResumeLayout(false);
      this.ewFlowPanelCondPagFacturInferior.PerformLayout();
      this.ewFlowPanelIva.ResumeLayout(false);
      this.ewFlowPanelIva.PerformLayout();
      this.ewPanelTituloIva.ResumeLayout(false);
      this.ewpanelTipoIva.ResumeLayout(false);
      this.ewpanelTipoIva.PerformLayout();
      this.ewpanelRetFiscal.ResumeLayout(false);
      this.ewpanelRetFiscal.PerformLayout();
      this.ewpanelRetNofiscal.ResumeLayout(false);
      this.ewpanelRetNofiscal.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ewnuRetNoFiscalPrc)).EndInit();
      this.ewpanelChecks.ResumeLayout(false);
      this.ewpanelChecks.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
    private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelCondPagFacturacion;
    private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelCondPagFacturSuperior;
    private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelCondPagoFactuCarac;
    private objetos.UserControls.ewPanelTitulo ewPanelTituloCarac;
    private objetos.ewpanel ewpanelTipofac;
    private txtbox.UserControls.txtTipoFacturacion txtTipoFacturacion;
    private objetos.ewlabel ewlblTipofac;
    private objetos.ewpanel ewpanelTarifa;
    private txtbox.UserControls.txtTarifa txtTarifa;
    private objetos.ewlabel ewlblTarifa;
    private objetos.ewpanel ewpanelContrapar;
    private txtbox.UserControls.txtCuenta txtContrapartida;
    private objetos.ewlabel ewlblContrapartida;
    private objetos.ewpanel ewpanelCliFinal;
    private txtbox.UserControls.txtCliente txtClienteFra;
    private objetos.ewlabel ewlblClientefra;
    private objetos.ewnumericupdown ewnuCopiasfra;
    private objetos.ewlabel ewlblCopiasfra;
    private objetos.ewpanel ewpanelCopiasfra;
    private objetos.ewcheckbox ewchUnafraped;
    private objetos.ewcheckbox ewchValoraralbaran;
    private objetos.ewcheckbox ewchUnafraalb;
    private objetos.ewpanel ewpanelEmailFactura;
    private txtbox.UserControls.txtEmail txtEmailF;
    private objetos.ewlabel ewlblEmailF;
    private objetos.ewpanel ewpanelMoneda;
    private objetos.ewlabel ewlblMoneda;
    private txtbox.UserControls.cmbDivisa cmbDivisa1;
    private objetos.ewpanel ewpanelCambio;
    private objetos.ewdate ewFechaLimiteCambio;
    private objetos.ewlabel ewlabel3;
    private objetos.ewnumericupdown ewnuCambio;
    private objetos.ewFlowLayoutPanel ewFlowPanelGirosPortes;
    private objetos.ewFlowLayoutPanel ewFlowPanelPortes;
    private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloPortes;
    private objetos.ewpanel ewpanelPortesPagadosDebidos;
    private objetos.ewcombobox ewcomboPortesTipo;
    private objetos.ewlabel ewlblPortes;
    private objetos.ewpanel ewpanelPortesImpVenta;
    private objetos.ewlabel ewlImpVen;
    private objetos.ewnumericupdown ewnuPortesImpVenta;
    private objetos.ewlabel ewlblPortesImpVenta;
    private objetos.ewpanel ewpanelPortesImpPortes;
    private objetos.ewlabel ewlDivImpPor;
    private objetos.ewnumericupdown ewnuPortesImpPortes;
    private objetos.ewlabel ewlblPortesImpPortes;
    private objetos.ewFlowLayoutPanel ewFlowPanelCondPagFacturInferior;
    private objetos.ewFlowLayoutPanel ewFlowPanelIva;
    private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloIva;
    private objetos.ewpanel ewpanelTipoIva;
    private objetos.ewcheckbox ewchRecargo;
    private objetos.ewcheckbox ewchRecc;
    private objetos.ewpanel ewpanelRetFiscal;
    private objetos.ewcheckbox ewchRetencionFiscal;
    private objetos.ewcombobox ewcomboRetFiscalBaseFactura;
    private objetos.ewlabel ewlblTipoRetFiscal;
    private txtbox.UserControls.txtTipoRet txtTipoRetFiscal;
    private objetos.ewpanel ewpanelRetNofiscal;
    private objetos.ewcheckbox ewchRetencionNoFiscal;
    private objetos.ewcombobox ewcomboRetNoFiscalBaseFactura;
    private objetos.ewlabel ewlblRetNoFiscalPrc;
    private objetos.ewnumericupdown ewnuRetNoFiscalPrc;
    private objetos.ewcheckbox ewchExcluir349;
    private objetos.ewlabel ewlabel2;
    private objetos.ewpanel ewpanelSeriesDefecto;
    private objetos.ewtablelayoutpanel ewtablelayoutpanel1;
    private objetos.ewpanel ewpanel3;
    private objetos.ewlabel ewlabel1;
    private txtbox.UserControls.txtSerie txtSerieDefecto;
    private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
    private objetos.ewpanel ewpanel2;
    private objetos.ewlabel ewlabel4;
    private txtbox.UserControls.txtSerieRectificativa txtSerieRectificativaDefecto;
    private objetos.ewpanel ewpanelChecks;
    private objetos.ewlabel ewlblTipoIva;
    private txtbox.UserControls.txtTipoIva txtTipoIva;
    private objetos.ewlabel ewlblGrupoIVAERP;
    private txtbox.UserControls.txtGrupoIva txtGrupoIvaERP;
  }
}

namespace gardenix.trazabilidad.Visual.UserControls
{
    partial class Configtrazabilidad
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Configtrazabilidad));
            ewtabtrazabilidad = new brinoria.objetos.ewtabcontrol();
            tabPageGeneral = new System.Windows.Forms.TabPage();
            ewtableGeneral = new brinoria.objetos.ewtablelayoutpanel();
            ewFlowGeneralOpciones = new brinoria.objetos.ewFlowLayoutPanel();
            ewPanelGeneralOpciones = new brinoria.objetos.UserControls.ewPanelTitulo();
            ewpanelOrden = new brinoria.objetos.ewpanel();
            ewcmbAscDesc = new brinoria.objetos.ewcombobox();
            ewlblOrden = new brinoria.objetos.ewlabel();
            ewcmbOrden = new brinoria.objetos.ewcombobox();
            ewPanelImpresionAgrupada = new brinoria.objetos.ewpanel();
            ewchkImpresionAgrupada = new brinoria.objetos.ewcheckbox();
            ewpanelArticulosDefecto = new brinoria.objetos.ewpanel();
            ewchkArticulosDefecto = new brinoria.objetos.ewcheckbox();
            ewpanelNoUtilizarCaducidad = new brinoria.objetos.ewpanel();
            ewchkNoUtilizarCaducidad = new brinoria.objetos.ewcheckbox();
            ewpanelPresentarProcedencia = new brinoria.objetos.ewpanel();
            ewchkPresentarProcedencia = new brinoria.objetos.ewcheckbox();
            ewpanelUtilizarFormulas = new brinoria.objetos.ewpanel();
            ewchkUtilizarFormulas = new brinoria.objetos.ewcheckbox();
            ewpanelFitosanitarios = new brinoria.objetos.ewpanel();
            ewchkFitosanitarios = new brinoria.objetos.ewcheckbox();
            ewFlowGeneralPersonalizar = new brinoria.objetos.ewFlowLayoutPanel();
            ewPanelGeneralPersonalizar = new brinoria.objetos.UserControls.ewPanelTitulo();
            ewpanelPersonalizarTitulo = new brinoria.objetos.ewpanel();
            ewtxtTitulo = new brinoria.objetos.ewtextbox();
            ewlblTitulo = new brinoria.objetos.ewlabel();
            tabPageGeneracion = new System.Windows.Forms.TabPage();
            ewtableGeneracion = new brinoria.objetos.ewtablelayoutpanel();
            ewFlowGeneracionCreacion = new brinoria.objetos.ewFlowLayoutPanel();
            ewPanelGeneracionCreacion = new brinoria.objetos.UserControls.ewPanelTitulo();
            ewpanelCreacionCompra = new brinoria.objetos.ewpanel();
            ewchkCreacionCompra = new brinoria.objetos.ewcheckbox();
            ewpanelCreacionProduccion = new brinoria.objetos.ewpanel();
            ewchkCreacionProduccion = new brinoria.objetos.ewcheckbox();
            ewpanelCreacionTransformacion = new brinoria.objetos.ewpanel();
            ewchkCreacionTransformacion = new brinoria.objetos.ewcheckbox();
            ewpanelCodificacion = new brinoria.objetos.ewpanel();
            ewbtnCodificacion = new brinoria.objetos.ewbutton();
            ewcmbCodificacion = new brinoria.objetos.ewcombobox();
            spContador = new brinoria.objetos.ewnumericupdown();
            ewtxtPrefijo = new brinoria.objetos.ewtextbox();
            ewlblCodificacion = new brinoria.objetos.ewlabel();
            tabPageParametrizacion = new System.Windows.Forms.TabPage();
            ewtableParametrizacion = new brinoria.objetos.ewtablelayoutpanel();
            ewFlowParametrizacionActivaciones = new brinoria.objetos.ewFlowLayoutPanel();
            ewPanelParametrizacionActivaciones = new brinoria.objetos.UserControls.ewPanelTitulo();
            ewpanelActivacionProduccionMultiple = new brinoria.objetos.ewpanel();
            ewchkActivacionProduccionMultiple = new brinoria.objetos.ewcheckbox();
            ewchkActivacionNecesarias = new brinoria.objetos.ewcheckbox();
            ewpanelActivacionRendimiento = new brinoria.objetos.ewpanel();
            ewchkActivacionRendimiento = new brinoria.objetos.ewcheckbox();
            ewpanelActivacionPrevistas = new brinoria.objetos.ewpanel();
            ewchkActivacionPrevistas = new brinoria.objetos.ewcheckbox();
            ewpanelActivacionCapturaPeso = new brinoria.objetos.ewpanel();
            ewchkActivacionCapturaPeso = new brinoria.objetos.ewcheckbox();
            ewchkActivacionImprimirEtiqueta = new brinoria.objetos.ewcheckbox();
            ewpanelActivacionCostesEspecificos = new brinoria.objetos.ewpanel();
            ewchkActivacionCostesEspecificos = new brinoria.objetos.ewcheckbox();
            ewpanelActivacionEAN128 = new brinoria.objetos.ewpanel();
            ewchkActivacionEAN128 = new brinoria.objetos.ewcheckbox();
            ewchkActivacionEAN128Avanzada = new brinoria.objetos.ewcheckbox();
            ewpanelActivacionConsumir = new brinoria.objetos.ewpanel();
            ewchkActivacionConsumir = new brinoria.objetos.ewcheckbox();
            ewFlowParametrizacionAsignacion = new brinoria.objetos.ewFlowLayoutPanel();
            ewPanelParametrizacionAsignacion = new brinoria.objetos.UserControls.ewPanelTitulo();
            ewpanelAsignacionVenta = new brinoria.objetos.ewpanel();
            ewchkAsignacionVenta = new brinoria.objetos.ewcheckbox();
            ewpanelAsignacionTraspaso = new brinoria.objetos.ewpanel();
            ewchkAsignacionTraspaso = new brinoria.objetos.ewcheckbox();
            ewpanelAsignacionProduccion = new brinoria.objetos.ewpanel();
            ewchkAsignacionProduccion = new brinoria.objetos.ewcheckbox();
            ewpanelAsignacionTicket = new brinoria.objetos.ewpanel();
            ewchkAsignacionTicket = new brinoria.objetos.ewcheckbox();
            ewpanelAsignacionMostrar = new brinoria.objetos.ewpanel();
            ewchkAsignacionMostrar = new brinoria.objetos.ewcheckbox();
            ewpanelAsignacionReasignacion = new brinoria.objetos.ewpanel();
            ewchkAsignacionReasignacion = new brinoria.objetos.ewcheckbox();
            tabPageStocks = new System.Windows.Forms.TabPage();
            ewtableStocks = new brinoria.objetos.ewtablelayoutpanel();
            ewFlowStocksDesactivar = new brinoria.objetos.ewFlowLayoutPanel();
            ewPanelStocksDesactivar = new brinoria.objetos.UserControls.ewPanelTitulo();
            ewpanelDesactivarAlbaranes = new brinoria.objetos.ewpanel();
            ewchkDesactivarTickets = new brinoria.objetos.ewcheckbox();
            ewchkDesactivarAlbaven = new brinoria.objetos.ewcheckbox();
            ewchkDesactivarAlbacom = new brinoria.objetos.ewcheckbox();
            ewpanelDesactivarEnTraspaso = new brinoria.objetos.ewpanel();
            ewchkDesactivarTraspasoVenta = new brinoria.objetos.ewcheckbox();
            ewchkDesactivarTraspasoCompra = new brinoria.objetos.ewcheckbox();
            ewpanelDesactivarStock = new brinoria.objetos.ewpanel();
            ewchkDesactivarAlbatras = new brinoria.objetos.ewcheckbox();
            ewchkDesactivarAlbare = new brinoria.objetos.ewcheckbox();
            ewpanelDesactivarInventario = new brinoria.objetos.ewpanel();
            ewchkDesactivarStockini = new brinoria.objetos.ewcheckbox();
            ewchkDesactivarRegulari = new brinoria.objetos.ewcheckbox();
            ewpanelDesactivarProduccion = new brinoria.objetos.ewpanel();
            ewchkDesactivarProduccionEntrada = new brinoria.objetos.ewcheckbox();
            ewchkDesactivarProduccionSalida = new brinoria.objetos.ewcheckbox();
            ewpanelDesactivarTransformacion = new brinoria.objetos.ewpanel();
            ewchkDesactivarTransformacionEntrada = new brinoria.objetos.ewcheckbox();
            ewchkDesactivarTransformacionSalida = new brinoria.objetos.ewcheckbox();
            ewpanelDesactivarDepositos = new brinoria.objetos.ewpanel();
            ewchkDesactivarDepoven = new brinoria.objetos.ewcheckbox();
            ewchkDesactivarDepocom = new brinoria.objetos.ewcheckbox();
            ewFlowStocksOpciones = new brinoria.objetos.ewFlowLayoutPanel();
            ewPanelStocksOpciones = new brinoria.objetos.UserControls.ewPanelTitulo();
            ewpanelOpcionesPermitir = new brinoria.objetos.ewpanel();
            ewchkOpcionesPermitir = new brinoria.objetos.ewcheckbox();
            ewpanelOpcionesMermas = new brinoria.objetos.ewpanel();
            ewchkOpcionesMermas = new brinoria.objetos.ewcheckbox();
            ewpanelOpcionesTipoRegulari = new brinoria.objetos.ewpanel();
            txtTipoRegulari = new brinoria.txtbox.UserControls.txtTipoRegulari();
            ewlblTipoRegulari = new brinoria.objetos.ewlabel();
            ewtabtrazabilidad.SuspendLayout();
            tabPageGeneral.SuspendLayout();
            ewtableGeneral.SuspendLayout();
            ewFlowGeneralOpciones.SuspendLayout();
            ewPanelGeneralOpciones.SuspendLayout();
            ewpanelOrden.SuspendLayout();
            ewPanelImpresionAgrupada.SuspendLayout();
            ewpanelArticulosDefecto.SuspendLayout();
            ewpanelNoUtilizarCaducidad.SuspendLayout();
            ewpanelPresentarProcedencia.SuspendLayout();
            ewpanelUtilizarFormulas.SuspendLayout();
            ewpanelFitosanitarios.SuspendLayout();
            ewFlowGeneralPersonalizar.SuspendLayout();
            ewPanelGeneralPersonalizar.SuspendLayout();
            ewpanelPersonalizarTitulo.SuspendLayout();
            tabPageGeneracion.SuspendLayout();
            ewtableGeneracion.SuspendLayout();
            ewFlowGeneracionCreacion.SuspendLayout();
            ewPanelGeneracionCreacion.SuspendLayout();
            ewpanelCreacionCompra.SuspendLayout();
            ewpanelCreacionProduccion.SuspendLayout();
            ewpanelCreacionTransformacion.SuspendLayout();
            ewpanelCodificacion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(spContador)).BeginInit();
            tabPageParametrizacion.SuspendLayout();
            ewtableParametrizacion.SuspendLayout();
            ewFlowParametrizacionActivaciones.SuspendLayout();
            ewPanelParametrizacionActivaciones.SuspendLayout();
            ewpanelActivacionProduccionMultiple.SuspendLayout();
            ewpanelActivacionRendimiento.SuspendLayout();
            ewpanelActivacionPrevistas.SuspendLayout();
            ewpanelActivacionCapturaPeso.SuspendLayout();
            ewpanelActivacionCostesEspecificos.SuspendLayout();
            ewpanelActivacionEAN128.SuspendLayout();
            ewpanelActivacionConsumir.SuspendLayout();
            ewFlowParametrizacionAsignacion.SuspendLayout();
            ewPanelParametrizacionAsignacion.SuspendLayout();
            ewpanelAsignacionVenta.SuspendLayout();
            ewpanelAsignacionTraspaso.SuspendLayout();
            ewpanelAsignacionProduccion.SuspendLayout();
            ewpanelAsignacionTicket.SuspendLayout();
            ewpanelAsignacionMostrar.SuspendLayout();
            ewpanelAsignacionReasignacion.SuspendLayout();
            tabPageStocks.SuspendLayout();
            ewtableStocks.SuspendLayout();
            ewFlowStocksDesactivar.SuspendLayout();
            ewPanelStocksDesactivar.SuspendLayout();
            ewpanelDesactivarAlbaranes.SuspendLayout();
            ewpanelDesactivarEnTraspaso.SuspendLayout();
            ewpanelDesactivarStock.SuspendLayout();
            ewpanelDesactivarInventario.SuspendLayout();
            ewpanelDesactivarProduccion.SuspendLayout();
            ewpanelDesactivarTransformacion.SuspendLayout();
            ewpanelDesactivarDepositos.SuspendLayout();
            ewFlowStocksOpciones.SuspendLayout();
            ewPanelStocksOpciones.SuspendLayout();
            ewpanelOpcionesPermitir.SuspendLayout();
            ewpanelOpcionesMermas.SuspendLayout();
            ewpanelOpcionesTipoRegulari.SuspendLayout();
            SuspendLayout();
            // 
            // ewtabtrazabilidad
            // 
            ewtabtrazabilidad._NavegacionTeclasEspeciales = false;
            ewtabtrazabilidad._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewtabtrazabilidad._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewtabtrazabilidad.Controls.Add(tabPageGeneral);
            ewtabtrazabilidad.Controls.Add(tabPageGeneracion);
            ewtabtrazabilidad.Controls.Add(tabPageParametrizacion);
            ewtabtrazabilidad.Controls.Add(tabPageStocks);
            ewtabtrazabilidad.Dock = System.Windows.Forms.DockStyle.Fill;
            ewtabtrazabilidad.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewtabtrazabilidad.Location = new System.Drawing.Point(0, 0);
            ewtabtrazabilidad.Name = "ewtabtrazabilidad";
            ewtabtrazabilidad.SelectedIndex = 0;
            ewtabtrazabilidad.Size = new System.Drawing.Size(1135, 436);
            ewtabtrazabilidad.TabIndex = 0;
            // 
            // tabPageGeneral
            // 
            tabPageGeneral.BackColor = System.Drawing.SystemColors.Control;
            tabPageGeneral.Controls.Add(ewtableGeneral);
            tabPageGeneral.Location = new System.Drawing.Point(4, 25);
            tabPageGeneral.Name = "tabPageGeneral";
            tabPageGeneral.Padding = new System.Windows.Forms.Padding(3);
            tabPageGeneral.Size = new System.Drawing.Size(1127, 407);
            tabPageGeneral.TabIndex = 0;
            tabPageGeneral.Text = "General";
            // 
            // ewtableGeneral
            // 
            ewtableGeneral.AutoSize = true;
            ewtableGeneral.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewtableGeneral.ColumnCount = 1;
            ewtableGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            ewtableGeneral.Controls.Add(ewFlowGeneralOpciones, 0, 4);
            ewtableGeneral.Controls.Add(ewFlowGeneralPersonalizar, 0, 4);
            ewtableGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            ewtableGeneral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewtableGeneral.Location = new System.Drawing.Point(3, 3);
            ewtableGeneral.Name = "ewtableGeneral";
            ewtableGeneral.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            ewtableGeneral.RowCount = 5;
            ewtableGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            ewtableGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            ewtableGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            ewtableGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            ewtableGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            ewtableGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            ewtableGeneral.Size = new System.Drawing.Size(1121, 401);
            ewtableGeneral.TabIndex = 20;
            // 
            // ewFlowGeneralOpciones
            // 
            ewFlowGeneralOpciones.AutoSize = true;
            ewFlowGeneralOpciones.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewFlowGeneralOpciones.Controls.Add(ewPanelGeneralOpciones);
            ewFlowGeneralOpciones.Controls.Add(ewpanelOrden);
            ewFlowGeneralOpciones.Controls.Add(ewPanelImpresionAgrupada);
            ewFlowGeneralOpciones.Controls.Add(ewpanelArticulosDefecto);
            ewFlowGeneralOpciones.Controls.Add(ewpanelNoUtilizarCaducidad);
            ewFlowGeneralOpciones.Controls.Add(ewpanelPresentarProcedencia);
            ewFlowGeneralOpciones.Controls.Add(ewpanelUtilizarFormulas);
            ewFlowGeneralOpciones.Controls.Add(ewpanelFitosanitarios);
            ewFlowGeneralOpciones.Dock = System.Windows.Forms.DockStyle.Top;
            ewFlowGeneralOpciones.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            ewFlowGeneralOpciones.Location = new System.Drawing.Point(3, 64);
            ewFlowGeneralOpciones.Name = "ewFlowGeneralOpciones";
            ewFlowGeneralOpciones.Size = new System.Drawing.Size(3016, 250);
            ewFlowGeneralOpciones.TabIndex = 6;
            // 
            // ewPanelGeneralOpciones
            // 
            ewPanelGeneralOpciones._Panel.AllowDrop = true;
            ewPanelGeneralOpciones._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            ewPanelGeneralOpciones._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            ewPanelGeneralOpciones._Panel.Location = new System.Drawing.Point(0, 0);
            ewPanelGeneralOpciones._Panel.Margin = new System.Windows.Forms.Padding(4);
            ewPanelGeneralOpciones._Panel.Name = "_Panel";
            ewPanelGeneralOpciones._Panel.Size = new System.Drawing.Size(1118, 25);
            ewPanelGeneralOpciones._Panel.TabIndex = 1;
            ewPanelGeneralOpciones._Titulo = "Opciones generales";
            ewPanelGeneralOpciones.AllowDrop = true;
            ewPanelGeneralOpciones.BackColor = System.Drawing.SystemColors.Control;
            ewPanelGeneralOpciones.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewPanelGeneralOpciones.Location = new System.Drawing.Point(0, 0);
            ewPanelGeneralOpciones.Margin = new System.Windows.Forms.Padding(0);
            ewPanelGeneralOpciones.Name = "ewPanelGeneralOpciones";
            ewPanelGeneralOpciones.Size = new System.Drawing.Size(1118, 25);
            ewPanelGeneralOpciones.TabIndex = 11;
            // 
            // ewpanelOrden
            // 
            ewpanelOrden.AutoSize = true;
            ewpanelOrden.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelOrden.Controls.Add(ewcmbAscDesc);
            ewpanelOrden.Controls.Add(ewlblOrden);
            ewpanelOrden.Controls.Add(ewcmbOrden);
            ewpanelOrden.Font = new System.Drawing.Font("Arial", 9.5F);
            ewpanelOrden.Location = new System.Drawing.Point(3, 27);
            ewpanelOrden.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            ewpanelOrden.Name = "ewpanelOrden";
            ewpanelOrden.Size = new System.Drawing.Size(349, 29);
            ewpanelOrden.TabIndex = 16;
            // 
            // ewcmbAscDesc
            // 
            ewcmbAscDesc._DescripcionError = "";
            ewcmbAscDesc._DescripcionOpcional = null;
            ewcmbAscDesc._EditMode = false;
            ewcmbAscDesc._ErrorValidation = false;
            ewcmbAscDesc._EsOpcionalConfigUser = false;
            ewcmbAscDesc._Localizacion = brinoria.interficies.LocalizacionOpcion.left;
            ewcmbAscDesc._PermitirConfigUser = true;
            ewcmbAscDesc._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            ewcmbAscDesc._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            ewcmbAscDesc._UsuarioPermiteConfigUser = false;
            ewcmbAscDesc.BackColor = System.Drawing.SystemColors.Window;
            ewcmbAscDesc.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewcmbAscDesc.ForeColor = System.Drawing.SystemColors.WindowText;
            ewcmbAscDesc.FormattingEnabled = true;
            ewcmbAscDesc.Location = new System.Drawing.Point(225, 2);
            ewcmbAscDesc.Name = "ewcmbAscDesc";
            ewcmbAscDesc.Size = new System.Drawing.Size(121, 24);
            ewcmbAscDesc.TabIndex = 19;
            // 
            // ewlblOrden
            // 
            ewlblOrden._Localizacion = brinoria.interficies.LocalizacionOpcion.left;
            ewlblOrden.AutoSize = true;
            ewlblOrden.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlblOrden.ForeColor = System.Drawing.SystemColors.ControlText;
            ewlblOrden.Location = new System.Drawing.Point(15, 5);
            ewlblOrden.Name = "ewlblOrden";
            ewlblOrden.Size = new System.Drawing.Size(48, 17);
            ewlblOrden.TabIndex = 12;
            ewlblOrden.Text = "Orden:";
            // 
            // ewcmbOrden
            // 
            ewcmbOrden._DescripcionError = "";
            ewcmbOrden._DescripcionOpcional = null;
            ewcmbOrden._EditMode = false;
            ewcmbOrden._ErrorValidation = false;
            ewcmbOrden._EsOpcionalConfigUser = false;
            ewcmbOrden._Localizacion = brinoria.interficies.LocalizacionOpcion.left;
            ewcmbOrden._PermitirConfigUser = true;
            ewcmbOrden._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            ewcmbOrden._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            ewcmbOrden._UsuarioPermiteConfigUser = false;
            ewcmbOrden.BackColor = System.Drawing.SystemColors.Window;
            ewcmbOrden.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewcmbOrden.ForeColor = System.Drawing.SystemColors.WindowText;
            ewcmbOrden.FormattingEnabled = true;
            ewcmbOrden.Location = new System.Drawing.Point(86, 2);
            ewcmbOrden.Name = "ewcmbOrden";
            ewcmbOrden.Size = new System.Drawing.Size(121, 24);
            ewcmbOrden.TabIndex = 15;
            // 
            // ewPanelImpresionAgrupada
            // 
            ewPanelImpresionAgrupada.AutoSize = true;
            ewPanelImpresionAgrupada.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewPanelImpresionAgrupada.Controls.Add(ewchkImpresionAgrupada);
            ewPanelImpresionAgrupada.Font = new System.Drawing.Font("Arial", 9.5F);
            ewPanelImpresionAgrupada.Location = new System.Drawing.Point(3, 60);
            ewPanelImpresionAgrupada.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            ewPanelImpresionAgrupada.Name = "ewPanelImpresionAgrupada";
            ewPanelImpresionAgrupada.Size = new System.Drawing.Size(168, 28);
            ewPanelImpresionAgrupada.TabIndex = 7;
            // 
            // ewchkImpresionAgrupada
            // 
            ewchkImpresionAgrupada._DescripcionError = "";
            ewchkImpresionAgrupada._DescripcionOpcional = null;
            ewchkImpresionAgrupada._EditMode = false;
            ewchkImpresionAgrupada._EsOpcionalConfigUser = false;
            ewchkImpresionAgrupada._GuardarEnSettings = false;
            ewchkImpresionAgrupada._OpcionConfiguracion = "";
            ewchkImpresionAgrupada._PermitirConfigUser = true;
            ewchkImpresionAgrupada._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkImpresionAgrupada._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkImpresionAgrupada._UsuarioPermiteConfigUser = false;
            ewchkImpresionAgrupada.AutoSize = true;
            ewchkImpresionAgrupada.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkImpresionAgrupada.Location = new System.Drawing.Point(19, 4);
            ewchkImpresionAgrupada.Name = "ewchkImpresionAgrupada";
            ewchkImpresionAgrupada.Size = new System.Drawing.Size(146, 21);
            ewchkImpresionAgrupada.TabIndex = 0;
            ewchkImpresionAgrupada.Text = "Impresión agrupada";
            ewchkImpresionAgrupada.UseVisualStyleBackColor = true;
            // 
            // ewpanelArticulosDefecto
            // 
            ewpanelArticulosDefecto.AutoSize = true;
            ewpanelArticulosDefecto.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelArticulosDefecto.Controls.Add(ewchkArticulosDefecto);
            ewpanelArticulosDefecto.Font = new System.Drawing.Font("Arial", 9.5F);
            ewpanelArticulosDefecto.Location = new System.Drawing.Point(3, 92);
            ewpanelArticulosDefecto.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            ewpanelArticulosDefecto.Name = "ewpanelArticulosDefecto";
            ewpanelArticulosDefecto.Size = new System.Drawing.Size(314, 28);
            ewpanelArticulosDefecto.TabIndex = 12;
            // 
            // ewchkArticulosDefecto
            // 
            ewchkArticulosDefecto._DescripcionError = "";
            ewchkArticulosDefecto._DescripcionOpcional = null;
            ewchkArticulosDefecto._EditMode = false;
            ewchkArticulosDefecto._EsOpcionalConfigUser = false;
            ewchkArticulosDefecto._GuardarEnSettings = false;
            ewchkArticulosDefecto._OpcionConfiguracion = "";
            ewchkArticulosDefecto._PermitirConfigUser = true;
            ewchkArticulosDefecto._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkArticulosDefecto._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkArticulosDefecto._UsuarioPermiteConfigUser = false;
            ewchkArticulosDefecto.AutoSize = true;
            ewchkArticulosDefecto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkArticulosDefecto.Location = new System.Drawing.Point(19, 4);
            ewchkArticulosDefecto.Name = "ewchkArticulosDefecto";
            ewchkArticulosDefecto.Size = new System.Drawing.Size(292, 21);
            ewchkArticulosDefecto.TabIndex = 0;
            ewchkArticulosDefecto.Text = "Marcar tratamiento de lotes al crear artículos";
            ewchkArticulosDefecto.UseVisualStyleBackColor = true;
            // 
            // ewpanelNoUtilizarCaducidad
            // 
            ewpanelNoUtilizarCaducidad.AutoSize = true;
            ewpanelNoUtilizarCaducidad.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelNoUtilizarCaducidad.Controls.Add(ewchkNoUtilizarCaducidad);
            ewpanelNoUtilizarCaducidad.Font = new System.Drawing.Font("Arial", 9.5F);
            ewpanelNoUtilizarCaducidad.Location = new System.Drawing.Point(3, 124);
            ewpanelNoUtilizarCaducidad.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            ewpanelNoUtilizarCaducidad.Name = "ewpanelNoUtilizarCaducidad";
            ewpanelNoUtilizarCaducidad.Size = new System.Drawing.Size(227, 28);
            ewpanelNoUtilizarCaducidad.TabIndex = 13;
            // 
            // ewchkNoUtilizarCaducidad
            // 
            ewchkNoUtilizarCaducidad._DescripcionError = "";
            ewchkNoUtilizarCaducidad._DescripcionOpcional = null;
            ewchkNoUtilizarCaducidad._EditMode = false;
            ewchkNoUtilizarCaducidad._EsOpcionalConfigUser = false;
            ewchkNoUtilizarCaducidad._GuardarEnSettings = false;
            ewchkNoUtilizarCaducidad._OpcionConfiguracion = "";
            ewchkNoUtilizarCaducidad._PermitirConfigUser = true;
            ewchkNoUtilizarCaducidad._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkNoUtilizarCaducidad._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkNoUtilizarCaducidad._UsuarioPermiteConfigUser = false;
            ewchkNoUtilizarCaducidad.AutoSize = true;
            ewchkNoUtilizarCaducidad.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkNoUtilizarCaducidad.ForeColor = System.Drawing.SystemColors.ControlText;
            ewchkNoUtilizarCaducidad.Location = new System.Drawing.Point(19, 4);
            ewchkNoUtilizarCaducidad.Name = "ewchkNoUtilizarCaducidad";
            ewchkNoUtilizarCaducidad.Size = new System.Drawing.Size(205, 21);
            ewchkNoUtilizarCaducidad.TabIndex = 0;
            ewchkNoUtilizarCaducidad.Text = "No utilizar fecha de caducidad";
            ewchkNoUtilizarCaducidad.UseVisualStyleBackColor = true;
            // 
            // ewpanelPresentarProcedencia
            // 
            ewpanelPresentarProcedencia.AutoSize = true;
            ewpanelPresentarProcedencia.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelPresentarProcedencia.Controls.Add(ewchkPresentarProcedencia);
            ewpanelPresentarProcedencia.Font = new System.Drawing.Font("Arial", 9.5F);
            ewpanelPresentarProcedencia.Location = new System.Drawing.Point(3, 156);
            ewpanelPresentarProcedencia.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            ewpanelPresentarProcedencia.Name = "ewpanelPresentarProcedencia";
            ewpanelPresentarProcedencia.Size = new System.Drawing.Size(270, 28);
            ewpanelPresentarProcedencia.TabIndex = 14;
            // 
            // ewchkPresentarProcedencia
            // 
            ewchkPresentarProcedencia._DescripcionError = "";
            ewchkPresentarProcedencia._DescripcionOpcional = null;
            ewchkPresentarProcedencia._EditMode = false;
            ewchkPresentarProcedencia._EsOpcionalConfigUser = false;
            ewchkPresentarProcedencia._GuardarEnSettings = false;
            ewchkPresentarProcedencia._OpcionConfiguracion = "";
            ewchkPresentarProcedencia._PermitirConfigUser = true;
            ewchkPresentarProcedencia._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkPresentarProcedencia._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkPresentarProcedencia._UsuarioPermiteConfigUser = false;
            ewchkPresentarProcedencia.AutoSize = true;
            ewchkPresentarProcedencia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkPresentarProcedencia.Location = new System.Drawing.Point(19, 4);
            ewchkPresentarProcedencia.Name = "ewchkPresentarProcedencia";
            ewchkPresentarProcedencia.Size = new System.Drawing.Size(248, 21);
            ewchkPresentarProcedencia.TabIndex = 0;
            ewchkPresentarProcedencia.Text = "Mostrar procedencia en la asignación";
            ewchkPresentarProcedencia.UseVisualStyleBackColor = true;
            // 
            // ewpanelUtilizarFormulas
            // 
            ewpanelUtilizarFormulas.AutoSize = true;
            ewpanelUtilizarFormulas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelUtilizarFormulas.Controls.Add(ewchkUtilizarFormulas);
            ewpanelUtilizarFormulas.Font = new System.Drawing.Font("Arial", 9.5F);
            ewpanelUtilizarFormulas.Location = new System.Drawing.Point(3, 188);
            ewpanelUtilizarFormulas.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            ewpanelUtilizarFormulas.Name = "ewpanelUtilizarFormulas";
            ewpanelUtilizarFormulas.Size = new System.Drawing.Size(312, 28);
            ewpanelUtilizarFormulas.TabIndex = 15;
            // 
            // ewchkUtilizarFormulas
            // 
            ewchkUtilizarFormulas._DescripcionError = "";
            ewchkUtilizarFormulas._DescripcionOpcional = null;
            ewchkUtilizarFormulas._EditMode = false;
            ewchkUtilizarFormulas._EsOpcionalConfigUser = false;
            ewchkUtilizarFormulas._GuardarEnSettings = false;
            ewchkUtilizarFormulas._OpcionConfiguracion = "";
            ewchkUtilizarFormulas._PermitirConfigUser = true;
            ewchkUtilizarFormulas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkUtilizarFormulas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkUtilizarFormulas._UsuarioPermiteConfigUser = false;
            ewchkUtilizarFormulas.AutoSize = true;
            ewchkUtilizarFormulas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkUtilizarFormulas.Location = new System.Drawing.Point(19, 4);
            ewchkUtilizarFormulas.Name = "ewchkUtilizarFormulas";
            ewchkUtilizarFormulas.Size = new System.Drawing.Size(290, 21);
            ewchkUtilizarFormulas.TabIndex = 0;
            ewchkUtilizarFormulas.Text = "Utilizar fórmulas en albaranes de producción";
            ewchkUtilizarFormulas.UseVisualStyleBackColor = true;
            // 
            // ewpanelFitosanitarios
            // 
            ewpanelFitosanitarios.AutoSize = true;
            ewpanelFitosanitarios.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelFitosanitarios.Controls.Add(ewchkFitosanitarios);
            ewpanelFitosanitarios.Font = new System.Drawing.Font("Arial", 9.5F);
            ewpanelFitosanitarios.Location = new System.Drawing.Point(3, 220);
            ewpanelFitosanitarios.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            ewpanelFitosanitarios.Name = "ewpanelFitosanitarios";
            ewpanelFitosanitarios.Size = new System.Drawing.Size(216, 28);
            ewpanelFitosanitarios.TabIndex = 17;
            // 
            // ewchkFitosanitarios
            // 
            ewchkFitosanitarios._DescripcionError = "";
            ewchkFitosanitarios._DescripcionOpcional = null;
            ewchkFitosanitarios._EditMode = false;
            ewchkFitosanitarios._EsOpcionalConfigUser = false;
            ewchkFitosanitarios._GuardarEnSettings = false;
            ewchkFitosanitarios._OpcionConfiguracion = "";
            ewchkFitosanitarios._PermitirConfigUser = true;
            ewchkFitosanitarios._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkFitosanitarios._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkFitosanitarios._UsuarioPermiteConfigUser = false;
            ewchkFitosanitarios.AutoSize = true;
            ewchkFitosanitarios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkFitosanitarios.Location = new System.Drawing.Point(19, 4);
            ewchkFitosanitarios.Name = "ewchkFitosanitarios";
            ewchkFitosanitarios.Size = new System.Drawing.Size(194, 21);
            ewchkFitosanitarios.TabIndex = 0;
            ewchkFitosanitarios.Text = "Tratamiento de fitosanitarios";
            ewchkFitosanitarios.UseVisualStyleBackColor = true;
            // 
            // ewFlowGeneralPersonalizar
            // 
            ewFlowGeneralPersonalizar.AutoSize = true;
            ewFlowGeneralPersonalizar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewFlowGeneralPersonalizar.Controls.Add(ewPanelGeneralPersonalizar);
            ewFlowGeneralPersonalizar.Controls.Add(ewpanelPersonalizarTitulo);
            ewFlowGeneralPersonalizar.Dock = System.Windows.Forms.DockStyle.Top;
            ewFlowGeneralPersonalizar.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            ewFlowGeneralPersonalizar.Location = new System.Drawing.Point(3, 4);
            ewFlowGeneralPersonalizar.Name = "ewFlowGeneralPersonalizar";
            ewFlowGeneralPersonalizar.Size = new System.Drawing.Size(3016, 54);
            ewFlowGeneralPersonalizar.TabIndex = 5;
            // 
            // ewPanelGeneralPersonalizar
            // 
            ewPanelGeneralPersonalizar._Panel.AllowDrop = true;
            ewPanelGeneralPersonalizar._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            ewPanelGeneralPersonalizar._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            ewPanelGeneralPersonalizar._Panel.Location = new System.Drawing.Point(0, 0);
            ewPanelGeneralPersonalizar._Panel.Margin = new System.Windows.Forms.Padding(4);
            ewPanelGeneralPersonalizar._Panel.Name = "_Panel";
            ewPanelGeneralPersonalizar._Panel.Size = new System.Drawing.Size(1118, 25);
            ewPanelGeneralPersonalizar._Panel.TabIndex = 1;
            ewPanelGeneralPersonalizar._Titulo = "Personalizar";
            ewPanelGeneralPersonalizar.AllowDrop = true;
            ewPanelGeneralPersonalizar.BackColor = System.Drawing.SystemColors.Control;
            ewPanelGeneralPersonalizar.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewPanelGeneralPersonalizar.Location = new System.Drawing.Point(0, 0);
            ewPanelGeneralPersonalizar.Margin = new System.Windows.Forms.Padding(0);
            ewPanelGeneralPersonalizar.Name = "ewPanelGeneralPersonalizar";
            ewPanelGeneralPersonalizar.Size = new System.Drawing.Size(1118, 25);
            ewPanelGeneralPersonalizar.TabIndex = 12;
            // 
            // ewpanelPersonalizarTitulo
            // 
            ewpanelPersonalizarTitulo.AutoSize = true;
            ewpanelPersonalizarTitulo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelPersonalizarTitulo.Controls.Add(ewtxtTitulo);
            ewpanelPersonalizarTitulo.Controls.Add(ewlblTitulo);
            ewpanelPersonalizarTitulo.Font = new System.Drawing.Font("Arial", 9.5F);
            ewpanelPersonalizarTitulo.Location = new System.Drawing.Point(3, 25);
            ewpanelPersonalizarTitulo.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            ewpanelPersonalizarTitulo.Name = "ewpanelPersonalizarTitulo";
            ewpanelPersonalizarTitulo.Size = new System.Drawing.Size(338, 29);
            ewpanelPersonalizarTitulo.TabIndex = 7;
            // 
            // ewtxtTitulo
            // 
            ewtxtTitulo._CanChangeStyle = false;
            ewtxtTitulo._DescripcionError = "";
            ewtxtTitulo._DescripcionOpcional = null;
            ewtxtTitulo._EditMode = false;
            ewtxtTitulo._ErrorValidation = false;
            ewtxtTitulo._EsOpcionalConfigUser = false;
            ewtxtTitulo._NoMostrarTecladoTactil = false;
            ewtxtTitulo._PasswordChar = '\0';
            ewtxtTitulo._PermitirConfigUser = true;
            ewtxtTitulo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            ewtxtTitulo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            ewtxtTitulo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            ewtxtTitulo._SoloNumeros = false;
            ewtxtTitulo._Tactil_Teclat_Numeric = false;
            ewtxtTitulo._Tooltip = "";
            ewtxtTitulo._UsuarioPermiteConfigUser = false;
            ewtxtTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewtxtTitulo.Location = new System.Drawing.Point(89, 2);
            ewtxtTitulo.Name = "ewtxtTitulo";
            ewtxtTitulo.Size = new System.Drawing.Size(246, 24);
            ewtxtTitulo.TabIndex = 14;
            // 
            // ewlblTitulo
            // 
            ewlblTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.left;
            ewlblTitulo.AutoSize = true;
            ewlblTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlblTitulo.Location = new System.Drawing.Point(15, 5);
            ewlblTitulo.Name = "ewlblTitulo";
            ewlblTitulo.Size = new System.Drawing.Size(43, 17);
            ewlblTitulo.TabIndex = 13;
            ewlblTitulo.Text = "Título:";
            // 
            // tabPageGeneracion
            // 
            tabPageGeneracion.BackColor = System.Drawing.SystemColors.Control;
            tabPageGeneracion.Controls.Add(ewtableGeneracion);
            tabPageGeneracion.Location = new System.Drawing.Point(4, 25);
            tabPageGeneracion.Name = "tabPageGeneracion";
            tabPageGeneracion.Padding = new System.Windows.Forms.Padding(3);
            tabPageGeneracion.Size = new System.Drawing.Size(1127, 407);
            tabPageGeneracion.TabIndex = 1;
            tabPageGeneracion.Text = "Generación";
            // 
            // ewtableGeneracion
            // 
            ewtableGeneracion.AutoSize = true;
            ewtableGeneracion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewtableGeneracion.ColumnCount = 1;
            ewtableGeneracion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            ewtableGeneracion.Controls.Add(ewFlowGeneracionCreacion, 0, 4);
            ewtableGeneracion.Dock = System.Windows.Forms.DockStyle.Fill;
            ewtableGeneracion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewtableGeneracion.Location = new System.Drawing.Point(3, 3);
            ewtableGeneracion.Name = "ewtableGeneracion";
            ewtableGeneracion.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            ewtableGeneracion.RowCount = 5;
            ewtableGeneracion.RowStyles.Add(new System.Windows.Forms.RowStyle());
            ewtableGeneracion.RowStyles.Add(new System.Windows.Forms.RowStyle());
            ewtableGeneracion.RowStyles.Add(new System.Windows.Forms.RowStyle());
            ewtableGeneracion.RowStyles.Add(new System.Windows.Forms.RowStyle());
            ewtableGeneracion.RowStyles.Add(new System.Windows.Forms.RowStyle());
            ewtableGeneracion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            ewtableGeneracion.Size = new System.Drawing.Size(1121, 401);
            ewtableGeneracion.TabIndex = 21;
            // 
            // ewFlowGeneracionCreacion
            // 
            ewFlowGeneracionCreacion.AutoSize = true;
            ewFlowGeneracionCreacion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewFlowGeneracionCreacion.Controls.Add(ewPanelGeneracionCreacion);
            ewFlowGeneracionCreacion.Controls.Add(ewpanelCreacionCompra);
            ewFlowGeneracionCreacion.Controls.Add(ewpanelCreacionProduccion);
            ewFlowGeneracionCreacion.Controls.Add(ewpanelCreacionTransformacion);
            ewFlowGeneracionCreacion.Controls.Add(ewpanelCodificacion);
            ewFlowGeneracionCreacion.Dock = System.Windows.Forms.DockStyle.Top;
            ewFlowGeneracionCreacion.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            ewFlowGeneracionCreacion.Location = new System.Drawing.Point(3, 4);
            ewFlowGeneracionCreacion.Name = "ewFlowGeneracionCreacion";
            ewFlowGeneracionCreacion.Size = new System.Drawing.Size(1118, 156);
            ewFlowGeneracionCreacion.TabIndex = 6;
            // 
            // ewPanelGeneracionCreacion
            // 
            ewPanelGeneracionCreacion._Panel.AllowDrop = true;
            ewPanelGeneracionCreacion._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            ewPanelGeneracionCreacion._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            ewPanelGeneracionCreacion._Panel.Location = new System.Drawing.Point(0, 0);
            ewPanelGeneracionCreacion._Panel.Margin = new System.Windows.Forms.Padding(4);
            ewPanelGeneracionCreacion._Panel.Name = "_Panel";
            ewPanelGeneracionCreacion._Panel.Size = new System.Drawing.Size(1118, 25);
            ewPanelGeneracionCreacion._Panel.TabIndex = 1;
            ewPanelGeneracionCreacion._Titulo = "Creación automática";
            ewPanelGeneracionCreacion.AllowDrop = true;
            ewPanelGeneracionCreacion.BackColor = System.Drawing.SystemColors.Control;
            ewPanelGeneracionCreacion.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewPanelGeneracionCreacion.Location = new System.Drawing.Point(0, 0);
            ewPanelGeneracionCreacion.Margin = new System.Windows.Forms.Padding(0);
            ewPanelGeneracionCreacion.Name = "ewPanelGeneracionCreacion";
            ewPanelGeneracionCreacion.Size = new System.Drawing.Size(1118, 25);
            ewPanelGeneracionCreacion.TabIndex = 11;
            // 
            // ewpanelCreacionCompra
            // 
            ewpanelCreacionCompra.AutoSize = true;
            ewpanelCreacionCompra.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelCreacionCompra.Controls.Add(ewchkCreacionCompra);
            ewpanelCreacionCompra.Font = new System.Drawing.Font("Arial", 9.5F);
            ewpanelCreacionCompra.Location = new System.Drawing.Point(3, 27);
            ewpanelCreacionCompra.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            ewpanelCreacionCompra.Name = "ewpanelCreacionCompra";
            ewpanelCreacionCompra.Size = new System.Drawing.Size(188, 28);
            ewpanelCreacionCompra.TabIndex = 7;
            // 
            // ewchkCreacionCompra
            // 
            ewchkCreacionCompra._DescripcionError = "";
            ewchkCreacionCompra._DescripcionOpcional = null;
            ewchkCreacionCompra._EditMode = false;
            ewchkCreacionCompra._EsOpcionalConfigUser = false;
            ewchkCreacionCompra._GuardarEnSettings = false;
            ewchkCreacionCompra._OpcionConfiguracion = "";
            ewchkCreacionCompra._PermitirConfigUser = true;
            ewchkCreacionCompra._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkCreacionCompra._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkCreacionCompra._UsuarioPermiteConfigUser = false;
            ewchkCreacionCompra.AutoSize = true;
            ewchkCreacionCompra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkCreacionCompra.Location = new System.Drawing.Point(15, 4);
            ewchkCreacionCompra.Name = "ewchkCreacionCompra";
            ewchkCreacionCompra.Size = new System.Drawing.Size(170, 21);
            ewchkCreacionCompra.TabIndex = 0;
            ewchkCreacionCompra.Text = "En albaranes de compra";
            ewchkCreacionCompra.UseVisualStyleBackColor = true;
            // 
            // ewpanelCreacionProduccion
            // 
            ewpanelCreacionProduccion.AutoSize = true;
            ewpanelCreacionProduccion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelCreacionProduccion.Controls.Add(ewchkCreacionProduccion);
            ewpanelCreacionProduccion.Font = new System.Drawing.Font("Arial", 9.5F);
            ewpanelCreacionProduccion.Location = new System.Drawing.Point(3, 59);
            ewpanelCreacionProduccion.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            ewpanelCreacionProduccion.Name = "ewpanelCreacionProduccion";
            ewpanelCreacionProduccion.Size = new System.Drawing.Size(209, 28);
            ewpanelCreacionProduccion.TabIndex = 16;
            // 
            // ewchkCreacionProduccion
            // 
            ewchkCreacionProduccion._DescripcionError = "";
            ewchkCreacionProduccion._DescripcionOpcional = null;
            ewchkCreacionProduccion._EditMode = false;
            ewchkCreacionProduccion._EsOpcionalConfigUser = false;
            ewchkCreacionProduccion._GuardarEnSettings = false;
            ewchkCreacionProduccion._OpcionConfiguracion = "";
            ewchkCreacionProduccion._PermitirConfigUser = true;
            ewchkCreacionProduccion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkCreacionProduccion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkCreacionProduccion._UsuarioPermiteConfigUser = false;
            ewchkCreacionProduccion.AutoSize = true;
            ewchkCreacionProduccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkCreacionProduccion.Location = new System.Drawing.Point(15, 4);
            ewchkCreacionProduccion.Name = "ewchkCreacionProduccion";
            ewchkCreacionProduccion.Size = new System.Drawing.Size(191, 21);
            ewchkCreacionProduccion.TabIndex = 0;
            ewchkCreacionProduccion.Text = "En albaranes de producción";
            ewchkCreacionProduccion.UseVisualStyleBackColor = true;
            // 
            // ewpanelCreacionTransformacion
            // 
            ewpanelCreacionTransformacion.AutoSize = true;
            ewpanelCreacionTransformacion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelCreacionTransformacion.Controls.Add(ewchkCreacionTransformacion);
            ewpanelCreacionTransformacion.Font = new System.Drawing.Font("Arial", 9.5F);
            ewpanelCreacionTransformacion.Location = new System.Drawing.Point(3, 91);
            ewpanelCreacionTransformacion.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            ewpanelCreacionTransformacion.Name = "ewpanelCreacionTransformacion";
            ewpanelCreacionTransformacion.Size = new System.Drawing.Size(231, 28);
            ewpanelCreacionTransformacion.TabIndex = 17;
            // 
            // ewchkCreacionTransformacion
            // 
            ewchkCreacionTransformacion._DescripcionError = "";
            ewchkCreacionTransformacion._DescripcionOpcional = null;
            ewchkCreacionTransformacion._EditMode = false;
            ewchkCreacionTransformacion._EsOpcionalConfigUser = false;
            ewchkCreacionTransformacion._GuardarEnSettings = false;
            ewchkCreacionTransformacion._OpcionConfiguracion = "";
            ewchkCreacionTransformacion._PermitirConfigUser = true;
            ewchkCreacionTransformacion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkCreacionTransformacion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkCreacionTransformacion._UsuarioPermiteConfigUser = false;
            ewchkCreacionTransformacion.AutoSize = true;
            ewchkCreacionTransformacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkCreacionTransformacion.Location = new System.Drawing.Point(15, 4);
            ewchkCreacionTransformacion.Name = "ewchkCreacionTransformacion";
            ewchkCreacionTransformacion.Size = new System.Drawing.Size(213, 21);
            ewchkCreacionTransformacion.TabIndex = 0;
            ewchkCreacionTransformacion.Text = "En albaranes de transformación";
            ewchkCreacionTransformacion.UseVisualStyleBackColor = true;
            // 
            // ewpanelCodificacion
            // 
            ewpanelCodificacion.AutoSize = true;
            ewpanelCodificacion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelCodificacion.Controls.Add(ewbtnCodificacion);
            ewpanelCodificacion.Controls.Add(ewcmbCodificacion);
            ewpanelCodificacion.Controls.Add(spContador);
            ewpanelCodificacion.Controls.Add(ewtxtPrefijo);
            ewpanelCodificacion.Controls.Add(ewlblCodificacion);
            ewpanelCodificacion.Font = new System.Drawing.Font("Arial", 9.5F);
            ewpanelCodificacion.Location = new System.Drawing.Point(3, 123);
            ewpanelCodificacion.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            ewpanelCodificacion.Name = "ewpanelCodificacion";
            ewpanelCodificacion.Size = new System.Drawing.Size(498, 31);
            ewpanelCodificacion.TabIndex = 15;
            // 
            // ewbtnCodificacion
            // 
            ewbtnCodificacion._Localizacion = brinoria.interficies.LocalizacionOpcion.left;
            ewbtnCodificacion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewbtnCodificacion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewbtnCodificacion._Tooltip = "";
            ewbtnCodificacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewbtnCodificacion.Location = new System.Drawing.Point(472, 4);
            ewbtnCodificacion.Name = "ewbtnCodificacion";
            ewbtnCodificacion.Size = new System.Drawing.Size(23, 23);
            ewbtnCodificacion.TabIndex = 26;
            ewbtnCodificacion.Click += ewbtnCodificacion_Click;
            // 
            // ewcmbCodificacion
            // 
            ewcmbCodificacion._DescripcionError = "";
            ewcmbCodificacion._DescripcionOpcional = null;
            ewcmbCodificacion._EditMode = false;
            ewcmbCodificacion._ErrorValidation = false;
            ewcmbCodificacion._EsOpcionalConfigUser = false;
            ewcmbCodificacion._Localizacion = brinoria.interficies.LocalizacionOpcion.left;
            ewcmbCodificacion._PermitirConfigUser = true;
            ewcmbCodificacion._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            ewcmbCodificacion._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            ewcmbCodificacion._UsuarioPermiteConfigUser = false;
            ewcmbCodificacion.BackColor = System.Drawing.SystemColors.Window;
            ewcmbCodificacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewcmbCodificacion.ForeColor = System.Drawing.SystemColors.WindowText;
            ewcmbCodificacion.FormattingEnabled = true;
            ewcmbCodificacion.Location = new System.Drawing.Point(106, 3);
            ewcmbCodificacion.Name = "ewcmbCodificacion";
            ewcmbCodificacion.Size = new System.Drawing.Size(187, 24);
            ewcmbCodificacion.TabIndex = 24;
            ewcmbCodificacion.SelectedIndexChanged += ewcmbCodificacion_SelectedIndexChanged;
            // 
            // spContador
            // 
            spContador._DescripcionError = "";
            spContador._DescripcionOpcional = null;
            spContador._EditMode = false;
            spContador._ErrorValidation = false;
            spContador._EsOpcionalConfigUser = false;
            spContador._PermitirConfigUser = true;
            spContador._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            spContador._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            spContador._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            spContador._ReadOnly = false;
            spContador._SelectOnEntry = false;
            spContador._Tooltip = "";
            spContador._UsuarioPermiteConfigUser = false;
            spContador.BackColor = System.Drawing.SystemColors.Window;
            spContador.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            spContador.ForeColor = System.Drawing.SystemColors.ControlText;
            spContador.Location = new System.Drawing.Point(374, 4);
            spContador.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            spContador.Name = "spContador";
            spContador.Size = new System.Drawing.Size(81, 24);
            spContador.TabIndex = 22;
            spContador.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            spContador.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewtxtPrefijo
            // 
            ewtxtPrefijo._CanChangeStyle = false;
            ewtxtPrefijo._DescripcionError = "";
            ewtxtPrefijo._DescripcionOpcional = null;
            ewtxtPrefijo._EditMode = false;
            ewtxtPrefijo._ErrorValidation = false;
            ewtxtPrefijo._EsOpcionalConfigUser = false;
            ewtxtPrefijo._NoMostrarTecladoTactil = false;
            ewtxtPrefijo._PasswordChar = '\0';
            ewtxtPrefijo._PermitirConfigUser = true;
            ewtxtPrefijo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            ewtxtPrefijo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            ewtxtPrefijo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            ewtxtPrefijo._SoloNumeros = false;
            ewtxtPrefijo._Tactil_Teclat_Numeric = false;
            ewtxtPrefijo._Tooltip = "";
            ewtxtPrefijo._UsuarioPermiteConfigUser = false;
            ewtxtPrefijo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewtxtPrefijo.Location = new System.Drawing.Point(318, 4);
            ewtxtPrefijo.Name = "ewtxtPrefijo";
            ewtxtPrefijo.Size = new System.Drawing.Size(50, 24);
            ewtxtPrefijo.TabIndex = 21;
            // 
            // ewlblCodificacion
            // 
            ewlblCodificacion._Localizacion = brinoria.interficies.LocalizacionOpcion.left;
            ewlblCodificacion.AutoSize = true;
            ewlblCodificacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlblCodificacion.Location = new System.Drawing.Point(12, 5);
            ewlblCodificacion.Name = "ewlblCodificacion";
            ewlblCodificacion.Size = new System.Drawing.Size(82, 17);
            ewlblCodificacion.TabIndex = 20;
            ewlblCodificacion.Text = "Codificación:";
            // 
            // tabPageParametrizacion
            // 
            tabPageParametrizacion.BackColor = System.Drawing.SystemColors.Control;
            tabPageParametrizacion.Controls.Add(ewtableParametrizacion);
            tabPageParametrizacion.Location = new System.Drawing.Point(4, 25);
            tabPageParametrizacion.Name = "tabPageParametrizacion";
            tabPageParametrizacion.Size = new System.Drawing.Size(1127, 407);
            tabPageParametrizacion.TabIndex = 2;
            tabPageParametrizacion.Text = "Parametrización";
            // 
            // ewtableParametrizacion
            // 
            ewtableParametrizacion.AutoSize = true;
            ewtableParametrizacion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewtableParametrizacion.ColumnCount = 1;
            ewtableParametrizacion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            ewtableParametrizacion.Controls.Add(ewFlowParametrizacionActivaciones, 0, 2);
            ewtableParametrizacion.Controls.Add(ewFlowParametrizacionAsignacion, 0, 1);
            ewtableParametrizacion.Dock = System.Windows.Forms.DockStyle.Fill;
            ewtableParametrizacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewtableParametrizacion.Location = new System.Drawing.Point(0, 0);
            ewtableParametrizacion.Name = "ewtableParametrizacion";
            ewtableParametrizacion.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            ewtableParametrizacion.RowCount = 5;
            ewtableParametrizacion.RowStyles.Add(new System.Windows.Forms.RowStyle());
            ewtableParametrizacion.RowStyles.Add(new System.Windows.Forms.RowStyle());
            ewtableParametrizacion.RowStyles.Add(new System.Windows.Forms.RowStyle());
            ewtableParametrizacion.RowStyles.Add(new System.Windows.Forms.RowStyle());
            ewtableParametrizacion.RowStyles.Add(new System.Windows.Forms.RowStyle());
            ewtableParametrizacion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            ewtableParametrizacion.Size = new System.Drawing.Size(1127, 407);
            ewtableParametrizacion.TabIndex = 22;
            // 
            // ewFlowParametrizacionActivaciones
            // 
            ewFlowParametrizacionActivaciones.AutoSize = true;
            ewFlowParametrizacionActivaciones.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewFlowParametrizacionActivaciones.Controls.Add(ewPanelParametrizacionActivaciones);
            ewFlowParametrizacionActivaciones.Controls.Add(ewpanelActivacionProduccionMultiple);
            ewFlowParametrizacionActivaciones.Controls.Add(ewpanelActivacionRendimiento);
            ewFlowParametrizacionActivaciones.Controls.Add(ewpanelActivacionPrevistas);
            ewFlowParametrizacionActivaciones.Controls.Add(ewpanelActivacionCapturaPeso);
            ewFlowParametrizacionActivaciones.Controls.Add(ewpanelActivacionCostesEspecificos);
            ewFlowParametrizacionActivaciones.Controls.Add(ewpanelActivacionEAN128);
            ewFlowParametrizacionActivaciones.Controls.Add(ewpanelActivacionConsumir);
            ewFlowParametrizacionActivaciones.Dock = System.Windows.Forms.DockStyle.Top;
            ewFlowParametrizacionActivaciones.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            ewFlowParametrizacionActivaciones.Location = new System.Drawing.Point(3, 95);
            ewFlowParametrizacionActivaciones.Name = "ewFlowParametrizacionActivaciones";
            ewFlowParametrizacionActivaciones.Size = new System.Drawing.Size(1121, 293);
            ewFlowParametrizacionActivaciones.TabIndex = 7;
            // 
            // ewPanelParametrizacionActivaciones
            // 
            ewPanelParametrizacionActivaciones._Panel.AllowDrop = true;
            ewPanelParametrizacionActivaciones._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            ewPanelParametrizacionActivaciones._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            ewPanelParametrizacionActivaciones._Panel.Location = new System.Drawing.Point(0, 0);
            ewPanelParametrizacionActivaciones._Panel.Margin = new System.Windows.Forms.Padding(4);
            ewPanelParametrizacionActivaciones._Panel.Name = "_Panel";
            ewPanelParametrizacionActivaciones._Panel.Size = new System.Drawing.Size(1121, 25);
            ewPanelParametrizacionActivaciones._Panel.TabIndex = 1;
            ewPanelParametrizacionActivaciones._Titulo = "Activaciones";
            ewPanelParametrizacionActivaciones.AllowDrop = true;
            ewPanelParametrizacionActivaciones.BackColor = System.Drawing.SystemColors.Control;
            ewPanelParametrizacionActivaciones.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewPanelParametrizacionActivaciones.Location = new System.Drawing.Point(0, 0);
            ewPanelParametrizacionActivaciones.Margin = new System.Windows.Forms.Padding(0);
            ewPanelParametrizacionActivaciones.Name = "ewPanelParametrizacionActivaciones";
            ewPanelParametrizacionActivaciones.Size = new System.Drawing.Size(1121, 25);
            ewPanelParametrizacionActivaciones.TabIndex = 11;
            // 
            // ewpanelActivacionProduccionMultiple
            // 
            ewpanelActivacionProduccionMultiple.AutoSize = true;
            ewpanelActivacionProduccionMultiple.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelActivacionProduccionMultiple.Controls.Add(ewchkActivacionProduccionMultiple);
            ewpanelActivacionProduccionMultiple.Controls.Add(ewchkActivacionNecesarias);
            ewpanelActivacionProduccionMultiple.Font = new System.Drawing.Font("Arial", 9.5F);
            ewpanelActivacionProduccionMultiple.Location = new System.Drawing.Point(3, 25);
            ewpanelActivacionProduccionMultiple.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            ewpanelActivacionProduccionMultiple.Name = "ewpanelActivacionProduccionMultiple";
            ewpanelActivacionProduccionMultiple.Size = new System.Drawing.Size(374, 52);
            ewpanelActivacionProduccionMultiple.TabIndex = 7;
            // 
            // ewchkActivacionProduccionMultiple
            // 
            ewchkActivacionProduccionMultiple._DescripcionError = "";
            ewchkActivacionProduccionMultiple._DescripcionOpcional = null;
            ewchkActivacionProduccionMultiple._EditMode = false;
            ewchkActivacionProduccionMultiple._EsOpcionalConfigUser = false;
            ewchkActivacionProduccionMultiple._GuardarEnSettings = false;
            ewchkActivacionProduccionMultiple._OpcionConfiguracion = "";
            ewchkActivacionProduccionMultiple._PermitirConfigUser = true;
            ewchkActivacionProduccionMultiple._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkActivacionProduccionMultiple._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkActivacionProduccionMultiple._UsuarioPermiteConfigUser = false;
            ewchkActivacionProduccionMultiple.AutoSize = true;
            ewchkActivacionProduccionMultiple.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkActivacionProduccionMultiple.Location = new System.Drawing.Point(13, 4);
            ewchkActivacionProduccionMultiple.Name = "ewchkActivacionProduccionMultiple";
            ewchkActivacionProduccionMultiple.Size = new System.Drawing.Size(358, 21);
            ewchkActivacionProduccionMultiple.TabIndex = 0;
            ewchkActivacionProduccionMultiple.Text = "Trabajar con producción múltiple (partes de producción)";
            ewchkActivacionProduccionMultiple.UseVisualStyleBackColor = true;
            ewchkActivacionProduccionMultiple.CheckedChanged += ewchkActivacionProduccionMultiple_CheckedChanged;
            // 
            // ewchkActivacionNecesarias
            // 
            ewchkActivacionNecesarias._DescripcionError = "";
            ewchkActivacionNecesarias._DescripcionOpcional = null;
            ewchkActivacionNecesarias._EditMode = false;
            ewchkActivacionNecesarias._EsOpcionalConfigUser = false;
            ewchkActivacionNecesarias._GuardarEnSettings = false;
            ewchkActivacionNecesarias._OpcionConfiguracion = "";
            ewchkActivacionNecesarias._PermitirConfigUser = true;
            ewchkActivacionNecesarias._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkActivacionNecesarias._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkActivacionNecesarias._UsuarioPermiteConfigUser = false;
            ewchkActivacionNecesarias.AutoSize = true;
            ewchkActivacionNecesarias.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkActivacionNecesarias.Location = new System.Drawing.Point(43, 28);
            ewchkActivacionNecesarias.Name = "ewchkActivacionNecesarias";
            ewchkActivacionNecesarias.Size = new System.Drawing.Size(297, 21);
            ewchkActivacionNecesarias.TabIndex = 0;
            ewchkActivacionNecesarias.Text = "Asignar unidades necesarias automáticamente";
            ewchkActivacionNecesarias.UseVisualStyleBackColor = true;
            // 
            // ewpanelActivacionRendimiento
            // 
            ewpanelActivacionRendimiento.AutoSize = true;
            ewpanelActivacionRendimiento.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelActivacionRendimiento.Controls.Add(ewchkActivacionRendimiento);
            ewpanelActivacionRendimiento.Font = new System.Drawing.Font("Arial", 9.5F);
            ewpanelActivacionRendimiento.Location = new System.Drawing.Point(3, 77);
            ewpanelActivacionRendimiento.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            ewpanelActivacionRendimiento.Name = "ewpanelActivacionRendimiento";
            ewpanelActivacionRendimiento.Size = new System.Drawing.Size(638, 28);
            ewpanelActivacionRendimiento.TabIndex = 13;
            // 
            // ewchkActivacionRendimiento
            // 
            ewchkActivacionRendimiento._DescripcionError = "";
            ewchkActivacionRendimiento._DescripcionOpcional = null;
            ewchkActivacionRendimiento._EditMode = false;
            ewchkActivacionRendimiento._EsOpcionalConfigUser = false;
            ewchkActivacionRendimiento._GuardarEnSettings = false;
            ewchkActivacionRendimiento._OpcionConfiguracion = "";
            ewchkActivacionRendimiento._PermitirConfigUser = true;
            ewchkActivacionRendimiento._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkActivacionRendimiento._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkActivacionRendimiento._UsuarioPermiteConfigUser = false;
            ewchkActivacionRendimiento.AutoSize = true;
            ewchkActivacionRendimiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkActivacionRendimiento.Location = new System.Drawing.Point(13, 4);
            ewchkActivacionRendimiento.Name = "ewchkActivacionRendimiento";
            ewchkActivacionRendimiento.Size = new System.Drawing.Size(622, 21);
            ewchkActivacionRendimiento.TabIndex = 0;
            ewchkActivacionRendimiento.Text = "Mostrar unidades iniciales y rendimientos en cabeceras de albaranes de producción y transformación";
            ewchkActivacionRendimiento.UseVisualStyleBackColor = true;
            // 
            // ewpanelActivacionPrevistas
            // 
            ewpanelActivacionPrevistas.AutoSize = true;
            ewpanelActivacionPrevistas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelActivacionPrevistas.Controls.Add(ewchkActivacionPrevistas);
            ewpanelActivacionPrevistas.Font = new System.Drawing.Font("Arial", 9.5F);
            ewpanelActivacionPrevistas.Location = new System.Drawing.Point(3, 105);
            ewpanelActivacionPrevistas.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            ewpanelActivacionPrevistas.Name = "ewpanelActivacionPrevistas";
            ewpanelActivacionPrevistas.Size = new System.Drawing.Size(433, 28);
            ewpanelActivacionPrevistas.TabIndex = 14;
            // 
            // ewchkActivacionPrevistas
            // 
            ewchkActivacionPrevistas._DescripcionError = "";
            ewchkActivacionPrevistas._DescripcionOpcional = null;
            ewchkActivacionPrevistas._EditMode = false;
            ewchkActivacionPrevistas._EsOpcionalConfigUser = false;
            ewchkActivacionPrevistas._GuardarEnSettings = false;
            ewchkActivacionPrevistas._OpcionConfiguracion = "";
            ewchkActivacionPrevistas._PermitirConfigUser = true;
            ewchkActivacionPrevistas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkActivacionPrevistas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkActivacionPrevistas._UsuarioPermiteConfigUser = false;
            ewchkActivacionPrevistas.AutoSize = true;
            ewchkActivacionPrevistas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkActivacionPrevistas.Location = new System.Drawing.Point(13, 4);
            ewchkActivacionPrevistas.Name = "ewchkActivacionPrevistas";
            ewchkActivacionPrevistas.Size = new System.Drawing.Size(417, 21);
            ewchkActivacionPrevistas.TabIndex = 0;
            ewchkActivacionPrevistas.Text = "Mostrar unidades previstas en detalle de albaranes de producción";
            ewchkActivacionPrevistas.UseVisualStyleBackColor = true;
            // 
            // ewpanelActivacionCapturaPeso
            // 
            ewpanelActivacionCapturaPeso.AutoSize = true;
            ewpanelActivacionCapturaPeso.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelActivacionCapturaPeso.Controls.Add(ewchkActivacionCapturaPeso);
            ewpanelActivacionCapturaPeso.Controls.Add(ewchkActivacionImprimirEtiqueta);
            ewpanelActivacionCapturaPeso.Font = new System.Drawing.Font("Arial", 9.5F);
            ewpanelActivacionCapturaPeso.Location = new System.Drawing.Point(3, 133);
            ewpanelActivacionCapturaPeso.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            ewpanelActivacionCapturaPeso.Name = "ewpanelActivacionCapturaPeso";
            ewpanelActivacionCapturaPeso.Size = new System.Drawing.Size(332, 52);
            ewpanelActivacionCapturaPeso.TabIndex = 15;
            // 
            // ewchkActivacionCapturaPeso
            // 
            ewchkActivacionCapturaPeso._DescripcionError = "";
            ewchkActivacionCapturaPeso._DescripcionOpcional = null;
            ewchkActivacionCapturaPeso._EditMode = false;
            ewchkActivacionCapturaPeso._EsOpcionalConfigUser = false;
            ewchkActivacionCapturaPeso._GuardarEnSettings = false;
            ewchkActivacionCapturaPeso._OpcionConfiguracion = "";
            ewchkActivacionCapturaPeso._PermitirConfigUser = true;
            ewchkActivacionCapturaPeso._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkActivacionCapturaPeso._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkActivacionCapturaPeso._UsuarioPermiteConfigUser = false;
            ewchkActivacionCapturaPeso.AutoSize = true;
            ewchkActivacionCapturaPeso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkActivacionCapturaPeso.Location = new System.Drawing.Point(13, 4);
            ewchkActivacionCapturaPeso.Name = "ewchkActivacionCapturaPeso";
            ewchkActivacionCapturaPeso.Size = new System.Drawing.Size(281, 21);
            ewchkActivacionCapturaPeso.TabIndex = 0;
            ewchkActivacionCapturaPeso.Text = "Tratamiento de captura de peso en báscula";
            ewchkActivacionCapturaPeso.UseVisualStyleBackColor = true;
            ewchkActivacionCapturaPeso.CheckedChanged += ewchkActivacionCapturaPeso_CheckedChanged;
            // 
            // ewchkActivacionImprimirEtiqueta
            // 
            ewchkActivacionImprimirEtiqueta._DescripcionError = "";
            ewchkActivacionImprimirEtiqueta._DescripcionOpcional = null;
            ewchkActivacionImprimirEtiqueta._EditMode = false;
            ewchkActivacionImprimirEtiqueta._EsOpcionalConfigUser = false;
            ewchkActivacionImprimirEtiqueta._GuardarEnSettings = false;
            ewchkActivacionImprimirEtiqueta._OpcionConfiguracion = "";
            ewchkActivacionImprimirEtiqueta._PermitirConfigUser = true;
            ewchkActivacionImprimirEtiqueta._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkActivacionImprimirEtiqueta._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkActivacionImprimirEtiqueta._UsuarioPermiteConfigUser = false;
            ewchkActivacionImprimirEtiqueta.AutoSize = true;
            ewchkActivacionImprimirEtiqueta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkActivacionImprimirEtiqueta.Location = new System.Drawing.Point(43, 28);
            ewchkActivacionImprimirEtiqueta.Name = "ewchkActivacionImprimirEtiqueta";
            ewchkActivacionImprimirEtiqueta.Size = new System.Drawing.Size(286, 21);
            ewchkActivacionImprimirEtiqueta.TabIndex = 0;
            ewchkActivacionImprimirEtiqueta.Text = "Imprimir etiqueta de la pesada seleccionada";
            ewchkActivacionImprimirEtiqueta.UseVisualStyleBackColor = true;
            // 
            // ewpanelActivacionCostesEspecificos
            // 
            ewpanelActivacionCostesEspecificos.AutoSize = true;
            ewpanelActivacionCostesEspecificos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelActivacionCostesEspecificos.Controls.Add(ewchkActivacionCostesEspecificos);
            ewpanelActivacionCostesEspecificos.Font = new System.Drawing.Font("Arial", 9.5F);
            ewpanelActivacionCostesEspecificos.Location = new System.Drawing.Point(3, 185);
            ewpanelActivacionCostesEspecificos.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            ewpanelActivacionCostesEspecificos.Name = "ewpanelActivacionCostesEspecificos";
            ewpanelActivacionCostesEspecificos.Size = new System.Drawing.Size(240, 28);
            ewpanelActivacionCostesEspecificos.TabIndex = 18;
            // 
            // ewchkActivacionCostesEspecificos
            // 
            ewchkActivacionCostesEspecificos._DescripcionError = "";
            ewchkActivacionCostesEspecificos._DescripcionOpcional = null;
            ewchkActivacionCostesEspecificos._EditMode = false;
            ewchkActivacionCostesEspecificos._EsOpcionalConfigUser = false;
            ewchkActivacionCostesEspecificos._GuardarEnSettings = false;
            ewchkActivacionCostesEspecificos._OpcionConfiguracion = "";
            ewchkActivacionCostesEspecificos._PermitirConfigUser = true;
            ewchkActivacionCostesEspecificos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkActivacionCostesEspecificos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkActivacionCostesEspecificos._UsuarioPermiteConfigUser = false;
            ewchkActivacionCostesEspecificos.AutoSize = true;
            ewchkActivacionCostesEspecificos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkActivacionCostesEspecificos.Location = new System.Drawing.Point(13, 4);
            ewchkActivacionCostesEspecificos.Name = "ewchkActivacionCostesEspecificos";
            ewchkActivacionCostesEspecificos.Size = new System.Drawing.Size(224, 21);
            ewchkActivacionCostesEspecificos.TabIndex = 0;
            ewchkActivacionCostesEspecificos.Text = "Tratamiento de costes específicos";
            ewchkActivacionCostesEspecificos.UseVisualStyleBackColor = true;
            ewchkActivacionCostesEspecificos.Click += ewchkActivacionCostesEspecificos_Click;
            // 
            // ewpanelActivacionEAN128
            // 
            ewpanelActivacionEAN128.AutoSize = true;
            ewpanelActivacionEAN128.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelActivacionEAN128.Controls.Add(ewchkActivacionEAN128);
            ewpanelActivacionEAN128.Controls.Add(ewchkActivacionEAN128Avanzada);
            ewpanelActivacionEAN128.Font = new System.Drawing.Font("Arial", 9.5F);
            ewpanelActivacionEAN128.Location = new System.Drawing.Point(3, 213);
            ewpanelActivacionEAN128.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            ewpanelActivacionEAN128.Name = "ewpanelActivacionEAN128";
            ewpanelActivacionEAN128.Size = new System.Drawing.Size(248, 52);
            ewpanelActivacionEAN128.TabIndex = 19;
            // 
            // ewchkActivacionEAN128
            // 
            ewchkActivacionEAN128._DescripcionError = "";
            ewchkActivacionEAN128._DescripcionOpcional = null;
            ewchkActivacionEAN128._EditMode = false;
            ewchkActivacionEAN128._EsOpcionalConfigUser = false;
            ewchkActivacionEAN128._GuardarEnSettings = false;
            ewchkActivacionEAN128._OpcionConfiguracion = "";
            ewchkActivacionEAN128._PermitirConfigUser = true;
            ewchkActivacionEAN128._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkActivacionEAN128._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkActivacionEAN128._UsuarioPermiteConfigUser = false;
            ewchkActivacionEAN128.AutoSize = true;
            ewchkActivacionEAN128.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkActivacionEAN128.ForeColor = System.Drawing.SystemColors.ControlText;
            ewchkActivacionEAN128.Location = new System.Drawing.Point(13, 4);
            ewchkActivacionEAN128.Name = "ewchkActivacionEAN128";
            ewchkActivacionEAN128.Size = new System.Drawing.Size(228, 21);
            ewchkActivacionEAN128.TabIndex = 0;
            ewchkActivacionEAN128.Text = "Utilizar código de barras EAN-128";
            ewchkActivacionEAN128.UseVisualStyleBackColor = true;
            ewchkActivacionEAN128.CheckedChanged += ewchkActivacionEAN128_CheckedChanged;
            // 
            // ewchkActivacionEAN128Avanzada
            // 
            ewchkActivacionEAN128Avanzada._DescripcionError = "";
            ewchkActivacionEAN128Avanzada._DescripcionOpcional = null;
            ewchkActivacionEAN128Avanzada._EditMode = false;
            ewchkActivacionEAN128Avanzada._EsOpcionalConfigUser = false;
            ewchkActivacionEAN128Avanzada._GuardarEnSettings = false;
            ewchkActivacionEAN128Avanzada._OpcionConfiguracion = "";
            ewchkActivacionEAN128Avanzada._PermitirConfigUser = true;
            ewchkActivacionEAN128Avanzada._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkActivacionEAN128Avanzada._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkActivacionEAN128Avanzada._UsuarioPermiteConfigUser = false;
            ewchkActivacionEAN128Avanzada.AutoSize = true;
            ewchkActivacionEAN128Avanzada.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkActivacionEAN128Avanzada.ForeColor = System.Drawing.SystemColors.ControlText;
            ewchkActivacionEAN128Avanzada.Location = new System.Drawing.Point(43, 28);
            ewchkActivacionEAN128Avanzada.Name = "ewchkActivacionEAN128Avanzada";
            ewchkActivacionEAN128Avanzada.Size = new System.Drawing.Size(202, 21);
            ewchkActivacionEAN128Avanzada.TabIndex = 0;
            ewchkActivacionEAN128Avanzada.Text = "Lectura avanzada de EAN-128";
            ewchkActivacionEAN128Avanzada.UseVisualStyleBackColor = true;
            // 
            // ewpanelActivacionConsumir
            // 
            ewpanelActivacionConsumir.AutoSize = true;
            ewpanelActivacionConsumir.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelActivacionConsumir.Controls.Add(ewchkActivacionConsumir);
            ewpanelActivacionConsumir.Font = new System.Drawing.Font("Arial", 9.5F);
            ewpanelActivacionConsumir.Location = new System.Drawing.Point(3, 265);
            ewpanelActivacionConsumir.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            ewpanelActivacionConsumir.Name = "ewpanelActivacionConsumir";
            ewpanelActivacionConsumir.Size = new System.Drawing.Size(501, 28);
            ewpanelActivacionConsumir.TabIndex = 21;
            // 
            // ewchkActivacionConsumir
            // 
            ewchkActivacionConsumir._DescripcionError = "";
            ewchkActivacionConsumir._DescripcionOpcional = null;
            ewchkActivacionConsumir._EditMode = false;
            ewchkActivacionConsumir._EsOpcionalConfigUser = false;
            ewchkActivacionConsumir._GuardarEnSettings = false;
            ewchkActivacionConsumir._OpcionConfiguracion = "";
            ewchkActivacionConsumir._PermitirConfigUser = true;
            ewchkActivacionConsumir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkActivacionConsumir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkActivacionConsumir._UsuarioPermiteConfigUser = false;
            ewchkActivacionConsumir.AutoSize = true;
            ewchkActivacionConsumir.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkActivacionConsumir.Location = new System.Drawing.Point(13, 4);
            ewchkActivacionConsumir.Name = "ewchkActivacionConsumir";
            ewchkActivacionConsumir.Size = new System.Drawing.Size(485, 21);
            ewchkActivacionConsumir.TabIndex = 0;
            ewchkActivacionConsumir.Text = "Consumir stock en la asignación de componentes de albaranes de producción";
            ewchkActivacionConsumir.UseVisualStyleBackColor = true;
            ewchkActivacionConsumir.Visible = false;
            // 
            // ewFlowParametrizacionAsignacion
            // 
            ewFlowParametrizacionAsignacion.AutoSize = true;
            ewFlowParametrizacionAsignacion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewFlowParametrizacionAsignacion.Controls.Add(ewPanelParametrizacionAsignacion);
            ewFlowParametrizacionAsignacion.Controls.Add(ewpanelAsignacionVenta);
            ewFlowParametrizacionAsignacion.Controls.Add(ewpanelAsignacionTraspaso);
            ewFlowParametrizacionAsignacion.Controls.Add(ewpanelAsignacionProduccion);
            ewFlowParametrizacionAsignacion.Controls.Add(ewpanelAsignacionTicket);
            ewFlowParametrizacionAsignacion.Controls.Add(ewpanelAsignacionMostrar);
            ewFlowParametrizacionAsignacion.Controls.Add(ewpanelAsignacionReasignacion);
            ewFlowParametrizacionAsignacion.Dock = System.Windows.Forms.DockStyle.Top;
            ewFlowParametrizacionAsignacion.Location = new System.Drawing.Point(3, 4);
            ewFlowParametrizacionAsignacion.Name = "ewFlowParametrizacionAsignacion";
            ewFlowParametrizacionAsignacion.Size = new System.Drawing.Size(1121, 85);
            ewFlowParametrizacionAsignacion.TabIndex = 6;
            // 
            // ewPanelParametrizacionAsignacion
            // 
            ewPanelParametrizacionAsignacion._Panel.AllowDrop = true;
            ewPanelParametrizacionAsignacion._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            ewPanelParametrizacionAsignacion._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            ewPanelParametrizacionAsignacion._Panel.Location = new System.Drawing.Point(0, 0);
            ewPanelParametrizacionAsignacion._Panel.Margin = new System.Windows.Forms.Padding(4);
            ewPanelParametrizacionAsignacion._Panel.Name = "_Panel";
            ewPanelParametrizacionAsignacion._Panel.Size = new System.Drawing.Size(1121, 25);
            ewPanelParametrizacionAsignacion._Panel.TabIndex = 1;
            ewPanelParametrizacionAsignacion._Titulo = "Asignación automática";
            ewPanelParametrizacionAsignacion.AllowDrop = true;
            ewPanelParametrizacionAsignacion.BackColor = System.Drawing.SystemColors.Control;
            ewPanelParametrizacionAsignacion.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewPanelParametrizacionAsignacion.Location = new System.Drawing.Point(0, 0);
            ewPanelParametrizacionAsignacion.Margin = new System.Windows.Forms.Padding(0);
            ewPanelParametrizacionAsignacion.Name = "ewPanelParametrizacionAsignacion";
            ewPanelParametrizacionAsignacion.Size = new System.Drawing.Size(1121, 25);
            ewPanelParametrizacionAsignacion.TabIndex = 11;
            // 
            // ewpanelAsignacionVenta
            // 
            ewpanelAsignacionVenta.AutoSize = true;
            ewpanelAsignacionVenta.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelAsignacionVenta.Controls.Add(ewchkAsignacionVenta);
            ewpanelAsignacionVenta.Font = new System.Drawing.Font("Arial", 9.5F);
            ewpanelAsignacionVenta.Location = new System.Drawing.Point(3, 26);
            ewpanelAsignacionVenta.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            ewpanelAsignacionVenta.Name = "ewpanelAsignacionVenta";
            ewpanelAsignacionVenta.Size = new System.Drawing.Size(172, 28);
            ewpanelAsignacionVenta.TabIndex = 7;
            // 
            // ewchkAsignacionVenta
            // 
            ewchkAsignacionVenta._DescripcionError = "";
            ewchkAsignacionVenta._DescripcionOpcional = null;
            ewchkAsignacionVenta._EditMode = false;
            ewchkAsignacionVenta._EsOpcionalConfigUser = false;
            ewchkAsignacionVenta._GuardarEnSettings = false;
            ewchkAsignacionVenta._OpcionConfiguracion = "";
            ewchkAsignacionVenta._PermitirConfigUser = true;
            ewchkAsignacionVenta._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkAsignacionVenta._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkAsignacionVenta._UsuarioPermiteConfigUser = false;
            ewchkAsignacionVenta.AutoSize = true;
            ewchkAsignacionVenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkAsignacionVenta.Location = new System.Drawing.Point(13, 4);
            ewchkAsignacionVenta.Name = "ewchkAsignacionVenta";
            ewchkAsignacionVenta.Size = new System.Drawing.Size(156, 21);
            ewchkAsignacionVenta.TabIndex = 0;
            ewchkAsignacionVenta.Text = "En albaranes de venta";
            ewchkAsignacionVenta.UseVisualStyleBackColor = true;
            // 
            // ewpanelAsignacionTraspaso
            // 
            ewpanelAsignacionTraspaso.AutoSize = true;
            ewpanelAsignacionTraspaso.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelAsignacionTraspaso.Controls.Add(ewchkAsignacionTraspaso);
            ewpanelAsignacionTraspaso.Font = new System.Drawing.Font("Arial", 9.5F);
            ewpanelAsignacionTraspaso.Location = new System.Drawing.Point(181, 26);
            ewpanelAsignacionTraspaso.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            ewpanelAsignacionTraspaso.Name = "ewpanelAsignacionTraspaso";
            ewpanelAsignacionTraspaso.Size = new System.Drawing.Size(192, 28);
            ewpanelAsignacionTraspaso.TabIndex = 16;
            // 
            // ewchkAsignacionTraspaso
            // 
            ewchkAsignacionTraspaso._DescripcionError = "";
            ewchkAsignacionTraspaso._DescripcionOpcional = null;
            ewchkAsignacionTraspaso._EditMode = false;
            ewchkAsignacionTraspaso._EsOpcionalConfigUser = false;
            ewchkAsignacionTraspaso._GuardarEnSettings = false;
            ewchkAsignacionTraspaso._OpcionConfiguracion = "";
            ewchkAsignacionTraspaso._PermitirConfigUser = true;
            ewchkAsignacionTraspaso._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkAsignacionTraspaso._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkAsignacionTraspaso._UsuarioPermiteConfigUser = false;
            ewchkAsignacionTraspaso.AutoSize = true;
            ewchkAsignacionTraspaso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkAsignacionTraspaso.Location = new System.Drawing.Point(13, 4);
            ewchkAsignacionTraspaso.Name = "ewchkAsignacionTraspaso";
            ewchkAsignacionTraspaso.Size = new System.Drawing.Size(176, 21);
            ewchkAsignacionTraspaso.TabIndex = 0;
            ewchkAsignacionTraspaso.Text = "En albaranes de traspaso";
            ewchkAsignacionTraspaso.UseVisualStyleBackColor = true;
            // 
            // ewpanelAsignacionProduccion
            // 
            ewpanelAsignacionProduccion.AutoSize = true;
            ewpanelAsignacionProduccion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelAsignacionProduccion.Controls.Add(ewchkAsignacionProduccion);
            ewpanelAsignacionProduccion.Font = new System.Drawing.Font("Arial", 9.5F);
            ewpanelAsignacionProduccion.Location = new System.Drawing.Point(379, 26);
            ewpanelAsignacionProduccion.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            ewpanelAsignacionProduccion.Name = "ewpanelAsignacionProduccion";
            ewpanelAsignacionProduccion.Size = new System.Drawing.Size(207, 28);
            ewpanelAsignacionProduccion.TabIndex = 17;
            // 
            // ewchkAsignacionProduccion
            // 
            ewchkAsignacionProduccion._DescripcionError = "";
            ewchkAsignacionProduccion._DescripcionOpcional = null;
            ewchkAsignacionProduccion._EditMode = false;
            ewchkAsignacionProduccion._EsOpcionalConfigUser = false;
            ewchkAsignacionProduccion._GuardarEnSettings = false;
            ewchkAsignacionProduccion._OpcionConfiguracion = "";
            ewchkAsignacionProduccion._PermitirConfigUser = true;
            ewchkAsignacionProduccion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkAsignacionProduccion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkAsignacionProduccion._UsuarioPermiteConfigUser = false;
            ewchkAsignacionProduccion.AutoSize = true;
            ewchkAsignacionProduccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkAsignacionProduccion.Location = new System.Drawing.Point(13, 4);
            ewchkAsignacionProduccion.Name = "ewchkAsignacionProduccion";
            ewchkAsignacionProduccion.Size = new System.Drawing.Size(191, 21);
            ewchkAsignacionProduccion.TabIndex = 0;
            ewchkAsignacionProduccion.Text = "En albaranes de producción";
            ewchkAsignacionProduccion.UseVisualStyleBackColor = true;
            // 
            // ewpanelAsignacionTicket
            // 
            ewpanelAsignacionTicket.AutoSize = true;
            ewpanelAsignacionTicket.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelAsignacionTicket.Controls.Add(ewchkAsignacionTicket);
            ewpanelAsignacionTicket.Font = new System.Drawing.Font("Arial", 9.5F);
            ewpanelAsignacionTicket.Location = new System.Drawing.Point(592, 26);
            ewpanelAsignacionTicket.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            ewpanelAsignacionTicket.Name = "ewpanelAsignacionTicket";
            ewpanelAsignacionTicket.Size = new System.Drawing.Size(97, 28);
            ewpanelAsignacionTicket.TabIndex = 18;
            // 
            // ewchkAsignacionTicket
            // 
            ewchkAsignacionTicket._DescripcionError = "";
            ewchkAsignacionTicket._DescripcionOpcional = null;
            ewchkAsignacionTicket._EditMode = false;
            ewchkAsignacionTicket._EsOpcionalConfigUser = false;
            ewchkAsignacionTicket._GuardarEnSettings = false;
            ewchkAsignacionTicket._OpcionConfiguracion = "";
            ewchkAsignacionTicket._PermitirConfigUser = true;
            ewchkAsignacionTicket._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkAsignacionTicket._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkAsignacionTicket._UsuarioPermiteConfigUser = false;
            ewchkAsignacionTicket.AutoSize = true;
            ewchkAsignacionTicket.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkAsignacionTicket.ForeColor = System.Drawing.SystemColors.ControlText;
            ewchkAsignacionTicket.Location = new System.Drawing.Point(13, 4);
            ewchkAsignacionTicket.Name = "ewchkAsignacionTicket";
            ewchkAsignacionTicket.Size = new System.Drawing.Size(81, 21);
            ewchkAsignacionTicket.TabIndex = 0;
            ewchkAsignacionTicket.Text = "En tickets";
            ewchkAsignacionTicket.UseVisualStyleBackColor = true;
            // 
            // ewpanelAsignacionMostrar
            // 
            ewpanelAsignacionMostrar.AutoSize = true;
            ewpanelAsignacionMostrar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelAsignacionMostrar.Controls.Add(ewchkAsignacionMostrar);
            ewpanelAsignacionMostrar.Font = new System.Drawing.Font("Arial", 9.5F);
            ewpanelAsignacionMostrar.Location = new System.Drawing.Point(3, 56);
            ewpanelAsignacionMostrar.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            ewpanelAsignacionMostrar.Name = "ewpanelAsignacionMostrar";
            ewpanelAsignacionMostrar.Size = new System.Drawing.Size(524, 28);
            ewpanelAsignacionMostrar.TabIndex = 19;
            // 
            // ewchkAsignacionMostrar
            // 
            ewchkAsignacionMostrar._DescripcionError = "";
            ewchkAsignacionMostrar._DescripcionOpcional = null;
            ewchkAsignacionMostrar._EditMode = false;
            ewchkAsignacionMostrar._EsOpcionalConfigUser = false;
            ewchkAsignacionMostrar._GuardarEnSettings = false;
            ewchkAsignacionMostrar._OpcionConfiguracion = "";
            ewchkAsignacionMostrar._PermitirConfigUser = true;
            ewchkAsignacionMostrar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkAsignacionMostrar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkAsignacionMostrar._UsuarioPermiteConfigUser = false;
            ewchkAsignacionMostrar.AutoSize = true;
            ewchkAsignacionMostrar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkAsignacionMostrar.ForeColor = System.Drawing.SystemColors.ControlText;
            ewchkAsignacionMostrar.Location = new System.Drawing.Point(13, 4);
            ewchkAsignacionMostrar.Name = "ewchkAsignacionMostrar";
            ewchkAsignacionMostrar.Size = new System.Drawing.Size(508, 21);
            ewchkAsignacionMostrar.TabIndex = 0;
            ewchkAsignacionMostrar.Text = "Mostrar el resultado de la asignación automática en el momento de su realización";
            ewchkAsignacionMostrar.UseVisualStyleBackColor = true;
            // 
            // ewpanelAsignacionReasignacion
            // 
            ewpanelAsignacionReasignacion.AutoSize = true;
            ewpanelAsignacionReasignacion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelAsignacionReasignacion.Controls.Add(ewchkAsignacionReasignacion);
            ewpanelAsignacionReasignacion.Font = new System.Drawing.Font("Arial", 9.5F);
            ewpanelAsignacionReasignacion.Location = new System.Drawing.Point(533, 56);
            ewpanelAsignacionReasignacion.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            ewpanelAsignacionReasignacion.Name = "ewpanelAsignacionReasignacion";
            ewpanelAsignacionReasignacion.Size = new System.Drawing.Size(158, 28);
            ewpanelAsignacionReasignacion.TabIndex = 20;
            // 
            // ewchkAsignacionReasignacion
            // 
            ewchkAsignacionReasignacion._DescripcionError = "";
            ewchkAsignacionReasignacion._DescripcionOpcional = null;
            ewchkAsignacionReasignacion._EditMode = false;
            ewchkAsignacionReasignacion._EsOpcionalConfigUser = false;
            ewchkAsignacionReasignacion._GuardarEnSettings = false;
            ewchkAsignacionReasignacion._OpcionConfiguracion = "";
            ewchkAsignacionReasignacion._PermitirConfigUser = true;
            ewchkAsignacionReasignacion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkAsignacionReasignacion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkAsignacionReasignacion._UsuarioPermiteConfigUser = false;
            ewchkAsignacionReasignacion.AutoSize = true;
            ewchkAsignacionReasignacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkAsignacionReasignacion.ForeColor = System.Drawing.SystemColors.ControlText;
            ewchkAsignacionReasignacion.Location = new System.Drawing.Point(13, 4);
            ewchkAsignacionReasignacion.Name = "ewchkAsignacionReasignacion";
            ewchkAsignacionReasignacion.Size = new System.Drawing.Size(142, 21);
            ewchkAsignacionReasignacion.TabIndex = 0;
            ewchkAsignacionReasignacion.Text = "Reasignar unidades";
            ewchkAsignacionReasignacion.UseVisualStyleBackColor = true;
            // 
            // tabPageStocks
            // 
            tabPageStocks.BackColor = System.Drawing.SystemColors.Control;
            tabPageStocks.Controls.Add(ewtableStocks);
            tabPageStocks.Location = new System.Drawing.Point(4, 25);
            tabPageStocks.Name = "tabPageStocks";
            tabPageStocks.Size = new System.Drawing.Size(1127, 407);
            tabPageStocks.TabIndex = 3;
            tabPageStocks.Text = "Stocks";
            // 
            // ewtableStocks
            // 
            ewtableStocks.AutoSize = true;
            ewtableStocks.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewtableStocks.ColumnCount = 1;
            ewtableStocks.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            ewtableStocks.Controls.Add(ewFlowStocksDesactivar, 0, 2);
            ewtableStocks.Controls.Add(ewFlowStocksOpciones, 0, 1);
            ewtableStocks.Dock = System.Windows.Forms.DockStyle.Fill;
            ewtableStocks.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewtableStocks.Location = new System.Drawing.Point(0, 0);
            ewtableStocks.Name = "ewtableStocks";
            ewtableStocks.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            ewtableStocks.RowCount = 5;
            ewtableStocks.RowStyles.Add(new System.Windows.Forms.RowStyle());
            ewtableStocks.RowStyles.Add(new System.Windows.Forms.RowStyle());
            ewtableStocks.RowStyles.Add(new System.Windows.Forms.RowStyle());
            ewtableStocks.RowStyles.Add(new System.Windows.Forms.RowStyle());
            ewtableStocks.RowStyles.Add(new System.Windows.Forms.RowStyle());
            ewtableStocks.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            ewtableStocks.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            ewtableStocks.Size = new System.Drawing.Size(1127, 407);
            ewtableStocks.TabIndex = 0;
            // 
            // ewFlowStocksDesactivar
            // 
            ewFlowStocksDesactivar.AutoSize = true;
            ewFlowStocksDesactivar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewFlowStocksDesactivar.Controls.Add(ewPanelStocksDesactivar);
            ewFlowStocksDesactivar.Controls.Add(ewpanelDesactivarAlbaranes);
            ewFlowStocksDesactivar.Controls.Add(ewpanelDesactivarEnTraspaso);
            ewFlowStocksDesactivar.Controls.Add(ewpanelDesactivarStock);
            ewFlowStocksDesactivar.Controls.Add(ewpanelDesactivarInventario);
            ewFlowStocksDesactivar.Controls.Add(ewpanelDesactivarProduccion);
            ewFlowStocksDesactivar.Controls.Add(ewpanelDesactivarTransformacion);
            ewFlowStocksDesactivar.Controls.Add(ewpanelDesactivarDepositos);
            ewFlowStocksDesactivar.Location = new System.Drawing.Point(3, 128);
            ewFlowStocksDesactivar.Name = "ewFlowStocksDesactivar";
            ewFlowStocksDesactivar.Size = new System.Drawing.Size(1124, 249);
            ewFlowStocksDesactivar.TabIndex = 7;
            // 
            // ewPanelStocksDesactivar
            // 
            ewPanelStocksDesactivar._Panel.AllowDrop = true;
            ewPanelStocksDesactivar._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            ewPanelStocksDesactivar._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            ewPanelStocksDesactivar._Panel.Location = new System.Drawing.Point(0, 0);
            ewPanelStocksDesactivar._Panel.Margin = new System.Windows.Forms.Padding(4);
            ewPanelStocksDesactivar._Panel.Name = "_Panel";
            ewPanelStocksDesactivar._Panel.Size = new System.Drawing.Size(1124, 25);
            ewPanelStocksDesactivar._Panel.TabIndex = 1;
            ewPanelStocksDesactivar._Titulo = "Permitir no informar lotes";
            ewPanelStocksDesactivar.AllowDrop = true;
            ewPanelStocksDesactivar.BackColor = System.Drawing.SystemColors.Control;
            ewPanelStocksDesactivar.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewPanelStocksDesactivar.Location = new System.Drawing.Point(0, 0);
            ewPanelStocksDesactivar.Margin = new System.Windows.Forms.Padding(0);
            ewPanelStocksDesactivar.Name = "ewPanelStocksDesactivar";
            ewPanelStocksDesactivar.Size = new System.Drawing.Size(1124, 25);
            ewPanelStocksDesactivar.TabIndex = 0;
            // 
            // ewpanelDesactivarAlbaranes
            // 
            ewpanelDesactivarAlbaranes.AutoSize = true;
            ewpanelDesactivarAlbaranes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelDesactivarAlbaranes.Controls.Add(ewchkDesactivarTickets);
            ewpanelDesactivarAlbaranes.Controls.Add(ewchkDesactivarAlbaven);
            ewpanelDesactivarAlbaranes.Controls.Add(ewchkDesactivarAlbacom);
            ewpanelDesactivarAlbaranes.Font = new System.Drawing.Font("Arial", 9.5F);
            ewpanelDesactivarAlbaranes.Location = new System.Drawing.Point(3, 27);
            ewpanelDesactivarAlbaranes.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            ewpanelDesactivarAlbaranes.Name = "ewpanelDesactivarAlbaranes";
            ewpanelDesactivarAlbaranes.Size = new System.Drawing.Size(763, 28);
            ewpanelDesactivarAlbaranes.TabIndex = 1;
            // 
            // ewchkDesactivarTickets
            // 
            ewchkDesactivarTickets._DescripcionError = "";
            ewchkDesactivarTickets._DescripcionOpcional = null;
            ewchkDesactivarTickets._EditMode = false;
            ewchkDesactivarTickets._EsOpcionalConfigUser = false;
            ewchkDesactivarTickets._GuardarEnSettings = false;
            ewchkDesactivarTickets._OpcionConfiguracion = "";
            ewchkDesactivarTickets._PermitirConfigUser = true;
            ewchkDesactivarTickets._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkDesactivarTickets._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkDesactivarTickets._UsuarioPermiteConfigUser = false;
            ewchkDesactivarTickets.AutoSize = true;
            ewchkDesactivarTickets.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkDesactivarTickets.ForeColor = System.Drawing.SystemColors.ControlText;
            ewchkDesactivarTickets.Location = new System.Drawing.Point(679, 4);
            ewchkDesactivarTickets.Name = "ewchkDesactivarTickets";
            ewchkDesactivarTickets.Size = new System.Drawing.Size(81, 21);
            ewchkDesactivarTickets.TabIndex = 2;
            ewchkDesactivarTickets.Text = "En tickets";
            ewchkDesactivarTickets.UseVisualStyleBackColor = true;
            // 
            // ewchkDesactivarAlbaven
            // 
            ewchkDesactivarAlbaven._DescripcionError = "";
            ewchkDesactivarAlbaven._DescripcionOpcional = null;
            ewchkDesactivarAlbaven._EditMode = false;
            ewchkDesactivarAlbaven._EsOpcionalConfigUser = false;
            ewchkDesactivarAlbaven._GuardarEnSettings = false;
            ewchkDesactivarAlbaven._OpcionConfiguracion = "";
            ewchkDesactivarAlbaven._PermitirConfigUser = true;
            ewchkDesactivarAlbaven._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkDesactivarAlbaven._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkDesactivarAlbaven._UsuarioPermiteConfigUser = false;
            ewchkDesactivarAlbaven.AutoSize = true;
            ewchkDesactivarAlbaven.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkDesactivarAlbaven.ForeColor = System.Drawing.SystemColors.ControlText;
            ewchkDesactivarAlbaven.Location = new System.Drawing.Point(13, 4);
            ewchkDesactivarAlbaven.Name = "ewchkDesactivarAlbaven";
            ewchkDesactivarAlbaven.Size = new System.Drawing.Size(216, 21);
            ewchkDesactivarAlbaven.TabIndex = 0;
            ewchkDesactivarAlbaven.Text = "En albaranes y facturas de venta";
            ewchkDesactivarAlbaven.UseVisualStyleBackColor = true;
            // 
            // ewchkDesactivarAlbacom
            // 
            ewchkDesactivarAlbacom._DescripcionError = "";
            ewchkDesactivarAlbacom._DescripcionOpcional = null;
            ewchkDesactivarAlbacom._EditMode = false;
            ewchkDesactivarAlbacom._EsOpcionalConfigUser = false;
            ewchkDesactivarAlbacom._GuardarEnSettings = false;
            ewchkDesactivarAlbacom._OpcionConfiguracion = "";
            ewchkDesactivarAlbacom._PermitirConfigUser = true;
            ewchkDesactivarAlbacom._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkDesactivarAlbacom._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkDesactivarAlbacom._UsuarioPermiteConfigUser = false;
            ewchkDesactivarAlbacom.AutoSize = true;
            ewchkDesactivarAlbacom.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkDesactivarAlbacom.ForeColor = System.Drawing.SystemColors.ControlText;
            ewchkDesactivarAlbacom.Location = new System.Drawing.Point(360, 4);
            ewchkDesactivarAlbacom.Name = "ewchkDesactivarAlbacom";
            ewchkDesactivarAlbacom.Size = new System.Drawing.Size(230, 21);
            ewchkDesactivarAlbacom.TabIndex = 1;
            ewchkDesactivarAlbacom.Text = "En albaranes y facturas de compra";
            ewchkDesactivarAlbacom.UseVisualStyleBackColor = true;
            // 
            // ewpanelDesactivarEnTraspaso
            // 
            ewpanelDesactivarEnTraspaso.AutoSize = true;
            ewpanelDesactivarEnTraspaso.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelDesactivarEnTraspaso.Controls.Add(ewchkDesactivarTraspasoVenta);
            ewpanelDesactivarEnTraspaso.Controls.Add(ewchkDesactivarTraspasoCompra);
            ewpanelDesactivarEnTraspaso.Font = new System.Drawing.Font("Arial", 9.5F);
            ewpanelDesactivarEnTraspaso.Location = new System.Drawing.Point(3, 59);
            ewpanelDesactivarEnTraspaso.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            ewpanelDesactivarEnTraspaso.Name = "ewpanelDesactivarEnTraspaso";
            ewpanelDesactivarEnTraspaso.Size = new System.Drawing.Size(599, 28);
            ewpanelDesactivarEnTraspaso.TabIndex = 2;
            // 
            // ewchkDesactivarTraspasoVenta
            // 
            ewchkDesactivarTraspasoVenta._DescripcionError = "";
            ewchkDesactivarTraspasoVenta._DescripcionOpcional = null;
            ewchkDesactivarTraspasoVenta._EditMode = false;
            ewchkDesactivarTraspasoVenta._EsOpcionalConfigUser = false;
            ewchkDesactivarTraspasoVenta._GuardarEnSettings = false;
            ewchkDesactivarTraspasoVenta._OpcionConfiguracion = "";
            ewchkDesactivarTraspasoVenta._PermitirConfigUser = true;
            ewchkDesactivarTraspasoVenta._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkDesactivarTraspasoVenta._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkDesactivarTraspasoVenta._UsuarioPermiteConfigUser = false;
            ewchkDesactivarTraspasoVenta.AutoSize = true;
            ewchkDesactivarTraspasoVenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkDesactivarTraspasoVenta.ForeColor = System.Drawing.SystemColors.ControlText;
            ewchkDesactivarTraspasoVenta.Location = new System.Drawing.Point(13, 4);
            ewchkDesactivarTraspasoVenta.Name = "ewchkDesactivarTraspasoVenta";
            ewchkDesactivarTraspasoVenta.Size = new System.Drawing.Size(222, 21);
            ewchkDesactivarTraspasoVenta.TabIndex = 0;
            ewchkDesactivarTraspasoVenta.Text = "En traspaso a albaranes de venta";
            ewchkDesactivarTraspasoVenta.UseVisualStyleBackColor = true;
            // 
            // ewchkDesactivarTraspasoCompra
            // 
            ewchkDesactivarTraspasoCompra._DescripcionError = "";
            ewchkDesactivarTraspasoCompra._DescripcionOpcional = null;
            ewchkDesactivarTraspasoCompra._EditMode = false;
            ewchkDesactivarTraspasoCompra._EsOpcionalConfigUser = false;
            ewchkDesactivarTraspasoCompra._GuardarEnSettings = false;
            ewchkDesactivarTraspasoCompra._OpcionConfiguracion = "";
            ewchkDesactivarTraspasoCompra._PermitirConfigUser = true;
            ewchkDesactivarTraspasoCompra._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkDesactivarTraspasoCompra._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkDesactivarTraspasoCompra._UsuarioPermiteConfigUser = false;
            ewchkDesactivarTraspasoCompra.AutoSize = true;
            ewchkDesactivarTraspasoCompra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkDesactivarTraspasoCompra.Location = new System.Drawing.Point(360, 4);
            ewchkDesactivarTraspasoCompra.Name = "ewchkDesactivarTraspasoCompra";
            ewchkDesactivarTraspasoCompra.Size = new System.Drawing.Size(236, 21);
            ewchkDesactivarTraspasoCompra.TabIndex = 1;
            ewchkDesactivarTraspasoCompra.Text = "En traspaso a albaranes de compra";
            ewchkDesactivarTraspasoCompra.UseVisualStyleBackColor = true;
            // 
            // ewpanelDesactivarStock
            // 
            ewpanelDesactivarStock.AutoSize = true;
            ewpanelDesactivarStock.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelDesactivarStock.Controls.Add(ewchkDesactivarAlbatras);
            ewpanelDesactivarStock.Controls.Add(ewchkDesactivarAlbare);
            ewpanelDesactivarStock.Font = new System.Drawing.Font("Arial", 9.5F);
            ewpanelDesactivarStock.Location = new System.Drawing.Point(3, 91);
            ewpanelDesactivarStock.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            ewpanelDesactivarStock.Name = "ewpanelDesactivarStock";
            ewpanelDesactivarStock.Size = new System.Drawing.Size(570, 28);
            ewpanelDesactivarStock.TabIndex = 3;
            // 
            // ewchkDesactivarAlbatras
            // 
            ewchkDesactivarAlbatras._DescripcionError = "";
            ewchkDesactivarAlbatras._DescripcionOpcional = null;
            ewchkDesactivarAlbatras._EditMode = false;
            ewchkDesactivarAlbatras._EsOpcionalConfigUser = false;
            ewchkDesactivarAlbatras._GuardarEnSettings = false;
            ewchkDesactivarAlbatras._OpcionConfiguracion = "";
            ewchkDesactivarAlbatras._PermitirConfigUser = true;
            ewchkDesactivarAlbatras._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkDesactivarAlbatras._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkDesactivarAlbatras._UsuarioPermiteConfigUser = false;
            ewchkDesactivarAlbatras.AutoSize = true;
            ewchkDesactivarAlbatras.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkDesactivarAlbatras.ForeColor = System.Drawing.SystemColors.ControlText;
            ewchkDesactivarAlbatras.Location = new System.Drawing.Point(13, 4);
            ewchkDesactivarAlbatras.Name = "ewchkDesactivarAlbatras";
            ewchkDesactivarAlbatras.Size = new System.Drawing.Size(176, 21);
            ewchkDesactivarAlbatras.TabIndex = 0;
            ewchkDesactivarAlbatras.Text = "En albaranes de traspaso";
            ewchkDesactivarAlbatras.UseVisualStyleBackColor = true;
            // 
            // ewchkDesactivarAlbare
            // 
            ewchkDesactivarAlbare._DescripcionError = "";
            ewchkDesactivarAlbare._DescripcionOpcional = null;
            ewchkDesactivarAlbare._EditMode = false;
            ewchkDesactivarAlbare._EsOpcionalConfigUser = false;
            ewchkDesactivarAlbare._GuardarEnSettings = false;
            ewchkDesactivarAlbare._OpcionConfiguracion = "";
            ewchkDesactivarAlbare._PermitirConfigUser = true;
            ewchkDesactivarAlbare._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkDesactivarAlbare._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkDesactivarAlbare._UsuarioPermiteConfigUser = false;
            ewchkDesactivarAlbare.AutoSize = true;
            ewchkDesactivarAlbare.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkDesactivarAlbare.ForeColor = System.Drawing.SystemColors.ControlText;
            ewchkDesactivarAlbare.Location = new System.Drawing.Point(360, 4);
            ewchkDesactivarAlbare.Name = "ewchkDesactivarAlbare";
            ewchkDesactivarAlbare.Size = new System.Drawing.Size(207, 21);
            ewchkDesactivarAlbare.TabIndex = 1;
            ewchkDesactivarAlbare.Text = "En albaranes de regularización";
            ewchkDesactivarAlbare.UseVisualStyleBackColor = true;
            // 
            // ewpanelDesactivarInventario
            // 
            ewpanelDesactivarInventario.AutoSize = true;
            ewpanelDesactivarInventario.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelDesactivarInventario.Controls.Add(ewchkDesactivarStockini);
            ewpanelDesactivarInventario.Controls.Add(ewchkDesactivarRegulari);
            ewpanelDesactivarInventario.Font = new System.Drawing.Font("Arial", 9.5F);
            ewpanelDesactivarInventario.Location = new System.Drawing.Point(3, 123);
            ewpanelDesactivarInventario.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            ewpanelDesactivarInventario.Name = "ewpanelDesactivarInventario";
            ewpanelDesactivarInventario.Size = new System.Drawing.Size(570, 28);
            ewpanelDesactivarInventario.TabIndex = 4;
            // 
            // ewchkDesactivarStockini
            // 
            ewchkDesactivarStockini._DescripcionError = "";
            ewchkDesactivarStockini._DescripcionOpcional = null;
            ewchkDesactivarStockini._EditMode = false;
            ewchkDesactivarStockini._EsOpcionalConfigUser = false;
            ewchkDesactivarStockini._GuardarEnSettings = false;
            ewchkDesactivarStockini._OpcionConfiguracion = "";
            ewchkDesactivarStockini._PermitirConfigUser = true;
            ewchkDesactivarStockini._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkDesactivarStockini._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkDesactivarStockini._UsuarioPermiteConfigUser = false;
            ewchkDesactivarStockini.AutoSize = true;
            ewchkDesactivarStockini.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkDesactivarStockini.ForeColor = System.Drawing.SystemColors.ControlText;
            ewchkDesactivarStockini.Location = new System.Drawing.Point(13, 4);
            ewchkDesactivarStockini.Name = "ewchkDesactivarStockini";
            ewchkDesactivarStockini.Size = new System.Drawing.Size(111, 21);
            ewchkDesactivarStockini.TabIndex = 0;
            ewchkDesactivarStockini.Text = "En stock inicial";
            ewchkDesactivarStockini.UseVisualStyleBackColor = true;
            // 
            // ewchkDesactivarRegulari
            // 
            ewchkDesactivarRegulari._DescripcionError = "";
            ewchkDesactivarRegulari._DescripcionOpcional = null;
            ewchkDesactivarRegulari._EditMode = false;
            ewchkDesactivarRegulari._EsOpcionalConfigUser = false;
            ewchkDesactivarRegulari._GuardarEnSettings = false;
            ewchkDesactivarRegulari._OpcionConfiguracion = "";
            ewchkDesactivarRegulari._PermitirConfigUser = true;
            ewchkDesactivarRegulari._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkDesactivarRegulari._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkDesactivarRegulari._UsuarioPermiteConfigUser = false;
            ewchkDesactivarRegulari.AutoSize = true;
            ewchkDesactivarRegulari.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkDesactivarRegulari.Location = new System.Drawing.Point(360, 4);
            ewchkDesactivarRegulari.Name = "ewchkDesactivarRegulari";
            ewchkDesactivarRegulari.Size = new System.Drawing.Size(207, 21);
            ewchkDesactivarRegulari.TabIndex = 1;
            ewchkDesactivarRegulari.Text = "En inventario de regularización";
            ewchkDesactivarRegulari.UseVisualStyleBackColor = true;
            // 
            // ewpanelDesactivarProduccion
            // 
            ewpanelDesactivarProduccion.AutoSize = true;
            ewpanelDesactivarProduccion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelDesactivarProduccion.Controls.Add(ewchkDesactivarProduccionEntrada);
            ewpanelDesactivarProduccion.Controls.Add(ewchkDesactivarProduccionSalida);
            ewpanelDesactivarProduccion.Font = new System.Drawing.Font("Arial", 9.5F);
            ewpanelDesactivarProduccion.Location = new System.Drawing.Point(3, 155);
            ewpanelDesactivarProduccion.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            ewpanelDesactivarProduccion.Name = "ewpanelDesactivarProduccion";
            ewpanelDesactivarProduccion.Size = new System.Drawing.Size(617, 28);
            ewpanelDesactivarProduccion.TabIndex = 5;
            // 
            // ewchkDesactivarProduccionEntrada
            // 
            ewchkDesactivarProduccionEntrada._DescripcionError = "";
            ewchkDesactivarProduccionEntrada._DescripcionOpcional = null;
            ewchkDesactivarProduccionEntrada._EditMode = false;
            ewchkDesactivarProduccionEntrada._EsOpcionalConfigUser = false;
            ewchkDesactivarProduccionEntrada._GuardarEnSettings = false;
            ewchkDesactivarProduccionEntrada._OpcionConfiguracion = "";
            ewchkDesactivarProduccionEntrada._PermitirConfigUser = true;
            ewchkDesactivarProduccionEntrada._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkDesactivarProduccionEntrada._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkDesactivarProduccionEntrada._UsuarioPermiteConfigUser = false;
            ewchkDesactivarProduccionEntrada.AutoSize = true;
            ewchkDesactivarProduccionEntrada.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkDesactivarProduccionEntrada.Location = new System.Drawing.Point(13, 4);
            ewchkDesactivarProduccionEntrada.Name = "ewchkDesactivarProduccionEntrada";
            ewchkDesactivarProduccionEntrada.Size = new System.Drawing.Size(265, 21);
            ewchkDesactivarProduccionEntrada.TabIndex = 0;
            ewchkDesactivarProduccionEntrada.Text = "En entradas de albaranes de producción";
            ewchkDesactivarProduccionEntrada.UseVisualStyleBackColor = true;
            // 
            // ewchkDesactivarProduccionSalida
            // 
            ewchkDesactivarProduccionSalida._DescripcionError = "";
            ewchkDesactivarProduccionSalida._DescripcionOpcional = null;
            ewchkDesactivarProduccionSalida._EditMode = false;
            ewchkDesactivarProduccionSalida._EsOpcionalConfigUser = false;
            ewchkDesactivarProduccionSalida._GuardarEnSettings = false;
            ewchkDesactivarProduccionSalida._OpcionConfiguracion = "";
            ewchkDesactivarProduccionSalida._PermitirConfigUser = true;
            ewchkDesactivarProduccionSalida._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkDesactivarProduccionSalida._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkDesactivarProduccionSalida._UsuarioPermiteConfigUser = false;
            ewchkDesactivarProduccionSalida.AutoSize = true;
            ewchkDesactivarProduccionSalida.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkDesactivarProduccionSalida.Location = new System.Drawing.Point(360, 4);
            ewchkDesactivarProduccionSalida.Name = "ewchkDesactivarProduccionSalida";
            ewchkDesactivarProduccionSalida.Size = new System.Drawing.Size(254, 21);
            ewchkDesactivarProduccionSalida.TabIndex = 1;
            ewchkDesactivarProduccionSalida.Text = "En salidas de albaranes de producción";
            ewchkDesactivarProduccionSalida.UseVisualStyleBackColor = true;
            // 
            // ewpanelDesactivarTransformacion
            // 
            ewpanelDesactivarTransformacion.AutoSize = true;
            ewpanelDesactivarTransformacion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelDesactivarTransformacion.Controls.Add(ewchkDesactivarTransformacionEntrada);
            ewpanelDesactivarTransformacion.Controls.Add(ewchkDesactivarTransformacionSalida);
            ewpanelDesactivarTransformacion.Font = new System.Drawing.Font("Arial", 9.5F);
            ewpanelDesactivarTransformacion.Location = new System.Drawing.Point(3, 187);
            ewpanelDesactivarTransformacion.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            ewpanelDesactivarTransformacion.Name = "ewpanelDesactivarTransformacion";
            ewpanelDesactivarTransformacion.Size = new System.Drawing.Size(639, 28);
            ewpanelDesactivarTransformacion.TabIndex = 6;
            // 
            // ewchkDesactivarTransformacionEntrada
            // 
            ewchkDesactivarTransformacionEntrada._DescripcionError = "";
            ewchkDesactivarTransformacionEntrada._DescripcionOpcional = null;
            ewchkDesactivarTransformacionEntrada._EditMode = false;
            ewchkDesactivarTransformacionEntrada._EsOpcionalConfigUser = false;
            ewchkDesactivarTransformacionEntrada._GuardarEnSettings = false;
            ewchkDesactivarTransformacionEntrada._OpcionConfiguracion = "";
            ewchkDesactivarTransformacionEntrada._PermitirConfigUser = true;
            ewchkDesactivarTransformacionEntrada._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkDesactivarTransformacionEntrada._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkDesactivarTransformacionEntrada._UsuarioPermiteConfigUser = false;
            ewchkDesactivarTransformacionEntrada.AutoSize = true;
            ewchkDesactivarTransformacionEntrada.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkDesactivarTransformacionEntrada.Location = new System.Drawing.Point(13, 4);
            ewchkDesactivarTransformacionEntrada.Name = "ewchkDesactivarTransformacionEntrada";
            ewchkDesactivarTransformacionEntrada.Size = new System.Drawing.Size(287, 21);
            ewchkDesactivarTransformacionEntrada.TabIndex = 0;
            ewchkDesactivarTransformacionEntrada.Text = "En entradas de albaranes de transformación";
            ewchkDesactivarTransformacionEntrada.UseVisualStyleBackColor = true;
            // 
            // ewchkDesactivarTransformacionSalida
            // 
            ewchkDesactivarTransformacionSalida._DescripcionError = "";
            ewchkDesactivarTransformacionSalida._DescripcionOpcional = null;
            ewchkDesactivarTransformacionSalida._EditMode = false;
            ewchkDesactivarTransformacionSalida._EsOpcionalConfigUser = false;
            ewchkDesactivarTransformacionSalida._GuardarEnSettings = false;
            ewchkDesactivarTransformacionSalida._OpcionConfiguracion = "";
            ewchkDesactivarTransformacionSalida._PermitirConfigUser = true;
            ewchkDesactivarTransformacionSalida._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkDesactivarTransformacionSalida._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkDesactivarTransformacionSalida._UsuarioPermiteConfigUser = false;
            ewchkDesactivarTransformacionSalida.AutoSize = true;
            ewchkDesactivarTransformacionSalida.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkDesactivarTransformacionSalida.Location = new System.Drawing.Point(360, 4);
            ewchkDesactivarTransformacionSalida.Name = "ewchkDesactivarTransformacionSalida";
            ewchkDesactivarTransformacionSalida.Size = new System.Drawing.Size(276, 21);
            ewchkDesactivarTransformacionSalida.TabIndex = 1;
            ewchkDesactivarTransformacionSalida.Text = "En salidas de albaranes de transformación";
            ewchkDesactivarTransformacionSalida.UseVisualStyleBackColor = true;
            // 
            // ewpanelDesactivarDepositos
            // 
            ewpanelDesactivarDepositos.AutoSize = true;
            ewpanelDesactivarDepositos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelDesactivarDepositos.Controls.Add(ewchkDesactivarDepoven);
            ewpanelDesactivarDepositos.Controls.Add(ewchkDesactivarDepocom);
            ewpanelDesactivarDepositos.Font = new System.Drawing.Font("Arial", 9.5F);
            ewpanelDesactivarDepositos.Location = new System.Drawing.Point(3, 219);
            ewpanelDesactivarDepositos.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            ewpanelDesactivarDepositos.Name = "ewpanelDesactivarDepositos";
            ewpanelDesactivarDepositos.Size = new System.Drawing.Size(534, 28);
            ewpanelDesactivarDepositos.TabIndex = 7;
            // 
            // ewchkDesactivarDepoven
            // 
            ewchkDesactivarDepoven._DescripcionError = "";
            ewchkDesactivarDepoven._DescripcionOpcional = null;
            ewchkDesactivarDepoven._EditMode = false;
            ewchkDesactivarDepoven._EsOpcionalConfigUser = false;
            ewchkDesactivarDepoven._GuardarEnSettings = false;
            ewchkDesactivarDepoven._OpcionConfiguracion = "";
            ewchkDesactivarDepoven._PermitirConfigUser = true;
            ewchkDesactivarDepoven._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkDesactivarDepoven._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkDesactivarDepoven._UsuarioPermiteConfigUser = false;
            ewchkDesactivarDepoven.AutoSize = true;
            ewchkDesactivarDepoven.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkDesactivarDepoven.Location = new System.Drawing.Point(13, 4);
            ewchkDesactivarDepoven.Name = "ewchkDesactivarDepoven";
            ewchkDesactivarDepoven.Size = new System.Drawing.Size(157, 21);
            ewchkDesactivarDepoven.TabIndex = 0;
            ewchkDesactivarDepoven.Text = "En depósitos de venta";
            ewchkDesactivarDepoven.UseVisualStyleBackColor = true;
            // 
            // ewchkDesactivarDepocom
            // 
            ewchkDesactivarDepocom._DescripcionError = "";
            ewchkDesactivarDepocom._DescripcionOpcional = null;
            ewchkDesactivarDepocom._EditMode = false;
            ewchkDesactivarDepocom._EsOpcionalConfigUser = false;
            ewchkDesactivarDepocom._GuardarEnSettings = false;
            ewchkDesactivarDepocom._OpcionConfiguracion = "";
            ewchkDesactivarDepocom._PermitirConfigUser = true;
            ewchkDesactivarDepocom._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkDesactivarDepocom._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkDesactivarDepocom._UsuarioPermiteConfigUser = false;
            ewchkDesactivarDepocom.AutoSize = true;
            ewchkDesactivarDepocom.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkDesactivarDepocom.Location = new System.Drawing.Point(360, 4);
            ewchkDesactivarDepocom.Name = "ewchkDesactivarDepocom";
            ewchkDesactivarDepocom.Size = new System.Drawing.Size(171, 21);
            ewchkDesactivarDepocom.TabIndex = 1;
            ewchkDesactivarDepocom.Text = "En depósitos de compra";
            ewchkDesactivarDepocom.UseVisualStyleBackColor = true;
            // 
            // ewFlowStocksOpciones
            // 
            ewFlowStocksOpciones.AutoSize = true;
            ewFlowStocksOpciones.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewFlowStocksOpciones.Controls.Add(ewPanelStocksOpciones);
            ewFlowStocksOpciones.Controls.Add(ewpanelOpcionesPermitir);
            ewFlowStocksOpciones.Controls.Add(ewpanelOpcionesMermas);
            ewFlowStocksOpciones.Controls.Add(ewpanelOpcionesTipoRegulari);
            ewFlowStocksOpciones.Dock = System.Windows.Forms.DockStyle.Top;
            ewFlowStocksOpciones.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            ewFlowStocksOpciones.Location = new System.Drawing.Point(3, 4);
            ewFlowStocksOpciones.Name = "ewFlowStocksOpciones";
            ewFlowStocksOpciones.Size = new System.Drawing.Size(1124, 118);
            ewFlowStocksOpciones.TabIndex = 8;
            // 
            // ewPanelStocksOpciones
            // 
            ewPanelStocksOpciones._Panel.AllowDrop = true;
            ewPanelStocksOpciones._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            ewPanelStocksOpciones._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            ewPanelStocksOpciones._Panel.Location = new System.Drawing.Point(0, 0);
            ewPanelStocksOpciones._Panel.Margin = new System.Windows.Forms.Padding(4);
            ewPanelStocksOpciones._Panel.Name = "_Panel";
            ewPanelStocksOpciones._Panel.Size = new System.Drawing.Size(1124, 25);
            ewPanelStocksOpciones._Panel.TabIndex = 1;
            ewPanelStocksOpciones._Titulo = "Opciones";
            ewPanelStocksOpciones.AllowDrop = true;
            ewPanelStocksOpciones.BackColor = System.Drawing.SystemColors.Control;
            ewPanelStocksOpciones.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewPanelStocksOpciones.Location = new System.Drawing.Point(0, 0);
            ewPanelStocksOpciones.Margin = new System.Windows.Forms.Padding(0);
            ewPanelStocksOpciones.Name = "ewPanelStocksOpciones";
            ewPanelStocksOpciones.Size = new System.Drawing.Size(1124, 25);
            ewPanelStocksOpciones.TabIndex = 0;
            // 
            // ewpanelOpcionesPermitir
            // 
            ewpanelOpcionesPermitir.AutoSize = true;
            ewpanelOpcionesPermitir.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelOpcionesPermitir.Controls.Add(ewchkOpcionesPermitir);
            ewpanelOpcionesPermitir.Font = new System.Drawing.Font("Arial", 9.5F);
            ewpanelOpcionesPermitir.Location = new System.Drawing.Point(3, 27);
            ewpanelOpcionesPermitir.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            ewpanelOpcionesPermitir.Name = "ewpanelOpcionesPermitir";
            ewpanelOpcionesPermitir.Size = new System.Drawing.Size(566, 28);
            ewpanelOpcionesPermitir.TabIndex = 1;
            // 
            // ewchkOpcionesPermitir
            // 
            ewchkOpcionesPermitir._DescripcionError = "";
            ewchkOpcionesPermitir._DescripcionOpcional = null;
            ewchkOpcionesPermitir._EditMode = false;
            ewchkOpcionesPermitir._EsOpcionalConfigUser = false;
            ewchkOpcionesPermitir._GuardarEnSettings = false;
            ewchkOpcionesPermitir._OpcionConfiguracion = "";
            ewchkOpcionesPermitir._PermitirConfigUser = true;
            ewchkOpcionesPermitir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkOpcionesPermitir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkOpcionesPermitir._UsuarioPermiteConfigUser = false;
            ewchkOpcionesPermitir.AutoSize = true;
            ewchkOpcionesPermitir.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkOpcionesPermitir.ForeColor = System.Drawing.SystemColors.ControlText;
            ewchkOpcionesPermitir.Location = new System.Drawing.Point(13, 4);
            ewchkOpcionesPermitir.Name = "ewchkOpcionesPermitir";
            ewchkOpcionesPermitir.Size = new System.Drawing.Size(550, 21);
            ewchkOpcionesPermitir.TabIndex = 0;
            ewchkOpcionesPermitir.Text = "Permitir la venta por encima del stock existente generando regularización de la diferencia";
            ewchkOpcionesPermitir.UseVisualStyleBackColor = true;
            // 
            // ewpanelOpcionesMermas
            // 
            ewpanelOpcionesMermas.AutoSize = true;
            ewpanelOpcionesMermas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelOpcionesMermas.Controls.Add(ewchkOpcionesMermas);
            ewpanelOpcionesMermas.Font = new System.Drawing.Font("Arial", 9.5F);
            ewpanelOpcionesMermas.Location = new System.Drawing.Point(3, 59);
            ewpanelOpcionesMermas.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            ewpanelOpcionesMermas.Name = "ewpanelOpcionesMermas";
            ewpanelOpcionesMermas.Size = new System.Drawing.Size(255, 28);
            ewpanelOpcionesMermas.TabIndex = 2;
            // 
            // ewchkOpcionesMermas
            // 
            ewchkOpcionesMermas._DescripcionError = "";
            ewchkOpcionesMermas._DescripcionOpcional = null;
            ewchkOpcionesMermas._EditMode = false;
            ewchkOpcionesMermas._EsOpcionalConfigUser = false;
            ewchkOpcionesMermas._GuardarEnSettings = false;
            ewchkOpcionesMermas._OpcionConfiguracion = "";
            ewchkOpcionesMermas._PermitirConfigUser = true;
            ewchkOpcionesMermas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkOpcionesMermas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkOpcionesMermas._UsuarioPermiteConfigUser = false;
            ewchkOpcionesMermas.AutoSize = true;
            ewchkOpcionesMermas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkOpcionesMermas.ForeColor = System.Drawing.SystemColors.ControlText;
            ewchkOpcionesMermas.Location = new System.Drawing.Point(13, 4);
            ewchkOpcionesMermas.Name = "ewchkOpcionesMermas";
            ewchkOpcionesMermas.Size = new System.Drawing.Size(239, 21);
            ewchkOpcionesMermas.TabIndex = 0;
            ewchkOpcionesMermas.Text = "Gestión de mermas en la asignación";
            ewchkOpcionesMermas.UseVisualStyleBackColor = true;
            // 
            // ewpanelOpcionesTipoRegulari
            // 
            ewpanelOpcionesTipoRegulari.AutoSize = true;
            ewpanelOpcionesTipoRegulari.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelOpcionesTipoRegulari.Controls.Add(txtTipoRegulari);
            ewpanelOpcionesTipoRegulari.Controls.Add(ewlblTipoRegulari);
            ewpanelOpcionesTipoRegulari.Font = new System.Drawing.Font("Arial", 9.5F);
            ewpanelOpcionesTipoRegulari.Location = new System.Drawing.Point(3, 89);
            ewpanelOpcionesTipoRegulari.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            ewpanelOpcionesTipoRegulari.Name = "ewpanelOpcionesTipoRegulari";
            ewpanelOpcionesTipoRegulari.Size = new System.Drawing.Size(505, 29);
            ewpanelOpcionesTipoRegulari.TabIndex = 3;
            // 
            // txtTipoRegulari
            // 
            txtTipoRegulari._Alto_Despleg_Combo = 106;
            txtTipoRegulari._Ancho_Despleg_Combo = 197;
            txtTipoRegulari._AnchoCombo = 0;
            txtTipoRegulari._Autoload_Mante_FirstValue = false;
            txtTipoRegulari._CaracterAncho = ' ';
            txtTipoRegulari._ColumnasMultiLine = (System.Collections.Generic.Dictionary<string, int>)resources.GetObject("txtTipoRegulari._ColumnasMultiLine");
            txtTipoRegulari._Consultar_Usuario_Seleccion_Multiple = true;
            txtTipoRegulari._CrearManteSiCodigoNoExiste = true;
            txtTipoRegulari._DesactivarRespuestasAutomaticas = false;
            txtTipoRegulari._DescripcionError = "";
            txtTipoRegulari._DescripcionOpcional = null;
            txtTipoRegulari._EditMode = false;
            txtTipoRegulari._EsOpcionalConfigUser = false;
            txtTipoRegulari._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtTipoRegulari._ListaTodosCodigos = (System.Collections.Generic.List<string>)resources.GetObject("txtTipoRegulari._ListaTodosCodigos");
            txtTipoRegulari._MensajeNoSePuedeCrear = "El código no es válido.";
            txtTipoRegulari._Mostrar_Mensaje = true;
            txtTipoRegulari._PermitirConfigUser = true;
            txtTipoRegulari._PermitirFiltradoAutomaticoTextoParcial = true;
            txtTipoRegulari._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            txtTipoRegulari._UsuarioPermiteConfigUser = false;
            txtTipoRegulari.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtTipoRegulari.Location = new System.Drawing.Point(173, 2);
            txtTipoRegulari.Margin = new System.Windows.Forms.Padding(2);
            txtTipoRegulari.Name = "txtTipoRegulari";
            txtTipoRegulari.Size = new System.Drawing.Size(330, 25);
            txtTipoRegulari.TabIndex = 1;
            // 
            // ewlblTipoRegulari
            // 
            ewlblTipoRegulari._Localizacion = brinoria.interficies.LocalizacionOpcion.left;
            ewlblTipoRegulari.AutoSize = true;
            ewlblTipoRegulari.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlblTipoRegulari.Location = new System.Drawing.Point(9, 6);
            ewlblTipoRegulari.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            ewlblTipoRegulari.Name = "ewlblTipoRegulari";
            ewlblTipoRegulari.Size = new System.Drawing.Size(142, 17);
            ewlblTipoRegulari.TabIndex = 0;
            ewlblTipoRegulari.Text = "Tipo de regularización:";
            // 
            // Configtrazabilidad
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Controls.Add(ewtabtrazabilidad);
            Name = "Configtrazabilidad";
            Size = new System.Drawing.Size(1135, 436);
            ewtabtrazabilidad.ResumeLayout(false);
            tabPageGeneral.ResumeLayout(false);
            tabPageGeneral.PerformLayout();
            ewtableGeneral.ResumeLayout(false);
            ewtableGeneral.PerformLayout();
            ewFlowGeneralOpciones.ResumeLayout(false);
            ewFlowGeneralOpciones.PerformLayout();
            ewPanelGeneralOpciones.ResumeLayout(false);
            ewpanelOrden.ResumeLayout(false);
            ewpanelOrden.PerformLayout();
            ewPanelImpresionAgrupada.ResumeLayout(false);
            ewPanelImpresionAgrupada.PerformLayout();
            ewpanelArticulosDefecto.ResumeLayout(false);
            ewpanelArticulosDefecto.PerformLayout();
            ewpanelNoUtilizarCaducidad.ResumeLayout(false);
            ewpanelNoUtilizarCaducidad.PerformLayout();
            ewpanelPresentarProcedencia.ResumeLayout(false);
            ewpanelPresentarProcedencia.PerformLayout();
            ewpanelUtilizarFormulas.ResumeLayout(false);
            ewpanelUtilizarFormulas.PerformLayout();
            ewpanelFitosanitarios.ResumeLayout(false);
            ewpanelFitosanitarios.PerformLayout();
            ewFlowGeneralPersonalizar.ResumeLayout(false);
            ewFlowGeneralPersonalizar.PerformLayout();
            ewPanelGeneralPersonalizar.ResumeLayout(false);
            ewpanelPersonalizarTitulo.ResumeLayout(false);
            ewpanelPersonalizarTitulo.PerformLayout();
            tabPageGeneracion.ResumeLayout(false);
            tabPageGeneracion.PerformLayout();
            ewtableGeneracion.ResumeLayout(false);
            ewtableGeneracion.PerformLayout();
            ewFlowGeneracionCreacion.ResumeLayout(false);
            ewFlowGeneracionCreacion.PerformLayout();
            ewPanelGeneracionCreacion.ResumeLayout(false);
            ewpanelCreacionCompra.ResumeLayout(false);
            ewpanelCreacionCompra.PerformLayout();
            ewpanelCreacionProduccion.ResumeLayout(false);
            ewpanelCreacionProduccion.PerformLayout();
            ewpanelCreacionTransformacion.ResumeLayout(false);
            ewpanelCreacionTransformacion.PerformLayout();
            ewpanelCodificacion.ResumeLayout(false);
            ewpanelCodificacion.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(spContador)).EndInit();
            tabPageParametrizacion.ResumeLayout(false);
            tabPageParametrizacion.PerformLayout();
            ewtableParametrizacion.ResumeLayout(false);
            ewtableParametrizacion.PerformLayout();
            ewFlowParametrizacionActivaciones.ResumeLayout(false);
            ewFlowParametrizacionActivaciones.PerformLayout();
            ewPanelParametrizacionActivaciones.ResumeLayout(false);
            ewpanelActivacionProduccionMultiple.ResumeLayout(false);
            ewpanelActivacionProduccionMultiple.PerformLayout();
            ewpanelActivacionRendimiento.ResumeLayout(false);
            ewpanelActivacionRendimiento.PerformLayout();
            ewpanelActivacionPrevistas.ResumeLayout(false);
            ewpanelActivacionPrevistas.PerformLayout();
            ewpanelActivacionCapturaPeso.ResumeLayout(false);
            ewpanelActivacionCapturaPeso.PerformLayout();
            ewpanelActivacionCostesEspecificos.ResumeLayout(false);
            ewpanelActivacionCostesEspecificos.PerformLayout();
            ewpanelActivacionEAN128.ResumeLayout(false);
            ewpanelActivacionEAN128.PerformLayout();
            ewpanelActivacionConsumir.ResumeLayout(false);
            ewpanelActivacionConsumir.PerformLayout();
            ewFlowParametrizacionAsignacion.ResumeLayout(false);
            ewFlowParametrizacionAsignacion.PerformLayout();
            ewPanelParametrizacionAsignacion.ResumeLayout(false);
            ewpanelAsignacionVenta.ResumeLayout(false);
            ewpanelAsignacionVenta.PerformLayout();
            ewpanelAsignacionTraspaso.ResumeLayout(false);
            ewpanelAsignacionTraspaso.PerformLayout();
            ewpanelAsignacionProduccion.ResumeLayout(false);
            ewpanelAsignacionProduccion.PerformLayout();
            ewpanelAsignacionTicket.ResumeLayout(false);
            ewpanelAsignacionTicket.PerformLayout();
            ewpanelAsignacionMostrar.ResumeLayout(false);
            ewpanelAsignacionMostrar.PerformLayout();
            ewpanelAsignacionReasignacion.ResumeLayout(false);
            ewpanelAsignacionReasignacion.PerformLayout();
            tabPageStocks.ResumeLayout(false);
            tabPageStocks.PerformLayout();
            ewtableStocks.ResumeLayout(false);
            ewtableStocks.PerformLayout();
            ewFlowStocksDesactivar.ResumeLayout(false);
            ewFlowStocksDesactivar.PerformLayout();
            ewPanelStocksDesactivar.ResumeLayout(false);
            ewpanelDesactivarAlbaranes.ResumeLayout(false);
            ewpanelDesactivarAlbaranes.PerformLayout();
            ewpanelDesactivarEnTraspaso.ResumeLayout(false);
            ewpanelDesactivarEnTraspaso.PerformLayout();
            ewpanelDesactivarStock.ResumeLayout(false);
            ewpanelDesactivarStock.PerformLayout();
            ewpanelDesactivarInventario.ResumeLayout(false);
            ewpanelDesactivarInventario.PerformLayout();
            ewpanelDesactivarProduccion.ResumeLayout(false);
            ewpanelDesactivarProduccion.PerformLayout();
            ewpanelDesactivarTransformacion.ResumeLayout(false);
            ewpanelDesactivarTransformacion.PerformLayout();
            ewpanelDesactivarDepositos.ResumeLayout(false);
            ewpanelDesactivarDepositos.PerformLayout();
            ewFlowStocksOpciones.ResumeLayout(false);
            ewFlowStocksOpciones.PerformLayout();
            ewPanelStocksOpciones.ResumeLayout(false);
            ewpanelOpcionesPermitir.ResumeLayout(false);
            ewpanelOpcionesPermitir.PerformLayout();
            ewpanelOpcionesMermas.ResumeLayout(false);
            ewpanelOpcionesMermas.PerformLayout();
            ewpanelOpcionesTipoRegulari.ResumeLayout(false);
            ewpanelOpcionesTipoRegulari.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private brinoria.objetos.ewtabcontrol ewtabtrazabilidad;
        private System.Windows.Forms.TabPage tabPageGeneral;
        private brinoria.objetos.ewtablelayoutpanel ewtableGeneral;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowGeneralOpciones;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelGeneralOpciones;
        private brinoria.objetos.ewpanel ewpanelOrden;
        private brinoria.objetos.ewcombobox ewcmbAscDesc;
        private brinoria.objetos.ewlabel ewlblOrden;
        private brinoria.objetos.ewcombobox ewcmbOrden;
        private brinoria.objetos.ewpanel ewPanelImpresionAgrupada;
        private brinoria.objetos.ewcheckbox ewchkImpresionAgrupada;
        private brinoria.objetos.ewpanel ewpanelArticulosDefecto;
        private brinoria.objetos.ewcheckbox ewchkArticulosDefecto;
        private brinoria.objetos.ewpanel ewpanelNoUtilizarCaducidad;
        private brinoria.objetos.ewcheckbox ewchkNoUtilizarCaducidad;
        private brinoria.objetos.ewpanel ewpanelPresentarProcedencia;
        private brinoria.objetos.ewcheckbox ewchkPresentarProcedencia;
        private brinoria.objetos.ewpanel ewpanelUtilizarFormulas;
        private brinoria.objetos.ewcheckbox ewchkUtilizarFormulas;
        private brinoria.objetos.ewpanel ewpanelFitosanitarios;
        private brinoria.objetos.ewcheckbox ewchkFitosanitarios;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowGeneralPersonalizar;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelGeneralPersonalizar;
        private brinoria.objetos.ewpanel ewpanelPersonalizarTitulo;
        private brinoria.objetos.ewtextbox ewtxtTitulo;
        private brinoria.objetos.ewlabel ewlblTitulo;
        private System.Windows.Forms.TabPage tabPageGeneracion;
        private brinoria.objetos.ewtablelayoutpanel ewtableGeneracion;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowGeneracionCreacion;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelGeneracionCreacion;
        private brinoria.objetos.ewpanel ewpanelCreacionCompra;
        private brinoria.objetos.ewcheckbox ewchkCreacionCompra;
        private brinoria.objetos.ewpanel ewpanelCreacionProduccion;
        private brinoria.objetos.ewcheckbox ewchkCreacionProduccion;
        private brinoria.objetos.ewpanel ewpanelCreacionTransformacion;
        private brinoria.objetos.ewcheckbox ewchkCreacionTransformacion;
        private brinoria.objetos.ewpanel ewpanelCodificacion;
        private brinoria.objetos.ewbutton ewbtnCodificacion;
        private brinoria.objetos.ewcombobox ewcmbCodificacion;
        private brinoria.objetos.ewnumericupdown spContador;
        private brinoria.objetos.ewtextbox ewtxtPrefijo;
        private brinoria.objetos.ewlabel ewlblCodificacion;
        private System.Windows.Forms.TabPage tabPageParametrizacion;
        private brinoria.objetos.ewtablelayoutpanel ewtableParametrizacion;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowParametrizacionActivaciones;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelParametrizacionActivaciones;
        private brinoria.objetos.ewpanel ewpanelActivacionProduccionMultiple;
        private brinoria.objetos.ewcheckbox ewchkActivacionProduccionMultiple;
        private brinoria.objetos.ewcheckbox ewchkActivacionNecesarias;
        private brinoria.objetos.ewpanel ewpanelActivacionRendimiento;
        private brinoria.objetos.ewcheckbox ewchkActivacionRendimiento;
        private brinoria.objetos.ewpanel ewpanelActivacionPrevistas;
        private brinoria.objetos.ewcheckbox ewchkActivacionPrevistas;
        private brinoria.objetos.ewpanel ewpanelActivacionCapturaPeso;
        private brinoria.objetos.ewcheckbox ewchkActivacionCapturaPeso;
        private brinoria.objetos.ewcheckbox ewchkActivacionImprimirEtiqueta;
        private brinoria.objetos.ewpanel ewpanelActivacionCostesEspecificos;
        private brinoria.objetos.ewcheckbox ewchkActivacionCostesEspecificos;
        private brinoria.objetos.ewpanel ewpanelActivacionEAN128;
        private brinoria.objetos.ewcheckbox ewchkActivacionEAN128;
        private brinoria.objetos.ewcheckbox ewchkActivacionEAN128Avanzada;
        private brinoria.objetos.ewpanel ewpanelActivacionConsumir;
        private brinoria.objetos.ewcheckbox ewchkActivacionConsumir;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowParametrizacionAsignacion;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelParametrizacionAsignacion;
        private brinoria.objetos.ewpanel ewpanelAsignacionVenta;
        private brinoria.objetos.ewcheckbox ewchkAsignacionVenta;
        private brinoria.objetos.ewpanel ewpanelAsignacionTraspaso;
        private brinoria.objetos.ewcheckbox ewchkAsignacionTraspaso;
        private brinoria.objetos.ewpanel ewpanelAsignacionProduccion;
        private brinoria.objetos.ewcheckbox ewchkAsignacionProduccion;
        private brinoria.objetos.ewpanel ewpanelAsignacionTicket;
        private brinoria.objetos.ewcheckbox ewchkAsignacionTicket;
        private brinoria.objetos.ewpanel ewpanelAsignacionMostrar;
        private brinoria.objetos.ewcheckbox ewchkAsignacionMostrar;
        private brinoria.objetos.ewpanel ewpanelAsignacionReasignacion;
        private brinoria.objetos.ewcheckbox ewchkAsignacionReasignacion;
        private System.Windows.Forms.TabPage tabPageStocks;
        private brinoria.objetos.ewtablelayoutpanel ewtableStocks;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowStocksDesactivar;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelStocksDesactivar;
        private brinoria.objetos.ewpanel ewpanelDesactivarAlbaranes;
        private brinoria.objetos.ewcheckbox ewchkDesactivarTickets;
        private brinoria.objetos.ewcheckbox ewchkDesactivarAlbaven;
        private brinoria.objetos.ewcheckbox ewchkDesactivarAlbacom;
        private brinoria.objetos.ewpanel ewpanelDesactivarEnTraspaso;
        private brinoria.objetos.ewcheckbox ewchkDesactivarTraspasoVenta;
        private brinoria.objetos.ewcheckbox ewchkDesactivarTraspasoCompra;
        private brinoria.objetos.ewpanel ewpanelDesactivarStock;
        private brinoria.objetos.ewcheckbox ewchkDesactivarAlbatras;
        private brinoria.objetos.ewcheckbox ewchkDesactivarAlbare;
        private brinoria.objetos.ewpanel ewpanelDesactivarInventario;
        private brinoria.objetos.ewcheckbox ewchkDesactivarStockini;
        private brinoria.objetos.ewcheckbox ewchkDesactivarRegulari;
        private brinoria.objetos.ewpanel ewpanelDesactivarProduccion;
        private brinoria.objetos.ewcheckbox ewchkDesactivarProduccionEntrada;
        private brinoria.objetos.ewcheckbox ewchkDesactivarProduccionSalida;
        private brinoria.objetos.ewpanel ewpanelDesactivarTransformacion;
        private brinoria.objetos.ewcheckbox ewchkDesactivarTransformacionEntrada;
        private brinoria.objetos.ewcheckbox ewchkDesactivarTransformacionSalida;
        private brinoria.objetos.ewpanel ewpanelDesactivarDepositos;
        private brinoria.objetos.ewcheckbox ewchkDesactivarDepoven;
        private brinoria.objetos.ewcheckbox ewchkDesactivarDepocom;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowStocksOpciones;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelStocksOpciones;
        private brinoria.objetos.ewpanel ewpanelOpcionesPermitir;
        private brinoria.objetos.ewcheckbox ewchkOpcionesPermitir;
        private brinoria.objetos.ewpanel ewpanelOpcionesMermas;
        private brinoria.objetos.ewcheckbox ewchkOpcionesMermas;
        private brinoria.objetos.ewpanel ewpanelOpcionesTipoRegulari;
        private brinoria.txtbox.UserControls.txtTipoRegulari txtTipoRegulari;
        private brinoria.objetos.ewlabel ewlblTipoRegulari;
    }
}

namespace brinoria.empresa.UserControls
{
    
    public partial class EmpresaPaginaAddonsTpv : brinoria.formul.UserControls.PaginaManteBase, brinoria.interficies.ITabMante, System.IObserver<brinoria.empresa.Forms.CambiosPgOpciones>, System.IObservable<brinoria.empresa.Forms.CambiosPgAddonTpv>
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmpresaPaginaAddonsTpv));
            System.Windows.Forms.DataGridViewCellStyle ewgridSeriesTPV_DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            ewpanelAddonsTpv = new brinoria.objetos.ewpanel();
            ewtabcontrolTpv = new brinoria.objetos.ewtabcontrol();
            tabContadores = new System.Windows.Forms.TabPage();
            ewpanelSerieFact = new brinoria.objetos.ewpanel();
            txtSerieFact = new brinoria.txtbox.UserControls.txtSerie();
            lblSerieFact = new brinoria.objetos.ewlabel();
            ewPanelTitulo24 = new brinoria.objetos.UserControls.ewPanelTitulo();
            lblPedInt = new brinoria.objetos.ewlabel();
            spPedInt = new brinoria.objetos.ewnumericupdown();
            lblFrasTickets = new brinoria.objetos.ewlabel();
            spFactick = new brinoria.objetos.ewnumericupdown();
            ewlabel19 = new brinoria.objetos.ewlabel();
            ewgridSeriesTPV = new brinoria.objetos.ewgrid();
            spArqueo = new brinoria.objetos.ewnumericupdown();
            tabGeneral = new System.Windows.Forms.TabPage();
            ewtablelayoutGeneral = new brinoria.objetos.ewtablelayoutpanel();
            ewPanelTituloOpcGenerales = new brinoria.objetos.UserControls.ewPanelTitulo();
            ewpanelGenerales = new brinoria.objetos.ewpanel();
            panel1 = new System.Windows.Forms.Panel();
            ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            chCredito = new brinoria.objetos.ewcheckbox();
            chCtaContable = new brinoria.objetos.ewcheckbox();
            chAbrir = new brinoria.objetos.ewcheckbox();
            chAbrirCaja = new brinoria.objetos.ewcheckbox();
            chCliVarios = new brinoria.objetos.ewcheckbox();
            chDesgFam = new brinoria.objetos.ewcheckbox();
            chSolicitarOperario = new brinoria.objetos.ewcheckbox();
            chPreguntarEntrar = new brinoria.objetos.ewcheckbox();
            chNoImprimirTicketDefecto = new brinoria.objetos.ewcheckbox();
            panel2 = new System.Windows.Forms.Panel();
            ewFlowLayoutPanel4 = new brinoria.objetos.ewFlowLayoutPanel();
            chTrasAuto = new brinoria.objetos.ewcheckbox();
            chTickCaja = new brinoria.objetos.ewcheckbox();
            chDescuen = new brinoria.objetos.ewcheckbox();
            chFactTick = new brinoria.objetos.ewcheckbox();
            chImpAbo = new brinoria.objetos.ewcheckbox();
            chCobroDefecto0Entregas = new brinoria.objetos.ewcheckbox();
            chNoGenerarAsientosCuentasPuente = new brinoria.objetos.ewcheckbox();
            chNoGenerarAsientosEntregas = new brinoria.objetos.ewcheckbox();
            ewPanelDefTras = new brinoria.objetos.UserControls.ewPanelTitulo();
            ewlabel14 = new brinoria.objetos.ewlabel();
            txtDefinicion = new brinoria.objetos.ewtextbox();
            tabOpciones = new System.Windows.Forms.TabPage();
            tableLayoutOpciones = new System.Windows.Forms.TableLayoutPanel();
            ewPanelHorario = new brinoria.objetos.UserControls.ewPanelTitulo();
            ewlabel6 = new brinoria.objetos.ewlabel();
            horaFin = new brinoria.objetos.ewdatetime();
            ewlabel5 = new brinoria.objetos.ewlabel();
            horaIni = new brinoria.objetos.ewdatetime();
            ewPanelDesVale = new brinoria.objetos.UserControls.ewPanelTitulo();
            txtVale = new brinoria.txtbox.UserControls.txtDefVales();
            ewlabel8 = new brinoria.objetos.ewlabel();
            txtFCobro = new brinoria.txtbox.UserControls.txtFormaCobro();
            chEfectivo = new brinoria.objetos.ewcheckbox();
            ewlabel10 = new brinoria.objetos.ewlabel();
            ewlabel9 = new brinoria.objetos.ewlabel();
            spCaduca = new brinoria.objetos.ewnumericupdown();
            ewPanelCajon = new brinoria.objetos.UserControls.ewPanelTitulo();
            ewlabel11 = new brinoria.objetos.ewlabel();
            rbEntrar = new brinoria.objetos.ewradiobutton();
            rbSalir = new brinoria.objetos.ewradiobutton();
            ewPanelAviso = new brinoria.objetos.UserControls.ewPanelTitulo();
            txtFicheroSonido = new brinoria.objetos.ewtextbox();
            ewlabel13 = new brinoria.objetos.ewlabel();
            chAvisoNoExista = new brinoria.objetos.ewcheckbox();
            btSelectFichero = new brinoria.objetos.ewbutton();
            tabTPVImpresion = new System.Windows.Forms.TabPage();
            ewtablelayoutpanel6 = new brinoria.objetos.ewtablelayoutpanel();
            ewPanelTitulo25 = new brinoria.objetos.UserControls.ewPanelTitulo();
            ewlblCopiasComprobante = new brinoria.objetos.ewlabel();
            spCopiasComprobante = new brinoria.objetos.ewnumericupdown();
            ewlabel4 = new brinoria.objetos.ewlabel();
            spCopiasEnt = new brinoria.objetos.ewnumericupdown();
            spCopiasVar = new brinoria.objetos.ewnumericupdown();
            spCopiasVal = new brinoria.objetos.ewnumericupdown();
            ewlabel3 = new brinoria.objetos.ewlabel();
            ewlabel2 = new brinoria.objetos.ewlabel();
            ewPanelTitulo26 = new brinoria.objetos.UserControls.ewPanelTitulo();
            panel11 = new System.Windows.Forms.Panel();
            ewlabel40 = new brinoria.objetos.ewlabel();
            rbSi = new brinoria.objetos.ewradiobutton();
            rbPreguntar = new brinoria.objetos.ewradiobutton();
            rbNo = new brinoria.objetos.ewradiobutton();
            chImpFCobros = new brinoria.objetos.ewcheckbox();
            ewlabel1 = new brinoria.objetos.ewlabel();
            spCopiasTic = new brinoria.objetos.ewnumericupdown();
            chAgrupArt = new brinoria.objetos.ewcheckbox();
            chImpTicEnt = new brinoria.objetos.ewcheckbox();
            chImpEnvio = new brinoria.objetos.ewcheckbox();
            chImpTicVal = new brinoria.objetos.ewcheckbox();
            chImpEntregas = new brinoria.objetos.ewcheckbox();
            ewPanelTitulo27 = new brinoria.objetos.UserControls.ewPanelTitulo();
            ewcheckboxSageReports = new brinoria.objetos.ewcheckbox();
            chLisIvaInc = new brinoria.objetos.ewcheckbox();
            tabDisplay = new System.Windows.Forms.TabPage();
            ewPanelTitDis = new brinoria.objetos.UserControls.ewPanelTitulo();
            txtImporte = new brinoria.objetos.ewtextbox();
            ewlabel16 = new brinoria.objetos.ewlabel();
            txtEntrega = new brinoria.objetos.ewtextbox();
            ewlabel18 = new brinoria.objetos.ewlabel();
            txtCambio = new brinoria.objetos.ewtextbox();
            ewlabel17 = new brinoria.objetos.ewlabel();
            txtTotalizacion = new brinoria.objetos.ewtextbox();
            ewlabel22 = new brinoria.objetos.ewlabel();
            txtNuevoCliente = new brinoria.objetos.ewtextbox();
            ewlabel23 = new brinoria.objetos.ewlabel();
            tabPayTef = new System.Windows.Forms.TabPage();
            ewtablelayoutPaytef = new brinoria.objetos.ewtablelayoutpanel();
            ewPanelConfLocal = new brinoria.objetos.UserControls.ewPanelTitulo();
            txtTCOD = new brinoria.objetos.ewtextbox();
            ewlabel29 = new brinoria.objetos.ewlabel();
            ewlabel31 = new brinoria.objetos.ewlabel();
            txtLectorPinPad = new brinoria.objetos.ewtextbox();
            ewlabel30 = new brinoria.objetos.ewlabel();
            txtEquipoLocal = new brinoria.objetos.ewtextbox();
            ewPanelServidor = new brinoria.objetos.UserControls.ewPanelTitulo();
            spNTemps = new brinoria.objetos.ewnumericupdown();
            ewlabel32 = new brinoria.objetos.ewlabel();
            ewlabel35 = new brinoria.objetos.ewlabel();
            txtEquipoServer = new brinoria.objetos.ewtextbox();
            spPortServer = new brinoria.objetos.ewnumericupdown();
            ewlabel34 = new brinoria.objetos.ewlabel();
            ewPanelLector = new brinoria.objetos.UserControls.ewPanelTitulo();
            cmbTipoLec = new brinoria.objetos.ewcombobox();
            ewlabel39 = new brinoria.objetos.ewlabel();
            ewlabel37 = new brinoria.objetos.ewlabel();
            txtCarDel = new brinoria.objetos.ewtextbox();
            cntLector = new brinoria.objetos.ewnumericupdown();
            ewlabel38 = new brinoria.objetos.ewlabel();
            ewlabel36 = new brinoria.objetos.ewlabel();
            spNTempsTar = new brinoria.objetos.ewnumericupdown();
            ewPanelCont = new brinoria.objetos.UserControls.ewPanelTitulo();
            spnOper = new brinoria.objetos.ewnumericupdown();
            ewlabel33 = new brinoria.objetos.ewlabel();
            ewPanelConfPaytef = new brinoria.objetos.UserControls.ewPanelTitulo();
            rbEmv = new brinoria.objetos.ewradiobutton();
            ewlabel27 = new brinoria.objetos.ewlabel();
            rbTipoHttpv = new brinoria.objetos.ewradiobutton();
            chkPaylink = new brinoria.objetos.ewcheckbox();
            ewpanelAddonsTpv.SuspendLayout();
            ewtabcontrolTpv.SuspendLayout();
            tabContadores.SuspendLayout();
            ewpanelSerieFact.SuspendLayout();
            ewPanelTitulo24.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spPedInt).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spFactick).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ewgridSeriesTPV).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spArqueo).BeginInit();
            tabGeneral.SuspendLayout();
            ewtablelayoutGeneral.SuspendLayout();
            ewPanelTituloOpcGenerales.SuspendLayout();
            ewpanelGenerales.SuspendLayout();
            panel1.SuspendLayout();
            ewFlowLayoutPanel1.SuspendLayout();
            panel2.SuspendLayout();
            ewFlowLayoutPanel4.SuspendLayout();
            ewPanelDefTras._Panel.SuspendLayout();
            ewPanelDefTras.SuspendLayout();
            tabOpciones.SuspendLayout();
            tableLayoutOpciones.SuspendLayout();
            ewPanelHorario._Panel.SuspendLayout();
            ewPanelHorario.SuspendLayout();
            ewPanelDesVale._Panel.SuspendLayout();
            ewPanelDesVale.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spCaduca).BeginInit();
            ewPanelCajon._Panel.SuspendLayout();
            ewPanelCajon.SuspendLayout();
            ewPanelAviso._Panel.SuspendLayout();
            ewPanelAviso.SuspendLayout();
            tabTPVImpresion.SuspendLayout();
            ewtablelayoutpanel6.SuspendLayout();
            ewPanelTitulo25._Panel.SuspendLayout();
            ewPanelTitulo25.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spCopiasComprobante).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spCopiasEnt).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spCopiasVar).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spCopiasVal).BeginInit();
            ewPanelTitulo26._Panel.SuspendLayout();
            ewPanelTitulo26.SuspendLayout();
            panel11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spCopiasTic).BeginInit();
            ewPanelTitulo27._Panel.SuspendLayout();
            ewPanelTitulo27.SuspendLayout();
            tabDisplay.SuspendLayout();
            ewPanelTitDis.SuspendLayout();
            tabPayTef.SuspendLayout();
            ewtablelayoutPaytef.SuspendLayout();
            ewPanelConfLocal._Panel.SuspendLayout();
            ewPanelConfLocal.SuspendLayout();
            ewPanelServidor._Panel.SuspendLayout();
            ewPanelServidor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spNTemps).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spPortServer).BeginInit();
            ewPanelLector._Panel.SuspendLayout();
            ewPanelLector.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)cntLector).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spNTempsTar).BeginInit();
            ewPanelCont._Panel.SuspendLayout();
            ewPanelCont.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spnOper).BeginInit();
            ewPanelConfPaytef._Panel.SuspendLayout();
            ewPanelConfPaytef.SuspendLayout();
            SuspendLayout();
            // 
            // ewpanelAddonsTpv
            // 
            ewpanelAddonsTpv.Controls.Add(ewtabcontrolTpv);
            ewpanelAddonsTpv.Dock = System.Windows.Forms.DockStyle.Fill;
            ewpanelAddonsTpv.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewpanelAddonsTpv.Location = new System.Drawing.Point(3, 3);
            ewpanelAddonsTpv.Name = "ewpanelAddonsTpv";
            ewpanelAddonsTpv.Size = new System.Drawing.Size(939, 500);
            ewpanelAddonsTpv.TabIndex = 0;
            // 
            // ewtabcontrolTpv
            // 
            ewtabcontrolTpv._NavegacionTeclasEspeciales = false;
            // 
            // ewtabcontrolTpv._PropiedadesDeEstilos
            // 
            ewtabcontrolTpv._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewtabcontrolTpv._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewtabcontrolTpv.Controls.Add(tabContadores);
            ewtabcontrolTpv.Controls.Add(tabGeneral);
            ewtabcontrolTpv.Controls.Add(tabOpciones);
            ewtabcontrolTpv.Controls.Add(tabTPVImpresion);
            ewtabcontrolTpv.Controls.Add(tabDisplay);
            ewtabcontrolTpv.Controls.Add(tabPayTef);
            ewtabcontrolTpv.Dock = System.Windows.Forms.DockStyle.Fill;
            ewtabcontrolTpv.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewtabcontrolTpv.Location = new System.Drawing.Point(0, 0);
            ewtabcontrolTpv.Name = "ewtabcontrolTpv";
            ewtabcontrolTpv.SelectedIndex = 0;
            ewtabcontrolTpv.Size = new System.Drawing.Size(939, 500);
            ewtabcontrolTpv.TabIndex = 10;
            ewtabcontrolTpv.TabStop = false;
            // 
            // tabContadores
            // 
            tabContadores.BackColor = System.Drawing.SystemColors.Control;
            tabContadores.Controls.Add(ewpanelSerieFact);
            tabContadores.Controls.Add(ewPanelTitulo24);
            tabContadores.Controls.Add(lblPedInt);
            tabContadores.Controls.Add(spPedInt);
            tabContadores.Controls.Add(lblFrasTickets);
            tabContadores.Controls.Add(spFactick);
            tabContadores.Controls.Add(ewlabel19);
            tabContadores.Controls.Add(ewgridSeriesTPV);
            tabContadores.Controls.Add(spArqueo);
            tabContadores.Location = new System.Drawing.Point(4, 25);
            tabContadores.Name = "tabContadores";
            tabContadores.Size = new System.Drawing.Size(931, 471);
            tabContadores.TabIndex = 4;
            tabContadores.Text = "Contadores";
            // 
            // ewpanelSerieFact
            // 
            ewpanelSerieFact.Controls.Add(txtSerieFact);
            ewpanelSerieFact.Controls.Add(lblSerieFact);
            ewpanelSerieFact.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewpanelSerieFact.Location = new System.Drawing.Point(34, 269);
            ewpanelSerieFact.Name = "ewpanelSerieFact";
            ewpanelSerieFact.Size = new System.Drawing.Size(621, 51);
            ewpanelSerieFact.TabIndex = 30;
            // 
            // txtSerieFact
            // 
            txtSerieFact._Alto_Despleg_Combo = 106;
            txtSerieFact._Ancho_Despleg_Combo = 197;
            txtSerieFact._AnchoCombo = 0;
            txtSerieFact._Autoload_Mante_FirstValue = false;
            txtSerieFact._CaracterAncho = ' ';
            txtSerieFact._ColumnasMultiLine = (System.Collections.Generic.Dictionary<string, int>)resources.GetObject("txtSerieFact._ColumnasMultiLine");
            txtSerieFact._Consultar_Usuario_Seleccion_Multiple = true;
            txtSerieFact._CrearManteSiCodigoNoExiste = true;
            txtSerieFact._DesactivarRespuestasAutomaticas = false;
            txtSerieFact._DescripcionError = "";
            txtSerieFact._DescripcionOpcional = null;
            txtSerieFact._EditMode = false;
            txtSerieFact._EsOpcionalConfigUser = false;
            txtSerieFact._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtSerieFact._ListaTodosCodigos = (System.Collections.Generic.List<string>)resources.GetObject("txtSerieFact._ListaTodosCodigos");
            txtSerieFact._MensajeNoSePuedeCrear = "El código no es válido.";
            txtSerieFact._Mostrar_Mensaje = true;
            txtSerieFact._PermitirConfigUser = true;
            txtSerieFact._PermitirFiltradoAutomaticoTextoParcial = true;
            txtSerieFact._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            txtSerieFact._UsuarioPermiteConfigUser = false;
            txtSerieFact.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtSerieFact.Location = new System.Drawing.Point(144, 13);
            txtSerieFact.Margin = new System.Windows.Forms.Padding(2);
            txtSerieFact.Name = "txtSerieFact";
            txtSerieFact.Size = new System.Drawing.Size(461, 25);
            txtSerieFact.TabIndex = 30;
            // 
            // lblSerieFact
            // 
            lblSerieFact._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            lblSerieFact.AutoSize = true;
            lblSerieFact.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            lblSerieFact.Location = new System.Drawing.Point(3, 16);
            lblSerieFact.Name = "lblSerieFact";
            lblSerieFact.Size = new System.Drawing.Size(127, 17);
            lblSerieFact.TabIndex = 29;
            lblSerieFact.Text = "Serie de facturación:";
            // 
            // ewPanelTitulo24
            // 
            ewPanelTitulo24._Panel.Location = new System.Drawing.Point(0, 0);
            ewPanelTitulo24._Panel.Name = "_Panel";
            ewPanelTitulo24._Panel.Size = new System.Drawing.Size(856, 11);
            ewPanelTitulo24._Panel.TabIndex = 1;
            ewPanelTitulo24._Titulo = "Contadores empresa";
            ewPanelTitulo24.AllowDrop = true;
            ewPanelTitulo24.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ewPanelTitulo24.BackColor = System.Drawing.SystemColors.Control;
            ewPanelTitulo24.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewPanelTitulo24.Location = new System.Drawing.Point(19, 0);
            ewPanelTitulo24.Margin = new System.Windows.Forms.Padding(0);
            ewPanelTitulo24.Name = "ewPanelTitulo24";
            ewPanelTitulo24.Size = new System.Drawing.Size(894, 26);
            ewPanelTitulo24.TabIndex = 20;
            // 
            // lblPedInt
            // 
            lblPedInt._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            lblPedInt.AutoSize = true;
            lblPedInt.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            lblPedInt.Location = new System.Drawing.Point(31, 70);
            lblPedInt.Name = "lblPedInt";
            lblPedInt.Size = new System.Drawing.Size(111, 17);
            lblPedInt.TabIndex = 27;
            lblPedInt.Text = "Solicitud material:";
            // 
            // spPedInt
            // 
            spPedInt._DescripcionError = "";
            spPedInt._DescripcionOpcional = null;
            spPedInt._EditMode = false;
            spPedInt._ErrorValidation = false;
            spPedInt._EsOpcionalConfigUser = false;
            spPedInt._PermitirConfigUser = true;
            // 
            // spPedInt._PropiedadesDeEstilos
            // 
            spPedInt._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            spPedInt._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            spPedInt._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            spPedInt._ReadOnly = false;
            spPedInt._SelectOnEntry = false;
            spPedInt._Tooltip = "";
            spPedInt._UsuarioPermiteConfigUser = false;
            spPedInt.BackColor = System.Drawing.SystemColors.Window;
            spPedInt.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            spPedInt.ForeColor = System.Drawing.SystemColors.ControlText;
            spPedInt.Location = new System.Drawing.Point(147, 68);
            spPedInt.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            spPedInt.Name = "spPedInt";
            spPedInt.Size = new System.Drawing.Size(140, 24);
            spPedInt.TabIndex = 26;
            spPedInt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            spPedInt.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // lblFrasTickets
            // 
            lblFrasTickets._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            lblFrasTickets.AutoSize = true;
            lblFrasTickets.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            lblFrasTickets.Location = new System.Drawing.Point(335, 37);
            lblFrasTickets.Name = "lblFrasTickets";
            lblFrasTickets.Size = new System.Drawing.Size(99, 17);
            lblFrasTickets.TabIndex = 25;
            lblFrasTickets.Text = "Facturas tickets:";
            // 
            // spFactick
            // 
            spFactick._DescripcionError = "";
            spFactick._DescripcionOpcional = null;
            spFactick._EditMode = false;
            spFactick._ErrorValidation = false;
            spFactick._EsOpcionalConfigUser = false;
            spFactick._PermitirConfigUser = true;
            // 
            // spFactick._PropiedadesDeEstilos
            // 
            spFactick._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            spFactick._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            spFactick._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            spFactick._ReadOnly = false;
            spFactick._SelectOnEntry = false;
            spFactick._Tooltip = "";
            spFactick._UsuarioPermiteConfigUser = false;
            spFactick.BackColor = System.Drawing.SystemColors.Window;
            spFactick.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            spFactick.ForeColor = System.Drawing.SystemColors.ControlText;
            spFactick.Location = new System.Drawing.Point(454, 33);
            spFactick.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            spFactick.Name = "spFactick";
            spFactick.Size = new System.Drawing.Size(140, 24);
            spFactick.TabIndex = 24;
            spFactick.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            spFactick.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewlabel19
            // 
            ewlabel19._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabel19.AutoSize = true;
            ewlabel19.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel19.Location = new System.Drawing.Point(31, 37);
            ewlabel19.Name = "ewlabel19";
            ewlabel19.Size = new System.Drawing.Size(60, 17);
            ewlabel19.TabIndex = 23;
            ewlabel19.Text = "Arqueos:";
            // 
            // ewgridSeriesTPV
            // 
            ewgridSeriesTPV._BackgroundColor = System.Drawing.SystemColors.Window;
            ewgridSeriesTPV._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            ewgridSeriesTPV._DescripcionOpcional = null;
            ewgridSeriesTPV._EditMode = false;
            ewgridSeriesTPV._EsOpcionalConfigUser = false;
            ewgridSeriesTPV._PermitirConfigUser = false;
            ewgridSeriesTPV._UsuarioPermiteConfigUser = false;
            ewgridSeriesTPV.BackgroundColor = System.Drawing.SystemColors.Window;
            ewgridSeriesTPV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            ewgridSeriesTPV_DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            ewgridSeriesTPV_DefaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
            ewgridSeriesTPV_DefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            ewgridSeriesTPV_DefaultCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            ewgridSeriesTPV_DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            ewgridSeriesTPV_DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            ewgridSeriesTPV_DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            ewgridSeriesTPV.DefaultCellStyle = ewgridSeriesTPV_DefaultCellStyle;
            ewgridSeriesTPV.EnableHeadersVisualStyles = false;
            ewgridSeriesTPV.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewgridSeriesTPV.Location = new System.Drawing.Point(34, 110);
            ewgridSeriesTPV.Name = "ewgridSeriesTPV";
            ewgridSeriesTPV.RowHeadersVisible = false;
            ewgridSeriesTPV.Size = new System.Drawing.Size(621, 153);
            ewgridSeriesTPV.TabIndex = 21;
            // 
            // spArqueo
            // 
            spArqueo._DescripcionError = "";
            spArqueo._DescripcionOpcional = null;
            spArqueo._EditMode = false;
            spArqueo._ErrorValidation = false;
            spArqueo._EsOpcionalConfigUser = false;
            spArqueo._PermitirConfigUser = true;
            // 
            // spArqueo._PropiedadesDeEstilos
            // 
            spArqueo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            spArqueo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            spArqueo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            spArqueo._ReadOnly = false;
            spArqueo._SelectOnEntry = false;
            spArqueo._Tooltip = "";
            spArqueo._UsuarioPermiteConfigUser = false;
            spArqueo.BackColor = System.Drawing.SystemColors.Window;
            spArqueo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            spArqueo.ForeColor = System.Drawing.SystemColors.ControlText;
            spArqueo.Location = new System.Drawing.Point(147, 33);
            spArqueo.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            spArqueo.Name = "spArqueo";
            spArqueo.Size = new System.Drawing.Size(140, 24);
            spArqueo.TabIndex = 22;
            spArqueo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            spArqueo.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // tabGeneral
            // 
            tabGeneral.BackColor = System.Drawing.SystemColors.Control;
            tabGeneral.Controls.Add(ewtablelayoutGeneral);
            tabGeneral.Location = new System.Drawing.Point(4, 25);
            tabGeneral.Name = "tabGeneral";
            tabGeneral.Padding = new System.Windows.Forms.Padding(3);
            tabGeneral.Size = new System.Drawing.Size(931, 471);
            tabGeneral.TabIndex = 0;
            tabGeneral.Text = "General";
            // 
            // ewtablelayoutGeneral
            // 
            ewtablelayoutGeneral.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ewtablelayoutGeneral.ColumnCount = 1;
            ewtablelayoutGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            ewtablelayoutGeneral.Controls.Add(ewPanelTituloOpcGenerales, 0, 0);
            ewtablelayoutGeneral.Controls.Add(ewpanelGenerales, 0, 1);
            ewtablelayoutGeneral.Controls.Add(ewPanelDefTras, 0, 2);
            ewtablelayoutGeneral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewtablelayoutGeneral.Location = new System.Drawing.Point(19, 0);
            ewtablelayoutGeneral.Name = "ewtablelayoutGeneral";
            ewtablelayoutGeneral.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            ewtablelayoutGeneral.RowCount = 3;
            ewtablelayoutGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            ewtablelayoutGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            ewtablelayoutGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            ewtablelayoutGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            ewtablelayoutGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            ewtablelayoutGeneral.Size = new System.Drawing.Size(897, 462);
            ewtablelayoutGeneral.TabIndex = 20;
            // 
            // ewPanelTituloOpcGenerales
            // 
            ewPanelTituloOpcGenerales._Panel.Location = new System.Drawing.Point(0, 0);
            ewPanelTituloOpcGenerales._Panel.Name = "_Panel";
            ewPanelTituloOpcGenerales._Panel.Size = new System.Drawing.Size(887, 11);
            ewPanelTituloOpcGenerales._Panel.TabIndex = 1;
            ewPanelTituloOpcGenerales._Titulo = "Opciones generales";
            ewPanelTituloOpcGenerales.AllowDrop = true;
            ewPanelTituloOpcGenerales.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ewPanelTituloOpcGenerales.BackColor = System.Drawing.SystemColors.Control;
            ewPanelTituloOpcGenerales.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewPanelTituloOpcGenerales.Location = new System.Drawing.Point(0, 1);
            ewPanelTituloOpcGenerales.Margin = new System.Windows.Forms.Padding(0);
            ewPanelTituloOpcGenerales.Name = "ewPanelTituloOpcGenerales";
            ewPanelTituloOpcGenerales.Size = new System.Drawing.Size(897, 26);
            ewPanelTituloOpcGenerales.TabIndex = 23;
            // 
            // ewpanelGenerales
            // 
            ewpanelGenerales.Controls.Add(panel1);
            ewpanelGenerales.Controls.Add(panel2);
            ewpanelGenerales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewpanelGenerales.Location = new System.Drawing.Point(3, 30);
            ewpanelGenerales.Name = "ewpanelGenerales";
            ewpanelGenerales.Size = new System.Drawing.Size(870, 295);
            ewpanelGenerales.TabIndex = 22;
            // 
            // panel1
            // 
            panel1.Controls.Add(ewFlowLayoutPanel1);
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Margin = new System.Windows.Forms.Padding(0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(397, 295);
            panel1.TabIndex = 23;
            // 
            // ewFlowLayoutPanel1
            // 
            ewFlowLayoutPanel1.Controls.Add(chCredito);
            ewFlowLayoutPanel1.Controls.Add(chCtaContable);
            ewFlowLayoutPanel1.Controls.Add(chAbrir);
            ewFlowLayoutPanel1.Controls.Add(chAbrirCaja);
            ewFlowLayoutPanel1.Controls.Add(chCliVarios);
            ewFlowLayoutPanel1.Controls.Add(chDesgFam);
            ewFlowLayoutPanel1.Controls.Add(chSolicitarOperario);
            ewFlowLayoutPanel1.Controls.Add(chPreguntarEntrar);
            ewFlowLayoutPanel1.Controls.Add(chNoImprimirTicketDefecto);
            ewFlowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            ewFlowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            ewFlowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            ewFlowLayoutPanel1.Padding = new System.Windows.Forms.Padding(5, 5, 0, 0);
            ewFlowLayoutPanel1.Size = new System.Drawing.Size(397, 295);
            ewFlowLayoutPanel1.TabIndex = 0;
            // 
            // chCredito
            // 
            chCredito._DescripcionError = "";
            chCredito._DescripcionOpcional = null;
            chCredito._EditMode = false;
            chCredito._EsOpcionalConfigUser = false;
            chCredito._GuardarEnSettings = false;
            chCredito._OpcionConfiguracion = "";
            chCredito._PermitirConfigUser = true;
            // 
            // chCredito._PropiedadesDeEstilos
            // 
            chCredito._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            chCredito._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            chCredito._UsuarioPermiteConfigUser = false;
            chCredito.AutoSize = true;
            chCredito.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            chCredito.Location = new System.Drawing.Point(8, 8);
            chCredito.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            chCredito.Name = "chCredito";
            chCredito.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            chCredito.Size = new System.Drawing.Size(248, 21);
            chCredito.TabIndex = 0;
            chCredito.Text = "Permitir generar albaranes y facturas";
            chCredito.UseVisualStyleBackColor = true;
            // 
            // chCtaContable
            // 
            chCtaContable._DescripcionError = "";
            chCtaContable._DescripcionOpcional = null;
            chCtaContable._EditMode = false;
            chCtaContable._EsOpcionalConfigUser = false;
            chCtaContable._GuardarEnSettings = false;
            chCtaContable._OpcionConfiguracion = "";
            chCtaContable._PermitirConfigUser = true;
            // 
            // chCtaContable._PropiedadesDeEstilos
            // 
            chCtaContable._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            chCtaContable._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            chCtaContable._UsuarioPermiteConfigUser = false;
            chCtaContable.AutoSize = true;
            chCtaContable.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            chCtaContable.ForeColor = System.Drawing.Color.Black;
            chCtaContable.Location = new System.Drawing.Point(8, 38);
            chCtaContable.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            chCtaContable.Name = "chCtaContable";
            chCtaContable.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            chCtaContable.Size = new System.Drawing.Size(272, 21);
            chCtaContable.TabIndex = 1;
            chCtaContable.Text = "Cuenta contable en la pantalla de cobros";
            chCtaContable.UseVisualStyleBackColor = true;
            // 
            // chAbrir
            // 
            chAbrir._DescripcionError = "";
            chAbrir._DescripcionOpcional = null;
            chAbrir._EditMode = false;
            chAbrir._EsOpcionalConfigUser = false;
            chAbrir._GuardarEnSettings = false;
            chAbrir._OpcionConfiguracion = "";
            chAbrir._PermitirConfigUser = true;
            // 
            // chAbrir._PropiedadesDeEstilos
            // 
            chAbrir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            chAbrir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            chAbrir._UsuarioPermiteConfigUser = false;
            chAbrir.AutoSize = true;
            chAbrir.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            chAbrir.Location = new System.Drawing.Point(8, 68);
            chAbrir.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            chAbrir.Name = "chAbrir";
            chAbrir.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            chAbrir.Size = new System.Drawing.Size(202, 21);
            chAbrir.TabIndex = 2;
            chAbrir.Text = "Abrir caja en cobros y pagos";
            chAbrir.UseVisualStyleBackColor = true;
            // 
            // chAbrirCaja
            // 
            chAbrirCaja._DescripcionError = "";
            chAbrirCaja._DescripcionOpcional = null;
            chAbrirCaja._EditMode = false;
            chAbrirCaja._EsOpcionalConfigUser = false;
            chAbrirCaja._GuardarEnSettings = false;
            chAbrirCaja._OpcionConfiguracion = "";
            chAbrirCaja._PermitirConfigUser = true;
            // 
            // chAbrirCaja._PropiedadesDeEstilos
            // 
            chAbrirCaja._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            chAbrirCaja._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            chAbrirCaja._UsuarioPermiteConfigUser = false;
            chAbrirCaja.AutoSize = true;
            chAbrirCaja.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            chAbrirCaja.Location = new System.Drawing.Point(8, 98);
            chAbrirCaja.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            chAbrirCaja.Name = "chAbrirCaja";
            chAbrirCaja.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            chAbrirCaja.Size = new System.Drawing.Size(168, 21);
            chAbrirCaja.TabIndex = 3;
            chAbrirCaja.Text = "Abrir caja en impresión";
            chAbrirCaja.UseVisualStyleBackColor = true;
            // 
            // chCliVarios
            // 
            chCliVarios._DescripcionError = "";
            chCliVarios._DescripcionOpcional = null;
            chCliVarios._EditMode = false;
            chCliVarios._EsOpcionalConfigUser = false;
            chCliVarios._GuardarEnSettings = false;
            chCliVarios._OpcionConfiguracion = "";
            chCliVarios._PermitirConfigUser = true;
            // 
            // chCliVarios._PropiedadesDeEstilos
            // 
            chCliVarios._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            chCliVarios._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            chCliVarios._UsuarioPermiteConfigUser = false;
            chCliVarios.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            chCliVarios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            chCliVarios.Location = new System.Drawing.Point(8, 128);
            chCliVarios.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            chCliVarios.Name = "chCliVarios";
            chCliVarios.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            chCliVarios.Size = new System.Drawing.Size(366, 19);
            chCliVarios.TabIndex = 4;
            chCliVarios.Text = "Presentar ficha de clientes varios en albaranes y facturas";
            chCliVarios.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            chCliVarios.UseVisualStyleBackColor = true;
            // 
            // chDesgFam
            // 
            chDesgFam._DescripcionError = "";
            chDesgFam._DescripcionOpcional = null;
            chDesgFam._EditMode = false;
            chDesgFam._EsOpcionalConfigUser = false;
            chDesgFam._GuardarEnSettings = false;
            chDesgFam._OpcionConfiguracion = "";
            chDesgFam._PermitirConfigUser = true;
            // 
            // chDesgFam._PropiedadesDeEstilos
            // 
            chDesgFam._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            chDesgFam._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            chDesgFam._UsuarioPermiteConfigUser = false;
            chDesgFam.AutoSize = true;
            chDesgFam.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            chDesgFam.Location = new System.Drawing.Point(8, 156);
            chDesgFam.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            chDesgFam.Name = "chDesgFam";
            chDesgFam.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            chDesgFam.Size = new System.Drawing.Size(209, 21);
            chDesgFam.TabIndex = 5;
            chDesgFam.Text = "Desglosar familias en arqueos";
            chDesgFam.UseVisualStyleBackColor = true;
            // 
            // chSolicitarOperario
            // 
            chSolicitarOperario._DescripcionError = "";
            chSolicitarOperario._DescripcionOpcional = null;
            chSolicitarOperario._EditMode = false;
            chSolicitarOperario._EsOpcionalConfigUser = false;
            chSolicitarOperario._GuardarEnSettings = false;
            chSolicitarOperario._OpcionConfiguracion = "";
            chSolicitarOperario._PermitirConfigUser = true;
            // 
            // chSolicitarOperario._PropiedadesDeEstilos
            // 
            chSolicitarOperario._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            chSolicitarOperario._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            chSolicitarOperario._UsuarioPermiteConfigUser = false;
            chSolicitarOperario.AutoSize = true;
            chSolicitarOperario.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            chSolicitarOperario.ForeColor = System.Drawing.Color.Black;
            chSolicitarOperario.Location = new System.Drawing.Point(8, 186);
            chSolicitarOperario.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            chSolicitarOperario.Name = "chSolicitarOperario";
            chSolicitarOperario.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            chSolicitarOperario.Size = new System.Drawing.Size(229, 21);
            chSolicitarOperario.TabIndex = 6;
            chSolicitarOperario.Text = "Solicitar operario y clave al entrar";
            chSolicitarOperario.UseVisualStyleBackColor = true;
            // 
            // chPreguntarEntrar
            // 
            chPreguntarEntrar._DescripcionError = "";
            chPreguntarEntrar._DescripcionOpcional = null;
            chPreguntarEntrar._EditMode = false;
            chPreguntarEntrar._EsOpcionalConfigUser = false;
            chPreguntarEntrar._GuardarEnSettings = false;
            chPreguntarEntrar._OpcionConfiguracion = "";
            chPreguntarEntrar._PermitirConfigUser = true;
            // 
            // chPreguntarEntrar._PropiedadesDeEstilos
            // 
            chPreguntarEntrar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            chPreguntarEntrar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            chPreguntarEntrar._UsuarioPermiteConfigUser = false;
            chPreguntarEntrar.AutoSize = true;
            chPreguntarEntrar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            chPreguntarEntrar.Location = new System.Drawing.Point(8, 216);
            chPreguntarEntrar.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            chPreguntarEntrar.Name = "chPreguntarEntrar";
            chPreguntarEntrar.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            chPreguntarEntrar.Size = new System.Drawing.Size(169, 21);
            chPreguntarEntrar.TabIndex = 7;
            chPreguntarEntrar.Text = "Preguntar caja al entrar";
            chPreguntarEntrar.UseVisualStyleBackColor = true;
            // 
            // chNoImprimirTicketDefecto
            // 
            chNoImprimirTicketDefecto._DescripcionError = "";
            chNoImprimirTicketDefecto._DescripcionOpcional = null;
            chNoImprimirTicketDefecto._EditMode = false;
            chNoImprimirTicketDefecto._EsOpcionalConfigUser = false;
            chNoImprimirTicketDefecto._GuardarEnSettings = false;
            chNoImprimirTicketDefecto._OpcionConfiguracion = "";
            chNoImprimirTicketDefecto._PermitirConfigUser = true;
            // 
            // chNoImprimirTicketDefecto._PropiedadesDeEstilos
            // 
            chNoImprimirTicketDefecto._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            chNoImprimirTicketDefecto._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            chNoImprimirTicketDefecto._UsuarioPermiteConfigUser = false;
            chNoImprimirTicketDefecto.AutoSize = true;
            chNoImprimirTicketDefecto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            chNoImprimirTicketDefecto.Location = new System.Drawing.Point(8, 246);
            chNoImprimirTicketDefecto.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            chNoImprimirTicketDefecto.Name = "chNoImprimirTicketDefecto";
            chNoImprimirTicketDefecto.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            chNoImprimirTicketDefecto.Size = new System.Drawing.Size(210, 21);
            chNoImprimirTicketDefecto.TabIndex = 8;
            chNoImprimirTicketDefecto.Text = "No imprimir ticket por defecto";
            chNoImprimirTicketDefecto.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            panel2.Controls.Add(ewFlowLayoutPanel4);
            panel2.Location = new System.Drawing.Point(400, 0);
            panel2.Margin = new System.Windows.Forms.Padding(0);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(458, 295);
            panel2.TabIndex = 22;
            // 
            // ewFlowLayoutPanel4
            // 
            ewFlowLayoutPanel4.Controls.Add(chTrasAuto);
            ewFlowLayoutPanel4.Controls.Add(chTickCaja);
            ewFlowLayoutPanel4.Controls.Add(chDescuen);
            ewFlowLayoutPanel4.Controls.Add(chFactTick);
            ewFlowLayoutPanel4.Controls.Add(chImpAbo);
            ewFlowLayoutPanel4.Controls.Add(chCobroDefecto0Entregas);
            ewFlowLayoutPanel4.Controls.Add(chNoGenerarAsientosCuentasPuente);
            ewFlowLayoutPanel4.Controls.Add(chNoGenerarAsientosEntregas);
            ewFlowLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            ewFlowLayoutPanel4.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            ewFlowLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            ewFlowLayoutPanel4.Name = "ewFlowLayoutPanel4";
            ewFlowLayoutPanel4.Padding = new System.Windows.Forms.Padding(5, 5, 0, 0);
            ewFlowLayoutPanel4.Size = new System.Drawing.Size(458, 295);
            ewFlowLayoutPanel4.TabIndex = 0;
            // 
            // chTrasAuto
            // 
            chTrasAuto._DescripcionError = "";
            chTrasAuto._DescripcionOpcional = null;
            chTrasAuto._EditMode = false;
            chTrasAuto._EsOpcionalConfigUser = false;
            chTrasAuto._GuardarEnSettings = false;
            chTrasAuto._OpcionConfiguracion = "";
            chTrasAuto._PermitirConfigUser = true;
            // 
            // chTrasAuto._PropiedadesDeEstilos
            // 
            chTrasAuto._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            chTrasAuto._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            chTrasAuto._UsuarioPermiteConfigUser = false;
            chTrasAuto.AutoSize = true;
            chTrasAuto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            chTrasAuto.ForeColor = System.Drawing.Color.Black;
            chTrasAuto.Location = new System.Drawing.Point(8, 8);
            chTrasAuto.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            chTrasAuto.Name = "chTrasAuto";
            chTrasAuto.Size = new System.Drawing.Size(202, 21);
            chTrasAuto.TabIndex = 8;
            chTrasAuto.Text = "Traspaso automático de stock";
            chTrasAuto.UseVisualStyleBackColor = true;
            // 
            // chTickCaja
            // 
            chTickCaja._DescripcionError = "";
            chTickCaja._DescripcionOpcional = null;
            chTickCaja._EditMode = false;
            chTickCaja._EsOpcionalConfigUser = false;
            chTickCaja._GuardarEnSettings = false;
            chTickCaja._OpcionConfiguracion = "";
            chTickCaja._PermitirConfigUser = true;
            // 
            // chTickCaja._PropiedadesDeEstilos
            // 
            chTickCaja._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            chTickCaja._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            chTickCaja._UsuarioPermiteConfigUser = false;
            chTickCaja.AutoSize = true;
            chTickCaja.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            chTickCaja.Location = new System.Drawing.Point(8, 38);
            chTickCaja.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            chTickCaja.Name = "chTickCaja";
            chTickCaja.Size = new System.Drawing.Size(167, 21);
            chTickCaja.TabIndex = 0;
            chTickCaja.Text = "Sólo ver tickets por caja";
            chTickCaja.UseVisualStyleBackColor = true;
            // 
            // chDescuen
            // 
            chDescuen._DescripcionError = "";
            chDescuen._DescripcionOpcional = null;
            chDescuen._EditMode = false;
            chDescuen._EsOpcionalConfigUser = false;
            chDescuen._GuardarEnSettings = false;
            chDescuen._OpcionConfiguracion = "";
            chDescuen._PermitirConfigUser = true;
            // 
            // chDescuen._PropiedadesDeEstilos
            // 
            chDescuen._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            chDescuen._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            chDescuen._UsuarioPermiteConfigUser = false;
            chDescuen.AutoSize = true;
            chDescuen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            chDescuen.Location = new System.Drawing.Point(8, 68);
            chDescuen.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            chDescuen.Name = "chDescuen";
            chDescuen.Size = new System.Drawing.Size(216, 21);
            chDescuen.TabIndex = 1;
            chDescuen.Text = "Mostrar columnas de descuento";
            chDescuen.UseVisualStyleBackColor = true;
            // 
            // chFactTick
            // 
            chFactTick._DescripcionError = "";
            chFactTick._DescripcionOpcional = null;
            chFactTick._EditMode = false;
            chFactTick._EsOpcionalConfigUser = false;
            chFactTick._GuardarEnSettings = false;
            chFactTick._OpcionConfiguracion = "";
            chFactTick._PermitirConfigUser = true;
            // 
            // chFactTick._PropiedadesDeEstilos
            // 
            chFactTick._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            chFactTick._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            chFactTick._UsuarioPermiteConfigUser = false;
            chFactTick.AutoSize = true;
            chFactTick.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            chFactTick.Location = new System.Drawing.Point(8, 98);
            chFactTick.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            chFactTick.Name = "chFactTick";
            chFactTick.Size = new System.Drawing.Size(295, 21);
            chFactTick.TabIndex = 2;
            chFactTick.Text = "Impresión de facturas en impresora de tickets";
            chFactTick.UseVisualStyleBackColor = true;
            // 
            // chImpAbo
            // 
            chImpAbo._DescripcionError = "";
            chImpAbo._DescripcionOpcional = null;
            chImpAbo._EditMode = false;
            chImpAbo._EsOpcionalConfigUser = false;
            chImpAbo._GuardarEnSettings = false;
            chImpAbo._OpcionConfiguracion = "";
            chImpAbo._PermitirConfigUser = true;
            // 
            // chImpAbo._PropiedadesDeEstilos
            // 
            chImpAbo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            chImpAbo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            chImpAbo._UsuarioPermiteConfigUser = false;
            chImpAbo.AutoSize = true;
            chImpAbo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            chImpAbo.ForeColor = System.Drawing.Color.Black;
            chImpAbo.Location = new System.Drawing.Point(8, 128);
            chImpAbo.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            chImpAbo.Name = "chImpAbo";
            chImpAbo.Size = new System.Drawing.Size(270, 21);
            chImpAbo.TabIndex = 3;
            chImpAbo.Text = "Mostrar descuentos en informe de tickets";
            chImpAbo.UseVisualStyleBackColor = true;
            // 
            // chCobroDefecto0Entregas
            // 
            chCobroDefecto0Entregas.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            chCobroDefecto0Entregas._DescripcionError = "";
            chCobroDefecto0Entregas._DescripcionOpcional = null;
            chCobroDefecto0Entregas._EditMode = false;
            chCobroDefecto0Entregas._EsOpcionalConfigUser = false;
            chCobroDefecto0Entregas._GuardarEnSettings = false;
            chCobroDefecto0Entregas._OpcionConfiguracion = "";
            chCobroDefecto0Entregas._PermitirConfigUser = true;
            // 
            // chCobroDefecto0Entregas._PropiedadesDeEstilos
            // 
            chCobroDefecto0Entregas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            chCobroDefecto0Entregas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            chCobroDefecto0Entregas._UsuarioPermiteConfigUser = false;
            chCobroDefecto0Entregas.AutoSize = true;
            chCobroDefecto0Entregas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            chCobroDefecto0Entregas.ForeColor = System.Drawing.Color.Black;
            chCobroDefecto0Entregas.Location = new System.Drawing.Point(8, 158);
            chCobroDefecto0Entregas.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            chCobroDefecto0Entregas.Name = "chCobroDefecto0Entregas";
            chCobroDefecto0Entregas.Size = new System.Drawing.Size(427, 21);
            chCobroDefecto0Entregas.TabIndex = 5;
            chCobroDefecto0Entregas.Text = "Cobro por defecto a 0 en entregas a cuenta";
            chCobroDefecto0Entregas.UseVisualStyleBackColor = true;
            // 
            // chNoGenerarAsientosCuentasPuente
            // 
            chNoGenerarAsientosCuentasPuente._DescripcionError = "";
            chNoGenerarAsientosCuentasPuente._DescripcionOpcional = null;
            chNoGenerarAsientosCuentasPuente._EditMode = false;
            chNoGenerarAsientosCuentasPuente._EsOpcionalConfigUser = false;
            chNoGenerarAsientosCuentasPuente._GuardarEnSettings = false;
            chNoGenerarAsientosCuentasPuente._OpcionConfiguracion = "";
            chNoGenerarAsientosCuentasPuente._PermitirConfigUser = true;
            // 
            // chNoGenerarAsientosCuentasPuente._PropiedadesDeEstilos
            // 
            chNoGenerarAsientosCuentasPuente._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            chNoGenerarAsientosCuentasPuente._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            chNoGenerarAsientosCuentasPuente._UsuarioPermiteConfigUser = false;
            chNoGenerarAsientosCuentasPuente.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            chNoGenerarAsientosCuentasPuente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            chNoGenerarAsientosCuentasPuente.ForeColor = System.Drawing.Color.Black;
            chNoGenerarAsientosCuentasPuente.Location = new System.Drawing.Point(8, 188);
            chNoGenerarAsientosCuentasPuente.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            chNoGenerarAsientosCuentasPuente.Name = "chNoGenerarAsientosCuentasPuente";
            chNoGenerarAsientosCuentasPuente.Size = new System.Drawing.Size(406, 20);
            chNoGenerarAsientosCuentasPuente.TabIndex = 6;
            chNoGenerarAsientosCuentasPuente.Text = "No generar asientos en cuentas puente (reposiciones o retiros)";
            chNoGenerarAsientosCuentasPuente.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            chNoGenerarAsientosCuentasPuente.UseVisualStyleBackColor = true;
            // 
            // chNoGenerarAsientosEntregas
            // 
            chNoGenerarAsientosEntregas._DescripcionError = "";
            chNoGenerarAsientosEntregas._DescripcionOpcional = null;
            chNoGenerarAsientosEntregas._EditMode = false;
            chNoGenerarAsientosEntregas._EsOpcionalConfigUser = false;
            chNoGenerarAsientosEntregas._GuardarEnSettings = false;
            chNoGenerarAsientosEntregas._OpcionConfiguracion = "";
            chNoGenerarAsientosEntregas._PermitirConfigUser = true;
            // 
            // chNoGenerarAsientosEntregas._PropiedadesDeEstilos
            // 
            chNoGenerarAsientosEntregas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            chNoGenerarAsientosEntregas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            chNoGenerarAsientosEntregas._UsuarioPermiteConfigUser = false;
            chNoGenerarAsientosEntregas.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            chNoGenerarAsientosEntregas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            chNoGenerarAsientosEntregas.ForeColor = System.Drawing.Color.Black;
            chNoGenerarAsientosEntregas.Location = new System.Drawing.Point(8, 217);
            chNoGenerarAsientosEntregas.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            chNoGenerarAsientosEntregas.Name = "chNoGenerarAsientosEntregas";
            chNoGenerarAsientosEntregas.Size = new System.Drawing.Size(427, 29);
            chNoGenerarAsientosEntregas.TabIndex = 20;
            chNoGenerarAsientosEntregas.Text = "No generar asientos en entregas a cuenta, cobros, o pagos varios";
            chNoGenerarAsientosEntregas.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            chNoGenerarAsientosEntregas.UseVisualStyleBackColor = true;
            // 
            // ewPanelDefTras
            // 
            ewPanelDefTras._Panel.Controls.Add(ewlabel14);
            ewPanelDefTras._Panel.Controls.Add(txtDefinicion);
            ewPanelDefTras._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            ewPanelDefTras._Panel.Location = new System.Drawing.Point(0, 0);
            ewPanelDefTras._Panel.Name = "_Panel";
            ewPanelDefTras._Panel.Size = new System.Drawing.Size(897, 87);
            ewPanelDefTras._Panel.TabIndex = 1;
            ewPanelDefTras._Titulo = "Texto de la línea de comentario del traspaso de tickets a albaranes";
            ewPanelDefTras.AllowDrop = true;
            ewPanelDefTras.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ewPanelDefTras.BackColor = System.Drawing.SystemColors.Control;
            ewPanelDefTras.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewPanelDefTras.Location = new System.Drawing.Point(0, 328);
            ewPanelDefTras.Margin = new System.Windows.Forms.Padding(0);
            ewPanelDefTras.Name = "ewPanelDefTras";
            ewPanelDefTras.Size = new System.Drawing.Size(897, 87);
            ewPanelDefTras.TabIndex = 0;
            // 
            // ewlabel14
            // 
            ewlabel14._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabel14.AutoSize = true;
            ewlabel14.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel14.Location = new System.Drawing.Point(16, 32);
            ewlabel14.Name = "ewlabel14";
            ewlabel14.Size = new System.Drawing.Size(42, 17);
            ewlabel14.TabIndex = 25;
            ewlabel14.Text = "Texto:";
            // 
            // txtDefinicion
            // 
            txtDefinicion._CanChangeStyle = false;
            txtDefinicion._DescripcionError = "";
            txtDefinicion._DescripcionOpcional = null;
            txtDefinicion._EditMode = false;
            txtDefinicion._ErrorValidation = false;
            txtDefinicion._EsOpcionalConfigUser = false;
            txtDefinicion._NoMostrarTecladoTactil = false;
            txtDefinicion._PasswordChar = '\0';
            txtDefinicion._PermitirConfigUser = true;
            // 
            // txtDefinicion._PropiedadesDeEstilos
            // 
            txtDefinicion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            txtDefinicion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            txtDefinicion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            txtDefinicion._SoloNumeros = false;
            txtDefinicion._Tactil_Teclat_Numeric = false;
            txtDefinicion._Tooltip = "";
            txtDefinicion._UsuarioPermiteConfigUser = false;
            txtDefinicion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtDefinicion.Location = new System.Drawing.Point(69, 28);
            txtDefinicion.Name = "txtDefinicion";
            txtDefinicion.Size = new System.Drawing.Size(580, 24);
            txtDefinicion.TabIndex = 24;
            // 
            // tabOpciones
            // 
            tabOpciones.BackColor = System.Drawing.SystemColors.Control;
            tabOpciones.Controls.Add(tableLayoutOpciones);
            tabOpciones.Location = new System.Drawing.Point(4, 25);
            tabOpciones.Name = "tabOpciones";
            tabOpciones.Padding = new System.Windows.Forms.Padding(3);
            tabOpciones.Size = new System.Drawing.Size(931, 471);
            tabOpciones.TabIndex = 1;
            tabOpciones.Text = "Opciones";
            // 
            // tableLayoutOpciones
            // 
            tableLayoutOpciones.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tableLayoutOpciones.ColumnCount = 1;
            tableLayoutOpciones.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutOpciones.Controls.Add(ewPanelHorario, 0, 0);
            tableLayoutOpciones.Controls.Add(ewPanelDesVale, 0, 1);
            tableLayoutOpciones.Controls.Add(ewPanelCajon, 0, 2);
            tableLayoutOpciones.Controls.Add(ewPanelAviso, 0, 3);
            tableLayoutOpciones.Location = new System.Drawing.Point(19, 0);
            tableLayoutOpciones.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutOpciones.Name = "tableLayoutOpciones";
            tableLayoutOpciones.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            tableLayoutOpciones.RowCount = 4;
            tableLayoutOpciones.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutOpciones.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutOpciones.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutOpciones.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutOpciones.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutOpciones.Size = new System.Drawing.Size(897, 462);
            tableLayoutOpciones.TabIndex = 0;
            // 
            // ewPanelHorario
            // 
            ewPanelHorario._Panel.AllowDrop = true;
            ewPanelHorario._Panel.AutoSize = true;
            ewPanelHorario._Panel.Controls.Add(ewlabel6);
            ewPanelHorario._Panel.Controls.Add(horaFin);
            ewPanelHorario._Panel.Controls.Add(ewlabel5);
            ewPanelHorario._Panel.Controls.Add(horaIni);
            ewPanelHorario._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            ewPanelHorario._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewPanelHorario._Panel.Location = new System.Drawing.Point(0, 0);
            ewPanelHorario._Panel.Margin = new System.Windows.Forms.Padding(4);
            ewPanelHorario._Panel.Name = "_Panel";
            ewPanelHorario._Panel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            ewPanelHorario._Panel.Size = new System.Drawing.Size(897, 74);
            ewPanelHorario._Panel.TabIndex = 1;
            ewPanelHorario._Titulo = "Horario de ventas";
            ewPanelHorario.AllowDrop = true;
            ewPanelHorario.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ewPanelHorario.BackColor = System.Drawing.SystemColors.Control;
            ewPanelHorario.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewPanelHorario.Location = new System.Drawing.Point(0, 1);
            ewPanelHorario.Margin = new System.Windows.Forms.Padding(0);
            ewPanelHorario.Name = "ewPanelHorario";
            ewPanelHorario.Size = new System.Drawing.Size(897, 74);
            ewPanelHorario.TabIndex = 1;
            // 
            // ewlabel6
            // 
            ewlabel6._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabel6.AutoSize = true;
            ewlabel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel6.Location = new System.Drawing.Point(195, 40);
            ewlabel6.Name = "ewlabel6";
            ewlabel6.Size = new System.Drawing.Size(68, 17);
            ewlabel6.TabIndex = 3;
            ewlabel6.Text = "Hora final:";
            // 
            // horaFin
            // 
            horaFin._ErrorValidation = false;
            horaFin.CustomFormat = "HH:mm";
            horaFin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            horaFin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            horaFin.Location = new System.Drawing.Point(267, 37);
            horaFin.Name = "horaFin";
            horaFin.ShowUpDown = true;
            horaFin.Size = new System.Drawing.Size(70, 24);
            horaFin.TabIndex = 2;
            horaFin.Value = new System.DateTime(9998, 12, 30, 0, 0, 0, 0);
            // 
            // ewlabel5
            // 
            ewlabel5._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabel5.AutoSize = true;
            ewlabel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel5.Location = new System.Drawing.Point(15, 40);
            ewlabel5.Name = "ewlabel5";
            ewlabel5.Size = new System.Drawing.Size(76, 17);
            ewlabel5.TabIndex = 2;
            ewlabel5.Text = "Hora inicial:";
            // 
            // horaIni
            // 
            horaIni._ErrorValidation = false;
            horaIni.CustomFormat = "HH:mm";
            horaIni.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            horaIni.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            horaIni.Location = new System.Drawing.Point(96, 37);
            horaIni.Name = "horaIni";
            horaIni.ShowUpDown = true;
            horaIni.Size = new System.Drawing.Size(70, 24);
            horaIni.TabIndex = 1;
            horaIni.Value = new System.DateTime(9998, 12, 30, 0, 0, 0, 0);
            // 
            // ewPanelDesVale
            // 
            ewPanelDesVale._Panel.AllowDrop = true;
            ewPanelDesVale._Panel.AutoSize = true;
            ewPanelDesVale._Panel.Controls.Add(txtVale);
            ewPanelDesVale._Panel.Controls.Add(ewlabel8);
            ewPanelDesVale._Panel.Controls.Add(txtFCobro);
            ewPanelDesVale._Panel.Controls.Add(chEfectivo);
            ewPanelDesVale._Panel.Controls.Add(ewlabel10);
            ewPanelDesVale._Panel.Controls.Add(ewlabel9);
            ewPanelDesVale._Panel.Controls.Add(spCaduca);
            ewPanelDesVale._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            ewPanelDesVale._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewPanelDesVale._Panel.Location = new System.Drawing.Point(0, 0);
            ewPanelDesVale._Panel.Margin = new System.Windows.Forms.Padding(4);
            ewPanelDesVale._Panel.Name = "_Panel";
            ewPanelDesVale._Panel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            ewPanelDesVale._Panel.Size = new System.Drawing.Size(897, 104);
            ewPanelDesVale._Panel.TabIndex = 1;
            ewPanelDesVale._Titulo = "Descripción de vales";
            ewPanelDesVale.AllowDrop = true;
            ewPanelDesVale.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ewPanelDesVale.BackColor = System.Drawing.SystemColors.Control;
            ewPanelDesVale.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewPanelDesVale.Location = new System.Drawing.Point(0, 75);
            ewPanelDesVale.Margin = new System.Windows.Forms.Padding(0);
            ewPanelDesVale.Name = "ewPanelDesVale";
            ewPanelDesVale.Size = new System.Drawing.Size(897, 104);
            ewPanelDesVale.TabIndex = 1;
            // 
            // txtVale
            // 
            txtVale._Alto_Despleg_Combo = 106;
            txtVale._Ancho_Despleg_Combo = 197;
            txtVale._AnchoCombo = 0;
            txtVale._Autoload_Mante_FirstValue = false;
            txtVale._Browser_Campo_Predet = "CODIGO";
            txtVale._Browser_Campos = "CODIGO,NOMBRE";
            txtVale._Browser_Clave = "CODIGO";
            txtVale._Browser_Database = "TPV";
            txtVale._Browser_Tabla = "DEFVALES";
            txtVale._Browser_Titulo = "Listado de definición de vales";
            txtVale._Browser_Titulos_Campos = "Código,Nombre";
            txtVale._CaracterAncho = ' ';
            txtVale._Clave = "CODIGO";
            txtVale._ColumnasMultiLine = (System.Collections.Generic.Dictionary<string, int>)resources.GetObject("txtVale._ColumnasMultiLine");
            txtVale._Consultar_Usuario_Seleccion_Multiple = true;
            txtVale._CrearManteSiCodigoNoExiste = true;
            txtVale._Database = "TPV";
            txtVale._DesactivarRespuestasAutomaticas = false;
            txtVale._DescripcionError = "";
            txtVale._DescripcionOpcional = null;
            txtVale._EditMode = false;
            txtVale._Esconder_Label = true;
            txtVale._EsOpcionalConfigUser = false;
            txtVale._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtVale._Len = 2;
            txtVale._ListaTodosCodigos = (System.Collections.Generic.List<string>)resources.GetObject("txtVale._ListaTodosCodigos");
            txtVale._Mante = "DEFVALES";
            txtVale._Mensaje_No_Existe = "El código de definición de vale no existe";
            txtVale._MensajeNoSePuedeCrear = "El código no es válido.";
            txtVale._Mostrar_Mensaje = true;
            txtVale._Nombre = "NOMBRE";
            txtVale._PermitirConfigUser = true;
            txtVale._PermitirFiltradoAutomaticoTextoParcial = true;
            txtVale._Relleno = '0';
            txtVale._Tabla = "DEFVALES";
            txtVale._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            txtVale._UsuarioPermiteConfigUser = false;
            txtVale._Valor_Vacio = true;
            txtVale.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtVale.Location = new System.Drawing.Point(152, 37);
            txtVale.Margin = new System.Windows.Forms.Padding(2);
            txtVale.Name = "txtVale";
            txtVale.Size = new System.Drawing.Size(225, 25);
            txtVale.TabIndex = 3;
            // 
            // ewlabel8
            // 
            ewlabel8._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabel8.AutoSize = true;
            ewlabel8.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel8.Location = new System.Drawing.Point(15, 40);
            ewlabel8.Name = "ewlabel8";
            ewlabel8.Size = new System.Drawing.Size(133, 17);
            ewlabel8.TabIndex = 0;
            ewlabel8.Text = "Mensaje por defecto:";
            // 
            // txtFCobro
            // 
            txtFCobro._Alto_Despleg_Combo = 106;
            txtFCobro._Ancho_Despleg_Combo = 197;
            txtFCobro._AnchoCombo = 0;
            txtFCobro._Autoload_Mante_FirstValue = false;
            txtFCobro._Browser_Campo_Predet = "nombre";
            txtFCobro._Browser_Campos = "codigo,nombre";
            txtFCobro._Browser_Clave = "CODIGO";
            txtFCobro._Browser_Database = "tpv";
            txtFCobro._Browser_Tabla = "f_cobros";
            txtFCobro._Browser_Titulo = "Listado de formas de cobro";
            txtFCobro._Browser_Titulos_Campos = "Código,Nombre";
            txtFCobro._CaracterAncho = ' ';
            txtFCobro._Clave = "codigo";
            txtFCobro._ColumnasMultiLine = (System.Collections.Generic.Dictionary<string, int>)resources.GetObject("txtFCobro._ColumnasMultiLine");
            txtFCobro._Consultar_Usuario_Seleccion_Multiple = true;
            txtFCobro._CrearManteSiCodigoNoExiste = true;
            txtFCobro._Database = "tpv";
            txtFCobro._DesactivarRespuestasAutomaticas = false;
            txtFCobro._DescripcionError = "";
            txtFCobro._DescripcionOpcional = null;
            txtFCobro._EditMode = false;
            txtFCobro._Esconder_Label = true;
            txtFCobro._EsOpcionalConfigUser = false;
            txtFCobro._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtFCobro._Len = 2;
            txtFCobro._ListaTodosCodigos = (System.Collections.Generic.List<string>)resources.GetObject("txtFCobro._ListaTodosCodigos");
            txtFCobro._Mante = "f_cobros";
            txtFCobro._Mensaje_No_Existe = "El código de la forma de cobro no existe";
            txtFCobro._MensajeNoSePuedeCrear = "El código no es válido.";
            txtFCobro._Mostrar_Mensaje = true;
            txtFCobro._Nombre = "nombre";
            txtFCobro._PermitirConfigUser = true;
            txtFCobro._PermitirFiltradoAutomaticoTextoParcial = true;
            txtFCobro._Relleno = '0';
            txtFCobro._Tabla = "f_cobros";
            txtFCobro._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            txtFCobro._UsuarioPermiteConfigUser = false;
            txtFCobro._Valor_Vacio = true;
            txtFCobro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtFCobro.Location = new System.Drawing.Point(152, 67);
            txtFCobro.Margin = new System.Windows.Forms.Padding(2);
            txtFCobro.Name = "txtFCobro";
            txtFCobro.Size = new System.Drawing.Size(225, 25);
            txtFCobro.TabIndex = 5;
            // 
            // chEfectivo
            // 
            chEfectivo._DescripcionError = "";
            chEfectivo._DescripcionOpcional = null;
            chEfectivo._EditMode = false;
            chEfectivo._EsOpcionalConfigUser = false;
            chEfectivo._GuardarEnSettings = false;
            chEfectivo._OpcionConfiguracion = "";
            chEfectivo._PermitirConfigUser = true;
            // 
            // chEfectivo._PropiedadesDeEstilos
            // 
            chEfectivo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            chEfectivo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            chEfectivo._UsuarioPermiteConfigUser = false;
            chEfectivo.AutoSize = true;
            chEfectivo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            chEfectivo.Location = new System.Drawing.Point(386, 38);
            chEfectivo.Name = "chEfectivo";
            chEfectivo.Size = new System.Drawing.Size(219, 21);
            chEfectivo.TabIndex = 4;
            chEfectivo.Text = "Permitir devoluciones en efectivo";
            chEfectivo.UseVisualStyleBackColor = true;
            // 
            // ewlabel10
            // 
            ewlabel10._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabel10.AutoSize = true;
            ewlabel10.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel10.Location = new System.Drawing.Point(386, 70);
            ewlabel10.Name = "ewlabel10";
            ewlabel10.Size = new System.Drawing.Size(119, 17);
            ewlabel10.TabIndex = 5;
            ewlabel10.Text = "Días de caducidad:";
            // 
            // ewlabel9
            // 
            ewlabel9._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabel9.AutoSize = true;
            ewlabel9.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel9.Location = new System.Drawing.Point(15, 70);
            ewlabel9.Name = "ewlabel9";
            ewlabel9.Size = new System.Drawing.Size(106, 17);
            ewlabel9.TabIndex = 3;
            ewlabel9.Text = "Código de vales:";
            // 
            // spCaduca
            // 
            spCaduca._DescripcionError = "";
            spCaduca._DescripcionOpcional = null;
            spCaduca._EditMode = false;
            spCaduca._ErrorValidation = false;
            spCaduca._EsOpcionalConfigUser = false;
            spCaduca._PermitirConfigUser = true;
            // 
            // spCaduca._PropiedadesDeEstilos
            // 
            spCaduca._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            spCaduca._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            spCaduca._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            spCaduca._ReadOnly = false;
            spCaduca._SelectOnEntry = false;
            spCaduca._Tooltip = "";
            spCaduca._UsuarioPermiteConfigUser = false;
            spCaduca.BackColor = System.Drawing.SystemColors.Window;
            spCaduca.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            spCaduca.ForeColor = System.Drawing.SystemColors.ControlText;
            spCaduca.Location = new System.Drawing.Point(540, 67);
            spCaduca.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            spCaduca.Name = "spCaduca";
            spCaduca.Size = new System.Drawing.Size(61, 24);
            spCaduca.TabIndex = 6;
            spCaduca.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            spCaduca.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewPanelCajon
            // 
            ewPanelCajon._Panel.AllowDrop = true;
            ewPanelCajon._Panel.AutoSize = true;
            ewPanelCajon._Panel.Controls.Add(ewlabel11);
            ewPanelCajon._Panel.Controls.Add(rbEntrar);
            ewPanelCajon._Panel.Controls.Add(rbSalir);
            ewPanelCajon._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            ewPanelCajon._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewPanelCajon._Panel.Location = new System.Drawing.Point(0, 0);
            ewPanelCajon._Panel.Margin = new System.Windows.Forms.Padding(4);
            ewPanelCajon._Panel.Name = "_Panel";
            ewPanelCajon._Panel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            ewPanelCajon._Panel.Size = new System.Drawing.Size(897, 72);
            ewPanelCajon._Panel.TabIndex = 1;
            ewPanelCajon._Titulo = "Apertura de cajón";
            ewPanelCajon.AllowDrop = true;
            ewPanelCajon.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ewPanelCajon.BackColor = System.Drawing.SystemColors.Control;
            ewPanelCajon.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewPanelCajon.Location = new System.Drawing.Point(0, 179);
            ewPanelCajon.Margin = new System.Windows.Forms.Padding(0);
            ewPanelCajon.Name = "ewPanelCajon";
            ewPanelCajon.Size = new System.Drawing.Size(897, 72);
            ewPanelCajon.TabIndex = 1;
            // 
            // ewlabel11
            // 
            ewlabel11._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabel11.AutoSize = true;
            ewlabel11.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel11.Location = new System.Drawing.Point(15, 40);
            ewlabel11.Name = "ewlabel11";
            ewlabel11.Size = new System.Drawing.Size(89, 17);
            ewlabel11.TabIndex = 0;
            ewlabel11.Text = "Abrir cajón al:";
            // 
            // rbEntrar
            // 
            // 
            // rbEntrar._PropiedadesDeEstilos
            // 
            rbEntrar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            rbEntrar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            rbEntrar.AutoSize = true;
            rbEntrar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            rbEntrar.Location = new System.Drawing.Point(114, 38);
            rbEntrar.Name = "rbEntrar";
            rbEntrar.Size = new System.Drawing.Size(207, 21);
            rbEntrar.TabIndex = 7;
            rbEntrar.TabStop = true;
            rbEntrar.Text = "entrar en la pantalla de cobros";
            rbEntrar.UseVisualStyleBackColor = true;
            // 
            // rbSalir
            // 
            // 
            // rbSalir._PropiedadesDeEstilos
            // 
            rbSalir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            rbSalir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            rbSalir.AutoSize = true;
            rbSalir.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            rbSalir.Location = new System.Drawing.Point(329, 38);
            rbSalir.Name = "rbSalir";
            rbSalir.Size = new System.Drawing.Size(197, 21);
            rbSalir.TabIndex = 8;
            rbSalir.TabStop = true;
            rbSalir.Text = "salir de la pantalla de cobros";
            rbSalir.UseVisualStyleBackColor = true;
            // 
            // ewPanelAviso
            // 
            ewPanelAviso._Panel.Controls.Add(txtFicheroSonido);
            ewPanelAviso._Panel.Controls.Add(ewlabel13);
            ewPanelAviso._Panel.Controls.Add(chAvisoNoExista);
            ewPanelAviso._Panel.Controls.Add(btSelectFichero);
            ewPanelAviso._Panel.Location = new System.Drawing.Point(0, 0);
            ewPanelAviso._Panel.Name = "_Panel";
            ewPanelAviso._Panel.Size = new System.Drawing.Size(873, 146);
            ewPanelAviso._Panel.TabIndex = 1;
            ewPanelAviso._Titulo = "Aviso";
            ewPanelAviso.AllowDrop = true;
            ewPanelAviso.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ewPanelAviso.BackColor = System.Drawing.SystemColors.Control;
            ewPanelAviso.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewPanelAviso.Location = new System.Drawing.Point(0, 251);
            ewPanelAviso.Margin = new System.Windows.Forms.Padding(0);
            ewPanelAviso.Name = "ewPanelAviso";
            ewPanelAviso.Size = new System.Drawing.Size(897, 146);
            ewPanelAviso.TabIndex = 1;
            // 
            // txtFicheroSonido
            // 
            txtFicheroSonido._CanChangeStyle = false;
            txtFicheroSonido._DescripcionError = "";
            txtFicheroSonido._DescripcionOpcional = null;
            txtFicheroSonido._EditMode = false;
            txtFicheroSonido._ErrorValidation = false;
            txtFicheroSonido._EsOpcionalConfigUser = false;
            txtFicheroSonido._NoMostrarTecladoTactil = false;
            txtFicheroSonido._PasswordChar = '\0';
            txtFicheroSonido._PermitirConfigUser = true;
            // 
            // txtFicheroSonido._PropiedadesDeEstilos
            // 
            txtFicheroSonido._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            txtFicheroSonido._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            txtFicheroSonido._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            txtFicheroSonido._SoloNumeros = false;
            txtFicheroSonido._Tactil_Teclat_Numeric = false;
            txtFicheroSonido._Tooltip = "";
            txtFicheroSonido._UsuarioPermiteConfigUser = false;
            txtFicheroSonido.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtFicheroSonido.Location = new System.Drawing.Point(115, 67);
            txtFicheroSonido.Name = "txtFicheroSonido";
            txtFicheroSonido.Size = new System.Drawing.Size(455, 24);
            txtFicheroSonido.TabIndex = 22;
            // 
            // ewlabel13
            // 
            ewlabel13._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabel13.AutoSize = true;
            ewlabel13.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel13.ForeColor = System.Drawing.Color.Black;
            ewlabel13.Location = new System.Drawing.Point(15, 71);
            ewlabel13.Name = "ewlabel13";
            ewlabel13.Size = new System.Drawing.Size(97, 17);
            ewlabel13.TabIndex = 20;
            ewlabel13.Text = "Fichero sonido:";
            // 
            // chAvisoNoExista
            // 
            chAvisoNoExista._DescripcionError = "";
            chAvisoNoExista._DescripcionOpcional = null;
            chAvisoNoExista._EditMode = false;
            chAvisoNoExista._EsOpcionalConfigUser = false;
            chAvisoNoExista._GuardarEnSettings = false;
            chAvisoNoExista._OpcionConfiguracion = "";
            chAvisoNoExista._PermitirConfigUser = true;
            // 
            // chAvisoNoExista._PropiedadesDeEstilos
            // 
            chAvisoNoExista._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            chAvisoNoExista._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            chAvisoNoExista._UsuarioPermiteConfigUser = false;
            chAvisoNoExista.AutoSize = true;
            chAvisoNoExista.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            chAvisoNoExista.Location = new System.Drawing.Point(18, 38);
            chAvisoNoExista.Name = "chAvisoNoExista";
            chAvisoNoExista.Size = new System.Drawing.Size(226, 21);
            chAvisoNoExista.TabIndex = 18;
            chAvisoNoExista.Text = "Avisar cuando el artículo no exista";
            chAvisoNoExista.UseVisualStyleBackColor = true;
            // 
            // btSelectFichero
            // 
            btSelectFichero._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            // 
            // btSelectFichero._PropiedadesDeEstilos
            // 
            btSelectFichero._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            btSelectFichero._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            btSelectFichero._Tooltip = "";
            btSelectFichero.Font = new System.Drawing.Font("Arial", 9F);
            btSelectFichero.Location = new System.Drawing.Point(576, 67);
            btSelectFichero.Name = "btSelectFichero";
            btSelectFichero.Size = new System.Drawing.Size(24, 24);
            btSelectFichero.TabIndex = 17;
            btSelectFichero.Text = "...";
            btSelectFichero.UseVisualStyleBackColor = true;
            // 
            // tabTPVImpresion
            // 
            tabTPVImpresion.BackColor = System.Drawing.SystemColors.Control;
            tabTPVImpresion.Controls.Add(ewtablelayoutpanel6);
            tabTPVImpresion.Location = new System.Drawing.Point(4, 25);
            tabTPVImpresion.Name = "tabTPVImpresion";
            tabTPVImpresion.Size = new System.Drawing.Size(931, 471);
            tabTPVImpresion.TabIndex = 5;
            tabTPVImpresion.Text = "Impresión";
            // 
            // ewtablelayoutpanel6
            // 
            ewtablelayoutpanel6.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ewtablelayoutpanel6.ColumnCount = 1;
            ewtablelayoutpanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            ewtablelayoutpanel6.Controls.Add(ewPanelTitulo25, 0, 1);
            ewtablelayoutpanel6.Controls.Add(ewPanelTitulo26, 0, 0);
            ewtablelayoutpanel6.Controls.Add(ewPanelTitulo27, 0, 2);
            ewtablelayoutpanel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewtablelayoutpanel6.Location = new System.Drawing.Point(19, 0);
            ewtablelayoutpanel6.Name = "ewtablelayoutpanel6";
            ewtablelayoutpanel6.RowCount = 3;
            ewtablelayoutpanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            ewtablelayoutpanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            ewtablelayoutpanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            ewtablelayoutpanel6.Size = new System.Drawing.Size(888, 462);
            ewtablelayoutpanel6.TabIndex = 0;
            // 
            // ewPanelTitulo25
            // 
            // 
            // ewPanelTitulo25._Panel
            // 
            ewPanelTitulo25._Panel.AllowDrop = true;
            ewPanelTitulo25._Panel.AutoSize = true;
            ewPanelTitulo25._Panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewPanelTitulo25._Panel.Controls.Add(ewlblCopiasComprobante);
            ewPanelTitulo25._Panel.Controls.Add(spCopiasComprobante);
            ewPanelTitulo25._Panel.Controls.Add(ewlabel4);
            ewPanelTitulo25._Panel.Controls.Add(spCopiasEnt);
            ewPanelTitulo25._Panel.Controls.Add(spCopiasVar);
            ewPanelTitulo25._Panel.Controls.Add(spCopiasVal);
            ewPanelTitulo25._Panel.Controls.Add(ewlabel3);
            ewPanelTitulo25._Panel.Controls.Add(ewlabel2);
            ewPanelTitulo25._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            ewPanelTitulo25._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewPanelTitulo25._Panel.Location = new System.Drawing.Point(0, 0);
            ewPanelTitulo25._Panel.Margin = new System.Windows.Forms.Padding(4);
            ewPanelTitulo25._Panel.Name = "_Panel";
            ewPanelTitulo25._Panel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            ewPanelTitulo25._Panel.Size = new System.Drawing.Size(888, 156);
            ewPanelTitulo25._Panel.TabIndex = 1;
            ewPanelTitulo25._Titulo = "Impresión de documentos";
            ewPanelTitulo25.AllowDrop = true;
            ewPanelTitulo25.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ewPanelTitulo25.AutoSize = true;
            ewPanelTitulo25.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewPanelTitulo25.BackColor = System.Drawing.SystemColors.Control;
            ewPanelTitulo25.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewPanelTitulo25.Location = new System.Drawing.Point(0, 150);
            ewPanelTitulo25.Margin = new System.Windows.Forms.Padding(0);
            ewPanelTitulo25.Name = "ewPanelTitulo25";
            ewPanelTitulo25.Size = new System.Drawing.Size(888, 156);
            ewPanelTitulo25.TabIndex = 0;
            // 
            // ewlblCopiasComprobante
            // 
            ewlblCopiasComprobante._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlblCopiasComprobante.AutoSize = true;
            ewlblCopiasComprobante.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlblCopiasComprobante.Location = new System.Drawing.Point(15, 127);
            ewlblCopiasComprobante.Name = "ewlblCopiasComprobante";
            ewlblCopiasComprobante.Size = new System.Drawing.Size(233, 17);
            ewlblCopiasComprobante.TabIndex = 22;
            ewlblCopiasComprobante.Text = "Nº copias comprobante de impresión:";
            // 
            // spCopiasComprobante
            // 
            spCopiasComprobante._DescripcionError = "";
            spCopiasComprobante._DescripcionOpcional = null;
            spCopiasComprobante._EditMode = false;
            spCopiasComprobante._ErrorValidation = false;
            spCopiasComprobante._EsOpcionalConfigUser = false;
            spCopiasComprobante._PermitirConfigUser = true;
            // 
            // spCopiasComprobante._PropiedadesDeEstilos
            // 
            spCopiasComprobante._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            spCopiasComprobante._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            spCopiasComprobante._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            spCopiasComprobante._ReadOnly = false;
            spCopiasComprobante._SelectOnEntry = false;
            spCopiasComprobante._Tooltip = "";
            spCopiasComprobante._UsuarioPermiteConfigUser = false;
            spCopiasComprobante.BackColor = System.Drawing.SystemColors.Window;
            spCopiasComprobante.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            spCopiasComprobante.ForeColor = System.Drawing.SystemColors.ControlText;
            spCopiasComprobante.Location = new System.Drawing.Point(257, 124);
            spCopiasComprobante.Name = "spCopiasComprobante";
            spCopiasComprobante.Size = new System.Drawing.Size(61, 24);
            spCopiasComprobante.TabIndex = 23;
            spCopiasComprobante.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            spCopiasComprobante.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewlabel4
            // 
            ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabel4.AutoSize = true;
            ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel4.Location = new System.Drawing.Point(15, 97);
            ewlabel4.Name = "ewlabel4";
            ewlabel4.Size = new System.Drawing.Size(153, 17);
            ewlabel4.TabIndex = 20;
            ewlabel4.Text = "Nº copias cobros varios:";
            // 
            // spCopiasEnt
            // 
            spCopiasEnt._DescripcionError = "";
            spCopiasEnt._DescripcionOpcional = null;
            spCopiasEnt._EditMode = false;
            spCopiasEnt._ErrorValidation = false;
            spCopiasEnt._EsOpcionalConfigUser = false;
            spCopiasEnt._PermitirConfigUser = true;
            // 
            // spCopiasEnt._PropiedadesDeEstilos
            // 
            spCopiasEnt._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            spCopiasEnt._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            spCopiasEnt._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            spCopiasEnt._ReadOnly = false;
            spCopiasEnt._SelectOnEntry = false;
            spCopiasEnt._Tooltip = "";
            spCopiasEnt._UsuarioPermiteConfigUser = false;
            spCopiasEnt.BackColor = System.Drawing.SystemColors.Window;
            spCopiasEnt.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            spCopiasEnt.ForeColor = System.Drawing.SystemColors.ControlText;
            spCopiasEnt.Location = new System.Drawing.Point(257, 34);
            spCopiasEnt.Name = "spCopiasEnt";
            spCopiasEnt.Size = new System.Drawing.Size(61, 24);
            spCopiasEnt.TabIndex = 17;
            spCopiasEnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            spCopiasEnt.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // spCopiasVar
            // 
            spCopiasVar._DescripcionError = "";
            spCopiasVar._DescripcionOpcional = null;
            spCopiasVar._EditMode = false;
            spCopiasVar._ErrorValidation = false;
            spCopiasVar._EsOpcionalConfigUser = false;
            spCopiasVar._PermitirConfigUser = true;
            // 
            // spCopiasVar._PropiedadesDeEstilos
            // 
            spCopiasVar._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            spCopiasVar._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            spCopiasVar._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            spCopiasVar._ReadOnly = false;
            spCopiasVar._SelectOnEntry = false;
            spCopiasVar._Tooltip = "";
            spCopiasVar._UsuarioPermiteConfigUser = false;
            spCopiasVar.BackColor = System.Drawing.SystemColors.Window;
            spCopiasVar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            spCopiasVar.ForeColor = System.Drawing.SystemColors.ControlText;
            spCopiasVar.Location = new System.Drawing.Point(257, 94);
            spCopiasVar.Name = "spCopiasVar";
            spCopiasVar.Size = new System.Drawing.Size(61, 24);
            spCopiasVar.TabIndex = 21;
            spCopiasVar.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            spCopiasVar.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // spCopiasVal
            // 
            spCopiasVal._DescripcionError = "";
            spCopiasVal._DescripcionOpcional = null;
            spCopiasVal._EditMode = false;
            spCopiasVal._ErrorValidation = false;
            spCopiasVal._EsOpcionalConfigUser = false;
            spCopiasVal._PermitirConfigUser = true;
            // 
            // spCopiasVal._PropiedadesDeEstilos
            // 
            spCopiasVal._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            spCopiasVal._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            spCopiasVal._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            spCopiasVal._ReadOnly = false;
            spCopiasVal._SelectOnEntry = false;
            spCopiasVal._Tooltip = "";
            spCopiasVal._UsuarioPermiteConfigUser = false;
            spCopiasVal.BackColor = System.Drawing.SystemColors.Window;
            spCopiasVal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            spCopiasVal.ForeColor = System.Drawing.SystemColors.ControlText;
            spCopiasVal.Location = new System.Drawing.Point(257, 64);
            spCopiasVal.Name = "spCopiasVal";
            spCopiasVal.Size = new System.Drawing.Size(61, 24);
            spCopiasVal.TabIndex = 19;
            spCopiasVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            spCopiasVal.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewlabel3
            // 
            ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabel3.AutoSize = true;
            ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel3.Location = new System.Drawing.Point(15, 67);
            ewlabel3.Name = "ewlabel3";
            ewlabel3.Size = new System.Drawing.Size(102, 17);
            ewlabel3.TabIndex = 18;
            ewlabel3.Text = "Nº copias vales:";
            // 
            // ewlabel2
            // 
            ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabel2.AutoSize = true;
            ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel2.Location = new System.Drawing.Point(15, 37);
            ewlabel2.Name = "ewlabel2";
            ewlabel2.Size = new System.Drawing.Size(177, 17);
            ewlabel2.TabIndex = 16;
            ewlabel2.Text = "Nº copias entregas a cuenta:";
            // 
            // ewPanelTitulo26
            // 
            // 
            // ewPanelTitulo26._Panel
            // 
            ewPanelTitulo26._Panel.AllowDrop = true;
            ewPanelTitulo26._Panel.AutoSize = true;
            ewPanelTitulo26._Panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewPanelTitulo26._Panel.Controls.Add(panel11);
            ewPanelTitulo26._Panel.Controls.Add(chImpFCobros);
            ewPanelTitulo26._Panel.Controls.Add(ewlabel1);
            ewPanelTitulo26._Panel.Controls.Add(spCopiasTic);
            ewPanelTitulo26._Panel.Controls.Add(chAgrupArt);
            ewPanelTitulo26._Panel.Controls.Add(chImpTicEnt);
            ewPanelTitulo26._Panel.Controls.Add(chImpEnvio);
            ewPanelTitulo26._Panel.Controls.Add(chImpTicVal);
            ewPanelTitulo26._Panel.Controls.Add(chImpEntregas);
            ewPanelTitulo26._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            ewPanelTitulo26._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewPanelTitulo26._Panel.Location = new System.Drawing.Point(0, 0);
            ewPanelTitulo26._Panel.Margin = new System.Windows.Forms.Padding(4);
            ewPanelTitulo26._Panel.Name = "_Panel";
            ewPanelTitulo26._Panel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            ewPanelTitulo26._Panel.Size = new System.Drawing.Size(888, 150);
            ewPanelTitulo26._Panel.TabIndex = 1;
            ewPanelTitulo26._Titulo = "Impresión de tickets";
            ewPanelTitulo26.AllowDrop = true;
            ewPanelTitulo26.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ewPanelTitulo26.AutoSize = true;
            ewPanelTitulo26.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewPanelTitulo26.BackColor = System.Drawing.SystemColors.Control;
            ewPanelTitulo26.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewPanelTitulo26.Location = new System.Drawing.Point(0, 0);
            ewPanelTitulo26.Margin = new System.Windows.Forms.Padding(0);
            ewPanelTitulo26.Name = "ewPanelTitulo26";
            ewPanelTitulo26.Size = new System.Drawing.Size(888, 150);
            ewPanelTitulo26.TabIndex = 1;
            // 
            // panel11
            // 
            panel11.Controls.Add(ewlabel40);
            panel11.Controls.Add(rbSi);
            panel11.Controls.Add(rbPreguntar);
            panel11.Controls.Add(rbNo);
            panel11.Location = new System.Drawing.Point(529, 53);
            panel11.Name = "panel11";
            panel11.Size = new System.Drawing.Size(291, 63);
            panel11.TabIndex = 21;
            // 
            // ewlabel40
            // 
            ewlabel40._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabel40.AutoSize = true;
            ewlabel40.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel40.Location = new System.Drawing.Point(6, 10);
            ewlabel40.Name = "ewlabel40";
            ewlabel40.Size = new System.Drawing.Size(87, 17);
            ewlabel40.TabIndex = 16;
            ewlabel40.Text = "IVA en tickets:";
            // 
            // rbSi
            // 
            // 
            // rbSi._PropiedadesDeEstilos
            // 
            rbSi._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            rbSi._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            rbSi.AutoSize = true;
            rbSi.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            rbSi.Location = new System.Drawing.Point(9, 32);
            rbSi.Name = "rbSi";
            rbSi.Size = new System.Drawing.Size(36, 21);
            rbSi.TabIndex = 15;
            rbSi.TabStop = true;
            rbSi.Text = "Sí";
            rbSi.UseVisualStyleBackColor = true;
            // 
            // rbPreguntar
            // 
            // 
            // rbPreguntar._PropiedadesDeEstilos
            // 
            rbPreguntar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            rbPreguntar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            rbPreguntar.AutoSize = true;
            rbPreguntar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            rbPreguntar.Location = new System.Drawing.Point(101, 32);
            rbPreguntar.Name = "rbPreguntar";
            rbPreguntar.Size = new System.Drawing.Size(83, 21);
            rbPreguntar.TabIndex = 17;
            rbPreguntar.TabStop = true;
            rbPreguntar.Text = "Preguntar";
            rbPreguntar.UseVisualStyleBackColor = true;
            // 
            // rbNo
            // 
            // 
            // rbNo._PropiedadesDeEstilos
            // 
            rbNo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            rbNo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            rbNo.AutoSize = true;
            rbNo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            rbNo.Location = new System.Drawing.Point(53, 32);
            rbNo.Name = "rbNo";
            rbNo.Size = new System.Drawing.Size(44, 21);
            rbNo.TabIndex = 16;
            rbNo.TabStop = true;
            rbNo.Text = "No";
            rbNo.UseVisualStyleBackColor = true;
            // 
            // chImpFCobros
            // 
            chImpFCobros._DescripcionError = "";
            chImpFCobros._DescripcionOpcional = null;
            chImpFCobros._EditMode = false;
            chImpFCobros._EsOpcionalConfigUser = false;
            chImpFCobros._GuardarEnSettings = false;
            chImpFCobros._OpcionConfiguracion = "";
            chImpFCobros._PermitirConfigUser = true;
            // 
            // chImpFCobros._PropiedadesDeEstilos
            // 
            chImpFCobros._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            chImpFCobros._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            chImpFCobros._UsuarioPermiteConfigUser = false;
            chImpFCobros.AutoSize = true;
            chImpFCobros.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            chImpFCobros.Location = new System.Drawing.Point(17, 63);
            chImpFCobros.Name = "chImpFCobros";
            chImpFCobros.Size = new System.Drawing.Size(179, 21);
            chImpFCobros.TabIndex = 15;
            chImpFCobros.Text = "Imprimir formas de cobro";
            chImpFCobros.UseVisualStyleBackColor = true;
            // 
            // ewlabel1
            // 
            ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabel1.AutoSize = true;
            ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel1.Location = new System.Drawing.Point(15, 35);
            ewlabel1.Name = "ewlabel1";
            ewlabel1.Size = new System.Drawing.Size(109, 17);
            ewlabel1.TabIndex = 14;
            ewlabel1.Text = "Nº copias tickets:";
            // 
            // spCopiasTic
            // 
            spCopiasTic._DescripcionError = "";
            spCopiasTic._DescripcionOpcional = null;
            spCopiasTic._EditMode = false;
            spCopiasTic._ErrorValidation = false;
            spCopiasTic._EsOpcionalConfigUser = false;
            spCopiasTic._PermitirConfigUser = true;
            // 
            // spCopiasTic._PropiedadesDeEstilos
            // 
            spCopiasTic._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            spCopiasTic._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            spCopiasTic._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            spCopiasTic._ReadOnly = false;
            spCopiasTic._SelectOnEntry = false;
            spCopiasTic._Tooltip = "";
            spCopiasTic._UsuarioPermiteConfigUser = false;
            spCopiasTic.BackColor = System.Drawing.SystemColors.Window;
            spCopiasTic.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            spCopiasTic.ForeColor = System.Drawing.SystemColors.ControlText;
            spCopiasTic.Location = new System.Drawing.Point(144, 32);
            spCopiasTic.Name = "spCopiasTic";
            spCopiasTic.Size = new System.Drawing.Size(61, 24);
            spCopiasTic.TabIndex = 15;
            spCopiasTic.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            spCopiasTic.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // chAgrupArt
            // 
            chAgrupArt._DescripcionError = "";
            chAgrupArt._DescripcionOpcional = null;
            chAgrupArt._EditMode = false;
            chAgrupArt._EsOpcionalConfigUser = false;
            chAgrupArt._GuardarEnSettings = false;
            chAgrupArt._OpcionConfiguracion = "";
            chAgrupArt._PermitirConfigUser = true;
            // 
            // chAgrupArt._PropiedadesDeEstilos
            // 
            chAgrupArt._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            chAgrupArt._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            chAgrupArt._UsuarioPermiteConfigUser = false;
            chAgrupArt.AutoSize = true;
            chAgrupArt.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            chAgrupArt.Location = new System.Drawing.Point(239, 63);
            chAgrupArt.Name = "chAgrupArt";
            chAgrupArt.Size = new System.Drawing.Size(261, 21);
            chAgrupArt.TabIndex = 18;
            chAgrupArt.Text = "Agrupar las líneas con el mismo artículo";
            chAgrupArt.UseVisualStyleBackColor = true;
            // 
            // chImpTicEnt
            // 
            chImpTicEnt._DescripcionError = "";
            chImpTicEnt._DescripcionOpcional = null;
            chImpTicEnt._EditMode = false;
            chImpTicEnt._EsOpcionalConfigUser = false;
            chImpTicEnt._GuardarEnSettings = false;
            chImpTicEnt._OpcionConfiguracion = "";
            chImpTicEnt._PermitirConfigUser = true;
            // 
            // chImpTicEnt._PropiedadesDeEstilos
            // 
            chImpTicEnt._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            chImpTicEnt._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            chImpTicEnt._UsuarioPermiteConfigUser = false;
            chImpTicEnt.AutoSize = true;
            chImpTicEnt.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            chImpTicEnt.ForeColor = System.Drawing.Color.Black;
            chImpTicEnt.Location = new System.Drawing.Point(239, 92);
            chImpTicEnt.Name = "chImpTicEnt";
            chImpTicEnt.Size = new System.Drawing.Size(236, 21);
            chImpTicEnt.TabIndex = 19;
            chImpTicEnt.Text = "Imprimir ticket en entregas a cuenta";
            chImpTicEnt.UseVisualStyleBackColor = true;
            // 
            // chImpEnvio
            // 
            chImpEnvio._DescripcionError = "";
            chImpEnvio._DescripcionOpcional = null;
            chImpEnvio._EditMode = false;
            chImpEnvio._EsOpcionalConfigUser = false;
            chImpEnvio._GuardarEnSettings = false;
            chImpEnvio._OpcionConfiguracion = "";
            chImpEnvio._PermitirConfigUser = true;
            // 
            // chImpEnvio._PropiedadesDeEstilos
            // 
            chImpEnvio._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            chImpEnvio._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            chImpEnvio._UsuarioPermiteConfigUser = false;
            chImpEnvio.AutoSize = true;
            chImpEnvio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            chImpEnvio.Location = new System.Drawing.Point(17, 121);
            chImpEnvio.Name = "chImpEnvio";
            chImpEnvio.Size = new System.Drawing.Size(187, 21);
            chImpEnvio.TabIndex = 17;
            chImpEnvio.Text = "Imprimir dirección de envío";
            chImpEnvio.UseVisualStyleBackColor = true;
            // 
            // chImpTicVal
            // 
            chImpTicVal._DescripcionError = "";
            chImpTicVal._DescripcionOpcional = null;
            chImpTicVal._EditMode = false;
            chImpTicVal._EsOpcionalConfigUser = false;
            chImpTicVal._GuardarEnSettings = false;
            chImpTicVal._OpcionConfiguracion = "";
            chImpTicVal._PermitirConfigUser = true;
            // 
            // chImpTicVal._PropiedadesDeEstilos
            // 
            chImpTicVal._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            chImpTicVal._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            chImpTicVal._UsuarioPermiteConfigUser = false;
            chImpTicVal.AutoSize = true;
            chImpTicVal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            chImpTicVal.ForeColor = System.Drawing.Color.Black;
            chImpTicVal.Location = new System.Drawing.Point(239, 121);
            chImpTicVal.Name = "chImpTicVal";
            chImpTicVal.Size = new System.Drawing.Size(161, 21);
            chImpTicVal.TabIndex = 20;
            chImpTicVal.Text = "Imprimir ticket en vales";
            chImpTicVal.UseVisualStyleBackColor = true;
            // 
            // chImpEntregas
            // 
            chImpEntregas._DescripcionError = "";
            chImpEntregas._DescripcionOpcional = null;
            chImpEntregas._EditMode = false;
            chImpEntregas._EsOpcionalConfigUser = false;
            chImpEntregas._GuardarEnSettings = false;
            chImpEntregas._OpcionConfiguracion = "";
            chImpEntregas._PermitirConfigUser = true;
            // 
            // chImpEntregas._PropiedadesDeEstilos
            // 
            chImpEntregas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            chImpEntregas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            chImpEntregas._UsuarioPermiteConfigUser = false;
            chImpEntregas.AutoSize = true;
            chImpEntregas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            chImpEntregas.Location = new System.Drawing.Point(17, 92);
            chImpEntregas.Name = "chImpEntregas";
            chImpEntregas.Size = new System.Drawing.Size(184, 21);
            chImpEntregas.TabIndex = 16;
            chImpEntregas.Text = "Imprimir entregas a cuenta";
            chImpEntregas.UseVisualStyleBackColor = true;
            // 
            // ewPanelTitulo27
            // 
            // 
            // ewPanelTitulo27._Panel
            // 
            ewPanelTitulo27._Panel.AllowDrop = true;
            ewPanelTitulo27._Panel.AutoSize = true;
            ewPanelTitulo27._Panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewPanelTitulo27._Panel.Controls.Add(ewcheckboxSageReports);
            ewPanelTitulo27._Panel.Controls.Add(chLisIvaInc);
            ewPanelTitulo27._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            ewPanelTitulo27._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewPanelTitulo27._Panel.Location = new System.Drawing.Point(0, 0);
            ewPanelTitulo27._Panel.Margin = new System.Windows.Forms.Padding(4);
            ewPanelTitulo27._Panel.Name = "_Panel";
            ewPanelTitulo27._Panel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            ewPanelTitulo27._Panel.Size = new System.Drawing.Size(888, 97);
            ewPanelTitulo27._Panel.TabIndex = 1;
            ewPanelTitulo27._Titulo = "Listados y gráficas";
            ewPanelTitulo27.AllowDrop = true;
            ewPanelTitulo27.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ewPanelTitulo27.AutoSize = true;
            ewPanelTitulo27.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewPanelTitulo27.BackColor = System.Drawing.SystemColors.Control;
            ewPanelTitulo27.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewPanelTitulo27.Location = new System.Drawing.Point(0, 306);
            ewPanelTitulo27.Margin = new System.Windows.Forms.Padding(0);
            ewPanelTitulo27.Name = "ewPanelTitulo27";
            ewPanelTitulo27.Size = new System.Drawing.Size(888, 97);
            ewPanelTitulo27.TabIndex = 2;
            // 
            // ewcheckboxSageReports
            // 
            ewcheckboxSageReports._DescripcionError = "";
            ewcheckboxSageReports._DescripcionOpcional = null;
            ewcheckboxSageReports._EditMode = false;
            ewcheckboxSageReports._EsOpcionalConfigUser = false;
            ewcheckboxSageReports._GuardarEnSettings = false;
            ewcheckboxSageReports._OpcionConfiguracion = "";
            ewcheckboxSageReports._PermitirConfigUser = true;
            // 
            // ewcheckboxSageReports._PropiedadesDeEstilos
            // 
            ewcheckboxSageReports._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewcheckboxSageReports._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewcheckboxSageReports._UsuarioPermiteConfigUser = false;
            ewcheckboxSageReports.AutoSize = true;
            ewcheckboxSageReports.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewcheckboxSageReports.Location = new System.Drawing.Point(15, 63);
            ewcheckboxSageReports.Name = "ewcheckboxSageReports";
            ewcheckboxSageReports.Size = new System.Drawing.Size(422, 21);
            ewcheckboxSageReports.TabIndex = 17;
            ewcheckboxSageReports.Text = "Deshabilitar Sage Reports en la impresión de documentos de venta";
            ewcheckboxSageReports.UseVisualStyleBackColor = true;
            // 
            // chLisIvaInc
            // 
            chLisIvaInc._DescripcionError = "";
            chLisIvaInc._DescripcionOpcional = null;
            chLisIvaInc._EditMode = false;
            chLisIvaInc._EsOpcionalConfigUser = false;
            chLisIvaInc._GuardarEnSettings = false;
            chLisIvaInc._OpcionConfiguracion = "";
            chLisIvaInc._PermitirConfigUser = true;
            // 
            // chLisIvaInc._PropiedadesDeEstilos
            // 
            chLisIvaInc._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            chLisIvaInc._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            chLisIvaInc._UsuarioPermiteConfigUser = false;
            chLisIvaInc.AutoSize = true;
            chLisIvaInc.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            chLisIvaInc.Location = new System.Drawing.Point(15, 35);
            chLisIvaInc.Name = "chLisIvaInc";
            chLisIvaInc.Size = new System.Drawing.Size(470, 21);
            chLisIvaInc.TabIndex = 16;
            chLisIvaInc.Text = "Mostrar precios e importes con IVA incluido en listados / gráficas de ventas";
            chLisIvaInc.UseVisualStyleBackColor = true;
            // 
            // tabDisplay
            // 
            tabDisplay.BackColor = System.Drawing.SystemColors.Control;
            tabDisplay.Controls.Add(ewPanelTitDis);
            tabDisplay.Controls.Add(txtImporte);
            tabDisplay.Controls.Add(ewlabel16);
            tabDisplay.Controls.Add(txtEntrega);
            tabDisplay.Controls.Add(ewlabel18);
            tabDisplay.Controls.Add(txtCambio);
            tabDisplay.Controls.Add(ewlabel17);
            tabDisplay.Controls.Add(txtTotalizacion);
            tabDisplay.Controls.Add(ewlabel22);
            tabDisplay.Controls.Add(txtNuevoCliente);
            tabDisplay.Controls.Add(ewlabel23);
            tabDisplay.Location = new System.Drawing.Point(4, 25);
            tabDisplay.Name = "tabDisplay";
            tabDisplay.Padding = new System.Windows.Forms.Padding(3);
            tabDisplay.Size = new System.Drawing.Size(931, 471);
            tabDisplay.TabIndex = 2;
            tabDisplay.Text = "Display";
            // 
            // ewPanelTitDis
            // 
            ewPanelTitDis._Panel.Location = new System.Drawing.Point(0, 0);
            ewPanelTitDis._Panel.Name = "_Panel";
            ewPanelTitDis._Panel.Size = new System.Drawing.Size(856, 8);
            ewPanelTitDis._Panel.TabIndex = 1;
            ewPanelTitDis._Titulo = "Títulos";
            ewPanelTitDis.AllowDrop = true;
            ewPanelTitDis.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ewPanelTitDis.BackColor = System.Drawing.SystemColors.Control;
            ewPanelTitDis.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewPanelTitDis.Location = new System.Drawing.Point(19, 0);
            ewPanelTitDis.Margin = new System.Windows.Forms.Padding(0);
            ewPanelTitDis.Name = "ewPanelTitDis";
            ewPanelTitDis.Size = new System.Drawing.Size(894, 26);
            ewPanelTitDis.TabIndex = 19;
            // 
            // txtImporte
            // 
            txtImporte._CanChangeStyle = false;
            txtImporte._DescripcionError = "";
            txtImporte._DescripcionOpcional = null;
            txtImporte._EditMode = false;
            txtImporte._ErrorValidation = false;
            txtImporte._EsOpcionalConfigUser = false;
            txtImporte._NoMostrarTecladoTactil = false;
            txtImporte._PasswordChar = '\0';
            txtImporte._PermitirConfigUser = true;
            // 
            // txtImporte._PropiedadesDeEstilos
            // 
            txtImporte._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            txtImporte._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            txtImporte._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            txtImporte._SoloNumeros = false;
            txtImporte._Tactil_Teclat_Numeric = false;
            txtImporte._Tooltip = "";
            txtImporte._UsuarioPermiteConfigUser = false;
            txtImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtImporte.Location = new System.Drawing.Point(131, 161);
            txtImporte.Name = "txtImporte";
            txtImporte.Size = new System.Drawing.Size(280, 24);
            txtImporte.TabIndex = 16;
            // 
            // ewlabel16
            // 
            ewlabel16._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabel16.AutoSize = true;
            ewlabel16.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel16.Location = new System.Drawing.Point(31, 37);
            ewlabel16.Name = "ewlabel16";
            ewlabel16.Size = new System.Drawing.Size(90, 17);
            ewlabel16.TabIndex = 10;
            ewlabel16.Text = "Nuevo cliente:";
            // 
            // txtEntrega
            // 
            txtEntrega._CanChangeStyle = false;
            txtEntrega._DescripcionError = "";
            txtEntrega._DescripcionOpcional = null;
            txtEntrega._EditMode = false;
            txtEntrega._ErrorValidation = false;
            txtEntrega._EsOpcionalConfigUser = false;
            txtEntrega._NoMostrarTecladoTactil = false;
            txtEntrega._PasswordChar = '\0';
            txtEntrega._PermitirConfigUser = true;
            // 
            // txtEntrega._PropiedadesDeEstilos
            // 
            txtEntrega._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            txtEntrega._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            txtEntrega._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            txtEntrega._SoloNumeros = false;
            txtEntrega._Tactil_Teclat_Numeric = false;
            txtEntrega._Tooltip = "";
            txtEntrega._UsuarioPermiteConfigUser = false;
            txtEntrega.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtEntrega.Location = new System.Drawing.Point(131, 129);
            txtEntrega.Name = "txtEntrega";
            txtEntrega.Size = new System.Drawing.Size(280, 24);
            txtEntrega.TabIndex = 14;
            // 
            // ewlabel18
            // 
            ewlabel18._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabel18.AutoSize = true;
            ewlabel18.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel18.Location = new System.Drawing.Point(31, 101);
            ewlabel18.Name = "ewlabel18";
            ewlabel18.Size = new System.Drawing.Size(56, 17);
            ewlabel18.TabIndex = 15;
            ewlabel18.Text = "Cambio:";
            // 
            // txtCambio
            // 
            txtCambio._CanChangeStyle = false;
            txtCambio._DescripcionError = "";
            txtCambio._DescripcionOpcional = null;
            txtCambio._EditMode = false;
            txtCambio._ErrorValidation = false;
            txtCambio._EsOpcionalConfigUser = false;
            txtCambio._NoMostrarTecladoTactil = false;
            txtCambio._PasswordChar = '\0';
            txtCambio._PermitirConfigUser = true;
            // 
            // txtCambio._PropiedadesDeEstilos
            // 
            txtCambio._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            txtCambio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            txtCambio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            txtCambio._SoloNumeros = false;
            txtCambio._Tactil_Teclat_Numeric = false;
            txtCambio._Tooltip = "";
            txtCambio._UsuarioPermiteConfigUser = false;
            txtCambio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtCambio.Location = new System.Drawing.Point(131, 97);
            txtCambio.Name = "txtCambio";
            txtCambio.Size = new System.Drawing.Size(280, 24);
            txtCambio.TabIndex = 12;
            // 
            // ewlabel17
            // 
            ewlabel17._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabel17.AutoSize = true;
            ewlabel17.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel17.Location = new System.Drawing.Point(31, 69);
            ewlabel17.Name = "ewlabel17";
            ewlabel17.Size = new System.Drawing.Size(79, 17);
            ewlabel17.TabIndex = 13;
            ewlabel17.Text = "Totalización:";
            // 
            // txtTotalizacion
            // 
            txtTotalizacion._CanChangeStyle = false;
            txtTotalizacion._DescripcionError = "";
            txtTotalizacion._DescripcionOpcional = null;
            txtTotalizacion._EditMode = false;
            txtTotalizacion._ErrorValidation = false;
            txtTotalizacion._EsOpcionalConfigUser = false;
            txtTotalizacion._NoMostrarTecladoTactil = false;
            txtTotalizacion._PasswordChar = '\0';
            txtTotalizacion._PermitirConfigUser = true;
            // 
            // txtTotalizacion._PropiedadesDeEstilos
            // 
            txtTotalizacion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            txtTotalizacion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            txtTotalizacion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            txtTotalizacion._SoloNumeros = false;
            txtTotalizacion._Tactil_Teclat_Numeric = false;
            txtTotalizacion._Tooltip = "";
            txtTotalizacion._UsuarioPermiteConfigUser = false;
            txtTotalizacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtTotalizacion.Location = new System.Drawing.Point(131, 65);
            txtTotalizacion.Name = "txtTotalizacion";
            txtTotalizacion.Size = new System.Drawing.Size(280, 24);
            txtTotalizacion.TabIndex = 11;
            // 
            // ewlabel22
            // 
            ewlabel22._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabel22.AutoSize = true;
            ewlabel22.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel22.Location = new System.Drawing.Point(31, 133);
            ewlabel22.Name = "ewlabel22";
            ewlabel22.Size = new System.Drawing.Size(56, 17);
            ewlabel22.TabIndex = 17;
            ewlabel22.Text = "Entrega:";
            // 
            // txtNuevoCliente
            // 
            txtNuevoCliente._CanChangeStyle = false;
            txtNuevoCliente._DescripcionError = "";
            txtNuevoCliente._DescripcionOpcional = null;
            txtNuevoCliente._EditMode = false;
            txtNuevoCliente._ErrorValidation = false;
            txtNuevoCliente._EsOpcionalConfigUser = false;
            txtNuevoCliente._NoMostrarTecladoTactil = false;
            txtNuevoCliente._PasswordChar = '\0';
            txtNuevoCliente._PermitirConfigUser = true;
            // 
            // txtNuevoCliente._PropiedadesDeEstilos
            // 
            txtNuevoCliente._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            txtNuevoCliente._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            txtNuevoCliente._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            txtNuevoCliente._SoloNumeros = false;
            txtNuevoCliente._Tactil_Teclat_Numeric = false;
            txtNuevoCliente._Tooltip = "";
            txtNuevoCliente._UsuarioPermiteConfigUser = false;
            txtNuevoCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtNuevoCliente.Location = new System.Drawing.Point(131, 33);
            txtNuevoCliente.Name = "txtNuevoCliente";
            txtNuevoCliente.Size = new System.Drawing.Size(280, 24);
            txtNuevoCliente.TabIndex = 9;
            // 
            // ewlabel23
            // 
            ewlabel23._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabel23.AutoSize = true;
            ewlabel23.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel23.Location = new System.Drawing.Point(31, 165);
            ewlabel23.Name = "ewlabel23";
            ewlabel23.Size = new System.Drawing.Size(57, 17);
            ewlabel23.TabIndex = 18;
            ewlabel23.Text = "Importe:";
            // 
            // tabPayTef
            // 
            tabPayTef.BackColor = System.Drawing.SystemColors.Control;
            tabPayTef.Controls.Add(ewtablelayoutPaytef);
            tabPayTef.Location = new System.Drawing.Point(4, 25);
            tabPayTef.Name = "tabPayTef";
            tabPayTef.Padding = new System.Windows.Forms.Padding(3);
            tabPayTef.Size = new System.Drawing.Size(931, 471);
            tabPayTef.TabIndex = 3;
            tabPayTef.Text = "PayTef";
            // 
            // ewtablelayoutPaytef
            // 
            ewtablelayoutPaytef.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ewtablelayoutPaytef.ColumnCount = 1;
            ewtablelayoutPaytef.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            ewtablelayoutPaytef.Controls.Add(ewPanelConfLocal, 0, 2);
            ewtablelayoutPaytef.Controls.Add(ewPanelServidor, 0, 3);
            ewtablelayoutPaytef.Controls.Add(ewPanelLector, 0, 4);
            ewtablelayoutPaytef.Controls.Add(ewPanelCont, 0, 5);
            ewtablelayoutPaytef.Controls.Add(ewPanelConfPaytef, 0, 0);
            ewtablelayoutPaytef.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewtablelayoutPaytef.Location = new System.Drawing.Point(19, 0);
            ewtablelayoutPaytef.Name = "ewtablelayoutPaytef";
            ewtablelayoutPaytef.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            ewtablelayoutPaytef.RowCount = 7;
            ewtablelayoutPaytef.RowStyles.Add(new System.Windows.Forms.RowStyle());
            ewtablelayoutPaytef.RowStyles.Add(new System.Windows.Forms.RowStyle());
            ewtablelayoutPaytef.RowStyles.Add(new System.Windows.Forms.RowStyle());
            ewtablelayoutPaytef.RowStyles.Add(new System.Windows.Forms.RowStyle());
            ewtablelayoutPaytef.RowStyles.Add(new System.Windows.Forms.RowStyle());
            ewtablelayoutPaytef.RowStyles.Add(new System.Windows.Forms.RowStyle());
            ewtablelayoutPaytef.RowStyles.Add(new System.Windows.Forms.RowStyle());
            ewtablelayoutPaytef.Size = new System.Drawing.Size(894, 462);
            ewtablelayoutPaytef.TabIndex = 8;
            // 
            // ewPanelConfLocal
            // 
            // 
            // ewPanelConfLocal._Panel
            // 
            ewPanelConfLocal._Panel.AllowDrop = true;
            ewPanelConfLocal._Panel.AutoSize = true;
            ewPanelConfLocal._Panel.Controls.Add(txtTCOD);
            ewPanelConfLocal._Panel.Controls.Add(ewlabel29);
            ewPanelConfLocal._Panel.Controls.Add(ewlabel31);
            ewPanelConfLocal._Panel.Controls.Add(txtLectorPinPad);
            ewPanelConfLocal._Panel.Controls.Add(ewlabel30);
            ewPanelConfLocal._Panel.Controls.Add(txtEquipoLocal);
            ewPanelConfLocal._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            ewPanelConfLocal._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewPanelConfLocal._Panel.Location = new System.Drawing.Point(0, 0);
            ewPanelConfLocal._Panel.Margin = new System.Windows.Forms.Padding(4);
            ewPanelConfLocal._Panel.Name = "_Panel";
            ewPanelConfLocal._Panel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            ewPanelConfLocal._Panel.Size = new System.Drawing.Size(894, 107);
            ewPanelConfLocal._Panel.TabIndex = 1;
            ewPanelConfLocal._Titulo = "Configuración local";
            ewPanelConfLocal.AllowDrop = true;
            ewPanelConfLocal.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ewPanelConfLocal.AutoSize = true;
            ewPanelConfLocal.BackColor = System.Drawing.SystemColors.Control;
            ewPanelConfLocal.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewPanelConfLocal.Location = new System.Drawing.Point(0, 62);
            ewPanelConfLocal.Margin = new System.Windows.Forms.Padding(0);
            ewPanelConfLocal.Name = "ewPanelConfLocal";
            ewPanelConfLocal.Size = new System.Drawing.Size(894, 107);
            ewPanelConfLocal.TabIndex = 1;
            // 
            // txtTCOD
            // 
            txtTCOD._CanChangeStyle = true;
            txtTCOD._DescripcionError = "";
            txtTCOD._DescripcionOpcional = null;
            txtTCOD._EditMode = false;
            txtTCOD._ErrorValidation = false;
            txtTCOD._EsOpcionalConfigUser = false;
            txtTCOD._NoMostrarTecladoTactil = false;
            txtTCOD._PasswordChar = '\0';
            txtTCOD._PermitirConfigUser = true;
            // 
            // txtTCOD._PropiedadesDeEstilos
            // 
            txtTCOD._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            txtTCOD._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            txtTCOD._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            txtTCOD._SoloNumeros = false;
            txtTCOD._Tactil_Teclat_Numeric = false;
            txtTCOD._Tooltip = "";
            txtTCOD._UsuarioPermiteConfigUser = false;
            txtTCOD.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtTCOD.Location = new System.Drawing.Point(396, 70);
            txtTCOD.Name = "txtTCOD";
            txtTCOD.ReadOnly = true;
            txtTCOD.Size = new System.Drawing.Size(221, 24);
            txtTCOD.TabIndex = 22;
            // 
            // ewlabel29
            // 
            ewlabel29._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabel29.AutoSize = true;
            ewlabel29.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel29.Location = new System.Drawing.Point(11, 41);
            ewlabel29.Name = "ewlabel29";
            ewlabel29.Size = new System.Drawing.Size(52, 17);
            ewlabel29.TabIndex = 8;
            ewlabel29.Text = "Equipo:";
            // 
            // ewlabel31
            // 
            ewlabel31._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabel31.AutoSize = true;
            ewlabel31.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel31.Location = new System.Drawing.Point(330, 73);
            ewlabel31.Name = "ewlabel31";
            ewlabel31.Size = new System.Drawing.Size(44, 17);
            ewlabel31.TabIndex = 12;
            ewlabel31.Text = "TCOD:";
            // 
            // txtLectorPinPad
            // 
            txtLectorPinPad._CanChangeStyle = true;
            txtLectorPinPad._DescripcionError = "";
            txtLectorPinPad._DescripcionOpcional = null;
            txtLectorPinPad._EditMode = false;
            txtLectorPinPad._ErrorValidation = false;
            txtLectorPinPad._EsOpcionalConfigUser = false;
            txtLectorPinPad._NoMostrarTecladoTactil = false;
            txtLectorPinPad._PasswordChar = '\0';
            txtLectorPinPad._PermitirConfigUser = true;
            // 
            // txtLectorPinPad._PropiedadesDeEstilos
            // 
            txtLectorPinPad._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            txtLectorPinPad._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            txtLectorPinPad._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            txtLectorPinPad._SoloNumeros = false;
            txtLectorPinPad._Tactil_Teclat_Numeric = false;
            txtLectorPinPad._Tooltip = "";
            txtLectorPinPad._UsuarioPermiteConfigUser = false;
            txtLectorPinPad.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtLectorPinPad.Location = new System.Drawing.Point(92, 70);
            txtLectorPinPad.Name = "txtLectorPinPad";
            txtLectorPinPad.ReadOnly = true;
            txtLectorPinPad.Size = new System.Drawing.Size(221, 24);
            txtLectorPinPad.TabIndex = 21;
            // 
            // ewlabel30
            // 
            ewlabel30._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabel30.AutoSize = true;
            ewlabel30.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel30.Location = new System.Drawing.Point(11, 73);
            ewlabel30.Name = "ewlabel30";
            ewlabel30.Size = new System.Drawing.Size(64, 17);
            ewlabel30.TabIndex = 10;
            ewlabel30.Text = "Nº lector:";
            // 
            // txtEquipoLocal
            // 
            txtEquipoLocal._CanChangeStyle = true;
            txtEquipoLocal._DescripcionError = "";
            txtEquipoLocal._DescripcionOpcional = null;
            txtEquipoLocal._EditMode = false;
            txtEquipoLocal._ErrorValidation = false;
            txtEquipoLocal._EsOpcionalConfigUser = false;
            txtEquipoLocal._NoMostrarTecladoTactil = false;
            txtEquipoLocal._PasswordChar = '\0';
            txtEquipoLocal._PermitirConfigUser = true;
            // 
            // txtEquipoLocal._PropiedadesDeEstilos
            // 
            txtEquipoLocal._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            txtEquipoLocal._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            txtEquipoLocal._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            txtEquipoLocal._SoloNumeros = false;
            txtEquipoLocal._Tactil_Teclat_Numeric = false;
            txtEquipoLocal._Tooltip = "";
            txtEquipoLocal._UsuarioPermiteConfigUser = false;
            txtEquipoLocal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtEquipoLocal.Location = new System.Drawing.Point(92, 38);
            txtEquipoLocal.Name = "txtEquipoLocal";
            txtEquipoLocal.ReadOnly = true;
            txtEquipoLocal.Size = new System.Drawing.Size(524, 24);
            txtEquipoLocal.TabIndex = 20;
            // 
            // ewPanelServidor
            // 
            // 
            // ewPanelServidor._Panel
            // 
            ewPanelServidor._Panel.AllowDrop = true;
            ewPanelServidor._Panel.AutoSize = true;
            ewPanelServidor._Panel.Controls.Add(spNTemps);
            ewPanelServidor._Panel.Controls.Add(ewlabel32);
            ewPanelServidor._Panel.Controls.Add(ewlabel35);
            ewPanelServidor._Panel.Controls.Add(txtEquipoServer);
            ewPanelServidor._Panel.Controls.Add(spPortServer);
            ewPanelServidor._Panel.Controls.Add(ewlabel34);
            ewPanelServidor._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            ewPanelServidor._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewPanelServidor._Panel.Location = new System.Drawing.Point(0, 0);
            ewPanelServidor._Panel.Margin = new System.Windows.Forms.Padding(4);
            ewPanelServidor._Panel.Name = "_Panel";
            ewPanelServidor._Panel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            ewPanelServidor._Panel.Size = new System.Drawing.Size(894, 73);
            ewPanelServidor._Panel.TabIndex = 1;
            ewPanelServidor._Titulo = "Servidor";
            ewPanelServidor.AllowDrop = true;
            ewPanelServidor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ewPanelServidor.AutoSize = true;
            ewPanelServidor.BackColor = System.Drawing.SystemColors.Control;
            ewPanelServidor.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewPanelServidor.Location = new System.Drawing.Point(0, 169);
            ewPanelServidor.Margin = new System.Windows.Forms.Padding(0);
            ewPanelServidor.Name = "ewPanelServidor";
            ewPanelServidor.Size = new System.Drawing.Size(894, 73);
            ewPanelServidor.TabIndex = 2;
            // 
            // spNTemps
            // 
            spNTemps._DescripcionError = "";
            spNTemps._DescripcionOpcional = null;
            spNTemps._EditMode = false;
            spNTemps._ErrorValidation = false;
            spNTemps._EsOpcionalConfigUser = false;
            spNTemps._PermitirConfigUser = true;
            // 
            // spNTemps._PropiedadesDeEstilos
            // 
            spNTemps._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            spNTemps._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            spNTemps._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            spNTemps._ReadOnly = false;
            spNTemps._SelectOnEntry = false;
            spNTemps._Tooltip = "";
            spNTemps._UsuarioPermiteConfigUser = false;
            spNTemps.BackColor = System.Drawing.SystemColors.Window;
            spNTemps.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            spNTemps.ForeColor = System.Drawing.SystemColors.ControlText;
            spNTemps.Location = new System.Drawing.Point(790, 36);
            spNTemps.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            spNTemps.Name = "spNTemps";
            spNTemps.Size = new System.Drawing.Size(61, 24);
            spNTemps.TabIndex = 15;
            spNTemps.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            spNTemps.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewlabel32
            // 
            ewlabel32._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabel32.AutoSize = true;
            ewlabel32.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel32.Location = new System.Drawing.Point(11, 40);
            ewlabel32.Name = "ewlabel32";
            ewlabel32.Size = new System.Drawing.Size(52, 17);
            ewlabel32.TabIndex = 10;
            ewlabel32.Text = "Equipo:";
            // 
            // ewlabel35
            // 
            ewlabel35._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabel35.AutoSize = true;
            ewlabel35.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel35.Location = new System.Drawing.Point(633, 40);
            ewlabel35.Name = "ewlabel35";
            ewlabel35.Size = new System.Drawing.Size(147, 17);
            ewlabel35.TabIndex = 14;
            ewlabel35.Text = "Tiempo de espera (ms):";
            // 
            // txtEquipoServer
            // 
            txtEquipoServer._CanChangeStyle = false;
            txtEquipoServer._DescripcionError = "";
            txtEquipoServer._DescripcionOpcional = null;
            txtEquipoServer._EditMode = false;
            txtEquipoServer._ErrorValidation = false;
            txtEquipoServer._EsOpcionalConfigUser = false;
            txtEquipoServer._NoMostrarTecladoTactil = false;
            txtEquipoServer._PasswordChar = '\0';
            txtEquipoServer._PermitirConfigUser = true;
            // 
            // txtEquipoServer._PropiedadesDeEstilos
            // 
            txtEquipoServer._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            txtEquipoServer._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            txtEquipoServer._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            txtEquipoServer._SoloNumeros = false;
            txtEquipoServer._Tactil_Teclat_Numeric = false;
            txtEquipoServer._Tooltip = "";
            txtEquipoServer._UsuarioPermiteConfigUser = false;
            txtEquipoServer.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtEquipoServer.Location = new System.Drawing.Point(92, 36);
            txtEquipoServer.Name = "txtEquipoServer";
            txtEquipoServer.Size = new System.Drawing.Size(402, 24);
            txtEquipoServer.TabIndex = 11;
            // 
            // spPortServer
            // 
            spPortServer._DescripcionError = "";
            spPortServer._DescripcionOpcional = null;
            spPortServer._EditMode = false;
            spPortServer._ErrorValidation = false;
            spPortServer._EsOpcionalConfigUser = false;
            spPortServer._PermitirConfigUser = true;
            // 
            // spPortServer._PropiedadesDeEstilos
            // 
            spPortServer._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            spPortServer._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            spPortServer._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            spPortServer._ReadOnly = false;
            spPortServer._SelectOnEntry = false;
            spPortServer._Tooltip = "";
            spPortServer._UsuarioPermiteConfigUser = false;
            spPortServer.BackColor = System.Drawing.SystemColors.Window;
            spPortServer.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            spPortServer.ForeColor = System.Drawing.SystemColors.ControlText;
            spPortServer.Location = new System.Drawing.Point(556, 36);
            spPortServer.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
            spPortServer.Name = "spPortServer";
            spPortServer.Size = new System.Drawing.Size(61, 24);
            spPortServer.TabIndex = 13;
            spPortServer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            spPortServer.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewlabel34
            // 
            ewlabel34._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabel34.AutoSize = true;
            ewlabel34.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel34.Location = new System.Drawing.Point(500, 40);
            ewlabel34.Name = "ewlabel34";
            ewlabel34.Size = new System.Drawing.Size(49, 17);
            ewlabel34.TabIndex = 12;
            ewlabel34.Text = "Puerto:";
            // 
            // ewPanelLector
            // 
            // 
            // ewPanelLector._Panel
            // 
            ewPanelLector._Panel.AllowDrop = true;
            ewPanelLector._Panel.AutoSize = true;
            ewPanelLector._Panel.Controls.Add(cmbTipoLec);
            ewPanelLector._Panel.Controls.Add(ewlabel39);
            ewPanelLector._Panel.Controls.Add(ewlabel37);
            ewPanelLector._Panel.Controls.Add(txtCarDel);
            ewPanelLector._Panel.Controls.Add(cntLector);
            ewPanelLector._Panel.Controls.Add(ewlabel38);
            ewPanelLector._Panel.Controls.Add(ewlabel36);
            ewPanelLector._Panel.Controls.Add(spNTempsTar);
            ewPanelLector._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            ewPanelLector._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewPanelLector._Panel.Location = new System.Drawing.Point(0, 0);
            ewPanelLector._Panel.Margin = new System.Windows.Forms.Padding(4);
            ewPanelLector._Panel.Name = "_Panel";
            ewPanelLector._Panel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            ewPanelLector._Panel.Size = new System.Drawing.Size(894, 75);
            ewPanelLector._Panel.TabIndex = 1;
            ewPanelLector._Titulo = "Lector de tarjetas magnéticas";
            ewPanelLector.AllowDrop = true;
            ewPanelLector.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ewPanelLector.AutoSize = true;
            ewPanelLector.BackColor = System.Drawing.SystemColors.Control;
            ewPanelLector.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewPanelLector.Location = new System.Drawing.Point(0, 242);
            ewPanelLector.Margin = new System.Windows.Forms.Padding(0);
            ewPanelLector.Name = "ewPanelLector";
            ewPanelLector.Size = new System.Drawing.Size(894, 75);
            ewPanelLector.TabIndex = 3;
            // 
            // cmbTipoLec
            // 
            cmbTipoLec._DescripcionError = "";
            cmbTipoLec._DescripcionOpcional = null;
            cmbTipoLec._EditMode = false;
            cmbTipoLec._ErrorValidation = false;
            cmbTipoLec._EsOpcionalConfigUser = false;
            cmbTipoLec._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            cmbTipoLec._PermitirConfigUser = true;
            // 
            // cmbTipoLec._PropiedadesDeEstilos
            // 
            cmbTipoLec._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            cmbTipoLec._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            cmbTipoLec._UsuarioPermiteConfigUser = false;
            cmbTipoLec.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            cmbTipoLec.FormattingEnabled = true;
            cmbTipoLec.Location = new System.Drawing.Point(92, 38);
            cmbTipoLec.Name = "cmbTipoLec";
            cmbTipoLec.Size = new System.Drawing.Size(192, 24);
            cmbTipoLec.TabIndex = 17;
            // 
            // ewlabel39
            // 
            ewlabel39._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabel39.AutoSize = true;
            ewlabel39.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel39.Location = new System.Drawing.Point(11, 42);
            ewlabel39.Name = "ewlabel39";
            ewlabel39.Size = new System.Drawing.Size(37, 17);
            ewlabel39.TabIndex = 22;
            ewlabel39.Text = "Tipo:";
            // 
            // ewlabel37
            // 
            ewlabel37._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabel37.AutoSize = true;
            ewlabel37.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel37.Location = new System.Drawing.Point(500, 42);
            ewlabel37.Name = "ewlabel37";
            ewlabel37.Size = new System.Drawing.Size(49, 17);
            ewlabel37.TabIndex = 16;
            ewlabel37.Text = "Puerto:";
            // 
            // txtCarDel
            // 
            txtCarDel._CanChangeStyle = false;
            txtCarDel._DescripcionError = "";
            txtCarDel._DescripcionOpcional = null;
            txtCarDel._EditMode = false;
            txtCarDel._ErrorValidation = false;
            txtCarDel._EsOpcionalConfigUser = false;
            txtCarDel._NoMostrarTecladoTactil = false;
            txtCarDel._PasswordChar = '\0';
            txtCarDel._PermitirConfigUser = true;
            // 
            // txtCarDel._PropiedadesDeEstilos
            // 
            txtCarDel._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            txtCarDel._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            txtCarDel._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            txtCarDel._SoloNumeros = false;
            txtCarDel._Tactil_Teclat_Numeric = false;
            txtCarDel._Tooltip = "";
            txtCarDel._UsuarioPermiteConfigUser = false;
            txtCarDel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtCarDel.Location = new System.Drawing.Point(426, 38);
            txtCarDel.Name = "txtCarDel";
            txtCarDel.Size = new System.Drawing.Size(61, 24);
            txtCarDel.TabIndex = 18;
            // 
            // cntLector
            // 
            cntLector._DescripcionError = "";
            cntLector._DescripcionOpcional = null;
            cntLector._EditMode = false;
            cntLector._ErrorValidation = false;
            cntLector._EsOpcionalConfigUser = false;
            cntLector._PermitirConfigUser = true;
            // 
            // cntLector._PropiedadesDeEstilos
            // 
            cntLector._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            cntLector._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            cntLector._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            cntLector._ReadOnly = false;
            cntLector._SelectOnEntry = false;
            cntLector._Tooltip = "";
            cntLector._UsuarioPermiteConfigUser = false;
            cntLector.BackColor = System.Drawing.SystemColors.Window;
            cntLector.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            cntLector.ForeColor = System.Drawing.SystemColors.ControlText;
            cntLector.Location = new System.Drawing.Point(556, 38);
            cntLector.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
            cntLector.Name = "cntLector";
            cntLector.Size = new System.Drawing.Size(61, 24);
            cntLector.TabIndex = 19;
            cntLector.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            cntLector.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewlabel38
            // 
            ewlabel38._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabel38.AutoSize = true;
            ewlabel38.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel38.Location = new System.Drawing.Point(290, 42);
            ewlabel38.Name = "ewlabel38";
            ewlabel38.Size = new System.Drawing.Size(130, 17);
            ewlabel38.TabIndex = 20;
            ewlabel38.Text = "Separador de pistas:";
            // 
            // ewlabel36
            // 
            ewlabel36._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabel36.AutoSize = true;
            ewlabel36.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel36.Location = new System.Drawing.Point(633, 42);
            ewlabel36.Name = "ewlabel36";
            ewlabel36.Size = new System.Drawing.Size(147, 17);
            ewlabel36.TabIndex = 18;
            ewlabel36.Text = "Tiempo de espera (ms):";
            // 
            // spNTempsTar
            // 
            spNTempsTar._DescripcionError = "";
            spNTempsTar._DescripcionOpcional = null;
            spNTempsTar._EditMode = false;
            spNTempsTar._ErrorValidation = false;
            spNTempsTar._EsOpcionalConfigUser = false;
            spNTempsTar._PermitirConfigUser = true;
            // 
            // spNTempsTar._PropiedadesDeEstilos
            // 
            spNTempsTar._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            spNTempsTar._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            spNTempsTar._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            spNTempsTar._ReadOnly = false;
            spNTempsTar._SelectOnEntry = false;
            spNTempsTar._Tooltip = "";
            spNTempsTar._UsuarioPermiteConfigUser = false;
            spNTempsTar.BackColor = System.Drawing.SystemColors.Window;
            spNTempsTar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            spNTempsTar.ForeColor = System.Drawing.SystemColors.ControlText;
            spNTempsTar.Location = new System.Drawing.Point(790, 38);
            spNTempsTar.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            spNTempsTar.Name = "spNTempsTar";
            spNTempsTar.Size = new System.Drawing.Size(61, 24);
            spNTempsTar.TabIndex = 20;
            spNTempsTar.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            spNTempsTar.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewPanelCont
            // 
            // 
            // ewPanelCont._Panel
            // 
            ewPanelCont._Panel.AllowDrop = true;
            ewPanelCont._Panel.AutoSize = true;
            ewPanelCont._Panel.Controls.Add(spnOper);
            ewPanelCont._Panel.Controls.Add(ewlabel33);
            ewPanelCont._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            ewPanelCont._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewPanelCont._Panel.Location = new System.Drawing.Point(0, 0);
            ewPanelCont._Panel.Margin = new System.Windows.Forms.Padding(4);
            ewPanelCont._Panel.Name = "_Panel";
            ewPanelCont._Panel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            ewPanelCont._Panel.Size = new System.Drawing.Size(894, 72);
            ewPanelCont._Panel.TabIndex = 1;
            ewPanelCont._Titulo = "Contadores";
            ewPanelCont.AllowDrop = true;
            ewPanelCont.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ewPanelCont.AutoSize = true;
            ewPanelCont.BackColor = System.Drawing.SystemColors.Control;
            ewPanelCont.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewPanelCont.Location = new System.Drawing.Point(0, 317);
            ewPanelCont.Margin = new System.Windows.Forms.Padding(0);
            ewPanelCont.Name = "ewPanelCont";
            ewPanelCont.Size = new System.Drawing.Size(894, 72);
            ewPanelCont.TabIndex = 4;
            // 
            // spnOper
            // 
            spnOper._DescripcionError = "";
            spnOper._DescripcionOpcional = null;
            spnOper._EditMode = false;
            spnOper._ErrorValidation = false;
            spnOper._EsOpcionalConfigUser = false;
            spnOper._PermitirConfigUser = true;
            // 
            // spnOper._PropiedadesDeEstilos
            // 
            spnOper._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            spnOper._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            spnOper._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            spnOper._ReadOnly = false;
            spnOper._SelectOnEntry = false;
            spnOper._Tooltip = "";
            spnOper._UsuarioPermiteConfigUser = false;
            spnOper.BackColor = System.Drawing.SystemColors.Window;
            spnOper.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            spnOper.ForeColor = System.Drawing.SystemColors.ControlText;
            spnOper.Location = new System.Drawing.Point(172, 35);
            spnOper.Name = "spnOper";
            spnOper.Size = new System.Drawing.Size(61, 24);
            spnOper.TabIndex = 9;
            spnOper.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            spnOper.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewlabel33
            // 
            ewlabel33._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabel33.AutoSize = true;
            ewlabel33.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel33.Location = new System.Drawing.Point(11, 37);
            ewlabel33.Name = "ewlabel33";
            ewlabel33.Size = new System.Drawing.Size(161, 17);
            ewlabel33.TabIndex = 8;
            ewlabel33.Text = "Contador de operaciones:";
            // 
            // ewPanelConfPaytef
            // 
            // 
            // ewPanelConfPaytef._Panel
            // 
            ewPanelConfPaytef._Panel.AllowDrop = true;
            ewPanelConfPaytef._Panel.AutoSize = true;
            ewPanelConfPaytef._Panel.Controls.Add(rbEmv);
            ewPanelConfPaytef._Panel.Controls.Add(ewlabel27);
            ewPanelConfPaytef._Panel.Controls.Add(rbTipoHttpv);
            ewPanelConfPaytef._Panel.Controls.Add(chkPaylink);
            ewPanelConfPaytef._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            ewPanelConfPaytef._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewPanelConfPaytef._Panel.Location = new System.Drawing.Point(0, 0);
            ewPanelConfPaytef._Panel.Margin = new System.Windows.Forms.Padding(4);
            ewPanelConfPaytef._Panel.Name = "_Panel";
            ewPanelConfPaytef._Panel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            ewPanelConfPaytef._Panel.Size = new System.Drawing.Size(894, 61);
            ewPanelConfPaytef._Panel.TabIndex = 1;
            ewPanelConfPaytef._Titulo = "Configuración";
            ewPanelConfPaytef.AllowDrop = true;
            ewPanelConfPaytef.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ewPanelConfPaytef.AutoSize = true;
            ewPanelConfPaytef.BackColor = System.Drawing.SystemColors.Control;
            ewPanelConfPaytef.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewPanelConfPaytef.Location = new System.Drawing.Point(0, 1);
            ewPanelConfPaytef.Margin = new System.Windows.Forms.Padding(0);
            ewPanelConfPaytef.Name = "ewPanelConfPaytef";
            ewPanelConfPaytef.Size = new System.Drawing.Size(894, 61);
            ewPanelConfPaytef.TabIndex = 5;
            // 
            // rbEmv
            // 
            // 
            // rbEmv._PropiedadesDeEstilos
            // 
            rbEmv._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            rbEmv._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            rbEmv.AutoSize = true;
            rbEmv.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            rbEmv.Location = new System.Drawing.Point(516, 32);
            rbEmv.Name = "rbEmv";
            rbEmv.Size = new System.Drawing.Size(53, 21);
            rbEmv.TabIndex = 22;
            rbEmv.TabStop = true;
            rbEmv.Text = "EMV";
            rbEmv.UseVisualStyleBackColor = true;
            // 
            // ewlabel27
            // 
            ewlabel27._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabel27.AutoSize = true;
            ewlabel27.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel27.Location = new System.Drawing.Point(330, 34);
            ewlabel27.Name = "ewlabel27";
            ewlabel27.Size = new System.Drawing.Size(91, 17);
            ewlabel27.TabIndex = 21;
            ewlabel27.Text = "Tipo interface:";
            // 
            // rbTipoHttpv
            // 
            // 
            // rbTipoHttpv._PropiedadesDeEstilos
            // 
            rbTipoHttpv._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            rbTipoHttpv._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            rbTipoHttpv.AutoSize = true;
            rbTipoHttpv.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            rbTipoHttpv.Location = new System.Drawing.Point(441, 32);
            rbTipoHttpv.Name = "rbTipoHttpv";
            rbTipoHttpv.Size = new System.Drawing.Size(64, 21);
            rbTipoHttpv.TabIndex = 20;
            rbTipoHttpv.TabStop = true;
            rbTipoHttpv.Text = "HTTPV";
            rbTipoHttpv.UseVisualStyleBackColor = true;
            // 
            // chkPaylink
            // 
            chkPaylink._DescripcionError = "";
            chkPaylink._DescripcionOpcional = null;
            chkPaylink._EditMode = false;
            chkPaylink._EsOpcionalConfigUser = false;
            chkPaylink._GuardarEnSettings = false;
            chkPaylink._OpcionConfiguracion = "";
            chkPaylink._PermitirConfigUser = true;
            // 
            // chkPaylink._PropiedadesDeEstilos
            // 
            chkPaylink._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            chkPaylink._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            chkPaylink._UsuarioPermiteConfigUser = false;
            chkPaylink.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            chkPaylink.AutoSize = true;
            chkPaylink.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            chkPaylink.Location = new System.Drawing.Point(14, 32);
            chkPaylink.Name = "chkPaylink";
            chkPaylink.Size = new System.Drawing.Size(195, 21);
            chkPaylink.TabIndex = 12;
            chkPaylink.Text = "Trabajar con pasarela PayTef";
            chkPaylink.UseVisualStyleBackColor = true;
            // 
            // EmpresaPaginaAddonsTpv
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Controls.Add(ewpanelAddonsTpv);
            Name = "EmpresaPaginaAddonsTpv";
            Padding = new System.Windows.Forms.Padding(3);
            Size = new System.Drawing.Size(945, 506);
            ewpanelAddonsTpv.ResumeLayout(false);
            ewtabcontrolTpv.ResumeLayout(false);
            tabContadores.ResumeLayout(false);
            tabContadores.PerformLayout();
            ewpanelSerieFact.ResumeLayout(false);
            ewpanelSerieFact.PerformLayout();
            ewPanelTitulo24.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spPedInt).EndInit();
            ((System.ComponentModel.ISupportInitialize)spFactick).EndInit();
            ((System.ComponentModel.ISupportInitialize)ewgridSeriesTPV).EndInit();
            ((System.ComponentModel.ISupportInitialize)spArqueo).EndInit();
            tabGeneral.ResumeLayout(false);
            ewtablelayoutGeneral.ResumeLayout(false);
            ewPanelTituloOpcGenerales.ResumeLayout(false);
            ewpanelGenerales.ResumeLayout(false);
            panel1.ResumeLayout(false);
            ewFlowLayoutPanel1.ResumeLayout(false);
            ewFlowLayoutPanel1.PerformLayout();
            panel2.ResumeLayout(false);
            ewFlowLayoutPanel4.ResumeLayout(false);
            ewFlowLayoutPanel4.PerformLayout();
            ewPanelDefTras._Panel.ResumeLayout(false);
            ewPanelDefTras._Panel.PerformLayout();
            ewPanelDefTras.ResumeLayout(false);
            tabOpciones.ResumeLayout(false);
            tableLayoutOpciones.ResumeLayout(false);
            ewPanelHorario._Panel.ResumeLayout(false);
            ewPanelHorario._Panel.PerformLayout();
            ewPanelHorario.ResumeLayout(false);
            ewPanelHorario.PerformLayout();
            ewPanelDesVale._Panel.ResumeLayout(false);
            ewPanelDesVale._Panel.PerformLayout();
            ewPanelDesVale.ResumeLayout(false);
            ewPanelDesVale.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)spCaduca).EndInit();
            ewPanelCajon._Panel.ResumeLayout(false);
            ewPanelCajon._Panel.PerformLayout();
            ewPanelCajon.ResumeLayout(false);
            ewPanelCajon.PerformLayout();
            ewPanelAviso._Panel.ResumeLayout(false);
            ewPanelAviso._Panel.PerformLayout();
            ewPanelAviso.ResumeLayout(false);
            tabTPVImpresion.ResumeLayout(false);
            ewtablelayoutpanel6.ResumeLayout(false);
            ewtablelayoutpanel6.PerformLayout();
            ewPanelTitulo25._Panel.ResumeLayout(false);
            ewPanelTitulo25._Panel.PerformLayout();
            ewPanelTitulo25.ResumeLayout(false);
            ewPanelTitulo25.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)spCopiasComprobante).EndInit();
            ((System.ComponentModel.ISupportInitialize)spCopiasEnt).EndInit();
            ((System.ComponentModel.ISupportInitialize)spCopiasVar).EndInit();
            ((System.ComponentModel.ISupportInitialize)spCopiasVal).EndInit();
            ewPanelTitulo26._Panel.ResumeLayout(false);
            ewPanelTitulo26._Panel.PerformLayout();
            ewPanelTitulo26.ResumeLayout(false);
            ewPanelTitulo26.PerformLayout();
            panel11.ResumeLayout(false);
            panel11.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)spCopiasTic).EndInit();
            ewPanelTitulo27._Panel.ResumeLayout(false);
            ewPanelTitulo27._Panel.PerformLayout();
            ewPanelTitulo27.ResumeLayout(false);
            ewPanelTitulo27.PerformLayout();
            tabDisplay.ResumeLayout(false);
            tabDisplay.PerformLayout();
            ewPanelTitDis.ResumeLayout(false);
            tabPayTef.ResumeLayout(false);
            ewtablelayoutPaytef.ResumeLayout(false);
            ewtablelayoutPaytef.PerformLayout();
            ewPanelConfLocal._Panel.ResumeLayout(false);
            ewPanelConfLocal._Panel.PerformLayout();
            ewPanelConfLocal.ResumeLayout(false);
            ewPanelConfLocal.PerformLayout();
            ewPanelServidor._Panel.ResumeLayout(false);
            ewPanelServidor._Panel.PerformLayout();
            ewPanelServidor.ResumeLayout(false);
            ewPanelServidor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)spNTemps).EndInit();
            ((System.ComponentModel.ISupportInitialize)spPortServer).EndInit();
            ewPanelLector._Panel.ResumeLayout(false);
            ewPanelLector._Panel.PerformLayout();
            ewPanelLector.ResumeLayout(false);
            ewPanelLector.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)cntLector).EndInit();
            ((System.ComponentModel.ISupportInitialize)spNTempsTar).EndInit();
            ewPanelCont._Panel.ResumeLayout(false);
            ewPanelCont._Panel.PerformLayout();
            ewPanelCont.ResumeLayout(false);
            ewPanelCont.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)spnOper).EndInit();
            ewPanelConfPaytef._Panel.ResumeLayout(false);
            ewPanelConfPaytef._Panel.PerformLayout();
            ewPanelConfPaytef.ResumeLayout(false);
            ewPanelConfPaytef.PerformLayout();
            ResumeLayout(false);
        }
    }
}

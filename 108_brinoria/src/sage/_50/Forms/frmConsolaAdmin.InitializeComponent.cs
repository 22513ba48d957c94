/*
 * Builds the administration console dialog's tabbed controls and wires their click handlers.
 */
using brinoria.formul.Forms;
using System;
using System.Windows.Forms;
using sage._50.UserControls;

namespace sage._50.Forms
{
    public partial class frmConsolaAdmin : FormDialog
    {
        #region Initialize Controls
        /// <summary>
        /// Controls are created first, then configured and nested while layout stays suspended.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConsolaAdmin));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewtcConsola = new brinoria.objetos.ewtabcontrol();
            this.tabPageConfig = new System.Windows.Forms.TabPage();
            this.ewLabelLeyenda = new brinoria.objetos.ewlabel();
            this.ewPanelLeyenda = new brinoria.objetos.ewpanel();
            this.mantegridConfig = new brinoria.objetos.UserControls.Mantegrid();
            this.tabPageLicencia = new System.Windows.Forms.TabPage();
            this.ewtablelayoutpanel2 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel4 = new brinoria.objetos.ewpanel();
            this.ewGridCambiosServidor = new brinoria.objetos.ewgrid();
            this.ewpanel3 = new brinoria.objetos.ewpanel();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.btLicActualizar = new brinoria.objetos.ewbutton();
            this.btLicCambiar = new brinoria.objetos.ewbutton();
            this.btLicDesinstalar = new brinoria.objetos.ewbutton();
            this.btLicImportar = new brinoria.objetos.ewbutton();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.Sage50 = new brinoria.objetos.ewpicturebox();
            this.ewLine1 = new brinoria.objetos.ewLine();
            this.lblNumUsuariosTpv = new brinoria.objetos.ewlabel();
            this.lblNumUsuarios = new brinoria.objetos.ewlabel();
            this.lblUsuariosTpv = new brinoria.objetos.ewlabel();
            this.lblUsuarios = new brinoria.objetos.ewlabel();
            this.lblVersion = new brinoria.objetos.ewlabel();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.lblLicencia = new brinoria.objetos.ewlabel();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.lblLicenciaPruebas = new brinoria.objetos.ewlabel();
            this.lbLicCambiar = new brinoria.objetos.ewlabel();
            this.lbLicActualizar = new brinoria.objetos.ewlabel();
            this.lbLicDesinstalar = new brinoria.objetos.ewlabel();
            this.tpDiagnostico = new System.Windows.Forms.TabPage();
            this.TableLayoutPpal = new brinoria.objetos.ewtablelayoutpanel();
            this.PanelSeleccion = new brinoria.objetos.ewpanel();
            this.chkSelTodas = new brinoria.objetos.ewcheckbox();
            this.PanelPruebas = new brinoria.objetos.ewpanel();
            this.GridPruebas = new brinoria.objetos.ewgrid();
            this.PanelEjecutar = new brinoria.objetos.ewpanel();
            this.btNotificaciones = new brinoria.objetos.ewbutton();
            this.BtEjecutarDiagnostico = new brinoria.objetos.ewbutton();
            this.PanelSalida = new brinoria.objetos.ewpanel();
            this.btInfoNotificadores = new brinoria.botones.UserControls.btInfo();
            this.CmbSalida = new brinoria.objetos.ewcombobox();
            this.lblSalida = new brinoria.objetos.ewlabel();
            this.PanelBuscarPruebas = new brinoria.objetos.ewpanel();
            this.btInfoPrueba = new brinoria.botones.UserControls.btInfo();
            this.btInstalarLibreria = new brinoria.objetos.ewbutton();
            this.BtBuscarPruebas = new brinoria.objetos.ewbutton();
            this.lblBusqueda = new brinoria.objetos.ewlabel();
            this.TituloSalida = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.TituloBusqueda = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.TituloSeleccion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.tpAddons = new System.Windows.Forms.TabPage();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewGridAddOn = new brinoria.objetos.ewgrid();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.ewInfoAddOn = new brinoria.objetos.ewlabel();
            this.ewbutton1 = new brinoria.objetos.ewbutton();
            this.tpAmpliacionCampos = new System.Windows.Forms.TabPage();
            this.ctCambioAnchuraCampos = new sage._50.UserControls.ctCambioAnchuraCampos();
            this.tpDepuracion = new System.Windows.Forms.TabPage();
            this.ewtabcontrol1 = new brinoria.objetos.ewtabcontrol();
            this.tabUsuarios = new System.Windows.Forms.TabPage();
            this.ewImprimirLogUsuarios = new brinoria.objetos.ewbutton();
            this.ewlabel8 = new brinoria.objetos.ewlabel();
            this.ewgridUsuarios = new brinoria.objetos.ewgrid();
            this.ewlabel9 = new brinoria.objetos.ewlabel();
            this.ewtextboxUsuarios = new brinoria.objetos.ewtextbox();
            this.tabAtualizacion = new System.Windows.Forms.TabPage();
            this.ewgridActualizacion = new brinoria.objetos.ewgrid();
            this.ewlabel7 = new brinoria.objetos.ewlabel();
            this.ewlabel6 = new brinoria.objetos.ewlabel();
            this.ewtextboxActualizacion = new brinoria.objetos.ewtextbox();
            this.tabIncidencias = new System.Windows.Forms.TabPage();
            this.ewgridDepuracion = new brinoria.objetos.ewgrid();
            this.ewbuttonRefreshError_Log = new brinoria.objetos.ewbutton();
            this.ewbuttonVaciarLog_Error = new brinoria.objetos.ewbutton();
            this.ewtextboxDepuracion = new brinoria.objetos.ewtextbox();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.tabNuevasCarac = new System.Windows.Forms.TabPage();
            this.ewpanel5 = new brinoria.objetos.ewpanel();
            this.ewGridNuevasCarac = new brinoria.objetos.ewgrid();
            this.tabOrdenadoresNoCompatibles = new System.Windows.Forms.TabPage();
            this.ewpanel6 = new brinoria.objetos.ewpanel();
            this.ewGridOrdenadoresNoComp = new brinoria.objetos.UserControls.gridTerminalNoCompatible();
            this.ewpanel8 = new brinoria.objetos.ewpanel();
            this.ewToolTip1 = new brinoria.objetos.ewToolTip();
            this.ewbuttonActuLIbrerias = new brinoria.objetos.ewbutton();
            this.ewbuttonDescargarSql = new brinoria.objetos.ewbutton();
            this.ewbtnLogServiciosCloud = new brinoria.objetos.ewbutton();
            this.btnReconectarEmpresas = new brinoria.objetos.ewbutton();
            this.ewtablelayoutpanel3 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel7 = new brinoria.objetos.ewpanel();
            this.ewpanel9 = new brinoria.objetos.ewpanel();
            this.ewInfoOrdenadoresNoComp = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewtcConsola.SuspendLayout();
            this.tabPageConfig.SuspendLayout();
            this.tabPageLicencia.SuspendLayout();
            this.ewtablelayoutpanel2.SuspendLayout();
            this.ewpanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewGridCambiosServidor)).BeginInit();
            this.ewpanel3.SuspendLayout();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Sage50)).BeginInit();
            this.tpDiagnostico.SuspendLayout();
            this.TableLayoutPpal.SuspendLayout();
            this.PanelSeleccion.SuspendLayout();
            this.PanelPruebas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridPruebas)).BeginInit();
            this.PanelEjecutar.SuspendLayout();
            this.PanelSalida.SuspendLayout();
            this.PanelBuscarPruebas.SuspendLayout();
            this.TituloSalida.SuspendLayout();
            this.TituloBusqueda.SuspendLayout();
            this.TituloSeleccion.SuspendLayout();
            this.tpAddons.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewGridAddOn)).BeginInit();
            this.ewpanel2.SuspendLayout();
            this.tpAmpliacionCampos.SuspendLayout();
            this.tpDepuracion.SuspendLayout();
            this.ewtabcontrol1.SuspendLayout();
            this.tabUsuarios.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridUsuarios)).BeginInit();
            this.tabAtualizacion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridActualizacion)).BeginInit();
            this.tabIncidencias.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDepuracion)).BeginInit();
            this.tabNuevasCarac.SuspendLayout();
            this.ewpanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewGridNuevasCarac)).BeginInit();
            this.tabOrdenadoresNoCompatibles.SuspendLayout();
            this.ewpanel6.SuspendLayout();
            this.ewpanel8.SuspendLayout();
            this.ewtablelayoutpanel3.SuspendLayout();
            this.ewpanel9.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(879, 676);
            this.btDocCancelar1.TabIndex = 4;
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(900, 676);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(754, 676);
            this.btDocAceptar1.TabIndex = 3;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewtcConsola
            // 
            this.ewtcConsola._NavegacionTeclasEspeciales = false;
            this.ewtcConsola._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewtcConsola._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtcConsola.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewtcConsola.Controls.Add(this.tabPageConfig);
            this.ewtcConsola.Controls.Add(this.tabPageLicencia);
            this.ewtcConsola.Controls.Add(this.tpDiagnostico);
            this.ewtcConsola.Controls.Add(this.tpAddons);
            this.ewtcConsola.Controls.Add(this.tpAmpliacionCampos);
            this.ewtcConsola.Controls.Add(this.tpDepuracion);
            this.ewtcConsola.Controls.Add(this.tabNuevasCarac);
            this.ewtcConsola.Controls.Add(this.tabOrdenadoresNoCompatibles);
            this.ewtcConsola.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtcConsola.Location = new System.Drawing.Point(12, 25);
            this.ewtcConsola.Name = "ewtcConsola";
            this.ewtcConsola.SelectedIndex = 0;
            this.ewtcConsola.Size = new System.Drawing.Size(987, 632);
            this.ewtcConsola.TabIndex = 0;
            // 
            // tabPageConfig
            // 
            this.tabPageConfig.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageConfig.Controls.Add(this.ewLabelLeyenda);
            this.tabPageConfig.Controls.Add(this.ewPanelLeyenda);
            this.tabPageConfig.Controls.Add(this.mantegridConfig);
            this.tabPageConfig.Location = new System.Drawing.Point(4, 25);
            this.tabPageConfig.Name = "tabPageConfig";
            this.tabPageConfig.Padding = new System.Windows.Forms.Padding(10);
            this.tabPageConfig.Size = new System.Drawing.Size(979, 603);
            this.tabPageConfig.TabIndex = 0;
            this.tabPageConfig.Text = "Preferencias";
            // 
            // ewLabelLeyenda
            // 
            this.ewLabelLeyenda._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelLeyenda.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewLabelLeyenda.AutoSize = true;
            this.ewLabelLeyenda.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelLeyenda.Location = new System.Drawing.Point(816, 18);
            this.ewLabelLeyenda.Name = "ewLabelLeyenda";
            this.ewLabelLeyenda.Size = new System.Drawing.Size(150, 17);
            this.ewLabelLeyenda.TabIndex = 4;
            this.ewLabelLeyenda.Text = "Etiquetas de depuración";
            this.ewToolTip1.SetToolTip(this.ewLabelLeyenda, "Se recomienda borrar estas etiquetas dado que son de uso interno por parte de Con" +
        "toso para la detección y resolución de incidencias");
            // 
            // ewPanelLeyenda
            // 
            this.ewPanelLeyenda.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelLeyenda.BackColor = System.Drawing.Color.FromArgb(255, 128, 128);
            this.ewPanelLeyenda.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelLeyenda.Location = new System.Drawing.Point(796, 18);
            this.ewPanelLeyenda.Name = "ewPanelLeyenda";
            this.ewPanelLeyenda.Size = new System.Drawing.Size(18, 18);
            this.ewPanelLeyenda.TabIndex = 4;
            this.ewToolTip1.SetToolTip(this.ewPanelLeyenda, "Se recomienda borrar estas etiquetas dado que son de uso interno por parte de Con" +
        "toso para la detección y resolución de incidencias");
            // 
            // mantegridConfig
            // 
            this.mantegridConfig._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mantegridConfig._Anadir_Text = "Añadir";
            this.mantegridConfig._Anadir_Tooltip = "";
            this.mantegridConfig._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mantegridConfig._Borrar_Text = "Borrar";
            this.mantegridConfig._Borrar_Tooltip = "";
            this.mantegridConfig._CurrentCel = null;
            this.mantegridConfig._Insertar_Text = "Insertar";
            this.mantegridConfig._Insertar_Tooltip = "";
            this.mantegridConfig._InsertarConIntro = true;
            this.mantegridConfig._ManteTRel = null;
            this.mantegridConfig._MostrarBrowMante = false;
            this.mantegridConfig._PrintTitle = null;
            this.mantegridConfig._ReadOnly = false;
            this.mantegridConfig._RecuadroVisible = true;
            this.mantegridConfig._Tactil = false;
            this.mantegridConfig._Texto_Borrar_Registro = "";
            this.mantegridConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mantegridConfig.Location = new System.Drawing.Point(10, 10);
            this.mantegridConfig.Name = "mantegridConfig";
            this.mantegridConfig.Size = new System.Drawing.Size(959, 583);
            this.mantegridConfig.TabIndex = 4;
            this.mantegridConfig.Load += new System.EventHandler(this.mantegridConfig_Load);
            // 
            // tabPageLicencia
            // 
            this.tabPageLicencia.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageLicencia.Controls.Add(this.ewtablelayoutpanel2);
            this.tabPageLicencia.Controls.Add(this.ewlabel1);
            this.tabPageLicencia.Controls.Add(this.Sage50);
            this.tabPageLicencia.Controls.Add(this.ewLine1);
            this.tabPageLicencia.Controls.Add(this.lblNumUsuariosTpv);
            this.tabPageLicencia.Controls.Add(this.lblNumUsuarios);
            this.tabPageLicencia.Controls.Add(this.lblUsuariosTpv);
            this.tabPageLicencia.Controls.Add(this.lblUsuarios);
            this.tabPageLicencia.Controls.Add(this.lblVersion);
            this.tabPageLicencia.Controls.Add(this.ewlabel4);
            this.tabPageLicencia.Controls.Add(this.lblLicencia);
            this.tabPageLicencia.Controls.Add(this.ewlabel5);
            this.tabPageLicencia.Controls.Add(this.lblLicenciaPruebas);
            this.tabPageLicencia.Controls.Add(this.lbLicCambiar);
            this.tabPageLicencia.Controls.Add(this.lbLicActualizar);
            this.tabPageLicencia.Controls.Add(this.lbLicDesinstalar);
            this.tabPageLicencia.Location = new System.Drawing.Point(4, 25);
            this.tabPageLicencia.Name = "tabPageLicencia";
            this.tabPageLicencia.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLicencia.Size = new System.Drawing.Size(979, 603);
            this.tabPageLicencia.TabIndex = 1;
            this.tabPageLicencia.Text = "Licenciamiento";
            // 
            // ewtablelayoutpanel2
            // 
            this.ewtablelayoutpanel2.ColumnCount = 1;
            this.ewtablelayoutpanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 937F));
            this.ewtablelayoutpanel2.Controls.Add(this.ewpanel4, 0, 2);
            this.ewtablelayoutpanel2.Controls.Add(this.ewpanel3, 0, 0);
            this.ewtablelayoutpanel2.Controls.Add(this.ewPanelTitulo1, 0, 1);
            this.ewtablelayoutpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel2.Location = new System.Drawing.Point(21, 149);
            this.ewtablelayoutpanel2.Name = "ewtablelayoutpanel2";
            this.ewtablelayoutpanel2.RowCount = 3;
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 77F));
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel2.Size = new System.Drawing.Size(937, 434);
            this.ewtablelayoutpanel2.TabIndex = 47;
            // 
            // ewpanel4
            // 
            this.ewpanel4.Controls.Add(this.ewGridCambiosServidor);
            this.ewpanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel4.Location = new System.Drawing.Point(0, 103);
            this.ewpanel4.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel4.Name = "ewpanel4";
            this.ewpanel4.Padding = new System.Windows.Forms.Padding(10);
            this.ewpanel4.Size = new System.Drawing.Size(937, 331);
            this.ewpanel4.TabIndex = 1;
            // 
            // ewGridCambiosServidor
            // 
            this.ewGridCambiosServidor._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridCambiosServidor._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewGridCambiosServidor._DescripcionOpcional = null;
            this.ewGridCambiosServidor._EditMode = false;
            this.ewGridCambiosServidor._EsOpcionalConfigUser = false;
            this.ewGridCambiosServidor._PermitirConfigUser = false;
            this.ewGridCambiosServidor._UsuarioPermiteConfigUser = false;
            this.ewGridCambiosServidor.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridCambiosServidor.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewGridCambiosServidor.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewGridCambiosServidor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewGridCambiosServidor.EnableHeadersVisualStyles = false;
            this.ewGridCambiosServidor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewGridCambiosServidor.Location = new System.Drawing.Point(10, 10);
            this.ewGridCambiosServidor.Name = "ewGridCambiosServidor";
            this.ewGridCambiosServidor.ReadOnly = true;
            this.ewGridCambiosServidor.RowHeadersVisible = false;
            this.ewGridCambiosServidor.Size = new System.Drawing.Size(917, 311);
            this.ewGridCambiosServidor.TabIndex = 0;
            // 
            // ewpanel3
            // 
            this.ewpanel3.Controls.Add(this.ewFlowLayoutPanel1);
            this.ewpanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(0, 0);
            this.ewpanel3.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Padding = new System.Windows.Forms.Padding(10);
            this.ewpanel3.Size = new System.Drawing.Size(937, 77);
            this.ewpanel3.TabIndex = 0;
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.Controls.Add(this.btLicActualizar);
            this.ewFlowLayoutPanel1.Controls.Add(this.btLicCambiar);
            this.ewFlowLayoutPanel1.Controls.Add(this.btLicDesinstalar);
            this.ewFlowLayoutPanel1.Controls.Add(this.btLicImportar);
            this.ewFlowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(10, 10);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(917, 57);
            this.ewFlowLayoutPanel1.TabIndex = 0;
            // 
            // btLicActualizar
            // 
            this.btLicActualizar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btLicActualizar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btLicActualizar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btLicActualizar._Tooltip = "";
            this.btLicActualizar.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btLicActualizar.Location = new System.Drawing.Point(0, 3);
            this.btLicActualizar.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.btLicActualizar.Name = "btLicActualizar";
            this.btLicActualizar.Size = new System.Drawing.Size(125, 51);
            this.btLicActualizar.TabIndex = 0;
            this.btLicActualizar.Text = "Actualizar";
            this.btLicActualizar.UseVisualStyleBackColor = true;
            this.btLicActualizar.Click += new System.EventHandler(this.btLicActualizar_Click);
            // 
            // btLicCambiar
            // 
            this.btLicCambiar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btLicCambiar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btLicCambiar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btLicCambiar._Tooltip = "";
            this.btLicCambiar.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btLicCambiar.Location = new System.Drawing.Point(131, 3);
            this.btLicCambiar.Name = "btLicCambiar";
            this.btLicCambiar.Size = new System.Drawing.Size(125, 51);
            this.btLicCambiar.TabIndex = 1;
            this.btLicCambiar.Text = "Cambiar";
            this.btLicCambiar.UseVisualStyleBackColor = false;
            this.btLicCambiar.Click += new System.EventHandler(this.btLicCambiar_Click);
            // 
            // btLicDesinstalar
            // 
            this.btLicDesinstalar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btLicDesinstalar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btLicDesinstalar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btLicDesinstalar._Tooltip = "";
            this.btLicDesinstalar.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btLicDesinstalar.Location = new System.Drawing.Point(262, 3);
            this.btLicDesinstalar.Name = "btLicDesinstalar";
            this.btLicDesinstalar.Size = new System.Drawing.Size(125, 51);
            this.btLicDesinstalar.TabIndex = 2;
            this.btLicDesinstalar.Text = "Desinstalar";
            this.btLicDesinstalar.UseVisualStyleBackColor = true;
            this.btLicDesinstalar.Click += new System.EventHandler(this.btLicDesinstalar_Click);
            // 
            // btLicImportar
            // 
            this.btLicImportar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btLicImportar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btLicImportar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btLicImportar._Tooltip = "";
            this.btLicImportar.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btLicImportar.Location = new System.Drawing.Point(393, 3);
            this.btLicImportar.Name = "btLicImportar";
            this.btLicImportar.Size = new System.Drawing.Size(125, 51);
            this.btLicImportar.TabIndex = 45;
            this.btLicImportar.Text = "Importar";
            this.btLicImportar.UseVisualStyleBackColor = true;
            this.btLicImportar.Click += new System.EventHandler(this.btLicImportar_Click);
            this.btLicImportar.Visible = false;
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(937, 26);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Historial de cambios de servidor";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 77);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(937, 26);
            this.ewPanelTitulo1.TabIndex = 2;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(203, 407);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(0, 51);
            this.ewlabel1.TabIndex = 46;
            this.ewlabel1.Text = "Al pulsar el botón \'Importar\', se abrirá una nueva pantalla para informar de la r" +
    "uta origen del fichero de licenciamiento a importar en esta instalación.";
            this.ewlabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Sage50
            // 
            this.Sage50.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Sage50.BackColor = System.Drawing.Color.Transparent;
            this.Sage50.Font = new System.Drawing.Font("Arial", 9.5F);
            this.Sage50.Image = ((System.Drawing.Image)(resources.GetObject("Sage50.Image")));
            this.Sage50.Location = new System.Drawing.Point(-32768, 28);
            this.Sage50.Name = "Sage50";
            this.Sage50.Size = new System.Drawing.Size(313, 80);
            this.Sage50.TabIndex = 44;
            this.Sage50.TabStop = false;
            // 
            // ewLine1
            // 
            this.ewLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewLine1.BackColor = System.Drawing.Color.DarkGray;
            this.ewLine1.Location = new System.Drawing.Point(21, 139);
            this.ewLine1.Name = "ewLine1";
            this.ewLine1.Size = new System.Drawing.Size(0, 1);
            this.ewLine1.TabIndex = 43;
            // 
            // lblNumUsuariosTpv
            // 
            this.lblNumUsuariosTpv._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNumUsuariosTpv._PropiedadesDeEstilos._AplicarEstilos = false;
            this.lblNumUsuariosTpv.AutoSize = true;
            this.lblNumUsuariosTpv.BackColor = System.Drawing.Color.Transparent;
            this.lblNumUsuariosTpv.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNumUsuariosTpv.ForeColor = System.Drawing.Color.FromArgb(139, 139, 139);
            this.lblNumUsuariosTpv.Location = new System.Drawing.Point(215, 89);
            this.lblNumUsuariosTpv.Name = "lblNumUsuariosTpv";
            this.lblNumUsuariosTpv.Size = new System.Drawing.Size(17, 20);
            this.lblNumUsuariosTpv.TabIndex = 42;
            this.lblNumUsuariosTpv.Text = "0";
            this.lblNumUsuariosTpv.Visible = false;
            // 
            // lblNumUsuarios
            // 
            this.lblNumUsuarios._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNumUsuarios._PropiedadesDeEstilos._AplicarEstilos = false;
            this.lblNumUsuarios.AutoSize = true;
            this.lblNumUsuarios.BackColor = System.Drawing.Color.Transparent;
            this.lblNumUsuarios.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNumUsuarios.ForeColor = System.Drawing.Color.FromArgb(139, 139, 139);
            this.lblNumUsuarios.Location = new System.Drawing.Point(122, 69);
            this.lblNumUsuarios.Name = "lblNumUsuarios";
            this.lblNumUsuarios.Size = new System.Drawing.Size(17, 20);
            this.lblNumUsuarios.TabIndex = 41;
            this.lblNumUsuarios.Text = "0";
            // 
            // lblUsuariosTpv
            // 
            this.lblUsuariosTpv._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblUsuariosTpv._PropiedadesDeEstilos._AplicarEstilos = false;
            this.lblUsuariosTpv.AutoSize = true;
            this.lblUsuariosTpv.BackColor = System.Drawing.Color.Transparent;
            this.lblUsuariosTpv.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUsuariosTpv.ForeColor = System.Drawing.Color.FromArgb(139, 139, 139);
            this.lblUsuariosTpv.Location = new System.Drawing.Point(42, 89);
            this.lblUsuariosTpv.Name = "lblUsuariosTpv";
            this.lblUsuariosTpv.Size = new System.Drawing.Size(169, 20);
            this.lblUsuariosTpv.TabIndex = 40;
            this.lblUsuariosTpv.Text = "Usuarios Contoso Tpv Extra:";
            this.lblUsuariosTpv.Visible = false;
            // 
            // lblUsuarios
            // 
            this.lblUsuarios._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblUsuarios._PropiedadesDeEstilos._AplicarEstilos = false;
            this.lblUsuarios.AutoSize = true;
            this.lblUsuarios.BackColor = System.Drawing.Color.Transparent;
            this.lblUsuarios.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUsuarios.ForeColor = System.Drawing.Color.FromArgb(139, 139, 139);
            this.lblUsuarios.Location = new System.Drawing.Point(42, 69);
            this.lblUsuarios.Name = "lblUsuarios";
            this.lblUsuarios.Size = new System.Drawing.Size(68, 20);
            this.lblUsuarios.TabIndex = 39;
            this.lblUsuarios.Text = "Usuarios:";
            // 
            // lblVersion
            // 
            this.lblVersion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblVersion._PropiedadesDeEstilos._AplicarEstilos = false;
            this.lblVersion.AutoSize = true;
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVersion.ForeColor = System.Drawing.Color.FromArgb(139, 139, 139);
            this.lblVersion.Location = new System.Drawing.Point(115, 48);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(99, 20);
            this.lblVersion.TabIndex = 38;
            this.lblVersion.Text = "XXXXXXXXXX";
            // 
            // ewlabel4
            // 
            this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel4._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.BackColor = System.Drawing.Color.Transparent;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel4.ForeColor = System.Drawing.Color.FromArgb(139, 139, 139);
            this.ewlabel4.Location = new System.Drawing.Point(41, 48);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(60, 20);
            this.ewlabel4.TabIndex = 37;
            this.ewlabel4.Text = "Versión:";
            // 
            // lblLicencia
            // 
            this.lblLicencia._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblLicencia._PropiedadesDeEstilos._AplicarEstilos = false;
            this.lblLicencia.AutoSize = true;
            this.lblLicencia.BackColor = System.Drawing.Color.Transparent;
            this.lblLicencia.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLicencia.ForeColor = System.Drawing.Color.FromArgb(139, 139, 139);
            this.lblLicencia.Location = new System.Drawing.Point(191, 28);
            this.lblLicencia.Name = "lblLicencia";
            this.lblLicencia.Size = new System.Drawing.Size(99, 20);
            this.lblLicencia.TabIndex = 36;
            this.lblLicencia.Text = "XXXXXXXXXX";
            // 
            // ewlabel5
            // 
            this.ewlabel5._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel5._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.BackColor = System.Drawing.Color.Transparent;
            this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel5.ForeColor = System.Drawing.Color.FromArgb(139, 139, 139);
            this.ewlabel5.Location = new System.Drawing.Point(41, 28);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(141, 20);
            this.ewlabel5.TabIndex = 35;
            this.ewlabel5.Text = "Número de licencia:";
            // 
            // lblLicenciaPruebas
            // 
            this.lblLicenciaPruebas._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblLicenciaPruebas._PropiedadesDeEstilos._AplicarEstilos = false;
            this.lblLicenciaPruebas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLicenciaPruebas.BackColor = System.Drawing.Color.Red;
            this.lblLicenciaPruebas.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLicenciaPruebas.ForeColor = System.Drawing.Color.White;
            this.lblLicenciaPruebas.Location = new System.Drawing.Point(45, 149);
            this.lblLicenciaPruebas.Name = "lblLicenciaPruebas";
            this.lblLicenciaPruebas.Padding = new System.Windows.Forms.Padding(3);
            this.lblLicenciaPruebas.Size = new System.Drawing.Size(0, 32);
            this.lblLicenciaPruebas.TabIndex = 31;
            this.lblLicenciaPruebas.Text = "Licencia interna para uso exclusivo de Contoso. Prohibida su comercialización (Be" +
    "ta no estable)";
            this.lblLicenciaPruebas.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblLicenciaPruebas.Visible = false;
            // 
            // lbLicCambiar
            // 
            this.lbLicCambiar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lbLicCambiar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbLicCambiar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lbLicCambiar.Location = new System.Drawing.Point(203, 262);
            this.lbLicCambiar.Name = "lbLicCambiar";
            this.lbLicCambiar.Size = new System.Drawing.Size(0, 51);
            this.lbLicCambiar.TabIndex = 4;
            this.lbLicCambiar.Text = "Al pulsar el botón \'Cambiar\', se abrirá una nueva pantalla para introducir  un nu" +
    "evo número de licencia.";
            this.lbLicCambiar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbLicActualizar
            // 
            this.lbLicActualizar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lbLicActualizar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbLicActualizar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lbLicActualizar.Location = new System.Drawing.Point(203, 190);
            this.lbLicActualizar.Name = "lbLicActualizar";
            this.lbLicActualizar.Size = new System.Drawing.Size(0, 51);
            this.lbLicActualizar.TabIndex = 3;
            this.lbLicActualizar.Text = "Al pulsar el botón \'Actualizar\', se descargará de nuevo el fichero de licenciami" +
    "ento y se actualizará  toda la información relacionada.";
            this.lbLicActualizar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbLicDesinstalar
            // 
            this.lbLicDesinstalar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lbLicDesinstalar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbLicDesinstalar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lbLicDesinstalar.Location = new System.Drawing.Point(203, 335);
            this.lbLicDesinstalar.Name = "lbLicDesinstalar";
            this.lbLicDesinstalar.Size = new System.Drawing.Size(0, 51);
            this.lbLicDesinstalar.TabIndex = 5;
            this.lbLicDesinstalar.Text = "Al pulsar el botón \'Desinstalar\', se desvincularará la licencia actual de esta i" +
    "nstalación. Se podrá reutilizar en una nueva instalación.";
            this.lbLicDesinstalar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tpDiagnostico
            // 
            this.tpDiagnostico.BackColor = System.Drawing.SystemColors.Control;
            this.tpDiagnostico.Controls.Add(this.TableLayoutPpal);
            this.tpDiagnostico.Location = new System.Drawing.Point(4, 25);
            this.tpDiagnostico.Name = "tpDiagnostico";
            this.tpDiagnostico.Size = new System.Drawing.Size(979, 603);
            this.tpDiagnostico.TabIndex = 2;
            this.tpDiagnostico.Text = "Pruebas diagnósticas";
            // 
            // TableLayoutPpal
            // 
            this.TableLayoutPpal.ColumnCount = 1;
            this.TableLayoutPpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPpal.Controls.Add(this.PanelSeleccion, 0, 3);
            this.TableLayoutPpal.Controls.Add(this.PanelPruebas, 0, 4);
            this.TableLayoutPpal.Controls.Add(this.PanelEjecutar, 0, 7);
            this.TableLayoutPpal.Controls.Add(this.PanelSalida, 0, 6);
            this.TableLayoutPpal.Controls.Add(this.PanelBuscarPruebas, 0, 1);
            this.TableLayoutPpal.Controls.Add(this.TituloSalida, 0, 5);
            this.TableLayoutPpal.Controls.Add(this.TituloBusqueda, 0, 0);
            this.TableLayoutPpal.Controls.Add(this.TituloSeleccion, 0, 2);
            this.TableLayoutPpal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableLayoutPpal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.TableLayoutPpal.Location = new System.Drawing.Point(0, 0);
            this.TableLayoutPpal.Margin = new System.Windows.Forms.Padding(10);
            this.TableLayoutPpal.Name = "TableLayoutPpal";
            this.TableLayoutPpal.RowCount = 8;
            this.TableLayoutPpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPpal.Size = new System.Drawing.Size(979, 603);
            this.TableLayoutPpal.TabIndex = 0;
            // 
            // PanelSeleccion
            // 
            this.PanelSeleccion.AutoSize = true;
            this.PanelSeleccion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.PanelSeleccion.Controls.Add(this.chkSelTodas);
            this.PanelSeleccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.PanelSeleccion.Location = new System.Drawing.Point(3, 155);
            this.PanelSeleccion.Name = "PanelSeleccion";
            this.PanelSeleccion.Size = new System.Drawing.Size(143, 29);
            this.PanelSeleccion.TabIndex = 9;
            // 
            // chkSelTodas
            // 
            this.chkSelTodas._DescripcionError = "";
            this.chkSelTodas._DescripcionOpcional = null;
            this.chkSelTodas._EditMode = false;
            this.chkSelTodas._EsOpcionalConfigUser = false;
            this.chkSelTodas._GuardarEnSettings = false;
            this.chkSelTodas._OpcionConfiguracion = "";
            this.chkSelTodas._PermitirConfigUser = true;
            this.chkSelTodas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkSelTodas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkSelTodas._UsuarioPermiteConfigUser = false;
            this.chkSelTodas.AutoSize = true;
            this.chkSelTodas.Checked = true;
            this.chkSelTodas.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSelTodas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkSelTodas.Location = new System.Drawing.Point(10, 5);
            this.chkSelTodas.Name = "chkSelTodas";
            this.chkSelTodas.Size = new System.Drawing.Size(130, 21);
            this.chkSelTodas.TabIndex = 5;
            this.chkSelTodas.Text = "Seleccionar todas";
            this.chkSelTodas.UseVisualStyleBackColor = true;
            this.chkSelTodas.CheckedChanged += new System.EventHandler(this.ChkSelTodas_CheckedChanged);
            // 
            // PanelPruebas
            // 
            this.PanelPruebas.Controls.Add(this.GridPruebas);
            this.PanelPruebas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelPruebas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.PanelPruebas.Location = new System.Drawing.Point(3, 190);
            this.PanelPruebas.Name = "PanelPruebas";
            this.PanelPruebas.Padding = new System.Windows.Forms.Padding(10, 0, 10, 10);
            this.PanelPruebas.Size = new System.Drawing.Size(973, 227);
            this.PanelPruebas.TabIndex = 1;
            // 
            // GridPruebas
            // 
            this.GridPruebas._BackgroundColor = System.Drawing.SystemColors.Window;
            this.GridPruebas._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.GridPruebas._DescripcionOpcional = null;
            this.GridPruebas._EditMode = false;
            this.GridPruebas._EsOpcionalConfigUser = false;
            this.GridPruebas._PermitirConfigUser = false;
            this.GridPruebas._UsuarioPermiteConfigUser = false;
            this.GridPruebas.BackgroundColor = System.Drawing.SystemColors.Window;
            this.GridPruebas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.GridPruebas.DefaultCellStyle = dataGridViewCellStyle2;
            this.GridPruebas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridPruebas.EnableHeadersVisualStyles = false;
            this.GridPruebas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.GridPruebas.Location = new System.Drawing.Point(10, 0);
            this.GridPruebas.Name = "GridPruebas";
            this.GridPruebas.RowHeadersVisible = false;
            this.GridPruebas.Size = new System.Drawing.Size(953, 217);
            this.GridPruebas.TabIndex = 1;
            // 
            // PanelEjecutar
            // 
            this.PanelEjecutar.AutoSize = true;
            this.PanelEjecutar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.PanelEjecutar.Controls.Add(this.btNotificaciones);
            this.PanelEjecutar.Controls.Add(this.BtEjecutarDiagnostico);
            this.PanelEjecutar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelEjecutar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.PanelEjecutar.Location = new System.Drawing.Point(3, 532);
            this.PanelEjecutar.Name = "PanelEjecutar";
            this.PanelEjecutar.Padding = new System.Windows.Forms.Padding(10);
            this.PanelEjecutar.Size = new System.Drawing.Size(973, 68);
            this.PanelEjecutar.TabIndex = 3;
            // 
            // btNotificaciones
            // 
            this.btNotificaciones._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btNotificaciones._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btNotificaciones._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btNotificaciones._Tooltip = "";
            this.btNotificaciones.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btNotificaciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btNotificaciones.Location = new System.Drawing.Point(436, 13);
            this.btNotificaciones.Name = "btNotificaciones";
            this.btNotificaciones.Size = new System.Drawing.Size(250, 42);
            this.btNotificaciones.TabIndex = 2;
            this.btNotificaciones.Text = "Abrir notificaciones";
            this.btNotificaciones.UseVisualStyleBackColor = true;
            this.btNotificaciones.Click += new System.EventHandler(this.BtNotificaciones_Click);
            // 
            // BtEjecutarDiagnostico
            // 
            this.BtEjecutarDiagnostico._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.BtEjecutarDiagnostico._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.BtEjecutarDiagnostico._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.BtEjecutarDiagnostico._Tooltip = "";
            this.BtEjecutarDiagnostico.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtEjecutarDiagnostico.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.BtEjecutarDiagnostico.Location = new System.Drawing.Point(710, 13);
            this.BtEjecutarDiagnostico.Name = "BtEjecutarDiagnostico";
            this.BtEjecutarDiagnostico.Size = new System.Drawing.Size(250, 42);
            this.BtEjecutarDiagnostico.TabIndex = 3;
            this.BtEjecutarDiagnostico.Text = "Ejecutar prueba diagnóstica";
            this.BtEjecutarDiagnostico.UseVisualStyleBackColor = true;
            this.BtEjecutarDiagnostico.Click += new System.EventHandler(this.BtEjecutarDiagnostico_Click);
            // 
            // PanelSalida
            // 
            this.PanelSalida.AutoSize = true;
            this.PanelSalida.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.PanelSalida.Controls.Add(this.btInfoNotificadores);
            this.PanelSalida.Controls.Add(this.CmbSalida);
            this.PanelSalida.Controls.Add(this.lblSalida);
            this.PanelSalida.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelSalida.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.PanelSalida.Location = new System.Drawing.Point(3, 447);
            this.PanelSalida.Name = "PanelSalida";
            this.PanelSalida.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.PanelSalida.Size = new System.Drawing.Size(973, 79);
            this.PanelSalida.TabIndex = 3;
            // 
            // btInfoNotificadores
            // 
            this.btInfoNotificadores._NavegadorExterno = false;
            this.btInfoNotificadores._UrlMasInformacion = null;
            this.btInfoNotificadores._UrlWeb = null;
            this.btInfoNotificadores.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btInfoNotificadores.Location = new System.Drawing.Point(359, 42);
            this.btInfoNotificadores.Margin = new System.Windows.Forms.Padding(0);
            this.btInfoNotificadores.Name = "btInfoNotificadores";
            this.btInfoNotificadores.Size = new System.Drawing.Size(23, 23);
            this.btInfoNotificadores.TabIndex = 4;
            // 
            // CmbSalida
            // 
            this.CmbSalida._DescripcionError = "";
            this.CmbSalida._DescripcionOpcional = null;
            this.CmbSalida._EditMode = false;
            this.CmbSalida._ErrorValidation = false;
            this.CmbSalida._EsOpcionalConfigUser = false;
            this.CmbSalida._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.CmbSalida._PermitirConfigUser = true;
            this.CmbSalida._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.CmbSalida._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.CmbSalida._UsuarioPermiteConfigUser = false;
            this.CmbSalida.BackColor = System.Drawing.SystemColors.Window;
            this.CmbSalida.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbSalida.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.CmbSalida.ForeColor = System.Drawing.SystemColors.ControlText;
            this.CmbSalida.FormattingEnabled = true;
            this.CmbSalida.Location = new System.Drawing.Point(10, 42);
            this.CmbSalida.Name = "CmbSalida";
            this.CmbSalida.Size = new System.Drawing.Size(333, 24);
            this.CmbSalida.TabIndex = 3;
            // 
            // lblSalida
            // 
            this.lblSalida._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblSalida.AutoSize = true;
            this.lblSalida.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblSalida.Location = new System.Drawing.Point(10, 11);
            this.lblSalida.Name = "lblSalida";
            this.lblSalida.Size = new System.Drawing.Size(645, 17);
            this.lblSalida.TabIndex = 2;
            this.lblSalida.Text = "Los resultados obtenidos admiten distintos formatos de presentación dentro del no" +
    "tificador de la aplicación.";
            // 
            // PanelBuscarPruebas
            // 
            this.PanelBuscarPruebas.AutoSize = true;
            this.PanelBuscarPruebas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.PanelBuscarPruebas.Controls.Add(this.btInfoPrueba);
            this.PanelBuscarPruebas.Controls.Add(this.btInstalarLibreria);
            this.PanelBuscarPruebas.Controls.Add(this.BtBuscarPruebas);
            this.PanelBuscarPruebas.Controls.Add(this.lblBusqueda);
            this.PanelBuscarPruebas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelBuscarPruebas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.PanelBuscarPruebas.Location = new System.Drawing.Point(3, 27);
            this.PanelBuscarPruebas.Name = "PanelBuscarPruebas";
            this.PanelBuscarPruebas.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.PanelBuscarPruebas.Size = new System.Drawing.Size(973, 98);
            this.PanelBuscarPruebas.TabIndex = 1;
            // 
            // btInfoPrueba
            // 
            this.btInfoPrueba._NavegadorExterno = false;
            this.btInfoPrueba._UrlMasInformacion = null;
            this.btInfoPrueba._UrlWeb = null;
            this.btInfoPrueba.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btInfoPrueba.Location = new System.Drawing.Point(522, 53);
            this.btInfoPrueba.Margin = new System.Windows.Forms.Padding(0);
            this.btInfoPrueba.Name = "btInfoPrueba";
            this.btInfoPrueba.Size = new System.Drawing.Size(23, 23);
            this.btInfoPrueba.TabIndex = 5;
            this.ewToolTip1.SetToolTip(this.btInfoPrueba, "Ejemplo prueba diagnóstica");
            // 
            // btInstalarLibreria
            // 
            this.btInstalarLibreria._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btInstalarLibreria._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btInstalarLibreria._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btInstalarLibreria._Tooltip = "";
            this.btInstalarLibreria.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btInstalarLibreria.Location = new System.Drawing.Point(266, 43);
            this.btInstalarLibreria.Name = "btInstalarLibreria";
            this.btInstalarLibreria.Size = new System.Drawing.Size(250, 42);
            this.btInstalarLibreria.TabIndex = 2;
            this.btInstalarLibreria.Text = "Instalar librería pruebas diagnósticas";
            this.btInstalarLibreria.UseVisualStyleBackColor = true;
            this.btInstalarLibreria.Click += new System.EventHandler(this.btInstalarLibreria_Click);
            // 
            // BtBuscarPruebas
            // 
            this.BtBuscarPruebas._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.BtBuscarPruebas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.BtBuscarPruebas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.BtBuscarPruebas._Tooltip = "";
            this.BtBuscarPruebas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.BtBuscarPruebas.Location = new System.Drawing.Point(10, 43);
            this.BtBuscarPruebas.Name = "BtBuscarPruebas";
            this.BtBuscarPruebas.Size = new System.Drawing.Size(250, 42);
            this.BtBuscarPruebas.TabIndex = 1;
            this.BtBuscarPruebas.Text = "Buscar pruebas disponibles";
            this.BtBuscarPruebas.UseVisualStyleBackColor = true;
            this.BtBuscarPruebas.Click += new System.EventHandler(this.BtBuscarPruebas_Click);
            // 
            // lblBusqueda
            // 
            this.lblBusqueda._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblBusqueda.AutoSize = true;
            this.lblBusqueda.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblBusqueda.Location = new System.Drawing.Point(10, 10);
            this.lblBusqueda.Name = "lblBusqueda";
            this.lblBusqueda.Size = new System.Drawing.Size(454, 17);
            this.lblBusqueda.TabIndex = 1;
            this.lblBusqueda.Text = "Realizar una búsqueda de las pruebas disponibles para la instalación actual.";
            // 
            // TituloSalida
            // 
            this.TituloSalida._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloSalida._Panel.Name = "_Panel";
            this.TituloSalida._Panel.Size = new System.Drawing.Size(200, 17594);
            this.TituloSalida._Panel.TabIndex = 1;
            this.TituloSalida._Titulo = "Opciones de resultados";
            this.TituloSalida.AllowDrop = true;
            this.TituloSalida.BackColor = System.Drawing.SystemColors.Control;
            this.TituloSalida.Dock = System.Windows.Forms.DockStyle.Top;
            this.TituloSalida.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.TituloSalida.Location = new System.Drawing.Point(0, 420);
            this.TituloSalida.Margin = new System.Windows.Forms.Padding(0);
            this.TituloSalida.Name = "TituloSalida";
            this.TituloSalida.Size = new System.Drawing.Size(979, 24);
            this.TituloSalida.TabIndex = 4;
            // 
            // TituloBusqueda
            // 
            this.TituloBusqueda._Panel.AllowDrop = true;
            this.TituloBusqueda._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TituloBusqueda._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloBusqueda._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloBusqueda._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.TituloBusqueda._Panel.Name = "_Panel";
            this.TituloBusqueda._Panel.Size = new System.Drawing.Size(979, 24);
            this.TituloBusqueda._Panel.TabIndex = 1;
            this.TituloBusqueda._Titulo = "Pruebas diagnósticas";
            this.TituloBusqueda.AllowDrop = true;
            this.TituloBusqueda.BackColor = System.Drawing.SystemColors.Control;
            this.TituloBusqueda.Dock = System.Windows.Forms.DockStyle.Top;
            this.TituloBusqueda.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.TituloBusqueda.Location = new System.Drawing.Point(0, 0);
            this.TituloBusqueda.Margin = new System.Windows.Forms.Padding(0);
            this.TituloBusqueda.Name = "TituloBusqueda";
            this.TituloBusqueda.Size = new System.Drawing.Size(979, 24);
            this.TituloBusqueda.TabIndex = 2;
            // 
            // TituloSeleccion
            // 
            this.TituloSeleccion._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloSeleccion._Panel.Name = "_Panel";
            this.TituloSeleccion._Panel.Size = new System.Drawing.Size(200, 17594);
            this.TituloSeleccion._Panel.TabIndex = 1;
            this.TituloSeleccion._Titulo = "Selección de pruebas a ejecutar";
            this.TituloSeleccion.AllowDrop = true;
            this.TituloSeleccion.BackColor = System.Drawing.SystemColors.Control;
            this.TituloSeleccion.Dock = System.Windows.Forms.DockStyle.Top;
            this.TituloSeleccion.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.TituloSeleccion.Location = new System.Drawing.Point(0, 128);
            this.TituloSeleccion.Margin = new System.Windows.Forms.Padding(0);
            this.TituloSeleccion.Name = "TituloSeleccion";
            this.TituloSeleccion.Size = new System.Drawing.Size(979, 24);
            this.TituloSeleccion.TabIndex = 3;
            // 
            // tpAddons
            // 
            this.tpAddons.BackColor = System.Drawing.SystemColors.Control;
            this.tpAddons.Controls.Add(this.ewpanel1);
            this.tpAddons.Location = new System.Drawing.Point(4, 25);
            this.tpAddons.Name = "tpAddons";
            this.tpAddons.Padding = new System.Windows.Forms.Padding(3);
            this.tpAddons.Size = new System.Drawing.Size(979, 603);
            this.tpAddons.TabIndex = 3;
            this.tpAddons.Text = "Add-ons personalizados instalados";
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewtablelayoutpanel1);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(3, 3);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Padding = new System.Windows.Forms.Padding(10);
            this.ewpanel1.Size = new System.Drawing.Size(973, 597);
            this.ewpanel1.TabIndex = 0;
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewGridAddOn, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel2, 0, 1);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(10, 10);
            this.ewtablelayoutpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 2;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(953, 577);
            this.ewtablelayoutpanel1.TabIndex = 4;
            // 
            // ewGridAddOn
            // 
            this.ewGridAddOn._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridAddOn._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewGridAddOn._DescripcionOpcional = null;
            this.ewGridAddOn._EditMode = false;
            this.ewGridAddOn._EsOpcionalConfigUser = false;
            this.ewGridAddOn._PermitirConfigUser = false;
            this.ewGridAddOn._UsuarioPermiteConfigUser = false;
            this.ewGridAddOn.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridAddOn.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewGridAddOn.DefaultCellStyle = dataGridViewCellStyle3;
            this.ewGridAddOn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewGridAddOn.EnableHeadersVisualStyles = false;
            this.ewGridAddOn.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewGridAddOn.Location = new System.Drawing.Point(3, 3);
            this.ewGridAddOn.Name = "ewGridAddOn";
            this.ewGridAddOn.RowHeadersVisible = false;
            this.ewGridAddOn.Size = new System.Drawing.Size(947, 491);
            this.ewGridAddOn.TabIndex = 0;
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.ewInfoAddOn);
            this.ewpanel2.Controls.Add(this.ewbutton1);
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(3, 500);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(947, 74);
            this.ewpanel2.TabIndex = 1;
            // 
            // ewInfoAddOn
            // 
            this.ewInfoAddOn._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewInfoAddOn.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewInfoAddOn.Location = new System.Drawing.Point(0, 17);
            this.ewInfoAddOn.Name = "ewInfoAddOn";
            this.ewInfoAddOn.Size = new System.Drawing.Size(713, 39);
            this.ewInfoAddOn.TabIndex = 1;
            // 
            // ewbutton1
            // 
            this.ewbutton1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbutton1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewbutton1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewbutton1._Tooltip = "";
            this.ewbutton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewbutton1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbutton1.Location = new System.Drawing.Point(749, 17);
            this.ewbutton1.Name = "ewbutton1";
            this.ewbutton1.Size = new System.Drawing.Size(198, 39);
            this.ewbutton1.TabIndex = 0;
            this.ewbutton1.Text = "Opciones";
            this.ewbutton1.UseVisualStyleBackColor = true;
            this.ewbutton1.Click += new System.EventHandler(this.ewbutton1_Click);
            // 
            // tpAmpliacionCampos
            // 
            this.tpAmpliacionCampos.BackColor = System.Drawing.SystemColors.Control;
            this.tpAmpliacionCampos.Controls.Add(this.ctCambioAnchuraCampos);
            this.tpAmpliacionCampos.Location = new System.Drawing.Point(4, 25);
            this.tpAmpliacionCampos.Name = "tpAmpliacionCampos";
            this.tpAmpliacionCampos.Size = new System.Drawing.Size(979, 603);
            this.tpAmpliacionCampos.TabIndex = 4;
            this.tpAmpliacionCampos.Text = "Cambiar la anchura de un campo";
            // 
            // ctCambioAnchuraCampos
            // 
            this.ctCambioAnchuraCampos._Addons = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("ctCambioAnchuraCampos._Addons")));
            this.ctCambioAnchuraCampos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ctCambioAnchuraCampos.Location = new System.Drawing.Point(9, 9);
            this.ctCambioAnchuraCampos.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ctCambioAnchuraCampos.Name = "ctCambioAnchuraCampos";
            this.ctCambioAnchuraCampos.Size = new System.Drawing.Size(958, 580);
            this.ctCambioAnchuraCampos.TabIndex = 0;
            // 
            // tpDepuracion
            // 
            this.tpDepuracion.BackColor = System.Drawing.SystemColors.Control;
            this.tpDepuracion.Controls.Add(this.ewtabcontrol1);
            this.tpDepuracion.Location = new System.Drawing.Point(4, 25);
            this.tpDepuracion.Name = "tpDepuracion";
            this.tpDepuracion.Size = new System.Drawing.Size(979, 603);
            this.tpDepuracion.TabIndex = 5;
            this.tpDepuracion.Text = "Depuración";
            // 
            // ewtabcontrol1
            // 
            this.ewtabcontrol1._NavegacionTeclasEspeciales = false;
            this.ewtabcontrol1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewtabcontrol1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtabcontrol1.Controls.Add(this.tabUsuarios);
            this.ewtabcontrol1.Controls.Add(this.tabAtualizacion);
            this.ewtabcontrol1.Controls.Add(this.tabIncidencias);
            this.ewtabcontrol1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtabcontrol1.Location = new System.Drawing.Point(0, 0);
            this.ewtabcontrol1.Name = "ewtabcontrol1";
            this.ewtabcontrol1.SelectedIndex = 0;
            this.ewtabcontrol1.Size = new System.Drawing.Size(979, 603);
            this.ewtabcontrol1.TabIndex = 8;
            // 
            // tabUsuarios
            // 
            this.tabUsuarios.BackColor = System.Drawing.SystemColors.Control;
            this.tabUsuarios.Controls.Add(this.ewImprimirLogUsuarios);
            this.tabUsuarios.Controls.Add(this.ewlabel8);
            this.tabUsuarios.Controls.Add(this.ewgridUsuarios);
            this.tabUsuarios.Controls.Add(this.ewlabel9);
            this.tabUsuarios.Controls.Add(this.ewtextboxUsuarios);
            this.tabUsuarios.Location = new System.Drawing.Point(4, 25);
            this.tabUsuarios.Name = "tabUsuarios";
            this.tabUsuarios.Padding = new System.Windows.Forms.Padding(3);
            this.tabUsuarios.Size = new System.Drawing.Size(971, 574);
            this.tabUsuarios.TabIndex = 2;
            this.tabUsuarios.Text = "Usuarios";
            // 
            // ewImprimirLogUsuarios
            // 
            this.ewImprimirLogUsuarios._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewImprimirLogUsuarios._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewImprimirLogUsuarios._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewImprimirLogUsuarios._Tooltip = "Imprimir accesos de usuarios";
            this.ewImprimirLogUsuarios.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewImprimirLogUsuarios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewImprimirLogUsuarios.Location = new System.Drawing.Point(5, 537);
            this.ewImprimirLogUsuarios.Margin = new System.Windows.Forms.Padding(0);
            this.ewImprimirLogUsuarios.Name = "ewImprimirLogUsuarios";
            this.ewImprimirLogUsuarios.Size = new System.Drawing.Size(120, 30);
            this.ewImprimirLogUsuarios.TabIndex = 19;
            this.ewImprimirLogUsuarios.Text = "Imprimir";
            this.ewImprimirLogUsuarios.UseVisualStyleBackColor = true;
            this.ewImprimirLogUsuarios.Click += new System.EventHandler(this.ewImprimirLogUsuarios_Click);
            // 
            // ewlabel8
            // 
            this.ewlabel8._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel8.AutoSize = true;
            this.ewlabel8.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel8.Location = new System.Drawing.Point(3, 7);
            this.ewlabel8.Name = "ewlabel8";
            this.ewlabel8.Size = new System.Drawing.Size(127, 17);
            this.ewlabel8.TabIndex = 18;
            this.ewlabel8.Text = "Accesos de usuarios";
            // 
            // ewgridUsuarios
            // 
            this.ewgridUsuarios._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridUsuarios._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridUsuarios._DescripcionOpcional = null;
            this.ewgridUsuarios._EditMode = false;
            this.ewgridUsuarios._EsOpcionalConfigUser = false;
            this.ewgridUsuarios._FiltrarPorColumna = true;
            this.ewgridUsuarios._PermitirConfigUser = false;
            this.ewgridUsuarios._UsuarioPermiteConfigUser = false;
            this.ewgridUsuarios.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridUsuarios.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridUsuarios.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridUsuarios.DefaultCellStyle = dataGridViewCellStyle4;
            this.ewgridUsuarios.EnableHeadersVisualStyles = false;
            this.ewgridUsuarios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridUsuarios.Location = new System.Drawing.Point(5, 30);
            this.ewgridUsuarios.Name = "ewgridUsuarios";
            this.ewgridUsuarios.RowHeadersVisible = false;
            this.ewgridUsuarios.Size = new System.Drawing.Size(960, 317);
            this.ewgridUsuarios.TabIndex = 14;
            // 
            // ewlabel9
            // 
            this.ewlabel9._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewlabel9.AutoSize = true;
            this.ewlabel9.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel9.Location = new System.Drawing.Point(3, 350);
            this.ewlabel9.Name = "ewlabel9";
            this.ewlabel9.Size = new System.Drawing.Size(48, 17);
            this.ewlabel9.TabIndex = 16;
            this.ewlabel9.Text = "Detalle";
            // 
            // ewtextboxUsuarios
            // 
            this.ewtextboxUsuarios._CanChangeStyle = false;
            this.ewtextboxUsuarios._DescripcionError = "";
            this.ewtextboxUsuarios._DescripcionOpcional = null;
            this.ewtextboxUsuarios._EditMode = false;
            this.ewtextboxUsuarios._ErrorValidation = false;
            this.ewtextboxUsuarios._EsOpcionalConfigUser = false;
            this.ewtextboxUsuarios._NoMostrarTecladoTactil = false;
            this.ewtextboxUsuarios._PasswordChar = '\0';
            this.ewtextboxUsuarios._PermitirConfigUser = true;
            this.ewtextboxUsuarios._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewtextboxUsuarios._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtextboxUsuarios._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtextboxUsuarios._SoloNumeros = false;
            this.ewtextboxUsuarios._Tactil_Teclat_Numeric = false;
            this.ewtextboxUsuarios._Tooltip = "";
            this.ewtextboxUsuarios._UsuarioPermiteConfigUser = false;
            this.ewtextboxUsuarios.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtextboxUsuarios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxUsuarios.Location = new System.Drawing.Point(5, 373);
            this.ewtextboxUsuarios.Multiline = true;
            this.ewtextboxUsuarios.Name = "ewtextboxUsuarios";
            this.ewtextboxUsuarios.ReadOnly = true;
            this.ewtextboxUsuarios.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ewtextboxUsuarios.Size = new System.Drawing.Size(960, 157);
            this.ewtextboxUsuarios.TabIndex = 17;
            // 
            // tabAtualizacion
            // 
            this.tabAtualizacion.BackColor = System.Drawing.SystemColors.Control;
            this.tabAtualizacion.Controls.Add(this.ewgridActualizacion);
            this.tabAtualizacion.Controls.Add(this.ewlabel7);
            this.tabAtualizacion.Controls.Add(this.ewlabel6);
            this.tabAtualizacion.Controls.Add(this.ewtextboxActualizacion);
            this.tabAtualizacion.Location = new System.Drawing.Point(4, 25);
            this.tabAtualizacion.Name = "tabAtualizacion";
            this.tabAtualizacion.Padding = new System.Windows.Forms.Padding(3);
            this.tabAtualizacion.Size = new System.Drawing.Size(971, 574);
            this.tabAtualizacion.TabIndex = 0;
            this.tabAtualizacion.Text = "Actualización";
            // 
            // ewgridActualizacion
            // 
            this.ewgridActualizacion._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridActualizacion._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridActualizacion._DescripcionOpcional = null;
            this.ewgridActualizacion._EditMode = false;
            this.ewgridActualizacion._EsOpcionalConfigUser = false;
            this.ewgridActualizacion._FiltrarPorColumna = true;
            this.ewgridActualizacion._PermitirConfigUser = false;
            this.ewgridActualizacion._UsuarioPermiteConfigUser = false;
            this.ewgridActualizacion.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridActualizacion.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridActualizacion.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridActualizacion.DefaultCellStyle = dataGridViewCellStyle5;
            this.ewgridActualizacion.EnableHeadersVisualStyles = false;
            this.ewgridActualizacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridActualizacion.Location = new System.Drawing.Point(5, 30);
            this.ewgridActualizacion.Name = "ewgridActualizacion";
            this.ewgridActualizacion.RowHeadersVisible = false;
            this.ewgridActualizacion.Size = new System.Drawing.Size(960, 317);
            this.ewgridActualizacion.TabIndex = 14;
            // 
            // ewlabel7
            // 
            this.ewlabel7._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel7.AutoSize = true;
            this.ewlabel7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel7.Location = new System.Drawing.Point(3, 7);
            this.ewlabel7.Name = "ewlabel7";
            this.ewlabel7.Size = new System.Drawing.Size(160, 17);
            this.ewlabel7.TabIndex = 18;
            this.ewlabel7.Text = "Registros de actualización";
            // 
            // ewlabel6
            // 
            this.ewlabel6._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewlabel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel6.Location = new System.Drawing.Point(3, 350);
            this.ewlabel6.Name = "ewlabel6";
            this.ewlabel6.Size = new System.Drawing.Size(48, 17);
            this.ewlabel6.TabIndex = 16;
            this.ewlabel6.Text = "Detalle";
            // 
            // ewtextboxActualizacion
            // 
            this.ewtextboxActualizacion._CanChangeStyle = false;
            this.ewtextboxActualizacion._DescripcionError = "";
            this.ewtextboxActualizacion._DescripcionOpcional = null;
            this.ewtextboxActualizacion._EditMode = false;
            this.ewtextboxActualizacion._ErrorValidation = false;
            this.ewtextboxActualizacion._EsOpcionalConfigUser = false;
            this.ewtextboxActualizacion._NoMostrarTecladoTactil = false;
            this.ewtextboxActualizacion._PasswordChar = '\0';
            this.ewtextboxActualizacion._PermitirConfigUser = true;
            this.ewtextboxActualizacion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewtextboxActualizacion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtextboxActualizacion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtextboxActualizacion._SoloNumeros = false;
            this.ewtextboxActualizacion._Tactil_Teclat_Numeric = false;
            this.ewtextboxActualizacion._Tooltip = "";
            this.ewtextboxActualizacion._UsuarioPermiteConfigUser = false;
            this.ewtextboxActualizacion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtextboxActualizacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxActualizacion.Location = new System.Drawing.Point(5, 373);
            this.ewtextboxActualizacion.Multiline = true;
            this.ewtextboxActualizacion.Name = "ewtextboxActualizacion";
            this.ewtextboxActualizacion.ReadOnly = true;
            this.ewtextboxActualizacion.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ewtextboxActualizacion.Size = new System.Drawing.Size(960, 188);
            this.ewtextboxActualizacion.TabIndex = 17;
            // 
            // tabIncidencias
            // 
            this.tabIncidencias.BackColor = System.Drawing.SystemColors.Control;
            this.tabIncidencias.Controls.Add(this.btnReconectarEmpresas);
            this.tabIncidencias.Controls.Add(this.ewgridDepuracion);
            this.tabIncidencias.Controls.Add(this.ewbuttonRefreshError_Log);
            this.tabIncidencias.Controls.Add(this.ewbuttonVaciarLog_Error);
            this.tabIncidencias.Controls.Add(this.ewtextboxDepuracion);
            this.tabIncidencias.Controls.Add(this.ewlabel3);
            this.tabIncidencias.Controls.Add(this.ewlabel2);
            this.tabIncidencias.Location = new System.Drawing.Point(4, 25);
            this.tabIncidencias.Name = "tabIncidencias";
            this.tabIncidencias.Padding = new System.Windows.Forms.Padding(3);
            this.tabIncidencias.Size = new System.Drawing.Size(971, 574);
            this.tabIncidencias.TabIndex = 1;
            this.tabIncidencias.Text = "Incidencias";
            // 
            // ewgridDepuracion
            // 
            this.ewgridDepuracion._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDepuracion._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridDepuracion._DescripcionOpcional = null;
            this.ewgridDepuracion._EditMode = false;
            this.ewgridDepuracion._EsOpcionalConfigUser = false;
            this.ewgridDepuracion._FiltrarPorColumna = true;
            this.ewgridDepuracion._PermitirConfigUser = false;
            this.ewgridDepuracion._UsuarioPermiteConfigUser = false;
            this.ewgridDepuracion.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridDepuracion.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDepuracion.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridDepuracion.DefaultCellStyle = dataGridViewCellStyle6;
            this.ewgridDepuracion.EnableHeadersVisualStyles = false;
            this.ewgridDepuracion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridDepuracion.Location = new System.Drawing.Point(5, 37);
            this.ewgridDepuracion.Name = "ewgridDepuracion";
            this.ewgridDepuracion.RowHeadersVisible = false;
            this.ewgridDepuracion.Size = new System.Drawing.Size(960, 268);
            this.ewgridDepuracion.TabIndex = 13;
            // 
            // ewbuttonRefreshError_Log
            // 
            this.ewbuttonRefreshError_Log._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonRefreshError_Log._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewbuttonRefreshError_Log._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewbuttonRefreshError_Log._Tooltip = "";
            this.ewbuttonRefreshError_Log.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewbuttonRefreshError_Log.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonRefreshError_Log.Location = new System.Drawing.Point(847, 4);
            this.ewbuttonRefreshError_Log.Name = "ewbuttonRefreshError_Log";
            this.ewbuttonRefreshError_Log.Size = new System.Drawing.Size(118, 30);
            this.ewbuttonRefreshError_Log.TabIndex = 11;
            this.ewbuttonRefreshError_Log.Text = "Refrescar";
            this.ewbuttonRefreshError_Log.UseVisualStyleBackColor = true;
            this.ewbuttonRefreshError_Log.Click += new System.EventHandler(this.ewbuttonRefreshError_Log_Click);
            // 
            // ewbuttonVaciarLog_Error
            // 
            this.ewbuttonVaciarLog_Error._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonVaciarLog_Error._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewbuttonVaciarLog_Error._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewbuttonVaciarLog_Error._Tooltip = "";
            this.ewbuttonVaciarLog_Error.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewbuttonVaciarLog_Error.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonVaciarLog_Error.Location = new System.Drawing.Point(5, 535);
            this.ewbuttonVaciarLog_Error.Name = "ewbuttonVaciarLog_Error";
            this.ewbuttonVaciarLog_Error.Size = new System.Drawing.Size(195, 30);
            this.ewbuttonVaciarLog_Error.TabIndex = 16;
            this.ewbuttonVaciarLog_Error.Text = "Vaciar registro de incidencias";
            this.ewbuttonVaciarLog_Error.UseVisualStyleBackColor = true;
            this.ewbuttonVaciarLog_Error.Click += new System.EventHandler(this.ewbuttonVaciarLog_Error_Click);
            // 
            // ewtextboxDepuracion
            // 
            this.ewtextboxDepuracion._CanChangeStyle = false;
            this.ewtextboxDepuracion._DescripcionError = "";
            this.ewtextboxDepuracion._DescripcionOpcional = null;
            this.ewtextboxDepuracion._EditMode = false;
            this.ewtextboxDepuracion._ErrorValidation = false;
            this.ewtextboxDepuracion._EsOpcionalConfigUser = false;
            this.ewtextboxDepuracion._NoMostrarTecladoTactil = false;
            this.ewtextboxDepuracion._PasswordChar = '\0';
            this.ewtextboxDepuracion._PermitirConfigUser = true;
            this.ewtextboxDepuracion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewtextboxDepuracion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtextboxDepuracion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtextboxDepuracion._SoloNumeros = false;
            this.ewtextboxDepuracion._Tactil_Teclat_Numeric = false;
            this.ewtextboxDepuracion._Tooltip = "";
            this.ewtextboxDepuracion._UsuarioPermiteConfigUser = false;
            this.ewtextboxDepuracion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtextboxDepuracion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxDepuracion.Location = new System.Drawing.Point(5, 337);
            this.ewtextboxDepuracion.Multiline = true;
            this.ewtextboxDepuracion.Name = "ewtextboxDepuracion";
            this.ewtextboxDepuracion.ReadOnly = true;
            this.ewtextboxDepuracion.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ewtextboxDepuracion.Size = new System.Drawing.Size(960, 188);
            this.ewtextboxDepuracion.TabIndex = 15;
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(5, 312);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(142, 17);
            this.ewlabel3.TabIndex = 14;
            this.ewlabel3.Text = "Detalle de la incidencia";
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(5, 15);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(143, 17);
            this.ewlabel2.TabIndex = 12;
            this.ewlabel2.Text = "Registro de incidencias";
            // 
            // tabNuevasCarac
            // 
            this.tabNuevasCarac.BackColor = System.Drawing.SystemColors.Control;
            this.tabNuevasCarac.Controls.Add(this.ewpanel5);
            this.tabNuevasCarac.Location = new System.Drawing.Point(4, 25);
            this.tabNuevasCarac.Name = "tabNuevasCarac";
            this.tabNuevasCarac.Size = new System.Drawing.Size(979, 603);
            this.tabNuevasCarac.TabIndex = 6;
            this.tabNuevasCarac.Text = "Nuevas características";
            // 
            // ewpanel5
            // 
            this.ewpanel5.Controls.Add(this.ewGridNuevasCarac);
            this.ewpanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel5.Location = new System.Drawing.Point(0, 0);
            this.ewpanel5.Name = "ewpanel5";
            this.ewpanel5.Padding = new System.Windows.Forms.Padding(10);
            this.ewpanel5.Size = new System.Drawing.Size(979, 603);
            this.ewpanel5.TabIndex = 3;
            // 
            // ewGridNuevasCarac
            // 
            this.ewGridNuevasCarac._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridNuevasCarac._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewGridNuevasCarac._DescripcionOpcional = null;
            this.ewGridNuevasCarac._EditMode = false;
            this.ewGridNuevasCarac._EsOpcionalConfigUser = false;
            this.ewGridNuevasCarac._PermitirConfigUser = false;
            this.ewGridNuevasCarac._UsuarioPermiteConfigUser = false;
            this.ewGridNuevasCarac.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridNuevasCarac.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewGridNuevasCarac.DefaultCellStyle = dataGridViewCellStyle7;
            this.ewGridNuevasCarac.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewGridNuevasCarac.EnableHeadersVisualStyles = false;
            this.ewGridNuevasCarac.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewGridNuevasCarac.Location = new System.Drawing.Point(10, 10);
            this.ewGridNuevasCarac.Name = "ewGridNuevasCarac";
            this.ewGridNuevasCarac.RowHeadersVisible = false;
            this.ewGridNuevasCarac.Size = new System.Drawing.Size(959, 583);
            this.ewGridNuevasCarac.TabIndex = 1;
            // 
            // tabOrdenadoresNoCompatibles
            // 
            this.tabOrdenadoresNoCompatibles.BackColor = System.Drawing.SystemColors.Control;
            this.tabOrdenadoresNoCompatibles.Controls.Add(this.ewpanel6);
            this.tabOrdenadoresNoCompatibles.Location = new System.Drawing.Point(4, 25);
            this.tabOrdenadoresNoCompatibles.Name = "tabOrdenadoresNoCompatibles";
            this.tabOrdenadoresNoCompatibles.Size = new System.Drawing.Size(979, 603);
            this.tabOrdenadoresNoCompatibles.TabIndex = 7;
            this.tabOrdenadoresNoCompatibles.Text = "Ordenadores no compatibles";
            // 
            // ewpanel6
            // 
            this.ewpanel6.Controls.Add(this.ewtablelayoutpanel3);
            this.ewpanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel6.Location = new System.Drawing.Point(0, 0);
            this.ewpanel6.Name = "ewpanel6";
            this.ewpanel6.Padding = new System.Windows.Forms.Padding(10);
            this.ewpanel6.Size = new System.Drawing.Size(979, 603);
            this.ewpanel6.TabIndex = 4;
            // 
            // ewGridOrdenadoresNoComp
            // 
            this.ewGridOrdenadoresNoComp._Titulo = "Propiedades";
            this.ewGridOrdenadoresNoComp._Mantegrid.Location = new System.Drawing.Point(0, 0);
            this.ewGridOrdenadoresNoComp._Mantegrid.Name = "ewGridOrdenadoresNoComp";
            this.ewGridOrdenadoresNoComp._Mantegrid.Size = new System.Drawing.Size(368, 328);
            this.ewGridOrdenadoresNoComp._Mantegrid.TabIndex = 0;
            // 
            // ewpanel8
            // 
            this.ewpanel8.Controls.Add(this.ewGridOrdenadoresNoComp._Mantegrid);
            this.ewpanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel8.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel8.Location = new System.Drawing.Point(3, 3);
            this.ewpanel8.Name = "ewpanel8";
            this.ewpanel8.Size = new System.Drawing.Size(953, 580);
            this.ewpanel8.TabIndex = 1;
            // 
            // ewbuttonActuLIbrerias
            // 
            this.ewbuttonActuLIbrerias._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonActuLIbrerias._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewbuttonActuLIbrerias._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewbuttonActuLIbrerias._Tooltip = "";
            this.ewbuttonActuLIbrerias.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewbuttonActuLIbrerias.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonActuLIbrerias.Location = new System.Drawing.Point(12, 676);
            this.ewbuttonActuLIbrerias.Name = "ewbuttonActuLIbrerias";
            this.ewbuttonActuLIbrerias.Size = new System.Drawing.Size(222, 44);
            this.ewbuttonActuLIbrerias.TabIndex = 1;
            this.ewbuttonActuLIbrerias.Text = "Forzar actualización de librerías";
            this.ewbuttonActuLIbrerias.UseVisualStyleBackColor = true;
            this.ewbuttonActuLIbrerias.Click += new System.EventHandler(this.ewbuttonActuLIbrerias_Click);
            // 
            // ewbuttonDescargarSql
            // 
            this.ewbuttonDescargarSql._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonDescargarSql._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewbuttonDescargarSql._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewbuttonDescargarSql._Tooltip = "";
            this.ewbuttonDescargarSql.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewbuttonDescargarSql.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonDescargarSql.Location = new System.Drawing.Point(240, 676);
            this.ewbuttonDescargarSql.Name = "ewbuttonDescargarSql";
            this.ewbuttonDescargarSql.Size = new System.Drawing.Size(113, 44);
            this.ewbuttonDescargarSql.TabIndex = 2;
            this.ewbuttonDescargarSql.Text = "SQL Server";
            this.ewbuttonDescargarSql.UseVisualStyleBackColor = true;
            this.ewbuttonDescargarSql.Click += new System.EventHandler(this.ewbuttonDescargarSql_Click);
            // 
            // ewbtnLogServiciosCloud
            // 
            this.ewbtnLogServiciosCloud._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtnLogServiciosCloud._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewbtnLogServiciosCloud._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewbtnLogServiciosCloud._Tooltip = "";
            this.ewbtnLogServiciosCloud.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewbtnLogServiciosCloud.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbtnLogServiciosCloud.Location = new System.Drawing.Point(359, 676);
            this.ewbtnLogServiciosCloud.Name = "ewbtnLogServiciosCloud";
            this.ewbtnLogServiciosCloud.Size = new System.Drawing.Size(255, 44);
            this.ewbtnLogServiciosCloud.TabIndex = 5;
            this.ewbtnLogServiciosCloud.Text = "Log comunicaciones con servicios cloud";
            this.ewbtnLogServiciosCloud.UseVisualStyleBackColor = true;
            this.ewbtnLogServiciosCloud.Click += new System.EventHandler(this.ewbtnLogServiciosCloud_Click);
            // 
            // btnReconectarEmpresas
            // 
            this.btnReconectarEmpresas._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btnReconectarEmpresas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btnReconectarEmpresas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btnReconectarEmpresas._Tooltip = "";
            this.btnReconectarEmpresas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnReconectarEmpresas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btnReconectarEmpresas.Location = new System.Drawing.Point(206, 535);
            this.btnReconectarEmpresas.Name = "btnReconectarEmpresas";
            this.btnReconectarEmpresas.Size = new System.Drawing.Size(166, 30);
            this.btnReconectarEmpresas.TabIndex = 20;
            this.btnReconectarEmpresas.Text = "Reconexión de empresas";
            this.btnReconectarEmpresas.UseVisualStyleBackColor = true;
            this.btnReconectarEmpresas.Click += new System.EventHandler(this.btnReconectarEmpresas_Click);
            // 
            // ewtablelayoutpanel3
            // 
            this.ewtablelayoutpanel3.ColumnCount = 1;
            this.ewtablelayoutpanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel3.Controls.Add(this.ewpanel9, 0, 1);
            this.ewtablelayoutpanel3.Controls.Add(this.ewpanel7, 0, 0);
            this.ewtablelayoutpanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel3.Location = new System.Drawing.Point(10, 10);
            this.ewtablelayoutpanel3.Name = "ewtablelayoutpanel3";
            this.ewtablelayoutpanel3.RowCount = 2;
            this.ewtablelayoutpanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.ewtablelayoutpanel3.Size = new System.Drawing.Size(959, 583);
            this.ewtablelayoutpanel3.TabIndex = 0;
            // 
            // ewpanel7
            // 
            this.ewpanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel7.Location = new System.Drawing.Point(0, 0);
            this.ewpanel7.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel7.Name = "ewpanel7";
            this.ewpanel7.Size = new System.Drawing.Size(959, 483);
            this.ewpanel7.TabIndex = 0;
            // 
            // ewpanel9
            // 
            this.ewpanel9.Controls.Add(this.ewInfoOrdenadoresNoComp);
            this.ewpanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel9.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel9.Location = new System.Drawing.Point(0, 483);
            this.ewpanel9.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel9.Name = "ewpanel9";
            this.ewpanel9.Size = new System.Drawing.Size(959, 100);
            this.ewpanel9.TabIndex = 1;
            // 
            // ewInfoOrdenadoresNoComp
            // 
            this.ewInfoOrdenadoresNoComp._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewInfoOrdenadoresNoComp.AutoSize = true;
            this.ewInfoOrdenadoresNoComp.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewInfoOrdenadoresNoComp.Location = new System.Drawing.Point(0, 25);
            this.ewInfoOrdenadoresNoComp.Name = "ewInfoOrdenadoresNoComp";
            this.ewInfoOrdenadoresNoComp.Size = new System.Drawing.Size(66, 17);
            this.ewInfoOrdenadoresNoComp.TabIndex = 0;
            this.ewInfoOrdenadoresNoComp.Text = "ewlabel10";
            // 
            // frmConsolaAdmin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.Controls.Add(this.ewbtnLogServiciosCloud);
            this.Controls.Add(this.ewbuttonDescargarSql);
            this.Controls.Add(this.ewbuttonActuLIbrerias);
            this.Controls.Add(this.ewtcConsola);
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.MinimumSize = new System.Drawing.Size(1024, 768);
            this.Name = "frmConsolaAdmin";
            this.Text = "Consola de administración";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Controls.SetChildIndex(this.ewtcConsola, 0);
            this.Controls.SetChildIndex(this.ewbuttonActuLIbrerias, 0);
            this.Controls.SetChildIndex(this.ewbuttonDescargarSql, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewbtnLogServiciosCloud, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewtcConsola.ResumeLayout(false);
            this.tabPageConfig.ResumeLayout(false);
            this.tabPageConfig.PerformLayout();
            this.tabPageLicencia.ResumeLayout(false);
            this.tabPageLicencia.PerformLayout();
            this.ewtablelayoutpanel2.ResumeLayout(false);
            this.ewpanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewGridCambiosServidor)).EndInit();
            this.ewpanel3.ResumeLayout(false);
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewPanelTitulo1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Sage50)).EndInit();
            this.tpDiagnostico.ResumeLayout(false);
            this.TableLayoutPpal.ResumeLayout(false);
            this.TableLayoutPpal.PerformLayout();
            this.PanelSeleccion.ResumeLayout(false);
            this.PanelSeleccion.PerformLayout();
            this.PanelPruebas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridPruebas)).EndInit();
            this.PanelEjecutar.ResumeLayout(false);
            this.PanelSalida.ResumeLayout(false);
            this.PanelSalida.PerformLayout();
            this.PanelBuscarPruebas.ResumeLayout(false);
            this.PanelBuscarPruebas.PerformLayout();
            this.TituloSalida.ResumeLayout(false);
            this.TituloBusqueda.ResumeLayout(false);
            this.TituloSeleccion.ResumeLayout(false);
            this.tpAddons.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewGridAddOn)).EndInit();
            this.ewpanel2.ResumeLayout(false);
            this.tpAmpliacionCampos.ResumeLayout(false);
            this.tpDepuracion.ResumeLayout(false);
            this.ewtabcontrol1.ResumeLayout(false);
            this.tabUsuarios.ResumeLayout(false);
            this.tabUsuarios.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridUsuarios)).EndInit();
            this.tabAtualizacion.ResumeLayout(false);
            this.tabAtualizacion.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridActualizacion)).EndInit();
            this.tabIncidencias.ResumeLayout(false);
            this.tabIncidencias.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDepuracion)).EndInit();
            this.tabNuevasCarac.ResumeLayout(false);
            this.ewpanel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewGridNuevasCarac)).EndInit();
            this.tabOrdenadoresNoCompatibles.ResumeLayout(false);
            this.ewpanel6.ResumeLayout(false);
            this.ewpanel8.ResumeLayout(false);
            this.ewtablelayoutpanel3.ResumeLayout(false);
            this.ewpanel9.ResumeLayout(false);
            this.ewpanel9.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}

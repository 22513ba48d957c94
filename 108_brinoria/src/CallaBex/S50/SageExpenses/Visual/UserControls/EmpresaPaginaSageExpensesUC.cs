/*
 * Shows a company maintenance page for connecting the company to an expenses service, and once it
 * is connected, for sending data, importing expenses or disconnecting. Two business objects are
 * built from the edited company and answer every state question. ComprobarEstado turns their
 * answers into which panel is shown; it runs after construction, after rebinding, after the
 * connect wizard and as the callback handed to each business action. The SXP connection flag it
 * reads is kept in a field so the connect wizard can be told whether the company is already linked
 * there.
 */
namespace CallaBex.S50.SageExpenses.Visual.UserControls
{
    using brinoria.formul.UserControls;
    using brinoria.objetos.UserControls;
    using brinoria.interficies;
    using brinoria.functions;
    using System.Data;
    using System;
    using System.Windows.Forms;
    using brinoria.@global;
    using brinoria.ewbase;
    using brinoria.objetos;
    using brinoria.formul;
    using CallaBex.S50.SageExpenses.Negocio;
    using CallaBex.S50.TalteTix.Negocio;
    using CallaBex.S50.SageExpenses.DataAccess;

    public class EmpresaPaginaSageExpensesUC : PaginaManteBase, ITabMante
    {
        private bool instalacionYaConectadaSXP = false;
        /// <summary>
        /// Refreshed by ComprobarEstado and read by BtConectar_Click, so it is only as current as
        /// the last state check.
        /// </summary>
        private bool empresaYaConectadaSXP = false;

        /// <summary>
        /// Downcasts the maintained object, so the page must be given an ewMante that really is an
        /// Empresa or the cast throws InvalidCastException.
        /// </summary>
        public brinoria.empresa.Empresa _oEmpresa
        {
            get
            {
                return (brinoria.empresa.Empresa)_ewMante;
            }
        }

        public string _Empresa
        {
            get
            {
                return _ewMante._Codigo;
            }
        }

        /// <summary>
        /// Leaves both business objects unset, so only the constructor that takes a company yields
        /// a page whose state check and handlers can run.
        /// </summary>
        public EmpresaPaginaSageExpensesUC() : base()
        {
            InitializeComponent();
            ConstructorVarios();
        }

        public EmpresaPaginaSageExpensesUC(brinoria.ewbase.ewMante toEmpresa, FormBase loForm = null) : base()
        {
            InitializeComponent();
            // In design mode the company, the business objects and the state check are all
            // skipped, so the designer can host the control on its own.
            if (!this.DesignMode)
            {
                _ewMante = toEmpresa;
                _oForm = loForm;
                ConstructorVarios();
                // The company must be assigned first, because both business objects are built from
                // _oEmpresa, which reads _ewMante; ComprobarEstado then needs both of them.
                NegocioEmpresaExpenses = new SageExpensesEmpresaBU(_oEmpresa);
                NegocioEmpresaSXP = new SXPEmpresaBU(_oEmpresa);
                ComprobarEstado();
            }
        }

        /// <summary>
        /// Runs in both constructors after InitializeComponent has created the buttons; it hooks
        /// the connect click, which the designer code does not, and turns off automatic styling on
        /// four buttons.
        /// </summary>
        private void ConstructorVarios()
        {
            btConectar.Click += BtConectar_Click;
            btConectar._PropiedadesDeEstilos._AplicarEstilos = false;
            btDesconectar._PropiedadesDeEstilos._AplicarEstilos = false;
            btSincronizar._PropiedadesDeEstilos._AplicarEstilos = false;
            btImportarGastos._PropiedadesDeEstilos._AplicarEstilos = false;
        }

        private void BtConectar_Click(object sender, EventArgs e)
        {

            // If the pre-checks fail, the wizard is not started and the panels stay as they were.
            if (!NegocioEmpresaExpenses.ValidacionesPreviasOnboardingExpenses())
            {
                return;
            }

            // The SXP flag from the last state check tells the wizard whether the company is
            // already linked on that side; the check that follows shows the connected panel if
            // onboarding succeeded.
            NegocioEmpresaExpenses.AsistenteOnboardingExpenses(empresaYaConectadaSXP);
            ComprobarEstado();
        }

        /// <summary>
        /// Queries all three states again on every call instead of caching them, but only the
        /// expenses connection chooses the panels: connected hides PanelNoConectado and shows
        /// PanelConectado with its labels filled, while not connected shows only PanelNoConectado.
        /// PanelSincronizacion is hidden in both branches.
        /// </summary>
        private void ComprobarEstado()
        {
            bool empresaConectada = NegocioEmpresaExpenses.EmpresaConectada();
            // Stored in a field because BtConectar_Click reads it later, without querying again.
            empresaYaConectadaSXP = NegocioEmpresaSXP.EmpresaConectada();
            instalacionYaConectadaSXP = brinoria.functions.FUNCTIONS.InstalacionConectadaSXP();

            if (empresaConectada)
            {
                PanelNoConectado.Visible = false;
                PanelConectado.Visible = true;
                ObtenerFechaUltimoEnvio();
                ObtenerFechaUltimaSincroAutomatica();
                ObtenerFrecuenciaSincroAutomatica();
                ObtenerFechaEnvSincroAuto();
                ObtenerFechaUltimaSincroAutomatica();
                PanelSincronizacion.Visible = false;
            }
            else
            {
                PanelNoConectado.Visible = true;
                PanelConectado.Visible = false;
                PanelSincronizacion.Visible = false;
            }
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmpresaPaginaSageExpensesUC));
            this.panelPpal = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.PanelNoConectado = new brinoria.objetos.ewpanel();
            this.lblNoConectado = new brinoria.objetos.ewlabel();
            this.btConectar = new brinoria.objetos.ewbutton();
            this.PanelConectado = new brinoria.objetos.ewpanel();
            this.lblDesconectar = new brinoria.objetos.ewlabel();
            this.ewlblEnviarDatos = new brinoria.objetos.ewlabel();
            this.ewlblImportarGastos = new brinoria.objetos.ewlabel();
            this.lblFechaUltimoEnvio = new brinoria.objetos.ewlabel();
            this.btEnviarDatos = new brinoria.objetos.ewbutton();
            this.btImportarGastos = new brinoria.objetos.ewbutton();
            this.btDesconectar = new brinoria.objetos.ewbutton();
            this.lblFechaSincro = new brinoria.objetos.ewlabel();
            this.lblEstado = new brinoria.objetos.ewlabel();
            this.PanelSincronizacion = new brinoria.objetos.ewpanel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewPanelTituloSincronización = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.btSincronizar = new brinoria.objetos.ewbutton();
            this.lblUltSincroAuto = new brinoria.objetos.ewlabel();
            this.lblConfiguracion = new brinoria.objetos.ewlabel();
            this.panelPpal.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.PanelNoConectado.SuspendLayout();
            this.PanelConectado.SuspendLayout();
            this.PanelSincronizacion.SuspendLayout();
            this.ewPanelTituloSincronización.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelPpal
            // 
            this.panelPpal.Controls.Add(this.ewtablelayoutpanel1);
            this.panelPpal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPpal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelPpal.Location = new System.Drawing.Point(0, 0);
            this.panelPpal.Name = "panelPpal";
            this.panelPpal.Size = new System.Drawing.Size(944, 506);
            this.panelPpal.TabIndex = 0;
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.PanelNoConectado, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.PanelConectado, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.PanelSincronizacion, 0, 2);
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(10, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 3;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 270F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(917, 503);
            this.ewtablelayoutpanel1.TabIndex = 0;
            // 
            // PanelNoConectado
            // 
            this.PanelNoConectado.Controls.Add(this.lblNoConectado);
            this.PanelNoConectado.Controls.Add(this.btConectar);
            this.PanelNoConectado.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelNoConectado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.PanelNoConectado.Location = new System.Drawing.Point(3, 3);
            this.PanelNoConectado.Name = "PanelNoConectado";
            this.PanelNoConectado.Size = new System.Drawing.Size(911, 147);
            this.PanelNoConectado.TabIndex = 1;
            // 
            // lblNoConectado
            // 
            this.lblNoConectado._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNoConectado.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNoConectado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNoConectado.Location = new System.Drawing.Point(3, 10);
            this.lblNoConectado.Name = "lblNoConectado";
            this.lblNoConectado.Size = new System.Drawing.Size(895, 35);
            this.lblNoConectado.TabIndex = 0;
            this.lblNoConectado.Text = resources.GetString("lblNoConectado.Text");
            // 
            // btConectar
            // 
            this.btConectar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btConectar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btConectar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btConectar._Tooltip = "";
            this.btConectar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(169)))), ((int)(((byte)(64)))));
            this.btConectar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btConectar.ForeColor = System.Drawing.Color.White;
            this.btConectar.Location = new System.Drawing.Point(15, 52);
            this.btConectar.Name = "btConectar";
            this.btConectar.Size = new System.Drawing.Size(290, 40);
            this.btConectar.TabIndex = 1;
            this.btConectar.Text = "Conectar empresa con Sage Expenses";
            this.btConectar.UseVisualStyleBackColor = false;
            // 
            // PanelConectado
            // 
            this.PanelConectado.Controls.Add(this.lblDesconectar);
            this.PanelConectado.Controls.Add(this.ewlblEnviarDatos);
            this.PanelConectado.Controls.Add(this.ewlblImportarGastos);
            this.PanelConectado.Controls.Add(this.lblFechaUltimoEnvio);
            this.PanelConectado.Controls.Add(this.btEnviarDatos);
            this.PanelConectado.Controls.Add(this.btImportarGastos);
            this.PanelConectado.Controls.Add(this.btDesconectar);
            this.PanelConectado.Controls.Add(this.lblFechaSincro);
            this.PanelConectado.Controls.Add(this.lblEstado);
            this.PanelConectado.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelConectado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.PanelConectado.Location = new System.Drawing.Point(3, 156);
            this.PanelConectado.Name = "PanelConectado";
            this.PanelConectado.Size = new System.Drawing.Size(911, 264);
            this.PanelConectado.TabIndex = 2;
            this.PanelConectado.Visible = false;
            // 
            // lblDesconectar
            // 
            this.lblDesconectar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblDesconectar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDesconectar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDesconectar.Location = new System.Drawing.Point(3, 193);
            this.lblDesconectar.Name = "lblDesconectar";
            this.lblDesconectar.Size = new System.Drawing.Size(896, 20);
            this.lblDesconectar.TabIndex = 8;
            this.lblDesconectar.Text = "Puedes dejar de usar Sage Expenses utilizando el botón “Desconectar empresa”.";
            // 
            // ewlblEnviarDatos
            // 
            this.ewlblEnviarDatos._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblEnviarDatos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlblEnviarDatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblEnviarDatos.Location = new System.Drawing.Point(3, 30);
            this.ewlblEnviarDatos.Name = "ewlblEnviarDatos";
            this.ewlblEnviarDatos.Size = new System.Drawing.Size(895, 18);
            this.ewlblEnviarDatos.TabIndex = 7;
            this.ewlblEnviarDatos.Text = "Si has creado nuevas cuentas contables en Sage 50 desde la última sincronización, envía datos nuevamente para actualizar Sage Expenses y mantener ambos sistemas alineados." +
    "";
            // 
            // ewlblImportarGastos
            // 
            this.ewlblImportarGastos._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblImportarGastos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlblImportarGastos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblImportarGastos.Location = new System.Drawing.Point(3, 104);
            this.ewlblImportarGastos.Name = "ewlblImportarGastos";
            this.ewlblImportarGastos.Size = new System.Drawing.Size(896, 34);
            this.ewlblImportarGastos.TabIndex = 3;
            this.ewlblImportarGastos.Text = "Importa gastos cuando desees traer a Sage 50 los gastos registrados y aprobados en" +
    " Sage Expenses en cualquier momento, garantizando que la información contable es" +
    "té siempre actualizada.";
            // 
            // lblFechaUltimoEnvio
            // 
            this.lblFechaUltimoEnvio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFechaUltimoEnvio.AutoSize = true;
            this.lblFechaUltimoEnvio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFechaUltimoEnvio.Location = new System.Drawing.Point(244, 69);
            this.lblFechaUltimoEnvio.Name = "lblFechaUltimoEnvio";
            this.lblFechaUltimoEnvio.Size = new System.Drawing.Size(282, 17);
            this.lblFechaUltimoEnvio.TabIndex = 2;
            this.lblFechaUltimoEnvio.Text = "Último envío de datos: <<FechaUltimoEnvio>>";
            // 
            // btEnviarDatos
            // 
            this.btEnviarDatos._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btEnviarDatos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btEnviarDatos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btEnviarDatos._Tooltip = "";
            this.btEnviarDatos.BackColor = System.Drawing.Color.LightGray;
            this.btEnviarDatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btEnviarDatos.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btEnviarDatos.Location = new System.Drawing.Point(6, 57);
            this.btEnviarDatos.Name = "btEnviarDatos";
            this.btEnviarDatos.Size = new System.Drawing.Size(170, 40);
            this.btEnviarDatos.TabIndex = 1;
            this.btEnviarDatos.Text = "Enviar datos";
            this.btEnviarDatos.UseVisualStyleBackColor = false;
            this.btEnviarDatos.Click += new System.EventHandler(this.btEnviar_Click);
            // 
            // btImportarGastos
            // 
            this.btImportarGastos._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btImportarGastos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btImportarGastos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btImportarGastos._Tooltip = "";
            this.btImportarGastos.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(169)))), ((int)(((byte)(64)))));
            this.btImportarGastos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btImportarGastos.ForeColor = System.Drawing.Color.White;
            this.btImportarGastos.Location = new System.Drawing.Point(6, 143);
            this.btImportarGastos.Name = "btImportarGastos";
            this.btImportarGastos.Size = new System.Drawing.Size(170, 40);
            this.btImportarGastos.TabIndex = 4;
            this.btImportarGastos.Text = "Importar gastos";
            this.btImportarGastos.UseVisualStyleBackColor = false;
            this.btImportarGastos.Click += new System.EventHandler(this.btImportarGastos_Click);
            // 
            // btDesconectar
            // 
            this.btDesconectar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btDesconectar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDesconectar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDesconectar._Tooltip = "";
            this.btDesconectar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(56)))), ((int)(((byte)(75)))));
            this.btDesconectar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btDesconectar.ForeColor = System.Drawing.Color.White;
            this.btDesconectar.Location = new System.Drawing.Point(6, 214);
            this.btDesconectar.Name = "btDesconectar";
            this.btDesconectar.Size = new System.Drawing.Size(170, 40);
            this.btDesconectar.TabIndex = 4;
            this.btDesconectar.Text = "Desconectar empresa";
            this.btDesconectar.UseVisualStyleBackColor = false;
            this.btDesconectar.Click += new System.EventHandler(this.btDesconectar_Click);
            // 
            // lblFechaSincro
            // 
            this.lblFechaSincro._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFechaSincro.AutoSize = true;
            this.lblFechaSincro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFechaSincro.Location = new System.Drawing.Point(244, 154);
            this.lblFechaSincro.Name = "lblFechaSincro";
            this.lblFechaSincro.Size = new System.Drawing.Size(287, 17);
            this.lblFechaSincro.TabIndex = 6;
            this.lblFechaSincro.Text = "Última sincronización <<FechaSincronizacion>>";
            this.lblFechaSincro.Visible = false;
            // 
            // lblEstado
            // 
            this.lblEstado._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblEstado.AutoSize = true;
            this.lblEstado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblEstado.Location = new System.Drawing.Point(3, 10);
            this.lblEstado.Name = "lblEstado";
            this.lblEstado.Size = new System.Drawing.Size(171, 17);
            this.lblEstado.TabIndex = 0;
            this.lblEstado.Text = "La empresa está conectada.";
            // 
            // PanelSincronizacion
            // 
            this.PanelSincronizacion.Controls.Add(this.ewlabel1);
            this.PanelSincronizacion.Controls.Add(this.ewlabel3);
            this.PanelSincronizacion.Controls.Add(this.ewPanelTituloSincronización);
            this.PanelSincronizacion.Controls.Add(this.btSincronizar);
            this.PanelSincronizacion.Controls.Add(this.lblUltSincroAuto);
            this.PanelSincronizacion.Controls.Add(this.lblConfiguracion);
            this.PanelSincronizacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelSincronizacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.PanelSincronizacion.Location = new System.Drawing.Point(3, 426);
            this.PanelSincronizacion.Name = "PanelSincronizacion";
            this.PanelSincronizacion.Size = new System.Drawing.Size(911, 74);
            this.PanelSincronizacion.TabIndex = 2;
            this.PanelSincronizacion.Visible = false;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(6, 115);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(379, 18);
            this.ewlabel1.TabIndex = 4;
            this.ewlabel1.Text = "Enviar facturas de venta y previsiones de cobro creadas desde:";
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(6, 80);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(256, 18);
            this.ewlabel3.TabIndex = 2;
            this.ewlabel3.Text = "Sincronizar datos automáticamente cada:";
            // 
            // ewPanelTituloSincronización
            // 
            // 
            // ewPanelTituloSincronización._Panel
            // 
            this.ewPanelTituloSincronización._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloSincronización._Panel.Name = "_Panel";
            this.ewPanelTituloSincronización._Panel.Size = new System.Drawing.Size(774, 647);
            this.ewPanelTituloSincronización._Panel.TabIndex = 1;
            this.ewPanelTituloSincronización._Titulo = "Sincronización de datos";
            this.ewPanelTituloSincronización.AllowDrop = true;
            this.ewPanelTituloSincronización.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloSincronización.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelTituloSincronización.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloSincronización.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloSincronización.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ewPanelTituloSincronización.Name = "ewPanelTituloSincronización";
            this.ewPanelTituloSincronización.Size = new System.Drawing.Size(911, 24);
            this.ewPanelTituloSincronización.TabIndex = 0;
            // 
            // btSincronizar
            // 
            this.btSincronizar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btSincronizar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSincronizar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSincronizar._Tooltip = "";
            this.btSincronizar.BackColor = System.Drawing.Color.LightGray;
            this.btSincronizar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btSincronizar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btSincronizar.Location = new System.Drawing.Point(9, 147);
            this.btSincronizar.Name = "btSincronizar";
            this.btSincronizar.Size = new System.Drawing.Size(216, 40);
            this.btSincronizar.TabIndex = 5;
            this.btSincronizar.Text = "Sincronizar clientes/proveedores";
            this.btSincronizar.UseVisualStyleBackColor = false;
            this.btSincronizar.Click += new System.EventHandler(this.btSincronizar_Click);
            // 
            // lblUltSincroAuto
            // 
            this.lblUltSincroAuto._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblUltSincroAuto.AutoSize = true;
            this.lblUltSincroAuto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblUltSincroAuto.Location = new System.Drawing.Point(465, 80);
            this.lblUltSincroAuto.Name = "lblUltSincroAuto";
            this.lblUltSincroAuto.Size = new System.Drawing.Size(355, 17);
            this.lblUltSincroAuto.TabIndex = 3;
            this.lblUltSincroAuto.Text = "Última sincronización automática <<FechaSincronizacion>>";
            // 
            // lblConfiguracion
            // 
            this.lblConfiguracion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblConfiguracion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblConfiguracion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblConfiguracion.Location = new System.Drawing.Point(6, 33);
            this.lblConfiguracion.Name = "lblConfiguracion";
            this.lblConfiguracion.Size = new System.Drawing.Size(897, 40);
            this.lblConfiguracion.TabIndex = 1;
            this.lblConfiguracion.Text = "Activa Sage Expenses para conecta tu empresa para poder importar los gastos de tu" +
    "s empleados.";
            // 
            // EmpresaPaginaSageExpensesUC
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelPpal);
            this.Name = "EmpresaPaginaSageExpensesUC";
            this.Size = new System.Drawing.Size(944, 506);
            this.panelPpal.ResumeLayout(false);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.PanelNoConectado.ResumeLayout(false);
            this.PanelConectado.ResumeLayout(false);
            this.PanelConectado.PerformLayout();
            this.PanelSincronizacion.ResumeLayout(false);
            this.PanelSincronizacion.PerformLayout();
            this.ewPanelTituloSincronización.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        /// <summary>
        /// A null date from the business object means no sync has happened, so a fixed message
        /// replaces the formatted day/month/year 24-hour timestamp.
        /// </summary>
        private void ObtenerFechaUltimaSincro()
        {
            DateTime? FechaUltimaSincronizacion = NegocioEmpresaExpenses.FechaUltimaSincronizacion();

            if (FechaUltimaSincronizacion.HasValue)
            {
                lblFechaSincro.Text = "Última sincronización " + FechaUltimaSincronizacion.Value.ToString("dd/MM/yyyy HH:mm:ss");
            }
            else
            {
                lblFechaSincro.Text = "No se ha realizado ninguna sincronización";
            }
        }

        /// <summary>
        /// Replaces the designer placeholder in lblFechaUltimoEnvio with the date from
        /// FechaUltimaSincroAuto, or with a no-send message when that date is null.
        /// </summary>
        private void ObtenerFechaUltimoEnvio()
        {

            DateTime? FechaUltimaSincronizacion = NegocioEmpresaExpenses.FechaUltimaSincroAuto();

            if (FechaUltimaSincronizacion.HasValue)
            {
                lblFechaUltimoEnvio.Text = "Último envío de datos " + FechaUltimaSincronizacion.Value.ToString("dd/MM/yyyy HH:mm:ss");
            }
            else
            {
                lblFechaUltimoEnvio.Text = "No se ha realizado ningún envío de datos";
            }

        }

        /// <summary>
        /// Same pattern for the automatic-sync label, which sits inside PanelSincronizacion.
        /// </summary>
        private void ObtenerFechaUltimaSincroAutomatica()
        {
            DateTime? FechaUltimaSincronizacion = NegocioEmpresaExpenses.FechaUltimaSincroAuto();

            if (FechaUltimaSincronizacion.HasValue)
            {
                lblUltSincroAuto.Text = "Última sincronización automática " + FechaUltimaSincronizacion.Value.ToString("dd/MM/yyyy HH:mm:ss");
            }
            else
            {
                lblUltSincroAuto.Text = "No se ha realizado ninguna sincronización automática";
            }
        }

        private void ObtenerFrecuenciaSincroAutomatica()
        {
            string frecuenciaCombo = brinoria.functions.FUNCTIONS.ObtenerNombreEnumDesdeMinutos(NegocioEmpresaExpenses.FrecuenciaSincroAuto());
        }

        private void ObtenerFechaEnvSincroAuto()
        {
        }


        /// <summary>
        /// Each business action receives ComprobarEstado as a callback, so the business object
        /// decides when the panels get refreshed.
        /// </summary>
        private void btDesconectar_Click(object sender, EventArgs e)
        {
            NegocioEmpresaExpenses.Desconectar(() => ComprobarEstado());
        }

        private void btSincronizar_Click(object sender, EventArgs e)
        {
            NegocioEmpresaExpenses.Sincronizar(() => ComprobarEstado());
        }

        private void btInbox_Click(object sender, EventArgs e)
        {
            NegocioEmpresaExpenses.AbrirInbox();
        }

        private void btAccount_Click(object sender, EventArgs e)
        {
            NegocioEmpresaExpenses.AbrirCuenta();
        }

        private void btPortal_Click(object sender, EventArgs e)
        {
            NegocioEmpresaExpenses.AbrirPortal();
        }

        private void btImportarGastos_Click(object sender, EventArgs e)
        {
            NegocioEmpresaExpenses.ImportarGastos(() => ComprobarEstado());
        }

        /// <summary>
        /// The send button runs the same Sincronizar call as the sync button.
        /// </summary>
        private void btEnviar_Click(object sender, EventArgs e)
        {
            NegocioEmpresaExpenses.Sincronizar(() => ComprobarEstado());
        }

        /// <summary>
        /// Applies the base lock first; with an expired licence it then disables connect,
        /// disconnect and sync, and leaves the send and import buttons untouched here.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            base._BloquearControles(llReadOnlyPaginas);
            
            if (LICENCIAS._LicenciaCaducada)
            {
                btConectar.Enabled = false;
                btDesconectar.Enabled = false;
                btSincronizar.Enabled = false;
            }
        }

        /// <summary>
        /// Actualización de datos una vez cambiado la Área-Registro
        /// </summary>
        public override void _Binding()
        {
            base._Binding();
            // Reruns the state check so the panels and dates match the current record.
            ComprobarEstado();
        }

        /// <summary>
        /// Facilita el acceso a objetos de otras clases desde una clase que tiene control sobre las páginas del mantenimiento
        /// </summary>
        /// <param name="tcNombreDato">Clave para obtención del objeto</param>
        /// <returns>Objeto solicitado</returns>
        public override object _ObtenerDato(string tcNombreDato)
        {
            // Returns this page only for that one key and only when the company has a non-blank
            // code; any other key gives null.
            object loRetorno = null;

            if (tcNombreDato == "ObjEmpresaPaginaSageNetwork" &&
                !string.IsNullOrWhiteSpace(_oEmpresa._Codigo))
            {
                loRetorno = this;
            }

            return loRetorno;
        }

        #region Métodos internos para la configuración de Sage Expenses
        public void sageexpenses_Config_Save()
        {
            // Does nothing when the business object is missing or the company is not connected;
            // otherwise it saves the sync settings before running the timer actions.
            if (NegocioEmpresaExpenses != null && NegocioEmpresaExpenses.EmpresaConectada())
            {
                NegocioEmpresaExpenses.GuardarSincronizacionDatos();
                NegocioEmpresaExpenses.AccionesTimer();

            }
        }
        #endregion

        #region Atributos

        /// <summary>
        /// Created only by the constructor that takes a company, and null otherwise.
        /// </summary>
        private SageExpensesEmpresaBU NegocioEmpresaExpenses;
        private SXPEmpresaBU NegocioEmpresaSXP;

        #endregion

        #region Componentes al modificar desde el diseñador
        private ewpanel panelPpal;
        private ewtablelayoutpanel ewtablelayoutpanel1;
        private ewpanel PanelNoConectado;
        private ewlabel lblDesconectar;
        private ewlabel lblNoConectado;
        private ewbutton btConectar;
        private ewpanel PanelConectado;
        private ewlabel lblFechaSincro;
        private ewlabel lblEstado;
        private ewpanel PanelSincronizacion;
        private ewlabel ewlabel1;
        private ewlabel ewlabel3;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloSincronización;
        private ewbutton btSincronizar;
        private ewlabel lblUltSincroAuto;
        private ewlabel lblConfiguracion;
        private ewlabel ewlblImportarGastos;
        private ewlabel lblFechaUltimoEnvio;
        private ewbutton btEnviarDatos;
        private ewbutton btImportarGastos;
        private ewbutton btDesconectar;
        private ewlabel ewlblEnviarDatos;
        #endregion
    }
}

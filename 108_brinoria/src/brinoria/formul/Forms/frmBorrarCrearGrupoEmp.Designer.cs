namespace brinoria.formul.Forms
{
    partial class frmBorrarCrearGrupoEmp
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBorrarCrearGrupoEmp));
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelTituloTipoBorrado = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelAsocTipoBorrado = new brinoria.objetos.ewpanel();
            this.ewcomboboxTipoBorrado = new brinoria.objetos.ewcombobox();
            this.ewlblComentario = new brinoria.objetos.ewlabel();
            this.ewlblCombo = new brinoria.objetos.ewlabel();
            this.ewPanelTituloConfigCreaGrupo = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelAsocConfigCreaCampo = new brinoria.objetos.ewpanel();
            this.ewchkLongitudesEstandar = new brinoria.objetos.ewcheckbox();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewnumericupdown1 = new brinoria.objetos.ewnumericupdown();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewLblEjer = new brinoria.objetos.ewlabel();
            this.ewtxtCifEmpresa = new brinoria.txtbox.Clases.ewTxtCIF();
            this.ewLblCifEmpresa = new brinoria.objetos.ewlabel();
            this.ewLblNombreEmpresa = new brinoria.objetos.ewlabel();
            this.ewtxtNombreEmpresa = new brinoria.objetos.ewtextbox();
            this.ewchkConservarClientes = new brinoria.objetos.ewcheckbox();
            this.ewchkConservarUsuarios = new brinoria.objetos.ewcheckbox();
            this.ewradiobuttonGroup1 = new brinoria.objetos.ewradiobuttonGroup();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.ewlabel6 = new brinoria.objetos.ewlabel();
            this.ewradiobuttonEjerNatural = new brinoria.objetos.ewradiobutton();
            this.ewradiobuttonEjerPartido = new brinoria.objetos.ewradiobutton();
            this.ewdatetimeFIniEjerParti = new brinoria.objetos.ewdatetime();
            this.ewdatetimeFFinEjerParti = new brinoria.objetos.ewdatetime();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.ewPanelTituloTipoBorrado.SuspendLayout();
            this.ewpanelAsocTipoBorrado.SuspendLayout();
            this.ewPanelTituloConfigCreaGrupo.SuspendLayout();
            this.ewPanelAsocConfigCreaCampo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdown1)).BeginInit();
            this.ewradiobuttonGroup1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(364, 601);
            this.btDocCancelar1.TabIndex = 13;
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(387, 600);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            this.btSalir1.TabIndex = 3;
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(239, 601);
            this.btDocAceptar1.TabIndex = 12;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelTituloTipoBorrado);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewpanelAsocTipoBorrado);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelTituloConfigCreaGrupo);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelAsocConfigCreaCampo);
            this.ewFlowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.ewFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(494, 594);
            this.ewFlowLayoutPanel1.TabIndex = 0;
            this.ewFlowLayoutPanel1.TabStop = true;
            // 
            // ewPanelTituloTipoBorrado
            // 
            this.ewPanelTituloTipoBorrado._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloTipoBorrado._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloTipoBorrado._Panel.Name = "_Panel";
            this.ewPanelTituloTipoBorrado._Panel.Size = new System.Drawing.Size(479, 31);
            this.ewPanelTituloTipoBorrado._Panel.TabIndex = 1;
            this.ewPanelTituloTipoBorrado._Titulo = "Configuración de eliminación de grupo";
            this.ewPanelTituloTipoBorrado.AllowDrop = true;
            this.ewPanelTituloTipoBorrado.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloTipoBorrado.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloTipoBorrado.Location = new System.Drawing.Point(5, 0);
            this.ewPanelTituloTipoBorrado.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloTipoBorrado.Name = "ewPanelTituloTipoBorrado";
            this.ewPanelTituloTipoBorrado.Size = new System.Drawing.Size(479, 31);
            this.ewPanelTituloTipoBorrado.TabIndex = 1;
            this.ewPanelTituloTipoBorrado.TabStop = false;
            // 
            // ewpanelAsocTipoBorrado
            // 
            this.ewpanelAsocTipoBorrado.Controls.Add(this.ewcomboboxTipoBorrado);
            this.ewpanelAsocTipoBorrado.Controls.Add(this.ewlblComentario);
            this.ewpanelAsocTipoBorrado.Controls.Add(this.ewlblCombo);
            this.ewpanelAsocTipoBorrado.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelAsocTipoBorrado.Location = new System.Drawing.Point(10, 31);
            this.ewpanelAsocTipoBorrado.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ewpanelAsocTipoBorrado.Name = "ewpanelAsocTipoBorrado";
            this.ewpanelAsocTipoBorrado.Size = new System.Drawing.Size(471, 112);
            this.ewpanelAsocTipoBorrado.TabIndex = 0;
            this.ewpanelAsocTipoBorrado.TabStop = true;
            // 
            // ewcomboboxTipoBorrado
            // 
            this.ewcomboboxTipoBorrado._DescripcionError = "";
            this.ewcomboboxTipoBorrado._DescripcionOpcional = null;
            this.ewcomboboxTipoBorrado._EditMode = false;
            this.ewcomboboxTipoBorrado._ErrorValidation = false;
            this.ewcomboboxTipoBorrado._EsOpcionalConfigUser = false;
            this.ewcomboboxTipoBorrado._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcomboboxTipoBorrado._PermitirConfigUser = true;
            this.ewcomboboxTipoBorrado._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboboxTipoBorrado._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxTipoBorrado._UsuarioPermiteConfigUser = false;
            this.ewcomboboxTipoBorrado.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboboxTipoBorrado.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboboxTipoBorrado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboboxTipoBorrado.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxTipoBorrado.FormattingEnabled = true;
            this.ewcomboboxTipoBorrado.Location = new System.Drawing.Point(22, 27);
            this.ewcomboboxTipoBorrado.Name = "ewcomboboxTipoBorrado";
            this.ewcomboboxTipoBorrado.Size = new System.Drawing.Size(407, 24);
            this.ewcomboboxTipoBorrado.TabIndex = 0;
            this.ewcomboboxTipoBorrado.SelectionChangeCommitted += new System.EventHandler(this.ewcomboboxTipoBorrado_SelectionChangeCommitted);
            // 
            // ewlblComentario
            // 
            this.ewlblComentario._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblComentario.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblComentario.Location = new System.Drawing.Point(24, 58);
            this.ewlblComentario.Name = "ewlblComentario";
            this.ewlblComentario.Size = new System.Drawing.Size(407, 49);
            this.ewlblComentario.TabIndex = 14;
            // 
            // ewlblCombo
            // 
            this.ewlblCombo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblCombo.AutoSize = true;
            this.ewlblCombo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblCombo.Location = new System.Drawing.Point(20, 5);
            this.ewlblCombo.Name = "ewlblCombo";
            this.ewlblCombo.Size = new System.Drawing.Size(317, 17);
            this.ewlblCombo.TabIndex = 13;
            this.ewlblCombo.Text = "Seleccione la forma de borrar el grupo de empresas";
            // 
            // ewPanelTituloConfigCreaGrupo
            // 
            this.ewPanelTituloConfigCreaGrupo._Panel.AllowDrop = true;
            this.ewPanelTituloConfigCreaGrupo._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloConfigCreaGrupo._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloConfigCreaGrupo._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloConfigCreaGrupo._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloConfigCreaGrupo._Panel.Name = "_Panel";
            this.ewPanelTituloConfigCreaGrupo._Panel.Size = new System.Drawing.Size(479, 28);
            this.ewPanelTituloConfigCreaGrupo._Panel.TabIndex = 1;
            this.ewPanelTituloConfigCreaGrupo._Titulo = "Configuración de creación de grupo";
            this.ewPanelTituloConfigCreaGrupo.AllowDrop = true;
            this.ewPanelTituloConfigCreaGrupo.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloConfigCreaGrupo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloConfigCreaGrupo.Location = new System.Drawing.Point(5, 143);
            this.ewPanelTituloConfigCreaGrupo.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloConfigCreaGrupo.Name = "ewPanelTituloConfigCreaGrupo";
            this.ewPanelTituloConfigCreaGrupo.Size = new System.Drawing.Size(479, 28);
            this.ewPanelTituloConfigCreaGrupo.TabIndex = 0;
            this.ewPanelTituloConfigCreaGrupo.TabStop = false;
            // 
            // ewPanelAsocConfigCreaCampo
            // 
            this.ewPanelAsocConfigCreaCampo.Controls.Add(this.ewchkLongitudesEstandar);
            this.ewPanelAsocConfigCreaCampo.Controls.Add(this.ewlabel4);
            this.ewPanelAsocConfigCreaCampo.Controls.Add(this.ewlabel3);
            this.ewPanelAsocConfigCreaCampo.Controls.Add(this.ewnumericupdown1);
            this.ewPanelAsocConfigCreaCampo.Controls.Add(this.ewlabel2);
            this.ewPanelAsocConfigCreaCampo.Controls.Add(this.ewlabel1);
            this.ewPanelAsocConfigCreaCampo.Controls.Add(this.ewLblEjer);
            this.ewPanelAsocConfigCreaCampo.Controls.Add(this.ewtxtCifEmpresa);
            this.ewPanelAsocConfigCreaCampo.Controls.Add(this.ewLblCifEmpresa);
            this.ewPanelAsocConfigCreaCampo.Controls.Add(this.ewLblNombreEmpresa);
            this.ewPanelAsocConfigCreaCampo.Controls.Add(this.ewtxtNombreEmpresa);
            this.ewPanelAsocConfigCreaCampo.Controls.Add(this.ewchkConservarClientes);
            this.ewPanelAsocConfigCreaCampo.Controls.Add(this.ewchkConservarUsuarios);
            this.ewPanelAsocConfigCreaCampo.Controls.Add(this.ewradiobuttonGroup1);
            this.ewPanelAsocConfigCreaCampo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelAsocConfigCreaCampo.Location = new System.Drawing.Point(8, 171);
            this.ewPanelAsocConfigCreaCampo.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.ewPanelAsocConfigCreaCampo.Name = "ewPanelAsocConfigCreaCampo";
            this.ewPanelAsocConfigCreaCampo.Size = new System.Drawing.Size(473, 418);
            this.ewPanelAsocConfigCreaCampo.TabIndex = 1;
            this.ewPanelAsocConfigCreaCampo.TabStop = true;
            // 
            // ewchkLongitudesEstandar
            // 
            this.ewchkLongitudesEstandar._DescripcionError = "";
            this.ewchkLongitudesEstandar._DescripcionOpcional = null;
            this.ewchkLongitudesEstandar._EditMode = false;
            this.ewchkLongitudesEstandar._EsOpcionalConfigUser = false;
            this.ewchkLongitudesEstandar._GuardarEnSettings = false;
            this.ewchkLongitudesEstandar._OpcionConfiguracion = "";
            this.ewchkLongitudesEstandar._PermitirConfigUser = true;
            this.ewchkLongitudesEstandar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewchkLongitudesEstandar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewchkLongitudesEstandar._UsuarioPermiteConfigUser = false;
            this.ewchkLongitudesEstandar.AutoSize = true;
            this.ewchkLongitudesEstandar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkLongitudesEstandar.Location = new System.Drawing.Point(14, 370);
            this.ewchkLongitudesEstandar.Name = "ewchkLongitudesEstandar";
            this.ewchkLongitudesEstandar.Size = new System.Drawing.Size(307, 21);
            this.ewchkLongitudesEstandar.TabIndex = 8;
            this.ewchkLongitudesEstandar.Text = "Crear grupo con longitudes de campo estándar";
            this.ewchkLongitudesEstandar.UseVisualStyleBackColor = true;
            this.ewchkLongitudesEstandar.CheckedChanged += new System.EventHandler(this.ewchkLongitudesEstandar_CheckedChanged);
            // 
            // ewlabel4
            // 
            this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(14, 252);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(451, 57);
            this.ewlabel4.TabIndex = 21;
            this.ewlabel4.Text = resources.GetString("ewlabel4.Text");
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(14, 170);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(451, 39);
            this.ewlabel3.TabIndex = 20;
            this.ewlabel3.Text = "En caso que el ejercicio fiscal de la empresa empiece en Enero y acabe en Diciembre active la opción de trabajar en formato de ejercicio natural.";
            // 
            // ewnumericupdown1
            // 
            this.ewnumericupdown1._DescripcionError = "";
            this.ewnumericupdown1._DescripcionOpcional = null;
            this.ewnumericupdown1._EditMode = false;
            this.ewnumericupdown1._ErrorValidation = false;
            this.ewnumericupdown1._EsOpcionalConfigUser = false;
            this.ewnumericupdown1._PermitirConfigUser = true;
            this.ewnumericupdown1._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewnumericupdown1._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewnumericupdown1._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewnumericupdown1._ReadOnly = false;
            this.ewnumericupdown1._SelectOnEntry = false;
            this.ewnumericupdown1._Tooltip = "";
            this.ewnumericupdown1._UsuarioPermiteConfigUser = false;
            this.ewnumericupdown1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewnumericupdown1.Location = new System.Drawing.Point(81, 133);
            this.ewnumericupdown1.Maximum = new decimal(new int[] { 2200, 0, 0, 0 });
            this.ewnumericupdown1.Minimum = new decimal(new int[] { 1980, 0, 0, 0 });
            this.ewnumericupdown1.Name = "ewnumericupdown1";
            this.ewnumericupdown1.Size = new System.Drawing.Size(59, 22);
            this.ewnumericupdown1.TabIndex = 2;
            this.ewnumericupdown1.Value = new decimal(new int[] { 2017, 0, 0, 0 });
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(14, 111);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(376, 17);
            this.ewlabel2.TabIndex = 16;
            this.ewlabel2.Text = "Se creará el ejercicio siguiente como ejercicio predeterminado.";
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(14, 2);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(451, 39);
            this.ewlabel1.TabIndex = 15;
            this.ewlabel1.Text = "Por favor introduzca el CIF y el nombre de la Empresa. El sistema utilizará esta información para crear la empresa dentro del grupo.";
            // 
            // ewLblEjer
            // 
            this.ewLblEjer._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblEjer.AutoSize = true;
            this.ewLblEjer.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblEjer.Location = new System.Drawing.Point(14, 136);
            this.ewLblEjer.Name = "ewLblEjer";
            this.ewLblEjer.Size = new System.Drawing.Size(59, 17);
            this.ewLblEjer.TabIndex = 14;
            this.ewLblEjer.Text = "Ejercicio:";
            // 
            // ewtxtCifEmpresa
            // 
            this.ewtxtCifEmpresa._CanChangeStyle = false;
            this.ewtxtCifEmpresa._DescripcionError = "";
            this.ewtxtCifEmpresa._DescripcionOpcional = null;
            this.ewtxtCifEmpresa._EditMode = false;
            this.ewtxtCifEmpresa._ErrorValidation = false;
            this.ewtxtCifEmpresa._EsOpcionalConfigUser = false;
            this.ewtxtCifEmpresa._NoMostrarTecladoTactil = false;
            this.ewtxtCifEmpresa._PasswordChar = '\0';
            this.ewtxtCifEmpresa._PermitirConfigUser = true;
            this.ewtxtCifEmpresa._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewtxtCifEmpresa._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtxtCifEmpresa._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtxtCifEmpresa._SoloNumeros = false;
            this.ewtxtCifEmpresa._Tactil_Teclat_Numeric = false;
            this.ewtxtCifEmpresa._Tooltip = "";
            this.ewtxtCifEmpresa._UsuarioPermiteConfigUser = false;
            this.ewtxtCifEmpresa._Validacion = true;
            this.ewtxtCifEmpresa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtCifEmpresa.Location = new System.Drawing.Point(131, 73);
            this.ewtxtCifEmpresa.MaxLength = 15;
            this.ewtxtCifEmpresa.Name = "ewtxtCifEmpresa";
            this.ewtxtCifEmpresa.Size = new System.Drawing.Size(222, 24);
            this.ewtxtCifEmpresa.TabIndex = 1;
            // 
            // ewLblCifEmpresa
            // 
            this.ewLblCifEmpresa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblCifEmpresa.AutoSize = true;
            this.ewLblCifEmpresa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblCifEmpresa.Location = new System.Drawing.Point(14, 77);
            this.ewLblCifEmpresa.Name = "ewLblCifEmpresa";
            this.ewLblCifEmpresa.Size = new System.Drawing.Size(83, 17);
            this.ewLblCifEmpresa.TabIndex = 12;
            this.ewLblCifEmpresa.Text = "CIF empresa:";
            // 
            // ewLblNombreEmpresa
            // 
            this.ewLblNombreEmpresa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblNombreEmpresa.AutoSize = true;
            this.ewLblNombreEmpresa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblNombreEmpresa.Location = new System.Drawing.Point(14, 49);
            this.ewLblNombreEmpresa.Name = "ewLblNombreEmpresa";
            this.ewLblNombreEmpresa.Size = new System.Drawing.Size(115, 17);
            this.ewLblNombreEmpresa.TabIndex = 10;
            this.ewLblNombreEmpresa.Text = "Nombre empresa:";
            // 
            // ewtxtNombreEmpresa
            // 
            this.ewtxtNombreEmpresa._CanChangeStyle = false;
            this.ewtxtNombreEmpresa._DescripcionError = "";
            this.ewtxtNombreEmpresa._DescripcionOpcional = null;
            this.ewtxtNombreEmpresa._EditMode = false;
            this.ewtxtNombreEmpresa._ErrorValidation = false;
            this.ewtxtNombreEmpresa._EsOpcionalConfigUser = false;
            this.ewtxtNombreEmpresa._NoMostrarTecladoTactil = false;
            this.ewtxtNombreEmpresa._PasswordChar = '\0';
            this.ewtxtNombreEmpresa._PermitirConfigUser = true;
            this.ewtxtNombreEmpresa._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewtxtNombreEmpresa._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtxtNombreEmpresa._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtxtNombreEmpresa._SoloNumeros = false;
            this.ewtxtNombreEmpresa._Tactil_Teclat_Numeric = false;
            this.ewtxtNombreEmpresa._Tooltip = "";
            this.ewtxtNombreEmpresa._UsuarioPermiteConfigUser = false;
            this.ewtxtNombreEmpresa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtNombreEmpresa.Location = new System.Drawing.Point(131, 45);
            this.ewtxtNombreEmpresa.MaxLength = 120;
            this.ewtxtNombreEmpresa.Name = "ewtxtNombreEmpresa";
            this.ewtxtNombreEmpresa.Size = new System.Drawing.Size(336, 24);
            this.ewtxtNombreEmpresa.TabIndex = 0;
            // 
            // ewchkConservarClientes
            // 
            this.ewchkConservarClientes._DescripcionError = "";
            this.ewchkConservarClientes._DescripcionOpcional = null;
            this.ewchkConservarClientes._EditMode = false;
            this.ewchkConservarClientes._EsOpcionalConfigUser = false;
            this.ewchkConservarClientes._GuardarEnSettings = false;
            this.ewchkConservarClientes._OpcionConfiguracion = "";
            this.ewchkConservarClientes._PermitirConfigUser = true;
            this.ewchkConservarClientes._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewchkConservarClientes._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewchkConservarClientes._UsuarioPermiteConfigUser = false;
            this.ewchkConservarClientes.AutoSize = true;
            this.ewchkConservarClientes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkConservarClientes.Location = new System.Drawing.Point(14, 391);
            this.ewchkConservarClientes.Name = "ewchkConservarClientes";
            this.ewchkConservarClientes.Size = new System.Drawing.Size(246, 21);
            this.ewchkConservarClientes.TabIndex = 9;
            this.ewchkConservarClientes.Text = "Mantener clientes del grupo principal";
            this.ewchkConservarClientes.UseVisualStyleBackColor = true;
            this.ewchkConservarClientes.CheckedChanged += new System.EventHandler(this.ewchkConservarClientes_CheckedChanged);
            // 
            // ewchkConservarUsuarios
            // 
            this.ewchkConservarUsuarios._DescripcionError = "";
            this.ewchkConservarUsuarios._DescripcionOpcional = null;
            this.ewchkConservarUsuarios._EditMode = false;
            this.ewchkConservarUsuarios._EsOpcionalConfigUser = false;
            this.ewchkConservarUsuarios._GuardarEnSettings = false;
            this.ewchkConservarUsuarios._OpcionConfiguracion = "";
            this.ewchkConservarUsuarios._PermitirConfigUser = true;
            this.ewchkConservarUsuarios._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewchkConservarUsuarios._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewchkConservarUsuarios._UsuarioPermiteConfigUser = false;
            this.ewchkConservarUsuarios.AutoSize = true;
            this.ewchkConservarUsuarios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkConservarUsuarios.Location = new System.Drawing.Point(14, 349);
            this.ewchkConservarUsuarios.Name = "ewchkConservarUsuarios";
            this.ewchkConservarUsuarios.Size = new System.Drawing.Size(252, 21);
            this.ewchkConservarUsuarios.TabIndex = 7;
            this.ewchkConservarUsuarios.Text = "Mantener usuarios del grupo principal";
            this.ewchkConservarUsuarios.UseVisualStyleBackColor = true;
            // 
            // ewradiobuttonGroup1
            // 
            this.ewradiobuttonGroup1._DescripcionError = "";
            this.ewradiobuttonGroup1._DescripcionOpcional = null;
            this.ewradiobuttonGroup1._EditMode = false;
            this.ewradiobuttonGroup1._EsOpcionalConfigUser = false;
            this.ewradiobuttonGroup1._PermitirConfigUser = true;
            this.ewradiobuttonGroup1._Tooltip = "";
            this.ewradiobuttonGroup1._UsuarioPermiteConfigUser = false;
            this.ewradiobuttonGroup1._SelectedItemIndex = 0;
            this.ewradiobuttonGroup1.Controls.Add(this.ewlabel5);
            this.ewradiobuttonGroup1.Controls.Add(this.ewlabel6);
            this.ewradiobuttonGroup1.Controls.Add(this.ewradiobuttonEjerNatural);
            this.ewradiobuttonGroup1.Controls.Add(this.ewradiobuttonEjerPartido);
            this.ewradiobuttonGroup1.Controls.Add(this.ewdatetimeFIniEjerParti);
            this.ewradiobuttonGroup1.Controls.Add(this.ewdatetimeFFinEjerParti);
            this.ewradiobuttonGroup1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewradiobuttonGroup1.Location = new System.Drawing.Point(6, 204);
            this.ewradiobuttonGroup1.Name = "ewradiobuttonGroup1";
            this.ewradiobuttonGroup1.Size = new System.Drawing.Size(464, 154);
            this.ewradiobuttonGroup1.TabIndex = 3;
            // 
            // ewlabel5
            // 
            this.ewlabel5._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel5.Location = new System.Drawing.Point(300, 108);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(52, 17);
            this.ewlabel5.TabIndex = 24;
            this.ewlabel5.Text = "F.Inicial:";
            // 
            // ewlabel6
            // 
            this.ewlabel6._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel6.AutoSize = true;
            this.ewlabel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel6.Location = new System.Drawing.Point(301, 131);
            this.ewlabel6.Name = "ewlabel6";
            this.ewlabel6.Size = new System.Drawing.Size(46, 17);
            this.ewlabel6.TabIndex = 25;
            this.ewlabel6.Text = "F.Final:";
            // 
            // ewradiobuttonEjerNatural
            // 
            this.ewradiobuttonEjerNatural._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewradiobuttonEjerNatural._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewradiobuttonEjerNatural.AutoSize = true;
            this.ewradiobuttonEjerNatural.Checked = true;
            this.ewradiobuttonEjerNatural.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewradiobuttonEjerNatural.Location = new System.Drawing.Point(37, 10);
            this.ewradiobuttonEjerNatural.Name = "ewradiobuttonEjerNatural";
            this.ewradiobuttonEjerNatural.Size = new System.Drawing.Size(249, 20);
            this.ewradiobuttonEjerNatural.TabIndex = 1;
            this.ewradiobuttonEjerNatural.TabStop = true;
            this.ewradiobuttonEjerNatural.Text = "Trabajar en formato de ejercicio natural";
            this.ewradiobuttonEjerNatural.UseVisualStyleBackColor = true;
            this.ewradiobuttonEjerNatural.CheckedChanged += new System.EventHandler(this.ewradiobuttonEjerNatural_CheckedChanged);
            // 
            // ewradiobuttonEjerPartido
            // 
            this.ewradiobuttonEjerPartido._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewradiobuttonEjerPartido._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewradiobuttonEjerPartido.AutoSize = true;
            this.ewradiobuttonEjerPartido.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewradiobuttonEjerPartido.Location = new System.Drawing.Point(38, 108);
            this.ewradiobuttonEjerPartido.Name = "ewradiobuttonEjerPartido";
            this.ewradiobuttonEjerPartido.Size = new System.Drawing.Size(249, 20);
            this.ewradiobuttonEjerPartido.TabIndex = 2;
            this.ewradiobuttonEjerPartido.Text = "Trabajar en formato de ejercicio partido";
            this.ewradiobuttonEjerPartido.UseVisualStyleBackColor = true;
            this.ewradiobuttonEjerPartido.CheckedChanged += new System.EventHandler(this.ewradiobuttonEjerPartido_CheckedChanged);
            // 
            // ewdatetimeFIniEjerParti
            // 
            this.ewdatetimeFIniEjerParti._ErrorValidation = false;
            this.ewdatetimeFIniEjerParti.CustomFormat = "dd'/'MM'/'yyyy";
            this.ewdatetimeFIniEjerParti.Enabled = false;
            this.ewdatetimeFIniEjerParti.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewdatetimeFIniEjerParti.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdatetimeFIniEjerParti.Location = new System.Drawing.Point(353, 105);
            this.ewdatetimeFIniEjerParti.Name = "ewdatetimeFIniEjerParti";
            this.ewdatetimeFIniEjerParti.Size = new System.Drawing.Size(104, 22);
            this.ewdatetimeFIniEjerParti.TabIndex = 3;
            // 
            // ewdatetimeFFinEjerParti
            // 
            this.ewdatetimeFFinEjerParti._ErrorValidation = false;
            this.ewdatetimeFFinEjerParti.CustomFormat = "dd'/'MM'/'yyyy";
            this.ewdatetimeFFinEjerParti.Enabled = false;
            this.ewdatetimeFFinEjerParti.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewdatetimeFFinEjerParti.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdatetimeFFinEjerParti.Location = new System.Drawing.Point(353, 130);
            this.ewdatetimeFFinEjerParti.Name = "ewdatetimeFFinEjerParti";
            this.ewdatetimeFFinEjerParti.Size = new System.Drawing.Size(104, 22);
            this.ewdatetimeFFinEjerParti.TabIndex = 4;
            // 
            // frmBorrarCrearGrupoEmp
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarGestionAccesos = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(495, 653);
            this.Controls.Add(this.ewFlowLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmBorrarCrearGrupoEmp";
            this.Text = "Borrar grupo de empresa";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewFlowLayoutPanel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewPanelTituloTipoBorrado.ResumeLayout(false);
            this.ewpanelAsocTipoBorrado.ResumeLayout(false);
            this.ewpanelAsocTipoBorrado.PerformLayout();
            this.ewPanelTituloConfigCreaGrupo.ResumeLayout(false);
            this.ewPanelAsocConfigCreaCampo.ResumeLayout(false);
            this.ewPanelAsocConfigCreaCampo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdown1)).EndInit();
            this.ewradiobuttonGroup1.ResumeLayout(false);
            this.ewradiobuttonGroup1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloTipoBorrado;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloConfigCreaGrupo;
        private brinoria.objetos.ewpanel ewpanelAsocTipoBorrado;
        private brinoria.objetos.ewcombobox ewcomboboxTipoBorrado;
        private brinoria.objetos.ewlabel ewlblComentario;
        private brinoria.objetos.ewlabel ewlblCombo;
        private brinoria.objetos.ewpanel ewPanelAsocConfigCreaCampo;
        private brinoria.txtbox.Clases.ewTxtCIF ewtxtCifEmpresa;
        private brinoria.objetos.ewlabel ewLblCifEmpresa;
        private brinoria.objetos.ewlabel ewLblNombreEmpresa;
        private brinoria.objetos.ewtextbox ewtxtNombreEmpresa;
        private brinoria.objetos.ewcheckbox ewchkConservarClientes;
        private brinoria.objetos.ewcheckbox ewchkConservarUsuarios;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewlabel ewLblEjer;
        private brinoria.objetos.ewlabel ewlabel4;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewnumericupdown ewnumericupdown1;
        private brinoria.objetos.ewradiobuttonGroup ewradiobuttonGroup1;
        private brinoria.objetos.ewlabel ewlabel5;
        private brinoria.objetos.ewlabel ewlabel6;
        private brinoria.objetos.ewradiobutton ewradiobuttonEjerNatural;
        private brinoria.objetos.ewradiobutton ewradiobuttonEjerPartido;
        private brinoria.objetos.ewdatetime ewdatetimeFIniEjerParti;
        private brinoria.objetos.ewdatetime ewdatetimeFFinEjerParti;
        private brinoria.objetos.ewcheckbox ewchkLongitudesEstandar;
    }
}

namespace brinoria.empresa.UserControls
{
    partial class EmpresaPaginaContabilidadModelosIVA
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.ewTabModelos = new System.Windows.Forms.TabPage();
            this.ewTabControlConfig = new brinoria.objetos.ewtabcontrol();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.ewpanel4 = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanelCertificadoPersonalPresentacion = new brinoria.objetos.ewpanel();
            this.ewPanelTituloCertificadoPersonalPresentacion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel3 = new brinoria.objetos.ewpanel();
            this.btActualizarModelos = new brinoria.objetos.ewbutton();
            this.ewPanelTitulo2 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewChUtilizarRazonComercial = new brinoria.objetos.ewcheckbox();
            this.ewChOperacionesTercerasPersonas = new brinoria.objetos.ewcheckbox();
            this.ewChInscritoDevMensual = new brinoria.objetos.ewcheckbox();
            this.ewChIncluirClientesProveedores = new brinoria.objetos.ewcheckbox();
            this.ewcChExonerado = new brinoria.objetos.ewcheckbox();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.txtCuentaBancaria = new brinoria.txtbox.UserControls.txtCuentaBancariaEmpresa();
            this.ewPanelTitulo3 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.panelTituloLibrosIVA = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.tabControlLibrosIVA = new brinoria.objetos.ewtabcontrol();
            this.tabRegistroAcuerdoFacturacion = new System.Windows.Forms.TabPage();
            this.mtgCodigosAutorizacion = new brinoria.objetos.UserControls.Mantegrid();
            this.ewTabConfigModelo111 = new System.Windows.Forms.TabPage();
            this.ewTabConfigModelo115 = new System.Windows.Forms.TabPage();
            this.ewTabConfigModelo303 = new System.Windows.Forms.TabPage();
            this.ewTabConfigModelo347 = new System.Windows.Forms.TabPage();
            this.ewTabConfigModelo349 = new System.Windows.Forms.TabPage();
            this.ewTabConfigActividades = new System.Windows.Forms.TabPage();
            this.ewpanelActividades = new brinoria.objetos.ewpanel();
            this.ewTabControlConfig.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.ewpanel4.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewPanelTituloCertificadoPersonalPresentacion.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            this.ewPanelTitulo2.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.ewPanelTitulo3.SuspendLayout();
            this.panelTituloLibrosIVA.SuspendLayout();
            this.tabControlLibrosIVA.SuspendLayout();
            this.tabRegistroAcuerdoFacturacion.SuspendLayout();
            this.ewTabConfigActividades.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewTabModelos
            // 
            this.ewTabModelos.BackColor = System.Drawing.SystemColors.Control;
            this.ewTabModelos.Location = new System.Drawing.Point(4, 25);
            this.ewTabModelos.Name = "ewTabModelos";
            this.ewTabModelos.Padding = new System.Windows.Forms.Padding(3);
            this.ewTabModelos.Size = new System.Drawing.Size(1020, 481);
            this.ewTabModelos.TabIndex = 1;
            this.ewTabModelos.Text = "Modelos";
            // 
            // ewTabControlConfig
            // 
            this.ewTabControlConfig._NavegacionTeclasEspeciales = false;
            this.ewTabControlConfig._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewTabControlConfig._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTabControlConfig.Controls.Add(this.tabPage1);
            this.ewTabControlConfig.Controls.Add(this.ewTabConfigModelo111);
            this.ewTabControlConfig.Controls.Add(this.ewTabConfigModelo115);
            this.ewTabControlConfig.Controls.Add(this.ewTabConfigModelo303);
            this.ewTabControlConfig.Controls.Add(this.ewTabConfigModelo347);
            this.ewTabControlConfig.Controls.Add(this.ewTabConfigModelo349);
            this.ewTabControlConfig.Controls.Add(this.ewTabConfigActividades);
            this.ewTabControlConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewTabControlConfig.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTabControlConfig.Location = new System.Drawing.Point(0, 0);
            this.ewTabControlConfig.Name = "ewTabControlConfig";
            this.ewTabControlConfig.SelectedIndex = 0;
            this.ewTabControlConfig.Size = new System.Drawing.Size(1028, 510);
            this.ewTabControlConfig.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.ewpanel4);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1020, 481);
            this.tabPage1.TabIndex = 2;
            this.tabPage1.Text = "General";
            // 
            // ewpanel4
            // 
            this.ewpanel4.Controls.Add(this.ewtablelayoutpanel1);
            this.ewpanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel4.Location = new System.Drawing.Point(3, 3);
            this.ewpanel4.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel4.Name = "ewpanel4";
            this.ewpanel4.Size = new System.Drawing.Size(1014, 475);
            this.ewpanel4.TabIndex = 0;
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 2;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 65F));
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanelCertificadoPersonalPresentacion, 0, 5);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTituloCertificadoPersonalPresentacion, 0, 4);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel3, 0, 8);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTitulo2, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel1, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTitulo1, 0, 2);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel2, 0, 3);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTitulo3, 0, 6);
            this.ewtablelayoutpanel1.Controls.Add(this.panelTituloLibrosIVA, 1, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.tabControlLibrosIVA, 1, 1);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 9;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(1014, 475);
            this.ewtablelayoutpanel1.TabIndex = 6;
            // 
            // ewpanelCertificadoPersonalPresentacion
            // 
            this.ewpanelCertificadoPersonalPresentacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelCertificadoPersonalPresentacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelCertificadoPersonalPresentacion.Location = new System.Drawing.Point(0, 269);
            this.ewpanelCertificadoPersonalPresentacion.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelCertificadoPersonalPresentacion.Name = "ewpanelCertificadoPersonalPresentacion";
            this.ewpanelCertificadoPersonalPresentacion.Size = new System.Drawing.Size(531, 40);
            this.ewpanelCertificadoPersonalPresentacion.TabIndex = 14;
            // 
            // ewPanelTituloCertificadoPersonalPresentacion
            // 
            this.ewPanelTituloCertificadoPersonalPresentacion._Panel.AllowDrop = true;
            this.ewPanelTituloCertificadoPersonalPresentacion._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloCertificadoPersonalPresentacion._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloCertificadoPersonalPresentacion._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloCertificadoPersonalPresentacion._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloCertificadoPersonalPresentacion._Panel.Name = "_Panel";
            this.ewPanelTituloCertificadoPersonalPresentacion._Panel.Size = new System.Drawing.Size(531, 26);
            this.ewPanelTituloCertificadoPersonalPresentacion._Panel.TabIndex = 1;
            this.ewPanelTituloCertificadoPersonalPresentacion._Titulo = "Certificado personal para la presentación";
            this.ewPanelTituloCertificadoPersonalPresentacion.AllowDrop = true;
            this.ewPanelTituloCertificadoPersonalPresentacion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloCertificadoPersonalPresentacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloCertificadoPersonalPresentacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloCertificadoPersonalPresentacion.Location = new System.Drawing.Point(0, 243);
            this.ewPanelTituloCertificadoPersonalPresentacion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloCertificadoPersonalPresentacion.Name = "ewPanelTituloCertificadoPersonalPresentacion";
            this.ewPanelTituloCertificadoPersonalPresentacion.Size = new System.Drawing.Size(531, 26);
            this.ewPanelTituloCertificadoPersonalPresentacion.TabIndex = 13;
            this.ewPanelTituloCertificadoPersonalPresentacion.TabStop = false;
            // 
            // ewpanel3
            // 
            this.ewpanel3.Controls.Add(this.btActualizarModelos);
            this.ewpanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(0, 335);
            this.ewpanel3.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new System.Drawing.Size(531, 140);
            this.ewpanel3.TabIndex = 12;
            // 
            // btActualizarModelos
            // 
            this.btActualizarModelos._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btActualizarModelos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btActualizarModelos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btActualizarModelos._Tooltip = "";
            this.btActualizarModelos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btActualizarModelos.Location = new System.Drawing.Point(18, 16);
            this.btActualizarModelos.Name = "btActualizarModelos";
            this.btActualizarModelos.Size = new System.Drawing.Size(130, 28);
            this.btActualizarModelos.TabIndex = 0;
            this.btActualizarModelos.Text = "Actualizar modelos";
            this.btActualizarModelos.UseVisualStyleBackColor = true;
            this.btActualizarModelos.Click += new System.EventHandler(this.btActualizarModelos_Click);
            // 
            // ewPanelTitulo2
            // 
            this.ewPanelTitulo2._Panel.AllowDrop = true;
            this.ewPanelTitulo2._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo2._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo2._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo2._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo2._Panel.Name = "_Panel";
            this.ewPanelTitulo2._Panel.Size = new System.Drawing.Size(531, 26);
            this.ewPanelTitulo2._Panel.TabIndex = 1;
            this.ewPanelTitulo2._Titulo = "Datos adicionales para modelos";
            this.ewPanelTitulo2.AllowDrop = true;
            this.ewPanelTitulo2.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTitulo2.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo2.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo2.Name = "ewPanelTitulo2";
            this.ewPanelTitulo2.Size = new System.Drawing.Size(531, 26);
            this.ewPanelTitulo2.TabIndex = 9;
            this.ewPanelTitulo2.TabStop = false;
            // 
            // ewpanel1
            // 
            this.ewpanel1.AutoSize = true;
            this.ewpanel1.Controls.Add(this.ewChUtilizarRazonComercial);
            this.ewpanel1.Controls.Add(this.ewChOperacionesTercerasPersonas);
            this.ewpanel1.Controls.Add(this.ewChInscritoDevMensual);
            this.ewpanel1.Controls.Add(this.ewChIncluirClientesProveedores);
            this.ewpanel1.Controls.Add(this.ewcChExonerado);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 26);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.ewpanel1.Size = new System.Drawing.Size(531, 151);
            this.ewpanel1.TabIndex = 7;
            // 
            // ewChUtilizarRazonComercial
            // 
            this.ewChUtilizarRazonComercial._DescripcionError = "";
            this.ewChUtilizarRazonComercial._DescripcionOpcional = null;
            this.ewChUtilizarRazonComercial._EditMode = false;
            this.ewChUtilizarRazonComercial._EsOpcionalConfigUser = false;
            this.ewChUtilizarRazonComercial._GuardarEnSettings = false;
            this.ewChUtilizarRazonComercial._OpcionConfiguracion = "";
            this.ewChUtilizarRazonComercial._PermitirConfigUser = true;
            this.ewChUtilizarRazonComercial._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewChUtilizarRazonComercial._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewChUtilizarRazonComercial._UsuarioPermiteConfigUser = false;
            this.ewChUtilizarRazonComercial.AutoSize = true;
            this.ewChUtilizarRazonComercial.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewChUtilizarRazonComercial.Location = new System.Drawing.Point(18, 122);
            this.ewChUtilizarRazonComercial.Name = "ewChUtilizarRazonComercial";
            this.ewChUtilizarRazonComercial.Size = new System.Drawing.Size(508, 21);
            this.ewChUtilizarRazonComercial.TabIndex = 5;
            this.ewChUtilizarRazonComercial.Text = "Utilizar razón comercial de clientes y proveedores en modelos 180, 190, 347 y 349";
            this.ewChUtilizarRazonComercial.UseVisualStyleBackColor = true;
            // 
            // ewChOperacionesTercerasPersonas
            // 
            this.ewChOperacionesTercerasPersonas._DescripcionError = "";
            this.ewChOperacionesTercerasPersonas._DescripcionOpcional = null;
            this.ewChOperacionesTercerasPersonas._EditMode = false;
            this.ewChOperacionesTercerasPersonas._EsOpcionalConfigUser = false;
            this.ewChOperacionesTercerasPersonas._GuardarEnSettings = false;
            this.ewChOperacionesTercerasPersonas._OpcionConfiguracion = "";
            this.ewChOperacionesTercerasPersonas._PermitirConfigUser = true;
            this.ewChOperacionesTercerasPersonas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewChOperacionesTercerasPersonas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewChOperacionesTercerasPersonas._UsuarioPermiteConfigUser = false;
            this.ewChOperacionesTercerasPersonas.AutoSize = true;
            this.ewChOperacionesTercerasPersonas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewChOperacionesTercerasPersonas.Location = new System.Drawing.Point(18, 66);
            this.ewChOperacionesTercerasPersonas.Name = "ewChOperacionesTercerasPersonas";
            this.ewChOperacionesTercerasPersonas.Size = new System.Drawing.Size(341, 21);
            this.ewChOperacionesTercerasPersonas.TabIndex = 4;
            this.ewChOperacionesTercerasPersonas.Text = "Operaciones con terceras personas en el modelo 390";
            this.ewChOperacionesTercerasPersonas.UseVisualStyleBackColor = true;
            // 
            // ewChInscritoDevMensual
            // 
            this.ewChInscritoDevMensual._DescripcionError = "";
            this.ewChInscritoDevMensual._DescripcionOpcional = null;
            this.ewChInscritoDevMensual._EditMode = false;
            this.ewChInscritoDevMensual._EsOpcionalConfigUser = false;
            this.ewChInscritoDevMensual._GuardarEnSettings = false;
            this.ewChInscritoDevMensual._OpcionConfiguracion = "";
            this.ewChInscritoDevMensual._PermitirConfigUser = true;
            this.ewChInscritoDevMensual._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewChInscritoDevMensual._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewChInscritoDevMensual._UsuarioPermiteConfigUser = false;
            this.ewChInscritoDevMensual.AutoSize = true;
            this.ewChInscritoDevMensual.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewChInscritoDevMensual.Location = new System.Drawing.Point(18, 10);
            this.ewChInscritoDevMensual.Name = "ewChInscritoDevMensual";
            this.ewChInscritoDevMensual.Size = new System.Drawing.Size(408, 21);
            this.ewChInscritoDevMensual.TabIndex = 1;
            this.ewChInscritoDevMensual.Text = "Inscrito en el registro de devolución mensual para el modelo 303";
            this.ewChInscritoDevMensual.UseVisualStyleBackColor = true;
            // 
            // ewChIncluirClientesProveedores
            // 
            this.ewChIncluirClientesProveedores._DescripcionError = "";
            this.ewChIncluirClientesProveedores._DescripcionOpcional = null;
            this.ewChIncluirClientesProveedores._EditMode = false;
            this.ewChIncluirClientesProveedores._EsOpcionalConfigUser = false;
            this.ewChIncluirClientesProveedores._GuardarEnSettings = false;
            this.ewChIncluirClientesProveedores._OpcionConfiguracion = "";
            this.ewChIncluirClientesProveedores._PermitirConfigUser = true;
            this.ewChIncluirClientesProveedores._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewChIncluirClientesProveedores._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewChIncluirClientesProveedores._UsuarioPermiteConfigUser = false;
            this.ewChIncluirClientesProveedores.AutoSize = true;
            this.ewChIncluirClientesProveedores.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewChIncluirClientesProveedores.Location = new System.Drawing.Point(18, 94);
            this.ewChIncluirClientesProveedores.Name = "ewChIncluirClientesProveedores";
            this.ewChIncluirClientesProveedores.Size = new System.Drawing.Size(372, 21);
            this.ewChIncluirClientesProveedores.TabIndex = 3;
            this.ewChIncluirClientesProveedores.Text = "Incluir clientes y proveedores con retención en modelo 347";
            this.ewChIncluirClientesProveedores.UseVisualStyleBackColor = true;
            // 
            // ewcChExonerado
            // 
            this.ewcChExonerado._DescripcionError = "";
            this.ewcChExonerado._DescripcionOpcional = null;
            this.ewcChExonerado._EditMode = false;
            this.ewcChExonerado._EsOpcionalConfigUser = false;
            this.ewcChExonerado._GuardarEnSettings = false;
            this.ewcChExonerado._OpcionConfiguracion = "";
            this.ewcChExonerado._PermitirConfigUser = true;
            this.ewcChExonerado._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcChExonerado._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcChExonerado._UsuarioPermiteConfigUser = false;
            this.ewcChExonerado.AutoSize = true;
            this.ewcChExonerado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcChExonerado.Location = new System.Drawing.Point(18, 38);
            this.ewcChExonerado.Name = "ewcChExonerado";
            this.ewcChExonerado.Size = new System.Drawing.Size(491, 21);
            this.ewcChExonerado.TabIndex = 2;
            this.ewcChExonerado.Text = "Exonerado de presentar la declaración-resumen anual de IVA en el modelo 303";
            this.ewcChExonerado.UseVisualStyleBackColor = true;
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(531, 26);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Cuenta IBAN de ingreso/devolución para modelos";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 177);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(531, 26);
            this.ewPanelTitulo1.TabIndex = 8;
            this.ewPanelTitulo1.TabStop = false;
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.txtCuentaBancaria);
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(0, 203);
            this.ewpanel2.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(531, 40);
            this.ewpanel2.TabIndex = 8;
            // 
            // txtCuentaBancaria
            // 
            this.txtCuentaBancaria._Banco = null;
            this.txtCuentaBancaria._BancoEmpresa = null;
            this.txtCuentaBancaria._Cuenta = "                                                              ";
            this.txtCuentaBancaria._CuentaIban = null;
            this.txtCuentaBancaria._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaBancaria._Iban = "";
            this.txtCuentaBancaria._Nom_Banco = null;
            this.txtCuentaBancaria._OfuscarCuenta = false;
            this.txtCuentaBancaria._PermitirEdicion = false;
            this.txtCuentaBancaria._Swift = null;
            this.txtCuentaBancaria._TipoCta = null;
            this.txtCuentaBancaria.Location = new System.Drawing.Point(18, 7);
            this.txtCuentaBancaria.Name = "txtCuentaBancaria";
            this.txtCuentaBancaria.Size = new System.Drawing.Size(507, 27);
            this.txtCuentaBancaria.TabIndex = 5;
            // 
            // ewPanelTitulo3
            // 
            this.ewPanelTitulo3._Panel.AllowDrop = true;
            this.ewPanelTitulo3._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo3._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo3._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo3._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo3._Panel.Name = "_Panel";
            this.ewPanelTitulo3._Panel.Size = new System.Drawing.Size(531, 26);
            this.ewPanelTitulo3._Panel.TabIndex = 1;
            this.ewPanelTitulo3._Titulo = "Actualización modelos IVA/IRPF";
            this.ewPanelTitulo3.AllowDrop = true;
            this.ewPanelTitulo3.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTitulo3.Location = new System.Drawing.Point(0, 309);
            this.ewPanelTitulo3.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo3.Name = "ewPanelTitulo3";
            this.ewPanelTitulo3.Size = new System.Drawing.Size(531, 26);
            this.ewPanelTitulo3.TabIndex = 11;
            this.ewPanelTitulo3.TabStop = false;
            // 
            // panelTituloLibrosIVA
            // 
            this.panelTituloLibrosIVA._Panel.AllowDrop = true;
            this.panelTituloLibrosIVA._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTituloLibrosIVA._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelTituloLibrosIVA._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelTituloLibrosIVA._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.panelTituloLibrosIVA._Panel.Name = "_Panel";
            this.panelTituloLibrosIVA._Panel.Size = new System.Drawing.Size(483, 26);
            this.panelTituloLibrosIVA._Panel.TabIndex = 1;
            this.panelTituloLibrosIVA._Titulo = "Libros IVA/IRPF";
            this.panelTituloLibrosIVA.AllowDrop = true;
            this.panelTituloLibrosIVA.BackColor = System.Drawing.SystemColors.Control;
            this.panelTituloLibrosIVA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTituloLibrosIVA.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelTituloLibrosIVA.Location = new System.Drawing.Point(531, 0);
            this.panelTituloLibrosIVA.Margin = new System.Windows.Forms.Padding(0);
            this.panelTituloLibrosIVA.Name = "panelTituloLibrosIVA";
            this.panelTituloLibrosIVA.Size = new System.Drawing.Size(483, 26);
            this.panelTituloLibrosIVA.TabIndex = 2;
            // 
            // tabControlLibrosIVA
            // 
            this.tabControlLibrosIVA._NavegacionTeclasEspeciales = false;
            this.tabControlLibrosIVA._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.tabControlLibrosIVA._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.tabControlLibrosIVA.Controls.Add(this.tabRegistroAcuerdoFacturacion);
            this.tabControlLibrosIVA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlLibrosIVA.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.tabControlLibrosIVA.Location = new System.Drawing.Point(534, 29);
            this.tabControlLibrosIVA.Name = "tabControlLibrosIVA";
            this.ewtablelayoutpanel1.SetRowSpan(this.tabControlLibrosIVA, 3);
            this.tabControlLibrosIVA.SelectedIndex = 0;
            this.tabControlLibrosIVA.Size = new System.Drawing.Size(477, 211);
            this.tabControlLibrosIVA.TabIndex = 15;
            // 
            // tabRegistroAcuerdoFacturacion
            // 
            this.tabRegistroAcuerdoFacturacion.BackColor = System.Drawing.SystemColors.Control;
            this.tabRegistroAcuerdoFacturacion.Controls.Add(this.mtgCodigosAutorizacion);
            this.tabRegistroAcuerdoFacturacion.Location = new System.Drawing.Point(4, 25);
            this.tabRegistroAcuerdoFacturacion.Name = "tabRegistroAcuerdoFacturacion";
            this.tabRegistroAcuerdoFacturacion.Padding = new System.Windows.Forms.Padding(3);
            this.tabRegistroAcuerdoFacturacion.Size = new System.Drawing.Size(469, 182);
            this.tabRegistroAcuerdoFacturacion.TabIndex = 0;
            this.tabRegistroAcuerdoFacturacion.Text = "Registro acuerdo facturación";
            // 
            // mtgCodigosAutorizacion
            // 
            this.mtgCodigosAutorizacion._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgCodigosAutorizacion._Anadir_Text = "Añadir";
            this.mtgCodigosAutorizacion._Anadir_Tooltip = "";
            this.mtgCodigosAutorizacion._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgCodigosAutorizacion._Borrar_Text = "Borrar";
            this.mtgCodigosAutorizacion._Borrar_Tooltip = "";
            this.mtgCodigosAutorizacion._CurrentCel = null;
            this.mtgCodigosAutorizacion._Insertar_Text = "Insertar";
            this.mtgCodigosAutorizacion._Insertar_Tooltip = "";
            this.mtgCodigosAutorizacion._InsertarConIntro = true;
            this.mtgCodigosAutorizacion._ManteTRel = null;
            this.mtgCodigosAutorizacion._MostrarBrowMante = false;
            this.mtgCodigosAutorizacion._PrintTitle = null;
            this.mtgCodigosAutorizacion._ReadOnly = false;
            this.mtgCodigosAutorizacion._RecuadroVisible = true;
            this.mtgCodigosAutorizacion._Tactil = false;
            this.mtgCodigosAutorizacion._Texto_Borrar_Registro = "";
            this.mtgCodigosAutorizacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtgCodigosAutorizacion.Location = new System.Drawing.Point(3, 3);
            this.mtgCodigosAutorizacion.Name = "mtgCodigosAutorizacion";
            this.mtgCodigosAutorizacion.Size = new System.Drawing.Size(463, 176);
            this.mtgCodigosAutorizacion.TabIndex = 0;
            // 
            // ewTabConfigModelo111
            // 
            this.ewTabConfigModelo111.BackColor = System.Drawing.SystemColors.Control;
            this.ewTabConfigModelo111.Location = new System.Drawing.Point(4, 25);
            this.ewTabConfigModelo111.Name = "ewTabConfigModelo111";
            this.ewTabConfigModelo111.Padding = new System.Windows.Forms.Padding(3);
            this.ewTabConfigModelo111.Size = new System.Drawing.Size(1020, 481);
            this.ewTabConfigModelo111.TabIndex = 3;
            this.ewTabConfigModelo111.Text = "Modelos 111/190";
            // 
            // ewTabConfigModelo115
            // 
            this.ewTabConfigModelo115.BackColor = System.Drawing.SystemColors.Control;
            this.ewTabConfigModelo115.Location = new System.Drawing.Point(4, 25);
            this.ewTabConfigModelo115.Name = "ewTabConfigModelo115";
            this.ewTabConfigModelo115.Size = new System.Drawing.Size(1020, 481);
            this.ewTabConfigModelo115.TabIndex = 7;
            this.ewTabConfigModelo115.Text = "Modelos 115/180";
            // 
            // ewTabConfigModelo303
            // 
            this.ewTabConfigModelo303.BackColor = System.Drawing.SystemColors.Control;
            this.ewTabConfigModelo303.Location = new System.Drawing.Point(4, 25);
            this.ewTabConfigModelo303.Name = "ewTabConfigModelo303";
            this.ewTabConfigModelo303.Size = new System.Drawing.Size(1020, 481);
            this.ewTabConfigModelo303.TabIndex = 4;
            this.ewTabConfigModelo303.Text = "Modelo 303/390/SII";
            // 
            // ewTabConfigModelo347
            // 
            this.ewTabConfigModelo347.BackColor = System.Drawing.SystemColors.Control;
            this.ewTabConfigModelo347.Location = new System.Drawing.Point(4, 25);
            this.ewTabConfigModelo347.Name = "ewTabConfigModelo347";
            this.ewTabConfigModelo347.Size = new System.Drawing.Size(1020, 481);
            this.ewTabConfigModelo347.TabIndex = 5;
            this.ewTabConfigModelo347.Text = "Modelo 347";
            // 
            // ewTabConfigModelo349
            // 
            this.ewTabConfigModelo349.BackColor = System.Drawing.SystemColors.Control;
            this.ewTabConfigModelo349.Location = new System.Drawing.Point(4, 25);
            this.ewTabConfigModelo349.Name = "ewTabConfigModelo349";
            this.ewTabConfigModelo349.Size = new System.Drawing.Size(1020, 481);
            this.ewTabConfigModelo349.TabIndex = 6;
            this.ewTabConfigModelo349.Text = "Modelo 349";
            // 
            // ewTabConfigActividades
            // 
            this.ewTabConfigActividades.BackColor = System.Drawing.SystemColors.Control;
            this.ewTabConfigActividades.Controls.Add(this.ewpanelActividades);
            this.ewTabConfigActividades.Location = new System.Drawing.Point(4, 25);
            this.ewTabConfigActividades.Name = "ewTabConfigActividades";
            this.ewTabConfigActividades.Size = new System.Drawing.Size(1020, 481);
            this.ewTabConfigActividades.TabIndex = 1;
            this.ewTabConfigActividades.Text = "Actividades";
            // 
            // ewpanelActividades
            // 
            this.ewpanelActividades.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelActividades.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelActividades.Location = new System.Drawing.Point(0, 0);
            this.ewpanelActividades.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelActividades.Name = "ewpanelActividades";
            this.ewpanelActividades.Size = new System.Drawing.Size(1020, 481);
            this.ewpanelActividades.TabIndex = 1;
            // 
            // EmpresaPaginaContabilidadModelosIVA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewTabControlConfig);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "EmpresaPaginaContabilidadModelosIVA";
            this.Size = new System.Drawing.Size(1028, 510);
            this.ewTabControlConfig.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ewpanel4.ResumeLayout(false);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.PerformLayout();
            this.ewPanelTituloCertificadoPersonalPresentacion.ResumeLayout(false);
            this.ewpanel3.ResumeLayout(false);
            this.ewPanelTitulo2.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewpanel2.ResumeLayout(false);
            this.ewPanelTitulo3.ResumeLayout(false);
            this.panelTituloLibrosIVA.ResumeLayout(false);
            this.tabControlLibrosIVA.ResumeLayout(false);
            this.tabRegistroAcuerdoFacturacion.ResumeLayout(false);
            this.ewTabConfigActividades.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabPage ewTabModelos;
        private brinoria.objetos.ewtabcontrol ewTabControlConfig;
        private System.Windows.Forms.TabPage ewTabConfigActividades;
        private brinoria.objetos.ewpanel ewpanelActividades;
        private System.Windows.Forms.TabPage tabPage1;
        private brinoria.txtbox.UserControls.txtCuentaBancariaEmpresa txtCuentaBancaria;
        private brinoria.objetos.ewcheckbox ewChOperacionesTercerasPersonas;
        private brinoria.objetos.ewcheckbox ewChIncluirClientesProveedores;
        private brinoria.objetos.ewcheckbox ewcChExonerado;
        private brinoria.objetos.ewcheckbox ewChInscritoDevMensual;
        private System.Windows.Forms.TabPage ewTabConfigModelo111;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo2;
        private brinoria.objetos.ewcheckbox ewChUtilizarRazonComercial;
        private System.Windows.Forms.TabPage ewTabConfigModelo303;
        private System.Windows.Forms.TabPage ewTabConfigModelo347;
        private System.Windows.Forms.TabPage ewTabConfigModelo349;
        private System.Windows.Forms.TabPage ewTabConfigModelo115;
        private brinoria.objetos.ewpanel ewpanel4;
        private brinoria.objetos.ewpanel ewpanelCertificadoPersonalPresentacion;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloCertificadoPersonalPresentacion;
        private brinoria.objetos.ewpanel ewpanel3;
        private brinoria.objetos.ewbutton btActualizarModelos;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo3;
        private brinoria.objetos.UserControls.ewPanelTitulo panelTituloLibrosIVA;
        private brinoria.objetos.ewtabcontrol tabControlLibrosIVA;
        private System.Windows.Forms.TabPage tabRegistroAcuerdoFacturacion;
        private brinoria.objetos.UserControls.Mantegrid mtgCodigosAutorizacion;
    }
}

namespace brinoria.contabilidad.UserControls
{
    partial class DepositoCuentasEmpresaDatosGenerales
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DepositoCuentasEmpresaDatosGenerales));
            this.panelActividad = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.txtCNAE2009 = new brinoria.txtbox.UserControls.txtCNAE();
            this.lblCNAE2009 = new brinoria.objetos.ewlabel();
            this.txtCNAE2025 = new brinoria.txtbox.UserControls.txtCNAE();
            this.txtFormaJuridicaOtra = new brinoria.objetos.ewtextbox();
            this.lblFormaJuridica = new brinoria.objetos.ewlabel();
            this.cmbFormaJuridica = new brinoria.objetos.ewcombobox();
            this.lblCNAE2025 = new brinoria.objetos.ewlabel();
            this.panelEmpresa = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.txtEmpresa1 = new brinoria.txtbox.UserControls.txtEmpresa();
            this.panelEmail = new brinoria.objetos.ewpanel();
            this.txtEmail1 = new brinoria.txtbox.UserControls.txtEmail();
            this.lblEmail = new brinoria.objetos.ewlabel();
            this.txtFax = new brinoria.objetos.ewtextbox();
            this.lblFax = new brinoria.objetos.ewlabel();
            this.txtTelefono = new brinoria.objetos.ewtextbox();
            this.lblTelefono = new brinoria.objetos.ewlabel();
            this.txtCodPost = new brinoria.objetos.ewtextbox();
            this.lblPostal = new brinoria.objetos.ewlabel();
            this.txtMunicipio = new brinoria.objetos.ewtextbox();
            this.lblMunicipio = new brinoria.objetos.ewlabel();
            this.txtProvincia = new brinoria.objetos.ewtextbox();
            this.lblProvincia = new brinoria.objetos.ewlabel();
            this.txtDireccion = new brinoria.objetos.ewtextbox();
            this.lblDirección = new brinoria.objetos.ewlabel();
            this.txtPuerta = new brinoria.objetos.ewtextbox();
            this.lblPuerta = new brinoria.objetos.ewlabel();
            this.txtPiso = new brinoria.objetos.ewtextbox();
            this.lblPiso = new brinoria.objetos.ewlabel();
            this.txtEscalera = new brinoria.objetos.ewtextbox();
            this.lblEscalera = new brinoria.objetos.ewlabel();
            this.txtNumero = new brinoria.objetos.ewtextbox();
            this.lblNumero = new brinoria.objetos.ewlabel();
            this.txtSigla = new brinoria.objetos.ewtextbox();
            this.lblSigla = new brinoria.objetos.ewlabel();
            this.txtNombre = new brinoria.objetos.ewtextbox();
            this.lblNombre = new brinoria.objetos.ewlabel();
            this.txtApellido = new brinoria.objetos.ewtextbox();
            this.lblApellidos = new brinoria.objetos.ewlabel();
            this.txtCIF = new brinoria.objetos.ewtextbox();
            this.lblCIF = new brinoria.objetos.ewlabel();
            this.txtHoja = new brinoria.objetos.ewtextbox();
            this.txtFolio = new brinoria.objetos.ewtextbox();
            this.txtTomo = new brinoria.objetos.ewtextbox();
            this.txtRegistro = new brinoria.objetos.ewtextbox();
            this.lblSoloEmpresas = new brinoria.objetos.ewlabel();
            this.txtLEI = new brinoria.objetos.ewtextbox();
            this.lblLEE = new brinoria.objetos.ewlabel();
            this.lblHoja = new brinoria.objetos.ewlabel();
            this.lblFolio = new brinoria.objetos.ewlabel();
            this.lblTomo = new brinoria.objetos.ewlabel();
            this.lblRegistro = new brinoria.objetos.ewlabel();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.lblIRUSDescrip = new brinoria.objetos.ewlabel();
            this.txtIRUS = new brinoria.objetos.ewtextbox();
            this.lblIRUS = new brinoria.objetos.ewlabel();
            this.panelActividad._Panel.SuspendLayout();
            this.panelActividad.SuspendLayout();
            this.panelEmpresa._Panel.SuspendLayout();
            this.panelEmpresa.SuspendLayout();
            this.panelEmail.SuspendLayout();
            this.ewPanelTitulo1._Panel.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelActividad
            // 
            // 
            // panelActividad._Panel
            // 
            this.panelActividad._Panel.AllowDrop = true;
            this.panelActividad._Panel.Controls.Add(this.txtCNAE2009);
            this.panelActividad._Panel.Controls.Add(this.lblCNAE2009);
            this.panelActividad._Panel.Controls.Add(this.txtCNAE2025);
            this.panelActividad._Panel.Controls.Add(this.txtFormaJuridicaOtra);
            this.panelActividad._Panel.Controls.Add(this.lblFormaJuridica);
            this.panelActividad._Panel.Controls.Add(this.cmbFormaJuridica);
            this.panelActividad._Panel.Controls.Add(this.lblCNAE2025);
            this.panelActividad._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelActividad._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelActividad._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelActividad._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.panelActividad._Panel.Name = "_Panel";
            this.panelActividad._Panel.Size = new System.Drawing.Size(1002, 151);
            this.panelActividad._Panel.TabIndex = 1;
            this.panelActividad._Titulo = "Actividad de la empresa";
            this.panelActividad.AllowDrop = true;
            this.panelActividad.BackColor = System.Drawing.SystemColors.Control;
            this.panelActividad.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelActividad.Location = new System.Drawing.Point(0, 348);
            this.panelActividad.Margin = new System.Windows.Forms.Padding(0);
            this.panelActividad.Name = "panelActividad";
            this.panelActividad.Size = new System.Drawing.Size(1002, 151);
            this.panelActividad.TabIndex = 1;
            // 
            // txtCNAE2009
            // 
            this.txtCNAE2009._Alto_Despleg_Combo = 106;
            this.txtCNAE2009._Ancho_Despleg_Combo = 197;
            this.txtCNAE2009._AnchoCombo = 0;
            this.txtCNAE2009._Autoload_Mante_FirstValue = false;
            this.txtCNAE2009._CaracterAncho = ' ';
            this.txtCNAE2009._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtCNAE2009._ColumnasMultiLine")));
            this.txtCNAE2009._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCNAE2009._CrearManteSiCodigoNoExiste = true;
            this.txtCNAE2009._DesactivarRespuestasAutomaticas = false;
            this.txtCNAE2009._DescripcionError = "";
            this.txtCNAE2009._DescripcionOpcional = null;
            this.txtCNAE2009._EditMode = false;
            this.txtCNAE2009._EsOpcionalConfigUser = false;
            this.txtCNAE2009._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCNAE2009._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCNAE2009._ListaTodosCodigos")));
            this.txtCNAE2009._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCNAE2009._Mostrar_Mensaje = true;
            this.txtCNAE2009._PermitirConfigUser = true;
            this.txtCNAE2009._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCNAE2009._ReadOnly = true;
            this.txtCNAE2009._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCNAE2009._UsuarioPermiteConfigUser = false;
            this.txtCNAE2009.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCNAE2009.Location = new System.Drawing.Point(125, 67);
            this.txtCNAE2009.Margin = new System.Windows.Forms.Padding(2);
            this.txtCNAE2009.Name = "txtCNAE2009";
            this.txtCNAE2009.Size = new System.Drawing.Size(592, 25);
            this.txtCNAE2009.TabIndex = 43;
            // 
            // lblCNAE2009
            // 
            this.lblCNAE2009._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblCNAE2009.AutoSize = true;
            this.lblCNAE2009.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblCNAE2009.Location = new System.Drawing.Point(13, 71);
            this.lblCNAE2009.Name = "lblCNAE2009";
            this.lblCNAE2009.Size = new System.Drawing.Size(108, 17);
            this.lblCNAE2009.TabIndex = 42;
            this.lblCNAE2009.Text = "CNAE 2009/Actv.:";
            // 
            // txtCNAE2025
            // 
            this.txtCNAE2025._Alto_Despleg_Combo = 106;
            this.txtCNAE2025._Ancho_Despleg_Combo = 197;
            this.txtCNAE2025._AnchoCombo = 0;
            this.txtCNAE2025._Autoload_Mante_FirstValue = false;
            this.txtCNAE2025._Browser_Titulo = "Listado de CNAE 2025/Actividad";
            this.txtCNAE2025._CaracterAncho = ' ';
            this.txtCNAE2025._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtCNAE2025._ColumnasMultiLine")));
            this.txtCNAE2025._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCNAE2025._CrearManteSiCodigoNoExiste = true;
            this.txtCNAE2025._DesactivarRespuestasAutomaticas = false;
            this.txtCNAE2025._DescripcionError = "";
            this.txtCNAE2025._DescripcionOpcional = null;
            this.txtCNAE2025._EditMode = false;
            this.txtCNAE2025._EsOpcionalConfigUser = false;
            this.txtCNAE2025._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCNAE2025._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCNAE2025._ListaTodosCodigos")));
            this.txtCNAE2025._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCNAE2025._Mostrar_Mensaje = true;
            this.txtCNAE2025._PermitirConfigUser = true;
            this.txtCNAE2025._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCNAE2025._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCNAE2025._UsuarioPermiteConfigUser = false;
            this.txtCNAE2025.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCNAE2025.Location = new System.Drawing.Point(125, 34);
            this.txtCNAE2025.Margin = new System.Windows.Forms.Padding(2);
            this.txtCNAE2025.Name = "txtCNAE2025";
            this.txtCNAE2025.Size = new System.Drawing.Size(592, 25);
            this.txtCNAE2025.TabIndex = 41;
            // 
            // txtFormaJuridicaOtra
            // 
            this.txtFormaJuridicaOtra._CanChangeStyle = false;
            this.txtFormaJuridicaOtra._DescripcionError = "";
            this.txtFormaJuridicaOtra._DescripcionOpcional = null;
            this.txtFormaJuridicaOtra._EditMode = false;
            this.txtFormaJuridicaOtra._ErrorValidation = false;
            this.txtFormaJuridicaOtra._EsOpcionalConfigUser = false;
            this.txtFormaJuridicaOtra._NoMostrarTecladoTactil = false;
            this.txtFormaJuridicaOtra._PasswordChar = '\0';
            this.txtFormaJuridicaOtra._PermitirConfigUser = true;
            this.txtFormaJuridicaOtra._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtFormaJuridicaOtra._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtFormaJuridicaOtra._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtFormaJuridicaOtra._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.txtFormaJuridicaOtra._SoloNumeros = false;
            this.txtFormaJuridicaOtra._Tactil_Teclat_Numeric = false;
            this.txtFormaJuridicaOtra._Tooltip = "";
            this.txtFormaJuridicaOtra._UsuarioPermiteConfigUser = false;
            this.txtFormaJuridicaOtra.Enabled = false;
            this.txtFormaJuridicaOtra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFormaJuridicaOtra.Location = new System.Drawing.Point(288, 99);
            this.txtFormaJuridicaOtra.Name = "txtFormaJuridicaOtra";
            this.txtFormaJuridicaOtra.Size = new System.Drawing.Size(319, 24);
            this.txtFormaJuridicaOtra.TabIndex = 46;
            // 
            // lblFormaJuridica
            // 
            this.lblFormaJuridica._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFormaJuridica.AutoSize = true;
            this.lblFormaJuridica.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFormaJuridica.Location = new System.Drawing.Point(13, 102);
            this.lblFormaJuridica.Name = "lblFormaJuridica";
            this.lblFormaJuridica.Size = new System.Drawing.Size(94, 17);
            this.lblFormaJuridica.TabIndex = 44;
            this.lblFormaJuridica.Text = "Forma jurídica:";
            // 
            // cmbFormaJuridica
            // 
            this.cmbFormaJuridica._DescripcionError = "";
            this.cmbFormaJuridica._DescripcionOpcional = null;
            this.cmbFormaJuridica._EditMode = false;
            this.cmbFormaJuridica._ErrorValidation = false;
            this.cmbFormaJuridica._EsOpcionalConfigUser = false;
            this.cmbFormaJuridica._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.cmbFormaJuridica._PermitirConfigUser = true;
            this.cmbFormaJuridica._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbFormaJuridica._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbFormaJuridica._UsuarioPermiteConfigUser = false;
            this.cmbFormaJuridica.BackColor = System.Drawing.SystemColors.Window;
            this.cmbFormaJuridica.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFormaJuridica.Enabled = false;
            this.cmbFormaJuridica.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbFormaJuridica.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbFormaJuridica.FormattingEnabled = true;
            this.cmbFormaJuridica.Location = new System.Drawing.Point(125, 99);
            this.cmbFormaJuridica.Name = "cmbFormaJuridica";
            this.cmbFormaJuridica.Size = new System.Drawing.Size(145, 24);
            this.cmbFormaJuridica.TabIndex = 45;
            // 
            // lblCNAE2025
            // 
            this.lblCNAE2025._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblCNAE2025.AutoSize = true;
            this.lblCNAE2025.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblCNAE2025.Location = new System.Drawing.Point(13, 38);
            this.lblCNAE2025.Name = "lblCNAE2025";
            this.lblCNAE2025.Size = new System.Drawing.Size(108, 17);
            this.lblCNAE2025.TabIndex = 40;
            this.lblCNAE2025.Text = "CNAE 2025/Actv.:";
            // 
            // panelEmpresa
            // 
            // 
            // panelEmpresa._Panel
            // 
            this.panelEmpresa._Panel.AllowDrop = true;
            this.panelEmpresa._Panel.Controls.Add(this.ewlabel1);
            this.panelEmpresa._Panel.Controls.Add(this.txtEmpresa1);
            this.panelEmpresa._Panel.Controls.Add(this.panelEmail);
            this.panelEmpresa._Panel.Controls.Add(this.lblEmail);
            this.panelEmpresa._Panel.Controls.Add(this.txtFax);
            this.panelEmpresa._Panel.Controls.Add(this.lblFax);
            this.panelEmpresa._Panel.Controls.Add(this.txtTelefono);
            this.panelEmpresa._Panel.Controls.Add(this.lblTelefono);
            this.panelEmpresa._Panel.Controls.Add(this.txtCodPost);
            this.panelEmpresa._Panel.Controls.Add(this.lblPostal);
            this.panelEmpresa._Panel.Controls.Add(this.txtMunicipio);
            this.panelEmpresa._Panel.Controls.Add(this.lblMunicipio);
            this.panelEmpresa._Panel.Controls.Add(this.txtProvincia);
            this.panelEmpresa._Panel.Controls.Add(this.lblProvincia);
            this.panelEmpresa._Panel.Controls.Add(this.txtDireccion);
            this.panelEmpresa._Panel.Controls.Add(this.lblDirección);
            this.panelEmpresa._Panel.Controls.Add(this.txtPuerta);
            this.panelEmpresa._Panel.Controls.Add(this.lblPuerta);
            this.panelEmpresa._Panel.Controls.Add(this.txtPiso);
            this.panelEmpresa._Panel.Controls.Add(this.lblPiso);
            this.panelEmpresa._Panel.Controls.Add(this.txtEscalera);
            this.panelEmpresa._Panel.Controls.Add(this.lblEscalera);
            this.panelEmpresa._Panel.Controls.Add(this.txtNumero);
            this.panelEmpresa._Panel.Controls.Add(this.lblNumero);
            this.panelEmpresa._Panel.Controls.Add(this.txtSigla);
            this.panelEmpresa._Panel.Controls.Add(this.lblSigla);
            this.panelEmpresa._Panel.Controls.Add(this.txtNombre);
            this.panelEmpresa._Panel.Controls.Add(this.lblNombre);
            this.panelEmpresa._Panel.Controls.Add(this.txtApellido);
            this.panelEmpresa._Panel.Controls.Add(this.lblApellidos);
            this.panelEmpresa._Panel.Controls.Add(this.txtCIF);
            this.panelEmpresa._Panel.Controls.Add(this.lblCIF);
            this.panelEmpresa._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEmpresa._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelEmpresa._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelEmpresa._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.panelEmpresa._Panel.Name = "_Panel";
            this.panelEmpresa._Panel.Size = new System.Drawing.Size(1002, 216);
            this.panelEmpresa._Panel.TabIndex = 1;
            this.panelEmpresa._Titulo = "Empresa";
            this.panelEmpresa.AllowDrop = true;
            this.panelEmpresa.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEmpresa.BackColor = System.Drawing.SystemColors.Control;
            this.panelEmpresa.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelEmpresa.Location = new System.Drawing.Point(0, 128);
            this.panelEmpresa.Margin = new System.Windows.Forms.Padding(0);
            this.panelEmpresa.Name = "panelEmpresa";
            this.panelEmpresa.Size = new System.Drawing.Size(1002, 216);
            this.panelEmpresa.TabIndex = 2;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(10, 33);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(62, 17);
            this.ewlabel1.TabIndex = 50;
            this.ewlabel1.Text = "Empresa:";
            // 
            // txtEmpresa1
            // 
            this.txtEmpresa1._Alto_Despleg_Combo = 106;
            this.txtEmpresa1._Ancho_Despleg_Combo = 197;
            this.txtEmpresa1._AnchoCombo = 0;
            this.txtEmpresa1._Autoload_Mante_FirstValue = false;
            this.txtEmpresa1._CaracterAncho = ' ';
            this.txtEmpresa1._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtEmpresa1._ColumnasMultiLine")));
            this.txtEmpresa1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtEmpresa1._CrearManteSiCodigoNoExiste = true;
            this.txtEmpresa1._DesactivarRespuestasAutomaticas = false;
            this.txtEmpresa1._DescripcionError = "";
            this.txtEmpresa1._DescripcionOpcional = null;
            this.txtEmpresa1._EditMode = false;
            this.txtEmpresa1._EsOpcionalConfigUser = false;
            this.txtEmpresa1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtEmpresa1._IncluirEmpresasConsolidadas = false;
            this.txtEmpresa1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtEmpresa1._ListaTodosCodigos")));
            this.txtEmpresa1._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtEmpresa1._Mostrar_Mensaje = true;
            this.txtEmpresa1._PermitirConfigUser = true;
            this.txtEmpresa1._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtEmpresa1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtEmpresa1._UsuarioPermiteConfigUser = false;
            this.txtEmpresa1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtEmpresa1.Location = new System.Drawing.Point(99, 30);
            this.txtEmpresa1.Margin = new System.Windows.Forms.Padding(2);
            this.txtEmpresa1.Name = "txtEmpresa1";
            this.txtEmpresa1.Size = new System.Drawing.Size(592, 25);
            this.txtEmpresa1.TabIndex = 25;
            // 
            // panelEmail
            // 
            this.panelEmail.Controls.Add(this.txtEmail1);
            this.panelEmail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelEmail.Location = new System.Drawing.Point(99, 180);
            this.panelEmail.Name = "panelEmail";
            this.panelEmail.Size = new System.Drawing.Size(299, 28);
            this.panelEmail.TabIndex = 41;
            // 
            // txtEmail1
            // 
            this.txtEmail1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtEmail1._ForzarEnviarActivado = false;
            this.txtEmail1._MaxLength = 32767;
            this.txtEmail1._ReadOnly = true;
            this.txtEmail1._Web = "";
            this.txtEmail1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtEmail1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtEmail1.Enabled = false;
            this.txtEmail1.Location = new System.Drawing.Point(0, 0);
            this.txtEmail1.Margin = new System.Windows.Forms.Padding(3, 7, 3, 7);
            this.txtEmail1.Name = "txtEmail1";
            this.txtEmail1.Size = new System.Drawing.Size(299, 28);
            this.txtEmail1.TabIndex = 40;
            // 
            // lblEmail
            // 
            this.lblEmail._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblEmail.AutoSize = true;
            this.lblEmail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblEmail.Location = new System.Drawing.Point(12, 186);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(42, 17);
            this.lblEmail.TabIndex = 39;
            this.lblEmail.Text = "Email:";
            // 
            // txtFax
            // 
            this.txtFax._CanChangeStyle = false;
            this.txtFax._DescripcionError = "";
            this.txtFax._DescripcionOpcional = null;
            this.txtFax._EditMode = false;
            this.txtFax._ErrorValidation = false;
            this.txtFax._EsOpcionalConfigUser = false;
            this.txtFax._NoMostrarTecladoTactil = false;
            this.txtFax._PasswordChar = '\0';
            this.txtFax._PermitirConfigUser = true;
            this.txtFax._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtFax._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtFax._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtFax._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.txtFax._SoloNumeros = false;
            this.txtFax._Tactil_Teclat_Numeric = false;
            this.txtFax._Tooltip = "";
            this.txtFax._UsuarioPermiteConfigUser = false;
            this.txtFax.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFax.Location = new System.Drawing.Point(735, 150);
            this.txtFax.Name = "txtFax";
            this.txtFax.ReadOnly = true;
            this.txtFax.Size = new System.Drawing.Size(244, 24);
            this.txtFax.TabIndex = 39;
            // 
            // lblFax
            // 
            this.lblFax._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFax.AutoSize = true;
            this.lblFax.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFax.Location = new System.Drawing.Point(661, 154);
            this.lblFax.Name = "lblFax";
            this.lblFax.Size = new System.Drawing.Size(30, 17);
            this.lblFax.TabIndex = 37;
            this.lblFax.Text = "Fax:";
            // 
            // txtTelefono
            // 
            this.txtTelefono._CanChangeStyle = false;
            this.txtTelefono._DescripcionError = "";
            this.txtTelefono._DescripcionOpcional = null;
            this.txtTelefono._EditMode = false;
            this.txtTelefono._ErrorValidation = false;
            this.txtTelefono._EsOpcionalConfigUser = false;
            this.txtTelefono._NoMostrarTecladoTactil = false;
            this.txtTelefono._PasswordChar = '\0';
            this.txtTelefono._PermitirConfigUser = true;
            this.txtTelefono._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtTelefono._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtTelefono._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtTelefono._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.txtTelefono._SoloNumeros = false;
            this.txtTelefono._Tactil_Teclat_Numeric = false;
            this.txtTelefono._Tooltip = "";
            this.txtTelefono._UsuarioPermiteConfigUser = false;
            this.txtTelefono.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTelefono.Location = new System.Drawing.Point(481, 150);
            this.txtTelefono.Name = "txtTelefono";
            this.txtTelefono.ReadOnly = true;
            this.txtTelefono.Size = new System.Drawing.Size(164, 24);
            this.txtTelefono.TabIndex = 38;
            // 
            // lblTelefono
            // 
            this.lblTelefono._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblTelefono.AutoSize = true;
            this.lblTelefono.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblTelefono.Location = new System.Drawing.Point(415, 154);
            this.lblTelefono.Name = "lblTelefono";
            this.lblTelefono.Size = new System.Drawing.Size(61, 17);
            this.lblTelefono.TabIndex = 35;
            this.lblTelefono.Text = "Teléfono:";
            // 
            // txtCodPost
            // 
            this.txtCodPost._CanChangeStyle = false;
            this.txtCodPost._DescripcionError = "";
            this.txtCodPost._DescripcionOpcional = null;
            this.txtCodPost._EditMode = false;
            this.txtCodPost._ErrorValidation = false;
            this.txtCodPost._EsOpcionalConfigUser = false;
            this.txtCodPost._NoMostrarTecladoTactil = false;
            this.txtCodPost._PasswordChar = '\0';
            this.txtCodPost._PermitirConfigUser = true;
            this.txtCodPost._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtCodPost._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtCodPost._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtCodPost._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.txtCodPost._SoloNumeros = false;
            this.txtCodPost._Tactil_Teclat_Numeric = false;
            this.txtCodPost._Tooltip = "";
            this.txtCodPost._UsuarioPermiteConfigUser = false;
            this.txtCodPost.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCodPost.Location = new System.Drawing.Point(99, 150);
            this.txtCodPost.Name = "txtCodPost";
            this.txtCodPost.ReadOnly = true;
            this.txtCodPost.Size = new System.Drawing.Size(100, 24);
            this.txtCodPost.TabIndex = 37;
            // 
            // lblPostal
            // 
            this.lblPostal._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblPostal.AutoSize = true;
            this.lblPostal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblPostal.Location = new System.Drawing.Point(12, 154);
            this.lblPostal.Name = "lblPostal";
            this.lblPostal.Size = new System.Drawing.Size(61, 17);
            this.lblPostal.TabIndex = 33;
            this.lblPostal.Text = "C. Postal:";
            // 
            // txtMunicipio
            // 
            this.txtMunicipio._CanChangeStyle = false;
            this.txtMunicipio._DescripcionError = "";
            this.txtMunicipio._DescripcionOpcional = null;
            this.txtMunicipio._EditMode = false;
            this.txtMunicipio._ErrorValidation = false;
            this.txtMunicipio._EsOpcionalConfigUser = false;
            this.txtMunicipio._NoMostrarTecladoTactil = false;
            this.txtMunicipio._PasswordChar = '\0';
            this.txtMunicipio._PermitirConfigUser = true;
            this.txtMunicipio._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtMunicipio._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtMunicipio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtMunicipio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.txtMunicipio._SoloNumeros = false;
            this.txtMunicipio._Tactil_Teclat_Numeric = false;
            this.txtMunicipio._Tooltip = "";
            this.txtMunicipio._UsuarioPermiteConfigUser = false;
            this.txtMunicipio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtMunicipio.Location = new System.Drawing.Point(735, 120);
            this.txtMunicipio.Name = "txtMunicipio";
            this.txtMunicipio.ReadOnly = true;
            this.txtMunicipio.Size = new System.Drawing.Size(244, 24);
            this.txtMunicipio.TabIndex = 36;
            // 
            // lblMunicipio
            // 
            this.lblMunicipio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblMunicipio.AutoSize = true;
            this.lblMunicipio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblMunicipio.Location = new System.Drawing.Point(661, 124);
            this.lblMunicipio.Name = "lblMunicipio";
            this.lblMunicipio.Size = new System.Drawing.Size(68, 17);
            this.lblMunicipio.TabIndex = 31;
            this.lblMunicipio.Text = "Municipio:";
            // 
            // txtProvincia
            // 
            this.txtProvincia._CanChangeStyle = false;
            this.txtProvincia._DescripcionError = "";
            this.txtProvincia._DescripcionOpcional = null;
            this.txtProvincia._EditMode = false;
            this.txtProvincia._ErrorValidation = false;
            this.txtProvincia._EsOpcionalConfigUser = false;
            this.txtProvincia._NoMostrarTecladoTactil = false;
            this.txtProvincia._PasswordChar = '\0';
            this.txtProvincia._PermitirConfigUser = true;
            this.txtProvincia._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtProvincia._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtProvincia._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtProvincia._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.txtProvincia._SoloNumeros = false;
            this.txtProvincia._Tactil_Teclat_Numeric = false;
            this.txtProvincia._Tooltip = "";
            this.txtProvincia._UsuarioPermiteConfigUser = false;
            this.txtProvincia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtProvincia.Location = new System.Drawing.Point(481, 120);
            this.txtProvincia.Name = "txtProvincia";
            this.txtProvincia.ReadOnly = true;
            this.txtProvincia.Size = new System.Drawing.Size(164, 24);
            this.txtProvincia.TabIndex = 35;
            // 
            // lblProvincia
            // 
            this.lblProvincia._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblProvincia.AutoSize = true;
            this.lblProvincia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblProvincia.Location = new System.Drawing.Point(415, 124);
            this.lblProvincia.Name = "lblProvincia";
            this.lblProvincia.Size = new System.Drawing.Size(63, 17);
            this.lblProvincia.TabIndex = 29;
            this.lblProvincia.Text = "Provincia:";
            // 
            // txtDireccion
            // 
            this.txtDireccion._CanChangeStyle = false;
            this.txtDireccion._DescripcionError = "";
            this.txtDireccion._DescripcionOpcional = null;
            this.txtDireccion._EditMode = false;
            this.txtDireccion._ErrorValidation = false;
            this.txtDireccion._EsOpcionalConfigUser = false;
            this.txtDireccion._NoMostrarTecladoTactil = false;
            this.txtDireccion._PasswordChar = '\0';
            this.txtDireccion._PermitirConfigUser = true;
            this.txtDireccion._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtDireccion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtDireccion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtDireccion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.txtDireccion._SoloNumeros = false;
            this.txtDireccion._Tactil_Teclat_Numeric = false;
            this.txtDireccion._Tooltip = "";
            this.txtDireccion._UsuarioPermiteConfigUser = false;
            this.txtDireccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtDireccion.Location = new System.Drawing.Point(99, 120);
            this.txtDireccion.Name = "txtDireccion";
            this.txtDireccion.ReadOnly = true;
            this.txtDireccion.Size = new System.Drawing.Size(299, 24);
            this.txtDireccion.TabIndex = 34;
            // 
            // lblDirección
            // 
            this.lblDirección._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblDirección.AutoSize = true;
            this.lblDirección.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDirección.Location = new System.Drawing.Point(12, 124);
            this.lblDirección.Name = "lblDirección";
            this.lblDirección.Size = new System.Drawing.Size(65, 17);
            this.lblDirección.TabIndex = 27;
            this.lblDirección.Text = "Dirección:";
            // 
            // txtPuerta
            // 
            this.txtPuerta._CanChangeStyle = false;
            this.txtPuerta._DescripcionError = "";
            this.txtPuerta._DescripcionOpcional = null;
            this.txtPuerta._EditMode = false;
            this.txtPuerta._ErrorValidation = false;
            this.txtPuerta._EsOpcionalConfigUser = false;
            this.txtPuerta._NoMostrarTecladoTactil = false;
            this.txtPuerta._PasswordChar = '\0';
            this.txtPuerta._PermitirConfigUser = true;
            this.txtPuerta._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtPuerta._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtPuerta._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtPuerta._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.txtPuerta._SoloNumeros = false;
            this.txtPuerta._Tactil_Teclat_Numeric = false;
            this.txtPuerta._Tooltip = "";
            this.txtPuerta._UsuarioPermiteConfigUser = false;
            this.txtPuerta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPuerta.Location = new System.Drawing.Point(869, 90);
            this.txtPuerta.Name = "txtPuerta";
            this.txtPuerta.ReadOnly = true;
            this.txtPuerta.Size = new System.Drawing.Size(110, 24);
            this.txtPuerta.TabIndex = 33;
            // 
            // lblPuerta
            // 
            this.lblPuerta._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblPuerta.AutoSize = true;
            this.lblPuerta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblPuerta.Location = new System.Drawing.Point(815, 93);
            this.lblPuerta.Name = "lblPuerta";
            this.lblPuerta.Size = new System.Drawing.Size(48, 17);
            this.lblPuerta.TabIndex = 25;
            this.lblPuerta.Text = "Puerta:";
            // 
            // txtPiso
            // 
            this.txtPiso._CanChangeStyle = false;
            this.txtPiso._DescripcionError = "";
            this.txtPiso._DescripcionOpcional = null;
            this.txtPiso._EditMode = false;
            this.txtPiso._ErrorValidation = false;
            this.txtPiso._EsOpcionalConfigUser = false;
            this.txtPiso._NoMostrarTecladoTactil = false;
            this.txtPiso._PasswordChar = '\0';
            this.txtPiso._PermitirConfigUser = true;
            this.txtPiso._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtPiso._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtPiso._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtPiso._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.txtPiso._SoloNumeros = false;
            this.txtPiso._Tactil_Teclat_Numeric = false;
            this.txtPiso._Tooltip = "";
            this.txtPiso._UsuarioPermiteConfigUser = false;
            this.txtPiso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPiso.Location = new System.Drawing.Point(651, 90);
            this.txtPiso.Name = "txtPiso";
            this.txtPiso.ReadOnly = true;
            this.txtPiso.Size = new System.Drawing.Size(146, 24);
            this.txtPiso.TabIndex = 32;
            // 
            // lblPiso
            // 
            this.lblPiso._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblPiso.AutoSize = true;
            this.lblPiso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblPiso.Location = new System.Drawing.Point(610, 93);
            this.lblPiso.Name = "lblPiso";
            this.lblPiso.Size = new System.Drawing.Size(35, 17);
            this.lblPiso.TabIndex = 23;
            this.lblPiso.Text = "Piso:";
            // 
            // txtEscalera
            // 
            this.txtEscalera._CanChangeStyle = false;
            this.txtEscalera._DescripcionError = "";
            this.txtEscalera._DescripcionOpcional = null;
            this.txtEscalera._EditMode = false;
            this.txtEscalera._ErrorValidation = false;
            this.txtEscalera._EsOpcionalConfigUser = false;
            this.txtEscalera._NoMostrarTecladoTactil = false;
            this.txtEscalera._PasswordChar = '\0';
            this.txtEscalera._PermitirConfigUser = true;
            this.txtEscalera._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtEscalera._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtEscalera._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtEscalera._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.txtEscalera._SoloNumeros = false;
            this.txtEscalera._Tactil_Teclat_Numeric = false;
            this.txtEscalera._Tooltip = "";
            this.txtEscalera._UsuarioPermiteConfigUser = false;
            this.txtEscalera.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtEscalera.Location = new System.Drawing.Point(480, 90);
            this.txtEscalera.Name = "txtEscalera";
            this.txtEscalera.ReadOnly = true;
            this.txtEscalera.Size = new System.Drawing.Size(109, 24);
            this.txtEscalera.TabIndex = 31;
            // 
            // lblEscalera
            // 
            this.lblEscalera._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblEscalera.AutoSize = true;
            this.lblEscalera.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblEscalera.Location = new System.Drawing.Point(415, 93);
            this.lblEscalera.Name = "lblEscalera";
            this.lblEscalera.Size = new System.Drawing.Size(59, 17);
            this.lblEscalera.TabIndex = 21;
            this.lblEscalera.Text = "Escalera:";
            // 
            // txtNumero
            // 
            this.txtNumero._CanChangeStyle = false;
            this.txtNumero._DescripcionError = "";
            this.txtNumero._DescripcionOpcional = null;
            this.txtNumero._EditMode = false;
            this.txtNumero._ErrorValidation = false;
            this.txtNumero._EsOpcionalConfigUser = false;
            this.txtNumero._NoMostrarTecladoTactil = false;
            this.txtNumero._PasswordChar = '\0';
            this.txtNumero._PermitirConfigUser = true;
            this.txtNumero._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtNumero._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtNumero._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtNumero._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.txtNumero._SoloNumeros = false;
            this.txtNumero._Tactil_Teclat_Numeric = false;
            this.txtNumero._Tooltip = "";
            this.txtNumero._UsuarioPermiteConfigUser = false;
            this.txtNumero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtNumero.Location = new System.Drawing.Point(309, 90);
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.ReadOnly = true;
            this.txtNumero.Size = new System.Drawing.Size(89, 24);
            this.txtNumero.TabIndex = 30;
            // 
            // lblNumero
            // 
            this.lblNumero._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNumero.AutoSize = true;
            this.lblNumero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNumero.Location = new System.Drawing.Point(238, 93);
            this.lblNumero.Name = "lblNumero";
            this.lblNumero.Size = new System.Drawing.Size(59, 17);
            this.lblNumero.TabIndex = 19;
            this.lblNumero.Text = "Número:";
            // 
            // txtSigla
            // 
            this.txtSigla._CanChangeStyle = false;
            this.txtSigla._DescripcionError = "";
            this.txtSigla._DescripcionOpcional = null;
            this.txtSigla._EditMode = false;
            this.txtSigla._ErrorValidation = false;
            this.txtSigla._EsOpcionalConfigUser = false;
            this.txtSigla._NoMostrarTecladoTactil = false;
            this.txtSigla._PasswordChar = '\0';
            this.txtSigla._PermitirConfigUser = true;
            this.txtSigla._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtSigla._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtSigla._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtSigla._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.txtSigla._SoloNumeros = false;
            this.txtSigla._Tactil_Teclat_Numeric = false;
            this.txtSigla._Tooltip = "";
            this.txtSigla._UsuarioPermiteConfigUser = false;
            this.txtSigla.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSigla.Location = new System.Drawing.Point(99, 90);
            this.txtSigla.Name = "txtSigla";
            this.txtSigla.ReadOnly = true;
            this.txtSigla.Size = new System.Drawing.Size(100, 24);
            this.txtSigla.TabIndex = 29;
            // 
            // lblSigla
            // 
            this.lblSigla._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblSigla.AutoSize = true;
            this.lblSigla.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblSigla.Location = new System.Drawing.Point(12, 94);
            this.lblSigla.Name = "lblSigla";
            this.lblSigla.Size = new System.Drawing.Size(39, 17);
            this.lblSigla.TabIndex = 17;
            this.lblSigla.Text = "Sigla:";
            // 
            // txtNombre
            // 
            this.txtNombre._CanChangeStyle = false;
            this.txtNombre._DescripcionError = "";
            this.txtNombre._DescripcionOpcional = null;
            this.txtNombre._EditMode = false;
            this.txtNombre._ErrorValidation = false;
            this.txtNombre._EsOpcionalConfigUser = false;
            this.txtNombre._NoMostrarTecladoTactil = false;
            this.txtNombre._PasswordChar = '\0';
            this.txtNombre._PermitirConfigUser = true;
            this.txtNombre._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtNombre._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.txtNombre._SoloNumeros = false;
            this.txtNombre._Tactil_Teclat_Numeric = false;
            this.txtNombre._Tooltip = "";
            this.txtNombre._UsuarioPermiteConfigUser = false;
            this.txtNombre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtNombre.Location = new System.Drawing.Point(827, 60);
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.ReadOnly = true;
            this.txtNombre.Size = new System.Drawing.Size(152, 24);
            this.txtNombre.TabIndex = 28;
            // 
            // lblNombre
            // 
            this.lblNombre._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNombre.AutoSize = true;
            this.lblNombre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNombre.Location = new System.Drawing.Point(761, 63);
            this.lblNombre.Name = "lblNombre";
            this.lblNombre.Size = new System.Drawing.Size(60, 17);
            this.lblNombre.TabIndex = 15;
            this.lblNombre.Text = "Nombre:";
            // 
            // txtApellido
            // 
            this.txtApellido._CanChangeStyle = false;
            this.txtApellido._DescripcionError = "";
            this.txtApellido._DescripcionOpcional = null;
            this.txtApellido._EditMode = false;
            this.txtApellido._ErrorValidation = false;
            this.txtApellido._EsOpcionalConfigUser = false;
            this.txtApellido._NoMostrarTecladoTactil = false;
            this.txtApellido._PasswordChar = '\0';
            this.txtApellido._PermitirConfigUser = true;
            this.txtApellido._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtApellido._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtApellido._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtApellido._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.txtApellido._SoloNumeros = false;
            this.txtApellido._Tactil_Teclat_Numeric = false;
            this.txtApellido._Tooltip = "";
            this.txtApellido._UsuarioPermiteConfigUser = false;
            this.txtApellido.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtApellido.Location = new System.Drawing.Point(398, 60);
            this.txtApellido.Name = "txtApellido";
            this.txtApellido.ReadOnly = true;
            this.txtApellido.Size = new System.Drawing.Size(357, 24);
            this.txtApellido.TabIndex = 27;
            // 
            // lblApellidos
            // 
            this.lblApellidos._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblApellidos.AutoSize = true;
            this.lblApellidos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblApellidos.Location = new System.Drawing.Point(238, 63);
            this.lblApellidos.Name = "lblApellidos";
            this.lblApellidos.Size = new System.Drawing.Size(154, 17);
            this.lblApellidos.TabIndex = 13;
            this.lblApellidos.Text = "Apellidos o Razón social:";
            // 
            // txtCIF
            // 
            this.txtCIF._CanChangeStyle = false;
            this.txtCIF._DescripcionError = "";
            this.txtCIF._DescripcionOpcional = null;
            this.txtCIF._EditMode = false;
            this.txtCIF._ErrorValidation = false;
            this.txtCIF._EsOpcionalConfigUser = false;
            this.txtCIF._NoMostrarTecladoTactil = false;
            this.txtCIF._PasswordChar = '\0';
            this.txtCIF._PermitirConfigUser = true;
            this.txtCIF._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtCIF._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtCIF._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtCIF._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.txtCIF._SoloNumeros = false;
            this.txtCIF._Tactil_Teclat_Numeric = false;
            this.txtCIF._Tooltip = "";
            this.txtCIF._UsuarioPermiteConfigUser = false;
            this.txtCIF.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCIF.Location = new System.Drawing.Point(99, 60);
            this.txtCIF.Name = "txtCIF";
            this.txtCIF.ReadOnly = true;
            this.txtCIF.Size = new System.Drawing.Size(100, 24);
            this.txtCIF.TabIndex = 26;
            // 
            // lblCIF
            // 
            this.lblCIF._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblCIF.AutoSize = true;
            this.lblCIF.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblCIF.Location = new System.Drawing.Point(10, 63);
            this.lblCIF.Name = "lblCIF";
            this.lblCIF.Size = new System.Drawing.Size(28, 17);
            this.lblCIF.TabIndex = 11;
            this.lblCIF.Text = "CIF:";
            // 
            // txtHoja
            // 
            this.txtHoja._CanChangeStyle = false;
            this.txtHoja._DescripcionError = "";
            this.txtHoja._DescripcionOpcional = null;
            this.txtHoja._EditMode = false;
            this.txtHoja._ErrorValidation = false;
            this.txtHoja._EsOpcionalConfigUser = false;
            this.txtHoja._NoMostrarTecladoTactil = false;
            this.txtHoja._PasswordChar = '\0';
            this.txtHoja._PermitirConfigUser = true;
            this.txtHoja._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtHoja._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtHoja._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtHoja._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.txtHoja._SoloNumeros = false;
            this.txtHoja._Tactil_Teclat_Numeric = false;
            this.txtHoja._Tooltip = "";
            this.txtHoja._UsuarioPermiteConfigUser = false;
            this.txtHoja.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtHoja.Location = new System.Drawing.Point(637, 32);
            this.txtHoja.MaxLength = 10;
            this.txtHoja.Name = "txtHoja";
            this.txtHoja.ReadOnly = true;
            this.txtHoja.Size = new System.Drawing.Size(99, 24);
            this.txtHoja.TabIndex = 23;
            // 
            // txtFolio
            // 
            this.txtFolio._CanChangeStyle = false;
            this.txtFolio._DescripcionError = "";
            this.txtFolio._DescripcionOpcional = null;
            this.txtFolio._EditMode = false;
            this.txtFolio._ErrorValidation = false;
            this.txtFolio._EsOpcionalConfigUser = false;
            this.txtFolio._NoMostrarTecladoTactil = false;
            this.txtFolio._PasswordChar = '\0';
            this.txtFolio._PermitirConfigUser = true;
            this.txtFolio._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtFolio._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtFolio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtFolio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.txtFolio._SoloNumeros = false;
            this.txtFolio._Tactil_Teclat_Numeric = false;
            this.txtFolio._Tooltip = "";
            this.txtFolio._UsuarioPermiteConfigUser = false;
            this.txtFolio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFolio.Location = new System.Drawing.Point(465, 32);
            this.txtFolio.MaxLength = 6;
            this.txtFolio.Name = "txtFolio";
            this.txtFolio.ReadOnly = true;
            this.txtFolio.Size = new System.Drawing.Size(100, 24);
            this.txtFolio.TabIndex = 22;
            this.txtFolio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFolio.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.txtFolio.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            // 
            // txtTomo
            // 
            this.txtTomo._CanChangeStyle = false;
            this.txtTomo._DescripcionError = "";
            this.txtTomo._DescripcionOpcional = null;
            this.txtTomo._EditMode = false;
            this.txtTomo._ErrorValidation = false;
            this.txtTomo._EsOpcionalConfigUser = false;
            this.txtTomo._NoMostrarTecladoTactil = false;
            this.txtTomo._PasswordChar = '\0';
            this.txtTomo._PermitirConfigUser = true;
            this.txtTomo._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtTomo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtTomo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtTomo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.txtTomo._SoloNumeros = false;
            this.txtTomo._Tactil_Teclat_Numeric = false;
            this.txtTomo._Tooltip = "";
            this.txtTomo._UsuarioPermiteConfigUser = false;
            this.txtTomo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTomo.Location = new System.Drawing.Point(286, 32);
            this.txtTomo.MaxLength = 6;
            this.txtTomo.Name = "txtTomo";
            this.txtTomo.ReadOnly = true;
            this.txtTomo.Size = new System.Drawing.Size(99, 24);
            this.txtTomo.TabIndex = 21;
            this.txtTomo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTomo.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.txtTomo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            // 
            // txtRegistro
            // 
            this.txtRegistro._CanChangeStyle = false;
            this.txtRegistro._DescripcionError = "";
            this.txtRegistro._DescripcionOpcional = null;
            this.txtRegistro._EditMode = false;
            this.txtRegistro._ErrorValidation = false;
            this.txtRegistro._EsOpcionalConfigUser = false;
            this.txtRegistro._NoMostrarTecladoTactil = false;
            this.txtRegistro._PasswordChar = '\0';
            this.txtRegistro._PermitirConfigUser = true;
            this.txtRegistro._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtRegistro._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtRegistro._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtRegistro._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.txtRegistro._SoloNumeros = false;
            this.txtRegistro._Tactil_Teclat_Numeric = false;
            this.txtRegistro._Tooltip = "";
            this.txtRegistro._UsuarioPermiteConfigUser = false;
            this.txtRegistro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtRegistro.Location = new System.Drawing.Point(100, 32);
            this.txtRegistro.MaxLength = 5;
            this.txtRegistro.Name = "txtRegistro";
            this.txtRegistro.ReadOnly = true;
            this.txtRegistro.Size = new System.Drawing.Size(100, 24);
            this.txtRegistro.TabIndex = 20;
            this.txtRegistro.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRegistro.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.txtRegistro.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            // 
            // lblSoloEmpresas
            // 
            this.lblSoloEmpresas._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblSoloEmpresas.AutoSize = true;
            this.lblSoloEmpresas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblSoloEmpresas.Location = new System.Drawing.Point(544, 96);
            this.lblSoloEmpresas.Name = "lblSoloEmpresas";
            this.lblSoloEmpresas.Size = new System.Drawing.Size(435, 17);
            this.lblSoloEmpresas.TabIndex = 10;
            this.lblSoloEmpresas.Text = "Sólo para empresas que dispongan de código LEI (Legal Entity Identifier)";
            // 
            // txtLEI
            // 
            this.txtLEI._CanChangeStyle = false;
            this.txtLEI._DescripcionError = "";
            this.txtLEI._DescripcionOpcional = null;
            this.txtLEI._EditMode = false;
            this.txtLEI._ErrorValidation = false;
            this.txtLEI._EsOpcionalConfigUser = false;
            this.txtLEI._NoMostrarTecladoTactil = false;
            this.txtLEI._PasswordChar = '\0';
            this.txtLEI._PermitirConfigUser = true;
            this.txtLEI._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtLEI._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtLEI._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtLEI._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.txtLEI._SoloNumeros = false;
            this.txtLEI._Tactil_Teclat_Numeric = false;
            this.txtLEI._Tooltip = "";
            this.txtLEI._UsuarioPermiteConfigUser = false;
            this.txtLEI.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtLEI.Location = new System.Drawing.Point(100, 93);
            this.txtLEI.MaxLength = 20;
            this.txtLEI.Name = "txtLEI";
            this.txtLEI.ReadOnly = true;
            this.txtLEI.Size = new System.Drawing.Size(439, 24);
            this.txtLEI.TabIndex = 25;
            // 
            // lblLEE
            // 
            this.lblLEE._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblLEE.AutoSize = true;
            this.lblLEE.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblLEE.Location = new System.Drawing.Point(13, 96);
            this.lblLEE.Name = "lblLEE";
            this.lblLEE.Size = new System.Drawing.Size(74, 17);
            this.lblLEE.TabIndex = 8;
            this.lblLEE.Text = "LEI (01009):";
            // 
            // lblHoja
            // 
            this.lblHoja._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblHoja.AutoSize = true;
            this.lblHoja.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblHoja.Location = new System.Drawing.Point(580, 35);
            this.lblHoja.Name = "lblHoja";
            this.lblHoja.Size = new System.Drawing.Size(56, 17);
            this.lblHoja.TabIndex = 6;
            this.lblHoja.Text = "Nº hoja:";
            // 
            // lblFolio
            // 
            this.lblFolio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFolio.AutoSize = true;
            this.lblFolio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFolio.Location = new System.Drawing.Point(402, 35);
            this.lblFolio.Name = "lblFolio";
            this.lblFolio.Size = new System.Drawing.Size(57, 17);
            this.lblFolio.TabIndex = 4;
            this.lblFolio.Text = "Nº folio:";
            // 
            // lblTomo
            // 
            this.lblTomo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblTomo.AutoSize = true;
            this.lblTomo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblTomo.Location = new System.Drawing.Point(221, 35);
            this.lblTomo.Name = "lblTomo";
            this.lblTomo.Size = new System.Drawing.Size(62, 17);
            this.lblTomo.TabIndex = 2;
            this.lblTomo.Text = "Nº tomo:";
            // 
            // lblRegistro
            // 
            this.lblRegistro._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblRegistro.AutoSize = true;
            this.lblRegistro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblRegistro.Location = new System.Drawing.Point(13, 35);
            this.lblRegistro.Name = "lblRegistro";
            this.lblRegistro.Size = new System.Drawing.Size(88, 17);
            this.lblRegistro.TabIndex = 0;
            this.lblRegistro.Text = "Cod. registro:";
            // 
            // ewPanelTitulo1
            // 
            // 
            // ewPanelTitulo1._Panel
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Controls.Add(this.lblIRUSDescrip);
            this.ewPanelTitulo1._Panel.Controls.Add(this.txtIRUS);
            this.ewPanelTitulo1._Panel.Controls.Add(this.lblIRUS);
            this.ewPanelTitulo1._Panel.Controls.Add(this.txtRegistro);
            this.ewPanelTitulo1._Panel.Controls.Add(this.lblRegistro);
            this.ewPanelTitulo1._Panel.Controls.Add(this.txtHoja);
            this.ewPanelTitulo1._Panel.Controls.Add(this.lblTomo);
            this.ewPanelTitulo1._Panel.Controls.Add(this.txtFolio);
            this.ewPanelTitulo1._Panel.Controls.Add(this.lblFolio);
            this.ewPanelTitulo1._Panel.Controls.Add(this.txtTomo);
            this.ewPanelTitulo1._Panel.Controls.Add(this.lblHoja);
            this.ewPanelTitulo1._Panel.Controls.Add(this.lblLEE);
            this.ewPanelTitulo1._Panel.Controls.Add(this.txtLEI);
            this.ewPanelTitulo1._Panel.Controls.Add(this.lblSoloEmpresas);
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(1002, 124);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Datos depósito";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(1002, 124);
            this.ewPanelTitulo1.TabIndex = 3;
            // 
            // lblIRUSDescrip
            // 
            this.lblIRUSDescrip._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblIRUSDescrip.AutoSize = true;
            this.lblIRUSDescrip.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblIRUSDescrip.Location = new System.Drawing.Point(428, 66);
            this.lblIRUSDescrip.Name = "lblIRUSDescrip";
            this.lblIRUSDescrip.Size = new System.Drawing.Size(258, 17);
            this.lblIRUSDescrip.TabIndex = 27;
            this.lblIRUSDescrip.Text = "Identificador registral único de la sociedad";
            // 
            // txtIRUS
            // 
            this.txtIRUS._CanChangeStyle = false;
            this.txtIRUS._DescripcionError = "";
            this.txtIRUS._DescripcionOpcional = null;
            this.txtIRUS._EditMode = false;
            this.txtIRUS._ErrorValidation = false;
            this.txtIRUS._EsOpcionalConfigUser = false;
            this.txtIRUS._NoMostrarTecladoTactil = false;
            this.txtIRUS._PasswordChar = '\0';
            this.txtIRUS._PermitirConfigUser = true;
            this.txtIRUS._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtIRUS._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtIRUS._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtIRUS._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.txtIRUS._SoloNumeros = false;
            this.txtIRUS._Tactil_Teclat_Numeric = false;
            this.txtIRUS._Tooltip = "";
            this.txtIRUS._UsuarioPermiteConfigUser = false;
            this.txtIRUS.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtIRUS.Location = new System.Drawing.Point(100, 63);
            this.txtIRUS.MaxLength = 13;
            this.txtIRUS.Name = "txtIRUS";
            this.txtIRUS.ReadOnly = true;
            this.txtIRUS.Size = new System.Drawing.Size(316, 24);
            this.txtIRUS.TabIndex = 24;
            // 
            // lblIRUS
            // 
            this.lblIRUS._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblIRUS.AutoSize = true;
            this.lblIRUS.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblIRUS.Location = new System.Drawing.Point(13, 66);
            this.lblIRUS.Name = "lblIRUS";
            this.lblIRUS.Size = new System.Drawing.Size(85, 17);
            this.lblIRUS.TabIndex = 25;
            this.lblIRUS.Text = "IRUS (01008):";
            // 
            // DepositoCuentasEmpresaDatosGenerales
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewPanelTitulo1);
            this.Controls.Add(this.panelEmpresa);
            this.Controls.Add(this.panelActividad);
            this.Name = "DepositoCuentasEmpresaDatosGenerales";
            this.Size = new System.Drawing.Size(1002, 504);
            this.panelActividad._Panel.ResumeLayout(false);
            this.panelActividad._Panel.PerformLayout();
            this.panelActividad.ResumeLayout(false);
            this.panelEmpresa._Panel.ResumeLayout(false);
            this.panelEmpresa._Panel.PerformLayout();
            this.panelEmpresa.ResumeLayout(false);
            this.panelEmail.ResumeLayout(false);
            this.ewPanelTitulo1._Panel.ResumeLayout(false);
            this.ewPanelTitulo1._Panel.PerformLayout();
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.UserControls.ewPanelTitulo panelActividad;
        private brinoria.objetos.UserControls.ewPanelTitulo panelEmpresa;
        private brinoria.objetos.ewlabel lblRegistro;
        private brinoria.objetos.ewlabel lblHoja;
        private brinoria.objetos.ewlabel lblFolio;
        private brinoria.objetos.ewlabel lblTomo;
        private brinoria.objetos.ewlabel lblSoloEmpresas;
        private brinoria.objetos.ewtextbox txtLEI;
        private brinoria.objetos.ewlabel lblLEE;
        private brinoria.objetos.ewtextbox txtCIF;
        private brinoria.objetos.ewlabel lblCIF;
        private brinoria.objetos.ewtextbox txtNombre;
        private brinoria.objetos.ewlabel lblNombre;
        private brinoria.objetos.ewtextbox txtApellido;
        private brinoria.objetos.ewlabel lblApellidos;
        private brinoria.objetos.ewtextbox txtNumero;
        private brinoria.objetos.ewlabel lblNumero;
        private brinoria.objetos.ewtextbox txtSigla;
        private brinoria.objetos.ewlabel lblSigla;
        private brinoria.objetos.ewtextbox txtEscalera;
        private brinoria.objetos.ewlabel lblEscalera;
        private brinoria.objetos.ewtextbox txtPuerta;
        private brinoria.objetos.ewlabel lblPuerta;
        private brinoria.objetos.ewtextbox txtPiso;
        private brinoria.objetos.ewlabel lblPiso;
        private brinoria.objetos.ewtextbox txtMunicipio;
        private brinoria.objetos.ewlabel lblMunicipio;
        private brinoria.objetos.ewtextbox txtProvincia;
        private brinoria.objetos.ewlabel lblProvincia;
        private brinoria.objetos.ewtextbox txtDireccion;
        private brinoria.objetos.ewlabel lblDirección;
        private brinoria.objetos.ewtextbox txtFax;
        private brinoria.objetos.ewlabel lblFax;
        private brinoria.objetos.ewtextbox txtTelefono;
        private brinoria.objetos.ewlabel lblTelefono;
        private brinoria.objetos.ewtextbox txtCodPost;
        private brinoria.objetos.ewlabel lblPostal;
        private brinoria.txtbox.UserControls.txtEmail txtEmail1;
        private brinoria.objetos.ewlabel lblEmail;
        private brinoria.objetos.ewlabel lblCNAE2025;
        private brinoria.objetos.ewcombobox cmbFormaJuridica;
        private brinoria.objetos.ewlabel lblFormaJuridica;
        private brinoria.objetos.ewtextbox txtFormaJuridicaOtra;
        private brinoria.objetos.ewpanel panelEmail;
        private brinoria.txtbox.UserControls.txtCNAE txtCNAE2025;
        private brinoria.objetos.ewtextbox txtRegistro;
        private brinoria.objetos.ewtextbox txtTomo;
        private brinoria.objetos.ewtextbox txtFolio;
        private brinoria.objetos.ewtextbox txtHoja;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.txtbox.UserControls.txtEmpresa txtEmpresa1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.ewlabel lblIRUS;
        private brinoria.objetos.ewtextbox txtIRUS;
        private brinoria.objetos.ewlabel lblIRUSDescrip;
        private brinoria.txtbox.UserControls.txtCNAE txtCNAE2009;
        private brinoria.objetos.ewlabel lblCNAE2009;
    }
}

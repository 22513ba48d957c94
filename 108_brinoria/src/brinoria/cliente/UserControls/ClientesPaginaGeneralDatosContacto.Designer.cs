namespace brinoria.cliente.UserControls
{
    partial class ClientesPaginaGeneralDatosContacto
    {
        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Código generado por el diseñador de componentes

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientesPaginaGeneralDatosContacto));
            this.ewFlowPanelDatosContacto = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewFlowPanelDatosContactoDomicilio = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelTituloGeneralesDatosDomicilio = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelDireccion = new brinoria.objetos.ewpanel();
            this.btDireccionesCliente = new brinoria.botones.btDireccionesCliente();
            this.ewlblDireccion = new brinoria.objetos.ewlabel();
            this.ewtxtDireccion = new brinoria.objetos.ewtextbox();
            this.ewlblCodPos = new brinoria.objetos.ewlabel();
            this.txtCodPos = new brinoria.txtbox.UserControls.txtCodPos();
            this.ewLblTelefono = new brinoria.objetos.ewlabel();
            this.ewtxtTelefono = new brinoria.objetos.ewtextbox();
            this.ewpanelPobProv = new brinoria.objetos.ewpanel();
            this.ewtxtDireccion2ERP = new brinoria.objetos.ewtextbox();
            this.ewlblPoblacion = new brinoria.objetos.ewlabel();
            this.ewtxtPoblacion = new brinoria.objetos.ewtextbox();
            this.ewlblProvincia = new brinoria.objetos.ewlabel();
            this.ewtxtProvincia = new brinoria.objetos.ewtextbox();
            this.ewpanelPobProvERP = new brinoria.objetos.ewpanel();
            this.ewlblPoblacERP = new brinoria.objetos.ewlabel();
            this.txtPoblacionERP = new brinoria.txtbox.UserControls.txtMunicipio();
            this.ewlblProvinciaERP = new brinoria.objetos.ewlabel();
            this.txtProvinciaERP = new brinoria.txtbox.UserControls.txtProvincia();
            this.ewpanelTelefonosERP = new brinoria.objetos.ewpanel();
            this.ewlblTelefono1 = new brinoria.objetos.ewlabel();
            this.ewtxtTelefono1ERP = new brinoria.objetos.ewtextbox();
            this.ewlblTelefono2 = new brinoria.objetos.ewlabel();
            this.ewtxtTelefono2ERP = new brinoria.objetos.ewtextbox();
            this.ewlblTelefono3 = new brinoria.objetos.ewlabel();
            this.ewtxtTelefono3ERP = new brinoria.objetos.ewtextbox();
            this.ewlblFax = new brinoria.objetos.ewlabel();
            this.ewtxtFax = new brinoria.objetos.ewtextbox();
            this.ewpanelPais = new brinoria.objetos.ewpanel();
            this.ewbtGoogleMaps = new brinoria.objetos.ewbutton();
            this.ewlblPais = new brinoria.objetos.ewlabel();
            this.txtPais = new brinoria.txtbox.UserControls.txtPaises();
            this.ewpanelEmails = new brinoria.objetos.ewpanel();
            this.ewlblEmail = new brinoria.objetos.ewlabel();
            this.ewtxtEmail = new brinoria.txtbox.UserControls.txtEmail();
            this.ewlblEmailFactERP = new brinoria.objetos.ewlabel();
            this.ewtxtEmailFactERP = new brinoria.txtbox.UserControls.txtEmail();
            this.ewpanelWeb = new brinoria.objetos.ewpanel();
            this.ewlblHttp = new brinoria.objetos.ewlabel();
            this.txtWeb = new brinoria.txtbox.UserControls.txtWeb();
            this.ewpanelDelegTerritERP = new brinoria.objetos.ewpanel();
            this.ewlblTerritorio = new brinoria.objetos.ewlabel();
            this.txtTerritorio = new brinoria.txtbox.UserControls.txtTerritorios();
            this.ewlblDelegacion = new brinoria.objetos.ewlabel();
            this.txtDelegacion = new brinoria.txtbox.UserControls.txtDelegaciones();
            this.ewFlowPanelDatosContactoDatosBancariosYVarios = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelTituloVarios = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTituloDatosContactoDatosBancarios = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewFlowFlowPanelDatosContactoDatosBancarios = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanelCuentaBanco = new brinoria.objetos.ewpanel();
            this.ewlblCuenta = new brinoria.objetos.ewlabel();
            this.txtCuentaBancaria = new brinoria.txtbox.UserControls.txtCuentaBancaria();
            this.ewpanelBancoNombre = new brinoria.objetos.ewpanel();
            this.ewlblBanco = new brinoria.objetos.ewlabel();
            this.ewtxtBancoNombre = new brinoria.objetos.ewtextbox();
            this.ewpanelBancoDireccion = new brinoria.objetos.ewpanel();
            this.ewlblBancoDireccion = new brinoria.objetos.ewlabel();
            this.ewtxtBancoDireccion = new brinoria.objetos.ewtextbox();
            this.ewpanelBancoPoblacion = new brinoria.objetos.ewpanel();
            this.ewlblBancoCodpos = new brinoria.objetos.ewlabel();
            this.txtCodPosBanco = new brinoria.txtbox.UserControls.txtCodPos();
            this.ewlblBancoPoblacion = new brinoria.objetos.ewlabel();
            this.ewtxtBancoPoblacion = new brinoria.objetos.ewtextbox();
            this.ewFlowPanelDatosContactosVarios = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanelVendedor = new brinoria.objetos.ewpanel();
            this.ewlblVendedor = new brinoria.objetos.ewlabel();
            this.txtVendedor = new brinoria.txtbox.UserControls.txtVendedor();
            this.ewpanelIdioma = new brinoria.objetos.ewpanel();
            this.ewlblIdioma = new brinoria.objetos.ewlabel();
            this.txtIdioma = new brinoria.txtbox.UserControls.txtIdioma();
            this.ewpanelFechaAltaBaja = new brinoria.objetos.ewpanel();
            this.ewlblFechaBaja = new brinoria.objetos.ewlabel();
            this.ewlblFechaAlta = new brinoria.objetos.ewlabel();
            this.txtFechaBaja = new brinoria.objetos.ewdate();
            this.txtFechaAlta = new brinoria.objetos.ewdate();
            this.ewpanelAgencia = new brinoria.objetos.ewpanel();
            this.ewLblAgencia = new brinoria.objetos.ewlabel();
            this.txtAgencia = new brinoria.txtbox.UserControls.txtAgencia();
            this.TituloDatosDeContacto = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.PanelContacto = new brinoria.objetos.ewpanel();
            this.lblContacto = new brinoria.objetos.ewlabel();
            this.ewtxtContacto = new brinoria.objetos.ewtextbox();
            this.ewFlowPanelDatosContacto.SuspendLayout();
            this.ewFlowPanelDatosContactoDomicilio.SuspendLayout();
            this.ewPanelTituloGeneralesDatosDomicilio.SuspendLayout();
            this.ewpanelDireccion.SuspendLayout();
            this.ewpanelPobProv.SuspendLayout();
            this.ewpanelPobProvERP.SuspendLayout();
            this.ewpanelTelefonosERP.SuspendLayout();
            this.ewpanelPais.SuspendLayout();
            this.ewpanelEmails.SuspendLayout();
            this.ewpanelWeb.SuspendLayout();
            this.ewpanelDelegTerritERP.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewPanelTituloVarios.SuspendLayout();
            this.ewPanelTituloDatosContactoDatosBancarios.SuspendLayout();
            this.ewFlowFlowPanelDatosContactoDatosBancarios.SuspendLayout();
            this.ewpanelCuentaBanco.SuspendLayout();
            this.ewpanelBancoNombre.SuspendLayout();
            this.ewpanelBancoDireccion.SuspendLayout();
            this.ewpanelBancoPoblacion.SuspendLayout();
            this.ewFlowPanelDatosContactosVarios.SuspendLayout();
            this.ewpanelVendedor.SuspendLayout();
            this.ewpanelIdioma.SuspendLayout();
            this.ewpanelFechaAltaBaja.SuspendLayout();
            this.ewpanelAgencia.SuspendLayout();
            this.TituloDatosDeContacto.SuspendLayout();
            this.PanelContacto.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewFlowPanelDatosContacto
            // 
            this.ewFlowPanelDatosContacto.AutoSize = true;
            this.ewFlowPanelDatosContacto.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelDatosContacto.Controls.Add(this.ewFlowPanelDatosContactoDomicilio);
            this.ewFlowPanelDatosContacto.Controls.Add(this.ewFlowPanelDatosContactoDatosBancariosYVarios);
            this.ewFlowPanelDatosContacto.Controls.Add(this.ewtablelayoutpanel1);
            this.ewFlowPanelDatosContacto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelDatosContacto.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelDatosContacto.Location = new System.Drawing.Point(0, 0);
            this.ewFlowPanelDatosContacto.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowPanelDatosContacto.Name = "ewFlowPanelDatosContacto";
            this.ewFlowPanelDatosContacto.Padding = new System.Windows.Forms.Padding(3);
            this.ewFlowPanelDatosContacto.Size = new System.Drawing.Size(900, 565);
            this.ewFlowPanelDatosContacto.TabIndex = 1;
            // 
            // ewFlowPanelDatosContactoDomicilio
            // 
            this.ewFlowPanelDatosContactoDomicilio.AutoSize = true;
            this.ewFlowPanelDatosContactoDomicilio.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelDatosContactoDomicilio.Controls.Add(this.ewPanelTituloGeneralesDatosDomicilio);
            this.ewFlowPanelDatosContactoDomicilio.Controls.Add(this.ewpanelDireccion);
            this.ewFlowPanelDatosContactoDomicilio.Controls.Add(this.ewpanelPobProv);
            this.ewFlowPanelDatosContactoDomicilio.Controls.Add(this.ewpanelPobProvERP);
            this.ewFlowPanelDatosContactoDomicilio.Controls.Add(this.ewpanelTelefonosERP);
            this.ewFlowPanelDatosContactoDomicilio.Controls.Add(this.ewpanelPais);
            this.ewFlowPanelDatosContactoDomicilio.Controls.Add(this.TituloDatosDeContacto);
            this.ewFlowPanelDatosContactoDomicilio.Controls.Add(this.PanelContacto);
            this.ewFlowPanelDatosContactoDomicilio.Controls.Add(this.ewpanelEmails);
            this.ewFlowPanelDatosContactoDomicilio.Controls.Add(this.ewpanelWeb);
            this.ewFlowPanelDatosContactoDomicilio.Controls.Add(this.ewpanelDelegTerritERP);
            this.ewFlowPanelDatosContactoDomicilio.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelDatosContactoDomicilio.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelDatosContactoDomicilio.Location = new System.Drawing.Point(3, 3);
            this.ewFlowPanelDatosContactoDomicilio.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowPanelDatosContactoDomicilio.Name = "ewFlowPanelDatosContactoDomicilio";
            this.ewFlowPanelDatosContactoDomicilio.Size = new System.Drawing.Size(891, 378);
            this.ewFlowPanelDatosContactoDomicilio.TabIndex = 4;
            // 
            // ewPanelTituloGeneralesDatosDomicilio
            // 
            // 
            // ewPanelTituloGeneralesDatosDomicilio._Panel
            // 
            this.ewPanelTituloGeneralesDatosDomicilio._Panel.AllowDrop = true;
            this.ewPanelTituloGeneralesDatosDomicilio._Panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelTituloGeneralesDatosDomicilio._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloGeneralesDatosDomicilio._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloGeneralesDatosDomicilio._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloGeneralesDatosDomicilio._Panel.Name = "_Panel";
            this.ewPanelTituloGeneralesDatosDomicilio._Panel.Size = new System.Drawing.Size(891, 65535);
            this.ewPanelTituloGeneralesDatosDomicilio._Panel.TabIndex = 1;
            this.ewPanelTituloGeneralesDatosDomicilio._Titulo = "Domicilio";
            this.ewPanelTituloGeneralesDatosDomicilio.AllowDrop = true;
            this.ewPanelTituloGeneralesDatosDomicilio.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloGeneralesDatosDomicilio.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewPanelTituloGeneralesDatosDomicilio.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloGeneralesDatosDomicilio.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloGeneralesDatosDomicilio.Name = "ewPanelTituloGeneralesDatosDomicilio";
            this.ewPanelTituloGeneralesDatosDomicilio.Size = new System.Drawing.Size(891, 29);
            this.ewPanelTituloGeneralesDatosDomicilio.TabIndex = 0;
            this.ewPanelTituloGeneralesDatosDomicilio.TabStop = false;
            // 
            // ewpanelDireccion
            // 
            this.ewpanelDireccion.AutoSize = true;
            this.ewpanelDireccion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelDireccion.Controls.Add(this.btDireccionesCliente);
            this.ewpanelDireccion.Controls.Add(this.ewlblDireccion);
            this.ewpanelDireccion.Controls.Add(this.ewtxtDireccion);
            this.ewpanelDireccion.Controls.Add(this.ewlblCodPos);
            this.ewpanelDireccion.Controls.Add(this.txtCodPos);
            this.ewpanelDireccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDireccion.Location = new System.Drawing.Point(3, 32);
            this.ewpanelDireccion.Name = "ewpanelDireccion";
            this.ewpanelDireccion.Size = new System.Drawing.Size(659, 29);
            this.ewpanelDireccion.TabIndex = 1;
            // 
            // btDireccionesCliente
            // 
            this.btDireccionesCliente._Documento = null;
            this.btDireccionesCliente._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btDireccionesCliente._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDireccionesCliente._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDireccionesCliente._Tooltip = "Consultar direcciones del cliente";
            this.btDireccionesCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btDireccionesCliente.Image = ((System.Drawing.Image)(resources.GetObject("btDireccionesCliente.Image")));
            this.btDireccionesCliente.Location = new System.Drawing.Point(400, 2);
            this.btDireccionesCliente.Name = "btDireccionesCliente";
            this.btDireccionesCliente.Size = new System.Drawing.Size(24, 24);
            this.btDireccionesCliente.TabIndex = 2;
            this.btDireccionesCliente.TabStop = false;
            this.btDireccionesCliente.UseVisualStyleBackColor = true;
            // 
            // ewlblDireccion
            // 
            this.ewlblDireccion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblDireccion.AutoSize = true;
            this.ewlblDireccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblDireccion.Location = new System.Drawing.Point(10, 6);
            this.ewlblDireccion.Name = "ewlblDireccion";
            this.ewlblDireccion.Size = new System.Drawing.Size(65, 17);
            this.ewlblDireccion.TabIndex = 0;
            this.ewlblDireccion.Text = "Dirección:";
            // 
            // ewtxtDireccion
            // 
            this.ewtxtDireccion._CanChangeStyle = false;
            this.ewtxtDireccion._DescripcionError = "";
            this.ewtxtDireccion._DescripcionOpcional = null;
            this.ewtxtDireccion._EditMode = false;
            this.ewtxtDireccion._ErrorValidation = false;
            this.ewtxtDireccion._EsOpcionalConfigUser = false;
            this.ewtxtDireccion._NoMostrarTecladoTactil = false;
            this.ewtxtDireccion._PasswordChar = '\0';
            this.ewtxtDireccion._PermitirConfigUser = true;
            this.ewtxtDireccion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtDireccion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtDireccion._SoloNumeros = false;
            this.ewtxtDireccion._Tactil_Teclat_Numeric = false;
            this.ewtxtDireccion._Tooltip = "";
            this.ewtxtDireccion._UsuarioPermiteConfigUser = false;
            this.ewtxtDireccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtDireccion.Location = new System.Drawing.Point(92, 2);
            this.ewtxtDireccion.Name = "ewtxtDireccion";
            this.ewtxtDireccion.Size = new System.Drawing.Size(306, 24);
            this.ewtxtDireccion.TabIndex = 1;
            // 
            // ewlblCodPos
            // 
            this.ewlblCodPos._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblCodPos.AutoSize = true;
            this.ewlblCodPos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblCodPos.Location = new System.Drawing.Point(434, 6);
            this.ewlblCodPos.Name = "ewlblCodPos";
            this.ewlblCodPos.Size = new System.Drawing.Size(32, 17);
            this.ewlblCodPos.TabIndex = 3;
            this.ewlblCodPos.Text = "C.P.:";
            // 
            // txtCodPos
            // 
            this.txtCodPos._Alto_Despleg_Combo = 106;
            this.txtCodPos._Ancho_Despleg_Combo = 197;
            this.txtCodPos._AnchoCombo = 0;
            this.txtCodPos._Autoload_Mante_FirstValue = false;
            this.txtCodPos._Browser_Campo_Predet = "poblacion";
            this.txtCodPos._Browser_Campos = "codigo,linea,poblacion,provincia";
            this.txtCodPos._Browser_Clave = "CODIGO,LINEA,POBLACION,PROVINCIA";
            this.txtCodPos._Browser_Tabla = "codpos";
            this.txtCodPos._Browser_Titulo = "Listado de códigos postales";
            this.txtCodPos._Browser_Titulos_Campos = "Código, Línea, Población, Provincia";
            this.txtCodPos._CaracterAncho = ' ';
            this.txtCodPos._Clave = "codigo";
            this.txtCodPos._CodigosDiccionarioBrowser = false;
            this.txtCodPos._Concepto = "poblacion";
            this.txtCodPos._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCodPos._CrearManteSiCodigoNoExiste = true;
            this.txtCodPos._Database = "gestion";
            this.txtCodPos._DescripcionError = "";
            this.txtCodPos._DescripcionOpcional = null;
            this.txtCodPos._EditMode = false;
            this.txtCodPos._Esconder_Label = true;
            this.txtCodPos._EsOpcionalConfigUser = false;
            this.txtCodPos._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCodPos._Len = 10;
            this.txtCodPos._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCodPos._ListaTodosCodigos")));
            this.txtCodPos._Mante = "codpos";
            this.txtCodPos._Mensaje_No_Existe = "El código postal no existe";
            this.txtCodPos._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCodPos._Mostrar_Mensaje = true;
            this.txtCodPos._Nombre = "poblacion";
            this.txtCodPos._PermitirConfigUser = true;
            this.txtCodPos._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCodPos._Tabla = "codpos";
            this.txtCodPos._TextBoxFixedWidth = 0;
            this.txtCodPos._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCodPos._UsuarioPermiteConfigUser = false;
            this.txtCodPos._Valor_Vacio = true;
            this.txtCodPos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCodPos.Location = new System.Drawing.Point(469, 2);
            this.txtCodPos.Margin = new System.Windows.Forms.Padding(2);
            this.txtCodPos.Name = "txtCodPos";
            this.txtCodPos.Size = new System.Drawing.Size(188, 25);
            this.txtCodPos.TabIndex = 4;
            // 
            // ewLblTelefono
            // 
            this.ewLblTelefono._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblTelefono.AutoSize = true;
            this.ewLblTelefono.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblTelefono.Location = new System.Drawing.Point(407, 6);
            this.ewLblTelefono.Name = "ewLblTelefono";
            this.ewLblTelefono.Size = new System.Drawing.Size(61, 17);
            this.ewLblTelefono.TabIndex = 5;
            this.ewLblTelefono.Text = "Teléfono:";
            // 
            // ewtxtTelefono
            // 
            this.ewtxtTelefono._CanChangeStyle = false;
            this.ewtxtTelefono._DescripcionError = "";
            this.ewtxtTelefono._DescripcionOpcional = null;
            this.ewtxtTelefono._EditMode = false;
            this.ewtxtTelefono._ErrorValidation = false;
            this.ewtxtTelefono._EsOpcionalConfigUser = false;
            this.ewtxtTelefono._NoMostrarTecladoTactil = false;
            this.ewtxtTelefono._PasswordChar = '\0';
            this.ewtxtTelefono._PermitirConfigUser = true;
            this.ewtxtTelefono._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtTelefono._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtTelefono._SoloNumeros = false;
            this.ewtxtTelefono._Tactil_Teclat_Numeric = false;
            this.ewtxtTelefono._Tooltip = "";
            this.ewtxtTelefono._UsuarioPermiteConfigUser = false;
            this.ewtxtTelefono.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtTelefono.Location = new System.Drawing.Point(474, 3);
            this.ewtxtTelefono.Name = "ewtxtTelefono";
            this.ewtxtTelefono.Size = new System.Drawing.Size(123, 24);
            this.ewtxtTelefono.TabIndex = 6;
            // 
            // ewpanelPobProv
            // 
            this.ewpanelPobProv.AutoSize = true;
            this.ewpanelPobProv.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelPobProv.Controls.Add(this.ewtxtDireccion2ERP);
            this.ewpanelPobProv.Controls.Add(this.ewlblPoblacion);
            this.ewpanelPobProv.Controls.Add(this.ewtxtPoblacion);
            this.ewpanelPobProv.Controls.Add(this.ewlblProvincia);
            this.ewpanelPobProv.Controls.Add(this.ewtxtProvincia);
            this.ewpanelPobProv.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelPobProv.Location = new System.Drawing.Point(3, 67);
            this.ewpanelPobProv.Name = "ewpanelPobProv";
            this.ewpanelPobProv.Size = new System.Drawing.Size(883, 29);
            this.ewpanelPobProv.TabIndex = 2;
            // 
            // ewtxtDireccion2ERP
            // 
            this.ewtxtDireccion2ERP._CanChangeStyle = false;
            this.ewtxtDireccion2ERP._DescripcionError = "";
            this.ewtxtDireccion2ERP._DescripcionOpcional = null;
            this.ewtxtDireccion2ERP._EditMode = false;
            this.ewtxtDireccion2ERP._ErrorValidation = false;
            this.ewtxtDireccion2ERP._EsOpcionalConfigUser = false;
            this.ewtxtDireccion2ERP._NoMostrarTecladoTactil = false;
            this.ewtxtDireccion2ERP._PasswordChar = '\0';
            this.ewtxtDireccion2ERP._PermitirConfigUser = true;
            this.ewtxtDireccion2ERP._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtDireccion2ERP._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtDireccion2ERP._SoloNumeros = false;
            this.ewtxtDireccion2ERP._Tactil_Teclat_Numeric = false;
            this.ewtxtDireccion2ERP._Tooltip = "";
            this.ewtxtDireccion2ERP._UsuarioPermiteConfigUser = false;
            this.ewtxtDireccion2ERP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtDireccion2ERP.Location = new System.Drawing.Point(92, 2);
            this.ewtxtDireccion2ERP.Name = "ewtxtDireccion2ERP";
            this.ewtxtDireccion2ERP.Size = new System.Drawing.Size(331, 24);
            this.ewtxtDireccion2ERP.TabIndex = 0;
            // 
            // ewlblPoblacion
            // 
            this.ewlblPoblacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblPoblacion.AutoSize = true;
            this.ewlblPoblacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblPoblacion.Location = new System.Drawing.Point(10, 6);
            this.ewlblPoblacion.Name = "ewlblPoblacion";
            this.ewlblPoblacion.Size = new System.Drawing.Size(68, 17);
            this.ewlblPoblacion.TabIndex = 1;
            this.ewlblPoblacion.Text = "Población:";
            // 
            // ewtxtPoblacion
            // 
            this.ewtxtPoblacion._CanChangeStyle = false;
            this.ewtxtPoblacion._DescripcionError = "";
            this.ewtxtPoblacion._DescripcionOpcional = null;
            this.ewtxtPoblacion._EditMode = false;
            this.ewtxtPoblacion._ErrorValidation = false;
            this.ewtxtPoblacion._EsOpcionalConfigUser = false;
            this.ewtxtPoblacion._NoMostrarTecladoTactil = false;
            this.ewtxtPoblacion._PasswordChar = '\0';
            this.ewtxtPoblacion._PermitirConfigUser = true;
            this.ewtxtPoblacion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtPoblacion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtPoblacion._SoloNumeros = false;
            this.ewtxtPoblacion._Tactil_Teclat_Numeric = false;
            this.ewtxtPoblacion._Tooltip = "";
            this.ewtxtPoblacion._UsuarioPermiteConfigUser = false;
            this.ewtxtPoblacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtPoblacion.Location = new System.Drawing.Point(92, 2);
            this.ewtxtPoblacion.Name = "ewtxtPoblacion";
            this.ewtxtPoblacion.Size = new System.Drawing.Size(331, 24);
            this.ewtxtPoblacion.TabIndex = 2;
            // 
            // ewlblProvincia
            // 
            this.ewlblProvincia._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblProvincia.AutoSize = true;
            this.ewlblProvincia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblProvincia.Location = new System.Drawing.Point(437, 6);
            this.ewlblProvincia.Name = "ewlblProvincia";
            this.ewlblProvincia.Size = new System.Drawing.Size(63, 17);
            this.ewlblProvincia.TabIndex = 3;
            this.ewlblProvincia.Text = "Provincia:";
            // 
            // ewtxtProvincia
            // 
            this.ewtxtProvincia._CanChangeStyle = false;
            this.ewtxtProvincia._DescripcionError = "";
            this.ewtxtProvincia._DescripcionOpcional = null;
            this.ewtxtProvincia._EditMode = false;
            this.ewtxtProvincia._ErrorValidation = false;
            this.ewtxtProvincia._EsOpcionalConfigUser = false;
            this.ewtxtProvincia._NoMostrarTecladoTactil = false;
            this.ewtxtProvincia._PasswordChar = '\0';
            this.ewtxtProvincia._PermitirConfigUser = true;
            this.ewtxtProvincia._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtProvincia._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtProvincia._SoloNumeros = false;
            this.ewtxtProvincia._Tactil_Teclat_Numeric = false;
            this.ewtxtProvincia._Tooltip = "";
            this.ewtxtProvincia._UsuarioPermiteConfigUser = false;
            this.ewtxtProvincia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtProvincia.Location = new System.Drawing.Point(515, 2);
            this.ewtxtProvincia.Name = "ewtxtProvincia";
            this.ewtxtProvincia.Size = new System.Drawing.Size(365, 24);
            this.ewtxtProvincia.TabIndex = 4;
            // 
            // ewpanelPobProvERP
            // 
            this.ewpanelPobProvERP.AutoSize = true;
            this.ewpanelPobProvERP.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelPobProvERP.Controls.Add(this.ewlblPoblacERP);
            this.ewpanelPobProvERP.Controls.Add(this.txtPoblacionERP);
            this.ewpanelPobProvERP.Controls.Add(this.ewlblProvinciaERP);
            this.ewpanelPobProvERP.Controls.Add(this.txtProvinciaERP);
            this.ewpanelPobProvERP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelPobProvERP.Location = new System.Drawing.Point(3, 102);
            this.ewpanelPobProvERP.Name = "ewpanelPobProvERP";
            this.ewpanelPobProvERP.Size = new System.Drawing.Size(882, 29);
            this.ewpanelPobProvERP.TabIndex = 3;
            // 
            // ewlblPoblacERP
            // 
            this.ewlblPoblacERP._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblPoblacERP.AutoSize = true;
            this.ewlblPoblacERP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblPoblacERP.Location = new System.Drawing.Point(10, 7);
            this.ewlblPoblacERP.Name = "ewlblPoblacERP";
            this.ewlblPoblacERP.Size = new System.Drawing.Size(68, 17);
            this.ewlblPoblacERP.TabIndex = 0;
            this.ewlblPoblacERP.Text = "Población:";
            // 
            // txtPoblacionERP
            // 
            this.txtPoblacionERP._Alto_Despleg_Combo = 106;
            this.txtPoblacionERP._Ancho_Despleg_Combo = 197;
            this.txtPoblacionERP._AnchoCombo = 0;
            this.txtPoblacionERP._Autoload_Mante_FirstValue = false;
            this.txtPoblacionERP._CaracterAncho = ' ';
            this.txtPoblacionERP._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtPoblacionERP._CrearManteSiCodigoNoExiste = true;
            this.txtPoblacionERP._DescripcionError = "";
            this.txtPoblacionERP._DescripcionOpcional = null;
            this.txtPoblacionERP._EditMode = false;
            this.txtPoblacionERP._EsOpcionalConfigUser = false;
            this.txtPoblacionERP._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPoblacionERP._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtPoblacionERP._ListaTodosCodigos")));
            this.txtPoblacionERP._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtPoblacionERP._Mostrar_Mante = false;
            this.txtPoblacionERP._Mostrar_Mensaje = true;
            this.txtPoblacionERP._PermitirConfigUser = true;
            this.txtPoblacionERP._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtPoblacionERP._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtPoblacionERP._UsuarioPermiteConfigUser = false;
            this.txtPoblacionERP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPoblacionERP.Location = new System.Drawing.Point(92, 2);
            this.txtPoblacionERP.Margin = new System.Windows.Forms.Padding(2);
            this.txtPoblacionERP.Name = "txtPoblacionERP";
            this.txtPoblacionERP.Size = new System.Drawing.Size(330, 25);
            this.txtPoblacionERP.TabIndex = 1;
            // 
            // ewlblProvinciaERP
            // 
            this.ewlblProvinciaERP._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblProvinciaERP.AutoSize = true;
            this.ewlblProvinciaERP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblProvinciaERP.Location = new System.Drawing.Point(437, 7);
            this.ewlblProvinciaERP.Name = "ewlblProvinciaERP";
            this.ewlblProvinciaERP.Size = new System.Drawing.Size(63, 17);
            this.ewlblProvinciaERP.TabIndex = 2;
            this.ewlblProvinciaERP.Text = "Provincia:";
            // 
            // txtProvinciaERP
            // 
            this.txtProvinciaERP._Alto_Despleg_Combo = 106;
            this.txtProvinciaERP._Ancho_Despleg_Combo = 197;
            this.txtProvinciaERP._AnchoCombo = 0;
            this.txtProvinciaERP._Autoload_Mante_FirstValue = false;
            this.txtProvinciaERP._CaracterAncho = ' ';
            this.txtProvinciaERP._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtProvinciaERP._CrearManteSiCodigoNoExiste = true;
            this.txtProvinciaERP._DescripcionError = "";
            this.txtProvinciaERP._DescripcionOpcional = null;
            this.txtProvinciaERP._EditMode = false;
            this.txtProvinciaERP._EsOpcionalConfigUser = false;
            this.txtProvinciaERP._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtProvinciaERP._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtProvinciaERP._ListaTodosCodigos")));
            this.txtProvinciaERP._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtProvinciaERP._Mostrar_Mante = false;
            this.txtProvinciaERP._Mostrar_Mensaje = true;
            this.txtProvinciaERP._PermitirConfigUser = true;
            this.txtProvinciaERP._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtProvinciaERP._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtProvinciaERP._UsuarioPermiteConfigUser = false;
            this.txtProvinciaERP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtProvinciaERP.Location = new System.Drawing.Point(515, 2);
            this.txtProvinciaERP.Margin = new System.Windows.Forms.Padding(2);
            this.txtProvinciaERP.Name = "txtProvinciaERP";
            this.txtProvinciaERP.Size = new System.Drawing.Size(365, 25);
            this.txtProvinciaERP.TabIndex = 3;
            // 
            // ewpanelTelefonosERP
            // 
            this.ewpanelTelefonosERP.AutoSize = true;
            this.ewpanelTelefonosERP.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelTelefonosERP.Controls.Add(this.ewlblTelefono1);
            this.ewpanelTelefonosERP.Controls.Add(this.ewtxtTelefono1ERP);
            this.ewpanelTelefonosERP.Controls.Add(this.ewlblTelefono2);
            this.ewpanelTelefonosERP.Controls.Add(this.ewtxtTelefono2ERP);
            this.ewpanelTelefonosERP.Controls.Add(this.ewlblTelefono3);
            this.ewpanelTelefonosERP.Controls.Add(this.ewtxtTelefono3ERP);
            this.ewpanelTelefonosERP.Controls.Add(this.ewlblFax);
            this.ewpanelTelefonosERP.Controls.Add(this.ewtxtFax);
            this.ewpanelTelefonosERP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTelefonosERP.Location = new System.Drawing.Point(3, 137);
            this.ewpanelTelefonosERP.Name = "ewpanelTelefonosERP";
            this.ewpanelTelefonosERP.Size = new System.Drawing.Size(883, 29);
            this.ewpanelTelefonosERP.TabIndex = 4;
            // 
            // ewlblTelefono1
            // 
            this.ewlblTelefono1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTelefono1.AutoSize = true;
            this.ewlblTelefono1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTelefono1.Location = new System.Drawing.Point(10, 6);
            this.ewlblTelefono1.Name = "ewlblTelefono1";
            this.ewlblTelefono1.Size = new System.Drawing.Size(72, 17);
            this.ewlblTelefono1.TabIndex = 0;
            this.ewlblTelefono1.Text = "Teléfono 1:";
            // 
            // ewtxtTelefono1ERP
            // 
            this.ewtxtTelefono1ERP._CanChangeStyle = false;
            this.ewtxtTelefono1ERP._DescripcionError = "";
            this.ewtxtTelefono1ERP._DescripcionOpcional = null;
            this.ewtxtTelefono1ERP._EditMode = false;
            this.ewtxtTelefono1ERP._ErrorValidation = false;
            this.ewtxtTelefono1ERP._EsOpcionalConfigUser = false;
            this.ewtxtTelefono1ERP._NoMostrarTecladoTactil = false;
            this.ewtxtTelefono1ERP._PasswordChar = '\0';
            this.ewtxtTelefono1ERP._PermitirConfigUser = true;
            this.ewtxtTelefono1ERP._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtTelefono1ERP._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtTelefono1ERP._SoloNumeros = false;
            this.ewtxtTelefono1ERP._Tactil_Teclat_Numeric = false;
            this.ewtxtTelefono1ERP._Tooltip = "";
            this.ewtxtTelefono1ERP._UsuarioPermiteConfigUser = false;
            this.ewtxtTelefono1ERP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtTelefono1ERP.Location = new System.Drawing.Point(92, 2);
            this.ewtxtTelefono1ERP.Name = "ewtxtTelefono1ERP";
            this.ewtxtTelefono1ERP.Size = new System.Drawing.Size(145, 24);
            this.ewtxtTelefono1ERP.TabIndex = 1;
            // 
            // ewlblTelefono2
            // 
            this.ewlblTelefono2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTelefono2.AutoSize = true;
            this.ewlblTelefono2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTelefono2.Location = new System.Drawing.Point(240, 6);
            this.ewlblTelefono2.Name = "ewlblTelefono2";
            this.ewlblTelefono2.Size = new System.Drawing.Size(72, 17);
            this.ewlblTelefono2.TabIndex = 2;
            this.ewlblTelefono2.Text = "Teléfono 2:";
            // 
            // ewtxtTelefono2ERP
            // 
            this.ewtxtTelefono2ERP._CanChangeStyle = false;
            this.ewtxtTelefono2ERP._DescripcionError = "";
            this.ewtxtTelefono2ERP._DescripcionOpcional = null;
            this.ewtxtTelefono2ERP._EditMode = false;
            this.ewtxtTelefono2ERP._ErrorValidation = false;
            this.ewtxtTelefono2ERP._EsOpcionalConfigUser = false;
            this.ewtxtTelefono2ERP._NoMostrarTecladoTactil = false;
            this.ewtxtTelefono2ERP._PasswordChar = '\0';
            this.ewtxtTelefono2ERP._PermitirConfigUser = true;
            this.ewtxtTelefono2ERP._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtTelefono2ERP._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtTelefono2ERP._SoloNumeros = false;
            this.ewtxtTelefono2ERP._Tactil_Teclat_Numeric = false;
            this.ewtxtTelefono2ERP._Tooltip = "";
            this.ewtxtTelefono2ERP._UsuarioPermiteConfigUser = false;
            this.ewtxtTelefono2ERP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtTelefono2ERP.Location = new System.Drawing.Point(315, 2);
            this.ewtxtTelefono2ERP.Name = "ewtxtTelefono2ERP";
            this.ewtxtTelefono2ERP.Size = new System.Drawing.Size(145, 24);
            this.ewtxtTelefono2ERP.TabIndex = 3;
            // 
            // ewlblTelefono3
            // 
            this.ewlblTelefono3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTelefono3.AutoSize = true;
            this.ewlblTelefono3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTelefono3.Location = new System.Drawing.Point(468, 6);
            this.ewlblTelefono3.Name = "ewlblTelefono3";
            this.ewlblTelefono3.Size = new System.Drawing.Size(72, 17);
            this.ewlblTelefono3.TabIndex = 4;
            this.ewlblTelefono3.Text = "Teléfono 3:";
            // 
            // ewtxtTelefono3ERP
            // 
            this.ewtxtTelefono3ERP._CanChangeStyle = false;
            this.ewtxtTelefono3ERP._DescripcionError = "";
            this.ewtxtTelefono3ERP._DescripcionOpcional = null;
            this.ewtxtTelefono3ERP._EditMode = false;
            this.ewtxtTelefono3ERP._ErrorValidation = false;
            this.ewtxtTelefono3ERP._EsOpcionalConfigUser = false;
            this.ewtxtTelefono3ERP._NoMostrarTecladoTactil = false;
            this.ewtxtTelefono3ERP._PasswordChar = '\0';
            this.ewtxtTelefono3ERP._PermitirConfigUser = true;
            this.ewtxtTelefono3ERP._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtTelefono3ERP._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtTelefono3ERP._SoloNumeros = false;
            this.ewtxtTelefono3ERP._Tactil_Teclat_Numeric = false;
            this.ewtxtTelefono3ERP._Tooltip = "";
            this.ewtxtTelefono3ERP._UsuarioPermiteConfigUser = false;
            this.ewtxtTelefono3ERP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtTelefono3ERP.Location = new System.Drawing.Point(543, 2);
            this.ewtxtTelefono3ERP.Name = "ewtxtTelefono3ERP";
            this.ewtxtTelefono3ERP.Size = new System.Drawing.Size(145, 24);
            this.ewtxtTelefono3ERP.TabIndex = 5;
            // 
            // ewlblFax
            // 
            this.ewlblFax._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFax.AutoSize = true;
            this.ewlblFax.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFax.Location = new System.Drawing.Point(691, 6);
            this.ewlblFax.Name = "ewlblFax";
            this.ewlblFax.Size = new System.Drawing.Size(30, 17);
            this.ewlblFax.TabIndex = 6;
            this.ewlblFax.Text = "Fax:";
            // 
            // ewtxtFax
            // 
            this.ewtxtFax._CanChangeStyle = false;
            this.ewtxtFax._DescripcionError = "";
            this.ewtxtFax._DescripcionOpcional = null;
            this.ewtxtFax._EditMode = false;
            this.ewtxtFax._ErrorValidation = false;
            this.ewtxtFax._EsOpcionalConfigUser = false;
            this.ewtxtFax._NoMostrarTecladoTactil = false;
            this.ewtxtFax._PasswordChar = '\0';
            this.ewtxtFax._PermitirConfigUser = true;
            this.ewtxtFax._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtFax._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtFax._SoloNumeros = false;
            this.ewtxtFax._Tactil_Teclat_Numeric = false;
            this.ewtxtFax._Tooltip = "";
            this.ewtxtFax._UsuarioPermiteConfigUser = false;
            this.ewtxtFax.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtFax.Location = new System.Drawing.Point(727, 2);
            this.ewtxtFax.Name = "ewtxtFax";
            this.ewtxtFax.Size = new System.Drawing.Size(153, 24);
            this.ewtxtFax.TabIndex = 7;
            // 
            // ewpanelPais
            // 
            this.ewpanelPais.AutoSize = true;
            this.ewpanelPais.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelPais.Controls.Add(this.ewbtGoogleMaps);
            this.ewpanelPais.Controls.Add(this.ewlblPais);
            this.ewpanelPais.Controls.Add(this.txtPais);
            this.ewpanelPais.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelPais.Location = new System.Drawing.Point(3, 171);
            this.ewpanelPais.Margin = new System.Windows.Forms.Padding(3, 2, 3, 1);
            this.ewpanelPais.Name = "ewpanelPais";
            this.ewpanelPais.Size = new System.Drawing.Size(881, 32);
            this.ewpanelPais.TabIndex = 5;
            // 
            // ewbtGoogleMaps
            // 
            this.ewbtGoogleMaps._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtGoogleMaps._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtGoogleMaps._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtGoogleMaps._Tooltip = "Mostrar mapa de Google con la localización de la dirección principal del cliente";
            this.ewbtGoogleMaps.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbtGoogleMaps.Image = ((System.Drawing.Image)(resources.GetObject("ewbtGoogleMaps.Image")));
            this.ewbtGoogleMaps.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ewbtGoogleMaps.Location = new System.Drawing.Point(761, 0);
            this.ewbtGoogleMaps.Margin = new System.Windows.Forms.Padding(0);
            this.ewbtGoogleMaps.Name = "ewbtGoogleMaps";
            this.ewbtGoogleMaps.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.ewbtGoogleMaps.Size = new System.Drawing.Size(120, 32);
            this.ewbtGoogleMaps.TabIndex = 3;
            this.ewbtGoogleMaps.TabStop = false;
            this.ewbtGoogleMaps.Text = "Google Maps";
            this.ewbtGoogleMaps.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ewbtGoogleMaps.UseVisualStyleBackColor = true;
            // 
            // ewlblPais
            // 
            this.ewlblPais._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblPais.AutoSize = true;
            this.ewlblPais.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblPais.Location = new System.Drawing.Point(10, 6);
            this.ewlblPais.Name = "ewlblPais";
            this.ewlblPais.Size = new System.Drawing.Size(34, 17);
            this.ewlblPais.TabIndex = 0;
            this.ewlblPais.Text = "País:";
            // 
            // txtPais
            // 
            this.txtPais._Alto_Despleg_Combo = 106;
            this.txtPais._Ancho_Despleg_Combo = 197;
            this.txtPais._AnchoCombo = 0;
            this.txtPais._Autoload_Mante_FirstValue = false;
            this.txtPais._CaracterAncho = ' ';
            this.txtPais._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtPais._CrearManteSiCodigoNoExiste = true;
            this.txtPais._DescripcionError = "";
            this.txtPais._DescripcionOpcional = null;
            this.txtPais._EditMode = false;
            this.txtPais._EsOpcionalConfigUser = false;
            this.txtPais._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPais._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtPais._ListaTodosCodigos")));
            this.txtPais._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtPais._Mostrar_Mensaje = true;
            this.txtPais._PermitirConfigUser = true;
            this.txtPais._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtPais._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtPais._UsuarioPermiteConfigUser = false;
            this.txtPais.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPais.Location = new System.Drawing.Point(92, 2);
            this.txtPais.Margin = new System.Windows.Forms.Padding(2);
            this.txtPais.Name = "txtPais";
            this.txtPais.Size = new System.Drawing.Size(368, 25);
            this.txtPais.TabIndex = 1;
            // 
            // ewpanelEmails
            // 
            this.ewpanelEmails.AutoSize = true;
            this.ewpanelEmails.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelEmails.Controls.Add(this.ewlblEmail);
            this.ewpanelEmails.Controls.Add(this.ewtxtEmail);
            this.ewpanelEmails.Controls.Add(this.ewlblEmailFactERP);
            this.ewpanelEmails.Controls.Add(this.ewtxtEmailFactERP);
            this.ewpanelEmails.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelEmails.Location = new System.Drawing.Point(3, 272);
            this.ewpanelEmails.Name = "ewpanelEmails";
            this.ewpanelEmails.Size = new System.Drawing.Size(883, 30);
            this.ewpanelEmails.TabIndex = 7;
            // 
            // ewlblEmail
            // 
            this.ewlblEmail._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblEmail.AutoSize = true;
            this.ewlblEmail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblEmail.Location = new System.Drawing.Point(10, 6);
            this.ewlblEmail.Name = "ewlblEmail";
            this.ewlblEmail.Size = new System.Drawing.Size(42, 17);
            this.ewlblEmail.TabIndex = 0;
            this.ewlblEmail.Text = "Email:";
            // 
            // ewtxtEmail
            // 
            this.ewtxtEmail.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewtxtEmail._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtEmail._ForzarEnviarActivado = false;
            this.ewtxtEmail._MaxLength = 32767;
            this.ewtxtEmail._Web = "";
            this.ewtxtEmail.Location = new System.Drawing.Point(92, 3);
            this.ewtxtEmail.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ewtxtEmail.Name = "ewtxtEmail";
            this.ewtxtEmail.Size = new System.Drawing.Size(344, 25);
            this.ewtxtEmail.TabIndex = 1;
            // 
            // ewlblEmailFactERP
            // 
            this.ewlblEmailFactERP._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblEmailFactERP.AutoSize = true;
            this.ewlblEmailFactERP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblEmailFactERP.Location = new System.Drawing.Point(441, 6);
            this.ewlblEmailFactERP.Name = "ewlblEmailFactERP";
            this.ewlblEmailFactERP.Size = new System.Drawing.Size(64, 17);
            this.ewlblEmailFactERP.TabIndex = 2;
            this.ewlblEmailFactERP.Text = "Email Alt.:";
            // 
            // ewtxtEmailFactERP
            // 
            this.ewtxtEmailFactERP.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewtxtEmailFactERP._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtEmailFactERP._ForzarEnviarActivado = false;
            this.ewtxtEmailFactERP._MaxLength = 32767;
            this.ewtxtEmailFactERP._Web = "";
            this.ewtxtEmailFactERP.Location = new System.Drawing.Point(515, 3);
            this.ewtxtEmailFactERP.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ewtxtEmailFactERP.Name = "ewtxtEmailFactERP";
            this.ewtxtEmailFactERP.Size = new System.Drawing.Size(365, 25);
            this.ewtxtEmailFactERP.TabIndex = 3;
            // 
            // ewpanelWeb
            // 
            this.ewpanelWeb.AutoSize = true;
            this.ewpanelWeb.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelWeb.Controls.Add(this.ewlblHttp);
            this.ewpanelWeb.Controls.Add(this.txtWeb);
            this.ewpanelWeb.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelWeb.Location = new System.Drawing.Point(3, 308);
            this.ewpanelWeb.Name = "ewpanelWeb";
            this.ewpanelWeb.Size = new System.Drawing.Size(883, 33);
            this.ewpanelWeb.TabIndex = 8;
            // 
            // ewlblHttp
            // 
            this.ewlblHttp._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblHttp.AutoSize = true;
            this.ewlblHttp.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblHttp.Location = new System.Drawing.Point(10, 6);
            this.ewlblHttp.Name = "ewlblHttp";
            this.ewlblHttp.Size = new System.Drawing.Size(80, 17);
            this.ewlblHttp.TabIndex = 0;
            this.ewlblHttp.Text = "Página Web:";
            // 
            // txtWeb
            // 
            this.txtWeb.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtWeb._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtWeb._MaxLength = 32767;
            this.txtWeb._Web = "";
            this.txtWeb.Location = new System.Drawing.Point(92, 4);
            this.txtWeb.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtWeb.Name = "txtWeb";
            this.txtWeb.Size = new System.Drawing.Size(788, 25);
            this.txtWeb.TabIndex = 1;
            // 
            // ewpanelDelegTerritERP
            // 
            this.ewpanelDelegTerritERP.AutoSize = true;
            this.ewpanelDelegTerritERP.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelDelegTerritERP.Controls.Add(this.ewlblTerritorio);
            this.ewpanelDelegTerritERP.Controls.Add(this.txtTerritorio);
            this.ewpanelDelegTerritERP.Controls.Add(this.ewlblDelegacion);
            this.ewpanelDelegTerritERP.Controls.Add(this.txtDelegacion);
            this.ewpanelDelegTerritERP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDelegTerritERP.Location = new System.Drawing.Point(3, 347);
            this.ewpanelDelegTerritERP.Name = "ewpanelDelegTerritERP";
            this.ewpanelDelegTerritERP.Size = new System.Drawing.Size(883, 28);
            this.ewpanelDelegTerritERP.TabIndex = 8;
            // 
            // ewlblTerritorio
            // 
            this.ewlblTerritorio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTerritorio.AutoSize = true;
            this.ewlblTerritorio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTerritorio.Location = new System.Drawing.Point(441, 6);
            this.ewlblTerritorio.Name = "ewlblTerritorio";
            this.ewlblTerritorio.Size = new System.Drawing.Size(65, 17);
            this.ewlblTerritorio.TabIndex = 0;
            this.ewlblTerritorio.Text = "Territorio:";
            // 
            // txtTerritorio
            // 
            this.txtTerritorio._Alto_Despleg_Combo = 106;
            this.txtTerritorio._Ancho_Despleg_Combo = 197;
            this.txtTerritorio._AnchoCombo = 0;
            this.txtTerritorio._Autoload_Mante_FirstValue = false;
            this.txtTerritorio._CaracterAncho = ' ';
            this.txtTerritorio._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTerritorio._CrearManteSiCodigoNoExiste = true;
            this.txtTerritorio._DescripcionError = "";
            this.txtTerritorio._DescripcionOpcional = null;
            this.txtTerritorio._EditMode = false;
            this.txtTerritorio._EsOpcionalConfigUser = false;
            this.txtTerritorio._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTerritorio._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTerritorio._ListaTodosCodigos")));
            this.txtTerritorio._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtTerritorio._Mostrar_Mensaje = true;
            this.txtTerritorio._PermitirConfigUser = true;
            this.txtTerritorio._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtTerritorio._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtTerritorio._UsuarioPermiteConfigUser = false;
            this.txtTerritorio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTerritorio.Location = new System.Drawing.Point(515, 1);
            this.txtTerritorio.Margin = new System.Windows.Forms.Padding(2);
            this.txtTerritorio.Name = "txtTerritorio";
            this.txtTerritorio.Size = new System.Drawing.Size(366, 25);
            this.txtTerritorio.TabIndex = 1;
            // 
            // ewlblDelegacion
            // 
            this.ewlblDelegacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblDelegacion.AutoSize = true;
            this.ewlblDelegacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblDelegacion.Location = new System.Drawing.Point(10, 6);
            this.ewlblDelegacion.Name = "ewlblDelegacion";
            this.ewlblDelegacion.Size = new System.Drawing.Size(76, 17);
            this.ewlblDelegacion.TabIndex = 2;
            this.ewlblDelegacion.Text = "Delegación:";
            // 
            // txtDelegacion
            // 
            this.txtDelegacion._Alto_Despleg_Combo = 106;
            this.txtDelegacion._Ancho_Despleg_Combo = 197;
            this.txtDelegacion._AnchoCombo = 0;
            this.txtDelegacion._Autoload_Mante_FirstValue = false;
            this.txtDelegacion._CaracterAncho = ' ';
            this.txtDelegacion._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtDelegacion._CrearManteSiCodigoNoExiste = true;
            this.txtDelegacion._DescripcionError = "";
            this.txtDelegacion._DescripcionOpcional = null;
            this.txtDelegacion._EditMode = false;
            this.txtDelegacion._EsOpcionalConfigUser = false;
            this.txtDelegacion._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtDelegacion._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtDelegacion._ListaTodosCodigos")));
            this.txtDelegacion._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtDelegacion._Mostrar_Mensaje = true;
            this.txtDelegacion._PermitirConfigUser = true;
            this.txtDelegacion._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtDelegacion._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtDelegacion._UsuarioPermiteConfigUser = false;
            this.txtDelegacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtDelegacion.Location = new System.Drawing.Point(92, 1);
            this.txtDelegacion.Margin = new System.Windows.Forms.Padding(2);
            this.txtDelegacion.Name = "txtDelegacion";
            this.txtDelegacion.Size = new System.Drawing.Size(330, 25);
            this.txtDelegacion.TabIndex = 3;
            // 
            // ewFlowPanelDatosContactoDatosBancariosYVarios
            // 
            this.ewFlowPanelDatosContactoDatosBancariosYVarios.AutoSize = true;
            this.ewFlowPanelDatosContactoDatosBancariosYVarios.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelDatosContactoDatosBancariosYVarios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelDatosContactoDatosBancariosYVarios.Location = new System.Drawing.Point(3, 384);
            this.ewFlowPanelDatosContactoDatosBancariosYVarios.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.ewFlowPanelDatosContactoDatosBancariosYVarios.Name = "ewFlowPanelDatosContactoDatosBancariosYVarios";
            this.ewFlowPanelDatosContactoDatosBancariosYVarios.Size = new System.Drawing.Size(891, 0);
            this.ewFlowPanelDatosContactoDatosBancariosYVarios.TabIndex = 8;
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 2;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTituloVarios, 1, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTituloDatosContactoDatosBancarios, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewFlowFlowPanelDatosContactoDatosBancarios, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewFlowPanelDatosContactosVarios, 1, 1);
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(3, 384);
            this.ewtablelayoutpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 2;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(889, 173);
            this.ewtablelayoutpanel1.TabIndex = 9;
            // 
            // ewPanelTituloVarios
            // 
            // 
            // ewPanelTituloVarios._Panel
            // 
            this.ewPanelTituloVarios._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloVarios._Panel.Name = "_Panel";
            this.ewPanelTituloVarios._Panel.Size = new System.Drawing.Size(200, 235);
            this.ewPanelTituloVarios._Panel.TabIndex = 1;
            this.ewPanelTituloVarios._Titulo = "Varios";
            // 
            // ewPanelTituloVarios
            // 
            this.ewPanelTituloVarios.AllowDrop = true;
            this.ewPanelTituloVarios.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloVarios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloVarios.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewPanelTituloVarios.Location = new System.Drawing.Point(444, 0);
            this.ewPanelTituloVarios.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloVarios.Name = "ewPanelTituloVarios";
            this.ewPanelTituloVarios.Size = new System.Drawing.Size(445, 28);
            this.ewPanelTituloVarios.TabIndex = 0;
            this.ewPanelTituloVarios.TabStop = false;
            // 
            // ewPanelTituloDatosContactoDatosBancarios
            // 
            // 
            // ewPanelTituloDatosContactoDatosBancarios._Panel
            // 
            this.ewPanelTituloDatosContactoDatosBancarios._Panel.AllowDrop = true;
            this.ewPanelTituloDatosContactoDatosBancarios._Panel.AutoSize = true;
            this.ewPanelTituloDatosContactoDatosBancarios._Panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelTituloDatosContactoDatosBancarios._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloDatosContactoDatosBancarios._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloDatosContactoDatosBancarios._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDatosContactoDatosBancarios._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloDatosContactoDatosBancarios._Panel.Name = "_Panel";
            this.ewPanelTituloDatosContactoDatosBancarios._Panel.Size = new System.Drawing.Size(444, 28);
            this.ewPanelTituloDatosContactoDatosBancarios._Panel.TabIndex = 1;
            this.ewPanelTituloDatosContactoDatosBancarios._Titulo = "Datos bancarios";
            this.ewPanelTituloDatosContactoDatosBancarios.AllowDrop = true;
            this.ewPanelTituloDatosContactoDatosBancarios.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDatosContactoDatosBancarios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloDatosContactoDatosBancarios.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewPanelTituloDatosContactoDatosBancarios.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDatosContactoDatosBancarios.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDatosContactoDatosBancarios.Name = "ewPanelTituloDatosContactoDatosBancarios";
            this.ewPanelTituloDatosContactoDatosBancarios.Size = new System.Drawing.Size(444, 28);
            this.ewPanelTituloDatosContactoDatosBancarios.TabIndex = 0;
            this.ewPanelTituloDatosContactoDatosBancarios.TabStop = false;
            // 
            // ewFlowFlowPanelDatosContactoDatosBancarios
            // 
            this.ewFlowFlowPanelDatosContactoDatosBancarios.AutoSize = true;
            this.ewFlowFlowPanelDatosContactoDatosBancarios.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowFlowPanelDatosContactoDatosBancarios.Controls.Add(this.ewpanelCuentaBanco);
            this.ewFlowFlowPanelDatosContactoDatosBancarios.Controls.Add(this.ewpanelBancoNombre);
            this.ewFlowFlowPanelDatosContactoDatosBancarios.Controls.Add(this.ewpanelBancoDireccion);
            this.ewFlowFlowPanelDatosContactoDatosBancarios.Controls.Add(this.ewpanelBancoPoblacion);
            this.ewFlowFlowPanelDatosContactoDatosBancarios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowFlowPanelDatosContactoDatosBancarios.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowFlowPanelDatosContactoDatosBancarios.Location = new System.Drawing.Point(0, 28);
            this.ewFlowFlowPanelDatosContactoDatosBancarios.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowFlowPanelDatosContactoDatosBancarios.Name = "ewFlowFlowPanelDatosContactoDatosBancarios";
            this.ewFlowFlowPanelDatosContactoDatosBancarios.Size = new System.Drawing.Size(444, 145);
            this.ewFlowFlowPanelDatosContactoDatosBancarios.TabIndex = 19;
            // 
            // ewpanelCuentaBanco
            // 
            this.ewpanelCuentaBanco.Controls.Add(this.ewlblCuenta);
            this.ewpanelCuentaBanco.Controls.Add(this.txtCuentaBancaria);
            this.ewpanelCuentaBanco.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelCuentaBanco.Location = new System.Drawing.Point(3, 3);
            this.ewpanelCuentaBanco.Name = "ewpanelCuentaBanco";
            this.ewpanelCuentaBanco.Size = new System.Drawing.Size(440, 30);
            this.ewpanelCuentaBanco.TabIndex = 1;
            // 
            // ewlblCuenta
            // 
            this.ewlblCuenta._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblCuenta.AutoSize = true;
            this.ewlblCuenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblCuenta.Location = new System.Drawing.Point(8, 7);
            this.ewlblCuenta.Name = "ewlblCuenta";
            this.ewlblCuenta.Size = new System.Drawing.Size(51, 17);
            this.ewlblCuenta.TabIndex = 0;
            this.ewlblCuenta.Text = "Cuenta:";
            // 
            // txtCuentaBancaria
            // 
            this.txtCuentaBancaria._Banco = null;
            this.txtCuentaBancaria._Cliente = null;
            this.txtCuentaBancaria._Cuenta = "                                                              ";
            this.txtCuentaBancaria._CuentaIban = null;
            this.txtCuentaBancaria._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaBancaria._Iban = "";
            this.txtCuentaBancaria._Nom_Banco = null;
            this.txtCuentaBancaria._OfuscarCuenta = false;
            this.txtCuentaBancaria._PermitirEdicion = true;
            this.txtCuentaBancaria._Swift = null;
            this.txtCuentaBancaria._TipoCta = null;
            this.txtCuentaBancaria.Location = new System.Drawing.Point(93, 2);
            this.txtCuentaBancaria.Name = "txtCuentaBancaria";
            this.txtCuentaBancaria.Size = new System.Drawing.Size(344, 27);
            this.txtCuentaBancaria.TabIndex = 1;
            // 
            // ewpanelBancoNombre
            // 
            this.ewpanelBancoNombre.Controls.Add(this.ewlblBanco);
            this.ewpanelBancoNombre.Controls.Add(this.ewtxtBancoNombre);
            this.ewpanelBancoNombre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelBancoNombre.Location = new System.Drawing.Point(3, 39);
            this.ewpanelBancoNombre.Name = "ewpanelBancoNombre";
            this.ewpanelBancoNombre.Size = new System.Drawing.Size(440, 30);
            this.ewpanelBancoNombre.TabIndex = 2;
            // 
            // ewlblBanco
            // 
            this.ewlblBanco._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblBanco.AutoSize = true;
            this.ewlblBanco.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblBanco.Location = new System.Drawing.Point(9, 7);
            this.ewlblBanco.Name = "ewlblBanco";
            this.ewlblBanco.Size = new System.Drawing.Size(46, 17);
            this.ewlblBanco.TabIndex = 0;
            this.ewlblBanco.Text = "Banco:";
            // 
            // ewtxtBancoNombre
            // 
            this.ewtxtBancoNombre._CanChangeStyle = false;
            this.ewtxtBancoNombre._DescripcionError = "";
            this.ewtxtBancoNombre._DescripcionOpcional = null;
            this.ewtxtBancoNombre._EditMode = false;
            this.ewtxtBancoNombre._ErrorValidation = false;
            this.ewtxtBancoNombre._EsOpcionalConfigUser = false;
            this.ewtxtBancoNombre._NoMostrarTecladoTactil = false;
            this.ewtxtBancoNombre._PasswordChar = '\0';
            this.ewtxtBancoNombre._PermitirConfigUser = true;
            this.ewtxtBancoNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtBancoNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtBancoNombre._SoloNumeros = false;
            this.ewtxtBancoNombre._Tactil_Teclat_Numeric = false;
            this.ewtxtBancoNombre._Tooltip = "";
            this.ewtxtBancoNombre._UsuarioPermiteConfigUser = false;
            this.ewtxtBancoNombre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtBancoNombre.Location = new System.Drawing.Point(92, 3);
            this.ewtxtBancoNombre.Name = "ewtxtBancoNombre";
            this.ewtxtBancoNombre.Size = new System.Drawing.Size(344, 24);
            this.ewtxtBancoNombre.TabIndex = 1;
            // 
            // ewpanelBancoDireccion
            // 
            this.ewpanelBancoDireccion.Controls.Add(this.ewlblBancoDireccion);
            this.ewpanelBancoDireccion.Controls.Add(this.ewtxtBancoDireccion);
            this.ewpanelBancoDireccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelBancoDireccion.Location = new System.Drawing.Point(3, 75);
            this.ewpanelBancoDireccion.Name = "ewpanelBancoDireccion";
            this.ewpanelBancoDireccion.Size = new System.Drawing.Size(439, 30);
            this.ewpanelBancoDireccion.TabIndex = 3;
            // 
            // ewlblBancoDireccion
            // 
            this.ewlblBancoDireccion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblBancoDireccion.AutoSize = true;
            this.ewlblBancoDireccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblBancoDireccion.Location = new System.Drawing.Point(9, 7);
            this.ewlblBancoDireccion.Name = "ewlblBancoDireccion";
            this.ewlblBancoDireccion.Size = new System.Drawing.Size(65, 17);
            this.ewlblBancoDireccion.TabIndex = 0;
            this.ewlblBancoDireccion.Text = "Dirección:";
            // 
            // ewtxtBancoDireccion
            // 
            this.ewtxtBancoDireccion._CanChangeStyle = false;
            this.ewtxtBancoDireccion._DescripcionError = "";
            this.ewtxtBancoDireccion._DescripcionOpcional = null;
            this.ewtxtBancoDireccion._EditMode = false;
            this.ewtxtBancoDireccion._ErrorValidation = false;
            this.ewtxtBancoDireccion._EsOpcionalConfigUser = false;
            this.ewtxtBancoDireccion._NoMostrarTecladoTactil = false;
            this.ewtxtBancoDireccion._PasswordChar = '\0';
            this.ewtxtBancoDireccion._PermitirConfigUser = true;
            this.ewtxtBancoDireccion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtBancoDireccion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtBancoDireccion._SoloNumeros = false;
            this.ewtxtBancoDireccion._Tactil_Teclat_Numeric = false;
            this.ewtxtBancoDireccion._Tooltip = "";
            this.ewtxtBancoDireccion._UsuarioPermiteConfigUser = false;
            this.ewtxtBancoDireccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtBancoDireccion.Location = new System.Drawing.Point(92, 3);
            this.ewtxtBancoDireccion.Name = "ewtxtBancoDireccion";
            this.ewtxtBancoDireccion.Size = new System.Drawing.Size(344, 24);
            this.ewtxtBancoDireccion.TabIndex = 1;
            // 
            // ewpanelBancoPoblacion
            // 
            this.ewpanelBancoPoblacion.Controls.Add(this.ewlblBancoCodpos);
            this.ewpanelBancoPoblacion.Controls.Add(this.txtCodPosBanco);
            this.ewpanelBancoPoblacion.Controls.Add(this.ewlblBancoPoblacion);
            this.ewpanelBancoPoblacion.Controls.Add(this.ewtxtBancoPoblacion);
            this.ewpanelBancoPoblacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelBancoPoblacion.Location = new System.Drawing.Point(3, 111);
            this.ewpanelBancoPoblacion.Name = "ewpanelBancoPoblacion";
            this.ewpanelBancoPoblacion.Size = new System.Drawing.Size(439, 30);
            this.ewpanelBancoPoblacion.TabIndex = 4;
            // 
            // ewlblBancoCodpos
            // 
            this.ewlblBancoCodpos._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblBancoCodpos.AutoSize = true;
            this.ewlblBancoCodpos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblBancoCodpos.Location = new System.Drawing.Point(9, 7);
            this.ewlblBancoCodpos.Name = "ewlblBancoCodpos";
            this.ewlblBancoCodpos.Size = new System.Drawing.Size(61, 17);
            this.ewlblBancoCodpos.TabIndex = 0;
            this.ewlblBancoCodpos.Text = "C. Postal:";
            // 
            // txtCodPosBanco
            // 
            this.txtCodPosBanco._Alto_Despleg_Combo = 106;
            this.txtCodPosBanco._Ancho_Despleg_Combo = 197;
            this.txtCodPosBanco._AnchoCombo = 0;
            this.txtCodPosBanco._Autoload_Mante_FirstValue = false;
            this.txtCodPosBanco._Browser_Campo_Predet = "poblacion";
            this.txtCodPosBanco._Browser_Campos = "codigo,linea,poblacion,provincia";
            this.txtCodPosBanco._Browser_Clave = "CODIGO,LINEA,POBLACION,PROVINCIA";
            this.txtCodPosBanco._Browser_Tabla = "codpos";
            this.txtCodPosBanco._Browser_Titulo = "Listado de códigos postales";
            this.txtCodPosBanco._Browser_Titulos_Campos = "Código, Línea, Población, Provincia";
            this.txtCodPosBanco._CaracterAncho = ' ';
            this.txtCodPosBanco._Clave = "codigo";
            this.txtCodPosBanco._CodigosDiccionarioBrowser = false;
            this.txtCodPosBanco._Concepto = "poblacion";
            this.txtCodPosBanco._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCodPosBanco._CrearManteSiCodigoNoExiste = true;
            this.txtCodPosBanco._Database = "gestion";
            this.txtCodPosBanco._DescripcionError = "";
            this.txtCodPosBanco._DescripcionOpcional = null;
            this.txtCodPosBanco._EditMode = false;
            this.txtCodPosBanco._Esconder_Label = true;
            this.txtCodPosBanco._EsOpcionalConfigUser = false;
            this.txtCodPosBanco._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCodPosBanco._Len = 10;
            this.txtCodPosBanco._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCodPosBanco._ListaTodosCodigos")));
            this.txtCodPosBanco._Mante = "codpos";
            this.txtCodPosBanco._Mensaje_No_Existe = "El código postal no existe";
            this.txtCodPosBanco._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCodPosBanco._Mostrar_Mensaje = true;
            this.txtCodPosBanco._PermitirConfigUser = true;
            this.txtCodPosBanco._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCodPosBanco._Tabla = "codpos";
            this.txtCodPosBanco._TextBoxFixedWidth = 80;
            this.txtCodPosBanco._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCodPosBanco._UsuarioPermiteConfigUser = false;
            this.txtCodPosBanco._Valor_Vacio = true;
            this.txtCodPosBanco.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCodPosBanco.Location = new System.Drawing.Point(92, 3);
            this.txtCodPosBanco.Margin = new System.Windows.Forms.Padding(2);
            this.txtCodPosBanco.Name = "txtCodPosBanco";
            this.txtCodPosBanco.Size = new System.Drawing.Size(137, 25);
            this.txtCodPosBanco.TabIndex = 1;
            // 
            // ewlblBancoPoblacion
            // 
            this.ewlblBancoPoblacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblBancoPoblacion.AutoSize = true;
            this.ewlblBancoPoblacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblBancoPoblacion.Location = new System.Drawing.Point(234, 7);
            this.ewlblBancoPoblacion.Name = "ewlblBancoPoblacion";
            this.ewlblBancoPoblacion.Size = new System.Drawing.Size(68, 17);
            this.ewlblBancoPoblacion.TabIndex = 2;
            this.ewlblBancoPoblacion.Text = "Población:";
            // 
            // ewtxtBancoPoblacion
            // 
            this.ewtxtBancoPoblacion._CanChangeStyle = false;
            this.ewtxtBancoPoblacion._DescripcionError = "";
            this.ewtxtBancoPoblacion._DescripcionOpcional = null;
            this.ewtxtBancoPoblacion._EditMode = false;
            this.ewtxtBancoPoblacion._ErrorValidation = false;
            this.ewtxtBancoPoblacion._EsOpcionalConfigUser = false;
            this.ewtxtBancoPoblacion._NoMostrarTecladoTactil = false;
            this.ewtxtBancoPoblacion._PasswordChar = '\0';
            this.ewtxtBancoPoblacion._PermitirConfigUser = true;
            this.ewtxtBancoPoblacion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtBancoPoblacion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtBancoPoblacion._SoloNumeros = false;
            this.ewtxtBancoPoblacion._Tactil_Teclat_Numeric = false;
            this.ewtxtBancoPoblacion._Tooltip = "";
            this.ewtxtBancoPoblacion._UsuarioPermiteConfigUser = false;
            this.ewtxtBancoPoblacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtBancoPoblacion.Location = new System.Drawing.Point(304, 3);
            this.ewtxtBancoPoblacion.Name = "ewtxtBancoPoblacion";
            this.ewtxtBancoPoblacion.Size = new System.Drawing.Size(131, 24);
            this.ewtxtBancoPoblacion.TabIndex = 3;
            // 
            // ewFlowPanelDatosContactosVarios
            // 
            this.ewFlowPanelDatosContactosVarios.AutoSize = true;
            this.ewFlowPanelDatosContactosVarios.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelDatosContactosVarios.Controls.Add(this.ewpanelVendedor);
            this.ewFlowPanelDatosContactosVarios.Controls.Add(this.ewpanelIdioma);
            this.ewFlowPanelDatosContactosVarios.Controls.Add(this.ewpanelFechaAltaBaja);
            this.ewFlowPanelDatosContactosVarios.Controls.Add(this.ewpanelAgencia);
            this.ewFlowPanelDatosContactosVarios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelDatosContactosVarios.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelDatosContactosVarios.Location = new System.Drawing.Point(447, 28);
            this.ewFlowPanelDatosContactosVarios.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.ewFlowPanelDatosContactosVarios.Name = "ewFlowPanelDatosContactosVarios";
            this.ewFlowPanelDatosContactosVarios.Size = new System.Drawing.Size(442, 145);
            this.ewFlowPanelDatosContactosVarios.TabIndex = 20;
            // 
            // ewpanelVendedor
            // 
            this.ewpanelVendedor.Controls.Add(this.ewlblVendedor);
            this.ewpanelVendedor.Controls.Add(this.txtVendedor);
            this.ewpanelVendedor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelVendedor.Location = new System.Drawing.Point(3, 3);
            this.ewpanelVendedor.Name = "ewpanelVendedor";
            this.ewpanelVendedor.Size = new System.Drawing.Size(434, 30);
            this.ewpanelVendedor.TabIndex = 1;
            // 
            // ewlblVendedor
            // 
            this.ewlblVendedor._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblVendedor.AutoSize = true;
            this.ewlblVendedor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblVendedor.Location = new System.Drawing.Point(10, 7);
            this.ewlblVendedor.Name = "ewlblVendedor";
            this.ewlblVendedor.Size = new System.Drawing.Size(68, 17);
            this.ewlblVendedor.TabIndex = 0;
            this.ewlblVendedor.Text = "Vendedor:";
            // 
            // txtVendedor
            // 
            this.txtVendedor._Alto_Despleg_Combo = 106;
            this.txtVendedor._Ancho_Despleg_Combo = 197;
            this.txtVendedor._AnchoCombo = 0;
            this.txtVendedor._Autoload_Mante_FirstValue = false;
            this.txtVendedor._CaracterAncho = ' ';
            this.txtVendedor._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtVendedor._CrearManteSiCodigoNoExiste = true;
            this.txtVendedor._DescripcionError = "";
            this.txtVendedor._DescripcionOpcional = null;
            this.txtVendedor._Documento = null;
            this.txtVendedor._EditMode = false;
            this.txtVendedor._EsOpcionalConfigUser = false;
            this.txtVendedor._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtVendedor._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtVendedor._ListaTodosCodigos")));
            this.txtVendedor._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtVendedor._Mostrar_Mensaje = true;
            this.txtVendedor._PermitirConfigUser = true;
            this.txtVendedor._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtVendedor._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtVendedor._UsuarioPermiteConfigUser = false;
            this.txtVendedor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtVendedor.Location = new System.Drawing.Point(83, 3);
            this.txtVendedor.Margin = new System.Windows.Forms.Padding(2);
            this.txtVendedor.Name = "txtVendedor";
            this.txtVendedor.Size = new System.Drawing.Size(349, 25);
            this.txtVendedor.TabIndex = 1;
            // 
            // ewpanelIdioma
            // 
            this.ewpanelIdioma.Controls.Add(this.ewlblIdioma);
            this.ewpanelIdioma.Controls.Add(this.txtIdioma);
            this.ewpanelIdioma.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelIdioma.Location = new System.Drawing.Point(3, 39);
            this.ewpanelIdioma.Name = "ewpanelIdioma";
            this.ewpanelIdioma.Size = new System.Drawing.Size(434, 30);
            this.ewpanelIdioma.TabIndex = 2;
            // 
            // ewlblIdioma
            // 
            this.ewlblIdioma._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblIdioma.AutoSize = true;
            this.ewlblIdioma.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblIdioma.Location = new System.Drawing.Point(10, 7);
            this.ewlblIdioma.Name = "ewlblIdioma";
            this.ewlblIdioma.Size = new System.Drawing.Size(51, 17);
            this.ewlblIdioma.TabIndex = 0;
            this.ewlblIdioma.Text = "Idioma:";
            // 
            // txtIdioma
            // 
            this.txtIdioma._Alto_Despleg_Combo = 106;
            this.txtIdioma._Ancho_Despleg_Combo = 197;
            this.txtIdioma._AnchoCombo = 0;
            this.txtIdioma._Autoload_Mante_FirstValue = false;
            this.txtIdioma._Browser_Condicion = "empresa = \'\'";
            this.txtIdioma._CaracterAncho = ' ';
            this.txtIdioma._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtIdioma._CrearManteSiCodigoNoExiste = true;
            this.txtIdioma._DescripcionError = "";
            this.txtIdioma._DescripcionOpcional = null;
            this.txtIdioma._EditMode = false;
            this.txtIdioma._EsOpcionalConfigUser = false;
            this.txtIdioma._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtIdioma._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtIdioma._ListaTodosCodigos")));
            this.txtIdioma._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtIdioma._Mostrar_Mensaje = true;
            this.txtIdioma._PermitirConfigUser = true;
            this.txtIdioma._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtIdioma._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtIdioma._UsuarioPermiteConfigUser = false;
            this.txtIdioma.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtIdioma.Location = new System.Drawing.Point(83, 3);
            this.txtIdioma.Margin = new System.Windows.Forms.Padding(2);
            this.txtIdioma.Name = "txtIdioma";
            this.txtIdioma.Size = new System.Drawing.Size(349, 25);
            this.txtIdioma.TabIndex = 1;
            // 
            // ewpanelFechaAltaBaja
            // 
            this.ewpanelFechaAltaBaja.Controls.Add(this.ewlblFechaBaja);
            this.ewpanelFechaAltaBaja.Controls.Add(this.ewlblFechaAlta);
            this.ewpanelFechaAltaBaja.Controls.Add(this.txtFechaBaja);
            this.ewpanelFechaAltaBaja.Controls.Add(this.txtFechaAlta);
            this.ewpanelFechaAltaBaja.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFechaAltaBaja.Location = new System.Drawing.Point(3, 75);
            this.ewpanelFechaAltaBaja.Name = "ewpanelFechaAltaBaja";
            this.ewpanelFechaAltaBaja.Size = new System.Drawing.Size(434, 30);
            this.ewpanelFechaAltaBaja.TabIndex = 3;
            // 
            // ewlblFechaBaja
            // 
            this.ewlblFechaBaja._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFechaBaja.AutoSize = true;
            this.ewlblFechaBaja.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFechaBaja.Location = new System.Drawing.Point(241, 7);
            this.ewlblFechaBaja.Margin = new System.Windows.Forms.Padding(0);
            this.ewlblFechaBaja.Name = "ewlblFechaBaja";
            this.ewlblFechaBaja.Size = new System.Drawing.Size(35, 17);
            this.ewlblFechaBaja.TabIndex = 4;
            this.ewlblFechaBaja.Text = "Baja:";
            // 
            // ewlblFechaAlta
            // 
            this.ewlblFechaAlta._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFechaAlta.AutoSize = true;
            this.ewlblFechaAlta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFechaAlta.Location = new System.Drawing.Point(10, 7);
            this.ewlblFechaAlta.Margin = new System.Windows.Forms.Padding(0);
            this.ewlblFechaAlta.Name = "ewlblFechaAlta";
            this.ewlblFechaAlta.Size = new System.Drawing.Size(33, 17);
            this.ewlblFechaAlta.TabIndex = 0;
            this.ewlblFechaAlta.Text = "Alta:";
            // 
            // txtFechaBaja
            // 
            this.txtFechaBaja._ErrorValidation = false;
            this.txtFechaBaja._FechaFinIntervalo = new System.DateTime(0L);
            this.txtFechaBaja._FechaIniIntervalo = new System.DateTime(0L);
            this.txtFechaBaja._Intervalo_Ejercicio = false;
            this.txtFechaBaja.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtFechaBaja.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFechaBaja.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFechaBaja.Location = new System.Drawing.Point(296, 3);
            this.txtFechaBaja.Name = "txtFechaBaja";
            this.txtFechaBaja.Size = new System.Drawing.Size(135, 24);
            this.txtFechaBaja.TabIndex = 3;
            this.txtFechaBaja.Validated += new System.EventHandler(this.txtFechaBaja_Validated);
            // 
            // txtFechaAlta
            // 
            this.txtFechaAlta._ErrorValidation = false;
            this.txtFechaAlta._FechaFinIntervalo = new System.DateTime(0L);
            this.txtFechaAlta._FechaIniIntervalo = new System.DateTime(0L);
            this.txtFechaAlta._Intervalo_Ejercicio = false;
            this.txtFechaAlta.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtFechaAlta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFechaAlta.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFechaAlta.Location = new System.Drawing.Point(83, 3);
            this.txtFechaAlta.Name = "txtFechaAlta";
            this.txtFechaAlta.Size = new System.Drawing.Size(135, 24);
            this.txtFechaAlta.TabIndex = 1;
            // 
            // ewpanelAgencia
            // 
            this.ewpanelAgencia.Controls.Add(this.ewLblAgencia);
            this.ewpanelAgencia.Controls.Add(this.txtAgencia);
            this.ewpanelAgencia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelAgencia.Location = new System.Drawing.Point(3, 111);
            this.ewpanelAgencia.Name = "ewpanelAgencia";
            this.ewpanelAgencia.Size = new System.Drawing.Size(434, 30);
            this.ewpanelAgencia.TabIndex = 4;
            // 
            // ewLblAgencia
            // 
            this.ewLblAgencia._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblAgencia.AutoSize = true;
            this.ewLblAgencia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblAgencia.Location = new System.Drawing.Point(10, 7);
            this.ewLblAgencia.Name = "ewLblAgencia";
            this.ewLblAgencia.Size = new System.Drawing.Size(57, 17);
            this.ewLblAgencia.TabIndex = 0;
            this.ewLblAgencia.Text = "Agencia:";
            // 
            // txtAgencia
            // 
            this.txtAgencia._Alto_Despleg_Combo = 106;
            this.txtAgencia._Ancho_Despleg_Combo = 197;
            this.txtAgencia._AnchoCombo = 0;
            this.txtAgencia._Autoload_Mante_FirstValue = false;
            this.txtAgencia._CaracterAncho = ' ';
            this.txtAgencia._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtAgencia._CrearManteSiCodigoNoExiste = true;
            this.txtAgencia._DescripcionError = "";
            this.txtAgencia._DescripcionOpcional = null;
            this.txtAgencia._EditMode = false;
            this.txtAgencia._EsOpcionalConfigUser = false;
            this.txtAgencia._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAgencia._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtAgencia._ListaTodosCodigos")));
            this.txtAgencia._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtAgencia._Mostrar_Mensaje = true;
            this.txtAgencia._PermitirConfigUser = true;
            this.txtAgencia._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtAgencia._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtAgencia._UsuarioPermiteConfigUser = false;
            this.txtAgencia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAgencia.Location = new System.Drawing.Point(83, 3);
            this.txtAgencia.Margin = new System.Windows.Forms.Padding(2);
            this.txtAgencia.Name = "txtAgencia";
            this.txtAgencia.Size = new System.Drawing.Size(349, 25);
            this.txtAgencia.TabIndex = 1;
            // 
            // TituloDatosDeContacto
            // 
            // 
            // TituloDatosDeContacto._Panel
            // 
            this.TituloDatosDeContacto._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloDatosDeContacto._Panel.Name = "_Panel";
            this.TituloDatosDeContacto._Panel.Size = new System.Drawing.Size(200, 106);
            this.TituloDatosDeContacto._Panel.TabIndex = 1;
            this.TituloDatosDeContacto._Titulo = "Datos contacto";
            // 
            // TituloDatosDeContacto
            // 
            this.TituloDatosDeContacto.AllowDrop = true;
            this.TituloDatosDeContacto.BackColor = System.Drawing.SystemColors.Control;
            this.TituloDatosDeContacto.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.TituloDatosDeContacto.Location = new System.Drawing.Point(0, 204);
            this.TituloDatosDeContacto.Margin = new System.Windows.Forms.Padding(0);
            this.TituloDatosDeContacto.Name = "TituloDatosDeContacto";
            this.TituloDatosDeContacto.Size = new System.Drawing.Size(891, 29);
            this.TituloDatosDeContacto.TabIndex = 2;
            this.TituloDatosDeContacto.TabStop = false;
            // 
            // PanelContacto
            // 
            this.PanelContacto.AutoSize = true;
            this.PanelContacto.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.PanelContacto.Controls.Add(this.lblContacto);
            this.PanelContacto.Controls.Add(this.ewtxtContacto);
            this.PanelContacto.Controls.Add(this.ewLblTelefono);
            this.PanelContacto.Controls.Add(this.ewtxtTelefono);
            this.PanelContacto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.PanelContacto.Location = new System.Drawing.Point(3, 236);
            this.PanelContacto.Name = "PanelContacto";
            this.PanelContacto.Size = new System.Drawing.Size(632, 30);
            this.PanelContacto.TabIndex = 6;
            // 
            // lblContacto
            // 
            this.lblContacto._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblContacto.AutoSize = true;
            this.lblContacto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblContacto.Location = new System.Drawing.Point(10, 6);
            this.lblContacto.Name = "lblContacto";
            this.lblContacto.Size = new System.Drawing.Size(63, 17);
            this.lblContacto.TabIndex = 0;
            this.lblContacto.Text = "Contacto:";
            // 
            // ewtxtContacto
            // 
            this.ewtxtContacto._CanChangeStyle = false;
            this.ewtxtContacto._DescripcionError = "";
            this.ewtxtContacto._DescripcionOpcional = null;
            this.ewtxtContacto._EditMode = false;
            this.ewtxtContacto._ErrorValidation = false;
            this.ewtxtContacto._EsOpcionalConfigUser = false;
            this.ewtxtContacto._NoMostrarTecladoTactil = false;
            this.ewtxtContacto._PasswordChar = '\0';
            this.ewtxtContacto._PermitirConfigUser = true;
            this.ewtxtContacto._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtContacto._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtContacto._SoloNumeros = false;
            this.ewtxtContacto._Tactil_Teclat_Numeric = false;
            this.ewtxtContacto._Tooltip = "";
            this.ewtxtContacto._UsuarioPermiteConfigUser = false;
            this.ewtxtContacto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtContacto.Location = new System.Drawing.Point(92, 2);
            this.ewtxtContacto.Name = "ewtxtContacto";
            this.ewtxtContacto.Size = new System.Drawing.Size(306, 24);
            this.ewtxtContacto.TabIndex = 1;
            // 
            // ClientesPaginaGeneralDatosContacto
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewFlowPanelDatosContacto);
            this.Name = "ClientesPaginaGeneralDatosContacto";
            this.Size = new System.Drawing.Size(900, 565);
            this.ewFlowPanelDatosContacto.ResumeLayout(false);
            this.ewFlowPanelDatosContacto.PerformLayout();
            this.ewFlowPanelDatosContactoDomicilio.ResumeLayout(false);
            this.ewFlowPanelDatosContactoDomicilio.PerformLayout();
            this.ewPanelTituloGeneralesDatosDomicilio.ResumeLayout(false);
            this.ewpanelDireccion.ResumeLayout(false);
            this.ewpanelDireccion.PerformLayout();
            this.ewpanelPobProv.ResumeLayout(false);
            this.ewpanelPobProv.PerformLayout();
            this.ewpanelPobProvERP.ResumeLayout(false);
            this.ewpanelPobProvERP.PerformLayout();
            this.ewpanelTelefonosERP.ResumeLayout(false);
            this.ewpanelTelefonosERP.PerformLayout();
            this.ewpanelPais.ResumeLayout(false);
            this.ewpanelPais.PerformLayout();
            this.ewpanelEmails.ResumeLayout(false);
            this.ewpanelEmails.PerformLayout();
            this.ewpanelWeb.ResumeLayout(false);
            this.ewpanelWeb.PerformLayout();
            this.ewpanelDelegTerritERP.ResumeLayout(false);
            this.ewpanelDelegTerritERP.PerformLayout();
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.PerformLayout();
            this.ewPanelTituloVarios.ResumeLayout(false);
            this.ewPanelTituloDatosContactoDatosBancarios.ResumeLayout(false);
            this.ewPanelTituloDatosContactoDatosBancarios.PerformLayout();
            this.ewFlowFlowPanelDatosContactoDatosBancarios.ResumeLayout(false);
            this.ewpanelCuentaBanco.ResumeLayout(false);
            this.ewpanelCuentaBanco.PerformLayout();
            this.ewpanelBancoNombre.ResumeLayout(false);
            this.ewpanelBancoNombre.PerformLayout();
            this.ewpanelBancoDireccion.ResumeLayout(false);
            this.ewpanelBancoDireccion.PerformLayout();
            this.ewpanelBancoPoblacion.ResumeLayout(false);
            this.ewpanelBancoPoblacion.PerformLayout();
            this.ewFlowPanelDatosContactosVarios.ResumeLayout(false);
            this.ewpanelVendedor.ResumeLayout(false);
            this.ewpanelVendedor.PerformLayout();
            this.ewpanelIdioma.ResumeLayout(false);
            this.ewpanelIdioma.PerformLayout();
            this.ewpanelFechaAltaBaja.ResumeLayout(false);
            this.ewpanelFechaAltaBaja.PerformLayout();
            this.ewpanelAgencia.ResumeLayout(false);
            this.ewpanelAgencia.PerformLayout();
            this.TituloDatosDeContacto.ResumeLayout(false);
            this.PanelContacto.ResumeLayout(false);
            this.PanelContacto.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private objetos.ewFlowLayoutPanel ewFlowPanelDatosContacto;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelDatosContactoDomicilio;
        private objetos.UserControls.ewPanelTitulo ewPanelTituloGeneralesDatosDomicilio;
        private objetos.ewpanel ewpanelDireccion;
        private botones.btDireccionesCliente btDireccionesCliente;
        private objetos.ewlabel ewlblDireccion;
        private objetos.ewtextbox ewtxtDireccion;
        private objetos.ewlabel ewlblCodPos;
        private txtbox.UserControls.txtCodPos txtCodPos;
        private objetos.ewlabel ewLblTelefono;
        private objetos.ewtextbox ewtxtTelefono;
        private objetos.ewpanel ewpanelPobProv;
        private objetos.ewtextbox ewtxtDireccion2ERP;
        private objetos.ewlabel ewlblPoblacion;
        private objetos.ewtextbox ewtxtPoblacion;
        private objetos.ewlabel ewlblProvincia;
        private objetos.ewtextbox ewtxtProvincia;
        private objetos.ewpanel ewpanelPobProvERP;
        private objetos.ewlabel ewlblPoblacERP;
        private txtbox.UserControls.txtMunicipio txtPoblacionERP;
        private objetos.ewlabel ewlblProvinciaERP;
        private txtbox.UserControls.txtProvincia txtProvinciaERP;
        private objetos.ewpanel ewpanelTelefonosERP;
        private objetos.ewlabel ewlblTelefono1;
        private objetos.ewtextbox ewtxtTelefono1ERP;
        private objetos.ewlabel ewlblTelefono2;
        private objetos.ewtextbox ewtxtTelefono2ERP;
        private objetos.ewlabel ewlblTelefono3;
        private objetos.ewtextbox ewtxtTelefono3ERP;
        private objetos.ewlabel ewlblFax;
        private objetos.ewtextbox ewtxtFax;
        private objetos.ewpanel ewpanelPais;
        private objetos.ewbutton ewbtGoogleMaps;
        private objetos.ewlabel ewlblPais;
        private txtbox.UserControls.txtPaises txtPais;
        private objetos.ewpanel ewpanelEmails;
        private objetos.ewlabel ewlblEmail;
        private txtbox.UserControls.txtEmail ewtxtEmail;
        private objetos.ewlabel ewlblEmailFactERP;
        private txtbox.UserControls.txtEmail ewtxtEmailFactERP;
        private objetos.ewpanel ewpanelWeb;
        private objetos.ewlabel ewlblHttp;
        private txtbox.UserControls.txtWeb txtWeb;
        private objetos.ewpanel ewpanelDelegTerritERP;
        private objetos.ewlabel ewlblTerritorio;
        private txtbox.UserControls.txtTerritorios txtTerritorio;
        private objetos.ewlabel ewlblDelegacion;
        private txtbox.UserControls.txtDelegaciones txtDelegacion;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelDatosContactoDatosBancariosYVarios;
        private objetos.ewFlowLayoutPanel ewFlowFlowPanelDatosContactoDatosBancarios;
        private objetos.UserControls.ewPanelTitulo ewPanelTituloDatosContactoDatosBancarios;
        private objetos.ewpanel ewpanelCuentaBanco;
        private objetos.ewlabel ewlblCuenta;
        private txtbox.UserControls.txtCuentaBancaria txtCuentaBancaria;
        private objetos.ewpanel ewpanelBancoNombre;
        private objetos.ewlabel ewlblBanco;
        private objetos.ewtextbox ewtxtBancoNombre;
        private objetos.ewpanel ewpanelBancoDireccion;
        private objetos.ewlabel ewlblBancoDireccion;
        private objetos.ewtextbox ewtxtBancoDireccion;
        private objetos.ewpanel ewpanelBancoPoblacion;
        private objetos.ewlabel ewlblBancoCodpos;
        private txtbox.UserControls.txtCodPos txtCodPosBanco;
        private objetos.ewlabel ewlblBancoPoblacion;
        private objetos.ewtextbox ewtxtBancoPoblacion;
        private objetos.ewFlowLayoutPanel ewFlowPanelDatosContactosVarios;
        private objetos.UserControls.ewPanelTitulo ewPanelTituloVarios;
        private objetos.ewpanel ewpanelVendedor;
        private objetos.ewlabel ewlblVendedor;
        private txtbox.UserControls.txtVendedor txtVendedor;
        private objetos.ewpanel ewpanelIdioma;
        private objetos.ewlabel ewlblIdioma;
        private txtbox.UserControls.txtIdioma txtIdioma;
        private objetos.ewpanel ewpanelFechaAltaBaja;
        private objetos.ewlabel ewlblFechaAlta;
        private objetos.ewdate txtFechaBaja;
        private objetos.ewdate txtFechaAlta;
        private objetos.ewpanel ewpanelAgencia;
        private objetos.ewlabel ewLblAgencia;
        private txtbox.UserControls.txtAgencia txtAgencia;
        private objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private objetos.ewlabel ewlblFechaBaja;
        private objetos.UserControls.ewPanelTitulo TituloDatosDeContacto;
        private objetos.ewpanel PanelContacto;
        private objetos.ewlabel lblContacto;
        private objetos.ewtextbox ewtxtContacto;
    }
}

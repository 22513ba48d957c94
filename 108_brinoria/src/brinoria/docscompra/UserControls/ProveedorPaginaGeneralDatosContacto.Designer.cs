namespace brinoria.docscompra.UserControls
{
    partial class ProveedorPaginaGeneralDatosContacto
    {
        /// <summary>
        /// Variable del diseñador necesaria.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProveedorPaginaGeneralDatosContacto));
            this.ewFlowPanelDatosContacto = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewFlowPanelDatosContactoDomicilio = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelTituloGeneralesDatosDomicilio = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelDireccion = new brinoria.objetos.ewpanel();
            this.btDireccionesProveedor = new brinoria.botones.btDireccionesProveedor();
            this.ewlblDireccion = new brinoria.objetos.ewlabel();
            this.ewtxtDireccion = new brinoria.objetos.ewtextbox();
            this.ewlblCodPos = new brinoria.objetos.ewlabel();
            this.txtCodPos = new brinoria.txtbox.UserControls.txtCodPos();
            this.ewpanelPobProv = new brinoria.objetos.ewpanel();
            this.ewlblPoblacion = new brinoria.objetos.ewlabel();
            this.ewtxtPoblacion = new brinoria.objetos.ewtextbox();
            this.ewtxtProvincia = new brinoria.objetos.ewtextbox();
            this.ewlblProvincia = new brinoria.objetos.ewlabel();
            this.ewpanelPais = new brinoria.objetos.ewpanel();
            this.ewbtGoogleMaps = new brinoria.objetos.ewbutton();
            this.ewlblPais = new brinoria.objetos.ewlabel();
            this.txtPais = new brinoria.txtbox.UserControls.txtPaises();
            this.TituloDatosContacto = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.lblContacto = new brinoria.objetos.ewlabel();
            this.ewtxtContacto = new brinoria.objetos.ewtextbox();
            this.ewLblTelefono = new brinoria.objetos.ewlabel();
            this.ewtxtTelefono = new brinoria.objetos.ewtextbox();
            this.ewpanelEmails = new brinoria.objetos.ewpanel();
            this.ewlblEmail = new brinoria.objetos.ewlabel();
            this.ewtxtEmail = new brinoria.txtbox.UserControls.txtEmail();
            this.ewpanel3 = new brinoria.objetos.ewpanel();
            this.txtWeb = new brinoria.txtbox.UserControls.txtWeb();
            this.ewlblHttp = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewpanelWeb = new brinoria.objetos.ewpanel();
            this.ewFlowPanelDatosContactoDatosBancariosYVarios = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelTituloVarios = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTituloDatosContactoDatosBancarios = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewFlowPanelDatosContactosVarios = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanelIdioma = new brinoria.objetos.ewpanel();
            this.ewlblIdioma = new brinoria.objetos.ewlabel();
            this.txtIdioma = new brinoria.txtbox.UserControls.txtIdioma();
            this.ewpanelVendedor = new brinoria.objetos.ewpanel();
            this.ewpanelFechaAltaBaja = new brinoria.objetos.ewpanel();
            this.ewpanelAgencia = new brinoria.objetos.ewpanel();
            this.ewFlowFlowPanelDatosContactoDatosBancarios = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanelCuentaBanco = new brinoria.objetos.ewpanel();
            this.ewlblCuenta = new brinoria.objetos.ewlabel();
            this.txtCuentaBancaria = new brinoria.txtbox.UserControls.txtCuentaBancariaProveedor();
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
            this.ewFlowPanelDatosContacto.SuspendLayout();
            this.ewFlowPanelDatosContactoDomicilio.SuspendLayout();
            this.ewPanelTituloGeneralesDatosDomicilio.SuspendLayout();
            this.ewpanelDireccion.SuspendLayout();
            this.ewpanelPobProv.SuspendLayout();
            this.ewpanelPais.SuspendLayout();
            this.TituloDatosContacto.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.ewpanelEmails.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewPanelTituloVarios.SuspendLayout();
            this.ewPanelTituloDatosContactoDatosBancarios.SuspendLayout();
            this.ewFlowPanelDatosContactosVarios.SuspendLayout();
            this.ewpanelIdioma.SuspendLayout();
            this.ewFlowFlowPanelDatosContactoDatosBancarios.SuspendLayout();
            this.ewpanelCuentaBanco.SuspendLayout();
            this.ewpanelBancoNombre.SuspendLayout();
            this.ewpanelBancoDireccion.SuspendLayout();
            this.ewpanelBancoPoblacion.SuspendLayout();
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
            this.ewFlowPanelDatosContacto.Size = new System.Drawing.Size(973, 479);
            this.ewFlowPanelDatosContacto.TabIndex = 1;
            // 
            // ewFlowPanelDatosContactoDomicilio
            // 
            this.ewFlowPanelDatosContactoDomicilio.AutoSize = true;
            this.ewFlowPanelDatosContactoDomicilio.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelDatosContactoDomicilio.Controls.Add(this.ewPanelTituloGeneralesDatosDomicilio);
            this.ewFlowPanelDatosContactoDomicilio.Controls.Add(this.ewpanelDireccion);
            this.ewFlowPanelDatosContactoDomicilio.Controls.Add(this.ewpanelPobProv);
            this.ewFlowPanelDatosContactoDomicilio.Controls.Add(this.ewpanelPais);
            this.ewFlowPanelDatosContactoDomicilio.Controls.Add(this.TituloDatosContacto);
            this.ewFlowPanelDatosContactoDomicilio.Controls.Add(this.ewpanel1);
            this.ewFlowPanelDatosContactoDomicilio.Controls.Add(this.ewpanelEmails);
            this.ewFlowPanelDatosContactoDomicilio.Controls.Add(this.ewpanel3);
            this.ewFlowPanelDatosContactoDomicilio.Controls.Add(this.ewpanelWeb);
            this.ewFlowPanelDatosContactoDomicilio.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelDatosContactoDomicilio.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelDatosContactoDomicilio.Location = new System.Drawing.Point(3, 3);
            this.ewFlowPanelDatosContactoDomicilio.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowPanelDatosContactoDomicilio.Name = "ewFlowPanelDatosContactoDomicilio";
            this.ewFlowPanelDatosContactoDomicilio.Size = new System.Drawing.Size(970, 284);
            this.ewFlowPanelDatosContactoDomicilio.TabIndex = 4;
            // 
            // ewPanelTituloGeneralesDatosDomicilio
            // 
            // 
            // ewPanelTituloGeneralesDatosDomicilio._Panel
            // 
            this.ewPanelTituloGeneralesDatosDomicilio._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloGeneralesDatosDomicilio._Panel.Name = "_Panel";
            this.ewPanelTituloGeneralesDatosDomicilio._Panel.Size = new System.Drawing.Size(200, 184);
            this.ewPanelTituloGeneralesDatosDomicilio._Panel.TabIndex = 1;
            this.ewPanelTituloGeneralesDatosDomicilio._Titulo = "Domicilio";
            this.ewPanelTituloGeneralesDatosDomicilio.AllowDrop = true;
            this.ewPanelTituloGeneralesDatosDomicilio.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloGeneralesDatosDomicilio.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloGeneralesDatosDomicilio.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloGeneralesDatosDomicilio.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloGeneralesDatosDomicilio.Name = "ewPanelTituloGeneralesDatosDomicilio";
            this.ewPanelTituloGeneralesDatosDomicilio.Size = new System.Drawing.Size(968, 29);
            this.ewPanelTituloGeneralesDatosDomicilio.TabIndex = 0;
            this.ewPanelTituloGeneralesDatosDomicilio.TabStop = false;
            // 
            // ewpanelDireccion
            // 
            this.ewpanelDireccion.AutoSize = true;
            this.ewpanelDireccion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelDireccion.Controls.Add(this.btDireccionesProveedor);
            this.ewpanelDireccion.Controls.Add(this.ewlblDireccion);
            this.ewpanelDireccion.Controls.Add(this.ewtxtDireccion);
            this.ewpanelDireccion.Controls.Add(this.ewlblCodPos);
            this.ewpanelDireccion.Controls.Add(this.txtCodPos);
            this.ewpanelDireccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDireccion.Location = new System.Drawing.Point(3, 32);
            this.ewpanelDireccion.Name = "ewpanelDireccion";
            this.ewpanelDireccion.Size = new System.Drawing.Size(848, 29);
            this.ewpanelDireccion.TabIndex = 0;
            // 
            // btDireccionesProveedor
            // 
            this.btDireccionesProveedor._Documento = null;
            this.btDireccionesProveedor._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btDireccionesProveedor._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDireccionesProveedor._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDireccionesProveedor._TituloBrowser = "";
            this.btDireccionesProveedor._Tooltip = "Consultar direcciones del proveedor";
            this.btDireccionesProveedor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btDireccionesProveedor.Image = ((System.Drawing.Image)(resources.GetObject("btDireccionesProveedor.Image")));
            this.btDireccionesProveedor.Location = new System.Drawing.Point(581, 2);
            this.btDireccionesProveedor.Name = "btDireccionesProveedor";
            this.btDireccionesProveedor.Size = new System.Drawing.Size(24, 24);
            this.btDireccionesProveedor.TabIndex = 7;
            this.btDireccionesProveedor.TabStop = false;
            this.btDireccionesProveedor.UseVisualStyleBackColor = true;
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
            this.ewtxtDireccion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtDireccion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtDireccion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtDireccion._SoloNumeros = false;
            this.ewtxtDireccion._Tactil_Teclat_Numeric = false;
            this.ewtxtDireccion._Tooltip = "";
            this.ewtxtDireccion._UsuarioPermiteConfigUser = false;
            this.ewtxtDireccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtDireccion.Location = new System.Drawing.Point(93, 2);
            this.ewtxtDireccion.Name = "ewtxtDireccion";
            this.ewtxtDireccion.Size = new System.Drawing.Size(484, 24);
            this.ewtxtDireccion.TabIndex = 1;
            // 
            // ewlblCodPos
            // 
            this.ewlblCodPos._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblCodPos.AutoSize = true;
            this.ewlblCodPos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblCodPos.Location = new System.Drawing.Point(621, 6);
            this.ewlblCodPos.Name = "ewlblCodPos";
            this.ewlblCodPos.Size = new System.Drawing.Size(32, 17);
            this.ewlblCodPos.TabIndex = 2;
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
            this.txtCodPos._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtCodPos._ColumnasMultiLine")));
            this.txtCodPos._Concepto = "poblacion";
            this.txtCodPos._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCodPos._CrearManteSiCodigoNoExiste = true;
            this.txtCodPos._Database = "gestion";
            this.txtCodPos._DesactivarRespuestasAutomaticas = false;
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
            this.txtCodPos.Location = new System.Drawing.Point(658, 2);
            this.txtCodPos.Margin = new System.Windows.Forms.Padding(2);
            this.txtCodPos.Name = "txtCodPos";
            this.txtCodPos.Size = new System.Drawing.Size(188, 25);
            this.txtCodPos.TabIndex = 2;
            // 
            // ewpanelPobProv
            // 
            this.ewpanelPobProv.AutoSize = true;
            this.ewpanelPobProv.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelPobProv.Controls.Add(this.ewlblPoblacion);
            this.ewpanelPobProv.Controls.Add(this.ewtxtPoblacion);
            this.ewpanelPobProv.Controls.Add(this.ewtxtProvincia);
            this.ewpanelPobProv.Controls.Add(this.ewlblProvincia);
            this.ewpanelPobProv.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelPobProv.Location = new System.Drawing.Point(3, 67);
            this.ewpanelPobProv.Name = "ewpanelPobProv";
            this.ewpanelPobProv.Size = new System.Drawing.Size(950, 30);
            this.ewpanelPobProv.TabIndex = 2;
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
            this.ewtxtPoblacion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtPoblacion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtPoblacion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtPoblacion._SoloNumeros = false;
            this.ewtxtPoblacion._Tactil_Teclat_Numeric = false;
            this.ewtxtPoblacion._Tooltip = "";
            this.ewtxtPoblacion._UsuarioPermiteConfigUser = false;
            this.ewtxtPoblacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtPoblacion.Location = new System.Drawing.Point(93, 2);
            this.ewtxtPoblacion.Name = "ewtxtPoblacion";
            this.ewtxtPoblacion.Size = new System.Drawing.Size(415, 24);
            this.ewtxtPoblacion.TabIndex = 4;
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
            this.ewtxtProvincia._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtProvincia._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtProvincia._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtProvincia._SoloNumeros = false;
            this.ewtxtProvincia._Tactil_Teclat_Numeric = false;
            this.ewtxtProvincia._Tooltip = "";
            this.ewtxtProvincia._UsuarioPermiteConfigUser = false;
            this.ewtxtProvincia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtProvincia.Location = new System.Drawing.Point(593, 3);
            this.ewtxtProvincia.Name = "ewtxtProvincia";
            this.ewtxtProvincia.Size = new System.Drawing.Size(354, 24);
            this.ewtxtProvincia.TabIndex = 5;
            // 
            // ewlblProvincia
            // 
            this.ewlblProvincia._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblProvincia.AutoSize = true;
            this.ewlblProvincia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblProvincia.Location = new System.Drawing.Point(514, 6);
            this.ewlblProvincia.Name = "ewlblProvincia";
            this.ewlblProvincia.Size = new System.Drawing.Size(63, 17);
            this.ewlblProvincia.TabIndex = 3;
            this.ewlblProvincia.Text = "Provincia:";
            // 
            // ewpanelPais
            // 
            this.ewpanelPais.AutoSize = true;
            this.ewpanelPais.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelPais.Controls.Add(this.ewbtGoogleMaps);
            this.ewpanelPais.Controls.Add(this.ewlblPais);
            this.ewpanelPais.Controls.Add(this.txtPais);
            this.ewpanelPais.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelPais.Location = new System.Drawing.Point(3, 102);
            this.ewpanelPais.Margin = new System.Windows.Forms.Padding(3, 2, 3, 1);
            this.ewpanelPais.Name = "ewpanelPais";
            this.ewpanelPais.Size = new System.Drawing.Size(881, 32);
            this.ewpanelPais.TabIndex = 3;
            // 
            // ewbtGoogleMaps
            // 
            this.ewbtGoogleMaps._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtGoogleMaps._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtGoogleMaps._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtGoogleMaps._Tooltip = "Mostrar mapa de Google con la localización de la dirección principal del proveedor";
            this.ewbtGoogleMaps.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbtGoogleMaps.Image = ((System.Drawing.Image)(resources.GetObject("ewbtGoogleMaps.Image")));
            this.ewbtGoogleMaps.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ewbtGoogleMaps.Location = new System.Drawing.Point(761, 0);
            this.ewbtGoogleMaps.Margin = new System.Windows.Forms.Padding(0);
            this.ewbtGoogleMaps.Name = "ewbtGoogleMaps";
            this.ewbtGoogleMaps.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.ewbtGoogleMaps.Size = new System.Drawing.Size(120, 32);
            this.ewbtGoogleMaps.TabIndex = 10;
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
            this.txtPais._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtPais._ColumnasMultiLine")));
            this.txtPais._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtPais._CrearManteSiCodigoNoExiste = true;
            this.txtPais._DesactivarRespuestasAutomaticas = false;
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
            this.txtPais.Location = new System.Drawing.Point(93, 2);
            this.txtPais.Margin = new System.Windows.Forms.Padding(2);
            this.txtPais.Name = "txtPais";
            this.txtPais.Size = new System.Drawing.Size(368, 25);
            this.txtPais.TabIndex = 6;
            // 
            // TituloDatosContacto
            // 
            // 
            // TituloDatosContacto._Panel
            // 
            this.TituloDatosContacto._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloDatosContacto._Panel.Name = "_Panel";
            this.TituloDatosContacto._Panel.Size = new System.Drawing.Size(200, 128);
            this.TituloDatosContacto._Panel.TabIndex = 1;
            this.TituloDatosContacto._Titulo = "Datos contacto";
            this.TituloDatosContacto.AllowDrop = true;
            this.TituloDatosContacto.BackColor = System.Drawing.SystemColors.Control;
            this.TituloDatosContacto.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloDatosContacto.Location = new System.Drawing.Point(0, 135);
            this.TituloDatosContacto.Margin = new System.Windows.Forms.Padding(0);
            this.TituloDatosContacto.Name = "TituloDatosContacto";
            this.TituloDatosContacto.Size = new System.Drawing.Size(968, 29);
            this.TituloDatosContacto.TabIndex = 2;
            this.TituloDatosContacto.TabStop = false;
            // 
            // ewpanel1
            // 
            this.ewpanel1.AutoSize = true;
            this.ewpanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel1.Controls.Add(this.lblContacto);
            this.ewpanel1.Controls.Add(this.ewtxtContacto);
            this.ewpanel1.Controls.Add(this.ewLblTelefono);
            this.ewpanel1.Controls.Add(this.ewtxtTelefono);
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(3, 167);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(595, 29);
            this.ewpanel1.TabIndex = 4;
            // 
            // lblContacto
            // 
            this.lblContacto._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblContacto.AutoSize = true;
            this.lblContacto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblContacto.Location = new System.Drawing.Point(10, 6);
            this.lblContacto.Name = "lblContacto";
            this.lblContacto.Size = new System.Drawing.Size(63, 17);
            this.lblContacto.TabIndex = 1;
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
            this.ewtxtContacto._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtContacto._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtContacto._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtContacto._SoloNumeros = false;
            this.ewtxtContacto._Tactil_Teclat_Numeric = false;
            this.ewtxtContacto._Tooltip = "";
            this.ewtxtContacto._UsuarioPermiteConfigUser = false;
            this.ewtxtContacto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtContacto.Location = new System.Drawing.Point(93, 2);
            this.ewtxtContacto.Name = "ewtxtContacto";
            this.ewtxtContacto.Size = new System.Drawing.Size(304, 24);
            this.ewtxtContacto.TabIndex = 2;
            // 
            // ewLblTelefono
            // 
            this.ewLblTelefono._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblTelefono.AutoSize = true;
            this.ewLblTelefono.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblTelefono.Location = new System.Drawing.Point(407, 6);
            this.ewLblTelefono.Name = "ewLblTelefono";
            this.ewLblTelefono.Size = new System.Drawing.Size(61, 17);
            this.ewLblTelefono.TabIndex = 3;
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
            this.ewtxtTelefono._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtTelefono._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtTelefono._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtTelefono._SoloNumeros = false;
            this.ewtxtTelefono._Tactil_Teclat_Numeric = false;
            this.ewtxtTelefono._Tooltip = "";
            this.ewtxtTelefono._UsuarioPermiteConfigUser = false;
            this.ewtxtTelefono.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtTelefono.Location = new System.Drawing.Point(469, 2);
            this.ewtxtTelefono.Name = "ewtxtTelefono";
            this.ewtxtTelefono.Size = new System.Drawing.Size(123, 24);
            this.ewtxtTelefono.TabIndex = 4;
            // 
            // ewpanelEmails
            // 
            this.ewpanelEmails.AutoSize = true;
            this.ewpanelEmails.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelEmails.Controls.Add(this.ewlblEmail);
            this.ewpanelEmails.Controls.Add(this.ewtxtEmail);
            this.ewpanelEmails.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelEmails.Location = new System.Drawing.Point(3, 202);
            this.ewpanelEmails.Name = "ewpanelEmails";
            this.ewpanelEmails.Size = new System.Drawing.Size(435, 31);
            this.ewpanelEmails.TabIndex = 5;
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
            this.ewtxtEmail._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtEmail._ForzarEnviarActivado = false;
            this.ewtxtEmail._MaxLength = 32767;
            this.ewtxtEmail._Web = "";
            this.ewtxtEmail.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewtxtEmail.Location = new System.Drawing.Point(93, 3);
            this.ewtxtEmail.Name = "ewtxtEmail";
            this.ewtxtEmail.Size = new System.Drawing.Size(339, 25);
            this.ewtxtEmail.TabIndex = 7;
            // 
            // ewpanel3
            // 
            this.ewpanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel3.Controls.Add(this.txtWeb);
            this.ewpanel3.Controls.Add(this.ewlblHttp);
            this.ewpanel3.Controls.Add(this.ewlabel2);
            this.ewpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(3, 239);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new System.Drawing.Size(964, 36);
            this.ewpanel3.TabIndex = 6;
            // 
            // txtWeb
            // 
            this.txtWeb._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtWeb._MaxLength = 60;
            this.txtWeb._Web = "";
            this.txtWeb.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtWeb.Location = new System.Drawing.Point(93, 6);
            this.txtWeb.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.txtWeb.Name = "txtWeb";
            this.txtWeb.Size = new System.Drawing.Size(862, 25);
            this.txtWeb.TabIndex = 8;
            // 
            // ewlblHttp
            // 
            this.ewlblHttp._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblHttp.AutoSize = true;
            this.ewlblHttp.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblHttp.Location = new System.Drawing.Point(10, 8);
            this.ewlblHttp.Name = "ewlblHttp";
            this.ewlblHttp.Size = new System.Drawing.Size(80, 17);
            this.ewlblHttp.TabIndex = 0;
            this.ewlblHttp.Text = "Página Web:";
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(436, 6);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(80, 17);
            this.ewlabel2.TabIndex = 0;
            this.ewlabel2.Text = "Página Web:";
            // 
            // ewpanelWeb
            // 
            this.ewpanelWeb.AutoSize = true;
            this.ewpanelWeb.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelWeb.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelWeb.Location = new System.Drawing.Point(3, 281);
            this.ewpanelWeb.Name = "ewpanelWeb";
            this.ewpanelWeb.Size = new System.Drawing.Size(0, 0);
            this.ewpanelWeb.TabIndex = 7;
            // 
            // ewFlowPanelDatosContactoDatosBancariosYVarios
            // 
            this.ewFlowPanelDatosContactoDatosBancariosYVarios.AutoSize = true;
            this.ewFlowPanelDatosContactoDatosBancariosYVarios.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelDatosContactoDatosBancariosYVarios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelDatosContactoDatosBancariosYVarios.Location = new System.Drawing.Point(3, 290);
            this.ewFlowPanelDatosContactoDatosBancariosYVarios.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.ewFlowPanelDatosContactoDatosBancariosYVarios.Name = "ewFlowPanelDatosContactoDatosBancariosYVarios";
            this.ewFlowPanelDatosContactoDatosBancariosYVarios.Size = new System.Drawing.Size(970, 0);
            this.ewFlowPanelDatosContactoDatosBancariosYVarios.TabIndex = 8;
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 2;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTituloVarios, 1, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTituloDatosContactoDatosBancarios, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewFlowPanelDatosContactosVarios, 1, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewFlowFlowPanelDatosContactoDatosBancarios, 0, 1);
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(3, 290);
            this.ewtablelayoutpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 2;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(968, 174);
            this.ewtablelayoutpanel1.TabIndex = 9;
            // 
            // ewPanelTituloVarios
            // 
            // 
            // ewPanelTituloVarios._Panel
            // 
            this.ewPanelTituloVarios._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloVarios._Panel.Name = "_Panel";
            this.ewPanelTituloVarios._Panel.Size = new System.Drawing.Size(200, 184);
            this.ewPanelTituloVarios._Panel.TabIndex = 1;
            this.ewPanelTituloVarios._Titulo = "Varios";
            this.ewPanelTituloVarios.AllowDrop = true;
            this.ewPanelTituloVarios.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloVarios.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloVarios.Location = new System.Drawing.Point(484, 0);
            this.ewPanelTituloVarios.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloVarios.Name = "ewPanelTituloVarios";
            this.ewPanelTituloVarios.Size = new System.Drawing.Size(484, 28);
            this.ewPanelTituloVarios.TabIndex = 0;
            this.ewPanelTituloVarios.TabStop = false;
            // 
            // ewPanelTituloDatosContactoDatosBancarios
            // 
            // 
            // ewPanelTituloDatosContactoDatosBancarios._Panel
            // 
            this.ewPanelTituloDatosContactoDatosBancarios._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDatosContactoDatosBancarios._Panel.Name = "_Panel";
            this.ewPanelTituloDatosContactoDatosBancarios._Panel.Size = new System.Drawing.Size(200, 184);
            this.ewPanelTituloDatosContactoDatosBancarios._Panel.TabIndex = 1;
            this.ewPanelTituloDatosContactoDatosBancarios._Titulo = "Datos bancarios";
            this.ewPanelTituloDatosContactoDatosBancarios.AllowDrop = true;
            this.ewPanelTituloDatosContactoDatosBancarios.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDatosContactoDatosBancarios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloDatosContactoDatosBancarios.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDatosContactoDatosBancarios.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDatosContactoDatosBancarios.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDatosContactoDatosBancarios.Name = "ewPanelTituloDatosContactoDatosBancarios";
            this.ewPanelTituloDatosContactoDatosBancarios.Size = new System.Drawing.Size(484, 28);
            this.ewPanelTituloDatosContactoDatosBancarios.TabIndex = 0;
            this.ewPanelTituloDatosContactoDatosBancarios.TabStop = false;
            // 
            // ewFlowPanelDatosContactosVarios
            // 
            this.ewFlowPanelDatosContactosVarios.Controls.Add(this.ewpanelIdioma);
            this.ewFlowPanelDatosContactosVarios.Controls.Add(this.ewpanelVendedor);
            this.ewFlowPanelDatosContactosVarios.Controls.Add(this.ewpanelFechaAltaBaja);
            this.ewFlowPanelDatosContactosVarios.Controls.Add(this.ewpanelAgencia);
            this.ewFlowPanelDatosContactosVarios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelDatosContactosVarios.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelDatosContactosVarios.Location = new System.Drawing.Point(487, 28);
            this.ewFlowPanelDatosContactosVarios.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.ewFlowPanelDatosContactosVarios.Name = "ewFlowPanelDatosContactosVarios";
            this.ewFlowPanelDatosContactosVarios.Size = new System.Drawing.Size(481, 146);
            this.ewFlowPanelDatosContactosVarios.TabIndex = 20;
            // 
            // ewpanelIdioma
            // 
            this.ewpanelIdioma.Controls.Add(this.ewlblIdioma);
            this.ewpanelIdioma.Controls.Add(this.txtIdioma);
            this.ewpanelIdioma.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelIdioma.Location = new System.Drawing.Point(3, 3);
            this.ewpanelIdioma.Name = "ewpanelIdioma";
            this.ewpanelIdioma.Size = new System.Drawing.Size(477, 30);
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
            this.txtIdioma._Browser_Condicion = "empresa = ''";
            this.txtIdioma._CaracterAncho = ' ';
            this.txtIdioma._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtIdioma._ColumnasMultiLine")));
            this.txtIdioma._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtIdioma._CrearManteSiCodigoNoExiste = true;
            this.txtIdioma._DesactivarRespuestasAutomaticas = false;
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
            this.txtIdioma.Size = new System.Drawing.Size(342, 25);
            this.txtIdioma.TabIndex = 16;
            // 
            // ewpanelVendedor
            // 
            this.ewpanelVendedor.AutoSize = true;
            this.ewpanelVendedor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelVendedor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelVendedor.Location = new System.Drawing.Point(3, 39);
            this.ewpanelVendedor.Name = "ewpanelVendedor";
            this.ewpanelVendedor.Size = new System.Drawing.Size(0, 0);
            this.ewpanelVendedor.TabIndex = 1;
            // 
            // ewpanelFechaAltaBaja
            // 
            this.ewpanelFechaAltaBaja.AutoSize = true;
            this.ewpanelFechaAltaBaja.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelFechaAltaBaja.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFechaAltaBaja.Location = new System.Drawing.Point(3, 45);
            this.ewpanelFechaAltaBaja.Name = "ewpanelFechaAltaBaja";
            this.ewpanelFechaAltaBaja.Size = new System.Drawing.Size(0, 0);
            this.ewpanelFechaAltaBaja.TabIndex = 3;
            // 
            // ewpanelAgencia
            // 
            this.ewpanelAgencia.AutoSize = true;
            this.ewpanelAgencia.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelAgencia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelAgencia.Location = new System.Drawing.Point(3, 51);
            this.ewpanelAgencia.Name = "ewpanelAgencia";
            this.ewpanelAgencia.Size = new System.Drawing.Size(0, 0);
            this.ewpanelAgencia.TabIndex = 4;
            // 
            // ewFlowFlowPanelDatosContactoDatosBancarios
            // 
            this.ewFlowFlowPanelDatosContactoDatosBancarios.Controls.Add(this.ewpanelCuentaBanco);
            this.ewFlowFlowPanelDatosContactoDatosBancarios.Controls.Add(this.ewpanelBancoNombre);
            this.ewFlowFlowPanelDatosContactoDatosBancarios.Controls.Add(this.ewpanelBancoDireccion);
            this.ewFlowFlowPanelDatosContactoDatosBancarios.Controls.Add(this.ewpanelBancoPoblacion);
            this.ewFlowFlowPanelDatosContactoDatosBancarios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowFlowPanelDatosContactoDatosBancarios.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowFlowPanelDatosContactoDatosBancarios.Location = new System.Drawing.Point(0, 28);
            this.ewFlowFlowPanelDatosContactoDatosBancarios.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowFlowPanelDatosContactoDatosBancarios.Name = "ewFlowFlowPanelDatosContactoDatosBancarios";
            this.ewFlowFlowPanelDatosContactoDatosBancarios.Size = new System.Drawing.Size(484, 146);
            this.ewFlowFlowPanelDatosContactoDatosBancarios.TabIndex = 19;
            // 
            // ewpanelCuentaBanco
            // 
            this.ewpanelCuentaBanco.Controls.Add(this.ewlblCuenta);
            this.ewpanelCuentaBanco.Controls.Add(this.txtCuentaBancaria);
            this.ewpanelCuentaBanco.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelCuentaBanco.Location = new System.Drawing.Point(3, 3);
            this.ewpanelCuentaBanco.Name = "ewpanelCuentaBanco";
            this.ewpanelCuentaBanco.Size = new System.Drawing.Size(478, 30);
            this.ewpanelCuentaBanco.TabIndex = 1;
            // 
            // ewlblCuenta
            // 
            this.ewlblCuenta._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblCuenta.AutoSize = true;
            this.ewlblCuenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblCuenta.Location = new System.Drawing.Point(9, 7);
            this.ewlblCuenta.Name = "ewlblCuenta";
            this.ewlblCuenta.Size = new System.Drawing.Size(51, 17);
            this.ewlblCuenta.TabIndex = 0;
            this.ewlblCuenta.Text = "Cuenta:";
            // 
            // txtCuentaBancaria
            // 
            this.txtCuentaBancaria._Banco = null;
            this.txtCuentaBancaria._Cuenta = "                                                              ";
            this.txtCuentaBancaria._CuentaIban = null;
            this.txtCuentaBancaria._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaBancaria._Iban = "";
            this.txtCuentaBancaria._Nom_Banco = null;
            this.txtCuentaBancaria._OfuscarCuenta = false;
            this.txtCuentaBancaria._PermitirEdicion = true;
            this.txtCuentaBancaria._Proveedor = null;
            this.txtCuentaBancaria._Swift = null;
            this.txtCuentaBancaria._TipoCta = null;
            this.txtCuentaBancaria.Location = new System.Drawing.Point(93, 2);
            this.txtCuentaBancaria.Name = "txtCuentaBancaria";
            this.txtCuentaBancaria.Size = new System.Drawing.Size(382, 27);
            this.txtCuentaBancaria.TabIndex = 11;
            // 
            // ewpanelBancoNombre
            // 
            this.ewpanelBancoNombre.Controls.Add(this.ewlblBanco);
            this.ewpanelBancoNombre.Controls.Add(this.ewtxtBancoNombre);
            this.ewpanelBancoNombre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelBancoNombre.Location = new System.Drawing.Point(3, 39);
            this.ewpanelBancoNombre.Name = "ewpanelBancoNombre";
            this.ewpanelBancoNombre.Size = new System.Drawing.Size(478, 30);
            this.ewpanelBancoNombre.TabIndex = 2;
            // 
            // ewlblBanco
            // 
            this.ewlblBanco._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblBanco.AutoSize = true;
            this.ewlblBanco.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblBanco.Location = new System.Drawing.Point(9, 6);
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
            this.ewtxtBancoNombre._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtBancoNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtBancoNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtBancoNombre._SoloNumeros = false;
            this.ewtxtBancoNombre._Tactil_Teclat_Numeric = false;
            this.ewtxtBancoNombre._Tooltip = "";
            this.ewtxtBancoNombre._UsuarioPermiteConfigUser = false;
            this.ewtxtBancoNombre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtBancoNombre.Location = new System.Drawing.Point(92, 2);
            this.ewtxtBancoNombre.Name = "ewtxtBancoNombre";
            this.ewtxtBancoNombre.Size = new System.Drawing.Size(383, 24);
            this.ewtxtBancoNombre.TabIndex = 12;
            // 
            // ewpanelBancoDireccion
            // 
            this.ewpanelBancoDireccion.Controls.Add(this.ewlblBancoDireccion);
            this.ewpanelBancoDireccion.Controls.Add(this.ewtxtBancoDireccion);
            this.ewpanelBancoDireccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelBancoDireccion.Location = new System.Drawing.Point(3, 75);
            this.ewpanelBancoDireccion.Name = "ewpanelBancoDireccion";
            this.ewpanelBancoDireccion.Size = new System.Drawing.Size(478, 30);
            this.ewpanelBancoDireccion.TabIndex = 3;
            // 
            // ewlblBancoDireccion
            // 
            this.ewlblBancoDireccion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblBancoDireccion.AutoSize = true;
            this.ewlblBancoDireccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblBancoDireccion.Location = new System.Drawing.Point(9, 6);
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
            this.ewtxtBancoDireccion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtBancoDireccion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtBancoDireccion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtBancoDireccion._SoloNumeros = false;
            this.ewtxtBancoDireccion._Tactil_Teclat_Numeric = false;
            this.ewtxtBancoDireccion._Tooltip = "";
            this.ewtxtBancoDireccion._UsuarioPermiteConfigUser = false;
            this.ewtxtBancoDireccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtBancoDireccion.Location = new System.Drawing.Point(92, 2);
            this.ewtxtBancoDireccion.Name = "ewtxtBancoDireccion";
            this.ewtxtBancoDireccion.Size = new System.Drawing.Size(383, 24);
            this.ewtxtBancoDireccion.TabIndex = 13;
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
            this.ewpanelBancoPoblacion.Size = new System.Drawing.Size(478, 30);
            this.ewpanelBancoPoblacion.TabIndex = 4;
            // 
            // ewlblBancoCodpos
            // 
            this.ewlblBancoCodpos._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblBancoCodpos.AutoSize = true;
            this.ewlblBancoCodpos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblBancoCodpos.Location = new System.Drawing.Point(9, 6);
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
            this.txtCodPosBanco._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtCodPosBanco._ColumnasMultiLine")));
            this.txtCodPosBanco._Concepto = "poblacion";
            this.txtCodPosBanco._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCodPosBanco._CrearManteSiCodigoNoExiste = true;
            this.txtCodPosBanco._Database = "gestion";
            this.txtCodPosBanco._DesactivarRespuestasAutomaticas = false;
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
            this.txtCodPosBanco.Location = new System.Drawing.Point(91, 2);
            this.txtCodPosBanco.Margin = new System.Windows.Forms.Padding(2);
            this.txtCodPosBanco.Name = "txtCodPosBanco";
            this.txtCodPosBanco.Size = new System.Drawing.Size(137, 25);
            this.txtCodPosBanco.TabIndex = 14;
            // 
            // ewlblBancoPoblacion
            // 
            this.ewlblBancoPoblacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblBancoPoblacion.AutoSize = true;
            this.ewlblBancoPoblacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblBancoPoblacion.Location = new System.Drawing.Point(229, 6);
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
            this.ewtxtBancoPoblacion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtBancoPoblacion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtBancoPoblacion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtBancoPoblacion._SoloNumeros = false;
            this.ewtxtBancoPoblacion._Tactil_Teclat_Numeric = false;
            this.ewtxtBancoPoblacion._Tooltip = "";
            this.ewtxtBancoPoblacion._UsuarioPermiteConfigUser = false;
            this.ewtxtBancoPoblacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtBancoPoblacion.Location = new System.Drawing.Point(299, 2);
            this.ewtxtBancoPoblacion.Name = "ewtxtBancoPoblacion";
            this.ewtxtBancoPoblacion.Size = new System.Drawing.Size(176, 24);
            this.ewtxtBancoPoblacion.TabIndex = 15;
            // 
            // ProveedorPaginaGeneralDatosContacto
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewFlowPanelDatosContacto);
            this.Name = "ProveedorPaginaGeneralDatosContacto";
            this.Size = new System.Drawing.Size(973, 479);
            this.ewFlowPanelDatosContacto.ResumeLayout(false);
            this.ewFlowPanelDatosContacto.PerformLayout();
            this.ewFlowPanelDatosContactoDomicilio.ResumeLayout(false);
            this.ewFlowPanelDatosContactoDomicilio.PerformLayout();
            this.ewPanelTituloGeneralesDatosDomicilio.ResumeLayout(false);
            this.ewpanelDireccion.ResumeLayout(false);
            this.ewpanelDireccion.PerformLayout();
            this.ewpanelPobProv.ResumeLayout(false);
            this.ewpanelPobProv.PerformLayout();
            this.ewpanelPais.ResumeLayout(false);
            this.ewpanelPais.PerformLayout();
            this.TituloDatosContacto.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ewpanelEmails.ResumeLayout(false);
            this.ewpanelEmails.PerformLayout();
            this.ewpanel3.ResumeLayout(false);
            this.ewpanel3.PerformLayout();
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewPanelTituloVarios.ResumeLayout(false);
            this.ewPanelTituloDatosContactoDatosBancarios.ResumeLayout(false);
            this.ewFlowPanelDatosContactosVarios.ResumeLayout(false);
            this.ewFlowPanelDatosContactosVarios.PerformLayout();
            this.ewpanelIdioma.ResumeLayout(false);
            this.ewpanelIdioma.PerformLayout();
            this.ewFlowFlowPanelDatosContactoDatosBancarios.ResumeLayout(false);
            this.ewpanelCuentaBanco.ResumeLayout(false);
            this.ewpanelCuentaBanco.PerformLayout();
            this.ewpanelBancoNombre.ResumeLayout(false);
            this.ewpanelBancoNombre.PerformLayout();
            this.ewpanelBancoDireccion.ResumeLayout(false);
            this.ewpanelBancoDireccion.PerformLayout();
            this.ewpanelBancoPoblacion.ResumeLayout(false);
            this.ewpanelBancoPoblacion.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelDatosContacto;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelDatosContactoDomicilio;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloGeneralesDatosDomicilio;
        private brinoria.objetos.ewpanel ewpanelDireccion;
        private brinoria.botones.btDireccionesProveedor btDireccionesProveedor;
        private brinoria.objetos.ewlabel ewlblDireccion;
        private brinoria.objetos.ewtextbox ewtxtDireccion;
        private brinoria.objetos.ewlabel ewLblTelefono;
        private brinoria.objetos.ewlabel ewlblCodPos;
        private brinoria.objetos.ewtextbox ewtxtTelefono;
        private brinoria.txtbox.UserControls.txtCodPos txtCodPos;
        private brinoria.objetos.ewpanel ewpanelPobProv;
        private brinoria.objetos.ewlabel ewlblPoblacion;
        private brinoria.objetos.ewtextbox ewtxtPoblacion;
        private brinoria.objetos.ewtextbox ewtxtProvincia;
        private brinoria.objetos.ewlabel ewlblProvincia;
        private brinoria.objetos.ewpanel ewpanelPais;
        private brinoria.objetos.ewbutton ewbtGoogleMaps;
        private brinoria.objetos.ewlabel ewlblPais;
        private brinoria.txtbox.UserControls.txtPaises txtPais;
        private brinoria.objetos.ewpanel ewpanelEmails;
        private brinoria.objetos.ewlabel ewlblEmail;
        private brinoria.txtbox.UserControls.txtEmail ewtxtEmail;
        private brinoria.objetos.ewpanel ewpanel3;
        private brinoria.txtbox.UserControls.txtWeb txtWeb;
        private brinoria.objetos.ewlabel ewlblHttp;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewpanel ewpanelWeb;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelDatosContactoDatosBancariosYVarios;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowFlowPanelDatosContactoDatosBancarios;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDatosContactoDatosBancarios;
        private brinoria.objetos.ewpanel ewpanelCuentaBanco;
        private brinoria.objetos.ewlabel ewlblCuenta;
        private brinoria.txtbox.UserControls.txtCuentaBancariaProveedor txtCuentaBancaria;
        private brinoria.objetos.ewpanel ewpanelBancoNombre;
        private brinoria.objetos.ewlabel ewlblBanco;
        private brinoria.objetos.ewtextbox ewtxtBancoNombre;
        private brinoria.objetos.ewpanel ewpanelBancoDireccion;
        private brinoria.objetos.ewlabel ewlblBancoDireccion;
        private brinoria.objetos.ewtextbox ewtxtBancoDireccion;
        private brinoria.objetos.ewpanel ewpanelBancoPoblacion;
        private brinoria.objetos.ewlabel ewlblBancoCodpos;
        private brinoria.txtbox.UserControls.txtCodPos txtCodPosBanco;
        private brinoria.objetos.ewlabel ewlblBancoPoblacion;
        private brinoria.objetos.ewtextbox ewtxtBancoPoblacion;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelDatosContactosVarios;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloVarios;
        private brinoria.objetos.ewpanel ewpanelIdioma;
        private brinoria.objetos.ewlabel ewlblIdioma;
        private brinoria.txtbox.UserControls.txtIdioma txtIdioma;
        private brinoria.objetos.ewpanel ewpanelVendedor;
        private brinoria.objetos.ewpanel ewpanelFechaAltaBaja;
        private brinoria.objetos.ewpanel ewpanelAgencia;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.UserControls.ewPanelTitulo TituloDatosContacto;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewlabel lblContacto;
        private brinoria.objetos.ewtextbox ewtxtContacto;
    }
}

namespace gardenix.fideliza.Visual.Forms
{
    partial class frmTarjetasFideliza
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén usando.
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

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTarjetasFideliza));
            this.cmdActivar = new brinoria.objetos.ewbutton();
            this.ewtxtDireccion = new brinoria.objetos.ewtextbox();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewtxtPoblacion = new brinoria.objetos.ewtextbox();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.ewtxtProvincia = new brinoria.objetos.ewtextbox();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.ewlabel6 = new brinoria.objetos.ewlabel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewtxtTelefono = new brinoria.objetos.ewtextbox();
            this.ewlblTelefono = new brinoria.objetos.ewlabel();
            this.ewlabel8 = new brinoria.objetos.ewlabel();
            this.txtPaises = new brinoria.txtbox.UserControls.txtPaises();
            this.txtCodPos = new brinoria.txtbox.UserControls.txtCodPos();
            this.ewlblCodigo = new brinoria.objetos.ewlabel();
            this.ewtxtCodigo = new brinoria.objetos.ewtextbox();
            this.ewtxtEmpresa = new brinoria.objetos.ewtextbox();
            this.ewlblEmpresa = new brinoria.objetos.ewlabel();
            this.ewtxtNombre = new brinoria.objetos.ewtextbox();
            this.ewlblNombre = new brinoria.objetos.ewlabel();
            this.ewtxtApellido1 = new brinoria.objetos.ewtextbox();
            this.ewlblApellido1 = new brinoria.objetos.ewlabel();
            this.ewtxtApellido2 = new brinoria.objetos.ewtextbox();
            this.ewlblApellido2 = new brinoria.objetos.ewlabel();
            this.ewFecha = new brinoria.objetos.ewdate();
            this.ewlblFecha = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewtxtCif = new brinoria.txtbox.Clases.ewTxtCIF();
            this.spPuntos = new brinoria.objetos.ewnumericupdown();
            this.ewlblPuntos = new brinoria.objetos.ewlabel();
            this.ewtxtMovil = new brinoria.objetos.ewtextbox();
            this.ewlblMovil = new brinoria.objetos.ewlabel();
            this.ewtxtFax = new brinoria.objetos.ewtextbox();
            this.ewlblFax = new brinoria.objetos.ewlabel();
            this.lblAviso = new brinoria.objetos.ewlabel();
            this.ewlblSexo = new brinoria.objetos.ewlabel();
            this.ewcmbSexo = new brinoria.objetos.ewcombobox();
            this.ewlblHijos = new brinoria.objetos.ewlabel();
            this.spHijos = new brinoria.objetos.ewnumericupdown();
            this.cmdAlta = new brinoria.objetos.ewbutton();
            this.ewPanelAlta = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelEmail = new brinoria.objetos.ewpanel();
            this.ewtxtEmail = new brinoria.txtbox.UserControls.txtEmail();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spPuntos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spHijos)).BeginInit();
            this.ewPanelAlta._Panel.SuspendLayout();
            this.ewPanelAlta.SuspendLayout();
            this.ewpanelEmail.SuspendLayout();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(600, 481);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            this.btSalir1.TabIndex = 3;
            // 
            // cmdActivar
            // 
            this.cmdActivar._Tooltip = "";
            this.cmdActivar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdActivar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.cmdActivar.Location = new System.Drawing.Point(12, 481);
            this.cmdActivar.Name = "cmdActivar";
            this.cmdActivar.Size = new System.Drawing.Size(120, 44);
            this.cmdActivar.TabIndex = 1;
            this.cmdActivar.Text = "Activar";
            this.cmdActivar.Click += new System.EventHandler(this.cmdActivar_Click);
            // 
            // ewtxtDireccion
            // 
            this.ewtxtDireccion._CanChangeStyle = false;
            this.ewtxtDireccion._NoMostrarTecladoTactil = false;
            this.ewtxtDireccion._PasswordChar = '\0';
            this.ewtxtDireccion._SoloNumeros = false;
            this.ewtxtDireccion._Tactil_Teclat_Numeric = false;
            this.ewtxtDireccion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtxtDireccion.Location = new System.Drawing.Point(174, 244);
            this.ewtxtDireccion.Margin = new System.Windows.Forms.Padding(2);
            this.ewtxtDireccion.MaxLength = 50;
            this.ewtxtDireccion.Name = "ewtxtDireccion";
            this.ewtxtDireccion.Size = new System.Drawing.Size(506, 22);
            this.ewtxtDireccion.TabIndex = 25;
            // 
            // ewlabel3
            // 
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(13, 247);
            this.ewlabel3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(65, 17);
            this.ewlabel3.TabIndex = 24;
            this.ewlabel3.Text = "Dirección:";
            // 
            // ewtxtPoblacion
            // 
            this.ewtxtPoblacion._CanChangeStyle = false;
            this.ewtxtPoblacion._NoMostrarTecladoTactil = false;
            this.ewtxtPoblacion._PasswordChar = '\0';
            this.ewtxtPoblacion._SoloNumeros = false;
            this.ewtxtPoblacion._Tactil_Teclat_Numeric = false;
            this.ewtxtPoblacion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtxtPoblacion.Location = new System.Drawing.Point(174, 270);
            this.ewtxtPoblacion.Margin = new System.Windows.Forms.Padding(2);
            this.ewtxtPoblacion.MaxLength = 30;
            this.ewtxtPoblacion.Name = "ewtxtPoblacion";
            this.ewtxtPoblacion.Size = new System.Drawing.Size(506, 22);
            this.ewtxtPoblacion.TabIndex = 27;
            // 
            // ewlabel5
            // 
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel5.Location = new System.Drawing.Point(13, 272);
            this.ewlabel5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(68, 17);
            this.ewlabel5.TabIndex = 26;
            this.ewlabel5.Text = "Población:";
            // 
            // ewtxtProvincia
            // 
            this.ewtxtProvincia._CanChangeStyle = false;
            this.ewtxtProvincia._NoMostrarTecladoTactil = false;
            this.ewtxtProvincia._PasswordChar = '\0';
            this.ewtxtProvincia._SoloNumeros = false;
            this.ewtxtProvincia._Tactil_Teclat_Numeric = false;
            this.ewtxtProvincia.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtxtProvincia.Location = new System.Drawing.Point(174, 298);
            this.ewtxtProvincia.Margin = new System.Windows.Forms.Padding(2);
            this.ewtxtProvincia.MaxLength = 30;
            this.ewtxtProvincia.Name = "ewtxtProvincia";
            this.ewtxtProvincia.Size = new System.Drawing.Size(506, 22);
            this.ewtxtProvincia.TabIndex = 29;
            // 
            // ewlabel4
            // 
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(13, 298);
            this.ewlabel4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(63, 17);
            this.ewlabel4.TabIndex = 28;
            this.ewlabel4.Text = "Provincia:";
            // 
            // ewlabel6
            // 
            this.ewlabel6.AutoSize = true;
            this.ewlabel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel6.Location = new System.Drawing.Point(13, 219);
            this.ewlabel6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewlabel6.Name = "ewlabel6";
            this.ewlabel6.Size = new System.Drawing.Size(77, 17);
            this.ewlabel6.TabIndex = 20;
            this.ewlabel6.Text = "Cód. Postal:";
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(14, 329);
            this.ewlabel1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(34, 17);
            this.ewlabel1.TabIndex = 30;
            this.ewlabel1.Text = "País:";
            // 
            // ewtxtTelefono
            // 
            this.ewtxtTelefono._CanChangeStyle = false;
            this.ewtxtTelefono._NoMostrarTecladoTactil = false;
            this.ewtxtTelefono._PasswordChar = '\0';
            this.ewtxtTelefono._SoloNumeros = false;
            this.ewtxtTelefono._Tactil_Teclat_Numeric = false;
            this.ewtxtTelefono.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtxtTelefono.Location = new System.Drawing.Point(174, 188);
            this.ewtxtTelefono.Margin = new System.Windows.Forms.Padding(2);
            this.ewtxtTelefono.MaxLength = 20;
            this.ewtxtTelefono.Name = "ewtxtTelefono";
            this.ewtxtTelefono.Size = new System.Drawing.Size(137, 22);
            this.ewtxtTelefono.TabIndex = 17;
            // 
            // ewlblTelefono
            // 
            this.ewlblTelefono.AutoSize = true;
            this.ewlblTelefono.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTelefono.Location = new System.Drawing.Point(13, 190);
            this.ewlblTelefono.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewlblTelefono.Name = "ewlblTelefono";
            this.ewlblTelefono.Size = new System.Drawing.Size(62, 17);
            this.ewlblTelefono.TabIndex = 16;
            this.ewlblTelefono.Text = "Teléfono:";
            // 
            // ewlabel8
            // 
            this.ewlabel8.AutoSize = true;
            this.ewlabel8.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel8.Location = new System.Drawing.Point(13, 163);
            this.ewlabel8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewlabel8.Name = "ewlabel8";
            this.ewlabel8.Size = new System.Drawing.Size(42, 17);
            this.ewlabel8.TabIndex = 14;
            this.ewlabel8.Text = "Email:";
            // 
            // txtPaises
            // 
            this.txtPaises._Alto_Despleg_Combo = 106;
            this.txtPaises._Ancho_Despleg_Combo = 197;
            this.txtPaises._Autoload_Mante_FirstValue = false;
            this.txtPaises._CaracterAncho = ' ';
            this.txtPaises._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtPaises._Expandir = false;
            this.txtPaises._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPaises._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtPaises._ListaTodosCodigos")));
            this.txtPaises._Mostrar_Mensaje = true;
            this.txtPaises._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtPaises.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPaises.Location = new System.Drawing.Point(174, 324);
            this.txtPaises.Margin = new System.Windows.Forms.Padding(2);
            this.txtPaises.Name = "txtPaises";
            this.txtPaises.Size = new System.Drawing.Size(330, 25);
            this.txtPaises.TabIndex = 31;
            // 
            // txtCodPos
            // 
            this.txtCodPos._Alto_Despleg_Combo = 106;
            this.txtCodPos._Ancho_Despleg_Combo = 197;
            this.txtCodPos._Autoload_Mante_FirstValue = false;
            this.txtCodPos._Browser_Campo_Predet = "poblacion";
            this.txtCodPos._Browser_Campos = "codigo,poblacion,provincia";
            this.txtCodPos._Browser_Clave = "codigo,poblacion,provincia";
            this.txtCodPos._Browser_Database = "GESTION";
            this.txtCodPos._Browser_Tabla = "CODPOS";
            this.txtCodPos._Browser_Titulo = "Listado de códigos postales";
            this.txtCodPos._Browser_Titulos_Campos = "Código, Población, Provincia";
            this.txtCodPos._CaracterAncho = ' ';
            this.txtCodPos._Clave = "CODIGO";
            this.txtCodPos._CodigosDiccionarioBrowser = false;
            this.txtCodPos._Concepto = "poblacion";
            this.txtCodPos._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCodPos._Database = "GESTION";
            this.txtCodPos._Esconder_Label = true;
            this.txtCodPos._Expandir = false;
            this.txtCodPos._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCodPos._Len = 5;
            this.txtCodPos._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCodPos._ListaTodosCodigos")));
            this.txtCodPos._Mante = "CODPOS";
            this.txtCodPos._Mensaje_No_Existe = "El código postal no existe";
            this.txtCodPos._Mostrar_Mensaje = true;
            this.txtCodPos._Nombre = "NOMBRE";
            this.txtCodPos._Relleno = '0';
            this.txtCodPos._Tabla = "CODPOS";
            this.txtCodPos._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCodPos._Valor_Vacio = true;
            this.txtCodPos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCodPos.Location = new System.Drawing.Point(174, 214);
            this.txtCodPos.Margin = new System.Windows.Forms.Padding(2);
            this.txtCodPos.Name = "txtCodPos";
            this.txtCodPos.Size = new System.Drawing.Size(292, 25);
            this.txtCodPos.TabIndex = 21;
            this.txtCodPos._Browser_Click_After += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Browser_After(this.txtCodPos__Browser_Click_After);
            // 
            // ewlblCodigo
            // 
            this.ewlblCodigo.AutoSize = true;
            this.ewlblCodigo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblCodigo.Location = new System.Drawing.Point(13, 33);
            this.ewlblCodigo.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewlblCodigo.Name = "ewlblCodigo";
            this.ewlblCodigo.Size = new System.Drawing.Size(54, 17);
            this.ewlblCodigo.TabIndex = 0;
            this.ewlblCodigo.Text = "Código:";
            // 
            // ewtxtCodigo
            // 
            this.ewtxtCodigo._CanChangeStyle = false;
            this.ewtxtCodigo._NoMostrarTecladoTactil = false;
            this.ewtxtCodigo._PasswordChar = '\0';
            this.ewtxtCodigo._SoloNumeros = true;
            this.ewtxtCodigo._Tactil_Teclat_Numeric = false;
            this.ewtxtCodigo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtxtCodigo.Location = new System.Drawing.Point(174, 30);
            this.ewtxtCodigo.Name = "ewtxtCodigo";
            this.ewtxtCodigo.Size = new System.Drawing.Size(148, 22);
            this.ewtxtCodigo.TabIndex = 1;
            this.ewtxtCodigo.Leave += new System.EventHandler(this.ewtxtCodigo_Leave);
            // 
            // ewtxtEmpresa
            // 
            this.ewtxtEmpresa._CanChangeStyle = false;
            this.ewtxtEmpresa._NoMostrarTecladoTactil = false;
            this.ewtxtEmpresa._PasswordChar = '\0';
            this.ewtxtEmpresa._SoloNumeros = false;
            this.ewtxtEmpresa._Tactil_Teclat_Numeric = false;
            this.ewtxtEmpresa.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtxtEmpresa.Location = new System.Drawing.Point(174, 57);
            this.ewtxtEmpresa.Margin = new System.Windows.Forms.Padding(2);
            this.ewtxtEmpresa.MaxLength = 30;
            this.ewtxtEmpresa.Name = "ewtxtEmpresa";
            this.ewtxtEmpresa.Size = new System.Drawing.Size(306, 22);
            this.ewtxtEmpresa.TabIndex = 5;
            // 
            // ewlblEmpresa
            // 
            this.ewlblEmpresa.AutoSize = true;
            this.ewlblEmpresa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblEmpresa.Location = new System.Drawing.Point(13, 59);
            this.ewlblEmpresa.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewlblEmpresa.Name = "ewlblEmpresa";
            this.ewlblEmpresa.Size = new System.Drawing.Size(62, 17);
            this.ewlblEmpresa.TabIndex = 4;
            this.ewlblEmpresa.Text = "Empresa:";
            // 
            // ewtxtNombre
            // 
            this.ewtxtNombre._CanChangeStyle = false;
            this.ewtxtNombre._NoMostrarTecladoTactil = false;
            this.ewtxtNombre._PasswordChar = '\0';
            this.ewtxtNombre._SoloNumeros = false;
            this.ewtxtNombre._Tactil_Teclat_Numeric = false;
            this.ewtxtNombre.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtxtNombre.Location = new System.Drawing.Point(174, 83);
            this.ewtxtNombre.Margin = new System.Windows.Forms.Padding(2);
            this.ewtxtNombre.MaxLength = 30;
            this.ewtxtNombre.Name = "ewtxtNombre";
            this.ewtxtNombre.Size = new System.Drawing.Size(506, 22);
            this.ewtxtNombre.TabIndex = 9;
            // 
            // ewlblNombre
            // 
            this.ewlblNombre.AutoSize = true;
            this.ewlblNombre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblNombre.Location = new System.Drawing.Point(13, 85);
            this.ewlblNombre.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewlblNombre.Name = "ewlblNombre";
            this.ewlblNombre.Size = new System.Drawing.Size(60, 17);
            this.ewlblNombre.TabIndex = 8;
            this.ewlblNombre.Text = "Nombre:";
            // 
            // ewtxtApellido1
            // 
            this.ewtxtApellido1._CanChangeStyle = false;
            this.ewtxtApellido1._NoMostrarTecladoTactil = false;
            this.ewtxtApellido1._PasswordChar = '\0';
            this.ewtxtApellido1._SoloNumeros = false;
            this.ewtxtApellido1._Tactil_Teclat_Numeric = false;
            this.ewtxtApellido1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtxtApellido1.Location = new System.Drawing.Point(174, 109);
            this.ewtxtApellido1.Margin = new System.Windows.Forms.Padding(2);
            this.ewtxtApellido1.MaxLength = 30;
            this.ewtxtApellido1.Name = "ewtxtApellido1";
            this.ewtxtApellido1.Size = new System.Drawing.Size(506, 22);
            this.ewtxtApellido1.TabIndex = 11;
            // 
            // ewlblApellido1
            // 
            this.ewlblApellido1.AutoSize = true;
            this.ewlblApellido1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblApellido1.Location = new System.Drawing.Point(13, 111);
            this.ewlblApellido1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewlblApellido1.Name = "ewlblApellido1";
            this.ewlblApellido1.Size = new System.Drawing.Size(100, 17);
            this.ewlblApellido1.TabIndex = 10;
            this.ewlblApellido1.Text = "Primer apellido:";
            // 
            // ewtxtApellido2
            // 
            this.ewtxtApellido2._CanChangeStyle = false;
            this.ewtxtApellido2._NoMostrarTecladoTactil = false;
            this.ewtxtApellido2._PasswordChar = '\0';
            this.ewtxtApellido2._SoloNumeros = false;
            this.ewtxtApellido2._Tactil_Teclat_Numeric = false;
            this.ewtxtApellido2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtxtApellido2.Location = new System.Drawing.Point(174, 135);
            this.ewtxtApellido2.Margin = new System.Windows.Forms.Padding(2);
            this.ewtxtApellido2.MaxLength = 30;
            this.ewtxtApellido2.Name = "ewtxtApellido2";
            this.ewtxtApellido2.Size = new System.Drawing.Size(506, 22);
            this.ewtxtApellido2.TabIndex = 13;
            // 
            // ewlblApellido2
            // 
            this.ewlblApellido2.AutoSize = true;
            this.ewlblApellido2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblApellido2.Location = new System.Drawing.Point(13, 137);
            this.ewlblApellido2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewlblApellido2.Name = "ewlblApellido2";
            this.ewlblApellido2.Size = new System.Drawing.Size(114, 17);
            this.ewlblApellido2.TabIndex = 12;
            this.ewlblApellido2.Text = "Segundo apellido:";
            // 
            // ewFecha
            // 
            this.ewFecha._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewFecha._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewFecha._Intervalo_Ejercicio = false;
            this.ewFecha.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewFecha.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ewFecha.Location = new System.Drawing.Point(174, 355);
            this.ewFecha.Name = "ewFecha";
            this.ewFecha.Size = new System.Drawing.Size(200, 22);
            this.ewFecha.TabIndex = 33;
            // 
            // ewlblFecha
            // 
            this.ewlblFecha.AutoSize = true;
            this.ewlblFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFecha.Location = new System.Drawing.Point(14, 359);
            this.ewlblFecha.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewlblFecha.Name = "ewlblFecha";
            this.ewlblFecha.Size = new System.Drawing.Size(130, 17);
            this.ewlblFecha.TabIndex = 32;
            this.ewlblFecha.Text = "Fecha de nacimiento:";
            // 
            // ewlabel2
            // 
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(490, 58);
            this.ewlabel2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(30, 17);
            this.ewlabel2.TabIndex = 6;
            this.ewlabel2.Text = "NIF:";
            // 
            // ewtxtCif
            // 
            this.ewtxtCif._CanChangeStyle = false;
            this.ewtxtCif._NoMostrarTecladoTactil = false;
            this.ewtxtCif._PasswordChar = '\0';
            this.ewtxtCif._SoloNumeros = false;
            this.ewtxtCif._Tactil_Teclat_Numeric = false;
            this.ewtxtCif.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtxtCif.Location = new System.Drawing.Point(532, 57);
            this.ewtxtCif.Name = "ewtxtCif";
            this.ewtxtCif.Size = new System.Drawing.Size(148, 22);
            this.ewtxtCif.TabIndex = 7;
            // 
            // spPuntos
            // 
            this.spPuntos._ReadOnly = true;
            this.spPuntos._SelectOnEntry = false;
            this.spPuntos.BackColor = System.Drawing.SystemColors.Window;
            this.spPuntos.Enabled = false;
            this.spPuntos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.spPuntos.ForeColor = System.Drawing.SystemColors.ControlText;
            this.spPuntos.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spPuntos.Location = new System.Drawing.Point(532, 30);
            this.spPuntos.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.spPuntos.Name = "spPuntos";
            this.spPuntos.ReadOnly = true;
            this.spPuntos.Size = new System.Drawing.Size(148, 22);
            this.spPuntos.TabIndex = 3;
            this.spPuntos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.spPuntos.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlblPuntos
            // 
            this.ewlblPuntos.AutoSize = true;
            this.ewlblPuntos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlblPuntos.Location = new System.Drawing.Point(402, 32);
            this.ewlblPuntos.Name = "ewlblPuntos";
            this.ewlblPuntos.Size = new System.Drawing.Size(122, 16);
            this.ewlblPuntos.TabIndex = 2;
            this.ewlblPuntos.Text = "Puntos disponibles:";
            // 
            // ewtxtMovil
            // 
            this.ewtxtMovil._CanChangeStyle = false;
            this.ewtxtMovil._NoMostrarTecladoTactil = false;
            this.ewtxtMovil._PasswordChar = '\0';
            this.ewtxtMovil._SoloNumeros = false;
            this.ewtxtMovil._Tactil_Teclat_Numeric = false;
            this.ewtxtMovil.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtxtMovil.Location = new System.Drawing.Point(532, 188);
            this.ewtxtMovil.Margin = new System.Windows.Forms.Padding(2);
            this.ewtxtMovil.MaxLength = 20;
            this.ewtxtMovil.Name = "ewtxtMovil";
            this.ewtxtMovil.Size = new System.Drawing.Size(148, 22);
            this.ewtxtMovil.TabIndex = 19;
            // 
            // ewlblMovil
            // 
            this.ewlblMovil.AutoSize = true;
            this.ewlblMovil.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblMovil.Location = new System.Drawing.Point(481, 190);
            this.ewlblMovil.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewlblMovil.Name = "ewlblMovil";
            this.ewlblMovil.Size = new System.Drawing.Size(43, 17);
            this.ewlblMovil.TabIndex = 18;
            this.ewlblMovil.Text = "Móvil:";
            // 
            // ewtxtFax
            // 
            this.ewtxtFax._CanChangeStyle = false;
            this.ewtxtFax._NoMostrarTecladoTactil = false;
            this.ewtxtFax._PasswordChar = '\0';
            this.ewtxtFax._SoloNumeros = false;
            this.ewtxtFax._Tactil_Teclat_Numeric = false;
            this.ewtxtFax.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtxtFax.Location = new System.Drawing.Point(532, 217);
            this.ewtxtFax.Margin = new System.Windows.Forms.Padding(2);
            this.ewtxtFax.MaxLength = 20;
            this.ewtxtFax.Name = "ewtxtFax";
            this.ewtxtFax.Size = new System.Drawing.Size(148, 22);
            this.ewtxtFax.TabIndex = 23;
            // 
            // ewlblFax
            // 
            this.ewlblFax.AutoSize = true;
            this.ewlblFax.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFax.Location = new System.Drawing.Point(494, 219);
            this.ewlblFax.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewlblFax.Name = "ewlblFax";
            this.ewlblFax.Size = new System.Drawing.Size(30, 17);
            this.ewlblFax.TabIndex = 22;
            this.ewlblFax.Text = "Fax:";
            // 
            // lblAviso
            // 
            this.lblAviso.AutoSize = true;
            this.lblAviso.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblAviso.Location = new System.Drawing.Point(184, 421);
            this.lblAviso.Name = "lblAviso";
            this.lblAviso.Size = new System.Drawing.Size(276, 16);
            this.lblAviso.TabIndex = 38;
            this.lblAviso.Text = "Por cada 1 € = 1 punto fidelización de clientes";
            // 
            // ewlblSexo
            // 
            this.ewlblSexo.AutoSize = true;
            this.ewlblSexo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblSexo.Location = new System.Drawing.Point(13, 385);
            this.ewlblSexo.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewlblSexo.Name = "ewlblSexo";
            this.ewlblSexo.Size = new System.Drawing.Size(39, 17);
            this.ewlblSexo.TabIndex = 34;
            this.ewlblSexo.Text = "Sexo:";
            // 
            // ewcmbSexo
            // 
            this.ewcmbSexo._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbSexo._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbSexo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbSexo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcmbSexo.FormattingEnabled = true;
            this.ewcmbSexo.Location = new System.Drawing.Point(174, 383);
            this.ewcmbSexo.Name = "ewcmbSexo";
            this.ewcmbSexo.Size = new System.Drawing.Size(121, 24);
            this.ewcmbSexo.TabIndex = 35;
            // 
            // ewlblHijos
            // 
            this.ewlblHijos.AutoSize = true;
            this.ewlblHijos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlblHijos.Location = new System.Drawing.Point(499, 386);
            this.ewlblHijos.Name = "ewlblHijos";
            this.ewlblHijos.Size = new System.Drawing.Size(41, 16);
            this.ewlblHijos.TabIndex = 36;
            this.ewlblHijos.Text = "Hijos:";
            // 
            // spHijos
            // 
            this.spHijos._ReadOnly = false;
            this.spHijos._SelectOnEntry = false;
            this.spHijos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.spHijos.Location = new System.Drawing.Point(600, 385);
            this.spHijos.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.spHijos.Name = "spHijos";
            this.spHijos.Size = new System.Drawing.Size(80, 22);
            this.spHijos.TabIndex = 37;
            this.spHijos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.spHijos.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // cmdAlta
            // 
            this.cmdAlta._Tooltip = "";
            this.cmdAlta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdAlta.Font = new System.Drawing.Font("Arial", 9.5F);
            this.cmdAlta.Location = new System.Drawing.Point(474, 481);
            this.cmdAlta.Name = "cmdAlta";
            this.cmdAlta.Size = new System.Drawing.Size(120, 44);
            this.cmdAlta.TabIndex = 2;
            this.cmdAlta.Text = "Alta";
            this.cmdAlta.Click += new System.EventHandler(this.cmdAlta_Click);
            // 
            // ewPanelAlta
            // 
            this.ewPanelAlta._Panel.AllowDrop = true;
            this.ewPanelAlta._Panel.Controls.Add(this.ewpanelEmail);
            this.ewPanelAlta._Panel.Controls.Add(this.ewlblFax);
            this.ewPanelAlta._Panel.Controls.Add(this.ewlblMovil);
            this.ewPanelAlta._Panel.Controls.Add(this.ewlabel2);
            this.ewPanelAlta._Panel.Controls.Add(this.lblAviso);
            this.ewPanelAlta._Panel.Controls.Add(this.ewlabel6);
            this.ewPanelAlta._Panel.Controls.Add(this.ewlblSexo);
            this.ewPanelAlta._Panel.Controls.Add(this.ewtxtDireccion);
            this.ewPanelAlta._Panel.Controls.Add(this.ewcmbSexo);
            this.ewPanelAlta._Panel.Controls.Add(this.ewlabel3);
            this.ewPanelAlta._Panel.Controls.Add(this.ewlblHijos);
            this.ewPanelAlta._Panel.Controls.Add(this.ewtxtPoblacion);
            this.ewPanelAlta._Panel.Controls.Add(this.spHijos);
            this.ewPanelAlta._Panel.Controls.Add(this.ewlabel5);
            this.ewPanelAlta._Panel.Controls.Add(this.ewtxtProvincia);
            this.ewPanelAlta._Panel.Controls.Add(this.ewtxtFax);
            this.ewPanelAlta._Panel.Controls.Add(this.ewlabel4);
            this.ewPanelAlta._Panel.Controls.Add(this.ewlabel1);
            this.ewPanelAlta._Panel.Controls.Add(this.ewtxtMovil);
            this.ewPanelAlta._Panel.Controls.Add(this.ewtxtTelefono);
            this.ewPanelAlta._Panel.Controls.Add(this.ewlblPuntos);
            this.ewPanelAlta._Panel.Controls.Add(this.ewlblTelefono);
            this.ewPanelAlta._Panel.Controls.Add(this.spPuntos);
            this.ewPanelAlta._Panel.Controls.Add(this.ewlabel8);
            this.ewPanelAlta._Panel.Controls.Add(this.ewtxtCif);
            this.ewPanelAlta._Panel.Controls.Add(this.txtPaises);
            this.ewPanelAlta._Panel.Controls.Add(this.txtCodPos);
            this.ewPanelAlta._Panel.Controls.Add(this.ewlblFecha);
            this.ewPanelAlta._Panel.Controls.Add(this.ewlblCodigo);
            this.ewPanelAlta._Panel.Controls.Add(this.ewFecha);
            this.ewPanelAlta._Panel.Controls.Add(this.ewtxtCodigo);
            this.ewPanelAlta._Panel.Controls.Add(this.ewlblApellido2);
            this.ewPanelAlta._Panel.Controls.Add(this.ewtxtEmpresa);
            this.ewPanelAlta._Panel.Controls.Add(this.ewtxtApellido2);
            this.ewPanelAlta._Panel.Controls.Add(this.ewlblEmpresa);
            this.ewPanelAlta._Panel.Controls.Add(this.ewlblApellido1);
            this.ewPanelAlta._Panel.Controls.Add(this.ewtxtNombre);
            this.ewPanelAlta._Panel.Controls.Add(this.ewtxtApellido1);
            this.ewPanelAlta._Panel.Controls.Add(this.ewlblNombre);
            this.ewPanelAlta._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelAlta._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelAlta._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelAlta._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelAlta._Panel.Name = "_Panel";
            this.ewPanelAlta._Panel.Size = new System.Drawing.Size(687, 464);
            this.ewPanelAlta._Panel.TabIndex = 1;
            this.ewPanelAlta._Titulo = "Alta de tarjetas";
            this.ewPanelAlta.AllowDrop = true;
            this.ewPanelAlta.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelAlta.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.ewPanelAlta.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewPanelAlta.Location = new System.Drawing.Point(12, 9);
            this.ewPanelAlta.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelAlta.Name = "ewPanelAlta";
            this.ewPanelAlta.Size = new System.Drawing.Size(687, 464);
            this.ewPanelAlta.TabIndex = 4;
            this.ewPanelAlta.TabStop = false;
            // 
            // ewpanelEmail
            // 
            this.ewpanelEmail.Controls.Add(this.ewtxtEmail);
            this.ewpanelEmail.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelEmail.Location = new System.Drawing.Point(174, 161);
            this.ewpanelEmail.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelEmail.Name = "ewpanelEmail";
            this.ewpanelEmail.Size = new System.Drawing.Size(510, 24);
            this.ewpanelEmail.TabIndex = 15;
            // 
            // ewtxtEmail
            // 
            this.ewtxtEmail._Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtxtEmail._ForzarEnviarActivado = false;
            this.ewtxtEmail._MaxLength = 32767;
            this.ewtxtEmail._Web = "";
            this.ewtxtEmail.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewtxtEmail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtxtEmail.Location = new System.Drawing.Point(0, 0);
            this.ewtxtEmail.Margin = new System.Windows.Forms.Padding(3, 90, 3, 90);
            this.ewtxtEmail.Name = "ewtxtEmail";
            this.ewtxtEmail.Size = new System.Drawing.Size(510, 24);
            this.ewtxtEmail.TabIndex = 0;
            // 
            // frmTarjetasFideliza
            // 
            this._MostrarAccesoFavoritos = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(714, 533);
            this.Controls.Add(this.cmdAlta);
            this.Controls.Add(this.cmdActivar);
            this.Controls.Add(this.ewPanelAlta);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTarjetasFideliza";
            this.Text = "Tarjetas de fidelización";
            this.Shown += new System.EventHandler(this.frmTarjetasFideliza_Shown);
            this.Controls.SetChildIndex(this.ewPanelAlta, 0);
            this.Controls.SetChildIndex(this.cmdActivar, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.cmdAlta, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spPuntos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spHijos)).EndInit();
            this.ewPanelAlta._Panel.ResumeLayout(false);
            this.ewPanelAlta._Panel.PerformLayout();
            this.ewPanelAlta.ResumeLayout(false);
            this.ewpanelEmail.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewbutton cmdActivar;
        private brinoria.objetos.ewtextbox ewtxtDireccion;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewtextbox ewtxtPoblacion;
        private brinoria.objetos.ewlabel ewlabel5;
        private brinoria.objetos.ewtextbox ewtxtProvincia;
        private brinoria.objetos.ewlabel ewlabel4;
        private brinoria.objetos.ewlabel ewlabel6;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewtextbox ewtxtTelefono;
        private brinoria.objetos.ewlabel ewlblTelefono;
        private brinoria.objetos.ewlabel ewlabel8;
        private brinoria.txtbox.UserControls.txtPaises txtPaises;
        private brinoria.txtbox.UserControls.txtCodPos txtCodPos;
        private brinoria.objetos.ewlabel ewlblCodigo;
        private brinoria.objetos.ewtextbox ewtxtCodigo;
        private brinoria.objetos.ewtextbox ewtxtEmpresa;
        private brinoria.objetos.ewlabel ewlblEmpresa;
        private brinoria.objetos.ewtextbox ewtxtNombre;
        private brinoria.objetos.ewlabel ewlblNombre;
        private brinoria.objetos.ewtextbox ewtxtApellido1;
        private brinoria.objetos.ewlabel ewlblApellido1;
        private brinoria.objetos.ewtextbox ewtxtApellido2;
        private brinoria.objetos.ewlabel ewlblApellido2;
        private brinoria.objetos.ewdate ewFecha;
        private brinoria.objetos.ewlabel ewlblFecha;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.txtbox.Clases.ewTxtCIF ewtxtCif;
        private brinoria.objetos.ewnumericupdown spPuntos;
        private brinoria.objetos.ewlabel ewlblPuntos;
        private brinoria.objetos.ewtextbox ewtxtMovil;
        private brinoria.objetos.ewlabel ewlblMovil;
        private brinoria.objetos.ewtextbox ewtxtFax;
        private brinoria.objetos.ewlabel ewlblFax;
        private brinoria.objetos.ewlabel lblAviso;
        private brinoria.objetos.ewlabel ewlblSexo;
        private brinoria.objetos.ewcombobox ewcmbSexo;
        private brinoria.objetos.ewlabel ewlblHijos;
        private brinoria.objetos.ewnumericupdown spHijos;
        private brinoria.objetos.ewbutton cmdAlta;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelAlta;
        private brinoria.txtbox.UserControls.txtEmail ewtxtEmail;
        private brinoria.objetos.ewpanel ewpanelEmail;
    }
}

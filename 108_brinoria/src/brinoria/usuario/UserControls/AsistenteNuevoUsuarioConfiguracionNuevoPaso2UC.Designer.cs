namespace brinoria.usuario.UserControls
{
    partial class AsistenteNuevoUsuarioConfiguracionNuevoPaso2UC
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AsistenteNuevoUsuarioConfiguracionNuevoPaso2UC));
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.panelDatosUsuario = new brinoria.objetos.ewpanel();
            this.cmbTipoUsuario1 = new brinoria.txtbox.UserControls.cmbTipoUsuario();
            this.txtSelFichero = new brinoria.txtbox.UserControls.txtSelFichero();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.txtTelefono = new brinoria.objetos.ewtextbox();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.txtApellidos = new brinoria.objetos.ewtextbox();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.txtNombre = new brinoria.objetos.ewtextbox();
            this.ewPanelDatosPersonales = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.lblTitulo = new brinoria.objetos.ewlabel();
            this.panelDireccion = new brinoria.objetos.ewpanel();
            this.txtPais = new brinoria.txtbox.UserControls.txtPaises();
            this.txtCodPos = new brinoria.txtbox.UserControls.txtCodPos();
            this.ewlabel11 = new brinoria.objetos.ewlabel();
            this.txtProvincia = new brinoria.objetos.ewtextbox();
            this.ewlabel12 = new brinoria.objetos.ewlabel();
            this.ewlabel7 = new brinoria.objetos.ewlabel();
            this.txtPoblacion = new brinoria.objetos.ewtextbox();
            this.ewlabel8 = new brinoria.objetos.ewlabel();
            this.txtDireccion = new brinoria.objetos.ewtextbox();
            this.ewlabel9 = new brinoria.objetos.ewlabel();
            this.ewPanelDireccion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.panelDatosUsuario.SuspendLayout();
            this.ewPanelDatosPersonales.SuspendLayout();
            this.panelDireccion.SuspendLayout();
            this.ewPanelDireccion.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog1";
            // 
            // panelDatosUsuario
            // 
            this.panelDatosUsuario.Controls.Add(this.cmbTipoUsuario1);
            this.panelDatosUsuario.Controls.Add(this.txtSelFichero);
            this.panelDatosUsuario.Controls.Add(this.ewlabel5);
            this.panelDatosUsuario.Controls.Add(this.ewlabel4);
            this.panelDatosUsuario.Controls.Add(this.txtTelefono);
            this.panelDatosUsuario.Controls.Add(this.ewlabel3);
            this.panelDatosUsuario.Controls.Add(this.txtApellidos);
            this.panelDatosUsuario.Controls.Add(this.ewlabel2);
            this.panelDatosUsuario.Controls.Add(this.txtNombre);
            this.panelDatosUsuario.Controls.Add(this.ewPanelDatosPersonales);
            this.panelDatosUsuario.Controls.Add(this.ewlabel1);
            this.panelDatosUsuario.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelDatosUsuario.Location = new System.Drawing.Point(3, 48);
            this.panelDatosUsuario.Name = "panelDatosUsuario";
            this.panelDatosUsuario.Size = new System.Drawing.Size(714, 198);
            this.panelDatosUsuario.TabIndex = 1;
            // 
            // cmbTipoUsuario1
            // 
            this.cmbTipoUsuario1._Rol = brinoria.interficies.Enums.TipoRol.Usuario;
            this.cmbTipoUsuario1.Location = new System.Drawing.Point(166, 157);
            this.cmbTipoUsuario1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cmbTipoUsuario1.Name = "cmbTipoUsuario1";
            this.cmbTipoUsuario1.Size = new System.Drawing.Size(281, 36);
            this.cmbTipoUsuario1.TabIndex = 10;
            // 
            // txtSelFichero
            // 
            this.txtSelFichero._EsconderBotonBorrar = true;
            this.txtSelFichero._EsconderBotonVisualizar = false;
            this.txtSelFichero._FromDialog = false;
            this.txtSelFichero._PathDestino = null;
            this.txtSelFichero._TextoReadOnly = true;
            this.txtSelFichero._Tipo_Archivos = brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos.imagen;
            this.txtSelFichero._TipoDialog = brinoria.txtbox.UserControls.txtSelFichero.eTiposDialog.Open;
            this.txtSelFichero.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtSelFichero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSelFichero.Location = new System.Drawing.Point(178, 131);
            this.txtSelFichero.Margin = new System.Windows.Forms.Padding(6);
            this.txtSelFichero.Name = "txtSelFichero";
            this.txtSelFichero.Padding = new System.Windows.Forms.Padding(6);
            this.txtSelFichero.Size = new System.Drawing.Size(358, 26);
            this.txtSelFichero.TabIndex = 8;
            // 
            // ewlabel5
            // 
            this.ewlabel5._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel5.Location = new System.Drawing.Point(24, 172);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(142, 17);
            this.ewlabel5.TabIndex = 9;
            this.ewlabel5.Text = "Función en la empresa:";
            // 
            // ewlabel4
            // 
            this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(24, 136);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(37, 17);
            this.ewlabel4.TabIndex = 7;
            this.ewlabel4.Text = "Foto:";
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
            this.txtTelefono._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtTelefono._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtTelefono._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtTelefono._SoloNumeros = false;
            this.txtTelefono._Tactil_Teclat_Numeric = false;
            this.txtTelefono._Tooltip = "";
            this.txtTelefono._UsuarioPermiteConfigUser = false;
            this.txtTelefono.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTelefono.Location = new System.Drawing.Point(178, 99);
            this.txtTelefono.Name = "txtTelefono";
            this.txtTelefono.Size = new System.Drawing.Size(166, 24);
            this.txtTelefono.TabIndex = 6;
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(24, 100);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(116, 17);
            this.ewlabel3.TabIndex = 5;
            this.ewlabel3.Text = "Teléfono empresa:";
            // 
            // txtApellidos
            // 
            this.txtApellidos._CanChangeStyle = false;
            this.txtApellidos._DescripcionError = "";
            this.txtApellidos._DescripcionOpcional = null;
            this.txtApellidos._EditMode = false;
            this.txtApellidos._ErrorValidation = false;
            this.txtApellidos._EsOpcionalConfigUser = false;
            this.txtApellidos._NoMostrarTecladoTactil = false;
            this.txtApellidos._PasswordChar = '\0';
            this.txtApellidos._PermitirConfigUser = true;
            this.txtApellidos._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtApellidos._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtApellidos._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtApellidos._SoloNumeros = false;
            this.txtApellidos._Tactil_Teclat_Numeric = false;
            this.txtApellidos._Tooltip = "";
            this.txtApellidos._UsuarioPermiteConfigUser = false;
            this.txtApellidos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtApellidos.Location = new System.Drawing.Point(178, 67);
            this.txtApellidos.Name = "txtApellidos";
            this.txtApellidos.Size = new System.Drawing.Size(528, 24);
            this.txtApellidos.TabIndex = 4;
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(24, 67);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(65, 17);
            this.ewlabel2.TabIndex = 3;
            this.ewlabel2.Text = "Apellidos:";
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
            this.txtNombre._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtNombre._SoloNumeros = false;
            this.txtNombre._Tactil_Teclat_Numeric = false;
            this.txtNombre._Tooltip = "";
            this.txtNombre._UsuarioPermiteConfigUser = false;
            this.txtNombre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtNombre.Location = new System.Drawing.Point(178, 34);
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.Size = new System.Drawing.Size(528, 24);
            this.txtNombre.TabIndex = 2;
            // 
            // ewPanelDatosPersonales
            // 
            // 
            // ewPanelDatosPersonales._Panel
            // 
            this.ewPanelDatosPersonales._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelDatosPersonales._Panel.Name = "_Panel";
            this.ewPanelDatosPersonales._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelDatosPersonales._Panel.TabIndex = 1;
            this.ewPanelDatosPersonales._Titulo = "Datos personales";
            this.ewPanelDatosPersonales.AllowDrop = true;
            this.ewPanelDatosPersonales.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelDatosPersonales.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelDatosPersonales.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelDatosPersonales.Location = new System.Drawing.Point(9, 3);
            this.ewPanelDatosPersonales.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelDatosPersonales.Name = "ewPanelDatosPersonales";
            this.ewPanelDatosPersonales.Size = new System.Drawing.Size(697, 27);
            this.ewPanelDatosPersonales.TabIndex = 0;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(24, 37);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(60, 17);
            this.ewlabel1.TabIndex = 1;
            this.ewlabel1.Text = "Nombre:";
            // 
            // lblTitulo
            // 
            this.lblTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.lblTitulo.Location = new System.Drawing.Point(3, 10);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(490, 32);
            this.lblTitulo.TabIndex = 0;
            this.lblTitulo.Text = "Datos personales de usuario XXXXXXXXXXXX";
            // 
            // panelDireccion
            // 
            this.panelDireccion.Controls.Add(this.txtPais);
            this.panelDireccion.Controls.Add(this.txtCodPos);
            this.panelDireccion.Controls.Add(this.ewlabel11);
            this.panelDireccion.Controls.Add(this.txtProvincia);
            this.panelDireccion.Controls.Add(this.ewlabel12);
            this.panelDireccion.Controls.Add(this.ewlabel7);
            this.panelDireccion.Controls.Add(this.txtPoblacion);
            this.panelDireccion.Controls.Add(this.ewlabel8);
            this.panelDireccion.Controls.Add(this.txtDireccion);
            this.panelDireccion.Controls.Add(this.ewlabel9);
            this.panelDireccion.Controls.Add(this.ewPanelDireccion);
            this.panelDireccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelDireccion.Location = new System.Drawing.Point(3, 248);
            this.panelDireccion.Name = "panelDireccion";
            this.panelDireccion.Size = new System.Drawing.Size(714, 189);
            this.panelDireccion.TabIndex = 2;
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
            this.txtPais.Location = new System.Drawing.Point(178, 158);
            this.txtPais.Margin = new System.Windows.Forms.Padding(2);
            this.txtPais.Name = "txtPais";
            this.txtPais.Size = new System.Drawing.Size(368, 25);
            this.txtPais.TabIndex = 10;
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
            this.txtCodPos.Location = new System.Drawing.Point(177, 62);
            this.txtCodPos.Margin = new System.Windows.Forms.Padding(2);
            this.txtCodPos.Name = "txtCodPos";
            this.txtCodPos.Size = new System.Drawing.Size(188, 25);
            this.txtCodPos.TabIndex = 4;
            // 
            // ewlabel11
            // 
            this.ewlabel11._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel11.AutoSize = true;
            this.ewlabel11.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel11.Location = new System.Drawing.Point(23, 159);
            this.ewlabel11.Name = "ewlabel11";
            this.ewlabel11.Size = new System.Drawing.Size(34, 17);
            this.ewlabel11.TabIndex = 9;
            this.ewlabel11.Text = "Pais:";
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
            this.txtProvincia._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtProvincia._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtProvincia._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtProvincia._SoloNumeros = false;
            this.txtProvincia._Tactil_Teclat_Numeric = false;
            this.txtProvincia._Tooltip = "";
            this.txtProvincia._UsuarioPermiteConfigUser = false;
            this.txtProvincia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtProvincia.Location = new System.Drawing.Point(177, 126);
            this.txtProvincia.Name = "txtProvincia";
            this.txtProvincia.Size = new System.Drawing.Size(528, 24);
            this.txtProvincia.TabIndex = 8;
            // 
            // ewlabel12
            // 
            this.ewlabel12._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel12.AutoSize = true;
            this.ewlabel12.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel12.Location = new System.Drawing.Point(23, 129);
            this.ewlabel12.Name = "ewlabel12";
            this.ewlabel12.Size = new System.Drawing.Size(63, 17);
            this.ewlabel12.TabIndex = 7;
            this.ewlabel12.Text = "Provincia:";
            // 
            // ewlabel7
            // 
            this.ewlabel7._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel7.AutoSize = true;
            this.ewlabel7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel7.Location = new System.Drawing.Point(23, 100);
            this.ewlabel7.Name = "ewlabel7";
            this.ewlabel7.Size = new System.Drawing.Size(68, 17);
            this.ewlabel7.TabIndex = 5;
            this.ewlabel7.Text = "Población:";
            // 
            // txtPoblacion
            // 
            this.txtPoblacion._CanChangeStyle = false;
            this.txtPoblacion._DescripcionError = "";
            this.txtPoblacion._DescripcionOpcional = null;
            this.txtPoblacion._EditMode = false;
            this.txtPoblacion._ErrorValidation = false;
            this.txtPoblacion._EsOpcionalConfigUser = false;
            this.txtPoblacion._NoMostrarTecladoTactil = false;
            this.txtPoblacion._PasswordChar = '\0';
            this.txtPoblacion._PermitirConfigUser = true;
            this.txtPoblacion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtPoblacion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtPoblacion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtPoblacion._SoloNumeros = false;
            this.txtPoblacion._Tactil_Teclat_Numeric = false;
            this.txtPoblacion._Tooltip = "";
            this.txtPoblacion._UsuarioPermiteConfigUser = false;
            this.txtPoblacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPoblacion.Location = new System.Drawing.Point(177, 93);
            this.txtPoblacion.Name = "txtPoblacion";
            this.txtPoblacion.Size = new System.Drawing.Size(528, 24);
            this.txtPoblacion.TabIndex = 6;
            // 
            // ewlabel8
            // 
            this.ewlabel8._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel8.AutoSize = true;
            this.ewlabel8.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel8.Location = new System.Drawing.Point(23, 66);
            this.ewlabel8.Name = "ewlabel8";
            this.ewlabel8.Size = new System.Drawing.Size(57, 17);
            this.ewlabel8.TabIndex = 3;
            this.ewlabel8.Text = "C.Postal:";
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
            this.txtDireccion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtDireccion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtDireccion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtDireccion._SoloNumeros = false;
            this.txtDireccion._Tactil_Teclat_Numeric = false;
            this.txtDireccion._Tooltip = "";
            this.txtDireccion._UsuarioPermiteConfigUser = false;
            this.txtDireccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtDireccion.Location = new System.Drawing.Point(177, 33);
            this.txtDireccion.Name = "txtDireccion";
            this.txtDireccion.Size = new System.Drawing.Size(528, 24);
            this.txtDireccion.TabIndex = 2;
            // 
            // ewlabel9
            // 
            this.ewlabel9._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel9.AutoSize = true;
            this.ewlabel9.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel9.Location = new System.Drawing.Point(23, 36);
            this.ewlabel9.Name = "ewlabel9";
            this.ewlabel9.Size = new System.Drawing.Size(65, 17);
            this.ewlabel9.TabIndex = 1;
            this.ewlabel9.Text = "Dirección:";
            // 
            // ewPanelDireccion
            // 
            // 
            // ewPanelDireccion._Panel
            // 
            this.ewPanelDireccion._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelDireccion._Panel.Name = "_Panel";
            this.ewPanelDireccion._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelDireccion._Panel.TabIndex = 1;
            this.ewPanelDireccion._Titulo = "Dirección";
            this.ewPanelDireccion.AllowDrop = true;
            this.ewPanelDireccion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelDireccion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelDireccion.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelDireccion.Location = new System.Drawing.Point(9, 1);
            this.ewPanelDireccion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelDireccion.Name = "ewPanelDireccion";
            this.ewPanelDireccion.Size = new System.Drawing.Size(696, 27);
            this.ewPanelDireccion.TabIndex = 0;
            // 
            // AsistenteNuevoUsuarioConfiguracionNuevoPaso2UC
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelDireccion);
            this.Controls.Add(this.lblTitulo);
            this.Controls.Add(this.panelDatosUsuario);
            this.Name = "AsistenteNuevoUsuarioConfiguracionNuevoPaso2UC";
            this.Size = new System.Drawing.Size(725, 623);
            this.panelDatosUsuario.ResumeLayout(false);
            this.panelDatosUsuario.PerformLayout();
            this.ewPanelDatosPersonales.ResumeLayout(false);
            this.panelDireccion.ResumeLayout(false);
            this.panelDireccion.PerformLayout();
            this.ewPanelDireccion.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private objetos.ewpanel panelDatosUsuario;
        private txtbox.UserControls.txtSelFichero txtSelFichero;
        private objetos.ewlabel ewlabel5;
        private objetos.ewlabel ewlabel4;
        private objetos.ewtextbox txtTelefono;
        private objetos.ewlabel ewlabel3;
        private objetos.ewtextbox txtApellidos;
        private objetos.ewlabel ewlabel2;
        private objetos.ewtextbox txtNombre;
        private objetos.UserControls.ewPanelTitulo ewPanelDatosPersonales;
        private objetos.ewlabel ewlabel1;
        private objetos.ewlabel lblTitulo;
        private txtbox.UserControls.cmbTipoUsuario cmbTipoUsuario1;
        private objetos.ewpanel panelDireccion;
        private objetos.ewlabel ewlabel11;
        private objetos.ewtextbox txtProvincia;
        private objetos.ewlabel ewlabel12;
        private objetos.ewlabel ewlabel7;
        private objetos.ewtextbox txtPoblacion;
        private objetos.ewlabel ewlabel8;
        private objetos.ewtextbox txtDireccion;
        private objetos.ewlabel ewlabel9;
        private objetos.UserControls.ewPanelTitulo ewPanelDireccion;
        private brinoria.txtbox.UserControls.txtCodPos txtCodPos;
        private brinoria.txtbox.UserControls.txtPaises txtPais;
    }
}

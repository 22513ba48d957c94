namespace velnetor.Forms
{
    partial class frmAlbaranTraspaso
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAlbaranTraspaso));
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.rbValora3 = new brinoria.objetos.ewradiobutton();
            this.rbValora2 = new brinoria.objetos.ewradiobutton();
            this.rbValora1 = new brinoria.objetos.ewradiobutton();
            this.txtObra = new brinoria.txtbox.UserControls.txtObraCompras();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.txtAlmacenDestino = new brinoria.txtbox.UserControls.txtAlmacen();
            this.lbObra = new brinoria.objetos.ewlabel();
            this.txtOperario = new brinoria.txtbox.UserControls.txtOperario();
            this.lbOperario = new brinoria.objetos.ewlabel();
            this.txtNumero = new brinoria.objetos.ewtextbox();
            this.ewlabelNumero = new brinoria.objetos.ewlabel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.txtAlmacenOrigen = new brinoria.txtbox.UserControls.txtAlmacen();
            this.txtStockDestino = new brinoria.objetos.ewtextbox();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewpanel1.SuspendLayout();
            this.ewPanelBorderCabecera._Panel.SuspendLayout();
            this.ewPanelContenido.SuspendLayout();
            this.ewpanelLineas.SuspendLayout();
            this.ewpanelLineasInterior.SuspendLayout();
            this.ewpanelCabecera.SuspendLayout();
            this.ewtabcontrolLineas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // _btManteFicticio
            // 
            this._btManteFicticio._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btManteFicticio.FlatAppearance.BorderSize = 0;
            // 
            // btBrowArticulo
            // 
            this.btBrowArticulo._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btBrowArticulo._PropiedadesDeEstilos._ColorTransparenteImagen = System.Drawing.Color.White;
            this.btBrowArticulo.FlatAppearance.BorderSize = 0;
            // 
            // btManteArticulo
            // 
            this.btManteArticulo._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btManteArticulo.FlatAppearance.BorderSize = 0;
            // 
            // txtStock
            // 
            this.txtStock.Location = new System.Drawing.Point(572, 50);
            // 
            // ewlabelStock
            // 
            this.ewlabelStock.Location = new System.Drawing.Point(474, 54);
            this.ewlabelStock.Size = new System.Drawing.Size(84, 17);
            this.ewlabelStock.Text = "Stock origen:";
            // 
            // txtStockPeso
            // 
            this.txtStockPeso.Location = new System.Drawing.Point(889, 82);
            // 
            // ewlabelStockPeso
            // 
            this.ewlabelStockPeso.Location = new System.Drawing.Point(907, 91);
            // 
            // ewpanel1
            // 
            this.ewpanel1.Size = new System.Drawing.Size(994, 398);
            // 
            // btNuevo
            // 
            this.btNuevo._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btNuevo._PropiedadesDeEstilos._ColorBorde = System.Drawing.Color.White;
            this.btNuevo._PropiedadesDeEstilos._ColorFondoClaro = System.Drawing.Color.White;
            this.btNuevo._PropiedadesDeEstilos._ColorFondoOscuro = System.Drawing.Color.White;
            this.btNuevo._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.Black;
            this.btNuevo.FlatAppearance.BorderSize = 0;
            // 
            // btBorrar
            // 
            this.btBorrar._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btBorrar.FlatAppearance.BorderSize = 0;
            // 
            // btImprimir
            // 
            this.btImprimir._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btImprimir.FlatAppearance.BorderSize = 0;
            // 
            // btSalir
            // 
            this.btSalir._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btSalir.FlatAppearance.BorderSize = 0;
            this.toolTipDoc.SetToolTip(this.btSalir, "Salir del documento");
            // 
            // ewPanelBorderCabecera
            // 
            this.ewPanelBorderCabecera._Panel.Size = new System.Drawing.Size(994, 126);
            this.ewPanelBorderCabecera.Size = new System.Drawing.Size(996, 128);
            // 
            // ewPanelContenido
            // 
            this.ewPanelContenido.Controls.Add(this.txtStockDestino);
            this.ewPanelContenido.Controls.Add(this.ewlabel2);
            this.ewPanelContenido.Controls.Add(this.ewlabel5);
            this.ewPanelContenido.Controls.Add(this.rbValora3);
            this.ewPanelContenido.Controls.Add(this.rbValora2);
            this.ewPanelContenido.Controls.Add(this.rbValora1);
            this.ewPanelContenido.Controls.Add(this.txtObra);
            this.ewPanelContenido.Controls.Add(this.txtAlmacenOrigen);
            this.ewPanelContenido.Controls.Add(this.ewlabel4);
            this.ewPanelContenido.Controls.Add(this.ewlabel1);
            this.ewPanelContenido.Controls.Add(this.txtAlmacenDestino);
            this.ewPanelContenido.Controls.Add(this.ewlabelNumero);
            this.ewPanelContenido.Controls.Add(this.lbObra);
            this.ewPanelContenido.Controls.Add(this.txtNumero);
            this.ewPanelContenido.Controls.Add(this.txtOperario);
            this.ewPanelContenido.Controls.Add(this.lbOperario);
            this.ewPanelContenido.Size = new System.Drawing.Size(994, 126);
            this.ewPanelContenido.TabIndex = 0;
            this.ewPanelContenido.Controls.SetChildIndex(this.lbOperario, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtOperario, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtNumero, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.lbObra, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelNumero, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtAlmacenDestino, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabel1, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabel4, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtAlmacenOrigen, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtObra, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.rbValora1, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.rbValora2, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.rbValora3, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabel5, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabel2, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtStockDestino, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelStock, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtStock, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.lbEnUso, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelStockPeso, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelFecha, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtFecha, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtStockPeso, 0);
            // 
            // lbEnUso
            // 
            this.lbEnUso.Location = new System.Drawing.Point(879, 14);
            // 
            // txtFecha
            // 
            this.txtFecha.Location = new System.Drawing.Point(263, 17);
            this.txtFecha.TabIndex = 3;
            // 
            // ewlabelFecha
            // 
            this.ewlabelFecha.Location = new System.Drawing.Point(213, 21);
            this.ewlabelFecha.TabIndex = 2;
            // 
            // mantegridLinies
            // 
            this.mantegridLinies._MostrarBrowMante = true;
            this.mantegridLinies.Size = new System.Drawing.Size(991, 398);
            this.mantegridLinies.TabIndex = 0;
            // 
            // ewpanelLineas
            // 
            this.ewpanelLineas.Location = new System.Drawing.Point(8, 224);
            this.ewpanelLineas.Size = new System.Drawing.Size(996, 401);
            // 
            // ewpanelLineasInterior
            // 
            this.ewpanelLineasInterior.Size = new System.Drawing.Size(995, 399);
            // 
            // ewlabel5
            // 
            this.ewlabel5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel5.Location = new System.Drawing.Point(474, 21);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(73, 17);
            this.ewlabel5.TabIndex = 17;
            this.ewlabel5.Text = "Valoración:";
            // 
            // rbValora3
            // 
            this.rbValora3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbValora3.AutoSize = true;
            this.rbValora3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.rbValora3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbValora3.Location = new System.Drawing.Point(775, 19);
            this.rbValora3.Name = "rbValora3";
            this.rbValora3.Size = new System.Drawing.Size(102, 21);
            this.rbValora3.TabIndex = 16;
            this.rbValora3.Text = "P.M. Compra";
            this.rbValora3.UseVisualStyleBackColor = true;
            this.rbValora3.CheckedChanged += new System.EventHandler(this.rbValora3_CheckedChanged);
            // 
            // rbValora2
            // 
            this.rbValora2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbValora2.AutoSize = true;
            this.rbValora2.Checked = true;
            this.rbValora2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.rbValora2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbValora2.Location = new System.Drawing.Point(668, 19);
            this.rbValora2.Name = "rbValora2";
            this.rbValora2.Size = new System.Drawing.Size(99, 21);
            this.rbValora2.TabIndex = 15;
            this.rbValora2.TabStop = true;
            this.rbValora2.Text = "Último coste";
            this.rbValora2.UseVisualStyleBackColor = true;
            this.rbValora2.CheckedChanged += new System.EventHandler(this.rbValora2_CheckedChanged);
            // 
            // rbValora1
            // 
            this.rbValora1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbValora1.AutoSize = true;
            this.rbValora1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.rbValora1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbValora1.Location = new System.Drawing.Point(568, 19);
            this.rbValora1.Name = "rbValora1";
            this.rbValora1.Size = new System.Drawing.Size(86, 21);
            this.rbValora1.TabIndex = 14;
            this.rbValora1.Text = "P.M. Stock";
            this.rbValora1.UseVisualStyleBackColor = true;
            this.rbValora1.CheckedChanged += new System.EventHandler(this.rbValora1_CheckedChanged);
            // 
            // txtObra
            // 
            this.txtObra._Alto_Despleg_Combo = 106;
            this.txtObra._Ancho_Despleg_Combo = 197;
            this.txtObra._AnchoCombo = 0;
            this.txtObra._Autoload_Mante_FirstValue = false;
            this.txtObra._Browser_Campo_Predet = "NOMBRE";
            this.txtObra._Browser_Campos = "CODIGO,NOMBRE";
            this.txtObra._Browser_Clave = "CODIGO";
            this.txtObra._Browser_Database = "COMUNES";
            this.txtObra._Browser_Tabla = "OBRA";
            this.txtObra._Browser_Titulo = "Listado de obras";
            this.txtObra._Browser_Titulos_Campos = "Código,Nombre";
            this.txtObra._CaracterAncho = ' ';
            this.txtObra._Clave = "CODIGO";
            this.txtObra._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtObra._CrearManteSiCodigoNoExiste = true;
            this.txtObra._Database = "COMUNES";
            this.txtObra._Documento = null;
            this.txtObra._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtObra._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtObra._ListaTodosCodigos")));
            this.txtObra._Mante = "OBRA";
            this.txtObra._Mensaje_No_Existe = "El código de la obra no existe";
            this.txtObra._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtObra._Mostrar_Mensaje = true;
            this.txtObra._Nombre = "NOMBRE";
            this.txtObra._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtObra._Relleno = '0';
            this.txtObra._Tabla = "OBRA";
            this.txtObra._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtObra._Valor_Vacio = true;
            this.txtObra.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtObra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtObra.Location = new System.Drawing.Point(753, 50);
            this.txtObra.Margin = new System.Windows.Forms.Padding(2);
            this.txtObra.Name = "txtObra";
            this.txtObra.Size = new System.Drawing.Size(270, 25);
            this.txtObra.TabIndex = 9;
            this.txtObra.Visible = false;
            this.txtObra.Validated += new System.EventHandler(this.txtObra_Validated);
            // 
            // ewlabel4
            // 
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(8, 87);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(84, 17);
            this.ewlabel4.TabIndex = 6;
            this.ewlabel4.Text = "Alm. Destino:";
            // 
            // txtAlmacenDestino
            // 
            this.txtAlmacenDestino._Alto_Despleg_Combo = 106;
            this.txtAlmacenDestino._Ancho_Despleg_Combo = 294;
            this.txtAlmacenDestino._AnchoCombo = 0;
            this.txtAlmacenDestino._Autoload_Mante_FirstValue = false;
            this.txtAlmacenDestino._Browser_Campo_Predet = "NOMBRE";
            this.txtAlmacenDestino._Browser_Campos = "CODIGO,NOMBRE";
            this.txtAlmacenDestino._Browser_Clave = "CODIGO";
            this.txtAlmacenDestino._Browser_Database = "GESTION";
            this.txtAlmacenDestino._Browser_Tabla = "ALMACEN";
            this.txtAlmacenDestino._Browser_Titulo = "Listado de almacenes";
            this.txtAlmacenDestino._Browser_Titulos_Campos = "Código,Nombre";
            this.txtAlmacenDestino._CaracterAncho = ' ';
            this.txtAlmacenDestino._Clave = "CODIGO";
            this.txtAlmacenDestino._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtAlmacenDestino._Control_Valor_Vacio = true;
            this.txtAlmacenDestino._CrearManteSiCodigoNoExiste = true;
            this.txtAlmacenDestino._Database = "GESTION";
            this.txtAlmacenDestino._Delegacion = "";
            this.txtAlmacenDestino._Documento = null;
            this.txtAlmacenDestino._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAlmacenDestino._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtAlmacenDestino._ListaTodosCodigos")));
            this.txtAlmacenDestino._Mante = "ALMACEN";
            this.txtAlmacenDestino._Mensaje_No_Existe = "El código de almacén no existe";
            this.txtAlmacenDestino._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtAlmacenDestino._Mostrar_Mensaje = true;
            this.txtAlmacenDestino._Nombre = "NOMBRE";
            this.txtAlmacenDestino._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtAlmacenDestino._Relleno = '0';
            this.txtAlmacenDestino._Tabla = "ALMACEN";
            this.txtAlmacenDestino._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtAlmacenDestino._Valor_Vacio = true;
            this.txtAlmacenDestino.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAlmacenDestino.Location = new System.Drawing.Point(103, 83);
            this.txtAlmacenDestino.Margin = new System.Windows.Forms.Padding(2);
            this.txtAlmacenDestino.Name = "txtAlmacenDestino";
            this.txtAlmacenDestino.Size = new System.Drawing.Size(306, 25);
            this.txtAlmacenDestino.TabIndex = 7;
            this.txtAlmacenDestino.Validated += new System.EventHandler(this.txtAlmacenDestino_Validated);
            // 
            // lbObra
            // 
            this.lbObra.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbObra.AutoSize = true;
            this.lbObra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lbObra.Location = new System.Drawing.Point(683, 54);
            this.lbObra.Name = "lbObra";
            this.lbObra.Size = new System.Drawing.Size(41, 17);
            this.lbObra.TabIndex = 8;
            this.lbObra.Text = "Obra:";
            // 
            // txtOperario
            // 
            this.txtOperario._Alto_Despleg_Combo = 106;
            this.txtOperario._Ancho_Despleg_Combo = 197;
            this.txtOperario._AnchoCombo = 0;
            this.txtOperario._Autoload_Mante_FirstValue = false;
            this.txtOperario._Browser_Campo_Predet = "NOMBRE";
            this.txtOperario._Browser_Campos = "CODIGO,NOMBRE";
            this.txtOperario._Browser_Clave = "CODIGO";
            this.txtOperario._Browser_Database = "COMUNES";
            this.txtOperario._Browser_Tabla = "OPERARIO";
            this.txtOperario._Browser_Titulo = "Listado de operarios";
            this.txtOperario._Browser_Titulos_Campos = "Código,Nombre";
            this.txtOperario._CaracterAncho = ' ';
            this.txtOperario._Clave = "CODIGO";
            this.txtOperario._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtOperario._CrearManteSiCodigoNoExiste = true;
            this.txtOperario._Database = "COMUNES";
            this.txtOperario._Documento = null;
            this.txtOperario._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtOperario._Len = 2;
            this.txtOperario._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtOperario._ListaTodosCodigos")));
            this.txtOperario._Mante = "OPERARIOS";
            this.txtOperario._Mensaje_No_Existe = "El código de operario no existe";
            this.txtOperario._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtOperario._Mostrar_Mensaje = true;
            this.txtOperario._Nombre = "NOMBRE";
            this.txtOperario._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtOperario._Relleno = '0';
            this.txtOperario._Tabla = "OPERARIO";
            this.txtOperario._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtOperario._ValidarClaveOperario = false;
            this.txtOperario._Valor_Vacio = true;
            this.txtOperario.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOperario.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtOperario.Location = new System.Drawing.Point(752, 83);
            this.txtOperario.Margin = new System.Windows.Forms.Padding(2);
            this.txtOperario.Name = "txtOperario";
            this.txtOperario.Size = new System.Drawing.Size(271, 25);
            this.txtOperario.TabIndex = 11;
            this.txtOperario.Validated += new System.EventHandler(this.txtOperario_Validated);
            // 
            // lbOperario
            // 
            this.lbOperario.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbOperario.AutoSize = true;
            this.lbOperario.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lbOperario.Location = new System.Drawing.Point(683, 87);
            this.lbOperario.Name = "lbOperario";
            this.lbOperario.Size = new System.Drawing.Size(64, 17);
            this.lbOperario.TabIndex = 10;
            this.lbOperario.Text = "Operario:";
            // 
            // txtNumero
            // 
            this.txtNumero._CanChangeStyle = false;
            this.txtNumero._ErrorValidation = false;
            this.txtNumero._NoMostrarTecladoTactil = false;
            this.txtNumero._PasswordChar = '\0';
            this.txtNumero._SoloNumeros = true;
            this.txtNumero._Tactil_Teclat_Numeric = false;
            this.txtNumero._Tooltip = "";
            this.txtNumero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtNumero.Location = new System.Drawing.Point(103, 17);
            this.txtNumero.MaxLength = 10;
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Size = new System.Drawing.Size(87, 24);
            this.txtNumero.TabIndex = 1;
            this.txtNumero.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNumero_KeyDown);
            this.txtNumero.Leave += new System.EventHandler(this.txtNumero_Leave);
            // 
            // ewlabelNumero
            // 
            this.ewlabelNumero.AutoSize = true;
            this.ewlabelNumero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelNumero.Location = new System.Drawing.Point(8, 21);
            this.ewlabelNumero.Name = "ewlabelNumero";
            this.ewlabelNumero.Size = new System.Drawing.Size(59, 17);
            this.ewlabelNumero.TabIndex = 0;
            this.ewlabelNumero.Text = "Número:";
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(8, 54);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(80, 17);
            this.ewlabel1.TabIndex = 4;
            this.ewlabel1.Text = "Alm. Origen:";
            // 
            // txtAlmacenOrigen
            // 
            this.txtAlmacenOrigen._Alto_Despleg_Combo = 106;
            this.txtAlmacenOrigen._Ancho_Despleg_Combo = 294;
            this.txtAlmacenOrigen._AnchoCombo = 0;
            this.txtAlmacenOrigen._Autoload_Mante_FirstValue = false;
            this.txtAlmacenOrigen._Browser_Campo_Predet = "NOMBRE";
            this.txtAlmacenOrigen._Browser_Campos = "CODIGO,NOMBRE";
            this.txtAlmacenOrigen._Browser_Clave = "CODIGO";
            this.txtAlmacenOrigen._Browser_Database = "GESTION";
            this.txtAlmacenOrigen._Browser_Tabla = "ALMACEN";
            this.txtAlmacenOrigen._Browser_Titulo = "Listado de almacenes";
            this.txtAlmacenOrigen._Browser_Titulos_Campos = "Código,Nombre";
            this.txtAlmacenOrigen._CaracterAncho = ' ';
            this.txtAlmacenOrigen._Clave = "CODIGO";
            this.txtAlmacenOrigen._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtAlmacenOrigen._Control_Valor_Vacio = true;
            this.txtAlmacenOrigen._CrearManteSiCodigoNoExiste = true;
            this.txtAlmacenOrigen._Database = "GESTION";
            this.txtAlmacenOrigen._Delegacion = "";
            this.txtAlmacenOrigen._Documento = null;
            this.txtAlmacenOrigen._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAlmacenOrigen._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtAlmacenOrigen._ListaTodosCodigos")));
            this.txtAlmacenOrigen._Mante = "ALMACEN";
            this.txtAlmacenOrigen._Mensaje_No_Existe = "El código de almacén no existe";
            this.txtAlmacenOrigen._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtAlmacenOrigen._Mostrar_Mensaje = true;
            this.txtAlmacenOrigen._Nombre = "NOMBRE";
            this.txtAlmacenOrigen._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtAlmacenOrigen._Relleno = '0';
            this.txtAlmacenOrigen._Tabla = "ALMACEN";
            this.txtAlmacenOrigen._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtAlmacenOrigen._Valor_Vacio = true;
            this.txtAlmacenOrigen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAlmacenOrigen.Location = new System.Drawing.Point(103, 50);
            this.txtAlmacenOrigen.Margin = new System.Windows.Forms.Padding(2);
            this.txtAlmacenOrigen.Name = "txtAlmacenOrigen";
            this.txtAlmacenOrigen.Size = new System.Drawing.Size(306, 25);
            this.txtAlmacenOrigen.TabIndex = 5;
            // 
            // txtStockDestino
            // 
            this.txtStockDestino._CanChangeStyle = false;
            this.txtStockDestino._ErrorValidation = false;
            this.txtStockDestino._NoMostrarTecladoTactil = false;
            this.txtStockDestino._PasswordChar = '\0';
            this.txtStockDestino._SoloNumeros = false;
            this.txtStockDestino._Tactil_Teclat_Numeric = false;
            this.txtStockDestino._Tooltip = "";
            this.txtStockDestino.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtStockDestino.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtStockDestino.Location = new System.Drawing.Point(572, 83);
            this.txtStockDestino.Margin = new System.Windows.Forms.Padding(2);
            this.txtStockDestino.Name = "txtStockDestino";
            this.txtStockDestino.ReadOnly = true;
            this.txtStockDestino.Size = new System.Drawing.Size(96, 24);
            this.txtStockDestino.TabIndex = 79;
            this.txtStockDestino.TabStop = false;
            this.txtStockDestino.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlabel2
            // 
            this.ewlabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(474, 87);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(89, 17);
            this.ewlabel2.TabIndex = 78;
            this.ewlabel2.Text = "Stock destino:";
            // 
            // frmAlbaranTraspaso
            // 
            this._Pantalla = "TRASPASO";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1015, 636);
            this.Name = "frmAlbaranTraspaso";
            this.Text = "Albarán de Traspaso";
            this.Controls.SetChildIndex(this.ewPanelBorderCabecera, 0);
            this.Controls.SetChildIndex(this.ewpanelLineas, 0);
            this.ewpanel1.ResumeLayout(false);
            this.ewPanelBorderCabecera._Panel.ResumeLayout(false);
            this.ewPanelContenido.ResumeLayout(false);
            this.ewPanelContenido.PerformLayout();
            this.ewpanelLineas.ResumeLayout(false);
            this.ewpanelLineasInterior.ResumeLayout(false);
            this.ewpanelCabecera.ResumeLayout(false);
            this.ewtabcontrolLineas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        protected internal brinoria.objetos.ewtextbox txtNumero;
        private brinoria.objetos.ewlabel ewlabelNumero;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.txtbox.UserControls.txtAlmacen txtAlmacenOrigen;
        private brinoria.objetos.ewlabel ewlabel4;
        private brinoria.txtbox.UserControls.txtAlmacen txtAlmacenDestino;
        private brinoria.objetos.ewlabel lbObra;
        private brinoria.txtbox.UserControls.txtObraCompras txtObra;
        private brinoria.txtbox.UserControls.txtOperario txtOperario;
        private brinoria.objetos.ewlabel lbOperario;
        private brinoria.objetos.ewlabel ewlabel5;
        private brinoria.objetos.ewradiobutton rbValora3;
        private brinoria.objetos.ewradiobutton rbValora2;
        private brinoria.objetos.ewradiobutton rbValora1;
        private brinoria.objetos.ewtextbox txtStockDestino;
        private brinoria.objetos.ewlabel ewlabel2;
    }
}

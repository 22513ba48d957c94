namespace brinoria.tpv.Forms
{
    partial class frmCobrosVarios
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCobrosVarios));
            this._oFlowPpal = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewFlowControles = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanelOperario = new brinoria.objetos.ewpanel();
            this.lblOperario = new brinoria.objetos.ewlabel();
            this.txtOperario1 = new brinoria.txtbox.UserControls.txtOperario();
            this.ewpanelFecha = new brinoria.objetos.ewpanel();
            this.lblFecha = new brinoria.objetos.ewlabel();
            this.ewdateTPV1 = new brinoria.objetos.ewdate();
            this.lblEntrega = new brinoria.objetos.ewlabel();
            this.TxtEntrega = new brinoria.objetos.txtImporte();
            this.ewpanelConcepto = new brinoria.objetos.ewpanel();
            this.lblConcepto = new brinoria.objetos.ewlabel();
            this.txtConcepto = new brinoria.objetos.ewtextbox();
            this.ewpanelCtaPuente = new brinoria.objetos.ewpanel();
            this.txtPuenteCobro = new brinoria.txtbox.UserControls.txtCuenta();
            this.lblPuenteCobro = new brinoria.objetos.ewlabel();
            this.ewpanelCta = new brinoria.objetos.ewpanel();
            this.txtCuentaERP = new brinoria.txtbox.UserControls.txtCuentaERP();
            this.ewlabelCuentaERP = new brinoria.objetos.ewlabel();
            this.ewpanelNumPad = new brinoria.objetos.ewpanel();
            this.txtFormaCobro1 = new brinoria.txtbox.UserControls.txtFormaCobro();
            this.btNumerosTactiles1 = new brinoria.botones.UserControls.btNumerosTactiles();
            this.ewTitulo = new brinoria.objetos.UserControls.ewPanelTitulo();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this._oFlowPpal.SuspendLayout();
            this.ewFlowControles.SuspendLayout();
            this.ewpanelOperario.SuspendLayout();
            this.ewpanelFecha.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TxtEntrega)).BeginInit();
            this.ewpanelConcepto.SuspendLayout();
            this.ewpanelCtaPuente.SuspendLayout();
            this.ewpanelCta.SuspendLayout();
            this.ewpanelNumPad.SuspendLayout();
            this.ewTitulo.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(545, 468);
            this.btDocCancelar1.Size = new System.Drawing.Size(120, 44);
            this.btDocCancelar1.TabIndex = 2;
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(152, 428);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(419, 468);
            this.btDocAceptar1.Size = new System.Drawing.Size(120, 44);
            this.btDocAceptar1.TabIndex = 1;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // _oFlowPpal
            // 
            this._oFlowPpal.AutoSize = true;
            this._oFlowPpal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oFlowPpal.Controls.Add(this.ewFlowControles);
            this._oFlowPpal.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this._oFlowPpal.Location = new System.Drawing.Point(8, 12);
            this._oFlowPpal.Name = "_oFlowPpal";
            this._oFlowPpal.Size = new System.Drawing.Size(653, 463);
            this._oFlowPpal.TabIndex = 3;
            // 
            // ewFlowControles
            // 
            this.ewFlowControles.AutoSize = true;
            this.ewFlowControles.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowControles.Controls.Add(this.ewTitulo);
            this.ewFlowControles.Controls.Add(this.ewpanelOperario);
            this.ewFlowControles.Controls.Add(this.ewpanelFecha);
            this.ewFlowControles.Controls.Add(this.ewpanelConcepto);
            this.ewFlowControles.Controls.Add(this.ewpanelCtaPuente);
            this.ewFlowControles.Controls.Add(this.ewpanelCta);
            this.ewFlowControles.Controls.Add(this.ewpanelNumPad);
            this.ewFlowControles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowControles.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowControles.Location = new System.Drawing.Point(3, 3);
            this.ewFlowControles.Name = "ewFlowControles";
            this.ewFlowControles.Size = new System.Drawing.Size(647, 457);
            this.ewFlowControles.TabIndex = 3;
            // 
            // ewpanelOperario
            // 
            this.ewpanelOperario.AutoSize = true;
            this.ewpanelOperario.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelOperario.Controls.Add(this.lblOperario);
            this.ewpanelOperario.Controls.Add(this.txtOperario1);
            this.ewpanelOperario.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelOperario.Location = new System.Drawing.Point(3, 32);
            this.ewpanelOperario.Name = "ewpanelOperario";
            this.ewpanelOperario.Size = new System.Drawing.Size(641, 36);
            this.ewpanelOperario.TabIndex = 4;
            // 
            // lblOperario
            // 
            this.lblOperario.AutoSize = true;
            this.lblOperario.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblOperario.Location = new System.Drawing.Point(6, 4);
            this.lblOperario.Name = "lblOperario";
            this.lblOperario.Size = new System.Drawing.Size(75, 21);
            this.lblOperario.TabIndex = 0;
            this.lblOperario.Text = "Operario:";
            // 
            // txtOperario1
            // 
            this.txtOperario1._Alto_Despleg_Combo = 106;
            this.txtOperario1._Ancho_Despleg_Combo = 197;
            this.txtOperario1._Autoload_Mante_FirstValue = false;
            this.txtOperario1._Browser_Campo_Predet = "NOMBRE";
            this.txtOperario1._Browser_Campos = "CODIGO,NOMBRE";
            this.txtOperario1._Browser_Clave = "CODIGO";
            this.txtOperario1._Browser_Database = "COMUNES";
            this.txtOperario1._Browser_Tabla = "OPERARIO";
            this.txtOperario1._Browser_Titulo = "Listado de operarios";
            this.txtOperario1._Browser_Titulos_Campos = "Código,Nombre";
            this.txtOperario1._CaracterAncho = ' ';
            this.txtOperario1._Clave = "CODIGO";
            this.txtOperario1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtOperario1._Database = "COMUNES";
            this.txtOperario1._Documento = null;
            this.txtOperario1._Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtOperario1._Len = 2;
            this.txtOperario1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtOperario1._ListaTodosCodigos")));
            this.txtOperario1._Mante = "OPERARIOS";
            this.txtOperario1._Mensaje_No_Existe = "El código de operario no existe";
            this.txtOperario1._Mostrar_Mensaje = true;
            this.txtOperario1._Nombre = "NOMBRE";
            this.txtOperario1._Relleno = '0';
            this.txtOperario1._Tabla = "OPERARIO";
            this.txtOperario1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtOperario1._Valor_Vacio = true;
            this.txtOperario1.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtOperario1.Location = new System.Drawing.Point(159, 3);
            this.txtOperario1.Name = "txtOperario1";
            this.txtOperario1.Size = new System.Drawing.Size(479, 30);
            this.txtOperario1.TabIndex = 1;
            // 
            // ewpanelFecha
            // 
            this.ewpanelFecha.AutoSize = true;
            this.ewpanelFecha.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelFecha.Controls.Add(this.lblFecha);
            this.ewpanelFecha.Controls.Add(this.ewdateTPV1);
            this.ewpanelFecha.Controls.Add(this.lblEntrega);
            this.ewpanelFecha.Controls.Add(this.TxtEntrega);
            this.ewpanelFecha.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelFecha.Location = new System.Drawing.Point(3, 74);
            this.ewpanelFecha.Name = "ewpanelFecha";
            this.ewpanelFecha.Size = new System.Drawing.Size(638, 36);
            this.ewpanelFecha.TabIndex = 5;
            // 
            // lblFecha
            // 
            this.lblFecha.AutoSize = true;
            this.lblFecha.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblFecha.Location = new System.Drawing.Point(6, 6);
            this.lblFecha.Name = "lblFecha";
            this.lblFecha.Size = new System.Drawing.Size(53, 21);
            this.lblFecha.TabIndex = 2;
            this.lblFecha.Text = "Fecha:";
            // 
            // ewdateTPV1
            // 
            this.ewdateTPV1._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewdateTPV1._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewdateTPV1._Intervalo_Ejercicio = false;
            this.ewdateTPV1.CalendarTitleBackColor = System.Drawing.SystemColors.Window;
            this.ewdateTPV1.Checked = false;
            this.ewdateTPV1.Font = new System.Drawing.Font("Arial", 14F);
            this.ewdateTPV1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ewdateTPV1.Location = new System.Drawing.Point(159, 4);
            this.ewdateTPV1.Name = "ewdateTPV1";
            this.ewdateTPV1.Size = new System.Drawing.Size(144, 29);
            this.ewdateTPV1.TabIndex = 3;
            // 
            // lblEntrega
            // 
            this.lblEntrega.AutoSize = true;
            this.lblEntrega.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblEntrega.Location = new System.Drawing.Point(363, 6);
            this.lblEntrega.Name = "lblEntrega";
            this.lblEntrega.Size = new System.Drawing.Size(66, 21);
            this.lblEntrega.TabIndex = 4;
            this.lblEntrega.Text = "Entrega:";
            // 
            // TxtEntrega
            // 
            this.TxtEntrega._Divisa = "";
            this.TxtEntrega._ReadOnly = false;
            this.TxtEntrega._SelectOnEntry = false;
            this.TxtEntrega.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.TxtEntrega.Location = new System.Drawing.Point(486, 1);
            this.TxtEntrega.Name = "TxtEntrega";
            this.TxtEntrega.Size = new System.Drawing.Size(149, 32);
            this.TxtEntrega.TabIndex = 5;
            this.TxtEntrega.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.TxtEntrega.ValueChanged += new System.EventHandler(this.TxtEntrega_ValueChanged);
            // 
            // ewpanelConcepto
            // 
            this.ewpanelConcepto.AutoSize = true;
            this.ewpanelConcepto.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelConcepto.Controls.Add(this.lblConcepto);
            this.ewpanelConcepto.Controls.Add(this.txtConcepto);
            this.ewpanelConcepto.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelConcepto.Location = new System.Drawing.Point(3, 116);
            this.ewpanelConcepto.Name = "ewpanelConcepto";
            this.ewpanelConcepto.Size = new System.Drawing.Size(638, 35);
            this.ewpanelConcepto.TabIndex = 5;
            // 
            // lblConcepto
            // 
            this.lblConcepto.AutoSize = true;
            this.lblConcepto.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblConcepto.Location = new System.Drawing.Point(6, 4);
            this.lblConcepto.Name = "lblConcepto";
            this.lblConcepto.Size = new System.Drawing.Size(79, 21);
            this.lblConcepto.TabIndex = 6;
            this.lblConcepto.Text = "Concepto:";
            // 
            // txtConcepto
            // 
            this.txtConcepto._CanChangeStyle = false;
            this.txtConcepto._NoMostrarTecladoTactil = false;
            this.txtConcepto._PasswordChar = '\0';
            this.txtConcepto._SoloNumeros = false;
            this.txtConcepto._Tactil_Teclat_Numeric = false;
            this.txtConcepto.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtConcepto.Location = new System.Drawing.Point(159, 3);
            this.txtConcepto.Name = "txtConcepto";
            this.txtConcepto.Size = new System.Drawing.Size(476, 29);
            this.txtConcepto.TabIndex = 7;
            // 
            // ewpanelCtaPuente
            // 
            this.ewpanelCtaPuente.AutoSize = true;
            this.ewpanelCtaPuente.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelCtaPuente.Controls.Add(this.txtPuenteCobro);
            this.ewpanelCtaPuente.Controls.Add(this.lblPuenteCobro);
            this.ewpanelCtaPuente.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelCtaPuente.Location = new System.Drawing.Point(3, 157);
            this.ewpanelCtaPuente.Name = "ewpanelCtaPuente";
            this.ewpanelCtaPuente.Size = new System.Drawing.Size(641, 36);
            this.ewpanelCtaPuente.TabIndex = 5;
            // 
            // txtPuenteCobro
            // 
            this.txtPuenteCobro._Alto_Despleg_Combo = 106;
            this.txtPuenteCobro._Ancho_Despleg_Combo = 197;
            this.txtPuenteCobro._Autoload_Mante_FirstValue = false;
            this.txtPuenteCobro._CaracterAncho = ' ';
            this.txtPuenteCobro._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtPuenteCobro._Expandir = true;
            this.txtPuenteCobro._Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtPuenteCobro._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtPuenteCobro._ListaTodosCodigos")));
            this.txtPuenteCobro._Mostrar_Mensaje = true;
            this.txtPuenteCobro._Relleno = '0';
            this.txtPuenteCobro._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtPuenteCobro.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtPuenteCobro.Location = new System.Drawing.Point(159, 3);
            this.txtPuenteCobro.Name = "txtPuenteCobro";
            this.txtPuenteCobro.Size = new System.Drawing.Size(479, 30);
            this.txtPuenteCobro.TabIndex = 9;
            // 
            // lblPuenteCobro
            // 
            this.lblPuenteCobro.AutoSize = true;
            this.lblPuenteCobro.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblPuenteCobro.Location = new System.Drawing.Point(6, 4);
            this.lblPuenteCobro.Name = "lblPuenteCobro";
            this.lblPuenteCobro.Size = new System.Drawing.Size(114, 21);
            this.lblPuenteCobro.TabIndex = 8;
            this.lblPuenteCobro.Text = "Cuenta puente:";
            // 
            // ewpanelCta
            // 
            this.ewpanelCta.AutoSize = true;
            this.ewpanelCta.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelCta.Controls.Add(this.txtCuentaERP);
            this.ewpanelCta.Controls.Add(this.ewlabelCuentaERP);
            this.ewpanelCta.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelCta.Location = new System.Drawing.Point(3, 199);
            this.ewpanelCta.Name = "ewpanelCta";
            this.ewpanelCta.Size = new System.Drawing.Size(641, 36);
            this.ewpanelCta.TabIndex = 5;
            // 
            // txtCuentaERP
            // 
            this.txtCuentaERP._Alto_Despleg_Combo = 106;
            this.txtCuentaERP._Ancho_Despleg_Combo = 197;
            this.txtCuentaERP._Autoload_Mante_FirstValue = false;
            this.txtCuentaERP._Browser_Campo_Predet = "nombre";
            this.txtCuentaERP._Browser_Campos = "codigo,nombre";
            this.txtCuentaERP._Browser_Clave = "codigo";
            this.txtCuentaERP._Browser_Database = "comunes";
            this.txtCuentaERP._Browser_Tabla = "cuentaserp";
            this.txtCuentaERP._Browser_Titulo = "Listado de cuentas contables";
            this.txtCuentaERP._Browser_Titulos_Campos = "Código,Nombre";
            this.txtCuentaERP._CaracterAncho = ' ';
            this.txtCuentaERP._Clave = "codigo";
            this.txtCuentaERP._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCuentaERP._Database = "comunes";
            this.txtCuentaERP._Expandir = true;
            this.txtCuentaERP._Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtCuentaERP._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCuentaERP._ListaTodosCodigos")));
            this.txtCuentaERP._Mensaje_No_Existe = "El código de cuenta contable no existe";
            this.txtCuentaERP._Mostrar_Mante = false;
            this.txtCuentaERP._Mostrar_Mensaje = true;
            this.txtCuentaERP._Nombre = "nombre";
            this.txtCuentaERP._Relleno = '0';
            this.txtCuentaERP._Tabla = "cuentaserp";
            this.txtCuentaERP._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCuentaERP._Valor_Vacio = true;
            this.txtCuentaERP.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtCuentaERP.Location = new System.Drawing.Point(159, 3);
            this.txtCuentaERP.Name = "txtCuentaERP";
            this.txtCuentaERP.Size = new System.Drawing.Size(479, 30);
            this.txtCuentaERP.TabIndex = 11;
            this.txtCuentaERP._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtCuentaERP__Codigo_Cambiado);
            // 
            // ewlabelCuentaERP
            // 
            this.ewlabelCuentaERP.AutoSize = true;
            this.ewlabelCuentaERP.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.ewlabelCuentaERP.Location = new System.Drawing.Point(6, 4);
            this.ewlabelCuentaERP.Name = "ewlabelCuentaERP";
            this.ewlabelCuentaERP.Size = new System.Drawing.Size(62, 21);
            this.ewlabelCuentaERP.TabIndex = 10;
            this.ewlabelCuentaERP.Text = "Cuenta:";
            // 
            // ewpanelNumPad
            // 
            this.ewpanelNumPad.AutoSize = true;
            this.ewpanelNumPad.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelNumPad.Controls.Add(this.txtFormaCobro1);
            this.ewpanelNumPad.Controls.Add(this.btNumerosTactiles1);
            this.ewpanelNumPad.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelNumPad.Location = new System.Drawing.Point(3, 241);
            this.ewpanelNumPad.Name = "ewpanelNumPad";
            this.ewpanelNumPad.Size = new System.Drawing.Size(638, 213);
            this.ewpanelNumPad.TabIndex = 14;
            // 
            // txtFormaCobro1
            // 
            this.txtFormaCobro1._Alto_Despleg_Combo = 106;
            this.txtFormaCobro1._Ancho_Despleg_Combo = 197;
            this.txtFormaCobro1._Autoload_Mante_FirstValue = false;
            this.txtFormaCobro1._Browser_Campo_Predet = "nombre";
            this.txtFormaCobro1._Browser_Campos = "codigo,nombre";
            this.txtFormaCobro1._Browser_Clave = "codigo";
            this.txtFormaCobro1._Browser_Database = "tpv";
            this.txtFormaCobro1._Browser_Tabla = "f_cobros";
            this.txtFormaCobro1._Browser_Titulo = "Formas de cobro";
            this.txtFormaCobro1._Browser_Titulos_Campos = "Nombre";
            this.txtFormaCobro1._CaracterAncho = ' ';
            this.txtFormaCobro1._Clave = "codigo";
            this.txtFormaCobro1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtFormaCobro1._Database = "tpv";
            this.txtFormaCobro1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFormaCobro1._Grid_Columnas = 4;
            this.txtFormaCobro1._Len = 2;
            this.txtFormaCobro1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtFormaCobro1._ListaTodosCodigos")));
            this.txtFormaCobro1._Mante = "f_cobros";
            this.txtFormaCobro1._Mensaje_No_Existe = "El código de la forma de cobro no existe";
            this.txtFormaCobro1._Mostrar_Mensaje = true;
            this.txtFormaCobro1._Nombre = "nombre";
            this.txtFormaCobro1._Relleno = '0';
            this.txtFormaCobro1._Tabla = "f_cobros";
            this.txtFormaCobro1._Tactil = true;
            this.txtFormaCobro1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Grid;
            this.txtFormaCobro1._Valor_Vacio = true;
            this.txtFormaCobro1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFormaCobro1.Location = new System.Drawing.Point(10, 9);
            this.txtFormaCobro1.Margin = new System.Windows.Forms.Padding(2);
            this.txtFormaCobro1.Name = "txtFormaCobro1";
            this.txtFormaCobro1.Size = new System.Drawing.Size(400, 186);
            this.txtFormaCobro1.TabIndex = 12;
            // 
            // btNumerosTactiles1
            // 
            this.btNumerosTactiles1._BotoIntro = false;
            this.btNumerosTactiles1._BotonsNumeric = true;
            this.btNumerosTactiles1._Decimals = 2;
            this.btNumerosTactiles1._MaxLenght = 10;
            this.btNumerosTactiles1._Numero = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btNumerosTactiles1._otxtBox = null;
            this.btNumerosTactiles1._SelectOnEntry = true;
            this.btNumerosTactiles1.Location = new System.Drawing.Point(435, 9);
            this.btNumerosTactiles1.Name = "btNumerosTactiles1";
            this.btNumerosTactiles1.Size = new System.Drawing.Size(200, 201);
            this.btNumerosTactiles1.TabIndex = 13;
            // 
            // ewTitulo
            // 
            this.ewTitulo._Panel.AllowDrop = true;
            this.ewTitulo._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewTitulo._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewTitulo._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewTitulo._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewTitulo._Panel.Name = "_Panel";
            this.ewTitulo._Panel.Size = new System.Drawing.Size(644, 29);
            this.ewTitulo._Panel.TabIndex = 1;
            this.ewTitulo._Titulo = "Detalle del cobro";
            this.ewTitulo.AllowDrop = true;
            this.ewTitulo.BackColor = System.Drawing.SystemColors.Control;
            this.ewTitulo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewTitulo.Margin = new System.Windows.Forms.Padding(0);
            this.ewTitulo.Name = "ewTitulo";
            this.ewTitulo.Size = new System.Drawing.Size(644, 29);
            this.ewTitulo.TabIndex = 15;
            // 
            // frmCobrosVarios
            // 
            this._Pantalla = "COB_VARIOS";
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(679, 525);
            this.Controls.Add(this._oFlowPpal);
            this.Name = "frmCobrosVarios";
            this.Text = "Cobros varios";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmCobrosVarios_FormClosed);
            this.Shown += new System.EventHandler(this.frmCobrosVarios_Shown);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this._oFlowPpal, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this._oFlowPpal.ResumeLayout(false);
            this._oFlowPpal.PerformLayout();
            this.ewFlowControles.ResumeLayout(false);
            this.ewFlowControles.PerformLayout();
            this.ewpanelOperario.ResumeLayout(false);
            this.ewpanelOperario.PerformLayout();
            this.ewpanelFecha.ResumeLayout(false);
            this.ewpanelFecha.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TxtEntrega)).EndInit();
            this.ewpanelConcepto.ResumeLayout(false);
            this.ewpanelConcepto.PerformLayout();
            this.ewpanelCtaPuente.ResumeLayout(false);
            this.ewpanelCtaPuente.PerformLayout();
            this.ewpanelCta.ResumeLayout(false);
            this.ewpanelCta.PerformLayout();
            this.ewpanelNumPad.ResumeLayout(false);
            this.ewTitulo.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private brinoria.botones.UserControls.btNumerosTactiles btNumerosTactiles1;
        private brinoria.objetos.ewlabel lblEntrega;
        private brinoria.txtbox.UserControls.txtOperario txtOperario1;
        private brinoria.txtbox.UserControls.txtFormaCobro txtFormaCobro1;
        private brinoria.objetos.ewlabel lblFecha;
        private brinoria.objetos.ewlabel lblOperario;
        private brinoria.objetos.ewdate ewdateTPV1;
        private brinoria.objetos.txtImporte TxtEntrega;
        private brinoria.objetos.ewlabel lblConcepto;
        private brinoria.objetos.ewtextbox txtConcepto;
        private brinoria.txtbox.UserControls.txtCuentaERP txtCuentaERP;
        private brinoria.objetos.ewlabel ewlabelCuentaERP;
        private brinoria.objetos.ewlabel lblPuenteCobro;
        private brinoria.txtbox.UserControls.txtCuenta txtPuenteCobro;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowControles;
        private brinoria.objetos.ewpanel ewpanelOperario;
        private brinoria.objetos.ewpanel ewpanelFecha;
        private brinoria.objetos.ewpanel ewpanelConcepto;
        private brinoria.objetos.ewpanel ewpanelCtaPuente;
        private brinoria.objetos.ewpanel ewpanelCta;
        private brinoria.objetos.ewpanel ewpanelNumPad;
        private brinoria.objetos.ewFlowLayoutPanel _oFlowPpal;
        private brinoria.objetos.UserControls.ewPanelTitulo ewTitulo;
    }
}

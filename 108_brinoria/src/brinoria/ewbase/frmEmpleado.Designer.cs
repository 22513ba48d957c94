namespace brinoria.ewbase
{
    partial class frmEmpleado
    {
        /// <summary>
        ///  Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private brinoria.objetos.ewFlowLayoutPanel _oFlowProp;
        private brinoria.objetos.ewpanel ewpanelCategoria;
        private brinoria.objetos.ewlabel ewlblCategoria;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewnumericupdown ewtxtOrden;
        private brinoria.objetos.ewpanel ewpanelPrecioHora;
        private brinoria.objetos.ewlabel ewlblPrecioHora;
        private brinoria.txtbox.ewTxtPrecio ewPrecioHora;
        private brinoria.objetos.ewpanel ewpanelMovil;
        private brinoria.objetos.ewlabel ewlblMovil;
        private brinoria.objetos.ewtextbox ewtxtMovil;
        private brinoria.txtbox.ewTxtPrecio ewPrecioKm;
        private brinoria.objetos.ewlabel ewlblPrecioKm;
        private brinoria.objetos.ewpanel ewpanelProvincia;
        private brinoria.objetos.ewtextbox ewtxtVehiculo;
        private brinoria.objetos.ewlabel ewlblVehiculo;
        private brinoria.objetos.ewpanel ewpanelEmail;
        private brinoria.objetos.ewlabel ewlblEmail;
        private txtbox.UserControls.txtEmail ewtxtEmail;
        private brinoria.objetos.ewpanel ewpanelFoto;
        private brinoria.objetos.ewlabel ewlblFoto;
        private brinoria.objetos.ewtextbox ewtxtFoto;
        private brinoria.objetos.ewbutton btFileOpen;
        private brinoria.objetos.ewbutton btShowImg;
        private brinoria.objetos.ewpicturebox ewImage;
        private txtbox.UserControls.txtCategoriaEmpleado txtCategoriaEmpleado;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private brinoria.objetos.ewpanel ewpanelDNI;
        private brinoria.objetos.ewlabel ewlblDNI;
        private brinoria.objetos.ewtextbox ewtxtDNI;
        private brinoria.objetos.ewpanel ewpanelDireccion;
        private brinoria.objetos.ewtextbox ewtxtDireccion;
        private brinoria.objetos.ewlabel ewlblDireccion;
        private brinoria.objetos.ewlabel ewlblPaises;
        private txtbox.UserControls.txtPaises txtPaises;
        private brinoria.objetos.ewlabel ewlblPoblacion;
        private brinoria.objetos.ewlabel ewlblCodPos;
        private txtbox.UserControls.txtCodPos txtCodPos;
        private brinoria.objetos.ewtextbox ewtxtPoblacion;
        private brinoria.objetos.ewpanel ewpanelCodPos;
        private brinoria.objetos.ewpanel ewpanelPoblacion;
        private brinoria.objetos.ewtextbox ewtxtProvincia;
        private brinoria.objetos.ewlabel ewlblProvincia;

        /// <summary>
        ///  Limpiar los recursos que se están usando.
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

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        ///  Método necesario para admitir el Diseñador. No se puede modificar
        ///  el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEmpleado));
            _oFlowProp = new brinoria.objetos.ewFlowLayoutPanel();
            ewpanelCategoria = new brinoria.objetos.ewpanel();
            ewlblCategoria = new brinoria.objetos.ewlabel();
            txtCategoriaEmpleado = new txtbox.UserControls.txtCategoriaEmpleado();
            ewpanelPrecioHora = new brinoria.objetos.ewpanel();
            ewlblPrecioHora = new brinoria.objetos.ewlabel();
            ewPrecioHora = new txtbox.ewTxtPrecio();
            ewlblPrecioKm = new brinoria.objetos.ewlabel();
            ewPrecioKm = new txtbox.ewTxtPrecio();
            ewpanelDireccion = new brinoria.objetos.ewpanel();
            ewtxtDireccion = new brinoria.objetos.ewtextbox();
            ewlblDireccion = new brinoria.objetos.ewlabel();
            ewpanelCodPos = new brinoria.objetos.ewpanel();
            ewlblCodPos = new brinoria.objetos.ewlabel();
            txtCodPos = new txtbox.UserControls.txtCodPos();
            ewpanelPoblacion = new brinoria.objetos.ewpanel();
            ewlblPoblacion = new brinoria.objetos.ewlabel();
            txtPaises = new txtbox.UserControls.txtPaises();
            ewlblPaises = new brinoria.objetos.ewlabel();
            ewtxtPoblacion = new brinoria.objetos.ewtextbox();
            ewpanelMovil = new brinoria.objetos.ewpanel();
            ewtxtMovil = new brinoria.objetos.ewtextbox();
            ewlblMovil = new brinoria.objetos.ewlabel();
            ewpanelProvincia = new brinoria.objetos.ewpanel();
            ewtxtVehiculo = new brinoria.objetos.ewtextbox();
            ewlblVehiculo = new brinoria.objetos.ewlabel();
            ewpanelDNI = new brinoria.objetos.ewpanel();
            ewlblDNI = new brinoria.objetos.ewlabel();
            ewtxtDNI = new brinoria.objetos.ewtextbox();
            ewpanelEmail = new brinoria.objetos.ewpanel();
            ewlblEmail = new brinoria.objetos.ewlabel();
            ewtxtEmail = new txtbox.UserControls.txtEmail();
            ewpanelFoto = new brinoria.objetos.ewpanel();
            ewlblFoto = new brinoria.objetos.ewlabel();
            ewtxtFoto = new brinoria.objetos.ewtextbox();
            btFileOpen = new brinoria.objetos.ewbutton();
            btShowImg = new brinoria.objetos.ewbutton();
            ewImage = new brinoria.objetos.ewpicturebox();
            ewlabel1 = new brinoria.objetos.ewlabel();
            ewtxtOrden = new brinoria.objetos.ewnumericupdown();
            openFileDialog = new System.Windows.Forms.OpenFileDialog();
            ewlblProvincia = new brinoria.objetos.ewlabel();
            ewtxtProvincia = new brinoria.objetos.ewtextbox();
            ewtcCodigoNombre.SuspendLayout();
            tabPageCodigoNombre.SuspendLayout();
            ewtcPaginas.SuspendLayout();
            tpGeneral.SuspendLayout();
            _oToolStripContainer.SuspendLayout();
            ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_oErrorProvider).BeginInit();
            _oFlowProp.SuspendLayout();
            ewpanelCategoria.SuspendLayout();
            ewpanelPrecioHora.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ewPrecioHora).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ewPrecioKm).BeginInit();
            ewpanelDireccion.SuspendLayout();
            ewpanelCodPos.SuspendLayout();
            ewpanelPoblacion.SuspendLayout();
            ewpanelMovil.SuspendLayout();
            ewpanelProvincia.SuspendLayout();
            ewpanelDNI.SuspendLayout();
            ewpanelEmail.SuspendLayout();
            ewpanelFoto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ewImage).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ewtxtOrden).BeginInit();
            SuspendLayout();
            // 
            // _btBrowser
            // 
            _btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            _btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtcPaginas
            // 
            ewtcPaginas.Size = new System.Drawing.Size(637, 461);
            // 
            // tpGeneral
            // 
            tpGeneral.Controls.Add(_oFlowProp);
            tpGeneral.Size = new System.Drawing.Size(629, 432);
            // 
            // _oToolStripContainer
            // 
            _oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(637, 633);
            _oToolStripContainer.Size = new System.Drawing.Size(637, 633);
            // 
            // ewPanelTituloLineaDetalles
            // 
            ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(623, 23);
            ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(623, 23);
            // 
            // _oFlowProp
            // 
            _oFlowProp.Controls.Add(ewpanelCategoria);
            _oFlowProp.Controls.Add(ewpanelPrecioHora);
            _oFlowProp.Controls.Add(ewpanelDireccion);
            _oFlowProp.Controls.Add(ewpanelCodPos);
            _oFlowProp.Controls.Add(ewpanelPoblacion);
            _oFlowProp.Controls.Add(ewpanelProvincia);
            _oFlowProp.Controls.Add(ewpanelMovil);
            _oFlowProp.Controls.Add(ewpanelDNI);
            _oFlowProp.Controls.Add(ewpanelEmail);
            _oFlowProp.Controls.Add(ewpanelFoto);
            _oFlowProp.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            _oFlowProp.Location = new System.Drawing.Point(0, 0);
            _oFlowProp.Name = "_oFlowProp";
            _oFlowProp.Size = new System.Drawing.Size(637, 505);
            _oFlowProp.TabIndex = 8;
            // 
            // ewpanelCategoria
            // 
            ewpanelCategoria.AutoSize = true;
            ewpanelCategoria.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelCategoria.Controls.Add(ewlblCategoria);
            ewpanelCategoria.Controls.Add(txtCategoriaEmpleado);
            ewpanelCategoria.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewpanelCategoria.Location = new System.Drawing.Point(0, 0);
            ewpanelCategoria.Margin = new System.Windows.Forms.Padding(0);
            ewpanelCategoria.Name = "ewpanelCategoria";
            ewpanelCategoria.Padding = new System.Windows.Forms.Padding(3);
            ewpanelCategoria.Size = new System.Drawing.Size(445, 33);
            ewpanelCategoria.TabIndex = 0;
            // 
            // ewlblCategoria
            // 
            ewlblCategoria.AutoSize = true;
            ewlblCategoria.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlblCategoria.Location = new System.Drawing.Point(10, 6);
            ewlblCategoria.Name = "ewlblCategoria";
            ewlblCategoria.Size = new System.Drawing.Size(68, 17);
            ewlblCategoria.TabIndex = 0;
            ewlblCategoria.Text = "Categoria:";
            // 
            // txtCategoriaEmpleado
            // 
            txtCategoriaEmpleado._Alto_Despleg_Combo = 106;
            txtCategoriaEmpleado._Ancho_Despleg_Combo = 197;
            txtCategoriaEmpleado._Autoload_Mante_FirstValue = false;
            txtCategoriaEmpleado._CaracterAncho = ' ';
            txtCategoriaEmpleado._Consultar_Usuario_Seleccion_Multiple = true;
            txtCategoriaEmpleado._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtCategoriaEmpleado._ListaTodosCodigos = (System.Collections.Generic.List<string>)resources.GetObject("txtCategoriaEmpleado._ListaTodosCodigos");
            txtCategoriaEmpleado._Mostrar_Mensaje = true;
            txtCategoriaEmpleado._Tipo_Visual = txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            txtCategoriaEmpleado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtCategoriaEmpleado.Location = new System.Drawing.Point(110, 3);
            txtCategoriaEmpleado.Margin = new System.Windows.Forms.Padding(2);
            txtCategoriaEmpleado.Name = "txtCategoriaEmpleado";
            txtCategoriaEmpleado.Size = new System.Drawing.Size(330, 25);
            txtCategoriaEmpleado.TabIndex = 1;
            // 
            // ewpanelPrecioHora
            // 
            ewpanelPrecioHora.AutoSize = true;
            ewpanelPrecioHora.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelPrecioHora.Controls.Add(ewlblPrecioHora);
            ewpanelPrecioHora.Controls.Add(ewPrecioHora);
            ewpanelPrecioHora.Controls.Add(ewlblPrecioKm);
            ewpanelPrecioHora.Controls.Add(ewPrecioKm);
            ewpanelPrecioHora.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewpanelPrecioHora.Location = new System.Drawing.Point(0, 33);
            ewpanelPrecioHora.Margin = new System.Windows.Forms.Padding(0);
            ewpanelPrecioHora.Name = "ewpanelPrecioHora";
            ewpanelPrecioHora.Padding = new System.Windows.Forms.Padding(3);
            ewpanelPrecioHora.Size = new System.Drawing.Size(520, 33);
            ewpanelPrecioHora.TabIndex = 1;
            // 
            // ewlblPrecioHora
            // 
            ewlblPrecioHora.AutoSize = true;
            ewlblPrecioHora.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlblPrecioHora.Location = new System.Drawing.Point(10, 6);
            ewlblPrecioHora.Name = "ewlblPrecioHora";
            ewlblPrecioHora.Size = new System.Drawing.Size(78, 17);
            ewlblPrecioHora.TabIndex = 0;
            ewlblPrecioHora.Text = "Precio hora:";
            // 
            // ewPrecioHora
            // 
            ewPrecioHora._Divisa = "";
            ewPrecioHora._ReadOnly = false;
            ewPrecioHora._SelectOnEntry = false;
            ewPrecioHora._Tooltip = "";
            ewPrecioHora.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewPrecioHora.Location = new System.Drawing.Point(110, 3);
            ewPrecioHora.Maximum = new decimal(new int[] { 1410065407, 2, 0, 0 });
            ewPrecioHora.Minimum = new decimal(new int[] { 1410065407, 2, 0, int.MinValue });
            ewPrecioHora.Name = "ewPrecioHora";
            ewPrecioHora.Size = new System.Drawing.Size(84, 24);
            ewPrecioHora.TabIndex = 1;
            ewPrecioHora.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            ewPrecioHora.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewlblPrecioKm
            // 
            ewlblPrecioKm.AutoSize = true;
            ewlblPrecioKm.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlblPrecioKm.Location = new System.Drawing.Point(330, 6);
            ewlblPrecioKm.Name = "ewlblPrecioKm";
            ewlblPrecioKm.Size = new System.Drawing.Size(68, 17);
            ewlblPrecioKm.TabIndex = 2;
            ewlblPrecioKm.Text = "Precio km:";
            // 
            // ewPrecioKm
            // 
            ewPrecioKm._Divisa = "";
            ewPrecioKm._ReadOnly = false;
            ewPrecioKm._SelectOnEntry = false;
            ewPrecioKm._Tooltip = "";
            ewPrecioKm.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewPrecioKm.Location = new System.Drawing.Point(430, 3);
            ewPrecioKm.Maximum = new decimal(new int[] { 1410065407, 2, 0, 0 });
            ewPrecioKm.Minimum = new decimal(new int[] { 1410065407, 2, 0, int.MinValue });
            ewPrecioKm.Name = "ewPrecioKm";
            ewPrecioKm.Size = new System.Drawing.Size(84, 24);
            ewPrecioKm.TabIndex = 3;
            ewPrecioKm.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            ewPrecioKm.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewpanelDireccion
            // 
            ewpanelDireccion.AutoSize = true;
            ewpanelDireccion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelDireccion.Controls.Add(ewtxtDireccion);
            ewpanelDireccion.Controls.Add(ewlblDireccion);
            ewpanelDireccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewpanelDireccion.Location = new System.Drawing.Point(0, 66);
            ewpanelDireccion.Margin = new System.Windows.Forms.Padding(0);
            ewpanelDireccion.Name = "ewpanelDireccion";
            ewpanelDireccion.Padding = new System.Windows.Forms.Padding(3);
            ewpanelDireccion.Size = new System.Drawing.Size(516, 31);
            ewpanelDireccion.TabIndex = 2;
            // 
            // ewtxtDireccion
            // 
            ewtxtDireccion._CanChangeStyle = false;
            ewtxtDireccion._NoMostrarTecladoTactil = false;
            ewtxtDireccion._PasswordChar = '\0';
            ewtxtDireccion._SoloNumeros = false;
            ewtxtDireccion._Tactil_Teclat_Numeric = false;
            ewtxtDireccion._Tooltip = "";
            ewtxtDireccion.Font = new System.Drawing.Font("Arial", 9.5F);
            ewtxtDireccion.Location = new System.Drawing.Point(110, 3);
            ewtxtDireccion.Name = "ewtxtDireccion";
            ewtxtDireccion.Size = new System.Drawing.Size(400, 22);
            ewtxtDireccion.TabIndex = 1;
            // 
            // ewlblDireccion
            // 
            ewlblDireccion.AutoSize = true;
            ewlblDireccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlblDireccion.Location = new System.Drawing.Point(10, 6);
            ewlblDireccion.Name = "ewlblDireccion";
            ewlblDireccion.Size = new System.Drawing.Size(65, 17);
            ewlblDireccion.TabIndex = 0;
            ewlblDireccion.Text = "Dirección:";
            // 
            // ewpanelCodPos
            // 
            ewpanelCodPos.AutoSize = true;
            ewpanelCodPos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelCodPos.Controls.Add(ewlblCodPos);
            ewpanelCodPos.Controls.Add(txtCodPos);
            ewpanelCodPos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewpanelCodPos.Location = new System.Drawing.Point(0, 97);
            ewpanelCodPos.Margin = new System.Windows.Forms.Padding(0);
            ewpanelCodPos.Name = "ewpanelCodPos";
            ewpanelCodPos.Padding = new System.Windows.Forms.Padding(3);
            ewpanelCodPos.Size = new System.Drawing.Size(513, 33);
            ewpanelCodPos.TabIndex = 3;
            // 
            // ewlblCodPos
            // 
            ewlblCodPos.AutoSize = true;
            ewlblCodPos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlblCodPos.Location = new System.Drawing.Point(10, 6);
            ewlblCodPos.Name = "ewlblCodPos";
            ewlblCodPos.Size = new System.Drawing.Size(61, 17);
            ewlblCodPos.TabIndex = 20;
            ewlblCodPos.Text = "C. Postal:";
            // 
            // txtCodPos
            // 
            txtCodPos._Alto_Despleg_Combo = 106;
            txtCodPos._Ancho_Despleg_Combo = 197;
            txtCodPos._Autoload_Mante_FirstValue = false;
            txtCodPos._Browser_Campo_Predet = "poblacion";
            txtCodPos._Browser_Campos = "codigo,linea,poblacion,provincia";
            txtCodPos._Browser_Clave = "codigo,linea,poblacion,provincia";
            txtCodPos._Browser_Tabla = "codpos";
            txtCodPos._Browser_Titulo = "Listado de códigos postales";
            txtCodPos._Browser_Titulos_Campos = "Código, Línea, Población, Provincia";
            txtCodPos._CaracterAncho = ' ';
            txtCodPos._Clave = "codigo";
            txtCodPos._CodigosDiccionarioBrowser = false;
            txtCodPos._Concepto = "poblacion";
            txtCodPos._Consultar_Usuario_Seleccion_Multiple = true;
            txtCodPos._Database = "gestion";
            txtCodPos._Esconder_Label = true;
            txtCodPos._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtCodPos._Len = 10;
            txtCodPos._ListaTodosCodigos = (System.Collections.Generic.List<string>)resources.GetObject("txtCodPos._ListaTodosCodigos");
            txtCodPos._Mante = "codpos";
            txtCodPos._Mensaje_No_Existe = "El código postal no existe";
            txtCodPos._Mostrar_Mensaje = true;
            txtCodPos._Nombre = "poblacion";
            txtCodPos._Tabla = "codpos";
            txtCodPos._Tipo_Visual = txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            txtCodPos._Valor_Vacio = true;
            txtCodPos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtCodPos.Location = new System.Drawing.Point(110, 3);
            txtCodPos.Margin = new System.Windows.Forms.Padding(2);
            txtCodPos.Name = "txtCodPos";
            txtCodPos.Size = new System.Drawing.Size(398, 25);
            txtCodPos.TabIndex = 18;
            txtCodPos._Browser_Click_After += txtCodPos__Browser_Click_After;
            txtCodPos._Codigo_Cambiado += txtCodPos__Codigo_Cambiado;
            // 
            // ewpanelPoblacion
            // 
            ewpanelPoblacion.AutoSize = true;
            ewpanelPoblacion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelPoblacion.Controls.Add(ewlblPoblacion);
            ewpanelPoblacion.Controls.Add(txtPaises);
            ewpanelPoblacion.Controls.Add(ewlblPaises);
            ewpanelPoblacion.Controls.Add(ewtxtPoblacion);
            ewpanelPoblacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewpanelPoblacion.Location = new System.Drawing.Point(0, 130);
            ewpanelPoblacion.Margin = new System.Windows.Forms.Padding(0);
            ewpanelPoblacion.Name = "ewpanelPoblacion";
            ewpanelPoblacion.Padding = new System.Windows.Forms.Padding(3);
            ewpanelPoblacion.Size = new System.Drawing.Size(628, 33);
            ewpanelPoblacion.TabIndex = 4;
            // 
            // ewlblPoblacion
            // 
            ewlblPoblacion.AutoSize = true;
            ewlblPoblacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlblPoblacion.Location = new System.Drawing.Point(10, 6);
            ewlblPoblacion.Name = "ewlblPoblacion";
            ewlblPoblacion.Size = new System.Drawing.Size(68, 17);
            ewlblPoblacion.TabIndex = 0;
            ewlblPoblacion.Text = "Población:";
            // 
            // txtPaises
            // 
            txtPaises._Alto_Despleg_Combo = 106;
            txtPaises._Ancho_Despleg_Combo = 197;
            txtPaises._Autoload_Mante_FirstValue = false;
            txtPaises._Browser_Campo_Predet = "NOMBRE";
            txtPaises._Browser_Campos = "CODIGO,NOMBRE";
            txtPaises._Browser_Clave = "CODIGO";
            txtPaises._Browser_Database = "COMUNES";
            txtPaises._Browser_Tabla = "PAISES";
            txtPaises._Browser_Titulo = "Listado de paises";
            txtPaises._Browser_Titulos_Campos = "Código,Nombre";
            txtPaises._CaracterAncho = ' ';
            txtPaises._Clave = "CODIGO";
            txtPaises._Consultar_Usuario_Seleccion_Multiple = true;
            txtPaises._Database = "COMUNES";
            txtPaises._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtPaises._Len = 3;
            txtPaises._ListaTodosCodigos = (System.Collections.Generic.List<string>)resources.GetObject("txtPaises._ListaTodosCodigos");
            txtPaises._Mante = "PAISES";
            txtPaises._Mensaje_No_Existe = "El código de país no existe";
            txtPaises._Mostrar_Mensaje = true;
            txtPaises._Nombre = "NOMBRE";
            txtPaises._Relleno = '0';
            txtPaises._Tabla = "PAISES";
            txtPaises._Tipo_Visual = txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            txtPaises._Valor_Vacio = true;
            txtPaises.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtPaises.Location = new System.Drawing.Point(386, 3);
            txtPaises.Margin = new System.Windows.Forms.Padding(2);
            txtPaises.Name = "txtPaises";
            txtPaises.Size = new System.Drawing.Size(237, 25);
            txtPaises.TabIndex = 3;
            // 
            // ewlblPaises
            // 
            ewlblPaises.AutoSize = true;
            ewlblPaises.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlblPaises.Location = new System.Drawing.Point(330, 6);
            ewlblPaises.Name = "ewlblPaises";
            ewlblPaises.Size = new System.Drawing.Size(34, 17);
            ewlblPaises.TabIndex = 2;
            ewlblPaises.Text = "País:";
            // 
            // ewtxtPoblacion
            // 
            ewtxtPoblacion._CanChangeStyle = false;
            ewtxtPoblacion._NoMostrarTecladoTactil = false;
            ewtxtPoblacion._PasswordChar = '\0';
            ewtxtPoblacion._SoloNumeros = false;
            ewtxtPoblacion._Tactil_Teclat_Numeric = false;
            ewtxtPoblacion._Tooltip = "";
            ewtxtPoblacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewtxtPoblacion.Location = new System.Drawing.Point(110, 3);
            ewtxtPoblacion.Name = "ewtxtPoblacion";
            ewtxtPoblacion.Size = new System.Drawing.Size(204, 24);
            ewtxtPoblacion.TabIndex = 1;
            // 
            // ewpanelMovil
            // 
            ewpanelMovil.AutoSize = true;
            ewpanelMovil.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelMovil.Controls.Add(ewtxtVehiculo);
            ewpanelMovil.Controls.Add(ewtxtMovil);
            ewpanelMovil.Controls.Add(ewlblVehiculo);
            ewpanelMovil.Controls.Add(ewlblMovil);
            ewpanelMovil.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewpanelMovil.Location = new System.Drawing.Point(0, 196);
            ewpanelMovil.Margin = new System.Windows.Forms.Padding(0);
            ewpanelMovil.Name = "ewpanelMovil";
            ewpanelMovil.Padding = new System.Windows.Forms.Padding(3);
            ewpanelMovil.Size = new System.Drawing.Size(538, 31);
            ewpanelMovil.TabIndex = 6;
            // 
            // ewtxtMovil
            // 
            ewtxtMovil._CanChangeStyle = false;
            ewtxtMovil._NoMostrarTecladoTactil = false;
            ewtxtMovil._PasswordChar = '\0';
            ewtxtMovil._SoloNumeros = false;
            ewtxtMovil._Tactil_Teclat_Numeric = false;
            ewtxtMovil._Tooltip = "";
            ewtxtMovil.Font = new System.Drawing.Font("Arial", 9.5F);
            ewtxtMovil.Location = new System.Drawing.Point(110, 3);
            ewtxtMovil.Name = "ewtxtMovil";
            ewtxtMovil.Size = new System.Drawing.Size(100, 22);
            ewtxtMovil.TabIndex = 1;
            // 
            // ewlblMovil
            // 
            ewlblMovil.AutoSize = true;
            ewlblMovil.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlblMovil.Location = new System.Drawing.Point(10, 6);
            ewlblMovil.Name = "ewlblMovil";
            ewlblMovil.Size = new System.Drawing.Size(43, 17);
            ewlblMovil.TabIndex = 0;
            ewlblMovil.Text = "Movil:";
            // 
            // ewpanelProvincia
            // 
            ewpanelProvincia.AutoSize = true;
            ewpanelProvincia.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelProvincia.Controls.Add(ewlblProvincia);
            ewpanelProvincia.Controls.Add(ewtxtProvincia);
            ewpanelProvincia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewpanelProvincia.Location = new System.Drawing.Point(0, 163);
            ewpanelProvincia.Margin = new System.Windows.Forms.Padding(0);
            ewpanelProvincia.Name = "ewpanelProvincia";
            ewpanelProvincia.Padding = new System.Windows.Forms.Padding(3);
            ewpanelProvincia.Size = new System.Drawing.Size(320, 33);
            ewpanelProvincia.TabIndex = 5;
            // 
            // ewtxtVehiculo
            // 
            ewtxtVehiculo._CanChangeStyle = false;
            ewtxtVehiculo._NoMostrarTecladoTactil = false;
            ewtxtVehiculo._PasswordChar = '\0';
            ewtxtVehiculo._SoloNumeros = false;
            ewtxtVehiculo._Tactil_Teclat_Numeric = false;
            ewtxtVehiculo._Tooltip = "";
            ewtxtVehiculo.Font = new System.Drawing.Font("Arial", 9.5F);
            ewtxtVehiculo.Location = new System.Drawing.Point(432, 3);
            ewtxtVehiculo.Name = "ewtxtVehiculo";
            ewtxtVehiculo.Size = new System.Drawing.Size(100, 22);
            ewtxtVehiculo.TabIndex = 3;
            // 
            // ewlblVehiculo
            // 
            ewlblVehiculo.AutoSize = true;
            ewlblVehiculo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlblVehiculo.Location = new System.Drawing.Point(332, 6);
            ewlblVehiculo.Name = "ewlblVehiculo";
            ewlblVehiculo.Size = new System.Drawing.Size(60, 17);
            ewlblVehiculo.TabIndex = 2;
            ewlblVehiculo.Text = "Vehículo:";
            // 
            // ewpanelDNI
            // 
            ewpanelDNI.AutoSize = true;
            ewpanelDNI.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelDNI.Controls.Add(ewlblDNI);
            ewpanelDNI.Controls.Add(ewtxtDNI);
            ewpanelDNI.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewpanelDNI.Location = new System.Drawing.Point(0, 227);
            ewpanelDNI.Margin = new System.Windows.Forms.Padding(0);
            ewpanelDNI.Name = "ewpanelDNI";
            ewpanelDNI.Padding = new System.Windows.Forms.Padding(3);
            ewpanelDNI.Size = new System.Drawing.Size(216, 31);
            ewpanelDNI.TabIndex = 7;
            // 
            // ewlblDNI
            // 
            ewlblDNI.AutoSize = true;
            ewlblDNI.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlblDNI.Location = new System.Drawing.Point(10, 6);
            ewlblDNI.Name = "ewlblDNI";
            ewlblDNI.Size = new System.Drawing.Size(33, 17);
            ewlblDNI.TabIndex = 0;
            ewlblDNI.Text = "DNI:";
            // 
            // ewtxtDNI
            // 
            ewtxtDNI._CanChangeStyle = false;
            ewtxtDNI._NoMostrarTecladoTactil = false;
            ewtxtDNI._PasswordChar = '\0';
            ewtxtDNI._SoloNumeros = false;
            ewtxtDNI._Tactil_Teclat_Numeric = false;
            ewtxtDNI._Tooltip = "";
            ewtxtDNI.Font = new System.Drawing.Font("Arial", 9.5F);
            ewtxtDNI.Location = new System.Drawing.Point(110, 3);
            ewtxtDNI.Name = "ewtxtDNI";
            ewtxtDNI.Size = new System.Drawing.Size(100, 22);
            ewtxtDNI.TabIndex = 1;
            // 
            // ewpanelEmail
            // 
            ewpanelEmail.AutoSize = true;
            ewpanelEmail.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelEmail.Controls.Add(ewlblEmail);
            ewpanelEmail.Controls.Add(ewtxtEmail);
            ewpanelEmail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewpanelEmail.Location = new System.Drawing.Point(0, 258);
            ewpanelEmail.Margin = new System.Windows.Forms.Padding(0);
            ewpanelEmail.Name = "ewpanelEmail";
            ewpanelEmail.Size = new System.Drawing.Size(457, 30);
            ewpanelEmail.TabIndex = 8;
            // 
            // ewlblEmail
            // 
            ewlblEmail.AutoSize = true;
            ewlblEmail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlblEmail.Location = new System.Drawing.Point(10, 6);
            ewlblEmail.Name = "ewlblEmail";
            ewlblEmail.Size = new System.Drawing.Size(42, 17);
            ewlblEmail.TabIndex = 0;
            ewlblEmail.Text = "Email:";
            // 
            // ewtxtEmail
            // 
            ewtxtEmail._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewtxtEmail._ForzarEnviarActivado = false;
            ewtxtEmail._MaxLength = 32767;
            ewtxtEmail._Web = "";
            ewtxtEmail.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewtxtEmail.Location = new System.Drawing.Point(110, 3);
            ewtxtEmail.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            ewtxtEmail.Name = "ewtxtEmail";
            ewtxtEmail.Size = new System.Drawing.Size(344, 25);
            ewtxtEmail.TabIndex = 1;
            // 
            // ewpanelFoto
            // 
            ewpanelFoto.AutoSize = true;
            ewpanelFoto.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelFoto.Controls.Add(ewlblFoto);
            ewpanelFoto.Controls.Add(ewtxtFoto);
            ewpanelFoto.Controls.Add(btFileOpen);
            ewpanelFoto.Controls.Add(btShowImg);
            ewpanelFoto.Controls.Add(ewImage);
            ewpanelFoto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewpanelFoto.Location = new System.Drawing.Point(0, 288);
            ewpanelFoto.Margin = new System.Windows.Forms.Padding(0);
            ewpanelFoto.Name = "ewpanelFoto";
            ewpanelFoto.Padding = new System.Windows.Forms.Padding(3);
            ewpanelFoto.Size = new System.Drawing.Size(629, 153);
            ewpanelFoto.TabIndex = 9;
            // 
            // ewlblFoto
            // 
            ewlblFoto.AutoSize = true;
            ewlblFoto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlblFoto.Location = new System.Drawing.Point(10, 8);
            ewlblFoto.Name = "ewlblFoto";
            ewlblFoto.Size = new System.Drawing.Size(37, 17);
            ewlblFoto.TabIndex = 0;
            ewlblFoto.Text = "Foto:";
            // 
            // ewtxtFoto
            // 
            ewtxtFoto._CanChangeStyle = false;
            ewtxtFoto._NoMostrarTecladoTactil = false;
            ewtxtFoto._PasswordChar = '\0';
            ewtxtFoto._SoloNumeros = false;
            ewtxtFoto._Tactil_Teclat_Numeric = false;
            ewtxtFoto._Tooltip = "";
            ewtxtFoto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewtxtFoto.Location = new System.Drawing.Point(110, 5);
            ewtxtFoto.Name = "ewtxtFoto";
            ewtxtFoto.Size = new System.Drawing.Size(310, 24);
            ewtxtFoto.TabIndex = 1;
            ewtxtFoto.TextChanged += ewtxtFoto_TextChanged;
            // 
            // btFileOpen
            // 
            btFileOpen._Tooltip = "";
            btFileOpen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            btFileOpen.Location = new System.Drawing.Point(424, 2);
            btFileOpen.Name = "btFileOpen";
            btFileOpen.Size = new System.Drawing.Size(26, 30);
            btFileOpen.TabIndex = 2;
            btFileOpen.TabStop = false;
            btFileOpen.Text = "...";
            btFileOpen.UseVisualStyleBackColor = true;
            btFileOpen.Click += btFileOpen_Click;
            // 
            // btShowImg
            // 
            btShowImg._Tooltip = "";
            btShowImg.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            btShowImg.Location = new System.Drawing.Point(453, 2);
            btShowImg.Name = "btShowImg";
            btShowImg.Size = new System.Drawing.Size(26, 30);
            btShowImg.TabIndex = 3;
            btShowImg.TabStop = false;
            btShowImg.UseVisualStyleBackColor = true;
            btShowImg.Click += btShowImg_Click;
            // 
            // ewImage
            // 
            ewImage.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewImage.Location = new System.Drawing.Point(500, 0);
            ewImage.Name = "ewImage";
            ewImage.Size = new System.Drawing.Size(123, 147);
            ewImage.TabIndex = 9;
            ewImage.TabStop = false;
            // 
            // ewlabel1
            // 
            ewlabel1.AutoSize = true;
            ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel1.Location = new System.Drawing.Point(15, 19);
            ewlabel1.Name = "ewlabel1";
            ewlabel1.Size = new System.Drawing.Size(48, 17);
            ewlabel1.TabIndex = 0;
            ewlabel1.Text = "Orden:";
            // 
            // ewtxtOrden
            // 
            ewtxtOrden._ReadOnly = false;
            ewtxtOrden._SelectOnEntry = false;
            ewtxtOrden._Tooltip = "";
            ewtxtOrden.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewtxtOrden.Location = new System.Drawing.Point(109, 15);
            ewtxtOrden.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            ewtxtOrden.Name = "ewtxtOrden";
            ewtxtOrden.Size = new System.Drawing.Size(84, 24);
            ewtxtOrden.TabIndex = 0;
            ewtxtOrden.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            ewtxtOrden.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // openFileDialog
            // 
            openFileDialog.Title = "Seleccione ";
            // 
            // ewlblProvincia
            // 
            ewlblProvincia.AutoSize = true;
            ewlblProvincia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlblProvincia.Location = new System.Drawing.Point(10, 6);
            ewlblProvincia.Name = "ewlblProvincia";
            ewlblProvincia.Size = new System.Drawing.Size(63, 17);
            ewlblProvincia.TabIndex = 16;
            ewlblProvincia.Text = "Provincia:";
            // 
            // ewtxtProvincia
            // 
            ewtxtProvincia._CanChangeStyle = false;
            ewtxtProvincia._NoMostrarTecladoTactil = false;
            ewtxtProvincia._PasswordChar = '\0';
            ewtxtProvincia._SoloNumeros = false;
            ewtxtProvincia._Tactil_Teclat_Numeric = false;
            ewtxtProvincia._Tooltip = "";
            ewtxtProvincia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewtxtProvincia.Location = new System.Drawing.Point(110, 3);
            ewtxtProvincia.Name = "ewtxtProvincia";
            ewtxtProvincia.Size = new System.Drawing.Size(204, 24);
            ewtxtProvincia.TabIndex = 15;
            // 
            // frmEmpleado
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            ClientSize = new System.Drawing.Size(637, 666);
            Name = "frmEmpleado";
            Controls.SetChildIndex(_oToolStripContainer, 0);
            ewtcCodigoNombre.ResumeLayout(false);
            tabPageCodigoNombre.ResumeLayout(false);
            tabPageCodigoNombre.PerformLayout();
            ewtcPaginas.ResumeLayout(false);
            tpGeneral.ResumeLayout(false);
            _oToolStripContainer.ResumeLayout(false);
            _oToolStripContainer.PerformLayout();
            ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)_oErrorProvider).EndInit();
            _oFlowProp.ResumeLayout(false);
            _oFlowProp.PerformLayout();
            ewpanelCategoria.ResumeLayout(false);
            ewpanelCategoria.PerformLayout();
            ewpanelPrecioHora.ResumeLayout(false);
            ewpanelPrecioHora.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)ewPrecioHora).EndInit();
            ((System.ComponentModel.ISupportInitialize)ewPrecioKm).EndInit();
            ewpanelDireccion.ResumeLayout(false);
            ewpanelDireccion.PerformLayout();
            ewpanelCodPos.ResumeLayout(false);
            ewpanelCodPos.PerformLayout();
            ewpanelPoblacion.ResumeLayout(false);
            ewpanelPoblacion.PerformLayout();
            ewpanelMovil.ResumeLayout(false);
            ewpanelMovil.PerformLayout();
            ewpanelProvincia.ResumeLayout(false);
            ewpanelProvincia.PerformLayout();
            ewpanelDNI.ResumeLayout(false);
            ewpanelDNI.PerformLayout();
            ewpanelEmail.ResumeLayout(false);
            ewpanelEmail.PerformLayout();
            ewpanelFoto.ResumeLayout(false);
            ewpanelFoto.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)ewImage).EndInit();
            ((System.ComponentModel.ISupportInitialize)ewtxtOrden).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}

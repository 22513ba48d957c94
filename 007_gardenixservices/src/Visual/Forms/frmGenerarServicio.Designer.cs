namespace gardenix.services.Visual.Forms
{
    partial class frmGenerarServicio
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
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

        
        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGenerarServicio));
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.lblTipoServicio = new brinoria.objetos.ewlabel();
            this.txtTipoServ1 = new gardenix.services.Visual.UserControls.txtTipoServ();
            this.lblTecnicoAviso = new brinoria.objetos.ewlabel();
            this.txtTecnicos1 = new gardenix.services.Visual.UserControls.txtTecnicos();
            this.lblCliente = new brinoria.objetos.ewlabel();
            this.txtCliente = new brinoria.txtbox.UserControls.txtCliente();
            this.lblArticulo = new brinoria.objetos.ewlabel();
            this.txtArticulo1 = new brinoria.txtbox.UserControls.txtArticulo();
            this.lblObra = new brinoria.objetos.ewlabel();
            this.txtObraVentas1 = new brinoria.txtbox.UserControls.txtObraVentas();
            this.ewcheckboxCapturarComentarios = new brinoria.objetos.ewcheckbox();
            this.ewcheckboxVisualizarServicio = new brinoria.objetos.ewcheckbox();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTitulo1._Panel.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            //
            // 
            // 
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(340, 263);
            this.btDocCancelar1.TabIndex = 2;
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            //
            // 
            // 
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(-149, 89);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            //
            // 
            // 
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(215, 263);
            this.btDocAceptar1.TabIndex = 1;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewPanelTitulo1._Panel
            // 
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewFlowLayoutPanel1);
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(452, 243);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Datos servicio";
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(8, 10);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(452, 243);
            this.ewPanelTitulo1.TabIndex = 0;
            // 
            // ewFlowLayoutPanel1
            //
            this.ewFlowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ewFlowLayoutPanel1.Controls.Add(this.lblTipoServicio);
            this.ewFlowLayoutPanel1.Controls.Add(this.txtTipoServ1);
            this.ewFlowLayoutPanel1.Controls.Add(this.lblTecnicoAviso);
            this.ewFlowLayoutPanel1.Controls.Add(this.txtTecnicos1);
            this.ewFlowLayoutPanel1.Controls.Add(this.lblCliente);
            this.ewFlowLayoutPanel1.Controls.Add(this.txtCliente);
            this.ewFlowLayoutPanel1.Controls.Add(this.lblArticulo);
            this.ewFlowLayoutPanel1.Controls.Add(this.txtArticulo1);
            this.ewFlowLayoutPanel1.Controls.Add(this.lblObra);
            this.ewFlowLayoutPanel1.Controls.Add(this.txtObraVentas1);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewcheckboxCapturarComentarios);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewcheckboxVisualizarServicio);
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(2, 27);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(448, 214);
            this.ewFlowLayoutPanel1.TabIndex = 88;
            //
            // lblTipoServicio
            //
            this.lblTipoServicio._Localizacion = brinoria.interficies.LocalizacionOpcion.Right;
            this.lblTipoServicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblTipoServicio.Location = new System.Drawing.Point(3, 0);
            this.lblTipoServicio.Name = "lblTipoServicio";
            this.lblTipoServicio.Size = new System.Drawing.Size(91, 21);
            this.lblTipoServicio.TabIndex = 0;
            this.lblTipoServicio.Text = "Tipo Servicio:";
            this.lblTipoServicio.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            //
            // txtTipoServ1
            // 
            // _Alto_Despleg_Combo
            // 
            this.txtTipoServ1._Alto_Despleg_Combo = 106;
            // 
            // _Ancho_Despleg_Combo
            // 
            this.txtTipoServ1._Ancho_Despleg_Combo = 197;
            // 
            // _AnchoCombo
            // 
            this.txtTipoServ1._AnchoCombo = 0;
            // 
            // _Autoload_Mante_FirstValue
            // 
            this.txtTipoServ1._Autoload_Mante_FirstValue = false;
            // 
            // _CaracterAncho
            // 
            this.txtTipoServ1._CaracterAncho = ' ';
            // 
            // _Consultar_Usuario_Seleccion_Multiple
            // 
            this.txtTipoServ1._Consultar_Usuario_Seleccion_Multiple = true;
            // 
            // _CrearManteSiCodigoNoExiste
            // 
            this.txtTipoServ1._CrearManteSiCodigoNoExiste = true;
            // 
            // _DescripcionError
            // 
            this.txtTipoServ1._DescripcionError = "";
            // 
            // _DescripcionOpcional
            // 
            this.txtTipoServ1._DescripcionOpcional = null;
            // 
            // _EditMode
            // 
            this.txtTipoServ1._EditMode = false;
            // 
            // _EsOpcionalConfigUser
            // 
            this.txtTipoServ1._EsOpcionalConfigUser = false;
            // 
            // _Font
            // 
            this.txtTipoServ1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            // 
            // _ListaTodosCodigos
            // 
            this.txtTipoServ1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTipoServ1._ListaTodosCodigos")));
            // 
            // _MensajeNoSePuedeCrear
            // 
            this.txtTipoServ1._MensajeNoSePuedeCrear = "El código no es válido.";
            // 
            // _Mostrar_Mensaje
            // 
            this.txtTipoServ1._Mostrar_Mensaje = true;
            // 
            // _PermitirConfigUser
            // 
            this.txtTipoServ1._PermitirConfigUser = true;
            // 
            // _PermitirFiltradoAutomaticoTextoParcial
            // 
            this.txtTipoServ1._PermitirFiltradoAutomaticoTextoParcial = true;
            // 
            // _Tipo_Visual
            // 
            this.txtTipoServ1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            // 
            // _UsuarioPermiteConfigUser
            // 
            this.txtTipoServ1._UsuarioPermiteConfigUser = false;
            this.txtTipoServ1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoServ1.Location = new System.Drawing.Point(99, 2);
            this.txtTipoServ1.Margin = new System.Windows.Forms.Padding(2);
            this.txtTipoServ1.Name = "txtTipoServ1";
            this.txtTipoServ1.Size = new System.Drawing.Size(330, 25);
            this.txtTipoServ1.TabIndex = 1;
            //
            // lblTecnicoAviso
            //
            this.lblTecnicoAviso._Localizacion = brinoria.interficies.LocalizacionOpcion.Right;
            this.lblTecnicoAviso.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblTecnicoAviso.Location = new System.Drawing.Point(3, 29);
            this.lblTecnicoAviso.Name = "lblTecnicoAviso";
            this.lblTecnicoAviso.Size = new System.Drawing.Size(91, 21);
            this.lblTecnicoAviso.TabIndex = 2;
            this.lblTecnicoAviso.Text = "Técnico aviso:";
            this.lblTecnicoAviso.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            //
            // txtTecnicos1
            // 
            // _Alto_Despleg_Combo
            // 
            this.txtTecnicos1._Alto_Despleg_Combo = 106;
            // 
            // _Ancho_Despleg_Combo
            // 
            this.txtTecnicos1._Ancho_Despleg_Combo = 197;
            // 
            // _AnchoCombo
            // 
            this.txtTecnicos1._AnchoCombo = 0;
            // 
            // _Autoload_Mante_FirstValue
            // 
            this.txtTecnicos1._Autoload_Mante_FirstValue = false;
            // 
            // _CaracterAncho
            // 
            this.txtTecnicos1._CaracterAncho = ' ';
            // 
            // _Consultar_Usuario_Seleccion_Multiple
            // 
            this.txtTecnicos1._Consultar_Usuario_Seleccion_Multiple = true;
            // 
            // _CrearManteSiCodigoNoExiste
            // 
            this.txtTecnicos1._CrearManteSiCodigoNoExiste = true;
            // 
            // _DescripcionError
            // 
            this.txtTecnicos1._DescripcionError = "";
            // 
            // _DescripcionOpcional
            // 
            this.txtTecnicos1._DescripcionOpcional = null;
            // 
            // _EditMode
            // 
            this.txtTecnicos1._EditMode = false;
            // 
            // _EsOpcionalConfigUser
            // 
            this.txtTecnicos1._EsOpcionalConfigUser = false;
            // 
            // _Font
            // 
            this.txtTecnicos1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            // 
            // _ListaTodosCodigos
            // 
            this.txtTecnicos1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTecnicos1._ListaTodosCodigos")));
            // 
            // _MensajeNoSePuedeCrear
            // 
            this.txtTecnicos1._MensajeNoSePuedeCrear = "El código no es válido.";
            // 
            // _Mostrar_Mensaje
            // 
            this.txtTecnicos1._Mostrar_Mensaje = true;
            // 
            // _PermitirConfigUser
            // 
            this.txtTecnicos1._PermitirConfigUser = true;
            // 
            // _PermitirFiltradoAutomaticoTextoParcial
            // 
            this.txtTecnicos1._PermitirFiltradoAutomaticoTextoParcial = true;
            // 
            // _Tipo_Visual
            // 
            this.txtTecnicos1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            // 
            // _UsuarioPermiteConfigUser
            // 
            this.txtTecnicos1._UsuarioPermiteConfigUser = false;
            this.txtTecnicos1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTecnicos1.Location = new System.Drawing.Point(99, 31);
            this.txtTecnicos1.Margin = new System.Windows.Forms.Padding(2);
            this.txtTecnicos1.Name = "txtTecnicos1";
            this.txtTecnicos1.Size = new System.Drawing.Size(330, 25);
            this.txtTecnicos1.TabIndex = 3;
            //
            // lblCliente
            //
            this.lblCliente._Localizacion = brinoria.interficies.LocalizacionOpcion.Right;
            this.lblCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblCliente.Location = new System.Drawing.Point(3, 58);
            this.lblCliente.Name = "lblCliente";
            this.lblCliente.Size = new System.Drawing.Size(91, 21);
            this.lblCliente.TabIndex = 4;
            this.lblCliente.Text = "Cliente:";
            this.lblCliente.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            //
            // txtCliente
            //
            // _Alto_Despleg_Combo
            // 
            this.txtCliente._Alto_Despleg_Combo = 106;
            // 
            // _Ancho_Despleg_Combo
            // 
            this.txtCliente._Ancho_Despleg_Combo = 197;
            // 
            // _AnchoCombo
            // 
            this.txtCliente._AnchoCombo = 0;
            // 
            // _Autoload_Mante_FirstValue
            // 
            this.txtCliente._Autoload_Mante_FirstValue = false;
            // 
            // _Browser_Campo_Predet
            // 
            this.txtCliente._Browser_Campo_Predet = "NOMBRE";
            // 
            // _Browser_Campos
            // 
            this.txtCliente._Browser_Campos = "CODIGO,NOMBRE";
            // 
            // _Browser_Clave
            // 
            this.txtCliente._Browser_Clave = "CODIGO";
            // 
            // _Browser_Database
            // 
            this.txtCliente._Browser_Database = "GESTION";
            // 
            // _Browser_Tabla
            // 
            this.txtCliente._Browser_Tabla = "CLIENTES";
            // 
            // _Browser_Titulo
            // 
            this.txtCliente._Browser_Titulo = "Listado de clientes";
            // 
            // _Browser_Titulos_Campos
            // 
            this.txtCliente._Browser_Titulos_Campos = "Código,Nombre";
            // 
            // _CaracterAncho
            // 
            this.txtCliente._CaracterAncho = ' ';
            // 
            // _Clave
            // 
            this.txtCliente._Clave = "CODIGO";
            // 
            // _Consultar_Usuario_Seleccion_Multiple
            // 
            this.txtCliente._Consultar_Usuario_Seleccion_Multiple = true;
            // 
            // _CrearManteSiCodigoNoExiste
            // 
            this.txtCliente._CrearManteSiCodigoNoExiste = true;
            // 
            // _Database
            // 
            this.txtCliente._Database = "GESTION";
            // 
            // _DescripcionError
            // 
            this.txtCliente._DescripcionError = "";
            // 
            // _DescripcionOpcional
            // 
            this.txtCliente._DescripcionOpcional = null;
            // 
            // _Documento
            // 
            this.txtCliente._Documento = null;
            // 
            // _EditMode
            // 
            this.txtCliente._EditMode = false;
            // 
            // _EsOpcionalConfigUser
            // 
            this.txtCliente._EsOpcionalConfigUser = false;
            // 
            // _Expandir
            // 
            this.txtCliente._Expandir = true;
            // 
            // _Font
            // 
            this.txtCliente._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            // 
            // _ListaTodosCodigos
            // 
            this.txtCliente._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCliente._ListaTodosCodigos")));
            // 
            // _Mante
            // 
            this.txtCliente._Mante = "CLIENTES";
            // 
            // _Mensaje_No_Existe
            // 
            this.txtCliente._Mensaje_No_Existe = "El código del cliente no existe";
            // 
            // _MensajeNoSePuedeCrear
            // 
            this.txtCliente._MensajeNoSePuedeCrear = "El código no es válido.";
            // 
            // _Mostrar_Mensaje
            // 
            this.txtCliente._Mostrar_Mensaje = true;
            // 
            // _Nombre
            // 
            this.txtCliente._Nombre = "NOMBRE";
            // 
            // _PermitirConfigUser
            // 
            this.txtCliente._PermitirConfigUser = true;
            // 
            // _PermitirFiltradoAutomaticoTextoParcial
            // 
            this.txtCliente._PermitirFiltradoAutomaticoTextoParcial = true;
            // 
            // _Tabla
            // 
            this.txtCliente._Tabla = "CLIENTES";
            // 
            // _Tipo_Visual
            // 
            this.txtCliente._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            // 
            // _UsuarioPermiteConfigUser
            // 
            this.txtCliente._UsuarioPermiteConfigUser = false;
            // 
            // _Valor_Vacio
            // 
            this.txtCliente._Valor_Vacio = true;
            this.ewFlowLayoutPanel1.SetFlowBreak(this.txtCliente, true);
            this.txtCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCliente.Location = new System.Drawing.Point(99, 60);
            this.txtCliente.Margin = new System.Windows.Forms.Padding(2);
            this.txtCliente.Name = "txtCliente";
            this.txtCliente.Size = new System.Drawing.Size(305, 25);
            this.txtCliente.TabIndex = 5;
            this.txtCliente._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtCliente__Codigo_Cambiado);
            //
            // lblArticulo
            //
            this.lblArticulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Right;
            this.lblArticulo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblArticulo.Location = new System.Drawing.Point(3, 87);
            this.lblArticulo.Name = "lblArticulo";
            this.lblArticulo.Size = new System.Drawing.Size(91, 21);
            this.lblArticulo.TabIndex = 6;
            this.lblArticulo.Text = "Artículo:";
            this.lblArticulo.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            //
            // txtArticulo1
            //
            // _Alto_Despleg_Combo
            // 
            this.txtArticulo1._Alto_Despleg_Combo = 106;
            // 
            // _Ancho_Despleg_Combo
            // 
            this.txtArticulo1._Ancho_Despleg_Combo = 197;
            // 
            // _AnchoCombo
            // 
            this.txtArticulo1._AnchoCombo = 0;
            // 
            // _Autoload_Mante_FirstValue
            // 
            this.txtArticulo1._Autoload_Mante_FirstValue = false;
            // 
            // _Browser_Titulo
            // 
            this.txtArticulo1._Browser_Titulo = "Listado de artículos";
            // 
            // _CaracterAncho
            // 
            this.txtArticulo1._CaracterAncho = ' ';
            // 
            // _Consultar_Usuario_Seleccion_Multiple
            // 
            this.txtArticulo1._Consultar_Usuario_Seleccion_Multiple = true;
            // 
            // _CrearManteSiCodigoNoExiste
            // 
            this.txtArticulo1._CrearManteSiCodigoNoExiste = true;
            // 
            // _DescripcionError
            // 
            this.txtArticulo1._DescripcionError = "";
            // 
            // _DescripcionOpcional
            // 
            this.txtArticulo1._DescripcionOpcional = null;
            // 
            // _EditMode
            // 
            this.txtArticulo1._EditMode = false;
            // 
            // _EsOpcionalConfigUser
            // 
            this.txtArticulo1._EsOpcionalConfigUser = false;
            // 
            // _Font
            // 
            this.txtArticulo1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            // 
            // _ListaTodosCodigos
            // 
            this.txtArticulo1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtArticulo1._ListaTodosCodigos")));
            // 
            // _MensajeNoSePuedeCrear
            // 
            this.txtArticulo1._MensajeNoSePuedeCrear = "El código no es válido.";
            // 
            // _Mostrar_Mensaje
            // 
            this.txtArticulo1._Mostrar_Mensaje = true;
            // 
            // _PermitirConfigUser
            // 
            this.txtArticulo1._PermitirConfigUser = true;
            // 
            // _PermitirFiltradoAutomaticoTextoParcial
            // 
            this.txtArticulo1._PermitirFiltradoAutomaticoTextoParcial = true;
            // 
            // _Tipo_Visual
            // 
            this.txtArticulo1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            // 
            // _UsuarioPermiteConfigUser
            // 
            this.txtArticulo1._UsuarioPermiteConfigUser = false;
            // 
            // _Valor_Vacio
            // 
            this.txtArticulo1._Valor_Vacio = true;
            this.txtArticulo1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtArticulo1.Location = new System.Drawing.Point(99, 89);
            this.txtArticulo1.Margin = new System.Windows.Forms.Padding(2);
            this.txtArticulo1.Name = "txtArticulo1";
            this.txtArticulo1.Size = new System.Drawing.Size(330, 25);
            this.txtArticulo1.TabIndex = 7;
            //
            // lblObra
            //
            this.lblObra._Localizacion = brinoria.interficies.LocalizacionOpcion.Right;
            this.lblObra.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblObra.Location = new System.Drawing.Point(3, 116);
            this.lblObra.Name = "lblObra";
            this.lblObra.Size = new System.Drawing.Size(91, 21);
            this.lblObra.TabIndex = 8;
            this.lblObra.Text = "Obra:";
            this.lblObra.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.lblObra.Visible = false;
            //
            // txtObraVentas1
            //
            // _Alto_Despleg_Combo
            // 
            this.txtObraVentas1._Alto_Despleg_Combo = 106;
            // 
            // _Ancho_Despleg_Combo
            // 
            this.txtObraVentas1._Ancho_Despleg_Combo = 197;
            // 
            // _AnchoCombo
            // 
            this.txtObraVentas1._AnchoCombo = 0;
            // 
            // _Autoload_Mante_FirstValue
            // 
            this.txtObraVentas1._Autoload_Mante_FirstValue = false;
            // 
            // _CaracterAncho
            // 
            this.txtObraVentas1._CaracterAncho = ' ';
            // 
            // _Cliente
            // 
            this.txtObraVentas1._Cliente = "";
            // 
            // _Consultar_Usuario_Seleccion_Multiple
            // 
            this.txtObraVentas1._Consultar_Usuario_Seleccion_Multiple = true;
            // 
            // _CrearManteSiCodigoNoExiste
            // 
            this.txtObraVentas1._CrearManteSiCodigoNoExiste = true;
            // 
            // _DescripcionError
            // 
            this.txtObraVentas1._DescripcionError = "";
            // 
            // _DescripcionOpcional
            // 
            this.txtObraVentas1._DescripcionOpcional = null;
            // 
            // _Documento
            // 
            this.txtObraVentas1._Documento = null;
            // 
            // _EditMode
            // 
            this.txtObraVentas1._EditMode = false;
            // 
            // _EsOpcionalConfigUser
            // 
            this.txtObraVentas1._EsOpcionalConfigUser = false;
            // 
            // _Font
            // 
            this.txtObraVentas1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            // 
            // _ListaTodosCodigos
            // 
            this.txtObraVentas1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtObraVentas1._ListaTodosCodigos")));
            // 
            // _MensajeNoSePuedeCrear
            // 
            this.txtObraVentas1._MensajeNoSePuedeCrear = "El código no es válido.";
            // 
            // _Mostrar_Mensaje
            // 
            this.txtObraVentas1._Mostrar_Mensaje = true;
            // 
            // _PermitirConfigUser
            // 
            this.txtObraVentas1._PermitirConfigUser = true;
            // 
            // _PermitirFiltradoAutomaticoTextoParcial
            // 
            this.txtObraVentas1._PermitirFiltradoAutomaticoTextoParcial = true;
            // 
            // _Tipo_Visual
            // 
            this.txtObraVentas1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            // 
            // _UsuarioPermiteConfigUser
            // 
            this.txtObraVentas1._UsuarioPermiteConfigUser = false;
            this.txtObraVentas1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtObraVentas1.Location = new System.Drawing.Point(99, 118);
            this.txtObraVentas1.Margin = new System.Windows.Forms.Padding(2);
            this.txtObraVentas1.Name = "txtObraVentas1";
            this.txtObraVentas1.Size = new System.Drawing.Size(330, 25);
            this.txtObraVentas1.TabIndex = 9;
            this.txtObraVentas1.Visible = false;
            // 
            // ewcheckboxCapturarComentarios
            // 
            this.ewcheckboxCapturarComentarios._DescripcionError = "";
            // 
            // _DescripcionOpcional
            // 
            this.ewcheckboxCapturarComentarios._DescripcionOpcional = null;
            // 
            // _EditMode
            // 
            this.ewcheckboxCapturarComentarios._EditMode = false;
            // 
            // _EsOpcionalConfigUser
            // 
            this.ewcheckboxCapturarComentarios._EsOpcionalConfigUser = false;
            // 
            // _GuardarEnSettings
            // 
            this.ewcheckboxCapturarComentarios._GuardarEnSettings = false;
            // 
            // _OpcionConfiguracion
            // 
            this.ewcheckboxCapturarComentarios._OpcionConfiguracion = "";
            // 
            // _PermitirConfigUser
            // 
            this.ewcheckboxCapturarComentarios._PermitirConfigUser = true;
            // 
            // _PropiedadesDeEstilos._ColorUnderlineEntering
            // 
            this.ewcheckboxCapturarComentarios._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            // 
            // _PropiedadesDeEstilos._ColorUnderlineSelected
            // 
            this.ewcheckboxCapturarComentarios._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            // 
            // _UsuarioPermiteConfigUser
            // 
            this.ewcheckboxCapturarComentarios._UsuarioPermiteConfigUser = false;
            this.ewcheckboxCapturarComentarios.AutoSize = true;
            this.ewFlowLayoutPanel1.SetFlowBreak(this.ewcheckboxCapturarComentarios, true);
            this.ewcheckboxCapturarComentarios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxCapturarComentarios.Location = new System.Drawing.Point(3, 148);
            this.ewcheckboxCapturarComentarios.Name = "ewcheckboxCapturarComentarios";
            this.ewcheckboxCapturarComentarios.Size = new System.Drawing.Size(328, 21);
            this.ewcheckboxCapturarComentarios.TabIndex = 10;
            this.ewcheckboxCapturarComentarios.Text = "Capturar las líneas de comentarios como problema";
            this.ewcheckboxCapturarComentarios.UseVisualStyleBackColor = true;
            // 
            // ewcheckboxVisualizarServicio
            // 
            this.ewcheckboxVisualizarServicio._DescripcionError = "";
            // 
            // _DescripcionOpcional
            // 
            this.ewcheckboxVisualizarServicio._DescripcionOpcional = null;
            // 
            // _EditMode
            // 
            this.ewcheckboxVisualizarServicio._EditMode = false;
            // 
            // _EsOpcionalConfigUser
            // 
            this.ewcheckboxVisualizarServicio._EsOpcionalConfigUser = false;
            // 
            // _GuardarEnSettings
            // 
            this.ewcheckboxVisualizarServicio._GuardarEnSettings = false;
            // 
            // _OpcionConfiguracion
            // 
            this.ewcheckboxVisualizarServicio._OpcionConfiguracion = "";
            // 
            // _PermitirConfigUser
            // 
            this.ewcheckboxVisualizarServicio._PermitirConfigUser = true;
            // 
            // _PropiedadesDeEstilos._ColorUnderlineEntering
            // 
            this.ewcheckboxVisualizarServicio._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            // 
            // _PropiedadesDeEstilos._ColorUnderlineSelected
            // 
            this.ewcheckboxVisualizarServicio._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            // 
            // _UsuarioPermiteConfigUser
            // 
            this.ewcheckboxVisualizarServicio._UsuarioPermiteConfigUser = false;
            this.ewcheckboxVisualizarServicio.AutoSize = true;
            this.ewFlowLayoutPanel1.SetFlowBreak(this.ewcheckboxVisualizarServicio, true);
            this.ewcheckboxVisualizarServicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxVisualizarServicio.Location = new System.Drawing.Point(3, 175);
            this.ewcheckboxVisualizarServicio.Name = "ewcheckboxVisualizarServicio";
            this.ewcheckboxVisualizarServicio.Size = new System.Drawing.Size(144, 21);
            this.ewcheckboxVisualizarServicio.TabIndex = 11;
            this.ewcheckboxVisualizarServicio.Text = "Visualizar el servicio";
            this.ewcheckboxVisualizarServicio.UseVisualStyleBackColor = true;
            // 
            // _MostrarAccesoFavoritos
            // 
            this._MostrarAccesoFavoritos = false;
            // 
            // _MostrarCrearAccesoDirecto
            // 
            this._MostrarCrearAccesoDirecto = false;
            // 
            // frmGenerarServicio
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(469, 319);
            this.Controls.Add(this.ewPanelTitulo1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmGenerarServicio";
            this.ShowInTaskbar = false;
            this.Text = "Generar servicio";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewPanelTitulo1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTitulo1._Panel.ResumeLayout(false);
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewFlowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
        private brinoria.objetos.ewlabel lblCliente;
        private brinoria.txtbox.UserControls.txtCliente txtCliente;
        private brinoria.objetos.ewlabel lblTipoServicio;
        private brinoria.objetos.ewlabel lblArticulo;
        private brinoria.objetos.ewlabel lblObra;
        private brinoria.objetos.ewcheckbox ewcheckboxVisualizarServicio;
        private gardenix.services.Visual.UserControls.txtTipoServ txtTipoServ1;
        private brinoria.txtbox.UserControls.txtArticulo txtArticulo1;
        private brinoria.txtbox.UserControls.txtObraVentas txtObraVentas1;
        private brinoria.objetos.ewcheckbox ewcheckboxCapturarComentarios;
        private brinoria.objetos.ewlabel lblTecnicoAviso;
        private gardenix.services.Visual.UserControls.txtTecnicos txtTecnicos1;
    }
}

namespace brinoria.docsven.Forms
{
    partial class frmPlantillasVenta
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            PlantillasVenta PlantillasVenta1 = new PlantillasVenta();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPlantillasVenta));
            this.tpClientes = new System.Windows.Forms.TabPage();
            this.mtgClientes = new brinoria.objetos.UserControls.Mantegrid();
            this.ewPanelTituloClientes = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.tpLineas = new System.Windows.Forms.TabPage();
            this.ewbtnPersonalizar = new brinoria.objetos.ewbutton();
            this.ewpanelLinesPie = new brinoria.objetos.ewpanel();
            this.ewlblLineasPie = new brinoria.objetos.ewlabel();
            this.ewPanelTituloLineas = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.mtgLineas = new brinoria.objetos.UserControls.Mantegrid();
            this.tpPlanificacion = new System.Windows.Forms.TabPage();
            this.PlanificacionPlantillaVenta = new brinoria.docsven.UserControls.PlanificacionPlantillaVenta();
            this.ewPanelTituloCabeceraDatos = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelCabecera = new brinoria.objetos.ewpanel();
            this.btInfo = new brinoria.botones.UserControls.btInfo();
            this.ewlblOperario = new brinoria.objetos.ewlabel();
            this.ewlblTarifa = new brinoria.objetos.ewlabel();
            this.ewlblVendedor = new brinoria.objetos.ewlabel();
            this.ewbtnObservaciones = new brinoria.objetos.ewbutton();
            this.txtOperario = new brinoria.txtbox.UserControls.txtOperario();
            this.txtTarifa = new brinoria.txtbox.UserControls.txtTarifa();
            this.txtVendedor = new brinoria.txtbox.UserControls.txtVendedor();
            this.txtAlmacen = new brinoria.txtbox.UserControls.txtAlmacen();
            this.txtFormaPago = new brinoria.txtbox.UserControls.txtFormaPagoVentas();
            this.ewlblFormaPago = new brinoria.objetos.ewlabel();
            this.ewlblCabeceraTexto = new brinoria.objetos.ewlabel();
            this.ewlblAlmacen = new brinoria.objetos.ewlabel();
            this.ewPanelTituloCabeceraRemesa = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelCreacion = new brinoria.objetos.ewpanel();
            this.txtCuentaBanco = new brinoria.txtbox.UserControls.txtCuentaBanco();
            this.ewlblRemesa = new brinoria.objetos.ewlabel();
            this.cmbDivisa = new brinoria.txtbox.UserControls.cmbDivisa();
            this.ewlblDivisa = new brinoria.objetos.ewlabel();
            this.btAnadirClientes = new brinoria.objetos.ewbutton();
            ewtcCodigoNombre.SuspendLayout();
            tabPageCodigoNombre.SuspendLayout();
            ewtcPaginas.SuspendLayout();
            tpGeneral.SuspendLayout();
            _oToolStripContainer.SuspendLayout();
            ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_oErrorProvider)).BeginInit();
            tpClientes.SuspendLayout();
            ewPanelTituloClientes.SuspendLayout();
            tpLineas.SuspendLayout();
            this.ewpanelLinesPie.SuspendLayout();
            ewPanelTituloLineas.SuspendLayout();
            tpPlanificacion.SuspendLayout();
            ewPanelTituloCabeceraDatos.SuspendLayout();
            this.ewpanelCabecera.SuspendLayout();
            ewPanelTituloCabeceraRemesa.SuspendLayout();
            this.ewpanelCreacion.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._btBrowser._UsarExtensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxNombre.Size = new System.Drawing.Size(893, 24);
            this.ewtextboxNombre.TabIndex = 3;
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxCodigo.MaxLength = 2;
            // 
            // ewlabelNombre
            // 
            this.ewlabelNombre.TabIndex = 2;
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(1008, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Controls.Add(this.ewlblDivisa);
            this.tabPageCodigoNombre.Controls.Add(this.cmbDivisa);
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(1000, 88);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewlabelNombre, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewlabelCodigo, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewtextboxNombre, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewPanelTituloLineaDetalles, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewLinea1, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewtextboxCodigo, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.cmbDivisa, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewlblDivisa, 0);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcPaginas.Controls.Add(this.tpClientes);
            this.ewtcPaginas.Controls.Add(this.tpLineas);
            this.ewtcPaginas.Controls.Add(this.tpPlanificacion);
            this.ewtcPaginas.Size = new System.Drawing.Size(1008, 506);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpPlanificacion, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpLineas, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpClientes, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpGeneral, 0);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewPanelTituloCabeceraDatos);
            this.tpGeneral.Controls.Add(this.ewpanelCabecera);
            this.tpGeneral.Controls.Add(this.ewPanelTituloCabeceraRemesa);
            this.tpGeneral.Controls.Add(this.ewpanelCreacion);
            this.tpGeneral.Size = new System.Drawing.Size(1000, 474);
            this.tpGeneral.Text = "Cabecera";
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(1008, 678);
            this._oToolStripContainer.Size = new System.Drawing.Size(1008, 678);
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(38795, 17);
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(38795, 17);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(38795, 1);
            // 
            // tpClientes
            // 
            this.tpClientes.BackColor = System.Drawing.SystemColors.Control;
            this.tpClientes.Controls.Add(this.btAnadirClientes);
            this.tpClientes.Controls.Add(this.mtgClientes);
            this.tpClientes.Controls.Add(this.ewPanelTituloClientes);
            this.tpClientes.Location = new System.Drawing.Point(4, 28);
            this.tpClientes.Name = "tpClientes";
            this.tpClientes.Size = new System.Drawing.Size(629, 197);
            this.tpClientes.TabIndex = 1;
            this.tpClientes.Text = "Clientes";
            // 
            // mtgClientes
            // 
            this.mtgClientes._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgClientes._Anadir_Text = "Añadir";
            this.mtgClientes._Anadir_Tooltip = "";
            this.mtgClientes._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgClientes._Borrar_Text = "Borrar";
            this.mtgClientes._Borrar_Tooltip = "";
            this.mtgClientes._CurrentCel = null;
            this.mtgClientes._Insertar_Text = "Insertar";
            this.mtgClientes._Insertar_Tooltip = "";
            this.mtgClientes._InsertarConIntro = true;
            this.mtgClientes._ManteTRel = null;
            this.mtgClientes._MostrarBrowMante = false;
            this.mtgClientes._PrintTitle = null;
            this.mtgClientes._ReadOnly = false;
            this.mtgClientes._RecuadroVisible = true;
            this.mtgClientes._Tactil = false;
            this.mtgClientes._Texto_Borrar_Registro = "";
            this.mtgClientes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mtgClientes.Location = new System.Drawing.Point(0, 30);
            this.mtgClientes.Name = "mtgClientes";
            this.mtgClientes.Size = new System.Drawing.Size(629, 164);
            this.mtgClientes.TabIndex = 23;
            // 
            // ewPanelTituloClientes
            // 
            this.ewPanelTituloClientes._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloClientes._Panel.Name = "_Panel";
            this.ewPanelTituloClientes._Panel.Size = new System.Drawing.Size(200, 384);
            this.ewPanelTituloClientes._Panel.TabIndex = 1;
            this.ewPanelTituloClientes._Titulo = "Clientes";
            this.ewPanelTituloClientes.AllowDrop = true;
            this.ewPanelTituloClientes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloClientes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelTituloClientes.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloClientes.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloClientes.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloClientes.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ewPanelTituloClientes.Name = "ewPanelTituloClientes";
            this.ewPanelTituloClientes.Size = new System.Drawing.Size(629, 30);
            this.ewPanelTituloClientes.TabIndex = 7;
            // 
            // tpLineas
            // 
            this.tpLineas.BackColor = System.Drawing.SystemColors.Control;
            this.tpLineas.Controls.Add(this.ewbtnPersonalizar);
            this.tpLineas.Controls.Add(this.ewpanelLinesPie);
            this.tpLineas.Controls.Add(this.ewPanelTituloLineas);
            this.tpLineas.Controls.Add(this.mtgLineas);
            this.tpLineas.Location = new System.Drawing.Point(4, 28);
            this.tpLineas.Name = "tpLineas";
            this.tpLineas.Size = new System.Drawing.Size(1000, 474);
            this.tpLineas.TabIndex = 2;
            this.tpLineas.Text = "Líneas";
            // 
            // ewbtnPersonalizar
            // 
            this.ewbtnPersonalizar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtnPersonalizar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtnPersonalizar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtnPersonalizar._Tooltip = "";
            this.ewbtnPersonalizar.AutoSize = true;
            this.ewbtnPersonalizar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbtnPersonalizar.Location = new System.Drawing.Point(223, 33);
            this.ewbtnPersonalizar.Name = "ewbtnPersonalizar";
            this.ewbtnPersonalizar.Size = new System.Drawing.Size(218, 27);
            this.ewbtnPersonalizar.TabIndex = 13;
            this.ewbtnPersonalizar.Text = "Personalizar unidades por clientes";
            this.ewbtnPersonalizar.UseVisualStyleBackColor = true;
            this.ewbtnPersonalizar.Visible = false;
            this.ewbtnPersonalizar.Click += new System.EventHandler(this.ewbtnPersonalizar_Click);
            // 
            // ewpanelLinesPie
            // 
            this.ewpanelLinesPie.Controls.Add(this.ewlblLineasPie);
            this.ewpanelLinesPie.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewpanelLinesPie.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelLinesPie.Location = new System.Drawing.Point(0, 416);
            this.ewpanelLinesPie.Name = "ewpanelLinesPie";
            this.ewpanelLinesPie.Size = new System.Drawing.Size(1000, 58);
            this.ewpanelLinesPie.TabIndex = 2;
            // 
            // ewlblLineasPie
            // 
            this.ewlblLineasPie._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblLineasPie.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.ewlblLineasPie.Location = new System.Drawing.Point(11, 10);
            this.ewlblLineasPie.Name = "ewlblLineasPie";
            this.ewlblLineasPie.Size = new System.Drawing.Size(979, 37);
            this.ewlblLineasPie.TabIndex = 0;
            this.ewlblLineasPie.Text = resources.GetString("ewlblLineasPie.Text");
            // 
            // ewPanelTituloLineas
            // 
            this.ewPanelTituloLineas._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloLineas._Panel.Name = "_Panel";
            this.ewPanelTituloLineas._Panel.Size = new System.Drawing.Size(200, 208);
            this.ewPanelTituloLineas._Panel.TabIndex = 1;
            this.ewPanelTituloLineas._Titulo = "Artículos/Conceptos";
            this.ewPanelTituloLineas.AllowDrop = true;
            this.ewPanelTituloLineas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelTituloLineas.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloLineas.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelTituloLineas.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloLineas.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloLineas.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ewPanelTituloLineas.Name = "ewPanelTituloLineas";
            this.ewPanelTituloLineas.Size = new System.Drawing.Size(1000, 30);
            this.ewPanelTituloLineas.TabIndex = 0;
            // 
            // mtgLineas
            // 
            this.mtgLineas._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgLineas._Anadir_Text = "Añadir";
            this.mtgLineas._Anadir_Tooltip = "";
            this.mtgLineas._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgLineas._Borrar_Text = "Borrar";
            this.mtgLineas._Borrar_Tooltip = "";
            this.mtgLineas._CurrentCel = null;
            this.mtgLineas._Insertar_Text = "Insertar";
            this.mtgLineas._Insertar_Tooltip = "";
            this.mtgLineas._InsertarConIntro = true;
            this.mtgLineas._ManteTRel = null;
            this.mtgLineas._MostrarBrowMante = false;
            this.mtgLineas._PrintTitle = null;
            this.mtgLineas._ReadOnly = false;
            this.mtgLineas._RecuadroVisible = true;
            this.mtgLineas._Tactil = false;
            this.mtgLineas._Texto_Borrar_Registro = "";
            this.mtgLineas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mtgLineas.Location = new System.Drawing.Point(0, 30);
            this.mtgLineas.Name = "mtgLineas";
            this.mtgLineas.Size = new System.Drawing.Size(1000, 386);
            this.mtgLineas.TabIndex = 1;
            // 
            // tpPlanificacion
            // 
            this.tpPlanificacion.BackColor = System.Drawing.SystemColors.Control;
            this.tpPlanificacion.Controls.Add(this.PlanificacionPlantillaVenta);
            this.tpPlanificacion.Location = new System.Drawing.Point(4, 28);
            this.tpPlanificacion.Name = "tpPlanificacion";
            this.tpPlanificacion.Size = new System.Drawing.Size(629, 197);
            this.tpPlanificacion.TabIndex = 3;
            this.tpPlanificacion.Text = "Planificación/Históricos";
            // 
            // PlanificacionPlantillaVenta
            // 
            PlantillasVenta1._Actualizar_Codigo_al_Completar_MultiClave = true;
            PlantillasVenta1._Almacen = "";
            PlantillasVenta1._AutoLoadFirst = false;
            PlantillasVenta1._Banco = "";
            PlantillasVenta1._Browser_Campos = null;
            PlantillasVenta1._Browser_Clave = "Codigo";
            PlantillasVenta1._Browser_Consulta_Personalizada = "";
            PlantillasVenta1._Browser_Tabla = "c_plant cplan LEFT JOIN [GESTION].dbo.moneda mon ON cplan.divisa = mon.codigo";
            PlantillasVenta1._Browser_Titulos_Campos = "Código, Nombre, Divisa, Estado, Fecha inicio, Fecha fin, Fecha última generación";
            PlantillasVenta1._Clave = "CODIGO";
            PlantillasVenta1._ClavePrimaria = "";
            PlantillasVenta1._Codigo = "";
            PlantillasVenta1._CrearNuevoCodigo = null;
            PlantillasVenta1._DataBase = "GESTION";
            PlantillasVenta1._DeletePLANTHDOC = false;
            PlantillasVenta1._Divisa = "";
            PlantillasVenta1._Error_Message = "";
            PlantillasVenta1._Estado = brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo;
            PlantillasVenta1._FormaPago = "";
            PlantillasVenta1._Guid_Id = "";
            PlantillasVenta1._Info_Message = "";
            PlantillasVenta1._Keys = null;
            PlantillasVenta1._ManteAdic = "";
            PlantillasVenta1._Nombre = "";
            PlantillasVenta1._Observaciones = "";
            PlantillasVenta1._Operario = "";
            PlantillasVenta1._Pantalla = "PLAVENTA";
            PlantillasVenta1._Planificacion = null;
            PlantillasVenta1._PlanificacionBorradas = null;
            PlantillasVenta1._Tabla = "C_PLANT";
            PlantillasVenta1._Tarifa = "";
            PlantillasVenta1._TituloCabecera = "";
            PlantillasVenta1._TituloMantenimiento = "Mantenimiento de plantillas de documentos de venta";
            PlantillasVenta1._TituloMenu = "";
            PlantillasVenta1._Usuario = "";
            PlantillasVenta1._Vendedor = "";
            this.PlanificacionPlantillaVenta._PlantillaVenta = PlantillasVenta1;
            this.PlanificacionPlantillaVenta.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PlanificacionPlantillaVenta.Location = new System.Drawing.Point(0, 0);
            this.PlanificacionPlantillaVenta.Name = "PlanificacionPlantillaVenta";
            this.PlanificacionPlantillaVenta.Size = new System.Drawing.Size(617, 194);
            this.PlanificacionPlantillaVenta.TabIndex = 0;
            // 
            // ewPanelTituloCabeceraDatos
            // 
            this.ewPanelTituloCabeceraDatos._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloCabeceraDatos._Panel.Name = "_Panel";
            this.ewPanelTituloCabeceraDatos._Panel.Size = new System.Drawing.Size(200, 408);
            this.ewPanelTituloCabeceraDatos._Panel.TabIndex = 1;
            this.ewPanelTituloCabeceraDatos._Titulo = "Datos de cabecera del documento";
            this.ewPanelTituloCabeceraDatos.AllowDrop = true;
            this.ewPanelTituloCabeceraDatos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloCabeceraDatos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelTituloCabeceraDatos.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloCabeceraDatos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloCabeceraDatos.Location = new System.Drawing.Point(3, 3);
            this.ewPanelTituloCabeceraDatos.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ewPanelTituloCabeceraDatos.Name = "ewPanelTituloCabeceraDatos";
            this.ewPanelTituloCabeceraDatos.Size = new System.Drawing.Size(5075, 30);
            this.ewPanelTituloCabeceraDatos.TabIndex = 0;
            // 
            // ewpanelCabecera
            // 
            this.ewpanelCabecera.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelCabecera.Controls.Add(this.btInfo);
            this.ewpanelCabecera.Controls.Add(this.ewlblOperario);
            this.ewpanelCabecera.Controls.Add(this.ewlblTarifa);
            this.ewpanelCabecera.Controls.Add(this.ewlblVendedor);
            this.ewpanelCabecera.Controls.Add(this.ewbtnObservaciones);
            this.ewpanelCabecera.Controls.Add(this.txtOperario);
            this.ewpanelCabecera.Controls.Add(this.txtTarifa);
            this.ewpanelCabecera.Controls.Add(this.txtVendedor);
            this.ewpanelCabecera.Controls.Add(this.txtAlmacen);
            this.ewpanelCabecera.Controls.Add(this.txtFormaPago);
            this.ewpanelCabecera.Controls.Add(this.ewlblFormaPago);
            this.ewpanelCabecera.Controls.Add(this.ewlblCabeceraTexto);
            this.ewpanelCabecera.Controls.Add(this.ewlblAlmacen);
            this.ewpanelCabecera.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelCabecera.Location = new System.Drawing.Point(3, 35);
            this.ewpanelCabecera.Name = "ewpanelCabecera";
            this.ewpanelCabecera.Size = new System.Drawing.Size(5446, 232);
            this.ewpanelCabecera.TabIndex = 1;
            // 
            // btInfo
            // 
            this.btInfo._NavegadorExterno = false;
            this.btInfo._UrlMasInformacion = null;
            this.btInfo._UrlWeb = null;
            this.btInfo.Location = new System.Drawing.Point(626, 8);
            this.btInfo.Margin = new System.Windows.Forms.Padding(0);
            this.btInfo.Name = "btInfo";
            this.btInfo.Size = new System.Drawing.Size(27, 27);
            this.btInfo.TabIndex = 1;
            this.btInfo.Visible = false;
            // 
            // ewlblOperario
            // 
            this.ewlblOperario._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblOperario.AutoSize = true;
            this.ewlblOperario.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblOperario.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlblOperario.Location = new System.Drawing.Point(23, 162);
            this.ewlblOperario.Name = "ewlblOperario";
            this.ewlblOperario.Size = new System.Drawing.Size(64, 17);
            this.ewlblOperario.TabIndex = 10;
            this.ewlblOperario.Text = "Operario:";
            // 
            // ewlblTarifa
            // 
            this.ewlblTarifa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTarifa.AutoSize = true;
            this.ewlblTarifa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTarifa.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlblTarifa.Location = new System.Drawing.Point(23, 132);
            this.ewlblTarifa.Name = "ewlblTarifa";
            this.ewlblTarifa.Size = new System.Drawing.Size(43, 17);
            this.ewlblTarifa.TabIndex = 8;
            this.ewlblTarifa.Text = "Tarifa:";
            // 
            // ewlblVendedor
            // 
            this.ewlblVendedor._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblVendedor.AutoSize = true;
            this.ewlblVendedor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblVendedor.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlblVendedor.Location = new System.Drawing.Point(23, 72);
            this.ewlblVendedor.Name = "ewlblVendedor";
            this.ewlblVendedor.Size = new System.Drawing.Size(68, 17);
            this.ewlblVendedor.TabIndex = 4;
            this.ewlblVendedor.Text = "Vendedor:";
            // 
            // ewbtnObservaciones
            // 
            this.ewbtnObservaciones._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtnObservaciones._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtnObservaciones._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtnObservaciones._Tooltip = "";
            this.ewbtnObservaciones.AutoSize = true;
            this.ewbtnObservaciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbtnObservaciones.Location = new System.Drawing.Point(26, 190);
            this.ewbtnObservaciones.Name = "ewbtnObservaciones";
            this.ewbtnObservaciones.Size = new System.Drawing.Size(198, 27);
            this.ewbtnObservaciones.TabIndex = 12;
            this.ewbtnObservaciones.Text = "Observaciones en documentos";
            this.ewbtnObservaciones.UseVisualStyleBackColor = true;
            this.ewbtnObservaciones.Click += new System.EventHandler(this.ewbtnObservaciones_Click);
            // 
            // txtOperario
            // 
            this.txtOperario._Alto_Despleg_Combo = 106;
            this.txtOperario._Ancho_Despleg_Combo = 197;
            this.txtOperario._AnchoCombo = 0;
            this.txtOperario._Autoload_Mante_FirstValue = false;
            this.txtOperario._CaracterAncho = ' ';
            this.txtOperario._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtOperario._ColumnasMultiLine")));
            this.txtOperario._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtOperario._CrearManteSiCodigoNoExiste = true;
            this.txtOperario._DesactivarRespuestasAutomaticas = false;
            this.txtOperario._DescripcionError = "";
            this.txtOperario._DescripcionOpcional = null;
            this.txtOperario._Documento = null;
            this.txtOperario._EditMode = false;
            this.txtOperario._EsOpcionalConfigUser = false;
            this.txtOperario._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtOperario._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtOperario._ListaTodosCodigos")));
            this.txtOperario._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtOperario._Mostrar_Mensaje = true;
            this.txtOperario._PermitirConfigUser = true;
            this.txtOperario._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtOperario._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtOperario._UsuarioPermiteConfigUser = false;
            this.txtOperario._ValidarClaveOperario = false;
            this.txtOperario.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtOperario.Location = new System.Drawing.Point(142, 160);
            this.txtOperario.Margin = new System.Windows.Forms.Padding(2);
            this.txtOperario.Name = "txtOperario";
            this.txtOperario.Size = new System.Drawing.Size(700, 25);
            this.txtOperario.TabIndex = 11;
            // 
            // txtTarifa
            // 
            this.txtTarifa._Alto_Despleg_Combo = 106;
            this.txtTarifa._Ancho_Despleg_Combo = 197;
            this.txtTarifa._AnchoCombo = 0;
            this.txtTarifa._Autoload_Mante_FirstValue = false;
            this.txtTarifa._CaracterAncho = ' ';
            this.txtTarifa._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtTarifa._ColumnasMultiLine")));
            this.txtTarifa._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTarifa._CrearManteSiCodigoNoExiste = true;
            this.txtTarifa._DesactivarRespuestasAutomaticas = false;
            this.txtTarifa._DescripcionError = "";
            this.txtTarifa._DescripcionOpcional = null;
            this.txtTarifa._Documento = null;
            this.txtTarifa._EditMode = false;
            this.txtTarifa._EsOpcionalConfigUser = false;
            this.txtTarifa._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTarifa._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTarifa._ListaTodosCodigos")));
            this.txtTarifa._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtTarifa._Mostrar_Mensaje = true;
            this.txtTarifa._PermitirConfigUser = true;
            this.txtTarifa._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtTarifa._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtTarifa._UsuarioPermiteConfigUser = false;
            this.txtTarifa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTarifa.Location = new System.Drawing.Point(142, 130);
            this.txtTarifa.Margin = new System.Windows.Forms.Padding(2);
            this.txtTarifa.Name = "txtTarifa";
            this.txtTarifa.Size = new System.Drawing.Size(700, 25);
            this.txtTarifa.TabIndex = 9;
            // 
            // txtVendedor
            // 
            this.txtVendedor._Alto_Despleg_Combo = 106;
            this.txtVendedor._Ancho_Despleg_Combo = 197;
            this.txtVendedor._AnchoCombo = 0;
            this.txtVendedor._Autoload_Mante_FirstValue = false;
            this.txtVendedor._CaracterAncho = ' ';
            this.txtVendedor._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtVendedor._ColumnasMultiLine")));
            this.txtVendedor._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtVendedor._CrearManteSiCodigoNoExiste = true;
            this.txtVendedor._DesactivarRespuestasAutomaticas = false;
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
            this.txtVendedor.Location = new System.Drawing.Point(142, 70);
            this.txtVendedor.Margin = new System.Windows.Forms.Padding(2);
            this.txtVendedor.Name = "txtVendedor";
            this.txtVendedor.Size = new System.Drawing.Size(700, 25);
            this.txtVendedor.TabIndex = 5;
            // 
            // txtAlmacen
            // 
            this.txtAlmacen._Alto_Despleg_Combo = 106;
            this.txtAlmacen._Ancho_Despleg_Combo = 197;
            this.txtAlmacen._AnchoCombo = 0;
            this.txtAlmacen._Autoload_Mante_FirstValue = false;
            this.txtAlmacen._CaracterAncho = ' ';
            this.txtAlmacen._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtAlmacen._ColumnasMultiLine")));
            this.txtAlmacen._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtAlmacen._CrearManteSiCodigoNoExiste = true;
            this.txtAlmacen._Delegacion = "";
            this.txtAlmacen._DesactivarRespuestasAutomaticas = false;
            this.txtAlmacen._DescripcionError = "";
            this.txtAlmacen._DescripcionOpcional = null;
            this.txtAlmacen._Documento = null;
            this.txtAlmacen._EditMode = false;
            this.txtAlmacen._EsOpcionalConfigUser = false;
            this.txtAlmacen._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAlmacen._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtAlmacen._ListaTodosCodigos")));
            this.txtAlmacen._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtAlmacen._Mostrar_Mensaje = true;
            this.txtAlmacen._PermitirConfigUser = true;
            this.txtAlmacen._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtAlmacen._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtAlmacen._UsuarioPermiteConfigUser = false;
            this.txtAlmacen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAlmacen.Location = new System.Drawing.Point(142, 40);
            this.txtAlmacen.Margin = new System.Windows.Forms.Padding(2);
            this.txtAlmacen.Name = "txtAlmacen";
            this.txtAlmacen.Size = new System.Drawing.Size(700, 25);
            this.txtAlmacen.TabIndex = 3;
            // 
            // txtFormaPago
            // 
            this.txtFormaPago._Alto_Despleg_Combo = 106;
            this.txtFormaPago._Ancho_Despleg_Combo = 197;
            this.txtFormaPago._AnchoCombo = 0;
            this.txtFormaPago._Autoload_Mante_FirstValue = false;
            this.txtFormaPago._Browser_Campo_Predet = "nombre";
            this.txtFormaPago._Browser_Campos = "codigo,nombre";
            this.txtFormaPago._Browser_Clave = "CODIGO";
            this.txtFormaPago._Browser_Database = "gestion";
            this.txtFormaPago._Browser_Tabla = "fpag";
            this.txtFormaPago._Browser_Titulo = "Listado de formas de pago";
            this.txtFormaPago._Browser_Titulos_Campos = "Código,Nombre";
            this.txtFormaPago._CaracterAncho = ' ';
            this.txtFormaPago._Clave = "codigo";
            this.txtFormaPago._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtFormaPago._ColumnasMultiLine")));
            this.txtFormaPago._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtFormaPago._CrearManteSiCodigoNoExiste = true;
            this.txtFormaPago._Database = "gestion";
            this.txtFormaPago._DesactivarRespuestasAutomaticas = false;
            this.txtFormaPago._DescripcionError = "";
            this.txtFormaPago._DescripcionOpcional = null;
            this.txtFormaPago._Documento = null;
            this.txtFormaPago._EditMode = false;
            this.txtFormaPago._EsOpcionalConfigUser = false;
            this.txtFormaPago._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFormaPago._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtFormaPago._ListaTodosCodigos")));
            this.txtFormaPago._Mante = "fpago";
            this.txtFormaPago._Mensaje_No_Existe = "El código de la forma de pago no existe";
            this.txtFormaPago._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtFormaPago._Mostrar_Mensaje = true;
            this.txtFormaPago._Nombre = "nombre";
            this.txtFormaPago._PermitirConfigUser = true;
            this.txtFormaPago._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtFormaPago._Relleno = '0';
            this.txtFormaPago._Tabla = "fpag";
            this.txtFormaPago._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtFormaPago._UsuarioPermiteConfigUser = false;
            this.txtFormaPago._Valor_Vacio = true;
            this.txtFormaPago.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFormaPago.Location = new System.Drawing.Point(142, 100);
            this.txtFormaPago.Margin = new System.Windows.Forms.Padding(2);
            this.txtFormaPago.Name = "txtFormaPago";
            this.txtFormaPago.Size = new System.Drawing.Size(700, 25);
            this.txtFormaPago.TabIndex = 7;
            // 
            // ewlblFormaPago
            // 
            this.ewlblFormaPago._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFormaPago.AutoSize = true;
            this.ewlblFormaPago.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFormaPago.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlblFormaPago.Location = new System.Drawing.Point(23, 102);
            this.ewlblFormaPago.Name = "ewlblFormaPago";
            this.ewlblFormaPago.Size = new System.Drawing.Size(54, 17);
            this.ewlblFormaPago.TabIndex = 6;
            this.ewlblFormaPago.Text = "F. Pago:";
            // 
            // ewlblCabeceraTexto
            // 
            this.ewlblCabeceraTexto._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblCabeceraTexto.AutoSize = true;
            this.ewlblCabeceraTexto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblCabeceraTexto.Location = new System.Drawing.Point(9, 11);
            this.ewlblCabeceraTexto.Name = "ewlblCabeceraTexto";
            this.ewlblCabeceraTexto.Size = new System.Drawing.Size(614, 17);
            this.ewlblCabeceraTexto.TabIndex = 0;
            this.ewlblCabeceraTexto.Text = "Indique valores en aquellos campos que no desea utilizar los valores por defecto " +
                "de cliente o empresa:";
            // 
            // ewlblAlmacen
            // 
            this.ewlblAlmacen._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblAlmacen.AutoSize = true;
            this.ewlblAlmacen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblAlmacen.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlblAlmacen.Location = new System.Drawing.Point(23, 42);
            this.ewlblAlmacen.Name = "ewlblAlmacen";
            this.ewlblAlmacen.Size = new System.Drawing.Size(60, 17);
            this.ewlblAlmacen.TabIndex = 2;
            this.ewlblAlmacen.Text = "Almacén:";
            // 
            // ewPanelTituloCabeceraRemesa
            // 
            this.ewPanelTituloCabeceraRemesa._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloCabeceraRemesa._Panel.Name = "_Panel";
            this.ewPanelTituloCabeceraRemesa._Panel.Size = new System.Drawing.Size(200, 434);
            this.ewPanelTituloCabeceraRemesa._Panel.TabIndex = 1;
            this.ewPanelTituloCabeceraRemesa._Titulo = "Datos para creación de remesa";
            this.ewPanelTituloCabeceraRemesa.AllowDrop = true;
            this.ewPanelTituloCabeceraRemesa.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloCabeceraRemesa.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelTituloCabeceraRemesa.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloCabeceraRemesa.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloCabeceraRemesa.Location = new System.Drawing.Point(5, 270);
            this.ewPanelTituloCabeceraRemesa.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ewPanelTituloCabeceraRemesa.Name = "ewPanelTituloCabeceraRemesa";
            this.ewPanelTituloCabeceraRemesa.Size = new System.Drawing.Size(5073, 30);
            this.ewPanelTituloCabeceraRemesa.TabIndex = 2;
            // 
            // ewpanelCreacion
            // 
            this.ewpanelCreacion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelCreacion.Controls.Add(this.txtCuentaBanco);
            this.ewpanelCreacion.Controls.Add(this.ewlblRemesa);
            this.ewpanelCreacion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelCreacion.Location = new System.Drawing.Point(3, 302);
            this.ewpanelCreacion.Name = "ewpanelCreacion";
            this.ewpanelCreacion.Size = new System.Drawing.Size(5073, 47);
            this.ewpanelCreacion.TabIndex = 3;
            // 
            // txtCuentaBanco
            // 
            this.txtCuentaBanco._Alto_Despleg_Combo = 106;
            this.txtCuentaBanco._Ancho_Despleg_Combo = 197;
            this.txtCuentaBanco._AnchoCombo = 0;
            this.txtCuentaBanco._Autoload_Mante_FirstValue = false;
            this.txtCuentaBanco._CaracterAncho = ' ';
            this.txtCuentaBanco._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtCuentaBanco._ColumnasMultiLine")));
            this.txtCuentaBanco._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCuentaBanco._CrearManteSiCodigoNoExiste = true;
            this.txtCuentaBanco._DesactivarRespuestasAutomaticas = false;
            this.txtCuentaBanco._DescripcionError = "";
            this.txtCuentaBanco._DescripcionOpcional = null;
            this.txtCuentaBanco._EditMode = false;
            this.txtCuentaBanco._EsOpcionalConfigUser = false;
            this.txtCuentaBanco._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaBanco._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCuentaBanco._ListaTodosCodigos")));
            this.txtCuentaBanco._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCuentaBanco._Mostrar_Mensaje = true;
            this.txtCuentaBanco._PermitirConfigUser = true;
            this.txtCuentaBanco._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCuentaBanco._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCuentaBanco._UsuarioPermiteConfigUser = false;
            this.txtCuentaBanco.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaBanco.Location = new System.Drawing.Point(142, 12);
            this.txtCuentaBanco.Margin = new System.Windows.Forms.Padding(2);
            this.txtCuentaBanco.Name = "txtCuentaBanco";
            this.txtCuentaBanco.Size = new System.Drawing.Size(700, 25);
            this.txtCuentaBanco.TabIndex = 1;
            // 
            // ewlblRemesa
            // 
            this.ewlblRemesa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblRemesa.AutoSize = true;
            this.ewlblRemesa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblRemesa.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlblRemesa.Location = new System.Drawing.Point(23, 14);
            this.ewlblRemesa.Name = "ewlblRemesa";
            this.ewlblRemesa.Size = new System.Drawing.Size(98, 17);
            this.ewlblRemesa.TabIndex = 0;
            this.ewlblRemesa.Text = "Cuenta remesa:";
            // 
            // cmbDivisa
            // 
            this.cmbDivisa._Alto_Despleg_Combo = 106;
            this.cmbDivisa._Ancho_Despleg_Combo = 303;
            this.cmbDivisa._AnchoCombo = 0;
            this.cmbDivisa._Autoload_Mante_FirstValue = false;
            this.cmbDivisa._CaracterAncho = ' ';
            this.cmbDivisa._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("cmbDivisa._ColumnasMultiLine")));
            this.cmbDivisa._Consultar_Usuario_Seleccion_Multiple = true;
            this.cmbDivisa._CrearManteSiCodigoNoExiste = true;
            this.cmbDivisa._DesactivarRespuestasAutomaticas = false;
            this.cmbDivisa._DescripcionError = "";
            this.cmbDivisa._DescripcionOpcional = null;
            this.cmbDivisa._EditMode = false;
            this.cmbDivisa._EsOpcionalConfigUser = false;
            this.cmbDivisa._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbDivisa._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("cmbDivisa._ListaTodosCodigos")));
            this.cmbDivisa._MensajeNoSePuedeCrear = "El código no es válido.";
            this.cmbDivisa._Mostrar_Mensaje = true;
            this.cmbDivisa._PermitirConfigUser = true;
            this.cmbDivisa._PermitirFiltradoAutomaticoTextoParcial = true;
            this.cmbDivisa._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.cmbDivisa._UsuarioPermiteConfigUser = false;
            this.cmbDivisa._Valor_Vacio = true;
            this.cmbDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbDivisa.Location = new System.Drawing.Point(807, 9);
            this.cmbDivisa.Margin = new System.Windows.Forms.Padding(2);
            this.cmbDivisa.Name = "cmbDivisa";
            this.cmbDivisa.Size = new System.Drawing.Size(182, 25);
            this.cmbDivisa.TabIndex = 5;
            // 
            // ewlblDivisa
            // 
            this.ewlblDivisa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblDivisa.AutoSize = true;
            this.ewlblDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblDivisa.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlblDivisa.Location = new System.Drawing.Point(750, 13);
            this.ewlblDivisa.Name = "ewlblDivisa";
            this.ewlblDivisa.Size = new System.Drawing.Size(45, 17);
            this.ewlblDivisa.TabIndex = 4;
            this.ewlblDivisa.Text = "Divisa:";
            // 
            // btAnadirClientes
            // 
            this.btAnadirClientes._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btAnadirClientes._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btAnadirClientes._Tooltip = "Añadir clientes mediante filtro desde-hasta";
            this.btAnadirClientes.AutoSize = false;
            this.btAnadirClientes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btAnadirClientes.Location = new System.Drawing.Point(212, 34);
            this.btAnadirClientes.Name = "btAnadirClientes";
            this.btAnadirClientes.Size = new System.Drawing.Size(25, 25);
            this.btAnadirClientes.TabIndex = 25;
            this.btAnadirClientes.Visible = true;
            this.btAnadirClientes.UseVisualStyleBackColor = true;
            this.btAnadirClientes.Image = global::brinoria.images.Properties.Resources.filtrar_anadir;
            this.btAnadirClientes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btAnadirClientes.FlatAppearance.BorderSize = 0;
            this.btAnadirClientes._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btAnadirClientes._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btAnadirClientes.Text = "";
            // 
            // frmPlantillasVenta
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1008, 711);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MaximizeBox = true;
            this.MinimumSize = new System.Drawing.Size(1024, 750);
            this.Name = "frmPlantillasVenta";
            this.Text = "Mantenimiento de plantillas de venta";
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            ewtcCodigoNombre.ResumeLayout(false);
            tabPageCodigoNombre.ResumeLayout(false);
            tabPageCodigoNombre.PerformLayout();
            ewtcPaginas.ResumeLayout(false);
            tpGeneral.ResumeLayout(false);
            _oToolStripContainer.ResumeLayout(false);
            _oToolStripContainer.PerformLayout();
            ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(_oErrorProvider)).EndInit();
            tpClientes.ResumeLayout(false);
            ewPanelTituloClientes.ResumeLayout(false);
            tpLineas.ResumeLayout(false);
            tpLineas.PerformLayout();
            this.ewpanelLinesPie.ResumeLayout(false);
            ewPanelTituloLineas.ResumeLayout(false);
            tpPlanificacion.ResumeLayout(false);
            ewPanelTituloCabeceraDatos.ResumeLayout(false);
            this.ewpanelCabecera.ResumeLayout(false);
            this.ewpanelCabecera.PerformLayout();
            ewPanelTituloCabeceraRemesa.ResumeLayout(false);
            this.ewpanelCreacion.ResumeLayout(false);
            this.ewpanelCreacion.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabPage tpClientes;
        private System.Windows.Forms.TabPage tpLineas;
        private System.Windows.Forms.TabPage tpPlanificacion;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloCabeceraDatos;
        private brinoria.objetos.ewpanel ewpanelCabecera;
        private brinoria.objetos.ewlabel ewlblAlmacen;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloCabeceraRemesa;
        private brinoria.objetos.ewpanel ewpanelCreacion;
        private brinoria.objetos.ewlabel ewlblRemesa;
        private brinoria.objetos.ewlabel ewlblCabeceraTexto;
        private brinoria.txtbox.UserControls.txtFormaPagoVentas txtFormaPago;
        private brinoria.objetos.ewlabel ewlblFormaPago;
        private brinoria.objetos.ewbutton ewbtnObservaciones;
        private brinoria.txtbox.UserControls.txtOperario txtOperario;
        private brinoria.txtbox.UserControls.txtTarifa txtTarifa;
        private brinoria.txtbox.UserControls.txtVendedor txtVendedor;
        private brinoria.txtbox.UserControls.txtAlmacen txtAlmacen;
        private brinoria.objetos.ewlabel ewlblOperario;
        private brinoria.objetos.ewlabel ewlblTarifa;
        private brinoria.objetos.ewlabel ewlblVendedor;
        private brinoria.txtbox.UserControls.txtCuentaBanco txtCuentaBanco;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloClientes;
        private brinoria.objetos.UserControls.Mantegrid mtgClientes;
        private brinoria.botones.UserControls.btInfo btInfo;
        private brinoria.txtbox.UserControls.cmbDivisa cmbDivisa;
        private brinoria.objetos.ewlabel ewlblDivisa;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloLineas;
        private brinoria.objetos.UserControls.Mantegrid mtgLineas;
        private brinoria.objetos.ewpanel ewpanelLinesPie;
        private brinoria.objetos.ewlabel ewlblLineasPie;
        private brinoria.docsven.UserControls.PlanificacionPlantillaVenta PlanificacionPlantillaVenta;
        private brinoria.objetos.ewbutton ewbtnPersonalizar;
        private brinoria.objetos.ewbutton btAnadirClientes;
    }
}

using System.Windows.Forms;
using brinoria.botones.Clases;
using brinoria.objetos;
using brinoria.objetos.UserControls;

namespace CallaBex.S50.Modelos.Forms
{
	partial class FormModeloLibros
	{
		private System.ComponentModel.IContainer components = null;
		private ewtablelayoutpanel ewtablelayoutpanelModelo;
		private ewpanel ewpanelFiltros;
		private ewpanel ewpanelDetalle;
		private ewtablelayoutpanel ewtablelayoutpanelEmpresaEjercicio;
		private ewpanel ewpanelEjercicio;
		private ewlabel ewlabelEjercicio;
		private ewlabel ewlabelTituloEjercicio;
		private ewpanel ewpanelEmpresa;
		private ewlabel ewlabelEmpresa;
		private ewlabel ewlabelTituloEmpresa;
		private ewtabcontrol ewtabcontrolLibros;
		private TabPage tabPage1;
		private TabPage tabPage2;
		private ewFlowLayoutPanel ewFlowLayoutPanelDescripcionesLibros;
		private ewbutton btEnviar;
		private UserControls.UserFiltrosLibro userFiltrosLibro;
		private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloFiltros;
		private ewFlowLayoutPanel ewFlowLayoutPanelBotonesLibros;
		private brinoria.botones.Clases.btImprimir btImprimir1;

		private void InitializeComponent()
        {
        	var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormModeloLibros));
        	brinoria.formul.Clases.Configuracion configuracion1 = new brinoria.formul.Clases.Configuracion();
        	this.btImprimir1 = new brinoria.botones.Clases.btImprimir();
        	this.ewFlowLayoutPanelBotonesLibros = new brinoria.objetos.ewFlowLayoutPanel();
        	this.btEnviar = new brinoria.objetos.ewbutton();
        	this.ewtablelayoutpanelModelo = new brinoria.objetos.ewtablelayoutpanel();
        	this.userFiltrosLibro = new CallaBex.S50.Modelos.UserControls.UserFiltrosLibro();
        	this.ewFlowLayoutPanelDescripcionesLibros = new brinoria.objetos.ewFlowLayoutPanel();
        	this.ewpanelFiltros = new brinoria.objetos.ewpanel();
        	this.ewPanelTituloFiltros = new brinoria.objetos.UserControls.ewPanelTitulo();
        	this.ewpanelDetalle = new brinoria.objetos.ewpanel();
        	this.ewtabcontrolLibros = new brinoria.objetos.ewtabcontrol();
        	this.tabPage1 = new System.Windows.Forms.TabPage();
        	this.tabPage2 = new System.Windows.Forms.TabPage();
        	this.ewtablelayoutpanelEmpresaEjercicio = new brinoria.objetos.ewtablelayoutpanel();
        	this.ewpanelEjercicio = new brinoria.objetos.ewpanel();
        	this.ewlabelEjercicio = new brinoria.objetos.ewlabel();
        	this.ewlabelTituloEjercicio = new brinoria.objetos.ewlabel();
        	this.ewpanelEmpresa = new brinoria.objetos.ewpanel();
        	this.ewlabelEmpresa = new brinoria.objetos.ewlabel();
        	this.ewlabelTituloEmpresa = new brinoria.objetos.ewlabel();
        	((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
        	this.ewtablelayoutpanelModelo.SuspendLayout();
        	this.ewpanelFiltros.SuspendLayout();
        	this.ewPanelTituloFiltros.SuspendLayout();
        	this.ewpanelDetalle.SuspendLayout();
        	this.ewtabcontrolLibros.SuspendLayout();
        	this.ewtablelayoutpanelEmpresaEjercicio.SuspendLayout();
        	this.ewpanelEjercicio.SuspendLayout();
        	this.ewpanelEmpresa.SuspendLayout();
        	this.SuspendLayout();
        	// 
        	// btSalir1
        	// 
        	this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
        	this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
        	this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        	this.btSalir1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        	this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
        	this.btSalir1.Location = new System.Drawing.Point(1132, 673);
        	this.btSalir1.Size = new System.Drawing.Size(100, 44);
        	// 
        	// btImprimir1
        	// 
        	configuracion1._Publica = false;
        	this.btImprimir1._Configuracion = configuracion1;
        	this.btImprimir1._DataTable = null;
        	this.btImprimir1._FieldNameOnAutosizeForze = "";
        	this.btImprimir1._Filtros = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("btImprimir1._Filtros")));
        	this.btImprimir1._FiltrosNormales = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("btImprimir1._FiltrosNormales")));
        	this.btImprimir1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
        	this.btImprimir1._Modulo = "";
        	this.btImprimir1._MostrarExportacionCSV = true;
        	this.btImprimir1._MostrarExportacionHTML = true;
        	this.btImprimir1._MostrarExportacionTexto = true;
        	this.btImprimir1._MostrarExportacionXML = true;
        	this.btImprimir1._NoValidarDatosAlAbrir = false;
        	this.btImprimir1._Pantalla = "";
        	this.btImprimir1._PathFolder = "";
        	this.btImprimir1._Printer = "";
        	this.btImprimir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
        	this.btImprimir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
        	this.btImprimir1._Report = "";
        	this.btImprimir1._ReportName = "";
        	this.btImprimir1._SetFieldRandomBackColor = false;
        	this.btImprimir1._TipoAccion = null;
        	this.btImprimir1._TipoEtiqueta = null;
        	this.btImprimir1._TipoReport = brinoria.reports.Report.TipoReport.SageReports;
        	this.btImprimir1._Title = "";
        	this.btImprimir1._TitlePreview = "";
        	this.btImprimir1._Tooltip = "";
        	this.btImprimir1._UtilizarSageReportsExportacionExcel = true;
        	this.btImprimir1._WorksWithDivisa = false;
        	this.btImprimir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        	this.btImprimir1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        	this.btImprimir1.Image = ((System.Drawing.Image)(resources.GetObject("btImprimir1.Image")));
        	this.btImprimir1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        	this.btImprimir1.Location = new System.Drawing.Point(15, 674);
        	this.btImprimir1.Margin = new System.Windows.Forms.Padding(0);
        	this.btImprimir1.Name = "btImprimir1";
        	this.btImprimir1.Size = new System.Drawing.Size(92, 42);
        	this.btImprimir1.TabIndex = 4;
        	this.btImprimir1.Text = "Imprimir";
        	this.btImprimir1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        	this.btImprimir1.UseVisualStyleBackColor = true;
        	this.btImprimir1._Click_Before += new brinoria.botones.Clases.btImprimir._Click_Before_Handler(this.btImprimir1__Click_Before);
        	// 
        	// ewFlowLayoutPanelBotonesLibros
        	// 
        	this.ewFlowLayoutPanelBotonesLibros.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
        	            | System.Windows.Forms.AnchorStyles.Right)));
        	this.ewFlowLayoutPanelBotonesLibros.Font = new System.Drawing.Font("Segoe UI", 8.25F);
        	this.ewFlowLayoutPanelBotonesLibros.Location = new System.Drawing.Point(109, 671);
        	this.ewFlowLayoutPanelBotonesLibros.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        	this.ewFlowLayoutPanelBotonesLibros.Name = "ewFlowLayoutPanelBotonesLibros";
        	this.ewFlowLayoutPanelBotonesLibros.Size = new System.Drawing.Size(915, 44);
        	this.ewFlowLayoutPanelBotonesLibros.TabIndex = 5;
        	// 
        	// btEnviar
        	// 
        	this.btEnviar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
        	this.btEnviar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
        	this.btEnviar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
        	this.btEnviar._Tooltip = "";
        	this.btEnviar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        	this.btEnviar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        	this.btEnviar.Location = new System.Drawing.Point(1027, 673);
        	this.btEnviar.Name = "btEnviar";
        	this.btEnviar.Size = new System.Drawing.Size(100, 44);
        	this.btEnviar.TabIndex = 3;
        	this.btEnviar.Text = "Enviar";
        	this.btEnviar.UseVisualStyleBackColor = true;
        	// 
        	// ewtablelayoutpanelModelo
        	// 
        	this.ewtablelayoutpanelModelo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        	            | System.Windows.Forms.AnchorStyles.Left) 
        	            | System.Windows.Forms.AnchorStyles.Right)));
        	this.ewtablelayoutpanelModelo.ColumnCount = 1;
        	this.ewtablelayoutpanelModelo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        	this.ewtablelayoutpanelModelo.Controls.Add(this.userFiltrosLibro, 0, 2);
        	this.ewtablelayoutpanelModelo.Controls.Add(this.ewFlowLayoutPanelDescripcionesLibros, 0, 4);
        	this.ewtablelayoutpanelModelo.Controls.Add(this.ewpanelFiltros, 0, 1);
        	this.ewtablelayoutpanelModelo.Controls.Add(this.ewpanelDetalle, 0, 3);
        	this.ewtablelayoutpanelModelo.Controls.Add(this.ewtablelayoutpanelEmpresaEjercicio, 0, 0);
        	this.ewtablelayoutpanelModelo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        	this.ewtablelayoutpanelModelo.Location = new System.Drawing.Point(11, 12);
        	this.ewtablelayoutpanelModelo.Name = "ewtablelayoutpanelModelo";
        	this.ewtablelayoutpanelModelo.RowCount = 5;
        	this.ewtablelayoutpanelModelo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        	this.ewtablelayoutpanelModelo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        	this.ewtablelayoutpanelModelo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
        	this.ewtablelayoutpanelModelo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        	this.ewtablelayoutpanelModelo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
        	this.ewtablelayoutpanelModelo.Size = new System.Drawing.Size(1223, 656);
        	this.ewtablelayoutpanelModelo.TabIndex = 2;
        	// 
        	// userFiltrosLibro
        	// 
        	this.userFiltrosLibro.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        	            | System.Windows.Forms.AnchorStyles.Right)));
        	this.userFiltrosLibro.Font = new System.Drawing.Font("Segoe UI", 8.25F);
        	this.userFiltrosLibro.Location = new System.Drawing.Point(0, 60);
        	this.userFiltrosLibro.Margin = new System.Windows.Forms.Padding(0);
        	this.userFiltrosLibro.MinimumSize = new System.Drawing.Size(634, 30);
        	this.userFiltrosLibro.Name = "userFiltrosLibro";
        	this.userFiltrosLibro.Padding = new System.Windows.Forms.Padding(0, 4, 4, 0);
        	this.userFiltrosLibro.Size = new System.Drawing.Size(1223, 90);
        	this.userFiltrosLibro.TabIndex = 0;
        	// 
        	// ewFlowLayoutPanelDescripcionesLibros
        	// 
        	this.ewFlowLayoutPanelDescripcionesLibros.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.ewFlowLayoutPanelDescripcionesLibros.Location = new System.Drawing.Point(8, 636);
        	this.ewFlowLayoutPanelDescripcionesLibros.Margin = new System.Windows.Forms.Padding(8, 5, 0, 0);
        	this.ewFlowLayoutPanelDescripcionesLibros.Name = "ewFlowLayoutPanelDescripcionesLibros";
        	this.ewFlowLayoutPanelDescripcionesLibros.Size = new System.Drawing.Size(1215, 20);
        	this.ewFlowLayoutPanelDescripcionesLibros.TabIndex = 6;
        	// 
        	// ewpanelFiltros
        	// 
        	this.ewpanelFiltros.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        	            | System.Windows.Forms.AnchorStyles.Left) 
        	            | System.Windows.Forms.AnchorStyles.Right)));
        	this.ewpanelFiltros.Controls.Add(this.ewPanelTituloFiltros);
        	this.ewpanelFiltros.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        	this.ewpanelFiltros.Location = new System.Drawing.Point(0, 30);
        	this.ewpanelFiltros.Margin = new System.Windows.Forms.Padding(0);
        	this.ewpanelFiltros.Name = "ewpanelFiltros";
        	this.ewpanelFiltros.Size = new System.Drawing.Size(1223, 30);
        	this.ewpanelFiltros.TabIndex = 0;
        	// 
        	// ewPanelTituloFiltros
        	// 
        	this.ewPanelTituloFiltros._Panel.AllowDrop = true;
        	this.ewPanelTituloFiltros._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.ewPanelTituloFiltros._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F);
        	this.ewPanelTituloFiltros._Panel.Location = new System.Drawing.Point(0, 0);
        	this.ewPanelTituloFiltros._Panel.Margin = new System.Windows.Forms.Padding(4);
        	this.ewPanelTituloFiltros._Panel.Name = "_Panel";
        	this.ewPanelTituloFiltros._Panel.Size = new System.Drawing.Size(1223, 30);
        	this.ewPanelTituloFiltros._Panel.TabIndex = 1;
        	this.ewPanelTituloFiltros._Titulo = "Opciones para filtrado de datos";
        	this.ewPanelTituloFiltros.AllowDrop = true;
        	this.ewPanelTituloFiltros.BackColor = System.Drawing.SystemColors.Control;
        	this.ewPanelTituloFiltros.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.ewPanelTituloFiltros.Font = new System.Drawing.Font("Segoe UI", 9.75F);
        	this.ewPanelTituloFiltros.Location = new System.Drawing.Point(0, 0);
        	this.ewPanelTituloFiltros.Margin = new System.Windows.Forms.Padding(0);
        	this.ewPanelTituloFiltros.Name = "ewPanelTituloFiltros";
        	this.ewPanelTituloFiltros.Size = new System.Drawing.Size(1223, 30);
        	this.ewPanelTituloFiltros.TabIndex = 1;
        	// 
        	// ewpanelDetalle
        	// 
        	this.ewpanelDetalle.Controls.Add(this.ewtabcontrolLibros);
        	this.ewpanelDetalle.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.ewpanelDetalle.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        	this.ewpanelDetalle.Location = new System.Drawing.Point(0, 150);
        	this.ewpanelDetalle.Margin = new System.Windows.Forms.Padding(0);
        	this.ewpanelDetalle.Name = "ewpanelDetalle";
        	this.ewpanelDetalle.Size = new System.Drawing.Size(1223, 481);
        	this.ewpanelDetalle.TabIndex = 4;
        	// 
        	// ewtabcontrolLibros
        	// 
        	this.ewtabcontrolLibros._NavegacionTeclasEspeciales = false;
        	this.ewtabcontrolLibros._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
        	this.ewtabcontrolLibros._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
        	this.ewtabcontrolLibros.Controls.Add(this.tabPage1);
        	this.ewtabcontrolLibros.Controls.Add(this.tabPage2);
        	this.ewtabcontrolLibros.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.ewtabcontrolLibros.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        	this.ewtabcontrolLibros.Location = new System.Drawing.Point(0, 0);
        	this.ewtabcontrolLibros.Margin = new System.Windows.Forms.Padding(0);
        	this.ewtabcontrolLibros.Name = "ewtabcontrolLibros";
        	this.ewtabcontrolLibros.SelectedIndex = 0;
        	this.ewtabcontrolLibros.Size = new System.Drawing.Size(1223, 481);
        	this.ewtabcontrolLibros.TabIndex = 0;
        	// 
        	// tabPage1
        	// 
        	this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
        	this.tabPage1.Location = new System.Drawing.Point(4, 25);
        	this.tabPage1.Name = "tabPage1";
        	this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
        	this.tabPage1.Size = new System.Drawing.Size(1215, 452);
        	this.tabPage1.TabIndex = 0;
        	this.tabPage1.Text = "tabPage1";
        	// 
        	// tabPage2
        	// 
        	this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
        	this.tabPage2.Location = new System.Drawing.Point(4, 25);
        	this.tabPage2.Name = "tabPage2";
        	this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
        	this.tabPage2.Size = new System.Drawing.Size(1215, 452);
        	this.tabPage2.TabIndex = 1;
        	this.tabPage2.Text = "tabPage2";
        	// 
        	// ewtablelayoutpanelEmpresaEjercicio
        	// 
        	this.ewtablelayoutpanelEmpresaEjercicio.ColumnCount = 2;
        	this.ewtablelayoutpanelEmpresaEjercicio.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        	this.ewtablelayoutpanelEmpresaEjercicio.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
        	this.ewtablelayoutpanelEmpresaEjercicio.Controls.Add(this.ewpanelEjercicio, 0, 0);
        	this.ewtablelayoutpanelEmpresaEjercicio.Controls.Add(this.ewpanelEmpresa, 0, 0);
        	this.ewtablelayoutpanelEmpresaEjercicio.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.ewtablelayoutpanelEmpresaEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        	this.ewtablelayoutpanelEmpresaEjercicio.Location = new System.Drawing.Point(0, 0);
        	this.ewtablelayoutpanelEmpresaEjercicio.Margin = new System.Windows.Forms.Padding(0);
        	this.ewtablelayoutpanelEmpresaEjercicio.Name = "ewtablelayoutpanelEmpresaEjercicio";
        	this.ewtablelayoutpanelEmpresaEjercicio.RowCount = 1;
        	this.ewtablelayoutpanelEmpresaEjercicio.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        	this.ewtablelayoutpanelEmpresaEjercicio.Size = new System.Drawing.Size(1223, 30);
        	this.ewtablelayoutpanelEmpresaEjercicio.TabIndex = 5;
        	// 
        	// ewpanelEjercicio
        	// 
        	this.ewpanelEjercicio.Controls.Add(this.ewlabelEjercicio);
        	this.ewpanelEjercicio.Controls.Add(this.ewlabelTituloEjercicio);
        	this.ewpanelEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        	this.ewpanelEjercicio.Location = new System.Drawing.Point(1103, 0);
        	this.ewpanelEjercicio.Margin = new System.Windows.Forms.Padding(0);
        	this.ewpanelEjercicio.Name = "ewpanelEjercicio";
        	this.ewpanelEjercicio.Size = new System.Drawing.Size(120, 30);
        	this.ewpanelEjercicio.TabIndex = 3;
        	// 
        	// ewlabelEjercicio
        	// 
        	this.ewlabelEjercicio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
        	this.ewlabelEjercicio.AutoSize = true;
        	this.ewlabelEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        	this.ewlabelEjercicio.Location = new System.Drawing.Point(73, 7);
        	this.ewlabelEjercicio.Name = "ewlabelEjercicio";
        	this.ewlabelEjercicio.Size = new System.Drawing.Size(36, 17);
        	this.ewlabelEjercicio.TabIndex = 2;
        	this.ewlabelEjercicio.Text = "2021";
        	// 
        	// ewlabelTituloEjercicio
        	// 
        	this.ewlabelTituloEjercicio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
        	this.ewlabelTituloEjercicio.AutoSize = true;
        	this.ewlabelTituloEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        	this.ewlabelTituloEjercicio.Location = new System.Drawing.Point(8, 7);
        	this.ewlabelTituloEjercicio.Name = "ewlabelTituloEjercicio";
        	this.ewlabelTituloEjercicio.Size = new System.Drawing.Size(59, 17);
        	this.ewlabelTituloEjercicio.TabIndex = 1;
        	this.ewlabelTituloEjercicio.Text = "Ejercicio:";
        	// 
        	// ewpanelEmpresa
        	// 
        	this.ewpanelEmpresa.Controls.Add(this.ewlabelEmpresa);
        	this.ewpanelEmpresa.Controls.Add(this.ewlabelTituloEmpresa);
        	this.ewpanelEmpresa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        	this.ewpanelEmpresa.Location = new System.Drawing.Point(0, 0);
        	this.ewpanelEmpresa.Margin = new System.Windows.Forms.Padding(0);
        	this.ewpanelEmpresa.Name = "ewpanelEmpresa";
        	this.ewpanelEmpresa.Size = new System.Drawing.Size(937, 30);
        	this.ewpanelEmpresa.TabIndex = 2;
        	// 
        	// ewlabelEmpresa
        	// 
        	this.ewlabelEmpresa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
        	this.ewlabelEmpresa.AutoSize = true;
        	this.ewlabelEmpresa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        	this.ewlabelEmpresa.Location = new System.Drawing.Point(72, 7);
        	this.ewlabelEmpresa.Name = "ewlabelEmpresa";
        	this.ewlabelEmpresa.Size = new System.Drawing.Size(145, 17);
        	this.ewlabelEmpresa.TabIndex = 1;
        	this.ewlabelEmpresa.Text = "Nombre de la empresa";
        	// 
        	// ewlabelTituloEmpresa
        	// 
        	this.ewlabelTituloEmpresa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
        	this.ewlabelTituloEmpresa.AutoSize = true;
        	this.ewlabelTituloEmpresa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        	this.ewlabelTituloEmpresa.Location = new System.Drawing.Point(5, 7);
        	this.ewlabelTituloEmpresa.Name = "ewlabelTituloEmpresa";
        	this.ewlabelTituloEmpresa.Size = new System.Drawing.Size(62, 17);
        	this.ewlabelTituloEmpresa.TabIndex = 0;
        	this.ewlabelTituloEmpresa.Text = "Empresa:";
        	// 
        	// FormModeloLibros
        	// 
        	this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        	this.ClientSize = new System.Drawing.Size(1244, 721);
        	this.Controls.Add(this.btImprimir1);
        	this.Controls.Add(this.ewFlowLayoutPanelBotonesLibros);
        	this.Controls.Add(this.btEnviar);
        	this.Controls.Add(this.ewtablelayoutpanelModelo);
        	this.MinimumSize = new System.Drawing.Size(800, 600);
        	this.Name = "FormModeloLibros";
        	this.Text = "Modelo fiscal";
        	this.Controls.SetChildIndex(this.ewtablelayoutpanelModelo, 0);
        	this.Controls.SetChildIndex(this.btSalir1, 0);
        	this.Controls.SetChildIndex(this.btEnviar, 0);
        	this.Controls.SetChildIndex(this.ewFlowLayoutPanelBotonesLibros, 0);
        	this.Controls.SetChildIndex(this.btImprimir1, 0);
        	((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
        	this.ewtablelayoutpanelModelo.ResumeLayout(false);
        	this.ewpanelFiltros.ResumeLayout(false);
        	this.ewPanelTituloFiltros.ResumeLayout(false);
        	this.ewpanelDetalle.ResumeLayout(false);
        	this.ewtabcontrolLibros.ResumeLayout(false);
        	this.ewtablelayoutpanelEmpresaEjercicio.ResumeLayout(false);
        	this.ewpanelEjercicio.ResumeLayout(false);
        	this.ewpanelEjercicio.PerformLayout();
        	this.ewpanelEmpresa.ResumeLayout(false);
        	this.ewpanelEmpresa.PerformLayout();
        	this.ResumeLayout(false);
        }
	}
}

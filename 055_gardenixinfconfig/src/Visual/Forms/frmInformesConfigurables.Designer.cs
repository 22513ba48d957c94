namespace gardenix.infconfig.Visual.Forms
{
	partial class frmInformesConfigurables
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

		#region Código generado por el Diseñador de Windows Forms

		/// <summary>
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido de este método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
			this.mantegridFechas = new brinoria.objetos.UserControls.Mantegrid();
			this.ewlabel3 = new brinoria.objetos.ewlabel();
			this.ewtxtDescripcion = new brinoria.objetos.ewtextbox();
			this.ewlabel2 = new brinoria.objetos.ewlabel();
			this.ewcbPredeterminado = new brinoria.objetos.ewcheckbox();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.ewradiobuttonGroup1 = new brinoria.objetos.ewpanel();
			this.ewComboAcciones = new brinoria.objetos.ewcombobox();
			this.ewImagenCSV = new brinoria.objetos.ewImagen();
			this.ewlabelCSV = new brinoria.objetos.ewlabel();
			this.ewrbExportarCSV = new brinoria.objetos.ewradiobutton();
			this.ewlabel1 = new brinoria.objetos.ewlabel();
			this.ewrbExportarTxt = new brinoria.objetos.ewradiobutton();
			this.ewImagenTXT = new brinoria.objetos.ewImagen();
			this.ewrbExportarPdf = new brinoria.objetos.ewradiobutton();
			this.ewlabelPDF = new brinoria.objetos.ewlabel();
			this.ewImagenPROCESO = new brinoria.objetos.ewImagen();
			this.ewlabelProceso = new brinoria.objetos.ewlabel();
			this.ewrbExportarImpresora = new brinoria.objetos.ewradiobutton();
			this.ewlabelImpresora = new brinoria.objetos.ewlabel();
			this.ewlabelXML2 = new brinoria.objetos.ewlabel();
			this.ewrbExportarProceso = new brinoria.objetos.ewradiobutton();
			this.ewlabelHTML2 = new brinoria.objetos.ewlabel();
			this.ewrbExportarXml = new brinoria.objetos.ewradiobutton();
			this.ewlabelEXCEL = new brinoria.objetos.ewlabel();
			this.ewrbExportarHtml = new brinoria.objetos.ewradiobutton();
			this.ewrbExportarExcel = new brinoria.objetos.ewradiobutton();
			this.ewImagenIMPRESORA = new brinoria.objetos.ewImagen();
			this.ewImagenHTML = new brinoria.objetos.ewImagen();
			this.ewImagenPDF = new brinoria.objetos.ewImagen();
			this.ewImagenEXCEL = new brinoria.objetos.ewImagen();
			this.ewImagenXML = new brinoria.objetos.ewImagen();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.programadorTareas1 = new brinoria.formul.UserControls.ProgramadorTareas();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.ewbtCapturar = new brinoria.objetos.ewbutton();
			this.ewFlowLayoutPanel2 = new brinoria.objetos.ewFlowLayoutPanel();
			this.mantegridDestinatarios = new brinoria.objetos.UserControls.Mantegrid();
			this.ewlabel4 = new brinoria.objetos.ewlabel();
			this.ewlabel5 = new brinoria.objetos.ewlabel();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.ewtablelayoutpanelEMAIL = new brinoria.objetos.ewtablelayoutpanel();
			this.ewpanel2 = new brinoria.objetos.ewpanel();
			this.ewtxtAsuntoEmail = new brinoria.objetos.ewtextbox();
			this.ewlabelAsuntoEmail = new brinoria.objetos.ewlabel();
			this.ewpanel7 = new brinoria.objetos.ewpanel();
			this.editorHTML1 = new brinoria.formul.UserControls.EditorHTML();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.ewpanel1 = new brinoria.objetos.ewpanel();
			this.ewgridRegistro = new brinoria.objetos.ewgrid();
			this.ewlabel6 = new brinoria.objetos.ewlabel();
			this.ewtxtPantalla = new brinoria.objetos.ewtextbox();
			this.ewtcCodigoNombre.SuspendLayout();
			this.tabPageCodigoNombre.SuspendLayout();
			this.ewtcPaginas.SuspendLayout();
			this.tpGeneral.SuspendLayout();
			this._oToolStripContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
			this.ewFlowLayoutPanel1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.ewradiobuttonGroup1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ewImagenCSV)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ewImagenTXT)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ewImagenPROCESO)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ewImagenIMPRESORA)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ewImagenHTML)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ewImagenPDF)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ewImagenEXCEL)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ewImagenXML)).BeginInit();
			this.tabPage2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.ewFlowLayoutPanel2.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.ewtablelayoutpanelEMAIL.SuspendLayout();
			this.ewpanel2.SuspendLayout();
			this.ewpanel7.SuspendLayout();
			this.tabPage5.SuspendLayout();
			this.ewpanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ewgridRegistro)).BeginInit();
			this.SuspendLayout();
			// 
			// _btBrowser
			// 
			this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
			this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this._btBrowser._UsarExtensiones = brinoria.enumerations.eUsarExtensionesBrowser.No;
			this._btBrowser.FlatAppearance.BorderSize = 0;
			// 
			// ewtextboxNombre
			// 
			this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
			this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
			this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
			// 
			// ewtextboxCodigo
			// 
			this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
			this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
			this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
			this.ewtextboxCodigo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ewtextboxCodigo_KeyDown);
			// 
			// ewtcCodigoNombre
			// 
			this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewtcCodigoNombre.Size = new System.Drawing.Size(767, 120);
			// 
			// tabPageCodigoNombre
			// 
			this.tabPageCodigoNombre.Controls.Add(this.ewtxtPantalla);
			this.tabPageCodigoNombre.Controls.Add(this.ewlabel6);
			this.tabPageCodigoNombre.Size = new System.Drawing.Size(759, 88);
			this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewlabelNombre, 0);
			this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewtextboxNombre, 0);
			this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewPanelTituloLineaDetalles, 0);
			this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewLinea1, 0);
			this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewlabel6, 0);
			this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewtxtPantalla, 0);
			this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewlabelCodigo, 0);
			this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewtextboxCodigo, 0);
			// 
			// ewtcPaginas
			// 
			this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewtcPaginas.Controls.Add(this.tabPage1);
			this.ewtcPaginas.Controls.Add(this.tabPage2);
			this.ewtcPaginas.Controls.Add(this.tabPage3);
			this.ewtcPaginas.Controls.Add(this.tabPage4);
			this.ewtcPaginas.Controls.Add(this.tabPage5);
			this.ewtcPaginas.Size = new System.Drawing.Size(767, 532);
			this.ewtcPaginas.Controls.SetChildIndex(this.tabPage5, 0);
			this.ewtcPaginas.Controls.SetChildIndex(this.tabPage4, 0);
			this.ewtcPaginas.Controls.SetChildIndex(this.tabPage3, 0);
			this.ewtcPaginas.Controls.SetChildIndex(this.tabPage2, 0);
			this.ewtcPaginas.Controls.SetChildIndex(this.tabPage1, 0);
			this.ewtcPaginas.Controls.SetChildIndex(this.tpGeneral, 0);
			// 
			// tpGeneral
			// 
			this.tpGeneral.Controls.Add(this.ewcbPredeterminado);
			this.tpGeneral.Controls.Add(this.ewFlowLayoutPanel1);
			this.tpGeneral.Size = new System.Drawing.Size(759, 500);
			this.tpGeneral.Text = "General";
			// 
			// _oToolStripContainer
			// 
			// 
			// _oToolStripContainer.ContentPanel
			// 
			this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(767, 704);
			this._oToolStripContainer.Size = new System.Drawing.Size(767, 704);
			// 
			// ewPanelTituloLineaDetalles
			// 
			// 
			// 
			// 
			this.ewPanelTituloLineaDetalles._Panel.AllowDrop = true;
			this.ewPanelTituloLineaDetalles._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewPanelTituloLineaDetalles._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewPanelTituloLineaDetalles._Panel.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTituloLineaDetalles._Panel.Margin = new System.Windows.Forms.Padding(4);
			this.ewPanelTituloLineaDetalles._Panel.Name = "_Panel";
			this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(5563, 17);
			this.ewPanelTituloLineaDetalles._Panel.TabIndex = 1;
			this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(5563, 17);
			// 
			// ewLinea1
			// 
			this.ewLinea1.Size = new System.Drawing.Size(5577, 1);
			// 
			// ewFlowLayoutPanel1
			// 
			this.ewFlowLayoutPanel1.Controls.Add(this.mantegridFechas);
			this.ewFlowLayoutPanel1.Controls.Add(this.ewlabel3);
			this.ewFlowLayoutPanel1.Controls.Add(this.ewtxtDescripcion);
			this.ewFlowLayoutPanel1.Controls.Add(this.ewlabel2);
			this.ewFlowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.BottomUp;
			this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(3, 3);
			this.ewFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(20);
			this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
			this.ewFlowLayoutPanel1.Padding = new System.Windows.Forms.Padding(10);
			this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(753, 475);
			this.ewFlowLayoutPanel1.TabIndex = 1;
			// 
			// mantegridFechas
			// 
			this.mantegridFechas._Anadir_Location = new System.Drawing.Point(0, 0);
			this.mantegridFechas._Anadir_Text = "Añadir";
			this.mantegridFechas._Anadir_Tooltip = "";
			this.mantegridFechas._Anadir_Visible = false;
			this.mantegridFechas._Borrar_Location = new System.Drawing.Point(82, 221);
			this.mantegridFechas._Borrar_Text = "Borrar";
			this.mantegridFechas._Borrar_Tooltip = "";
			this.mantegridFechas._Borrar_Visible = false;
			this.mantegridFechas._CurrentCel = null;
			this.mantegridFechas._Insertar_Text = "Insertar";
			this.mantegridFechas._Insertar_Tooltip = "";
			this.mantegridFechas._InsertarConIntro = true;
			this.mantegridFechas._ManteTRel = null;
			this.mantegridFechas._MostrarBrowMante = false;
			this.mantegridFechas._PrintTitle = null;
			this.mantegridFechas._ReadOnly = false;
			this.mantegridFechas._RecuadroVisible = true;
			this.mantegridFechas._Tactil = false;
			this.mantegridFechas._Texto_Borrar_Registro = "";
			this.mantegridFechas.Location = new System.Drawing.Point(13, 254);
			this.mantegridFechas.Name = "mantegridFechas";
			this.mantegridFechas.Size = new System.Drawing.Size(735, 198);
			this.mantegridFechas.TabIndex = 9;
			// 
			// ewlabel3
			// 
			this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
			this.ewlabel3.AutoSize = true;
			this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel3.Location = new System.Drawing.Point(13, 224);
			this.ewlabel3.Name = "ewlabel3";
			this.ewlabel3.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
			this.ewlabel3.Size = new System.Drawing.Size(207, 27);
			this.ewlabel3.TabIndex = 4;
			this.ewlabel3.Text = "Tratamiento de valores tipo fecha:";
			// 
			// ewtxtDescripcion
			// 
			this.ewtxtDescripcion._CanChangeStyle = false;
			this.ewtxtDescripcion._DescripcionError = "";
			this.ewtxtDescripcion._DescripcionOpcional = null;
			this.ewtxtDescripcion._EditMode = false;
			this.ewtxtDescripcion._ErrorValidation = false;
			this.ewtxtDescripcion._EsOpcionalConfigUser = false;
			this.ewtxtDescripcion._NoMostrarTecladoTactil = false;
			this.ewtxtDescripcion._PasswordChar = '\0';
			this.ewtxtDescripcion._PermitirConfigUser = true;
			this.ewtxtDescripcion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
			this.ewtxtDescripcion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
			this.ewtxtDescripcion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewtxtDescripcion._SoloNumeros = false;
			this.ewtxtDescripcion._Tactil_Teclat_Numeric = false;
			this.ewtxtDescripcion._Tooltip = "";
			this.ewtxtDescripcion._UsuarioPermiteConfigUser = false;
			this.ewtxtDescripcion.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewtxtDescripcion.Location = new System.Drawing.Point(13, 41);
			this.ewtxtDescripcion.Multiline = true;
			this.ewtxtDescripcion.Name = "ewtxtDescripcion";
			this.ewtxtDescripcion.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.ewtxtDescripcion.Size = new System.Drawing.Size(728, 180);
			this.ewtxtDescripcion.TabIndex = 3;
			// 
			// ewlabel2
			// 
			this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
			this.ewlabel2.AutoSize = true;
			this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel2.Location = new System.Drawing.Point(13, 11);
			this.ewlabel2.Name = "ewlabel2";
			this.ewlabel2.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
			this.ewlabel2.Size = new System.Drawing.Size(132, 27);
			this.ewlabel2.TabIndex = 2;
			this.ewlabel2.Text = "Descripción del filtro:";
			// 
			// ewcbPredeterminado
			// 
			this.ewcbPredeterminado._DescripcionError = "";
			this.ewcbPredeterminado._DescripcionOpcional = null;
			this.ewcbPredeterminado._EditMode = false;
			this.ewcbPredeterminado._EsOpcionalConfigUser = false;
			this.ewcbPredeterminado._GuardarEnSettings = false;
			this.ewcbPredeterminado._OpcionConfiguracion = "";
			this.ewcbPredeterminado._PermitirConfigUser = true;
			this.ewcbPredeterminado._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.ewcbPredeterminado._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewcbPredeterminado._UsuarioPermiteConfigUser = false;
			this.ewcbPredeterminado.AutoSize = true;
			this.ewcbPredeterminado.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewcbPredeterminado.Location = new System.Drawing.Point(540, 462);
			this.ewcbPredeterminado.Name = "ewcbPredeterminado";
			this.ewcbPredeterminado.Size = new System.Drawing.Size(198, 20);
			this.ewcbPredeterminado.TabIndex = 9;
			this.ewcbPredeterminado.Text = "Configuración predeterminada";
			this.ewcbPredeterminado.UseVisualStyleBackColor = true;
			// 
			// tabPage1
			// 
			this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage1.Controls.Add(this.ewradiobuttonGroup1);
			this.tabPage1.Location = new System.Drawing.Point(4, 28);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(759, 500);
			this.tabPage1.TabIndex = 1;
			this.tabPage1.Text = "Formato de exportación";
			this.tabPage1.ToolTipText = "Formato de exportación del informe";
			// 
			// ewradiobuttonGroup1
			// 
			this.ewradiobuttonGroup1.Controls.Add(this.ewComboAcciones);
			this.ewradiobuttonGroup1.Controls.Add(this.ewImagenCSV);
			this.ewradiobuttonGroup1.Controls.Add(this.ewlabelCSV);
			this.ewradiobuttonGroup1.Controls.Add(this.ewrbExportarCSV);
			this.ewradiobuttonGroup1.Controls.Add(this.ewlabel1);
			this.ewradiobuttonGroup1.Controls.Add(this.ewrbExportarTxt);
			this.ewradiobuttonGroup1.Controls.Add(this.ewImagenTXT);
			this.ewradiobuttonGroup1.Controls.Add(this.ewrbExportarPdf);
			this.ewradiobuttonGroup1.Controls.Add(this.ewlabelPDF);
			this.ewradiobuttonGroup1.Controls.Add(this.ewImagenPROCESO);
			this.ewradiobuttonGroup1.Controls.Add(this.ewlabelProceso);
			this.ewradiobuttonGroup1.Controls.Add(this.ewrbExportarImpresora);
			this.ewradiobuttonGroup1.Controls.Add(this.ewlabelImpresora);
			this.ewradiobuttonGroup1.Controls.Add(this.ewlabelXML2);
			this.ewradiobuttonGroup1.Controls.Add(this.ewrbExportarProceso);
			this.ewradiobuttonGroup1.Controls.Add(this.ewlabelHTML2);
			this.ewradiobuttonGroup1.Controls.Add(this.ewrbExportarXml);
			this.ewradiobuttonGroup1.Controls.Add(this.ewlabelEXCEL);
			this.ewradiobuttonGroup1.Controls.Add(this.ewrbExportarHtml);
			this.ewradiobuttonGroup1.Controls.Add(this.ewrbExportarExcel);
			this.ewradiobuttonGroup1.Controls.Add(this.ewImagenIMPRESORA);
			this.ewradiobuttonGroup1.Controls.Add(this.ewImagenHTML);
			this.ewradiobuttonGroup1.Controls.Add(this.ewImagenPDF);
			this.ewradiobuttonGroup1.Controls.Add(this.ewImagenEXCEL);
			this.ewradiobuttonGroup1.Controls.Add(this.ewImagenXML);
			this.ewradiobuttonGroup1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewradiobuttonGroup1.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewradiobuttonGroup1.Location = new System.Drawing.Point(0, 0);
			this.ewradiobuttonGroup1.Name = "ewradiobuttonGroup1";
			this.ewradiobuttonGroup1.Size = new System.Drawing.Size(759, 500);
			this.ewradiobuttonGroup1.TabIndex = 3;
			// 
			// ewComboAcciones
			// 
			this.ewComboAcciones._DescripcionError = "";
			this.ewComboAcciones._DescripcionOpcional = null;
			this.ewComboAcciones._EditMode = false;
			this.ewComboAcciones._ErrorValidation = false;
			this.ewComboAcciones._EsOpcionalConfigUser = false;
			this.ewComboAcciones._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
			this.ewComboAcciones._PermitirConfigUser = true;
			this.ewComboAcciones._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
			this.ewComboAcciones._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
			this.ewComboAcciones._UsuarioPermiteConfigUser = false;
			this.ewComboAcciones.BackColor = System.Drawing.SystemColors.Window;
			this.ewComboAcciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewComboAcciones.ForeColor = System.Drawing.SystemColors.WindowText;
			this.ewComboAcciones.FormattingEnabled = true;
			this.ewComboAcciones.Location = new System.Drawing.Point(300, 445);
			this.ewComboAcciones.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ewComboAcciones.Name = "ewComboAcciones";
			this.ewComboAcciones.Size = new System.Drawing.Size(298, 24);
			this.ewComboAcciones.TabIndex = 19;
			// 
			// ewImagenCSV
			// 
			this.ewImagenCSV.Location = new System.Drawing.Point(40, 312);
			this.ewImagenCSV.Name = "ewImagenCSV";
			this.ewImagenCSV.Size = new System.Drawing.Size(50, 50);
			this.ewImagenCSV.TabIndex = 18;
			this.ewImagenCSV.TabStop = false;
			// 
			// ewlabelCSV
			// 
			this.ewlabelCSV._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
			this.ewlabelCSV.AutoSize = true;
			this.ewlabelCSV.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabelCSV.Location = new System.Drawing.Point(136, 335);
			this.ewlabelCSV.Name = "ewlabelCSV";
			this.ewlabelCSV.Size = new System.Drawing.Size(235, 17);
			this.ewlabelCSV.TabIndex = 17;
			this.ewlabelCSV.Text = "El listado se exportará en formato CSV";
			// 
			// ewrbExportarCSV
			// 
			this.ewrbExportarCSV._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.ewrbExportarCSV._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewrbExportarCSV.AutoSize = true;
			this.ewrbExportarCSV.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewrbExportarCSV.Location = new System.Drawing.Point(117, 312);
			this.ewrbExportarCSV.Name = "ewrbExportarCSV";
			this.ewrbExportarCSV.Size = new System.Drawing.Size(99, 20);
			this.ewrbExportarCSV.TabIndex = 16;
			this.ewrbExportarCSV.TabStop = true;
			this.ewrbExportarCSV.Text = "Archivo CSV";
			this.ewrbExportarCSV.UseVisualStyleBackColor = true;
			// 
			// ewlabel1
			// 
			this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
			this.ewlabel1.AutoSize = true;
			this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel1.Location = new System.Drawing.Point(137, 222);
			this.ewlabel1.Name = "ewlabel1";
			this.ewlabel1.Size = new System.Drawing.Size(238, 17);
			this.ewlabel1.TabIndex = 14;
			this.ewlabel1.Text = "El listado se exportará en formato XML";
			// 
			// ewrbExportarTxt
			// 
			this.ewrbExportarTxt._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.ewrbExportarTxt._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewrbExportarTxt.AutoSize = true;
			this.ewrbExportarTxt.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewrbExportarTxt.Location = new System.Drawing.Point(118, 256);
			this.ewrbExportarTxt.Name = "ewrbExportarTxt";
			this.ewrbExportarTxt.Size = new System.Drawing.Size(93, 20);
			this.ewrbExportarTxt.TabIndex = 13;
			this.ewrbExportarTxt.TabStop = true;
			this.ewrbExportarTxt.Text = "Archivo TXT";
			this.ewrbExportarTxt.UseVisualStyleBackColor = true;
			// 
			// ewImagenTXT
			// 
			this.ewImagenTXT.Location = new System.Drawing.Point(41, 256);
			this.ewImagenTXT.Name = "ewImagenTXT";
			this.ewImagenTXT.Size = new System.Drawing.Size(50, 50);
			this.ewImagenTXT.TabIndex = 15;
			this.ewImagenTXT.TabStop = false;
			// 
			// ewrbExportarPdf
			// 
			this.ewrbExportarPdf._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.ewrbExportarPdf._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewrbExportarPdf.AutoSize = true;
			this.ewrbExportarPdf.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewrbExportarPdf.Location = new System.Drawing.Point(118, 85);
			this.ewrbExportarPdf.Name = "ewrbExportarPdf";
			this.ewrbExportarPdf.Size = new System.Drawing.Size(98, 20);
			this.ewrbExportarPdf.TabIndex = 1;
			this.ewrbExportarPdf.TabStop = true;
			this.ewrbExportarPdf.Text = "Archivo PDF";
			this.ewrbExportarPdf.UseVisualStyleBackColor = true;
			// 
			// ewlabelPDF
			// 
			this.ewlabelPDF._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
			this.ewlabelPDF.AutoSize = true;
			this.ewlabelPDF.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabelPDF.Location = new System.Drawing.Point(138, 108);
			this.ewlabelPDF.Name = "ewlabelPDF";
			this.ewlabelPDF.Size = new System.Drawing.Size(234, 17);
			this.ewlabelPDF.TabIndex = 1;
			this.ewlabelPDF.Text = "El listado se exportará en formato PDF";
			// 
			// ewImagenPROCESO
			// 
			this.ewImagenPROCESO.Location = new System.Drawing.Point(40, 425);
			this.ewImagenPROCESO.Name = "ewImagenPROCESO";
			this.ewImagenPROCESO.Size = new System.Drawing.Size(50, 50);
			this.ewImagenPROCESO.TabIndex = 12;
			this.ewImagenPROCESO.TabStop = false;
			// 
			// ewlabelProceso
			// 
			this.ewlabelProceso._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
			this.ewlabelProceso.AutoSize = true;
			this.ewlabelProceso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabelProceso.Location = new System.Drawing.Point(136, 448);
			this.ewlabelProceso.Name = "ewlabelProceso";
			this.ewlabelProceso.Size = new System.Drawing.Size(145, 17);
			this.ewlabelProceso.TabIndex = 1;
			this.ewlabelProceso.Text = "Se ejecutará el proceso";
			// 
			// ewrbExportarImpresora
			// 
			this.ewrbExportarImpresora._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.ewrbExportarImpresora._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewrbExportarImpresora.AutoSize = true;
			this.ewrbExportarImpresora.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewrbExportarImpresora.Location = new System.Drawing.Point(116, 368);
			this.ewrbExportarImpresora.Name = "ewrbExportarImpresora";
			this.ewrbExportarImpresora.Size = new System.Drawing.Size(83, 20);
			this.ewrbExportarImpresora.TabIndex = 0;
			this.ewrbExportarImpresora.TabStop = true;
			this.ewrbExportarImpresora.Text = "Impresora";
			this.ewrbExportarImpresora.UseVisualStyleBackColor = true;
			// 
			// ewlabelImpresora
			// 
			this.ewlabelImpresora._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
			this.ewlabelImpresora.AutoSize = true;
			this.ewlabelImpresora.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabelImpresora.Location = new System.Drawing.Point(136, 391);
			this.ewlabelImpresora.Name = "ewlabelImpresora";
			this.ewlabelImpresora.Size = new System.Drawing.Size(356, 17);
			this.ewlabelImpresora.TabIndex = 1;
			this.ewlabelImpresora.Text = "El listado se imprimirá en la impresora según configuración";
			// 
			// ewlabelXML2
			// 
			this.ewlabelXML2._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
			this.ewlabelXML2.AutoSize = true;
			this.ewlabelXML2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabelXML2.Location = new System.Drawing.Point(137, 279);
			this.ewlabelXML2.Name = "ewlabelXML2";
			this.ewlabelXML2.Size = new System.Drawing.Size(234, 17);
			this.ewlabelXML2.TabIndex = 1;
			this.ewlabelXML2.Text = "El listado se exportará en formato TXT";
			// 
			// ewrbExportarProceso
			// 
			this.ewrbExportarProceso._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.ewrbExportarProceso._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewrbExportarProceso.AutoSize = true;
			this.ewrbExportarProceso.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewrbExportarProceso.Location = new System.Drawing.Point(117, 425);
			this.ewrbExportarProceso.Name = "ewrbExportarProceso";
			this.ewrbExportarProceso.Size = new System.Drawing.Size(74, 20);
			this.ewrbExportarProceso.TabIndex = 0;
			this.ewrbExportarProceso.TabStop = true;
			this.ewrbExportarProceso.Text = "Proceso";
			this.ewrbExportarProceso.UseVisualStyleBackColor = true;
			// 
			// ewlabelHTML2
			// 
			this.ewlabelHTML2._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
			this.ewlabelHTML2.AutoSize = true;
			this.ewlabelHTML2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabelHTML2.Location = new System.Drawing.Point(138, 165);
			this.ewlabelHTML2.Name = "ewlabelHTML2";
			this.ewlabelHTML2.Size = new System.Drawing.Size(246, 17);
			this.ewlabelHTML2.TabIndex = 1;
			this.ewlabelHTML2.Text = "El listado se exportará en formato HTML";
			// 
			// ewrbExportarXml
			// 
			this.ewrbExportarXml._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.ewrbExportarXml._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewrbExportarXml.AutoSize = true;
			this.ewrbExportarXml.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewrbExportarXml.Location = new System.Drawing.Point(118, 199);
			this.ewrbExportarXml.Name = "ewrbExportarXml";
			this.ewrbExportarXml.Size = new System.Drawing.Size(97, 20);
			this.ewrbExportarXml.TabIndex = 0;
			this.ewrbExportarXml.TabStop = true;
			this.ewrbExportarXml.Text = "Archivo XML";
			this.ewrbExportarXml.UseVisualStyleBackColor = true;
			// 
			// ewlabelEXCEL
			// 
			this.ewlabelEXCEL._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
			this.ewlabelEXCEL.AutoSize = true;
			this.ewlabelEXCEL.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabelEXCEL.Location = new System.Drawing.Point(138, 51);
			this.ewlabelEXCEL.Name = "ewlabelEXCEL";
			this.ewlabelEXCEL.Size = new System.Drawing.Size(248, 17);
			this.ewlabelEXCEL.TabIndex = 1;
			this.ewlabelEXCEL.Text = "El listado se exportará en formato EXCEL";
			// 
			// ewrbExportarHtml
			// 
			this.ewrbExportarHtml._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.ewrbExportarHtml._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewrbExportarHtml.AutoSize = true;
			this.ewrbExportarHtml.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewrbExportarHtml.Location = new System.Drawing.Point(118, 142);
			this.ewrbExportarHtml.Name = "ewrbExportarHtml";
			this.ewrbExportarHtml.Size = new System.Drawing.Size(106, 20);
			this.ewrbExportarHtml.TabIndex = 0;
			this.ewrbExportarHtml.TabStop = true;
			this.ewrbExportarHtml.Text = "Archivo HTML";
			this.ewrbExportarHtml.UseVisualStyleBackColor = true;
			// 
			// ewrbExportarExcel
			// 
			this.ewrbExportarExcel._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.ewrbExportarExcel._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewrbExportarExcel.AutoSize = true;
			this.ewrbExportarExcel.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewrbExportarExcel.Location = new System.Drawing.Point(118, 28);
			this.ewrbExportarExcel.Name = "ewrbExportarExcel";
			this.ewrbExportarExcel.Size = new System.Drawing.Size(105, 20);
			this.ewrbExportarExcel.TabIndex = 2;
			this.ewrbExportarExcel.TabStop = true;
			this.ewrbExportarExcel.Text = "Archivo Excel";
			this.ewrbExportarExcel.UseVisualStyleBackColor = true;
			// 
			// ewImagenIMPRESORA
			// 
			this.ewImagenIMPRESORA.Location = new System.Drawing.Point(40, 368);
			this.ewImagenIMPRESORA.Name = "ewImagenIMPRESORA";
			this.ewImagenIMPRESORA.Size = new System.Drawing.Size(50, 50);
			this.ewImagenIMPRESORA.TabIndex = 10;
			this.ewImagenIMPRESORA.TabStop = false;
			// 
			// ewImagenHTML
			// 
			this.ewImagenHTML.Location = new System.Drawing.Point(41, 142);
			this.ewImagenHTML.Name = "ewImagenHTML";
			this.ewImagenHTML.Size = new System.Drawing.Size(50, 50);
			this.ewImagenHTML.TabIndex = 6;
			this.ewImagenHTML.TabStop = false;
			// 
			// ewImagenPDF
			// 
			this.ewImagenPDF.Location = new System.Drawing.Point(41, 85);
			this.ewImagenPDF.Name = "ewImagenPDF";
			this.ewImagenPDF.Size = new System.Drawing.Size(50, 50);
			this.ewImagenPDF.TabIndex = 4;
			this.ewImagenPDF.TabStop = false;
			// 
			// ewImagenEXCEL
			// 
			this.ewImagenEXCEL.Location = new System.Drawing.Point(41, 28);
			this.ewImagenEXCEL.Name = "ewImagenEXCEL";
			this.ewImagenEXCEL.Size = new System.Drawing.Size(50, 50);
			this.ewImagenEXCEL.TabIndex = 5;
			this.ewImagenEXCEL.TabStop = false;
			// 
			// ewImagenXML
			// 
			this.ewImagenXML.Location = new System.Drawing.Point(41, 199);
			this.ewImagenXML.Name = "ewImagenXML";
			this.ewImagenXML.Size = new System.Drawing.Size(50, 50);
			this.ewImagenXML.TabIndex = 8;
			this.ewImagenXML.TabStop = false;
			// 
			// tabPage2
			// 
			this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage2.Controls.Add(this.programadorTareas1);
			this.tabPage2.Location = new System.Drawing.Point(4, 28);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(629, 197);
			this.tabPage2.TabIndex = 2;
			this.tabPage2.Text = "Periodicidad";
			this.tabPage2.ToolTipText = "Periodicidad del informe";
			// 
			// programadorTareas1
			// 
			this.programadorTareas1.BackColor = System.Drawing.Color.Transparent;
			this.programadorTareas1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.programadorTareas1.Location = new System.Drawing.Point(0, 0);
			this.programadorTareas1.Name = "programadorTareas1";
			this.programadorTareas1.Padding = new System.Windows.Forms.Padding(10, 5, 10, 10);
			this.programadorTareas1.Size = new System.Drawing.Size(629, 197);
			this.programadorTareas1.TabIndex = 1;
			// 
			// tabPage3
			// 
			this.tabPage3.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage3.Controls.Add(this.ewbtCapturar);
			this.tabPage3.Controls.Add(this.ewFlowLayoutPanel2);
			this.tabPage3.Location = new System.Drawing.Point(4, 28);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(629, 197);
			this.tabPage3.TabIndex = 3;
			this.tabPage3.Text = "Destinatarios";
			this.tabPage3.ToolTipText = "Destinatarios del informe";
			// 
			// ewbtCapturar
			// 
			this.ewbtCapturar._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
			this.ewbtCapturar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.ewbtCapturar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewbtCapturar._Tooltip = "";
			this.ewbtCapturar.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewbtCapturar.Location = new System.Drawing.Point(572, 18);
			this.ewbtCapturar.Name = "ewbtCapturar";
			this.ewbtCapturar.Size = new System.Drawing.Size(174, 23);
			this.ewbtCapturar.TabIndex = 14;
			this.ewbtCapturar.Text = "Capturar direcciones CC";
			this.ewbtCapturar.UseVisualStyleBackColor = true;
			this.ewbtCapturar.Click += new System.EventHandler(this.ewbtCapturar_Click);
			// 
			// ewFlowLayoutPanel2
			// 
			this.ewFlowLayoutPanel2.Controls.Add(this.mantegridDestinatarios);
			this.ewFlowLayoutPanel2.Controls.Add(this.ewlabel4);
			this.ewFlowLayoutPanel2.Controls.Add(this.ewlabel5);
			this.ewFlowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewFlowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
			this.ewFlowLayoutPanel2.Name = "ewFlowLayoutPanel2";
			this.ewFlowLayoutPanel2.Padding = new System.Windows.Forms.Padding(10);
			this.ewFlowLayoutPanel2.Size = new System.Drawing.Size(629, 197);
			this.ewFlowLayoutPanel2.TabIndex = 13;
			// 
			// mantegridDestinatarios
			// 
			this.mantegridDestinatarios._Anadir_Location = new System.Drawing.Point(0, 0);
			this.mantegridDestinatarios._Anadir_Text = "Añadir";
			this.mantegridDestinatarios._Anadir_Tooltip = "";
			this.mantegridDestinatarios._Borrar_Location = new System.Drawing.Point(82, 221);
			this.mantegridDestinatarios._Borrar_Text = "Borrar";
			this.mantegridDestinatarios._Borrar_Tooltip = "";
			this.mantegridDestinatarios._CurrentCel = null;
			this.mantegridDestinatarios._Insertar_Text = "Insertar";
			this.mantegridDestinatarios._Insertar_Tooltip = "";
			this.mantegridDestinatarios._InsertarConIntro = true;
			this.mantegridDestinatarios._ManteTRel = null;
			this.mantegridDestinatarios._MostrarBrowMante = false;
			this.mantegridDestinatarios._PrintTitle = null;
			this.mantegridDestinatarios._ReadOnly = false;
			this.mantegridDestinatarios._RecuadroVisible = true;
			this.mantegridDestinatarios._Tactil = false;
			this.mantegridDestinatarios._Texto_Borrar_Registro = "";
			this.mantegridDestinatarios.Location = new System.Drawing.Point(13, 13);
			this.mantegridDestinatarios.Name = "mantegridDestinatarios";
			this.mantegridDestinatarios.Size = new System.Drawing.Size(739, 374);
			this.mantegridDestinatarios.TabIndex = 11;
			// 
			// ewlabel4
			// 
			this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
			this.ewlabel4.AutoSize = true;
			this.ewlabel4.BackColor = System.Drawing.Color.Honeydew;
			this.ewlabel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel4.Location = new System.Drawing.Point(24, 399);
			this.ewlabel4.Margin = new System.Windows.Forms.Padding(14, 9, 4, 8);
			this.ewlabel4.Name = "ewlabel4";
			this.ewlabel4.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
			this.ewlabel4.Size = new System.Drawing.Size(19, 19);
			this.ewlabel4.TabIndex = 6;
			this.ewlabel4.Text = " ";
			// 
			// ewlabel5
			// 
			this.ewlabel5._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
			this.ewlabel5.AutoSize = true;
			this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel5.Location = new System.Drawing.Point(47, 400);
			this.ewlabel5.Margin = new System.Windows.Forms.Padding(0, 10, 8, 8);
			this.ewlabel5.Name = "ewlabel5";
			this.ewlabel5.Size = new System.Drawing.Size(198, 17);
			this.ewlabel5.TabIndex = 7;
			this.ewlabel5.Text = "Emails que se enviarán como CC";
			// 
			// tabPage4
			// 
			this.tabPage4.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage4.Controls.Add(this.ewtablelayoutpanelEMAIL);
			this.tabPage4.Location = new System.Drawing.Point(4, 28);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(759, 500);
			this.tabPage4.TabIndex = 4;
			this.tabPage4.Text = "Email";
			this.tabPage4.ToolTipText = "Email que se enviará";
			// 
			// ewtablelayoutpanelEMAIL
			// 
			this.ewtablelayoutpanelEMAIL.ColumnCount = 1;
			this.ewtablelayoutpanelEMAIL.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.ewtablelayoutpanelEMAIL.Controls.Add(this.ewpanel2, 0, 0);
			this.ewtablelayoutpanelEMAIL.Controls.Add(this.ewpanel7, 0, 1);
			this.ewtablelayoutpanelEMAIL.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewtablelayoutpanelEMAIL.Location = new System.Drawing.Point(-1, 28);
			this.ewtablelayoutpanelEMAIL.Name = "ewtablelayoutpanelEMAIL";
			this.ewtablelayoutpanelEMAIL.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
			this.ewtablelayoutpanelEMAIL.RowCount = 2;
			this.ewtablelayoutpanelEMAIL.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
			this.ewtablelayoutpanelEMAIL.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.ewtablelayoutpanelEMAIL.Size = new System.Drawing.Size(761, 467);
			this.ewtablelayoutpanelEMAIL.TabIndex = 2;
			// 
			// ewpanel2
			// 
			this.ewpanel2.Controls.Add(this.ewtxtAsuntoEmail);
			this.ewpanel2.Controls.Add(this.ewlabelAsuntoEmail);
			this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewpanel2.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewpanel2.Location = new System.Drawing.Point(13, 3);
			this.ewpanel2.Name = "ewpanel2";
			this.ewpanel2.Size = new System.Drawing.Size(735, 39);
			this.ewpanel2.TabIndex = 1;
			// 
			// ewtxtAsuntoEmail
			// 
			this.ewtxtAsuntoEmail._CanChangeStyle = false;
			this.ewtxtAsuntoEmail._DescripcionError = "";
			this.ewtxtAsuntoEmail._DescripcionOpcional = null;
			this.ewtxtAsuntoEmail._EditMode = false;
			this.ewtxtAsuntoEmail._ErrorValidation = false;
			this.ewtxtAsuntoEmail._EsOpcionalConfigUser = false;
			this.ewtxtAsuntoEmail._NoMostrarTecladoTactil = false;
			this.ewtxtAsuntoEmail._PasswordChar = '\0';
			this.ewtxtAsuntoEmail._PermitirConfigUser = true;
			this.ewtxtAsuntoEmail._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
			this.ewtxtAsuntoEmail._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
			this.ewtxtAsuntoEmail._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewtxtAsuntoEmail._SoloNumeros = false;
			this.ewtxtAsuntoEmail._Tactil_Teclat_Numeric = false;
			this.ewtxtAsuntoEmail._Tooltip = "";
			this.ewtxtAsuntoEmail._UsuarioPermiteConfigUser = false;
			this.ewtxtAsuntoEmail.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.ewtxtAsuntoEmail.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewtxtAsuntoEmail.Location = new System.Drawing.Point(60, 9);
			this.ewtxtAsuntoEmail.Name = "ewtxtAsuntoEmail";
			this.ewtxtAsuntoEmail.Size = new System.Drawing.Size(672, 22);
			this.ewtxtAsuntoEmail.TabIndex = 1;
			// 
			// ewlabelAsuntoEmail
			// 
			this.ewlabelAsuntoEmail._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
			this.ewlabelAsuntoEmail.AutoSize = true;
			this.ewlabelAsuntoEmail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabelAsuntoEmail.Location = new System.Drawing.Point(3, 12);
			this.ewlabelAsuntoEmail.Name = "ewlabelAsuntoEmail";
			this.ewlabelAsuntoEmail.Size = new System.Drawing.Size(51, 17);
			this.ewlabelAsuntoEmail.TabIndex = 0;
			this.ewlabelAsuntoEmail.Text = "Asunto:";
			// 
			// ewpanel7
			// 
			this.ewpanel7.Controls.Add(this.editorHTML1);
			this.ewpanel7.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewpanel7.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewpanel7.Location = new System.Drawing.Point(13, 48);
			this.ewpanel7.Name = "ewpanel7";
			this.ewpanel7.Size = new System.Drawing.Size(735, 416);
			this.ewpanel7.TabIndex = 2;
			// 
			// editorHTML1
			// 
			this.editorHTML1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.editorHTML1.Location = new System.Drawing.Point(0, 0);
			this.editorHTML1.Margin = new System.Windows.Forms.Padding(0);
			this.editorHTML1.Name = "editorHTML1";
			this.editorHTML1.Size = new System.Drawing.Size(735, 416);
			this.editorHTML1.TabIndex = 0;
			// 
			// tabPage5
			// 
			this.tabPage5.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage5.Controls.Add(this.ewpanel1);
			this.tabPage5.Location = new System.Drawing.Point(4, 28);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Size = new System.Drawing.Size(629, 197);
			this.tabPage5.TabIndex = 5;
			this.tabPage5.Text = "Registro";
			this.tabPage5.ToolTipText = "Registro de ejecución";
			// 
			// ewpanel1
			// 
			this.ewpanel1.Controls.Add(this.ewgridRegistro);
			this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewpanel1.Location = new System.Drawing.Point(0, 0);
			this.ewpanel1.Name = "ewpanel1";
			this.ewpanel1.Padding = new System.Windows.Forms.Padding(10);
			this.ewpanel1.Size = new System.Drawing.Size(629, 197);
			this.ewpanel1.TabIndex = 5;
			// 
			// ewgridRegistro
			// 
			this.ewgridRegistro._BackgroundColor = System.Drawing.SystemColors.Window;
			this.ewgridRegistro._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
			this.ewgridRegistro._DescripcionOpcional = null;
			this.ewgridRegistro._EditMode = false;
			this.ewgridRegistro._EsOpcionalConfigUser = false;
			this.ewgridRegistro._PermitirConfigUser = false;
			this.ewgridRegistro._UsuarioPermiteConfigUser = false;
			this.ewgridRegistro.BackgroundColor = System.Drawing.SystemColors.Window;
			this.ewgridRegistro.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9.5F);
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.ewgridRegistro.DefaultCellStyle = dataGridViewCellStyle1;
			this.ewgridRegistro.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewgridRegistro.EnableHeadersVisualStyles = false;
			this.ewgridRegistro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewgridRegistro.Location = new System.Drawing.Point(10, 10);
			this.ewgridRegistro.Name = "ewgridRegistro";
			this.ewgridRegistro.RowHeadersVisible = false;
			this.ewgridRegistro.Size = new System.Drawing.Size(609, 177);
			this.ewgridRegistro.TabIndex = 1;
			this.ewgridRegistro.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ewgridRegistro_CellClick);
			this.ewgridRegistro.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.ewgridRegistro_DataBindingComplete);
			// 
			// ewlabel6
			// 
			this.ewlabel6._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
			this.ewlabel6.AutoSize = true;
			this.ewlabel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabel6.Location = new System.Drawing.Point(443, 42);
			this.ewlabel6.Name = "ewlabel6";
			this.ewlabel6.Size = new System.Drawing.Size(56, 17);
			this.ewlabel6.TabIndex = 7;
			this.ewlabel6.Text = "Pantalla:";
			// 
			// ewtxtPantalla
			// 
			this.ewtxtPantalla._CanChangeStyle = false;
			this.ewtxtPantalla._DescripcionError = "";
			this.ewtxtPantalla._DescripcionOpcional = null;
			this.ewtxtPantalla._EditMode = false;
			this.ewtxtPantalla._ErrorValidation = false;
			this.ewtxtPantalla._EsOpcionalConfigUser = false;
			this.ewtxtPantalla._NoMostrarTecladoTactil = false;
			this.ewtxtPantalla._PasswordChar = '\0';
			this.ewtxtPantalla._PermitirConfigUser = true;
			this.ewtxtPantalla._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
			this.ewtxtPantalla._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
			this.ewtxtPantalla._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewtxtPantalla._SoloNumeros = false;
			this.ewtxtPantalla._Tactil_Teclat_Numeric = false;
			this.ewtxtPantalla._Tooltip = "";
			this.ewtxtPantalla._UsuarioPermiteConfigUser = false;
			this.ewtxtPantalla.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewtxtPantalla.Location = new System.Drawing.Point(505, 40);
			this.ewtxtPantalla.Name = "ewtxtPantalla";
			this.ewtxtPantalla.Size = new System.Drawing.Size(233, 22);
			this.ewtxtPantalla.TabIndex = 8;
			// 
			// frmInformesConfigurables
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(767, 737);
			this.Name = "frmInformesConfigurables";
			this.Text = "Informe configurable";
			this.Controls.SetChildIndex(this._oToolStripContainer, 0);
			this.ewtcCodigoNombre.ResumeLayout(false);
			this.tabPageCodigoNombre.ResumeLayout(false);
			this.tabPageCodigoNombre.PerformLayout();
			this.ewtcPaginas.ResumeLayout(false);
			this.tpGeneral.ResumeLayout(false);
			this.tpGeneral.PerformLayout();
			this._oToolStripContainer.ResumeLayout(false);
			this._oToolStripContainer.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
			this.ewFlowLayoutPanel1.ResumeLayout(false);
			this.ewFlowLayoutPanel1.PerformLayout();
			this.tabPage1.ResumeLayout(false);
			this.ewradiobuttonGroup1.ResumeLayout(false);
			this.ewradiobuttonGroup1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ewImagenCSV)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ewImagenTXT)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ewImagenPROCESO)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ewImagenIMPRESORA)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ewImagenHTML)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ewImagenPDF)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ewImagenEXCEL)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ewImagenXML)).EndInit();
			this.tabPage2.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.ewFlowLayoutPanel2.ResumeLayout(false);
			this.ewFlowLayoutPanel2.PerformLayout();
			this.tabPage4.ResumeLayout(false);
			this.ewtablelayoutpanelEMAIL.ResumeLayout(false);
			this.ewpanel2.ResumeLayout(false);
			this.ewpanel2.PerformLayout();
			this.ewpanel7.ResumeLayout(false);
			this.tabPage5.ResumeLayout(false);
			this.ewpanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ewgridRegistro)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
		private brinoria.objetos.ewlabel ewlabel2;
		private brinoria.objetos.ewtextbox ewtxtDescripcion;
		private brinoria.objetos.ewlabel ewlabel3;
		private brinoria.objetos.ewcheckbox ewcbPredeterminado;
		private System.Windows.Forms.TabPage tabPage1;
		private brinoria.objetos.ewpanel ewradiobuttonGroup1;
		private brinoria.objetos.ewradiobutton ewrbExportarPdf;
		private brinoria.objetos.ewlabel ewlabelPDF;
		private brinoria.objetos.ewImagen ewImagenPROCESO;
		private brinoria.objetos.ewlabel ewlabelProceso;
		private brinoria.objetos.ewradiobutton ewrbExportarImpresora;
		private brinoria.objetos.ewlabel ewlabelImpresora;
		private brinoria.objetos.ewlabel ewlabelXML2;
		private brinoria.objetos.ewradiobutton ewrbExportarProceso;
		private brinoria.objetos.ewlabel ewlabelHTML2;
		private brinoria.objetos.ewradiobutton ewrbExportarXml;
		private brinoria.objetos.ewlabel ewlabelEXCEL;
		private brinoria.objetos.ewradiobutton ewrbExportarHtml;
		private brinoria.objetos.ewradiobutton ewrbExportarExcel;
		private brinoria.objetos.ewImagen ewImagenIMPRESORA;
		private brinoria.objetos.ewImagen ewImagenHTML;
		private brinoria.objetos.ewImagen ewImagenPDF;
		private brinoria.objetos.ewImagen ewImagenEXCEL;
		private brinoria.objetos.ewImagen ewImagenXML;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.TabPage tabPage5;
		private brinoria.formul.UserControls.ProgramadorTareas programadorTareas1;
		private brinoria.objetos.ewbutton ewbtCapturar;
		private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel2;
		private brinoria.objetos.UserControls.Mantegrid mantegridDestinatarios;
		private brinoria.objetos.ewlabel ewlabel4;
		private brinoria.objetos.ewlabel ewlabel5;
		private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanelEMAIL;
		private brinoria.objetos.ewpanel ewpanel2;
		private brinoria.objetos.ewtextbox ewtxtAsuntoEmail;
		private brinoria.objetos.ewlabel ewlabelAsuntoEmail;
		private brinoria.objetos.ewpanel ewpanel7;
		private brinoria.formul.UserControls.EditorHTML editorHTML1;
		private brinoria.objetos.ewgrid ewgridRegistro;
		private brinoria.objetos.ewpanel ewpanel1;
		private brinoria.objetos.ewtextbox ewtxtPantalla;
		private brinoria.objetos.ewlabel ewlabel6;
		private brinoria.objetos.UserControls.Mantegrid mantegridFechas;
		private brinoria.objetos.ewlabel ewlabel1;
		private brinoria.objetos.ewradiobutton ewrbExportarTxt;
		private brinoria.objetos.ewImagen ewImagenTXT;
		private brinoria.objetos.ewImagen ewImagenCSV;
		private brinoria.objetos.ewlabel ewlabelCSV;
		private brinoria.objetos.ewradiobutton ewrbExportarCSV;
		private brinoria.objetos.ewcombobox ewComboAcciones;
	}
}

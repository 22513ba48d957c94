namespace brinoria.docsven
{
    partial class frmImprimirDocVenta
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImprimirDocVenta));
            this.lblCopias = new brinoria.objetos.ewlabel();
            this.lblIdioma = new brinoria.objetos.ewlabel();
            this.chImprimirSeries = new brinoria.objetos.ewcheckbox();
            this.cmbTipoImpresion = new brinoria.objetos.ewcombobox();
            this.chkDesglosar = new brinoria.objetos.ewcheckbox();
            this.chkValorado = new brinoria.objetos.ewcheckbox();
            this.nudCopias = new brinoria.objetos.ewnumericupdown();
            this.txtIdioma = new brinoria.txtbox.UserControls.txtIdioma();
            this.ewPnlTitOpcs = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelIdioma = new brinoria.objetos.ewpanel();
            this.ewPanelSelectorPlantilla = new brinoria.objetos.ewpanel();
            this.printTemplateSelector = new brinoria.ewbase.UserControls.PrintTemplateSelector();
            this.ewpanel3 = new brinoria.objetos.ewpanel();
            this.cmbOrdenar = new brinoria.objetos.ewcombobox();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.txtImpresora1 = new brinoria.txtbox.UserControls.txtImpresora();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewImpresionMasivaMail = new brinoria.formul.UserControls.OpcionesImpresionMasivaAcciones();
            this.ewPnlTitImp = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewFlowLayoutPanel2 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelComboTipo = new brinoria.objetos.ewpanel();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.ewpanel4 = new brinoria.objetos.ewpanel();
            this.chAgruparArticulo = new brinoria.objetos.ewcheckbox();
            this.ewpanel5 = new brinoria.objetos.ewpanel();
            this.ewpanel6 = new brinoria.objetos.ewpanel();
            this.chImprimirLotes = new brinoria.objetos.ewcheckbox();
            this.ewTableOpcionesMultiple = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelTituloOpcionesMultiple = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelImpresionMasiva = new brinoria.objetos.ewpanel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCopias)).BeginInit();
            this.ewPnlTitOpcs._Panel.SuspendLayout();
            this.ewPnlTitOpcs.SuspendLayout();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.ewPanelIdioma.SuspendLayout();
            this.ewPanelSelectorPlantilla.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            this.ewPnlTitImp._Panel.SuspendLayout();
            this.ewPnlTitImp.SuspendLayout();
            this.ewFlowLayoutPanel2.SuspendLayout();
            this.ewPanelComboTipo.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.ewpanel4.SuspendLayout();
            this.ewpanel5.SuspendLayout();
            this.ewpanel6.SuspendLayout();
            this.ewTableOpcionesMultiple.SuspendLayout();
            this.ewPanelTituloOpcionesMultiple.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCopias
            // 
            this.lblCopias.AutoSize = true;
            this.lblCopias.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblCopias.Location = new System.Drawing.Point(8, 8);
            this.lblCopias.Name = "lblCopias";
            this.lblCopias.Size = new System.Drawing.Size(68, 16);
            this.lblCopias.TabIndex = 4;
            this.lblCopias.Text = "Nº copias:";
            // 
            // lblIdioma
            // 
            this.lblIdioma.AutoSize = true;
            this.lblIdioma.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblIdioma.Location = new System.Drawing.Point(8, 11);
            this.lblIdioma.Name = "lblIdioma";
            this.lblIdioma.Size = new System.Drawing.Size(50, 16);
            this.lblIdioma.TabIndex = 2;
            this.lblIdioma.Text = "Idioma:";
            // 
            // chImprimirSeries
            // 
            this.chImprimirSeries._GuardarEnSettings = false;
            this.chImprimirSeries._OpcionConfiguracion = "";
            this.chImprimirSeries._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chImprimirSeries._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chImprimirSeries.AutoSize = true;
            this.chImprimirSeries.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chImprimirSeries.Location = new System.Drawing.Point(9, 6);
            this.chImprimirSeries.Name = "chImprimirSeries";
            this.chImprimirSeries.Size = new System.Drawing.Size(183, 20);
            this.chImprimirSeries.TabIndex = 10;
            this.chImprimirSeries.Text = "Imprimir conjunto de series";
            this.chImprimirSeries.UseVisualStyleBackColor = true;
            // 
            // cmbTipoImpresion
            // 
            this.cmbTipoImpresion._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbTipoImpresion._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbTipoImpresion.BackColor = System.Drawing.SystemColors.Window;
            this.cmbTipoImpresion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTipoImpresion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.cmbTipoImpresion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbTipoImpresion.FormattingEnabled = true;
            this.cmbTipoImpresion.Location = new System.Drawing.Point(9, 4);
            this.cmbTipoImpresion.Name = "cmbTipoImpresion";
            this.cmbTipoImpresion.Size = new System.Drawing.Size(170, 24);
            this.cmbTipoImpresion.TabIndex = 0;
            // 
            // chkDesglosar
            // 
            this.chkDesglosar._GuardarEnSettings = false;
            this.chkDesglosar._OpcionConfiguracion = "";
            this.chkDesglosar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkDesglosar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkDesglosar.AutoSize = true;
            this.chkDesglosar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkDesglosar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkDesglosar.Location = new System.Drawing.Point(16, 25);
            this.chkDesglosar.Name = "chkDesglosar";
            this.chkDesglosar.Size = new System.Drawing.Size(109, 20);
            this.chkDesglosar.TabIndex = 2;
            this.chkDesglosar.Text = "Desglosar IVA";
            this.chkDesglosar.UseVisualStyleBackColor = true;
            this.chkDesglosar.CheckedChanged += new System.EventHandler(this.ChkDesglosar_CheckedChanged);
            // 
            // chkValorado
            // 
            this.chkValorado._GuardarEnSettings = false;
            this.chkValorado._OpcionConfiguracion = "";
            this.chkValorado._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkValorado._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkValorado.AutoSize = true;
            this.chkValorado.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkValorado.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkValorado.Location = new System.Drawing.Point(9, 2);
            this.chkValorado.Name = "chkValorado";
            this.chkValorado.Size = new System.Drawing.Size(144, 20);
            this.chkValorado.TabIndex = 1;
            this.chkValorado.Text = "Documento valorado";
            this.chkValorado.UseVisualStyleBackColor = true;
            this.chkValorado.CheckedChanged += new System.EventHandler(this.ChkValorado_CheckedChanged);
            // 
            // nudCopias
            // 
            this.nudCopias._ErrorValidation = false;
            this.nudCopias._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.nudCopias._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.nudCopias._ReadOnly = false;
            this.nudCopias._SelectOnEntry = false;
            this.nudCopias._Tooltip = "";
            this.nudCopias.BackColor = System.Drawing.SystemColors.Window;
            this.nudCopias.Font = new System.Drawing.Font("Arial", 9.5F);
            this.nudCopias.ForeColor = System.Drawing.SystemColors.ControlText;
            this.nudCopias.Location = new System.Drawing.Point(90, 6);
            this.nudCopias.Name = "nudCopias";
            this.nudCopias.Size = new System.Drawing.Size(52, 22);
            this.nudCopias.TabIndex = 5;
            this.nudCopias.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudCopias.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // txtIdioma
            // 
            this.txtIdioma._Alto_Despleg_Combo = 106;
            this.txtIdioma._Ancho_Despleg_Combo = 303;
            this.txtIdioma._AnchoCombo = 0;
            this.txtIdioma._Autoload_Mante_FirstValue = false;
            this.txtIdioma._Browser_Campo_Predet = "nombre";
            this.txtIdioma._Browser_Campos = "codigo, nombre";
            this.txtIdioma._Browser_Clave = "codigo";
            this.txtIdioma._Browser_Condicion = "empresa = \'\'";
            this.txtIdioma._Browser_Database = "gestion";
            this.txtIdioma._Browser_Tabla = "idioma";
            this.txtIdioma._Browser_Titulo = "Listado de idiomas";
            this.txtIdioma._Browser_Titulos_Campos = "Código, Nombre";
            this.txtIdioma._CaracterAncho = ' ';
            this.txtIdioma._Clave = "codigo";
            this.txtIdioma._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtIdioma._Database = "gestion";
            this.txtIdioma._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtIdioma._Len = 3;
            this.txtIdioma._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtIdioma._ListaTodosCodigos")));
            this.txtIdioma._Mante = "idioma";
            this.txtIdioma._Mensaje_No_Existe = "El código del idioma no existe";
            this.txtIdioma._Mostrar_Mensaje = true;
            this.txtIdioma._Nombre = "nombre";
            this.txtIdioma._Relleno = '0';
            this.txtIdioma._Tabla = "idioma";
            this.txtIdioma._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtIdioma._Valor_Vacio = true;
            this.txtIdioma.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtIdioma.Location = new System.Drawing.Point(66, 6);
            this.txtIdioma.Margin = new System.Windows.Forms.Padding(2);
            this.txtIdioma.Name = "txtIdioma";
            this.txtIdioma.Size = new System.Drawing.Size(162, 25);
            this.txtIdioma.TabIndex = 3;
            this.txtIdioma._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.TxtIdioma__Codigo_Cambiado);
            // 
            // ewPnlTitOpcs
            // 
            // 
            // ewPnlTitOpcs._Panel
            // 
            this.ewPnlTitOpcs._Panel.AllowDrop = true;
            this.ewPnlTitOpcs._Panel.Controls.Add(this.ewFlowLayoutPanel1);
            this.ewPnlTitOpcs._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPnlTitOpcs._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPnlTitOpcs._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPnlTitOpcs._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPnlTitOpcs._Panel.Name = "_Panel";
            this.ewPnlTitOpcs._Panel.Size = new System.Drawing.Size(244, 510);
            this.ewPnlTitOpcs._Panel.TabIndex = 1;
            this.ewPnlTitOpcs._Titulo = "Opciones";
            this.ewPnlTitOpcs.AllowDrop = true;
            this.ewPnlTitOpcs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.ewPnlTitOpcs.BackColor = System.Drawing.SystemColors.Control;
            this.ewPnlTitOpcs.Font = new System.Drawing.Font("Arial", 9.75F);
            this.ewPnlTitOpcs.Location = new System.Drawing.Point(242, 9);
            this.ewPnlTitOpcs.Margin = new System.Windows.Forms.Padding(0);
            this.ewPnlTitOpcs.Name = "ewPnlTitOpcs";
            this.ewPnlTitOpcs.Size = new System.Drawing.Size(244, 510);
            this.ewPnlTitOpcs.TabIndex = 6;
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelIdioma);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelSelectorPlantilla);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewpanel3);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewImpresionMasivaMail);
            this.ewFlowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 30, 0, 0);
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(244, 480);
            this.ewFlowLayoutPanel1.TabIndex = 13;
            // 
            // ewPanelIdioma
            // 
            this.ewPanelIdioma.Controls.Add(this.txtIdioma);
            this.ewPanelIdioma.Controls.Add(this.lblIdioma);
            this.ewPanelIdioma.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelIdioma.Location = new System.Drawing.Point(0, 30);
            this.ewPanelIdioma.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelIdioma.Name = "ewPanelIdioma";
            this.ewPanelIdioma.Size = new System.Drawing.Size(238, 38);
            this.ewPanelIdioma.TabIndex = 0;
            // 
            // ewPanelSelectorPlantilla
            // 
            this.ewPanelSelectorPlantilla.Controls.Add(this.printTemplateSelector);
            this.ewPanelSelectorPlantilla.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelSelectorPlantilla.Location = new System.Drawing.Point(0, 68);
            this.ewPanelSelectorPlantilla.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelSelectorPlantilla.Name = "ewPanelSelectorPlantilla";
            this.ewPanelSelectorPlantilla.Size = new System.Drawing.Size(238, 100);
            this.ewPanelSelectorPlantilla.TabIndex = 1;
            // 
            // printTemplateSelector
            // 
            this.printTemplateSelector._CodigoIdioma = "";
            this.printTemplateSelector._TiposReport = ((short)(0));
            this.printTemplateSelector._ToolTip = "";
            this.printTemplateSelector._ValorVacio = false;
            this.printTemplateSelector.AutoSize = true;
            this.printTemplateSelector.Location = new System.Drawing.Point(0, 0);
            this.printTemplateSelector.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.printTemplateSelector.Name = "printTemplateSelector";
            this.printTemplateSelector.Size = new System.Drawing.Size(254, 99);
            this.printTemplateSelector.TabIndex = 4;
            this.printTemplateSelector._CodigoCambiado += new brinoria.ewbase.UserControls.PrintTemplateSelectorBase.Delegar_Codigo_Cambiado(this.PrintTemplateSelector__CodigoCambiado);
            this.printTemplateSelector._CodigoIdiomaCambiado += new brinoria.ewbase.UserControls.PrintTemplateSelectorBase.Delegar_CodigoIdioma_Cambiado(this.PrintTemplateSelector__CodigoIdiomaCambiado);
            // 
            // ewpanel3
            // 
            this.ewpanel3.AutoSize = true;
            this.ewpanel3.Controls.Add(this.lblCopias);
            this.ewpanel3.Controls.Add(this.cmbOrdenar);
            this.ewpanel3.Controls.Add(this.nudCopias);
            this.ewpanel3.Controls.Add(this.ewlabel2);
            this.ewpanel3.Controls.Add(this.txtImpresora1);
            this.ewpanel3.Controls.Add(this.ewlabel1);
            this.ewpanel3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(0, 168);
            this.ewpanel3.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new System.Drawing.Size(236, 141);
            this.ewpanel3.TabIndex = 2;
            // 
            // cmbOrdenar
            // 
            this.cmbOrdenar._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbOrdenar._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbOrdenar.BackColor = System.Drawing.SystemColors.Window;
            this.cmbOrdenar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOrdenar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.cmbOrdenar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbOrdenar.FormattingEnabled = true;
            this.cmbOrdenar.Location = new System.Drawing.Point(8, 114);
            this.cmbOrdenar.Name = "cmbOrdenar";
            this.cmbOrdenar.Size = new System.Drawing.Size(225, 24);
            this.cmbOrdenar.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.cmbOrdenar.TabIndex = 12;
            this.cmbOrdenar.SelectedIndexChanged += new System.EventHandler(this.CmbOrdenar_SelectedIndexChanged);
            // 
            // ewlabel2
            // 
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(8, 92);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(80, 16);
            this.ewlabel2.TabIndex = 11;
            this.ewlabel2.Text = "Ordenar líneas por:";
            // 
            // txtImpresora1
            // 
            this.txtImpresora1._Alto_Despleg_Combo = 106;
            this.txtImpresora1._Ancho_Despleg_Combo = 212;
            this.txtImpresora1._AnchoCombo = 0;
            this.txtImpresora1._Autoload_Mante_FirstValue = false;
            this.txtImpresora1._CaracterAncho = ' ';
            this.txtImpresora1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtImpresora1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImpresora1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtImpresora1._ListaTodosCodigos")));
            this.txtImpresora1._Mostrar_Mante = false;
            this.txtImpresora1._Mostrar_Mensaje = true;
            this.txtImpresora1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtImpresora1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImpresora1.Location = new System.Drawing.Point(8, 61);
            this.txtImpresora1.Margin = new System.Windows.Forms.Padding(2);
            this.txtImpresora1.Name = "txtImpresora1";
            this.txtImpresora1.Size = new System.Drawing.Size(225, 25);
            this.txtImpresora1.TabIndex = 8;
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(8, 37);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(69, 16);
            this.ewlabel1.TabIndex = 9;
            this.ewlabel1.Text = "Impresora:";
            // 
            // ewImpresionMasivaMail
            // 
            this.ewImpresionMasivaMail._Accion = 0;
            this.ewImpresionMasivaMail._Automatico = false;
            this.ewImpresionMasivaMail._MarcarImpreso = false;
            this.ewImpresionMasivaMail._RutaExportacion = "";
            this.ewImpresionMasivaMail._TipoExportacion = brinoria.objetos.ewTiposExportacion.PDF;
            this.ewImpresionMasivaMail._UnMailCliente = false;
            this.ewImpresionMasivaMail.AutoSize = true;
            this.ewImpresionMasivaMail.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewImpresionMasivaMail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewImpresionMasivaMail.Location = new System.Drawing.Point(3, 313);
            this.ewImpresionMasivaMail.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewImpresionMasivaMail.Name = "ewImpresionMasivaMail";
            this.ewImpresionMasivaMail.Size = new System.Drawing.Size(343, 59);
            this.ewImpresionMasivaMail.TabIndex = 3;
            // 
            // ewPnlTitImp
            // 
            // 
            // ewPnlTitImp._Panel
            // 
            this.ewPnlTitImp._Panel.AllowDrop = true;
            this.ewPnlTitImp._Panel.Controls.Add(this.ewFlowLayoutPanel2);
            this.ewPnlTitImp._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPnlTitImp._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPnlTitImp._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPnlTitImp._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPnlTitImp._Panel.Name = "_Panel";
            this.ewPnlTitImp._Panel.Size = new System.Drawing.Size(227, 480);
            this.ewPnlTitImp._Panel.TabIndex = 1;
            this.ewPnlTitImp._Titulo = "Tipo de impresión";
            this.ewPnlTitImp.AllowDrop = true;
            this.ewPnlTitImp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.ewPnlTitImp.BackColor = System.Drawing.SystemColors.Control;
            this.ewPnlTitImp.Font = new System.Drawing.Font("Arial", 9.75F);
            this.ewPnlTitImp.Location = new System.Drawing.Point(7, 9);
            this.ewPnlTitImp.Margin = new System.Windows.Forms.Padding(0);
            this.ewPnlTitImp.Name = "ewPnlTitImp";
            this.ewPnlTitImp.Size = new System.Drawing.Size(227, 480);
            this.ewPnlTitImp.TabIndex = 11;
            // 
            // ewFlowLayoutPanel2
            // 
            this.ewFlowLayoutPanel2.Controls.Add(this.ewPanelComboTipo);
            this.ewFlowLayoutPanel2.Controls.Add(this.ewpanel2);
            this.ewFlowLayoutPanel2.Controls.Add(this.ewpanel4);
            this.ewFlowLayoutPanel2.Controls.Add(this.ewpanel5);
            this.ewFlowLayoutPanel2.Controls.Add(this.ewpanel6);
            this.ewFlowLayoutPanel2.Controls.Add(this.ewTableOpcionesMultiple);
            this.ewFlowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.ewFlowLayoutPanel2.Name = "ewFlowLayoutPanel2";
            this.ewFlowLayoutPanel2.Padding = new System.Windows.Forms.Padding(0, 30, 0, 0);
            this.ewFlowLayoutPanel2.Size = new System.Drawing.Size(227, 480);
            this.ewFlowLayoutPanel2.TabIndex = 13;
            // 
            // ewPanelComboTipo
            // 
            this.ewPanelComboTipo.AutoSize = true;
            this.ewPanelComboTipo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelComboTipo.Controls.Add(this.cmbTipoImpresion);
            this.ewPanelComboTipo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelComboTipo.Location = new System.Drawing.Point(0, 30);
            this.ewPanelComboTipo.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.ewPanelComboTipo.Name = "ewPanelComboTipo";
            this.ewPanelComboTipo.Size = new System.Drawing.Size(182, 31);
            this.ewPanelComboTipo.TabIndex = 0;
            // 
            // ewpanel2
            // 
            this.ewpanel2.AutoSize = true;
            this.ewpanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel2.Controls.Add(this.chkDesglosar);
            this.ewpanel2.Controls.Add(this.chkValorado);
            this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(0, 66);
            this.ewpanel2.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(156, 46);
            this.ewpanel2.TabIndex = 1;
            // 
            // ewpanel4
            // 
            this.ewpanel4.AutoSize = true;
            this.ewpanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel4.Controls.Add(this.chAgruparArticulo);
            this.ewpanel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel4.Location = new System.Drawing.Point(0, 112);
            this.ewpanel4.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel4.Name = "ewpanel4";
            this.ewpanel4.Size = new System.Drawing.Size(152, 27);
            this.ewpanel4.TabIndex = 13;
            // 
            // chAgruparArticulo
            // 
            this.chAgruparArticulo._GuardarEnSettings = false;
            this.chAgruparArticulo._OpcionConfiguracion = "";
            this.chAgruparArticulo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chAgruparArticulo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chAgruparArticulo.AutoSize = true;
            this.chAgruparArticulo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chAgruparArticulo.Location = new System.Drawing.Point(9, 4);
            this.chAgruparArticulo.Name = "chAgruparArticulo";
            this.chAgruparArticulo.Size = new System.Drawing.Size(140, 20);
            this.chAgruparArticulo.TabIndex = 12;
            this.chAgruparArticulo.Text = "Agrupar por artículo";
            this.chAgruparArticulo.UseVisualStyleBackColor = true;
            // 
            // ewpanel5
            // 
            this.ewpanel5.AutoSize = true;
            this.ewpanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel5.Controls.Add(this.chImprimirSeries);
            this.ewpanel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel5.Location = new System.Drawing.Point(0, 139);
            this.ewpanel5.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel5.Name = "ewpanel5";
            this.ewpanel5.Size = new System.Drawing.Size(195, 29);
            this.ewpanel5.TabIndex = 14;
            // 
            // ewpanel6
            // 
            this.ewpanel6.AutoSize = true;
            this.ewpanel6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel6.Controls.Add(this.chImprimirLotes);
            this.ewpanel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel6.Location = new System.Drawing.Point(0, 168);
            this.ewpanel6.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel6.Name = "ewpanel6";
            this.ewpanel6.Size = new System.Drawing.Size(188, 30);
            this.ewpanel6.TabIndex = 15;
            // 
            // chImprimirLotes
            // 
            this.chImprimirLotes._GuardarEnSettings = false;
            this.chImprimirLotes._OpcionConfiguracion = "";
            this.chImprimirLotes._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chImprimirLotes._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chImprimirLotes.AutoSize = true;
            this.chImprimirLotes.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chImprimirLotes.Location = new System.Drawing.Point(9, 7);
            this.chImprimirLotes.Name = "chImprimirLotes";
            this.chImprimirLotes.Size = new System.Drawing.Size(176, 20);
            this.chImprimirLotes.TabIndex = 11;
            this.chImprimirLotes.Text = "Imprimir conjunto de lotes";
            this.chImprimirLotes.UseVisualStyleBackColor = true;
            // 
            // ewTableOpcionesMultiple
            // 
            this.ewTableOpcionesMultiple.AutoSize = true;
            this.ewTableOpcionesMultiple.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewTableOpcionesMultiple.ColumnCount = 1;
            this.ewTableOpcionesMultiple.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewTableOpcionesMultiple.Controls.Add(this.ewPanelTituloOpcionesMultiple, 0, 0);
            this.ewTableOpcionesMultiple.Controls.Add(this.ewPanelImpresionMasiva, 0, 1);
            this.ewTableOpcionesMultiple.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTableOpcionesMultiple.Location = new System.Drawing.Point(0, 198);
            this.ewTableOpcionesMultiple.Margin = new System.Windows.Forms.Padding(0);
            this.ewTableOpcionesMultiple.Name = "ewTableOpcionesMultiple";
            this.ewTableOpcionesMultiple.RowCount = 2;
            this.ewTableOpcionesMultiple.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewTableOpcionesMultiple.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTableOpcionesMultiple.Size = new System.Drawing.Size(225, 28);
            this.ewTableOpcionesMultiple.TabIndex = 16;
            // 
            // ewPanelTituloOpcionesMultiple
            // 
            // 
            // ewPanelTituloOpcionesMultiple._Panel
            // 
            this.ewPanelTituloOpcionesMultiple._Panel.AllowDrop = true;
            this.ewPanelTituloOpcionesMultiple._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloOpcionesMultiple._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewPanelTituloOpcionesMultiple._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloOpcionesMultiple._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloOpcionesMultiple._Panel.Name = "_Panel";
            this.ewPanelTituloOpcionesMultiple._Panel.Size = new System.Drawing.Size(225, 27);
            this.ewPanelTituloOpcionesMultiple._Panel.TabIndex = 1;
            this.ewPanelTituloOpcionesMultiple._Titulo = "Tipos de documentos a imprimir";
            this.ewPanelTituloOpcionesMultiple.AllowDrop = true;
            this.ewPanelTituloOpcionesMultiple.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloOpcionesMultiple.Font = new System.Drawing.Font("Arial", 9.75F);
            this.ewPanelTituloOpcionesMultiple.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloOpcionesMultiple.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloOpcionesMultiple.Name = "ewPanelTituloOpcionesMultiple";
            this.ewPanelTituloOpcionesMultiple.Size = new System.Drawing.Size(225, 27);
            this.ewPanelTituloOpcionesMultiple.TabIndex = 17;
            this.ewPanelTituloOpcionesMultiple.TabStop = false;
            // 
            // ewPanelImpresionMasiva
            // 
            this.ewPanelImpresionMasiva.AutoSize = true;
            this.ewPanelImpresionMasiva.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelImpresionMasiva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelImpresionMasiva.Location = new System.Drawing.Point(0, 28);
            this.ewPanelImpresionMasiva.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelImpresionMasiva.Name = "ewPanelImpresionMasiva";
            this.ewPanelImpresionMasiva.Size = new System.Drawing.Size(0, 0);
            this.ewPanelImpresionMasiva.TabIndex = 17;
            // 
            // frmImprimirDocVenta
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(499, 600);
            this.Controls.Add(this.ewPnlTitImp);
            this.Controls.Add(this.ewPnlTitOpcs);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MinimumSize = new System.Drawing.Size(500, 38);
            this.Name = "frmImprimirDocVenta";
            this.Text = "Imprimir documento";
            this.Load += new System.EventHandler(this.FrmImprimirDocumentoVenta_Load);
            this.Controls.SetChildIndex(this.ewPnlTitOpcs, 0);
            this.Controls.SetChildIndex(this.ewPnlTitImp, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCopias)).EndInit();
            this.ewPnlTitOpcs._Panel.ResumeLayout(false);
            this.ewPnlTitOpcs.ResumeLayout(false);
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewFlowLayoutPanel1.PerformLayout();
            this.ewPanelIdioma.ResumeLayout(false);
            this.ewPanelIdioma.PerformLayout();
            this.ewPanelSelectorPlantilla.ResumeLayout(false);
            this.ewPanelSelectorPlantilla.PerformLayout();
            this.ewpanel3.ResumeLayout(false);
            this.ewpanel3.PerformLayout();
            this.ewPnlTitImp._Panel.ResumeLayout(false);
            this.ewPnlTitImp.ResumeLayout(false);
            this.ewFlowLayoutPanel2.ResumeLayout(false);
            this.ewFlowLayoutPanel2.PerformLayout();
            this.ewPanelComboTipo.ResumeLayout(false);
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel2.PerformLayout();
            this.ewpanel4.ResumeLayout(false);
            this.ewpanel4.PerformLayout();
            this.ewpanel5.ResumeLayout(false);
            this.ewpanel5.PerformLayout();
            this.ewpanel6.ResumeLayout(false);
            this.ewpanel6.PerformLayout();
            this.ewTableOpcionesMultiple.ResumeLayout(false);
            this.ewTableOpcionesMultiple.PerformLayout();
            this.ewPanelTituloOpcionesMultiple.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}

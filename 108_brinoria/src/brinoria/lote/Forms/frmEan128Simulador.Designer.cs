using System;


namespace brinoria.lote.Forms
{
    partial class frmEan128Simulador
    {
        private System.ComponentModel.IContainer components = null;
        #region Variables
        private brinoria.objetos.ewtablelayoutpanel TableLayoutPpal;
        private brinoria.objetos.UserControls.ewPanelTitulo TituloConstruccion;
        private brinoria.objetos.UserControls.ewPanelTitulo TituloFormatoSeleccionado;
        private brinoria.objetos.ewtextbox txtFormato;
        private brinoria.objetos.ewcombobox cmbFormato;
        private brinoria.objetos.ewtextbox txtConstruccion;
        private brinoria.objetos.ewpicturebox ewImgInfo;
        private brinoria.objetos.UserControls.ewPanelTitulo TituloAI;
        private brinoria.objetos.UserControls.ewPanelTitulo TituloContenido;
        private brinoria.objetos.UserControls.ewPanelTitulo TituloEstructura;
        private UserControls.VariableSimuladorEanUC VariableUC01;
        private UserControls.VariableSimuladorEanUC VariableUC3103;
        private UserControls.VariableSimuladorEanUC VariableUC3102;
        private UserControls.VariableSimuladorEanUC VariableUC3101;
        private UserControls.VariableSimuladorEanUC VariableUC3100;
        private UserControls.VariableSimuladorEanUC VariableUC37;
        private UserControls.VariableSimuladorEanUC VariableUC30;
        private UserControls.VariableSimuladorEanUC VariableUC17;
        private UserControls.VariableSimuladorEanUC VariableUC15;
        private UserControls.VariableSimuladorEanUC VariableUC10;
        private UserControls.VariableSimuladorEanUC VariableUC02;
        private brinoria.objetos.UserControls.ewPanelTitulo TituloSel;
        private brinoria.objetos.ewpanel PanelTitulosFila;
        #endregion

        #region Código generado por el Diseñador de Windows Forms
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEan128Simulador));
            this.TableLayoutPpal = new brinoria.objetos.ewtablelayoutpanel();
            this.PanelTitulosFila = new brinoria.objetos.ewpanel();
            this.TituloSel = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.TituloAI = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.TituloContenido = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.TituloEstructura = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.txtConstruccion = new brinoria.objetos.ewtextbox();
            this.TituloFormatoSeleccionado = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.txtFormato = new brinoria.objetos.ewtextbox();
            this.cmbFormato = new brinoria.objetos.ewcombobox();
            this.TituloConstruccion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewImgInfo = new brinoria.objetos.ewpicturebox();
            this.VariableUC3103 = new brinoria.lote.UserControls.VariableSimuladorEanUC();
            this.VariableUC3102 = new brinoria.lote.UserControls.VariableSimuladorEanUC();
            this.VariableUC3101 = new brinoria.lote.UserControls.VariableSimuladorEanUC();
            this.VariableUC3100 = new brinoria.lote.UserControls.VariableSimuladorEanUC();
            this.VariableUC37 = new brinoria.lote.UserControls.VariableSimuladorEanUC();
            this.VariableUC30 = new brinoria.lote.UserControls.VariableSimuladorEanUC();
            this.VariableUC17 = new brinoria.lote.UserControls.VariableSimuladorEanUC();
            this.VariableUC15 = new brinoria.lote.UserControls.VariableSimuladorEanUC();
            this.VariableUC10 = new brinoria.lote.UserControls.VariableSimuladorEanUC();
            this.VariableUC02 = new brinoria.lote.UserControls.VariableSimuladorEanUC();
            this.VariableUC01 = new brinoria.lote.UserControls.VariableSimuladorEanUC();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.TableLayoutPpal.SuspendLayout();
            this.PanelTitulosFila.SuspendLayout();
            this.TituloSel.SuspendLayout();
            this.TituloAI.SuspendLayout();
            this.TituloContenido.SuspendLayout();
            this.TituloEstructura.SuspendLayout();
            this.TituloFormatoSeleccionado.SuspendLayout();
            this.TituloConstruccion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewImgInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(537, 547);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // TableLayoutPpal
            // 
            this.TableLayoutPpal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TableLayoutPpal.ColumnCount = 5;
            this.TableLayoutPpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.TableLayoutPpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.TableLayoutPpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.TableLayoutPpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.TableLayoutPpal.Controls.Add(this.PanelTitulosFila, 0, 0);
            this.TableLayoutPpal.Controls.Add(this.VariableUC3103, 0, 11);
            this.TableLayoutPpal.Controls.Add(this.VariableUC3102, 0, 10);
            this.TableLayoutPpal.Controls.Add(this.VariableUC3101, 0, 9);
            this.TableLayoutPpal.Controls.Add(this.VariableUC3100, 0, 8);
            this.TableLayoutPpal.Controls.Add(this.VariableUC37, 0, 7);
            this.TableLayoutPpal.Controls.Add(this.VariableUC30, 0, 6);
            this.TableLayoutPpal.Controls.Add(this.VariableUC17, 0, 5);
            this.TableLayoutPpal.Controls.Add(this.VariableUC15, 0, 4);
            this.TableLayoutPpal.Controls.Add(this.VariableUC10, 0, 3);
            this.TableLayoutPpal.Controls.Add(this.VariableUC02, 0, 2);
            this.TableLayoutPpal.Controls.Add(this.VariableUC01, 0, 1);
            this.TableLayoutPpal.Controls.Add(this.txtConstruccion, 0, 18);
            this.TableLayoutPpal.Controls.Add(this.TituloFormatoSeleccionado, 0, 13);
            this.TableLayoutPpal.Controls.Add(this.txtFormato, 0, 14);
            this.TableLayoutPpal.Controls.Add(this.cmbFormato, 3, 16);
            this.TableLayoutPpal.Controls.Add(this.TituloConstruccion, 0, 16);
            this.TableLayoutPpal.Controls.Add(this.ewImgInfo, 4, 18);
            this.TableLayoutPpal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.TableLayoutPpal.Location = new System.Drawing.Point(23, 24);
            this.TableLayoutPpal.Name = "TableLayoutPpal";
            this.TableLayoutPpal.RowCount = 19;
            this.TableLayoutPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.TableLayoutPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.TableLayoutPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.TableLayoutPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.TableLayoutPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.TableLayoutPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.TableLayoutPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.TableLayoutPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.TableLayoutPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.TableLayoutPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.TableLayoutPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.TableLayoutPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.TableLayoutPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.TableLayoutPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.TableLayoutPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.TableLayoutPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.TableLayoutPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.TableLayoutPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.TableLayoutPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.TableLayoutPpal.Size = new System.Drawing.Size(607, 516);
            this.TableLayoutPpal.TabIndex = 4;
            // 
            // PanelTitulosFila
            // 
            this.TableLayoutPpal.SetColumnSpan(this.PanelTitulosFila, 4);
            this.PanelTitulosFila.Controls.Add(this.TituloSel);
            this.PanelTitulosFila.Controls.Add(this.TituloAI);
            this.PanelTitulosFila.Controls.Add(this.TituloContenido);
            this.PanelTitulosFila.Controls.Add(this.TituloEstructura);
            this.PanelTitulosFila.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.PanelTitulosFila.Location = new System.Drawing.Point(3, 3);
            this.PanelTitulosFila.Name = "PanelTitulosFila";
            this.PanelTitulosFila.Size = new System.Drawing.Size(570, 29);
            this.PanelTitulosFila.TabIndex = 5;
            // 
            // TituloSel
            // 
            this.TituloSel._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloSel._Panel.Name = "_Panel";
            this.TituloSel._Panel.Size = new System.Drawing.Size(200, 100);
            this.TituloSel._Panel.TabIndex = 1;
            this.TituloSel._Titulo = "Sel.";
            this.TituloSel.AllowDrop = true;
            this.TituloSel.BackColor = System.Drawing.SystemColors.Control;
            this.TituloSel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloSel.Location = new System.Drawing.Point(0, 3);
            this.TituloSel.Margin = new System.Windows.Forms.Padding(0);
            this.TituloSel.Name = "TituloSel";
            this.TituloSel.Size = new System.Drawing.Size(35, 22);
            this.TituloSel.TabIndex = 9;
            // 
            // TituloAI
            // 
            this.TituloAI._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloAI._Panel.Name = "_Panel";
            this.TituloAI._Panel.Size = new System.Drawing.Size(200, 100);
            this.TituloAI._Panel.TabIndex = 1;
            this.TituloAI._Titulo = "Identificadores";
            this.TituloAI.AllowDrop = true;
            this.TituloAI.BackColor = System.Drawing.SystemColors.Control;
            this.TituloAI.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloAI.Location = new System.Drawing.Point(36, 3);
            this.TituloAI.Margin = new System.Windows.Forms.Padding(0);
            this.TituloAI.Name = "TituloAI";
            this.TituloAI.Size = new System.Drawing.Size(104, 22);
            this.TituloAI.TabIndex = 7;
            // 
            // TituloContenido
            // 
            this.TituloContenido._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloContenido._Panel.Name = "_Panel";
            this.TituloContenido._Panel.Size = new System.Drawing.Size(200, 100);
            this.TituloContenido._Panel.TabIndex = 1;
            this.TituloContenido._Titulo = "Contenido";
            this.TituloContenido.AllowDrop = true;
            this.TituloContenido.BackColor = System.Drawing.SystemColors.Control;
            this.TituloContenido.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloContenido.Location = new System.Drawing.Point(152, 3);
            this.TituloContenido.Margin = new System.Windows.Forms.Padding(0);
            this.TituloContenido.Name = "TituloContenido";
            this.TituloContenido.Size = new System.Drawing.Size(74, 25);
            this.TituloContenido.TabIndex = 8;
            // 
            // TituloEstructura
            // 
            this.TituloEstructura._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloEstructura._Panel.Name = "_Panel";
            this.TituloEstructura._Panel.Size = new System.Drawing.Size(200, 100);
            this.TituloEstructura._Panel.TabIndex = 1;
            this.TituloEstructura._Titulo = "Estructura";
            this.TituloEstructura.AllowDrop = true;
            this.TituloEstructura.BackColor = System.Drawing.SystemColors.Control;
            this.TituloEstructura.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloEstructura.Location = new System.Drawing.Point(462, 3);
            this.TituloEstructura.Margin = new System.Windows.Forms.Padding(0);
            this.TituloEstructura.Name = "TituloEstructura";
            this.TituloEstructura.Size = new System.Drawing.Size(72, 20);
            this.TituloEstructura.TabIndex = 9;
            // 
            // txtConstruccion
            // 
            this.txtConstruccion._CanChangeStyle = false;
            this.txtConstruccion._DescripcionError = "";
            this.txtConstruccion._EditMode = false;
            this.txtConstruccion._ErrorValidation = false;
            this.txtConstruccion._NoMostrarTecladoTactil = false;
            this.txtConstruccion._PasswordChar = '\0';
            this.txtConstruccion._PermitirConfigUser = true;
            this.txtConstruccion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtConstruccion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtConstruccion._SoloNumeros = false;
            this.txtConstruccion._Tactil_Teclat_Numeric = false;
            this.txtConstruccion._Tooltip = "";
            this.TableLayoutPpal.SetColumnSpan(this.txtConstruccion, 4);
            this.txtConstruccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtConstruccion.Location = new System.Drawing.Point(3, 488);
            this.txtConstruccion.Name = "txtConstruccion";
            this.txtConstruccion.Size = new System.Drawing.Size(576, 24);
            this.txtConstruccion.TabIndex = 17;
            // 
            // TituloFormatoSeleccionado
            // 
            this.TituloFormatoSeleccionado._Panel.AllowDrop = true;
            this.TituloFormatoSeleccionado._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TituloFormatoSeleccionado._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloFormatoSeleccionado._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloFormatoSeleccionado._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.TituloFormatoSeleccionado._Panel.Name = "_Panel";
            this.TituloFormatoSeleccionado._Panel.Size = new System.Drawing.Size(607, 30);
            this.TituloFormatoSeleccionado._Panel.TabIndex = 1;
            this.TituloFormatoSeleccionado._Titulo = "Formato seleccionado";
            this.TituloFormatoSeleccionado.AllowDrop = true;
            this.TituloFormatoSeleccionado.BackColor = System.Drawing.SystemColors.Control;
            this.TableLayoutPpal.SetColumnSpan(this.TituloFormatoSeleccionado, 5);
            this.TituloFormatoSeleccionado.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloFormatoSeleccionado.Location = new System.Drawing.Point(0, 375);
            this.TituloFormatoSeleccionado.Margin = new System.Windows.Forms.Padding(0);
            this.TituloFormatoSeleccionado.Name = "TituloFormatoSeleccionado";
            this.TituloFormatoSeleccionado.Size = new System.Drawing.Size(607, 30);
            this.TituloFormatoSeleccionado.TabIndex = 5;
            // 
            // txtFormato
            // 
            this.txtFormato._CanChangeStyle = false;
            this.txtFormato._DescripcionError = "";
            this.txtFormato._EditMode = false;
            this.txtFormato._ErrorValidation = false;
            this.txtFormato._NoMostrarTecladoTactil = false;
            this.txtFormato._PasswordChar = '\0';
            this.txtFormato._PermitirConfigUser = true;
            this.txtFormato._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtFormato._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtFormato._SoloNumeros = false;
            this.txtFormato._Tactil_Teclat_Numeric = false;
            this.txtFormato._Tooltip = "";
            this.TableLayoutPpal.SetColumnSpan(this.txtFormato, 5);
            this.txtFormato.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFormato.Location = new System.Drawing.Point(3, 408);
            this.txtFormato.Name = "txtFormato";
            this.txtFormato.Size = new System.Drawing.Size(601, 24);
            this.txtFormato.TabIndex = 15;
            // 
            // cmbFormato
            // 
            this.cmbFormato._DescripcionError = "";
            this.cmbFormato._EditMode = false;
            this.cmbFormato._ErrorValidation = false;
            this.cmbFormato._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.cmbFormato._PermitirConfigUser = true;
            this.cmbFormato._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbFormato._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbFormato.BackColor = System.Drawing.SystemColors.Window;
            this.TableLayoutPpal.SetColumnSpan(this.cmbFormato, 2);
            this.cmbFormato.DisplayMember = "Variable";
            this.cmbFormato.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFormato.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbFormato.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbFormato.FormattingEnabled = true;
            this.cmbFormato.Location = new System.Drawing.Point(465, 448);
            this.cmbFormato.Name = "cmbFormato";
            this.cmbFormato.Size = new System.Drawing.Size(139, 24);
            this.cmbFormato.TabIndex = 16;
            this.cmbFormato.ValueMember = "Variable";
            // 
            // TituloConstruccion
            // 
            this.TituloConstruccion._Panel.AllowDrop = true;
            this.TituloConstruccion._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TituloConstruccion._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloConstruccion._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloConstruccion._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.TituloConstruccion._Panel.Name = "_Panel";
            this.TituloConstruccion._Panel.Size = new System.Drawing.Size(462, 30);
            this.TituloConstruccion._Panel.TabIndex = 1;
            this.TituloConstruccion._Titulo = "Construcción del formato de la etiqueta";
            this.TituloConstruccion.AllowDrop = true;
            this.TituloConstruccion.BackColor = System.Drawing.SystemColors.Control;
            this.TableLayoutPpal.SetColumnSpan(this.TituloConstruccion, 3);
            this.TituloConstruccion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TituloConstruccion.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloConstruccion.Location = new System.Drawing.Point(0, 445);
            this.TituloConstruccion.Margin = new System.Windows.Forms.Padding(0);
            this.TituloConstruccion.Name = "TituloConstruccion";
            this.TituloConstruccion.Size = new System.Drawing.Size(462, 30);
            this.TituloConstruccion.TabIndex = 6;
            // 
            // ewImgInfo
            // 
            this.ewImgInfo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewImgInfo.Location = new System.Drawing.Point(585, 491);
            this.ewImgInfo.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.ewImgInfo.Name = "ewImgInfo";
            this.ewImgInfo.Size = new System.Drawing.Size(16, 16);
            this.ewImgInfo.TabIndex = 66;
            this.ewImgInfo.TabStop = false;
            this.ewImgInfo.Click += new System.EventHandler(this.EwImgInfo_Click);
            // 
            // VariableUC3103
            // 
            this.TableLayoutPpal.SetColumnSpan(this.VariableUC3103, 4);
            this.VariableUC3103.Location = new System.Drawing.Point(3, 340);
            this.VariableUC3103.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.VariableUC3103.Name = "VariableUC3103";
            this.VariableUC3103.Size = new System.Drawing.Size(570, 20);
            this.VariableUC3103.TabIndex = 76;
            // 
            // VariableUC3102
            // 
            this.TableLayoutPpal.SetColumnSpan(this.VariableUC3102, 4);
            this.VariableUC3102.Location = new System.Drawing.Point(3, 310);
            this.VariableUC3102.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.VariableUC3102.Name = "VariableUC3102";
            this.VariableUC3102.Size = new System.Drawing.Size(570, 20);
            this.VariableUC3102.TabIndex = 75;
            // 
            // VariableUC3101
            // 
            this.TableLayoutPpal.SetColumnSpan(this.VariableUC3101, 4);
            this.VariableUC3101.Location = new System.Drawing.Point(3, 280);
            this.VariableUC3101.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.VariableUC3101.Name = "VariableUC3101";
            this.VariableUC3101.Size = new System.Drawing.Size(570, 20);
            this.VariableUC3101.TabIndex = 74;
            // 
            // VariableUC3100
            // 
            this.TableLayoutPpal.SetColumnSpan(this.VariableUC3100, 4);
            this.VariableUC3100.Location = new System.Drawing.Point(3, 250);
            this.VariableUC3100.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.VariableUC3100.Name = "VariableUC3100";
            this.VariableUC3100.Size = new System.Drawing.Size(570, 20);
            this.VariableUC3100.TabIndex = 73;
            // 
            // VariableUC37
            // 
            this.TableLayoutPpal.SetColumnSpan(this.VariableUC37, 4);
            this.VariableUC37.Location = new System.Drawing.Point(3, 220);
            this.VariableUC37.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.VariableUC37.Name = "VariableUC37";
            this.VariableUC37.Size = new System.Drawing.Size(570, 20);
            this.VariableUC37.TabIndex = 72;
            // 
            // VariableUC30
            // 
            this.TableLayoutPpal.SetColumnSpan(this.VariableUC30, 4);
            this.VariableUC30.Location = new System.Drawing.Point(3, 190);
            this.VariableUC30.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.VariableUC30.Name = "VariableUC30";
            this.VariableUC30.Size = new System.Drawing.Size(570, 20);
            this.VariableUC30.TabIndex = 71;
            // 
            // VariableUC17
            // 
            this.TableLayoutPpal.SetColumnSpan(this.VariableUC17, 4);
            this.VariableUC17.Location = new System.Drawing.Point(3, 160);
            this.VariableUC17.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.VariableUC17.Name = "VariableUC17";
            this.VariableUC17.Size = new System.Drawing.Size(570, 20);
            this.VariableUC17.TabIndex = 70;
            // 
            // VariableUC15
            // 
            this.TableLayoutPpal.SetColumnSpan(this.VariableUC15, 4);
            this.VariableUC15.Location = new System.Drawing.Point(3, 130);
            this.VariableUC15.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.VariableUC15.Name = "VariableUC15";
            this.VariableUC15.Size = new System.Drawing.Size(570, 20);
            this.VariableUC15.TabIndex = 69;
            // 
            // VariableUC10
            // 
            this.TableLayoutPpal.SetColumnSpan(this.VariableUC10, 4);
            this.VariableUC10.Location = new System.Drawing.Point(3, 100);
            this.VariableUC10.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.VariableUC10.Name = "VariableUC10";
            this.VariableUC10.Size = new System.Drawing.Size(570, 20);
            this.VariableUC10.TabIndex = 68;
            // 
            // VariableUC02
            // 
            this.TableLayoutPpal.SetColumnSpan(this.VariableUC02, 4);
            this.VariableUC02.Location = new System.Drawing.Point(3, 70);
            this.VariableUC02.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.VariableUC02.Name = "VariableUC02";
            this.VariableUC02.Size = new System.Drawing.Size(570, 20);
            this.VariableUC02.TabIndex = 67;
            // 
            // VariableUC01
            // 
            this.TableLayoutPpal.SetColumnSpan(this.VariableUC01, 4);
            this.VariableUC01.Location = new System.Drawing.Point(3, 39);
            this.VariableUC01.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.VariableUC01.Name = "VariableUC01";
            this.VariableUC01.Size = new System.Drawing.Size(570, 22);
            this.VariableUC01.TabIndex = 5;
            // 
            // frmEan128Simulador
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(642, 602);
            this.Controls.Add(this.TableLayoutPpal);
            this.Name = "frmEan128Simulador";
            this.Text = "Simulador de construcción de código EAN-128";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.TableLayoutPpal, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.TableLayoutPpal.ResumeLayout(false);
            this.TableLayoutPpal.PerformLayout();
            this.PanelTitulosFila.ResumeLayout(false);
            this.TituloSel.ResumeLayout(false);
            this.TituloAI.ResumeLayout(false);
            this.TituloContenido.ResumeLayout(false);
            this.TituloEstructura.ResumeLayout(false);
            this.TituloFormatoSeleccionado.ResumeLayout(false);
            this.TituloConstruccion.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewImgInfo)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}

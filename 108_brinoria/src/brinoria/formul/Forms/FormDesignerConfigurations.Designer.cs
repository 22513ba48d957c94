namespace brinoria.formul.Forms
{
    partial class FormDesignerConfigurations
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
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.ewPanelGuardar = new brinoria.objetos.ewpanel();
            this.ewBtClose = new brinoria.objetos.ewbutton();
            this.ewtablelayoutpanel3 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.btBuscarLimpiar = new brinoria.objetos.ewbutton();
            this.ewTxtNombreConfig = new brinoria.objetos.ewtextbox();
            this.btBuscarGuardar = new brinoria.objetos.ewbutton();
            this.ewLabelNueva = new brinoria.objetos.ewlabel();
            this.ewpanel8 = new brinoria.objetos.ewpanel();
            this.ewlistboxBuscar = new brinoria.objetos.ewlistbox();
            this.btBuscarBorrar = new brinoria.objetos.ewbutton();
            this.ewpanel9 = new brinoria.objetos.ewpanel();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewCkDefecto = new brinoria.objetos.ewcheckbox();
            this.ewCkTodos = new brinoria.objetos.ewcheckbox();
            this.ewPanelTitulo2 = new brinoria.objetos.UserControls.ewPanelTitulo();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelGuardar.SuspendLayout();
            this.ewtablelayoutpanel3.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.ewpanel8.SuspendLayout();
            this.ewpanel9.SuspendLayout();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.ewPanelTitulo2.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelGuardar
            // 
            this.ewPanelGuardar.Controls.Add(this.ewBtClose);
            this.ewPanelGuardar.Controls.Add(this.ewtablelayoutpanel3);
            this.ewPanelGuardar.Dock = System.Windows.Forms.DockStyle.Right;
            this.ewPanelGuardar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelGuardar.Location = new System.Drawing.Point(359, 0);
            this.ewPanelGuardar.Name = "ewPanelGuardar";
            this.ewPanelGuardar.Size = new System.Drawing.Size(275, 506);
            this.ewPanelGuardar.TabIndex = 4;
            // 
            // ewBtClose
            // 
            this.ewBtClose._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewBtClose._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewBtClose._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewBtClose._Tooltip = "";
            this.ewBtClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewBtClose.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewBtClose.Location = new System.Drawing.Point(149, 455);
            this.ewBtClose.Margin = new System.Windows.Forms.Padding(0);
            this.ewBtClose.Name = "ewBtClose";
            this.ewBtClose.Size = new System.Drawing.Size(120, 44);
            this.ewBtClose.TabIndex = 7;
            this.ewBtClose.Text = "&Salir";
            this.ewBtClose.UseVisualStyleBackColor = true;
            this.ewBtClose.Click += new System.EventHandler(this.ewBtClose_Click);
            // 
            // ewtablelayoutpanel3
            // 
            this.ewtablelayoutpanel3.AutoSize = true;
            this.ewtablelayoutpanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewtablelayoutpanel3.ColumnCount = 1;
            this.ewtablelayoutpanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel3.Controls.Add(this.ewPanelTitulo1, 0, 0);
            this.ewtablelayoutpanel3.Controls.Add(this.ewpanel2, 0, 1);
            this.ewtablelayoutpanel3.Controls.Add(this.ewpanel8, 0, 2);
            this.ewtablelayoutpanel3.Controls.Add(this.ewpanel9, 0, 4);
            this.ewtablelayoutpanel3.Controls.Add(this.ewPanelTitulo2, 0, 3);
            this.ewtablelayoutpanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewtablelayoutpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel3.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel3.Name = "ewtablelayoutpanel3";
            this.ewtablelayoutpanel3.RowCount = 5;
            this.ewtablelayoutpanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ewtablelayoutpanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.ewtablelayoutpanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ewtablelayoutpanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.ewtablelayoutpanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewtablelayoutpanel3.Size = new System.Drawing.Size(275, 400);
            this.ewtablelayoutpanel3.TabIndex = 6;
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(275, 26);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Configuraciones";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(275, 26);
            this.ewPanelTitulo1.TabIndex = 0;
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.btBuscarBorrar);
            this.ewpanel2.Controls.Add(this.btBuscarLimpiar);
            this.ewpanel2.Controls.Add(this.ewTxtNombreConfig);
            this.ewpanel2.Controls.Add(this.btBuscarGuardar);
            this.ewpanel2.Controls.Add(this.ewLabelNueva);
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(0, 26);
            this.ewpanel2.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(275, 68);
            this.ewpanel2.TabIndex = 6;
            // 
            // btBuscarLimpiar
            // 
            this.btBuscarLimpiar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btBuscarLimpiar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btBuscarLimpiar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btBuscarLimpiar._Tooltip = "Nueva configuración";
            this.btBuscarLimpiar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btBuscarLimpiar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btBuscarLimpiar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btBuscarLimpiar.Location = new System.Drawing.Point(247, 37);
            this.btBuscarLimpiar.Margin = new System.Windows.Forms.Padding(0);
            this.btBuscarLimpiar.Name = "btBuscarLimpiar";
            this.btBuscarLimpiar.Size = new System.Drawing.Size(24, 24);
            this.btBuscarLimpiar.TabIndex = 11;
            this.btBuscarLimpiar.UseVisualStyleBackColor = true;
            this.btBuscarLimpiar.Click += new System.EventHandler(this.btBuscarLimpiar_Click);
            // 
            // ewTxtNombreConfig
            // 
            this.ewTxtNombreConfig._CanChangeStyle = false;
            this.ewTxtNombreConfig._DescripcionError = "";
            this.ewTxtNombreConfig._DescripcionOpcional = null;
            this.ewTxtNombreConfig._EditMode = false;
            this.ewTxtNombreConfig._ErrorValidation = false;
            this.ewTxtNombreConfig._EsOpcionalConfigUser = false;
            this.ewTxtNombreConfig._NoMostrarTecladoTactil = false;
            this.ewTxtNombreConfig._PasswordChar = '\0';
            this.ewTxtNombreConfig._PermitirConfigUser = true;
            this.ewTxtNombreConfig._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtNombreConfig._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewTxtNombreConfig._SoloNumeros = false;
            this.ewTxtNombreConfig._Tactil_Teclat_Numeric = false;
            this.ewTxtNombreConfig._Tooltip = "";
            this.ewTxtNombreConfig._UsuarioPermiteConfigUser = false;
            this.ewTxtNombreConfig.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewTxtNombreConfig.Location = new System.Drawing.Point(7, 37);
            this.ewTxtNombreConfig.Margin = new System.Windows.Forms.Padding(0);
            this.ewTxtNombreConfig.MaxLength = 50;
            this.ewTxtNombreConfig.Name = "ewTxtNombreConfig";
            this.ewTxtNombreConfig.Size = new System.Drawing.Size(188, 25);
            this.ewTxtNombreConfig.TabIndex = 0;
            // 
            // btBuscarGuardar
            // 
            this.btBuscarGuardar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btBuscarGuardar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btBuscarGuardar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btBuscarGuardar._Tooltip = "Guardar la configuración";
            this.btBuscarGuardar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btBuscarGuardar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btBuscarGuardar.Location = new System.Drawing.Point(198, 37);
            this.btBuscarGuardar.Margin = new System.Windows.Forms.Padding(0);
            this.btBuscarGuardar.Name = "btBuscarGuardar";
            this.btBuscarGuardar.Size = new System.Drawing.Size(24, 24);
            this.btBuscarGuardar.TabIndex = 1;
            this.btBuscarGuardar.UseVisualStyleBackColor = true;
            this.btBuscarGuardar.Click += new System.EventHandler(this.btBuscarGuardar_Click);
            // 
            // ewLabelNueva
            // 
            this.ewLabelNueva._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelNueva.AutoSize = true;
            this.ewLabelNueva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelNueva.Location = new System.Drawing.Point(5, 9);
            this.ewLabelNueva.Name = "ewLabelNueva";
            this.ewLabelNueva.Size = new System.Drawing.Size(59, 17);
            this.ewLabelNueva.TabIndex = 0;
            this.ewLabelNueva.Text = "ewlabel1";
            // 
            // ewpanel8
            // 
            this.ewpanel8.Controls.Add(this.ewlistboxBuscar);
            this.ewpanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel8.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel8.Location = new System.Drawing.Point(0, 94);
            this.ewpanel8.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel8.Name = "ewpanel8";
            this.ewpanel8.Padding = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.ewpanel8.Size = new System.Drawing.Size(275, 200);
            this.ewpanel8.TabIndex = 3;
            // 
            // ewlistboxBuscar
            // 
            this.ewlistboxBuscar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewlistboxBuscar.FormattingEnabled = true;
            this.ewlistboxBuscar.HorizontalScrollbar = true;
            this.ewlistboxBuscar.ItemHeight = 17;
            this.ewlistboxBuscar.Location = new System.Drawing.Point(5, 9);
            this.ewlistboxBuscar.Margin = new System.Windows.Forms.Padding(0);
            this.ewlistboxBuscar.Name = "ewlistboxBuscar";
            this.ewlistboxBuscar.Size = new System.Drawing.Size(265, 191);
            this.ewlistboxBuscar.TabIndex = 14;
            this.ewlistboxBuscar.SelectedIndexChanged += new System.EventHandler(this.ewlistboxBuscar_SelectedIndexChanged);
            // 
            // btBuscarBorrar
            // 
            this.btBuscarBorrar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btBuscarBorrar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btBuscarBorrar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btBuscarBorrar._Tooltip = "Eliminar configuración";
            this.btBuscarBorrar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btBuscarBorrar.Location = new System.Drawing.Point(223, 37);
            this.btBuscarBorrar.Margin = new System.Windows.Forms.Padding(0);
            this.btBuscarBorrar.Name = "btBuscarBorrar";
            this.btBuscarBorrar.Size = new System.Drawing.Size(24, 24);
            this.btBuscarBorrar.TabIndex = 0;
            this.btBuscarBorrar.UseVisualStyleBackColor = true;
            this.btBuscarBorrar.Click += new System.EventHandler(this.ewbutton1_Click);
            // 
            // ewpanel9
            // 
            this.ewpanel9.Controls.Add(this.ewFlowLayoutPanel1);
            this.ewpanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel9.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel9.Location = new System.Drawing.Point(0, 320);
            this.ewpanel9.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel9.Name = "ewpanel9";
            this.ewpanel9.Padding = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.ewpanel9.Size = new System.Drawing.Size(275, 80);
            this.ewpanel9.TabIndex = 4;
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.Controls.Add(this.ewCkDefecto);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewCkTodos);
            this.ewFlowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(5, 5);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(265, 70);
            this.ewFlowLayoutPanel1.TabIndex = 18;
            // 
            // ewCkDefecto
            // 
            this.ewCkDefecto._DescripcionError = "";
            this.ewCkDefecto._DescripcionOpcional = null;
            this.ewCkDefecto._EditMode = false;
            this.ewCkDefecto._EsOpcionalConfigUser = false;
            this.ewCkDefecto._GuardarEnSettings = false;
            this.ewCkDefecto._OpcionConfiguracion = "";
            this.ewCkDefecto._PermitirConfigUser = true;
            this.ewCkDefecto._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewCkDefecto._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewCkDefecto._UsuarioPermiteConfigUser = false;
            this.ewCkDefecto.AutoSize = true;
            this.ewCkDefecto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCkDefecto.Location = new System.Drawing.Point(3, 3);
            this.ewCkDefecto.Name = "ewCkDefecto";
            this.ewCkDefecto.Size = new System.Drawing.Size(181, 21);
            this.ewCkDefecto.TabIndex = 0;
            this.ewCkDefecto.Text = "Configuración por defecto";
            this.ewCkDefecto.UseVisualStyleBackColor = true;
            // 
            // ewCkTodos
            // 
            this.ewCkTodos._DescripcionError = "";
            this.ewCkTodos._DescripcionOpcional = null;
            this.ewCkTodos._EditMode = false;
            this.ewCkTodos._EsOpcionalConfigUser = false;
            this.ewCkTodos._GuardarEnSettings = false;
            this.ewCkTodos._OpcionConfiguracion = "";
            this.ewCkTodos._PermitirConfigUser = true;
            this.ewCkTodos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewCkTodos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewCkTodos._UsuarioPermiteConfigUser = false;
            this.ewCkTodos.AutoSize = true;
            this.ewCkTodos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCkTodos.Location = new System.Drawing.Point(3, 30);
            this.ewCkTodos.Name = "ewCkTodos";
            this.ewCkTodos.Size = new System.Drawing.Size(190, 21);
            this.ewCkTodos.TabIndex = 1;
            this.ewCkTodos.Text = "Aplicar a todos los usuarios";
            this.ewCkTodos.UseVisualStyleBackColor = true;
            // 
            // ewPanelTitulo2
            // 
            this.ewPanelTitulo2._Panel.AllowDrop = true;
            this.ewPanelTitulo2._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo2._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo2._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo2._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo2._Panel.Name = "_Panel";
            this.ewPanelTitulo2._Panel.Size = new System.Drawing.Size(275, 26);
            this.ewPanelTitulo2._Panel.TabIndex = 1;
            this.ewPanelTitulo2._Titulo = "Opciones";
            this.ewPanelTitulo2.AllowDrop = true;
            this.ewPanelTitulo2.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo2.Location = new System.Drawing.Point(0, 294);
            this.ewPanelTitulo2.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo2.Name = "ewPanelTitulo2";
            this.ewPanelTitulo2.Size = new System.Drawing.Size(275, 26);
            this.ewPanelTitulo2.TabIndex = 7;
            // 
            // FormDesignerConfigurations
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(634, 506);
            this.Controls.Add(this.ewPanelGuardar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.IsMdiContainer = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(650, 545);
            this.Name = "FormDesignerConfigurations";
            this.ShowIcon = false;
            this.Text = "FormDesignerConfigurations";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormDesignerConfigurations_FormClosing);
            this.Load += new System.EventHandler(this.FormDesignerConfigurations_Load);
            this.Shown += new System.EventHandler(this.FormDesignerConfigurations_Shown);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelGuardar.ResumeLayout(false);
            this.ewPanelGuardar.PerformLayout();
            this.ewtablelayoutpanel3.ResumeLayout(false);
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel2.PerformLayout();
            this.ewpanel8.ResumeLayout(false);
            this.ewpanel9.ResumeLayout(false);
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewFlowLayoutPanel1.PerformLayout();
            this.ewPanelTitulo2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolTip toolTip;
        private brinoria.objetos.ewpanel ewPanelGuardar;
        private objetos.ewlistbox ewlistboxBuscar;
        private objetos.ewbutton btBuscarLimpiar;
        private objetos.ewbutton btBuscarGuardar;
        private objetos.ewtextbox ewTxtNombreConfig;
        private objetos.ewtablelayoutpanel ewtablelayoutpanel3;
        private objetos.ewpanel ewpanel9;
        private objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
        private objetos.ewpanel ewpanel8;
        private objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private objetos.ewcheckbox ewCkDefecto;
        private objetos.ewcheckbox ewCkTodos;
        private objetos.ewbutton btBuscarBorrar;
        private objetos.ewpanel ewpanel2;
        private objetos.ewlabel ewLabelNueva;
        private objetos.ewbutton ewBtClose;
        private objetos.UserControls.ewPanelTitulo ewPanelTitulo2;
    }
}

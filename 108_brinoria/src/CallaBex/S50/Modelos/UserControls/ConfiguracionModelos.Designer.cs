namespace CallaBex.S50.Modelos.UserControls
{
    partial class ConfiguracionModelos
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

        #region Código generado por el Diseñador de componentes

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel5 = new brinoria.objetos.ewpanel();
            this.ewtxtInfo = new brinoria.objetos.ewtextbox();
            this.ewPanelTituloSel = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTitulo2 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.ewComboTiposOperacion = new brinoria.objetos.ewcombobox();
            this.ewpanel3 = new brinoria.objetos.ewpanel();
            this.btImprimirConfig = new brinoria.objetos.ewbutton();
            this.ewpanel4 = new brinoria.objetos.ewpanel();
            this.ewTreeImpuestos = new brinoria.objetos.ewTreeViewbase();
            this.ewpanel6 = new brinoria.objetos.ewpanel();
            this.ewBtAnadir = new brinoria.objetos.ewbutton();
            this.ewContextMenu = new brinoria.objetos.ewcontextmenustrip(this.components);
            this.ewStripMenuEditar = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ewStripMenuBorrar = new System.Windows.Forms.ToolStripMenuItem();
            this.ewpanel1.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewpanel5.SuspendLayout();
            this.ewPanelTituloSel.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewPanelTitulo2.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            this.ewpanel4.SuspendLayout();
            this.ewpanel6.SuspendLayout();
            this.ewContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewtablelayoutpanel1);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(813, 435);
            this.ewpanel1.TabIndex = 0;
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 2;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 65F));
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel5, 1, 3);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTituloSel, 1, 2);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTitulo1, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTitulo2, 0, 2);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel2, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel3, 0, 4);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel4, 0, 3);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel6, 1, 1);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 5;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(813, 435);
            this.ewtablelayoutpanel1.TabIndex = 0;
            // 
            // ewpanel5
            // 
            this.ewpanel5.Controls.Add(this.ewtxtInfo);
            this.ewpanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel5.Location = new System.Drawing.Point(528, 82);
            this.ewpanel5.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel5.Name = "ewpanel5";
            this.ewpanel5.Padding = new System.Windows.Forms.Padding(5, 0, 10, 0);
            this.ewpanel5.Size = new System.Drawing.Size(285, 313);
            this.ewpanel5.TabIndex = 7;
            // 
            // ewtxtInfo
            // 
            this.ewtxtInfo._CanChangeStyle = false;
            this.ewtxtInfo._DescripcionError = "";
            this.ewtxtInfo._DescripcionOpcional = null;
            this.ewtxtInfo._EditMode = false;
            this.ewtxtInfo._ErrorValidation = false;
            this.ewtxtInfo._EsOpcionalConfigUser = false;
            this.ewtxtInfo._NoMostrarTecladoTactil = false;
            this.ewtxtInfo._PasswordChar = '\0';
            this.ewtxtInfo._PermitirConfigUser = true;
            this.ewtxtInfo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtxtInfo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtxtInfo._SoloNumeros = false;
            this.ewtxtInfo._Tactil_Teclat_Numeric = false;
            this.ewtxtInfo._Tooltip = "";
            this.ewtxtInfo._UsuarioPermiteConfigUser = false;
            this.ewtxtInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtxtInfo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtInfo.Location = new System.Drawing.Point(5, 0);
            this.ewtxtInfo.Margin = new System.Windows.Forms.Padding(0);
            this.ewtxtInfo.Multiline = true;
            this.ewtxtInfo.Name = "ewtxtInfo";
            this.ewtxtInfo.Size = new System.Drawing.Size(270, 313);
            this.ewtxtInfo.TabIndex = 5;
            // 
            // ewPanelTituloSel
            // 
            this.ewPanelTituloSel._Panel.AllowDrop = true;
            this.ewPanelTituloSel._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloSel._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloSel._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloSel._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloSel._Panel.Name = "_Panel";
            this.ewPanelTituloSel._Panel.Size = new System.Drawing.Size(285, 26);
            this.ewPanelTituloSel._Panel.TabIndex = 1;
            this.ewPanelTituloSel.AllowDrop = true;
            this.ewPanelTituloSel.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloSel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloSel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloSel.Location = new System.Drawing.Point(528, 56);
            this.ewPanelTituloSel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloSel.Name = "ewPanelTituloSel";
            this.ewPanelTituloSel.Size = new System.Drawing.Size(285, 26);
            this.ewPanelTituloSel.TabIndex = 2;
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(813, 26);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Tipos de operación";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewtablelayoutpanel1.SetColumnSpan(this.ewPanelTitulo1, 2);
            this.ewPanelTitulo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(813, 26);
            this.ewPanelTitulo1.TabIndex = 0;
            // 
            // ewPanelTitulo2
            // 
            this.ewPanelTitulo2._Panel.AllowDrop = true;
            this.ewPanelTitulo2._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo2._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo2._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo2._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo2._Panel.Name = "_Panel";
            this.ewPanelTitulo2._Panel.Size = new System.Drawing.Size(528, 26);
            this.ewPanelTitulo2._Panel.TabIndex = 1;
            this.ewPanelTitulo2._Titulo = "Impuestos configurados";
            this.ewPanelTitulo2.AllowDrop = true;
            this.ewPanelTitulo2.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo2.Location = new System.Drawing.Point(0, 56);
            this.ewPanelTitulo2.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo2.Name = "ewPanelTitulo2";
            this.ewPanelTitulo2.Size = new System.Drawing.Size(528, 26);
            this.ewPanelTitulo2.TabIndex = 1;
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.ewComboTiposOperacion);
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(0, 26);
            this.ewpanel2.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(528, 30);
            this.ewpanel2.TabIndex = 3;
            // 
            // ewComboTiposOperacion
            // 
            this.ewComboTiposOperacion._DescripcionError = "";
            this.ewComboTiposOperacion._DescripcionOpcional = null;
            this.ewComboTiposOperacion._EditMode = false;
            this.ewComboTiposOperacion._ErrorValidation = false;
            this.ewComboTiposOperacion._EsOpcionalConfigUser = false;
            this.ewComboTiposOperacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewComboTiposOperacion._PermitirConfigUser = true;
            this.ewComboTiposOperacion._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewComboTiposOperacion._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewComboTiposOperacion._UsuarioPermiteConfigUser = false;
            this.ewComboTiposOperacion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewComboTiposOperacion.BackColor = System.Drawing.SystemColors.Window;
            this.ewComboTiposOperacion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewComboTiposOperacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewComboTiposOperacion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewComboTiposOperacion.FormattingEnabled = true;
            this.ewComboTiposOperacion.Location = new System.Drawing.Point(8, 3);
            this.ewComboTiposOperacion.Name = "ewComboTiposOperacion";
            this.ewComboTiposOperacion.Size = new System.Drawing.Size(515, 24);
            this.ewComboTiposOperacion.TabIndex = 0;
            // 
            // ewpanel3
            // 
            this.ewtablelayoutpanel1.SetColumnSpan(this.ewpanel3, 2);
            this.ewpanel3.Controls.Add(this.btImprimirConfig);
            this.ewpanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(0, 395);
            this.ewpanel3.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new System.Drawing.Size(813, 40);
            this.ewpanel3.TabIndex = 4;
            // 
            // btImprimirConfig
            // 
            this.btImprimirConfig._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btImprimirConfig._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btImprimirConfig._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btImprimirConfig._Tooltip = "";
            this.btImprimirConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btImprimirConfig.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btImprimirConfig.Location = new System.Drawing.Point(10, 6);
            this.btImprimirConfig.Name = "btImprimirConfig";
            this.btImprimirConfig.Size = new System.Drawing.Size(157, 29);
            this.btImprimirConfig.TabIndex = 1;
            this.btImprimirConfig.Text = "Imprimir configuración";
            this.btImprimirConfig.UseVisualStyleBackColor = true;
            this.btImprimirConfig.Click += new System.EventHandler(this.btImprimirConfig_Click);
            // 
            // ewpanel4
            // 
            this.ewpanel4.Controls.Add(this.ewTreeImpuestos);
            this.ewpanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel4.Location = new System.Drawing.Point(0, 82);
            this.ewpanel4.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel4.Name = "ewpanel4";
            this.ewpanel4.Padding = new System.Windows.Forms.Padding(10, 0, 5, 0);
            this.ewpanel4.Size = new System.Drawing.Size(528, 313);
            this.ewpanel4.TabIndex = 6;
            // 
            // ewTreeImpuestos
            // 
            this.ewTreeImpuestos.BackColor = System.Drawing.SystemColors.Window;
            this.ewTreeImpuestos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewTreeImpuestos.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewTreeImpuestos.Location = new System.Drawing.Point(10, 0);
            this.ewTreeImpuestos.Margin = new System.Windows.Forms.Padding(0);
            this.ewTreeImpuestos.Name = "ewTreeImpuestos";
            this.ewTreeImpuestos.Size = new System.Drawing.Size(513, 313);
            this.ewTreeImpuestos.TabIndex = 0;
            this.ewTreeImpuestos.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.ewTreeImpuestos_AfterSelect);
            this.ewTreeImpuestos.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.ewTreeImpuestos_NodeMouseClick);
            // 
            // ewpanel6
            // 
            this.ewpanel6.Controls.Add(this.ewBtAnadir);
            this.ewpanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel6.Location = new System.Drawing.Point(528, 26);
            this.ewpanel6.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel6.Name = "ewpanel6";
            this.ewpanel6.Size = new System.Drawing.Size(285, 30);
            this.ewpanel6.TabIndex = 8;
            // 
            // ewBtAnadir
            // 
            this.ewBtAnadir._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewBtAnadir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewBtAnadir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewBtAnadir._Tooltip = "";
            this.ewBtAnadir.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewBtAnadir.Location = new System.Drawing.Point(4, 3);
            this.ewBtAnadir.Name = "ewBtAnadir";
            this.ewBtAnadir.Size = new System.Drawing.Size(75, 25);
            this.ewBtAnadir.TabIndex = 1;
            this.ewBtAnadir.Text = "Añadir";
            this.ewBtAnadir.UseVisualStyleBackColor = true;
            this.ewBtAnadir.Click += new System.EventHandler(this.ewBtAnadir_Click);
            // 
            // ewContextMenu
            // 
            this.ewContextMenu.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ewStripMenuEditar,
            this.toolStripSeparator1,
            this.ewStripMenuBorrar});
            this.ewContextMenu.Name = "ewContextMenu";
            this.ewContextMenu.Size = new System.Drawing.Size(114, 54);
            // 
            // ewStripMenuEditar
            // 
            this.ewStripMenuEditar.Name = "ewStripMenuEditar";
            this.ewStripMenuEditar.Size = new System.Drawing.Size(113, 22);
            this.ewStripMenuEditar.Text = "Editar";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(110, 6);
            // 
            // ewStripMenuBorrar
            // 
            this.ewStripMenuBorrar.Name = "ewStripMenuBorrar";
            this.ewStripMenuBorrar.Size = new System.Drawing.Size(113, 22);
            this.ewStripMenuBorrar.Text = "Borrar";
            // 
            // ConfiguracionModelos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewpanel1);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.MinimumSize = new System.Drawing.Size(415, 310);
            this.Name = "ConfiguracionModelos";
            this.Size = new System.Drawing.Size(813, 435);
            this.Load += new System.EventHandler(this.ConfiguracionModelos_Load);
            this.ewpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewpanel5.ResumeLayout(false);
            this.ewpanel5.PerformLayout();
            this.ewPanelTituloSel.ResumeLayout(false);
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewPanelTitulo2.ResumeLayout(false);
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel3.ResumeLayout(false);
            this.ewpanel4.ResumeLayout(false);
            this.ewpanel6.ResumeLayout(false);
            this.ewContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloSel;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo2;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.ewpanel ewpanel5;
        private brinoria.objetos.ewtextbox ewtxtInfo;
        private brinoria.objetos.ewbutton ewBtAnadir;
        private brinoria.objetos.ewcombobox ewComboTiposOperacion;
        private brinoria.objetos.ewpanel ewpanel3;
        private brinoria.objetos.ewbutton btImprimirConfig;
        private brinoria.objetos.ewpanel ewpanel4;
        private brinoria.objetos.ewTreeViewbase ewTreeImpuestos;
        private brinoria.objetos.ewcontextmenustrip ewContextMenu;
        private System.Windows.Forms.ToolStripMenuItem ewStripMenuEditar;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem ewStripMenuBorrar;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.ewpanel ewpanel6;
    }
}

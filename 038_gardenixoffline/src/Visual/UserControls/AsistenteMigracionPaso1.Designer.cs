namespace gardenix.offline.Visual.UserControls
{
    partial class AsistenteMigracionPaso1
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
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

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AsistenteMigracionPaso1));
            this.lblParrafo1 = new brinoria.objetos.ewlabel();
            this.ewLabelConfTitulo = new brinoria.objetos.ewlabel();
            this.gridSucursales = new brinoria.objetos.ewgrid();
            this.SucursalCodigo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SucursalNombre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SucursalActiva = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Configurada = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Cargainicial = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Ultenv = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ULTREC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblParrafo2 = new brinoria.objetos.ewlabel();
            this.lblParrafo3 = new brinoria.objetos.ewlabel();
            this.lblParrafo4 = new brinoria.objetos.ewlabel();
            this.lblParrafo5 = new brinoria.objetos.ewlabel();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            ((System.ComponentModel.ISupportInitialize)(this.gridSucursales)).BeginInit();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblParrafo1
            // 
            this.lblParrafo1._Localizacion = ((brinoria.interficies.LocalizacionOpcion)(1));
            this.lblParrafo1.AutoSize = true;
            this.lblParrafo1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblParrafo1.Location = new System.Drawing.Point(3, 10);
            this.lblParrafo1.Margin = new System.Windows.Forms.Padding(3, 10, 3, 10);
            this.lblParrafo1.MaximumSize = new System.Drawing.Size(710, 100);
            this.lblParrafo1.Name = "lblParrafo1";
            this.lblParrafo1.Size = new System.Drawing.Size(697, 17);
            this.lblParrafo1.TabIndex = 4;
            this.lblParrafo1.Text = "Este asistente le guiará para realizar la migración del Add-on Comunicaciones Offl" +
    "ine en el grupo de empresa Central";
            // 
            // ewLabelConfTitulo
            // 
            this.ewLabelConfTitulo._Localizacion = ((brinoria.interficies.LocalizacionOpcion)(1));
            this.ewLabelConfTitulo.AutoSize = true;
            this.ewLabelConfTitulo.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelConfTitulo.Location = new System.Drawing.Point(15, 18);
            this.ewLabelConfTitulo.Name = "ewLabelConfTitulo";
            this.ewLabelConfTitulo.Size = new System.Drawing.Size(652, 25);
            this.ewLabelConfTitulo.TabIndex = 3;
            this.ewLabelConfTitulo.Text = "Bienvenido al asistente de migración de Add-on Comunicaciones Offline";
            // 
            // gridSucursales
            // 
            this.gridSucursales._BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridSucursales._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.gridSucursales._DescripcionOpcional = null;
            this.gridSucursales._EditMode = false;
            this.gridSucursales._EsOpcionalConfigUser = false;
            this.gridSucursales._PermitirConfigUser = false;
            this.gridSucursales._UsuarioPermiteConfigUser = false;
            this.gridSucursales.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridSucursales.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridSucursales.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SucursalCodigo,
            this.SucursalNombre,
            this.SucursalActiva,
            this.Configurada,
            this.Cargainicial,
            this.Ultenv,
            this.ULTREC});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridSucursales.DefaultCellStyle = dataGridViewCellStyle1;
            this.gridSucursales.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridSucursales.EnableHeadersVisualStyles = false;
            this.gridSucursales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.gridSucursales.Location = new System.Drawing.Point(3, 254);
            this.gridSucursales.Name = "gridSucursales";
            this.gridSucursales.RowHeadersVisible = false;
            this.gridSucursales.Size = new System.Drawing.Size(731, 175);
            this.gridSucursales.TabIndex = 24;
            // 
            // SucursalCodigo
            // 
            this.SucursalCodigo.DataPropertyName = "CODIGO";
            this.SucursalCodigo.HeaderText = "Código";
            this.SucursalCodigo.Name = "SucursalCodigo";
            this.SucursalCodigo.ReadOnly = true;
            this.SucursalCodigo.Width = 80;
            // 
            // SucursalNombre
            // 
            this.SucursalNombre.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.SucursalNombre.DataPropertyName = "NOMBRE";
            this.SucursalNombre.HeaderText = "Nombre";
            this.SucursalNombre.Name = "SucursalNombre";
            this.SucursalNombre.ReadOnly = true;
            // 
            // SucursalActiva
            // 
            this.SucursalActiva.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SucursalActiva.DataPropertyName = "ACTIVA";
            this.SucursalActiva.HeaderText = "Activa";
            this.SucursalActiva.Name = "SucursalActiva";
            this.SucursalActiva.ReadOnly = true;
            this.SucursalActiva.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.SucursalActiva.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.SucursalActiva.Width = 58;
            // 
            // Configurada
            // 
            this.Configurada.DataPropertyName = "CONFIGURADA";
            this.Configurada.HeaderText = "Configurada";
            this.Configurada.Name = "Configurada";
            this.Configurada.ReadOnly = true;
            // 
            // Cargainicial
            // 
            this.Cargainicial.DataPropertyName = "CARGAINICIAL";
            this.Cargainicial.HeaderText = "Carga inicial";
            this.Cargainicial.Name = "Cargainicial";
            this.Cargainicial.ReadOnly = true;
            this.Cargainicial.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Cargainicial.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Ultenv
            // 
            this.Ultenv.DataPropertyName = "ULTENV";
            this.Ultenv.HeaderText = "Último envío";
            this.Ultenv.Name = "Ultenv";
            this.Ultenv.ReadOnly = true;
            this.Ultenv.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // ULTREC
            // 
            this.ULTREC.DataPropertyName = "ULTREC";
            this.ULTREC.HeaderText = "Última recepción";
            this.ULTREC.Name = "ULTREC";
            this.ULTREC.ReadOnly = true;
            this.ULTREC.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // lblParrafo2
            // 
            this.lblParrafo2._Localizacion = ((brinoria.interficies.LocalizacionOpcion)(1));
            this.lblParrafo2.AutoSize = true;
            this.lblParrafo2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblParrafo2.Location = new System.Drawing.Point(3, 47);
            this.lblParrafo2.Margin = new System.Windows.Forms.Padding(3, 10, 3, 10);
            this.lblParrafo2.MaximumSize = new System.Drawing.Size(700, 80);
            this.lblParrafo2.Name = "lblParrafo2";
            this.lblParrafo2.Size = new System.Drawing.Size(694, 34);
            this.lblParrafo2.TabIndex = 25;
            this.lblParrafo2.Text = "Este proceso no será reversible, por lo que una vez finalizada la migración de la" +
    " central realice la migración de todas las sucursales activas a la mayor brevedad" +
    " posible.";
            // 
            // lblParrafo3
            // 
            this.lblParrafo3._Localizacion = ((brinoria.interficies.LocalizacionOpcion)(1));
            this.lblParrafo3.AutoSize = true;
            this.lblParrafo3.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblParrafo3.Location = new System.Drawing.Point(3, 101);
            this.lblParrafo3.Margin = new System.Windows.Forms.Padding(3, 10, 3, 10);
            this.lblParrafo3.MaximumSize = new System.Drawing.Size(710, 80);
            this.lblParrafo3.Name = "lblParrafo3";
            this.lblParrafo3.Size = new System.Drawing.Size(688, 34);
            this.lblParrafo3.TabIndex = 26;
            this.lblParrafo3.Text = resources.GetString("lblParrafo3.Text");
            // 
            // lblParrafo4
            // 
            this.lblParrafo4._Localizacion = ((brinoria.interficies.LocalizacionOpcion)(1));
            this.lblParrafo4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblParrafo4.AutoSize = true;
            this.lblParrafo4.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblParrafo4.Location = new System.Drawing.Point(3, 155);
            this.lblParrafo4.Margin = new System.Windows.Forms.Padding(3, 10, 3, 10);
            this.lblParrafo4.MaximumSize = new System.Drawing.Size(700, 80);
            this.lblParrafo4.Name = "lblParrafo4";
            this.lblParrafo4.Size = new System.Drawing.Size(700, 34);
            this.lblParrafo4.TabIndex = 27;
            this.lblParrafo4.Text = "Asegúrese de ejecutar este asistente en el ordenador desde el cual se ejecutan la" +
    "s comunicaciones con las sucursales para que se configuren correctamente las com" +
    "unicaciones automáticas.";
            // 
            // lblParrafo5
            // 
            this.lblParrafo5._Localizacion = ((brinoria.interficies.LocalizacionOpcion)(1));
            this.lblParrafo5.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblParrafo5.Location = new System.Drawing.Point(3, 209);
            this.lblParrafo5.Margin = new System.Windows.Forms.Padding(3, 10, 3, 15);
            this.lblParrafo5.Name = "lblParrafo5";
            this.lblParrafo5.Size = new System.Drawing.Size(469, 27);
            this.lblParrafo5.TabIndex = 28;
            this.lblParrafo5.Text = "El estado de las comunicaciones con las sucursales es el siguiente:";
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.gridSucursales, 0, 5);
            this.ewtablelayoutpanel1.Controls.Add(this.lblParrafo5, 0, 4);
            this.ewtablelayoutpanel1.Controls.Add(this.lblParrafo4, 0, 3);
            this.ewtablelayoutpanel1.Controls.Add(this.lblParrafo3, 0, 2);
            this.ewtablelayoutpanel1.Controls.Add(this.lblParrafo2, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.lblParrafo1, 0, 0);
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(3, 65);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 7;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(737, 502);
            this.ewtablelayoutpanel1.TabIndex = 30;
            // 
            // AsistenteMigracionPaso1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.Controls.Add(this.ewLabelConfTitulo);
            this.Name = "AsistenteMigracionPaso1";
            this.Size = new System.Drawing.Size(750, 620);
            ((System.ComponentModel.ISupportInitialize)(this.gridSucursales)).EndInit();
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private brinoria.objetos.ewlabel lblParrafo1;
        private brinoria.objetos.ewlabel ewLabelConfTitulo;
        private brinoria.objetos.ewgrid gridSucursales;
        private System.Windows.Forms.DataGridViewTextBoxColumn SucursalCodigo;
        private System.Windows.Forms.DataGridViewTextBoxColumn SucursalNombre;
        private System.Windows.Forms.DataGridViewCheckBoxColumn SucursalActiva;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Configurada;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cargainicial;
        private System.Windows.Forms.DataGridViewTextBoxColumn Ultenv;
        private System.Windows.Forms.DataGridViewTextBoxColumn ULTREC;
        private brinoria.objetos.ewlabel lblParrafo2;
        private brinoria.objetos.ewlabel lblParrafo3;
        private brinoria.objetos.ewlabel lblParrafo4;
        private brinoria.objetos.ewlabel lblParrafo5;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
    }
}

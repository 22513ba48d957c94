using brinoria.objetos;
namespace gardenix.offline.Visual.UserControls
{
    partial class ConfigOfflineEstadoComunica
    {
        /// <summary> 
        /// Variable del diseñador necesaria.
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
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewPanelTituloConfigCentral = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.Codigo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Nombre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridSucursales = new brinoria.objetos.ewgrid();
            this.SucursalCodigo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SucursalNombre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SucursalActiva = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Configurada = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Cargainicial = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Ultenv = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ULTREC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnLogComunica = new brinoria.objetos.ewbutton();
            this.btnSucursal = new brinoria.objetos.ewbutton();
            this.ewPanelTituloConfigCentral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSucursales)).BeginInit();
            this.SuspendLayout();
            // 
            // ewPanelTituloConfigCentral._Panel
            // 
            this.ewPanelTituloConfigCentral._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloConfigCentral._Panel.Name = "_Panel";
            this.ewPanelTituloConfigCentral._Panel.Size = new System.Drawing.Size(909, 439);
            this.ewPanelTituloConfigCentral._Panel.TabIndex = 1;
            this.ewPanelTituloConfigCentral._Titulo = "Estado de comunicación con sucursales";
            this.ewPanelTituloConfigCentral.AllowDrop = true;
            this.ewPanelTituloConfigCentral.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloConfigCentral.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloConfigCentral.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloConfigCentral.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloConfigCentral.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.ewPanelTituloConfigCentral.Name = "ewPanelTituloConfigCentral";
            this.ewPanelTituloConfigCentral.Size = new System.Drawing.Size(1128, 39);
            this.ewPanelTituloConfigCentral.TabIndex = 6;
            // 
            // Codigo
            // 
            this.Codigo.DataPropertyName = "LETRA";
            this.Codigo.HeaderText = "Código";
            this.Codigo.Name = "Codigo";
            this.Codigo.Width = 80;
            // 
            // Nombre
            // 
            this.Nombre.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Nombre.DataPropertyName = "_NOMBRE";
            this.Nombre.HeaderText = "Nombre";
            this.Nombre.Name = "Nombre";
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
            this.gridSucursales.EnableHeadersVisualStyles = false;
            this.gridSucursales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.gridSucursales.Location = new System.Drawing.Point(13, 76);
            this.gridSucursales.Name = "gridSucursales";
            this.gridSucursales.RowHeadersVisible = false;
            this.gridSucursales.Size = new System.Drawing.Size(760, 177);
            this.gridSucursales.TabIndex = 23;
            this.gridSucursales.SelectionChanged += new System.EventHandler(this.gridSucursales_SelectionChanged);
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
            // btnLogComunica
            // 
            this.btnLogComunica._Localizacion = brinoria.interficies.LocalizacionOpcion.Actual;
            this.btnLogComunica._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btnLogComunica._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btnLogComunica._Tooltip = "";
            this.btnLogComunica.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btnLogComunica.Location = new System.Drawing.Point(121, 42);
            this.btnLogComunica.Name = "btnLogComunica";
            this.btnLogComunica.Size = new System.Drawing.Size(168, 28);
            this.btnLogComunica.TabIndex = 24;
            this.btnLogComunica.Text = "Regitro comunicaciones";
            this.btnLogComunica.UseVisualStyleBackColor = true;
            this.btnLogComunica.Click += new System.EventHandler(this.btnLogComunica_Click);
            // 
            // btnSucursal
            // 
            this.btnSucursal._Localizacion = brinoria.interficies.LocalizacionOpcion.Actual;
            this.btnSucursal._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btnSucursal._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btnSucursal._Tooltip = "";
            this.btnSucursal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btnSucursal.Location = new System.Drawing.Point(13, 42);
            this.btnSucursal.Name = "btnSucursal";
            this.btnSucursal.Size = new System.Drawing.Size(102, 28);
            this.btnSucursal.TabIndex = 25;
            this.btnSucursal.Text = "Ver sucursal";
            this.btnSucursal.UseVisualStyleBackColor = true;
            this.btnSucursal.Click += new System.EventHandler(this.btnSucursal_Click);
            // 
            // ConfigOfflineEstadoComunica
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnSucursal);
            this.Controls.Add(this.btnLogComunica);
            this.Controls.Add(this.gridSucursales);
            this.Controls.Add(this.ewPanelTituloConfigCentral);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ConfigOfflineEstadoComunica";
            this.Size = new System.Drawing.Size(1127, 292);
            this.Load += new System.EventHandler(this.ConfigOfflineEstadoComunica_Load);
            this.ewPanelTituloConfigCentral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSucursales)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public ewcheckbox ewcheckbox1;
        public brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloConfigCentral;
        private System.Windows.Forms.DataGridViewTextBoxColumn Codigo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Nombre;
        private ewgrid gridSucursales;
        private System.Windows.Forms.DataGridViewTextBoxColumn SucursalCodigo;
        private System.Windows.Forms.DataGridViewTextBoxColumn SucursalNombre;
        private System.Windows.Forms.DataGridViewCheckBoxColumn SucursalActiva;
        private ewbutton btnLogComunica;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Configurada;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cargainicial;
        private System.Windows.Forms.DataGridViewTextBoxColumn Ultenv;
        private System.Windows.Forms.DataGridViewTextBoxColumn ULTREC;
        private ewbutton btnSucursal;

    }
}

namespace CallaBex.S50.NuevoEjercicio.UserControls {
    partial class AsistenteDatosTipo {
        /// <summary>
        ///  Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Limpiar los recursos que se estén usando.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary>
        ///  Método necesario para admitir el Diseñador. No se puede modificar
        ///  el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent() {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewLabelTitulo = new brinoria.objetos.ewlabel();
            this.ewLabelConf = new brinoria.objetos.ewlabel();
            this.ewGridDatos = new brinoria.objetos.ewgrid();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.manteGridTraspasarDatos1 = new CallaBex.S50.NuevoEjercicio.UserControls.ManteGridTraspasarDatos();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            ((System.ComponentModel.ISupportInitialize)(this.ewGridDatos)).BeginInit();
            this.ewpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewLabelTitulo
            // 
            this.ewLabelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewLabelTitulo.Name = "ewLabelTitulo";
            this.ewLabelTitulo.Size = new System.Drawing.Size(100, 23);
            this.ewLabelTitulo.TabIndex = 30;
            // 
            // ewLabelConf
            // 
            this.ewLabelConf.AutoSize = true;
            this.ewLabelConf.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelConf.Location = new System.Drawing.Point(15, 18);
            this.ewLabelConf.Name = "ewLabelConf";
            this.ewLabelConf.Size = new System.Drawing.Size(196, 32);
            this.ewLabelConf.TabIndex = 30;
            this.ewLabelConf.Text = "Datos a traspasar";
            // 
            // ewGridDatos
            // 
            this.ewGridDatos._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridDatos._FiltrarPorColumna = false;
            this.ewGridDatos.AllowUserToAddRows = false;
            this.ewGridDatos.AllowUserToDeleteRows = false;
            this.ewGridDatos.AllowUserToResizeColumns = false;
            this.ewGridDatos.AllowUserToResizeRows = false;
            this.ewGridDatos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewGridDatos.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridDatos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewGridDatos.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewGridDatos.EnableHeadersVisualStyles = false;
            this.ewGridDatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewGridDatos.Location = new System.Drawing.Point(530, 3);
            this.ewGridDatos.Name = "ewGridDatos";
            this.ewGridDatos.RowHeadersVisible = false;
            this.ewGridDatos.Size = new System.Drawing.Size(204, 65);
            this.ewGridDatos.TabIndex = 1;
            this.ewGridDatos.Visible = false;
            // 
            // ewlabel1
            // 
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel1.Location = new System.Drawing.Point(17, 71);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(739, 39);
            this.ewlabel1.TabIndex = 14;
            this.ewlabel1.Text = "Selecciona los datos que desea traspasar al nuevo ejercicio";
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.DataPropertyName = "datos";
            this.dataGridViewImageColumn1.HeaderText = "Datos";
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.Width = 182;
            // 
            // manteGridTraspasarDatos1
            // 
            this.manteGridTraspasarDatos1._Anadir_Location = new System.Drawing.Point(0, 0);
            this.manteGridTraspasarDatos1._Anadir_Text = "Añadir";
            this.manteGridTraspasarDatos1._Anadir_Tooltip = "";
            this.manteGridTraspasarDatos1._Borrar_Location = new System.Drawing.Point(82, 221);
            this.manteGridTraspasarDatos1._Borrar_Text = "Borrar";
            this.manteGridTraspasarDatos1._Borrar_Tooltip = "";
            this.manteGridTraspasarDatos1._CurrentCel = null;
            this.manteGridTraspasarDatos1._Insertar_Text = "Insertar";
            this.manteGridTraspasarDatos1._Insertar_Tooltip = "";
            this.manteGridTraspasarDatos1._InsertarConIntro = true;
            this.manteGridTraspasarDatos1._ManteTRel = null;
            this.manteGridTraspasarDatos1._MostrarBrowMante = false;
            this.manteGridTraspasarDatos1._ReadOnly = false;
            this.manteGridTraspasarDatos1._RecuadroVisible = true;
            this.manteGridTraspasarDatos1._Tactil = false;
            this.manteGridTraspasarDatos1._Texto_Borrar_Registro = "";
            this.manteGridTraspasarDatos1._TraspasoDatos = null;
            this.manteGridTraspasarDatos1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.manteGridTraspasarDatos1.Location = new System.Drawing.Point(0, 0);
            this.manteGridTraspasarDatos1.Name = "manteGridTraspasarDatos1";
            this.manteGridTraspasarDatos1.Size = new System.Drawing.Size(749, 419);
            this.manteGridTraspasarDatos1.TabIndex = 1;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanel1.Controls.Add(this.manteGridTraspasarDatos1);
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(7, 113);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(749, 419);
            this.ewpanel1.TabIndex = 31;
            // 
            // AsistenteDatosTipo
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ewpanel1);
            this.Controls.Add(this.ewlabel1);
            this.Controls.Add(this.ewGridDatos);
            this.Controls.Add(this.ewLabelConf);
            this.Name = "AsistenteDatosTipo";
            this.Size = new System.Drawing.Size(773, 553);
            this.Load += new System.EventHandler(this.AsistenteDatosTipo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ewGridDatos)).EndInit();
            this.ewpanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private brinoria.objetos.ewlabel ewLabelTitulo;
        private brinoria.objetos.ewlabel ewLabelConf;
        private brinoria.objetos.ewgrid ewGridDatos;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private brinoria.objetos.ewlabel ewlabel1;
        private ManteGridTraspasarDatos manteGridTraspasarDatos1;
        private brinoria.objetos.ewpanel ewpanel1;
    }
}

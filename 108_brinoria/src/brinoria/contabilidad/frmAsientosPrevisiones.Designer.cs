namespace brinoria.contabilidad
{
    partial class frmAsientosPrevisiones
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAsientosPrevisiones));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewgridPrevisiones = new brinoria.objetos.ewgrid();
            this.ewbuttonVerPrevision = new brinoria.objetos.ewbutton();
            this.ewbuttonRefrescar = new brinoria.objetos.ewbutton();
            this.ewcheckboxSelTodas = new brinoria.objetos.ewcheckbox();
            this.ewbuttonGenerarPrevisiones = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridPrevisiones)).BeginInit();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(651, 395);
            this.btSalir1.Size = new System.Drawing.Size(137, 44);
            this.btSalir1.TabIndex = 2;
            // 
            // ewgridPrevisiones
            // 
            this.ewgridPrevisiones._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridPrevisiones.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridPrevisiones.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridPrevisiones.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridPrevisiones.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridPrevisiones.EnableHeadersVisualStyles = false;
            this.ewgridPrevisiones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridPrevisiones.Location = new System.Drawing.Point(12, 39);
            this.ewgridPrevisiones.MultiSelect = false;
            this.ewgridPrevisiones.Name = "ewgridPrevisiones";
            this.ewgridPrevisiones.RowHeadersVisible = false;
            this.ewgridPrevisiones.Size = new System.Drawing.Size(776, 349);
            this.ewgridPrevisiones.TabIndex = 0;
            // 
            // ewbuttonVerPrevision
            // 
            this.ewbuttonVerPrevision._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonVerPrevision._PropiedadesDeEstilos._ColorBorde = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.ewbuttonVerPrevision._PropiedadesDeEstilos._ColorFondoClaro = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(169)))), ((int)(((byte)(64)))));
            this.ewbuttonVerPrevision._PropiedadesDeEstilos._ColorFondoClaroMouseDown = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(169)))), ((int)(((byte)(64)))));
            this.ewbuttonVerPrevision._PropiedadesDeEstilos._ColorFondoClaroMouseMove = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(169)))), ((int)(((byte)(64)))));
            this.ewbuttonVerPrevision._PropiedadesDeEstilos._ColorFondoOscuro = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(169)))), ((int)(((byte)(64)))));
            this.ewbuttonVerPrevision._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(169)))), ((int)(((byte)(64)))));
            this.ewbuttonVerPrevision._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(169)))), ((int)(((byte)(64)))));
            this.ewbuttonVerPrevision._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.White;
            this.ewbuttonVerPrevision._PropiedadesDeEstilos._ColorResalte = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.ewbuttonVerPrevision._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonVerPrevision._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonVerPrevision._Tooltip = "Ver previsión seleccionada";
            this.ewbuttonVerPrevision.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewbuttonVerPrevision.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonVerPrevision.Location = new System.Drawing.Point(12, 395);
            this.ewbuttonVerPrevision.Name = "ewbuttonVerPrevision";
            this.ewbuttonVerPrevision.Size = new System.Drawing.Size(138, 44);
            this.ewbuttonVerPrevision.TabIndex = 1;
            this.ewbuttonVerPrevision.Text = "&Ver previsión";
            this.ewbuttonVerPrevision.UseVisualStyleBackColor = true;
            this.ewbuttonVerPrevision.Click += new System.EventHandler(this.ewbuttonVerPrevision_Click);
            // 
            // ewbuttonRefrescar
            // 
            this.ewbuttonRefrescar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonRefrescar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonRefrescar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonRefrescar._TeclaRapida = brinoria.formul.TeclasRapidas.Control_R;
            this.ewbuttonRefrescar._Tooltip = "Refrescar lista de facturas (Ctrl+R)";
            this.ewbuttonRefrescar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewbuttonRefrescar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonRefrescar.Location = new System.Drawing.Point(764, 9);
            this.ewbuttonRefrescar.Name = "ewbuttonRefrescar";
            this.ewbuttonRefrescar.Size = new System.Drawing.Size(24, 24);
            this.ewbuttonRefrescar.TabIndex = 6;
            this.ewbuttonRefrescar.TabStop = false;
            this.ewbuttonRefrescar.UseVisualStyleBackColor = true;
            this.ewbuttonRefrescar.Click += new System.EventHandler(this.ewbuttonRefrescar_Click);
            // 
            // ewcheckboxSelTodas
            // 
            this.ewcheckboxSelTodas._GuardarEnSettings = false;
            this.ewcheckboxSelTodas._OpcionConfiguracion = "";
            this.ewcheckboxSelTodas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxSelTodas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxSelTodas.AutoSize = true;
            this.ewcheckboxSelTodas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxSelTodas.Location = new System.Drawing.Point(12, 12);
            this.ewcheckboxSelTodas.Name = "ewcheckboxSelTodas";
            this.ewcheckboxSelTodas.Size = new System.Drawing.Size(130, 21);
            this.ewcheckboxSelTodas.TabIndex = 10;
            this.ewcheckboxSelTodas.TabStop = false;
            this.ewcheckboxSelTodas.Text = "Seleccionar &todas";
            this.ewcheckboxSelTodas.UseVisualStyleBackColor = true;
            this.ewcheckboxSelTodas.CheckedChanged += new System.EventHandler(this.ewcheckboxSelTodas_CheckedChanged);
            // 
            // ewbuttonGenerarPrevisiones
            // 
            this.ewbuttonGenerarPrevisiones._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonGenerarPrevisiones._PropiedadesDeEstilos._ColorBorde = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.ewbuttonGenerarPrevisiones._PropiedadesDeEstilos._ColorFondoClaro = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(169)))), ((int)(((byte)(64)))));
            this.ewbuttonGenerarPrevisiones._PropiedadesDeEstilos._ColorFondoClaroMouseDown = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(169)))), ((int)(((byte)(64)))));
            this.ewbuttonGenerarPrevisiones._PropiedadesDeEstilos._ColorFondoClaroMouseMove = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(169)))), ((int)(((byte)(64)))));
            this.ewbuttonGenerarPrevisiones._PropiedadesDeEstilos._ColorFondoOscuro = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(169)))), ((int)(((byte)(64)))));
            this.ewbuttonGenerarPrevisiones._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(169)))), ((int)(((byte)(64)))));
            this.ewbuttonGenerarPrevisiones._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(169)))), ((int)(((byte)(64)))));
            this.ewbuttonGenerarPrevisiones._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.White;
            this.ewbuttonGenerarPrevisiones._PropiedadesDeEstilos._ColorResalte = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.ewbuttonGenerarPrevisiones._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonGenerarPrevisiones._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonGenerarPrevisiones._Tooltip = "Generar previsiones marcadas";
            this.ewbuttonGenerarPrevisiones.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewbuttonGenerarPrevisiones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonGenerarPrevisiones.Location = new System.Drawing.Point(155, 395);
            this.ewbuttonGenerarPrevisiones.Name = "ewbuttonGenerarPrevisiones";
            this.ewbuttonGenerarPrevisiones.Size = new System.Drawing.Size(153, 44);
            this.ewbuttonGenerarPrevisiones.TabIndex = 14;
            this.ewbuttonGenerarPrevisiones.Text = "&Generar previsiones";
            this.ewbuttonGenerarPrevisiones.UseVisualStyleBackColor = true;
            this.ewbuttonGenerarPrevisiones.Click += new System.EventHandler(this.ewbuttonGenerarPrevisiones_Click);
            // 
            // frmAsientosPrevisiones
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.ewbuttonGenerarPrevisiones);
            this.Controls.Add(this.ewgridPrevisiones);
            this.Controls.Add(this.ewcheckboxSelTodas);
            this.Controls.Add(this.ewbuttonRefrescar);
            this.Controls.Add(this.ewbuttonVerPrevision);
            this.MinimumSize = new System.Drawing.Size(400, 250);
            this.Name = "frmAsientosPrevisiones";
            this.Text = "frmAsientosPrevisionesCobro";
            this.Shown += new System.EventHandler(this.frmAsientosPrevisiones_Shown);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.ewbuttonVerPrevision, 0);
            this.Controls.SetChildIndex(this.ewbuttonRefrescar, 0);
            this.Controls.SetChildIndex(this.ewcheckboxSelTodas, 0);
            this.Controls.SetChildIndex(this.ewgridPrevisiones, 0);
            this.Controls.SetChildIndex(this.ewbuttonGenerarPrevisiones, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridPrevisiones)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.objetos.ewgrid ewgridPrevisiones;
        private brinoria.objetos.ewbutton ewbuttonVerPrevision;
        private brinoria.objetos.ewbutton ewbuttonRefrescar;
        private brinoria.objetos.ewcheckbox ewcheckboxSelTodas;
        private brinoria.objetos.ewbutton ewbuttonGenerarPrevisiones;
    }
}

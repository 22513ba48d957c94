namespace sage._50.UserControls
{
    partial class ctCambioAnchuraCampos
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

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle cellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewgridCampos = new brinoria.objetos.ewgrid();
            this.ewPanelTituloCampos = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewchCopiaSeg = new brinoria.objetos.ewcheckbox();
            this.ewLblEstado = new brinoria.objetos.ewlabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.btDocEjecutar = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridCampos)).BeginInit();
            this.ewPanelTituloCampos.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewgridCampos
            // 
            this.ewgridCampos._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridCampos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ewgridCampos.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridCampos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            cellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            cellStyle7.BackColor = System.Drawing.SystemColors.Window;
            cellStyle7.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            cellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            cellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            cellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            cellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridCampos.DefaultCellStyle = cellStyle7;
            this.ewgridCampos.EnableHeadersVisualStyles = false;
            this.ewgridCampos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridCampos.Location = new System.Drawing.Point(5, 31);
            this.ewgridCampos.Name = "ewgridCampos";
            this.ewgridCampos.RowHeadersVisible = false;
            this.ewgridCampos.Size = new System.Drawing.Size(803, 307);
            this.ewgridCampos.TabIndex = 0;
            // 
            // ewPanelTituloCampos
            // 
            // 
            // 
            // 
            this.ewPanelTituloCampos._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloCampos._Panel.Name = "_Panel";
            this.ewPanelTituloCampos._Panel.Size = new System.Drawing.Size(200, 221);
            this.ewPanelTituloCampos._Panel.TabIndex = 1;
            this.ewPanelTituloCampos._Titulo = "Campos ampliables";
            this.ewPanelTituloCampos.AllowDrop = true;
            this.ewPanelTituloCampos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloCampos.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloCampos.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewPanelTituloCampos.Location = new System.Drawing.Point(3, 3);
            this.ewPanelTituloCampos.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloCampos.Name = "ewPanelTituloCampos";
            this.ewPanelTituloCampos.Size = new System.Drawing.Size(807, 24);
            this.ewPanelTituloCampos.TabIndex = 4;
            // 
            // ewchCopiaSeg
            // 
            this.ewchCopiaSeg._GuardarEnSettings = false;
            this.ewchCopiaSeg._OpcionConfiguracion = "";
            this.ewchCopiaSeg._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchCopiaSeg._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchCopiaSeg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewchCopiaSeg.AutoSize = true;
            this.ewchCopiaSeg.Checked = true;
            this.ewchCopiaSeg.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewchCopiaSeg.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchCopiaSeg.Location = new System.Drawing.Point(5, 344);
            this.ewchCopiaSeg.Name = "ewchCopiaSeg";
            this.ewchCopiaSeg.Size = new System.Drawing.Size(366, 21);
            this.ewchCopiaSeg.TabIndex = 5;
            this.ewchCopiaSeg.Text = "Realizar copia de seguridad antes de realizar los cambios";
            this.ewchCopiaSeg.UseVisualStyleBackColor = true;
            // 
            // ewLblEstado
            // 
            this.ewLblEstado._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblEstado.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewLblEstado.AutoSize = true;
            this.ewLblEstado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblEstado.Location = new System.Drawing.Point(5, 366);
            this.ewLblEstado.Name = "ewLblEstado";
            this.ewLblEstado.Size = new System.Drawing.Size(238, 17);
            this.ewLblEstado.TabIndex = 6;
            this.ewLblEstado.Text = "Mensaje de estado copia de seguridad";
            this.ewLblEstado.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(127)))), ((int)(((byte)(100)))));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(455, 348);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(13, 15);
            this.panel1.TabIndex = 7;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(470, 346);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(176, 17);
            this.ewlabel1.TabIndex = 10;
            this.ewlabel1.Text = "Campos a modificar anchura";
            // 
            // btDocEjecutar
            // 
            this.btDocEjecutar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btDocEjecutar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocEjecutar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocEjecutar._Tooltip = "";
            this.btDocEjecutar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btDocEjecutar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btDocEjecutar.Location = new System.Drawing.Point(662, 344);
            this.btDocEjecutar.Name = "btDocEjecutar";
            this.btDocEjecutar.Size = new System.Drawing.Size(147, 44);
            this.btDocEjecutar.TabIndex = 1;
            this.btDocEjecutar.Text = "&Ejecutar proceso";
            this.btDocEjecutar.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.btDocEjecutar.UseVisualStyleBackColor = true;
            this.btDocEjecutar.Click += new System.EventHandler(this.btDocEjecutar_Click);
            // 
            // ctCambioAnchuraCampos
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewlabel1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.ewLblEstado);
            this.Controls.Add(this.ewchCopiaSeg);
            this.Controls.Add(this.ewPanelTituloCampos);
            this.Controls.Add(this.ewgridCampos);
            this.Controls.Add(this.btDocEjecutar);
            this.Name = "ctCambioAnchuraCampos";
            this.Size = new System.Drawing.Size(813, 397);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridCampos)).EndInit();
            this.ewPanelTituloCampos.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.objetos.ewgrid ewgridCampos;
        private brinoria.objetos.ewbutton btDocEjecutar;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloCampos;
        private brinoria.objetos.ewcheckbox ewchCopiaSeg;
        private brinoria.objetos.ewlabel ewLblEstado;
        private System.Windows.Forms.Panel panel1;
        private brinoria.objetos.ewlabel ewlabel1;
    }
}

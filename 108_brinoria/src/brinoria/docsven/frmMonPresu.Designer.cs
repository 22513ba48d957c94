namespace brinoria.docsven {
    partial class frmMonPresu {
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
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMonPresu));
            this.ewPanelTituloMontajes = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewgridMontajes = new brinoria.objetos.ewgrid();
            this.ewchkDesmarcar = new brinoria.objetos.ewcheckbox();
            this.ewchkMarcar = new brinoria.objetos.ewcheckbox();
            this.btMontaje = new brinoria.objetos.ewbutton();
            this.btSalir = new brinoria.botones.btSalir();
            this.btImprimir1 = new brinoria.botones.Clases.btImprimir();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTituloMontajes._Panel.SuspendLayout();
            this.ewPanelTituloMontajes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridMontajes)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btDocCancelar1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btDocCancelar1.Location = new System.Drawing.Point(272, 269);
            this.btDocCancelar1.Size = new System.Drawing.Size(113, 44);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(-100, -94);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btDocAceptar1.Location = new System.Drawing.Point(161, 269);
            this.btDocAceptar1.Size = new System.Drawing.Size(108, 44);
            this.btDocAceptar1.Text = "Imprimir";
            // 
            // ewPanelTituloMontajes
            // 
            // 
            // ewPanelTituloMontajes._Panel
            // 
            this.ewPanelTituloMontajes._Panel.AllowDrop = true;
            this.ewPanelTituloMontajes._Panel.Controls.Add(this.ewgridMontajes);
            this.ewPanelTituloMontajes._Panel.Controls.Add(this.ewchkDesmarcar);
            this.ewPanelTituloMontajes._Panel.Controls.Add(this.ewchkMarcar);
            this.ewPanelTituloMontajes._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloMontajes._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloMontajes._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloMontajes._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloMontajes._Panel.Name = "_Panel";
            this.ewPanelTituloMontajes._Panel.Size = new System.Drawing.Size(378, 240);
            this.ewPanelTituloMontajes._Panel.TabIndex = 1;
            this.ewPanelTituloMontajes._Titulo = "Montajes";
            this.ewPanelTituloMontajes.AllowDrop = true;
            this.ewPanelTituloMontajes.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloMontajes.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloMontajes.Location = new System.Drawing.Point(12, 12);
            this.ewPanelTituloMontajes.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloMontajes.Name = "ewPanelTituloMontajes";
            this.ewPanelTituloMontajes.Size = new System.Drawing.Size(378, 240);
            this.ewPanelTituloMontajes.TabIndex = 17;
            // 
            // ewgridMontajes
            // 
            this.ewgridMontajes._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridMontajes.AllowUserToAddRows = false;
            this.ewgridMontajes.AllowUserToDeleteRows = false;
            this.ewgridMontajes.AllowUserToResizeRows = false;
            this.ewgridMontajes.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridMontajes.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridMontajes.EnableHeadersVisualStyles = false;
            this.ewgridMontajes.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgridMontajes.Location = new System.Drawing.Point(8, 34);
            this.ewgridMontajes.Name = "ewgridMontajes";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ewgridMontajes.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.ewgridMontajes.RowHeadersVisible = false;
            this.ewgridMontajes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.ewgridMontajes.Size = new System.Drawing.Size(364, 169);
            this.ewgridMontajes.TabIndex = 2;
            // 
            // ewchkDesmarcar
            // 
            this.ewchkDesmarcar._GuardarEnSettings = false;
            this.ewchkDesmarcar._OpcionConfiguracion = "";
            this.ewchkDesmarcar.AutoSize = true;
            this.ewchkDesmarcar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewchkDesmarcar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewchkDesmarcar.Location = new System.Drawing.Point(117, 209);
            this.ewchkDesmarcar.Name = "ewchkDesmarcar";
            this.ewchkDesmarcar.Size = new System.Drawing.Size(126, 20);
            this.ewchkDesmarcar.TabIndex = 20;
            this.ewchkDesmarcar.Text = "Desmarcar todos";
            this.ewchkDesmarcar.UseVisualStyleBackColor = true;
            this.ewchkDesmarcar.Click += new System.EventHandler(this.ewchkDesMarcar_Click);
            // 
            // ewchkMarcar
            // 
            this.ewchkMarcar._GuardarEnSettings = false;
            this.ewchkMarcar._OpcionConfiguracion = "";
            this.ewchkMarcar.AutoSize = true;
            this.ewchkMarcar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewchkMarcar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewchkMarcar.Location = new System.Drawing.Point(8, 209);
            this.ewchkMarcar.Name = "ewchkMarcar";
            this.ewchkMarcar.Size = new System.Drawing.Size(103, 20);
            this.ewchkMarcar.TabIndex = 19;
            this.ewchkMarcar.Text = "Marcar todos";
            this.ewchkMarcar.UseVisualStyleBackColor = true;
            this.ewchkMarcar.Click += new System.EventHandler(this.ewchkMarcar_Click);
            // 
            // btMontaje
            // 
            this.btMontaje._Tooltip = "";
            this.btMontaje.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btMontaje.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btMontaje.Image = ((System.Drawing.Image)(resources.GetObject("btMontaje.Image")));
            this.btMontaje.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btMontaje.Location = new System.Drawing.Point(20, 269);
            this.btMontaje.Name = "btMontaje";
            this.btMontaje.Size = new System.Drawing.Size(113, 44);
            this.btMontaje.TabIndex = 24;
            this.btMontaje.Text = "&Ver Montaje";
            this.btMontaje.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btMontaje.UseVisualStyleBackColor = true;
            this.btMontaje.Click += new System.EventHandler(this.btMontaje_Click);
            // 
            // btSalir
            // 
            this.btSalir._Tooltip = "";
            this.btSalir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btSalir.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btSalir.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btSalir.Image = ((System.Drawing.Image)(resources.GetObject("btSalir.Image")));
            this.btSalir.Location = new System.Drawing.Point(272, 269);
            this.btSalir.Name = "btSalir";
            this.btSalir.Size = new System.Drawing.Size(113, 44);
            this.btSalir.TabIndex = 24;
            this.btSalir.Text = "&Salir";
            this.btSalir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btSalir.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btSalir.UseVisualStyleBackColor = true;
            // 
            // btImprimir1
            // 
            this.btImprimir1._DataTable = null;
            this.btImprimir1._FieldNameOnAutosizeForze = "";
            this.btImprimir1._Filtros = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("btImprimir1._Filtros")));
            this.btImprimir1._PathFolder = "";
            this.btImprimir1._Printer = "";
            this.btImprimir1._Report = "";
            this.btImprimir1._SetFieldRandomBackColor = false;
            this.btImprimir1._TipoEtiqueta = null;
            this.btImprimir1._TipoReport = brinoria.reports.Report.TipoReport.Informe;
            this.btImprimir1._Title = "";
            this.btImprimir1._Tooltip = "";
            this.btImprimir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btImprimir1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btImprimir1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btImprimir1.Image = ((System.Drawing.Image)(resources.GetObject("btImprimir1.Image")));
            this.btImprimir1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btImprimir1.Location = new System.Drawing.Point(161, 269);
            this.btImprimir1.Name = "btImprimir1";
            this.btImprimir1.Size = new System.Drawing.Size(108, 44);
            this.btImprimir1.TabIndex = 24;
            this.btImprimir1.Text = "&Imprimir";
            this.btImprimir1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btImprimir1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btImprimir1.UseVisualStyleBackColor = true;
            this.btImprimir1._Click_Before += new brinoria.botones.Clases.btImprimir._Click_Before_Handler(this.btImprimir1__Click_Before);
            // 
            // frmMonPresu
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this.ClientSize = new System.Drawing.Size(401, 322);
            this.Controls.Add(this.btImprimir1);
            this.Controls.Add(this.btSalir);
            this.Controls.Add(this.ewPanelTituloMontajes);
            this.Controls.Add(this.btMontaje);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MinimumSize = new System.Drawing.Size(300, 0);
            this.Name = "frmMonPresu";
            this.Text = "Montajes generados";
            this.Load += new System.EventHandler(this.frmMonPresu_Load);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btMontaje, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloMontajes, 0);
            this.Controls.SetChildIndex(this.btSalir, 0);
            this.Controls.SetChildIndex(this.btImprimir1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTituloMontajes._Panel.ResumeLayout(false);
            this.ewPanelTituloMontajes._Panel.PerformLayout();
            this.ewPanelTituloMontajes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridMontajes)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloMontajes;
        private brinoria.objetos.ewgrid ewgridMontajes;
        private brinoria.objetos.ewcheckbox ewchkDesmarcar;
        private brinoria.objetos.ewcheckbox ewchkMarcar;
        private brinoria.objetos.ewbutton btMontaje;
        private brinoria.botones.btSalir btSalir;
        private brinoria.botones.Clases.btImprimir btImprimir1;
    }
}

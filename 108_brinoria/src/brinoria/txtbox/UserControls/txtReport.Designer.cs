namespace brinoria.txtbox.UserControls
{
    partial class txtReport
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mnOpciones = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reestablecerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportEstandarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportDeTallasYColoresToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportDeTallasYColoresConDesgloseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.actualizarDocumentoLocalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copiarDocumentoLocalAlServidorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewComboSelectorType = new brinoria.objetos.ewcombobox();
            this.txtFichero = new brinoria.objetos.ewtextbox();
            this.btOpciones = new brinoria.objetos.ewbutton();
            this.mnOpciones.SuspendLayout();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnOpciones
            // 
            this.mnOpciones.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editarToolStripMenuItem,
            this.reestablecerToolStripMenuItem,
            this.actualizarDocumentoLocalToolStripMenuItem,
            this.copiarDocumentoLocalAlServidorToolStripMenuItem});
            this.mnOpciones.Name = "mnOpciones";
            this.mnOpciones.Size = new System.Drawing.Size(260, 92);
            // 
            // editarToolStripMenuItem
            // 
            this.editarToolStripMenuItem.Name = "editarToolStripMenuItem";
            this.editarToolStripMenuItem.Size = new System.Drawing.Size(259, 22);
            this.editarToolStripMenuItem.Text = "Editar";
            this.editarToolStripMenuItem.Click += new System.EventHandler(this.EditarToolStripMenuItem_Click);
            // 
            // reestablecerToolStripMenuItem
            // 
            this.reestablecerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.reportEstandarToolStripMenuItem,
            this.reportDeTallasYColoresToolStripMenuItem,
            this.reportDeTallasYColoresConDesgloseToolStripMenuItem});
            this.reestablecerToolStripMenuItem.Name = "reestablecerToolStripMenuItem";
            this.reestablecerToolStripMenuItem.Size = new System.Drawing.Size(259, 22);
            this.reestablecerToolStripMenuItem.Text = "Restablecer";
            this.reestablecerToolStripMenuItem.Click += new System.EventHandler(this.RestablecerToolStripMenuItem_Click);
            // 
            // reportEstandarToolStripMenuItem
            // 
            this.reportEstandarToolStripMenuItem.Name = "reportEstandarToolStripMenuItem";
            this.reportEstandarToolStripMenuItem.Size = new System.Drawing.Size(277, 22);
            this.reportEstandarToolStripMenuItem.Text = "Report estándar";
            this.reportEstandarToolStripMenuItem.Visible = false;
            this.reportEstandarToolStripMenuItem.Click += new System.EventHandler(this.ReportEstandarToolStripMenuItem_Click);
            // 
            // reportDeTallasYColoresToolStripMenuItem
            // 
            this.reportDeTallasYColoresToolStripMenuItem.Name = "reportDeTallasYColoresToolStripMenuItem";
            this.reportDeTallasYColoresToolStripMenuItem.Size = new System.Drawing.Size(277, 22);
            this.reportDeTallasYColoresToolStripMenuItem.Text = "Report de tallas y colores";
            this.reportDeTallasYColoresToolStripMenuItem.Visible = false;
            this.reportDeTallasYColoresToolStripMenuItem.Click += new System.EventHandler(this.ReportDeTallasYColoresToolStripMenuItem_Click);
            // 
            // reportDeTallasYColoresConDesgloseToolStripMenuItem
            // 
            this.reportDeTallasYColoresConDesgloseToolStripMenuItem.Name = "reportDeTallasYColoresConDesgloseToolStripMenuItem";
            this.reportDeTallasYColoresConDesgloseToolStripMenuItem.Size = new System.Drawing.Size(277, 22);
            this.reportDeTallasYColoresConDesgloseToolStripMenuItem.Text = "Report de tallas y colores con desglose";
            this.reportDeTallasYColoresConDesgloseToolStripMenuItem.Visible = false;
            this.reportDeTallasYColoresConDesgloseToolStripMenuItem.Click += new System.EventHandler(this.ReportDeTallasYColoresConDesgloseToolStripMenuItem_Click);
            // 
            // actualizarDocumentoLocalToolStripMenuItem
            // 
            this.actualizarDocumentoLocalToolStripMenuItem.Name = "actualizarDocumentoLocalToolStripMenuItem";
            this.actualizarDocumentoLocalToolStripMenuItem.Size = new System.Drawing.Size(259, 22);
            this.actualizarDocumentoLocalToolStripMenuItem.Text = "Actualizar documento local";
            this.actualizarDocumentoLocalToolStripMenuItem.Click += new System.EventHandler(this.ActualizarToolStripMenuItem_Click);
            // 
            // copiarDocumentoLocalAlServidorToolStripMenuItem
            // 
            this.copiarDocumentoLocalAlServidorToolStripMenuItem.Name = "copiarDocumentoLocalAlServidorToolStripMenuItem";
            this.copiarDocumentoLocalAlServidorToolStripMenuItem.Size = new System.Drawing.Size(259, 22);
            this.copiarDocumentoLocalAlServidorToolStripMenuItem.Text = "Copiar documento local al servidor";
            this.copiarDocumentoLocalAlServidorToolStripMenuItem.Click += new System.EventHandler(this.CopiarToolStripMenuItem_Click);
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.AutoSize = true;
            this.ewFlowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowLayoutPanel1.Controls.Add(this.ewComboSelectorType);
            this.ewFlowLayoutPanel1.Controls.Add(this.txtFichero);
            this.ewFlowLayoutPanel1.Controls.Add(this.btOpciones);
            this.ewFlowLayoutPanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.ewFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(297, 27);
            this.ewFlowLayoutPanel1.TabIndex = 3;
            // 
            // ewComboSelectorType
            // 
            this.ewComboSelectorType._ErrorValidation = false;
            this.ewComboSelectorType._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewComboSelectorType._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewComboSelectorType._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewComboSelectorType.BackColor = System.Drawing.SystemColors.Window;
            this.ewComboSelectorType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewComboSelectorType.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewComboSelectorType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewComboSelectorType.FormattingEnabled = true;
            this.ewComboSelectorType.Items.AddRange(new object[] {
            "FRX",
            "REPORT"});
            this.ewComboSelectorType.Location = new System.Drawing.Point(1, 1);
            this.ewComboSelectorType.Margin = new System.Windows.Forms.Padding(1);
            this.ewComboSelectorType.Name = "ewComboSelectorType";
            this.ewComboSelectorType.Size = new System.Drawing.Size(75, 24);
            this.ewComboSelectorType.TabIndex = 2;
            this.ewComboSelectorType.Visible = false;
            // 
            // txtFichero
            // 
            this.txtFichero._CanChangeStyle = false;
            this.txtFichero._ErrorValidation = false;
            this.txtFichero._NoMostrarTecladoTactil = false;
            this.txtFichero._PasswordChar = '\0';
            this.txtFichero._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtFichero._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtFichero._SoloNumeros = false;
            this.txtFichero._Tactil_Teclat_Numeric = false;
            this.txtFichero._Tooltip = "";
            this.txtFichero.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtFichero.Location = new System.Drawing.Point(78, 1);
            this.txtFichero.Margin = new System.Windows.Forms.Padding(1);
            this.txtFichero.MaxLength = 10;
            this.txtFichero.Multiline = true;
            this.txtFichero.Name = "txtFichero";
            this.txtFichero.Size = new System.Drawing.Size(192, 24);
            this.txtFichero.TabIndex = 0;
            this.txtFichero.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtFichero_KeyPress);
            this.txtFichero.Validated += new System.EventHandler(this.TxtFichero_Validated);
            // 
            // btOpciones
            // 
            this.btOpciones._CanChangeStyle = true;
            this.btOpciones._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btOpciones._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btOpciones._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btOpciones._Tooltip = "";
            this.btOpciones.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btOpciones.Location = new System.Drawing.Point(272, 1);
            this.btOpciones.Margin = new System.Windows.Forms.Padding(1);
            this.btOpciones.Name = "btOpciones";
            this.btOpciones.Size = new System.Drawing.Size(24, 24);
            this.btOpciones.TabIndex = 1;
            this.btOpciones.Text = "...";
            this.btOpciones.UseVisualStyleBackColor = true;
            this.btOpciones.Click += new System.EventHandler(this.BtOpciones_Click);
            // 
            // txtReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.ewFlowLayoutPanel1);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "txtReport";
            this.Size = new System.Drawing.Size(297, 27);
            this.Load += new System.EventHandler(this.TxtReport_Load);
            this.mnOpciones.ResumeLayout(false);
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewFlowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.objetos.ewbutton btOpciones;
        private brinoria.objetos.ewtextbox txtFichero;
        private System.Windows.Forms.ContextMenuStrip mnOpciones;
        private System.Windows.Forms.ToolStripMenuItem editarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reestablecerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem actualizarDocumentoLocalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copiarDocumentoLocalAlServidorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reportEstandarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reportDeTallasYColoresToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reportDeTallasYColoresConDesgloseToolStripMenuItem;
        private brinoria.objetos.ewcombobox ewComboSelectorType;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
    }
}

namespace Instalador.Forms {
    partial class frmNoCompatible {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ewgridValidaciones = new Instalador.Clases.ewgrid();
            this.ewbLabelConfirme = new Instalador.UserControls.ewlabel();
            this.labelInformacion = new Instalador.UserControls.ewlabel();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btExportar = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridValidaciones)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btDocCancelar1.FlatAppearance.BorderSize = 0;
            this.btDocCancelar1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDocCancelar1.Location = new System.Drawing.Point(882, 409);
            this.btDocCancelar1.Size = new System.Drawing.Size(120, 42);
            this.btDocCancelar1.Text = "&Salir";
            this.btDocCancelar1.UseVisualStyleBackColor = false;
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(473, 124);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btDocAceptar1.FlatAppearance.BorderSize = 0;
            this.btDocAceptar1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDocAceptar1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btDocAceptar1.Location = new System.Drawing.Point(-300, 412);
            this.btDocAceptar1.Size = new System.Drawing.Size(166, 34);
            this.btDocAceptar1.Text = "&Continuar con actualización";
            this.btDocAceptar1.UseVisualStyleBackColor = false;
            this.btDocAceptar1.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ewgridValidaciones);
            this.panel1.Controls.Add(this.ewbLabelConfirme);
            this.panel1.Location = new System.Drawing.Point(3, 6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(999, 397);
            this.panel1.TabIndex = 52;
            // 
            // ewgridValidaciones
            // 
            this.ewgridValidaciones._ColorBorde = System.Drawing.Color.FromArgb(81, 83, 74);
            this.ewgridValidaciones._ColorDisabled = System.Drawing.Color.FromArgb(227, 227, 227);
            this.ewgridValidaciones._ColorFondoClaro = System.Drawing.Color.FromArgb(81, 83, 74);
            this.ewgridValidaciones._ColorFondoOscuro = System.Drawing.Color.FromArgb(81, 83, 74);
            this.ewgridValidaciones._ColorFuente = System.Drawing.Color.FromArgb(255, 255, 255);
            this.ewgridValidaciones._ColorResalte = System.Drawing.Color.FromArgb(81, 83, 74);
            this.ewgridValidaciones.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.ewgridValidaciones.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridValidaciones.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridValidaciones.EnableHeadersVisualStyles = false;
            this.ewgridValidaciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridValidaciones.Location = new System.Drawing.Point(3, 38);
            this.ewgridValidaciones.Name = "ewgridValidaciones";
            this.ewgridValidaciones.RowHeadersVisible = false;
            this.ewgridValidaciones.Size = new System.Drawing.Size(990, 356);
            this.ewgridValidaciones.TabIndex = 44;
            // 
            // ewbLabelConfirme
            // 
            this.ewbLabelConfirme.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbLabelConfirme.Location = new System.Drawing.Point(0, 6);
            this.ewbLabelConfirme.Name = "ewbLabelConfirme";
            this.ewbLabelConfirme.Size = new System.Drawing.Size(889, 23);
            this.ewbLabelConfirme.TabIndex = 47;
            this.ewbLabelConfirme.Text = "Confirme marcando la casilla que entiende que los ordenadores que aparecen en la lista no podrán acceder a " + Instalador.Clases.Params._NombreProducto + " si continua con la actualización";
            // 
            // labelInformacion
            // 
            this.labelInformacion.AutoSize = true;
            this.labelInformacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.labelInformacion.ForeColor = System.Drawing.Color.Black;
            this.labelInformacion.Location = new System.Drawing.Point(12, 449);
            this.labelInformacion.Name = "labelInformacion";
            this.labelInformacion.Size = new System.Drawing.Size(481, 17);
            this.labelInformacion.TabIndex = 46;
            this.labelInformacion.Text = "Ordenadores no compatibles que han accedido a " + Instalador.Clases.Params._NombreProducto + " en los últimos 60 días";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // btExportar
            // 
            this.btExportar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btExportar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btExportar.Location = new System.Drawing.Point(6, 409);
            this.btExportar.Name = "btExportar";
            this.btExportar.Size = new System.Drawing.Size(120, 37);
            this.btExportar.TabIndex = 53;
            this.btExportar.Tag = "Exportar a ASCII";
            this.btExportar.Text = "&Exportar";
            this.btExportar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btExportar.UseVisualStyleBackColor = true;
            this.btExportar.Click += new System.EventHandler(this.btExportar_Click);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.button1.Location = new System.Drawing.Point(649, 409);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(227, 42);
            this.button1.TabIndex = 54;
            this.button1.Text = "&Continuar con actualización";
            this.button1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // frmNoCompatible
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(1008, 471);
            this.ControlBox = false;
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btExportar);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelInformacion);
            this.Name = "frmNoCompatible";
            this.Text = "Ordenadores no compatibles";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmNoCompatible_FormClosing);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.labelInformacion, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.btExportar, 0);
            this.Controls.SetChildIndex(this.button1, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridValidaciones)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel panel1;
        private Instalador.Clases.ewgrid ewgridValidaciones;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private Instalador.UserControls.ewlabel labelInformacion;
        private Instalador.UserControls.ewlabel ewbLabelConfirme;
        protected System.Windows.Forms.Button btExportar;
        protected System.Windows.Forms.Button button1;
    }
}

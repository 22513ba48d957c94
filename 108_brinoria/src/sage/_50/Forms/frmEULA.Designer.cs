namespace sage._50.Forms
{
    partial class frmEULA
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEULA));
            this.talnoVanBrowser1 = new brinoria.objetos.WebView();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewcomboboxActualizaciones = new brinoria.objetos.ewcombobox();
            this.ewLinea1 = new brinoria.objetos.ewLine();
            this.ewLinea2 = new brinoria.objetos.ewLine();
            this.ewcheckboxAceptada = new brinoria.objetos.ewcheckbox();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSalir1.BackColor = System.Drawing.Color.FromArgb(65, 169, 64);
            this.btSalir1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btSalir1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btSalir1.ForeColor = System.Drawing.Color.White;
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(381, 487);
            this.btSalir1.Size = new System.Drawing.Size(99, 28);
            this.btSalir1.UseVisualStyleBackColor = false;
            // 
            // talnoVanBrowser1
            // 
            this.talnoVanBrowser1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.talnoVanBrowser1.Location = new System.Drawing.Point(12, 57);
            this.talnoVanBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.talnoVanBrowser1.Name = "talnoVanBrowser1";
            this.talnoVanBrowser1.Size = new System.Drawing.Size(468, 409);
            this.talnoVanBrowser1.TabIndex = 2;
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(9, 14);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(99, 17);
            this.ewlabel1.TabIndex = 3;
            this.ewlabel1.Text = "Actualizaciones:";
            // 
            // ewcomboboxActualizaciones
            // 
            this.ewcomboboxActualizaciones._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboboxActualizaciones._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxActualizaciones.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboboxActualizaciones.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcomboboxActualizaciones.FormattingEnabled = true;
            this.ewcomboboxActualizaciones.Location = new System.Drawing.Point(114, 12);
            this.ewcomboboxActualizaciones.Name = "ewcomboboxActualizaciones";
            this.ewcomboboxActualizaciones.Size = new System.Drawing.Size(140, 24);
            this.ewcomboboxActualizaciones.TabIndex = 4;
            this.ewcomboboxActualizaciones.SelectedIndexChanged += new System.EventHandler(this.ewcomboboxActualizaciones_SelectedIndexChanged);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewLinea1.BackColor = System.Drawing.Color.Black;
            this.ewLinea1.Location = new System.Drawing.Point(12, 46);
            this.ewLinea1.Name = "ewLinea1";
            this.ewLinea1.Size = new System.Drawing.Size(468, 1);
            this.ewLinea1.TabIndex = 5;
            // 
            // ewLinea2
            // 
            this.ewLinea2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewLinea2.BackColor = System.Drawing.Color.Black;
            this.ewLinea2.Location = new System.Drawing.Point(12, 477);
            this.ewLinea2.Name = "ewLinea2";
            this.ewLinea2.Size = new System.Drawing.Size(468, 1);
            this.ewLinea2.TabIndex = 6;
            // 
            // ewcheckboxAceptada
            // 
            this.ewcheckboxAceptada._GuardarEnSettings = false;
            this.ewcheckboxAceptada._OpcionConfiguracion = "";
            this.ewcheckboxAceptada.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewcheckboxAceptada.AutoSize = true;
            this.ewcheckboxAceptada.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcheckboxAceptada.Location = new System.Drawing.Point(12, 493);
            this.ewcheckboxAceptada.Name = "ewcheckboxAceptada";
            this.ewcheckboxAceptada.Size = new System.Drawing.Size(82, 20);
            this.ewcheckboxAceptada.TabIndex = 7;
            this.ewcheckboxAceptada.Text = "Aceptada";
            this.ewcheckboxAceptada.UseVisualStyleBackColor = true;
            this.ewcheckboxAceptada.CheckedChanged += new System.EventHandler(this.ewcheckboxAceptada_CheckedChanged);
            this.ewcheckboxAceptada.Click += new System.EventHandler(this.ewcheckboxAceptada_Click);
            // 
            // frmEULA
            // 
            this._MenuOpcionesBoton = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(492, 524);
            this.Controls.Add(this.ewcheckboxAceptada);
            this.Controls.Add(this.ewLinea2);
            this.Controls.Add(this.ewLinea1);
            this.Controls.Add(this.ewcomboboxActualizaciones);
            this.Controls.Add(this.ewlabel1);
            this.Controls.Add(this.talnoVanBrowser1);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 300);
            this.Name = "frmEULA";
            this.Text = "Contrato de licencia de uso";
            this.Shown += new System.EventHandler(this.frmEULA_Shown);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.talnoVanBrowser1, 0);
            this.Controls.SetChildIndex(this.ewlabel1, 0);
            this.Controls.SetChildIndex(this.ewcomboboxActualizaciones, 0);
            this.Controls.SetChildIndex(this.ewLinea1, 0);
            this.Controls.SetChildIndex(this.ewLinea2, 0);
            this.Controls.SetChildIndex(this.ewcheckboxAceptada, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private brinoria.objetos.WebView talnoVanBrowser1;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewcombobox ewcomboboxActualizaciones;
        private brinoria.objetos.ewLine ewLinea1;
        private brinoria.objetos.ewLine ewLinea2;
        private brinoria.objetos.ewcheckbox ewcheckboxAceptada;
    }
}

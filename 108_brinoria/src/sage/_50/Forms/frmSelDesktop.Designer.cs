namespace sage._50.Forms
{
    partial class frmSelDesktop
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelDesktop));
            this.selectorDesktopAddon = new brinoria.objetos.SelectorDesktopAddon();
            this.ewPanelTitulo = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlabelInformacion = new brinoria.objetos.ewlabel();
            this.ewbuttonRestablecer = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTitulo.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(640, 404);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(178, 227);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(515, 404);
            // 
            // selectorDesktopAddon
            // 
            this.selectorDesktopAddon._IdDesktopSeleccionado = 0;
            this.selectorDesktopAddon.BackColor = System.Drawing.Color.White;
            this.selectorDesktopAddon.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.selectorDesktopAddon.Location = new System.Drawing.Point(9, 125);
            this.selectorDesktopAddon.Margin = new System.Windows.Forms.Padding(0);
            this.selectorDesktopAddon.Name = "selectorDesktopAddon";
            this.selectorDesktopAddon.Size = new System.Drawing.Size(750, 272);
            this.selectorDesktopAddon.TabIndex = 4;
            // 
            // ewPanelTitulo
            // 
            this.ewPanelTitulo._Panel.AllowDrop = true;
            this.ewPanelTitulo._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo._Panel.Name = "_Panel";
            this.ewPanelTitulo._Panel.Size = new System.Drawing.Size(751, 28);
            this.ewPanelTitulo._Panel.TabIndex = 1;
            this.ewPanelTitulo._Titulo = "Seleccione el escritorio";
            this.ewPanelTitulo.AllowDrop = true;
            this.ewPanelTitulo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTitulo.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo.Location = new System.Drawing.Point(10, 9);
            this.ewPanelTitulo.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo.Name = "ewPanelTitulo";
            this.ewPanelTitulo.Size = new System.Drawing.Size(751, 28);
            this.ewPanelTitulo.TabIndex = 9;
            // 
            // ewlabelInformacion
            // 
            this.ewlabelInformacion.AutoSize = true;
            this.ewlabelInformacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelInformacion.Location = new System.Drawing.Point(12, 50);
            this.ewlabelInformacion.Name = "ewlabelInformacion";
            this.ewlabelInformacion.Size = new System.Drawing.Size(90, 17);
            this.ewlabelInformacion.TabIndex = 10;
            this.ewlabelInformacion.Text = "Información ...";
            // 
            // ewbuttonRestablecer
            // 
            this.ewbuttonRestablecer._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewbuttonRestablecer._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewbuttonRestablecer._Tooltip = "";
            this.ewbuttonRestablecer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewbuttonRestablecer.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonRestablecer.Location = new System.Drawing.Point(388, 404);
            this.ewbuttonRestablecer.Name = "ewbuttonRestablecer";
            this.ewbuttonRestablecer.Size = new System.Drawing.Size(120, 44);
            this.ewbuttonRestablecer.TabIndex = 11;
            this.ewbuttonRestablecer.TabStop = false;
            this.ewbuttonRestablecer.Text = "&Restablecer";
            // 
            // frmSelDesktop
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(767, 453);
            this.Controls.Add(this.ewbuttonRestablecer);
            this.Controls.Add(this.ewlabelInformacion);
            this.Controls.Add(this.ewPanelTitulo);
            this.Controls.Add(this.selectorDesktopAddon);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmSelDesktop";
            this.Text = "Seleccionar escritorio por defecto";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.selectorDesktopAddon, 0);
            this.Controls.SetChildIndex(this.ewPanelTitulo, 0);
            this.Controls.SetChildIndex(this.ewlabelInformacion, 0);
            this.Controls.SetChildIndex(this.ewbuttonRestablecer, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTitulo.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

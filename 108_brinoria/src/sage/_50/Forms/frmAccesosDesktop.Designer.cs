// Written from its callers: the designer part of frmAccesosDesktop, laid out as frmSelDesktop.
namespace sage._50.Forms
{
    partial class frmAccesosDesktop
    {
        private System.ComponentModel.IContainer components = null;

        private brinoria.objetos.SelectorDesktopAddon selectorDesktopAddon;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo;
        private brinoria.objetos.ewlabel ewlabelInformacion;
        private brinoria.objetos.ewradiobutton ewradiobuttonTotal;
        private brinoria.objetos.ewradiobutton ewradiobuttonDenegado;
        private brinoria.objetos.ewcheckbox ewcheckboxTodos;
        private brinoria.objetos.ewbutton ewbuttonTotal;
        private brinoria.objetos.ewbutton ewbuttonDenegado;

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
            this.selectorDesktopAddon = new brinoria.objetos.SelectorDesktopAddon();
            this.ewPanelTitulo = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlabelInformacion = new brinoria.objetos.ewlabel();
            this.ewradiobuttonTotal = new brinoria.objetos.ewradiobutton();
            this.ewradiobuttonDenegado = new brinoria.objetos.ewradiobutton();
            this.ewcheckboxTodos = new brinoria.objetos.ewcheckbox();
            this.ewbuttonTotal = new brinoria.objetos.ewbutton();
            this.ewbuttonDenegado = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTitulo.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(640, 404);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(178, 227);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(515, 404);
            // 
            // ewPanelTitulo
            // 
            this.ewPanelTitulo._Titulo = "Accesos a escritorios";
            this.ewPanelTitulo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewPanelTitulo.Location = new System.Drawing.Point(10, 9);
            this.ewPanelTitulo.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo.Name = "ewPanelTitulo";
            this.ewPanelTitulo.Size = new System.Drawing.Size(751, 28);
            this.ewPanelTitulo.TabIndex = 0;
            // 
            // ewlabelInformacion
            // 
            this.ewlabelInformacion.AutoSize = true;
            this.ewlabelInformacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelInformacion.Location = new System.Drawing.Point(12, 47);
            this.ewlabelInformacion.Name = "ewlabelInformacion";
            this.ewlabelInformacion.TabIndex = 1;
            // 
            // ewradiobuttonTotal
            // 
            this.ewradiobuttonTotal.AutoSize = true;
            this.ewradiobuttonTotal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewradiobuttonTotal.Location = new System.Drawing.Point(12, 75);
            this.ewradiobuttonTotal.Name = "ewradiobuttonTotal";
            this.ewradiobuttonTotal.TabIndex = 2;
            this.ewradiobuttonTotal.Text = "Escritorios con acceso total";
            // 
            // ewradiobuttonDenegado
            // 
            this.ewradiobuttonDenegado.AutoSize = true;
            this.ewradiobuttonDenegado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewradiobuttonDenegado.Location = new System.Drawing.Point(230, 75);
            this.ewradiobuttonDenegado.Name = "ewradiobuttonDenegado";
            this.ewradiobuttonDenegado.TabIndex = 3;
            this.ewradiobuttonDenegado.Text = "Escritorios con acceso denegado";
            // 
            // ewcheckboxTodos
            // 
            this.ewcheckboxTodos.AutoSize = true;
            this.ewcheckboxTodos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxTodos.Location = new System.Drawing.Point(12, 100);
            this.ewcheckboxTodos.Name = "ewcheckboxTodos";
            this.ewcheckboxTodos.TabIndex = 4;
            this.ewcheckboxTodos.Text = "Seleccionar todos";
            // 
            // selectorDesktopAddon
            // 
            this.selectorDesktopAddon.BackColor = System.Drawing.Color.White;
            this.selectorDesktopAddon.Location = new System.Drawing.Point(9, 125);
            this.selectorDesktopAddon.Margin = new System.Windows.Forms.Padding(0);
            this.selectorDesktopAddon.Name = "selectorDesktopAddon";
            this.selectorDesktopAddon.Size = new System.Drawing.Size(750, 272);
            this.selectorDesktopAddon.TabIndex = 5;
            // 
            // ewbuttonDenegado
            // 
            this.ewbuttonDenegado.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewbuttonDenegado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonDenegado.Image = brinoria.images.Properties.Resources.led_red_16;
            this.ewbuttonDenegado.Location = new System.Drawing.Point(12, 404);
            this.ewbuttonDenegado.Name = "ewbuttonDenegado";
            this.ewbuttonDenegado.Size = new System.Drawing.Size(150, 44);
            this.ewbuttonDenegado.TabIndex = 6;
            this.ewbuttonDenegado.Text = "Denegar acceso";
            this.ewbuttonDenegado.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // ewbuttonTotal
            // 
            this.ewbuttonTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewbuttonTotal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonTotal.Image = brinoria.images.Properties.Resources.led_green_16;
            this.ewbuttonTotal.Location = new System.Drawing.Point(168, 404);
            this.ewbuttonTotal.Name = "ewbuttonTotal";
            this.ewbuttonTotal.Size = new System.Drawing.Size(150, 44);
            this.ewbuttonTotal.TabIndex = 7;
            this.ewbuttonTotal.Text = "Acceso total";
            this.ewbuttonTotal.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // frmAccesosDesktop
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(767, 453);
            this.Controls.Add(this.ewbuttonTotal);
            this.Controls.Add(this.ewbuttonDenegado);
            this.Controls.Add(this.ewcheckboxTodos);
            this.Controls.Add(this.ewradiobuttonDenegado);
            this.Controls.Add(this.ewradiobuttonTotal);
            this.Controls.Add(this.ewlabelInformacion);
            this.Controls.Add(this.ewPanelTitulo);
            this.Controls.Add(this.selectorDesktopAddon);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAccesosDesktop";
            this.Text = "Accesos a escritorios";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTitulo.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

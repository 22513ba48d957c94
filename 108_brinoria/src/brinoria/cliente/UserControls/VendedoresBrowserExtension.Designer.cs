namespace brinoria.cliente.UserControls
{
    partial class VendedoresBrowserExtension
    {
        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewlabel ewlabelVendedor;
        private brinoria.objetos.ewlabel ewlblObservaciones;
        private brinoria.objetos.ewtextbox ewtxtObservaciones;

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
            this.ewlabelVendedor = new brinoria.objetos.ewlabel();
            this.ewlblObservaciones = new brinoria.objetos.ewlabel();
            this.ewtxtObservaciones = new brinoria.objetos.ewtextbox();
            this.SuspendLayout();
            // 
            // ewlabelVendedor
            // 
            this.ewlabelVendedor.AutoSize = true;
            this.ewlabelVendedor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelVendedor.Location = new System.Drawing.Point(3, 4);
            this.ewlabelVendedor.Margin = new System.Windows.Forms.Padding(0);
            this.ewlabelVendedor.Name = "ewlabelVendedor";
            this.ewlabelVendedor.Size = new System.Drawing.Size(66, 17);
            this.ewlabelVendedor.TabIndex = 9;
            this.ewlabelVendedor.Text = "Vendedor";
            // 
            // ewlblObservaciones
            // 
            this.ewlblObservaciones.AutoSize = true;
            this.ewlblObservaciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblObservaciones.Location = new System.Drawing.Point(7, 30);
            this.ewlblObservaciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewlblObservaciones.Name = "ewlblObservaciones";
            this.ewlblObservaciones.Size = new System.Drawing.Size(97, 17);
            this.ewlblObservaciones.TabIndex = 7;
            this.ewlblObservaciones.Text = "Observaciones:";
            // 
            // ewtxtObservaciones
            // 
            this.ewtxtObservaciones._CanChangeStyle = false;
            this.ewtxtObservaciones._NoMostrarTecladoTactil = false;
            this.ewtxtObservaciones._PasswordChar = '\0';
            this.ewtxtObservaciones._SoloNumeros = false;
            this.ewtxtObservaciones._Tactil_Teclat_Numeric = false;
            this.ewtxtObservaciones._Tooltip = "";
            this.ewtxtObservaciones.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtxtObservaciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtObservaciones.Location = new System.Drawing.Point(107, 30);
            this.ewtxtObservaciones.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewtxtObservaciones.Multiline = true;
            this.ewtxtObservaciones.Name = "ewtxtObservaciones";
            this.ewtxtObservaciones.ReadOnly = true;
            this.ewtxtObservaciones.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ewtxtObservaciones.Size = new System.Drawing.Size(644, 99);
            this.ewtxtObservaciones.TabIndex = 8;
            // 
            // VendedoresBrowserExtension
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewlabelVendedor);
            this.Controls.Add(this.ewlblObservaciones);
            this.Controls.Add(this.ewtxtObservaciones);
            this.Name = "VendedoresBrowserExtension";
            this.Size = new System.Drawing.Size(754, 133);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

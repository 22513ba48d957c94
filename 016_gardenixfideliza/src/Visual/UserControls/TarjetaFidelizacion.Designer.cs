namespace gardenix.fideliza.Visual.UserControls
{
    partial class TarjetaFidelizacion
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
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.txtTarjeta = new brinoria.objetos.ewtextbox();
            this.lblComentario = new brinoria.objetos.ewlabel();
            this.SuspendLayout();
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(3, 5);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(73, 17);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "Tarjeta fid.:";
            this.ewlabel1.Click += new System.EventHandler(this.ewlabel1_Click);
            // 
            // txtTarjeta
            // 
            this.txtTarjeta._CanChangeStyle = false;
            this.txtTarjeta._NoMostrarTecladoTactil = false;
            this.txtTarjeta._PasswordChar = '\0';
            this.txtTarjeta._SoloNumeros = false;
            this.txtTarjeta._Tactil_Teclat_Numeric = false;
            this.txtTarjeta.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTarjeta.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtTarjeta.Location = new System.Drawing.Point(79, 3);
            this.txtTarjeta.Name = "txtTarjeta";
            this.txtTarjeta.ReadOnly = true;
            this.txtTarjeta.Size = new System.Drawing.Size(236, 22);
            this.txtTarjeta.TabIndex = 1;
            // 
            // lblComentario
            // 
            this.lblComentario.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblComentario.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblComentario.ForeColor = System.Drawing.Color.Maroon;
            this.lblComentario.Location = new System.Drawing.Point(3, 28);
            this.lblComentario.Name = "lblComentario";
            this.lblComentario.Size = new System.Drawing.Size(312, 42);
            this.lblComentario.TabIndex = 2;
            this.lblComentario.Click += new System.EventHandler(this.lblComentario_Click);
            // 
            // TarjetaFidelizacion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.lblComentario);
            this.Controls.Add(this.txtTarjeta);
            this.Controls.Add(this.ewlabel1);
            this.Name = "TarjetaFidelizacion";
            this.Size = new System.Drawing.Size(316, 28);
            this.Resize += new System.EventHandler(this.TarjetaFidelizacion_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewtextbox txtTarjeta;
        private brinoria.objetos.ewlabel lblComentario;
    }
}

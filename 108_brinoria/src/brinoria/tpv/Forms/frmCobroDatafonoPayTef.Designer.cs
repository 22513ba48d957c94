namespace brinoria.tpv.Forms
{
    partial class frmCobroDatafonoPayTef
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
            this.ewLblPrincipal = new brinoria.objetos.ewlabel();
            this.imgTarjeta = new System.Windows.Forms.PictureBox();
            this.ewLblSecundario = new brinoria.objetos.ewlabel();
            this.imgProcesando = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgTarjeta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgProcesando)).BeginInit();
            this.SuspendLayout();
            // 
            // ewLblPrincipal
            // 
            this.ewLblPrincipal.AutoSize = true;
            this.ewLblPrincipal.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLblPrincipal.Location = new System.Drawing.Point(11, 23);
            this.ewLblPrincipal.Name = "ewLblPrincipal";
            this.ewLblPrincipal.Size = new System.Drawing.Size(302, 20);
            this.ewLblPrincipal.TabIndex = 1;
            this.ewLblPrincipal.Text = "Por favor, introduzca la tarjeta en el lector";
            // 
            // imgTarjeta
            // 
            this.imgTarjeta.BackColor = System.Drawing.Color.Transparent;
            this.imgTarjeta.Location = new System.Drawing.Point(413, 6);
            this.imgTarjeta.Name = "imgTarjeta";
            this.imgTarjeta.Size = new System.Drawing.Size(125, 125);
            this.imgTarjeta.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgTarjeta.TabIndex = 2;
            this.imgTarjeta.TabStop = false;
            // 
            // ewLblSecundario
            // 
            this.ewLblSecundario.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLblSecundario.Location = new System.Drawing.Point(11, 111);
            this.ewLblSecundario.Name = "ewLblSecundario";
            this.ewLblSecundario.Size = new System.Drawing.Size(396, 20);
            this.ewLblSecundario.TabIndex = 13;
            // 
            // imgProcesando
            // 
            this.imgProcesando.Location = new System.Drawing.Point(132, 4);
            this.imgProcesando.Name = "imgProcesando";
            this.imgProcesando.Size = new System.Drawing.Size(213, 160);
            this.imgProcesando.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgProcesando.TabIndex = 14;
            this.imgProcesando.TabStop = false;
            // 
            // frmCobroDatafonoPayTef
            // 
            this._MenuOpcionesBoton = false;
            this._MostrarAccesoFavoritos = false;
            this._MostrarAyudaF1 = false;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarGestionAccesos = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(572, 137);
            this.ControlBox = false;
            this.Controls.Add(this.ewLblSecundario);
            this.Controls.Add(this.imgTarjeta);
            this.Controls.Add(this.ewLblPrincipal);
            this.Controls.Add(this.imgProcesando);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCobroDatafonoPayTef";
            this.ShowIcon = false;
            this.Text = "Cobro con tarjeta";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgTarjeta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgProcesando)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private brinoria.objetos.ewlabel ewLblPrincipal;
        private System.Windows.Forms.PictureBox imgTarjeta;
        private brinoria.objetos.ewlabel ewLblSecundario;
        private System.Windows.Forms.PictureBox imgProcesando;
    }
}

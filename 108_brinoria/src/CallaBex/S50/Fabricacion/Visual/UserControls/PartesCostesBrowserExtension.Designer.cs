using brinoria.objetos;

namespace CallaBex.S50.Fabricacion.Visual.UserControls
{
    partial class PartesCostesBrowserExtension
    {
        private System.ComponentModel.IContainer components;
        private ewlabel ewlabel1;
        private ewlabel ewlabelNumeroParte;
        private ewlabel ewlabel2;
        private ewlabel ewlabelTipoYNombre;
        private ewlabel ewlabel3;
        private ewtextbox ewtextboxOservaciones;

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
            this.ewlabel1 = new ewlabel();
            this.ewlabelNumeroParte = new ewlabel();
            this.ewlabel2 = new ewlabel();
            this.ewlabelTipoYNombre = new ewlabel();
            this.ewlabel3 = new ewlabel();
            this.ewtextboxOservaciones = new ewtextbox();
            this.SuspendLayout();
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(3, 0);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(62, 17);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "Nº parte:";
            // 
            // ewlabelNumeroParte
            // 
            this.ewlabelNumeroParte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelNumeroParte.Location = new System.Drawing.Point(71, 0);
            this.ewlabelNumeroParte.Name = "ewlabelNumeroParte";
            this.ewlabelNumeroParte.Size = new System.Drawing.Size(68, 17);
            this.ewlabelNumeroParte.TabIndex = 1;
            // 
            // ewlabel2
            // 
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(145, 0);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(72, 17);
            this.ewlabel2.TabIndex = 2;
            this.ewlabel2.Text = "Tipo coste:";
            // 
            // ewlabelTipoYNombre
            // 
            this.ewlabelTipoYNombre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelTipoYNombre.Location = new System.Drawing.Point(223, 0);
            this.ewlabelTipoYNombre.Name = "ewlabelTipoYNombre";
            this.ewlabelTipoYNombre.Size = new System.Drawing.Size(352, 17);
            this.ewlabelTipoYNombre.TabIndex = 3;
            // 
            // ewlabel3
            // 
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(3, 29);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(97, 17);
            this.ewlabel3.TabIndex = 4;
            this.ewlabel3.Text = "Observaciones:";
            // 
            // ewtextboxOservaciones
            // 
            this.ewtextboxOservaciones._CanChangeStyle = false;
            this.ewtextboxOservaciones._ErrorValidation = false;
            this.ewtextboxOservaciones._NoMostrarTecladoTactil = false;
            this.ewtextboxOservaciones._PasswordChar = '\0';
            this.ewtextboxOservaciones._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtextboxOservaciones._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtextboxOservaciones._SoloNumeros = false;
            this.ewtextboxOservaciones._Tactil_Teclat_Numeric = false;
            this.ewtextboxOservaciones._Tooltip = "";
            this.ewtextboxOservaciones.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtextboxOservaciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxOservaciones.Location = new System.Drawing.Point(117, 26);
            this.ewtextboxOservaciones.Multiline = true;
            this.ewtextboxOservaciones.Name = "ewtextboxOservaciones";
            this.ewtextboxOservaciones.Size = new System.Drawing.Size(792, 150);
            this.ewtextboxOservaciones.TabIndex = 5;
            // 
            // PartesCostesBrowserExtension
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewtextboxOservaciones);
            this.Controls.Add(this.ewlabel3);
            this.Controls.Add(this.ewlabelTipoYNombre);
            this.Controls.Add(this.ewlabel2);
            this.Controls.Add(this.ewlabelNumeroParte);
            this.Controls.Add(this.ewlabel1);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.Name = "PartesCostesBrowserExtension";
            this.Size = new System.Drawing.Size(912, 179);
            this.Resize += new System.EventHandler(this.AlbaranCompraBrowserExtension_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

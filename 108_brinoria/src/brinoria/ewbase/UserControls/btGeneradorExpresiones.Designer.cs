namespace brinoria.ewbase.UserControls
{
    partial class btGeneradorExpresiones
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
            this.ewbutton1 = new brinoria.objetos.ewbutton();
            this.SuspendLayout();
            // 
            // ewbutton1
            // 
            this.ewbutton1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbutton1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewbutton1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewbutton1._Tooltip = "";
            this.ewbutton1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewbutton1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbutton1.Location = new System.Drawing.Point(0, 0);
            this.ewbutton1.Margin = new System.Windows.Forms.Padding(0);
            this.ewbutton1.Name = "ewbutton1";
            this.ewbutton1.Size = new System.Drawing.Size(155, 32);
            this.ewbutton1.TabIndex = 0;
            this.ewbutton1.Text = "Generar expresión";
            this.ewbutton1.UseVisualStyleBackColor = true;
            this.ewbutton1.Click += new System.EventHandler(this.ewGenerador_Click);
            // 
            // btGeneradorExpresiones
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewbutton1);
            this.Name = "btGeneradorExpresiones";
            this.Size = new System.Drawing.Size(155, 32);
            this.ResumeLayout(false);
        }

        private brinoria.objetos.ewbutton ewbutton1;
    }
}

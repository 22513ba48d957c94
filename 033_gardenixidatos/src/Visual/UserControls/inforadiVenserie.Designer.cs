namespace gardenix.idatos.Visual.UserControls
{
    partial class inforadiVenserie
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
            this.ewlblAyudaLogico = new brinoria.objetos.ewlabel();
            this.txtGarantia = new brinoria.objetos.ewnumericupdown();
            this.ewlblGarantia = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this.txtGarantia)).BeginInit();
            this.SuspendLayout();
            // 
            // ewlblAyudaLogico
            // 
            this.ewlblAyudaLogico._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlblAyudaLogico.AutoSize = true;
            this.ewlblAyudaLogico.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblAyudaLogico.Location = new System.Drawing.Point(25, 15);
            this.ewlblAyudaLogico.Name = "ewlblAyudaLogico";
            this.ewlblAyudaLogico.Size = new System.Drawing.Size(0, 17);
            this.ewlblAyudaLogico.TabIndex = 9;
            // 
            // txtGarantia
            // 
            this.txtGarantia._DescripcionError = "";
            this.txtGarantia._DescripcionOpcional = null;
            this.txtGarantia._EditMode = false;
            this.txtGarantia._ErrorValidation = false;
            this.txtGarantia._EsOpcionalConfigUser = false;
            this.txtGarantia._PermitirConfigUser = true;
            this.txtGarantia._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtGarantia._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtGarantia._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.txtGarantia._ReadOnly = false;
            this.txtGarantia._SelectOnEntry = false;
            this.txtGarantia._Tooltip = "";
            this.txtGarantia._UsuarioPermiteConfigUser = false;
            this.txtGarantia.BackColor = System.Drawing.SystemColors.Window;
            this.txtGarantia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtGarantia.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtGarantia.Location = new System.Drawing.Point(155, 42);
            this.txtGarantia.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.txtGarantia.Name = "txtGarantia";
            this.txtGarantia.Size = new System.Drawing.Size(80, 24);
            this.txtGarantia.TabIndex = 6;
            this.txtGarantia.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtGarantia.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtGarantia.ValueChanged += new System.EventHandler(this.txtGarantia_ValueChanged);
            // 
            // ewlblGarantia
            // 
            this.ewlblGarantia._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlblGarantia.AutoSize = true;
            this.ewlblGarantia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblGarantia.Location = new System.Drawing.Point(25, 45);
            this.ewlblGarantia.Name = "ewlblGarantia";
            this.ewlblGarantia.Size = new System.Drawing.Size(88, 17);
            this.ewlblGarantia.TabIndex = 5;
            this.ewlblGarantia.Text = "Días garantia:";
            // 
            // inforadiVenserie
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewlblAyudaLogico);
            this.Controls.Add(this.txtGarantia);
            this.Controls.Add(this.ewlblGarantia);
            this.Name = "inforadiVenserie";
            this.Size = new System.Drawing.Size(720, 90);
            ((System.ComponentModel.ISupportInitialize)(this.txtGarantia)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private brinoria.objetos.ewlabel ewlblAyudaLogico;
        private brinoria.objetos.ewnumericupdown txtGarantia;
        private brinoria.objetos.ewlabel ewlblGarantia;
    }
}

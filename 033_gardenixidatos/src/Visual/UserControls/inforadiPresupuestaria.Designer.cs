namespace gardenix.idatos.Visual.UserControls
{
    partial class inforadiPresupuestaria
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
            this.ewchkAsignar = new brinoria.objetos.ewcheckbox();
            this.SuspendLayout();
            // 
            // ewchkAsignar
            // 
            this.ewchkAsignar._DescripcionError = "";
            this.ewchkAsignar._DescripcionOpcional = null;
            this.ewchkAsignar._EditMode = false;
            this.ewchkAsignar._EsOpcionalConfigUser = false;
            this.ewchkAsignar._GuardarEnSettings = false;
            this.ewchkAsignar._OpcionConfiguracion = "";
            this.ewchkAsignar._PermitirConfigUser = true;
            this.ewchkAsignar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkAsignar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkAsignar._UsuarioPermiteConfigUser = false;
            this.ewchkAsignar.AutoSize = true;
            this.ewchkAsignar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkAsignar.Location = new System.Drawing.Point(25, 13);
            this.ewchkAsignar.Name = "ewchkAsignar";
            this.ewchkAsignar.Size = new System.Drawing.Size(431, 21);
            this.ewchkAsignar.TabIndex = 8;
            this.ewchkAsignar.Text = "Asignar planes y niveles analíticos configurados en cuentas contables";
            this.ewchkAsignar.UseVisualStyleBackColor = true;
            this.ewchkAsignar.CheckedChanged += new System.EventHandler(this.ewchkAsignar_CheckedChanged);
            // 
            // inforadiPresupuestaria
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewchkAsignar);
            this.Name = "inforadiPresupuestaria";
            this.Size = new System.Drawing.Size(720, 90);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private brinoria.objetos.ewcheckbox ewchkAsignar;
    }
}

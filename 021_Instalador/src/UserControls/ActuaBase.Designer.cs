namespace Instalador.UserControls
{
    partial class ActuaBase
    {
        private void InitializeComponent()
        {
            this.ewLabelTitulo = new System.Windows.Forms.Label();
            this.lblTitulo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ewLabelTitulo
            // 
            this.ewLabelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewLabelTitulo.Name = "ewLabelTitulo";
            this.ewLabelTitulo.Size = new System.Drawing.Size(100, 23);
            this.ewLabelTitulo.TabIndex = 0;
            // 
            // lblTitulo
            // 
            this.lblTitulo.Font = new System.Drawing.Font("Segoe UI", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitulo.Location = new System.Drawing.Point(35, 47);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(619, 37);
            this.lblTitulo.TabIndex = 1;
            this.lblTitulo.Text = "Instalación";
            // 
            // ActuaBase
            // 
            this.Controls.Add(this.lblTitulo);
            this.Name = "ActuaBase";
            this.Size = new System.Drawing.Size(537, 352);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label ewLabelTitulo;
        private System.Windows.Forms.Label lblTitulo;
    }
}

namespace brinoria.txtbox.UserControls
{
    partial class opgPendientesPagadasTodas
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
            this.ewradPendientes = new brinoria.objetos.ewradiobutton();
            this.ewradPagadas = new brinoria.objetos.ewradiobutton();
            this.ewradTodas = new brinoria.objetos.ewradiobutton();
            this.SuspendLayout();
            // 
            // ewradPendientes
            // 
            this.ewradPendientes.AutoSize = true;
            this.ewradPendientes.Checked = true;
            this.ewradPendientes.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewradPendientes.Location = new System.Drawing.Point(0, 2);
            this.ewradPendientes.Name = "ewradPendientes";
            this.ewradPendientes.Size = new System.Drawing.Size(91, 20);
            this.ewradPendientes.TabIndex = 0;
            this.ewradPendientes.TabStop = true;
            this.ewradPendientes.Text = "Pendientes";
            this.ewradPendientes.UseVisualStyleBackColor = true;
            // 
            // ewradPagadas
            // 
            this.ewradPagadas.AutoSize = true;
            this.ewradPagadas.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewradPagadas.Location = new System.Drawing.Point(95, 2);
            this.ewradPagadas.Name = "ewradPagadas";
            this.ewradPagadas.Size = new System.Drawing.Size(77, 20);
            this.ewradPagadas.TabIndex = 1;
            this.ewradPagadas.TabStop = true;
            this.ewradPagadas.Text = "Pagadas";
            this.ewradPagadas.UseVisualStyleBackColor = true;
            this.ewradPagadas.CheckedChanged += new System.EventHandler(this.ewradPagadas_CheckedChanged);
            // 
            // ewradTodas
            // 
            this.ewradTodas.AutoSize = true;
            this.ewradTodas.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewradTodas.Location = new System.Drawing.Point(180, 2);
            this.ewradTodas.Name = "ewradTodas";
            this.ewradTodas.Size = new System.Drawing.Size(60, 20);
            this.ewradTodas.TabIndex = 2;
            this.ewradTodas.Text = "Todas";
            this.ewradTodas.UseVisualStyleBackColor = true;
            // 
            // opgPendientesPagadasTodas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewradPendientes);
            this.Controls.Add(this.ewradPagadas);
            this.Controls.Add(this.ewradTodas);
            this.Name = "opgPendientesPagadasTodas";
            this.Size = new System.Drawing.Size(275, 25);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private brinoria.objetos.ewradiobutton ewradPendientes;
        private brinoria.objetos.ewradiobutton ewradPagadas;
        private brinoria.objetos.ewradiobutton ewradTodas;
    }
}

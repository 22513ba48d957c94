namespace brinoria.txtbox.UserControls
{
    partial class opgAgrupadoDesglosado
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
            this.ewradDesglosado = new brinoria.objetos.ewradiobutton();
            this.ewradAgrupado = new brinoria.objetos.ewradiobutton();
            this.SuspendLayout();
            // 
            // ewradDesglosado
            // 
            this.ewradDesglosado.AutoSize = true;
            this.ewradDesglosado.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewradDesglosado.Location = new System.Drawing.Point(68, 2);
            this.ewradDesglosado.Name = "ewradDesglosado";
            this.ewradDesglosado.Size = new System.Drawing.Size(94, 20);
            this.ewradDesglosado.TabIndex = 1;
            this.ewradDesglosado.Text = "Desglosado";
            this.ewradDesglosado.UseVisualStyleBackColor = true;
            // 
            // ewradAgrupado
            // 
            this.ewradAgrupado.AutoSize = true;
            this.ewradAgrupado.Checked = true;
            this.ewradAgrupado.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewradAgrupado.Location = new System.Drawing.Point(0, 2);
            this.ewradAgrupado.Name = "ewradAgrupado";
            this.ewradAgrupado.Size = new System.Drawing.Size(81, 20);
            this.ewradAgrupado.TabIndex = 0;
            this.ewradAgrupado.TabStop = true;
            this.ewradAgrupado.Text = "Agrupado";
            this.ewradAgrupado.UseVisualStyleBackColor = true;
            // 
            // opgAgrupadoDesglosado
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewradDesglosado);
            this.Controls.Add(this.ewradAgrupado);
            this.Name = "opgAgrupadoDesglosado";
            this.Size = new System.Drawing.Size(220, 25);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private brinoria.objetos.ewradiobutton ewradAgrupado;
        private brinoria.objetos.ewradiobutton ewradDesglosado;
    }
}

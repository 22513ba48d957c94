namespace brinoria.formul.UserControls
{
    partial class ctDocBeneficio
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.ewlabelAviso = new brinoria.objetos.ewlabel();
            this.ewlabelLinea = new brinoria.objetos.ewlabel();
            this.ewlabelUnitario = new brinoria.objetos.ewlabel();
            this.SuspendLayout();
            // 
            // ewlabelAviso
            // 
            this.ewlabelAviso.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabelAviso.AutoSize = true;
            this.ewlabelAviso.BackColor = System.Drawing.Color.Transparent;
            this.ewlabelAviso.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabelAviso.Location = new System.Drawing.Point(415, 1);
            this.ewlabelAviso.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.ewlabelAviso.Name = "ewlabelAviso";
            this.ewlabelAviso.Size = new System.Drawing.Size(82, 16);
            this.ewlabelAviso.TabIndex = 1;
            this.ewlabelAviso.Text = "ewlabelAviso";
            this.ewlabelAviso.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ewlabelLinea
            // 
            this.ewlabelLinea.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabelLinea.AutoSize = true;
            this.ewlabelLinea.BackColor = System.Drawing.Color.Transparent;
            this.ewlabelLinea.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabelLinea.Location = new System.Drawing.Point(198, 1);
            this.ewlabelLinea.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.ewlabelLinea.Name = "ewlabelLinea";
            this.ewlabelLinea.Size = new System.Drawing.Size(82, 16);
            this.ewlabelLinea.TabIndex = 2;
            this.ewlabelLinea.Text = "ewlabelLinea";
            this.ewlabelLinea.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ewlabelUnitario
            // 
            this.ewlabelUnitario.AutoSize = true;
            this.ewlabelUnitario.BackColor = System.Drawing.Color.Transparent;
            this.ewlabelUnitario.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabelUnitario.Location = new System.Drawing.Point(3, 1);
            this.ewlabelUnitario.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.ewlabelUnitario.Name = "ewlabelUnitario";
            this.ewlabelUnitario.Size = new System.Drawing.Size(95, 16);
            this.ewlabelUnitario.TabIndex = 4;
            this.ewlabelUnitario.Text = "ewlabelUnitario";
            this.ewlabelUnitario.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ctDocBeneficio
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LemonChiffon;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.ewlabelAviso);
            this.Controls.Add(this.ewlabelUnitario);
            this.Controls.Add(this.ewlabelLinea);
            this.Font = new System.Drawing.Font("Arial", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ctDocBeneficio";
            this.Size = new System.Drawing.Size(500, 17);
            this.Load += new System.EventHandler(this.ctDocBeneficio_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.objetos.ewlabel ewlabelAviso;
        private brinoria.objetos.ewlabel ewlabelLinea;
        private brinoria.objetos.ewlabel ewlabelUnitario;
    }
}

namespace gardenix.services.Visual.Forms
{
    partial class frmServicesWizard
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // ewProgressBar
            // 
            this.ewProgressBar.Location = new System.Drawing.Point(17, 27);
            this.ewProgressBar.Size = new System.Drawing.Size(244, 23);
            // 
            // frmServicesWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimumSize = new System.Drawing.Size(1024, 600);
            this.Name = "frmServicesWizard";
            this.Text = "frmServicesWizard";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

namespace brinoria.epad.UserControls
{
    partial class epadsign
    {
        private System.ComponentModel.IContainer components =
            null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    


        #region Código generado por el Diseñador de componentes
        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar 
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(epadsign));
            this.epad = new AxeSign3.AxesCapture();
            ((System.ComponentModel.ISupportInitialize)(this.epad)).BeginInit();
            this.SuspendLayout();
            // 
            // epad
            // 
            this.epad.Enabled = true;
            this.epad.Location = new System.Drawing.Point(0, 0);
            this.epad.Name = "epad";
            this.epad.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("epad.OcxState")));
            this.epad.Size = new System.Drawing.Size(336, 166);
            this.epad.TabIndex = 1;
            this.epad.SignCompleteStatus += new AxeSign3._ICaptureEvents_SignCompleteStatusEventHandler(this.epad_SignCompleteStatus);
            // 
            // epadsign
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.epad);
            this.Name = "epadsign";
            this.Size = new System.Drawing.Size(336, 180);
            ((System.ComponentModel.ISupportInitialize)(this.epad)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private AxeSign3.AxesCapture epad;
    }
}

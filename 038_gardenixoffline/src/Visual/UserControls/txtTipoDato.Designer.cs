using System.ComponentModel;

namespace gardenix.offline.Visual.UserControls
{
    partial class txtTipoDato
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        ///   Método necesario para admitir el Diseñador. No se puede modificar
        ///   el contenido de este método con el editor de código.
        /// </summary>

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // txtTipoDato
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "txtTipoDato";
            this.Size = new System.Drawing.Size(330, 25);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

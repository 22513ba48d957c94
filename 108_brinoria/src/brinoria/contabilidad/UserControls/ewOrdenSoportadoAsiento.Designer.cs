namespace brinoria.contabilidad.UserControls
{
    partial class ewOrdenSoportadoAsiento
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewNUDSoportado = new brinoria.objetos.ewnumericupdown();
            ((System.ComponentModel.ISupportInitialize)(this.ewNUDSoportado)).BeginInit();
            this.SuspendLayout();
            // 
            // ewNUDSoportado
            // 
            this.ewNUDSoportado._ReadOnly = false;
            this.ewNUDSoportado._SelectOnEntry = false;
            this.ewNUDSoportado.DecimalPlaces = 2;
            this.ewNUDSoportado.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewNUDSoportado.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewNUDSoportado.Location = new System.Drawing.Point(0, 0);
            this.ewNUDSoportado.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            131072});
            this.ewNUDSoportado.Minimum = new decimal(new int[] {
            99999,
            0,
            0,
            -2147352576});
            this.ewNUDSoportado.Name = "ewNUDSoportado";
            this.ewNUDSoportado.Size = new System.Drawing.Size(170, 25);
            this.ewNUDSoportado.TabIndex = 1;
            this.ewNUDSoportado.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewNUDSoportado.ThousandsSeparator = true;
            this.ewNUDSoportado.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewOrdenSoportadoAsiento
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewNUDSoportado);
            this.Name = "ewOrdenSoportadoAsiento";
            this.Size = new System.Drawing.Size(170, 25);
            ((System.ComponentModel.ISupportInitialize)(this.ewNUDSoportado)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewnumericupdown ewNUDSoportado;
    }
}

namespace gardenix.idatos.Visual.UserControls
{
    partial class inforadiAyuda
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
            this.ewlblAyuda = new brinoria.objetos.ewlabel();
            this.SuspendLayout();
            // 
            // ewlblAyuda
            // 
            this.ewlblAyuda._Localizacion = ((brinoria.interficies.LocalizacionOpcion)(1));
            this.ewlblAyuda.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblAyuda.Location = new System.Drawing.Point(25, 13);
            this.ewlblAyuda.Name = "ewlblAyuda";
            this.ewlblAyuda.Size = new System.Drawing.Size(675, 90);
            this.ewlblAyuda.TabIndex = 7;
            // 
            // inforadiAyuda
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewlblAyuda);
            this.Name = "inforadiAyuda";
            this.Size = new System.Drawing.Size(720, 122);
            this.ResumeLayout(false);
        }

        #endregion

        private brinoria.objetos.ewlabel ewlblAyuda;
    }
}

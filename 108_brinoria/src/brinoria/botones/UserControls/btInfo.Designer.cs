namespace brinoria.botones.UserControls
{
    partial class btInfo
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
            this.ewBtInfo = new brinoria.objetos.ewbutton();
            this.SuspendLayout();
            // 
            // ewBtInfo
            // 
            this.ewBtInfo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewBtInfo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewBtInfo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewBtInfo._Tooltip = "";
            this.ewBtInfo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewBtInfo.Location = new System.Drawing.Point(0, 0);
            this.ewBtInfo.Margin = new System.Windows.Forms.Padding(0);
            this.ewBtInfo.Name = "ewBtInfo";
            this.ewBtInfo.Size = new System.Drawing.Size(26, 26);
            this.ewBtInfo.TabIndex = 0;
            this.ewBtInfo.TabStop = false;
            this.ewBtInfo.UseVisualStyleBackColor = true;
            // 
            // btInfo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewBtInfo);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "btInfo";
            this.Size = new System.Drawing.Size(27, 27);
            this.ResumeLayout(false);
        }

        private brinoria.objetos.ewbutton ewBtInfo;
    }
}

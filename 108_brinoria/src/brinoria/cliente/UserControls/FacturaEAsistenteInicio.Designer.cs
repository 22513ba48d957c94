namespace brinoria.cliente.UserControls
{
    partial class FacturaEAsistenteInicio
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FacturaEAsistenteInicio));
            this.ewLabelDesc1 = new brinoria.objetos.ewlabel();
            this.ewLabelConf = new brinoria.objetos.ewlabel();
            this.ewLabelTitulo = new brinoria.objetos.ewlabel();
            this.SuspendLayout();
            // 
            // ewLabelDesc1
            // 
            this.ewLabelDesc1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelDesc1.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelDesc1.Location = new System.Drawing.Point(16, 76);
            this.ewLabelDesc1.Name = "ewLabelDesc1";
            this.ewLabelDesc1.Size = new System.Drawing.Size(698, 427);
            this.ewLabelDesc1.TabIndex = 5;
            this.ewLabelDesc1.Text = resources.GetString("ewLabelDesc1.Text");
            // 
            // ewLabelConf
            // 
            this.ewLabelConf._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelConf.AutoSize = true;
            this.ewLabelConf.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelConf.Location = new System.Drawing.Point(15, 18);
            this.ewLabelConf.Name = "ewLabelConf";
            this.ewLabelConf.Size = new System.Drawing.Size(544, 32);
            this.ewLabelConf.TabIndex = 0;
            this.ewLabelConf.Text = "Bienvenid@ al asistente de Factura electrónica";
            // 
            // ewLabelTitulo
            // 
            this.ewLabelTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewLabelTitulo.Name = "ewLabelTitulo";
            this.ewLabelTitulo.Size = new System.Drawing.Size(100, 23);
            this.ewLabelTitulo.TabIndex = 0;
            // 
            // FacturaEAsistenteInicio
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ewLabelDesc1);
            this.Controls.Add(this.ewLabelConf);
            this.Name = "FacturaEAsistenteInicio";
            this.Size = new System.Drawing.Size(773, 553);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private brinoria.objetos.ewlabel ewLabelTitulo;
        private brinoria.objetos.ewlabel ewLabelConf;
        private brinoria.objetos.ewlabel ewLabelDesc1;
    }
}

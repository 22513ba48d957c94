namespace brinoria.objetos.UserControls
{
    partial class ConfiguracionTarifasAutomaticas
    {
        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.ewRecuadro ewRecuadro;
        private brinoria.objetos.ewlabel lblTarifa;
        private brinoria.objetos.ewlabel lblMargen;
        public brinoria.txtbox.UserControls.txtTcp _TarifaAutomatica;
        public brinoria.objetos.ewTpc _Margen;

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
            this.ewRecuadro = new brinoria.objetos.ewRecuadro();
            this.lblTarifa = new brinoria.objetos.ewlabel();
            this.lblMargen = new brinoria.objetos.ewlabel();
            this._TarifaAutomatica = new brinoria.txtbox.UserControls.txtTcp();
            this._Margen = new brinoria.objetos.ewTpc();
            this.ewRecuadro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._Margen)).BeginInit();
            this.SuspendLayout();
            // 
            // ewRecuadro
            // 
            this.ewRecuadro.Controls.Add(this.lblTarifa);
            this.ewRecuadro.Controls.Add(this._TarifaAutomatica);
            this.ewRecuadro.Controls.Add(this.lblMargen);
            this.ewRecuadro.Controls.Add(this._Margen);
            this.ewRecuadro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewRecuadro.Name = "ewRecuadro";
            this.ewRecuadro.TabIndex = 0;
            this.ewRecuadro.TabStop = false;
            this.ewRecuadro.Text = "Tarifa automática";
            // 
            // lblTarifa
            // 
            this.lblTarifa.AutoSize = true;
            this.lblTarifa.Location = new System.Drawing.Point(12, 30);
            this.lblTarifa.Name = "lblTarifa";
            this.lblTarifa.Text = "Tarifa";
            // 
            // _TarifaAutomatica
            // 
            this._TarifaAutomatica.Location = new System.Drawing.Point(150, 26);
            this._TarifaAutomatica.Name = "_TarifaAutomatica";
            this._TarifaAutomatica.Size = new System.Drawing.Size(400, 22);
            this._TarifaAutomatica.TabIndex = 0;
            // 
            // lblMargen
            // 
            this.lblMargen.AutoSize = true;
            this.lblMargen.Location = new System.Drawing.Point(12, 64);
            this.lblMargen.Name = "lblMargen";
            this.lblMargen.Text = "% Margen";
            // 
            // _Margen
            // 
            this._Margen.Location = new System.Drawing.Point(150, 60);
            this._Margen.Name = "_Margen";
            this._Margen.Size = new System.Drawing.Size(80, 22);
            this._Margen.TabIndex = 1;
            // 
            // ConfiguracionTarifasAutomaticas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewRecuadro);
            this.Name = "ConfiguracionTarifasAutomaticas";
            this.Size = new System.Drawing.Size(694, 106);
            this.ewRecuadro.ResumeLayout(false);
            this.ewRecuadro.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._Margen)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

namespace brinoria.objetos.UserControls
{
    partial class SelectorApariencia
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
        public brinoria.txtbox.UserControls.txtSelColor _oTxtSelBackColor;
        public brinoria.txtbox.UserControls.txtSelColor _oTxtSelForeColor;
        public brinoria.txtbox.txtSelFuente _oTxtSelFuente;
        public brinoria.txtbox.UserControls.txtSelFichero _oTxtSelFichero;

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
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this._oTxtSelBackColor = new brinoria.txtbox.UserControls.txtSelColor();
            this._oTxtSelForeColor = new brinoria.txtbox.UserControls.txtSelColor();
            this._oTxtSelFuente = new brinoria.txtbox.txtSelFuente();
            this._oTxtSelFichero = new brinoria.txtbox.UserControls.txtSelFichero();
            this.flowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.AutoSize = true;
            this.flowLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel.Controls.Add(this._oTxtSelBackColor);
            this.flowLayoutPanel.Controls.Add(this._oTxtSelForeColor);
            this.flowLayoutPanel.Controls.Add(this._oTxtSelFuente);
            this.flowLayoutPanel.Controls.Add(this._oTxtSelFichero);
            this.flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.Size = new System.Drawing.Size(560, 36);
            this.flowLayoutPanel.TabIndex = 0;
            // 
            // _oTxtSelBackColor
            // 
            this._oTxtSelBackColor._Texto = "Color de fondo";
            this._oTxtSelBackColor.Name = "_oTxtSelBackColor";
            this._oTxtSelBackColor.Size = new System.Drawing.Size(130, 30);
            this._oTxtSelBackColor.TabIndex = 0;
            // 
            // _oTxtSelForeColor
            // 
            this._oTxtSelForeColor._Texto = "Color de la fuente";
            this._oTxtSelForeColor.Name = "_oTxtSelForeColor";
            this._oTxtSelForeColor.Size = new System.Drawing.Size(140, 30);
            this._oTxtSelForeColor.TabIndex = 1;
            // 
            // _oTxtSelFuente
            // 
            this._oTxtSelFuente.Name = "_oTxtSelFuente";
            this._oTxtSelFuente.Size = new System.Drawing.Size(130, 30);
            this._oTxtSelFuente.TabIndex = 2;
            // 
            // _oTxtSelFichero
            // 
            this._oTxtSelFichero.Name = "_oTxtSelFichero";
            this._oTxtSelFichero.Size = new System.Drawing.Size(140, 30);
            this._oTxtSelFichero.TabIndex = 3;
            // 
            // SelectorApariencia
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel);
            this.Name = "SelectorApariencia";
            this.Size = new System.Drawing.Size(560, 36);
            this.flowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

namespace brinoria.formul.Forms
{
    partial class frmSeleccionarDocumentos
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
            this.ewCheckBoxSel = new brinoria.objetos.ewcheckbox();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.AutoSize = true;
            this.btDocCancelar1.Image = null;
            this.btDocCancelar1.Location = new System.Drawing.Point(646, 402);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(667, 402);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.AutoSize = true;
            this.btDocAceptar1.Image = null;
            this.btDocAceptar1.Location = new System.Drawing.Point(522, 402);
            // 
            // ewCheckBoxSel
            // 
            this.ewCheckBoxSel._GuardarEnSettings = false;
            this.ewCheckBoxSel._OpcionConfiguracion = "";
            this.ewCheckBoxSel.AutoSize = true;
            this.ewCheckBoxSel.Checked = true;
            this.ewCheckBoxSel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewCheckBoxSel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewCheckBoxSel.Location = new System.Drawing.Point(12, 415);
            this.ewCheckBoxSel.Name = "ewCheckBoxSel";
            this.ewCheckBoxSel.Size = new System.Drawing.Size(126, 20);
            this.ewCheckBoxSel.TabIndex = 6;
            this.ewCheckBoxSel.Text = "Desmarcar todos";
            this.ewCheckBoxSel.UseVisualStyleBackColor = true;
            this.ewCheckBoxSel.CheckedChanged += new System.EventHandler(this.ewCheckBoxSel_CheckedChanged);
            // 
            // frmSeleccionarDocumentos
            // 
            this._NivelAcceso = _TiposAccesosPantalla.Completo;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(769, 450);
            this.Controls.Add(this.ewCheckBoxSel);
            this.Name = "frmSeleccionarDocumentos";
            this.Text = "";
            this._GridCellClickEvent += new Seleccionar._GridCellClick(this.frmSeleccionarDocumentos__GridCellClickEvent);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.ewCheckBoxSel, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private brinoria.objetos.ewcheckbox ewCheckBoxSel;
    }
}

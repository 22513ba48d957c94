namespace brinoria.epad.Forms
{
    partial class frm_ePad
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

    


        #region código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.epadsign = new brinoria.epad.UserControls.epadsign();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(231, 169);
            this.btDocCancelar1.Visible = false;
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(252, 169);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(106, 169);
            this.btDocAceptar1.Visible = false;
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel1.Location = new System.Drawing.Point(7, 9);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(197, 30);
            this.ewlabel1.TabIndex = 4;
            this.ewlabel1.Text = "Esperando firma ...";
            // 
            // epadsign
            // 
            this.epadsign.Location = new System.Drawing.Point(13, 45);
            this.epadsign.Name = "epadsign";
            this.epadsign.Size = new System.Drawing.Size(336, 166);
            this.epadsign.TabIndex = 5;
            this.epadsign.SignComplete += new brinoria.epad.UserControls.epadsign.SignComplete_Handler(this.epadsign_SignComplete);
            // 
            // _MostrarAccesoFavoritos
            // 
            base._MostrarAccesoFavoritos = false;

            // 
            // frm_ePad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 222);
            this.ControlBox = false;
            this.Controls.Add(this.epadsign);
            this.Controls.Add(this.ewlabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frm_ePad";
            this.Text = "Escanear firma";
            this.Shown += new System.EventHandler(this.frm_ePad_Shown);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewlabel1, 0);
            this.Controls.SetChildIndex(this.epadsign, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.epad.UserControls.epadsign epadsign;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    }
}

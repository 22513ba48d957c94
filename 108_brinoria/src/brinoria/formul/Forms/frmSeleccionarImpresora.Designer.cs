namespace brinoria.formul.Forms
{
    partial class frmSeleccionarImpresora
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSeleccionarImpresora));
            this.lblPregunta = new brinoria.objetos.ewlabel();
            this.btTiquet = new brinoria.botones.btDocCancelar();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(319, 88);
            this.btDocCancelar1.Size = new System.Drawing.Size(120, 44);
            this.btDocCancelar1.TabIndex = 3;
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(167, 375);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(12, 88);
            this.btDocAceptar1.Size = new System.Drawing.Size(120, 44);
            this.btDocAceptar1.TabIndex = 1;
            this.btDocAceptar1.Text = "&Impresora";
            // 
            // lblPregunta
            // 
            this.lblPregunta.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.lblPregunta.Location = new System.Drawing.Point(12, 19);
            this.lblPregunta.Name = "lblPregunta";
            this.lblPregunta.Size = new System.Drawing.Size(428, 52);
            this.lblPregunta.TabIndex = 0;
            this.lblPregunta.Text = "¿ Desea imprimir por impresora o ticket ?";
            // 
            // btTiquet
            // 
            this.btTiquet._Tooltip = "";
            this.btTiquet.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btTiquet.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btTiquet.Image = ((System.Drawing.Image)(resources.GetObject("btTiquet.Image")));
            this.btTiquet.Location = new System.Drawing.Point(142, 88);
            this.btTiquet.Name = "btTiquet";
            this.btTiquet.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.btTiquet.Size = new System.Drawing.Size(120, 44);
            this.btTiquet.TabIndex = 2;
            this.btTiquet.Text = "&Ticket";
            this.btTiquet.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btTiquet.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btTiquet.UseVisualStyleBackColor = true;
            // 
            // frmSeleccionarImpresora
            // 
            this._MenuOpcionesBoton = false;
            this._Pantalla = "ELEREC";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(452, 151);
            this.Controls.Add(this.btTiquet);
            this.Controls.Add(this.lblPregunta);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmSeleccionarImpresora";
            this.Text = "Imprimir Recibo";
            this.Shown += new System.EventHandler(this.frmSeleccionarImpresora_Shown);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.lblPregunta, 0);
            this.Controls.SetChildIndex(this.btTiquet, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        private brinoria.objetos.ewlabel lblPregunta;
        private brinoria.botones.btDocCancelar btTiquet;
    }
}

namespace brinoria.listados.Forms
{
    partial class frmImprimirEtiquetas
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImprimirEtiquetas));
            this.ewpanelEtiquetasOpciones = new brinoria.objetos.ewpanel();
            this.UserImpresionEtiquetas = new brinoria.objetos.UserControls.ImpresionEtiquetas();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(337, 423);
            this.btDocCancelar1.TabIndex = 5;
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(-149, 248);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(212, 423);
            this.btDocAceptar1.TabIndex = 4;
            this.btDocAceptar1.Text = "&Imprimir";
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewpanelEtiquetasOpciones
            // 
            this.ewpanelEtiquetasOpciones.AutoSize = true;
            this.ewpanelEtiquetasOpciones.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelEtiquetasOpciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelEtiquetasOpciones.Location = new System.Drawing.Point(477, 347);
            this.ewpanelEtiquetasOpciones.Name = "ewpanelEtiquetasOpciones";
            this.ewpanelEtiquetasOpciones.Size = new System.Drawing.Size(0, 0);
            this.ewpanelEtiquetasOpciones.TabIndex = 3;
            // 
            // UserImpresionEtiquetas
            // 
            this.UserImpresionEtiquetas.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UserImpresionEtiquetas.Location = new System.Drawing.Point(1, 1);
            this.UserImpresionEtiquetas.Margin = new System.Windows.Forms.Padding(0);
            this.UserImpresionEtiquetas.Name = "impresionEtiquetas";
            this.UserImpresionEtiquetas.Size = new System.Drawing.Size(467, 418);
            this.UserImpresionEtiquetas.TabIndex = 6;
            // 
            // frmImprimirEtiquetas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(469, 478);
            this.Controls.Add(this.UserImpresionEtiquetas);
            this.Controls.Add(this.ewpanelEtiquetasOpciones);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmImprimirEtiquetas";
            this.Text = "Impresión de etiquetas";
            this.Shown += new System.EventHandler(this.frmReetiquetadoArticulos_Shown);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewpanelEtiquetasOpciones, 0);
            this.Controls.SetChildIndex(this.UserImpresionEtiquetas, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private brinoria.objetos.ewpanel ewpanelEtiquetasOpciones;
        private brinoria.objetos.UserControls.ImpresionEtiquetas UserImpresionEtiquetas;
    }
}

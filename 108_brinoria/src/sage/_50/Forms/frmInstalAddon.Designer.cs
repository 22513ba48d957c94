namespace sage._50.Forms
{
    partial class frmInstalAddon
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInstalAddon));
            this.lblTexto = new brinoria.objetos.ewlabel();
            this.lblFichero = new brinoria.objetos.ewlabel();
            this.txtSelFichero = new brinoria.txtbox.UserControls.txtSelFichero();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(551, 89);
            this.btDocCancelar1.TabIndex = 3;
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(572, 89);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(426, 89);
            this.btDocAceptar1.TabIndex = 2;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // lblTexto
            // 
            this.lblTexto._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblTexto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblTexto.Location = new System.Drawing.Point(15, 13);
            this.lblTexto.Name = "lblTexto";
            this.lblTexto.Size = new System.Drawing.Size(655, 30);
            this.lblTexto.TabIndex = 4;
            this.lblTexto.Text = "Para realizar la instalación de la extensión personalizada debe seleccionar un archivo con extensión \"addon\".";
            // 
            // lblFichero
            // 
            this.lblFichero._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFichero.AutoSize = true;
            this.lblFichero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFichero.Location = new System.Drawing.Point(15, 56);
            this.lblFichero.Name = "lblFichero";
            this.lblFichero.Size = new System.Drawing.Size(50, 17);
            this.lblFichero.TabIndex = 5;
            this.lblFichero.Text = "Fichero";
            // 
            // txtSelFichero
            // 
            this.txtSelFichero._EsconderBotonBorrar = false;
            this.txtSelFichero._FromDialog = false;
            this.txtSelFichero._Tipo_Archivos = brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos.todos;
            this.txtSelFichero._TipoDialog = brinoria.txtbox.UserControls.txtSelFichero.eTiposDialog.Open;
            this.txtSelFichero.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtSelFichero.Location = new System.Drawing.Point(66, 54);
            this.txtSelFichero.Name = "txtSelFichero";
            this.txtSelFichero.Size = new System.Drawing.Size(630, 24);
            this.txtSelFichero.TabIndex = 1;
            // 
            // frmInstalAddon
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarGestionAccesos = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(680, 142);
            this.Controls.Add(this.lblFichero);
            this.Controls.Add(this.lblTexto);
            this.Controls.Add(this.txtSelFichero);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmInstalAddon";
            this.Text = "Instalación extensión personalizada";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.txtSelFichero, 0);
            this.Controls.SetChildIndex(this.lblTexto, 0);
            this.Controls.SetChildIndex(this.lblFichero, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private brinoria.txtbox.UserControls.txtSelFichero txtSelFichero;
        private brinoria.objetos.ewlabel lblTexto;
        private brinoria.objetos.ewlabel lblFichero;
    }
}

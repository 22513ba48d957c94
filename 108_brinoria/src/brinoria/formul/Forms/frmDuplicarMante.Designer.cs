namespace brinoria.formul.Forms
{
    partial class frmDuplicarMante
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDuplicarMante));
            this.ewlabelTitulo = new brinoria.objetos.ewlabel();
            this.ewPanelOrigen = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.lblCodigoOrigen = new brinoria.objetos.ewlabel();
            this.ewPanelDestino = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.lblCodigoDestino = new brinoria.objetos.ewlabel();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ewlabelCodigoBlanco = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelOrigen._Panel.SuspendLayout();
            this.ewPanelOrigen.SuspendLayout();
            this.ewPanelDestino._Panel.SuspendLayout();
            this.ewPanelDestino.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(578, 305);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Enabled = false;
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(345, 305);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(450, 305);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewlabelTitulo
            // 
            this.ewlabelTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelTitulo.Location = new System.Drawing.Point(16, 19);
            this.ewlabelTitulo.Name = "ewlabelTitulo";
            this.ewlabelTitulo.Size = new System.Drawing.Size(672, 47);
            this.ewlabelTitulo.TabIndex = 10;
            this.ewlabelTitulo.Text = "Este proceso creará un nuevo mantenimiento con las mismas caracteristicas mantenimiento origen.";
            // 
            // ewPanelOrigen
            // 
            // 
            // ewPanelOrigen._Panel
            // 
            this.ewPanelOrigen._Panel.AllowDrop = true;
            this.ewPanelOrigen._Panel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ewPanelOrigen._Panel.Controls.Add(this.lblCodigoOrigen);
            this.ewPanelOrigen._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelOrigen._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelOrigen._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelOrigen._Panel.Name = "_Panel";
            this.ewPanelOrigen._Panel.Size = new System.Drawing.Size(690, 80);
            this.ewPanelOrigen._Panel.TabIndex = 11;
            this.ewPanelOrigen._Titulo = "Código origen";
            this.ewPanelOrigen.AllowDrop = true;
            this.ewPanelOrigen.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ewPanelOrigen.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelOrigen.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelOrigen.Location = new System.Drawing.Point(12, 90);
            this.ewPanelOrigen.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelOrigen.Name = "ewPanelOrigen";
            this.ewPanelOrigen.Size = new System.Drawing.Size(690, 80);
            this.ewPanelOrigen.TabIndex = 6;
            // 
            // lblCodigoOrigen
            // 
            this.lblCodigoOrigen._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblCodigoOrigen.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCodigoOrigen.AutoSize = true;
            this.lblCodigoOrigen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblCodigoOrigen.Location = new System.Drawing.Point(25, 41);
            this.lblCodigoOrigen.Name = "lblCodigoOrigen";
            this.lblCodigoOrigen.Size = new System.Drawing.Size(54, 17);
            this.lblCodigoOrigen.TabIndex = 5;
            this.lblCodigoOrigen.Text = "Código:";
            // 
            // ewPanelDestino
            // 
            // 
            // ewPanelDestino._Panel
            // 
            this.ewPanelDestino._Panel.Controls.Add(this.lblCodigoDestino);
            this.ewPanelDestino._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelDestino._Panel.Name = "_Panel";
            this.ewPanelDestino._Panel.Size = new System.Drawing.Size(690, 108);
            this.ewPanelDestino._Panel.TabIndex = 12;
            this.ewPanelDestino._Titulo = "Código destino";
            this.ewPanelDestino.AllowDrop = true;
            this.ewPanelDestino.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ewPanelDestino.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelDestino.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelDestino.Location = new System.Drawing.Point(12, 174);
            this.ewPanelDestino.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelDestino.Name = "ewPanelDestino";
            this.ewPanelDestino.Size = new System.Drawing.Size(690, 80);
            this.ewPanelDestino.TabIndex = 10;
            // 
            // lblCodigoDestino
            // 
            this.lblCodigoDestino._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblCodigoDestino.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCodigoDestino.AutoSize = true;
            this.lblCodigoDestino.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblCodigoDestino.Location = new System.Drawing.Point(25, 56);
            this.lblCodigoDestino.Name = "lblCodigoDestino";
            this.lblCodigoDestino.Size = new System.Drawing.Size(54, 17);
            this.lblCodigoDestino.TabIndex = 8;
            this.lblCodigoDestino.Text = "Código:";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // ewlabelCodigoBlanco
            // 
            this.ewlabelCodigoBlanco._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelCodigoBlanco.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelCodigoBlanco.Location = new System.Drawing.Point(14, 261);
            this.ewlabelCodigoBlanco.Name = "ewlabelCodigoBlanco";
            this.ewlabelCodigoBlanco.Size = new System.Drawing.Size(672, 22);
            this.ewlabelCodigoBlanco.TabIndex = 12;
            this.ewlabelCodigoBlanco.Text = "En el caso de dejar el código destino en blanco, al aceptar, se le asignará código automático.";
            // 
            // frmDuplicarMante
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 358);
            this.Controls.Add(this.ewlabelCodigoBlanco);
            this.Controls.Add(this.ewPanelOrigen);
            this.Controls.Add(this.ewPanelDestino);
            this.Controls.Add(this.ewlabelTitulo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmDuplicarMante";
            this.Text = "Duplicar ";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewlabelTitulo, 0);
            this.Controls.SetChildIndex(this.ewPanelDestino, 0);
            this.Controls.SetChildIndex(this.ewPanelOrigen, 0);
            this.Controls.SetChildIndex(this.ewlabelCodigoBlanco, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelOrigen._Panel.ResumeLayout(false);
            this.ewPanelOrigen._Panel.PerformLayout();
            this.ewPanelOrigen.ResumeLayout(false);
            this.ewPanelDestino._Panel.ResumeLayout(false);
            this.ewPanelDestino._Panel.PerformLayout();
            this.ewPanelDestino.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private brinoria.objetos.ewlabel lblCodigoOrigen;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelOrigen;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelDestino;
        private brinoria.objetos.ewlabel lblCodigoDestino;
        private brinoria.objetos.ewlabel ewlabelTitulo;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private brinoria.objetos.ewlabel ewlabelCodigoBlanco;
    }
}

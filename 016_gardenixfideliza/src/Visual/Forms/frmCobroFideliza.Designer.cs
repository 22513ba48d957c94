namespace gardenix.fideliza.Visual.Forms
{
    partial class frmCobroFideliza
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCobroFideliza));
            this.txtPendiente = new brinoria.objetos.txtImporte();
            this.txtImporte = new brinoria.objetos.txtImporte();
            this.ewlblPendiente = new brinoria.objetos.ewlabel();
            this.ewlblImporte = new brinoria.objetos.ewlabel();
            this.ewPanel = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewgridTarjetas = new brinoria.objetos.UserControls.Mantegrid();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPendiente)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImporte)).BeginInit();
            this.ewPanel._Panel.SuspendLayout();
            this.ewPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(455, 350);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(486, 350);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(330, 350);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // txtPendiente
            // 
            this.txtPendiente._Divisa = "";
            this.txtPendiente._ErrorValidation = false;
            this.txtPendiente._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtPendiente._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtPendiente._ReadOnly = true;
            this.txtPendiente._SelectOnEntry = false;
            this.txtPendiente._Tooltip = "";
            this.txtPendiente.Enabled = false;
            this.txtPendiente.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtPendiente.Increment = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtPendiente.Location = new System.Drawing.Point(485, 23);
            this.txtPendiente.Name = "txtPendiente";
            this.txtPendiente.ReadOnly = true;
            this.txtPendiente.Size = new System.Drawing.Size(90, 22);
            this.txtPendiente.TabIndex = 7;
            this.txtPendiente.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // txtImporte
            // 
            this.txtImporte._Divisa = "";
            this.txtImporte._ErrorValidation = false;
            this.txtImporte._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtImporte._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtImporte._ReadOnly = true;
            this.txtImporte._SelectOnEntry = false;
            this.txtImporte._Tooltip = "";
            this.txtImporte.Enabled = false;
            this.txtImporte.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtImporte.Increment = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtImporte.Location = new System.Drawing.Point(86, 23);
            this.txtImporte.Name = "txtImporte";
            this.txtImporte.ReadOnly = true;
            this.txtImporte.Size = new System.Drawing.Size(90, 22);
            this.txtImporte.TabIndex = 5;
            this.txtImporte.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewlblPendiente
            // 
            this.ewlblPendiente.AutoSize = true;
            this.ewlblPendiente.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlblPendiente.Location = new System.Drawing.Point(380, 25);
            this.ewlblPendiente.Name = "ewlblPendiente";
            this.ewlblPendiente.Size = new System.Drawing.Size(70, 16);
            this.ewlblPendiente.TabIndex = 6;
            this.ewlblPendiente.Text = "Pendiente:";
            // 
            // ewlblImporte
            // 
            this.ewlblImporte.AutoSize = true;
            this.ewlblImporte.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlblImporte.Location = new System.Drawing.Point(16, 25);
            this.ewlblImporte.Name = "ewlblImporte";
            this.ewlblImporte.Size = new System.Drawing.Size(55, 16);
            this.ewlblImporte.TabIndex = 4;
            this.ewlblImporte.Text = "Importe:";
            // 
            // ewPanel
            // 
            // 
            // ewPanel._Panel
            // 
            this.ewPanel._Panel.AllowDrop = true;
            this.ewPanel._Panel.Controls.Add(this.ewgridTarjetas);
            this.ewPanel._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanel._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanel._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanel._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanel._Panel.Name = "_Panel";
            this.ewPanel._Panel.Size = new System.Drawing.Size(556, 275);
            this.ewPanel._Panel.TabIndex = 1;
            this.ewPanel._Titulo = "Datos tarjeta de fidelización";
            this.ewPanel.AllowDrop = true;
            this.ewPanel.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanel.Location = new System.Drawing.Point(19, 60);
            this.ewPanel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanel.Name = "ewPanel";
            this.ewPanel.Size = new System.Drawing.Size(556, 275);
            this.ewPanel.TabIndex = 23;
            // 
            // ewgridTarjetas
            // 
            this.ewgridTarjetas._Anadir_Location = new System.Drawing.Point(1, 221);
            this.ewgridTarjetas._Anadir_Text = "Añadir";
            this.ewgridTarjetas._Anadir_Tooltip = "";
            this.ewgridTarjetas._Borrar_Location = new System.Drawing.Point(82, 221);
            this.ewgridTarjetas._Borrar_Text = "Borrar";
            this.ewgridTarjetas._Borrar_Tooltip = "";
            this.ewgridTarjetas._CurrentCel = null;
            this.ewgridTarjetas._Insertar_Text = "Insertar";
            this.ewgridTarjetas._Insertar_Tooltip = "";
            this.ewgridTarjetas._InsertarConIntro = true;
            this.ewgridTarjetas._ManteTRel = null;
            this.ewgridTarjetas._MostrarBrowMante = false;
            this.ewgridTarjetas._ReadOnly = false;
            this.ewgridTarjetas._RecuadroVisible = true;
            this.ewgridTarjetas._Tactil = false;
            this.ewgridTarjetas._Texto_Borrar_Registro = "";
            this.ewgridTarjetas.Location = new System.Drawing.Point(3, 32);
            this.ewgridTarjetas.Name = "ewgridTarjetas";
            this.ewgridTarjetas.Size = new System.Drawing.Size(550, 240);
            this.ewgridTarjetas.TabIndex = 0;
            // 
            // frmCobroFideliza
            // 
            this._MostrarAccesoFavoritos = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(594, 403);
            this.Controls.Add(this.ewPanel);
            this.Controls.Add(this.txtPendiente);
            this.Controls.Add(this.txtImporte);
            this.Controls.Add(this.ewlblPendiente);
            this.Controls.Add(this.ewlblImporte);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmCobroFideliza";
            this.Text = "Cobros con tarjetas de fidelización";
            this.Load += new System.EventHandler(this.frmCobroFideliza_Load);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewlblImporte, 0);
            this.Controls.SetChildIndex(this.ewlblPendiente, 0);
            this.Controls.SetChildIndex(this.txtImporte, 0);
            this.Controls.SetChildIndex(this.txtPendiente, 0);
            this.Controls.SetChildIndex(this.ewPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPendiente)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImporte)).EndInit();
            this.ewPanel._Panel.ResumeLayout(false);
            this.ewPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.objetos.txtImporte txtPendiente;
        private brinoria.objetos.txtImporte txtImporte;
        private brinoria.objetos.ewlabel ewlblPendiente;
        private brinoria.objetos.ewlabel ewlblImporte;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanel;
        private brinoria.objetos.UserControls.Mantegrid ewgridTarjetas;
    }
}

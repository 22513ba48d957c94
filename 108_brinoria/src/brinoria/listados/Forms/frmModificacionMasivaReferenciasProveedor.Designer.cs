namespace brinoria.listados.Forms
{
    partial class frmModificacionMasivaReferenciasProveedor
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmModificacionMasivaReferenciasProveedor));
            this.ewPanelOpciones = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelEtiquetasOpciones = new brinoria.objetos.ewpanel();
            this.ewlabelDatoAModificar = new brinoria.objetos.ewlabel();
            this.ewpanelDatos = new brinoria.objetos.ewpanel();
            this.ewcomboboxAplicar = new brinoria.objetos.ewcombobox();
            this.ewnumericupdownValor = new brinoria.objetos.ewnumericupdown();
            this.ewlabelValor = new brinoria.objetos.ewlabel();
            this.ewcomboboxDatoAModificar = new brinoria.objetos.ewcombobox();
            this.ewlabelInformacion = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelOpciones.SuspendLayout();
            this.ewpanelDatos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownValor)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(514, 151);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(305, -23);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(389, 151);
            // 
            // ewPanelOpciones
            // 
            // 
            // ewPanelOpciones._Panel
            // 
            this.ewPanelOpciones._Panel.AllowDrop = true;
            this.ewPanelOpciones._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelOpciones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelOpciones._Panel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewPanelOpciones._Panel.Name = "_Panel";
            this.ewPanelOpciones._Panel.Size = new System.Drawing.Size(625, 25);
            this.ewPanelOpciones._Panel.TabIndex = 1;
            this.ewPanelOpciones._Titulo = "Modificación masiva de referencias de proveedor";
            this.ewPanelOpciones.AllowDrop = true;
            this.ewPanelOpciones.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelOpciones.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelOpciones.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelOpciones.Location = new System.Drawing.Point(9, 7);
            this.ewPanelOpciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelOpciones.Name = "ewPanelOpciones";
            this.ewPanelOpciones.Size = new System.Drawing.Size(625, 25);
            this.ewPanelOpciones.TabIndex = 4;
            this.ewPanelOpciones.TabStop = false;
            // 
            // ewpanelEtiquetasOpciones
            // 
            this.ewpanelEtiquetasOpciones.AutoSize = true;
            this.ewpanelEtiquetasOpciones.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelEtiquetasOpciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelEtiquetasOpciones.Location = new System.Drawing.Point(9, 38);
            this.ewpanelEtiquetasOpciones.Name = "ewpanelEtiquetasOpciones";
            this.ewpanelEtiquetasOpciones.Size = new System.Drawing.Size(0, 0);
            this.ewpanelEtiquetasOpciones.TabIndex = 5;
            // 
            // ewlabelDatoAModificar
            // 
            this.ewlabelDatoAModificar.AutoSize = true;
            this.ewlabelDatoAModificar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelDatoAModificar.Location = new System.Drawing.Point(16, 22);
            this.ewlabelDatoAModificar.Name = "ewlabelDatoAModificar";
            this.ewlabelDatoAModificar.Size = new System.Drawing.Size(109, 17);
            this.ewlabelDatoAModificar.TabIndex = 1;
            this.ewlabelDatoAModificar.Text = "Dato a modificar:";
            // 
            // ewpanelDatos
            // 
            this.ewpanelDatos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelDatos.Controls.Add(this.ewcomboboxAplicar);
            this.ewpanelDatos.Controls.Add(this.ewnumericupdownValor);
            this.ewpanelDatos.Controls.Add(this.ewlabelValor);
            this.ewpanelDatos.Controls.Add(this.ewcomboboxDatoAModificar);
            this.ewpanelDatos.Controls.Add(this.ewlabelDatoAModificar);
            this.ewpanelDatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDatos.Location = new System.Drawing.Point(12, 38);
            this.ewpanelDatos.Name = "ewpanelDatos";
            this.ewpanelDatos.Size = new System.Drawing.Size(622, 100);
            this.ewpanelDatos.TabIndex = 6;
            // 
            // ewcomboboxAplicar
            // 
            this.ewcomboboxAplicar._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboboxAplicar._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxAplicar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewcomboboxAplicar.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboboxAplicar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboboxAplicar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboboxAplicar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxAplicar.FormattingEnabled = true;
            this.ewcomboboxAplicar.Location = new System.Drawing.Point(321, 58);
            this.ewcomboboxAplicar.Name = "ewcomboboxAplicar";
            this.ewcomboboxAplicar.Size = new System.Drawing.Size(279, 24);
            this.ewcomboboxAplicar.TabIndex = 5;
            // 
            // ewnumericupdownValor
            // 
            this.ewnumericupdownValor._ErrorValidation = false;
            this.ewnumericupdownValor._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.ewnumericupdownValor._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumericupdownValor._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewnumericupdownValor._ReadOnly = false;
            this.ewnumericupdownValor._SelectOnEntry = false;
            this.ewnumericupdownValor._Tooltip = "";
            this.ewnumericupdownValor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumericupdownValor.Location = new System.Drawing.Point(152, 59);
            this.ewnumericupdownValor.Name = "ewnumericupdownValor";
            this.ewnumericupdownValor.Size = new System.Drawing.Size(120, 24);
            this.ewnumericupdownValor.TabIndex = 4;
            this.ewnumericupdownValor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumericupdownValor.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlabelValor
            // 
            this.ewlabelValor.AutoSize = true;
            this.ewlabelValor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelValor.Location = new System.Drawing.Point(16, 61);
            this.ewlabelValor.Name = "ewlabelValor";
            this.ewlabelValor.Size = new System.Drawing.Size(73, 17);
            this.ewlabelValor.TabIndex = 3;
            this.ewlabelValor.Text = "Valor (+/-):";
            // 
            // ewcomboboxDatoAModificar
            // 
            this.ewcomboboxDatoAModificar._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboboxDatoAModificar._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxDatoAModificar.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboboxDatoAModificar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboboxDatoAModificar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboboxDatoAModificar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxDatoAModificar.FormattingEnabled = true;
            this.ewcomboboxDatoAModificar.Location = new System.Drawing.Point(152, 18);
            this.ewcomboboxDatoAModificar.Name = "ewcomboboxDatoAModificar";
            this.ewcomboboxDatoAModificar.Size = new System.Drawing.Size(120, 24);
            this.ewcomboboxDatoAModificar.TabIndex = 2;
            // 
            // ewlabelInformacion
            // 
            this.ewlabelInformacion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewlabelInformacion.AutoSize = true;
            this.ewlabelInformacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelInformacion.Location = new System.Drawing.Point(15, 165);
            this.ewlabelInformacion.Name = "ewlabelInformacion";
            this.ewlabelInformacion.Size = new System.Drawing.Size(333, 17);
            this.ewlabelInformacion.TabIndex = 6;
            this.ewlabelInformacion.Text = "Los cambios se aplicarán en los artículos seleccionados";
            // 
            // frmModificacionMasivaReferenciasProveedor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(646, 207);
            this.Controls.Add(this.ewlabelInformacion);
            this.Controls.Add(this.ewpanelDatos);
            this.Controls.Add(this.ewPanelOpciones);
            this.Controls.Add(this.ewpanelEtiquetasOpciones);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmModificacionMasivaReferenciasProveedor";
            this.Text = "Modificación masiva de referencias de proveedor";
            this.Controls.SetChildIndex(this.ewpanelEtiquetasOpciones, 0);
            this.Controls.SetChildIndex(this.ewPanelOpciones, 0);
            this.Controls.SetChildIndex(this.ewpanelDatos, 0);
            this.Controls.SetChildIndex(this.ewlabelInformacion, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelOpciones.ResumeLayout(false);
            this.ewpanelDatos.ResumeLayout(false);
            this.ewpanelDatos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownValor)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelOpciones;
        private brinoria.objetos.ewpanel ewpanelEtiquetasOpciones;
        private brinoria.objetos.ewlabel ewlabelDatoAModificar;
        private brinoria.objetos.ewpanel ewpanelDatos;
        private brinoria.objetos.ewcombobox ewcomboboxAplicar;
        private brinoria.objetos.ewnumericupdown ewnumericupdownValor;
        private brinoria.objetos.ewlabel ewlabelValor;
        private brinoria.objetos.ewcombobox ewcomboboxDatoAModificar;
        private brinoria.objetos.ewlabel ewlabelInformacion;
    }
}
